/*
 * Extends the shared download state with the language code, document type, freshness state and an
 * optional earlier parsed list for one download-list file, all as plain get/set pairs with no
 * validation.
 */
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.Download
{
    /// <summary>
    /// 開かれる側とダウンロード対象ファイル格納用クラス
    /// </summary>
    public class DownloadListQueue : DownloadQueueBase
    {
        /// <summary>
        /// Starts as oldVersionDownloaded, so an entry counts as needing an update until a
        /// freshness check assigns another state.
        /// </summary>
        private CommonConst.EnumDownloadListState _downloaded = CommonConst.EnumDownloadListState.oldVersionDownloaded;

        public CommonConst.EnumDownloadListState Downloaded { get => _downloaded; set => _downloaded = value; }

        public string LanguageId { get => _languageId; set => _languageId = value; }
        public CommonConst.EnumDocType DocType { get => _docType; set => _docType = value; }
        public DownloadListStruct OldDownLoadListStruct { get => _oldDownLoadListStruct; set => _oldDownLoadListStruct = value; }

        private string _languageId = string.Empty;
        private CommonConst.EnumDocType _docType;
        private DownloadListStruct _oldDownLoadListStruct;
    }
}
