/*
 * Holds one logging configuration as a serializable aggregate of sub-settings: type, interval,
 * triggers, collected device data, line counts, CSV output, save settings and forward settings.
 * From these it derives the summary strings, comparisons and label and device usage queries that
 * other code reads. Collected device entries sit in a fixed-size DeviceData array, and a parallel
 * index array selects which slots are in use, with -1 marking an unused entry. Triggers are held
 * both as one LoggingTriggerData and as a 32-slot array, and several queries pick one form or the
 * other according to the CPU family reported by the DataManager singleton. Clone builds a deep
 * copy by cloning each non-null part, and Compare walks the same parts in a fixed order and stops
 * at the first difference. UpdateCRCInfo records global-label and program-file CRCs taken from a
 * project, which Compare then includes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// Represents the logging setting data.
    /// </summary>
    [Serializable]
    public class LoggingSettingData : ICloneable
    {
        /// <summary>
        /// Gets the Shift-JIS or UTF-8.
        /// </summary>
        public int ICodePage
        {
            // Stored as a plain int with no range check. Both constructors set it to 0 and Clone
            // copies it, but Compare does not read it.
            get
            {
                return m_iCodePage;
            }
            set
            {
                m_iCodePage = value;
            }
        }

        /// <summary>
        /// 転送機能設定
        /// </summary>
        public LoggingForwardSetting LoggingForwardSetting 
        {
            // Both constructors create an instance here, but a setter call or a clone of a source
            // whose value is null leaves it null. StrBTransferEnable then yields an empty string.
            get
            {
                return m_loggingForwardSetting;
            }
            set
            {
                m_loggingForwardSetting = value;
            }
        }

        /// <summary>
        /// 拡張したファイル保存設定
        /// </summary>
        public ExtendSaveSetting cExtendSaveSetting
        {
            // Neither constructor assigns this setting, so it stays null until a caller sets it or
            // Clone copies a non-null value from its source; Compare does not read it.
            get
            {
                return m_cExtendSaveSetting;
            }
            set
            {
                m_cExtendSaveSetting = value;
            }
        }

        /// <summary>
        /// 拡張した転送機能設定
        /// </summary>
        public ExtendLoggingForwardSetting cExtendLoggingForwardSetting
        {
            // Like the extended save setting, this stays null until assigned or cloned from a
            // non-null source, and Compare does not read it.
            get
            {
                return m_cExtendloggingForwardSetting;
            }
            set
            {
                m_cExtendloggingForwardSetting = value;
            }
        }

        /// <summary>
        /// ファイル転送(B)が有効か無効かを表す文字列を取得抽出する
        /// </summary>
        public string StrBTransferEnable
        {
            get
            {
                // There are three outcomes: an empty string when no forward setting exists, the
                // invalid text by default, and the valid text once BTransferEnable is set.
                string strTansfer = "";
                if (m_loggingForwardSetting != null)
                {
                    strTansfer = Resources.FtpStrBTransferInvalid;

                    if (m_loggingForwardSetting.BTransferEnable)
                    {
                        strTansfer = Resources.FtpStrBTransferValid;
                    }
                }
                return strTansfer;
            }
        }

        /// <summary>
        /// グローバルラベルのCRC
        /// </summary>
        public UInt64? GvlCRC
        {
            // Null means no CRC is recorded. UpdateCRCInfo sets or clears the value according to
            // the logging target type. In Compare two nulls count as equal, while a null against a
            // value counts as a difference.
            get
            {
                return this._gvlCRC;
            }
            set
            {
                this._gvlCRC = value;
            }
        }

        /// <summary>
        /// プログラムファイルのCRC
        /// </summary>
        public UInt64? ProgramFileCRC
        {
            // Only UpdateCRCInfo fills this, and only when the target program name is non-empty
            // and the project reports a CRC for that program; in every other case it is null.
            get
            {
                return this._programFileCRC;
            }
            set
            {
                this._programFileCRC = value;
            }
        }

        /// <summary>
        /// Collected device entries, where any slot may be null. The array holds 128 slots or 1024
        /// depending on the constructor, and Compare indexes it with values read from
        /// _iDeviceDataIndexArray, not with loop positions.
        /// </summary>
        private DeviceData[] _deviceDataArray = null;
        private LoggingTypeData _loggingTypeData = null;
        private LoggingIntervalData _loggingIntervalData = null;
        /// <summary>
        /// Created with the same length as _deviceDataArray. Each element is either -1 for an
        /// unused position or a slot index into _deviceDataArray, so every non-negative value must
        /// lie within that array's bounds.
        /// </summary>
        private int[] _iDeviceDataIndexArray = null;
        private LoggingTriggerData _loggingTriggerData = null;
        /// <summary>
        /// Trigger slots, 32 after construction, any of which may be null. The M2G branches of the
        /// label and device queries walk this array instead of the single _loggingTriggerData.
        /// </summary>
        private LoggingTriggerData[] _loggingTriggerDataArray = null;
        /// <summary>
        /// Both constructors fill this with -1, and Clone copies it element by element.
        /// </summary>
        private int[] _iTriggerDataIndexArray = null;
        private LoggingSpecifiedPeriodData _loggingSpecifiedPeriodData = null;
        private LoggingLineData _loggingLineData = null;
        private LoggingCsvData _loggingCsvData = null;
        private LoggingSaveData _loggingSaveData = null;

        /// <summary>
        /// Starts as an empty string. Compare tests it with string inequality, which is ordinal, so
        /// a null name and an empty name count as different.
        /// </summary>
        private string _strLoggingName = "";
        private UInt64? _gvlCRC = null;
        private UInt64? _programFileCRC = null;
        private int m_iCodePage = 0;
        private LoggingForwardSetting m_loggingForwardSetting = null;

        /// <summary>
        /// Neither constructor touches these two fields, so the initializers here leave them null.
        /// </summary>
        private ExtendSaveSetting m_cExtendSaveSetting = null;
        private ExtendLoggingForwardSetting m_cExtendloggingForwardSetting = null;

        /// <summary>
        /// Compares the logging setting data.
        /// </summary>
        /// <param name="src">The source data.</param>
        public bool Compare(LoggingSettingData src)
        {
            // Checks the parts in a fixed order and returns at the first mismatch: null source,
            // name, type, interval, single trigger, trigger array, period, line, CSV, save,
            // forward setting, the two CRCs, then the device entries. Each sub-part's Compare is
            // called on this instance's part with the source's part as the argument, and this
            // side's parts are dereferenced without a null check. The result starts as true, so it
            // stays true only when every stage passes.
            bool result = true;
            if (src == null)
            {
                result = false;
            }
            else if (src.StrLoggingName != this._strLoggingName)
            {
                result = false;
            }
            else if (!this._loggingTypeData.Compare(src.LoggingTypeData))
            {
                result = false;
            }
            else if (!this._loggingIntervalData.Compare(src.LoggingIntervalData))
            {
                result = false;
            }
            else if (!this._loggingTriggerData.Compare(src.LoggingTriggerData))
            {
                result = false;
            }
            else if (!this.CompareTriggerDataArray(src.LoggingTriggerDataArray))
            {
                result = false;
            }
            else if (!this._loggingSpecifiedPeriodData.Compare(src.LoggingSpecifiedPeriodData))
            {
                result = false;
            }
            else if (!this._loggingLineData.Compare(src.LoggingLineData))
            {
                result = false;
            }
            else if (!this._loggingCsvData.Compare(src.LoggingCsvData))
            {
                result = false;
            }
            else if (!this._loggingSaveData.Compare(src.LoggingSaveData))
            {
                result = false;
            }
            // ファイル転送設定の比較
            else if (!this.m_loggingForwardSetting.Compare(src.LoggingForwardSetting))
            {
                result = false;
            }
            else if (this._gvlCRC != src._gvlCRC)
            {
                result = false;
            }
            else if (this._programFileCRC != src._programFileCRC)
            {
                result = false;
            }
            else
            {
                // Only the length of the shorter index array is walked, so entries past it on the
                // longer side take no part. At each position the two indices must be equal. A
                // shared -1 is passed over, and any other shared value selects a device slot that
                // must be non-null on both sides and compare equal. For example, indices [3, -1,
                // …] on both sides compare slot 3 of each device array, then move on past the
                // second position.
                int iDDIACount = Math.Min(this._iDeviceDataIndexArray.Length, src.IDeviceDataIndexArray.Length);
                for (int iDDIAIndex = 0; iDDIAIndex < iDDIACount; ++iDDIAIndex)
                {
                    if (this._iDeviceDataIndexArray[iDDIAIndex] != src.IDeviceDataIndexArray[iDDIAIndex])
                    {
                        result = false;
                        break;
                    }
                    else if (this._iDeviceDataIndexArray[iDDIAIndex] != -1)
                    {
                        int iDDAIndex = this._iDeviceDataIndexArray[iDDIAIndex];
                        // Two null slots at the same used index count as a difference here, not as
                        // a match.
                        if (!(this._deviceDataArray[iDDAIndex] != null && src.DeviceDataArray[iDDAIndex] != null))
                        {
                            result = false;
                            break;
                        }
                        else if (!this._deviceDataArray[iDDAIndex].Compare(src.DeviceDataArray[iDDAIndex]))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Two null arrays are equal, and a null array never matches a non-null one. Arrays of
        /// equal length are then matched element by element: a null slot matches only a null slot,
        /// and a non-null slot defers to LoggingTriggerData.Compare. For example, [A, null] against
        /// [A', null] is equal when A.Compare(A') is true, while [null] against [B] is not.
        /// </summary>
        private bool CompareTriggerDataArray(LoggingTriggerData[] srcArray)
        {
            if (this._loggingTriggerDataArray == null || srcArray == null)
            {
                return this._loggingTriggerDataArray == srcArray;
            }
            if (this._loggingTriggerDataArray.Length != srcArray.Length)
            {
                return false;
            }
            for (int i = 0; i < srcArray.Length; i++)
            {
                if ((this._loggingTriggerDataArray[i] == null) ? (srcArray[i] != null) : !this._loggingTriggerDataArray[i].Compare(srcArray[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the LoggingSettingData class.
        /// </summary>
        public LoggingSettingData()
        {
            // Builds an instance whose getters and Compare can dereference every main part right
            // away. It creates 128 device slots, all null with every index set to -1, 32 trigger
            // slots with -1 indices, and a fresh object for each sub-setting. Clone also starts
            // from this constructor.
            this._deviceDataArray = new DeviceData[128];
            this._loggingTypeData = new LoggingTypeData();
            this._loggingIntervalData = new LoggingIntervalData();
            this._iDeviceDataIndexArray = new int[128];
            for (int iIndex = 0; iIndex < this._iDeviceDataIndexArray.Length; ++iIndex)
            {
                this._iDeviceDataIndexArray[iIndex] = -1;
            }
            this._loggingTriggerData = new LoggingTriggerData();
            this._loggingTriggerDataArray = new LoggingTriggerData[32];
            // The trigger index array gets the same length as the trigger slot array, so each slot
            // position has a matching index entry.
            this._iTriggerDataIndexArray = new int[32];
            for (int iIndex = 0; iIndex < this._iTriggerDataIndexArray.Length; ++iIndex)
            {
                this._iTriggerDataIndexArray[iIndex] = -1;
            }
            this._loggingSpecifiedPeriodData = new LoggingSpecifiedPeriodData();
            this._loggingLineData = new LoggingLineData();
            this._loggingCsvData = new LoggingCsvData();
            this._loggingSaveData = new LoggingSaveData();
            this._strLoggingName = "";
            this.m_iCodePage = 0;
            this.m_loggingForwardSetting = new LoggingForwardSetting();
        }

        /// <summary>
        /// Performs the same initialization as the parameterless constructor, except that the
        /// device slot and device index arrays hold 1024 entries. The bool argument serves only to
        /// select this overload.
        /// </summary>
        public LoggingSettingData(bool b)
        {
            this._deviceDataArray = new DeviceData[1024];
            this._loggingTypeData = new LoggingTypeData();
            this._loggingIntervalData = new LoggingIntervalData();
            this._iDeviceDataIndexArray = new int[1024];
            for (int iIndex = 0; iIndex < this._iDeviceDataIndexArray.Length; ++iIndex)
            {
                this._iDeviceDataIndexArray[iIndex] = -1;
            }
            this._loggingTriggerData = new LoggingTriggerData();
            this._loggingTriggerDataArray = new LoggingTriggerData[32];
            this._iTriggerDataIndexArray = new int[32];
            for (int iIndex = 0; iIndex < this._iTriggerDataIndexArray.Length; ++iIndex)
            {
                this._iTriggerDataIndexArray[iIndex] = -1;
            }
            this._loggingSpecifiedPeriodData = new LoggingSpecifiedPeriodData();
            this._loggingLineData = new LoggingLineData();
            this._loggingCsvData = new LoggingCsvData();
            this._loggingSaveData = new LoggingSaveData();
            this._strLoggingName = "";
            this.m_iCodePage = 0;
            this.m_loggingForwardSetting = new LoggingForwardSetting();
        }

        /// <summary>
        /// 収集データ
        /// </summary>
        public DeviceData[] DeviceDataArray
        {
            // The setter stores the caller's array reference itself, so later changes through
            // either reference are shared. Any replacement must still cover every index listed in
            // IDeviceDataIndexArray.
            get
            {
                return this._deviceDataArray;
            }
            set
            {
                this._deviceDataArray = value;
            }
        }

        /// <summary>
        /// ロギング種別データ
        /// </summary>
        public LoggingTypeData LoggingTypeData
        {
            get
            {
                return this._loggingTypeData;
            }
            set
            {
                this._loggingTypeData = value;
            }
        }

        /// <summary>
        /// 収集間隔データ
        /// </summary>
        public LoggingIntervalData LoggingIntervalData
        {
            get
            {
                return this._loggingIntervalData;
            }
            set
            {
                this._loggingIntervalData = value;
            }
        }

        /// <summary>
        /// 収集データのインデックス
        /// </summary>
        public int[] IDeviceDataIndexArray
        {
            // Returned and stored by reference. Compare and Clone read it, and Clone keeps the
            // constructor's 128 entries of -1 when this array is null.
            get
            {
                return this._iDeviceDataIndexArray;
            }
            set
            {
                this._iDeviceDataIndexArray = value;
            }
        }

        /// <summary>
        /// 条件収集設定データ
        /// </summary>
        public LoggingTriggerData LoggingTriggerData
        {
            get
            {
                return this._loggingTriggerData;
            }
            set
            {
                this._loggingTriggerData = value;
            }
        }

        /// <summary>
        /// 条件収集設定データの配列
        /// </summary>
        public LoggingTriggerData[] LoggingTriggerDataArray
        {
            // Compare and Clone accept null here, but HasGlobalLabel and the M2G branches of the
            // other queries loop over it directly, so it must be non-null whenever they run.
            get
            {
                return this._loggingTriggerDataArray;
            }
            set
            {
                this._loggingTriggerDataArray = value;
            }
        }

        /// <summary>
        /// 条件収集設定データのインデックス
        /// </summary>
        public int[] ITriggerDataIndexArray
        {
            // Replacing this array does not resize LoggingTriggerDataArray; the two lengths are
            // only kept equal by the constructors.
            get
            {
                return this._iTriggerDataIndexArray;
            }
            set
            {
                this._iTriggerDataIndexArray = value;
            }
        }

        /// <summary>
        /// 期間指定データ
        /// </summary>
        public LoggingSpecifiedPeriodData LoggingSpecifiedPeriodData
        {
            get
            {
                return this._loggingSpecifiedPeriodData;
            }
            set
            {
                this._loggingSpecifiedPeriodData = value;
            }
        }

        /// <summary>
        /// 行数データ
        /// </summary>
        public LoggingLineData LoggingLineData
        {
            get
            {
                return this._loggingLineData;
            }
            set
            {
                this._loggingLineData = value;
            }
        }

        /// <summary>
        /// CSV出力データ
        /// </summary>
        public LoggingCsvData LoggingCsvData
        {
            get
            {
                return this._loggingCsvData;
            }
            set
            {
                this._loggingCsvData = value;
            }
        }

        /// <summary>
        /// 保存データ
        /// </summary>
        public LoggingSaveData LoggingSaveData
        {
            get
            {
                return this._loggingSaveData;
            }
            set
            {
                this._loggingSaveData = value;
            }
        }

        /// <summary>
        /// ロギング設定データの中身をコピーする
        /// </summary>
        public Object Clone()
        {
            // Starts from the parameterless constructor and then overwrites every part, so the
            // constructor's defaults survive only where the source is null. A null index array
            // keeps the new object's 128 entries of -1, a null trigger array becomes 32 empty
            // slots, and null extended settings stay null. Sub-settings are copied through their
            // own Clone methods and the int arrays with Array.Copy, so the copy shares no array
            // with this instance.
            LoggingSettingData loggingSettingData = new LoggingSettingData();
            // The copy is sized from the source rather than by the constructor, so an instance
            // from the bool constructor keeps all 1024 slots in its copy.
            loggingSettingData.DeviceDataArray = new DeviceData[this._deviceDataArray.Length];
            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
            {
                if (this._deviceDataArray[iIndex] != null)
                {
                    loggingSettingData.DeviceDataArray[iIndex] = (DeviceData)this._deviceDataArray[iIndex].Clone();
                }
                else
                {
                    loggingSettingData.DeviceDataArray[iIndex] = null;
                }

            }

            // Each sub-setting follows the same pattern: a non-null value is cloned and cast back
            // to its type, and a null value is copied as null, replacing the constructor's fresh
            // object.
            if (this._loggingTypeData != null)
            {
                loggingSettingData.LoggingTypeData = (LoggingTypeData)this._loggingTypeData.Clone();
            }
            else
            {
                loggingSettingData.LoggingTypeData = null;
            }

            if (this._loggingIntervalData != null)
            {
                loggingSettingData.LoggingIntervalData = (LoggingIntervalData)this._loggingIntervalData.Clone();
            }
            else
            {
                loggingSettingData.LoggingIntervalData = null;
            }

            // There is no else branch here, so a null source array leaves the constructor's array
            // in the copy rather than null.
            if (this._iDeviceDataIndexArray != null)
            {
                loggingSettingData.IDeviceDataIndexArray = new int[this._iDeviceDataIndexArray.Length];
                Array.Copy(this._iDeviceDataIndexArray, loggingSettingData.IDeviceDataIndexArray, this._iDeviceDataIndexArray.Length);
            }

            if (this._loggingTriggerData != null)
            {
                loggingSettingData.LoggingTriggerData = (LoggingTriggerData)this._loggingTriggerData.Clone();
            }
            else
            {
                loggingSettingData.LoggingTriggerData = null;
            }

            if (this._loggingTriggerDataArray != null)
            {
                loggingSettingData.LoggingTriggerDataArray = new LoggingTriggerData[this._loggingTriggerDataArray.Length];
                for (int iIndex = 0; iIndex < this._loggingTriggerDataArray.Length; ++iIndex)
                {
                    if (this._loggingTriggerDataArray[iIndex] != null)
                    {
                        loggingSettingData.LoggingTriggerDataArray[iIndex] = (LoggingTriggerData)this._loggingTriggerDataArray[iIndex].Clone();
                    }
                    else
                    {
                        loggingSettingData.LoggingTriggerDataArray[iIndex] = null;
                    }
                }
            }
            else
            {
                // A null trigger array is replaced by 32 empty slots instead of null, so the copy
                // always has an array for the queries to loop over.
                loggingSettingData.LoggingTriggerDataArray = new LoggingTriggerData[32];
            }

            if (this._iTriggerDataIndexArray != null)
            {
                loggingSettingData.ITriggerDataIndexArray = new int[this._iTriggerDataIndexArray.Length];
                Array.Copy(this._iTriggerDataIndexArray, loggingSettingData.ITriggerDataIndexArray, this._iTriggerDataIndexArray.Length);
            }

            if (this._loggingSpecifiedPeriodData != null)
            {
                loggingSettingData.LoggingSpecifiedPeriodData = (LoggingSpecifiedPeriodData)this._loggingSpecifiedPeriodData.Clone();
            }
            else
            {
                loggingSettingData.LoggingSpecifiedPeriodData = null;
            }

            if (this._loggingLineData != null)
            {
                loggingSettingData.LoggingLineData = (LoggingLineData)this._loggingLineData.Clone();
            }
            else
            {
                loggingSettingData.LoggingLineData = null;
            }

            if (this._loggingCsvData != null)
            {
                loggingSettingData.LoggingCsvData = (LoggingCsvData)this._loggingCsvData.Clone();
            }
            else
            {
                loggingSettingData.LoggingCsvData = null;
            }

            if (this._loggingSaveData != null)
            {
                loggingSettingData.LoggingSaveData = (LoggingSaveData)this._loggingSaveData.Clone();
            }
            else
            {
                loggingSettingData.LoggingSaveData = null;
            }

            // Strings are immutable, so assigning the name directly is enough for a deep copy. The
            // same holds for the code page int and the nullable CRC values further down.
            loggingSettingData.StrLoggingName = this._strLoggingName;
            loggingSettingData.ICodePage = this.m_iCodePage;
            if (m_loggingForwardSetting != null)
            {
                loggingSettingData.LoggingForwardSetting = (LoggingForwardSetting)this.m_loggingForwardSetting.Clone();
            }
            else
            {
                loggingSettingData.LoggingForwardSetting = null;
            }

            // The extended settings are copied only when present. Otherwise the copy keeps the
            // constructor's null, which matches a null source.
            if (m_cExtendSaveSetting != null)
            {
                loggingSettingData.cExtendSaveSetting = (ExtendSaveSetting)this.m_cExtendSaveSetting.Clone();
            }
            if (m_cExtendloggingForwardSetting != null)
            {
                loggingSettingData.cExtendLoggingForwardSetting = (ExtendLoggingForwardSetting)this.m_cExtendloggingForwardSetting.Clone();
            }

            loggingSettingData.GvlCRC = this._gvlCRC;
            loggingSettingData.ProgramFileCRC = this._programFileCRC;
            return loggingSettingData;
        }

        /// <summary>
        /// 使用しているプログラムファイル名を取得する
        /// </summary>
        /// <returns>使用しているプログラムファイル名</returns>
        public List<string> GetUsedProgramFileName()
        {
            // Collects the distinct, non-empty program block names that local devices or local
            // labels in this setting refer to. The Contains check before each Add keeps the list
            // free of duplicates and preserves the order in which names first appear.
            List<string> used_program_block_name_lists = new List<string>();
            DataManager dm = DataManager.GetInstance();

            // M2G and R CPUs take this branch. Names come from each part's
            // GetLocalDeviceProgramFileName, and TargetProgramName is added when any part uses a
            // local label. Every other CPU goes to the switch on the logging target type further
            // down.
            if (dm.ProjectData.ProjectFileData.IsM2GCPU() || dm.ProjectData.ProjectFileData.IsRCPU())
            {
                // 収集間隔
                string program_block_name = this.LoggingIntervalData.GetLocalDeviceProgramFileName(false);
                if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                {
                    used_program_block_name_lists.Add(program_block_name);
                }

                // 同期指定時の取り込みタイミング
                program_block_name = this.LoggingIntervalData.GetLocalDeviceProgramFileName(true);
                if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                {
                    used_program_block_name_lists.Add(program_block_name);
                }

                // M2G walks every non-null slot of the trigger array and asks each slot for both
                // its condition device (false) and its duration device (true). R CPUs ask only the
                // single trigger setting.
                if (dm.ProjectData.ProjectFileData.IsM2GCPU())
                {
                    // 条件収集設定
                    for (int i = 0; i < this._loggingTriggerDataArray.Length; i++)
                    {
                        if (this._loggingTriggerDataArray[i] != null)
                        {
                            // 条件式デバイス
                            program_block_name = this._loggingTriggerDataArray[i].GetLocalDeviceProgramFileName(false);
                            if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                            {
                                used_program_block_name_lists.Add(program_block_name);
                            }

                            // 継続時間
                            program_block_name = this._loggingTriggerDataArray[i].GetLocalDeviceProgramFileName(true);
                            if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                            {
                                used_program_block_name_lists.Add(program_block_name);
                            }
                        }
                    }
                }
                else
                {
                    // 条件式デバイス
                    program_block_name = this._loggingTriggerData.GetLocalDeviceProgramFileName();
                    if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                    {
                        used_program_block_name_lists.Add(program_block_name);
                    }
                }

                // 収集データ
                for (int i = 0; i < this._deviceDataArray.Length; i++)
                {
                    // Null slots are skipped, and each remaining entry contributes its
                    // local-device program name when that name is non-empty and new.
                    if (this._deviceDataArray[i] != null)
                    {
                        program_block_name = this._deviceDataArray[i].GetLocalDeviceProgramFileName(false);
                        if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                        {
                            used_program_block_name_lists.Add(program_block_name);
                        }
                    }
                }

                // 変化時ファイルサイズ切替え条件式デバイス
                program_block_name = this.LoggingSaveData.GetLocalDeviceProgramFileName();
                // The save setting's condition device is checked whatever its file change type is;
                // an empty name adds nothing.
                if (!(string.IsNullOrEmpty(program_block_name)) && (used_program_block_name_lists.Contains(program_block_name) == false))
                {
                    used_program_block_name_lists.Add(program_block_name);
                }

                // ラベルを使用しているか判定する
                if (this._loggingIntervalData.HasLabel() && this._loggingIntervalData.HasLocalLabel())
                {
                    // Once the interval setting uses a local label, the trigger and device checks
                    // in the else branch are skipped, because the only name they could add is this
                    // same TargetProgramName.
                    if (used_program_block_name_lists.Contains(this._loggingTypeData.TargetProgramName) == false)
                    {
                        used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                    }
                }
                else
                {
                    // Each loop stops after its first addition. The Contains test in the device
                    // loop also keeps it from adding the name a second time when a trigger has
                    // already added it.
                    if (dm.ProjectData.ProjectFileData.IsM2GCPU())
                    {
                        // 条件収集設定
                        for (int i = 0; i < this._loggingTriggerDataArray.Length; i++)
                        {
                            if ((this._loggingTriggerDataArray[i] != null)
                                && this._loggingTriggerDataArray[i].HasLabel() && this._loggingTriggerDataArray[i].HasLocalLabel()
                                && (used_program_block_name_lists.Contains(this._loggingTypeData.TargetProgramName) == false))
                            {
                                used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // 条件収集設定
                        if (this._loggingTriggerData.HasLabel() && this._loggingTriggerData.HasLocalLabel()
                            && (used_program_block_name_lists.Contains(this._loggingTypeData.TargetProgramName) == false))
                        {
                            used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                        }
                    }

                    // 収集データ
                    for (int i = 0; i < this._deviceDataArray.Length; i++)
                    {
                        if ((this._deviceDataArray[i] != null)
                            && this._deviceDataArray[i].IsLabel() && (this._deviceDataArray[i].IsGlobalLabel() == false)
                            && (used_program_block_name_lists.Contains(this._loggingTypeData.TargetProgramName) == false))
                        {
                            used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                            break;
                        }
                    }
                }
            }
            else
            {
                // For other CPUs the target type decides. A Device target collects local-device
                // program names from the interval, trigger, device data and save settings. A Label
                // target adds only TargetProgramName, at most once. Any other target type returns
                // an empty list.
                switch (this.LoggingTypeData.LoggingTargetType)
                {
                    case LoggingTargetType.Device:  // デバイス
                        {
                            // *****************************************************
                            // * 間隔
                            // *****************************************************
                            string str = this.LoggingIntervalData.GetLocalDeviceProgramFileName();
                            if (!(string.IsNullOrEmpty(str)) && (used_program_block_name_lists.Contains(str) == false))
                            {
                                used_program_block_name_lists.Add(str);
                            }

                            // *****************************************************
                            // * 条件収集設定
                            // *****************************************************
                            str = this.LoggingTriggerData.GetLocalDeviceProgramFileName();
                            if (!(string.IsNullOrEmpty(str)) && (used_program_block_name_lists.Contains(str) == false))
                            {
                                used_program_block_name_lists.Add(str);
                            }

                            // *****************************************************
                            // * 収集データ
                            // *****************************************************
                            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
                            {
                                if (this._deviceDataArray[iIndex] != null)
                                {
                                    str = this._deviceDataArray[iIndex].GetLocalDeviceProgramFileName(false);
                                    if (!(string.IsNullOrEmpty(str)) && (used_program_block_name_lists.Contains(str) == false))
                                    {
                                        used_program_block_name_lists.Add(str);
                                    }
                                }
                            }

                            // *****************************************************
                            // * 変化時ファイルサイズ切替条件式デバイス
                            // *****************************************************
                            str = this.LoggingSaveData.GetLocalDeviceProgramFileName();
                            if (!(string.IsNullOrEmpty(str)) && (used_program_block_name_lists.Contains(str) == false))
                            {
                                used_program_block_name_lists.Add(str);
                            }
                        }
                        break;
                    case LoggingTargetType.Label:   // ラベル
                        // ラベルがGlobal以外を利用しているなら、使用しているプログラムブロック名を記録する
                        if (this._loggingIntervalData.HasLabel() && this._loggingIntervalData.HasGlobalLabel() == false)
                        {
                            // The if, else-if, else chain, together with the break in the loop,
                            // allows a single Add at most, so no Contains check is made here. For
                            // example, an interval label that is not global adds the name and
                            // skips the trigger and device checks.
                            used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                        }
                        else if (this._loggingTriggerData.HasLabel() && this._loggingTriggerData.HasGlobalLabel() == false)
                        {
                            used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                        }
                        else
                        {
                            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
                            {
                                // Unlike the M2G and R branch, this test does not call IsLabel.
                                // Any non-null entry whose IsGlobalLabel is false adds the name.
                                if ((this._deviceDataArray[iIndex] != null)
                                    && (this._deviceDataArray[iIndex].IsGlobalLabel() == false))
                                {
                                    used_program_block_name_lists.Add(this._loggingTypeData.TargetProgramName);
                                    break;
                                }
                            }
                        }
                        break;
                }
            }

            return used_program_block_name_lists;
        }

        /// <summary>
        /// ロギング設定でグローバルを使用しているかを返します。
        /// </summary>
        public bool HasGlobalLabel()
        {
            // Returns true at the first global label found. The order is the interval, the single
            // trigger, every non-null trigger slot, then every non-null device entry. There is no
            // CPU-family branch, so both trigger forms are always inspected.
            if (this._loggingIntervalData.HasGlobalLabel())
            {
                return true;
            }

            if (this._loggingTriggerData.HasGlobalLabel())
            {
                return true;
            }

            for (int i = 0; i < this._loggingTriggerDataArray.Length; i++)
            {
                if (this._loggingTriggerDataArray[i] != null && this._loggingTriggerDataArray[i].HasGlobalLabel())
                {
                    return true;
                }
            }


            // Device entries are only asked IsGlobalLabel, with no separate IsLabel test, and the
            // first match ends the search.
            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
            {
                if (this._deviceDataArray[iIndex] != null
                    && this._deviceDataArray[iIndex].IsGlobalLabel())
                {
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// ロギング設定でローカルを使用しているかを返す
        /// </summary>
        public bool HasLocalLabel()
        {
            // The test for the interval and trigger parts depends on the CPU. M2G asks
            // HasLocalLabel directly and checks the trigger array. Other CPUs treat any label that
            // is not global as local and check only the single trigger. The device-entry loop
            // after the branch applies to every CPU.
            DataManager dataManager = DataManager.GetInstance();

            if (dataManager.ProjectData.ProjectFileData.IsM2GCPU())
            {
                if (this._loggingIntervalData.HasLabel() && this._loggingIntervalData.HasLocalLabel())
                {
                    return true;
                }

                for (int i = 0; i < this._loggingTriggerDataArray.Length; i++)
                {
                    if (this._loggingTriggerDataArray[i] != null
                        && this._loggingTriggerDataArray[i].HasLabel() && this._loggingTriggerDataArray[i].HasLocalLabel())
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (this._loggingIntervalData.HasLabel() && this._loggingIntervalData.HasGlobalLabel() == false)
                {
                    return true;
                }

                if (this._loggingTriggerData.HasLabel() && this._loggingTriggerData.HasGlobalLabel() == false)
                {
                    return true;
                }
            }

            // A device entry counts as local when IsLabel is true and IsGlobalLabel is false.
            // Plain devices do not count here; HasLocalDevice covers those.
            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
            {
                if (this._deviceDataArray[iIndex] != null
                    && this._deviceDataArray[iIndex].IsLabel()
                    && this._deviceDataArray[iIndex].IsGlobalLabel() == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ロギング設定でラベルを使用しているかを返す
        /// </summary>
        public bool HasLabel()
        {
            // The || short-circuits, so HasLocalLabel and its DataManager lookup run only when no
            // global label was found.
            return (this.HasGlobalLabel() || this.HasLocalLabel());
        }

        /// <summary>
        /// グローバルデバイスを使用しているかを返す
        /// </summary>
        public bool HasGlobalDevice()
        {
            // A global device here is a device part that is neither a label nor a local device.
            // The interval and trigger checks differ by CPU family, and the device-entry and
            // save-setting checks after the branch apply to all families.
            DataManager dm = DataManager.GetInstance();
            if (dm.ProjectData.ProjectFileData.IsM2GCPU())
            {
                 if (this._loggingIntervalData.HasGlobalDevice())
                {
                    return true;
                }

                for (int i = 0; i < this._loggingTriggerDataArray.Length; i++)
                {
                    if (this._loggingTriggerDataArray[i] != null
                        && this._loggingTriggerDataArray[i].HasGlobalDevice())
                    {
                        return true;
                    }
                }
            }
            else if (dm.ProjectData.ProjectFileData.IsRCPU())
            {
                // R CPUs count the interval expression device only under detailed setting with
                // collection by device enabled and a non-empty expression. The trigger device
                // counts only when the condition is a device change and the device name is
                // non-empty.
                if (this._loggingIntervalData.BDetailedSetting && this._loggingIntervalData.BLoggingCollectionDevice
                    && !(string.IsNullOrEmpty(this.LoggingIntervalData.StrExpressionDevice)))
                {
                    if (!this._loggingIntervalData.HasLabel()
                     && !this._loggingIntervalData.HasLocalDevice())
                    {
                        return true;
                    }
                }

                if (this._loggingTriggerData.BDeviceCondition && this._loggingTriggerData.BDeviceChanging
                    && !(string.IsNullOrEmpty(this._loggingTriggerData.StrDeviceName)))
                {
                    if (!this._loggingTriggerData.HasLabel()
                     && !this._loggingTriggerData.HasLocalDevice())
                    {
                        return true;
                    }
                }
            }
            else
            {
                // The remaining CPUs drop the detailed-setting and device-changing flags. They
                // require only the device flag and a non-empty name before applying the same label
                // and local tests.
                if (this._loggingIntervalData.BLoggingCollectionDevice
                    &&  !(string.IsNullOrEmpty(this.LoggingIntervalData.StrExpressionDevice)))
                {
                    if (!this._loggingIntervalData.HasLabel()
                     && !this._loggingIntervalData.HasLocalDevice())
                    {
                        return true;
                    }
                }

                if (this._loggingTriggerData.BDeviceCondition
                    && !(string.IsNullOrEmpty(this._loggingTriggerData.StrDeviceName)))
                {
                    if (!this._loggingTriggerData.HasLabel()
                     && !this._loggingTriggerData.HasLocalDevice())
                    {
                        return true;
                    }
                }
            }

            // A device entry counts when it is neither a label nor a local device, and the first
            // such entry ends the search.
            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
            {
                if (this._deviceDataArray[iIndex] != null
                    && !this._deviceDataArray[iIndex].IsLabel()
                    && !this._deviceDataArray[iIndex].IsLocalDevice())
                {
                    return true;
                }
            }

            // The save setting contributes when files switch on a condition whose device name is
            // set and is not local.
            if (FileChangeType.Condition == this._loggingSaveData.FileChangeType
                && !string.IsNullOrEmpty(this._loggingSaveData.StrDeviceName)
                && false == this._loggingSaveData.HasLocalDevice())
            {
                return true;
            }

            // A user-defined save file name that appends a non-empty device value also counts, and
            // no local-device test is applied to that value.
            if (SaveFileSettingType.UserSetting == this._loggingSaveData.SaveFileSettingType
                && this._loggingSaveData.BFileAddDeviceValue
                && !string.IsNullOrEmpty(this._loggingSaveData.StrFileAddDeviceValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ロギング設定でローカルデバイスを使用しているかを返す
        /// </summary>
        public bool HasLocalDevice()
        {
            // Follows HasGlobalDevice but applies the local test. M2G asks the interval and each
            // non-null trigger slot. Other CPUs check the interval and the single trigger only
            // when their device flag is on and they are not labels. Device entries and a
            // condition-based file change are then checked for every CPU.
            if (DataManager.GetInstance().ProjectData.ProjectFileData.IsM2GCPU())
            {
                if (this._loggingIntervalData.HasLocalDevice())
                {
                    return true;
                }

                for (int i = 0; i < this._loggingTriggerDataArray.Length; i++)
                {
                    if (this._loggingTriggerDataArray[i] != null
                        && this._loggingTriggerDataArray[i].HasLocalDevice())
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (this._loggingIntervalData.BLoggingCollectionDevice && !this._loggingIntervalData.HasLabel())
                {
                    if (this._loggingIntervalData.HasLocalDevice())
                    {
                        return true;
                    }
                }

                if (this._loggingTriggerData.BDeviceCondition && !this._loggingTriggerData.HasLabel())
                {
                    if (this._loggingTriggerData.HasLocalDevice())
                    {
                        return true;
                    }
                }
            }

            for (int iIndex = 0; iIndex < this._deviceDataArray.Length; ++iIndex)
            {
                if (this._deviceDataArray[iIndex] != null
                    && this._deviceDataArray[iIndex].IsLocalDevice())
                {
                    return true;
                }
            }

            // The save setting counts only when files switch on a condition, so a local device
            // left over from another change type is ignored.
            if (FileChangeType.Condition == this._loggingSaveData.FileChangeType
                && this._loggingSaveData.HasLocalDevice())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 収集間隔または収集対象でビットリンク、および、直リンク(ビットリンク内) がアクセス対象となるような記述が存在します。
        /// </summary>
        public bool HasBlsDevice()
        {
            // 収集間隔の同期指定時の取込タイミング(ビットリンク、および、直リンク(ビットリンク内))
            if (this.LoggingIntervalData != null)
            {
                // The expression device is tested only under detailed setting. The anchored
                // pattern accepts BL, one to three digits, a single backslash, S, then one to five
                // digits, with nothing before or after. For example, BL12\S345 matches, while
                // BL1234\S1 and BL12\S345X do not.
                if (this.LoggingIntervalData.BDetailedSetting)
                {
                    if (this.LoggingIntervalData.StrExpressionDevice != null)
                    {
                        System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
                            this.LoggingIntervalData.StrExpressionDevice, "^(BL)([0-9]{1,3})(\\\\)(S)([0-9]{1,5})$");
                        if (m.Success)
                        {
                            return true;
                        }
                    }
                }
            }

            // 収集対象(ビットリンク、および、直リンク(ビットリンク内))
            for (int i = 0; i < this.DeviceDataArray.Length; i++)
            {
                // Only each entry's start device is tested, with the same anchored pattern, and
                // the first match returns true. Null slots and null start devices are skipped.
                if (this.DeviceDataArray[i] != null)
                {
                    if (this.DeviceDataArray[i].StrDeviceStart != null)
                    {
                        System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
                            this.DeviceDataArray[i].StrDeviceStart, "^(BL)([0-9]{1,3})(\\\\)(S)([0-9]{1,5})$");
                        if (m.Success)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ロギング設定ごとに更新されるCRCを更新する
        /// </summary>
        public void UpdateCRCInfo(GXW3ProjectData gxw3ProjectData)
        {
            // A null project returns early and leaves both stored CRCs as they were rather than
            // clearing them.
            if (gxw3ProjectData == null)
            {
                return;
            }

            // CRCs are recorded only when labels are involved: either a Label target, or a Device
            // target with BSpecifyLabel set. For example, a Device target with BSpecifyLabel false
            // clears both values to null. A Label target whose TargetProgramName is found by
            // GetProgramFileCRC stores the project's GVL CRC together with that program's CRC.
            if (this.LoggingTypeData.LoggingTargetType == LoggingTargetType.Label
                || (this.LoggingTypeData.LoggingTargetType == LoggingTargetType.Device && this.LoggingTypeData.BSpecifyLabel == true))
            {
                this._gvlCRC = gxw3ProjectData.GvlCRC;
                // Cleared first, so an empty target name or a failed lookup leaves null instead of
                // a CRC from an earlier call.
                this._programFileCRC = null;
                if (!string.IsNullOrEmpty(this.LoggingTypeData.TargetProgramName))
                {
                    // GetProgramFileCRC reports success through its return value and passes the
                    // CRC back through the ref argument. The value is stored only on success.
                    UInt64 programCRC = 0;
                    if (gxw3ProjectData.GetProgramFileCRC(this.LoggingTypeData.TargetProgramName, ref programCRC))
                    {
                        this._programFileCRC = programCRC;
                    }
                }
            }
            else
            {
                this._gvlCRC = null;
                this._programFileCRC = null;
            }
        }

        /// <summary>
        /// 指定されたプログラムブロックが使用可能かどうかを返す
        /// </summary>
        /// <param name="programBlockName">プログラムブロック</param>
        /// <returns>使用可能かどうか</returns>
        public bool IsUsableProgramBlock(string programBlockName)
        {
            // Device targets without label specification accept no program block at all.
            if ((this.LoggingTypeData.LoggingTargetType == LoggingTargetType.Device)
                    && (this.LoggingTypeData.BSpecifyLabel == false))
            {
                return false;
            }

            // The argument and both stored names all pass through ToUpperHalfWidthOnly before any
            // lookup or comparison, so the same normalized form is used throughout.
            programBlockName = (Common.DataManager.ToUpperHalfWidthOnly(programBlockName));
            Dictionary<string, GXW3ProjectData.STGXW3PROGRAMFILEINFO>
                dict = Common.DataManager.GetInstance().ProjectData.GXW3ProjectData.ProgramBlockDic;
            // A block that ProgramBlockDic does not contain is treated as usable. A block it does
            // contain is usable only when its entry's Name, after normalization, equals the
            // normalized target program name.
            if (dict.ContainsKey(programBlockName))
            {
                string target_program_name_ = Common.DataManager.ToUpperHalfWidthOnly(this.LoggingTypeData.TargetProgramName);

                // For example, with a target of MAIN, a known block whose entry Name is MAIN
                // returns true and one whose Name is SUB returns false.
                if (Common.DataManager.ToUpperHalfWidthOnly(dict[programBlockName].Name) != target_program_name_)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// モーションラベルを使用しているか
        /// </summary>
        /// <returns>使用しているか</returns>
        public bool HasMotionLabel()
        {
            // Returns true at the first non-null device entry that reports IsMotionLabel. The
            // interval and trigger settings are not consulted.
            for (int i = 0; i < this.DeviceDataArray.Length; i++)
            {
                if (this.DeviceDataArray[i] != null
                    && this.DeviceDataArray[i].IsMotionLabel())
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Gets the logging name.
        /// </summary>
        public string StrLoggingName
        {
            get
            {
                return this._strLoggingName;
            }
            set
            {
                this._strLoggingName = value;
            }
        }

        /// <summary>
        /// Gets the logging type.
        /// </summary>
        public string StrLoggingType
        {
            get
            {
                // Any LoggingType other than the three listed falls through to the none text.
                switch (this.LoggingTypeData.LoggingType)
                {
                    case LoggingType.Always:
                        return Resources.LoggingTypeAlwaysText;

                    case LoggingType.Trigger:
                        return Resources.LoggingTypeTriggerText;

                    case LoggingType.SpecifiedPeriod:
                        return Resources.LoggingTypeSpecifiedPeriodText;
                }
                return Resources.SummarySettingNoneText;
            }
        }

        /// <summary>
        /// Gets the text representing the logging file type.
        /// </summary>
        public string StrLoggingFileType
        {
            get
            {
                // The set of recognised file types depends on the CPU family. A type outside that
                // set yields an empty string rather than the none text.
                DataManager dataManager = DataManager.GetInstance();
                if (dataManager.ProjectData.ProjectFileData.IsRBaseCPU() || dataManager.ProjectData.ProjectFileData.IsFX5CPU())
                {
                    // 基本システムR-CPU、FX5CPUの場合、サポート仕様書に記載のファイル形式のみとする

                    SortedList<FileType, string> dicFileType = new SortedList<FileType, string>();

                    // The SortedList serves only as a lookup table. ContainsKey guards the
                    // indexer, which would throw for a missing key.
                    dicFileType.Add(FileType.Csv, Resources.LoggingFileTypeCsvText);
                    dicFileType.Add(FileType.Binary, Resources.LoggingFileTypeBinaryText);
                    dicFileType.Add(FileType.Unicode, Resources.LoggingFileTypeUnicodeText);

                    if (dicFileType.ContainsKey(this._loggingTypeData.FileType) == true)
                    {
                        return dicFileType[this._loggingTypeData.FileType];
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else if (dataManager.ProjectData.ProjectFileData.IsM2GCPU())
                {
                    // ファイル形式の追加を反映(Unicodeは、個別対応)
                    SortedList<FileType, string> dicFileType = new SortedList<FileType, string>();

                    // M2G uses its Shift-JIS text for CSV and adds CSV Unicode and JSON to the
                    // three types of the basic family.
                    dicFileType.Add(FileType.Csv, Resources.LoggingFileTypeCsvShiftJisText);
                    dicFileType.Add(FileType.Binary, Resources.LoggingFileTypeBinaryText);
                    dicFileType.Add(FileType.Unicode, Resources.LoggingFileTypeUnicodeText);
                    dicFileType.Add(FileType.Csv_Unicode, Resources.LoggingFileTypeCsvUnicodeText);
                    dicFileType.Add(FileType.Json, Resources.LoggingFileTypeJsonText);

                    if (dicFileType.ContainsKey(this._loggingTypeData.FileType) == true)
                    {
                        return dicFileType[this._loggingTypeData.FileType];
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    // 上記以外の場合、CSVを出力ファイル形式とする
                    StringBuilder sb = new StringBuilder();

                    // Every other CPU always reports plain CSV, whatever FileType holds.
                    sb.Append(Resources.LoggingFileTypeCsvText);

                    return sb.ToString();
                }
            }
        }

        /// <summary>
        /// ロギングの収集間隔の種別を返す
        /// </summary>
        public string StrLoggingIntervalType
        {
            // Flags are tested in a fixed priority order, and the first one set decides the text:
            // continuous, time designation, inter-unit sync, interrupt, detailed setting, network
            // cycle sync, then after program execution. For example, with both BTimeDesignation
            // and BInterrupt set, the interval text wins. With no flag set the none text is
            // returned.
            get
            {
                // ■連続収集を使用する場合
                if (this.LoggingIntervalData.BContinuous == true)
                {
                    return Resources.LoggingIntervalDataContinuous;
                }

                // ■指定した間隔で収集を行う場合
                if (this.LoggingIntervalData.BTimeDesignation == true)
                {
                    // The time-designation and inter-unit cases delegate to StrLoggingInterval and
                    // StrLoggingMultiCPUInterval, which format the stored numbers.
                    return this.StrLoggingInterval;
                }

                // ■ユニット間同期
                if (this.LoggingIntervalData.BMultiCPUIntervalTime == true)
                {
                    return this.StrLoggingMultiCPUInterval;
                }

                // ■割り込み信号に合わせて収集を行う場合
                if (this.LoggingIntervalData.BInterrupt == true)
                {
                    return this.StrLoggingInterrupt;
                }

                // ■詳細設定を使用する場合。
                if (this.LoggingIntervalData.BDetailedSetting == true)
                {
                    // All three sub-cases return the same detailed-setting text, so the collection
                    // flags do not change the result.
                    if (this._loggingIntervalData.BLoggingCollectionDevice
                     && this._loggingIntervalData.BLoggingCollectionStep)
                    {
                        return Resources.LoggingIntervalDataDetailedSetting;
                    }
                    else if (this._loggingIntervalData.BLoggingCollectionDevice)
                    {
                        return Resources.LoggingIntervalDataDetailedSetting;
                    }
                    else
                    {
                        return Resources.LoggingIntervalDataDetailedSetting;
                    }
                }

                if (this.LoggingIntervalData.BNetworkComCycleSync == true)
                {
                    return Resources.LoggingIntervalDataNetwork;
                }

                if (this.LoggingIntervalData.BAfterProgramExe == true)
                {
                    return Resources.LoggingIntervalDataProgram;
                }

                return Resources.SummarySettingNoneText;
            }
        }

        /// <summary>
        /// ロギングの収集間隔の種別が時間指定の場合の間隔を返す
        /// </summary>
        public string StrLoggingInterval
        {
            get
            {
                // Only HighSpeed and Normal carry a value: HighSpeed formats IMilliSecond and
                // Normal formats ISecond. Any other interval type gives the none text.
                switch (this.LoggingIntervalData.LoggingIntervalType)
                {
                    case LoggingIntervalType.HighSpeed:
                        return string.Format(Resources.LoggingIntervalMilliSecondFormat, this.LoggingIntervalData.IMilliSecond);

                    case LoggingIntervalType.Normal:
                        return string.Format(Resources.LoggingIntervalSecondFormat, this.LoggingIntervalData.ISecond);

                    default:
                        return Resources.SummarySettingNoneText;
                }
            }
        }

        /// <summary>
        /// ロギングの収集間隔の種別がユニット間同期の秒数を返す
        /// </summary>
        public string StrLoggingMultiCPUInterval
        {
            get
            {
                // The flag is checked here as well, so reading this property directly while
                // inter-unit sync is off returns the none text.
                if (this.LoggingIntervalData.BMultiCPUIntervalTime)
                {
                    return string.Format(Resources.LoggingIntervalMultiCPUSettingSecondFormat, this.LoggingIntervalData.IMultiCPUIntervalSecond);

                }

                return Resources.SummarySettingNoneText;

            }
        }

        /// <summary>
        /// ロギングの収集間隔の種別が割り込み信号の場合の信号を返す
        /// </summary>
        public string StrLoggingInterrupt
        {
            get
            {
                if (this.LoggingIntervalData.BInterrupt)
                {
                    // The pointer number is cast to InterruptPointer, so string.Format inserts the
                    // enum member's name, or the number itself when no member has that value.
                    return string.Format(
                        Resources.LoggingIntervalInterrupt,
                        (InterruptPointer)this.LoggingIntervalData.IInterruptPointerNo).ToString();
                }

                return Resources.SummarySettingNoneText;
            }
        }

        /// <summary>
        /// Gets the logging trigger type.
        /// </summary>
        public string StrLoggingTriggerType
        {
            get
            {
                // Outside trigger logging this returns the none text. Within trigger logging a
                // device condition takes priority over BLogTrg, and with neither set the operation
                // text is used.
                if (this.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    if (this.LoggingTriggerData.BDeviceCondition)
                    {
                        return Resources.LoggingTriggerDataDetailedSetting;
                    }

                    if (this.LoggingTriggerData.BLogTrg)
                    {
                        return Resources.LoggingTriggerDataLogdrgSetting;
                    }

                    return Resources.LoggingTriggerDataOperationSetting;
                }
                else
                {
                    return Resources.SummarySettingNoneText;
                }

            }
        }

        /// <summary>
        /// Gets the before trigger.
        /// </summary>
        public string StrBeforeTrigger
        {
            get
            {
                // The before-trigger line count is shown only for trigger logging; every other
                // logging type shows the none text.
                if (this.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    return string.Format(
                        Resources.LoggingLineDataFormat,
                        this.LoggingLineData.IBeforeTriggerRecordLineValue);
                }
                else
                {
                    return Resources.SummarySettingNoneText;
                }

            }
        }

        /// <summary>
        /// Gets the after trigger.
        /// </summary>
        public string StrAfterTirgger
        {
            get
            {
                // Follows the same rule as StrBeforeTrigger, using the after-trigger line count.
                if (this.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    return string.Format(
                        Resources.LoggingLineDataFormat, 
                        this.LoggingLineData.IAfterTriggerRecordLineValue);
                }
                else
                {
                    return Resources.SummarySettingNoneText;
                }

            }
        }

        /// <summary>
        /// Gets the CSV output setting string related to date and time.
        /// </summary>
        public string StrCsvDateOutput
        {
            get
            {
                // The date output applies to every logging type, so this property never returns
                // the none text.
                if (this.LoggingCsvData.BDateOutput)
                {
                    return Resources.LoggingOutputOnText;
                }

                return Resources.LoggingOutputOffText;
            }
        }

        /// <summary>
        /// Gets the CSV output setting string related to triggers.
        /// </summary>
        public string StrCsvTriggerOutput
        {
            get
            {
                // The trigger output setting is shown only for trigger logging and is otherwise
                // reported as not applicable.
                if (this.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {

                    if (this.LoggingCsvData.BTriggerOutput)
                    {
                        return Resources.LoggingOutputOnText;
                    }

                    return Resources.LoggingOutputOffText;
                }

                return Resources.SummarySettingNoneText;
            }
        }

        /// <summary>
        /// Gets the file name string.
        /// </summary>
        public string StrFileName
        {
            get 
            { 
                // Returns the save setting's file name unchanged, with no formatting applied.
                return this.LoggingSaveData.StrFileName; 
            }
        }

        /// <summary>
        /// Gets the file-size-changing method string.
        /// </summary>
        public string StrFileSize
        {
            get
            {
                // Trigger logging shows no file-switching text. Otherwise Line formats ILineSize
                // and FileSize formats IFileSize, Condition gives a fixed text, and any other
                // change type gives the none text.
                if (this.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    return Resources.SummarySettingNoneText;
                }
                else
                {
                    switch (this.LoggingSaveData.FileChangeType)
                    {
                        case FileChangeType.Line:
                            return string.Format(
                                Resources.FileChangeTypeLineText,
                                this.LoggingSaveData.ILineSize);

                        case FileChangeType.FileSize:
                            return string.Format(
                                Resources.FileChangeTypeFileSizeText,
                                this.LoggingSaveData.IFileSize);

                        case FileChangeType.Condition:
                            return Resources.FileChangeTypeConditionText;
                    }
                    return Resources.SummarySettingNoneText;
                }
            }

        }

        /// <summary>
        /// Gets the string representing the file name added setting.
        /// </summary>
        public string StrFileAdd
        {
            get
            {
                // Builds a comma-separated list in the fixed order name, date, time, device value,
                // adding a comma only when the builder already holds text. For example,
                // BFileAddName and BFileAddTime set gives the name text, a comma, then the time
                // text. With no flag set the none text is returned.
                StringBuilder sb = new StringBuilder();

                if (this._loggingSaveData.BFileAddName == true)
                {
                    if (false == string.IsNullOrEmpty(sb.ToString()))
                    {
                        sb.Append(",");
                    }

                    sb.Append(Resources.LoggingSaveDataFileAddNameText);
                }

                if (this._loggingSaveData.BFileAddDate == true)
                {
                    if (false == string.IsNullOrEmpty(sb.ToString()))
                    {
                        sb.Append(",");
                    }

                    sb.Append(Resources.LoggingSaveDataFileAddDateText);
                }

                if (this._loggingSaveData.BFileAddTime == true)
                {
                    if (false == string.IsNullOrEmpty(sb.ToString()))
                    {
                        sb.Append(",");
                    }

                    sb.Append(Resources.LoggingSaveDataFileAddTimeText);
                }

                if (this._loggingSaveData.BFileAddDeviceValue == true)
                {
                    if (false == string.IsNullOrEmpty(sb.ToString()))
                    {
                        sb.Append(",");
                    }

                    sb.Append(Resources.LoggingSaveDataFileAddDeviceDataValueText);
                }

                if (false == string.IsNullOrEmpty(sb.ToString()))
                {
                    return sb.ToString();
                }
                else
                {
                    return Resources.SummarySettingNoneText;
                }
            }
        }

        /// <summary>
        /// Gets the string representing the example of file name to save.
        /// </summary>
        public string StrSaveFileExample
        {
            get
            {
                // Delegates to DataManager.GetSaveFileExample with the index that DataManager
                // derives from the file name. The device-value flag is not passed, so the example
                // reflects only the name, date and time additions.
                return DataManager.GetSaveFileExample(
                        SettingType.Logging,
                        DataManager.GetSettingIndexForFileName(this._loggingSaveData.StrFileName),
                        this._loggingSaveData.StrFileName,
                        this._loggingSaveData.BFileAddName,
                        this._loggingSaveData.BFileAddDate,
                        this._loggingSaveData.BFileAddTime);
            }
        }

        /// <summary>
        /// Gets the string representing the file count setting.
        /// </summary>
        public string StrFileCount
        {
            get
            {
                // A file count of zero returns the none text before any other check.
                if (this.LoggingSaveData.IFileCount == 0)
                {
                    return Resources.SummarySettingNoneText;
                }


                // Trigger logging always reports the overwrite suffix, whatever FileExcessType
                // holds.
                if (this.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    return string.Format(
                        Resources.LoggingFileCountFormat,
                        this.LoggingSaveData.IFileCount,
                        Resources.LoggingFileCountFormatOverWrite);
                }

                switch (this.LoggingSaveData.FileExcessType)
                {
                    case FileExcessType.Overwrite:
                        return string.Format(
                            Resources.LoggingFileCountFormat,
                            this.LoggingSaveData.IFileCount,
                            Resources.LoggingFileCountFormatOverWrite);

                    case FileExcessType.Stop:
                        return string.Format(
                            Resources.LoggingFileCountFormat,
                            this.LoggingSaveData.IFileCount,
                            Resources.LoggingFileCountFormatStop);
                }

                // An excess type other than Overwrite or Stop gets the count with an empty suffix.
                return string.Format(
                     Resources.LoggingFileCountFormat, 
                     this.LoggingSaveData.IFileCount, 
                     "");
            }
        }

        /// <summary>
        /// Gets the memory type string.
        /// </summary>
        public string StrMemoryType
        {
            get
            {
                // Four memory types map to texts. Any other value gives an empty string, not the
                // none text.
                switch (this.LoggingTypeData.MemoryType)
                {
                    case MemoryType.SDMemoryCard:
                        return Resources.MemoryTypeSDCard;

                    case MemoryType.FunctionMemory:
                        return Resources.MemoryTypeFunction;

                    case MemoryType.DataMemory:   
                        return Resources.MemoryTypeDataMemory;

                    case MemoryType.NetworkDrive:
                        return Resources.MemoryTypeNetworkDrive;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the target program string.
        /// </summary>
        public string StrTargetProgram
        {
            get
            {
                // Device targets show the program name only when BSpecifyLabel is set and the name
                // is non-empty. Label targets show it whenever it is non-empty. A missing name
                // shows a dash, and any other target type gives an empty string.
                string retValue = String.Empty;

                switch (this.LoggingTypeData.LoggingTargetType)
                {
                    case LoggingTargetType.Device:
                        if (this.LoggingTypeData.BSpecifyLabel)
                        {
                            if (String.IsNullOrEmpty(this.LoggingTypeData.TargetProgramName))
                            {
                                retValue = "-";
                            }
                            else
                            {
                                retValue = this.LoggingTypeData.TargetProgramName;
                            }
                        }
                        else
                        {
                            retValue = "-";
                        }
                        break;
                    case LoggingTargetType.Label:
                        if (String.IsNullOrEmpty(this.LoggingTypeData.TargetProgramName))
                        {
                            retValue = "-";
                        }
                        else
                        {
                            retValue = this.LoggingTypeData.TargetProgramName;
                        }
                        break;
                }

                return retValue;
            }
        }
    }
}
