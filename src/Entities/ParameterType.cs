namespace Belnedex.Revit.Domain.Entities
{
    /// <summary>
    /// パラメータの種類を表します。
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// 不明。
        /// </summary>
        Unknown,

        /// <summary>
        /// 組み込み。
        /// </summary>
        BuiltIn,

        /// <summary>
        /// 共有。
        /// </summary>
        Shared,

        /// <summary>
        /// ファミリー。
        /// </summary>
        Family,
    }
}
