/*
 * Gives query implementations a shared source file and a key-to-ID table, which the import fills
 * as it creates elements. Queries that read SourceFile or index Mappings need SetFilePath and the
 * relevant AddMapping calls to happen first.
 */
using System.Collections.Generic;
using System.IO;

namespace Belnedex.Revit.Domain.Services.Queries;

/// <summary>
/// 取込ファイルを読むクエリをまとめる基底クラス
/// </summary>
public abstract class QueryContainerBase
{
    #region フィールド
    private readonly Dictionary<string, long> _mappings = new();
    #endregion

    #region プロパティ
    public abstract IFamilyFileQuery FamilyFileQuery { get; }
    public abstract IDetectSymbolQuery DetectSymbolQuery { get; }
    public abstract IPlotInstancesQuery PlotInstancesQuery { get; }

    /// <summary>
    /// クエリが読む取込ファイル
    /// </summary>
    protected FileInfo? SourceFile { get; private set; }

    /// <summary>
    /// 取込中に判明したキー (ファミリ名、仕様 UID) から要素 ID への対応
    /// </summary>
    protected IReadOnlyDictionary<string, long> Mappings => _mappings;
    #endregion

    #region メソッド
    public void SetFilePath(FileInfo fileInfo) => SourceFile = fileInfo;

    /// <summary>
    /// Uses indexer assignment, so a repeated key replaces the earlier ID instead of throwing.
    /// </summary>
    public void AddMapping(string key, long id) => _mappings[key] = id;
    #endregion
}
