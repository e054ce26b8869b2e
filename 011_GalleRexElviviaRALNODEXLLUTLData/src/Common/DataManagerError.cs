namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理エラー情報基底クラス
    /// </summary>
    public class DataManagerError : AppError
    {
        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorTitle">エラーメッセージ</param>
        public DataManagerError(AppErrorCode errorCode, string errorTitle)
            : base(errorCode, errorTitle)
        {
        }
    }
}
