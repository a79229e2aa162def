/*
 * Lists voltage units, with Undefined first so that it is the zero default.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    public enum VoltageUnit
    {
        Undefined,
        Volt,
        Millivolt,
        Kilovolt,
    }
}
