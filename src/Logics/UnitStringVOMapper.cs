/*
 * Turns the text of an import parameter row into a typed value for its data type. Text passes
 * through unchanged. Integer and Number become plain numbers. The other types become unit value
 * objects whose unit is looked up from the suffix. Bad input ends in an exception rather than a
 * default value.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.ValueObjects;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Belnedex.Revit.Domain.Logics;

/// <summary>
/// 単位付きの文字列 ("2.2kW"、"1200 mm"、"3 m3/min") をデータ型の値に変換します。
/// </summary>
public static class UnitStringVOMapper
{
    #region フィールド
    /// <summary>
    /// Group 1 is an optionally signed decimal that must start with a digit, so ".5" does not
    /// match. Group 2 is the rest with surrounding spaces trimmed and may be empty. For example, "
    /// 3 m3/min " gives "3" and "m3/min".
    /// </summary>
    private static readonly Regex NumberWithUnit = new(@"^\s*([-+]?\d+(?:\.\d+)?)\s*(.*?)\s*$");
    #endregion

    #region メソッド
    /// <exception cref="ArgumentException">数値でない場合、または単位が非対応の場合。</exception>
    public static object Convert(ParameterDto dto, ParameterDataType dataType)
    {
        // Returned before the regex runs, so any string, including an empty one, is accepted.
        if (dataType == ParameterDataType.Text)
        {
            return dto.Value;
        }

        var match = NumberWithUnit.Match(dto.Value);
        if (!match.Success)
        {
            throw new ArgumentException(VOMessage.InvalidValue);
        }
        var number = match.Groups[1].Value;
        // The invariant culture makes "2.2" read the same on any locale, so the decimal separator
        // must be a dot.
        var value = double.Parse(number, CultureInfo.InvariantCulture);
        var unit = match.Groups[2].Value;

        // Integer and Number ignore the unit. For Integer, "3 pcs" gives 3, but "2.5" throws
        // FormatException from int.Parse. Unit symbols are compared with ==, so they are
        // case-sensitive. An unknown, missing or differently cased symbol ("2.2KW", or "1200" as a
        // Dimension) makes FirstOrDefault return default(TUnit), which the UnitValue constructor
        // rejects. For example, "2.2kW" as Capacity gives Capacity(2.2, Kilowatt).
        return dataType switch
        {
            ParameterDataType.Integer => int.Parse(number, CultureInfo.InvariantCulture),
            ParameterDataType.Number => value,
            ParameterDataType.Dimension => new Dimension(value, ReadUnit(unit,
                ("mm", DimensionUnit.Millimeter), ("cm", DimensionUnit.Centimeter), ("m", DimensionUnit.Meter))),
            ParameterDataType.Capacity => new Capacity(value, ReadUnit(unit,
                ("kW", CapacityUnit.Kilowatt), ("W", CapacityUnit.Watt), ("MW", CapacityUnit.Megawatt))),
            ParameterDataType.FlowVolume => new FlowVolume(value, ReadUnit(unit,
                ("m3/h", FlowVolumeUnit.CubicMetersPerHour), ("m3/min", FlowVolumeUnit.CubicMetersPerMinute), ("m3/s", FlowVolumeUnit.CubicMetersPerSecond))),
            ParameterDataType.Frequency => new Frequency(value, ReadUnit(unit,
                ("Hz", FrequencyUnit.Hertz), ("kHz", FrequencyUnit.Kilohertz), ("MHz", FrequencyUnit.Megahertz))),
            ParameterDataType.Voltage => new Voltage(value, ReadUnit(unit,
                ("V", VoltageUnit.Volt), ("mV", VoltageUnit.Millivolt), ("kV", VoltageUnit.Kilovolt))),
            ParameterDataType.Weight => new Weight(value, ReadUnit(unit,
                ("kg", WeightUnit.Kilogram), ("g", WeightUnit.Gram), ("lb", WeightUnit.Pound), ("oz", WeightUnit.Ounce))),
            _ => throw new ArgumentOutOfRangeException(nameof(dataType)),
        };
    }

    /// <summary>
    /// 単位記号を単位に読み替えます。知らない記号は Undefined になり、値オブジェクトが拒否します。
    /// </summary>
    private static TUnit ReadUnit<TUnit>(string symbol, params (string Symbol, TUnit Unit)[] units) where TUnit : struct, Enum
        => units.FirstOrDefault(u => u.Symbol == symbol).Unit;
    #endregion
}
