/*
 * A voltage value. UnitValue checks its value and unit at construction.
 */
namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 電圧
/// </summary>
public record Voltage : UnitValue<VoltageUnit>
{
    #region コンストラクタ
    public Voltage(double value, VoltageUnit unit)
        : base(value, unit)
    {
    }
    #endregion
}
