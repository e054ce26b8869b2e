/*
 * Creates, reads, checks and deletes XML lock files that record which machine and user holds a
 * resource. There is one file per LockType, kept under the folder from
 * IxleRioUtility.GetExctrlFolderPath. Every method finds the file through
 * GetExclusiveLockFilePath, so the LockType-to-name mapping in CommonConstants.LockFileDictionary
 * decides which resources share a file. A lock records the MAC address, host, user, user path
 * code, a Unix time in seconds and a request string, but ownership checks compare only MAC, host
 * and user. Reads go through LoadExclusiveLockFile, which retries failed reads and returns null
 * when the file is missing or never parses.
 */
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.Registry;
using System;
using System.IO;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 排他ロックファイルの編集クラス.
    /// </summary>
    public class ExclusiveLockStructEditor
    {
        /// <summary>
        /// シングルトン化用.
        /// </summary>
        private static ExclusiveLockStructEditor s_ExclusiveLockStructEditor;
        /// <summary>
        /// Creates the shared editor on the first call and returns that same instance afterwards;
        /// the class keeps no per-instance state.
        /// </summary>
        public static ExclusiveLockStructEditor GetInstance()
        {
            if (s_ExclusiveLockStructEditor == null)
            {
                s_ExclusiveLockStructEditor = new ExclusiveLockStructEditor();
            }
            return s_ExclusiveLockStructEditor;
        }

        /// <summary>
        /// アプリケーションロックファイルを新規作成する。
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public void CraeteExclusiveLockFile(CommonConstants.LockType lockType, CommonConstants.RequestType requestType)
        {
            // Builds the writer record from the current machine and user. Req comes from the
            // format string for requestType, with this record's own Guid passed as argument 0, so
            // the request name is tied to this particular lock.
            ExclusiveLockStruct exclusiveLockStruct = new ExclusiveLockStruct();
            exclusiveLockStruct.exclusiveLockStruct_Writer.MacAddress = IxleRioUtility.GetMacAddress();
            exclusiveLockStruct.exclusiveLockStruct_Writer.Host = Environment.MachineName;
            exclusiveLockStruct.exclusiveLockStruct_Writer.User = Environment.UserName;
            exclusiveLockStruct.exclusiveLockStruct_Writer.UserPathCode = RegistryManager.GetUserPathCode();
            exclusiveLockStruct.exclusiveLockStruct_Writer.Update = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds);
            exclusiveLockStruct.exclusiveLockStruct_Writer.Req = string.Format(CommonConstants.RequestFileDictionary[requestType], exclusiveLockStruct.exclusiveLockStruct_Writer.Guid);

            // The path depends only on lockType, so every caller locking the same resource targets
            // the same file.
            string lockFilePath = this.GetExclusiveLockFilePath(lockType);
            exclusiveLockStruct.SerializeToFile(lockFilePath);
        }

        /// <summary>
        /// アプリケーションロックファイルを新規作成する。
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public void CraeteExclusiveLockFile(CommonConstants.LockType lockType)
        {
            // Writes the same record as the overload above but leaves Req empty, so no request is
            // attached to this lock.
            ExclusiveLockStruct exclusiveLockStruct = new ExclusiveLockStruct();
            exclusiveLockStruct.exclusiveLockStruct_Writer.Host = Environment.MachineName;
            exclusiveLockStruct.exclusiveLockStruct_Writer.User = Environment.UserName;
            exclusiveLockStruct.exclusiveLockStruct_Writer.UserPathCode = RegistryManager.GetUserPathCode();
            exclusiveLockStruct.exclusiveLockStruct_Writer.MacAddress = IxleRioUtility.GetMacAddress();
            exclusiveLockStruct.exclusiveLockStruct_Writer.Update = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds);
            exclusiveLockStruct.exclusiveLockStruct_Writer.Req = "";

            string lockFilePath = this.GetExclusiveLockFilePath(lockType);
            exclusiveLockStruct.SerializeToFile(lockFilePath);
        }

        /// <summary>
        /// 排他ロックファイルを読み込む.
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public ExclusiveLockStruct LoadExclusiveLockFile(CommonConstants.LockType lockType)
        {
            // The initial empty struct is replaced on every pass of the loop, so the caller only
            // ever receives a parsed file or null.
            ExclusiveLockStruct exclusiveLockStruct_Reader = new ExclusiveLockStruct();
            string filePath = this.GetExclusiveLockFilePath(lockType);
            // Tries up to five times and stops at the first non-null result. A missing file sets
            // null without sleeping, so those passes run back to back. A read or parse exception
            // waits 100 ms before the next pass, so the worst case is about half a second.
            for (int i = 0; i < 5;i++)
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        exclusiveLockStruct_Reader = (ExclusiveLockStruct)new ExclusiveLockStruct().DeserializeFromFile(filePath);
                    }
                    else
                    {
                        exclusiveLockStruct_Reader = null;
                    }
                }
                catch
                {
                    exclusiveLockStruct_Reader = null;
                    //読み込み失敗時は少し待ってから再試行する
                    System.Threading.Thread.Sleep(100);
                }
                if (exclusiveLockStruct_Reader != null)
                {
                    break;
                }
             }

             // Null here means the file was absent, or could not be deserialized, on every one of
             // the five attempts.
             return exclusiveLockStruct_Reader;
        }

        /// <summary>
        /// 排他ロックファイルを削除する.
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public void DeleteExclusiveLockFile(CommonConstants.LockType lockType)
        {
            // The retrying delete runs only when the file exists, so deleting a lock that is
            // already gone does nothing.
            string lockFilePath = this.GetExclusiveLockFilePath(lockType);
            if (File.Exists(lockFilePath))
            {
                OperateFolder.RetryDeleteFile(lockFilePath, true, 20, 500);
            }
        }

        /// <summary>
        /// アプリケーションロックファイルが存在するかの判定.
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public bool ExclusiveLockStructExists(CommonConstants.LockType lockType)
        {
            string filePath = this.GetExclusiveLockFilePath(lockType);
            bool fileExists = File.Exists(filePath);
            return fileExists;
        }

        /// <summary>
        /// 自分が作成した排他ファイルかどうかの判定.
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public bool CheckCreatedMyExclusiveLock(CommonConstants.LockType lockType)
        {
            bool result = true;

            // A missing lock file counts as not created by this process.
            if (File.Exists(this.GetExclusiveLockFilePath(lockType)))
            {
                ExclusiveLockStruct exclusiveLockStruct_Reader = this.LoadExclusiveLockFile(lockType);

                // Ownership requires the MAC address, host name and user name to all match the
                // current environment. UserPathCode and Update are not compared, and a file that
                // could not be read after the retries yields false.
                if (exclusiveLockStruct_Reader != null
                    && exclusiveLockStruct_Reader.exclusiveLockStruct_Writer.MacAddress == IxleRioUtility.GetMacAddress()
                    && exclusiveLockStruct_Reader.exclusiveLockStruct_Writer.Host == Environment.MachineName
                    && exclusiveLockStruct_Reader.exclusiveLockStruct_Writer.User == Environment.UserName)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                // ファイルが見つからない
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 排他ファイルのファイルパスを取得する。
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        public string GetExclusiveLockFilePath(CommonConstants.LockType lockType)
        {
            // The result is the exctrl folder combined with the file name registered for lockType.
            string localAppDataPath = IxleRioUtility.GetExctrlFolderPath();
            string dataPath = Path.Combine(
                localAppDataPath
                , CommonConstants.LockFileDictionary[lockType]
                );
            return dataPath;
        }

        /// <summary>
        /// 操作中の排他ファイルを作成していないかを確認
        /// </summary>
        /// <returns>
        /// 現在作成中:true
        /// 作成していない:false
        /// </returns>
        public bool CheckCreatedMyExclusiveLock()
        {
            bool result = false;
            // Checks every LockType value in declaration order and returns true at the first lock
            // file that belongs to this machine and user. Each check reads its file through the
            // retrying loader.
            foreach (CommonConstants.LockType lockType in Enum.GetValues(typeof(CommonConstants.LockType)))
            {
                if (this.CheckCreatedMyExclusiveLock(lockType))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 排他ファイルの作者がアクティブ状態か判定する.
        /// </summary>
        /// <param name="lockType">ロック対象のリソース</param>
        /// <returns>ExclusiveLockUserIncrementIsWorkingResult</returns>
        public CommonConstants.ExclusiveLockUserIncrementIsWorkingResult ExclusiveLockUserIncrementIsWorking(CommonConstants.LockType lockType)
        {
            // None is only a starting value; each branch below overwrites it, so it is never
            // returned.
            CommonConstants.ExclusiveLockUserIncrementIsWorkingResult result = CommonConstants.ExclusiveLockUserIncrementIsWorkingResult.None;
            // Null from the loader covers both a missing file and an unreadable one, and both map
            // to ExclusiveLockNotFound.
            ExclusiveLockStruct exclusiveLockStruct_Reader = this.LoadExclusiveLockFile(lockType);
            if (exclusiveLockStruct_Reader != null)
            {
                string lockMacAdress = exclusiveLockStruct_Reader.exclusiveLockStruct_Writer.MacAddress;
                string lockUser = exclusiveLockStruct_Reader.exclusiveLockStruct_Writer.User;
                // The liveness lookup uses only the holder's MAC address and user name, not the
                // host. IncrementStructEditor decides whether that holder is still working.
                IncrementFileSearchInfo info = new IncrementFileSearchInfo(lockMacAdress, lockUser);
                if (InstanceCommonModule.IncrementStructEditor.IncrementIsWorking(info))
                {
                    result = CommonConstants.ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockUserAlive;
                }
                else
                {
                    result = CommonConstants.ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockUserDead;
                }
            }
            else
            {
                result = CommonConstants.ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockNotFound;
            }
            return result;
        }
    }

}
