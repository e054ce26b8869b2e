using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// デバイスデータ点数チェックエラー
    /// </summary>
    public class DeviceDataPointsCheckError : DataManagerError
    {
        /// <summary>
        /// デバイスデータ点数チェックエラーコンストラクタ
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        public DeviceDataPointsCheckError(AppErrorCode _errorCode) : base(_errorCode, string.Format(Properties.Resources.DeviceDataPointsCheckErrorMessage, 128))
        {

        }

        /// <summary>
        /// デバイスデータ点数チェックエラーコンストラクタ
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public DeviceDataPointsCheckError(AppErrorCode _errorCode, string errorMessage) : base(_errorCode, errorMessage)
        {

        }

    }//デバイスデータ点数チェックエラー

}//GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
