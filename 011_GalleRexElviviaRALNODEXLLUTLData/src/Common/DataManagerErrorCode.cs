/*
 * Defines the data-management layer's error codes as AppErrorCode instances. Ten predefined static
 * codes pair a function id with a unique code: 2 for device checks and 8 for setting checks. Two
 * enums let callers build a code from a named error type and level instead. Every constructor
 * funnels into the (int, int) constructor, which fixes the GUI and library fields and stores only
 * the two varying parts. The parameterless constructor yields function id 0 and unique code 0.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理エラーコードクラス
    /// </summary>
    public class DataManagerErrorCode : AppErrorCode
    {
        #region 定義済みエラーコード
        /// <summary>デバイスチェック(ロー):使用できないデバイス</summary>
        public static readonly DataManagerErrorCode CheckDevice_Low_InvalidDevice = new DataManagerErrorCode(2, 1);
        /// <summary>デバイスチェック(ハイ):使用できないデバイス</summary>
        public static readonly DataManagerErrorCode CheckDevice_High_InvalidDevice = new DataManagerErrorCode(2, 2);
        /// <summary>デバイスチェック:使用できないデバイス</summary>
        public static readonly DataManagerErrorCode CheckDevice_InvalidDevice = new DataManagerErrorCode(2, 3);
        /// <summary>デバイスチェック:デバイス番号が範囲外</summary>
        public static readonly DataManagerErrorCode CheckDevice_DeviceNoMax = new DataManagerErrorCode(2, 4);
        /// <summary>デバイスチェック:エンドデバイス番号が範囲外</summary>
        public static readonly DataManagerErrorCode CheckDevice_DeviceNOEndMax = new DataManagerErrorCode(2, 5);
        /// <summary>設定チェック:デバイス設定エラー</summary>
        public static readonly DataManagerErrorCode CHECK_DEVICE_ERROR = new DataManagerErrorCode(8, 1);
        /// <summary>設定チェック:ユーザ設定エラー</summary>
        public static readonly DataManagerErrorCode CHECK_USER_SETTING_ERROR = new DataManagerErrorCode(8, 2);
        /// <summary>設定チェック:拡張ファイル設定エラー</summary>
        public static readonly DataManagerErrorCode CHECK_EXTEND_FILE_SETTING_ERROR = new DataManagerErrorCode(8, 3);
        /// <summary>設定チェック:総点数エラー</summary>
        public static readonly DataManagerErrorCode TOTAL_POINTS_ERROR = new DataManagerErrorCode(8, 4);
        /// <summary>設定チェック:コメント不一致エラー</summary>
        public static readonly DataManagerErrorCode UNMATCH_COMMENT_ERROR = new DataManagerErrorCode(8, 5);
        #endregion

        /// <summary>
        /// クラスを初期化する(機能コード・オリジナルコードなし)
        /// </summary>
        public DataManagerErrorCode()
            : this(0, 0)
        {
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="errorType">エラー種別(ライブラリ機能コード)</param>
        /// <param name="errorLevel">エラーレベル(ライブラリオリジナルコード)</param>
        public DataManagerErrorCode(DataManagerErrorType errorType, DataManagerErrorLevel errorLevel)
            : this((int)errorType, (int)errorLevel)
        {
        }

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        /// <param name="_libraryFunctionId">ライブラリ機能コード</param>
        /// <param name="_libraryUniqueCode">ライブラリオリジナルコード</param>
        public DataManagerErrorCode(int _libraryFunctionId, int _libraryUniqueCode)
        {
            // Every code built here shares icon id 3, screen id 0, GUI unique code 0 and library
            // id 1, so two codes differ only in the two arguments stored below.
            this._guiIconId = 3;
            this._guiScreenId = 0;
            this._guiUniqueCode = 0;
            this._libraryId = 1;
            // The ints are narrowed to ushort; in an unchecked context a value outside 0–65535
            // keeps only its low 16 bits. Through the enum constructor, BadNetworkNo2E4 with
            // Critical gives function id 0x2E4 (740) and unique code 1, while
            // CheckDevice_DeviceNoMax gives function id 2 and unique code 4.
            this._libraryFunctionId = (ushort)_libraryFunctionId;
            this._libraryUniqueCode = (ushort)_libraryUniqueCode;
        }
    }

    /// <summary>
    /// データ管理エラー種別
    /// </summary>
    public enum DataManagerErrorType : ushort
    {
        /// <summary>デバイスチェックエラー(2E1)</summary>
        BadDeviceCheck2E1 = 0x2E1,
        /// <summary>デバイスチェックエラー(2E3)</summary>
        BadDeviceCheck2E3 = 0x2E3,
        /// <summary>ネットワーク番号エラー(2E4)</summary>
        BadNetworkNo2E4 = 0x2E4,
    }

    /// <summary>
    /// データ管理エラーレベル
    /// </summary>
    public enum DataManagerErrorLevel : ushort
    {
        /// <summary>重大</summary>
        Critical = 1,
    }
}
