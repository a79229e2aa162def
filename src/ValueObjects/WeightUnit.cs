/*
 * Undefined comes first, so it is the zero default for weight units.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    /// <summary>
    /// 重量単位
    /// </summary>
    public enum WeightUnit
    {
        Undefined,
        Kilogram,
        Gram,
        Pound,
        Ounce,
    }
}
