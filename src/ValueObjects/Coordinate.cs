namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 座標
/// </summary>
public record Coordinate(Dimension X, Dimension Y, Dimension Z)
{
    #region プロパティ
    /// <summary>
    /// Z を 0 にした XY 平面上の座標
    /// </summary>
    public Coordinate As2D => this with { Z = Dimension.Zero };
    #endregion

    #region メソッド
    /// <summary>
    /// 各軸を移動した座標を返します。null の軸は移動しません。
    /// </summary>
    public Coordinate Shifted(Dimension? dx, Dimension? dy, Dimension? dz)
        => new(dx is null ? X : X + dx, dy is null ? Y : Y + dy, dz is null ? Z : Z + dz);
    #endregion
}
