/*
 * An electric capacity value. The check of its value and unit is done by UnitValue.
 */
namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 容量
/// </summary>
public record Capacity : UnitValue<CapacityUnit>
{
    #region コンストラクタ
    public Capacity(double value, CapacityUnit unit)
        : base(value, unit)
    {
    }
    #endregion
}
