namespace Belnedex.Revit.Domain.Dto;

/// <summary>
/// 取込ファイルのファミリファイル行
/// </summary>
public record FamilyFileDto(string CatalogUid, string GroupKey, int CategoryCode, string FamilyName);
