/*
 * Holds one logging trigger setting as a serializable bag of flags, enums and strings, plus up to
 * 36 event code entries. The constructor sets the defaults, Clone makes a copy with its own event
 * code entries, and Compare checks every field one by one. The label, device and auto-assignment
 * queries read the name fields only when both BDeviceCondition and BDeviceChanging are true, so
 * with either flag false they all return false. Label checks split on whether a name contains "/",
 * while device checks and program file lookups go through static DataManager helpers.
 * GetEventCodeText prefers the stored event code string and otherwise builds text from the array.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 収集トリガ設定データクラス
    /// </summary>
    [Serializable]
    public class LoggingTriggerData : ICloneable
    {
        #region フィールド

        // 収集条件フィールド
        bool _bDeviceCondition; // デバイスの収集条件の使用
        bool _bLogTrg; // 収集トリガ
        bool _bDeviceChanging; // デバイスの変化
        bool _bDeviceStepNo; // デバイス値が指定した歩進番号になった時
        bool _bTriggerOperation; // 外部からの操作によるトリガ
        bool _bCycle; // 周期
        bool _bEvent; // EI命令検出
        bool _bTriggerCount; // 収集を開始するための交互条件
        bool _bSaveFileNum; // 保存ファイル数
        int _iTriggerCount; // 回数
        /// <summary>
        /// The field name is spelled _joinCondtition; it is exposed as JoinCondition, and Clone and
        /// Compare reach the other object's value through that property.
        /// </summary>
        JoinConditionType _joinCondtition; // 条件の組み合わせ
        TriggerDataType _selectionDeviceLabel; // デバイスラベル選択
        TriggerDataType _specificationCompData; // 比較データ指定
        /// <summary>
        /// Exposed as TriggerConditionType; it has the same type as _conditionalExpression2 below
        /// but is a separate value, and each is copied and compared on its own.
        /// </summary>
        ConditionalExpression2 _triggerConditionType; // 条件式保存領域
        int _iCycleValue; // 収集間隔値
        // EI保存領域
        string _strEventCode; // EI命令検出
        /// <summary>
        /// The constructor creates this with 36 slots, all null, and a null slot means no entry;
        /// Clone, Compare and GetEventCodeText each handle null slots explicitly instead of
        /// assuming every slot is filled.
        /// </summary>
        EventCodeData[] _eventCodeDataArray;
        // 式フィールド
        string _strConditionDevice; // 収集条件デバイス
        string _strConditionLabel; // 収集条件ラベル
        string _strLabelName;         // ラベル
        string _strDeviceName;         // デバイス
        /// <summary>
        /// Exposed as DeviceConditionalExpression, not under a name matching the field.
        /// </summary>
        ConditionalExpression _conditionalExpression;        // 条件式保存領域
        PointType _cardinalNumber; // 基数保存領域
        string _strConditionValue; // 比較値
        string _strProgram; // プログラム
        int _iStepNumber; // 歩進番号
        CollectionCondition _executionCondition; // 実行条件
        DataType _dataType; // データタイプ
        int _iSize; // 配列サイズ
        /// <summary>
        /// Exposed as DeviceConditionalExpression2.
        /// </summary>
        ConditionalExpression2 _conditionalExpression2;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingTriggerData()
        {
            // 収集条件フィールド
            _bDeviceCondition = true;
            // With _bDeviceCondition and _bDeviceChanging both true by default, a new object
            // already passes the gate used by the Has* and IsAutoAssignmentDevice queries, so
            // those react as soon as a label or device name is filled in.
            _bDeviceChanging = true;
            _bDeviceStepNo = false;
            _bLogTrg = false;
            _bTriggerOperation = false;
            _bCycle = false;
            _bEvent = false;
            _bTriggerCount = true;
            _bSaveFileNum = false;
            _iTriggerCount = 1;
            _joinCondtition = JoinConditionType.None;
            _selectionDeviceLabel = TriggerDataType.Device;
            _specificationCompData = TriggerDataType.Device;
            _triggerConditionType = ConditionalExpression2.None;
            _iCycleValue = 1;
            // EI保存領域
            _strEventCode = "";
            // 式フィールド
            _strConditionDevice = "";
            _strConditionLabel = "";
            // Fixed length of 36 here; Clone copies whatever length the array has at the time, so
            // an array replaced through the setter keeps its own length in the copy.
            _eventCodeDataArray = new EventCodeData[36];
            _strLabelName = string.Empty;
            _strDeviceName = "";
            _conditionalExpression = ConditionalExpression.None;
            _cardinalNumber = PointType.Dec;
            // The compare value starts as the text "0", not empty, so a fresh object differs in
            // Compare from one whose value was set to "".
            _strConditionValue = "0";
            _strProgram = "";
            _iStepNumber = 0;
            _executionCondition = CollectionCondition.Always;
            _dataType = DataType.None;
            _iSize = 1;
            _conditionalExpression2 = ConditionalExpression2.None;
        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローンデータ</returns>
        public object Clone()
        {
            // Clone starts from a new object and then assigns every field below, so the copy
            // matches the source field for field rather than keeping any constructor default.
            LoggingTriggerData copyData = new LoggingTriggerData();
            copyData.BDeviceCondition = this._bDeviceCondition;
            copyData.BDeviceChanging = this._bDeviceChanging;
            copyData.BDeviceStepNo = this._bDeviceStepNo;
            copyData.BLogTrg = this._bLogTrg;
            copyData.BTriggerOperation = this._bTriggerOperation;
            copyData.BCycle = this._bCycle;
            copyData.BEvent = this._bEvent;
            copyData.BTriggerCount = this._bTriggerCount;
            copyData.BSaveFileNum = this._bSaveFileNum;
            copyData.ITriggerCount = this._iTriggerCount;
            copyData.JoinCondition = this._joinCondtition;
            copyData.SelectionDeviceLabel = this._selectionDeviceLabel;
            copyData.SpecificationCompData = this._specificationCompData;
            copyData.TriggerConditionType = this._triggerConditionType;
            copyData.ICycleValue = this._iCycleValue;
            copyData.StrEventCode = this._strEventCode;
            copyData.StrConditionDevice = this._strConditionDevice;
            copyData.StrConditionLabel = this._strConditionLabel;
            // Reading Length requires the source array to be non-null; the copy gets a new array
            // of the same length, so changing its slots does not touch the source.
            copyData.EventCodeDataArray = new EventCodeData[this._eventCodeDataArray.Length];
            for (int i = 0; i < this._eventCodeDataArray.Length; i++)
            {
                if (this._eventCodeDataArray[i] != null)
                {
                    // Each non-null entry is copied through its own Clone, so source and copy do
                    // not share EventCodeData objects; strings and enums are simply assigned.
                    copyData.EventCodeDataArray[i] = (EventCodeData)this._eventCodeDataArray[i].Clone();
                }
                else
                {
                    copyData.EventCodeDataArray[i] = null;
                }
            }
            copyData.StrLabelName = this._strLabelName;
            copyData.StrDeviceName = this._strDeviceName;
            copyData.DeviceConditionalExpression = this._conditionalExpression;
            copyData.CardinalNumber = this._cardinalNumber;
            copyData.StrConditionValue = this._strConditionValue;
            copyData.StrProgram = this._strProgram;
            copyData.IStepNumber = this._iStepNumber;
            copyData.ExecutionCondition = this._executionCondition;
            copyData.DataType = this._dataType;
            copyData.ISize = this._iSize;
            copyData.DeviceConditionalExpression2 = this._conditionalExpression2;
            return copyData;
        }

        #region プロパティ

        /// <summary>
        /// BDeviceCondition and BDeviceChanging together gate every label and device query in this
        /// class; if either is false those queries return false whatever the names hold.
        /// </summary>
        public bool BDeviceCondition
        {
            get
            {
                return this._bDeviceCondition;
            }
            set
            {
                this._bDeviceCondition = value;
            }
        }
        public bool BLogTrg
        {
            get
            {
                return this._bLogTrg;
            }
            set
            {
                this._bLogTrg = value;
            }
        }
        public bool BDeviceChanging
        {
            get
            {
                return this._bDeviceChanging;
            }
            set
            {
                this._bDeviceChanging = value;
            }
        }
        public bool BDeviceStepNo
        {
            get
            {
                return this._bDeviceStepNo;
            }
            set
            {
                this._bDeviceStepNo = value;
            }
        }
        public bool BCycle
        {
            get
            {
                return this._bCycle;
            }
            set
            {
                this._bCycle = value;
            }
        }
        public bool BEvent
        {
            get
            {
                return this._bEvent;
            }
            set
            {
                this._bEvent = value;
            }
        }
        public bool BTriggerCount
        {
            get
            {
                return this._bTriggerCount;
            }
            set
            {
                this._bTriggerCount = value;
            }
        }
        public bool BSaveFileNum
        {
            get
            {
                return this._bSaveFileNum;
            }
            set
            {
                this._bSaveFileNum = value;
            }
        }
        public int ITriggerCount
        {
            get
            {
                return this._iTriggerCount;
            }
            set
            {
                this._iTriggerCount = value;
            }
        }
        public JoinConditionType JoinCondition
        {
            get
            {
                return this._joinCondtition;
            }
            set
            {
                this._joinCondtition = value;
            }
        }
        public TriggerDataType SelectionDeviceLabel
        {
            get
            {
                return this._selectionDeviceLabel;
            }
            set
            {
                this._selectionDeviceLabel = value;
            }
        }
        public TriggerDataType SpecificationCompData
        {
            get
            {
                return this._specificationCompData;
            }
            set
            {
                this._specificationCompData = value;
            }
        }
        public ConditionalExpression2 TriggerConditionType
        {
            get
            {
                return this._triggerConditionType;
            }
            set
            {
                this._triggerConditionType = value;
            }
        }
        public int ICycleValue
        {
            get
            {
                return this._iCycleValue;
            }
            set
            {
                this._iCycleValue = value;
            }
        }
        public string StrEventCode
        {
            get
            {
                return this._strEventCode;
            }
            set
            {
                this._strEventCode = value;
            }
        }
        public string StrConditionDevice
        {
            get
            {
                return this._strConditionDevice;
            }
            set
            {
                this._strConditionDevice = value;
            }
        }
        public string StrConditionLabel
        {
            get
            {
                return this._strConditionLabel;
            }
            set
            {
                this._strConditionLabel = value;
            }
        }
        /// <summary>
        /// The getter returns the stored array itself, so writing to its slots changes this object
        /// directly; the setter replaces the reference and accepts null, which
        /// CompareEventCodeDataArray and GetEventCodeText allow for, while Clone needs a non-null
        /// array.
        /// </summary>
        public EventCodeData[] EventCodeDataArray
        {
            get
            {
                return this._eventCodeDataArray;
            }
            set
            {
                this._eventCodeDataArray = value;
            }
        }
        public string StrLabelName
        {
            get { return this._strLabelName; }
            set { this._strLabelName = value; }
        }
        public string StrDeviceName
        {
            get { return this._strDeviceName; }
            set { this._strDeviceName = value; }
        }
        public ConditionalExpression DeviceConditionalExpression
        {
            get { return this._conditionalExpression; }
            set { this._conditionalExpression = value; }
        }
        public PointType CardinalNumber
        {
            get { return this._cardinalNumber; }
            set { this._cardinalNumber = value; }
        }
        public string StrProgram
        {
            get { return this._strProgram; }
            set { this._strProgram = value; }
        }
        public int IStepNumber
        {
            get { return this._iStepNumber; }
            set { this._iStepNumber = value; }
        }
        public CollectionCondition ExecutionCondition
        {
            get { return this._executionCondition; }
            set { this._executionCondition = value; }
        }
        public string StrConditionValue
        {
            get { return this._strConditionValue; }
            set { this._strConditionValue = value; }
        }
        /// <summary>
        /// 外部からの操作によるトリガ
        /// </summary>
        public bool BTriggerOperation
        {
            get { return this._bTriggerOperation; }
            set { this._bTriggerOperation = value; }
        }
        /// <summary>
        /// データタイプ
        /// </summary>
        public DataType DataType
        {
            get { return this._dataType; }
            set { this._dataType = value; }
        }
        /// <summary>
        /// サイズ
        /// </summary>
        public int ISize
        {
            get { return this._iSize; }
            set { this._iSize = value; }
        }
        public ConditionalExpression2 DeviceConditionalExpression2
        {
            get { return this._conditionalExpression2; }
            set { this._conditionalExpression2 = value; }
        }

        #endregion

        /// <summary>
        /// デバイス情報の比較
        /// </summary>
        /// <param name="src">比較するデバイス情報</param>
        /// <returns>同一ならtrue、異なるならfalse</returns>
        public bool Compare(LoggingTriggerData src)
        {
            // A null argument gives false; otherwise fields are checked in a fixed order and the
            // chain stops at the first difference. Strings are compared by value with != in C#, so
            // separate strings with the same text match, while null and "" do not.
            bool result = true;
            if (src == null)
            {
                result = false;
            }
            else if (src.BDeviceChanging != this._bDeviceChanging)
            {
                result = false;
            }
            else if (src.BDeviceCondition != this._bDeviceCondition)
            {
                result = false;
            }
            else if (src.BDeviceStepNo != this._bDeviceStepNo)
            {
                result = false;
            }
            else if (src.BLogTrg != this._bLogTrg)
            {
                result = false;
            }
            else if (src.BTriggerOperation != this._bTriggerOperation)
            {
                result = false;
            }
            else if (src.BCycle != this._bCycle)
            {
                result = false;
            }
            else if (src.BEvent != this._bEvent)
            {
                result = false;
            }
            else if (src.BTriggerCount != this._bTriggerCount)
            {
                result = false;
            }
            else if (src.BSaveFileNum != this._bSaveFileNum)
            {
                result = false;
            }
            else if (src.ITriggerCount != this._iTriggerCount)
            {
                result = false;
            }
            else if (src.JoinCondition != this._joinCondtition)
            {
                result = false;
            }
            else if (src.SelectionDeviceLabel != this._selectionDeviceLabel)
            {
                result = false;
            }
            else if (src.SpecificationCompData != this._specificationCompData)
            {
                result = false;
            }
            else if (src.TriggerConditionType != this._triggerConditionType)
            {
                result = false;
            }
            else if (src.ICycleValue != this._iCycleValue)
            {
                result = false;
            }
            else if (src.StrEventCode != this._strEventCode)
            {
                result = false;
            }
            else if (src.StrConditionDevice != this._strConditionDevice)
            {
                result = false;
            }
            else if (src.StrConditionLabel != this._strConditionLabel)
            {
                result = false;
            }
            else if (src.CardinalNumber != this._cardinalNumber)
            {
                result = false;
            }
            else if (src.DeviceConditionalExpression != this._conditionalExpression)
            {
                result = false;
            }
            else if (src.ExecutionCondition != this._executionCondition)
            {
                result = false;
            }
            else if (src.IStepNumber != this._iStepNumber)
            {
                result = false;
            }
            else if (src.StrConditionValue != this._strConditionValue)
            {
                result = false;
            }
            else if (src.StrLabelName != this._strLabelName)
            {
                result = false;
            }
            else if (src.StrDeviceName != this._strDeviceName)
            {
                result = false;
            }
            else if (src.StrProgram != this._strProgram)
            {
                result = false;
            }
            else if (src.DataType != this._dataType)
            {
                result = false;
            }
            else if (src.ISize != this._iSize)
            {
                result = false;
            }
            else if (src.DeviceConditionalExpression2 != this._conditionalExpression2)
            {
                result = false;
            }
            else if (!this.CompareEventCodeDataArray(src.EventCodeDataArray))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// イベントコード配列の比較
        /// </summary>
        /// <param name="srcArray">比較するイベントコード配列</param>
        /// <returns>同一ならtrue、異なるならfalse</returns>
        private bool CompareEventCodeDataArray(EventCodeData[] srcArray)
        {
            // If either array is null, the two match only when both are null.
            if (this._eventCodeDataArray == null || srcArray == null)
            {
                return this._eventCodeDataArray == srcArray;
            }
            if (this._eventCodeDataArray.Length != srcArray.Length)
            {
                return false;
            }
            for (int i = 0; i < srcArray.Length; i++)
            {
                // A null slot here matches only a null slot in srcArray; otherwise the entry's own
                // Compare decides and receives srcArray[i] even when that slot is null.
                if ((this._eventCodeDataArray[i] == null) ? (srcArray[i] != null) : !this._eventCodeDataArray[i].Compare(srcArray[i]))
                {
                    return false;
                }
            }
            return true;
        }
		
        /// <summary>
        /// トリガ設定が他のCPUで使用できるか
        /// グローバルラベルを使用しているか
        /// </summary>
        /// <returns>true:グローバルラベルを使用している。</returns>
        public bool HasGlobalLabel()
        {
            // True when the gate holds and either the label name or the condition label is
            // non-empty and has no "/"; for example "Lbl1" counts, "Prog/Lbl1" does not.
            if ((BDeviceCondition && BDeviceChanging &&
                ((!string.IsNullOrEmpty(_strLabelName) && !_strLabelName.Contains("/"))
                || (!string.IsNullOrEmpty(_strConditionLabel) && !_strConditionLabel.Contains("/"))))) { return true; }
            return false;
        }

        /// <summary>
        /// トリガ設定が他のCPUで使用できるか
        /// ラベルを使用しているか
        /// </summary>
        /// <returns>true:ラベルを使用している。</returns>
        public bool HasLabel()
        {
            // Same gate as HasGlobalLabel but any non-empty label counts, with or without "/", so
            // this is true whenever HasGlobalLabel() or HasLocalLabel() is.
            if ((BDeviceCondition && BDeviceChanging &&
                ((!string.IsNullOrEmpty(_strLabelName))
                || (!string.IsNullOrEmpty(_strConditionLabel))))) { return true; }
            return false;
        }

        /// <summary>
        /// トリガ設定がローカルデバイスを使用しているか
        /// </summary>
        /// <returns>true:ローカルデバイスを使用している。</returns>
        public bool HasLocalDevice()
        {
            // Both device fields are passed to DataManager.IsLocalDevice under the same two-flag
            // gate; that helper alone decides what counts as local.
            if ((BDeviceCondition && BDeviceChanging &&
                (DataManager.IsLocalDevice(_strDeviceName) || DataManager.IsLocalDevice(_strConditionDevice)))) { return true; }
            return false;
        }
        /// <summary>
        /// ローカルデバイスを使用しているプログラムのファイル名を取得する
        /// </summary>
        /// <returns>プログラムファイル名</returns>
        public string GetLocalDeviceProgramFileName()
        {
            // Returns an empty string when the gate or the local-device test fails.
            if (HasLocalDevice())
            {
                string programFileName = string.Empty;
                // メイン画面設定のプログラム取得（条件式が使用するプログラム）
                if (DataManager.GetProgramFileName(DataManager.IsLocalDevice(_strDeviceName) ? _strDeviceName : _strConditionDevice, out programFileName))
                {
                    return programFileName;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// デバイス自動割付を使用しているか
        /// </summary>
        /// <returns>true:デバイス自動割付を使用している。</returns>
        public bool IsAutoAssignmentDevice()
        {
            // A ":" anywhere in the device name or condition device counts, under the same gate;
            // for example "A:B" gives true and "AB" gives false.
            if ((BDeviceCondition && BDeviceChanging &&
                ((!string.IsNullOrEmpty(_strDeviceName) && _strDeviceName.Contains(":"))
                || (!string.IsNullOrEmpty(_strConditionDevice) && _strConditionDevice.Contains(":"))))) { return true; }
            return false;
        }
        /// <summary>
        /// 指定プログラムを使用しているか
        /// </summary>
        /// <param name="programFileName">プログラムファイル名</param>
        /// <returns>使用している場合、true。未使用の場合、false。</returns>
        public bool IsUsedProgramFileName(string programFileName)
        {
            // Program names are fetched separately for the device side and the condition side
            // through the bool overload, and they and the argument are all passed through
            // DataManager.ToUpperHalfWidthOnly, so the comparisons below work on that normalized
            // text.
            string deviceProgFileName = DataManager.ToUpperHalfWidthOnly(GetLocalDeviceProgramFileName(false));
            string conditionProgFileName = DataManager.ToUpperHalfWidthOnly(GetLocalDeviceProgramFileName(true));
            // Each side that has a program name must equal the argument, and a side with no name
            // sets no condition. With device side "A", an empty condition side and argument "A"
            // the result is true, with "B" false; with both sides empty it is true for any
            // argument.
            if (!string.IsNullOrEmpty(deviceProgFileName))
            {
                if (DataManager.ToUpperHalfWidthOnly(programFileName) != deviceProgFileName)
                {
                    return false;
                }
            }
            if (!string.IsNullOrEmpty(conditionProgFileName))
            {
                if (DataManager.ToUpperHalfWidthOnly(programFileName) != conditionProgFileName)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// グローバルデバイスを使用しているか
        /// </summary>
        /// <returns>true:グローバルデバイスを使用している。</returns>
        public bool HasGlobalDevice()
        {
            // A non-empty name that IsLocalDevice rejects counts as global; empty names are
            // skipped, so two empty names give false even when the gate holds.
            if ((BDeviceCondition && BDeviceChanging &&
                ((!string.IsNullOrEmpty(_strDeviceName) && !DataManager.IsLocalDevice(_strDeviceName))
                || (!string.IsNullOrEmpty(_strConditionDevice) && !DataManager.IsLocalDevice(_strConditionDevice))))) { return true; }
            return false;
        }
        /// <summary>
        /// トリガ設定が行間移動可ラベルを使用しているか
        /// </summary>
        /// <returns>true:行間移動可ラベルを使用している。</returns>
        public bool HasLocalLabel()
        {
            // Counterpart of HasGlobalLabel(): a non-empty label or condition label containing
            // "/", such as "Prog/Lbl1", counts.
            if ((BDeviceCondition && BDeviceChanging &&
                ((!string.IsNullOrEmpty(_strLabelName) && _strLabelName.Contains("/"))
                || (!string.IsNullOrEmpty(_strConditionLabel) && _strConditionLabel.Contains("/"))))) { return true; }
            return false;
        }
        /// <summary>
        /// トリガ設定が他のCPUで使用できるか
        /// グローバルラベルを使用しているか
        /// </summary>
        /// <returns>true:グローバルラベルを使用している。</returns>
        public bool HasGlobalLabel(bool isCondition)
        {
            // The bool overloads test one side only: isCondition true reads the condition label or
            // device, false reads the label or device name, under the same gate as the
            // parameterless versions.
            if (BDeviceCondition && BDeviceChanging)
            {
                if (isCondition)
                {
                    if (!string.IsNullOrEmpty(_strConditionLabel) && !_strConditionLabel.Contains("/")) { return true; }
                }
                else
                {
                    if (!string.IsNullOrEmpty(_strLabelName) && !_strLabelName.Contains("/")) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// トリガ設定が他のCPUで使用できるか
        /// ラベルを使用しているか
        /// </summary>
        /// <returns>true:ラベルを使用している。</returns>
        public bool HasLabel(bool isCondition)
        {
            if (BDeviceCondition && BDeviceChanging)
            {
                if (isCondition)
                {
                    if (!string.IsNullOrEmpty(_strConditionLabel)) { return true; }
                }
                else
                {
                    if (!string.IsNullOrEmpty(_strLabelName)) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// トリガ設定がローカルデバイスを使用しているか
        /// </summary>
        /// <returns>true:ローカルデバイスを使用している。</returns>
        public bool HasLocalDevice(bool isCondition)
        {
            // Unlike HasGlobalDevice, no empty-string check is made first; the name goes straight
            // to DataManager.IsLocalDevice.
            if (BDeviceCondition && BDeviceChanging)
            {
                if (isCondition)
                {
                    if (DataManager.IsLocalDevice(_strConditionDevice)) { return true; }
                }
                else
                {
                    if (DataManager.IsLocalDevice(_strDeviceName)) { return true; }
                }
            }
            return false;
        }
        /// <summary>
        /// ローカルデバイスを使用しているプログラムのファイル名を取得する
        /// </summary>
        /// <returns>プログラムファイル名</returns>
        public string GetLocalDeviceProgramFileName(bool isCondition)
        {
            // The side is chosen first, then HasLocalDevice must hold for that side before
            // DataManager.GetProgramFileName is asked; IsUsedProgramFileName calls this once for
            // each side.
            if (isCondition)
            {
                if (HasLocalDevice(isCondition))
                {
                    string programFileName = string.Empty;
                    // メイン画面設定のプログラム取得（条件式が使用するプログラム）
                    if (DataManager.GetProgramFileName(_strConditionDevice, out programFileName))
                    {
                        return programFileName;
                    }
                }
            }
            else
            {
                if (HasLocalDevice(isCondition))
                {
                    string programFileName = string.Empty;
                    // メイン画面設定のプログラム取得（条件式が使用するプログラム）
                    if (DataManager.GetProgramFileName(_strDeviceName, out programFileName))
                    {
                        return programFileName;
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// EIコードを取得する
        /// </summary>
        /// <returns>EIコード文字列</returns>
        public string GetEventCodeText()
        {
            // A non-empty stored event code string is returned as is, and the array is not read at
            // all.
            if (!string.IsNullOrEmpty(_strEventCode)) { return _strEventCode; }
            string eventCodeText = string.Empty;
            if (this._eventCodeDataArray != null)
            {
                // Null slots are skipped, and the separator is added only once some text exists,
                // so entries join as "a, b" with no leading comma.
                for (int i = 0; i < this._eventCodeDataArray.Length; i++)
                {
                    if (this._eventCodeDataArray[i] != null)
                    {
                        if (!string.IsNullOrEmpty(eventCodeText))
                        {
                            eventCodeText += ", ";
                        }
                        // Each code is written as "H" followed by at least five uppercase hex
                        // digits: UIEventCode1 = 0x1A gives "H0001A", and a Range entry with
                        // UIEventCode2 = 0x2F gives "H0001A-H0002F".
                        eventCodeText += "H" + this._eventCodeDataArray[i].UIEventCode1.ToString("X5");
                        if (EventClassification.Range == this._eventCodeDataArray[i].EventClassification)
                        {
                            eventCodeText += "-H" + this._eventCodeDataArray[i].UIEventCode2.ToString("X5");
                        }
                    }
                }
            }
            // Empty when the stored string is empty and the array is null or holds only null
            // slots.
            return eventCodeText;
        }
    }
}
