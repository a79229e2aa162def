/*
 * Identifies a family symbol entity by name alone, comparing the stored name with the entity's
 * Name.
 */
using Belnedex.Revit.Domain.Entities;
using System;

namespace Belnedex.Revit.Domain.Services.FamilySymbol;

/// <summary>
/// ロケーション情報無しのファミリシンボルを
/// 名前判定で識別するクラス
/// </summary>
public class FamilySymbolNameEqualSelector : IFamilySymbolEqualSelector,
    IEquatable<FamilySymbolEntity>
{
    #region フィールド
    private readonly string _name;
    #endregion

    #region プロパティ
    public string SymbolName => _name;
    #endregion

    #region コンストラクタ
    public FamilySymbolNameEqualSelector(string name)
    {
        _name = name;
    }
    #endregion

    #region メソッド
    public bool Equals(FamilySymbolEntity? other)
    {
        if (other is null)
        {
            return false;
        }

        // Ordinal ignore-case: "Type A" matches "TYPE A", but culture-specific equivalences are
        // not applied, and a null entity never matches.
        return _name.Equals(other.Name, StringComparison.OrdinalIgnoreCase);
    }
    #endregion
}
