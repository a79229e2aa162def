using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// パラメータの要素 ID から値への対応
/// </summary>
public class FamilyInstanceValueMap : Dictionary<long, object>
{
    #region コンストラクタ
    /// <param name="values">初期値 (無い場合は null)</param>
    public FamilyInstanceValueMap(IDictionary<long, object>? values)
        : base(values ?? new Dictionary<long, object>())
    {
    }
    #endregion
}
