/*
 * Backs up data that a shared-data switch may overwrite. The two emaindex methods pass a data
 * access mode, share or local, to one private helper. That helper delegates to SydalixIndexBackup.
 * The user-data method copies the local user folder into a fixed backup folder. No state is kept
 * between calls.
 */
using System.IO;

using IxleRio.Module.Common;
using IxleRio.Module.Db.Iinitialize;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.Care
{
    /// <summary>
    /// 共有データ切替え（PrisaVel）の前に、上書きされるデータのバックアップを作成する
    /// </summary>
    public class PrisaVelCare
    {
        /// <summary>
        /// 共有フォルダの目次データベース(emaindex)のバックアップを作成する（共有データ変換に失敗するかもしれないため）
        /// </summary>
        public void CreateSydalixIndexBackup()
        {
            this.CreateEmaindexBackup(CommonConstants.DataAccessMode.SharePath);
        }

        /// <summary>
        /// ローカルの目次データベース(emaindex)のバックアップを作成する（文書データを追加・上書きする前）
        /// </summary>
        public void CreateDocumentDataBackup()
        {
            this.CreateEmaindexBackup(CommonConstants.DataAccessMode.LocalPath);
        }

        /// <summary>
        /// ローカルのユーザデータ（お気に入り・メモ・検索条件保存リスト・あいまい用語）のバックアップを作成する
        /// </summary>
        public void CreateUserDataBackup()
        {
            string userFolderPath = IxleRioUtility.SelectUserFolderPath(CommonConstants.DataAccessMode.LocalPath);
            string backupFolderPath = Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.BackupFolderName,
                CommonConstants.UsersFolderName, CommonConstants.CommonFolderName);

            IxleRioUtility.WriteApplicationLog("ユーザデータ({0})のバックアップ({1})を作成する。", userFolderPath, backupFolderPath);
            if (!Directory.Exists(userFolderPath))
            {
                // Returning before the delete means a missing user folder leaves the previous
                // backup untouched.
                return;
            }

            // 前回のバックアップを残さない
            OperateFolder.DeleteFolder(backupFolderPath, true, true);
            // A failed copy is only logged, so the caller is never told and may be left with a
            // partial or empty backup.
            if (!OperateFolder.CopyFolder(userFolderPath, backupFolderPath))
            {
                IxleRioUtility.WriteApplicationErrorLog("ユーザデータ({0})のバックアップ作成に失敗しました。", userFolderPath);
            }
        }

        private void CreateEmaindexBackup(CommonConstants.DataAccessMode dataAccessMode)
        {
            var sydalixIndexBackup = new SydalixIndexBackup(dataAccessMode, "");
            sydalixIndexBackup.BackupEmaindex();
            // BackupResult is read only after BackupEmaindex returns, so the log shows this run's
            // outcome.
            IxleRioUtility.WriteApplicationLog("目次データベースのバックアップ({0}) → {1}", dataAccessMode, sydalixIndexBackup.BackupResult);
        }
    }
}
