using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    /// <summary>
    /// 数値チェックエラー
    /// </summary>
    public class NumberCheckError : DataManagerError
    {

        /// <summary>
        /// 数値チェックエラー
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        public NumberCheckError(AppErrorCode _errorCode) : base(_errorCode, Properties.Resources.NumberCheckErrorMessage)
        {

        }

        /// <summary>
        /// 数値チェックエラー
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        /// <param name="Max">最大値</param>
        /// <param name="Min">最小値</param>
        public NumberCheckError(AppErrorCode _errorCode, long Max, long Min) 
            : base(_errorCode, string.Format(Properties.Resources.NumberCheckErrorMessage2, Min, Max))
        {

        }

        /// <summary>
        /// 数値チェックエラー
        /// </summary>
        /// <param name="_errorCode">ｴﾗｰ種別一覧</param>
        /// <param name="ErrMsg">エラーメッセージ</param>
        public NumberCheckError(AppErrorCode _errorCode, string ErrMsg)
            : base(_errorCode, ErrMsg)
        {

        }

    }
}
