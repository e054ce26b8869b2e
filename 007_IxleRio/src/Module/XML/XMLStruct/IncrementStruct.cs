/*
 * Maintains a small heartbeat file per machine and user so that one instance can tell whether
 * another is still active. UpdateIncrementStruct writes the current Unix time in seconds.
 * IncrementIsWorking reads the file for a chosen machine and user and treats it as active only if
 * that time is no more than ten minutes old. DeleteIncrementStruct removes the file. Both the
 * reader and the writer rename the .icf file to a .xml file of the same base name while they work
 * on it, so a reader that sees the .xml file waits for the other side to finish.
 * IncrementFileSearchInfo builds both names from a MAC address and a user name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// インクリメントファイル(XMLデータ)構造体
    /// </summary>
    [XmlRoot("increment")]
    public class IncrementStruct : XmlBase
    {
        /// <summary>
        /// ファイル更新日時
        /// </summary>
        [XmlAttribute("updateTime")]
        public long UpdateTime { get; set; }
    }

    /// <summary>
    /// インクリメントファイル構造体操作クラス
    /// </summary>
    public class IncrementStructEditor
    {
        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        private static IncrementStructEditor s_IncrementStructEditor;

        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns></returns>
        public static IncrementStructEditor GetInstance()
        {
            // Returns one shared instance, created on the first call.
            if (s_IncrementStructEditor == null)
            {
                s_IncrementStructEditor = new IncrementStructEditor();
            }
            return s_IncrementStructEditor;
        }
        
        /// <summary>
        /// インクリメントファイルを更新する(ファイル更新日時を最新にする)
        /// </summary>
        /// <returns>成功時：true、失敗時：false</returns>
        public bool UpdateIncrementStruct()
        {
            bool result = true;
            try
            {
                // The heartbeat file is written under the folder from GetExctrlFolderPath, but
                // only when the shared-path root data folder exists. Otherwise false is returned
                // and the file is left as it is.
                if (Directory.Exists(IxleRioUtility.SelectRootDataFolderPath(CommonConstants.DataAccessMode.SharePath)))
                {
                    IncrementStruct incrementStruct = new IncrementStruct();
                    // Seconds since the Unix epoch. IncrementIsWorking compares this value with
                    // the current time in the same unit.
                    incrementStruct.UpdateTime = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds);
                    result = SaveIncrementStruct(incrementStruct);
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                // Any exception, including one from the folder check itself, is reported as false.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// インクリメント動作中かの確認
        /// </summary>
        /// <returns>動作している場合はtrue、動作していない場合はfalse</returns>
        public bool IncrementIsWorking(IncrementFileSearchInfo incrementFileSearchInfo)
        {
            bool result = true;
            //エラーが発生したら、データが読み込めなかった場合は、動作していないとみなす。
            IncrementStruct incrementInfo = LoadIncrementStruct(incrementFileSearchInfo);

            // Null covers a missing file, a file that could not be read after retries, and a
            // corrupt file that was deleted. All of these count as not running.
            if (incrementInfo == null)
            {
                result = false;
            }
            else
            {
                DateTime now = IxleRioUtility.LocalTimeFromUnixTime(IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds), CommonConstants.TimeScale.Seconds);
                // Both times go through the same conversion, so the local-time step does not
                // change their difference.
                DateTime updated = IxleRioUtility.LocalTimeFromUnixTime(incrementInfo.UpdateTime, CommonConstants.TimeScale.Seconds);

                TimeSpan ts = now - updated;

                //インクリメントファイルの更新日時から10分を超えていたら動作していないとみなす
                if (ts.TotalMinutes> 10)	
                {
                    // The check is strictly more than ten minutes. An update at 12:00:00 checked
                    // at 12:10:00 gives 10.0 and still counts as running; checked at 12:10:01 it
                    // gives about 10.02 and counts as stopped.
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// インクリメントファイルを削除
        /// </summary>
        public void DeleteIncrementStruct(IncrementFileSearchInfo incrementFileSearchInfo = null)
        {
            if (incrementFileSearchInfo == null)
            {
                // Without search info, the file of the local machine and current user is deleted.
                incrementFileSearchInfo = new IncrementFileSearchInfo("", "");
            }
            string sourceFilePath = GetFilePath(CommonConstants.IncrementFilePathType.icf, incrementFileSearchInfo);

            String msg = String.Format("指定されたユーザのインクリメントファイル({0})を削除する。", sourceFilePath);
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", msg, "");

            OperateFolder.DeleteFile(sourceFilePath, true);
        }

        /// <summary>
        /// インクリメントファイルを読み込む
        /// </summary>
        private IncrementStruct LoadIncrementStruct(IncrementFileSearchInfo incrementFileSearchInfo = null)
        {
            IncrementStruct loadIncrementStruct = new IncrementStruct();
            if (incrementFileSearchInfo == null)
            {
                loadIncrementStruct = null;
            }
            string sourceFilePath = GetFilePath(CommonConstants.IncrementFilePathType.icf, incrementFileSearchInfo);
            string tempFilePath = GetFilePath(CommonConstants.IncrementFilePathType.xml, incrementFileSearchInfo);
            //テンポラリファイルが残っている場合、インクリメントファイルを作成中であるため
            //作成完了まで待機する（5秒経っても残っている場合は作成途中で残されたものとみなす）
            bool flag = true;
            int waitCount = 0;
            while (flag)
            {
                // The .xml file exists while a save or another load has the data renamed. The
                // count is compared before it is incremented, so with the file present the loop
                // sleeps 50 times for 100 ms, about 5 s. It then stops waiting and goes on to read
                // the .icf file anyway.
                if (!File.Exists(tempFilePath) || waitCount++ >= 50)
                {
                    flag = false;
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // No .icf file, either absent or currently renamed, means there is no heartbeat to
            // read, so null is returned.
            if (!File.Exists(sourceFilePath))
            {
                loadIncrementStruct = null;
            }
            else
            {
                // Set when a read attempt throws. The failed file is deleted in that case, so
                // retrying would find nothing.
                var fileNgFlag = false;
                //読み込みに失敗したらリトライする
                for (var retryCount = 0; retryCount < 5; retryCount++)
                {
                    //読み込み可能になるまで待機
                    CommonConstants.IsFileLockedResult isLocked = CommonConstants.IsFileLockedResult.Lock;
                    // Polls with no delay until IsFileLocked reports anything other than Lock.
                    while (isLocked == CommonConstants.IsFileLockedResult.Lock)
                    {
                        isLocked = IxleRioUtility.IsFileLocked(sourceFilePath);
                    }

                    switch (isLocked)
                    {
                        // The file vanished between checks. This attempt ends with null and the
                        // next retry starts.
                        case CommonConstants.IsFileLockedResult.FileNotFound:
                            loadIncrementStruct = null;
                            break;
                        case CommonConstants.IsFileLockedResult.NotLock:
                            // Renaming to .xml signals that the file is in use, so another reader
                            // waits in the loop above. The .icf name is restored after
                            // deserializing.
                            try
                            {
                                //ファイル名を退避
                                File.Move(sourceFilePath, tempFilePath);
                                //ファイル読み込み
                                loadIncrementStruct = (IncrementStruct)loadIncrementStruct.DeserializeFromFile(tempFilePath);
                                //ファイル名を元に戻す
                                File.Move(tempFilePath, sourceFilePath);
                            }
                            catch
                            {
                                // Any failure here ends the retries after this attempt.
                                fileNgFlag = true;
                                //他のプロセスがファイルを操作中かファイルが壊れている可能性
                                string actionFile = "";
                                // Whichever name currently exists is deleted: the .xml one if the
                                // rename went through, otherwise the .icf one. If neither exists,
                                // the path stays empty.
                                if (File.Exists(tempFilePath)) { actionFile = tempFilePath; }
                                else if (File.Exists(sourceFilePath)) { actionFile = sourceFilePath; }

                                IxleRioUtility.WriteApplicationErrorLog($"インクリメントファイル({actionFile})の読み込みに失敗しました。");
                                IxleRioUtility.WriteApplicationErrorLog($"読み込みに失敗したインクリメントファイル({actionFile})を削除します。");
                                //読み込みに失敗したインクリメントファイルは削除する
                                OperateFolder.DeleteFile(actionFile, true);
                                //エラーが発生したらエラーがあったと返す
                                loadIncrementStruct = null;
                            }
                            break;
                        // Other lock results leave the value unchanged and move on to the next
                        // retry.
                        default:
                            break;
                    }

                    // Stops after a successful load or after a failure. Otherwise up to five
                    // attempts are made.
                    if (loadIncrementStruct != null || fileNgFlag) break;
                }
            }
            return loadIncrementStruct;
        }

        /// <summary>
        /// インクリメントファイルを保存する
        /// </summary>
        private bool SaveIncrementStruct(IncrementStruct saveIncrementStruct)
        {
            bool result = true;

            // Always targets the local machine and current user file, so a process refreshes only
            // its own heartbeat.
            var incrementFileSearchInfo = new IncrementFileSearchInfo("", "");
            string sourceFilePath = GetFilePath(CommonConstants.IncrementFilePathType.icf, incrementFileSearchInfo);
            string tempFilePath = GetFilePath(CommonConstants.IncrementFilePathType.xml, incrementFileSearchInfo);

            try
            {
                //ファイル名を退避
                if (File.Exists(sourceFilePath))
                {
                    // Renaming first makes readers see the .xml file and wait while it is
                    // rewritten.
                    File.Move(sourceFilePath, tempFilePath);
                }
                //ファイル書き込み
                saveIncrementStruct.SerializeToFile(tempFilePath);
                //ファイル名を元に戻す
                if (File.Exists(tempFilePath))
                {
                    // Restores the .icf name that readers look for. Any exception in these steps
                    // makes the method return false.
                    File.Move(tempFilePath, sourceFilePath);
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// インクリメントファイルのフルパスを取得
        /// </summary>
        /// <param name="incrementFilePathType"></param>
        private string GetFilePath(CommonConstants.IncrementFilePathType incrementFilePathType, IncrementFileSearchInfo incrementFileSearchInfo)
        {
            string targetFilePath = "";
            // The two names share the folder from GetExctrlFolderPath and differ only in
            // extension. An unknown type combines that folder with an empty name.
            switch (incrementFilePathType)
            {
                case CommonConstants.IncrementFilePathType.xml:
                    targetFilePath = incrementFileSearchInfo.IncrementFileName_xml;
                    break;
                case CommonConstants.IncrementFilePathType.icf:
                    targetFilePath = incrementFileSearchInfo.IncrementFileName_icf;
                    break;
                default:
                    break;
            }
            return Path.Combine(IxleRioUtility.GetExctrlFolderPath(""), targetFilePath);
        }
    }

    /// <summary>
    /// Names the heartbeat file of one machine and user pair.
    /// </summary>
    public class IncrementFileSearchInfo
    {
        public string MacAddress = "";
        public string UserName = "";
        public string IncrementFileName_icf = "";
        public string IncrementFileName_xml = "";

        public IncrementFileSearchInfo(string macAddress = "", string userName = "")
        {
            // If either argument is blank, both are replaced by the local MAC address and current
            // user, so a half-given pair never mixes the two. For example, ("m1", "u1") gives
            // m1_u1.icf and m1_u1.xml, while ("m1", "") gives the local pair.
            if (string.IsNullOrWhiteSpace(macAddress) || string.IsNullOrWhiteSpace(userName))
            {
                MacAddress = IxleRioUtility.GetMacAddress();
                UserName = System.Environment.UserName;
            }
            else
            {
                this.MacAddress = macAddress;
                this.UserName = userName;
            }

            IncrementFileName_icf = MacAddress + "_" + UserName + ".icf";
            IncrementFileName_xml = MacAddress + "_" + UserName + ".xml";
        }
    }
}
