using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// フロア
/// </summary>
public record FloorEntity(string Uid, Dimension CeilingHeight);
