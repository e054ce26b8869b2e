/*
 * Checks that viewer settings, bookmarks and the memo registry round-trip through their editors on
 * InstanceCommonModule. A folder without a settings file yields defaults, and a changed clone that
 * is saved and loaded back changes the share path used for the root data folder. Loading another
 * folder's settings and saving a clone of them must leave the main settings and UUID untouched. A
 * memo registry of another folder is kept apart from the user's own.
 */
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioSettingsTests
    {
        [Fact]
        public void ViewerSettingAndBookmarksAreSavedAndLoadedBack_MissingFileGivesDefault()
        {
            string root = IxleRioTestFolder.Root;
            ViewerSettingEditor editor = InstanceCommonModule.ViewerSettingEditor;

            // A folder with no settings file loads as the DefaultValue settings.
            ViewerSetting fresh = editor.LoadSetting(Path.Combine(root, "no-setting-here"));
            Assert.Equal(DefaultValue.LocalDataBasePath, fresh.DatabaseSetting.LocalDataBasePath);
            Assert.Equal(DefaultValue.IsShare, fresh.ShareSetting.IsShare);

            // Changes go through a clone that is then passed to SaveSetting.
            ViewerSetting changed = editor.CloneViewerSetting();
            changed.ShareSetting.SharePath.sharePath = Path.Combine(root, "share");
            editor.SaveSetting(changed);
            Assert.Equal(Path.Combine(root, "share"), editor.LoadSetting().ShareSetting.SharePath.sharePath);
            // In SharePath mode the root data folder is the saved share path joined with
            // RootDatabaseFolderName.
            Assert.Equal(Path.Combine(root, "share", CommonConstants.RootDatabaseFolderName), IxleRioUtility.SelectRootDataFolderPath(CommonConstants.DataAccessMode.SharePath));

            BookmarkStructEditor bookmarks = InstanceCommonModule.BookmarkStructEditor;
            BookmarkStruct bookmarkStruct = bookmarks.LoadBookmarkStruct();
            Assert.Empty(bookmarkStruct.Item);
            bookmarkStruct.AddItem(new BookmarkItem { Name = "Chapter 1", Iid = "BM-1" });
            bookmarks.SaveBookmarkStruct(bookmarkStruct);
            // The bookmark file lies under the local user folder.
            Assert.StartsWith(IxleRioUtility.GetLocalUserFolderPath(), bookmarks.GetFilePath());
            Assert.Equal("Chapter 1", bookmarks.LoadBookmarkStruct().GetItem("BM-1").Name);
        }

        [Fact]
        public void SettingsOfAnotherFolderAndAClonedSaveKeepTheMainSettingsAndTheUuid()
        {
            string root = IxleRioTestFolder.Root;
            ViewerSettingEditor editor = InstanceCommonModule.ViewerSettingEditor;
            ViewerSetting changed = editor.CloneViewerSetting();
            changed.ShareSetting.SharePath.sharePath = Path.Combine(root, "share");
            changed.SystemSetting.Uuid = "6f1c2a0e-3b4d-4e5f-8a9b-0c1d2e3f4a5b";
            editor.SaveSetting(changed);

            // After loading from another folder, the next save writes the settings file there, as
            // the last assertion shows, and does not touch the main settings.
            editor.LoadSetting(Path.Combine(root, "other-setting"));
            editor.SaveSetting(editor.CloneViewerSetting());

            // Reloads the main settings, which must still hold the share path and UUID saved
            // above.
            ViewerSetting stored = editor.LoadSetting("", true);
            Assert.Equal(Path.Combine(root, "share"), stored.ShareSetting.SharePath.sharePath);
            Assert.Equal("6f1c2a0e-3b4d-4e5f-8a9b-0c1d2e3f4a5b", stored.SystemSetting.Uuid);
            Assert.True(File.Exists(Path.Combine(root, "other-setting", CommonConstants.UserSettingFileName)));
        }

        [Fact]
        public void MemoRegistryOfAnotherFolderIsCreatedThere_TheUsersOwnStays()
        {
            string other = Path.Combine(IxleRioTestFolder.Root, "other-memo");
            MemoStructEditor memos = InstanceCommonModule.MemoStructEditor;
            MemoManagementStruct own = memos.LoadMemoManagementStruct();
            MemoManagementItem item = new MemoManagementItem().NewStruct();
            own.Item.Add(item);
            memos.SaveMemoManagementStruct(own);

            // The other folder starts with an empty registry, and loading it leaves the item in
            // the user's own registry in place.
            Assert.Empty(memos.LoadMemoManagementStruct(other).Item);
            Assert.Contains(memos.LoadMemoManagementStruct().Item, i => i.Iid == item.Iid);
            Assert.True(File.Exists(memos.GetFilePathForMemoManagement(folderPath: other)));
        }
    }
}
