/*
 * Holds one serializable set of logging-interval and collection-condition settings, with defaults
 * chosen in the constructor and partly decided by whether the current project's file data reports
 * IsFX5CPU. Clone builds a fresh instance and copies every field onto it. Compare walks the fields
 * in turn and reports true only when all of them match. The remaining queries classify what the
 * recording target and condition value name. Each returns false unless both BDetailedSetting and
 * BLoggingCollectionDevice are set, and then tests the expression side (StrLabelName,
 * StrExpressionDevice) and the condition side (StrConditionValue, usually gated by DataConstant);
 * a "/" separates local from global labels, DataManager.IsLocalDevice separates local from global
 * devices, and DataManager.GetProgramFileName is consulted only after a local device has been
 * found.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// コレクション設定情報を管理するクラスです。
    /// </summary>
    [Serializable]
    public class LoggingIntervalData : ICloneable
    {
        /// <summary>
        ///  変数 : 記録間隔の種別
        /// </summary>
        private LoggingIntervalType _loggingIntervalType;
        /// <summary>
        ///  変数 : 時間の指定(ミリ秒)
        /// </summary>
        private int _iMilliSecond;
        /// <summary>
        ///  変数 : 連続で実行するか
        /// </summary>
        private bool _bContinuous;
        /// <summary>
        ///  変数 : 時間の指定(秒)
        /// </summary>
        private bool _bTimeDesignation;
        /// <summary>
        ///  変数 : マルチCPU間高速通信転送間隔
        /// </summary>
        private bool _bMultiCPUIntervalTime;
        /// <summary>
        /// 変数 : 詳細設定を行うか
        /// </summary>
        private bool _bDetailedSetting;
        /// <summary>
        ///  変数 : 時間の指定(秒)
        /// </summary>
        private int _iSecond;
        /// <summary>
        /// 変数 : コレクション実行条件の値
        /// </summary>
        private bool _bLoggingCollectionEndtiming;
        /// <summary>
        /// 変数 : マルチCPU間高速通信転送間隔
        /// </summary>
        private int _iMultiCPUIntervalSecond;
        /// <summary>
        /// 変数 : 記録するデバイス
        /// </summary>
        private bool _bLoggingCollectionDevice;
        /// <summary>
        ///  変数 : 記録周期としてステップ数を使用するか
        /// </summary>
        private bool _bLoggingCollectionStep;
        /// <summary>
        /// 変数 : ラベル名
        /// </summary>
        private string _strLabelName;
        /// <summary>
        /// 変数 : 指定方法
        /// </summary>
        private DetailSpecify _detailSpecify;
        /// <summary>
        /// 変数 : 指定方法
        /// </summary>
        private DataConstant _dataConstant;
        /// <summary>
        ///  変数 : ローカルデバイス
        /// </summary>
        private string _strExpressionDevice;
        /// <summary>
        /// 変数 : 条件式
        /// </summary>
        private ConditionalExpression _conditionalExpression;
        /// <summary>
        /// 変数 : 表記方法
        /// </summary>
        private PointType _cardinalNumber;
        /// <summary>
        /// 変数 : 指定方法が定数
        /// </summary>
        private string _strConditionValue;
        /// <summary>
        /// 変数 : 条件値指定
        /// </summary>
        private string _strConditionAssignmentDevice;
        /// <summary>
        /// 変数 : ステップ制御をするローカルデバイスのプログラム
        /// </summary>
        private string _strProgram;
        /// <summary>
        /// 変数 : 記録する周期のステップ
        /// </summary>
        private int _iStepNumber;
        /// <summary>
        /// 変数 : コレクション条件の実行条件
        /// </summary>
        private CollectionCondition _executionCondition;
        /// <summary>
        /// 変数 : 記録周期の記録を行う
        /// </summary>
        private bool _bloggingIntervalStart;
        /// <summary>
        /// 変数 : ログ記録開始時
        /// </summary>
        private LoggingMovementStart _loggingMovementStart;
        /// <summary>
        /// 変数 : ログ記録停止時
        /// </summary>
        private LoggingMovementStop _loggingMovementStop;
        /// <summary>
        /// 変数 : 割込みコレクションを使用する
        /// </summary>
        private bool _bInterrupt;
        /// <summary>
        /// 変数 : 割込みポインタ番号
        /// </summary>
        private int _iInterruptPointerNo;
        /// <summary>
        /// 変数 : 倍数
        /// </summary>
        private int _iInterruptMultiple;
        /// <summary>
        /// 変数 : データ型
        /// </summary>
        private DataType _dataType;
        /// <summary>
        /// 変数 : サイズ
        /// </summary>
        private int _iSize;
        /// <summary>
        /// 条件式
        /// </summary>
        private ConditionalExpression2 _conditionalExpression2;
        /// <summary>
        /// 変数 : ネットワーク通信サイクルとの同期種別
        /// </summary>
        private NetworkComCycleSync _networkComCycleSync;
        /// <summary>
        ///  変数 : ネットワーク通信サイクルとの同期を有効にするか
        /// </summary>
        private bool _bNetworkComCycleSync;
        /// <summary>
        /// 変数 : シーケンスプログラム実行後に記録する
        /// </summary>
        private bool _bAfterProgramExe;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public LoggingIntervalData()
        {
            // Defaults shared by every project type; the IsFX5CPU branch below only decides the
            // continuous flag, the time-designation flag and the millisecond value.
            _loggingIntervalType = LoggingIntervalType.HighSpeed;
            _iSecond = 1000;
            _bLoggingCollectionEndtiming = true;

            // Reads the project through the DataManager singleton, so building an instance (Clone
            // included) needs GetInstance().ProjectData.ProjectFileData to be reachable; a null
            // anywhere in that chain throws NullReferenceException here. When IsFX5CPU is true the
            // defaults are non-continuous with time designation on at 10 ms, otherwise continuous
            // without time designation at 1 ms.
            if (DataManager.GetInstance().ProjectData.ProjectFileData.IsFX5CPU())
            {
                _bContinuous = false;
                _bTimeDesignation = true;
                _iMilliSecond = 10;
            }
            else
            {
                _bContinuous = true;
                _bTimeDesignation = false;
                _iMilliSecond = 1;
            }
            _bMultiCPUIntervalTime = false;
            _iMultiCPUIntervalSecond = 1;
            // BDetailedSetting starts false, and every Has* query and IsAutoAssignmentDevice tests
            // it first, so a freshly built instance reports no label, device or auto-assignment
            // until this flag is turned on.
            _bDetailedSetting = false;
            // BLoggingCollectionDevice is the second gate for those same queries and starts open,
            // so only BDetailedSetting holds them closed by default.
            _bLoggingCollectionDevice = true;
            _bLoggingCollectionStep = false;
            // Label, expression device, assignment device and program start empty, which the
            // IsNullOrEmpty tests in the queries treat as nothing set.
            _strLabelName = string.Empty;
            // DataConstant starts as DeviceName, so the label queries ignore StrConditionValue
            // until DataConstant is changed to LabelName, while the parameterless device queries
            // do look at it.
            _detailSpecify = DetailSpecify.SpecifyDevice;
            _dataConstant = DataConstant.DeviceName;
            _strExpressionDevice = "";
            _conditionalExpression = ConditionalExpression.None;
            _cardinalNumber = PointType.Dec;
            // Unlike the other strings the condition value starts as "0", so it passes any
            // IsNullOrEmpty test applied to it.
            _strConditionValue = "0";
            _strConditionAssignmentDevice = string.Empty;
            _strProgram = "";
            _iStepNumber = 0;
            _executionCondition = CollectionCondition.Always;
            _bloggingIntervalStart = true;
            _loggingMovementStart = LoggingMovementStart.InitComplete;
            _loggingMovementStop = LoggingMovementStop.StatusMigration;
            _bInterrupt = false;
            _iInterruptPointerNo = 28;
            _iInterruptMultiple = 1;
            _dataType = DataType.None;
            _iSize = 1;
            _conditionalExpression2 = ConditionalExpression2.None;
            _networkComCycleSync = NetworkComCycleSync.BasicCycle;
            _bNetworkComCycleSync = false;
            _bAfterProgramExe = false;
        }

        /// <summary>
        /// プロパティ : 記録間隔の種別
        /// </summary>
        /// <value>LoggingIntervalType</value>
        public LoggingIntervalType LoggingIntervalType
        {
            get
            {
                return _loggingIntervalType;
            }
            set
            {
                _loggingIntervalType = value;
            }
        }

        /// <summary>
        /// プロパティ : 時間の指定(ミリ秒)
        /// </summary>
        /// <value>int</value>
        public int IMilliSecond
        {
            get
            {
                return _iMilliSecond;
            }
            set
            {
                // No range check: any int, including zero or negative values, is stored as given
                // and compared as such by Compare.
                _iMilliSecond = value;
            }
        }

        /// <summary>
        /// プロパティ : 連続で実行するか
        /// </summary>
        /// <value>bool</value>
        public bool BContinuous
        {
            get
            {
                return _bContinuous;
            }
            set
            {
                _bContinuous = value;
            }
        }
        /// <summary>
        /// プロパティ : マルチCPU間高速通信転送間隔
        /// </summary>
        /// <value>bool</value>
        public bool BMultiCPUIntervalTime
        {
            get
            {
                return _bMultiCPUIntervalTime;
            }
            set
            {
                _bMultiCPUIntervalTime = value;
            }
        }
        /// <summary>
        /// プロパティ : 詳細設定を行うか
        /// </summary>
        /// <value>bool</value>
        public bool BDetailedSetting
        {
            get
            {
                return _bDetailedSetting;
            }
            set
            {
                // Turning this off makes every label, device and auto-assignment query return
                // false whatever strings are stored; the strings themselves stay unchanged.
                _bDetailedSetting = value;
            }
        }
        /// <summary>
        /// プロパティ : 時間の指定(秒)
        /// </summary>
        /// <value>bool</value>
        public bool BTimeDesignation
        {
            get
            {
                return _bTimeDesignation;
            }
            set
            {
                _bTimeDesignation = value;
            }
        }
        /// <summary>
        /// プロパティ : マルチCPU間高速通信転送間隔
        /// </summary>
        /// <value>int</value>
        public int IMultiCPUIntervalSecond
        {
            get
            {
                return _iMultiCPUIntervalSecond;
            }
            set
            {
                _iMultiCPUIntervalSecond = value;
            }
        }
        /// <summary>
        /// プロパティ : 時間の指定(秒)
        /// </summary>
        /// <value>int</value>
        public int ISecond
        {
            get
            {
                return _iSecond;
            }
            set
            {
                _iSecond = value;
            }
        }
        /// <summary>
        /// プロパティ : ラベル名
        /// </summary>
        /// <value>string</value>
        public string StrLabelName
        {
            get
            {
                return _strLabelName;
            }
            set
            {
                // A "/" in the stored name is what moves it from the global label queries to the
                // local label queries.
                _strLabelName = value;
            }
        }
        /// <summary>
        /// プロパティ : ローカルデバイス
        /// </summary>
        /// <value>string</value>
        public string StrExpressionDevice
        {
            get
            {
                return _strExpressionDevice;
            }
            set
            {
                // Stored as given; the queries test it with IsNullOrEmpty and
                // DataManager.IsLocalDevice, and a ":" in it makes IsAutoAssignmentDevice true
                // once both gates are open.
                _strExpressionDevice = value;
            }
        }
        /// <summary>
        /// プロパティ : 指定方法
        /// </summary>
        /// <value>DetailSpecify</value>
        public DetailSpecify DetailSpecify
        {
            get
            {
                return _detailSpecify;
            }
            set
            {
                _detailSpecify = value;
            }
        }
        /// <summary>
        /// プロパティ : 指定方法
        /// </summary>
        /// <value>DataConstant</value>
        public DataConstant DataConstant
        {
            get
            {
                return _dataConstant;
            }
            set
            {
                // Decides whether the parameterless queries and
                // HasGlobalLabel(true)/HasLabel(true) read StrConditionValue as a label
                // (LabelName) or as a device (DeviceName).
                _dataConstant = value;
            }
        }
        /// <summary>
        /// プロパティ : 条件式
        /// </summary>
        /// <value>ConditionalExpression</value>
        public ConditionalExpression ConditionalExpression
        {
            get
            {
                return _conditionalExpression;
            }
            set
            {
                _conditionalExpression = value;
            }
        }
        /// <summary>
        /// プロパティ : 基数
        /// </summary>
        /// <value>PointType</value>
        public PointType CardinalNumber
        {
            get
            {
                return _cardinalNumber;
            }
            set
            {
                _cardinalNumber = value;
            }
        }
        /// <summary>
        /// プロパティ : コレクション条件の実行条件
        /// </summary>
        /// <value>CollectionCondition</value>
        public CollectionCondition ExecutionCondition
        {
            get
            {
                return _executionCondition;
            }
            set
            {
                _executionCondition = value;
            }
        }
        /// <summary>
        /// プロパティ : コレクション実行条件を使用しない時の値
        /// </summary>
        /// <value>bool</value>
        public bool BLoggingCollectionEndtiming
        {
            get
            {
                return _bLoggingCollectionEndtiming;
            }
            set
            {
                _bLoggingCollectionEndtiming = value;
            }
        }
        /// <summary>
        /// プロパティ : 記録するデバイス
        /// </summary>
        /// <value>bool</value>
        public bool BLoggingCollectionDevice
        {
            get
            {
                return _bLoggingCollectionDevice;
            }
            set
            {
                // With this false every label, device and auto-assignment query returns false even
                // when BDetailedSetting is true.
                _bLoggingCollectionDevice = value;
            }
        }
        /// <summary>
        /// プロパティ : ローカルデバイスに指定する値
        /// </summary>
        public string StrConditionValue
        {
            get
            {
                return _strConditionValue;
            }
            set
            {
                // The same string serves as a label name or a device name depending on
                // DataConstant; nothing here checks that it fits the chosen kind.
                _strConditionValue = value;
            }
        }
        /// <summary>
        /// プロパティ : 条件値指定
        /// </summary>
        public string StrConditionAssignmentDevice
        {
            get
            {
                return _strConditionAssignmentDevice;
            }
            set
            {
                _strConditionAssignmentDevice = value;
            }
        }
        /// <summary>
        /// プロパティ : 記録周期としてステップ数を使用するか
        /// </summary>
        /// <value>bool</value>
        public bool BLoggingCollectionStep
        {
            get
            {
                return _bLoggingCollectionStep;
            }
            set
            {
                _bLoggingCollectionStep = value;
            }
        }
        /// <summary>
        /// プロパティ : ステップ制御をするローカルデバイスのプログラム
        /// </summary>
        /// <value>string</value>
        public string StrProgram
        {
            get
            {
                return _strProgram;
            }
            set
            {
                _strProgram = value;
            }
        }
        /// <summary>
        /// プロパティ : 記録する周期のステップ
        /// </summary>
        /// <value>int</value>
        public int IStepNumber
        {
            get
            {
                return _iStepNumber;
            }
            set
            {
                _iStepNumber = value;
            }
        }
        /// <summary>
        /// プロパティ : 記録周期の記録を行う
        /// </summary>
        /// <value>bool</value>
        public bool BloggingIntervalStart
        {
            get
            {
                return _bloggingIntervalStart;
            }
            set
            {
                _bloggingIntervalStart = value;
            }
        }
        /// <summary>
        /// プロパティ : ログ記録開始時
        /// </summary>
        /// <value>LoggingMovementStart</value>
        public LoggingMovementStart LoggingMovementStart
        {
            get
            {
                return _loggingMovementStart;
            }
            set
            {
                _loggingMovementStart = value;
            }
        }
        /// <summary>
        /// プロパティ : ログ記録停止時
        /// </summary>
        /// <value>LoggingMovementStop</value>
        public LoggingMovementStop LoggingMovementStop
        {
            get
            {
                return _loggingMovementStop;
            }
            set
            {
                _loggingMovementStop = value;
            }
        }
        /// <summary>
        /// プロパティ : 割込みポインタを使用するか
        /// </summary>
        /// <value>bool</value>
        public bool BInterrupt
        {
            get
            {
                return _bInterrupt;
            }
            set
            {
                _bInterrupt = value;
            }
        }
        /// <summary>
        /// プロパティ : 割込みポインタ番号
        /// </summary>
        /// <value>int</value>
        public int IInterruptPointerNo
        {
            get
            {
                return _iInterruptPointerNo;
            }
            set
            {
                _iInterruptPointerNo = value;
            }
        }
        /// <summary>
        /// プロパティ : 倍数
        /// </summary>
        /// <value>int</value>
        public int IInterruptMultiple
        {
            get
            {
                return _iInterruptMultiple;
            }
            set
            {
                _iInterruptMultiple = value;
            }
        }
        /// <summary>
        /// プロパティ : データ型
        /// </summary>
        /// <value>DataType</value>
        public DataType DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
            }
        }
        /// <summary>
        /// プロパティ : サイズ
        /// </summary>
        /// <value>int</value>
        public int ISize
        {
            get
            {
                return _iSize;
            }
            set
            {
                _iSize = value;
            }
        }

        /// <summary>
        /// プロパティ : 条件式
        /// </summary>
        /// <value>ConditionalExpression2</value>
        public ConditionalExpression2 ConditionalExpression2
        {
            get
            {
                return _conditionalExpression2;
            }
            set
            {
                _conditionalExpression2 = value;
            }
        }
        /// <summary>
        /// プロパティ : ネットワーク通信サイクルとの同期種別
        /// </summary>
        /// <value>NetworkComCycleSync</value>
        public NetworkComCycleSync NetworkComCycleSync
        {
            get
            {
                return _networkComCycleSync;
            }
            set
            {
                _networkComCycleSync = value;
            }
        }

        /// <summary>
        /// プロパティ : ネットワーク通信サイクルとの同期を有効にするか
        /// </summary>
        /// <value>bool</value>
        public bool BNetworkComCycleSync
        {
            get
            {
                return _bNetworkComCycleSync;
            }
            set
            {
                _bNetworkComCycleSync = value;
            }
        }
        /// <summary>
        /// プロパティ : シーケンスプログラム実行後に記録する
        /// </summary>
        /// <value>bool</value>
        public bool BAfterProgramExe
        {
            get
            {
                return _bAfterProgramExe;
            }
            set
            {
                _bAfterProgramExe = value;
            }
        }
        #region メソッド
        #region public

        #region ICloneable メンバ

        /// <summary>
        /// コピー(ディープコピー)
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Building through the constructor runs the IsFX5CPU branch and needs DataManager's
            // project data, but every field is then overwritten below, so the copy's values come
            // from this instance and not from the current project.
            LoggingIntervalData ret = new LoggingIntervalData();
            // Each field is copied exactly once; a field added to the class must also be added
            // here and to Compare, or the copy carries the constructor default and Compare does
            // not see the difference.
            ret.LoggingIntervalType = _loggingIntervalType;
            ret.IMilliSecond = _iMilliSecond;
            ret.BContinuous = _bContinuous;
            ret.BTimeDesignation = _bTimeDesignation;
            ret.BMultiCPUIntervalTime = _bMultiCPUIntervalTime;
            ret.IMultiCPUIntervalSecond = _iMultiCPUIntervalSecond;
            ret.BDetailedSetting = _bDetailedSetting;
            ret.ISecond = _iSecond;
            ret.BLoggingCollectionEndtiming = _bLoggingCollectionEndtiming;
            // Reads the property rather than the field; the getter returns the field unchanged, so
            // the copied value is the same.
            ret.BLoggingCollectionDevice = BLoggingCollectionDevice;
            ret.BLoggingCollectionStep = _bLoggingCollectionStep;
            ret.StrLabelName = _strLabelName;
            ret.DetailSpecify = _detailSpecify;
            ret.DataConstant = _dataConstant;
            ret.StrExpressionDevice = _strExpressionDevice;
            ret.ConditionalExpression = _conditionalExpression;
            ret.CardinalNumber = _cardinalNumber;
            ret.StrConditionValue = _strConditionValue;
            ret.StrConditionAssignmentDevice = _strConditionAssignmentDevice;
            ret.StrProgram = _strProgram;
            ret.IStepNumber = _iStepNumber;
            ret.ExecutionCondition = _executionCondition;
            ret.BloggingIntervalStart = _bloggingIntervalStart;
            ret.LoggingMovementStart = _loggingMovementStart;
            // Assigns the private field of the new instance directly, which C# allows inside the
            // same class and which matches what the LoggingMovementStop setter would do, since
            // that setter only stores the value.
            ret._loggingMovementStop = _loggingMovementStop;
            ret.BInterrupt = _bInterrupt;
            ret.IInterruptPointerNo = _iInterruptPointerNo;
            ret.IInterruptMultiple = _iInterruptMultiple;
            ret.DataType = _dataType;
            ret.ISize = _iSize;
            ret.ConditionalExpression2 = _conditionalExpression2;
            // Reads the property instead of the field, with the same result because the getter
            // only returns the field.
            ret.NetworkComCycleSync = NetworkComCycleSync;
            ret.BNetworkComCycleSync = _bNetworkComCycleSync;
            ret.BAfterProgramExe = _bAfterProgramExe;

            return ret;
        }
        #endregion
        /// <summary>
        /// 引数の情報と、自身が持つ情報を比較を行います。
        /// </summary>
        /// <param name="src">比較対象のLoggingIntervalData情報</param>
        /// <returns>true:比較情報に違いがない</returns>
        public bool Compare(LoggingIntervalData src)
        {
            // Starts as a match; the else-if chain clears it at the first differing field, so
            // later fields are not examined once a difference is found.
            bool ret = true;
            if (src == null)
            {
            	// A null argument gives a mismatch instead of an exception.
            	ret = false;
            }
            else if (src.BContinuous != _bContinuous)
            {
                ret = false;
            }
            else if (src.BDetailedSetting != _bDetailedSetting)
            {
                ret = false;
            }
            else if (src.BLoggingCollectionDevice != _bLoggingCollectionDevice)
            {
                ret = false;
            }
            else if (src.BLoggingCollectionEndtiming != _bLoggingCollectionEndtiming)
            {
                ret = false;
            }
            else if (src.BLoggingCollectionStep != _bLoggingCollectionStep)
            {
                ret = false;
            }
            else if (src.BloggingIntervalStart != _bloggingIntervalStart)
            {
                ret = false;
            }
            else if (src.DetailSpecify != _detailSpecify)
            {
                ret = false;
            }
            else if (src.DataConstant != _dataConstant)
            {
                ret = false;
            }
            else if (src.LoggingMovementStart != _loggingMovementStart)
            {
                ret = false;
            }
            else if (src.LoggingMovementStop != _loggingMovementStop)
            {
                ret = false;
            }
            else if (src.BTimeDesignation != _bTimeDesignation)
            {
                ret = false;
            }
            else if (src.BMultiCPUIntervalTime != _bMultiCPUIntervalTime)
            {
                ret = false;
            }
            else if (src.IMultiCPUIntervalSecond != _iMultiCPUIntervalSecond)
            {
                ret = false;
            }
            else if (src.CardinalNumber != _cardinalNumber)
            {
                ret = false;
            }
            else if (src.ConditionalExpression != _conditionalExpression)
            {
                ret = false;
            }
            else if (src.ExecutionCondition != _executionCondition)
            {
                ret = false;
            }
            else if (src.IMilliSecond != _iMilliSecond)
            {
                ret = false;
            }
            else if (src.ISecond != _iSecond)
            {
                ret = false;
            }
            else if (src.IStepNumber != _iStepNumber)
            {
                ret = false;
            }
            else if (src.LoggingIntervalType != _loggingIntervalType)
            {
                ret = false;
            }
            else if (src.StrConditionValue != _strConditionValue)
            {
                // String != compares contents, so equal text held in different instances matches,
                // while null and an empty string count as different.
                ret = false;
            }
            else if (src.StrLabelName != _strLabelName)
            {
                ret = false;
            }
            else if (src.StrExpressionDevice != _strExpressionDevice)
            {
                ret = false;
            }
            else if (src.StrProgram != _strProgram)
            {
                ret = false;
            }
            else if (src.BInterrupt != _bInterrupt)
            {
                ret = false;
            }
            else if (src.IInterruptPointerNo != _iInterruptPointerNo)
            {
                ret = false;
            }
            else if (src.IInterruptMultiple != _iInterruptMultiple)
            {
                ret = false;
            }
            else if (src.DataType != _dataType)
            {
                ret = false;
            }
            else if (src.ISize != _iSize)
            {
                ret = false;
            }
            else if (src.ConditionalExpression2 != _conditionalExpression2)
            {
                ret = false;
            }
            else if (src.StrConditionAssignmentDevice != _strConditionAssignmentDevice)
            {
                ret = false;
            }
            else if (src.NetworkComCycleSync != _networkComCycleSync)
            {
                ret = false;
            }
            else if (src.BNetworkComCycleSync != _bNetworkComCycleSync)
            {
                ret = false;
            }
            else if (src.BAfterProgramExe != _bAfterProgramExe)
            {
                ret = false;
            }

            // Example: two instances built with defaults in the same project match; changing ISize
            // on one from 1 to 2 passes every earlier test, fails at the ISize test and returns
            // false.
            return ret;
        }

        /// <summary>
        /// グローバルラベルの有無を確認します。
        /// </summary>
        /// <returns>true:あり、false:なし</returns>
        public bool HasGlobalLabel()
        {
            // A label counts as global when it is non-empty and contains no "/"; the expression
            // side (StrLabelName) can always supply it, the condition side (StrConditionValue)
            // only when DataConstant is LabelName. Example: with both gates open, StrLabelName
            // "Counter" gives true, while "Main/Counter" gives false here unless the condition
            // side qualifies, and true in HasLocalLabel.
            bool isGlobalLabel = false;

            if (BDetailedSetting && BLoggingCollectionDevice &&
                ((!string.IsNullOrEmpty(StrLabelName) && !StrLabelName.Contains("/")) ||
                (DataConstant == DataConstant.LabelName && (!string.IsNullOrEmpty(StrConditionValue) && !StrConditionValue.Contains("/")))))
            {
                isGlobalLabel = true;
            }

            return isGlobalLabel;
        }

        /// <summary>
        /// ラベルの有無を確認します。
        /// </summary>
        /// <returns>true:あり、false:なし</returns>
        public bool HasLabel()
        {
            // Same gates as HasGlobalLabel but without the "/" test, so this is true exactly when
            // HasGlobalLabel() or HasLocalLabel() is true.
            bool isLabel = false;

            if (BDetailedSetting && BLoggingCollectionDevice &&
                (!string.IsNullOrEmpty(StrLabelName) ||
                (DataConstant == DataConstant.LabelName && !string.IsNullOrEmpty(StrConditionValue))))
            {
                isLabel = true;
            }

            return isLabel;
        }

        /// <summary>
        /// ローカルデバイスの有無を確認します。
        /// </summary>
        /// <returns>true:あり、false:なし</returns>
        public bool HasLocalDevice()
        {
            // Whether a device is local is left entirely to DataManager.IsLocalDevice; the
            // condition value is consulted only when DataConstant is DeviceName.
            bool isLocalDevice = false;

            // 記録対象をデバイスで指定し、ローカルデバイスが含まれていること
            if (BDetailedSetting && BLoggingCollectionDevice &&
                (DataManager.IsLocalDevice(StrExpressionDevice) ||
                (DataConstant == DataConstant.DeviceName && DataManager.IsLocalDevice(StrConditionValue))))
            {
                isLocalDevice = true;
            }

            return isLocalDevice;
        }

        /// <summary>
        /// ローカルデバイスの所属しているプログラムファイル名を取得します。
        /// </summary>
        /// <returns>プログラムファイル</returns>
        public string GetLocalDeviceProgramFileName()
        {
            // Returns the program file of the local device HasLocalDevice found, or an empty
            // string when there is none or the lookup fails.
            if (HasLocalDevice())
            {
                string entire = string.Empty;
                // The expression device is chosen when it is local; otherwise HasLocalDevice can
                // only have been true through the condition side, which already required
                // DataConstant to be DeviceName and the condition value to be local.
                string device = DataManager.IsLocalDevice(StrExpressionDevice) ? StrExpressionDevice : StrConditionValue;

                // ローカルデバイスの情報を取得
                if (DataManager.GetProgramFileName(device, out entire))
                {
                    // プログラム名を返却
                    return entire;
                }
            }

            // Reached both when there is no local device and when GetProgramFileName returns
            // false, so callers cannot tell these cases apart.
            return string.Empty;
        }

        /// <summary>
        /// デバイス自動割当(バッチ変換)を行っているか確認します。
        /// </summary>
        /// <returns>true:デバイス自動割当中、false:デバイス自動割当中ではない</returns>
        public bool IsAutoAssignmentDevice()
        {
            // Only the expression device is inspected: with both gates open, a ":" anywhere in
            // StrExpressionDevice gives true and an empty one gives false. The label and condition
            // value play no part.
            bool isAutoAssignmentCond = false;

            if (BDetailedSetting && BLoggingCollectionDevice &&
                !string.IsNullOrEmpty(StrExpressionDevice) &&
                StrExpressionDevice.Contains(":"))
            {
                isAutoAssignmentCond = true;
            }

            return isAutoAssignmentCond;
        }

        /// <summary>
        /// プログラム名で使用されているか確認します。
        /// </summary>
        /// <param name="programFileName">プログラム名</param>
        /// <returns>true:使用有り、false:使用無し</returns>
        public bool IsUsedProgramFileName(string programFileName)
        {
            // Uses the per-side overloads, so the condition side is looked up whatever
            // DataConstant holds, unlike the parameterless GetLocalDeviceProgramFileName.
            var bothProgram = GetLocalDeviceProgramFileName(false);
            var conditionProgram = GetLocalDeviceProgramFileName(true);

            // All three names go through the same DataManager.ToUpperHalfWidthOnly call before
            // comparison, so any difference that call removes does not count as a mismatch.
            bothProgram = DataManager.ToUpperHalfWidthOnly(bothProgram);
            conditionProgram = DataManager.ToUpperHalfWidthOnly(conditionProgram);
            programFileName = DataManager.ToUpperHalfWidthOnly(programFileName);

            // 比較文字列が記録変数に存在しない場合
            if (!string.IsNullOrEmpty(bothProgram) && programFileName != bothProgram)
            {
                // A side with no local program places no restriction; a side that has one must
                // equal the argument.
                return false;
            }

            if (!string.IsNullOrEmpty(conditionProgram) && programFileName != conditionProgram)
            {
                return false;
            }

            // True when every side that has a program matches, and also when neither side has one.
            // Example: expression side resolving to program P and no condition program gives true
            // for P and false for any name that differs after normalization; a fresh instance has
            // both sides empty and gives true for any name.
            return true;
        }

        /// <summary>
        /// グローバルデバイスの有無を確認します。
        /// </summary>
        /// <returns>true:あり、false:なし</returns>
        public bool HasGlobalDevice()
        {
            // A device counts as global when it is non-empty and IsLocalDevice rejects it; the
            // expression device is always eligible, the condition value only when DataConstant is
            // DeviceName. Because && binds tighter than ||, the two expression-side tests group
            // together before the condition-side alternative.
            bool isGlobalDevice = false;

            // 記録対象をデバイスで指定し、グローバルデバイスが含まれていること
            if (BDetailedSetting && BLoggingCollectionDevice &&
                (!string.IsNullOrEmpty(StrExpressionDevice) && !DataManager.IsLocalDevice(StrExpressionDevice) ||
                (DataConstant == DataConstant.DeviceName && !string.IsNullOrEmpty(StrConditionValue) &&
                !DataManager.IsLocalDevice(StrConditionValue))))
            {
                isGlobalDevice = true;
            }

            return isGlobalDevice;
        }

        /// <summary>
        /// ローカルラベルの有無を確認します。
        /// </summary>
        /// <returns>true:あり、false:なし</returns>
        public bool HasLocalLabel()
        {
            // Mirror of HasGlobalLabel() with the "/" test reversed: a non-empty label containing
            // "/" counts as local, on either the expression side or, with DataConstant set to
            // LabelName, the condition side.
            bool isGlobalLabel = false;

            if (BDetailedSetting && BLoggingCollectionDevice &&
                (!string.IsNullOrEmpty(StrLabelName) && StrLabelName.Contains("/") ||
                (DataConstant == DataConstant.LabelName && (!string.IsNullOrEmpty(StrConditionValue) && StrConditionValue.Contains("/")))))
            {
                isGlobalLabel = true;
            }

            return isGlobalLabel;
        }

        /// <summary>
        /// グローバルラベルの有無を確認します。
        /// </summary>
        /// <param name="isCondition">true:条件、false:実行式</param>
        /// <returns>true:あり、false:なし</returns>
        public bool HasGlobalLabel(bool isCondition)
        {
            // 未設定
            if (!BDetailedSetting || !BLoggingCollectionDevice)
            {
                // Same gate as the parameterless queries: without both the detailed setting and
                // device recording, nothing is reported for either side.
                return false;
            }

            // 判定方法によって表記元を切り分ける
            if (isCondition)
            {
                // Condition side: a global label only when DataConstant is LabelName and the value
                // is non-empty with no "/"; OR-ing this with the false case gives the
                // parameterless HasGlobalLabel().
                return DataConstant == DataConstant.LabelName && (!string.IsNullOrEmpty(StrConditionValue) &&
                    !(StrConditionValue.Contains("/")));
            }
            else
            {
                // Expression side: StrLabelName alone decides, with no DataConstant check.
                return !string.IsNullOrEmpty(StrLabelName) && !(StrLabelName.Contains("/"));
            }
        }

        /// <summary>
        /// ラベルの有無を確認します。
        /// </summary>
        /// <param name="isCondition">true:条件、false:実行式</param>
        /// <returns>true:あり、false:なし</returns>
        public bool HasLabel(bool isCondition)
        {
            // 未設定
            if (!BDetailedSetting || !BLoggingCollectionDevice)
            {
                return false;
            }

            // 判定方法によって表記元を切り分ける
            if (isCondition)
            {
                // Same test as HasGlobalLabel(true) without the "/" check, so local and global
                // labels both count.
                return DataConstant == DataConstant.LabelName && !string.IsNullOrEmpty(StrConditionValue);
            }
            else
            {
                // Any non-empty label name counts, with or without "/".
                return !string.IsNullOrEmpty(StrLabelName);
            }
        }
        
        /// <summary>
        /// ローカルデバイスの有無を確認します。
        /// </summary>
        /// <param name="isCondition">true:条件、false:実行式</param>
        /// <returns>true:あり、false:なし</returns>
        public bool HasLocalDevice(bool isCondition)
        {
            // 未設定
            if (!BDetailedSetting || !BLoggingCollectionDevice)
            {
                return false;
            }

            // 判定方法によって表記元を切り分ける
            if (isCondition)
            {
                // Unlike the parameterless overload, the condition value goes to IsLocalDevice
                // whatever DataConstant holds, so a LabelName setting does not on its own rule out
                // true here.
                return DataManager.IsLocalDevice(StrConditionValue);
            }
            else
            {
                // Expression side: decided only by IsLocalDevice on StrExpressionDevice.
                return DataManager.IsLocalDevice(StrExpressionDevice);
            }
        }

        /// <summary>
        /// ローカルデバイスの所属しているプログラムファイル名を取得します。
        /// </summary>
        /// <param name="isCondition">true:条件、false:実行式</param>
        /// <returns>プログラムファイル</returns>
        public string GetLocalDeviceProgramFileName(bool isCondition)
        {
            // 判定方法によって表記元を切り分ける
            if (isCondition)
            {
                // Each side is looked up only after HasLocalDevice confirms it, so
                // GetProgramFileName is not called from here with a value IsLocalDevice rejected.
                if (HasLocalDevice(isCondition))
                {
                    string entire = string.Empty;

                    // ローカルデバイスの情報を取得
                    if (DataManager.GetProgramFileName(StrConditionValue, out entire))
                    {
                        // プログラム名を返却
                        return entire;
                    }
                }
            }
            else
            {
                if (HasLocalDevice(isCondition))
                {
                    string entire = string.Empty;

                    // ローカルデバイスの情報を取得
                    if (DataManager.GetProgramFileName(StrExpressionDevice, out entire))
                    {
                        // プログラム名を返却
                        return entire;
                    }
                }
            }

            // Empty when either gate is off, when the chosen side holds no local device, or when
            // the lookup fails.
            return string.Empty;
        }

        #endregion
        #endregion
    }
}
