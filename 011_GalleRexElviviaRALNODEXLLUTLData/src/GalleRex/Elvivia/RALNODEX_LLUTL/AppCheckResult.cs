using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーションチェック結果基底クラス
    /// </summary>
    public class AppCheckResult
    {
        /// <summary>エラー情報リスト</summary>
        protected List<AppError> _errorList = new List<AppError>();

        /// <summary>
        /// クラスを初期化する(エラーなし)
        /// </summary>
        public AppCheckResult()
        {
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="error">エラー情報</param>
        public AppCheckResult(AppError error)
        {
            _errorList.Add(error);
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorList">エラー情報リスト</param>
        public AppCheckResult(List<AppError> errorList)
        {
            _errorList.AddRange(errorList);
        }

        /// <summary>
        /// エラーの有無
        /// </summary>
        public bool IsError
        {
            get { return _errorList.Count > 0; }
        }

        /// <summary>
        /// エラー情報リスト
        /// </summary>
        public List<AppError> ErrorList
        {
            get { return _errorList; }
        }
    }
}
