/*
 * Helpers for UNC path escaping, file and folder probing, OS and network lookup, and checking
 * documents against the index database. UNC paths are escaped for the SQLite Data Source string by
 * ConvertUncPath and restored by DeleteEscapeUncPath. DriveAccessCheck and ShareDataAccessCheck
 * both end in CanWriteFolder, which proves access by writing, reading back and deleting a probe
 * file, retrying and logging each failure. DbValidateRegistrationState compares letter versions
 * through ConvertAlphabetToInt from the other half of this partial class.
 * RenameUnnecessaryDocumentFolder uses the same index table to mark unregistered document folders
 * with a .old suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using IxleRio.Module.Db;
using IxleRio.Module.Download;
using IxleRio.Module.WinOS;

namespace IxleRio.Module.Common
{
    /// <summary>
    /// 共通ユーティリティ（ファイル・ドライブ・OS・文書の登録状態）
    /// </summary>
    public static partial class IxleRioUtility
    {
        #region UNCパス
        /// <summary>
        /// Two backslashes, the leading marker of a UNC path; doubled, it is the escaped form.
        /// </summary>
        private const string UncPrefix = @"\\";

        /// <summary>
        /// UNCパスをSQLiteの接続文字列（Data Source）用にエスケープする（先頭の \\ を \\\\ にする）
        /// </summary>
        public static string ConvertUncPath(string path)
        {
            // Null, empty, non-UNC and already-escaped paths come back unchanged, so calling this
            // twice does not escape twice.
            if (string.IsNullOrEmpty(path) || !path.StartsWith(UncPrefix) || path.StartsWith(UncPrefix + UncPrefix))
            {
                return path;
            }
            // For example \\srv\share becomes \\\\srv\share.
            return UncPrefix + path;
        }

        /// <summary>
        /// ConvertUncPath でエスケープしたUNCパスを元に戻す
        /// </summary>
        public static string DeleteEscapeUncPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            // Strips two backslashes per pass until the path no longer starts with four, so a path
            // escaped more than once is also restored, e.g. six leading backslashes go to four and
            // then to two.
            while (path.StartsWith(UncPrefix + UncPrefix))
            {
                path = path.Substring(UncPrefix.Length);
            }
            return path;
        }
        #endregion

        #region ファイル・フォルダ
        /// <summary>
        /// パスがフォルダかファイルかを判定する（存在するフォルダか区切り文字で終わるパスはフォルダ）
        /// </summary>
        public static CommonConstants.PathType CheckPathType(string path)
        {
            // A path that does not exist yet still counts as a folder if it ends with / or \;
            // anything else that is not an existing directory is treated as a file path.
            if (Directory.Exists(path) || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                return CommonConstants.PathType.FolderPath;
            }
            return CommonConstants.PathType.FilePath;
        }

        /// <summary>
        /// フォルダが空かどうかを判定する
        /// </summary>
        public static CommonConstants.CheckIfFolderIsEmptyResult CheckFolderIsEmpty(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                return CommonConstants.CheckIfFolderIsEmptyResult.NoneFolder;
            }
            // Enumerating lazily with Any stops at the first entry, so a large folder is not
            // listed in full.
            return Directory.EnumerateFileSystemEntries(folderPath).Any()
                ? CommonConstants.CheckIfFolderIsEmptyResult.NotEmpty
                : CommonConstants.CheckIfFolderIsEmptyResult.Empty;
        }

        /// <summary>
        /// ファイルが他から使用中かどうかを判定する
        /// </summary>
        public static CommonConstants.IsFileLockedResult IsFileLocked(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return CommonConstants.IsFileLockedResult.FileNotFound;
            }
            try
            {
                // Opening with FileShare.None fails if any other handle is open, which is what
                // signals the lock; the stream is closed at once.
                using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return CommonConstants.IsFileLockedResult.NotLock;
            }
            catch (IOException)
            {
                return CommonConstants.IsFileLockedResult.Lock;
            }
            catch (UnauthorizedAccessException)
            {
                // A denied open is also reported as Lock, so read-only or permission-blocked files
                // are indistinguishable from files in use.
                return CommonConstants.IsFileLockedResult.Lock;
            }
        }

        /// <summary>
        /// ファイルの拡張子を変更する（ファイルが存在すれば名前を変更する）。変更後のパスを返す。
        /// </summary>
        public static string ConversionExtension(string filePath, string extension)
        {
            string newFilePath = Path.ChangeExtension(filePath, extension);
            // Nothing is moved when the extension already matches or the file is absent; the
            // computed path is still returned.
            if (newFilePath != filePath && File.Exists(filePath))
            {
                if (File.Exists(newFilePath))
                {
                    // An existing target is deleted first because File.Move throws when the
                    // destination already exists.
                    File.Delete(newFilePath);
                }
                File.Move(filePath, newFilePath);
            }
            return newFilePath;
        }

        /// <summary>
        /// システムドライブ（ProgramData のあるドライブ）
        /// </summary>
        public static string GetSystemDrive()
        {
            // Takes the root of the common application data folder, e.g. C:\.
            return Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// フォルダのあるドライブにアクセスできるかどうかを判定する
        /// </summary>
        public static CommonConstants.DriveAccessCheckResult DriveAccessCheck(string folderPath)
        {
            // A relative path has an empty root and so reports DriveNotFound, as does a root that
            // is not reachable.
            string root = string.IsNullOrEmpty(folderPath) ? "" : Path.GetPathRoot(folderPath);
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                return CommonConstants.DriveAccessCheckResult.DriveNotFound;
            }
            // CanWriteFolder creates the folder if missing, so an existing drive with a missing
            // folder can still succeed.
            return CanWriteFolder(folderPath) ? CommonConstants.DriveAccessCheckResult.AccessSuccess : CommonConstants.DriveAccessCheckResult.AccessFailed;
        }

        /// <summary>
        /// 共有データの置き場（viewerSettingShare: ビューワ設定が共有なら共有フォルダ、それ以外はローカルの同期フォルダ）に読み書きできるかどうか
        /// </summary>
        public static bool ShareDataAccessCheck(bool viewerSettingShare)
        {
            string folderPath;
            if (viewerSettingShare)
            {
                // Even when the viewer setting is shared, the saved ShareSetting decides whether
                // the share path or the local path is probed.
                folderPath = SelectRootDataFolderPath(InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.IsShare
                    ? CommonConstants.DataAccessMode.SharePath : CommonConstants.DataAccessMode.LocalPath);
            }
            else
            {
                folderPath = GetSyncLocalDataFolderPath(CommonConstants.SyncLocalDataFolderType.RootFolder, true);
            }
            return CanWriteFolder(folderPath);
        }

        /// <summary>
        /// フォルダにアクセス検査用のファイルを書き込み、読み戻して削除できるかどうか
        /// </summary>
        private static bool CanWriteFolder(string folderPath)
        {
            // Retries up to FolderAccessCheckTry times; if that constant is zero or less the loop
            // is skipped and the folder is reported as not writable.
            for (int i = 0; i < CommonConstants.FolderAccessCheckTry; i++)
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                    string testFilePath = Path.Combine(folderPath, CommonConstants.AccessTestFileName);
                    File.WriteAllText(testFilePath, CommonConstants.AccessCheckedFileName);
                    bool result = File.ReadAllText(testFilePath) == CommonConstants.AccessCheckedFileName;
                    File.Delete(testFilePath);
                    // A completed round trip returns at once; a mismatch between written and read
                    // text returns false without retrying.
                    return result;
                }
                catch (Exception ex)
                {
                    // Each failed attempt is logged separately, so a folder that never works
                    // produces one log entry per try.
                    WriteApplicationErrorLog("フォルダ({0})へのアクセス検査に失敗しました。 {1} : {2}", folderPath, ex.GetType().Name, ex.Message);
                }
            }
            return false;
        }
        #endregion

        #region OS・ネットワーク
        /// <summary>
        /// WindowsのOS種別（8.1は Windows8 とする。判別できなければ None）
        /// </summary>
        public static CommonConstants.WindowsOSType GetEnvironmentOsType()
        {
            try
            {
                OSInfoManager osInfoManager = new OSInfoManager();
                // A missing product name is taken to mean the OS could not be read.
                if (osInfoManager.ProductName == null)
                {
                    return CommonConstants.WindowsOSType.None;
                }
                // Replacing 8.1 with 8 makes Windows 8.1 parse to the same enum member as Windows
                // 8.
                string osType = osInfoManager.GetWindowsOsType().Replace("8.1", "8");
                if (Enum.TryParse(osType, out CommonConstants.WindowsOSType windowsOSType))
                {
                    return windowsOSType;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and falls through to None rather than propagating.
                WriteApplicationErrorLog("OS種別の取得に失敗しました。 {0} : {1}", ex.GetType().Name, ex.Message);
            }
            return CommonConstants.WindowsOSType.None;
        }

        /// <summary>
        /// 稼働中のネットワークアダプタのMACアドレス（なければ空文字）
        /// </summary>
        public static string GetMacAddress()
        {
            // Loopback and interfaces without a hardware address are dropped; OrderBy is stable,
            // so among adapters that are up, and then the rest, the system's enumeration order
            // decides which one wins.
            NetworkInterface networkInterface = NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.GetPhysicalAddress().GetAddressBytes().Length > 0)
                .OrderBy(nic => nic.OperationalStatus == OperationalStatus.Up ? 0 : 1)
                .FirstOrDefault();
            // PhysicalAddress.ToString gives the hex digits without separators.
            return networkInterface == null ? "" : networkInterface.GetPhysicalAddress().ToString();
        }
        #endregion

        #region 文書の登録状態
        /// <summary>
        /// 文書の登録状態をemaindexで確認する
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="version">登録しようとする版数</param>
        /// <param name="storedVersion">登録済みの版数（未登録なら空文字）</param>
        public static CommonConst.EnumRegistrationState DbValidateRegistrationState(string documentNumber, string version, out string storedVersion)
        {
            // Set first so the out parameter is assigned on every return path.
            storedVersion = "";
            // The document number is matched in upper case, so lookups ignore the caller's casing.
            var parameters = new Dictionary<string, object>() { { "@MODEL", (documentNumber ?? "").ToUpper() } };
            List<Dictionary<string, object>> rows = new DatabaseManager().IndexDbSelect("SELECT MAN_VER FROM TBL_MANUAL WHERE MAN_MODEL = @MODEL", parameters);
            if (rows.Count == 0)
            {
                return CommonConst.EnumRegistrationState.unregistered;
            }
            // Only the first matching row is used if several share the same model.
            storedVersion = rows[0]["MAN_VER"].ToString();
            int stored = ConvertAlphabetToInt(storedVersion);
            int target = ConvertAlphabetToInt(version);
            if (stored < target)
            {
                return CommonConst.EnumRegistrationState.oldVersionRegistered;
            }
            // Versions compare as numbers, e.g. stored B (2) against target C (3) is
            // oldVersionRegistered, and stored AA (27) against Z (26) is newVersionRegistered.
            return stored == target ? CommonConst.EnumRegistrationState.sameVersionRegistered : CommonConst.EnumRegistrationState.newVersionRegistered;
        }

        /// <summary>
        /// ソフトウェアのインストーラの配置状態（更新フォルダにインストーラがあるか）
        /// </summary>
        public static CommonConst.EnumInstallerDeployState ValidateInstallerDeployState(SoftwareVersion softwareVersion)
        {
            if (softwareVersion == null || string.IsNullOrEmpty(softwareVersion.FilePath))
            {
                return CommonConst.EnumInstallerDeployState.unknown;
            }
            // Backslashes are turned into slashes before taking the file name, so only the last
            // segment of the stored path is used, combined with the temporary software work
            // folder.
            string installerPath = Path.Combine(CommonConst.cnsSoftwareFolderTempWork, Path.GetFileName(softwareVersion.FilePath.Replace('\\', '/')));
            if (!File.Exists(installerPath))
            {
                return CommonConst.EnumInstallerDeployState.notDownloaded;
            }
            // The presence of the file alone gives sameVersionDeployed; nothing is read from the
            // installer itself.
            return CommonConst.EnumInstallerDeployState.sameVersionDeployed;
        }

        /// <summary>
        /// emaindexに登録されていない文書フォルダの名前を変更する（末尾に .old を付ける）
        /// </summary>
        public static void RenameUnnecessaryDocumentFolder(CommonConstants.DataAccessMode dataAccessMode)
        {
            // Missing content folder means nothing to clean up.
            string emanualFolderPath = GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, dataAccessMode);
            if (!Directory.Exists(emanualFolderPath))
            {
                return;
            }
            // Registered model names are converted to folder names and compared without regard to
            // case, matching how folder names behave on Windows.
            HashSet<string> registered = new HashSet<string>(
                new DatabaseManager().IndexDbSelect("SELECT MAN_MODEL FROM TBL_MANUAL", null, DataAccessModeToDocumentDBAccessMode(dataAccessMode))
                    .Select(row => GetSydalixFolderName(row["MAN_MODEL"].ToString())), StringComparer.OrdinalIgnoreCase);
            foreach (string folderPath in Directory.GetDirectories(emanualFolderPath))
            {
                string folderName = Path.GetFileName(folderPath);
                // Folders already ending in .old are skipped so repeated runs do not stack
                // suffixes.
                if (folderName.EndsWith(".old") || registered.Contains(folderName))
                {
                    continue;
                }
                try
                {
                    Directory.Move(folderPath, folderPath + ".old");
                }
                catch (Exception ex)
                {
                    // A failed rename, e.g. when a .old folder of that name already exists, is
                    // logged and the loop moves on to the next folder.
                    WriteApplicationErrorLog("不要な文書フォルダ({0})の名前の変更に失敗しました。 {1} : {2}", folderPath, ex.GetType().Name, ex.Message);
                }
            }
        }
        #endregion
    }
}
