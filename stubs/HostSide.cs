// ホスト側の代役 (stand-in): BIM ホストプログラムは再現せず、メモリ上の簡単なモデル (ファミリ、タイプ、
// 配置したインスタンス、スペースとフロア) の上でホスト側が実装するインターフェースを実装します。
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.Services.UnitOfWork;
using Belnedex.Revit.Domain.UseCases;
using Belnedex.Revit.Domain.ValueObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Stubs;

/// <summary>
/// スペースまたはフロア (寸法はミリメートル、X と Y は基準点)
/// </summary>
public record HostArea(string Uid, double CeilingHeight, double X, double Y, double LengthX, double LengthY)
{
    public Dimension Ceiling => Mm(CeilingHeight);
    public Coordinate BasePoint => new(Mm(X), Mm(Y), Dimension.Zero);
    public Rectangle Rectangle => new(Mm(LengthX), Mm(LengthY));
    private static Dimension Mm(double value) => new(value, DimensionUnit.Millimeter);
}

/// <summary>
/// タイプとそのパラメータ値 (パラメータ名がキー)
/// </summary>
public record HostSymbol(long Id, long FamilyId, string Name, Dictionary<string, object> Values)
{
    public FamilySymbolEntity Entity => new(Name, new DElementId(Id));
}

/// <summary>
/// 配置したインスタンスとそのパラメータ値
/// </summary>
public record HostInstance(long Id, long SymbolId, string Uid, Coordinate Location, Dictionary<string, object> Values);

/// <summary>
/// 取込コマンドが読んだパラメータ定義 (キーは組込みパラメータ名または共有パラメータの GUID)
/// </summary>
public class DefinitionRepository : IParamDefinitionRepository
{
    public Dictionary<string, Definition> Definitions { get; } = new();

    public Definition Find(ParameterDto dto) => Definitions.GetValueOrDefault(dto.ParameterType.Key)!;
}

/// <summary>
/// ホスト側の代役
/// </summary>
public class HostSide : ITransaction, IFamilyFileFinder, IFamilyFileRepository, IAddFamilyParameterFinder,
    IFamilyFinder, IFamilySymbolFinder, ISpaceFinder, IFloorFinder, IOptionEntityRepository,
    ISaveProcessedFamilyUseCase, ILoadProcessedFamilyUseCase, IDetectNewFamilySymbolUseCase,
    IPlotEquipmentUseCase, IWriteInstanceParametersUseCase
{
    #region フィールド
    private long _lastId = 1000;
    private ImportFile _importFile = new();
    private string _familyFolder = "";
    private (List<FamilyEntity>, List<HostSymbol>, List<HostInstance>)? _snapshot;
    #endregion

    #region プロパティ
    public List<FamilyEntity> Families { get; private set; } = new();
    public List<HostSymbol> Symbols { get; private set; } = new();
    public List<HostInstance> Instances { get; private set; } = new();
    public List<HostArea> Spaces { get; } = new();
    public List<HostArea> Floors { get; } = new();
    public List<OffsetOption> Offsets { get; } = new();
    public DefinitionRepository BuiltInDefinitions { get; } = new();
    public DefinitionRepository SharedDefinitions { get; } = new();
    #endregion

    #region コンストラクタ
    /// <param name="modelPath">モデルの初期状態 (スペース、フロア、オフセット) を持つ JSON。無い場合は空のモデル。</param>
    public HostSide(string? modelPath = null)
    {
        if (File.Exists(modelPath))
        {
            var start = ImportFile.Read(modelPath);
            Spaces.AddRange(start.Spaces);
            Floors.AddRange(start.Floors);
            Offsets.AddRange(start.Offsets);
        }
    }
    #endregion

    #region メソッド
    /// <summary>
    /// 取込コマンド: ファイルのパラメータ定義を二つの定義リポジトリに読み込みます。
    /// </summary>
    public string ImportCommand(string path)
    {
        _importFile = ImportFile.Read(path);
        _familyFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path))!, "families");
        _importFile.BuiltInDefinitions.ForEach(d => BuiltInDefinitions.Definitions[d.Id] = d);
        _importFile.SharedDefinitions.ForEach(d => SharedDefinitions.Definitions[d.Id] = d);
        return path;
    }

    public void Begin(string name = "")
    {
        if (_snapshot is not null)
        {
            throw new InvalidOperationException("トランザクションが既に開いています。");
        }
        _snapshot = (Families.ToList(),
            Symbols.Select(s => s with { Values = new(s.Values) }).ToList(),
            Instances.Select(i => i with { Values = new(i.Values) }).ToList());
    }

    public void Commit() => _snapshot = null;

    public void Rollback() => (Families, Symbols, Instances) = _snapshot!.Value;

    public void Dispose() => _snapshot = null;

    /// <summary>
    /// 取込ファイルの隣の families フォルダにある "カタログUID-グループキー.rfa" のパスを返します。
    /// </summary>
    public string Find(string catalogUid, string groupKey, int categoryCode)
        => Path.Combine(_familyFolder, $"{catalogUid}-{groupKey}.rfa");

    FamilyFileInfo? IFamilyFileRepository.Find(string path) => File.Exists(path) ? FamilyFileInfo.Create(path) : null;

    public IEnumerable<ParameterDto> FindByCategoryCode(int categoryCode)
        => _importFile.FamilyParameters.Where(c => c.CategoryCode == categoryCode).SelectMany(c => c.Parameters);

    FamilyEntity IFamilyFinder.FindById(long id) => Families.First(f => f.RevitId!.Value == id);

    FamilySymbolEntity IFamilySymbolFinder.FindById(long id) => Symbols.First(s => s.Id == id).Entity;

    IReadOnlyCollection<SpaceEntity> ISpaceFinder.FindAll() => Spaces.Select(a => new SpaceEntity(a.Uid, a.Ceiling)).ToList();

    SpaceEntity ISpaceFinder.Find(string uid) => ((ISpaceFinder)this).FindAll().First(s => s.Uid == uid);

    IReadOnlyCollection<FloorEntity> IFloorFinder.FindAll() => Floors.Select(a => new FloorEntity(a.Uid, a.Ceiling)).ToList();

    FloorEntity IFloorFinder.Find(string uid) => ((IFloorFinder)this).FindAll().First(f => f.Uid == uid);

    public OptionEntity Find() => new(Offsets);

    /// <summary>
    /// 作業コピーからパラメータを書き加えた編集済みファイルを作ります。
    /// </summary>
    public FamilyFileInfo Execute(FamilyFileInfo familyFileInfo, IEnumerable<DParameter> setParameters)
    {
        var editor = new FamilyFileEditor();
        editor.InitializeWith(familyFileInfo);
        var processedPath = editor.Execute();
        File.WriteAllLines(processedPath, File.ReadLines(editor.RawFamilyFile.FetchFilePath())
            .Concat(setParameters.Select(p => $"{p.Name}={p.Value}")).ToList());
        editor.Cleanup();
        return FamilyFileInfo.Create(processedPath);
    }

    /// <summary>
    /// ファミリをファイルのファミリ名でモデルに加えます。
    /// </summary>
    public FamilyEntity Execute(FamilyFileInfo familyFileInfo)
    {
        var family = new FamilyEntity(familyFileInfo.FamilyName, new DElementId(++_lastId));
        Families.Add(family);
        return family;
    }

    /// <summary>
    /// セレクタに等しいタイプ (無ければセレクタの名前で新しいタイプ) に値を設定します。
    /// </summary>
    public FamilySymbolEntity Execute(FamilyEntity family, IFamilySymbolEqualSelector selector, IEnumerable<DParameter> setParameters)
    {
        var symbol = Symbols.FirstOrDefault(s => s.FamilyId == family.RevitId!.Value && selector.Equals(s.Entity));
        if (symbol is null)
        {
            symbol = new HostSymbol(++_lastId, family.RevitId!.Value, ((FamilySymbolNameEqualSelector)selector).SymbolName, new());
            Symbols.Add(symbol);
        }
        foreach (var parameter in setParameters)
        {
            symbol.Values[parameter.Name] = parameter.Value;
        }
        return symbol.Entity;
    }

    /// <summary>
    /// 各グループの個数のインスタンスを設置先の矩形に均等に配置します。高さはグループのホストオフセット。
    /// </summary>
    public IReadOnlyList<FamilyInstanceEntity> Execute(IEnumerable<FamilySymbolPlotGroup> plotGroups)
    {
        var placed = new List<FamilyInstanceEntity>();
        foreach (var group in plotGroups)
        {
            var area = Spaces.Concat(Floors).First(a => a.Uid == group.InstallationUid);
            foreach (var point in CoordinateDistributor.DistributeXYEvenly(area.BasePoint, area.Rectangle, group.Count))
            {
                var instance = new HostInstance(++_lastId, group.Symbol.RevitId!.Value, area.Uid, point.Shifted(null, null, group.HostOffset), new());
                Instances.Add(instance);
                placed.Add(new FamilyInstanceEntity(new DElementId(instance.Id), group.Symbol, group.Parameters));
            }
        }
        return placed;
    }

    /// <summary>
    /// 配置したインスタンスそれぞれに自分のパラメータ値を書き込みます。
    /// </summary>
    public void Execute(IReadOnlyList<FamilyInstanceEntity> familyInstances)
    {
        foreach (var entity in familyInstances)
        {
            var instance = Instances.First(i => i.Id == entity.RevitId.Value);
            foreach (var parameter in entity.Parameters)
            {
                instance.Values[parameter.Name] = parameter.Value;
            }
        }
    }
    #endregion
}
