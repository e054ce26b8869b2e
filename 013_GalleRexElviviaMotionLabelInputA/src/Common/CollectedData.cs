/*
 * Holds one measurement-data entry of a logging setting and writes it to XML through
 * DataContractSerializer. Members are written in their given Order, and display-only values such
 * as Size, Unit and the unit display device/label names are left out. Initialize sets every field
 * to its default and runs both from the constructor and before deserialization, so elements
 * missing from the XML keep those defaults. Clone and Copy move all twenty fields, Compare tests
 * field equality, and CompareTo puts monitor-only entries first and then orders by numeric
 * DisplayNo. ErrCheck validates the entry and, as a side effect, stores the point count of its
 * data type in Size.
 */
using System;
using System.Runtime.Serialization;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// 計測データ(xmlファイル用)
    /// </summary>
    [DataContract(Namespace = "")]
    public class CollectedData : ICloneable, IComparable<CollectedData>
    {
        #region Member
        /// <summary>計測データNo.</summary>
        private Int32 m_no;

        /// <summary>選択画面表示用のNo.</summary>
        private string m_displayNo;

        /// <summary>監視時のみ収集するフラグ</summary>
        private bool m_monitorflg;

        /// <summary>計測トリガデータの使用有無 </summary>
        private bool m_trgUse;

        /// <summary>データ名</summary>
        private string m_dataName;       

        /// <summary>データ型</summary>
        private InputAssistEnums.DataType m_type;

        /// <summary>データサイズ</summary>
        private int m_size;

        /// <summary>収集設定の入力方式</summary>
        private InputAssistEnums.CollectedDataInput m_inputMethod;

        /// <summary>直接入力の場合： 軸名or軸グループ名
        ///          ラベル選択の場合： 軸種別ID</summary>
        private InputAssistEnums.LabelAxisTypeID m_axistypeId;

        /// <summary>直接入力の場合 ：軸名or軸グループ名
        ///           ラベル選択の場合：変数名 </summary>
        private string m_axisName;

        /// <summary>タグインポート時の表示用データ名</summary>
        private string m_displayDataName;

        /// <summary>
        /// 計測データの値が不当な場合true
        /// </summary>
        private bool m_error;

        /// <summary>
        /// カテゴリ（VAR/DEV/ADDR)
        /// </summary>
        private InputAssistEnums.CollectedDataCategory m_category;

        /// <summary>
        /// モーション単位
        /// </summary>
        private string m_motionUnit;

        /// <summary>
        /// 単位
        /// </summary>
        private string m_unit;

        /// <summary>
        /// 変数に割り付けのあるデバイス名
        /// </summary>
        private string m_unitPositionDisplayDevice;

        /// <summary>
        /// 変数に割り付けのあるラベル名
        /// </summary>
        private string m_unitPositionDisplayLabel;

        /// <summary>
        /// 変数に割り付けのあるデバイス名
        /// </summary>
        private string m_unitVelocityDisplayDevice;

        /// <summary>
        /// 変数に割り付けのあるラベル名
        /// </summary>
        private string m_unitVelocityDisplayLabel;

        /// <summary>
        /// 軸種別名保存用
        /// </summary>
        private string m_axistypename;

        #endregion

        #region Property
        /// <summary>計測データNo.</summary>
        [DataMember(Order = 0)]
        public Int32 No
        {
            // -1 marks an entry with no number yet; Initialize sets it, and ErrCheck then skips
            // every check and returns Success. Any other value must lie in 1 to 1024.
            set
            {
                m_no = value;
            }
            get
            {
                return m_no;
            }
        }

        /// <summary>選択画面表示用のNo.</summary>
        [DataMember(Order = 1)]
        public string DisplayNo
        {
            // Kept as a string but read as an integer: ErrCheck requires it to parse to 1..1024,
            // and CompareTo sorts by its parsed value. The Initialize default "0" parses but fails
            // the ErrCheck range.
            set
            {
                m_displayNo = value; 
            }
            get
            {
                return m_displayNo;
            }
        }

        /// <summary>監視時のみ収集するフラグ</summary>
        [DataMember(Order = 2)]
        public bool Monitorflg
        {
            // In CompareTo an entry with this flag set sorts before one without it, whatever their
            // DisplayNo.
            set
            {
                m_monitorflg = value;
            }
            get
            {
                return m_monitorflg;
            }
        }

        /// <summary>計測トリガデータの使用有無 </summary>
        [DataMember(Order = 3)]
        public bool TrgUse
        {
            set
            {
                m_trgUse = value;
            }
            get
            {
                return m_trgUse;
            }
        }
        /// <summary>データ名</summary>
        [DataMember(Order = 4)]
        public string DataName
        {
            set
            {
                // Values are trimmed on assignment, including values read from XML, since
                // DataContractSerializer sets DataMember properties through their setters.
                // Initialize and Clone write the field directly, and Copy trims on its own.
                m_dataName = value.Trim();
            }
            get
            {
                return m_dataName;
            }
        }

        /// <summary>データ型</summary>
        [DataMember(Order = 5)]
        public InputAssistEnums.DataType Type
        {
            set
            {
                m_type = value;
            }
            get
            {
                return m_type;
            }
        }

        /// <summary>データサイズ</summary>
        [IgnoreDataMember]
        public int Size
        {
            // Not written to XML, so after deserialization it stays 0 until ErrCheck stores the
            // point count of Type here, e.g. 2 for DInt.
            set
            {
                m_size = value;
            }
            get
            {
                return m_size;
            }
        }

        /// <summary>収集設定の入力方式</summary>
        [DataMember(Order = 6)]
        public InputAssistEnums.CollectedDataInput InputMethod
        {
            // When this is ListSelectLabel, ErrCheck also requires a non-empty AxisTypeName.
            set
            {
                m_inputMethod = value;
            }
            get
            {
                return m_inputMethod;
            }
        }

        /// <summary>直接入力の場合： 軸名or軸グループ名
        ///          ラベル選択の場合： 軸種別ID</summary>
        [DataMember(Order = 7)]
        public InputAssistEnums.LabelAxisTypeID AxisTypeId
        {
            set
            {
                m_axistypeId = value;
            }
            get
            {
                return m_axistypeId;
            }
        }

        /// <summary>直接入力の場合 ：軸名or軸グループ名
        ///           ラベル選択の場合：変数名 </summary>
        [DataMember(Order = 8)]
        public string AxisName
        {
            set
            {
                m_axisName = value;
            }
            get
            {
                return m_axisName;
            }
        }

        /// <summary>タグインポート時の表示用データ名</summary>
        [IgnoreDataMember]
        public string DisplayDataName
        {
            // Neither serialized nor part of Compare, so changing it alone does not make two
            // entries differ.
            set
            {
                m_displayDataName = value;
            }
            get
            {
                return m_displayDataName;
            }
        }

        /// <summary>
        /// 計測データの値が不当な場合true
        /// </summary>
        [IgnoreDataMember]
        public bool Error
        {
            // Not serialized and not compared; ErrCheck reports problems through its return value
            // and does not set this flag.
            set
            {
                m_error = value;
            }
            get
            {
                return m_error;
            }
        }

        /// <summary>
        /// カテゴリ（VAR/DEV/ADDR)
        /// </summary>
        [DataMember(Order = 9)]
        public InputAssistEnums.CollectedDataCategory Category
        {
            // Initialize defaults this to VAR, not None, so an entry without a Category element
            // deserializes as VAR.
            get { return m_category; }
            set { m_category = value; }
        }

        /// <summary>
        /// モーション単位
        /// </summary>
        [IgnoreDataMember]
        public string MotionUnit
        {
            // Excluded from XML but still checked by Compare.
            set
            {
                m_motionUnit = value;
            }
            get
            {
                return m_motionUnit;
            }
        }

        /// <summary>
        /// 単位
        /// </summary>
        [IgnoreDataMember]
        public string Unit
        {
            set
            {
                // The only unit value that Compare skips.
                m_unit = value;
            }
            get
            {
                return m_unit;
            }
        }

        /// <summary>
        /// 位置単位
        /// ・LabelAssignmentMotionUnitで取得したデバイス名
        /// </summary>
        [IgnoreDataMember]
        public string UnitPositionDisplayDevice
        {
            // The four unit display device/label values are not serialized. They are copied by
            // Clone and Copy, and all take part in Compare.
            get { return m_unitPositionDisplayDevice; }
            set { m_unitPositionDisplayDevice = value; }
        }

        /// <summary>
        /// 位置単位
        /// ・デバイス名に割り付けのあるラベル
        /// </summary>
        [IgnoreDataMember]
        public string UnitPositionDisplayLabel
        {
            get { return m_unitPositionDisplayLabel; }
            set { m_unitPositionDisplayLabel = value; }
        }

        /// <summary>
        /// 速度単位
        /// ・LabelAssignmentMotionUnitで取得したデバイス名
        /// </summary>
        [IgnoreDataMember]
        public string UnitVelocityDisplayDevice
        {
            get { return m_unitVelocityDisplayDevice; }
            set { m_unitVelocityDisplayDevice = value; }
        }

        /// <summary>
        /// 速度単位
        /// ・デバイス名に割り付けのあるラベル
        /// </summary>
        [IgnoreDataMember]
        public string UnitVelocityDisplayLabel
        {
            get { return m_unitVelocityDisplayLabel; }
            set { m_unitVelocityDisplayLabel = value; }
        }

        /// <summary>
        /// 軸種別名
        /// </summary>
        [DataMember(Order = 10)]
        public string AxisTypeName
        {
            // Serialized last (Order 10). ErrCheck returns Error_CollectedData_AxisTypeID when it
            // is null or empty and InputMethod is ListSelectLabel.
            set
            {
                m_axistypename = value;
            }
            get
            {
                return m_axistypename;
            }
        }
        #endregion

        #region Public function 
        /// <summary>
        /// DataContractSerializer builds the object without running the constructor, so this hook
        /// applies the same defaults before member values are read. Fields absent from the XML keep
        /// them, e.g. No stays -1.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializingCollectedData(StreamingContext sc)
        {
            // デシリアライズ前に初期化
            Initialize();
        }

        /// <summary>初期化</summary>
        /// <remarks>識別子に-1を設定しています</remarks>
        public CollectedData()
        {
            Initialize();
        }

        /// <summary>初期化</summary>
        public void Initialize()
        {
            // Resets every field, including Size, Error and the unit display values that are never
            // serialized. These are the values Compare sees for a fresh entry.
            m_no = -1;
            m_monitorflg = false;
            m_trgUse = false;
            m_dataName = "";
            m_type = InputAssistEnums.DataType.None;
            m_size = 0;
            m_displayNo = "0";
            m_inputMethod = InputAssistEnums.CollectedDataInput.None;
            m_axistypeId = InputAssistEnums.LabelAxisTypeID.None;
            m_axisName = "";
            m_displayDataName = "";
            m_error = false;
            m_category = InputAssistEnums.CollectedDataCategory.VAR;
            m_motionUnit = "";
            m_unit = "";
            // These four go through their properties, which only assign the field, so the effect
            // matches the direct writes above.
            UnitPositionDisplayDevice = "";
            UnitPositionDisplayLabel = ""; 
            UnitVelocityDisplayDevice = "";
            UnitVelocityDisplayLabel = "";
            m_axistypename = string.Empty;
        }

        #region Copy
        /// <summary>計測データを複製する</summary>
        /// <returns>コピー先</returns>
        public object Clone()
        {
            // The constructor already runs Initialize, and every field is then overwritten, so the
            // clone matches this instance field for field and Compare with it returns true.
            // Strings are shared references, which is harmless because they are immutable.
            var collectedData = new CollectedData();

            collectedData.m_no = m_no;
            collectedData.m_monitorflg = m_monitorflg;
            collectedData.m_trgUse = m_trgUse;
            collectedData.m_dataName = m_dataName;
            collectedData.m_type = m_type;
            collectedData.m_size = m_size;
            collectedData.m_displayNo = m_displayNo;
            collectedData.m_inputMethod = m_inputMethod;
            collectedData.m_axistypeId = m_axistypeId;
            collectedData.m_axisName = m_axisName;
            collectedData.m_displayDataName = m_displayDataName;
            collectedData.m_error = m_error;
            collectedData.m_category = m_category;
            collectedData.m_motionUnit = m_motionUnit;
            collectedData.m_unit = m_unit;
            collectedData.m_unitPositionDisplayDevice = m_unitPositionDisplayDevice;
            collectedData.m_unitPositionDisplayLabel = m_unitPositionDisplayLabel;
            collectedData.m_unitVelocityDisplayDevice = m_unitVelocityDisplayDevice;
            collectedData.m_unitVelocityDisplayLabel = m_unitVelocityDisplayLabel;
            collectedData.m_axistypename = m_axistypename;

            return collectedData;
        }

        /// <summary>引数のデータをこのインスタンスにコピー</summary>
        /// <param name="data">コピー元</param>
        public void Copy(CollectedData data)
        {
            // A null source leaves this instance unchanged.
            if (data == null)
            {
                return;
            }

            this.m_no = data.m_no;
            this.m_monitorflg = data.m_monitorflg;
            this.m_trgUse = data.m_trgUse;
            // Unlike Clone, the name is trimmed again here.
            this.m_dataName = data.m_dataName.Trim();
            this.m_type = data.m_type;
            this.m_size = data.m_size;
            this.m_displayNo = data.m_displayNo;
            this.m_inputMethod = data.m_inputMethod;
            this.m_axistypeId = data.m_axistypeId;
            this.m_axisName = data.m_axisName;
            this.m_displayDataName = data.m_displayDataName;
            this.m_error = data.m_error;
            this.m_category = data.m_category;
            this.m_motionUnit = data.m_motionUnit;
            this.m_unit = data.m_unit;
            // These four are read through properties, which return the fields unchanged.
            this.m_unitPositionDisplayDevice = data.UnitPositionDisplayDevice;
            this.m_unitPositionDisplayLabel = data.UnitPositionDisplayLabel;
            this.m_unitVelocityDisplayDevice = data.UnitVelocityDisplayDevice;
            this.m_unitVelocityDisplayLabel = data.UnitVelocityDisplayLabel;
            this.m_axistypename = data.m_axistypename;

        }
        #endregion

        /// <summary>このインスタンスと引数のデータを比較する</summary>
        /// <param name="data">比較対象</param>
        public bool Compare(CollectedData data)
        {
            // Returns false for null; otherwise true only when every field listed below matches.
            bool result = false;

            //nullでなく、単位(m_unit)以外の項目がすべて同じ場合に一致とする
            if (data != null)
            {
                // m_unit, m_displayDataName and m_error are not compared. Strings use ordinal
                // equality here, so "A" and "a" differ in DataName.
                if (m_no == data.m_no &&
                    m_monitorflg == data.m_monitorflg &&
                    m_category == data.m_category &&
                    m_trgUse == data.m_trgUse &&
                    m_dataName == data.m_dataName &&
                    m_type == data.m_type &&
                    m_size == data.m_size &&
                    m_inputMethod == data.m_inputMethod &&
                    m_axistypeId == data.m_axistypeId &&
                    m_axistypename == data.m_axistypename &&
                    m_axisName == data.m_axisName &&
                    this.DisplayNo == data.DisplayNo &&
                    m_motionUnit == data.m_motionUnit &&
                    m_unitPositionDisplayDevice == data.m_unitPositionDisplayDevice &&
                    m_unitPositionDisplayLabel == data.m_unitPositionDisplayLabel &&
                    m_unitVelocityDisplayDevice == data.m_unitVelocityDisplayDevice &&
                    m_unitVelocityDisplayLabel == data.m_unitVelocityDisplayLabel

                    )
                {
                    result = true;
                }
            }

            return result;
        }

        public int CompareTo(CollectedData obj)
        {
            // A negative result sorts this entry first, a positive one sorts it after target, and
            // 0 treats the two as equal.
            int result = 0;

            CollectedData target = obj as CollectedData;

            // 監視フラグを先に判定する
            if (this.m_monitorflg && !target.m_monitorflg)
            {
                result = -1;
            }
            else if (!this.m_monitorflg && target.m_monitorflg)
            {
                result = 1;
            }
            else
            {
                // 監視フラグで順位が決まらない場合は、DisplayNoで判定する

                int thisData = 0;
                // Example: DisplayNo "2" against "10" parses to 2 < 10 and gives -1, where a
                // string comparison would put "10" first.
                bool thisCanConvert = int.TryParse(this.m_displayNo, out thisData);

                int targetData = 0;
                bool targetCanConvert = int.TryParse(target.m_displayNo, out targetData);

                // If either side fails to parse, e.g. "" or "A1", the pair counts as equal. Equal
                // numbers such as "07" and "7" also give 0.
                if (thisCanConvert && targetCanConvert)
                {
                    // DisplayNoが数値変換できた場合
                    if (thisData < targetData)
                    {
                        // this < target
                        result = -1;
                    }
                    else if (targetData < thisData)
                    {
                        // target < this
                        result = 1;
                    }
                }
                else
                {
                    // DisplayNoが数値変換できなかった場合DisplayNoでの並び替えをしない
                    result = 0;
                }
            }

            return result;
        }

        /// <summary>エラーをチェックする</summary>
        public InputAssistEnums.LoggingSettingCheckResult ErrCheck()
        {
            // Checks run in a fixed order and the first failure is returned at once. After an
            // earlier error the later checks do not run, and neither does the Size update.
            InputAssistEnums.LoggingSettingCheckResult checkResult = InputAssistEnums.LoggingSettingCheckResult.Success;

            // An unnumbered entry (No -1) is accepted without any further check.
            if (-1 != m_no)
            {
                // No and the parsed DisplayNo both use the inclusive range 1 to 1024: 0 and 1025
                // fail, 1 and 1024 pass.
                if (1 > m_no || 1024 < m_no)
                {
                    checkResult = InputAssistEnums.LoggingSettingCheckResult.Error_CollectedData_No;
                    return checkResult;
                }

                // 計測表示No
                // 数値に戻せないものは不正値
                int data = 0;

                // A DisplayNo such as "" or "1a" fails here. " 5" parses, since int.TryParse with
                // default styles allows surrounding white space.
                if(!int.TryParse(m_displayNo, out data))
                {
                    // 数値に変換できない場合は、エラー
                    checkResult = InputAssistEnums.LoggingSettingCheckResult.Error_CollectedData_DisplayNo;
                    return checkResult;
                }
                else
                {
                    // 規定値より小さいまたは大きい値はエラー
                    if (1 > data || 1024 < data)
                    {
                        checkResult = InputAssistEnums.LoggingSettingCheckResult.Error_CollectedData_DisplayNo;
                        return checkResult;
                    }
                }

                // 0 means the type has no point count (None, String, Binary or Time), and it is
                // reported as a data type error.
                int point = DataManager.ConvertDataTypeToPoints_M2G(m_type);

                if (0 == point)
                {
                    checkResult = InputAssistEnums.LoggingSettingCheckResult.Error_CollectedData_DataType;
                    return checkResult;
                }
                else
                {
                    // Side effect of a passing type check: Size is updated, e.g. Real gives 2 and
                    // ULong gives 4.
                    m_size = point;
                }

                // AxisTypeName is required only for label selection; direct-input entries skip
                // this check.
                if (m_inputMethod == InputAssistEnums.CollectedDataInput.ListSelectLabel)
                {
                    if (string.IsNullOrEmpty(m_axistypename))
                    {
                        checkResult = InputAssistEnums.LoggingSettingCheckResult.Error_CollectedData_AxisTypeID;
                        return checkResult;
                    }
                }

                // The bound is exclusive: a name of 1499 characters passes and one of 1500 fails.
                if (InputAssistEnums.DEVICE_DATA_NAME_TEXT_MAXLENGTH <= m_dataName.Length)
                {
                    checkResult = InputAssistEnums.LoggingSettingCheckResult.Error_CollectedData_DataName;
                    return checkResult;
                }
            }
            return checkResult;
        }
        #endregion
    }
}
