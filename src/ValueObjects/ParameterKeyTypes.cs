/*
 * Unknown comes first, so an unset key type defaults to it as value zero.
 */
namespace Belnedex.Revit.Domain.ValueObjects
{
    /// <summary>
    /// パラメータキーのタイプ
    /// </summary>
    public enum ParameterKeyTypes
    {
        Unknown,
        BuiltIn,
        Shared,
        Family,
    }
}
