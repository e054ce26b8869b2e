/*
 * Describes one file to be downloaded through the nested DownloadingFileInfo type, which pairs a
 * file name with its size. The size is a long, so values above the int range fit. The outer class
 * has no state or methods of its own, so it serves only as a container for that nested type.
 */
using static IxleRio.Module.Common.CommonConstants;
using IxleRio.Module.Common;
using System.Xml.Serialization;

namespace IxleRio.Module.Download
{
    /// <summary>
    /// ダウンロード対象ファイル情報を取り扱うクラス
    /// </summary>
    public class DownloadingFilesInfoListManager
    {
        /// <summary>
        /// ダウンロード対象データ情報を格納したインスタンス
        /// </summary>
        public class DownloadingFileInfo
        {
            /// <summary>
            /// An entry read before it is filled gives an empty name and a size of 0, not null.
            /// </summary>
            private string _downloadingFileName = string.Empty;
            private long _downloadingFileSize = 0;

            /// <summary>
            /// ダウンロード対象ファイル名
            /// </summary>
            public string DownloadingFileName
            {
                get { return _downloadingFileName; }
                set
                {
                    _downloadingFileName = value;
                }
            }
            /// <summary>
            /// ダウンロードファイルサイズ
            /// </summary>
            public long DownloadingFileSize
            {
                get
                {
                    return _downloadingFileSize;
                }
                set
                {
                    _downloadingFileSize = value;
                }
            }
        }
    }
}
