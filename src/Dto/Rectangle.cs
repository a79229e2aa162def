using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Dto;

/// <summary>
/// XY 平面上の矩形の大きさ
/// </summary>
public record Rectangle(Dimension LengthX, Dimension LengthY);
