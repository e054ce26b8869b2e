using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// 設定最大値チェックエラー
    /// </summary>
    public class SettingMaxCheckError : DataManagerError
    {
        /// <summary>
        /// 設定最大値チェックエラー
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        /// <param name="settingDataMax">設定最大値</param>
        public SettingMaxCheckError(AppErrorCode _errorCode, int settingDataMax) 
            : base(_errorCode, string.Format(Properties.Resources.SettingMaxCheckErrorMessage, settingDataMax.ToString()))
        {

        }

    }
}
