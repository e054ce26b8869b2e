/*
 * Runs steps of the PrisaVel data-switching program without its window and checks what they leave
 * behind. Step invokes a non-public instance method on one PrisaVel object, and Exclusion invokes
 * a public static method of an exclusion-status type loaded from the same assembly. A test first
 * saves a viewer setting through SwitchedTo, then calls the steps in the program's order and
 * checks the share folder tree, index database rows, saved settings and lock states. The
 * constructor clones the current setting so that Dispose can save it back, then Dispose deletes
 * the message file and the test's temp folder. The lock tests show that taking the switching lock
 * takes every category, and that a failed attempt gives them back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using IxleRio.Module.Common;
using IxleRio.Module.DataConvert;
using IxleRio.Module.DataShare;
using IxleRio.Module.Db;
using IxleRio.Module.EmanualRegister;
using IxleRio.Module.Exclusion;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.SydalixShareExclusiveLock;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P005
{
    /// <summary>
    /// PrisaVel's steps that run without its window (WPF does not run under Mono), in the library's test data
    /// folder; the lock files sit where the library puts them. Each test puts the viewer setting back.
    /// </summary>
    [Collection("IxleRio")]
    public class PrisaVelTests : IDisposable
    {
        /// <summary>
        /// The assembly holding PrisaVel, used to find its internal types by name.
        /// </summary>
        private static readonly Assembly Program = typeof(PrisaVel.Module.DataSwitching.PrisaVel).Assembly;
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string _temp = Path.Combine(Path.GetTempPath(), "prisavel-" + Guid.NewGuid().ToString("N"));
        private readonly ViewerSetting _savedSetting;
        private readonly PrisaVel.Module.DataSwitching.PrisaVel _prisaVel = new PrisaVel.Module.DataSwitching.PrisaVel();

        public PrisaVelTests()
        {
            // Root is read only for its getter's effect; the value is discarded.
            _ = Tests.P007.IxleRioTestFolder.Root;
            _savedSetting = InstanceCommonModule.ViewerSettingEditor.CloneViewerSetting();
        }

        public void Dispose()
        {
            InstanceCommonModule.ViewerSettingEditor.SaveSetting(_savedSetting);
            InstanceCommonModule.PrisaVelMessageResultStructEditor.DeletePrisaVelMessageResultFile();
            // SwitchedTo only builds paths, so the folder exists only if a step or test created
            // it.
            if (Directory.Exists(_temp)) Directory.Delete(_temp, true);
        }

        // The settings screen has switched the viewer to the new share (or to local data) before it starts PrisaVel.
        private string SwitchedTo(string name)
        {
            // For example, "share" gives _temp\share, while null gives an empty path with IsShare
            // false, meaning local data; the folder itself is not created here.
            var sharePath = name == null ? "" : Path.Combine(_temp, name);
            var setting = InstanceCommonModule.ViewerSettingEditor.CloneViewerSetting();
            setting.ShareSetting.IsShare = name != null;
            setting.ShareSetting.ShareData.IsShareDocument = true;
            setting.ShareSetting.SharePath.sharePath = sharePath;
            InstanceCommonModule.ViewerSettingEditor.SaveSetting(setting);
            return sharePath;
        }

        /// <summary>
        /// Finds the method by name among non-public instance methods; an exception thrown inside
        /// it arrives wrapped in TargetInvocationException.
        /// </summary>
        private object Step(string name, params object[] args) =>
            typeof(PrisaVel.Module.DataSwitching.PrisaVel).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_prisaVel, args);

        /// <summary>
        /// The target is null because the method is static.
        /// </summary>
        private static object Exclusion(string name, params object[] args) =>
            Program.GetType("PrisaVel.Module.Exclusion.CurrentExclusionStatusManager").GetMethod(name).Invoke(null, args);

        [Fact]
        public void DataSwitchToNewShare_PutsTheLocalDocumentsIntoTheShare_AndClearsTheSyncFolders()
        {
            Assert.True(Tests.P007.IxleRioDocumentPackage.Register("AB100", "A"));
            Assert.True(Tests.P007.IxleRioDocumentPackage.Register("CD200", "B"));
            var sharePath = SwitchedTo("share");
            // The message file in the local Resource folder; its attributes are read back by
            // LoadPrisaVelMessageResultStruct.
            var message = Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.ResourceFolderName, CommonConstants.PrisaVelMessageResultFileName);
            File.WriteAllText(message, $"<PrisaVelMessageResult DataChangeMode=\"LocalDataToNewShareData\" SharePath=\"{sharePath}\" IsShareDocument=\"true\" DataAdd=\"true\" ConvertShareData=\"true\" LocalDataDelete=\"true\" />");
            var messageResult = InstanceCommonModule.PrisaVelMessageResultStructEditor.LoadPrisaVelMessageResultStruct();
            // A sync folder holding a bookmark file lets the test show that DeleteSinkData clears
            // it.
            IxleRioUtility.CreateSyncdataFolder();
            var syncedBookmark = Path.Combine(IxleRioUtility.GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType.BookmarkFolder, false), "bm.xml");
            File.WriteAllText(syncedBookmark, "<x/>");

            // ExecPrisaVel's steps for this mode in its order (the window, backups, timer and the sync, which opens WPF types, left out).
            Step("CreateNewShareData", messageResult.SharePath);
            Assert.True(new ShareDataConverter().ExecShareDataConvert(messageResult.SharePath));
            IxleRioUtility.RenameUnnecessaryDocumentFolder(CommonConstants.DataAccessMode.LocalPath);
            var shareLock = new ExclusiveLockCheck();
            // The CopyShare lock is held only around AddLocalData and is released by force right
            // after.
            Assert.Equal(CommonConstants.ExecExclusiveLockResult.Success, shareLock.ExecExclusiveLock(CommonConstants.LockType.CopyShare, CommonConstants.ExecShareExclusiveLockMode.OpenTask));
            Step("AddLocalData", messageResult);
            shareLock.ExclusiveLockForcedRelease(CommonConstants.LockType.CopyShare);
            // Deleting the local documents registers the help documents again from the installed viewer's folder.
            Tests.P007.IxleRioHelpFolder.Run(_ => new CommonDataSwitching().DeleteLocalData(messageResult));
            // DeleteSinkData empties the sync folders, so bm.xml is gone by the check below.
            Step("DeleteSinkData");
            InstanceCommonModule.SyncHistoryStructEditor.DeleteSyncHistory();

            var root = Path.Combine(sharePath, CommonConstants.RootDatabaseFolderName);
            Assert.True(File.Exists(Path.Combine(root, CommonConstants.EmaownerFileName)));
            Assert.True(Directory.Exists(Path.Combine(root, CommonConstants.ExctrlFolderName, CommonConstants.ConnectFolderName)));
            Assert.True(Directory.Exists(Path.Combine(root, CommonConstants.UsersFolderName, CommonConstants.CommonFolderName, CommonConstants.MemoFolderName)));
            var shared = new DatabaseManager().IndexDbSelect("SELECT MAN_MODEL FROM TBL_MANUAL", null, CommonConstants.DocumentDBAccessMode.SharePath);
            // Both locally registered models now appear in the share index.
            Assert.Equal(new[] { "AB100", "CD200" }, shared.Select(row => row["MAN_MODEL"].ToString()).OrderBy(model => model));
            var shareDocuments = Path.Combine(root, CommonConstants.DocumentDatabaseFolderName, CommonConstants.EManualFolderName);
            // Documents are stored as model/model_version.mxml: AB100 version A becomes
            // AB100\AB100_A.mxml.
            Assert.True(File.Exists(Path.Combine(shareDocuments, "AB100", "AB100_A.mxml")));
            Assert.True(File.Exists(Path.Combine(shareDocuments, "CD200", "CD200_B.mxml")));
            Assert.False(File.Exists(syncedBookmark));
            // The emptied local index still takes documents (the help documents are registered there).
            Assert.True(Tests.P007.IxleRioDocumentPackage.Register("EF300", "A"));
        }

        [Fact]
        public void CreateNewShareData_OverAFolderThatHoldsAnIndex_MakesTheWholeTree()
        {
            // The folder switched to still holds a document index (e.g. left by an earlier switch).
            var sharePath = SwitchedTo("share");
            var root = Path.Combine(sharePath, CommonConstants.RootDatabaseFolderName);
            var index = Path.Combine(root, CommonConstants.DocumentDatabaseFolderName, CommonConstants.EmaindexFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(index));
            // The copied template index has no manual rows, as the last check shows.
            File.Copy(Path.Combine(CommonConstants.TemplateDataBaseFolderPath, CommonConstants.EmaindexFileName), index);

            // The step must still create the Exctrl and Users trees around the existing index.
            Step("CreateNewShareData", sharePath);

            Assert.True(Directory.Exists(Path.Combine(root, CommonConstants.ExctrlFolderName, CommonConstants.ConnectFolderName)));
            Assert.True(Directory.Exists(Path.Combine(root, CommonConstants.UsersFolderName, CommonConstants.CommonFolderName, CommonConstants.MemoFolderName)));
            Assert.Empty(new DatabaseManager().IndexDbSelect("SELECT MAN_MODEL FROM TBL_MANUAL", null, CommonConstants.DocumentDBAccessMode.SharePath));
        }

        [Fact]
        public void DataSwitchToAnotherShare_ReplacesTheOlderVersionThatShareHolds()
        {
            // The previous share holds GH400 B; the share switched to already holds its version A.
            foreach (var (name, package) in new[] { ("before", Tests.P007.IxleRioDocumentPackage.Make("GH400", "B")), ("another", Tests.P007.IxleRioDocumentPackage.Make("GH400", "A")) })
            {
                // Each share is selected in the setting, built, and given its package without
                // taking the exclusive lock; after the loop the setting points at "another".
                Step("CreateNewShareData", SwitchedTo(name));
                Assert.True(new EmanualRegister().RegistrationEmanualFile(package, EmanualRegister.RegisterType.Include, null,
                    dataAccessMode: CommonConstants.DataAccessMode.SharePath, useExclusiveLock: false));
            }
            // Built directly: the previous share "before" holds version B, and the target
            // "another" holds version A.
            var messageResult = new PrisaVelMessageResultStruct { dataChangeMode = CommonConstants.DataChangeMode.ShareDataToAnotherShareData,
                SharePath = Path.Combine(_temp, "another"), BeforeSharePath = Path.Combine(_temp, "before"), IsShareDocument = true };

            Step("AddLocalData", messageResult);

            var shared = new DatabaseManager().IndexDbSelect("SELECT MAN_VER FROM TBL_MANUAL WHERE MAN_MODEL = 'GH400'", null, CommonConstants.DocumentDBAccessMode.SharePath);
            // Single also proves that the two versions do not both remain.
            Assert.Equal("B", Assert.Single(shared)["MAN_VER"]);
            Assert.True(File.Exists(Path.Combine(messageResult.SharePath, CommonConstants.RootDatabaseFolderName, CommonConstants.DocumentDatabaseFolderName, CommonConstants.EManualFolderName, "GH400", "GH400_B.mxml")));
        }

        [Fact]
        public void ShareDataConvert_BringsAnOldShareToTheCurrentVersion_AndRefusesAFolderWithoutShareData()
        {
            var sharePath = Path.Combine(_temp, "old");
            // The folder does not exist yet, so the conversion refuses it.
            Assert.False(new ShareDataConverter().ExecShareDataConvert(sharePath));
            var old = new SydalixOwnerStruct().NewStruct();
            // An owner file marked as version 1 stands for an old share.
            old.Ver = 1;
            Directory.CreateDirectory(Path.Combine(sharePath, CommonConstants.RootDatabaseFolderName));
            InstanceCommonModule.SydalixOwnerStructEditor.SaveEmaownerStruct(old, sharePath);

            Assert.True(new ShareDataConverter().ExecShareDataConvert(sharePath));
            // After conversion, the saved owner file reports supported data.
            Assert.Equal(CommonConstants.CheckSupportShareDataResult.SupportedData,
                InstanceCommonModule.SydalixOwnerStructEditor.LoadEmaownerStruct(sharePath).CheckSupportShareData());
        }

        [Fact]
        public void DataSwitchToLocal_OverwritesTheLocalDataWithThePreviousShare()
        {
            SwitchedTo(null);
            var beforeMemo = Path.Combine(_temp, "before", CommonConstants.RootDatabaseFolderName, CommonConstants.UsersFolderName, CommonConstants.CommonFolderName, CommonConstants.MemoFolderName);
            Directory.CreateDirectory(beforeMemo);
            File.WriteAllText(Path.Combine(beforeMemo, "shared.xml"), "<memo/>");
            var localMemo = InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.LocalPath);
            // The local memo folder is copied aside, if it exists, so the finally block can put it
            // back whatever the step does.
            var keptMemo = Directory.CreateDirectory(Path.Combine(_temp, "kept")).FullName;
            if (Directory.Exists(localMemo)) OperateFolder.CopyFolder(localMemo, keptMemo);
            try
            {
                // Only BeforeIsShareNote is set among the before-share flags, and the memo folder
                // is what the test checks.
                Step("OverwriteWithShareData", new PrisaVelMessageResultStruct
                {
                    dataChangeMode = CommonConstants.DataChangeMode.ShareDataToLocalData,
                    BeforeSharePath = Path.Combine(_temp, "before"),
                    BeforeIsShareNote = true
                });
                Assert.True(File.Exists(Path.Combine(localMemo, "shared.xml")));
            }
            finally
            {
                // Restores the local memo folder from the kept copy.
                OperateFolder.ReplaceWithTargetFolderData(localMemo, keptMemo);
            }
        }

        [Fact]
        public void Cancel_RemovesTheNewShareTree_RestoresThePreviousShare_AndDeletesTheMessage()
        {
            var beforePath = Path.Combine(_temp, "before");
            var sharePath = SwitchedTo("new");
            // The message file as the settings screen writes it: the DataChangeMode names are the library's.
            var message = Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.ResourceFolderName, CommonConstants.PrisaVelMessageResultFileName);
            File.WriteAllText(message, $"<PrisaVelMessageResult DataChangeMode=\"ShareDataToNewShareData\" SharePath=\"{sharePath}\" BeforeSharePath=\"{beforePath}\" BeforeIsShareBookmark=\"true\" />");
            var messageResult = InstanceCommonModule.PrisaVelMessageResultStructEditor.LoadPrisaVelMessageResultStruct();
            Assert.Equal(CommonConstants.DataChangeMode.ShareDataToNewShareData, messageResult.dataChangeMode);
            // The new share tree must exist first so the cancel has something to remove.
            Step("CreateNewShareData", sharePath);

            // DataSwitchingCancel's steps in its order (its last line sets the window's progress bar).
            Step("DeleteNewShareData", messageResult.SharePath);
            // The restored path and bookmark flag checked below are the BeforeSharePath and
            // BeforeIsShareBookmark values from the message.
            InstanceCommonModule.ViewerSettingEditor.SetPreviousSydalixShareSetting();
            InstanceCommonModule.PrisaVelMessageResultStructEditor.DeletePrisaVelMessageResultFile();

            Assert.False(Directory.Exists(Path.Combine(sharePath, CommonConstants.RootDatabaseFolderName)));
            var shareSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting;
            Assert.Equal(beforePath, shareSetting.SharePath.sharePath);
            Assert.True(shareSetting.ShareData.IsShareBookmark);
            Assert.False(File.Exists(message));
        }

        [Fact]
        public void LockCheckAndRelease_TakesEveryCategoryAndGivesThemBack()
        {
            // Taking the switching lock also marks the Documents category as locked.
            Assert.True((bool)Exclusion("CanSetUpdatingSyncingSettings"));
            Assert.True((bool)Exclusion("IsUpdatingSyncingSettings"));
            Assert.True(InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Documents));
            // A second start finds the categories taken.
            Assert.False((bool)Exclusion("CanSetUpdatingSyncingSettings"));

            // The release takes a label and −1; afterwards FuzzyWords, another category, is free
            // again.
            Assert.True((bool)Exclusion("CanResetUpdatingSyncingSettings", "switching", -1));
            Assert.False((bool)Exclusion("IsUpdatingSyncingSettings"));
            Assert.False(InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.FuzzyWords));
            // Released already: the window's second release finds nothing to release.
            Assert.False((bool)Exclusion("CanResetUpdatingSyncingSettings", "switching", -1));
        }

        [Fact]
        public void LockCheck_FailsWhileAnotherProgramHoldsACategory()
        {
            // Notes is held under another holder's name, which is enough to make the whole take
            // fail.
            Assert.True(InstanceCommonModule.ExclusionManager.CanSetLock(CommonConstants.ExclusiveCategory.Notes, "SyriRia"));
            try
            {
                Assert.False((bool)Exclusion("CanSetUpdatingSyncingSettings"));
                // The failed take leaves the switching category itself unlocked.
                Assert.False(InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingSyncingSettings));
            }
            finally
            {
                InstanceCommonModule.ExclusionManager.CanReleaseLock(out _, CommonConstants.ExclusiveCategory.Notes, "SyriRia");
            }
        }

        [Fact]
        public void LockCheck_GivesTheCategoriesBackWhenTheSwitchingLockCannotBeTaken()
        {
            var categories = new[] { CommonConstants.ExclusiveCategory.Documents, CommonConstants.ExclusiveCategory.ChkList, CommonConstants.ExclusiveCategory.Bookmark,
                CommonConstants.ExclusiveCategory.Notes, CommonConstants.ExclusiveCategory.Settings, CommonConstants.ExclusiveCategory.FuzzyWords };
            // Path of the switching lock's file, taken from the library's category-to-file map.
            var switchingLock = ExclusionFilesAndDirectoriesManager.LockFileDictionary[CommonConstants.ExclusiveCategory.UpdatingSyncingSettings];
            Assert.False(InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingSyncingSettings));
            try
            {
                // Another program keeps the switching lock file open, so it cannot be written.
                using (new FileStream(switchingLock, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                {
                    Assert.False((bool)Exclusion("CanSetUpdatingSyncingSettings"));
                }
                // None of the six categories stay locked after the failure.
                Assert.All(categories, category => Assert.False(InstanceCommonModule.ExclusionManager.IsLocked(category)));
            }
            finally
            {
                // OpenOrCreate may have created the file, so it is removed; each category is then
                // released under the holder name PrisaVel so that a failed assertion leaves no
                // lock for later tests.
                File.Delete(switchingLock);
                foreach (var category in categories) InstanceCommonModule.ExclusionManager.CanReleaseLock(out _, category, "PrisaVel");
            }
        }

        [Fact]
        public void TimerEvent_MarksTheShareAsInUseUntilDisposed()
        {
            var exctrl = Path.Combine(SwitchedTo("share"), CommonConstants.RootDatabaseFolderName, CommonConstants.ExctrlFolderName);
            Directory.CreateDirectory(exctrl);

            // Creating the timer event with its parameterless constructor already puts a file into
            // the share's Exctrl folder.
            var timerEvent = Activator.CreateInstance(Program.GetType("PrisaVel.Module.DataSwitching.PrisaVelTimerEvent"));
            Assert.NotEmpty(Directory.GetFiles(exctrl));
            timerEvent.GetType().GetMethod("TimerEventDispose").Invoke(timerEvent, null);
        }
    }
}
