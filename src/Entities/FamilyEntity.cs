namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// ファミリ
/// </summary>
public record FamilyEntity(string Name, DElementId? RevitId);
