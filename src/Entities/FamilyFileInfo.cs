/*
 * Wraps a family file path that always ends in .rfa. An optional alias replaces the family name
 * that would otherwise come from the file name.
 */
using System;
using System.IO;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// ファミリファイル情報
/// </summary>
public class FamilyFileInfo
{
    #region フィールド
    private const string EXTENSION = ".rfa";
    #endregion

    #region プロパティ
    public FileInfo FileInfo { get; }

    /// <summary>
    /// 取込時のファミリ名 (無い場合はファイル名を使う)
    /// </summary>
    public string? Alias { get; set; }

    /// <summary>
    /// An empty alias counts as no alias, e.g. path C:\f\AB-1.rfa with Alias "" gives "AB-1".
    /// </summary>
    public string FamilyName => string.IsNullOrEmpty(Alias) ? Path.GetFileNameWithoutExtension(FileInfo.Name) : Alias;
    #endregion

    #region コンストラクタ
    private FamilyFileInfo(FileInfo fileInfo)
    {
        FileInfo = fileInfo;
    }
    #endregion

    #region メソッド
    /// <summary>
    /// 拡張子の無いパスにはファミリファイルの拡張子を付けて生成します。
    /// </summary>
    public static FamilyFileInfo Create(string path)
    {
        // The check ignores case, so "x.RFA" is kept as is. Any other ending gets the extension
        // appended, e.g. "x.txt" becomes "x.txt.rfa".
        var hasExtension = Path.GetExtension(path).Equals(EXTENSION, StringComparison.OrdinalIgnoreCase);
        return new FamilyFileInfo(new FileInfo(hasExtension ? path : path + EXTENSION));
    }

    public string FetchFilePath() => FileInfo.FullName;

    /// <summary>
    /// ファイルを削除します。無い場合は何もしません。
    /// </summary>
    public void Delete()
    {
        if (File.Exists(FetchFilePath()))
        {
            File.Delete(FetchFilePath());
        }
    }
    #endregion
}
