/*
 * Exercises the viewer's data sharing end to end. User changes to bookmarks, checklists and memos
 * are recorded as tasks, and UserDataTaskManager.ExecTask replays them onto the share folder under
 * an exclusive lock; sync checks then compare share data with the local sync copy. Most tests
 * first call ShareOn, which saves a setting with sharing switched on and the share folders created
 * under the per-run temp root, and save the returned earlier setting back in their finally block.
 * Failure cases hold a share file open read-only so the task run throws an IOException, then check
 * the lock and the pending task. Later tests call MoveItem, DataTransfer and the
 * document-difference check directly.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.DataShare;
using IxleRio.Module.DataSync;
using IxleRio.Module.Documents;
using IxleRio.Module.XML.XMLStruct;
using Xunit;
using static IxleRio.Module.Common.CommonConstants;

namespace Tests.P007
{
    /// <summary>
    /// Joins the collection defined with parallelization disabled, because every test here edits
    /// the one saved viewer setting and the shared temp data folder.
    /// </summary>
    [Collection("IxleRio")]
    public class IxleRioShareSyncTests
    {
        /// <summary>
        /// Switches sharing on with the given data shared, in a share folder laid out as the viewer creates it;
        /// returns the setting before, to be saved back.
        /// </summary>
        internal static ViewerSetting ShareOn(Action<ShareData> sharedData)
        {
            // Reading Root first redirects the library's data paths to the per-run temp folder, so
            // the share folder built below lives inside it.
            string root = IxleRioTestFolder.Root;
            ViewerSettingEditor settings = InstanceCommonModule.ViewerSettingEditor;
            // Two separate clones are taken: this one is returned for the caller to save back, and
            // the next one is edited and saved as the current setting.
            ViewerSetting before = settings.CloneViewerSetting();
            ViewerSetting share = settings.CloneViewerSetting();
            share.ShareSetting.IsShare = true;
            // The caller's lambda chooses which kinds of data are shared, for example data =>
            // data.IsShareBookmark = true.
            sharedData(share.ShareSetting.ShareData);
            share.ShareSetting.SharePath.sharePath = Path.Combine(root, "share");
            // Builds the share layout: <root>\share\<RootDatabaseFolderName> holding the document
            // database folder, the connect folder under the exctrl folder, and the common users'
            // bookmark folder.
            string shareRoot = Path.Combine(share.ShareSetting.SharePath.sharePath, RootDatabaseFolderName);
            Directory.CreateDirectory(Path.Combine(shareRoot, DocumentDatabaseFolderName));
            Directory.CreateDirectory(Path.Combine(shareRoot, ExctrlFolderName, ConnectFolderName));
            Directory.CreateDirectory(Path.Combine(shareRoot, UsersFolderName, CommonFolderName, BookmarkFolderName));
            // Saving makes this the setting that the InstanceCommonModule editors use for the rest
            // of the test.
            settings.SaveSetting(share);
            return before;
        }

        /// <summary>
        /// Inserts one TBL_MANUAL row per argument into the SQLite index at emaindexPath. Each
        /// argument is split on a space into model and version, so "OLD B" stores MAN_MODEL "OLD"
        /// and MAN_VER "B". An argument without a space throws IndexOutOfRangeException at
        /// document[1].
        /// </summary>
        private static void AddDocuments(string emaindexPath, params string[] modelAndVersion)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + emaindexPath))
            {
                connection.Open();
                foreach (string[] document in modelAndVersion.Select(d => d.Split(' ')))
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO TBL_MANUAL (MAN_MODEL, MAN_VER) VALUES (@MODEL, @VER)", connection);
                    command.Parameters.AddWithValue("@MODEL", document[0]);
                    command.Parameters.AddWithValue("@VER", document[1]);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Follows one bookmark change from task creation to the share, then checks the sync and
        /// auto-sync checks that depend on it.
        /// </summary>
        [Fact]
        public void BookmarkChangeBecomesTaskThatRunsOnTheShare_SyncThenDueAndAutoSyncTimed()
        {
            ViewerSettingEditor settings = InstanceCommonModule.ViewerSettingEditor;
            ViewerSetting before = ShareOn(data => data.IsShareBookmark = true);
            try
            {
                BookmarkStructEditor bookmarks = InstanceCommonModule.BookmarkStructEditor;

                CreateBookmarkTask.CreateNewBookmarkTask("", new BookmarkItem { Name = "Wiring", Iid = "BM-SHARE-1" });
                // Creating a single bookmark task registers exactly one task type, Bookmark.
                Assert.Equal(TaskType.Bookmark, Assert.Single(InstanceCommonModule.TaskStructEditor.GetCreatedTaskTypeList()));

                // Replays the pending task on the share. Afterwards the bookmark is in the share's
                // struct and the bookmark lock file is gone, so the run released its lock.
                UserDataTaskManager.ExecTask();
                Assert.Equal("Wiring", bookmarks.LoadBookmarkStruct("", DataAccessMode.SharePath).GetItem("BM-SHARE-1").Name);
                Assert.False(File.Exists(InstanceCommonModule.ExclusiveLockStructEditor.GetExclusiveLockFilePath(LockType.Bookmark)));

                // The share now differs from the local copy, so the next sync has bookmarks to bring back.
                Assert.Null(bookmarks.LoadBookmarkStruct().GetItem("BM-SHARE-1"));
                Assert.True(new SydalixDataSync().IsSelectDataSyncRequired(UpdateType.Bookmark));

                // The next automatic sync is due SyncTime hours after the last one.
                InstanceCommonModule.AutoSyncTimeChecker.SetAutoSyncTimeStamp();
                // Right after the stamp, the SyncTime interval has not passed, so no automatic
                // sync is allowed yet.
                Assert.False(InstanceCommonModule.AutoSyncTimeChecker.IsAutoSyncViable());
                ViewerSetting share = settings.CloneViewerSetting();
                // With SyncTime set to 0, the next due time equals the stamp just written, so the
                // check that follows already passes.
                share.ShareSetting.DataSyncSetting.SyncTime = 0;
                settings.SaveSetting(share);
                Assert.True(InstanceCommonModule.AutoSyncTimeChecker.IsAutoSyncViable());
            }
            finally
            {
                // Runs even when an assertion fails, so the later tests in the collection start
                // from the original setting.
                settings.SaveSetting(before);
            }
        }
    
        /// <summary>Holds a file open for reading, as another program on the share may, so it cannot be written.</summary>
        private static FileStream HeldOpen(string path)
        {
            // FileShare.Read lets other readers open the file but refuses writers. Any save to
            // this path throws IOException while the returned stream is open. FileMode.Open needs
            // the file to exist, which is why the tests save an empty struct to the share first.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        [Fact]
        public void TaskRunThatDoesNotGetTheShareLock_LeavesTheOtherHoldersLock()
        {
            ViewerSetting before = ShareOn(data => data.IsShareBookmark = true);
            ExclusiveLockStructEditor locks = InstanceCommonModule.ExclusiveLockStructEditor;
            try
            {
                CreateBookmarkTask.CreateNewBookmarkTask("", new BookmarkItem { Name = "Valves", Iid = "BM-LOCKED-1" });
                // Writes a bookmark lock as another machine would hold it, with the writer MAC of
                // IxleRioShareLockTests.OtherMac.
                IxleRioShareLockTests.OtherUserHoldsLock(LockType.Bookmark, 0);
                // The share lacks the lock-order folder, so no lock order can be written and the lock is not got.
                Directory.Delete(InstanceCommonModule.SydalixShareExclusiveLockOrderEditor.GetFolderPath(), true);

                // The run is expected to return without throwing, even though it does not get the
                // lock.
                UserDataTaskManager.ExecTask();

                // The other holder's lock file must survive the failed run with its writer MAC
                // unchanged, and the bookmark must not reach the share.
                Assert.True(locks.ExclusiveLockStructExists(LockType.Bookmark));
                Assert.Equal(IxleRioShareLockTests.OtherMac, locks.LoadExclusiveLockFile(LockType.Bookmark).exclusiveLockStruct_Writer.MacAddress);
                Assert.Null(InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct("", DataAccessMode.SharePath).GetItem("BM-LOCKED-1"));
            }
            finally
            {
                // Removes the lock written for the other user and the task that never ran.
                File.Delete(locks.GetExclusiveLockFilePath(LockType.Bookmark));
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Bookmark, TaskFileType.Task);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void TaskThatFailsOnTheShare_ReleasesTheShareLock()
        {
            ViewerSetting before = ShareOn(data => data.IsShareSearchTargetSaveList = true);
            CheckListStructEditor checklists = InstanceCommonModule.CheckListStructEditor;
            try
            {
                var task = new TaskStruct();
                // Builds the checklist task by hand with a millisecond timestamp instead of going
                // through a create helper.
                task.taskStruct_NewChklist.Add(new TaskStruct_NewChklist { Time = IxleRioUtility.GetUnixTimeNow(TimeScale.Milliseconds), Item = new ChecklistManagementItem().NewStruct() });
                InstanceCommonModule.TaskStructEditor.CreateTask(TaskType.Chklist, task);
                // The share's checklist file must exist before HeldOpen can open it.
                checklists.SaveCheckListManagementStruct(new CheckListManagementStruct(), DataAccessMode.SharePath);

                using (HeldOpen(checklists.GetFilePathForCheckListManagement(DataAccessMode.SharePath)))
                {
                    Assert.ThrowsAny<IOException>(() => UserDataTaskManager.ExecTask());
                }

                // After the IOException the checklist lock must be gone, so a failed run does not
                // leave the share locked for other users.
                Assert.False(InstanceCommonModule.ExclusiveLockStructEditor.ExclusiveLockStructExists(LockType.Chklist));
            }
            finally
            {
                File.Delete(InstanceCommonModule.ExclusiveLockStructEditor.GetExclusiveLockFilePath(LockType.Chklist));
                File.Delete(checklists.GetFilePathForCheckListManagement(DataAccessMode.SharePath));
                // Both task files are removed, because a failed run leaves its task in the
                // Execution file, as the memo and bookmark tests check.
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Chklist, TaskFileType.Task);
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Chklist, TaskFileType.Execution);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void NewMemoThatCannotBeSavedOnTheShare_KeepsItsRelatedFileAndStaysPending()
        {
            ViewerSetting before = ShareOn(data => data.IsShareNote = true);
            TaskStructEditor tasks = InstanceCommonModule.TaskStructEditor;
            MemoStructEditor memos = InstanceCommonModule.MemoStructEditor;
            // The related file sits in the task editor's related folder, which is where a memo
            // task looks for files attached to it.
            string related = Path.Combine(tasks.GetRelatedFolderPath(), "ME-REL-1.memo");
            try
            {
                File.WriteAllText(related, "memo text");
                var task = new TaskStruct();
                // The memo task carries the related file so the test can check that a failed save
                // keeps that file.
                task.taskStruct_NewMemo.Add(new TaskStruct_NewMemo { Time = IxleRioUtility.GetUnixTimeNow(TimeScale.Milliseconds), Item = new MemoManagementItem().NewStruct("Seal", CommonConst.EnumLanguageId.Japanese), relatedFileList = { new RelatedFile(related) } });
                tasks.CreateTask(TaskType.Memo, task);
                // An empty memo struct is saved on the share so HeldOpen has a file to lock.
                memos.SaveMemoManagementStruct(new MemoManagementStruct().NewStruct(), DataAccessMode.SharePath);

                using (HeldOpen(memos.GetFilePathForMemoManagement(DataAccessMode.SharePath)))
                {
                    Assert.ThrowsAny<IOException>(() => UserDataTaskManager.ExecTask());
                }

                // The related file must still exist, and the task in the Execution file must not
                // be Completed, so a later run can retry it with its attachment.
                Assert.True(File.Exists(related));
                Assert.False(Assert.Single(tasks.LoadTaskStruct(TaskType.Memo, TaskFileType.Execution, TaskFileType.Execution).taskStruct_NewMemo).Completed);
            }
            finally
            {
                File.Delete(related);
                File.Delete(memos.GetFilePathForMemoManagement(DataAccessMode.SharePath));
                // Only the Execution file is deleted, since the failed run left the task there.
                tasks.DeleteTaskFile(TaskType.Memo, TaskFileType.Execution);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void NewBookmarkThatCannotBeSavedOnTheShare_StaysPending()
        {
            ViewerSetting before = ShareOn(data => data.IsShareBookmark = true);
            BookmarkStructEditor bookmarks = InstanceCommonModule.BookmarkStructEditor;
            // This path is the share file that the bookmark save writes, built from the share
            // bookmark folder and BookmarkSettingFileName.
            string shareFile = Path.Combine(bookmarks.GetFolderPath(DataAccessMode.SharePath), BookmarkSettingFileName);
            try
            {
                CreateBookmarkTask.CreateNewBookmarkTask("", new BookmarkItem { Name = "Brakes", Iid = "BM-HELD-1" });
                bookmarks.SaveBookmarkStruct(new BookmarkStruct(), DataAccessMode.SharePath);

                using (HeldOpen(shareFile))
                {
                    Assert.ThrowsAny<IOException>(() => UserDataTaskManager.ExecTask());
                }

                // The task moved into the Execution file during the run and stays there with
                // Completed false.
                TaskStruct pending = InstanceCommonModule.TaskStructEditor.LoadTaskStruct(TaskType.Bookmark, TaskFileType.Execution, TaskFileType.Execution);
                Assert.False(Assert.Single(pending.taskStruct_NewBookmark).Completed);
            }
            finally
            {
                File.Delete(shareFile);
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Bookmark, TaskFileType.Execution);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void TaskLeftPendingByAFailedRun_RunsWithTheNextTask()
        {
            ViewerSetting before = ShareOn(data => data.IsShareBookmark = true);
            BookmarkStructEditor bookmarks = InstanceCommonModule.BookmarkStructEditor;
            string shareFile = Path.Combine(bookmarks.GetFolderPath(DataAccessMode.SharePath), BookmarkSettingFileName);
            try
            {
                CreateBookmarkTask.CreateNewBookmarkTask("", new BookmarkItem { Name = "Pumps", Iid = "BM-RETRY-1" });
                bookmarks.SaveBookmarkStruct(new BookmarkStruct(), DataAccessMode.SharePath);
                using (HeldOpen(shareFile))
                {
                    // The first run fails while the file is held, which leaves BM-RETRY-1 pending
                    // in the Execution file.
                    Assert.ThrowsAny<IOException>(() => UserDataTaskManager.ExecTask());
                }

                CreateBookmarkTask.CreateNewBookmarkTask("", new BookmarkItem { Name = "Fans", Iid = "BM-RETRY-2" });
                // The second run replays the pending item together with the new one, so both
                // bookmarks reach the share.
                UserDataTaskManager.ExecTask();

                BookmarkStruct shared = bookmarks.LoadBookmarkStruct("", DataAccessMode.SharePath);
                Assert.NotNull(shared.GetItem("BM-RETRY-1"));
                Assert.NotNull(shared.GetItem("BM-RETRY-2"));
                // The task editor's registration number returns to zero once both tasks have run.
                Assert.Equal(0, InstanceCommonModule.TaskStructEditor.GetRegistrationNumber());
            }
            finally
            {
                File.Delete(shareFile);
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Bookmark, TaskFileType.Task);
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Bookmark, TaskFileType.Execution);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void BookmarkTasksRecordedInTheSameMillisecond_AllRunOnTheShare()
        {
            ViewerSetting before = ShareOn(data => data.IsShareBookmark = true);
            try
            {
                long now = IxleRioUtility.GetUnixTimeNow(TimeScale.Milliseconds);
                var task = new TaskStruct();
                // Both adds share the same millisecond, and the rename and delete come one
                // millisecond later. BM-SAME-1 can end as "Drives" and BM-SAME-2 can be absent
                // only if both same-time adds were applied first.
                task.taskStruct_NewBookmark.Add(new TaskStruct_NewBookmark { Time = now, Item = new BookmarkItem { Name = "Motors", Iid = "BM-SAME-1" } });
                task.taskStruct_NewBookmark.Add(new TaskStruct_NewBookmark { Time = now, Item = new BookmarkItem { Name = "Sensors", Iid = "BM-SAME-2" } });
                task.taskStruct_RenBookmark.Add(new TaskStruct_RenBookmark { Time = now + 1, Item = new BookmarkItem { Name = "Drives", Iid = "BM-SAME-1" } });
                task.taskStruct_DelBookmark.Add(new TaskStruct_DelBookmark { Time = now + 1, Iid = "BM-SAME-2" });
                InstanceCommonModule.TaskStructEditor.CreateTask(TaskType.Bookmark, task);

                UserDataTaskManager.ExecTask();

                BookmarkStruct shared = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct("", DataAccessMode.SharePath);
                Assert.Equal("Drives", shared.GetItem("BM-SAME-1").Name);
                Assert.Null(shared.GetItem("BM-SAME-2"));
            }
            finally
            {
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Bookmark, TaskFileType.Execution);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void FuzzyTermsUpdatedOnTheShareByAnotherWriterNeedASync()
        {
            ViewerSetting before = ShareOn(data => data.IsShareFuzzyTerm = true);
            try
            {
                // Writes an update-management record for fuzzy terms on the share, as another
                // writer's change does.
                InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(UpdateType.Fuzzy);

                // That record alone is enough to make a fuzzy-term sync required.
                Assert.True(new SydalixDataSync().IsSelectDataSyncRequired(UpdateType.Fuzzy));
            }
            finally
            {
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void MoveTaskOntoADestinationDeletedMeanwhile_KeepsTheMovedItem()
        {
            // A move task replayed on the share after another user deleted the destination folder.
            var bookmarks = new BookmarkStruct { Item = { new BookmarkItem { Iid = "BM-1", Name = "Pumps" } } };
            // The target Iid exists in none of the three structs. Each MoveItem call must leave
            // the source item in place rather than dropping it.
            bookmarks.MoveItem("BM-1", "BM-GONE", ItemInsertType.Children, "ExecMovBookmarkTask");
            Assert.NotNull(bookmarks.GetItem("BM-1"));

            var checklists = new CheckListManagementStruct { Item = new List<ChecklistManagementItem> { new ChecklistManagementItem { Iid = "CL-1" } } };
            checklists.MoveItem("CL-1", "CL-GONE", ItemInsertType.Children, "ExecMovChklistTask");
            Assert.NotNull(checklists.GetItem("CL-1"));

            var memos = new MemoManagementStruct { Item = new List<MemoManagementItem> { new MemoManagementItem { Iid = "ME-1" } } };
            memos.MoveItem("ME-1", "ME-GONE", ItemInsertType.Children, "ExecMovMemoTask");
            Assert.NotNull(memos.GetItem("ME-1"));
        }

        [Fact]
        public void CheckListTransferIntoALocalFolderWithoutLists_KeepsTheSharedListsTheViewerShows()
        {
            ViewerSetting before = ShareOn(data => data.IsShareSearchTargetSaveList = true);
            try
            {
                CheckListStructEditor checklists = InstanceCommonModule.CheckListStructEditor;
                var shared = new CheckListManagementStruct { Item = new List<ChecklistManagementItem> { new ChecklistManagementItem().NewStruct() } };
                // The shared list is written to the local sync copy of the share, ShareLocalPath,
                // not to the share itself.
                checklists.SaveCheckListManagementStruct(shared, DataAccessMode.ShareLocalPath);
                Directory.CreateDirectory(checklists.GetFolderPath(DataAccessMode.LocalPath));
                // The local folder exists but holds no checklist file, which is the case under
                // test.
                File.Delete(checklists.GetFilePathForCheckListManagement(DataAccessMode.LocalPath));

                // PrisaVel adds the shared lists to the local data so.
                Assert.True(checklists.DataTransfer(DataAccessMode.AutoPath, DataAccessMode.LocalPath));

                // The sync copy still has its single list. The local file gets a single top-level
                // item holding one child, so the transfer builds local data without altering the
                // lists shown from the share.
                Assert.Single(checklists.LoadCheckListManagementStruct(DataAccessMode.ShareLocalPath).Item);
                Assert.Single(Assert.Single(checklists.LoadCheckListManagementStruct(DataAccessMode.LocalPath).Item).Item);
            }
            finally
            {
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Chklist, TaskFileType.Task);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void TransferOfListsAndBookmarksWithAMissingFile_RenamesTheOthersAndKeepsTheLocalFilesOfTheirNames()
        {
            ViewerSetting before = ShareOn(data => { data.IsShareSearchTargetSaveList = true; data.IsShareBookmark = true; });
            CheckListStructEditor checklists = InstanceCommonModule.CheckListStructEditor;
            BookmarkStructEditor bookmarks = InstanceCommonModule.BookmarkStructEditor;
            string localList = Path.Combine(checklists.GetFolderPath(DataAccessMode.LocalPath), "CLP-kept.xml");
            string localImage = Path.Combine(bookmarks.GetFolderPath(DataAccessMode.LocalPath), "B1-kept.bmp");
            // The folder paths are taken from both local target paths so the test can snapshot and
            // restore those folders.
            string[] localFolders = { Path.GetDirectoryName(localList), Path.GetDirectoryName(localImage) };
            foreach (string folder in localFolders) Directory.CreateDirectory(folder);
            // Maps every file already in the two local folders to its bytes, so the finally block
            // can put them back exactly.
            Dictionary<string, byte[]> kept = localFolders.SelectMany(Directory.GetFiles).ToDictionary(file => file, File.ReadAllBytes);
            try
            {
                // The sync copy names a file that is gone, then one whose name the local folder also holds.
                File.WriteAllText(localList, "local");
                File.WriteAllText(localImage, "local");
                Directory.CreateDirectory(checklists.GetFolderPath(DataAccessMode.ShareLocalPath));
                Directory.CreateDirectory(bookmarks.GetFolderPath(DataAccessMode.ShareLocalPath));
                File.WriteAllText(Path.Combine(checklists.GetFolderPath(DataAccessMode.ShareLocalPath), "CLP-kept.xml"), "shared");
                // CL-1 names CLP-gone.xml, which exists nowhere, and CL-2 names CLP-kept.xml,
                // which the local folder also holds. The bookmarks repeat this pattern with
                // B1-gone.bmp and B1-kept.bmp.
                checklists.SaveCheckListManagementStruct(new CheckListManagementStruct { Item = new List<ChecklistManagementItem> {
                    new ChecklistManagementItem { Iid = "CL-1", Fdr = 0, File = "CLP-gone.xml" }, new ChecklistManagementItem { Iid = "CL-2", Fdr = 0, File = "CLP-kept.xml" } } }, DataAccessMode.ShareLocalPath);
                File.WriteAllText(Path.Combine(bookmarks.GetFolderPath(DataAccessMode.ShareLocalPath), "B1-kept.bmp"), "shared");
                bookmarks.SaveBookmarkStruct(new BookmarkStruct { Item = {
                    new BookmarkItem { Iid = "BM-1", Id = "B1", Fdr = "0", File = "B1-gone.bmp" }, new BookmarkItem { Iid = "BM-2", Id = "B1", Fdr = "0", File = "B1-kept.bmp" } } }, DataAccessMode.ShareLocalPath);

                Assert.True(checklists.DataTransfer(DataAccessMode.AutoPath, DataAccessMode.LocalPath));
                Assert.True(bookmarks.DataTransfer(DataAccessMode.AutoPath, DataAccessMode.LocalPath));

                // The local files keep their "local" content, and some other CLP-*.xml and
                // B1-*.bmp file in the same folder holds "shared". The shared copies therefore
                // arrived under new names instead of overwriting the local ones.
                Assert.Equal("local", File.ReadAllText(localList));
                Assert.Contains(Directory.GetFiles(Path.GetDirectoryName(localList), "CLP-*.xml"), file => File.ReadAllText(file) == "shared");
                Assert.Equal("local", File.ReadAllText(localImage));
                Assert.Contains(Directory.GetFiles(Path.GetDirectoryName(localImage), "B1-*.bmp"), file => File.ReadAllText(file) == "shared");
            }
            finally
            {
                // Deletes every file the test added to the local folders, then writes the pre-test
                // files back with their saved bytes. This also undoes the overwrite of any kept
                // file that existed before the test.
                foreach (string file in localFolders.SelectMany(Directory.GetFiles).Where(file => !kept.ContainsKey(file))) File.Delete(file);
                foreach (var file in kept) File.WriteAllBytes(file.Key, file.Value);
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Chklist, TaskFileType.Task);
                InstanceCommonModule.TaskStructEditor.DeleteTaskFile(TaskType.Bookmark, TaskFileType.Task);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void DocumentsAddedChangedOrRemovedOnTheShareAreFoundAgainstTheLocalSyncCopy()
        {
            ViewerSetting before = ShareOn(data => data.IsShareDocument = true);
            try
            {
                string template = Path.Combine(TemplateDataBaseFolderPath, EmaindexFileName);
                string shareIndex = IxleRioUtility.GetEmaindexFilePath(DataAccessMode.SharePath);
                string syncIndex = IxleRioUtility.GetEmaindexFilePath(DataAccessMode.ShareLocalPath);
                // File.Copy does not create folders, so the sync copy's folder is created first;
                // overwrite true replaces an index left by an earlier test.
                Directory.CreateDirectory(Path.GetDirectoryName(syncIndex));
                File.Copy(template, shareIndex, true);
                File.Copy(template, syncIndex, true);
                // The sync copy holds KEEP A, OLD A and GONE A; the share holds KEEP A, OLD B and
                // NEW A. The expected result is NEW as new, GONE as deleted, OLD as updated with
                // MAN_VER shown as "A→B", and KEEP in no list.
                AddDocuments(syncIndex, "KEEP A", "OLD A", "GONE A");
                AddDocuments(shareIndex, "KEEP A", "OLD B", "NEW A");

                DocumentDBDifferenceResult result = new DocumentDifference().GetDocumentDifference(DocumentDBDiffMode.Comparison_Of_ShareLocalDB_And_ShareDB);
                Assert.Equal("NEW", Assert.Single(result.NewDocuments)["MAN_MODEL"]);
                Assert.Equal("GONE", Assert.Single(result.DeleteDocuments)["MAN_MODEL"]);
                Assert.Equal("A→B", Assert.Single(result.UpdateDocuments)["MAN_VER"]);
                Assert.True(result.CheckDiffExist());
            }
            finally
            {
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }
    }
}
