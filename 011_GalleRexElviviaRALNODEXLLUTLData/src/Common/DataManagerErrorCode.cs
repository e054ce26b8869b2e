namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理エラーコードクラス
    /// </summary>
    public class DataManagerErrorCode : AppErrorCode
    {
        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="_libraryFunctionId">ライブラリ機能コード</param>
        /// <param name="_libraryUniqueCode">ライブラリオリジナルコード</param>
        public DataManagerErrorCode(ushort _libraryFunctionId, ushort _libraryUniqueCode)
        {
            this._guiIconId = 3;
            this._guiScreenId = 0;
            this._guiUniqueCode = 0;
            this._libraryId = 1;
            this._libraryFunctionId = _libraryFunctionId;
            this._libraryUniqueCode = _libraryUniqueCode;
        }
    }
}
