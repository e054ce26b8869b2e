/*
 * Copies the Emaindex database file to a "_backup" file beside it, copies it back to undo changes,
 * and deletes the copy. BackupEmaindex must run before RollbackEmaindex or DeleteBackupEmaindex,
 * because it is the only method that sets both file paths; before it runs, they are empty strings.
 * It also records the outcome in BackupResult, which stays at its default None until then.
 */
using System.IO;

using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.Db.Iinitialize {
    /// <summary>
    /// Emaindex.msqlのバックアップファイルの作成、削除、ロールバックを担当
    /// </summary>
    class SydalixIndexBackup {
        /// <summary>
        /// データアクセスモードの定数の値
        /// </summary>
        private CommonConstants.DataAccessMode dataAccessMode;
        
        /// <summary>
        /// バックアップ処理の結果を取得する
        /// </summary>
        public backupResult BackupResult;
        
        /// <summary>
        /// ルートストレージのパス
        /// </summary>
        private string rootPath = "";
        
        /// <summary>
        /// バックアップファイルパス
        /// </summary>
        private string backupFilePath = "";
        
        /// <summary>
        /// コピー先のファイルパス
        /// </summary>
        private string targetFilePath = "";
        
        /// <summary>
        /// コピー実行クラスのインスタンス
        /// </summary>
        public SydalixIndexBackup(CommonConstants.DataAccessMode tempDataAccessMode, string tempRootPath) {
            this.dataAccessMode = tempDataAccessMode;
            
            this.rootPath = tempRootPath;
        }
        
        /// <summary>
        /// バックアップファイルの作成
        /// </summary>
        public void BackupEmaindex() {
            // The database folder depends on the access mode and root path given to the
            // constructor.
            var selectPath = IxleRioUtility.SelectDatabaseFolderPath(this.dataAccessMode, this.rootPath);
            
            this.targetFilePath = Path.Combine(selectPath, CommonConstants.EmaindexFileName);
            
            // A target named Emaindex.msql gives the backup name Emaindex_backup.msql in the same
            // folder.
            string backupFileName = Path.GetFileNameWithoutExtension(this.targetFilePath) + "_backup.msql";
            
            this.backupFilePath = Path.Combine(selectPath, backupFileName);
            
            // A leftover backup from an earlier run is removed first so that the copy starts
            // fresh.
            if (File.Exists(this.backupFilePath)) {
                // バックアップファイルが存在する場合は一度バックアップファイルを削除しておく
                this.DeleteBackupEmaindex();
            }
            
            // Success or Failure reflects only whether the copy reported success.
            if (OperateFolder.CopyFile(this.targetFilePath, this.backupFilePath)) {
                // バックアップファイルの複製成功
                this.BackupResult = backupResult.Success;
            }
            else {
                // バックアップファイルの複製失敗
                this.BackupResult = backupResult.Failure;
            }
        }
        
        /// <summary>
        /// ロールバック処理
        /// </summary>
        public void RollbackEmaindex() {
            // The backup is deleted only after a successful restore; if the copy back fails, the
            // backup stays on disk for another attempt.
            if (OperateFolder.CopyFile(this.backupFilePath, this.targetFilePath)) {
                this.DeleteBackupEmaindex();
            }
        }
        
        /// <summary>
        /// バックアップファイルの削除
        /// </summary>
        public void DeleteBackupEmaindex() {
            // The path is logged before the existence check, so every call leaves a log entry,
            // even when there is nothing to delete.
            IxleRioUtility.WriteApplicationLog("バックアップファイルの削除を実行\n" + this.backupFilePath);
            
            if (File.Exists(this.backupFilePath)) {
                if (OperateFolder.DeleteFile(backupFilePath)) {
                    IxleRioUtility.WriteApplicationLog("バックアップファイルの削除に成功しました。\n" + this.backupFilePath);
                }
                else {
                    IxleRioUtility.WriteApplicationLog("バックアップファイルの削除に失敗しました。\n" + this.backupFilePath);
                }
            }
            else {
                IxleRioUtility.WriteApplicationLog("バックアップファイルが存在せず削除不要のため削除処理をスキップしました。\n" + this.backupFilePath);
            }
        }
        
        /// <summary>
        /// データベースのバックアップ結果を判定する定数
        /// </summary>
        public enum backupResult {
            /// <summary>
            /// なにもしていない状態
            /// </summary>
            None,
            
            /// <summary>
            /// バックアップ処理失敗
            /// </summary>
            Failure,
            
            /// <summary>
            /// バックアップ処理成功
            /// </summary>
            Success,
        }
    }
}
