/*
 * Lists flow rate units in cubic metres per hour, minute or second, with Undefined as the zero
 * default.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    /// <summary>
    /// 流量単位
    /// </summary>
    public enum FlowVolumeUnit
    {
        Undefined,
        CubicMetersPerHour,
        CubicMetersPerMinute,
        CubicMetersPerSecond
    }
}
