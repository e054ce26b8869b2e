/*
 * Coordinates exclusion between processes through marker files kept in one shared folder under the
 * common application data directory. Each exclusive category maps to a fixed lock file path that
 * is built once at type initialization. Callers create a lock file holding an identifying text,
 * then check its age or owner, and delete it again; a sweep deletes every mapped lock file at
 * once. Separately, the singleton instance creates, lists (oldest first) and removes waiting
 * action files, which are named from a prefix and a process ID. Most failures are logged and
 * turned into false or empty results instead of being thrown, and file existence and deletion go
 * through OperateFolder.
 */
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace IxleRio.Module.Exclusion
{
    /// <summary>
    /// Everything here except the four waiting action file methods is static, so the instance from
    /// GetInstance is needed only for those methods.
    /// </summary>
    public class ExclusionFilesAndDirectoriesManager
    {
        /// <summary>
        /// Result of CheckCategory's name-only classification; Exception marks a path whose
        /// extension could not be read.
        /// </summary>
        private enum ObjectCategory
        {
            Exception,
            File,
            Directory,
        }

        /// <summary>
        /// Created lazily by GetInstance and kept for the life of the process; the constructor is
        /// private, so no other instance can exist.
        /// </summary>
        private static ExclusionFilesAndDirectoriesManager s_exclusionFilesAndDirectoriesManager = null;

        /// <summary>
        /// Evaluated once when the type is initialized. The folder is created if it is missing, and
        /// the value ends with a backslash, or is empty if the folder could not be prepared. This
        /// initializer must stay above the lock path fields: static initializers run in textual
        /// order and those fields read this value, so if it were moved below them they would see
        /// null and become bare file names.
        /// </summary>
        public static string ExclusionAccessStatusPath = GetExclusionAccessStatusDir(
            Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
            "ELVIVIA",
            "e-Manual Viewer",
            "exclusion"));
        
        /// <summary>
        /// IsOldLockFile compares against new TimeSpan(0, 0, 86400), which is exactly one day.
        /// </summary>
        private const int _lockTimeLimit = 86400; // 24 時間(秒).
        private const string _lockFileExtension = ".lck"; // 排他制御用ロックファイルの拡張子.
        /// <summary>
        /// Waiting action files are named prefix + process ID + extension, for example
        /// WaitingActions_1234.lck. The listing and deletion search patterns match that shape.
        /// </summary>
        private const string _waitingActions = "WaitingActions_"; // 待機 Action ファイルの先頭部文字列.

        /// <summary>
        /// Lock paths are joined by plain concatenation, not Path.Combine, so they depend on the
        /// trailing backslash that ExclusionAccessStatusPath carries; each one is folder + category
        /// string + .lck.
        /// </summary>
        private static readonly string s_lockFilePathForDoc = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaDocument + _lockFileExtension;
        /// <summary>
        /// The chklist, bookmark, notes, updating chklist, bookmarking and updating notes paths
        /// have no public property in this class and are reached only through LockFileDictionary.
        /// </summary>
        private static readonly string s_lockFilePathForChkList = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaChkList + _lockFileExtension;
        private static readonly string s_lockFilePathForBookmark = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaBookmark + _lockFileExtension;
        private static readonly string s_lockFilePathForNotes = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaNote + _lockFileExtension;
        private static readonly string s_lockFilePathForFuzzyWords = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaFuzzyWords + _lockFileExtension;
        private static readonly string s_lockFilePathForSettings = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaSettings + _lockFileExtension;
        private static readonly string s_lockFilePathForDownloading = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaDownloading + _lockFileExtension;
        private static readonly string s_lockFilePathForIncluding = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaIncluding + _lockFileExtension;
        private static readonly string s_lockFilePathForDeletingDocuments = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaDeletingDocuments + _lockFileExtension;
        private static readonly string s_lockFilePathForUpdatingChkList = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaUpdatingChkList + _lockFileExtension;
        private static readonly string s_lockFilePathForBookmarking = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaBookmarking + _lockFileExtension;
        private static readonly string s_lockFilePathForUpdatingNotes = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaUpdatingNotes + _lockFileExtension;
        private static readonly string s_lockFilePathForUpdatingSettings = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaUpdatingSettings + _lockFileExtension;
        private static readonly string s_lockFilePathForSystemFontSettings = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaSystemFontSettings + _lockFileExtension;
        private static readonly string s_lockFilePathForSystemLanguage = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaSystemLanguage + _lockFileExtension;
        private static readonly string s_lockFilePathForSwitchingDrive = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaSwitchingDrive + _lockFileExtension;
        private static readonly string s_lockFilePathForUpdatingSyncing = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaUpdatingSyncing + _lockFileExtension;
        private static readonly string s_lockFilePathForUpdatingFuzzyWords = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaUpdatingFuzzyWords + _lockFileExtension;
        private static readonly string s_lockFilePathForExporting = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaExporting + _lockFileExtension;
        private static readonly string s_lockFilePathForImporting = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaImporting + _lockFileExtension;
        private static readonly string s_lockFilePathForSyncing = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.SyriRiaSyncing + _lockFileExtension;
        private static readonly string s_lockFilePathForDocumentValidateing = ExclusionAccessStatusPath + CommonConstants.LockFileCategory.DocumentValidateing + _lockFileExtension;

        /// <summary>
        /// Null until LockFileDictionary is first read, then built once and reused.
        /// </summary>
        private static Dictionary<CommonConstants.ExclusiveCategory, string> _lockFileDictionary = null;

        /// <summary>
        /// Every read returns the same dictionary object, so a change a caller makes to it is also
        /// seen by DeleteAllLockFiles.
        /// </summary>
        public static Dictionary<CommonConstants.ExclusiveCategory, string> LockFileDictionary
        {
            get { return GetLockFileDictionary(); }
        }

        private ExclusionFilesAndDirectoriesManager()
        {
        }
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static ExclusionFilesAndDirectoriesManager GetInstance()
        {
            if (s_exclusionFilesAndDirectoriesManager == null)
            {
                s_exclusionFilesAndDirectoriesManager = new ExclusionFilesAndDirectoriesManager();
            }

            return s_exclusionFilesAndDirectoriesManager;
        }


        /// <summary>
        /// These properties return paths fixed at type initialization; the backing fields are
        /// readonly, so the values never change while the process runs.
        /// </summary>
        public static string LockFilePathForDoc
        {
            get { return s_lockFilePathForDoc; }
        }

        public static string LockFilePathForFuzzyWords
        {
            get { return s_lockFilePathForFuzzyWords; }
        }

        public static string LockFilePathForSettings
        {
            get { return s_lockFilePathForSettings; }
        }
        
        public static string LockFilePathForDownloading
        {
            get { return s_lockFilePathForDownloading; }
        }

        public static string LockFilePathForIncluding
        {
            get { return s_lockFilePathForIncluding; }
        }

        public static string LockFilePathForDeletingDocuments
        {
            get { return s_lockFilePathForDeletingDocuments; }
        }

        public static string LockFilePathForUpdatingSettings
        {
            get { return s_lockFilePathForUpdatingSettings; }
        }
        
        public static string LockFilePathForSystemFontSettings
        {
            get { return s_lockFilePathForSystemFontSettings; }
        }

        public static string LockFilePathForSystemLanguageSettings
        {
            get { return s_lockFilePathForSystemLanguage; }
        }

        public static string LockFilePathForSwitchingDrive
        {
            get { return s_lockFilePathForSwitchingDrive; }
        }

        public static string LockFilePathForUpdatingSyncing
        {
            get { return s_lockFilePathForUpdatingSyncing; }
        }
        
        public static string LockFilePathForUpdatingFuzzyWords
        {
            get { return s_lockFilePathForUpdatingFuzzyWords; }
        }

        public static string LockFilePathForExporting
        {
            get { return s_lockFilePathForExporting; }
        }

        public static string LockFilePathForImporting
        {
            get { return s_lockFilePathForImporting; }
        }

        public static string LockFilePathForSyncing
        {
            get { return s_lockFilePathForSyncing; }
        }

        public static string LockFilePathForDocumentValidateing
        {
            get { return s_lockFilePathForDocumentValidateing; }
        }

        /// <summary>
        /// Classifies by extension text alone and never touches the disk. A null path gives
        /// Exception, a last segment without an extension gives Directory, and anything with an
        /// extension gives File. So C:\data\report is Directory and C:\data\report.lck is File even
        /// if neither exists, and a folder named with a dot counts as File.
        /// </summary>
        private static ObjectCategory CheckCategory(string path)
        {
            ObjectCategory value;

            try
            {
                // 拡張子があるか調べる.
                string extension = Path.GetExtension(path);

                // null なら例外扱い、空ならディレクトリ、それ以外はファイルとして判定.
                if (extension == null)
                {
                    value = ObjectCategory.Exception;
                }
                else if (extension == string.Empty)
                {
                    value = ObjectCategory.Directory;
                }
                else
                {
                    value = ObjectCategory.File;
                }
            }
            catch (ArgumentException e)
            {
                // Exceptions raised while reading the extension are written to the console and
                // classified as Exception, the same as a null path.
                Console.WriteLine(e.Message);
                value = ObjectCategory.Exception;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                value = ObjectCategory.Exception;
            }

            return value;
        }

        /// <summary>
        /// パス名のディレクトリの存在確認を行う.
        /// </summary>
        /// <param name="dirPath">パス名</param>
        /// <returns>true:見つかった false:見つからなかった</returns>
        public static bool CanFindDirectory(string dirPath)
        {
            // Any exception is written to the console and reported as false, so false means either
            // absent or not checkable.
            try
            {
                return Directory.Exists(dirPath);
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (DirectoryNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// ファイルの存在確認を行う.
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>true:見つかった false:見つからなかった</returns>
        public static bool CanFindFile(string filePath)
        {
            // The parent folder is checked first. When the path has no parent, such as a null or a
            // root path, or the parent is missing, Directory.Exists gets null or a missing name
            // and the method returns false without calling File.Exists.
            try
            {
                // ファイルパスのディレクトリの存在を調べる.
                if (Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    return File.Exists(filePath);
                }
                else
                {
                    return false;
                }
            }
            catch (FileNotFoundException e)
            {
                // Every exception is printed to the console and reduced to false, matching
                // CanFindDirectory.
                Console.WriteLine(e.Message);
                return false;
            }
            catch (DirectoryNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 排他制御のロックファイルが古いか確認.
        /// </summary>
        /// <param name="lockFilePath">ロックファイルのパス</param>
        /// <returns>true:古い false:現行</returns>
        public static bool IsOldLockFile(string lockFilePath)
        {
            // Age is measured from the last write time, so rewriting a lock file restarts its
            // one-day window. A missing file also returns true, so true covers both stale and
            // absent locks.
            bool result;

            // ファイルが存在すれば.
            if (File.Exists(lockFilePath))
            {
                // 現在時刻.
                var now = DateTime.Now;
                // ファイルに書き込まれた時刻.
                var fileLastWriteTime = File.GetLastWriteTime(lockFilePath);
                // 現在時刻とタイムスタンプの差.
                var elapsedTime = now - fileLastWriteTime;

                // Example: a file written 25 hours ago returns true, and one written 23 hours ago
                // returns false. Exactly 24 hours also counts as old because the comparison is <=.
                if (new TimeSpan(0, 0, _lockTimeLimit) <= elapsedTime)
                {
                    // 一定の期間を経過.
                    result = true;
                }
                else
                {
                    // 期間を経過していない.
                    result = false;
                }
            }
            else
            {
                // ファイルが存在しない.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// ファイルパス名をフォルダ(ディレクトリ)名に分割.
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>フォルダ(ディレクトリ)名</returns>
        public static string GetDirNameFromFilePath(string filePath)
        {
            try
            {
                // Example: C:\a\b.lck gives C:\a. A null input gives null rather than an empty
                // string, because only an exception leads to the empty result.
                var dirName = Path.GetDirectoryName(filePath);
                // The result of this check is discarded, so the name is returned whether or not
                // the folder exists.
                Directory.Exists(dirName);

                return dirName;
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
            catch (DirectoryNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 排他制御用ロックファイル格納フォルダのパス名を取得.
        /// </summary>
        /// <param name="path">排他制御用ロックファイルが置かれるパス</param>
        /// <returns>ロックファイル格納フォルダのパス名</returns>
        public static string GetExclusionAccessStatusDir(string path)
        {
            // AdjustDirectoryPath runs outside the try, so a null or empty path throws to the
            // caller here instead of producing an empty result.
            var dirPath = AdjustDirectoryPath(path);

            try
            {
                // フォルダ存在確認.
                if (!Directory.Exists(dirPath))
                {
                    // フォルダ新規作成.
                    if (!CanCreateDirectory(dirPath))
                    {
                        // An empty result signals failure. File names concatenated onto it then
                        // form paths relative to the current directory.
                        dirPath = string.Empty;
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message);
                dirPath = string.Empty;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                dirPath = string.Empty;
            }

            return dirPath;
        }

        /// <summary>
        /// 排他制御用辞書に追加.
        /// </summary>
        private static Dictionary<CommonConstants.ExclusiveCategory, string> GetLockFileDictionary()
        {
            // Dictionary.Add throws on a duplicate key, so each category may appear only once.
            // These 22 entries are exactly the lock files that DeleteAllLockFiles sweeps.
            if (_lockFileDictionary == null)
            {
                _lockFileDictionary = new Dictionary<CommonConstants.ExclusiveCategory, string>();
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Documents, s_lockFilePathForDoc);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.ChkList, s_lockFilePathForChkList);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Bookmark, s_lockFilePathForBookmark);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Notes, s_lockFilePathForNotes);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Settings, s_lockFilePathForSettings);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.FuzzyWords, s_lockFilePathForFuzzyWords);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Downloading, s_lockFilePathForDownloading);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Including, s_lockFilePathForIncluding);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.DeletingDocuments, s_lockFilePathForDeletingDocuments);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.UpdatingChkList, s_lockFilePathForUpdatingChkList);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Bookmarking, s_lockFilePathForBookmarking);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.UpdatingNotes, s_lockFilePathForUpdatingNotes);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.UpdatingSettings, s_lockFilePathForUpdatingSettings);
                // The key names and field names differ on these two lines:
                // UpdatingSwitchingDriveSettings maps to the switching drive lock, and
                // UpdatingSyncingSettings maps to the updating syncing lock.
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.UpdatingSwitchingDriveSettings, s_lockFilePathForSwitchingDrive);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.UpdatingSyncingSettings, s_lockFilePathForUpdatingSyncing);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.UpdatingFuzzyWords, s_lockFilePathForUpdatingFuzzyWords);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Exporting, s_lockFilePathForExporting);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Importing, s_lockFilePathForImporting);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.Syncing, s_lockFilePathForSyncing);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.SystemFontSettings, s_lockFilePathForSystemFontSettings);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.SystemLanguage, s_lockFilePathForSystemLanguage);
                _lockFileDictionary.Add(CommonConstants.ExclusiveCategory.DocumentValidateing, s_lockFilePathForDocumentValidateing);
            }

            return _lockFileDictionary;
        }

        /// <summary>
        ///  Exclusion フォルダに配置された待機 Action ファイルのプロセス ID リストを取得する。.
        /// </summary>
        /// <returns>待機 Action ファイルのプロセス ID リスト</returns>
        public List<string> GetProcessIdListFromWaitingActionFiles()
        {
            List<string> processIdList = new List<string>();

            // GetFiles throws if the folder is missing, and DirectoryInfo throws if
            // ExclusionAccessStatusPath is empty; nothing here catches either, so the exception
            // reaches the caller. Files are ordered by last write time, oldest first.
            foreach (var filepath in new DirectoryInfo(ExclusionAccessStatusPath).GetFiles($"{_waitingActions}*{_lockFileExtension}")
                .OrderBy(fi => fi.LastWriteTime) // 最終更新日時でソート
                .Select(fi => fi.FullName))
            {
                // Example: WaitingActions_1234.lck gives 1234. Replace removes every occurrence of
                // the prefix, not only the leading one, and the remaining text is not checked to
                // be a number.
                var processId = Path.GetFileNameWithoutExtension(filepath).Replace(_waitingActions, "");

                processIdList.Add(processId);
            }

            return processIdList;
        }

        /// <summary>
        /// フォルダの作成可否を調べる.
        /// </summary>
        /// <returns>true:作成出来る false:作成出来ない</returns>
        public static bool CanCreateDirectory(string dirPath)
        {
            try
            {
                // CreateDirectory also succeeds when the folder already exists, and it creates any
                // missing parent folders. So true means the folder is present afterwards, not that
                // it is new.
                System.IO.Directory.CreateDirectory(dirPath);
                return true;
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// ロックフォルダ&ロックファイルの作成可否を調べる.
        /// </summary>
        /// <param name="lockFilePath">ロックファイルの格納パス</param>
        /// <param name="writtenTxt">書き込みする文字</param>
        public static bool CanCreateLockFile(string lockFilePath, string writtenTxt)
        {
            IxleRioUtility.WriteApplicationLog("排他制御のロックファイルを作成する。");

            try
            {
                // append is false, so an existing lock file is overwritten rather than refused.
                // Checking for a current holder with IsOldLockFile or DidMatchAppHandle is left to
                // the caller.
                using (StreamWriter writter = new StreamWriter(lockFilePath, false, Encoding.UTF8))
                {
                    // DidMatchAppHandle reads back the text written here. Writing 12345 stores
                    // 12345 plus a newline, and the reader strips the newline before it compares.
                    writter.WriteLine(writtenTxt);
                }
                return true;
            }
            catch (IOException ex)
            {
                // Any failure is written to the error log with the exception type and message and
                // returned as false, not thrown.
                IxleRioUtility.WriteApplicationErrorLog("排他制御のロックファイルを作成するメソッドを実行。 → " + ex.GetType().Name + " : " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                IxleRioUtility.WriteApplicationErrorLog("排他制御のロックファイルを作成するメソッドを実行。 → " + ex.GetType().Name + " : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 待機Actionファイルを作成する.
        /// </summary>
        /// <param name="processId">プロセスID</param>
        public void MakeWaitingActionFile(string processId)
        {
            // ファイルパスの生成
            var waitingActionFilePath = Path.Combine(ExclusionAccessStatusPath, $"{_waitingActions}{processId}{_lockFileExtension}");

            // The content is fixed text. Within this class only the file's name and last write
            // time are used, so the process ID exists only in the file name.
            try
            {
                var writtenTxt = $"このファイルは待機 Action ファイルです。";
                using (var writter = new StreamWriter(waitingActionFilePath, false, Encoding.UTF8))
                {
                    writter.WriteLine(writtenTxt);
                }
                IxleRioUtility.WriteApplicationLog("待機 Action ファイルを作成しました。");
            }
            catch (IOException ex)
            {
                // Failures are written to the operation error log and swallowed, so the caller
                // gets no sign that the waiting file was not created.
                IxleRioUtility.WriteOperationErrorLog("{0} : {1}", ex.GetType().Name, ex.Message);
            }
            catch (Exception ex)
            {
                IxleRioUtility.WriteOperationErrorLog("{0} : {1}", ex.GetType().Name, ex.Message);
            }
        }

        /// <summary>
        /// ロックフォルダ&ロックファイルの削除可否を調べる.
        /// </summary>
        /// <param name="elapsedTime">ロックフォルダ作成からの経過時間</param>
        /// <param name="lockFilePath">ロックファイルのパス</param>
        /// <returns>true:削除出来る false:削除出来ない</returns>
        public static bool CanDeleteLockFile(ref int elapsedTime, string lockFilePath)
        {
            IxleRioUtility.WriteApplicationLog("排他制御のロックファイルを削除する。");

            // A missing file returns false and sets elapsedTime to int.MaxValue. The milliseconds
            // since DateTime.MinValue, about 6.4e13, far exceed int.MaxValue, so Math.Min clamps
            // them.
            if (!OperateFolder.ExistsFile(lockFilePath))
            {
                elapsedTime = (int)Math.Min(int.MaxValue, (DateTime.Now - System.DateTime.MinValue).TotalMilliseconds);
                return false;
            }

            // ロックファイルの作成日時.
            var documentLockFileCreationTime = System.IO.File.GetCreationTime(lockFilePath);
            // 現在時刻.
            var now = DateTime.Now;
            // 作成日時との差時間.
            var elapsedTimeSpan = now - documentLockFileCreationTime;
            // ミリセカンドに変換.
            elapsedTime = (int)elapsedTimeSpan.TotalMilliseconds;

            // ロックフォルダ&ロックファイルの削除.
            return OperateFolder.DeleteFile(lockFilePath, true);
        }

        /// <summary>
        /// 排他制御のロックファイルを削除する。(起動時のチェック処理用)
        /// </summary>
        public static bool DeleteAllLockFiles(out List<string> errorFileList)
        {
            // The list is assigned before any work, so callers always get a non-null list, even
            // when nothing failed.
            errorFileList = new List<string>();
            IxleRioUtility.WriteApplicationLog("すべての排他制御のロックファイルを削除する。");

            // Every dictionary entry is visited. Absent files are skipped, and a failed delete
            // records the path and moves on, so the remaining locks are still attempted. Waiting
            // action files are not in the dictionary and are not touched here.
            foreach (var info in LockFileDictionary)
            {
                if (!OperateFolder.ExistsFile(info.Value))
                {
                    // ファイルが存在しない場合はスルー
                    continue;
                }
                else if(!OperateFolder.DeleteFile(info.Value, true))
                {
                    // 削除を失敗した場合はエラー
                    errorFileList.Add(info.Value);
                    continue;
                }
            }

            // True only when no delete failed; if all files are absent, the list stays empty and
            // the result is true.
            var result = errorFileList.Count <= 0;
            IxleRioUtility.WriteApplicationLog("すべての排他制御のロックファイルを削除する。  → 実行結果：{0}", result.ToString());
            return result;
        }

        /// <summary>
        /// 待機Actionファイルを削除する.
        /// </summary>
        /// <param name="processId">プロセスID</param>
        public void DeleteWaitingActionFile(string processId)
        {
            // The path is built the same way as in MakeWaitingActionFile, so the same process ID
            // must be passed to remove the file that call created.
            if (OperateFolder.DeleteFile(Path.Combine(ExclusionAccessStatusPath, $"{_waitingActions}{processId}{_lockFileExtension}"), true))
            {
                IxleRioUtility.WriteApplicationLog("待機 Action ファイルを削除しました。");
            }
            else
            {
                IxleRioUtility.WriteApplicationErrorLog("待機 Action ファイルの削除に失敗しました。");
            }
        }

        /// <summary>
        /// Exclusion フォルダに配置された待機 Action ファイルすべてを削除する
        /// </summary>
        public void DeleteAllWaitingActionFile()
        {
            // "WaitingActions_" ファイル全てを削除
            foreach (string filename in Directory.EnumerateFiles(ExclusionAccessStatusPath, $"{_waitingActions}*{_lockFileExtension}"))
            {
                // EnumerateFiles throws if the folder is missing. Each matching file is deleted on
                // its own and the DeleteFile result is ignored, so this method reports nothing
                // about files that remain.
                OperateFolder.DeleteFile(filename, true);
            }
        }

        /// <summary>
        /// 末尾が'\'か調べる.
        /// </summary>
        /// <param name="val">文字列</param>
        /// <returns>パス名</returns>
        private static string AdjustDirectoryPath(string val)
        {
            string temp;

            // Only a backslash counts as the separator. val must be non-empty, because
            // Substring(val.Length - 1) throws on an empty string. Example: C:\x\exclusion becomes
            // C:\x\exclusion\, and a path already ending in a backslash is returned unchanged.
            if (val.Substring(val.Length - 1) == @"\")
            {
                temp = val;
            }
            else
            {
                temp = val + @"\";
            }
            return temp;
        }

        /// <summary>
        /// ロックファイルのアプリケーションハンドルが
        /// 引数のアプリケーションハンドルと一致しているかチェックする.
        /// </summary>
        /// <param name="lockFilePath">ロックファイルのパス</param>
        /// <param name="windowHandle">アプリケーションハンドル</param>
        /// <returns>true：一致 false：一致しない</returns>
        public static bool DidMatchAppHandle(string lockFilePath, string windowHandle)
        {
            IxleRioUtility.WriteApplicationLog("排他制御のロックファイルに記載されているアプリケーションハンドルが今のアプリケーションハンドルと一致しているかチェックする。");

            try
            {
                using (StreamReader sr = new StreamReader(lockFilePath, Encoding.UTF8))
                {
                    // ReadToEnd takes the whole file and Replace removes every
                    // Environment.NewLine, so a file written by CanCreateLockFile with 12345 reads
                    // back as 12345. The UTF-8 byte order mark written by that method is consumed
                    // by the reader and does not reach the comparison.
                    var lockAppHandle = sr.ReadToEnd().Replace(System.Environment.NewLine, string.Empty);

                    // The comparison is exact and case-sensitive; a null windowHandle throws, and
                    // the catch below turns that into false.
                    return windowHandle.Equals(lockAppHandle);
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable lock file is logged and treated as not matching, which
                // is the same result as a different owner.
                IxleRioUtility.WriteApplicationErrorLog("排他制御のロックファイルに記載されているアプリケーションハンドルが今のアプリケーションハンドルと一致しているかチェックするメソッドを実行。 → " + ex.GetType().Name + " : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Only tests whether the deleting-documents lock file exists. When it does, the document
        /// DB info is reloaded and then product categories are updated, both in Auto access mode.
        /// The lock file itself is left in place.
        /// </summary>
        public static void DeletingDocumentExclusionCare()
        {
            // 文書削除中のロックファイルが存在する場合.
            if (System.IO.File.Exists(ExclusionFilesAndDirectoriesManager.LockFilePathForDeletingDocuments))
            {
                // DB情報を更新.
                InstanceCommonModule.DbInfoTblManual.Reload(CommonConstants.DocumentDBAccessMode.Auto);

                // 製品カテゴリ更新.
                InstanceCommonModule.ProductCategoryStructEditor.AllUpdateProductCategory(CommonConstants.DocumentDBAccessMode.Auto, false);
            }
        }
    }
}
