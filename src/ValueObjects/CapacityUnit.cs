/*
 * Undefined is the first member, so it takes the value zero and is what default(CapacityUnit)
 * yields.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    /// <summary>
    /// 容量単位
    /// </summary>
    public enum CapacityUnit
    {
        Undefined,
        Kilowatt,
        Watt,
        Megawatt,
    }
}
