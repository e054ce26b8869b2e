using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// ELVIVIA共通ソフトウェア Data Common例外クラス
    /// </summary>
    public class DataManagerException : AppException
    {
        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="error">エラー情報</param>
        public DataManagerException(AppError error) : 
            base(error) 
        { 
            _result = new DataManagerCheckResult(error);
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorList">エラー情報リスト</param>
        public DataManagerException(List<AppError> errorList) :
            base(errorList) 
        { 
            _result = new DataManagerCheckResult(errorList); 
        }
    }
}
