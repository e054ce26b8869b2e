using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// プロジェクトオープンエラー
    /// </summary>
    public class OpenProjectError : DataManagerError
    {
        /// <summary>
        /// プロジェクトオープンエラー
        /// </summary>
        /// <param name="_errorCode"></param>
        public OpenProjectError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.OpenProjectErrorMessage)
        {

        }

    }//プロジェクトオープンエラー

}//GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
