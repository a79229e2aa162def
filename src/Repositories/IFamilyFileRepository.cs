/*
 * A null result means no file exists at that path, so callers must check it before use.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Repositories;

public interface IFamilyFileRepository
{
    /// <summary>
    /// パスのファミリファイルを返します。無い場合は null。
    /// </summary>
    FamilyFileInfo? Find(string path);
}
