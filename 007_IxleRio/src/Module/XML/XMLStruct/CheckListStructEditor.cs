/*
 * Manages the saved search-condition lists on disk. A management XML holds the display tree, and
 * each list is stored in its own CLP-*.xml file, all in a folder chosen by data access mode.
 * Nearly every method goes through GetFolderPath, which for AutoPath reads the viewer settings on
 * each call and picks the shared-local or the local user folder. A single lazily created instance
 * is kept in a static field and handed out by GetInstance. DataTransfer chains the other parts,
 * and the FromDataAccessMode folder is both backed up and restored by the transfer's rollback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.DataShare;
using IxleRio.Module.DataSync;
using IxleRio.Module.FilesAndDirectories;


namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 検索条件保存リスト処理向けクラス
    /// </summary>
    public class CheckListStructEditor
    {
        /// <summary>
        /// <see cref="CheckListStructEditor"/>の唯一のインスタンスを格納する
        /// </summary>
        private static CheckListStructEditor s_CheckListStructEditor;

        /// <summary>
        /// インスタンス生成を制御する（外部から直接呼ばれない）
        /// </summary>
        private CheckListStructEditor() { }

        /// <summary>
        /// <see cref="CheckListStructEditor"/>のインスタンスを返却する
        /// </summary>
        /// <returns>インスタンス参照</returns>
        public static CheckListStructEditor GetInstance()
        {
            //インスタンスが存在していない場合は、生成する
            if (s_CheckListStructEditor == null)
            {
                // The constructor is private, so this is the only place an instance is made.
                s_CheckListStructEditor = new CheckListStructEditor();
            }

            //インスタンスを返却する
            return s_CheckListStructEditor;
        }

        #region 検索条件保存リスト管理データ　CRUD操作
        /// <summary>
        /// 検索条件保存リスト管理データをXMLを逆シリアル化したデータにして返却する<br/>
        /// またxmlファイルが存在しない場合は保存リストの管理ファイルを初期化（新規作成)する<br/>
        /// 検索条件保存リストの保存先管理フォルダから検索条件保存リストファイルと検索条件保存リスト管理データの情報<br/>
        /// (表示名、ファイル名、表示位置の階層情報)を元にして、XML構造情報を作成する
        /// </summary>
        /// <param name="folderPath">フォルダのパス(存在しない場合は"")</param>
        /// <returns>検索条件保存リスト管理データの内容</returns>
        public CheckListManagementStruct LoadCheckListManagementStruct(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            //対象ファイルを読み込んでxml構造化したものを返す
            CheckListManagementStruct checkListManagementStruct = new CheckListManagementStruct();

            // A missing file or a read that throws both end in an empty structure. It is written
            // back only when folderPath is empty, because SaveCheckListManagementStruct always
            // writes to the folder of dataAccessMode and would never reach an explicit folderPath.
            try
            {
                string filePath = "";

                if (string.IsNullOrEmpty(folderPath))
                {
                    filePath = Path.Combine(this.GetFolderPath(dataAccessMode), CommonConstants.CheckListManagementStructFileName);
                }
                else
                {
                    filePath = Path.Combine(folderPath, CommonConstants.CheckListManagementStructFileName);
                }

                if (File.Exists(filePath))
                {
                    // The empty instance only serves to call DeserializeFromFile, and the result
                    // replaces it.
                    checkListManagementStruct = (CheckListManagementStruct)checkListManagementStruct.DeserializeFromFile(filePath);
                }
                else if (string.IsNullOrEmpty(folderPath))
                {
                    // Saving also gives the new file a fresh fid.
                    this.SaveCheckListManagementStruct(checkListManagementStruct, dataAccessMode);
                }
            }
            catch
            {
                if (string.IsNullOrEmpty(folderPath))
                {
                    // With no explicit folder, an unreadable management file in the mode's folder
                    // is overwritten by an empty structure.
                    this.SaveCheckListManagementStruct(checkListManagementStruct, dataAccessMode);
                }
            }

            return checkListManagementStruct;
        }

        /// <summary>
        /// 検索条件保存リスト管理データをXMLシリアルで編集して保存する<br/>
        /// 検索条件保存リスト管理データの移動処理に関しては、新しい「表示位置の階層情報」を送る必要がある<br/>
        /// 検索条件保存リスト管理データの編集処理の場合、位置情報などは変えないので、検索条件保存リストファイルと検索条件保存リスト管理データの情報<br/>
        /// (表示名、ファイル名等)を送るのが大半となる
        /// </summary>
        /// <param name="saveCheckListManagementStruct">検索条件保存リスト管理ファイルの内容</param>
        /// <param name="dataAccessMode">データのアクセス種別</param>
        public void SaveCheckListManagementStruct(CheckListManagementStruct saveCheckListManagementStruct, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            //対象ファイル名を生成する
            string path = Path.Combine(this.GetFolderPath(dataAccessMode), CommonConstants.CheckListManagementStructFileName);

            //管理ファイルのfidを生成し、格納する
            saveCheckListManagementStruct.Fid = IxleRioUtility.CreateFid();

            //xml生成し、保存する
            saveCheckListManagementStruct.SerializeToFile(path);
        }
        #endregion

        #region 検索条件保存リストデータ　CRUD操作
        /// <summary>
        /// 検索条件保存リストデータをXMLを逆シリアル化したデータにして返却する<br/>
        /// またxmlファイルが存在しない場合は検索条件保存リストファイルを初期化（新規作成)する
        /// </summary>
        /// <param name="file">対象xmlファイル名</param>
        /// <returns>検索条件保存リストデータの内容</returns>
        public CheckListStruct LoadCheckListStruct(string file, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            //対象ファイルを読み込んでxml構造化したものを返す
            CheckListStruct checkListStruct = new CheckListStruct();

            // file is a name relative to the mode's folder, in the form that SaveCheckListStruct
            // returns.
            string path = Path.Combine(this.GetFolderPath(dataAccessMode), file);

            try
            {
                // When the file does not exist, the empty structure comes back with FilePath
                // unset, so a later save creates a new CLP file rather than using this name.
                if (File.Exists(path))
                {
                    checkListStruct = (CheckListStruct)checkListStruct.DeserializeFromFile(path);
                    // FilePath is set here so that SaveCheckListStruct writes back to the same
                    // file.
                    checkListStruct.FilePath = path;

                    //旧バージョンのデータの場合はuserとしていたものをtypeに変える
                    if (checkListStruct.User.Count != 0)
                    {
                        // A non-empty User list triggers UserConvertFromType and an immediate
                        // save, so the converted form is written to disk during the load itself.
                        checkListStruct.UserConvertFromType();
                        this.SaveCheckListStruct(checkListStruct, dataAccessMode);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the caller still gets an object whose FilePath points at the
                // unreadable file; the error is only logged.
                checkListStruct.FilePath = path;

                string log = string.Format("検索条件保存リストデータ({0})の読み込みに失敗した。{1}", path, ex.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
            }

            return checkListStruct;
        }

        /// <summary>
        /// 検索条件保存リストデータをXMLシリアルで編集して保存する<br/>
        /// 検索条件保存リストデータの移動処理に関しては、
        /// 新しい「表示位置の階層情報」を送る必要がある<br/>
        /// 検索条件保存リストデータの編集処理の場合、位置情報などは変えないので、検索条件保存リストファイルと検索条件保存リスト管理データの情報(表示名、ファイル名等)を送るのが大半となる
        /// </summary>
        /// <param name="saveCheckListStruct">保存するクエリデータ情報</param>
        /// <returns>クエリファイル名(ファイル名だけ)</returns>
        public string SaveCheckListStruct(CheckListStruct saveCheckListStruct, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            //対象ファイル名を生成する
            string path;

            // A structure with no fid or no path is treated as new. It gets a fresh fid and a file
            // named CLP- plus a new GUID plus .xml in the mode's folder. FilePath is not updated
            // here, so saving the same object again with FilePath still empty takes this branch
            // again and writes another file.
            if (string.IsNullOrEmpty(saveCheckListStruct.Fid) || string.IsNullOrEmpty(saveCheckListStruct.FilePath))
            {
                //クエリファイルのfidを生成し、格納する
                saveCheckListStruct.Fid = IxleRioUtility.CreateFid();

                string baseFileName = Guid.NewGuid().ToString("D");
                string fileName = string.Format("CLP-{0}.xml", baseFileName);

                path = Path.Combine(this.GetFolderPath(dataAccessMode), fileName);
            }
            else
            {
                path = saveCheckListStruct.FilePath;
            }

            //xml生成し、保存する
            saveCheckListStruct.SerializeToFile(path);

            // Only the file name is returned, which is the form LoadCheckListStruct takes as its
            // file argument.
            return System.IO.Path.GetFileName(path);
        }
        #endregion
        /// <summary>
        /// 検索条件保存リストデータを転送する
        /// </summary>
        /// <param name="ToDataAccessMode">転送先</param>
        /// <param name="FromDataAccessMode">転送元</param>
        /// <returns></returns>
        public bool DataTransfer(CommonConstants.DataAccessMode ToDataAccessMode, CommonConstants.DataAccessMode FromDataAccessMode)
        {
            bool result = true;

            string log;

            // The management data is read from the ToDataAccessMode folder, and the list files are
            // copied from there into the FromDataAccessMode folder.
            string toFolderPath = this.GetFolderPath(ToDataAccessMode);
            string fromFolderPath = this.GetFolderPath(FromDataAccessMode);
            // Passing toFolderPath as folderPath means nothing is written if that management file
            // is missing or unreadable. An empty result then skips the whole transfer, and the
            // method returns true.
            CheckListManagementStruct checkListManagementStruct = this.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.AutoPath, toFolderPath);

            if (checkListManagementStruct != null && checkListManagementStruct.Item != null && checkListManagementStruct.Item.Count != 0)
            {
                //ログ出力
                log = string.Format("転送先の検索条件保存リストデータのバックアップ({0})を作成する。", fromFolderPath);
                // The backup is taken before anything changes, so both catch blocks below can
                // restore the folder. After it, the management data is converted and saved back
                // into the ToDataAccessMode folder with a new fid.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);

                //バックアップ
                OperateFolder.CreateDataBackup(fromFolderPath);

                //逆変換した情報を作成する
                checkListManagementStruct.ImportItemConvert(toFolderPath);

                //転送先ファイルの作成
                this.SaveCheckListManagementStruct(checkListManagementStruct, ToDataAccessMode);

                //ファイルコピー
                List<string> xmlfile = Directory.GetFiles(
                    toFolderPath,
                    "*.xml",
                    SearchOption.TopDirectoryOnly).ToList<string>();

                // Every top-level .xml file except the management file is copied with overwrite,
                // so a list file of the same name in the receiving folder is replaced. Any
                // exception stops the loop, restores the backup, removes it and returns false.
                try
                {
                    foreach (string file in xmlfile)
                    {
                        if (Path.GetFileName(file) != CommonConstants.CheckListManagementStructFileName)
                        {
                            string fileName = Path.GetFileName(file);
                            // Only the file name is kept; the folder changes to fromFolderPath.
                            string to_file = Path.Combine(fromFolderPath, fileName);

                            log = string.Format("検索条件保存リストデータ({0})を転送先({1})にコピーする。", file, to_file);
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);

                            OperateFolder.CopyFile(file, to_file, true);
                        }
                    }
                }
                catch
                {
                    //バックアップを使用してロールバック
                    log = string.Format("転送先の検索条件保存リストデータのバックアップ({0})を使用してロールバックを実行する。", fromFolderPath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                    OperateFolder.DataRollback(fromFolderPath);

                    //バックアップフォルダ削除
                    log = string.Format("転送先の検索条件保存リストデータのバックアップ({0})を削除する。", fromFolderPath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                    OperateFolder.DeleteDataBackup(fromFolderPath);

                    result = false;
                    return result;
                }

                //管理ファイルの更新
                try
                {
                    // The whole transferred tree becomes the child list of one new node whose name
                    // and time are the current local time, so each transfer adds one entry instead
                    // of merging with the existing items.
                    ChecklistManagementItem managementItem = new ChecklistManagementItem().NewStruct();
                    managementItem.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    managementItem.Name = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    managementItem.Fdr = 1;
                    managementItem.Item = checkListManagementStruct.Item;

                    string fromFilePath = Path.Combine(fromFolderPath, CommonConstants.CheckListManagementStructFileName);
                    // The receiving folder's management file is read directly, without
                    // LoadCheckListManagementStruct, so a missing file gives an empty structure
                    // and nothing is written before the save below. A read error falls into the
                    // catch and rolls back.
                    CheckListManagementStruct item = File.Exists(fromFilePath) ? (CheckListManagementStruct)new CheckListManagementStruct().DeserializeFromFile(fromFilePath) : new CheckListManagementStruct();
                    item.AddItem(managementItem,"", null, "DataTransfer");
                    // Saving assigns a new fid to the combined management file.
                    this.SaveCheckListManagementStruct(item, FromDataAccessMode);
                }
                catch
                {
                    //バックアップを使用してロールバック
                    log = string.Format("転送先の検索条件保存リストデータのバックアップ({0})を使用してロールバックを実行する。", fromFolderPath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                    OperateFolder.DataRollback(fromFolderPath);

                    //バックアップフォルダ削除
                    log = string.Format("転送先の検索条件保存リストデータのバックアップ({0})を削除する。", fromFolderPath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                    OperateFolder.DeleteDataBackup(fromFolderPath);

                    result = false;
                    return result;
                }

                // Only a transfer into the shared path produces an update management file of type
                // Chklist.
                if (FromDataAccessMode == CommonConstants.DataAccessMode.SharePath)
                {
                    //更新管理ファイル作成
                    log = string.Format("検索条件保存リストの更新管理ファイルを作成する。");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                    InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Chklist);
                }

                //バックアップ消去
                log = string.Format("転送先の検索条件保存リストデータのバックアップ({0})を削除する。", fromFolderPath);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", log);
                // Every exit after the backup removes it: both failure paths and this success
                // path.
                OperateFolder.DeleteDataBackup(fromFolderPath);
            }

            return result;
        }

        /// <summary>
        /// 検索条件保存リストデータの登録数を取得する。
        /// </summary>
        /// <returns>登録数</returns>
        public int GetRegistrationNumber(string folderPath = "")
        {
            int registrationNumber = 0;

            // With no folder given, the mode comes from the viewer settings: SharePath when
            // sharing and search target list sharing are both on, otherwise LocalPath. For the
            // shared case this differs from AutoPath in GetFolderPath, which picks ShareLocalPath.
            if(String.IsNullOrEmpty(folderPath))
            {
                ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting();

                CommonConstants.DataAccessMode dataAccessMode;
                if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.SharePath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }

                folderPath = this.GetFolderPath(dataAccessMode);
            }

            try
            {
                int fileCount = (int)Directory.EnumerateFiles(
                    folderPath,
                    "*.xml",
                    SearchOption.TopDirectoryOnly).LongCount<string>();

                // The count is one less than the number of .xml files in the folder, passed to
                // Clamp with 0 and fileCount as bounds. Example: five .xml files give 4.
                registrationNumber = IxleRioUtility.Clamp(fileCount - 1, 0, fileCount);
            }
            catch
            {
                //例外(フォルダが削除されているとか)ならば0を返す。
                registrationNumber = 0;
            }

            return registrationNumber;
        }

        /// <summary>
        /// 指定した検索条件保存リスト管理データの構造体に存在するファイル名に一致するxmlファイルを削除する
        /// </summary>
        /// <param name="item">検索条件保存リスト管理データのItem</param>
        public void DeleteChecklistManagementItemFile(List<ChecklistManagementItem> item, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Walks the tree depth-first. It deletes the file of every data node whose file exists
            // in the mode's folder and descends into the children of every node, folders and data
            // alike. Missing files are skipped, and an exception from File.Delete is not caught
            // here, so it ends the walk and reaches the caller.
            for (int i = 0; i < item.Count; i++)
            {
                if(item[i].Fdr == (int)CommonConstants.Fdr.Data)
                {
                    string filePath = Path.Combine(this.GetFolderPath(dataAccessMode), item[i].File);

                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                //次のItem配下を再起検索する
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    this.DeleteChecklistManagementItemFile(item[i].Item, dataAccessMode);
                }
            }
        }

        /// <summary>
        /// 検索条件保存リストのフォルダパスを取得する
        /// </summary>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns>検索条件保存リストのフォルダパス</returns>
        public string GetFolderPath(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // AutoPath is resolved from the viewer settings on each call. The other modes go
            // straight to SelectUserFolderPath.
            if (dataAccessMode == CommonConstants.DataAccessMode.AutoPath)
            {
                //設定情報を取得
                ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting();

                //検索条件保存リストが共有か否か
                if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    //ローカルへのアクセスモードに設定
                    dataAccessMode = CommonConstants.DataAccessMode.ShareLocalPath;
                }
                else
                {
                    //ローカルへのアクセスモードに設定
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
            }

            string rootPath = IxleRioUtility.SelectUserFolderPath(dataAccessMode);

            return this.GetFolderPath(rootPath);
        }

        /// <summary>
        /// 検索条件保存リストのフォルダパスを取得する
        /// </summary>
        /// <param name="rootPath">格納先のフォルダパス</param>
        /// <returns>検索条件保存リストのフォルダパス</returns>
        public string GetFolderPath(string rootPath)
        {
            // Both overloads end here, so the list folder is always the ChklistFolderName
            // subfolder of the chosen root.
            return Path.Combine(rootPath, CommonConstants.ChklistFolderName);
        }

        /// <summary>
        /// 検索条件保存リストのファイルパスを取得する
        /// </summary>
        /// <returns>検索条件保存リストのファイルパス</returns>
        public string GetFilePathForCheckListManagement(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            string filePath = "";

            // An explicit folderPath overrides the mode, the same choice that
            // LoadCheckListManagementStruct makes.
            if (string.IsNullOrEmpty(folderPath))
            {
                filePath = Path.Combine(this.GetFolderPath(dataAccessMode), CommonConstants.CheckListManagementStructFileName);
            }
            else
            {
                filePath = Path.Combine(folderPath, CommonConstants.CheckListManagementStructFileName);
            }

            return filePath;
        }

        /// <summary>
        /// 検索条件保存リストのファイルパスを取得する
        /// </summary>
        /// <param name="file">ファイル相対パス名</param>
        /// <returns>検索条件保存リストのファイルパス</returns>
        public string GetFilePathForCheckList(string file, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, string folderPath = "")
        {
            string filePath = "";

            // The same choice applies to a single list file: file is combined with folderPath when
            // one is given, otherwise with the mode's folder.
            if (string.IsNullOrEmpty(folderPath))
            {
                filePath = Path.Combine(this.GetFolderPath(dataAccessMode), file);
            }
            else
            {
                filePath = Path.Combine(folderPath, file);
            }

            return filePath;
        }
    }
}
