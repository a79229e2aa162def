/*
 * Stages a family file in a Work folder under the system temp path. InitializeWith copies the
 * original to a Raw_-prefixed backup and clears the unprefixed target path, Execute returns that
 * target path, and Cleanup deletes the backup. Execute and Cleanup both require an earlier
 * InitializeWith call, which _hasInitialized tracks. After Cleanup, InitializeWith must run again
 * before either method works.
 */
using Belnedex.Revit.Domain.Entities;
using System;
using System.IO;

namespace Belnedex.Revit.Domain.Services.Family
{
    /// <summary>
    /// ファミリーファイルの編集器を表します。
    /// </summary>
    public class FamilyFileEditor
    {
        private const string WORK_DIR_NAME = "Work";
        private const string BACKUP_PREFIX = "Raw";

        /// <summary>
        /// Every instance gets the same folder, because the path is built only from the temp path
        /// and a constant.
        /// </summary>
        private DirectoryInfo _workingDirectory;
        /// <summary>
        /// InitializeWith sets this flag and Cleanup clears it; Execute and Cleanup check it before
        /// doing anything.
        /// </summary>
        private bool _hasInitialized;

        /// <summary>
        /// <see cref="FamilyFileEditor"/> のインスタンスを生成します。
        /// </summary>
        public FamilyFileEditor()
        {
            var workDir = new DirectoryInfo(Path.Combine(Path.GetTempPath(), WORK_DIR_NAME));
            workDir.Create(); // 既存の場合はスキップされる
            _workingDirectory = workDir;
        }

        /// <summary>
        /// 未編集のファミリーファイル情報を取得します。
        /// </summary>
        public FamilyFileInfo RawFamilyFile { get; private set; }

        /// <summary>
        /// 編集済みファミリーファイル情報を取得します。
        /// </summary>
        public FamilyFileInfo ProcessedFamilyFile { get; private set; }

        /// <summary>
        /// 指定されたファミリーファイル情報で初期化を行います。
        /// </summary>
        /// <param name="orgFamilyFileInfo">ファミリーファイル情報。</param>
        public void InitializeWith(FamilyFileInfo orgFamilyFileInfo)
        {
            // For a FamilyName of Door, the backup path is Work/Raw_Door, beside the Work/Door
            // target that is set below.
            RawFamilyFile = FamilyFileInfo.Create(Path.Combine(_workingDirectory.FullName, $"{BACKUP_PREFIX}_{orgFamilyFileInfo.FamilyName}"));
            // File.Copy without overwrite throws when the destination already exists, so any
            // earlier backup is removed before copying.
            RawFamilyFile.Delete();
            File.Copy(orgFamilyFileInfo.FileInfo.FullName, RawFamilyFile.FetchFilePath());

            ProcessedFamilyFile = FamilyFileInfo.Create(Path.Combine(_workingDirectory.FullName, orgFamilyFileInfo.FamilyName));
            ProcessedFamilyFile.Delete();

            _hasInitialized = true;
        }

        /// <summary>
        /// 実行を行います。
        /// </summary>
        /// <returns>編集済みのファミリーファイルのパス。</returns>
        /// <exception cref="InvalidOperationException">初期化が行われていない場合。</exception>
        public string Execute()
        {
            if (!_hasInitialized)
            {
                throw new InvalidOperationException("初期化が行われていません。");
            }

            return ProcessedFamilyFile.FetchFilePath();
        }

        /// <summary>
        /// 後処理を行います。
        /// </summary>
        /// <exception cref="InvalidOperationException">初期化が行われていない場合。</exception>
        public void Cleanup()
        {
            if (!_hasInitialized)
            {
                throw new InvalidOperationException("初期化が行われていません。");
            }

            // Only the backup is deleted here; the file at ProcessedFamilyFile stays in the Work
            // folder.
            RawFamilyFile.Delete();

            _hasInitialized = false;
        }
    }
}
