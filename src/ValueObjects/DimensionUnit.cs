/*
 * Lists length units, with Undefined first so that it is the zero default.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    public enum DimensionUnit
    {
        Undefined,
        Millimeter,
        Centimeter,
        Meter,
    }
}
