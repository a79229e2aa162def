namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// ファミリシンボル (タイプ)
/// </summary>
public record FamilySymbolEntity(string Name, DElementId? RevitId);
