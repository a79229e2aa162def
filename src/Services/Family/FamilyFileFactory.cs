/*
 * Builds a FamilyFileInfo from a family-file DTO. The finder turns the DTO's catalog uid, group
 * key and category code into a path, the repository loads the entry at that path, and the DTO's
 * family name becomes its alias.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;

namespace Belnedex.Revit.Domain.Services.Family;

public class FamilyFileFactory
{
    #region フィールド
    private IFamilyFileFinder _familyFileFinder;
    private IFamilyFileRepository _familyFileRepository;
    #endregion

    #region コンストラクタ
    public FamilyFileFactory(IFamilyFileFinder familyFileFinder, IFamilyFileRepository familyFileRepository)
    {
        _familyFileFinder = familyFileFinder;
        _familyFileRepository = familyFileRepository;
    }
    #endregion

    #region メソッド
    public FamilyFileInfo? Create(FamilyFileDto dto)
    {
        var path = _familyFileFinder.Find(dto.CatalogUid, dto.GroupKey, dto.CategoryCode);
        var familyFile = _familyFileRepository.Find(path);
        // A path with no entry yields null, not an exception, and ImportService skips such DTOs.
        if (familyFile is null)
        {
            return null;
        }
        familyFile.Alias = dto.FamilyName;
        return familyFile;
    }
    #endregion
}
