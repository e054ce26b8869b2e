/*
 * Builds folder and file paths for the viewer's data from CommonConstants.LocalDataFolderPath, the
 * viewer settings and registry values, and creates folders only when a caller asks. A
 * DataAccessMode picks the local data, the shared folder, the local sync copy of shared data, or a
 * root the caller gives; ResolveAutoPath turns AutoPath into SharePath or LocalPath before each
 * mode switch. Document paths are layered: a root data folder, the document database folder under
 * it, one contents folder per data type, then an upper-cased document-number folder. History, news
 * and pickup files always stay in the local users folder, whatever the mode. Settings are reloaded
 * on every call, so a changed setting applies to the next path requested.
 */
using System;
using System.IO;
using System.Linq;
using IxleRio.Module.Registry;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.Common
{
    /// <summary>
    /// 共通ユーティリティ（フォルダ・ファイルのパス）
    /// </summary>
    /// <remarks>
    /// パスは呼び出しの都度 CommonConstants.LocalDataFolderPath とビューワ設定から組み立てる。
    /// </remarks>
    public static partial class IxleRioUtility
    {
        /// <summary>
        /// 共有排他の順番待ちファイルのフォルダ名（共有データ作成時に exctrl 配下に作られる connect フォルダ）
        /// </summary>
        public static string OrderFolderName => CommonConstants.ConnectFolderName;

        #region ユーザーフォルダ
        /// <summary>
        /// ローカルのユーザーフォルダ（users\common、言語コード指定時は users\言語コード）
        /// </summary>
        public static string GetLocalUserFolderPath(string langCode = "")
        {
            // With langCode null or empty the last segment is CommonFolderName, so the default
            // call gives LocalDataFolderPath\UsersFolderName\CommonFolderName; a code such as "ja"
            // replaces that segment instead of nesting under it.
            return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.UsersFolderName,
                string.IsNullOrEmpty(langCode) ? CommonConstants.CommonFolderName : langCode);
        }

        /// <summary>
        /// ユーザーフォルダ（共有またはローカル）
        /// </summary>
        public static string GetUserFolderPath(bool isShare)
        {
            // The flag is mapped to an explicit mode, so AutoPath is never reached here and the
            // share settings are not read.
            return SelectUserFolderPath(isShare ? CommonConstants.DataAccessMode.SharePath : CommonConstants.DataAccessMode.LocalPath);
        }

        /// <summary>
        /// アクセスモードに応じたユーザーフォルダ
        /// </summary>
        public static string SelectUserFolderPath(CommonConstants.DataAccessMode dataAccessMode)
        {
            // AutoPath is resolved with isDocumentData false, so the share switch alone makes user
            // data shared even when document sharing is off; SelectRootPath has no case and falls
            // to the local users folder.
            switch (ResolveAutoPath(dataAccessMode, false))
            {
                case CommonConstants.DataAccessMode.SharePath:
                    // The shared user folder is always the common one; no language segment is
                    // applied on the share side.
                    return Path.Combine(SelectRootDataFolderPath(CommonConstants.DataAccessMode.SharePath), CommonConstants.UsersFolderName, CommonConstants.CommonFolderName);
                case CommonConstants.DataAccessMode.ShareLocalPath:
                    // In sync mode user data lives directly in the syncdata folder, the same
                    // folder SelectDatabaseFolderPath returns for documents in that mode.
                    return GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType.RootFolder, false);
                default:
                    return GetLocalUserFolderPath();
            }
        }
        #endregion

        #region データフォルダ
        /// <summary>
        /// ローカルのデータベース保存場所（e-Manual DataShare、ビューワ設定）。共有フォルダと同じく直下に e-Manual Database を持つ
        /// </summary>
        public static string GetEManualDataSharePath()
        {
            // The setting is reloaded on each call, so a changed local database location takes
            // effect at once.
            string localDataBasePath = InstanceCommonModule.ViewerSettingEditor.LoadSetting().DatabaseSetting.LocalDataBasePath;
            // An empty configured path falls back to CreateDataBaseFolderPath with no drive, which
            // is the data-share folder under LocalDataFolderPath.
            return string.IsNullOrEmpty(localDataBasePath) ? CreateDataBaseFolderPath("") : localDataBasePath;
        }

        /// <summary>
        /// ドライブを指定して文書データベースの保存先フォルダのパスを作成する
        /// </summary>
        public static string CreateDataBaseFolderPath(string driveName)
        {
            // Path.GetPathRoot returns a root such as "C:\", so "c:\" matches case-insensitively
            // and stays under LocalDataFolderPath, while "C:" without the separator does not match
            // and takes the drive-based layout.
            if (string.IsNullOrEmpty(driveName) || string.Equals(Path.GetPathRoot(CommonConstants.LocalDataFolderPath), driveName, StringComparison.OrdinalIgnoreCase))
            {
                return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.EManualDataShareFolderName);
            }
            // For another drive, for example "D:\", the result is D:\ followed by
            // ElviviaFolderName, EManualViewerFolderName and EManualDataShareFolderName.
            return Path.Combine(driveName, CommonConstants.ElviviaFolderName, CommonConstants.EManualViewerFolderName, CommonConstants.EManualDataShareFolderName);
        }

        /// <summary>
        /// アクセスモードに応じたデータのルートフォルダ（e-Manual Database）
        /// </summary>
        public static string SelectRootDataFolderPath(CommonConstants.DataAccessMode dataAccessMode)
        {
            // Resolved as document data, so AutoPath becomes SharePath only when sharing and
            // document sharing are both on.
            switch (ResolveAutoPath(dataAccessMode, true))
            {
                case CommonConstants.DataAccessMode.SharePath:
                    // A null share path becomes "", which leaves just RootDatabaseFolderName as a
                    // relative path.
                    return Path.Combine(InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.SharePath.sharePath ?? "", CommonConstants.RootDatabaseFolderName);
                case CommonConstants.DataAccessMode.ShareLocalPath:
                    // Sync mode has no separate root layer; the syncdata folder itself serves as
                    // the root.
                    return GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType.RootFolder, false);
                default:
                    // LocalPath, SelectRootPath and any other value end at the root under the
                    // local database location.
                    return GetLocalRootDataFolderPath();
            }
        }

        /// <summary>
        /// アクセスモードに応じた文書データベースフォルダ
        /// </summary>
        public static string SelectDatabaseFolderPath(CommonConstants.DataAccessMode dataAccessMode, string rootPath = "")
        {
            // A non-empty rootPath wins over any mode; SelectRootPath with an empty rootPath
            // yields a relative path starting at RootDatabaseFolderName.
            if (dataAccessMode == CommonConstants.DataAccessMode.SelectRootPath || !string.IsNullOrEmpty(rootPath))
            {
                return GetDatabaseFolderPath(rootPath);
            }
            // Sync mode skips the DocumentDatabaseFolderName layer that the other modes add.
            if (dataAccessMode == CommonConstants.DataAccessMode.ShareLocalPath)
            {
                // 同期フォルダは文書データとユーザーデータ（emaindex、bookmark、chklist、fuzzy、memo、finds）を直下に持つ
                return GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType.RootFolder, false);
            }
            // AutoPath reaches this line and is resolved inside SelectRootDataFolderPath with the
            // document-sharing rule.
            return Path.Combine(SelectRootDataFolderPath(dataAccessMode), CommonConstants.DocumentDatabaseFolderName);
        }

        /// <summary>
        /// 文書データベースフォルダ（共有またはローカル）
        /// </summary>
        public static string GetDatabaseFolderPath(bool isShare)
        {
            // As in GetUserFolderPath, the flag becomes an explicit mode, so AutoPath is never
            // used.
            return SelectDatabaseFolderPath(isShare ? CommonConstants.DataAccessMode.SharePath : CommonConstants.DataAccessMode.LocalPath);
        }

        /// <summary>
        /// 指定したルートフォルダ（共有フォルダと同じく直下に e-Manual Database を持つフォルダ）の文書データベースフォルダ
        /// </summary>
        public static string GetDatabaseFolderPath(string rootPath)
        {
            // A null root is treated as "", giving a relative path.
            return Path.Combine(rootPath ?? "", CommonConstants.RootDatabaseFolderName, CommonConstants.DocumentDatabaseFolderName);
        }

        /// <summary>
        /// 文書データベースフォルダ内の種別ごとのフォルダ
        /// </summary>
        public static string GetDatabaseContensFolderPath(CommonConstants.eManualDataType manualDataType, CommonConstants.DataAccessMode dataAccessMode)
        {
            // Contents folders sit directly under whatever SelectDatabaseFolderPath returns, so in
            // sync mode they are direct children of syncdata.
            return Path.Combine(SelectDatabaseFolderPath(dataAccessMode), GetContentsFolderName(manualDataType));
        }

        /// <summary>
        /// 指定したルートフォルダの文書データベースフォルダ内の種別ごとのフォルダ
        /// </summary>
        public static string GetDatabaseContensFolderPath(CommonConstants.eManualDataType manualDataType, string rootPath)
        {
            return Path.Combine(GetDatabaseFolderPath(rootPath), GetContentsFolderName(manualDataType));
        }

        /// <summary>
        /// 文書番号から文書フォルダ名を作成する（フォルダは文書ごと。版数はフォルダ内のファイル名に付く）
        /// </summary>
        public static string GetSydalixFolderName(string documentNumber, string version = "")
        {
            // The version argument is ignored, so every version of a document shares one folder;
            // null becomes "" and the number is upper-cased with the current culture.
            return (documentNumber ?? "").ToUpper();
        }

        /// <summary>
        /// 登録済み文書のmxmlファイルのパス
        /// </summary>
        public static string GetSydalixRegistrationMxmlPath(string documentNumber, string version)
        {
            // Folder and file stem both use the upper-cased number while the version is appended
            // unchanged: "ab12" and "03" give AB12\AB12_03.mxml under the eManual contents folder,
            // with AutoPath following both share switches.
            return Path.Combine(GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.AutoPath),
                GetSydalixFolderName(documentNumber), GetSydalixFolderName(documentNumber) + "_" + version + ".mxml");
        }

        /// <summary>
        /// 文書のPDFフォルダ
        /// </summary>
        public static string GetEmpfPdfFolderPath(string documentNumber)
        {
            // The fixed AutoPath means PDFs follow the document-sharing setting.
            return Path.Combine(GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Pdf, CommonConstants.DataAccessMode.AutoPath), GetSydalixFolderName(documentNumber));
        }

        /// <summary>
        /// 文書の添付ファイルフォルダ
        /// </summary>
        public static string SelectAttachFolderPath(string documentNumber, CommonConstants.DataAccessMode dataAccessMode, string rootPath = "")
        {
            // A given rootPath overrides dataAccessMode entirely.
            string attachFolder = string.IsNullOrEmpty(rootPath)
                ? GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Attach, dataAccessMode)
                : GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Attach, rootPath);
            return Path.Combine(attachFolder, GetSydalixFolderName(documentNumber));
        }

        /// <summary>
        /// 添付ファイルフォルダからパターンに一致する最初のファイルのパス（なければ空文字）
        /// </summary>
        public static string GetTargetAttachFilePath(string searchPattern, CommonConstants.DataAccessMode dataAccessMode)
        {
            // Unlike SelectAttachFolderPath, this searches the whole attach folder, across the
            // subfolders of every document.
            string attachFolder = GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Attach, dataAccessMode);
            if (!Directory.Exists(attachFolder))
            {
                // A missing folder returns "" instead of letting Directory.GetFiles throw.
                return "";
            }
            // Ordinal sorting makes the chosen file independent of enumeration order; no match
            // yields "".
            return Directory.GetFiles(attachFolder, searchPattern, SearchOption.AllDirectories).OrderBy(path => path, StringComparer.Ordinal).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// 文書の検索データフォルダ
        /// </summary>
        public static string GetFindsFolderPath(CommonConstants.DataAccessMode dataAccessMode, string documentNumber)
        {
            // Same document-folder naming as the attach and PDF folders.
            return Path.Combine(GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Finds, dataAccessMode), GetSydalixFolderName(documentNumber));
        }

        /// <summary>
        /// 文書の検索データフォルダ
        /// </summary>
        public static string GetFindeFolderPath(string documentNumber, CommonConstants.DataAccessMode dataAccessMode)
        {
            // Only the argument order differs from GetFindsFolderPath.
            return GetFindsFolderPath(dataAccessMode, documentNumber);
        }

        /// <summary>
        /// emaindex.msql のパス（escaped: SQLiteの接続文字列用にUNCをエスケープする）
        /// </summary>
        public static string GetEmaindexFilePath(CommonConstants.DataAccessMode dataAccessMode, bool escaped = false)
        {
            string path = Path.Combine(SelectDatabaseFolderPath(dataAccessMode), CommonConstants.EmaindexFileName);
            // The path is built the same way either way; only the returned string is passed
            // through ConvertUncPath.
            return escaped ? ConvertUncPath(path) : path;
        }

        /// <summary>
        /// 指定したルートフォルダの emaindex.msql のパス
        /// </summary>
        public static string GetEmaindexFilePath(string rootPath, bool escaped = false)
        {
            string path = Path.Combine(GetDatabaseFolderPath(rootPath), CommonConstants.EmaindexFileName);
            // The root-path variant ignores any mode: the file sits under
            // rootPath\RootDatabaseFolderName\DocumentDatabaseFolderName.
            return escaped ? ConvertUncPath(path) : path;
        }

        /// <summary>
        /// 閲覧履歴データベースのパス
        /// </summary>
        public static string GetEmahistoryFilePath()
        {
            // History is kept per machine, in the local common users folder, whatever the share
            // setting.
            return Path.Combine(GetLocalUserFolderPath(), CommonConstants.EmahistoryFileName);
        }

        /// <summary>
        /// 全文検索データベースのパス
        /// </summary>
        public static string GetSydalixFindAllDbFilePath()
        {
            // Always the local database folder, even when documents are shared.
            return Path.Combine(SelectDatabaseFolderPath(CommonConstants.DataAccessMode.LocalPath), CommonConstants.EmafindallFileName);
        }

        /// <summary>
        /// FX2全文検索データベースのパス
        /// </summary>
        public static string GetSydalixFx2AllDbFilePath()
        {
            // Same local-only placement as the full-text database above.
            return Path.Combine(SelectDatabaseFolderPath(CommonConstants.DataAccessMode.LocalPath), CommonConstants.SydalixFx2AllFileName);
        }

        /// <summary>
        /// ニュースデータベースのパス
        /// </summary>
        public static string GetSydalixNewsFilePath()
        {
            // News data stays in the local common users folder regardless of sharing.
            return Path.Combine(GetLocalUserFolderPath(), CommonConstants.SydalixNewsFileName);
        }

        /// <summary>
        /// ニュース対象機種リストのパス
        /// </summary>
        public static string GetSydalixNewsModelListFilePath()
        {
            // Kept beside the news database in the local common users folder.
            return Path.Combine(GetLocalUserFolderPath(), CommonConstants.SydalixNewsModelListFileName);
        }
        #endregion

        #region 共有・同期フォルダ
        /// <summary>
        /// 共有フォルダの排他制御フォルダ（exctrl）
        /// </summary>
        public static string GetExctrlFolderPath(string subFolderName = "")
        {
            // Always built from the SharePath root; a null or empty subfolder name leaves the
            // exctrl folder itself, because Path.Combine drops an empty trailing segment.
            return Path.Combine(SelectRootDataFolderPath(CommonConstants.DataAccessMode.SharePath), CommonConstants.ExctrlFolderName, subFolderName ?? "");
        }

        /// <summary>
        /// 共有データのローカル同期フォルダ（syncdata）
        /// </summary>
        public static string GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType folderType, bool createFolder)
        {
            // RootFolder maps to "" in GetSyncFolderName, so that type returns the syncdata folder
            // itself.
            string path = Path.Combine(GetLocalRootDataFolderPath(), CommonConstants.SyncdataFolderName, GetSyncFolderName(folderType));
            if (createFolder)
            {
                // Directory.CreateDirectory also creates missing parents and does nothing when the
                // folder exists, so repeated calls are harmless.
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// 共有データのローカル同期フォルダのバックアップ
        /// </summary>
        public static string GetSyncLocalDataBackupFolderPath(CommonConstants.SyncLocalDataFolderType folderType, bool createFolder)
        {
            // Mirrors the sync layout under ShareDataBackupFolderName, with the same empty segment
            // for the root type.
            string path = Path.Combine(GetLocalRootDataFolderPath(), CommonConstants.ShareDataBackupFolderName, GetSyncFolderName(folderType));
            if (createFolder)
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// ローカル同期フォルダを作成する
        /// </summary>
        public static void CreateSyncdataFolder()
        {
            // Every enum value is created, including RootFolder, which creates syncdata itself
            // before or alongside its subfolders.
            foreach (CommonConstants.SyncLocalDataFolderType folderType in Enum.GetValues(typeof(CommonConstants.SyncLocalDataFolderType)))
            {
                GetSyncLocalDataFolderPath(folderType, true);
            }
            // The finds folder goes directly under syncdata because in sync mode
            // GetDatabaseContensFolderPath places contents folders there.
            Directory.CreateDirectory(Path.Combine(GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType.RootFolder, false), CommonConstants.FindsFolderName));
        }
        #endregion

        #region 作業フォルダ・プログラム
        /// <summary>
        /// 検索データ生成の作業フォルダ
        /// </summary>
        public static string GetGenarateFindsDirPath()
        {
            // Temporary work folders live under LocalDataFolderPath\TempFolderName, not under the
            // configured database location.
            return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.TempFolderName, CommonConstants.FindsFolderName);
        }

        /// <summary>
        /// ピックアップの保存フォルダ
        /// </summary>
        public static string GetPicupDirPath()
        {
            // Pickups are stored in the local common users folder, never on the share.
            return Path.Combine(GetLocalUserFolderPath(), CommonConstants.PicupFolderName);
        }

        /// <summary>
        /// 文書再生成の一時フォルダ
        /// </summary>
        public static string GetTempGeneratDocumentFolderPath()
        {
            return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.TempFolderName, CommonConstants.TempGeneratDocumentFolderName);
        }

        /// <summary>
        /// コマンドオプションファイルの保存フォルダ
        /// </summary>
        public static string GetCommandOptionFileSaveFolderPath()
        {
            return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.CommandOptionFolderName);
        }

        /// <summary>
        /// mvdatsrv.txt のパス
        /// </summary>
        public static string GetMvdatsrvTxtFilePath()
        {
            return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.TempFolderName, CommonConstants.MvdatsrvTxtFileName);
        }

        /// <summary>
        /// incdocs.txt のパス
        /// </summary>
        public static string GetIncdocsFilePath()
        {
            return Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.TempFolderName, CommonConstants.IncdocsTxtFileName);
        }

        /// <summary>
        /// メッセージアイコン画像のフォルダ
        /// </summary>
        public static string GetMessageImageResourceFolderPath()
        {
            // Resources resolve from the application base directory rather than the data folder,
            // so they move with the installation.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommonConstants.ResourceFolderName, CommonConstants.ImageFolderName, CommonConstants.MessageFolderName);
        }

        /// <summary>
        /// プロセス種別ごとの実行ファイルのパス
        /// </summary>
        public static string SelectExeFilePath(CommonConstants.ProcessType processType)
        {
            string path = "";
            // The exe name is used only by the fallback; paths read from the registry are returned
            // as they are, without appending it.
            string fileName = CommonConstants.ProcessNameDict[processType] + ".exe";
            switch (processType)
            {
                case CommonConstants.ProcessType.SyriRia:
                    path = RegistryManager.GetAppMain();
                    break;
                case CommonConstants.ProcessType.SyriRiaServiceServer:
                    path = RegistryManager.GetServerPath();
                    break;
                case CommonConstants.ProcessType.PrisaVel:
                    path = RegistryManager.GetPrisaVelPath();
                    break;
                case CommonConstants.ProcessType.SydalixTask:
                    path = RegistryManager.GetSydalixTaskPath();
                    break;
            }
            // A null or empty registry value, or a process type with no case, falls back to
            // LocalDataFolderPath plus the exe name.
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(CommonConstants.LocalDataFolderPath, fileName);
            }
            return path;
        }
        #endregion

        #region アクセスモード
        /// <summary>
        /// DocumentDBAccessMode を DataAccessMode に変換する
        /// </summary>
        public static CommonConstants.DataAccessMode DocumentDBAccessModeToDataAccessMode(CommonConstants.DocumentDBAccessMode documentDBAccessMode)
        {
            // Each of the four named modes maps to its namesake; any other value becomes AutoPath.
            switch (documentDBAccessMode)
            {
                case CommonConstants.DocumentDBAccessMode.LocalPath: return CommonConstants.DataAccessMode.LocalPath;
                case CommonConstants.DocumentDBAccessMode.SharePath: return CommonConstants.DataAccessMode.SharePath;
                case CommonConstants.DocumentDBAccessMode.ShareLocalPath: return CommonConstants.DataAccessMode.ShareLocalPath;
                case CommonConstants.DocumentDBAccessMode.SelectRootPath: return CommonConstants.DataAccessMode.SelectRootPath;
                default: return CommonConstants.DataAccessMode.AutoPath;
            }
        }

        /// <summary>
        /// DataAccessMode を DocumentDBAccessMode に変換する
        /// </summary>
        public static CommonConstants.DocumentDBAccessMode DataAccessModeToDocumentDBAccessMode(CommonConstants.DataAccessMode dataAccessMode)
        {
            // Round-trips with the conversion above for the four named modes; every other value
            // becomes Auto.
            switch (dataAccessMode)
            {
                case CommonConstants.DataAccessMode.LocalPath: return CommonConstants.DocumentDBAccessMode.LocalPath;
                case CommonConstants.DataAccessMode.SharePath: return CommonConstants.DocumentDBAccessMode.SharePath;
                case CommonConstants.DataAccessMode.ShareLocalPath: return CommonConstants.DocumentDBAccessMode.ShareLocalPath;
                case CommonConstants.DataAccessMode.SelectRootPath: return CommonConstants.DocumentDBAccessMode.SelectRootPath;
                default: return CommonConstants.DocumentDBAccessMode.Auto;
            }
        }

        /// <summary>
        /// 文書の参照先（文書を共有していれば共有、していなければローカル）
        /// </summary>
        public static CommonConstants.DocumentDBAccessMode GetDocumentDBAccessMode(string documentNumber)
        {
            // documentNumber is not used; the result comes only from the share settings, SharePath
            // when sharing and document sharing are both on and LocalPath otherwise.
            return DataAccessModeToDocumentDBAccessMode(ResolveAutoPath(CommonConstants.DataAccessMode.AutoPath, true));
        }

        /// <summary>
        /// AutoPath をビューワ設定の共有設定で解決する（文書データは文書の共有設定も見る）
        /// </summary>
        private static CommonConstants.DataAccessMode ResolveAutoPath(CommonConstants.DataAccessMode dataAccessMode, bool isDocumentData)
        {
            // Explicit modes pass through untouched, so only AutoPath reads settings.
            if (dataAccessMode != CommonConstants.DataAccessMode.AutoPath)
            {
                return dataAccessMode;
            }
            ShareSetting shareSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting;
            // Example: IsShare true and IsShareDocument false gives SharePath for user data but
            // LocalPath for document data.
            bool isShare = shareSetting.IsShare && (!isDocumentData || shareSetting.ShareData.IsShareDocument);
            return isShare ? CommonConstants.DataAccessMode.SharePath : CommonConstants.DataAccessMode.LocalPath;
        }

        /// <summary>
        /// Root data folder under the local database location; it is also the parent of syncdata
        /// and of the share backup folder.
        /// </summary>
        private static string GetLocalRootDataFolderPath()
        {
            return Path.Combine(GetEManualDataSharePath(), CommonConstants.RootDatabaseFolderName);
        }

        /// <summary>
        /// eManual and any unlisted type fall to EManualFolderName.
        /// </summary>
        private static string GetContentsFolderName(CommonConstants.eManualDataType manualDataType)
        {
            switch (manualDataType)
            {
                case CommonConstants.eManualDataType.Devices: return CommonConstants.DevicesFolderName;
                case CommonConstants.eManualDataType.Finds: return CommonConstants.FindsFolderName;
                case CommonConstants.eManualDataType.Pdf: return CommonConstants.PdfFolderName;
                case CommonConstants.eManualDataType.Attach: return CommonConstants.AttachFolderName;
                case CommonConstants.eManualDataType.Print: return CommonConstants.PrintFolderName;
                default: return CommonConstants.EManualFolderName;
            }
        }

        /// <summary>
        /// RootFolder and any unlisted type map to "", which Path.Combine drops, leaving the parent
        /// folder.
        /// </summary>
        private static string GetSyncFolderName(CommonConstants.SyncLocalDataFolderType folderType)
        {
            switch (folderType)
            {
                case CommonConstants.SyncLocalDataFolderType.BookmarkFolder: return CommonConstants.BookmarkFolderName;
                case CommonConstants.SyncLocalDataFolderType.ChklistFolder: return CommonConstants.ChklistFolderName;
                case CommonConstants.SyncLocalDataFolderType.FuzzyFolder: return CommonConstants.FuzzyFolderName;
                case CommonConstants.SyncLocalDataFolderType.MemoFolder: return CommonConstants.MemoFolderName;
                default: return "";
            }
        }
        #endregion
    }
}
