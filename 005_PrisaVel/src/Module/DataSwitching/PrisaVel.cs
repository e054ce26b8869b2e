/*
 * Switches where the application keeps its shared data. It moves documents and user data such as
 * bookmarks, memos, saved search lists and fuzzy terms either from local storage to a share
 * folder, or from one share to another, or from a share back to local storage. ExecPrisaVel first
 * takes the "updating sync settings" exclusion state, shows a progress dialog, and runs a fixed
 * sequence of stages on a background task: a cancel window, building a new share folder tree,
 * converting share data, adding or overwriting data, deleting local data, clearing the sync folder
 * and history, and rebuilding product-category settings. Each stage writes Running and then
 * Success, Failure or Skip into the loaded PrisaVelMessageResultStruct and saves it, so the saved
 * file always reflects the last stage reached. The private helpers do the file work for those
 * stages. DataSwitchingCancel undoes a new share tree and restores the previous share setting when
 * the user cancels or when no request struct is found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using PrisaVel.Properties;
using PrisaVel.Module.Exclusion;
using PrisaVel.Windows;
using IxleRio.Module.Care;
using IxleRio.Module.Common;
using IxleRio.Module.DataConvert;
using IxleRio.Module.DataShare;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Documents;
using IxleRio.Module.Download;
using IxleRio.Module.SydalixShareExclusiveLock;
using IxleRio.Module.EmanualRegister;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.ProcessControl;
using IxleRio.Module.XML.XMLStruct;
using static IxleRio.Module.Common.CommonConstants;

namespace PrisaVel.Module.DataSwitching
{
    /// <summary>
    /// 共有したいフォルダ(共有フォルダパス)が変更になった時に、変更前のフォルダに格納しているドキュメント、お気に入り等の
    /// 共有したいデータを、変更後のフォルダに存在しない場合は変更後のフォルダにコピーし、変更後のフォルダに存在している場合は上書きで共有するメソッドを集約するクラスです。
    /// </summary>
    public class PrisaVel
    {
        /// <summary>
        /// Outcome of the background task. After the task ends, ExecPrisaVel uses it to choose the
        /// dialog message and the final PrisaVelResult that is saved.
        /// </summary>
        private enum PrisaVelStatus
        {
            Success = 0,
            Cancel = 1,
            Failure = 2
        }

        /// <summary>
        /// 共有データ切替えを実行するメソッド
        /// </summary>
        public async void ExecPrisaVel(string exclusionStatusText)
        {
            // The exclusion state must be taken before anything else. If it cannot be taken, the
            // switch is abandoned entirely: the error is logged, every SyriRia-type process is
            // closed and this application shuts down, so no stage runs.
            if (!CurrentExclusionStatusManager.CanSetUpdatingSyncingSettings())
            {
                var log = "「ドキュメント共有設定切替え中」の排他制御の切替えに失敗しました。";
                IxleRioUtility.WriteApplicationErrorLog(log);
                new ProcessControl().CloseALLSetTypeProcess(ProcessType.SyriRia, ProcessCloseMode.ProcessClose);
                Application.Current.Shutdown();
                return;
            }

            // The loaded struct carries the requested mode, the paths and the per-category flags.
            // A null result is handled inside the task as a cancel, and DataSwitchingCancel then
            // only fills the progress bar.
            var messageResultStruct =
                InstanceCommonModule.PrisaVelMessageResultStructEditor.LoadPrisaVelMessageResultStruct();
            // The dialog is created and shown before Task.Run, and the background code reads
            // cancel requests from it and advances its ProgressValue.
            var dialog = new DataSwitchingProgressWindow(exclusionStatusText);
            dialog.Show();
            // All stages run inside this lambda, and it returns only a PrisaVelStatus. Any
            // exception from a stage is caught at the bottom of the lambda and becomes Failure, so
            // the post-task switch below always runs.
            var status = await Task.Run(async () =>
            {
                try
                {
                    // With no request struct there is nothing to switch. It is treated as a
                    // cancel, and DataSwitchingCancel's null guard skips every undo step.
                    if (messageResultStruct == null)
                    {
                        this.DataSwitchingCancel(dialog, messageResultStruct);
                        return PrisaVelStatus.Cancel;
                    }
                   
                    // The four modes that end at a share folder get the "replace" message.
                    // ShareDataToLocalData gets the "lift" message. Any other mode keeps the
                    // dialog's default text.
                    if (messageResultStruct.dataChangeMode == DataChangeMode.LocalDataToNewShareData ||
                        messageResultStruct.dataChangeMode == DataChangeMode.LocalDataToShareData ||
                        messageResultStruct.dataChangeMode == DataChangeMode.ShareDataToNewShareData ||
                        messageResultStruct.dataChangeMode == DataChangeMode.ShareDataToAnotherShareData)
                    {
                        dialog.DispProgressMessageReplace();
                    }
                    if (messageResultStruct.dataChangeMode == DataChangeMode.ShareDataToLocalData)
                    {
                        dialog.DispProgressMessageLift();
                    }

                    // Cancel window: up to 10 polls 500 ms apart, about 5 seconds in all. After a
                    // cancel is seen, the remaining iterations skip the sleep, so the loop ends at
                    // once. For example, a cancel seen on poll 3 ends the wait after about 1.5
                    // seconds.
                    var i = 0;
                    var cancelFlg = false;
                    for (; i < 10; i++)
                    {
                        if (!cancelFlg)
                        {
                            System.Threading.Thread.Sleep(500);
                            cancelFlg = dialog.IsCancelled();
                        }
                    }
                    if (cancelFlg)
                    {
                        // 中断ボタンが押されました
                        this.DataSwitchingCancel(dialog, messageResultStruct);
                        return PrisaVelStatus.Cancel;
                    }
                    // First of seven ProgressValue increments on the success path. Cancel paths
                    // instead jump straight to MaximumTaskVal.
                    dialog.ProgressValue++;

                    // データ変更準備完了モード
                    messageResultStruct.PrisaVelResult = DataSwitchingResult.Running;
                    // Recording Running before any file work means the saved struct shows a switch
                    // in progress if the process stops part way.
                    InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                        messageResultStruct);

                    // バックアップデータ作成処理
                    var prisaVelCare = new PrisaVelCare();

                    // The sync data folder is made before any stage that writes or clears synced
                    // data.
                    IxleRioUtility.CreateSyncdataFolder();

                    // ① データ切替時に、データの切替えが必要な場合：切替前後で「共有フォルダパスが異なる場合」
                    // ② 排他制御のON/OFFスイッチング：切替前後で「共有フォルダパスがが同じ場合」
                    if (messageResultStruct.dataChangeMode == DataChangeMode.LocalDataToNewShareData ||
                        messageResultStruct.dataChangeMode == DataChangeMode.ShareDataToNewShareData)
                    {
                        // ３．新規共有データ作成処理
                        messageResultStruct.ExecCreateNewData = DataSwitchingResult.Running;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);
                        try
                        {
                            // Creation runs before the second cancel check, so a cancel here lets
                            // DataSwitchingCancel delete the tree that was just built.
                            dialog.DispProgressMessageCreate();
                            // 新共有データパスが指すフォルダが存在しない場合
                            // フォルダを作成、emaownerファイル作成
                            this.CreateNewShareData(messageResultStruct.SharePath);

                            // 中断ボタンが押されているかのチェック
                            cancelFlg = dialog.IsCancelled();
                            // This is the last point where cancel is honoured. After it the cancel
                            // button is disabled.
                            if (cancelFlg)
                            {
                                // 中断ボタンが押されました
                                this.DataSwitchingCancel(dialog, messageResultStruct);
                                return PrisaVelStatus.Cancel;
                            }
                        }
                        catch
                        {
                            // A creation failure is recorded but does not return, so the flow
                            // continues with the following stages. The check below leaves Failure
                            // in place instead of overwriting it with Success.
                            messageResultStruct.ExecCreateNewData = DataSwitchingResult.Failure;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                        }

                        if (messageResultStruct.ExecCreateNewData != DataSwitchingResult.Failure)
                        {
                            messageResultStruct.ExecCreateNewData = DataSwitchingResult.Success;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                        }
                    }
                    else
                    {
                        // Skip is saved so the result struct shows that this stage was not
                        // required for the chosen mode.
                        messageResultStruct.ExecCreateNewData = DataSwitchingResult.Skip;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);
                    }
                    dialog.ProgressValue++;
                     // CancelButton belongs to the UI thread, so it is changed through the
                     // dialog's Dispatcher. From here on the stages run to completion or failure
                     // without any cancel check.
                     dialog.Dispatcher.Invoke(() => {
                        dialog.CancelButton.IsEnabled = false;// ドキュメント切替実行中は中断ボタンを非活性に
                    }); // 就業資料切り替え実行中は中断ボタンを非活性に

                    // 共有データ変換処理
                    if (messageResultStruct.ConvertShareData)
                    {
                        // ４．現在の共有データをバックアップ処理（共有データ変換に失敗するかもしれないため）
                        prisaVelCare.CreateSydalixIndexBackup();
                        // Conversion reports success through its bool return. A false result is
                        // saved as Failure, but the following stages still run.
                        messageResultStruct.ExecConvertShareData = DataSwitchingResult.Running;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);

                        // 共有データ変換
                        var dataConverter = new ShareDataConverter();
                        if (dataConverter.ExecShareDataConvert(messageResultStruct.SharePath))
                        {
                            // 共有データ変換に成功した場合
                            messageResultStruct.ExecConvertShareData = DataSwitchingResult.Success;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                        }
                        else
                        {
                            // 共有データ変換に失敗した場合
                            messageResultStruct.ExecConvertShareData = DataSwitchingResult.Failure;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                        }
                    }
                    else
                    {
                        // When ConvertShareData is false, the index backup and the conversion are
                        // both skipped.
                        messageResultStruct.ExecConvertShareData = DataSwitchingResult.Skip;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);
                    }

                    // フォルダ名を変更
                    IxleRioUtility.RenameUnnecessaryDocumentFolder(DataAccessMode.LocalPath);

                    // Third progress step. It is reached whether conversion ran or was skipped.
                    dialog.ProgressValue++;

                    // ５．共有フォルダ内容のローカルデータへの追加
                    messageResultStruct.ExecAddData = DataSwitchingResult.Running;
                    // Running is saved before the DataAdd check, so the Skip branch overwrites it
                    // straight away.
                    InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                        messageResultStruct);

                    // When DataAdd is false, neither direction of copying runs and no backups are
                    // made.
                    if (messageResultStruct.DataAdd)
                    {
                        // The four modes that end at a share add data to it under a CopyShare
                        // lock. ShareDataToLocalData instead overwrites local data from the
                        // previous share without taking a lock.
                        switch (messageResultStruct.dataChangeMode)
                        {
                            case DataChangeMode.LocalDataToNewShareData:
                            case DataChangeMode.LocalDataToShareData:
                            case DataChangeMode.ShareDataToNewShareData:
                            case DataChangeMode.ShareDataToAnotherShareData:

                                // Created before the lock and disposed in the finally block, so it
                                // is ended even if a backup or AddLocalData throws.
                                var prisaVelTimerEvent = new PrisaVelTimerEvent();
                                var exclusiveLockCheck = new ExclusiveLockCheck();
                                // The lock result is kept so that only a lock actually obtained
                                // here is released. AddLocalData still runs when the result is not
                                // Success.
                                var exclusiveLockResult =
                                    exclusiveLockCheck.ExecExclusiveLock(LockType.CopyShare,
                                        ExecShareExclusiveLockMode.OpenTask); // 排他制御取得

                                try
                                {
                                    // Document and user backups are taken before AddLocalData
                                    // writes anything, inside the try block so the lock is still
                                    // released if a backup throws.
                                    prisaVelCare.CreateDocumentDataBackup();
                                    prisaVelCare.CreateUserDataBackup();
                                    this.AddLocalData(messageResultStruct);
                                }
                                finally
                                {
                                    if (exclusiveLockResult == ExecExclusiveLockResult.Success)
                                    {
                                        exclusiveLockCheck.ExclusiveLockForcedRelease(LockType.CopyShare);
                                    } // 排他制御解除

                                    prisaVelTimerEvent.TimerEventDispose();
                                }
                                break;

                            // Backups again come first, before OverwriteWithShareData replaces
                            // local folders with the previous share's contents.
                            case DataChangeMode.ShareDataToLocalData:
                                prisaVelCare.CreateDocumentDataBackup();
                                prisaVelCare.CreateUserDataBackup();
                                this.OverwriteWithShareData(messageResultStruct);
                                break;
                        }

                        // Success is set only if the mode switch returns normally. An exception
                        // skips this line, so the saved struct keeps ExecAddData as Running while
                        // the task reports Failure.
                        messageResultStruct.ExecAddData = DataSwitchingResult.Success;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);
                    }
                    else
                    {
                        messageResultStruct.ExecAddData = DataSwitchingResult.Skip;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);
                    }
                    dialog.ProgressValue++;

                    // 切替元の残存データ削除
                    if (messageResultStruct.dataChangeMode == DataChangeMode.LocalDataToNewShareData ||
                        messageResultStruct.dataChangeMode == DataChangeMode.LocalDataToShareData)
                    {
                        if (messageResultStruct.LocalDataDelete)
                        {
                            messageResultStruct.ExecDeleteLocalData = DataSwitchingResult.Running;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                            var commonDataSwitching = new CommonDataSwitching();
                            // This runs after the add stage so the local data has already been
                            // copied to the share before it is removed.
                            commonDataSwitching.DeleteLocalData(messageResultStruct);
                            messageResultStruct.ExecDeleteLocalData = DataSwitchingResult.Success;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                        }
                        else
                        {
                            messageResultStruct.ExecDeleteLocalData = DataSwitchingResult.Skip;
                            InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                                messageResultStruct);
                        }
                    }
                    dialog.ProgressValue++;

                    // 共有フォルダ直下のデータをすべて削除する。同期履歴ファイルを作成する。
                    switch (messageResultStruct.dataChangeMode)
                    {
                        case DataChangeMode.LocalDataToNewShareData:
                        case DataChangeMode.LocalDataToShareData:
                        case DataChangeMode.ShareDataToNewShareData:
                        case DataChangeMode.ShareDataToAnotherShareData:
                            this.DeleteSinkData();
                            InstanceCommonModule.SyncHistoryStructEditor.DeleteSyncHistory();
                            // 切替元の差分同期データが残存してる場合があるため、切替元へ空の差分同期ファイルを書き込む
                            await new IxleRio.Module.DataSync.SydalixDataSync().DataSync(ExecSyncType.BackgroundSync, true);
                            break;

                        case DataChangeMode.ShareDataToLocalData:
                            this.DeleteSinkData();
                            InstanceCommonModule.SyncHistoryStructEditor.DeleteSyncHistory();
                            break;
                    }

                    dialog.ProgressValue++;

                    // 製品分類表示非表示設定XML作成
                    switch (messageResultStruct.dataChangeMode)
                    {
                        case DataChangeMode.LocalDataToNewShareData:
                        case DataChangeMode.LocalDataToShareData:
                        case DataChangeMode.ShareDataToNewShareData:
                        case DataChangeMode.ShareDataToAnotherShareData:
                            await Task.Run(() =>
                            {
                                // 切替先の製品分類表示非表示設定ファイル作成
                                InstanceCommonModule.ProductCategoryStructEditor.AllUpdateProductCategory(DocumentDBAccessMode.Auto, true);
                            });
                            break;

                        case DataChangeMode.ShareDataToLocalData:
                            await Task.Run(() =>
                            {
                                // 切替先の製品分類表示非表示設定ファイル作成
                                InstanceCommonModule.ProductCategoryStructEditor.AllUpdateProductCategory(DocumentDBAccessMode.LocalPath, true);
                            });
                            break;
                    }
                    dialog.ProgressValue++;

                    // Reached only after every stage. Failures recorded in individual stages, such
                    // as creation or conversion, still end here as Success.
                    return PrisaVelStatus.Success;
                }
                catch (Exception e)
                {
                    // Only the exception message is logged. The saved struct keeps the step fields
                    // as they were when the exception was thrown.
                    var log = e.Message;
                    IxleRioUtility.WriteApplicationErrorLog(log);
                    return PrisaVelStatus.Failure;
                }
            });

            // This switch runs after the background task has finished. It turns the status into a
            // dialog message and a saved PrisaVelResult.
            switch (status)
            {
                case PrisaVelStatus.Success:
                    // Picks the completion text by direction: MSG_AA0052 for modes ending at a
                    // share, MSG_AA0017 for ShareDataToLocalData. Any other mode passes an empty
                    // string.
                    var dataChangeMode = "";
                    switch (messageResultStruct.dataChangeMode)
                    {
                        case DataChangeMode.LocalDataToNewShareData:
                        case DataChangeMode.LocalDataToShareData:
                        case DataChangeMode.ShareDataToNewShareData:
                        case DataChangeMode.ShareDataToAnotherShareData:
                            dataChangeMode = Resources.MSG_AA0052;
                            break;
                        case DataChangeMode.ShareDataToLocalData:
                            dataChangeMode = Resources.MSG_AA0017;
                            break;
                    }

                    dialog.DispProgressMessageComplete(dataChangeMode);
                    messageResultStruct.PrisaVelResult = DataSwitchingResult.Success;
                    InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                        messageResultStruct);
                    break;

                // Failure updates only the saved result. No completion or cancel message is shown
                // in the dialog.
                case PrisaVelStatus.Failure:
                    messageResultStruct.PrisaVelResult = DataSwitchingResult.Failure;
                    InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                        messageResultStruct);
                    break;

                // Cancel is the only status that can come with a null struct (the null-request
                // path), hence the guard before saving.
                case PrisaVelStatus.Cancel:
                    dialog.DispProgressMessageCancel();
                    if (messageResultStruct != null)
                    {
                        messageResultStruct.PrisaVelResult = DataSwitchingResult.Cancel;
                        InstanceCommonModule.PrisaVelMessageResultStructEditor.SavePrisaVelMessageResultStruct(
                            messageResultStruct);
                    }
                    break;
            }

            // The interval comes from the unlocking notification settings' Sharing item. If it is
            // not a valid integer, TryParse leaves updatingSyncingInterval at 0.
            int.TryParse(
                    InstanceCommonModule.UnlockingNotificationSettingsStructEditor
                        .LoadUnlockingNotificationSettingsStruct() 
                        .SettingsManagingItem.Sharing, out var updatingSyncingInterval);
            // Releasing the state needs both checks. Because of short-circuiting,
            // CanResetUpdatingSyncingSettings is called only while the state is still set. Either
            // check failing is logged only and does not stop the dialog cleanup below.
            if (!(CurrentExclusionStatusManager.IsUpdatingSyncingSettings() &&
                  CurrentExclusionStatusManager.CanResetUpdatingSyncingSettings(exclusionStatusText,
                      updatingSyncingInterval)))
            {
                var log = " 「ドキュメント共有設定切替え中」の排他制御の解除に失敗しました。";
                IxleRioUtility.WriteApplicationErrorLog(log);
            }
           
            // These UI calls run for every outcome, after the exclusion state has been handled.
            dialog.HiddenProgress();
            dialog.ChangeVisibleButton();
            Application.Current.MainWindow.Activate();
        }

        /// <summary>
        /// 共有データを格納するフォルダ構造を作成する。
        /// </summary>
        /// <param name="sharePath">共有フォルダパス</param>
        private void CreateNewShareData(string sharePath)
        {
            // Builds the tree under sharePath: a root database folder holding a documents folder
            // (manual, PDF and finds subfolders), an exctrl folder with a connect subfolder, and
            // users/common with bookmark, check-list, fuzzy and memo subfolders. CreateDirectory
            // does nothing for folders that already exist, so existing share folders are kept.
            var rootPath = Path.Combine(sharePath, CommonConstants.RootDatabaseFolderName);
            Directory.CreateDirectory(rootPath); // [共通：ルート]データベースフォルダを作成
            // The owner file is written right after the root folder exists and before any
            // subfolder is created.
            InstanceCommonModule.SydalixOwnerStructEditor.CraeteEmaownerFile(); // emaownerファイル作成

            var documentsPath = Path.Combine(rootPath, CommonConstants.DocumentDatabaseFolderName);
            // ドキュメント共有パス配下に「就業資料」「co_html」「PDF」のフォルダを作成
            Directory.CreateDirectory(documentsPath);
            Directory.CreateDirectory(Path.Combine(documentsPath, CommonConstants.EManualFolderName));
            Directory.CreateDirectory(Path.Combine(documentsPath, CommonConstants.PdfFolderName));
            Directory.CreateDirectory(Path.Combine(documentsPath, CommonConstants.FindsFolderName));

            var localEmaindexPath = Path.Combine(CommonConst.cnsFolderExclusive,
                CommonConstants.DocumentDatabaseFolderName, CommonConstants.EmaindexFileName);
            var emaindexPath = Path.Combine(documentsPath, CommonConstants.EmaindexFileName);
            // The local index file is copied over any index already in the share, and the share
            // index DB is initialised only when a local index exists. Without one, the documents
            // folder is left with no index.
            if (File.Exists(localEmaindexPath))
            {
                File.Copy(localEmaindexPath, emaindexPath, true);
                new IxleRio.Module.Db.Iinitialize.SydalixIndexInitializer().InitializeSydalixIndexDb(sharePath);
            }

            var exctrlPath = Path.Combine(rootPath, CommonConstants.ExctrlFolderName);
            Directory.CreateDirectory(exctrlPath); // Exctrlパス配下に「co_html」のフォルダを作成
            Directory.CreateDirectory(Path.Combine(exctrlPath, CommonConstants.ConnectFolderName));

            var usersFolderPath = Path.Combine(rootPath, CommonConstants.UsersFolderName);
            // ユーザ共有パス配下に「共通」フォルダを作成
            Directory.CreateDirectory(usersFolderPath);
            var commonFolder = Path.Combine(usersFolderPath, CommonConstants.CommonFolderName);
            Directory.CreateDirectory(commonFolder);

            Directory.CreateDirectory(Path.Combine(commonFolder,
                CommonConstants.BookmarkFolderName)); // パス配下に「お気に入り」フォルダを作成
            Directory.CreateDirectory(Path.Combine(commonFolder, CommonConstants.ChklistFolderName));
            Directory.CreateDirectory(Path.Combine(commonFolder, CommonConstants.FuzzyFolderName));
            Directory.CreateDirectory(Path.Combine(commonFolder, CommonConstants.MemoFolderName));
        }

        /// <summary>
        /// 共有データを格納するフォルダ構造を削除する。
        /// </summary>
        private void DeleteNewShareData(string sharePath)
        {
            // Removes the whole root database folder under sharePath, including any content that
            // was there before. It is called only for the "New" share modes on cancel, and does
            // nothing when the folder is absent.
            var rootPath = Path.Combine(sharePath, CommonConstants.RootDatabaseFolderName);
            if (Directory.Exists(rootPath))
            {
                var log = $"各共有データを格納するフォルダ({rootPath})を削除する。";
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", log, "");
                // Logged before deletion so the removed path is recorded even if DeleteFolder
                // throws.
                OperateFolder.DeleteFolder(rootPath, true, true);
            }
        }

        /// <summary>
        /// 共有データをローカルフォルダに追加する。
        /// </summary>
        private void AddLocalData(PrisaVelMessageResultStruct messageResultStruct)
        {
            // Each category is handled independently according to its IsShare flag. Documents go
            // through regeneration and registration, and the four user-data kinds through their
            // editors' DataTransfer from AutoPath to LocalPath.
            if (messageResultStruct.IsShareDocument)
            {
                this.AddDocument(messageResultStruct);
            }

            //"お気に入り"
            if (messageResultStruct.IsShareBookmark)
            {
                InstanceCommonModule.BookmarkStructEditor.DataTransfer(DataAccessMode.AutoPath,
                    DataAccessMode.LocalPath);
            }

            //"メモ"
            if (messageResultStruct.IsShareNote)
            {
                InstanceCommonModule.MemoStructEditor.DataTransfer(DataAccessMode.AutoPath,
                    DataAccessMode.LocalPath);
            }

            //"検索条件保存リスト"
            if (messageResultStruct.IsShareCheckList)
            {
                InstanceCommonModule.CheckListStructEditor.DataTransfer(DataAccessMode.AutoPath,
                    DataAccessMode.LocalPath);
            }

            //"あいまい用語"
            if (messageResultStruct.IsShareFuzzy)
            {
                new FuzzyStructEditor().DataTransfer(DataAccessMode.AutoPath,
                    DataAccessMode.LocalPath);
            }
        }

        /// <summary>
        /// 「ドキュメント」の共有切替時、共有先にドキュメントデータを追加する。
        /// </summary>
        private void AddDocument(PrisaVelMessageResultStruct messageResultStruct)
        {
            // The temp folder is deleted and recreated, or just created, so the regeneration below
            // starts from an empty folder.
            var tempPath = IxleRioUtility.GetTempGeneratDocumentFolderPath();
            if (Directory.Exists(tempPath))
            {
                OperateFolder.DeleteFolder(tempPath, true, true);
                Directory.CreateDirectory(tempPath);
            }
            else
            {
                Directory.CreateDirectory(tempPath);
            }

            var emanualRegister = new EmanualRegister();
            var documentRegenerat = new DocumentRegenerat();
            var regeneratResult = new Dictionary<string, bool>();
            var mergeResult = new Dictionary<string, bool>();
            var fileList = new List<string>();

            string myDataSharePath = "";
            string sharePath = "";

            // Chooses the comparison source. Local-to-share modes use the current manual share
            // path, and share-to-share modes use BeforeSharePath. Both compare against the new
            // SharePath. ShareDataToLocalData never reaches this method, because AddLocalData is
            // called only for the four share-bound modes.
            switch (messageResultStruct.dataChangeMode)
            {
                case DataChangeMode.LocalDataToNewShareData:
                case DataChangeMode.LocalDataToShareData:
                    myDataSharePath = IxleRioUtility.GetEManualDataSharePath();
                    sharePath = messageResultStruct.SharePath;
                    break;
                case DataChangeMode.ShareDataToNewShareData:
                case DataChangeMode.ShareDataToAnotherShareData:
                    myDataSharePath = messageResultStruct.BeforeSharePath;
                    sharePath = messageResultStruct.SharePath;
                    break;
            }

            // The difference result drives two rounds: documents listed as deleted, and documents
            // listed as old (plus updated ones when AddOldDocument is set).
            var documentDifferenceResult =
                new DocumentDifference().GetDocumentDifference(DocumentDBDiffMode.Comparison_Of_SelectDB, "", myDataSharePath,
                    sharePath);

            var deleteDbList = new List<string>();
            // Only the MAN_MODEL value of each row is collected. The regenerator works from these
            // keys.
            foreach (var dic in documentDifferenceResult.DeleteDocuments)
            {
                deleteDbList.Add(dic["MAN_MODEL"].ToString());
            }

            //減（共有DB側の内容を、自DBのドキュメントで上書きする。）
            regeneratResult = new DocumentRegenerat().ExecDocumentRegenerat(deleteDbList, tempPath,
                DocumentRegeneratMode.SelectRootPath,
                myDataSharePath, false);

            mergeResult = this.RegeneratResultMerge(regeneratResult, mergeResult);
            fileList = Directory.GetFiles(tempPath, "*", SearchOption.TopDirectoryOnly).ToList();
            // Top-level temp files are registered into the share as unregistered documents.
            emanualRegister.RegistrationEmanualFile(fileList, EmanualRegister.RegisterType.Include, null,
                CommonConst.EnumRegistrationState.unregistered, null, DataAccessMode.SharePath, true, false);

            //増（共有DBに自DBのドキュメントを上書きする。（全て））
            var newDocs = new List<string>();
            // Second round list: old documents from the difference, extended with updated
            // documents only when AddOldDocument is set. For example, 3 old and 2 updated
            // documents give 5 keys with the flag on, and 3 with it off.
            foreach (var dic in documentDifferenceResult.GetOldDocuments(false))
            {
                newDocs.Add(dic["MAN_MODEL"].ToString());
            }
            if (messageResultStruct.AddOldDocument)
            {
                foreach (var dic in documentDifferenceResult.GetUpdateDocuments())
                {
                    newDocs.Add(dic["MAN_MODEL"].ToString());
                }
            }

            // Regenerated with the last argument true, then registered into the share with the
            // oldVersionRegistered state.
            regeneratResult = new DocumentRegenerat().ExecDocumentRegenerat(newDocs, tempPath,
                DocumentRegeneratMode.SelectRootPath,
                myDataSharePath, true);
            mergeResult = this.RegeneratResultMerge(regeneratResult, mergeResult);
            fileList = Directory.GetFiles(tempPath, "*", SearchOption.TopDirectoryOnly).ToList();
            emanualRegister.RegistrationEmanualFile(fileList, EmanualRegister.RegisterType.Include, null,
                CommonConst.EnumRegistrationState.oldVersionRegistered, null, DataAccessMode.SharePath, true, false);

            // 就業資料更新管理ファイル新規作成
            InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(UpdateType.Document);
        }

        /// <summary>
        /// ドキュメント再生成処理の結果を結合する。
        /// </summary>
        private Dictionary<string, bool> RegeneratResultMerge(Dictionary<string, bool> baseResult,
            Dictionary<string, bool> mergeResult)
        {
            // Adds every entry of mergeResult into baseResult and returns that same dictionary, so
            // the caller's regeneratResult is modified in place. Dictionary.Add throws
            // ArgumentException if a key is in both. Example: base {A:true} plus merge {B:false}
            // gives base {A:true, B:false}. On the first call mergeResult is empty, so the result
            // is regeneratResult unchanged.
            var result = baseResult;
            foreach (var keyValuePair in mergeResult)
            {
                result.Add(keyValuePair.Key, keyValuePair.Value);
            }

            return result;
        }

        /// <summary>
        /// 切替前に共有していたデータで現在の共有先へ上書きする。
        /// </summary>
        private void OverwriteWithShareData(PrisaVelMessageResultStruct messageResultStruct)
        {
            // ドキュメント
            if (messageResultStruct.BeforeIsShareDocument)
            {
                // Documents: the local database folder is replaced with
                // BeforeSharePath/root/database, and help documents are then registered again.
                var localDocumentPath = IxleRioUtility.SelectDatabaseFolderPath(DataAccessMode.AutoPath, "");
                var beforeSharePath =
                    Path.Combine(messageResultStruct.BeforeSharePath, CommonConstants.RootDatabaseFolderName,
                        CommonConstants.DatabaseFolderName);

                var log = $"前回共有していたドキュメントデータをローカルに上書きする。";
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", log, "");
                OperateFolder.ReplaceWithTargetFolderData(localDocumentPath, beforeSharePath);
                new EmanualRegister().HelpDocumentRegistration();
            }

            //「お気に入り」「メモ」「検索条件保存」「あいまい用語」
            var beforeSharePath2 = Path.Combine(
                Path.Combine(messageResultStruct.BeforeSharePath, CommonConstants.RootDatabaseFolderName),
                CommonConstants.UsersFolderName, CommonConstants.CommonFolderName);
            if (messageResultStruct.BeforeIsShareBookmark)
            {
                // Local destination paths come from each editor's GetFolderPath with AutoPath. The
                // folder contents are replaced wholesale by ReplaceWithTargetFolderData.
                var localBookmarkPath =
                    new BookmarkStructEditor().GetFolderPath(DataAccessMode.AutoPath);
                var beforeBookmarkPath = Path.Combine(beforeSharePath2, CommonConstants.BookmarkFolderName);
                var log = $"前回共有していたユーザデータ「お気に入り」をローカルに上書きする。";
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", log, "");
                OperateFolder.ReplaceWithTargetFolderData(localBookmarkPath, beforeBookmarkPath);
            }

            if (messageResultStruct.BeforeIsShareNote)
            {
                var localMemoPath =
                    InstanceCommonModule.MemoStructEditor.GetFolderPath(DataAccessMode.AutoPath);
                var beforeMemoPath = Path.Combine(beforeSharePath2, CommonConstants.MemoFolderName);
                var log = $"前回共有していたユーザデータ「メモ」をローカルに上書きする。";
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", log, "");
                OperateFolder.ReplaceWithTargetFolderData(localMemoPath, beforeMemoPath);
            }

            if (messageResultStruct.BeforeIsShareCheckList)
            {
                var localChkListPath =
                    InstanceCommonModule.CheckListStructEditor.GetFolderPath(DataAccessMode.AutoPath);
                var beforeChkListPath = Path.Combine(beforeSharePath2, CommonConstants.ChklistFolderName);
                var log = $"前回共有していたユーザデータ「検索条件保存リスト」をローカルに上書きする。";
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", log, "");
                OperateFolder.ReplaceWithTargetFolderData(localChkListPath, beforeChkListPath);
            }

            if (messageResultStruct.BeforeIsShareFuzzy)
            {
                var localFuzzyPath =
                    new FuzzyStructEditor().GetFolderPath(DataAccessMode.AutoPath);
                var beforeFuzzyPath = Path.Combine(beforeSharePath2, CommonConstants.FuzzyFolderName);
                var log = $"前回共有していたユーザデータ「あいまい用語」をローカルに上書きする。";
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", log, "");
                OperateFolder.ReplaceWithTargetFolderData(localFuzzyPath, beforeFuzzyPath);
            }
        }

        private void DeleteSinkData()
        {
            string log;

            // Clears the share-sync user folder, found through ShareLocalPath. Top-level files are
            // removed in that folder and in its bookmark, memo, check-list and fuzzy subfolders,
            // and the finds subfolder is deleted with DeleteFolders. Each deletion is logged
            // before it runs.
            var userFolderPath = IxleRioUtility.SelectUserFolderPath(DataAccessMode.ShareLocalPath);
            log = $"共有同期フォルダパス({userFolderPath})直下のデータを全て削除する。";
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                MethodBase.GetCurrentMethod().Name, "", log, "");
            // TopDirectoryOnly removes only files directly in the user folder. Its subfolders are
            // cleared one by one below.
            OperateFolder.DeleteFiles(userFolderPath, SearchOption.TopDirectoryOnly, true);

            var bookmarkFolderPath = Path.Combine(userFolderPath, CommonConstants.BookmarkFolderName);
            log = $"共有同期フォルダ({bookmarkFolderPath})内のお気に入りデータを全て削除する。";
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                MethodBase.GetCurrentMethod().Name, "", log, "");
            OperateFolder.DeleteFiles(bookmarkFolderPath, SearchOption.TopDirectoryOnly, true);

            var memoFolderPath = Path.Combine(userFolderPath, CommonConstants.MemoFolderName);
            log = $"共有同期フォルダ({memoFolderPath})内のメモデータを全て削除する。";
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                MethodBase.GetCurrentMethod().Name, "", log, "");
            OperateFolder.DeleteFiles(memoFolderPath, SearchOption.TopDirectoryOnly, true);

            var checkListFolderPath = Path.Combine(userFolderPath, CommonConstants.ChklistFolderName);
            log = $"共有同期フォルダ({checkListFolderPath})内の検索条件保存リストデータを全て削除する。";
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                MethodBase.GetCurrentMethod().Name, "", log, "");
            OperateFolder.DeleteFiles(checkListFolderPath, SearchOption.TopDirectoryOnly, true);

            var fuzzyFolderPath = Path.Combine(userFolderPath, CommonConstants.FuzzyFolderName);
            log = $"共有同期フォルダ({fuzzyFolderPath})内のあいまい用語データを全て削除する。";
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                MethodBase.GetCurrentMethod().Name, "", log, "");
            OperateFolder.DeleteFiles(fuzzyFolderPath, SearchOption.TopDirectoryOnly, true);

            var findsPath = Path.Combine(userFolderPath, CommonConstants.FindsFolderName);
            log = $"共有同期フォルダ({findsPath})内の拡張横断検索DBデータを全て削除する。";
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name,
                MethodBase.GetCurrentMethod().Name, "", log, "");
            // Finds data is removed through DeleteFolders, unlike the file-only deletions above.
            OperateFolder.DeleteFolders(findsPath, true);
        }

        private void ShareHelpDocumentDelete()
        {
            // Looks up a DocumentEntity for each help document number through Auto DB access, then
            // deletes those documents in LocalPath mode.
            var docNumbers = InstanceCommonModule.HelpDocumentStructEditor.GetDocumentNumberList();
            var documentEntity = new List<DocumentEntity>();
            foreach (var docNum in docNumbers)
            {
                documentEntity.Add(InstanceCommonModule.DocumentManager.GetDocumentEntityFromDocNum(docNum,
                    DocumentDBAccessMode.Auto));
            }

            new EmanualFileDelete().DeleteDocument(documentEntity, DataAccessMode.LocalPath, true, true);
        }

        /// <summary>
        /// データ切替を中止するメソッド
        /// </summary>
        private void DataSwitchingCancel(DataSwitchingProgressWindow dialog,
            PrisaVelMessageResultStruct messageResultStruct)
        {
            // A null struct skips all undo work, and only the progress bar is filled.
            if (messageResultStruct != null)
            {
                // Only the "New" modes built a share tree before the cancel point, so only they
                // delete it. Other modes have written nothing to the share by then.
                if (messageResultStruct.dataChangeMode == DataChangeMode.LocalDataToNewShareData ||
                    messageResultStruct.dataChangeMode == DataChangeMode.ShareDataToNewShareData)
                {
                    this.DeleteNewShareData(messageResultStruct.SharePath);
                }

                // The previous share setting is restored and the result file is deleted, so the
                // cancelled request is not kept as pending.
                InstanceCommonModule.ViewerSettingEditor.SetPreviousSydalixShareSetting();
                InstanceCommonModule.PrisaVelMessageResultStructEditor.DeletePrisaVelMessageResultFile();
            }

            // The bar is set to its maximum so the dialog shows the task as finished even though
            // the stages were cut short.
            dialog.ProgressValue = dialog.MaximumTaskVal;
        }
    }
}
