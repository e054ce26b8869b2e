/*
 * Records when automatic sync last ran and decides whether enough time has passed to run it again.
 * SetAutoSyncTimeStamp writes the current local time as text to a file in the local user folder.
 * IsAutoSyncViable reads that time back and compares the minutes elapsed with the configured sync
 * interval. A missing or unreadable file counts as the Unix epoch, so sync is treated as long
 * overdue.
 */
using System;
using System.IO;
using IxleRio.Module.Common;

namespace IxleRio.Module.DataSync
{
    public class AutoSyncTimeChecker
    {
        static private AutoSyncTimeChecker s_AutoSyncTimeChecker = null;

        private AutoSyncTimeChecker()
        {
        }

        public static AutoSyncTimeChecker GetInstance()
        {
            if (s_AutoSyncTimeChecker == null)
            {
                s_AutoSyncTimeChecker = new AutoSyncTimeChecker();
            }
            return s_AutoSyncTimeChecker;
        }

        /// <summary>
        /// 自動同期実行時にタイムスタンプを設定(ファイルに書き込み)する
        /// </summary>
        public void SetAutoSyncTimeStamp()
        {
            var syncTimeStampFilePath = this.GetFilePath();
            using (FileStream syncTimeStampFileStream = new FileStream(syncTimeStampFilePath, FileMode.OpenOrCreate))
            using (StreamWriter textWriter = new StreamWriter(syncTimeStampFileStream))
            {
                // The stream is truncated first because OpenOrCreate keeps existing bytes, and a
                // shorter new timestamp would otherwise leave old characters after it.
                syncTimeStampFileStream.SetLength(0);
                textWriter.Write(DateTime.Now.ToString(CommonConstants.DatetimeFormat));
            }
        }

        private DateTime LoadAutoSyncTimeStamp()
        {
            DateTime loadedTimeStamp;
            var syncTimeStampFilePath = this.GetFilePath();
            if (File.Exists(syncTimeStampFilePath) == true)
            {
                try
                {
                    using (FileStream syncTimeStampFileStream = new FileStream(syncTimeStampFilePath, FileMode.Open))
                    using (StreamReader textReader = new StreamReader(syncTimeStampFileStream))
                    {
                        // Only the first line is parsed; any read or parse failure falls through
                        // to the catch and yields the epoch.
                        loadedTimeStamp = DateTime.Parse(textReader.ReadLine());
                    }
                }
                catch
                {
                    loadedTimeStamp = IxleRioUtility.UNIX_EPOCH;
                }
            }
            else
            {
                loadedTimeStamp = IxleRioUtility.UNIX_EPOCH;
            }
            return loadedTimeStamp;
        }


        public bool IsAutoSyncViable()
        {
            bool canSync = true;

            var syncTimeStamp = this.LoadAutoSyncTimeStamp();
            var timeDifference = DateTime.Now - syncTimeStamp;

            // SyncTime times 60 is compared with elapsed minutes; for example, SyncTime 2 gives
            // 120, so a stamp written 90 minutes ago returns false and one written 120 minutes ago
            // returns true.
            float threthold = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).ShareSetting.DataSyncSetting.SyncTime * 60f;
            if (timeDifference.TotalMinutes >= threthold)
            {
                canSync = true;
            }
            else
            {
                canSync = false;
            }
            return canSync;
        }

        private string GetFilePath()
        {
            string filePath = Path.Combine(
                IxleRioUtility.GetLocalUserFolderPath(),
                "AutoSyncTimeStamp.txt");
            return filePath;
        }
    }
}
