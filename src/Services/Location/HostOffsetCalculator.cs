/*
 * Computes the host offset for an installation type from option settings read once at
 * construction. Floor-based types get zero. Every other type uses its configured millimeter value,
 * measured either from the floor or from the given ceiling height.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;
using Belnedex.Revit.Domain.ValueObjects;
using System;
using System.Linq;

namespace Belnedex.Revit.Domain.Services.Location;

/// <summary>
/// オフセット基準の補正計算を行うサービスクラス
/// </summary>
public class HostOffsetCalculator : IHostOffsetCalculator
{
    #region フィールド
    private OptionEntity _optionEntity;
    #endregion

    #region コンストラクタ
    public HostOffsetCalculator(IOptionEntityRepository repos)
    {
        _optionEntity = repos.Find();
    }
    #endregion

    #region メソッド
    public Dimension CalculateHostOffset(InstallationType installationType, Dimension ceilingHeight)
    {
        // 補正不要
        if (installationType == InstallationType.FloorBase)
        {
            return Dimension.Zero;
        }

        // First throws InvalidOperationException when the options hold no entry for this
        // installation type.
        var offset = _optionEntity.OffsetList.First(x => x.InstallationType == installationType);
        switch (offset.BaseSurface)
        {
            case BaseOffset.床高:
                return new Dimension(offset.Value, DimensionUnit.Millimeter);
            case BaseOffset.天井高:
                // Example: ceiling height 2700 mm with a value of -300 gives 2400 mm.
                return ceilingHeight + new Dimension(offset.Value, DimensionUnit.Millimeter);
            default:
                throw new ArgumentException($"オフセット基準 が想定外の値 {offset.BaseSurface}");
        }
    }
    #endregion
}
