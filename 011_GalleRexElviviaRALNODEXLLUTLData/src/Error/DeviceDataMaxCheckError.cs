using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// デバイスデータ最大値チェックエラー
    /// </summary>
    public class DeviceDataMaxCheckError : DataManagerError
    {
        /// <summary>
        /// デバイスデータ最大値チェックエラーコンストラクタ
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        /// <param name="deviceDataMax">入力最大値</param>
        public DeviceDataMaxCheckError(AppErrorCode _errorCode, int deviceDataMax) : base(_errorCode, string.Format(Properties.Resources.DeviceDataMaxCheckErrorMessage, deviceDataMax.ToString()))
        {

        }

    }//デバイスデータ最大値チェックエラー

}//GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
