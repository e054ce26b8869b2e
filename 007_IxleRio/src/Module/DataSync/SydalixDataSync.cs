/*
 * Keeps a local mirror of shared user data (bookmarks, check lists, memos, fuzzy terms and the
 * document index with its .msql files) in step with a share folder. DataSync chooses whether to
 * run, either by asking the user or by checking for changes. It then waits on a worker thread
 * until no Sydalix task is pending or running, and calls ExecDataSync. ExecDataSync loads the
 * saved settings, backs up each enabled local folder, copies that data from the share, restores
 * any type whose copy failed and deletes the backup. The shared DataSyncStayDialog carries
 * progress and cancel state between the UI thread and the worker. ForceBackgroundDataSync runs the
 * same backup, copy and cleanup path for chosen types only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using static IxleRio.Module.Common.CommonConstants;
using static IxleRio.Module.Common.CommonConst;
using static IxleRio.Module.Common.InstanceCommonModule;
using static IxleRio.Module.Common.InstanceCommonManager;
using static IxleRio.Module.Common.IxleRioUtility;
using static IxleRio.Module.FilesAndDirectories.OperateFolder;
using IxleRio.Module.Common;
using IxleRio.Dialog;
using System.Linq;
using IxleRio.Module.Documents;
using IxleRio.Module.XML.XMLStruct;
using IxleRio.Module.XML;
using IxleRio.Properties;

namespace IxleRio.Module.DataSync
{
    /// <summary>
    /// Runs one sync at a time through instance state: SyncExecution and SyncResult describe only
    /// the latest DataSync call.
    /// </summary>
    public class SydalixDataSync
    {
        /// <summary>
        /// True only when the latest DataSync went past its cancel check and recorded history;
        /// false when it was skipped or cancelled.
        /// </summary>
        private bool _syncExecution;

        /// <summary>
        /// Written by DataSync from the worker task; null after a cancel in the waiting loop, and
        /// left unchanged when no sync runs.
        /// </summary>
        private SyncResult _syncResult;

        public bool SyncExecution
        {
            get => _syncExecution;
        }

        public SyncResult SyncResult
        {
            get => _syncResult;
        }

        /// <summary>
        /// Decides whether to sync, runs the copy off the UI thread, then records history and
        /// reports. Manual and regular syncs prompt the user and show a progress dialog. Background
        /// syncs stay silent and run when IsSyncRequired says so, or always when forced. The
        /// forceSyncExecution flag also reaches ExecCopyShareData, where it copies every enabled
        /// type even without detected changes.
        /// </summary>
        public async Task DataSync(ExecSyncType syncType = ExecSyncType.ManualSync, bool forceSyncExecution = false)
        {

            // Cleared first so a dialog left from an earlier run cannot be read as a cancel
            // request, and so background runs see null and skip all progress and cancel handling.
            DataSyncStayDialog = null;

            bool syncRun = false;

            switch (syncType)
            {
                case ExecSyncType.ManualSync:
                case ExecSyncType.RegularlySync:

                    // Message boxes are shown here directly, not through the Dispatcher, so this
                    // path expects to start on the UI thread.
                    switch (ShowExecDataSyncMessage(syncType))
                    {
                        case MessageResult.SyncRun:
                            // The progress dialog is built and shown through the Dispatcher; the
                            // worker task below reaches it the same way.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                DataSyncStayDialog = new IxleRio.Dialog.EmanualDataShare.DataSyncStayDialog()
                                {
                                    Owner = Application.Current.MainWindow,
                                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                                };
                                DataSyncStayDialog.Show();
                            }));

                            syncRun = true;

                            break;
                        // None, Cancel, NoNeedSyncRun and AccessError all end the call without
                        // syncing; any message for them was already shown by
                        // ShowExecDataSyncMessage.
                        case MessageResult.None:
                        case MessageResult.Cancel:
                        case MessageResult.NoNeedSyncRun:
                        case MessageResult.AccessError:
                            syncRun = false;
                            break;
                    }

                    break;
                case ExecSyncType.BackgroundSync:

                    // No dialog exists on this path, so the user cannot cancel, and only a
                    // detected change or the force flag starts a sync.
                    if (!forceSyncExecution)
                    {
                        syncRun = IsSyncRequired();
                    }
                    else
                    {
                        syncRun = true;
                    }

                    break;
            }

            if (syncRun)
            {
                switch (syncType)
                {
                    case ExecSyncType.ManualSync:
                    case ExecSyncType.RegularlySync:
                        // Switches the dialog to its running text before the worker starts.
                        Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.SetExecText(); }));
                        break;
                }

                // Polls every 5 seconds. It leaves the loop on a cancel, when the task registry
                // holds 0 entries, or when no SydalixTask process is running; only that last case
                // calls UserDataTaskManager.ExecTask first. For example, with 2 registered entries
                // and one task process alive, it waits 5 seconds and checks again.
                _syncResult = await Task.Run(async () =>
                {
                    while(true)
                    {
                        if (DataSyncStayDialog != null && DataSyncStayDialog.Cancel)
                        {
                            break;
                        }

                        if (InstanceCommonModule.TaskStructEditor.GetRegistrationNumber() == 0)
                        {
                            break;
                        }

                        Module.ProcessControl.ProcessControl processControl = new Module.ProcessControl.ProcessControl();
                        List<string> taskIdList = processControl.GetProcessIDList_string(CommonConstants.ProcessType.SydalixTask);
                        if (taskIdList.Count == 0)
                        {
                            UserDataTaskManager.ExecTask();
                            break;
                        }

                        await Task.Delay(5000);
                    }

                    // After the loop a cancel returns null instead of a result. Otherwise the
                    // cancel button is disabled, because the copy steps below never check the
                    // Cancel flag.
                    if (DataSyncStayDialog != null)
                    {
                        if (DataSyncStayDialog.Cancel)
                        {
                            return null;
                        }

                        Application.Current.Dispatcher.Invoke(new Action(() => DataSyncStayDialog.CancelButtonInactive()));
                    }

                    return ExecDataSync(forceSyncExecution);
                });

                // A cancel closes the dialog and returns before history and timestamp are written,
                // so a cancelled run leaves no record.
                if (DataSyncCancel() == DataSyncCancelResult.Execution)
                {
                    return;
                }

                // History and the auto-sync timestamp are written after every finished run,
                // including runs whose status is ExceptionError.
                InstanceCommonModule.SyncHistoryStructEditor.CreateSyncHistory();
                InstanceCommonModule.AutoSyncTimeChecker.SetAutoSyncTimeStamp();

                switch (syncType)
                {
                    case ExecSyncType.ManualSync:
                    case ExecSyncType.RegularlySync:
                        // Close is called directly, without the Dispatcher. This relies on the
                        // await resuming on the UI context of a caller that started on the UI
                        // thread.
                        DataSyncStayDialog.Close();
                        ShowResultMessage(_syncResult);
                        break;
                }

                // Released so the next call starts clean and background work sees no dialog.
                DataSyncStayDialog = null;
                _syncExecution = true;
            }
            else
            {
                _syncExecution = false;
            }
        }

        /// <summary>
        /// Returns Execution only if the user pressed cancel on the dialog. In that case it also
        /// clears SyncExecution and closes and releases the dialog; otherwise it changes nothing.
        /// </summary>
        private DataSyncCancelResult DataSyncCancel()
        {
            DataSyncCancelResult dataSyncCancelResult = DataSyncCancelResult.NotExecuted;

            if (DataSyncStayDialog != null && DataSyncStayDialog.Cancel)
            {
                _syncExecution = false;
                DataSyncStayDialog.Close();
                DataSyncStayDialog = null;
                dataSyncCancelResult = DataSyncCancelResult.Execution;
            }

            return dataSyncCancelResult;
        }

        /// <summary>
        /// Wraps one type in a list so both overloads share the same path.
        /// </summary>
        public SyncResult ForceBackgroundDataSync(ForceBackgroundSyncDataType forceBackgroundSyncDataType)
        {
            List<ForceBackgroundSyncDataType> forceBackgroundSyncDataTypeList = new List<ForceBackgroundSyncDataType>();
            forceBackgroundSyncDataTypeList.Add(forceBackgroundSyncDataType);
            return ForceBackgroundDataSync(forceBackgroundSyncDataTypeList);
        }

        /// <summary>
        /// Builds a fresh ViewerSetting instead of loading the saved one, so only the requested
        /// types are switched on. Duplicate entries just set the same flag again. An empty list
        /// sets no flag here, so no type is copied and all results stay Skip. Copies run with the
        /// force flag, so each requested type is copied even when no change is detected.
        /// </summary>
        public SyncResult ForceBackgroundDataSync(List<ForceBackgroundSyncDataType> forceBackgroundSyncDataTypeList)
        {
            SyncResult syncResult = new SyncResult();

            ShareData shareData = new ShareData();

            foreach (ForceBackgroundSyncDataType forceBackgroundSyncDataType in forceBackgroundSyncDataTypeList)
            {
                switch (forceBackgroundSyncDataType)
                {
                    case ForceBackgroundSyncDataType.Document:
                        shareData.IsShareDocument = true;
                        break;
                    case ForceBackgroundSyncDataType.Memo:
                        shareData.IsShareNote = true;
                        break;
                    case ForceBackgroundSyncDataType.Bookmark:
                        shareData.IsShareBookmark = true;
                        break;
                    case ForceBackgroundSyncDataType.Chklist:
                        shareData.IsShareSearchTargetSaveList = true;
                        break;
                }
            }

            ViewerSetting viewerSetting = new ViewerSetting();
            viewerSetting.ShareSetting.ShareData = shareData;

            // If the backup fails nothing is copied, and the caller gets ExceptionError at once.
            if (!CreateLocalSyncDataBackup(viewerSetting))
            {
                syncResult.SyncResultStatus = SyncResultStatus.ExceptionError;
                return syncResult;
            }

            // Any type whose copy fails has already been restored from the backup inside
            // ExecCopyShareData, so the backup can then be removed.
            ExecCopyShareData(viewerSetting, ref syncResult, true);

            DeleteBackup();

            return syncResult;
        }

        /// <summary>
        /// The normal sync path. Same steps as the forced one, but the sharing flags come from the
        /// saved viewer settings.
        /// </summary>
        private SyncResult ExecDataSync(bool forceSyncExecution = false)
        {
            SyncResult syncResult = new SyncResult();

            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);

            if (!CreateLocalSyncDataBackup(viewerSetting))
            {
                syncResult.SyncResultStatus = SyncResultStatus.ExceptionError;
                return syncResult;
            }

            ExecCopyShareData(viewerSetting, ref syncResult, forceSyncExecution);

            DeleteBackup();

            return syncResult;
        }

        /// <summary>
        /// Returns AccessError without showing a prompt when the share check fails. Otherwise it
        /// asks to sync when a change exists, or reports that nothing needs syncing.
        /// </summary>
        private MessageResult ShowExecDataSyncMessage(ExecSyncType syncType)
        {
            MessageResult messageResult = MessageResult.None;

            if (!ShareDataAccessCheck(true))
            {
                messageResult = MessageResult.AccessError;
                return messageResult;
            }

            if (IsSyncRequired())
            {
                // Yes maps to SyncRun and No to Cancel; any other result falls through and returns
                // None.
                switch (MessageBox.Show(Application.Current.MainWindow, Resources.MSG_AA0020, Resources.LBL_ZZ_A0001, MessageBoxButton.YesNo, MessageBoxImage.Asterisk))
                {
                    case MessageBoxResult.Yes:
                        messageResult = MessageResult.SyncRun;
                        return messageResult;
                    case MessageBoxResult.No:
                        messageResult = MessageResult.Cancel;
                        return messageResult;
                }
            }
            else
            {
                // Regular syncs stay silent when nothing changed; only manual syncs show the
                // up-to-date message.
                if (syncType != ExecSyncType.RegularlySync)
                {
                    MessageBox.Show(Application.Current.MainWindow, Resources.MSG_AA0019, Resources.LBL_ZZ_A0001, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                messageResult = MessageResult.NoNeedSyncRun;
                return messageResult;
            }

            return messageResult;
        }

        /// <summary>
        /// Walks every UpdateType value in declaration order and stops at the first type that needs
        /// syncing, using the detailed check each time.
        /// </summary>
        private bool IsSyncRequired()
        {
            bool isSyncRequired = false;

            foreach (UpdateType updateType in Enum.GetValues(typeof(UpdateType)))
            {
                isSyncRequired = IsSelectDataSyncRequired(updateType);
                if (isSyncRequired)
                {
                    break;
                }
            }

            return isSyncRequired;
        }

        /// <summary>
        /// Reports whether one data type differs between the share and the last auto-sync. It
        /// compares the share's writer list from the update-management file with this machine's
        /// auto-sync history for that type. When useDetailCheck is true, any mismatch is confirmed
        /// by CheckDetailedDiffExist; when false, a mismatch counts as a difference straight away.
        /// A type that is not shared, or that has no management file, returns false.
        /// </summary>
        public bool IsSelectDataSyncRequired(UpdateType updateType, bool useDetailCheck = true)
        {
            bool isSyncRequired = false;

            // Makes sure the local sync folders and the index file exist before any comparison
            // reads them.
            CheckSyncDataFolderStructure();

            // Settings are read again from disk here, so the caller's ViewerSetting has no effect
            // on this check.
            ShareData shareData = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).ShareSetting.ShareData;

            // Holds entries for exactly five types. updateType must be one of them, or the indexer
            // throws KeyNotFoundException.
            Dictionary<UpdateType, bool> shareDataTypeItems = new Dictionary<UpdateType, bool>
            {
                { UpdateType.Document, shareData.IsShareDocument },
                { UpdateType.Bookmark, shareData.IsShareBookmark },
                { UpdateType.Memo, shareData.IsShareNote },
                { UpdateType.Chklist, shareData.IsShareSearchTargetSaveList },
                { UpdateType.Fuzzy, shareData.IsShareFuzzyTerm }
            };

            if (shareDataTypeItems[updateType])
            {
                UpdateManagementStruct updateManagementStruct = InstanceCommonModule.UpdateManagementStructEditor.LoadUpdateManagementFile(updateType);

                if (updateManagementStruct != null)
                {
                    List<HistoryItem> autoSyncHistoryItems = InstanceCommonModule.SyncHistoryStructEditor.LoadAutoSyncHistoryStruct().GetHistoryItem(updateType);

                    // A different number of entries means some writer is new or missing. For
                    // example, 3 writers against 2 history items counts as a change.
                    if (updateManagementStruct.WriterItemList.Count != autoSyncHistoryItems.Count)
                    {
                        if (useDetailCheck)
                        {
                            isSyncRequired = CheckDetailedDiffExist(updateType);
                        }
                        else
                        {
                            isSyncRequired = true;
                        }
                    }
                    else
                    {
                        // With equal counts, each history entry is matched to a writer by MAC
                        // address, host and user.
                        foreach (HistoryItem autoSyncHistoryItem in autoSyncHistoryItems)
                        {
                            WriterItem writerItem = updateManagementStruct.GetSelectUserWriterItem(autoSyncHistoryItem.MacAddress, autoSyncHistoryItem.Host, autoSyncHistoryItem.User);
                            if (writerItem != null)
                            {
                                // A writer whose identity equals the one from a fresh NewStruct is
                                // a placeholder with no user, so it is skipped.
                                WriterItem noUsersWriterItem = new WriterItem().NewStruct();
                                if (writerItem.User == noUsersWriterItem.User &&
                                    writerItem.Host == noUsersWriterItem.Host &&
                                    writerItem.MacAddress == noUsersWriterItem.MacAddress)
                                {
                                    continue;
                                }
                                else
                                {
                                    // Equal Update values mean this writer has nothing new since
                                    // the last auto-sync.
                                    if(writerItem.Update == autoSyncHistoryItem.Update)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // Stops at the first changed writer, whatever the detailed
                                        // check returns.
                                        if (useDetailCheck)
                                        {
                                            isSyncRequired = CheckDetailedDiffExist(updateType);
                                        }
                                        else
                                        {
                                            isSyncRequired = true;
                                        }

                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A history entry with no matching writer triggers a check. The
                                // loop stops only if that check finds a change; otherwise it goes
                                // on to the next entry.
                                if (useDetailCheck)
                                {
                                    isSyncRequired = CheckDetailedDiffExist(updateType);
                                }
                                else
                                {
                                    isSyncRequired = true;
                                }

                                if (isSyncRequired)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return isSyncRequired;
        }

        /// <summary>
        /// Gives the deeper comparison for each type. Documents compare the share-local database
        /// with the share database. Memo, bookmark and check list compare their XML data. Fuzzy
        /// terms have no deeper check and always report a change.
        /// </summary>
        private bool CheckDetailedDiffExist(UpdateType updateType)
        {
            bool isSyncRequired = false;

            switch (updateType)
            {
                case UpdateType.Document:
                    DocumentDifference documentDifference = new DocumentDifference();

                    DocumentDBDifferenceResult documentDifferenceResult =
                        documentDifference.GetDocumentDifference(DocumentDBDiffMode.Comparison_Of_ShareLocalDB_And_ShareDB, "", "", "");
                    if (documentDifferenceResult.CheckDiffExist())
                    {
                        isSyncRequired = true;
                    }
                    break;
                case UpdateType.Memo:
                    UserDataXMLComparer memoComparer = new UserDataXMLComparer();
                    isSyncRequired = memoComparer.CheckXMLDiffExist(CheckXMLDiffExistType.Memo);
                    break;
                case UpdateType.Bookmark:
                    UserDataXMLComparer bookmarkComparer = new UserDataXMLComparer();
                    isSyncRequired = bookmarkComparer.CheckXMLDiffExist(CheckXMLDiffExistType.Bookmark);
                    break;
                case UpdateType.Chklist:
                    UserDataXMLComparer chklistComparer = new UserDataXMLComparer();
                    isSyncRequired = chklistComparer.CheckXMLDiffExist(CheckXMLDiffExistType.CheckList);
                    break;
                case UpdateType.Fuzzy:
                    isSyncRequired = true;
                    break;
            }

            return isSyncRequired;
        }

        /// <summary>
        /// Shows the outcome of a manual or regular sync. Complete and PartiallyComplete list the
        /// copied data types. ExceptionError shows an error box, and any other status shows
        /// nothing.
        /// </summary>
        private void ShowResultMessage(SyncResult syncResult)
        {
            string message;
            bool documentExist = false;

            switch (syncResult.SyncResultStatus)
            {
                case SyncResultStatus.Complete:
                case SyncResultStatus.PartiallyComplete:
                    message = Resources.MSG_AA0036;
                    string syncMessage = "";
                    if (syncResult.DocumentSyncResult != null)
                    {
                        // Because && binds tighter than ||, new documents count only when the
                        // index copy completed, but updated or deleted documents count whatever
                        // the copy result.
                        if ((syncResult.DocumentCopyResult == SyncDataCopyResult.Complete &&
                             syncResult.DocumentSyncResult.NewDocuments.Count > 0) ||
                            syncResult.DocumentSyncResult.UpdateDocuments.Count > 0 ||
                            syncResult.DocumentSyncResult.DeleteDocuments.Count > 0)
                        {
                            // Each copied type adds a "・" bullet line. Check lists come last, with
                            // no trailing newline.
                            syncMessage = syncMessage + "・" + Resources.LBL_ZZ_M0001 + Environment.NewLine;
                            documentExist = true;
                        }
                    }

                    if (syncResult.BookmarkCopyResult == SyncDataCopyResult.Complete)
                    {
                        syncMessage = syncMessage + "・" + Resources.LBL_ZZ_M0002 + Environment.NewLine;
                    }

                    if (syncResult.MemoCopyResult == SyncDataCopyResult.Complete)
                    {
                        syncMessage = syncMessage + "・" + Resources.LBL_ZZ_M0003 + Environment.NewLine;
                    }

                    if (syncResult.FuzzyCopyResult == SyncDataCopyResult.Complete)
                    {
                        syncMessage = syncMessage + "・" + Resources.LBL_ZZ_M0004 + Environment.NewLine;
                    }

                    if (syncResult.ChklistCopyResult == SyncDataCopyResult.Complete)
                    {
                        syncMessage = syncMessage + "・" + Resources.LBL_ZZ_M0005;
                    }

                    if (documentExist)
                    {
                        // The extra note goes only with document changes, after a blank line.
                        syncMessage = syncMessage + Environment.NewLine + Environment.NewLine + Resources.MSG_AA0062;
                    }

                    // The collected list is put into the MSG_AA0036 text through string.Format.
                    message = string.Format(message, syncMessage);

                    // When documents changed, a dialog that also receives DocumentSyncResult is
                    // used instead of a plain message box.
                    if (documentExist)
                    {
                        IxleRio.Dialog.EmanualDataShare.DataSyncStayResultMessageDialog dataSyncStayResultMessageDialog = new IxleRio.Dialog.EmanualDataShare.DataSyncStayResultMessageDialog(message, syncResult.DocumentSyncResult);
                        dataSyncStayResultMessageDialog.Owner = Application.Current.MainWindow;
                        dataSyncStayResultMessageDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        dataSyncStayResultMessageDialog.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(message, Resources.LBL_ZZ_A0001, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    break;
                case SyncResultStatus.ExceptionError:
                    message = Resources.MSG_AA0034;
                    MessageBox.Show(message, Resources.LBL_ZZ_A0001, MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }
        }

        /// <summary>
        /// Copies each data type in a fixed order: bookmark, check list, memo, fuzzy, then
        /// document. The progress bar is ticked after each type, adding five ticks to the five from
        /// the backup. Each type is copied when it is shared and either needs a sync or is forced.
        /// A failed copy restores that type's folder from the backup. Afterwards the per-type
        /// results are summed into SyncResultStatus.
        /// </summary>
        private void ExecCopyShareData(ViewerSetting viewerSetting, ref SyncResult syncResult, bool forceSyncExecution = false)
        {
            // The condition reads as shared AND (changed OR forced). IsSelectDataSyncRequired
            // still runs first even when forced, and the force flag is checked only when that
            // returns false.
            if (viewerSetting.ShareSetting.ShareData.IsShareBookmark && IsSelectDataSyncRequired(UpdateType.Bookmark) ||
                viewerSetting.ShareSetting.ShareData.IsShareBookmark && forceSyncExecution)
            {
                string bookmarkLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.BookmarkFolder, false);
                string bookmarkShareFolderPath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(DataAccessMode.SharePath);
                syncResult.BookmarkCopyResult = CopyShareFiles(bookmarkLocalSyncFolderPath,
                    bookmarkShareFolderPath);
                // CopyShareFiles has already emptied the local folder, so a failure puts the
                // backup copy back.
                if (syncResult.BookmarkCopyResult == SyncDataCopyResult.Error)
                {
                    RestorationSyncData(SyncLocalDataFolderType.BookmarkFolder);
                }
            }
            else
            {
                // Skip marks types that were not shared or not changed; the summary below treats
                // them like successes.
                syncResult.BookmarkCopyResult = SyncDataCopyResult.Skip;
            }

            if (DataSyncStayDialog != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
            }

            if (viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList && IsSelectDataSyncRequired(UpdateType.Chklist) ||
                viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList && forceSyncExecution)
            {
                string chklistLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.ChklistFolder, false);
                string chklistShareFolderPath = InstanceCommonModule.CheckListStructEditor.GetFolderPath(DataAccessMode.SharePath);
                syncResult.ChklistCopyResult = CopyShareFiles(chklistLocalSyncFolderPath,
                    chklistShareFolderPath);
                if (syncResult.ChklistCopyResult == SyncDataCopyResult.Error)
                {
                    RestorationSyncData(SyncLocalDataFolderType.ChklistFolder);
                }
            }
            else
            {
                syncResult.ChklistCopyResult = SyncDataCopyResult.Skip;
            }

            if (DataSyncStayDialog != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
            }

            if (viewerSetting.ShareSetting.ShareData.IsShareNote && IsSelectDataSyncRequired(UpdateType.Memo) ||
                viewerSetting.ShareSetting.ShareData.IsShareNote && forceSyncExecution)
            {
                string memoLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.MemoFolder, false);
                string memoShareFolderPath = InstanceCommonModule.MemoStructEditor.GetFolderPath(DataAccessMode.SharePath);
                syncResult.MemoCopyResult = CopyShareFiles(memoLocalSyncFolderPath,
                    memoShareFolderPath);
                if (syncResult.MemoCopyResult == SyncDataCopyResult.Error)
                {
                    RestorationSyncData(SyncLocalDataFolderType.MemoFolder);
                }
            }
            else
            {
                syncResult.MemoCopyResult = SyncDataCopyResult.Skip;
            }

            if (DataSyncStayDialog != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
            }

            if (viewerSetting.ShareSetting.ShareData.IsShareFuzzyTerm && IsSelectDataSyncRequired(UpdateType.Fuzzy) ||
                viewerSetting.ShareSetting.ShareData.IsShareFuzzyTerm && forceSyncExecution)
            {
                string fuzzyLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.FuzzyFolder, false);
                string fuzzyShareFolderPath = InstanceCommonModule.FuzzyStructEditor.GetFolderPath(DataAccessMode.SharePath);
                syncResult.FuzzyCopyResult = CopyShareFiles(fuzzyLocalSyncFolderPath,
                    fuzzyShareFolderPath);
                if (syncResult.FuzzyCopyResult == SyncDataCopyResult.Error)
                {
                    RestorationSyncData(SyncLocalDataFolderType.FuzzyFolder);
                }
            }
            else
            {
                syncResult.FuzzyCopyResult = SyncDataCopyResult.Skip;
            }

            if (DataSyncStayDialog != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
            }

            if (viewerSetting.ShareSetting.ShareData.IsShareDocument && IsSelectDataSyncRequired(UpdateType.Document) ||
                viewerSetting.ShareSetting.ShareData.IsShareDocument && forceSyncExecution)
            {
                // The difference is taken before the index file is replaced, so it records what
                // changed between local and share for the result dialog.
                DocumentDifference documentDifference = new DocumentDifference();

                syncResult.DocumentSyncResult =
                    documentDifference.GetDocumentDifference(DocumentDBDiffMode.Comparison_Of_ShareLocalDB_And_ShareDB, "", "", "");

                string emaindexLocalSyncFilePath =
                    Path.Combine(GetSyncLocalDataFolderPath(SyncLocalDataFolderType.RootFolder, false),
                    EmaindexFileName);
                string emaindexShareFilePath =
                    Path.Combine(SelectDatabaseFolderPath(DataAccessMode.SharePath, ""),
                        EmaindexFileName);
                // Only the single index file is copied from the share root, not the whole folder.
                syncResult.DocumentCopyResult = CopyShareFile(emaindexLocalSyncFilePath,
                    emaindexShareFilePath);

                switch (syncResult.DocumentCopyResult)
                {
                    case SyncDataCopyResult.Complete:
                        // A new index needs the database info and product categories reloaded so
                        // they match it.
                        InstanceCommonModule.DbInfoTblManual.Load(DocumentDBAccessMode.Auto);
                        InstanceCommonModule.ProductCategoryStructEditor.AllUpdateProductCategory(DocumentDBAccessMode.Auto, false);
                        break;
                    case SyncDataCopyResult.Error:
                        RestorationSyncData(SyncLocalDataFolderType.RootFolder);
                        break;
                }

                // The .msql files are copied whatever the index copy result was, and this step is
                // not reflected in any copy result.
                CopyShareFX2File();
            }
            else
            {
                syncResult.DocumentCopyResult = SyncDataCopyResult.Skip;
            }

            if (DataSyncStayDialog != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
            }

            // Tallies the five per-type results to set the overall status.
            int completeCopyShareDataCount = 0,
                errorCopyShareDataCount = 0,
                skipCopyShareDataCount = 0;

            List<SyncDataCopyResult> syncDataCopyResults = new List<SyncDataCopyResult>();
            syncDataCopyResults.Add(syncResult.BookmarkCopyResult);
            syncDataCopyResults.Add(syncResult.ChklistCopyResult);
            syncDataCopyResults.Add(syncResult.MemoCopyResult);
            syncDataCopyResults.Add(syncResult.FuzzyCopyResult);
            syncDataCopyResults.Add(syncResult.DocumentCopyResult);

            foreach (SyncDataCopyResult syncDataCopyResult in syncDataCopyResults)
            {
                if (syncDataCopyResult == SyncDataCopyResult.Complete)
                {
                    completeCopyShareDataCount++;
                }
                else if (syncDataCopyResult == SyncDataCopyResult.Error)
                {
                    errorCopyShareDataCount++;
                }
                else if (syncDataCopyResult == SyncDataCopyResult.Skip)
                {
                    skipCopyShareDataCount++;
                }
            }

            // With 0 errors the status is Complete, even if all five types were Skip. Only when
            // all 5 results are Error does it become ExceptionError; 1 to 4 errors give
            // PartiallyComplete.
            if (errorCopyShareDataCount == 0)
            {
                syncResult.SyncResultStatus = SyncResultStatus.Complete;
            }
            else if (errorCopyShareDataCount == syncDataCopyResults.Count)
            {
                syncResult.SyncResultStatus = SyncResultStatus.ExceptionError;
            }
            else
            {
                syncResult.SyncResultStatus = SyncResultStatus.PartiallyComplete;
            }
        }

        /// <summary>
        /// Empties the local folder's top-level files and then copies the share's top-level files
        /// into it. A failed copy can leave the folder partly filled, which is why callers restore
        /// from the backup.
        /// </summary>
        private SyncDataCopyResult CopyShareFiles(string localSyncFolderPath, string shareFolderPath)
        {
            DeleteFiles(localSyncFolderPath, SearchOption.TopDirectoryOnly, true);
            SyncDataCopyResult syncDataCopyResult;
            if (CopyFiles(shareFolderPath, localSyncFolderPath, SearchOption.TopDirectoryOnly, true, true, true))
            {
                syncDataCopyResult = SyncDataCopyResult.Complete;
            }
            else
            {
                syncDataCopyResult = SyncDataCopyResult.Error;
            }

            return syncDataCopyResult;
        }

        /// <summary>
        /// The single-file version of CopyShareFiles, used for the index file.
        /// </summary>
        private SyncDataCopyResult CopyShareFile(string localSyncFilePath, string shareFilePath)
        {
            DeleteFile(localSyncFilePath, true);
            SyncDataCopyResult syncDataCopyResult;
            if (CopyFile(shareFilePath, localSyncFilePath, true, true, true))
            {
                syncDataCopyResult = SyncDataCopyResult.Complete;
            }
            else
            {
                syncDataCopyResult = SyncDataCopyResult.Error;
            }

            return syncDataCopyResult;
        }

        /// <summary>
        /// Copies only the .msql files found on the share whose file names are missing locally.
        /// Files that already exist locally are not refreshed, and copy failures are ignored.
        /// </summary>
        private void CopyShareFX2File()
        {
            Dictionary<string, string> sharePathFX2FileInfo = GetFX2FileInfo(DataAccessMode.SharePath);
            Dictionary<string, string> syncFolderFX2FileInfo = GetFX2FileInfo(DataAccessMode.ShareLocalPath);

            foreach (string fileName in sharePathFX2FileInfo.Keys)
            {
                if (!syncFolderFX2FileInfo.ContainsKey(fileName))
                {
                    // The product folder is the text before the first underscore. For example,
                    // "abc_01.msql" goes into the folder returned for "abc".
                    string productName = fileName.Split('_')[0];
                    string localSyncFilePath = Path.Combine(GetFindsFolderPath(DataAccessMode.ShareLocalPath, productName), fileName);

                    CopyFile(sharePathFX2FileInfo[fileName], localSyncFilePath, true, true, true);
                }
            }
        }

        /// <summary>
        /// Maps each .msql file name to its full path, searching every subfolder. Two files with
        /// the same name in different subfolders make Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> GetFX2FileInfo(DataAccessMode dataAccessMode)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            string directoryPath = GetDatabaseContensFolderPath(eManualDataType.Finds, dataAccessMode);
            if (!Directory.Exists(directoryPath))
            {
                // The folder is created first so that Directory.GetFiles does not throw on a
                // missing folder; a new folder simply yields an empty map.
                CreateFolder(directoryPath, false);
            }

            string[] files = Directory.GetFiles(directoryPath, "*.msql", SearchOption.AllDirectories);

            foreach (string filePath in files)
            {
                result.Add(Path.GetFileName(filePath), filePath);
            }

            return result;
        }

        /// <summary>
        /// Creates any missing local sync folders: the root and the bookmark, check list, fuzzy,
        /// memo and finds subfolders. If the local index file is absent, it seeds it from the copy
        /// in the exclusive folder when one exists.
        /// </summary>
        private void CheckSyncDataFolderStructure()
        {
            string syncParentFolderPath = SelectDatabaseFolderPath(DataAccessMode.ShareLocalPath, "");
            string bookmarkFolderPath = Path.Combine(syncParentFolderPath, BookmarkFolderName);
            string chklistFolderPath = Path.Combine(syncParentFolderPath, ChklistFolderName);
            string fuzzyFolderPath = Path.Combine(syncParentFolderPath, FuzzyFolderName);
            string memoFolderPath = Path.Combine(syncParentFolderPath, MemoFolderName);
            string findsFolderPath = Path.Combine(syncParentFolderPath, FindsFolderName);

            List<string> checkTargetFolder = new List<string>();
            checkTargetFolder.Add(syncParentFolderPath);
            checkTargetFolder.Add(bookmarkFolderPath);
            checkTargetFolder.Add(chklistFolderPath);
            checkTargetFolder.Add(fuzzyFolderPath);
            checkTargetFolder.Add(memoFolderPath);
            checkTargetFolder.Add(findsFolderPath);

            CommonConst.EnumReasonId enumReasonId;
            foreach (string targetFolder in checkTargetFolder)
            {
                if (!Directory.Exists(targetFolder))
                {
                    // The reason id from CreateFolder is not checked, so a folder that cannot be
                    // created goes unnoticed here.
                    CreateFolder(targetFolder, out enumReasonId);
                }
            }

            string sydalixIndexFilePath = Path.Combine(syncParentFolderPath, EmaindexFileName);
            if (!File.Exists(sydalixIndexFilePath))
            {
                string existExclusiveEmaindexFilePath =
                    Path.Combine(cnsFolderExclusive, DocumentDatabaseFolderName, EmaindexFileName);
                if (File.Exists(existExclusiveEmaindexFilePath))
                {
                    // File.Copy without overwrite is safe here, because this branch runs only when
                    // the target is absent.
                    File.Copy(existExclusiveEmaindexFilePath, sydalixIndexFilePath);
                }
            }
        }

        /// <summary>
        /// Backs up the local folder of each enabled type before any copy starts. The &amp;= keeps
        /// later types backing up after one fails but still returns false. An exception also
        /// returns false. The progress bar is ticked five times whichever types are enabled.
        /// </summary>
        private bool CreateLocalSyncDataBackup(ViewerSetting viewerSetting)
        {
            bool result = true;

            try
            {
                // The old backup is removed first, so a restore never mixes files from an earlier
                // run.
                DeleteBackup();

                if (viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    string bookmarkLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.BookmarkFolder, true);
                    string bookmarkLocalSyncFolderBackupPath = GetSyncLocalDataBackupFolderPath(SyncLocalDataFolderType.BookmarkFolder, true);
                    result &= CopyFiles(bookmarkLocalSyncFolderPath,
                        bookmarkLocalSyncFolderBackupPath,
                        SearchOption.TopDirectoryOnly, true, true, true);
                }

                if (DataSyncStayDialog != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
                }

                if (viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    string chklistLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.ChklistFolder, true);
                    string chklistLocalSyncFolderBackupPath = GetSyncLocalDataBackupFolderPath(SyncLocalDataFolderType.ChklistFolder, true);
                    result &= CopyFiles(chklistLocalSyncFolderPath,
                        chklistLocalSyncFolderBackupPath,
                        SearchOption.TopDirectoryOnly, true, true, true);
                }

                if (DataSyncStayDialog != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
                }

                if (viewerSetting.ShareSetting.ShareData.IsShareNote)
                {
                    string memoLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.MemoFolder, true);
                    string memoLocalSyncFolderBackupPath = GetSyncLocalDataBackupFolderPath(SyncLocalDataFolderType.MemoFolder, true);
                    result &= CopyFiles(memoLocalSyncFolderPath,
                        memoLocalSyncFolderBackupPath,
                        SearchOption.TopDirectoryOnly, true, true, true);
                }

                if (DataSyncStayDialog != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
                }

                if (viewerSetting.ShareSetting.ShareData.IsShareFuzzyTerm)
                {
                    string fuzzyLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.FuzzyFolder, true);
                    string fuzzyLocalSyncFolderBackupPath = GetSyncLocalDataBackupFolderPath(SyncLocalDataFolderType.FuzzyFolder, true);
                    result &= CopyFiles(fuzzyLocalSyncFolderPath,
                        fuzzyLocalSyncFolderBackupPath,
                        SearchOption.TopDirectoryOnly, true, true, true);
                }

                if (DataSyncStayDialog != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
                }

                if (viewerSetting.ShareSetting.ShareData.IsShareDocument)
                {
                    // For documents the whole top level of the local root folder is backed up,
                    // which includes the index file that ExecCopyShareData replaces.
                    string emaindexLocalSyncFolderPath = GetSyncLocalDataFolderPath(SyncLocalDataFolderType.RootFolder, true);
                    string emaindexLocalSyncFolderBackupPath = GetSyncLocalDataBackupFolderPath(SyncLocalDataFolderType.RootFolder, true);
                    result &= CopyFiles(emaindexLocalSyncFolderPath,
                        emaindexLocalSyncFolderBackupPath,
                        SearchOption.TopDirectoryOnly, true, true, true);
                }

                if (DataSyncStayDialog != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => { DataSyncStayDialog.AddProgressValue(); }));
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Replaces one type's local top-level files with its backup. It must run before
        /// DeleteBackup, and it ignores whether the copy back succeeds.
        /// </summary>
        private void RestorationSyncData(SyncLocalDataFolderType syncLocalDataFolderType)
        {
            string localSyncFolderPath = GetSyncLocalDataFolderPath(syncLocalDataFolderType, false);
            string localSyncFolderBackupPath = GetSyncLocalDataBackupFolderPath(syncLocalDataFolderType, false);

            DeleteFiles(localSyncFolderPath, SearchOption.TopDirectoryOnly, true);
            CopyFiles(localSyncFolderBackupPath, localSyncFolderPath, SearchOption.TopDirectoryOnly, true, true, true);
        }

        /// <summary>
        /// Removes the backup folder returned for RootFolder, if it exists. It runs both before a
        /// backup is made and after the copies finish.
        /// </summary>
        private void DeleteBackup()
        {
            string backupFolderPath = GetSyncLocalDataBackupFolderPath(SyncLocalDataFolderType.RootFolder, false);
            if (Directory.Exists(backupFolderPath))
            {
                DeleteFolder(backupFolderPath, true, true);
            }
        }

        /// <summary>
        /// Result of DataSyncCancel: Execution means a cancel was carried out, and NotExecuted
        /// means the sync should go on.
        /// </summary>
        private enum DataSyncCancelResult
        {
            Execution = 0,
            NotExecuted = 1,
        }

        /// <summary>
        /// The user's answer, or the precheck outcome, from ShowExecDataSyncMessage; only SyncRun
        /// starts a manual or regular sync.
        /// </summary>
        private enum MessageResult
        {
            None = 0,
            SyncRun = 1,
            Cancel = 2,
            NoNeedSyncRun = 3,
            AccessError = 4,
        }
    }
}
