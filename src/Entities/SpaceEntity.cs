using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// スペース
/// </summary>
public record SpaceEntity(string Uid, Dimension CeilingHeight);
