/*
 * The base for values with units. Its constructor is the one place where values are checked: it
 * rejects NaN, infinities and the unit enum's default member. UnitStringVOMapper returns that
 * default member for unit symbols it does not recognise.
 */
using System;

namespace Belnedex.Revit.Domain.ValueObjects;

/// <summary>
/// 単位付きの値オブジェクトの基底
/// </summary>
public abstract record UnitValue<TUnit> where TUnit : struct, Enum
{
    #region プロパティ
    public double Value { get; }
    public TUnit Unit { get; }
    #endregion

    #region コンストラクタ
    /// <exception cref="ArgumentException">値が有限の数でない場合、または単位が未定義の場合。</exception>
    protected UnitValue(double value, TUnit unit)
    {
        if (!double.IsFinite(value))
        {
            throw new ArgumentException(VOMessage.InvalidValue);
        }
        // default(TUnit) is the enum member with value zero, so this check rejects exactly that
        // member.
        if (unit.Equals(default(TUnit)))
        {
            throw new ArgumentException(VOMessage.InvalidUnit);
        }
        Value = value;
        Unit = unit;
    }
    #endregion
}
