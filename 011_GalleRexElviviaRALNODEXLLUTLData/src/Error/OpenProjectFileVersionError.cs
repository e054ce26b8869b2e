using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// プロジェクトファイルバージョンチェックエラー
    /// </summary>
    public class OpenProjectFileVersionError : DataManagerError
    {
        /// <summary>
        /// プロジェクトファイルバージョンチェックエラー
        /// </summary>
        /// <param name="_errorCode"></param>
        public OpenProjectFileVersionError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.OpenProjectFileVersionError)
        {

        }
    }
}
