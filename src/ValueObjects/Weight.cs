/*
 * A weight value. The UnitValue constructor checks that the value is finite and the unit is
 * defined.
 */
namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 重量
/// </summary>
public record Weight : UnitValue<WeightUnit>
{
    #region コンストラクタ
    public Weight(double value, WeightUnit unit)
        : base(value, unit)
    {
    }
    #endregion
}
