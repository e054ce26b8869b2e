/*
 * Resets the document index database in the folder chosen by the viewer's share setting. The
 * setting is loaded once and drives three decisions: which folder to use, whether to re-register
 * the bundled help documents, and whether to start a background sync. The bundled index file is
 * validated and copied over the folder's copy before the old documents and their subfolders are
 * emptied. Any failure in those early steps therefore returns an error code with nothing deleted.
 */
using System;
using System.Threading.Tasks;
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Iinitialize;
using IxleRio.Module.DataSync;
using IxleRio.Module.EmanualRegister;
using IxleRio.Module.FilesAndDirectories;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.Care
{
    public class SydalixIndexFileCare
    {

        /// <summary>
        /// かんたん君用マニュアル文書削除後、同梱物を再登録する
        /// </summary>
        /// <returns></returns>
        public ExecSydalixIndexFileCareResult ExecSydalixIndexFileCare()
        {
            // Starts as Success. Every failure branch below sets its own code and returns at once,
            // so reaching the final return means every checked step passed.
            var retResult = ExecSydalixIndexFileCareResult.Success;
            // Set from the share setting below. This one folder is both where the index file is
            // copied to and where the old data is deleted.
            var dataPath = string.Empty;


            //　ビューワー設定ファイルをロードする
            var viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting();

            //　共有設定判定
            if (viewerSetting.ShareSetting.IsShare == false)
            {
                //　コールドスタンバイ系設定（非共有）ならばローカルの文書データベースフォルダを取得する
                dataPath = IxleRioUtility.SelectDatabaseFolderPath(DataAccessMode.LocalPath);
            }
            else
            {
                //　コールドスタンバイ系設定（共有）ならば共有パスの文書データベースフォルダを取得する
                dataPath = IxleRioUtility.SelectDatabaseFolderPath(DataAccessMode.SharePath);
            }

            //---- データベースファイル削除

            // Free.dmにデフォルトで含まれる実画像フォルダリスト
            string[] folderList = new string[] {
                Path.Combine(dataPath, CommonConstants.EManualFolderName),
                Path.Combine(dataPath, CommonConstants.FindsFolderName),
                Path.Combine(dataPath, CommonConstants.PdfFolderName),
                Path.Combine(dataPath, CommonConstants.AttachFolderName),
            };

            //　もし文書データベースフォルダが存在しない場合は新たに作成する
            if (!Directory.Exists(dataPath))
            {
                // Creation runs only when the data folder itself is missing; if it already exists,
                // its subfolders are not created here. An exception from any of the create calls
                // becomes the single directory error code.
                try
                {
                    Directory.CreateDirectory(dataPath);
                    foreach (var folder in folderList)
                    {
                        Directory.CreateDirectory(folder);
                    }
                }
                catch
                {
                    retResult = ExecSydalixIndexFileCareResult.Failure_CreateDirectoryError;
                    return retResult;
                }
            }
           
            // かんたん君用のvm.dmを参照する
            string sourcePath = Path.Combine(CommonConst.cnsFolderExclusive, CommonConstants.DocumentDatabaseFolderName, CommonConstants.EmaindexFileName);
            // dataPathフォルダ上にかんたん君用のvm.dmをコピーする
            string destinationPath = Path.Combine(dataPath, CommonConstants.EmaindexFileName);
            // かんたん君用DBファイルのチェック
            var msqlFileChecker = new MsqlFileChecker();
            // The corruption check runs before the existence test. Failure_DefaultFileNone is
            // therefore returned only when the checker reports the source as not corrupted and the
            // file is then absent.
            if (MsqlFileCorruptedCheckResult.NotCorruptedFile == msqlFileChecker.CheckMsqlFileCorrupted(sourcePath))
            {
                if (File.Exists(sourcePath))
                {
                    // The copy overwrites the index in the data folder, and it must succeed before
                    // anything below is deleted.
                    if (OperateFolder.CopyFile(sourcePath, destinationPath, true, true, true) == false)
                    {
                        retResult = ExecSydalixIndexFileCareResult.Failure_DefaultFileCopyError;
                        return retResult;
                    }
                    // コピーしたテンプレートを現在の版のレイアウトにする（文書の登録はその列を書く）
                    new SydalixIndexInitializer().InitializeSydalixIndexDb(Path.GetDirectoryName(Path.GetDirectoryName(dataPath)));
                }
                else
                {
                    retResult = ExecSydalixIndexFileCareResult.Failure_DefaultFileNone;
                    return retResult;
                }
            }
            else
            {
                retResult = ExecSydalixIndexFileCareResult.Failure_DefaultFileCorrupt;
                return retResult;
            }

            // Deletion starts only after the fresh index is in place. The reason ids from these
            // calls are not examined, so a failed delete leaves the result as Success.
            OperateFolder.DeleteFile(Path.Combine(dataPath, CommonConstants.SydalixFx2AllFileName), true);
            foreach (var dir in folderList)
            {
                CommonConst.EnumReasonId reasonId;
                OperateFolder.DeleteAllInTheSelectDirectory(dir, out reasonId, true);
            }

            // かんたん君の場合だけ再登録処理をかける
            if (viewerSetting.ShareSetting.IsShare == false)
            {
                // Registration runs only in local mode and comes before the reload, so the
                // reloaded cache includes the newly registered documents.
                var register = new EmanualRegister.EmanualRegister();
                register.HelpDocumentRegistration();

                //文書情報テーブルのキャッシュの再取得 ローカルパスの情報のみキャッシュされる
                InstanceCommonModule.DbInfoTblManual.Reload(CommonConstants.DocumentDBAccessMode.Auto);
            }

            // 製品カテゴリ情報を全削除する
            InstanceCommonModule.ProductCategoryStructEditor.AllDeleteProductCategory();
           

            //　共有設定がONならば、バックグラウンドでデータ同期を行う
            if (viewerSetting.ShareSetting.IsShare)
            {
                // The task is not awaited, so the method returns Success before the sync finishes,
                // and the sync's outcome never changes the returned value.
                var task = Task.Run(async () => await new SydalixDataSync().DataSync(ExecSyncType.BackgroundSync, true));
            }

            

            return retResult;
        }
    }
}
