namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// デバイス名・サイズ変換関連情報クラス
    /// </summary>
    public class ConvertDeviceNameInfo
    {
        #region Pubric Filed
        /// <summary>
        /// デバイス名
        /// </summary>
        public string _deviceName;
        /// <summary>
        /// デバイスサイズ形式
        /// </summary>
        public string _format;
        #endregion

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="deviceName">デバイス名</param>
        /// <param name="format">デバイスサイズ形式</param>
        public ConvertDeviceNameInfo(string deviceName, string format)
        {
            _deviceName = deviceName;
            _format = format;
        }
    }
}
