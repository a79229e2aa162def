namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// 設置形態
/// </summary>
public enum InstallationType
{
    FloorBase,
    WallBase,
    CeilingBase,
}
