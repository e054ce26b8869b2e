/*
 * Holds the state of one queued document download: its database registration state, its download
 * status, the document item and the software version. Each value is exposed through a plain
 * get/set property with no checks or side effects. The class adds these four values to
 * DownloadQueueBase and has no logic of its own, so the code that fills and reads a queue entry
 * decides when each value changes.
 */
using static IxleRio.Module.Common.CommonConst;
using System.Xml.Serialization;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.Download
{
    public class DownloadDocumentQueue:DownloadQueueBase
    {
        /// <summary>
        /// DB登録状態
        /// </summary>
        private EnumRegistrationState _registered;

        /// <summary>
        /// ステータス
        /// </summary>
        private EnumDownloadState _status = EnumDownloadState.downloadWait;

        /// <summary>
        /// ドキュメント
        /// </summary>
        private IDocumentClassItem _document;

        /// <summary>
        /// ソフトバージョン
        /// </summary>
        private SoftwareVersion _software;

        /// <summary>
        /// DB登録状態
        /// </summary>
        public EnumRegistrationState Registered
        {
            get { return _registered; }
            set { _registered = value; }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        public EnumDownloadState Status
        {
            // Returns downloadWait until a caller assigns another state, because the field is
            // initialised to that value.
            get
            { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// ドキュメント
        /// </summary>
        public IDocumentClassItem Document
        {
            get { return _document; }
            set { _document = value;}
        }

        /// <summary>
        /// ソフトバージョン
        /// </summary>
        public SoftwareVersion Software
        {
            get { return _software; }
            set { _software = value; }
        }
    }
}
