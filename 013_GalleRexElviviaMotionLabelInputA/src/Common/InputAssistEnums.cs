/*
 * Shared constants and enums for the input assist. They cover object kinds and status codes for
 * the GXW3 calls, name fragments and limits used when building and validating logging entries,
 * lists of global label and plugin names, and the enums that CollectedData stores and ErrCheck
 * returns. The class is static, so its values are fixed at compile time or when the type is first
 * used, and any class reads them directly.
 */
namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// 独自定義クラス
    /// </summary>
    public static class InputAssistEnums
    {
        #region const（複数クラスで共通定義）
        /// <summary>
        /// GXW3API オブジェクト種別
        /// </summary>
        public const int GXW3CALL_OBJ_POU_PRG_LABEL = 0x0004;
        /// <summary>
        /// Passed as the object kind by both GetLabels and GetLabelAssignment in
        /// GXW3ProjectAccessor.
        /// </summary>
        public const int GXW3CALL_OBJ_GLOBAL_LABEL = 0x0800;
        /// <summary>
        /// Passed by GetLabels as the label selection value, alongside the global label name.
        /// </summary>
        public const int GXW3CALL_LABEL_ALL = 0x0000;

        /// <summary>
        /// GXW3API 処理結果
        /// </summary>
        public const int CALL_SUCCESS = 0;
        /// <summary>
        /// Equals the -999 literal that GXW3ProjectAccessor returns on exceptions. DataManager also
        /// returns it when no axis group was found.
        /// </summary>
        public const int CALL_ERROR_INTERNAL = -999;

        /// <summary>
        /// 変数名文字列
        /// </summary>
        public const string Md = ".Md."; //システムラベル時に使用
        /// <summary>
        /// Md is the prefix of LabelUnitPositionDisplay and LabelUnitVelocityDisplay below.
        /// </summary>
        public const string Cd = ".Cd."; //システムラベル時に使用

        /// <summary>
        /// その他
        /// </summary>
        public const string PluginFolder = "WorkWindowPlugin";
        public const string TAG_MOTIONUNIT = "LOGGING_MOTIONUNIT";
        public const ushort M2GFileType = 10;

        /// <summary>
        /// 点数の最小/最大
        /// </summary>
        public const int POINTMIN = 1;
        /// <summary>
        /// The inclusive range 1 to 1024 matches the literal bounds CollectedData.ErrCheck applies
        /// to No and DisplayNo.
        /// </summary>
        public const int POINTMAX = 1024;

        /// <summary>
        /// デバイスデータ名文字列長
        /// </summary>
        public const int DEVICE_DATA_NAME_TEXT_MAXLENGTH = 1500;

        /// <summary>
        /// インスタンスの種別ID
        /// Kindとして指定
        /// </summary>
        /// <remarks>
        /// 動作軸
        /// #define INSTANCE_TYPE_AXIS                  L"AXIS"
        /// 軸グループ
        /// #define INSTANCE_TYPE_AXES_GROUP            L"AXES_GROUP"
        /// </remarks>
        public const string INSTANCE_TYPE_AXIS= "AXIS";
        /// <summary>
        /// Kind strings that tell axes from axis groups; the type codes below are read in the
        /// context of one of these kinds.
        /// </summary>
        public const string INSTANCE_TYPE_AXES_GROUP = "AXES_GROUP";

        /// <summary>
        /// インスタンスの種別コード
        /// </summary>
        /// <remarks>
        /// 動作軸
        /// #define INSTANCE_TYPECODE_DRIVEAXIS                        0
        /// #define INSTANCE_TYPECODE_ENCODERAXIS                      2
        /// #define INSTANCE_TYPECODE_VIRTUALDRIVEAXIS                 3
        /// #define INSTANCE_TYPECODE_VIRTUALENCOERAXIS                4
        /// #define INSTANCE_TYPECODE_VIRTUALLINKAXIS                  5
        /// 軸グループ
        /// #define INSTANCE_TYPECODE_AXES_GROUP_STANDARD               0
        /// #define INSTANCE_TYPECODE_AXES_GROUP_ROBOT                  100
        /// </remarks>
        public const int INSTANCE_TYPECODE_DRIVEAXIS = 0;
        public const int INSTANCE_TYPECODE_ENCODERAXIS = 2;
        public const int INSTANCE_TYPECODE_VIRTUALDRIVEAXIS = 3;
        public const int INSTANCE_TYPECODE_VIRTUALENCOERAXIS = 4;
        public const int INSTANCE_TYPECODE_VIRTUALLINKAXIS = 5;
        public const int INSTANCE_TYPECODE_AXES_GROUP_STANDARD = 0;
        /// <summary>
        /// Axis and axis-group codes overlap at 0 (DRIVEAXIS and AXES_GROUP_STANDARD), so a code
        /// alone does not identify the kind.
        /// </summary>
        public const int INSTANCE_TYPECODE_AXES_GROUP_ROBOT = 100;

        /// <summary>Jsonファイル名一覧（0：動作軸 1：軸グループ）</summary>
        public static readonly string[] JsonFileNameList = new string[] { "AxisList.json", "AxesGroupList.json" };
        #endregion

        /// <summary>
        /// 軸情報取得に使用するグローバルラベル一覧
        /// </summary>
        public static readonly string[] GlobalLabelList = new string[] { "Ax+Global", "Gr+Global", "Adv+Global" };

        /// <summary>
        /// モーションシステムの軸名
        /// </summary>
        public static readonly string MotionSysAxisName = "MotionSystem";

        /// <summary>
        /// プラグイン名一覧
        /// </summary>
        public static readonly string[] PluginName = new string[] { "MotionSystemParameter", "AxisParameter", "AxisGroupParameter" };

        /// <summary>
        /// プラグイン名一覧（高度入出力を含む）
        /// </summary>
        public static readonly string[] PluginName_MXR = new string[] { "MotionSystemParameter", "AxisParameter", "AxisGroupParameter", "AdvInputParameter", "AdvOutputParameter" };

        /// <summary>
        /// 位置単位/速度単位のラベル名
        /// </summary>
        public static readonly string LabelUnitPositionDisplay = Md + "Unit_PositionDisplay";
        /// <summary>
        /// Concatenation gives ".Md.Unit_PositionDisplay" and ".Md.Unit_VelocityDisplay".
        /// </summary>
        public static readonly string LabelUnitVelocityDisplay = Md + "Unit_VelocityDisplay";

        #region Enums

        /// <summary>
        /// 計測設定の登録結果
        /// </summary>
        public enum LoggingSettingCheckResult
        {
            Success = 0,                // 項目 Success
            Error_CollectedData_No = 11,                // 計測設定 No の数値が範囲外
            Error_CollectedData_DisplayNo = 12,         // 計測設定 DisplayNo の数値が範囲外
            Error_CollectedData_DataType = 14,          // 計測設定 データ型の選択値が不正
            /// <summary>
            /// Has no explicit value, so it takes 15, following 14. No member has the values 13 or
            /// 16.
            /// </summary>
            Error_CollectedData_AxisTypeID,             // 計測設定 軸種別名が未設定
            /// <summary>
            /// ErrCheck returns this when DataName has DEVICE_DATA_NAME_TEXT_MAXLENGTH (1500)
            /// characters or more.
            /// </summary>
            Error_CollectedData_DataName = 17,          // 計測設定 データ名の文字数が不正
        }

        /// <summary>
        /// 入出力データ追加結果
        /// </summary>
        public enum CommResult
        {
            /// <summary>
            /// Members are numbered consecutively from 0, so Exception is 13 and inserting a member
            /// shifts every later value.
            /// </summary>
            Success = 0,
            ArgsError,                  // 引数が不正
            SdcNone,                    // 集計装置未接続
            SdcProtected,               // 集計装置プロテクト中
            UnitVersionUnsupported,     // ユニットバージョン非対応
            AddonLoggingDisabled,       // ロギングアドオンライセンスなし
            AddonServoSystemRecorderUnsupported,
            AddonServoSystemRecorderDisabled,
            CommFailed,                 // APIが異常終了
            ReadError,                  // 読み取りエラー発生
            WriteError,                 // 書き込みエラー発生
            DeleteError,                // 削除エラー発生
            SystemError,                // 定義されていないエラー発生
            Exception,                  // 予期せぬエラー終了
        }


        /// <summary>ラベル型コード</summary>
        public enum DataType : sbyte
        {
            /// <summary>
            /// None (0) is the CollectedData default and maps to 0 points, so ErrCheck rejects it.
            /// The members that follow take 1 to 12 in declaration order, e.g. DInt is 3 and ULong
            /// 12.
            /// </summary>
            None = 0,

            /// <summary>ビット型</summary>
            Bit,
            /// <summary>符号付き整数型(bit16)</summary>
            Int,
            /// <summary>符号付き整数型(bit32)</summary>
            DInt,
            /// <summary>符号なし整数型(bit16)</summary>
            Word,
            /// <summary>符号なし整数型(bit32)</summary>
            DWord,
            /// <summary>単精度浮動小数点実数型</summary>
            Real,
            /// <summary>倍精度浮動小数点実数型</summary>
            DReal,
            /// <summary>文字列型</summary>
            String,
            /// <summary>バイナリデータ</summary>
            Binary,
            /// <summary>時刻型</summary>
            Time,
            /// <summary>符号付き整数型（bit64)</summary>
            Long,
            /// <summary>符号なし整数型（bit64)</summary>
            ULong,
        }

        /// <summary>
        /// カテゴリID
        /// </summary>
        public enum CollectedDataCategory : sbyte
        {
            /// <summary>
            /// None is -1, so VAR takes 0 and is the value Initialize assigns; DEV and ADDR follow
            /// as 1 and 2.
            /// </summary>
            None = -1,
            VAR = 0,
            DEV,
            ADDR,
        }

        /// <summary>
        /// 収集設定の入力方式
        /// </summary>
        public enum CollectedDataInput : sbyte
        {
            /// <summary>
            /// DirectInput is 1 and ListSelectLabel is 2; only ListSelectLabel makes ErrCheck
            /// require an AxisTypeName.
            /// </summary>
            None = 0,
            /// <summary>直接入力</summary>
            DirectInput,
            /// <summary>ラベル選択</summary>
            ListSelectLabel,
        }

        /// <summary>
        /// ラベルの軸種別ID
        /// </summary>
        public enum LabelAxisTypeID : byte
        {
            /// <summary>
            /// Byte-backed with explicit values; None (0) is the CollectedData default.
            /// </summary>
            None = 0,
            System = 0x11,
            AxReal = 0x21,
            AxENC = 0x23,
            AxVirtual = 0x24,
            AxVirtualENC = 0x25,
            AxVirtualLink = 0x26,
            AxGroup = 0x31,
            CustomAxis = 0x41,
            CustomAxisGroup = 0x42,
            AdvInput = 0x51,
            AdvOutput = 0x52,
        }

        /// <summary>
        /// 計測トリガパラメータ種別
        /// </summary>
        public enum OpType
        {
            Add,            // 追加
            Remove,          // 削除
        }

        /// <summary> 
        /// ドライブ番号
        /// </summary>
        public enum PLCDriveNo : ushort
        {
            /// <summary>カードROM(SD)</summary>
            eCARD_ROM_SD = 0x0002,

            ///<summary>標準ROM</summary>
            eSTANDARD_ROM = 0x0004,
            ///<summary>標準RAM</summary>
            eSTANDARD_RAM = 0x000A,

            ///<summary>取得出来ない/その他ドライブ番号</summary>
            eUNKNOWN = 0xFFFF,
        }
        #endregion
    }
}
