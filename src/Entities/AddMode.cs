namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// パラメータの追加先
/// </summary>
public enum AddMode
{
    FamilySymbol,
    FamilyInstance,
}
