/*
 * Lists frequency units, with Undefined first so that it is the enum's zero default value.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    public enum FrequencyUnit
    {
        Undefined,
        Hertz,
        Kilohertz,
        Megahertz,
    }
}
