using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// デバイスデータ種別確認エラー
    /// </summary>
    public class DeviceDataTypeCheckWordError : DataManagerError
    {

        /// <summary>
        /// ワードデバイス指定時に使用できないデバイスが指定された
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        public DeviceDataTypeCheckWordError(AppErrorCode _errorCode) : base(_errorCode, Properties.Resources.DeviceDataTypeCheckWordErrorMessage)
        {

        }

    }
}
