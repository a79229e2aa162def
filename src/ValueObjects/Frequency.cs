/*
 * A frequency value. Its checks are inherited unchanged from the UnitValue constructor.
 */
namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 周波数
/// </summary>
public record Frequency : UnitValue<FrequencyUnit>
{
    #region コンストラクタ
    public Frequency(double value, FrequencyUnit unit)
        : base(value, unit)
    {
    }
    #endregion
}
