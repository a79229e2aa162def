/*
 * Holds two Japanese message constants, one for an invalid value and one for an unsupported unit.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    public static class VOMessage
    {
        public const string InvalidValue = "無効な値";
        public const string InvalidUnit = "非対応の単位";
    }
}
