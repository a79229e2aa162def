using Belnedex.Revit.Domain.Entities;
using System;

namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// パラメータの種類とキー (組込みパラメータ名、共有パラメータの GUID またはファミリパラメータ名)
/// </summary>
public record ParameterKeyTypeInfo(ParameterType Type, string Key)
{
    #region メソッド
    /// <summary>
    /// 種類に対応するキーのタイプを返します (両列挙は同じ名前を持つ)。
    /// </summary>
    public ParameterKeyTypes GetKeyType() => Enum.Parse<ParameterKeyTypes>(Type.ToString());
    #endregion
}
