/*
 * Keeps one current DownloadingFileInfo and a list of them in static fields, shared by the whole
 * process and reached through getters and setters. Each setter replaces the stored reference
 * rather than copying values into it.
 */
using System.Collections.Generic;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Download;

namespace IxleRio.Module.Documents
{
    class DocumentListManager
    {
        /// <summary>
        /// Starts as an empty object, so the getter returns non-null until a caller passes null to
        /// the setter.
        /// </summary>
        private static DownloadingFilesInfoListManager.DownloadingFileInfo s_downloadingFileInfo = new DownloadingFilesInfoListManager.DownloadingFileInfo();
        public static DownloadingFilesInfoListManager.DownloadingFileInfo DownloadingFileInfo { get { return s_downloadingFileInfo; } }
        public static void SetDownloadingFileInfo(DownloadingFilesInfoListManager.DownloadingFileInfo setVal) { s_downloadingFileInfo = setVal; }

        private static List<DownloadingFilesInfoListManager.DownloadingFileInfo> s_downloadingFileInfoList = new List<DownloadingFilesInfoListManager.DownloadingFileInfo>();
        public static List<DownloadingFilesInfoListManager.DownloadingFileInfo> DownloadingFilesInfoList { get { return s_downloadingFileInfoList; } }
        /// <summary>
        /// Swaps the reference, so code holding the list from an earlier getter call keeps the old
        /// list.
        /// </summary>
        public static void SetDownloadingFilesInfoList(List<DownloadingFilesInfoListManager.DownloadingFileInfo> setVal) { s_downloadingFileInfoList = setVal; }
    }
}
