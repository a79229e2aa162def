/*
 * Holds one parameter value to write, together with its definition, key, element ID and target
 * (type or instance). The subclasses differ only in which visitor overload Accept calls, so a
 * visitor can treat built-in and shared parameters differently without type checks.
 */
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// パラメータ
/// </summary>
public abstract class DParameter
{
    #region プロパティ
    public DElementId RevitId { get; }
    public Definition Definition { get; }
    public ParameterKeyTypeInfo KeyTypeInfo { get; }
    public object Value { get; }
    public AddMode AddMode { get; }
    public string Name => Definition.Name;
    #endregion

    #region コンストラクタ
    /// <summary>
    /// No Equals override, so sets of parameters compare by reference and two parameters built from
    /// identical rows are both kept.
    /// </summary>
    protected DParameter(DElementId revitId, Definition definition, ParameterKeyTypeInfo keyTypeInfo, object value, AddMode addMode)
    {
        RevitId = revitId;
        Definition = definition;
        KeyTypeInfo = keyTypeInfo;
        Value = value;
        AddMode = addMode;
    }
    #endregion

    #region メソッド
    /// <summary>
    /// 訪問者の自分の種類向けの Visit を呼び出します。
    /// </summary>
    public abstract void Accept(IParameterVisitor visitor);
    #endregion
}
