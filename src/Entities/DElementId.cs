namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// ホスト側の要素 ID
/// </summary>
public record DElementId(long Value)
{
    /// <summary>
    /// 無効な ID (ホスト側の無効値 -1)
    /// </summary>
    public static DElementId Unknown { get; } = new(-1);
}
