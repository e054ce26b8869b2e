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

            ViewerSetting fresh = editor.LoadSetting(Path.Combine(root, "no-setting-here"));
            Assert.Equal(DefaultValue.LocalDataBasePath, fresh.DatabaseSetting.LocalDataBasePath);
            Assert.Equal(DefaultValue.IsShare, fresh.ShareSetting.IsShare);

            ViewerSetting changed = editor.CloneViewerSetting();
            changed.ShareSetting.SharePath.sharePath = Path.Combine(root, "share");
            editor.SaveSetting(changed);
            Assert.Equal(Path.Combine(root, "share"), editor.LoadSetting().ShareSetting.SharePath.sharePath);
            Assert.Equal(Path.Combine(root, "share", CommonConstants.RootDatabaseFolderName), IxleRioUtility.SelectRootDataFolderPath(CommonConstants.DataAccessMode.SharePath));

            BookmarkStructEditor bookmarks = InstanceCommonModule.BookmarkStructEditor;
            BookmarkStruct bookmarkStruct = bookmarks.LoadBookmarkStruct();
            Assert.Empty(bookmarkStruct.Item);
            bookmarkStruct.AddItem(new BookmarkItem { Name = "Chapter 1", Iid = "BM-1" });
            bookmarks.SaveBookmarkStruct(bookmarkStruct);
            Assert.StartsWith(IxleRioUtility.GetLocalUserFolderPath(), bookmarks.GetFilePath());
            Assert.Equal("Chapter 1", bookmarks.LoadBookmarkStruct().GetItem("BM-1").Name);
        }
    }
}
