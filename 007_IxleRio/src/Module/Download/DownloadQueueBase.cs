/*
 * Holds the state shared by every queued download: source URL, local file paths, file type and
 * independent status flags for busy, result, cancel, pause, error, timeout and parse success. Each
 * member is a plain field behind a get/set pair with no validation, so nothing here prevents
 * contradictory flag combinations such as busy and cancelled together.
 */
using System;
using IxleRio.Module.Common;

namespace IxleRio.Module.Download
{
    /// <summary>
    /// 開かれる側とダウンロード対象ファイル格納用クラス
    /// </summary>
    public abstract class DownloadQueueBase
    {
        private bool _isBusy = false;
        private bool _isResult = false;
        private bool _isCancel = false;
        private bool _isPause = false;
        private bool _isError = false;
        /// <summary>
        /// The exception object is kept apart from the IsError flag, and nothing in this class
        /// keeps the two in step, so code that sets one has to set the other itself.
        /// </summary>
        private Exception _error = null;
        private bool _isTimeOut = false;
        /// <summary>
        /// The URL and both paths start as empty strings rather than null.
        /// </summary>
        private string _url = "";
        private string _filePath = "";
        private string _emppFilePath = "";
        private CommonConst.EnumFileType _fileType;
        private bool _isSuccessParse = false;

        public bool IsBusy { get => _isBusy; set => _isBusy = value; }
        public bool IsResult { get => _isResult; set => _isResult = value; }
        public bool IsCancel { get => _isCancel; set => _isCancel = value; }
        public bool IsPause { get => _isPause; set => _isPause = value; }
        public bool IsError { get => _isError; set => _isError = value; }
        public Exception Error { get => _error; set => _error = value; }
        public bool IsTimeOut { get => _isTimeOut; set => _isTimeOut = value; }
        public string Url { get => _url; set => _url = value; }
        public string FilePath { get => _filePath; set => _filePath = value; }
        public string EmppFilePath { get => _emppFilePath; set => _emppFilePath = value; }
        public CommonConst.EnumFileType FileType { get => _fileType; set => _fileType = value; }
        public bool IsSuccessParse { get => _isSuccessParse; set => _isSuccessParse = value; }
    }
}
