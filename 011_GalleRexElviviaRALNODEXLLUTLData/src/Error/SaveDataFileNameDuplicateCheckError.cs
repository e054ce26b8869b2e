/*
 * An error raised when a save-to file name duplicates another one. It takes its message from the
 * resource file and changes the icon id on its error code.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// 保存先ファイル名重複エラー
    /// </summary>
    public class SaveDataFileNameDuplicateCheckError : DataManagerError
    {
        /// <summary>
        /// 保存先ファイル名重複エラー
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        public SaveDataFileNameDuplicateCheckError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.SaveDataFileNameDuplicateCheckErrorMessage)
        {
            // This runs after the base constructor, so it changes the icon id on the error code
            // object that the base already holds.
            this._errorCode.GuiIconId = 3;
        }
    }
}
