using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Dto;

/// <summary>
/// 取込ファイルのパラメータ行 (Value は "2.2kW" のような単位付きの文字列)
/// </summary>
public record ParameterDto(ParameterKeyTypeInfo ParameterType, string Value, AddMode AddTarget)
{
    #region プロパティ
    /// <summary>
    /// 組込みパラメータのキー
    /// </summary>
    public string BIPKey => ParameterType.Key;
    #endregion
}
