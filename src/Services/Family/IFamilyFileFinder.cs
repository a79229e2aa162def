/*
 * Resolves a catalog entry to the path string of its family file.
 */
namespace Belnedex.Revit.Domain.Services.Family;

public interface IFamilyFileFinder
{
    /// <summary>
    /// カタログ UID、グループキー、カテゴリコードからファミリファイルのパスを返します。
    /// </summary>
    string Find(string catalogUid, string groupKey, int categoryCode);
}
