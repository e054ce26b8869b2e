/*
 * An exception that carries its errors in an AppCheckResult, built from one AppError or from a
 * list of them.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーション例外基底クラス
    /// </summary>
    public class AppException : Exception
    {
        /// <summary>チェック結果</summary>
        protected AppCheckResult _result;

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="error">エラー情報</param>
        public AppException(AppError error)
            : base(error.ErrorTitle)
        {
            // The title of the single error also becomes the exception's Message.
            _result = new AppCheckResult(error);
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorList">エラー情報リスト</param>
        public AppException(List<AppError> errorList)
        {
            // No message is passed to the base here, and the errors are copied, so later changes
            // to the caller's list do not reach the result.
            _result = new AppCheckResult(errorList);
        }
    }
}
