/*
 * Holds a loaded project's header, setting data and attached data, a saved byte block, and the PLC
 * series and CPU type name, and answers series and model questions from those last two values.
 * Most series checks read the stored series field directly, while the PCSeriesData getter also
 * writes that series into SettingData and its SystemSettingData, so reading the property keeps
 * those copies in step. Limits such as the logging-setting and device counts follow from the
 * series, and Clone builds a copy by calling each part's own Clone. A static helper maps a CPU
 * name to a series name for callers that have no instance.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    [Serializable]
    public class ProjectFileData :ICloneable
    {
        ProjectFileHeaderData _projectFileHeaderData;

        // データメモリ
        SettingData _settingData;

        // データ退避領域
        AttachedData _attachedData;

        // 退避している設定データ
        byte[] m_CnctProjectData;

        // PLCシリーズ種別
        ProjectPLCSeriesNo m_PCSeriesData;

        // PLCタイプ
        string m_PCTypeData;

        /// <summary>
        /// Both accessors pass the array reference through, so a caller who changes the returned
        /// bytes changes this object's data; only Clone makes a separate array.
        /// </summary>
        public byte[] CnctProjectData
        {
            get { return m_CnctProjectData; }
            set { m_CnctProjectData = value; }
        }
        public ProjectPLCSeriesNo PCSeriesData
        {
            // Reading this property has side effects: it writes the stored series into SettingData
            // and SettingData.SystemSettingData before returning it, so both must be non-null at
            // that time. The setter only stores the value, and those copies are updated on the
            // next read.
            get
            {
                this.SettingData.projectPLCSeriesNo = m_PCSeriesData;
                this.SettingData.SystemSettingData.projectPLCSeriesNo = m_PCSeriesData;
                return m_PCSeriesData;
            }
            set { m_PCSeriesData = value; }
        }
        /// <summary>
        /// Holds the CPU type name; the M2G model checks below compare it against the AppConst name
        /// lists.
        /// </summary>
        public string PCTypeData
        {
            get { return m_PCTypeData; }
            set { m_PCTypeData = value; }
        }
        public ProjectM2GModelNo M2GModelData
        {
            // The M list is checked first, so a type name found in both lists gives eM2GModel_M,
            // and a name in neither gives eM2GModel_NONE. The series is not looked at, so this can
            // return a model even when the series is not M2G.
            get
            {
                if (AppConst.M2GCPUMODELM_NAME_LIST.Contains(m_PCTypeData))
                {
                    return ProjectM2GModelNo.eM2GModel_M;
                }
                if (AppConst.M2GCPUMODELF_NAME_LIST.Contains(m_PCTypeData))
                {
                    return ProjectM2GModelNo.eM2GModel_F;
                }
                return ProjectM2GModelNo.eM2GModel_NONE;
            }
        }

        /// <summary>
        /// Starts with new empty parts, no saved bytes, series ePLCSeries_NONE and no type name.
        /// Each series check therefore returns false until the series is set, and GetPLCSeriesName
        /// returns the Q series name.
        /// </summary>
        public ProjectFileData()
        {
            _projectFileHeaderData = new ProjectFileHeaderData();
            _settingData = new SettingData();
            _attachedData = new AttachedData();

            // 退避している設定データ
            m_CnctProjectData = null;

            // PLCシリーズ種別初期値
            m_PCSeriesData = ProjectPLCSeriesNo.ePLCSeries_NONE;

            // PLCタイプ初期値
            m_PCTypeData = null;
        }

        /// <summary>
        /// The setters here replace the reference and accept null; Clone keeps a null part null.
        /// </summary>
        public ProjectFileHeaderData ProjectFileHeaderData
        {
            get { return _projectFileHeaderData; }
            set { _projectFileHeaderData = value; }
        }

        public SettingData SettingData
        {
            get { return _settingData; }
            set { _settingData = value; }
        }

        public AttachedData AttachedData
        {
            get { return _attachedData; }
            set { _attachedData = value; }
        }

        /// <summary>
        /// プロジェクトファイルが対応しているロギング設定最大数を返却
        /// </summary>
        /// <returns>対応しているロギング設定最大数</returns>
        public int GetLogginSettingMaxCount()
        {
            // FX5 projects allow 4 logging settings, and every other series, NONE included, allows
            // 10. SystemSettingData.Compare uses this value as its loop bound.
            if (IsFX5CPU())
            {
                return 4;
            }
            return 10;
        }

        /// <summary>
        /// プロジェクトファイルが対応しているデバイス登録最大数を返却
        /// </summary>
        /// <returns>対応しているデバイス登録最大数</returns>
        public int GetDeviceDataMaxCount()
        {
            // M2G projects allow 1024 registered devices; every other series allows 128.
            return (IsM2GCPU()) ? 1024 : 128;
        }

        /// <summary>
        /// RシリーズかのBool値
        /// </summary>
        /// <returns>Rシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsRCPU()
        {
            // Each series check reads the field, not the PCSeriesData property, so it never
            // triggers the write into SettingData.
            return (m_PCSeriesData == ProjectPLCSeriesNo.ePLCSeries_RCPU) ? true : false;
        }

        /// <summary>
        /// FX5CかのBool値
        /// </summary>
        /// <returns>FX5Cの場合はTrue、それ以外はFalse</returns>
        public bool IsFX5CPU()
        {
            return (m_PCSeriesData == ProjectPLCSeriesNo.ePLCSeries_FX5CPU) ? true : false;
        }

        /// <summary>
        /// LシリーズかのBool値
        /// </summary>
        /// <returns>Lシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsLCPU()
        {
            return (m_PCSeriesData == ProjectPLCSeriesNo.ePLCSeries_LCPU) ? true : false;
        }

        /// <summary>
        /// QシリーズかのBool値
        /// </summary>
        /// <returns>Qシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsQCPU()
        {
            return (m_PCSeriesData == ProjectPLCSeriesNo.ePLCSeries_QCPU) ? true : false;
        }

        /// <summary>
        /// LHシリーズかのBool値
        /// </summary>
        /// <returns>LHシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsLHCPU()
        {
            return (ProjectPLCSeriesNo.ePLCSeries_LHCPU == m_PCSeriesData) ? true : false;
        }

        /// <summary>
        /// RまたはLHシリーズかのBool値
        /// </summary>
        /// <returns>RまたはLHシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsRBaseCPU()
        {
            // LH counts as R-based here; FX5 and M2G do not.
            if (IsRCPU() || IsLHCPU())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// M2GシリーズかのBool値
        /// </summary>
        /// <returns>M2Gシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsM2GCPU()
        {
            return (ProjectPLCSeriesNo.ePLCSeries_M2GCPU == m_PCSeriesData) ? true : false;
        }

        /// <summary>
        /// M2G型番取得
        /// </summary>
        /// <returns>M2G型番</returns>
        public string GetM2GControllerModelName()
        {
            // Uses the same list order as M2GModelData, so the M list wins, and an unlisted type
            // gives an empty string.
            if (AppConst.M2GCPUMODELM_NAME_LIST.Contains(m_PCTypeData))
            {
                return "MX-R";
            }
            if (AppConst.M2GCPUMODELF_NAME_LIST.Contains(m_PCTypeData))
            {
                return "MX-F";
            }
            return "";
        }

        /// <summary>
        /// 指定したPCタイプとM2G型番が一致するかのBool値
        /// </summary>
        /// <param name="pcType">PCタイプ</param>
        /// <returns>一致する場合はTrue、それ以外はFalse</returns>
        public bool IsMatchM2GControllerModel(uint pcType)
        {
            // The numeric type and the stored type name must both fall in the same family. For
            // example, a pcType in the F list with a stored name in the M list fails both tests
            // and returns false.
            if (AppConst.M2GCONTROLLERMODELM_ESDEF_LIST.Contains(pcType) && AppConst.M2GCPUMODELM_NAME_LIST.Contains(m_PCTypeData))
            {
                return true;
            }
            if (AppConst.M2GCONTROLLERMODELF_ESDEF_LIST.Contains(pcType) && AppConst.M2GCPUMODELF_NAME_LIST.Contains(m_PCTypeData))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// RシリーズまたはFX5CまたはLHかのBool値
        /// </summary>
        /// <returns>RシリーズまたはFX5CまたはLHの場合はTrue、それ以外はFalse</returns>
        public bool IsRCPU_FX5CPU_LHCPU()
        {
            if (IsRCPU() || IsFX5CPU() || IsLHCPU())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象シリーズが L/Qかのブール値
        /// </summary>
        /// <returns>L/Qの場合はTrue, それ以外はFalse</returns>
        public bool IsLCPU_QCPU()
        {
            if (IsLCPU() || IsQCPU())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象シリーズが L/Q/R/LHかのブール値
        /// </summary>
        /// <returns>L/Q/R/LHの場合はTrue, それ以外はFalse</returns>
        public bool IsLCPU_QCPU_RCPU_LHCPU()
        {
            // FX5 and M2G are left out here, unlike in IsSupportEasySocketW.
            if (IsLCPU() || IsQCPU() || IsRCPU() || IsLHCPU())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象シリーズがeasyソケット通信対応済シリーズかのブール値
        /// </summary>
        /// <returns>easyソケット通信対応済シリーズの場合はTrue, easyソケット通信未対応済シリーズの場合はFalse</returns>
        public bool IsSupportEasySocketW()
        {
            // R, FX5, LH and M2G make up the supported set. The two overloads below test the same
            // four by enum value and by resource name, so a change to the set must be made in all
            // three.
            if (IsRCPU() || IsFX5CPU() || IsLHCPU() || IsM2GCPU())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象シリーズがeasyソケット通信対応済シリーズかのブール値(指定型)
        /// </summary>
        /// <param name="seriesNo">対象シリーズ型(ProjectPLCSeriesNo)</param>
        /// <returns>easyソケット通信対応済シリーズの場合はTrue, easyソケット通信未対応済シリーズの場合はFalse</returns>
        public bool IsSupportEasySocketW(ProjectPLCSeriesNo seriesNo)
        {
            if (
                (seriesNo == ProjectPLCSeriesNo.ePLCSeries_RCPU) ||
                (ProjectPLCSeriesNo.ePLCSeries_LHCPU == seriesNo) ||
                (ProjectPLCSeriesNo.ePLCSeries_M2GCPU == seriesNo) ||
                (seriesNo == ProjectPLCSeriesNo.ePLCSeries_FX5CPU)
            )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象シリーズがeasyソケット通信対応済シリーズかのブール値(文字列型)
        /// </summary>
        /// <param name="seriesNo">対象シリーズ型(string)</param>
        /// <returns>easyソケット通信対応済シリーズの場合はTrue, easyソケット通信未対応済シリーズの場合はFalse</returns>
        public bool IsSupportEasySocketW(string seriesNo)
        {
            // String == is an ordinal, case-sensitive comparison, so the name must match the
            // resource text exactly.
            if (
                (seriesNo == Resources.RCPUSeriesName) ||
                (Resources.LHCPUSeriesName == seriesNo) ||
                (Resources.M2GCPUSeriesName == seriesNo) ||
                (seriesNo == Resources.FX5CPUSeriesName)
            )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// RシリーズかのBool値(文字列型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>Rシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsRCPUSeriesName(string seriesName)
        {
            // The name-based checks compare against the same resource strings that
            // GetPLCSeriesName returns, so a name produced by that method passes the matching
            // check.
            return (seriesName == Resources.RCPUSeriesName) ? true : false;
        }

        /// <summary>
        /// FX5CかのBool値(文字列型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>FX5Cの場合はTrue、それ以外はFalse</returns>
        public bool IsFX5CPUSeriesName(string seriesName)
        {
            return (seriesName == Resources.FX5CPUSeriesName) ? true : false;
        }

        /// <summary>
        /// LシリーズかのBool値(文字列型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>Lシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsLCPUSeriesName(string seriesName)
        {
            return (seriesName == Resources.LCPUSeriesName) ? true : false;
        }

        /// <summary>
        /// QシリーズかのBool値(文字列型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>Qシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsQCPUSeriesName(string seriesName)
        {
            return (seriesName == Resources.QCPUSeriesName) ? true : false;
        }

        /// <summary>
        /// LHシリーズかのBool値(文字列型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>LHシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsLHCPUSeriesName(string seriesName)
        {
            return (Resources.LHCPUSeriesName == seriesName) ? true : false;
        }

        /// <summary>
        /// M2GシリーズかのBool値(文字列型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>M2Gシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsM2GCPUSeriesName(string seriesName)
        {
            return (Resources.M2GCPUSeriesName == seriesName) ? true : false;
        }

        /// <summary>
        /// RシリーズかのBool値(ProjectPLCSeriesNo型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>Rシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsRCPUProjectPLCSeriesNo(ProjectPLCSeriesNo seriesName)
        {
            // These ProjectPLCSeriesNo overloads test the value passed in, not this project's
            // stored series.
            return (seriesName == ProjectPLCSeriesNo.ePLCSeries_RCPU) ? true : false;
        }

        /// <summary>
        /// FX5CかのBool値(ProjectPLCSeriesNo型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>FX5Cの場合はTrue、それ以外はFalse</returns>
        public bool IsFX5CPUProjectPLCSeriesNo(ProjectPLCSeriesNo seriesName)
        {
            return (seriesName == ProjectPLCSeriesNo.ePLCSeries_FX5CPU) ? true : false;
        }

        /// <summary>
        /// LシリーズかのBool値(ProjectPLCSeriesNo型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>Lシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsLCPUProjectPLCSeriesNo(ProjectPLCSeriesNo seriesName)
        {
            return (seriesName == ProjectPLCSeriesNo.ePLCSeries_LCPU) ? true : false;
        }

        /// <summary>
        /// QシリーズかのBool値(ProjectPLCSeriesNo型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>Qシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsQCPUProjectPLCSeriesNo(ProjectPLCSeriesNo seriesName)
        {
            return (seriesName == ProjectPLCSeriesNo.ePLCSeries_QCPU) ? true : false;
        }

        /// <summary>
        /// LHシリーズかのBool値(ProjectPLCSeriesNo型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>LHシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsLHCPUProjectPLCSeriesNo(ProjectPLCSeriesNo seriesName)
        {
            return (ProjectPLCSeriesNo.ePLCSeries_LHCPU == seriesName) ? true : false;
        }

        /// <summary>
        /// M2GシリーズかのBool値(ProjectPLCSeriesNo型)
        /// </summary>
        /// <param name="seriesName">判定対象シリーズ名(ctrlSettings.PLCSeries)</param>
        /// <returns>M2Gシリーズの場合はTrue、それ以外はFalse</returns>
        public bool IsM2GCPUProjectPLCSeriesNo(ProjectPLCSeriesNo seriesName)
        {
            return (seriesName == ProjectPLCSeriesNo.ePLCSeries_M2GCPU) ? true : false;
        }

        /// <summary>
        /// シリーズ名取得
        /// </summary>
        /// <returns>シリーズ名</returns>
        public string GetPLCSeriesName()
        {
            // The tests run L, R, FX5, LH, then M2G; any other value, ePLCSeries_NONE included,
            // falls through to the Q series name.
            if (IsLCPU())
            {
                //  Lシリーズ
                return Resources.LCPUSeriesName;
            }
            else if (IsRCPU())
            {
                //  Rシリーズ
                return Resources.RCPUSeriesName;
            }
            else if (IsFX5CPU())
            {
                //  FX5Cシリーズ
                return Resources.FX5CPUSeriesName;
            }
            else if (IsLHCPU())
            {
                // LHシリーズ
                return Resources.LHCPUSeriesName;
            }
            else if (IsM2GCPU())
            {
                // M2Gシリーズ
                return Resources.M2GCPUSeriesName;
            }
            return Resources.QCPUSeriesName;
        }

        /// <summary>
        /// Builds a fresh instance, then overwrites its constructor-made parts with clones of this
        /// instance's parts, so changing the copy's nested data does not reach this instance.
        /// </summary>
        public Object Clone()
        {
            ProjectFileData _ProjectFileData = new ProjectFileData();

            if (_projectFileHeaderData != null)
            {
                _ProjectFileData.ProjectFileHeaderData = (ProjectFileHeaderData)_projectFileHeaderData.Clone();
            }
            else
            {
                _ProjectFileData.ProjectFileHeaderData = null;
            }

            if (_settingData != null)
            {
                _ProjectFileData.SettingData = (SettingData)_settingData.Clone();
            }
            else
            {
                _ProjectFileData.SettingData = null;
            }

            if (_attachedData != null)
            {
                _ProjectFileData.AttachedData = (AttachedData)_attachedData.Clone();
            }
            else
            {
                _ProjectFileData.AttachedData = null;
            }

            if (m_CnctProjectData == null)
            {
                _ProjectFileData.CnctProjectData = null;
            }
            else
            {
                // Array.Clone gives a new byte array with the same contents, so later writes to
                // either array do not reach the other.
                _ProjectFileData.CnctProjectData = (byte[])m_CnctProjectData.Clone();
            }

            // Both branches store the same series through the setter, which does not write into
            // the clone's SettingData.
            if (m_PCSeriesData == ProjectPLCSeriesNo.ePLCSeries_NONE)
            {
                _ProjectFileData.PCSeriesData = ProjectPLCSeriesNo.ePLCSeries_NONE;
            }
            else
            {
                _ProjectFileData.PCSeriesData = m_PCSeriesData;
            }

            // Strings are immutable, so sharing the type name reference is enough for the copy.
            if (m_PCTypeData == null)
            {
                _ProjectFileData.PCTypeData = null;
            }
            else
            {
                _ProjectFileData.PCTypeData = m_PCTypeData;
            }
            return _ProjectFileData;
        }

        /// <summary>
        /// CPU名からシリーズ名取得
        /// </summary>
        /// <param name="cpuName">CPU名</param>
        /// <returns>シリーズ名</returns>
        public static string GetRBaseSeriesName(string cpuName)
        {
            // The four LH CPU names map to the LH series and one name maps to M2G. Every other
            // name, null included, reaches default and gives the R series name.
            switch (cpuName)
            {
                case "L04H":
                case "L08H":
                case "L16H":
                case "L32H":
                    return Resources.LHCPUSeriesName;

                case "MXR300-16":
                    return Resources.M2GCPUSeriesName;

                default:
                    return Resources.RCPUSeriesName;
            }
        }
    }
}
