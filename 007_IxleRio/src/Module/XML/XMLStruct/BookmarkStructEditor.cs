/*
 * Reads, writes, transfers and counts the bookmark settings file, and deletes bookmark data files,
 * all inside one bookmark folder chosen either by a share mode or by an explicit path. Every
 * mode-based path goes through GetFolderPath. For AutoPath it reads the viewer setting, picks
 * ShareLocalPath when both sharing and bookmark sharing are on and LocalPath otherwise, then
 * appends the bookmark folder name. LoadBookmarkStruct and SaveBookmarkStruct wrap XML
 * (de)serialization of the settings file. DataTransfer chains them with folder backup, thumbnail
 * copying and rollback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using IxleRio.Module.Db;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.Log;
using System.Reflection;

namespace IxleRio.Module.XML.XMLStruct
{
    //****************************************************
    // お気に入り情報操作クラス
    //****************************************************
    public class BookmarkStructEditor
    {
        #region ### 宣言 ###

        /// <summary>
        /// Lazily created shared instance returned by GetInstance. The editor has no other fields,
        /// so each call works only from its arguments, the viewer setting and the files on disk.
        /// </summary>
        private static BookmarkStructEditor s_BookmarkStructEditor;

        #endregion

        #region ### アクセッサ ###
        /// <summary>
        /// シングルトンオブジェクト取得
        /// </summary>
        /// <returns>シングルトンオブジェクト</returns>
        public static BookmarkStructEditor GetInstance()
        {
            if (s_BookmarkStructEditor == null)
            {
                s_BookmarkStructEditor = new BookmarkStructEditor();
            }
            return s_BookmarkStructEditor;
        }
        #endregion

        #region ### パブリック関数 ###
        /// <summary>
        /// お気に入り情報読み込み
        /// dataAccessModeが SharePathの場合:共有読み込み　SharePath→ShareLocalPathコピー　ShareLocalPathから読み込み
        /// dataAccessModeが LoacalPathの場合:非共有読み込み　SharePathは見に行かない　LoacalPath→ShareLocalPathコピー　ShareLocalPathから読み込み
        /// dataAccessModeが AutoPathの場合:共有状態に応じて共有か非共有で自動判定で読み込み
        /// </summary>
        /// <param name="folderPath">お気に入り操作フォルダのパス</param>
        /// <param name="dataAccessMode">共有・非共有モード</param>
        /// <returns>お気に入り情報を返却</returns>
        public BookmarkStruct LoadBookmarkStruct(string folderPath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            //お気に入り情報領域確保
            BookmarkStruct bookmarkStruct = new BookmarkStruct();
            string loadPath = "";

            // An explicit folder wins over the mode: when folderPath is given, dataAccessMode is
            // ignored. DataTransfer relies on this when it passes an already resolved path
            // together with AutoPath.
            if (string.IsNullOrEmpty(folderPath))
            {
                loadPath = Path.Combine(GetFolderPath(dataAccessMode), CommonConstants.BookmarkSettingFileName);
            }
            else
            {
                loadPath = Path.Combine(folderPath, CommonConstants.BookmarkSettingFileName);
            }

            //設定ファイルを読み込む
            try
            {
                // A missing file is not an error; the empty BookmarkStruct allocated above is
                // returned. The as cast gives null if the file deserializes to another type, so
                // callers can receive null.
                if (File.Exists(loadPath))
                {
                    bookmarkStruct = bookmarkStruct.DeserializeFromFile(loadPath) as BookmarkStruct;
                }
            }
            catch
            {
                //値が異常になるので生成し直し
                bookmarkStruct = new BookmarkStruct();
            }
            return bookmarkStruct;
        }

        /// <summary>
        /// お気に入り情報を保存する。
        /// </summary>
        /// <param name="saveBookmarkStruct">保存お気に入り情報</param>
        /// <param name="dataAccessMode">共有:SharePath 非共有:LocalPath</param>
        public void SaveBookmarkStruct(BookmarkStruct saveBookmarkStruct, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Saving has no folder override: the target is always the settings file under the
            // folder resolved from dataAccessMode.
            string savePath = Path.Combine(GetFolderPath(dataAccessMode), CommonConstants.BookmarkSettingFileName);

            // The caller's object is changed in place: every save replaces its Fid with a new one
            // before writing, so the file and the in-memory struct carry the same new Fid.
            saveBookmarkStruct.Fid = IxleRioUtility.CreateFid();
            saveBookmarkStruct.SerializeToFile(savePath);
        }

        /// <summary>
        /// お気に入りデータ転送。
        /// </summary>
        /// <param name="ToDataAccessMode">転送元の共有状態</param>
        /// <param name="FromDataAccessMode">転送先の共有状態</param>
        /// <returns>エラー時NG</returns>
        public bool DataTransfer(CommonConstants.DataAccessMode ToDataAccessMode, CommonConstants.DataAccessMode FromDataAccessMode)
        {
            // Reads bookmarks from the ToDataAccessMode folder, writes them back there, copies its
            // .bmp thumbnails into the FromDataAccessMode folder, and appends the bookmarks to the
            // From-side file as one new timestamped item. Returns true when there is nothing to
            // move, and false only after a rollback.
            bool result = true;
            string log;

            #region 転送先の確認
            //転送位置決定
            string ToPath = GetFolderPath(ToDataAccessMode); //ローカル、共有の何れか相対で
            string FromPath = GetFolderPath(FromDataAccessMode);
            //転送するデータが存在するかの確認
            BookmarkStruct bookmarkStruct = LoadBookmarkStruct(ToPath, CommonConstants.DataAccessMode.AutoPath);
            // An empty file, a missing file or a null result ends the method with true before any
            // backup is made, so nothing on disk changes.
            if (bookmarkStruct == null || bookmarkStruct.Item == null || bookmarkStruct.Item.Count == 0)
            {
                return result;
            }
            #endregion

            //転送先データのバックアップを作成する
            log = string.Format("転送先のお気に入りデータのバックアップ({0})を作成する。", FromPath);
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
            // Only FromPath, the folder that receives the merged data, is backed up; both failure
            // branches below restore from this backup and then delete it.
            OperateFolder.CreateDataBackup(FromPath);

            //転送元全データ読み取りと、転送先に強制保存
            bookmarkStruct.ImportItemConvert(ToPath);
            // The converted struct is saved to the To-side location, with a fresh Fid, before
            // either try block, so the FromPath rollback does not touch this write.
            SaveBookmarkStruct(bookmarkStruct, ToDataAccessMode);

            //お気に入りサムネイル情報コピー
            List<string> filelist = Directory.GetFiles(ToPath, "*.bmp", SearchOption.TopDirectoryOnly).ToList();

            try
            {
                foreach (string filepath in filelist)
                {
                    string copyFileName = Path.GetFileName(filepath);
                    string copyTargetFilePath = Path.Combine(FromPath, copyFileName);
                    log = string.Format("サムネイルデータ({0})を転送先({1})にコピーする。", filepath, copyTargetFilePath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                    // Each top-level .bmp in ToPath is copied into FromPath under the same file
                    // name; an exception from any copy sends control to the rollback below.
                    OperateFolder.CopyFile(filepath, copyTargetFilePath, true, true, true);
                }
            }
            catch
            {
                //ロールバック
                log = string.Format("転送先のお気に入りデータのバックアップ({0})を使用してロールバックを実行する。", FromPath);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                // Restores FromPath from the backup taken at the start; the backup is then deleted
                // and the method returns false.
                OperateFolder.DataRollback(FromPath);
                //バックアップ削除
                log = string.Format("転送先のお気に入りデータのバックアップ({0})を削除する。", FromPath);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                OperateFolder.DeleteDataBackup(FromPath);
                //異常で終了
                result = false;
                return result;
            }

            //既存データに新規データを割り込み
            try
            {
                // The transferred items become children of one new item whose Name is the current
                // local time as yyyy-MM-dd HH:mm:ss and whose Fdr is "1". Each transfer therefore
                // adds its own separate entry.
                BookmarkItem addbookmark = new BookmarkItem().NewStruct();
                addbookmark.Name = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                addbookmark.Fdr = 1.ToString();
                addbookmark.Item = bookmarkStruct.Item;
                string fromFilePath = GetFilePath(FromDataAccessMode, FromPath);
                // The From-side file is read directly, not through LoadBookmarkStruct, so a
                // corrupt file throws here and triggers the rollback instead of being replaced by
                // an empty struct. A missing file starts from an empty struct.
                BookmarkStruct saveBookmarkStructZYK = File.Exists(fromFilePath) ? new BookmarkStruct().DeserializeFromFile(fromFilePath) as BookmarkStruct : new BookmarkStruct();
                saveBookmarkStructZYK.AddItem(addbookmark, "", "DataTransfer");
                // Saving by mode lands on the same file that was just read, because FromPath was
                // computed from FromDataAccessMode at the start.
                SaveBookmarkStruct(saveBookmarkStructZYK, FromDataAccessMode);
            }
            catch
            {
                //ロールバック
                log = string.Format("転送先のお気に入りデータのバックアップ({0})を使用してロールバックを実行する。", FromPath);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                OperateFolder.DataRollback(FromPath);
                //バックアップ削除
                log = string.Format("転送先のお気に入りデータのバックアップ({0})を削除する。", FromPath);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                OperateFolder.DeleteDataBackup(FromPath);
                //異常で終了
                result = false;
                return result;
            }

            //共有の場合更新管理ファイル作成
            if (FromDataAccessMode == CommonConstants.DataAccessMode.SharePath)
            {
                // Only a SharePath target gets an update management file; an AutoPath target skips
                // it even when it resolved to a shared folder.
                log = string.Format("お気に入りの更新管理ファイルを作成する。", FromPath);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Bookmark);
            }

            //転送先データのバックアップを削除する
            log = string.Format("転送先のお気に入りデータのバックアップ({0})を削除する。", FromPath);
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
            // On success the backup is removed here; each failure branch has already removed it
            // itself.
            OperateFolder.DeleteDataBackup(FromPath);

            return result;
        }

        /// <summary>
        /// お気に入り登録数取得（データ数）
        /// </summary>
        /// <param name="folderPath">検索するフォルダのパス維持無し</param>
        /// <param name="itemCountType">フォルダを含むすべての合計値での取得の可否</param>
        public int GetRegistrationNumber(string folderPath = "", CommonConstants.ItemCountType itemCountType = CommonConstants.ItemCountType.DataItemOnly)
        {
            //帳票数リストの領域確保
            int documentNumber = 0;

            //初期化
            if (string.IsNullOrEmpty(folderPath))
            {
                // When no folder is given, the share state is read here. Unlike the AutoPath
                // branch of GetFolderPath, a shared setup selects SharePath rather than
                // ShareLocalPath.
                ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                CommonConstants.DataAccessMode dataAccessMode;

                //共有判定
                if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.SharePath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
                //各環境のフォルダへのパスを取得
                folderPath = GetFolderPath(dataAccessMode);

            }
            //設定ファイルを読み込む
            try
            {
                // Any exception, including GetItemCount called on a null load result, yields 0. An
                // unreadable list therefore counts the same as an empty one.
                documentNumber = LoadBookmarkStruct(folderPath).GetItemCount(itemCountType);
            }
            catch
            {
                documentNumber = 0;
            }

            //取得した値を返す
            return documentNumber;
        }

        /// <summary>
        /// Recursively deletes the data files behind an item tree. Items whose Fdr is "0" have
        /// their File resolved against the mode's bookmark folder and deleted if present. Any item
        /// with children is descended into, whatever its Fdr. The list must not be null.
        /// </summary>
        public void DeleteBookmarkItemFile(List<BookmarkItem> item, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            for (int index = 0; index < item.Count; index++)
            {
                //データファイルの削除
                if (item[index].Fdr == 0.ToString())
                {
                    //削除
                    string filePath = Path.Combine(GetFolderPath(dataAccessMode), item[index].File);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                //さらに下位が存在するなら深く
                if ((item[index].Item != null) && (item[index].Item.Count > 0))
                {
                    DeleteBookmarkItemFile(item[index].Item, dataAccessMode);
                }
            }
        }

        //共有・非共有モードに応じたbookmarkのフォルダパスを取得
        public string GetFolderPath(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // AutoPath is resolved by reading the viewer setting on each call, and sharing counts
            // only when IsShare and IsShareBookmark are both true. For example, IsShare true with
            // IsShareBookmark false resolves to LocalPath.
            if (dataAccessMode == CommonConstants.DataAccessMode.AutoPath)
            {
                ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                //共有判定
                if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.ShareLocalPath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
            }

            return Path.Combine(IxleRioUtility.SelectUserFolderPath(dataAccessMode), CommonConstants.BookmarkFolderName);
        }

        //共有・非共有モードに応じたbookmarkのフォルダパスを取得(任意のルートパス指定型)
        public string GetFolderPath(string rootPath)
        {
            return Path.Combine(rootPath, CommonConstants.BookmarkFolderName);
        }

        public string GetFilePath(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            String searchPath;

            // An explicit folder overrides the mode, as in LoadBookmarkStruct, and the path is
            // returned whether or not the file exists.
            if (string.IsNullOrEmpty(folderPath))
            {
                searchPath = Path.Combine(GetFolderPath(dataAccessMode), CommonConstants.BookmarkSettingFileName);
            }
            else
            {
                searchPath = Path.Combine(folderPath, CommonConstants.BookmarkSettingFileName);
            }

            return searchPath;
        }
        #endregion
    }
}
