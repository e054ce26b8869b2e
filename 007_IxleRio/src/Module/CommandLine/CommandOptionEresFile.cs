/*
 * Builds a file name from an error code and a window handle, prefixed "RP" or "CR" and followed by
 * the handle as eight uppercase hex digits, and records the per-user local folder as the save
 * directory.
 */
using System;
using IxleRio.Module.Common;

namespace IxleRio.Module.CommandLine
{
    public class CommandOptionEresFile
    {
        /// <summary>
        /// エラーの種類
        /// </summary>
        private int _errorCode = -1;

        /// <summary>
        /// ウィンドウハンドル
        /// </summary>
        private IntPtr _windowHandle = new IntPtr(0);

        /// <summary>
        /// ウィンドウハンドルから作るファイル名
        /// </summary>
        private string _windowHandleFileName = "";

        /// <summary>
        /// 保存ディレクトリ
        /// </summary>
        private string _saveDirPath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="erroCode">エラーコード</param>
        /// <param name="windowHandle">ウィンドウハンドル</param>
        public CommandOptionEresFile(int erroCode, IntPtr windowHandle)
        {
            _errorCode = erroCode;
            _windowHandle = windowHandle;
            int windowHandleInt = (int)_windowHandle;
            // Starts with "RP" and keeps it only for the contents-reported code, so a handle of
            // 0x1A2B gives "RP00001A2B".
            _windowHandleFileName = "RP" + windowHandleInt.ToString("X8").ToUpper();
            // Any other error code replaces the name with the "CR" form, for example "CR00001A2B".
            if (erroCode != CommandOptionReadValues.ERROR_CODE_CONTENTS_REPOTED)
            {
                _windowHandleFileName = "CR" + windowHandleInt.ToString("X8").ToUpper();
            }
            _saveDirPath = IxleRioUtility.GetLocalUserFolderPath();
        }
    }
}
