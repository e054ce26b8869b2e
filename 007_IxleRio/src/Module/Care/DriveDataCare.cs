/*
 * Checks whether the drive holding the local database path can be reached and, if not, offers to
 * move local data to the system drive. UseDriveAccessCheck reads the saved viewer setting, checks
 * the drive, and turns the check result into its own result value. When the drive is missing or
 * access fails, it asks the user with a Yes/No box. On Yes, ExecDriveDataCare saves the system
 * drive as the new database location, then rebuilds the database folder tree there, copies the
 * index file, re-runs shared sync when sharing is on, creates the XML folders, registers the
 * bundled help and clears product categories.
 */
using System.Windows;
using System.IO;

using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using IxleRio.Module.DataSync;

namespace IxleRio.Module.Care
{
    /// <summary>
    /// データを保持する、ドライブの空き容量不足対応
    /// </summary>
    public class DriveDataCare
    {
        /// <summary>
        /// 使用ドライブのアクセスチェック
        /// </summary>
        /// <returns></returns>
        public CommonConstants.UseDriveAccessCheckResult UseDriveAccessCheck()
        {
            // Stays None for any drive check result the switch below does not list, because it has
            // no default case.
            CommonConstants.UseDriveAccessCheckResult result =
                CommonConstants.UseDriveAccessCheckResult.None;

            //ローカルパスデータベース連結
            string localdataBasePath =
                InstanceCommonModule.ViewerSettingEditor.LoadSetting(string.Empty, false).DatabaseSetting
                .LocalDataBasePath;

            CommonConstants.DriveAccessCheckResult driveCheck =
                IxleRioUtility.DriveAccessCheck(localdataBasePath);

            switch (driveCheck)
            {
                case CommonConstants.DriveAccessCheckResult.AccessSuccess:

                    result = CommonConstants.UseDriveAccessCheckResult.AccessSuccess;

                    break;
                //ドライブが見つからない、アクセス失敗
                case CommonConstants.DriveAccessCheckResult.DriveNotFound:
                case CommonConstants.DriveAccessCheckResult.AccessFailed:

                    // GetPathRoot reduces the stored path to its root, e.g. "D:\data\db" gives
                    // "D:\"; that root and the system drive fill the two placeholders of the
                    // message.
                    string oldDrive = Path.GetPathRoot(localdataBasePath);
                    string driveC = IxleRioUtility.GetSystemDrive();

                    switch (MessageBox.Show(string.Format(Properties.Resources.MSG_ZZ0007, oldDrive, driveC), Properties.Resources.LBL_ZZ_A0001, MessageBoxButton.YesNo, MessageBoxImage.Asterisk))
                    {
                        //問題ドライブ対応
                        case MessageBoxResult.Yes:

                            ExecDriveDataCare();

                            // DriveReSetting tells the caller the data location was moved, while
                            // No returns DriveReSettingCancel without changing any setting.
                            result = CommonConstants.UseDriveAccessCheckResult.DriveReSetting;

                            break;
                        //viewerを終了する
                        case MessageBoxResult.No:

                            result = CommonConstants.UseDriveAccessCheckResult.DriveReSettingCancel;

                            break;
                    }

                    break;
            }

            return result;
        }

        #region プライベート関数

        /// <summary>
        /// 空き容量不足対応処理を実行する
        /// </summary>
        private void ExecDriveDataCare()
        {
            //システム使用Cドライブを,データベースドライブが使用(退避ファイルも含まれる)
            string exceptSysDrive = IxleRioUtility.GetSystemDrive();

            //設定情報ファイルドライブをCに変更
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting(string.Empty, false);
            // The setting is saved before any folder work, so the new location is stored even if a
            // later step throws.
            viewerSetting.DatabaseSetting.SetLocalDataBasePath(exceptSysDrive);
            InstanceCommonModule.ViewerSettingEditor.SaveSetting(viewerSetting);

            //documentDatabase
            string sampleDataBasePath = Path.Combine(IxleRioUtility.CreateDataBaseFolderPath(exceptSysDrive), CommonConstants.RootDatabaseFolderName);

            // If the database folder already exists, it goes to DeleteAllInTheSelectDirectory and
            // the reason it reports is not read; otherwise the folder is created.
            if (Directory.Exists(sampleDataBasePath))
            {
                //データベースフォルダの削除
                OperateFolder.DeleteAllInTheSelectDirectory(sampleDataBasePath,
                    out CommonConst.EnumReasonId reason, true);
            }
            else
            {
                //データベースフォルダの作成 (documentDatabaseフォルダ、syncDataフォルダ、logフォルダ）
                OperateFolder.CreateFolder(sampleDataBasePath, false);
            }

            //指標データファイルの作成 (指標データフォルダ、マニュアルフォルダ、PDFフォルダ、目次ファイル）
            string documentDataBasePath = Path.Combine(CommonConst.cnsFolderExclusive, CommonConstants.DocumentDatabaseFolderName);

            // The new document database folder and its manual and PDF subfolders are built under
            // the folder on the system drive; the index file is taken from the folder under
            // cnsFolderExclusive.
            string sampleDocumentDataBasePath = Path.Combine(sampleDataBasePath, CommonConstants.DocumentDatabaseFolderName);

            OperateFolder.CreateFolder(sampleDocumentDataBasePath, false);
            OperateFolder.CreateFolder(Path.Combine(sampleDocumentDataBasePath, CommonConstants.EManualFolderName), false);
            OperateFolder.CreateFolder(Path.Combine(sampleDocumentDataBasePath, CommonConstants.PdfFolderName), false);


            string originFile = Path.Combine(documentDataBasePath, CommonConstants.EmaindexFileName);

            string replceFile = Path.Combine(sampleDocumentDataBasePath, CommonConstants.EmaindexFileName);

            // When the source index file is missing, the new document database is left without
            // one.
            if (File.Exists(originFile))
            {
                // File.Copy is called without overwrite, so it throws if the target file already
                // exists.
                File.Copy(originFile, replceFile);
            }

            //共有フォルダ
            string syncData = Path.Combine(sampleDataBasePath, CommonConstants.SyncdataFolderName);

            OperateFolder.CreateFolder(syncData, false);

            // The setting is loaded again here; sync work runs only when sharing is on.
            if (InstanceCommonModule.ViewerSettingEditor.LoadSetting(string.Empty, false).ShareSetting.IsShare)
            {
                //共有同期HistoryXML削除
                InstanceCommonModule.SyncHistoryStructEditor.DeleteSyncHistory();

                //データ同期実行
                SydalixDataSync dataSync = new SydalixDataSync();

                // The sync history is deleted before this call, so the sync runs with no earlier
                // history recorded.
                dataSync.DataSync(CommonConstants.ExecSyncType.BackgroundSync, true);
            }

            //各XML作成
            OperateFolder.CreateFolder(InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.LocalPath), false);
            OperateFolder.CreateFolder(InstanceCommonModule.CheckListStructEditor.GetFolderPath(CommonConstants.DataAccessMode.LocalPath), false);
            OperateFolder.CreateFolder(InstanceCommonModule.FuzzyStructEditor.GetFolderPath(CommonConstants.DataAccessMode.LocalPath), false);
            OperateFolder.CreateFolder(InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.LocalPath), false);
            
            //同梱ヘルプファイル登録
            EmanualRegister.EmanualRegister emanualRegister = new EmanualRegister.EmanualRegister();
            // Runs after the document database and XML folders have been created.
            emanualRegister.HelpDocumentRegistration();

            //PC対象製品カテゴリ削除
            InstanceCommonModule.ProductCategoryStructEditor.AllDeleteProductCategory();
        }

        #endregion  //プライベート関数
    }
}
