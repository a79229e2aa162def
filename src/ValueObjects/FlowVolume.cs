/*
 * A flow volume value. UnitValue rejects a value that is not finite or an undefined unit.
 */
namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 流量
/// </summary>
public record FlowVolume : UnitValue<FlowVolumeUnit>
{
    #region コンストラクタ
    public FlowVolume(double value, FlowVolumeUnit unit)
        : base(value, unit)
    {
    }
    #endregion
}
