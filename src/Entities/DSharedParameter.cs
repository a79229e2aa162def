/*
 * A parameter backed by a shared definition. Accept routes visitors to the shared overload of
 * Visit, which is the only thing that sets it apart from a built-in parameter.
 */
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// 共有パラメータ
/// </summary>
public class DSharedParameter : DParameter
{
    #region コンストラクタ
    public DSharedParameter(DElementId revitId, Definition definition, ParameterKeyTypeInfo keyTypeInfo, object value, AddMode addMode)
        : base(revitId, definition, keyTypeInfo, value, addMode)
    {
    }
    #endregion

    #region メソッド
    public override void Accept(IParameterVisitor visitor) => visitor.Visit(this);
    #endregion
}
