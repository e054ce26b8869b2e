/*
 * Defines the XML tree of memo entries and the editor that reads and writes memo files on disk.
 * MemoManagementItem nodes form the tree: the Fdr text marks each node as a memo (Data) or a
 * folder (Folder), and Item holds its children. MemoStructEditor finds the memo folder from a
 * DataAccessMode, turning AutoPath into a real mode from the viewer settings. Each memo is stored
 * in its own .memo file, and the file name without its extension is the memo's id. One management
 * file per folder holds the tree, and DataTransfer copies both kinds of file between two modes'
 * folders with a backup and rollback around the copy.
 */
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.DataShare;
using System;
using Commons = IxleRio.Module.Common;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    //メモアイテムManegement構造体
    public class MemoManagementItem
    {
        [XmlAttribute("name")]
        public string Name { get; set; } = "";

        [XmlAttribute("host")]
        public string Host { get; set; } = "";

        [XmlAttribute("user")]
        public string User { get; set; } = "";

        [XmlAttribute("iid")]
        public string Iid { get; set; } = "";

        [XmlAttribute("time")]
        public string Time { get; set; } = "";

        [XmlAttribute("data")]
        public string Data { get; set; } = "";

        [XmlAttribute("lang")]
        public string Lang { get; set; } = "";

        /// <summary>
        /// Holds the numeric text of a CommonConstants.Fdr value. Code compares it as a string with
        /// ((int)Fdr.Data).ToString() or ((int)Fdr.Folder).ToString() to tell memo nodes from
        /// folder nodes.
        /// </summary>
        [XmlAttribute("fdr")]
        public string Fdr { get; set; } = "";

        [XmlAttribute("id")]
        public string Id { get; set; } = "";

        [XmlAttribute("cmt")]
        public string Cmt { get; set; } = "";

        [XmlAttribute("nid")]
        public string Nid { get; set; } = "";

        [XmlAttribute("man")]
        public string Man { get; set; } = "";

        [XmlAttribute("html")]
        public string Html { get; set; } = "";

        [XmlAttribute("did")]
        public string Did { get; set; } = "";

        /// <summary>
        /// Sort key for GetItemOrdryByOff. The value -1 means the position is not set, and it sorts
        /// ahead of 0 and every positive value.
        /// </summary>
        [XmlAttribute("off")]
        public int Off { get; set; } = -1;

        [XmlAttribute("mark")]
        public string Mark { get; set; } = "";

        /// <summary>
        /// Has no initializer, so a deserialized item without the attribute, or an item built with
        /// new, gets the enum's zero value. The NewStruct overloads always set it.
        /// </summary>
        [XmlAttribute("color")]
        public CommonConstants.MemoColor Color { get; set; }

        [XmlAttribute("topicnaviid")]
        public string Topicnaviid { get; set; } = "";

        /// <summary>
        /// Child nodes, written as repeated &lt;item&gt; elements with no wrapper element. No
        /// NewStruct overload sets it, so it stays null until a caller assigns a list.
        /// </summary>
        [XmlElement("item")]
        public List<MemoManagementItem> Item { get; set; }

        /// <summary>
        /// 構造体の定義
        /// </summary>
        /// <param name="name"></param>
        /// <param name="langId"></param>
        /// <param name="cmt"></param>
        /// <param name="nid"></param>
        /// <param name="man"></param>
        /// <param name="html"></param>
        /// <param name="did"></param>
        /// <param name="off"></param>
        /// <param name="mark"></param>
        /// <param name="color"></param>
        /// <param name="topicnaviid"></param>
        /// <returns></returns>
        public MemoManagementItem NewStruct(string name, CommonConst.EnumLanguageId langId, string cmt, string nid, string man, string html, string did, int off, string mark, CommonConstants.MemoColor color, string topicnaviid)
        {
            // Builds a memo node (Fdr.Data) and returns a new object, leaving this instance
            // unchanged. Only this overload makes memo nodes; the other two make folder nodes.
            // Host, User, Iid and Time are always filled in here and are not taken from the
            // caller.
            MemoManagementItem rtnStruct;
            rtnStruct = new MemoManagementItem();

            // An empty name falls back to the comment with every Environment.NewLine sequence
            // removed, so a comment "ab", newline, "cd" gives the name "abcd". If both name and
            // cmt are empty, the name is kept as given.
            if (String.IsNullOrEmpty(name) && !string.IsNullOrEmpty(cmt))
            {
                name = cmt.Replace(Environment.NewLine, "");
            }
            if (!String.IsNullOrEmpty(name))
            {
                // A name longer than 32 characters is cut to its first 32 characters plus "...",
                // so a 40-character name becomes 35 characters. A name of exactly 32 characters is
                // kept as it is.
                name = (name.Length > 32) ? name.Substring(0, 32) + "..." : name;
            }

            rtnStruct.Name = name;
            rtnStruct.Host = Environment.MachineName;
            rtnStruct.User = Environment.UserName;
            // Iid is "ME-" followed by a hyphenated 36-character GUID, so each call yields a new
            // 39-character value.
            rtnStruct.Iid = "ME-" + Guid.NewGuid().ToString("D");
            rtnStruct.Time = IxleRioUtility.GetUnixTimeHexNow();
            rtnStruct.Data = "";
            rtnStruct.Lang = IxleRioUtility.ConvertLanguageCode(langId);
            rtnStruct.Fdr = ((int)CommonConstants.Fdr.Data).ToString();
            rtnStruct.Id = "";
            rtnStruct.Cmt = cmt;
            rtnStruct.Nid = nid;
            rtnStruct.Man = man;
            rtnStruct.Html = html;
            rtnStruct.Did = did;
            rtnStruct.Off = off;
            rtnStruct.Mark = mark;
            rtnStruct.Color = color;
            rtnStruct.Topicnaviid = topicnaviid;

            return rtnStruct;
        }

        /// <summary>
        /// Builds a folder node (Fdr.Folder) with the given name and the language from langId.
        /// Every memo-only field is empty, Off is -1 and Color is MemoColor.Null.
        /// </summary>
        public MemoManagementItem NewStruct(string name, CommonConst.EnumLanguageId langId)
        {
            MemoManagementItem rtnStruct;
            rtnStruct = new MemoManagementItem()
            {
                Name = name,
                Host = Environment.MachineName,
                User = Environment.UserName,
                Iid = "ME-" + Guid.NewGuid().ToString("D"),
                Time = IxleRioUtility.GetUnixTimeHexNow(),
                Data = "",
                Lang = IxleRioUtility.ConvertLanguageCode(langId),
                Fdr = ((int)CommonConstants.Fdr.Folder).ToString(),
                Id = "",
                Cmt = "",
                Nid = "",
                Man = "",
                Html = "",
                Did = "",
                Off = -1,
                Mark = "",
                Color = CommonConstants.MemoColor.Null,
                Topicnaviid = ""
            };

            return rtnStruct;
        }

        /// <summary>
        /// Builds the same folder node as the two-argument overload, but Name and Lang are empty.
        /// DataTransfer uses it and then fills in Name and Item.
        /// </summary>
        public MemoManagementItem NewStruct()
        {
            MemoManagementItem rtnStruct;
            rtnStruct = new MemoManagementItem()
            {
                Name = "",
                Host = Environment.MachineName,
                User = Environment.UserName,
                Iid = "ME-" + Guid.NewGuid().ToString("D"),
                Time = IxleRioUtility.GetUnixTimeHexNow(),
                Data = "",
                Lang = "",
                Fdr = ((int)CommonConstants.Fdr.Folder).ToString(),
                Id = "",
                Cmt = "",
                Nid = "",
                Man = "",
                Html = "",
                Did = "",
                Off = -1,
                Mark = "",
                Color = CommonConstants.MemoColor.Null,
                Topicnaviid = ""
            };

            return rtnStruct;
        }

        /// <summary>
        /// Returns a new list of the direct children sorted by ascending Off. OrderBy is stable, so
        /// children with equal Off keep their stored order. Item must not be null here.
        /// </summary>
        public List<MemoManagementItem> GetItemOrdryByOff()
        {
            return this.Item.OrderBy(i => i.Off).ToList();
        }

        /// <summary>
        /// メモデータが所属しているか
        /// </summary>
        /// <returns>ルートが有効で且つ、一つでもメモを作成しているか</returns>
        public bool HasMemoData()
        {
            // A memo node never counts as holding memo data, even though it is a memo itself.
            if (this.Fdr == ((int)CommonConstants.Fdr.Data).ToString())
            {
                return false;
            }
            else
            {
                if (this.Item == null || this.Item.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only direct children are checked, so a folder whose memos are all inside
                    // nested subfolders returns false.
                    foreach (var w in this.Item)
                    {
                        if (w.Fdr == ((int)CommonConstants.Fdr.Data).ToString())
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }
    }

    //メモアイテムSave値構造体
    public class MemoSaveItemValue
    {
        public string Title = "";
        public string Name = "";
        public string Host = "";
        public string User = "";
        public string Iid = "";
        public string Lang = "";
        public string Fdr = CommonConstants.Fdr.Null.GetHashCode().ToString();
        public string Id = "";
        public string Cmt = "";
        public string Nid = "";
        public string Man = "";
        public string Html = "";
        public string Did = "";
        /// <summary>
        /// Off and Color start at the same unset values, -1 and MemoColor.Null, that the folder
        /// NewStruct overloads use.
        /// </summary>
        public int Off = -1;
        public string Mark = "";
        public CommonConstants.MemoColor Color = CommonConstants.MemoColor.Null;
        public string Topicnaviid = "";
    }

    //メモ内容構造体クラス
    public class MemoStructEditor
    {
        /// <summary>
        /// Shared instance returned by GetInstance. The class keeps no other state, so its methods
        /// work only from their arguments, the settings and the file system.
        /// </summary>
        private static MemoStructEditor s_MemoStructEditor;

        /// <summary>
        /// このクラスのインスタンスを取得する
        /// </summary>
        /// <returns></returns>
        public static MemoStructEditor GetInstance()
        {
            // The instance is created on the first call and reused afterwards.
            if (s_MemoStructEditor == null)
            {
                s_MemoStructEditor = new MemoStructEditor();
            }

            return s_MemoStructEditor;
        }


        /// <summary>
        /// メモ登録管理内容読み込み
        /// </summary>
        /// <param name="folderPath">メモ登録管理情報xml保存フォルダパス</param>
        /// <returns></returns>
        public MemoManagementStruct LoadMemoManagementStruct(string folderPath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            MemoManagementStruct loadMemoManagementStruct = new MemoManagementStruct();
            try
            {
                // A non-empty folderPath takes precedence over dataAccessMode, and the management
                // file is then read directly from that folder.
                string filePath = GetFilePathForMemoManagement(dataAccessMode, folderPath);
                if (System.IO.File.Exists(filePath))
                {
                    loadMemoManagementStruct = (MemoManagementStruct)loadMemoManagementStruct.DeserializeFromFile(filePath);
                }
                else
                {
                    // A missing file is replaced by a new empty struct, which is written at once
                    // so that later loads find it.
                    loadMemoManagementStruct = (new MemoManagementStruct()).NewStruct();
                    //新規の場合登録する
                    loadMemoManagementStruct.SerializeToFile(filePath);
                }
            }
            catch
            {
                // Any failure in the try, such as a malformed management file, resets the folder.
                // An empty management file is written, then every *.memo file in the same folder
                // is deleted, which drops all memos the old file listed. An exception thrown by
                // these steps is not caught and reaches the caller.
                loadMemoManagementStruct = (new MemoManagementStruct()).NewStruct();
                //新規の場合登録する
                string filePath = GetFilePathForMemoManagement(dataAccessMode, folderPath);
                loadMemoManagementStruct.SerializeToFile(filePath);

                //全削除実行
                ALLDeleteMemoItemStructFile(dataAccessMode, folderPath);
            }
            return loadMemoManagementStruct;
        }

        /// <summary>
        /// メモ登録管理内容保存
        /// </summary>
        /// <returns></returns>
        public void SaveMemoManagementStruct(MemoManagementStruct saveMemoManagementStruct, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Always writes to the folder resolved from dataAccessMode, because this method takes
            // no folderPath. A struct loaded from an explicit folder is saved back there only if
            // that folder is the mode's folder.
            string filePath = System.IO.Path.Combine(GetFolderPath(dataAccessMode), CommonConstants.MemoManagementStructFileName);
            saveMemoManagementStruct.SerializeToFile(filePath);
        }

        /// <summary>
        /// メモ内容読み込み
        /// </summary>
        /// <param name="id">メモId</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns></returns>
        public MemoItemStruct LoadMemoItemStruct(string id, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            MemoItemStruct loadMemoItemStruct = new MemoItemStruct();

            // The memo is read from id + ".memo" in the mode's folder. The file is renamed to .xml
            // while DeserializeFromFile runs and renamed back afterwards; isMoved records which
            // name the file has at the moment.
            string filePath = System.IO.Path.Combine(GetFolderPath(dataAccessMode), id + ".memo");
            string stFilePath = System.IO.Path.ChangeExtension(filePath, "xml");
            bool isMoved = false;

            try
            {
                System.IO.File.Move(filePath, stFilePath);
                isMoved = true;
                loadMemoItemStruct = (MemoItemStruct)loadMemoItemStruct.DeserializeFromFile(stFilePath);
                System.IO.File.Move(stFilePath, filePath);
                isMoved = false;
                // FilePath is set to the .memo path, so a later SaveMemoItemStruct call overwrites
                // this same file instead of creating a new one.
                loadMemoItemStruct.FilePath = filePath;

            }
            catch
            {
                // Any failure returns null. A missing .memo file, or an .xml file that already has
                // the target name, makes the first Move throw while isMoved is still false. A
                // failed read after the rename first moves the file back to its .memo name.
                if (isMoved)
                {
                    System.IO.File.Move(stFilePath, filePath);
                }
                //消失している場合はこちらを実行する
                loadMemoItemStruct = null;
            }

            return loadMemoItemStruct;
        }

        /// <summary>
        /// メモ内容保存
        /// </summary>
        /// <param name="saveMemoItemStruct">保存情報</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns></returns>
        public string SaveMemoItemStruct(MemoItemStruct saveMemoItemStruct, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            bool IsUpdate = false;
            string fileName;

            //新規時
            if (string.IsNullOrEmpty(saveMemoItemStruct.Fid) || string.IsNullOrEmpty(saveMemoItemStruct.FilePath))
            {
                // A memo counts as new when Fid or FilePath is empty. It then gets a new Fid and a
                // file "{number}-{guid}.memo" in the mode's folder, where number comes from
                // GetDocumentNumberFromNaviId(Hedid.Value). For number 12 the file is
                // "12-<guid>.memo" and the returned id is "12-<guid>".
                saveMemoItemStruct.Fid = Commons.IxleRioUtility.CreateFid();

                string guid = Guid.NewGuid().ToString("D");

                var num = IxleRioUtility.GetDocumentNumberFromNaviId(saveMemoItemStruct.Hedid.Value);
                string mydocument = string.Format("{0}-{1}.memo", num, guid);

                fileName = System.IO.Path.Combine(GetFolderPath(dataAccessMode), mydocument);
            }
            else
            {
                // An existing memo is rewritten in place at its FilePath, whatever folder that is,
                // and dataAccessMode is ignored.
                IsUpdate = true;
                fileName = saveMemoItemStruct.FilePath;
            }

            //メモ保存
            saveMemoItemStruct.SerializeToFile(fileName);

            // ファイルの拡張子を除いたファイル名部分を取得する
            string id = System.IO.Path.GetFileNameWithoutExtension(fileName);

            //更新ファイル作成
            CreateMemoTask.CreateEdtMemoTask(fileName, IsUpdate);

            // The id is the file name without ".memo". This is the same form that
            // LoadMemoItemStruct, GetFilePathForMemo and DeleteMemoItemStructFile turn back into a
            // path.
            return id;
        }



        /// <summary>
        /// データ転送
        /// </summary>
        /// <param name="ToDataAccessMode"></param>
        /// <param name="FromDataAccessMode"></param>
        /// <returns></returns>
        public bool DataTransfer(CommonConstants.DataAccessMode ToDataAccessMode, CommonConstants.DataAccessMode FromDataAccessMode)
        {
            //データ転送の成否
            bool rtn = true;

            //対象データ
            string logValue;
            // Entries are read from the ToDataAccessMode folder (folderPath) and written into the
            // FromDataAccessMode folder (SaveFolderPath). The backup, the rollback and every log
            // message refer to SaveFolderPath.
            string folderPath = GetFolderPath(ToDataAccessMode);
            // Passing folderPath makes the load read that folder directly. If its management file
            // cannot be read, the load recreates the file empty and deletes folderPath's .memo
            // files; the Item check then skips the transfer. A list with no entries copies nothing
            // and returns true.
            string SaveFolderPath = GetFolderPath(FromDataAccessMode);

            // メモ管理情報の取得
            MemoManagementStruct memoItemList = LoadMemoManagementStruct(folderPath, CommonConstants.DataAccessMode.AutoPath);

            //転送データが存在するかチェックする
            if (memoItemList != null && memoItemList.Item != null && memoItemList.Item.Count != 0)
            {

                //ロールバック用のフォルダ作成
                logValue = string.Format("転送先のメモデータのバックアップ({0})を作成する。", SaveFolderPath);

                Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                // The backup of SaveFolderPath is taken before anything is written into that
                // folder, and each later failure path restores from it and then deletes it. The
                // converted list is saved next into the ToDataAccessMode folder, which this backup
                // does not include.
                OperateFolder.CreateDataBackup(SaveFolderPath);

                //ファイルパス変換
                memoItemList.ImportItemConvert(folderPath, SaveFolderPath);

                // メモ管理情報の登録
                SaveMemoManagementStruct(memoItemList, ToDataAccessMode);

                //旧データを除く
                List<string> filePaths = System.IO.Directory.GetFiles(folderPath,
                    "*.memo", System.IO.SearchOption.TopDirectoryOnly).ToList();

                try
                {
                    // Copies each top-level .memo file from folderPath into SaveFolderPath under
                    // the same file name. The first exception stops the loop, rolls back
                    // SaveFolderPath, deletes the backup and returns false.
                    foreach (var item in filePaths)
                    {

                        string fileName = System.IO.Path.GetFileName(item);
                        string SaveFilePath = System.IO.Path.Combine(SaveFolderPath, fileName);


                        // メモ情報の登録

                        logValue = string.Format("メモデータを転送先({0})にコピーする。", SaveFilePath);

                        Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                        OperateFolder.CopyFile(item, SaveFilePath, true, true, true);

                    }
                }
                catch
                {
                    //ロールバック
                    logValue = string.Format("転送先のメモデータのバックアップ({0})を使用してロールバックを実行する。", SaveFolderPath);

                    Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                    OperateFolder.DataRollback(SaveFolderPath);
                    logValue = string.Format("転送先のメモデータのバックアップ({0})を削除する。", SaveFolderPath);

                    Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                    OperateFolder.DeleteDataBackup(SaveFolderPath);

                    //戻り値
                    rtn = false;

                    return rtn;
                }


                // The transferred entries are added to the destination management file as children
                // of one new folder node, not merged at the top level. The node is named with the
                // current local time in "yyyy-MM-dd HH:mm:ss" form.
                try
                {
                    //ファイルパス情報書き換え
                    MemoManagementItem AddMemoManagementItem = new MemoManagementItem().NewStruct();
                    AddMemoManagementItem.Name = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    AddMemoManagementItem.Fdr = ((int)CommonConstants.Fdr.Folder).ToString();
                    AddMemoManagementItem.Item = memoItemList.Item;

                    //移動先のメタ情報の取得
                    string saveFilePath = GetFilePathForMemoManagement(FromDataAccessMode, SaveFolderPath);
                    // saveFilePath is SaveFolderPath plus the management file name, and
                    // SaveFolderPath equals GetFolderPath(FromDataAccessMode). The save below
                    // therefore rewrites the same file read here. If that file does not exist yet,
                    // a new struct is used.
                    MemoManagementStruct LocaldataMemoItemList = System.IO.File.Exists(saveFilePath) ? (MemoManagementStruct)new MemoManagementStruct().DeserializeFromFile(saveFilePath) : (new MemoManagementStruct()).NewStruct();

                    //データ登録
                    LocaldataMemoItemList.AddItem(AddMemoManagementItem, "", null, "DataTransfer");

                    SaveMemoManagementStruct(LocaldataMemoItemList, FromDataAccessMode);
                }
                catch
                {
                    //ロールバック
                    logValue = string.Format("転送先のメモデータのバックアップ({0})を使用してロールバックを実行する。", SaveFolderPath);

                    // Same rollback as in the copy step: SaveFolderPath is restored, the backup is
                    // deleted and false is returned.
                    Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                    OperateFolder.DataRollback(SaveFolderPath);
                    logValue = string.Format("転送先のメモデータのバックアップ({0})を削除する。", SaveFolderPath);

                    Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                    OperateFolder.DeleteDataBackup(SaveFolderPath);

                    //戻り値
                    rtn = false;

                    return rtn;
                }

                //共有の更新管理ファイルの作成
                if (FromDataAccessMode == CommonConstants.DataAccessMode.SharePath)
                {
                    // Only a transfer into the SharePath folder creates the update management
                    // file, and only after the management file has been saved.
                    logValue = string.Format("メモの更新管理ファイルを作成する。", SaveFolderPath);

                    Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                    Commons.InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Memo);
                }

                logValue = string.Format("転送先のメモデータのバックアップ({0})を削除する。", SaveFolderPath);

                Commons.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", logValue, "", null);

                // On success the backup is deleted last, after every write into SaveFolderPath has
                // finished.
                OperateFolder.DeleteDataBackup(SaveFolderPath);
            }

            // True both after a full transfer and when there was nothing to transfer.
            return rtn;
        }



        /// <summary>
        /// 登録件数取得
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public int GetRegistrationNumber(string folderPath = "", CommonConstants.RegistrationNumberType registrationNumberType = CommonConstants.RegistrationNumberType.ALL)
        {
            // With no folderPath, the folder comes from the settings: SharePath when sharing is on
            // and IsShareSearchTargetSaveList is true, otherwise LocalPath. This rule uses a
            // different flag and mode from GetFolderPath's AutoPath rule, which uses IsShareNote
            // and ShareLocalPath.
            if (string.IsNullOrEmpty(folderPath))
            {
                var setting = Commons.InstanceCommonModule.ViewerSettingEditor.LoadSetting();
                CommonConstants.DataAccessMode dataAccessMode;
                if (setting.ShareSetting.IsShare && setting.ShareSetting.ShareData.IsShareSearchTargetSaveList == true)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.SharePath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
                folderPath = GetFolderPath(dataAccessMode);
            }

            // Before the count is taken, the load may create an empty management file, or reset
            // the folder if the file cannot be read.
            return LoadMemoManagementStruct(folderPath, CommonConstants.DataAccessMode.AutoPath).GetItemCount(registrationNumberType);
        }

        /// <summary>
        /// メモファイル登録削除
        /// </summary>
        /// <param name="item">削除対象</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        public void DeleteMemoItemStructFile(List<MemoManagementItem> item, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Walks the tree depth first. For each Data node, id + ".memo" in the mode's folder is
            // deleted if it exists. Every node with children is searched further whatever its Fdr,
            // so memos in nested folders are also removed. The list must not be null.
            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Fdr == ((int)CommonConstants.Fdr.Data).ToString())
                {
                    string filePath = System.IO.Path.Combine(GetFolderPath(dataAccessMode), item[i].Id + ".memo");

                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                }

                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    DeleteMemoItemStructFile(item[i].Item, dataAccessMode);
                }
            }
        }

        /// <summary>
        /// フォルダ内全削除(通常データ用)
        /// </summary>
        /// <param name="dataAccessMode"></param>
        /// <param name="folderPath">メモ保存フォルダパス(省略時はdataAccessModeのフォルダ)</param>
        public void ALLDeleteMemoItemStructFile(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            // A given folderPath takes precedence over dataAccessMode.
            if (string.IsNullOrEmpty(folderPath))
            {
                folderPath = GetFolderPath(dataAccessMode);
            }

            // フォルダ取得
            if (!System.IO.Directory.Exists(folderPath))
            {
                // A missing folder is created and left empty, since it has nothing to delete.
                System.IO.Directory.CreateDirectory(folderPath);
                return;
            }
            else
            {
                // Only *.memo files directly in the folder are deleted; subfolders and the files
                // in them stay.
                foreach (string file in System.IO.Directory.GetFiles(folderPath, "*.memo", System.IO.SearchOption.TopDirectoryOnly))
                {
                    OperateFolder.DeleteFile(file, true);
                }
            }
        }

        public string GetFolderPath(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // AutoPath becomes ShareLocalPath when sharing is on and IsShareNote is true, and
            // LocalPath otherwise. Any other mode is used as passed. The settings are loaded again
            // on every AutoPath call.
            if (dataAccessMode == CommonConstants.DataAccessMode.AutoPath)
            {
                var setting = Commons.InstanceCommonModule.ViewerSettingEditor.LoadSetting();
                if (setting.ShareSetting.IsShare && setting.ShareSetting.ShareData.IsShareNote == true)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.ShareLocalPath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
            }
            string folderPath = System.IO.Path.Combine(IxleRioUtility.SelectUserFolderPath(dataAccessMode), CommonConstants.MemoFolderName);

            return folderPath;
        }

        public string GetFolderPath(string rootPath)
        {
            // Appends the memo folder name to a root path the caller gives, without reading the
            // settings.
            string folderPath = System.IO.Path.Combine(rootPath, CommonConstants.MemoFolderName);

            return folderPath;
        }





        /// <summary>
        /// ファイル保存先フォルダパス取得
        /// </summary>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <param name="folderPath">フォルダパス</param>
        /// <returns>ファイルパス</returns>
        public string GetFilePathForMemoManagement(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            string filePath = "";
            // A non-empty folderPath is used as the memo folder itself; otherwise the folder is
            // resolved from the mode.
            if (string.IsNullOrEmpty(folderPath))
            {
                filePath = System.IO.Path.Combine(GetFolderPath(dataAccessMode), CommonConstants.MemoManagementStructFileName);
            }
            else
            {
                filePath = System.IO.Path.Combine(folderPath, CommonConstants.MemoManagementStructFileName);
            }
            return filePath;
        }

        /// <summary>
        /// ファイル保存先フォルダパス取得
        /// </summary>
        /// <param name="id">メモ管理情報ID</param>
        /// <returns>ファイルパス</returns>
        public string GetFilePathForMemo(string id, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            string filePath = "";
            // Builds the same id + ".memo" name that the id returned by SaveMemoItemStruct maps
            // back to.
            string fileName = id + ".memo";

            if (string.IsNullOrEmpty(folderPath))
            {
                filePath = System.IO.Path.Combine(GetFolderPath(dataAccessMode), fileName);
            }
            else
            {
                filePath = System.IO.Path.Combine(folderPath, fileName);
            }

            return filePath;
        }
    }
}
