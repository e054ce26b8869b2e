namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーションエラー情報基底クラス
    /// </summary>
    public class AppError
    {
        /// <summary>エラーコード</summary>
        protected AppErrorCode _errorCode;
        /// <summary>エラーメッセージ</summary>
        protected string _errorTitle;

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorTitle">エラーメッセージ</param>
        public AppError(AppErrorCode errorCode, string errorTitle)
        {
            _errorCode = errorCode;
            _errorTitle = errorTitle;
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorTitle
        {
            get { return _errorTitle; }
        }
    }
}
