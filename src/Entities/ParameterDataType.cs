/*
 * Chooses how UnitStringVOMapper parses a row's text value. Text skips parsing.
 */
namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// パラメータ値のデータ型
/// </summary>
public enum ParameterDataType
{
    Text,
    Integer,
    Number,
    Dimension,
    Capacity,
    FlowVolume,
    Frequency,
    Voltage,
    Weight,
}
