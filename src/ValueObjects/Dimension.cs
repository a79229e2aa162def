/*
 * A length that can be added across units. The sum is always converted to millimetres first.
 */
namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 長さ
/// </summary>
public record Dimension : UnitValue<DimensionUnit>
{
    #region プロパティ
    public static Dimension Zero { get; } = new(0, DimensionUnit.Millimeter);

    /// <summary>
    /// Millimeter falls to the default arm and is returned as is, e.g. 1.2 m gives 1200 and 5 cm
    /// gives 50.
    /// </summary>
    public double InMillimeters => Unit switch
    {
        DimensionUnit.Centimeter => Value * 10,
        DimensionUnit.Meter => Value * 1000,
        _ => Value,
    };
    #endregion

    #region コンストラクタ
    public Dimension(double value, DimensionUnit unit)
        : base(value, unit)
    {
    }
    #endregion

    #region メソッド
    /// <summary>
    /// The result is always in millimetres, e.g. 1 m + 5 cm gives 1050 mm.
    /// </summary>
    public static Dimension operator +(Dimension left, Dimension right)
        => new(left.InMillimeters + right.InMillimeters, DimensionUnit.Millimeter);
    #endregion
}
