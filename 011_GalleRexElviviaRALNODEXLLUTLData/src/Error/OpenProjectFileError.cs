using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// プロジェクトファイルオープンエラー
    /// </summary>
    public class OpenProjectFileError : DataManagerError
    {
        /// <summary>
        /// プロジェクトファイルオープンエラー
        /// </summary>
        /// <param name="_errorCode"></param>
        public OpenProjectFileError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.OpenProjectFileErrorMessage)
        {

        }
    }
}
