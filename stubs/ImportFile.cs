// ホスト側の代役 (stand-in): ホスト側が読む取込ファイル (JSON) の形と、その読込み。
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Stubs;

/// <summary>
/// 取込ファイル: 取込の行と、代役のモデルの初期状態 (スペース、フロア、オフセット)
/// </summary>
public class ImportFile
{
    #region フィールド
    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() },
    };
    #endregion

    #region プロパティ
    public List<Definition> BuiltInDefinitions { get; init; } = new();
    public List<Definition> SharedDefinitions { get; init; } = new();
    public List<FamilyFileDto> FamilyFiles { get; init; } = new();
    public List<CategoryParameters> FamilyParameters { get; init; } = new();
    public List<SymbolRow> Symbols { get; init; } = new();
    public List<EquipmentRow> Equipment { get; init; } = new();
    public List<HostArea> Spaces { get; init; } = new();
    public List<HostArea> Floors { get; init; } = new();
    public List<OffsetOption> Offsets { get; init; } = new();
    #endregion

    #region メソッド
    public static ImportFile Read(string path) => JsonSerializer.Deserialize<ImportFile>(File.ReadAllText(path), Options)!;
    #endregion
}

/// <summary>
/// カテゴリのファミリに追加するパラメータ
/// </summary>
public record CategoryParameters(int CategoryCode, List<ParameterDto> Parameters);

/// <summary>
/// 検出するタイプ
/// </summary>
public record SymbolRow(string FamilyName, string SpecUid, string SymbolName, List<ParameterDto> Parameters);

/// <summary>
/// 設置先 (スペースまたはフロアの UID) ごとの機器
/// </summary>
public record EquipmentRow(string InstallationUid, string SpecUid, int Count, InstallationType InstallationType, List<ParameterDto> Parameters);
