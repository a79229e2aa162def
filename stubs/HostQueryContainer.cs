// ホスト側の代役 (stand-in): 取込ファイルを読むクエリ。
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using Belnedex.Revit.Domain.Services.Queries;
using System.Collections.Generic;
using System.Linq;

namespace Stubs;

/// <summary>
/// 取込ファイルの行を DTO として返し、ファミリ ID とシンボル ID は AddMapping された対応で引きます。
/// </summary>
public class HostQueryContainer : QueryContainerBase, IFamilyFileQuery, IDetectSymbolQuery, IPlotInstancesQuery
{
    #region フィールド
    private ImportFile? _file;
    #endregion

    #region プロパティ
    public override IFamilyFileQuery FamilyFileQuery => this;
    public override IDetectSymbolQuery DetectSymbolQuery => this;
    public override IPlotInstancesQuery PlotInstancesQuery => this;
    private ImportFile File => _file ??= ImportFile.Read(SourceFile!.FullName);
    #endregion

    #region メソッド
    public IEnumerable<FamilyFileDto> GetAllFamilyFiles() => File.FamilyFiles;

    public IEnumerable<DetectFamilySymbolDto> GetAllDetectSymbols() => File.Symbols.Select(row => new DetectFamilySymbolDto(
        Mappings[row.FamilyName], row.SpecUid, new FamilySymbolNameEqualSelector(row.SymbolName), row.Parameters));

    public IReadOnlyCollection<PlotInstanceDto> GetPlotInstances(string installationUid) => File.Equipment
        .Where(row => row.InstallationUid == installationUid)
        .Select(row => new PlotInstanceDto(Mappings[row.SpecUid], row.Count, row.InstallationType, row.Parameters))
        .ToList();
    #endregion
}
