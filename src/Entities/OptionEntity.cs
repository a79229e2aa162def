using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// 取込オプション
/// </summary>
public record OptionEntity(IReadOnlyList<OffsetOption> OffsetList);

/// <summary>
/// 設置形態ごとのオフセット (Value はミリメートル)
/// </summary>
public record OffsetOption(InstallationType InstallationType, BaseOffset BaseSurface, double Value);
