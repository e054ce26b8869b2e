/*
 * Collects the numeric and text codes shared by the data library. GXW3OpenIfDefine holds const
 * uint and string values. GXW3OpenIfError lists the int result codes that GXW3ProjectAccessor
 * methods return. The remaining enums each type one setting field; most are backed by sbyte, and a
 * few by ushort, int or uint. The uint series and model codes have the same type as the plcType
 * and plcSeries values that GXW3ProjectAccessor.GetPlcType fills, and APIID_ISFBLABELINSTANCE is
 * the key its CheckSupport tests. Some enums give two names one value, such as Save and Ford at
 * 32, so turning such a value back into text cannot tell which name was meant. UnitFunc builds one
 * member by OR: DATA_LOGGING_CSV_DEVICE_BLS_FX5CPU is 0x0A | 0x40 = 0x4A.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    #region OpenIf取得用定数
    /// <summary>OpenIF 数値定義</summary>
    public static class GXW3OpenIfDefine
    {
        // プロジェクトのPLCタイプ
        /// <summary>RCPU</summary>
        public const uint GXW3CALL_PC_SERIES_RCPU = 0x0A;
        /// <summary>R01CPU</summary>
        public const uint R01CPU = 0x1202;
        /// <summary>R02CPU</summary>
        public const uint R02CPU = 0x1203;
        /// <summary>R04CPU</summary>
        public const uint R04CPU = 0x1001;
        /// <summary>R08CPU</summary>
        public const uint R08CPU = 0x1002;
        /// <summary>R16CPU</summary>
        public const uint R16CPU = 0x1003;
        /// <summary>R32CPU</summary>
        public const uint R32CPU = 0x1004;
        /// <summary>R120CPU</summary>
        public const uint R120CPU = 0x1005;
        /// <summary>R08PCPU</summary>
        public const uint R08PCPU = 0x1102;
        /// <summary>R16PCPU</summary>
        public const uint R16PCPU = 0x1103;
        /// <summary>R32PCPU</summary>
        public const uint R32PCPU = 0x1104;
        /// <summary>R120PCPU</summary>
        public const uint R120PCPU = 0x1105;
        /// <summary>R08SFCPU</summary>
        public const uint R08SFCPU = 0x1122;
        /// <summary>R16SFCPU</summary>
        public const uint R16SFCPU = 0x1123;
        /// <summary>R32SFCPU</summary>
        public const uint R32SFCPU = 0x1124;
        /// <summary>R120SFCPU</summary>
        public const uint R120SFCPU = 0x1125;
        /// <summary>R04ENCPU</summary>
        public const uint R04ENCPU = 0x1008;
        /// <summary>R08ENCPU</summary>
        public const uint R08ENCPU = 0x1009;
        /// <summary>R16ENCPU</summary>
        public const uint R16ENCPU = 0x100A;
        /// <summary>R32ENCPU</summary>
        public const uint R32ENCPU = 0x100B;
        /// <summary>R120ENCPU</summary>
        public const uint R120ENCPU = 0x100C;

        /// <summary>LHCPU</summary>
        public const uint GXW3CALL_PC_SERIES_LHCPU = 0x0C;

        /// <summary>M2GCPU</summary>
        public const uint GXW3CALL_PC_SERIES_M2GCPU = 0x0D;
        /// <summary>MX-F100-S0</summary>
        public const uint MXF100S0 = 0x1E41;
        /// <summary>MX-F100-S8</summary>
        public const uint MXF100S8 = 0x1E43;
        /// <summary>MX-F100-S16</summary>
        public const uint MXF100S16 = 0x1E44;

        /// <summary>
        /// These label data type names are const strings, so they can serve as switch case labels,
        /// and their text is built into each calling assembly when it compiles; a changed value
        /// reaches callers only after they are rebuilt. Comparing with == or with string.Equals
        /// without options is ordinal and case-sensitive, so "timer" or "TIMER " does not equal
        /// DATATYPE_TIMER.
        /// </summary>
        public const string DATATYPE_TIMER = "TIMER";
        /// <summary>
        /// Each name in this group has an L-prefixed partner, and the two are different strings, so
        /// an equality test for DATATYPE_TIMER does not match DATATYPE_LTIMER; handling both takes
        /// a test for each.
        /// </summary>
        public const string DATATYPE_LTIMER = "LTIMER";
        public const string DATATYPE_COUNTER = "COUNTER";
        public const string DATATYPE_LCOUNTER = "LCOUNTER";
        /// <summary>
        /// DATATYPE_RETENTIVETIMER and DATATYPE_LRETENTIVETIMER also contain the text TIMER, so a
        /// substring test such as Contains(DATATYPE_TIMER) is true for all four timer names, while
        /// == matches only one of them.
        /// </summary>
        public const string DATATYPE_RETENTIVETIMER = "RETENTIVETIMER";
        public const string DATATYPE_LRETENTIVETIMER = "LRETENTIVETIMER";

        /// <summary>
        /// These element type names are plain strings, the same type as the labelDataType text that
        /// GXW3ProjectAccessor.GetLabelAssignment hands back. They are separate from the DataType
        /// enum below, whose members are sbyte numbers, so moving between the two takes an explicit
        /// mapping.
        /// </summary>
        public const string DATATYPE_BOOL = "BOOL";
        /// <summary>
        /// DATATYPE_WORD and DATATYPE_DWORD, like DATATYPE_INT and DATATYPE_DINT below, are pairs
        /// where the second string contains the first, so only exact equality keeps them apart:
        /// "DWORD".Contains("WORD") and "DINT".Contains("INT") are both true.
        /// </summary>
        public const string DATATYPE_WORD = "WORD";
        public const string DATATYPE_DWORD = "DWORD";
        public const string DATATYPE_INT = "INT";
        public const string DATATYPE_DINT = "DINT";
        public const string DATATYPE_REAL = "REAL";
        /// <summary>
        /// DATATYPE_LREAL ends with DATATYPE_REAL, so EndsWith or Contains on "REAL" accepts both,
        /// while == accepts one.
        /// </summary>
        public const string DATATYPE_LREAL = "LREAL";
        /// <summary>
        /// Every timer name above contains DATATYPE_TIME as a substring: "TIMER".StartsWith("TIME")
        /// is true, for example. A prefix or substring test on this value therefore also matches
        /// the timer types, while an equality test does not.
        /// </summary>
        public const string DATATYPE_TIME = "TIME";

        /// <summary>
        /// GXW3ProjectAccessor.CheckSupport looks this id up in its cache. On first use it stores
        /// whatever AppUtil.CheckRequiredGXW3Version(1, 130) returns, and it caches every other id
        /// as unsupported. While that result is false, IsFbLabelInstance skips the OpenIF call and
        /// returns CALL_ERROR_NOT_SUPPORT_FUNCTION, 4108.
        /// </summary>
        public const uint APIID_ISFBLABELINSTANCE = 0x20068; ///<ラベルがFBタイプかを判定するAPI
        /// <summary>
        /// This 0 is also the value IsFbLabelInstance writes to fbLabelType before doing anything
        /// else. After an unsupported or failed call the output therefore still reads as not an FB
        /// label, and only the returned code, 0 on success, tells the cases apart.
        /// </summary>
        public const uint GXW3CALL_LABEL_DATATYPE_NOT_FB = 0; ///<FBラベルでない
        /// <summary>
        /// The three label kinds are the consecutive uint codes 0, 1 and 2, matching the out uint
        /// fbLabelType; they are not bit flags. For example, 2 &amp; 1 is 0, so a mask test would
        /// report an FB macro label as not matching the subroutine kind, and only == separates
        /// them.
        /// </summary>
        public const uint GXW3CALL_LABEL_DATATYPE_FB_SUBROUTINE = 1; ///<穴埋めFBラベル
        public const uint GXW3CALL_LABEL_DATATYPE_FB_MACRO = 2;///<逐次型FBラベル
    }
    #endregion

    #region 列挙型
    /// <summary>GX WorksOpenIFのエラー一覧</summary>
    public enum GXW3OpenIfError
    {
        /// <summary>成功</summary>
        CALL_SUCCESS = 0,
        /// <summary>キャンセルされた</summary>
        CALL_CANCEL                         = -1,                   // 0xFFFFFFFF
        /// <summary>その他のエラー</summary>
        CALL_ERROR_INTERNAL                 = -999,                 // 0xFFFFFC19

        /// <summary>前処理が終っていない</summary>
        CALL_ERROR_NOT_RESPONSE             = 4102,                 // 0x00001006
        /// <summary>前通信や操作が完了する前に再度要求された</summary>
        CALL_ERROR_IS_BUSY                  = 4103,                 // 0x00001007
        /// <summary>対象外オブジェクトを指定された</summary>
        CALL_ERROR_OBJECTS_SKIPPED          = 6401,                 // 0x00001901
        /// <summary>オブジェクトが見つからない</summary>
        CALL_ERROR_OBJECT_NOT_FOUND         = 6402,                 // 0x00001902

        /// <summary>PLCにログイン出来ないアクセス権限である</summary>
        CALL_ERROR_LOGIN_FAILED             = 4612,                 // 0x00001204
        /// <summary>プロジェクトのアクセス権がとれない</summary>
        CALL_ERROR_GET_PROJECT_ACCESS_MODE_FAILED = 4609,           // 0x00001201
        /// <summary>プロジェクトを開けない</summary>
        CALL_ERROR_OPEN_PROJECT_FAILED      = 4608,                 // 0x00001200
        /// <summary>バージョンに対応していない</summary>
        CALL_ERROR_NOT_SUPPORT_PARAMETER_VERSION = 4110,            // 0x0000100E
        /// <summary>対象PLCにAPIが非対応</summary>
        CALL_ERROR_PROFILE_NOT_EXIST        = 4613,                 // 0x00001205
        /// <summary>インテリジェントファンクションモジュールを指定している</summary>
        CALL_ERROR_UNSUPPORT_PLC            = 4109,                 // 0x0000100D
        /// <summary>プロジェクトにビルドが掛っていない</summary>
        CALL_ERROR_PROJECT_NOT_BUILT        = 20994,                // 0x00005202
        /// <summary>プロジェクトがSRCF-is・セーフティMELSEQ-is以外である</summary>
        CALL_ERROR_NOT_SUPPORT_PROJECT      = 4611,                 // 0x00001203
        /// <summary>ラベル割付情報を取得できない</summary>
        CALL_ERROR_GET_LABEL_ASSIGN_FAILED  = 7168,                 // 0x00001c00

        /// <summary>GX Works3のRev非対応</summary>
        CALL_ERROR_NOT_SUPPORT_FUNCTION = 4108,                     // 0x0000100C

        /// <summary>GX Works3セキュリティ関連のサポートバージョン未取得</summary>
        CALL_ERROR_NOT_SUPPORT_SECURITY_VERSION = 41008,            // 0x0000A030

        /// <summary>プロジェクトパスワード認証に失敗</summary>
        CALL_ERROR_PROJECT_PASSWORD_AUTHENTICATION_FAILED = 41010,  // 0x0000A032

        /// <summary>指定したPLCのPLCタイプが取得できない</summary>
        CALL_ERROR_NOT_SUPPORT_PCTYPE       = 20497,                // 0x00005011

        /// <summary>指定したラベル名がプロジェクトに存在しない</summary>
        CALL_ERROR_LABEL_NOT_FOUND = 6656,                          // 0x00001A00
    }
    #region プロジェクトのPLCタイプ
    /// <summary>プロジェクトのPLCタイプ：PLCシリーズ</summary>
    public enum ProjectPLCSeriesNo : ushort
    {
        /// <summary>QCPU(Qmode)</summary>
        ePLCSeries_QCPU = 0,
        /// <summary>LCPU(Lmode)</summary>
        ePLCSeries_LCPU = 1,
        /// <summary>RCPU</summary>
        ePLCSeries_RCPU = 2,
        /// <summary>FX5CPU</summary>
        ePLCSeries_FX5CPU = 3,
        /// <summary>LHCPU</summary>
        ePLCSeries_LHCPU = 4,
        /// <summary>M2GCPU</summary>
        ePLCSeries_M2GCPU = 5,

        /// <summary>該当なし</summary>
        ePLCSeries_NONE = 65535,
    }

    /// <summary>プロジェクトのPLCタイプ：M2GモデルNo</summary>
    public enum ProjectM2GModelNo : ushort
    {
        /// <summary>M</summary>
        eM2GModel_M = 0,
        /// <summary>F</summary>
        eM2GModel_F = 1,

        /// <summary>該当なし</summary>
        eM2GModel_NONE = 65535,
    }
    #endregion プロジェクトのPLCタイプ

    #region デバイスコメントのドライブ番号
    /// <summary>デバイスコメントのドライブ番号</summary>
    public enum DeviceCommentDriveNo : sbyte {
        /// <summary>プログラムメモリ</summary>
        ProgramMemory = 0,
        /// <summary>メモリカード(SD)</summary>
        MemoryCard = 2,
        /// <summary>標準ROM(コンパクトフラッシュ・NANDフラッシュ)</summary>
        StandardROM = 4,
        /// <summary>ファンクションメモリ</summary>
        FunctionMemory = 5,
        /// <summary>ネットワークドライブ</summary>
        NetworkDrive = 7,
    }
    #endregion デバイスコメントのドライブ番号
    #region メモリの種類
    /// <summary>メモリの種類</summary>
    public enum MemoryType : sbyte
    {
        /// <summary>SDメモリーカード</summary>
        SDMemoryCard = 2,
        /// <summary>データメモリ</summary>
        DataMemory = 4,
        /// <summary>ファンクションメモリ</summary>
        FunctionMemory = 5,
        /// <summary>ネットワークドライブ</summary>
        NetworkDrive = 7,
    }
    #endregion メモリの種類

    #region 共通設定定義
    /// <summary>共通設定の設定箇所</summary>
    public enum SettingPlace : sbyte {
        /// <summary>全設定箇所</summary>
        AllSettingPlace = 0,
        /// <summary>簡易設定ボタン設定箇所</summary>
        SimpleSettingPlace = 1,
    }

    /// <summary>データ管理の状態</summary>
    public enum DataManagerStatusType : sbyte
    {
        /// <summary>確定</summary>
        Confirmed = 0,
        /// <summary>変更中</summary>
        Changing = 1,
    }

    /// <summary>設定データチェック結果</summary>
    public enum CheckSettingDataResalt : int
    {
        /// <summary>不正</summary>
        Illegal = -1,
        /// <summary>なし</summary>
        None = 0,
        /// <summary>取込間隔</summary>
        Interval = 1,
        /// <summary>デバイスデータ</summary>
        DeviceData = 2,
        /// <summary>トリガ</summary>
        Trigger = 4,
        /// <summary>行数</summary>
        Line = 8,
        /// <summary>CSV</summary>
        CSV = 16,
        /// <summary>保存</summary>
        Save = 32,
        /// <summary>フォルダ</summary>
        Ford = 32,
        /// <summary>完了</summary>
        Comp = 64,
    }
    #endregion 共通設定定義
    #region サンプリング定義
    /// <summary>デバイスデータの規制セット</summary>
    public enum DeviceCheckMode : sbyte {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>Low</summary>
        Low = 1,
        /// <summary>Mid</summary>
        Mid = 2,
        /// <summary>High</summary>
        High = 3,
    }
    #endregion サンプリング定義
    #region 取込方式定義
    /// <summary>取込方式</summary>
    public enum LoggingType : sbyte{
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>常時取込み</summary>
        Always = 1,
        /// <summary>トリガ</summary>
        Trigger = 2,
        /// <summary>指定期間設定</summary>
        SpecifiedPeriod = 3,
    }
    /// <summary>条件式（デバイス用）</summary>
    public enum ConditionalExpression : sbyte {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>指定値と等しい</summary>
        Equal = 1,
        /// <summary>指定値と変化地とき</summary>
        changing = 2,
        /// <summary>指定値と書込みされたとき</summary>
        Write = 5,
        /// <summary>オフからオンになったとき</summary>
        OffOn = 3,
        /// <summary>オンからオフになったとき</summary>
        OnOff = 4,
        /// <summary>オン</summary>
        On = 6,
        /// <summary>オフ</summary>
        Off = 7,
    }
    #endregion 取込方式定義
    #region トリガ定義
    /// <summary>条件式</summary>
    public enum ConditionalExpression2 : sbyte {
        /// <summary>条件なし</summary>
        None = 0,
        /// <summary>指定値と等しい</summary>
        Equal = 1,
        /// <summary>指定値と等しくない</summary>
        NotEqual = 2,
        /// <summary>指定値以上</summary>
        GreaterThanOrEqaul = 3,
        /// <summary>指定地より大きい</summary>
        GreaterThan = 4,
        /// <summary>指定値以下</summary>
        LessThanOrEqaul = 5,
        /// <summary>指定値未満</summary>
        LessThan = 6,
        /// <summary>指定値と変化したとき</summary>
        Changing = 7,
        /// <summary>指定値と書込みされたとき</summary>
        Write = 8,
        /// <summary>オフからオンになったとき</summary>
        OffOn = 9,
        /// <summary>オンからオフになったとき</summary>
        OnOff = 10,
        /// <summary>ビット判定条件指定</summary>
        ConditionSpecification = 11,
    }
    /// <summary>データ型（ラベル型）</summary>
    public enum DataType : sbyte {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>BIT型</summary>
        Bit = 1,
        /// <summary>INT型</summary>
        Int = 2,
        /// <summary>DINT型</summary>
        DInt = 3,
        /// <summary>WORD型</summary>
        Word = 4,
        /// <summary>DWORD型</summary>
        DWord = 5,
        /// <summary>REAL型</summary>
        Real = 6,
        /// <summary>DREAL型</summary>
        DReal = 7,
        /// <summary>STRING型</summary>
        String = 8,
        /// <summary>2進数(16ビット）型</summary>
        Binary = 9,
        /// <summary>TIME型</summary>
        Time = 10,
        /// <summary>終端</summary>
        End = 11,
    }
    /// <summary>デバイス型</summary>
    public enum DeviceType : sbyte {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>ビット</summary>
        Bit = 1,
        /// <summary>ワード</summary>
        Word = 2,
        /// <summary>ダブルワード</summary>
        DWord = 3,
    }
#endregion トリガ定義
    #region ファイル定義
    /// <summary>ファイル形式</summary>
    public enum FileType : sbyte {
        /// <summary>CSV形式</summary>
        Csv = 0,
        /// <summary>ELVIVIA形式(Binary)</summary>
        Binary = 1,
        /// <summary>ELVIVIA形式(Unicode)</summary>
        Unicode = 2,
        /// <summary>CSV形式(UNICODE)</summary>
        Csv_Unicode = 3,
        /// <summary>JSON形式</summary>
        Json = 4,
    }
    /// <summary>ファイルサイズ超えた場合</summary>
    public enum FileExcessType : sbyte {
        /// <summary>上書き</summary>
        Overwrite = 0,
        /// <summary>取込み停止</summary>
        Stop = 1,
    }
    /// <summary>結果ファイルの切替条件</summary>
    public enum FileChangeType : sbyte {
        /// <summary>行数指定</summary>
        Line = 0,
        /// <summary>ファイルサイズ</summary>
        FileSize = 1,
        /// <summary>条件指定</summary>
        Condition = 2,
    }
    /// <summary>条件指定</summary>
    public enum SaveFileSettingType : sbyte {
        /// <summary>簡易設定</summary>
        EasySetting = 0,
        /// <summary>詳細設定</summary>
        UserSetting = 1,
    }
    /// <summary>条件指定</summary>
    public enum SaveFileNameDateType : sbyte {
        /// <summary>条件指定時</summary>
        Condition = 0,
        /// <summary>ファイル生成日時</summary>
        FileCreate = 1,
    }
    #endregion ファイル定義

    #region ロギング定義
    /// <summary>取込み名設定</summary>
    public enum LoggingTargetType : sbyte {
        /// <summary>デバイス指定</summary>
        Device = 0,
        /// <summary>ラベル指定</summary>
        Label = 1,
    }
    #endregion ロギング定義

    #region ラベル定義
    /// <summary>データ定数</summary>
    public enum DataConstant : sbyte {
        /// <summary>デバイス名</summary>
        DeviceName = 0,
        /// <summary>ラベル名</summary>
        LabelName = 1,
        /// <summary>定数- 10進数</summary>
        ConstantDec = 2,
        /// <summary>定数-16進数</summary>
        ConstantHex = 3,
    }
    /// <summary>詳細指定</summary>
    public enum DetailSpecify : sbyte {
        /// <summary>デバイス指定</summary>
        SpecifyDevice = 0,
        /// <summary>ラベル指定</summary>
        SpecifyLabel = 1,
    }
    /// <summary>データ種類（ラベル種類）</summary>
    public enum DeviceDataType : sbyte {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>計測値</summary>
        Logging = 1,
    }
    /// <summary>条件データ</summary>
    public enum TriggerDataType : sbyte {
        /// <summary>デバイスデータ</summary>
        Device = 0,
        /// <summary>ラベルデータ</summary>
        Label = 1,
        /// <summary>定数(10進数)</summary>
        Dec = 2,
        /// <summary>定数(16進数)</summary>
        Hex = 3,
    }
    #endregion ラベル定義
    #region 設定対象定義
    /// <summary>設定対象</summary>
    public enum SettingType : sbyte
    {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>設定対象(ロギング)</summary>
        Logging = 1,
    }
    #endregion 設定対象定義
    #region 任意の文字情報定義
    /// <summary>TC区分</summary>
    public enum TCType : sbyte
    {
        /// <summary>未定義</summary>
        TypeNone = 0,
        /// <summary>Ｓ区分</summary>
        TypeS = 1,
        /// <summary>Ｃ区分</summary>
        TypeC = 2,
        /// <summary>Ｎ区分</summary>
        TypeN = 3,
    }
    #endregion 任意の文字情報定義

    #region FTP定義
    /// <summary>FTPモード</summary>
    public enum FtpModeType : sbyte {
        /// <summary>PORTモード</summary>
        Port = 0,
        /// <summary>PASSVEモード</summary>
        Passive = 1,
    }
    /// <summary>FTP接続方式</summary>
    public enum FtpServerType : sbyte {
        /// <summary>IPアドレス</summary>
        IPAddress = 0,
        /// <summary>サーバ名</summary>
        ServerName = 1,
    }
    #endregion FTP定義
    #region ネットワーク定義
/// <summary>ネットワーク通信周期との同期</summary>
public enum NetworkComCycleSync : int
    {
        /// <summary>基準サイクル</summary>
        BasicCycle = 0,
        /// <summary>速サイクル</summary>
        MediamSpeed = 1,
        /// <summary>低サイクル</summary>
        LowSpeed = 2,
    }
    #endregion ネットワーク定義

    #region 数量定義

    /// <summary>csv出力形式</summary>
    public enum PointType : sbyte {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>10進数</summary>
        Dec = 1,
        /// <summary>16進数</summary>
        Hex = 2,
    }

    /// <summary>データ形式(数値型の場合) 数量制限で使用</summary>
    public enum NumberCsvOutputType : sbyte
    {
        /// <summary>
        /// No member uses 0, so a field of this type left at its default, or an array element never
        /// assigned, holds 0. Enum.IsDefined reports 0 as undefined, and ToString gives the text
        /// "0" rather than a name.
        /// </summary>
        RealDecimal = 1,
        /// <summary>
        /// Decimal is declared second but has the largest value. Enum.GetValues, which orders by
        /// value, therefore yields RealDecimal 1, Index 2, Hex 3, Decimal 4, and any list built
        /// from it shows Decimal last rather than second.
        /// </summary>
        Decimal     = 4,
        /// <summary>
        /// Each member's number is fixed by its explicit value. Reordering these lines changes
        /// nothing, but editing a value changes what a stored or exchanged number means: after such
        /// an edit, 2 would no longer read as Index.
        /// </summary>
        Index       = 2,
        /// <summary>
        /// Casting an sbyte to this enum never fails. (NumberCsvOutputType)5 or a negative number
        /// produces a value outside the four names, and only an Enum.IsDefined check or a default
        /// branch in a switch notices it.
        /// </summary>
        Hex         = 3,
    }
    #endregion 数量定義
    #region イベント
    /// <summary>条件セット分類</summary>
    public enum EventClassification : sbyte {
        /// <summary>個別設定</summary>
        Individual = 0,
        /// <summary>範囲設定</summary>
        Range = 1,
    }
    #endregion イベント
    #region 採取条件定義
    /// <summary>採取条件</summary>
    public enum CollectionCondition : sbyte {
        /// <summary>＜未定義＞</summary>
        None = 0,
        /// <summary>常時</summary>
        Always = 1,
        /// <summary>ON</summary>
        On = 2,
        /// <summary>OFF</summary>
        Off = 3,
        /// <summary>承認</summary>
        Approval = 4,
        /// <summary>非承認</summary>
        NonApproval = 5,
    }

    /// <summary>結合条件</summary>
    public enum JoinConditionType : sbyte
    {
        /// <summary>
        /// None takes 0, so a newly created field or array element of this type reads as None until
        /// it is set.
        /// </summary>
        None = 0,
        /// <summary>
        /// And and Or are the only combining codes. Because the base is sbyte, any other number
        /// from -128 to 127 can still be cast in, and no member gives meaning to And | Or, which is
        /// 3.
        /// </summary>
        And = 1,
        Or = 2,
    }
    #endregion 採取条件定義
    #region 取込周期
    /// <summary>取込周期</summary>
    public enum LoggingIntervalType : sbyte {
        /// <summary>高速</summary>
        HighSpeed = 0,
        /// <summary>標準</summary>
        Normal = 1,
    }
    #endregion 取込周期

    #region 取込タイミング
    /// <summary>取込開始条件</summary>
    public enum LoggingMovementStart : sbyte {
        /// <summary>ユーザ操作</summary>
        UserOperation = 0,
        /// <summary>RUN遷移時</summary>
        RunMigration = 1,
        /// <summary>初期化完了時</summary>
        InitComplete = 2,
    }
    /// <summary>取込停止条件</summary>
    public enum LoggingMovementStop : sbyte {
        /// <summary>ステート遷移時</summary>
        StatusMigration = 0,
        /// <summary>ユーザ操作</summary>
        UserOperation = 1,
    }
    #endregion 取込タイミング

    /// <summary>INT番号</summary>
    public enum InterruptPointer : sbyte
    {
        /// <summary>INT28</summary>
        I28 = 28,
        /// <summary>INT29</summary>
        I29 = 29,
        /// <summary>INT30</summary>
        I30 = 30,
        /// <summary>INT31</summary>
        I31 = 31,
        /// <summary>INT44</summary>
        I44 = 44,
        /// <summary>INT45</summary>
        I45 = 45,
        /// <summary>INT48</summary>
        I48 = 48,
        /// <summary>INT49</summary>
        I49 = 49,
    }
    #endregion 列挙型

    #region ユニット選択定義
    /// <summary>
    /// ユニット選択定義
    /// </summary>
    public enum UnitFunc : uint
    {
        /// <summary>基本</summary>
        Base = 0x00,
        /// <summary>Ftpユニット</summary>
        Ftp = 0x01,
        /// <summary>Save失敗時に拡張保存するFtpユニット</summary>
        ExSaveFtp = 0x02,
        /// <summary>FunctionMemoryユニット</summary>
        FUNCTIONMEMORY = 0x04,
        /// <summary>FunctionMemoryでのFTPユニット</summary>
        FTP_FUNCTIONMEMORY = 0x05,
        /// <summary>ラベル指定ユニット</summary>
        LABEL = 0x08,
        /// <summary>計測値で日時指定しているユニット</summary>
        DATA_LOGGING_CSV = 0x0A,
        /// <summary>指定期間設定ユニット</summary>
        SPECIFIEDPERIOD = 0x10,
        /// <summary>日時付計測値(CSV)で、R-CPUに対応するユニット</summary>
        DATA_LOGGING_CSV_RCPU = 0x20,
        /// <summary>FX5のBLS機能(日時付計測値(CSV))</summary>
        DATA_LOGGING_CSV_DEVICE_BLS_FX5CPU = DATA_LOGGING_CSV | DEVICE_BLS_FX5CPU,
        /// <summary>FX5のデバイス.BLS機能</summary>
        DEVICE_BLS_FX5CPU = 0x40,
        /// <summary>デバイス格納ラベル</summary>
        MIXED_LABEL_DEVICE = 0x80,
        /// <summary>ネットワークドライブ</summary>
        NETWORK_DRIVE = 0x100,
    }
    #endregion ユニット選択定義
}
