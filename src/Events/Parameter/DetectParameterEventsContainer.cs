/*
 * Sorts the differences found for one symbol into three lists: missing, changing value and
 * unexpected.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belnedex.Revit.Domain.Events.Parameter;

/// <summary>
/// 検出したパラメータの差分イベントを種類ごとに保持します。
/// </summary>
public class DetectParameterEventsContainer
{
    #region プロパティ
    public IReadOnlyList<ParameterNotExistsEventArgs> NotExists { get; }
    public IReadOnlyList<ParameterValueChangingEventArgs> ValueChanging { get; }
    public IReadOnlyList<ParameterExcessFoundEventArgs> ExcessFound { get; }
    #endregion

    #region コンストラクタ
    public DetectParameterEventsContainer(
        IEnumerable<ParameterNotExistsEventArgs> notExists,
        IEnumerable<ParameterValueChangingEventArgs> valueChanging,
        IEnumerable<ParameterExcessFoundEventArgs> excessFound)
    {
        // ToList copies each sequence here, so lazy inputs are evaluated once and later changes to
        // the passed collections do not show.
        NotExists = notExists.ToList();
        ValueChanging = valueChanging.ToList();
        ExcessFound = excessFound.ToList();
    }
    #endregion
}
