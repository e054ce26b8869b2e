using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理チェック結果クラス
    /// </summary>
    public class DataManagerCheckResult : AppCheckResult
    {
        /// <summary>
        /// クラスを初期化する
        /// </summary>
        public DataManagerCheckResult()
        {
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="error">エラー情報</param>
        public DataManagerCheckResult(AppError error)
            : base(error)
        {
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorList">エラー情報リスト</param>
        public DataManagerCheckResult(List<AppError> errorList)
            : base(errorList)
        {
        }
    }
}
