namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// オフセットの基準面
/// </summary>
public enum BaseOffset
{
    床高,
    天井高,
}
