/*
 * Holds system-level logging settings: an array of buffer capacity entries, the auto-start
 * settings, and the PLC series that ProjectFileData.PCSeriesData writes in. The array is created
 * once in the constructor, Clone copies it entry by entry, and Compare checks it against another
 * instance up to the current project's logging-setting count.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    [Serializable]
    public class SystemSettingData :ICloneable
    {
        BufferCapacityData[] _bufferCapacityDataArray;
        AutoStartData _autoStartData;

        public ProjectPLCSeriesNo projectPLCSeriesNo;

        public SystemSettingData()
        {
            // projectPLCSeriesNo still holds its default enum value here, so the array length
            // comes from that default, and setting the series later does not resize the array.
            _bufferCapacityDataArray = new BufferCapacityData[LogginSystemSettingMaxCount(projectPLCSeriesNo)];
            _autoStartData = new AutoStartData();

            for (int i = 0; i < _bufferCapacityDataArray.Length; i++)
            {
                _bufferCapacityDataArray[i] = new BufferCapacityData();
            }
        }

        public BufferCapacityData[] BufferCapacityDataArray
        {
            get { return _bufferCapacityDataArray; }
            set { _bufferCapacityDataArray = value; }
        }

        public AutoStartData AutoStartData
        {
            get { return _autoStartData; }
            set { _autoStartData = value; }
        }

        /// <summary>
        /// Returns 0 entries for FX5 and 10 for every other series.
        /// </summary>
        private int LogginSystemSettingMaxCount(ProjectPLCSeriesNo projectPLCSeriesNo)
        {
            if(projectPLCSeriesNo == ProjectPLCSeriesNo.ePLCSeries_FX5CPU)
            {
                return 0;
            }
            return 10;
        }

        public Object Clone()
        {
            SystemSettingData _SystemSettingData = new SystemSettingData();

            // Replaces the array that the new instance built in its constructor with one the same
            // length as this array, keeping null entries null.
            _SystemSettingData.BufferCapacityDataArray = new BufferCapacityData[_bufferCapacityDataArray.Length];
            for (int i = 0; i != _bufferCapacityDataArray.Length; i++)
            {
                if (_bufferCapacityDataArray[i] != null)
                {
                    _SystemSettingData.BufferCapacityDataArray[i] = (BufferCapacityData)_bufferCapacityDataArray[i].Clone();
                }
                else
                {
                    _SystemSettingData.BufferCapacityDataArray[i] = null;
                }
            }

            if (_autoStartData != null)
            {
                _SystemSettingData.AutoStartData = (AutoStartData)_autoStartData.Clone();
            }
            else
            {
                _SystemSettingData.AutoStartData = null;
            }
            _SystemSettingData.projectPLCSeriesNo = projectPLCSeriesNo;

            return _SystemSettingData;
        }

        public bool Compare(SystemSettingData src)
        {
            bool ret = true;
            // A null src or a differing auto-start block returns false before any buffer is
            // checked, and this instance's _autoStartData must be non-null. The loop stops at the
            // first buffer that differs.
            if (src == null)
            {
                ret = false;
            }
            else if (!_autoStartData.Compare(src.AutoStartData))
            {
                ret = false;
            }
            else
            {
                // The bound comes from the current project through the DataManager singleton, not
                // from either array's length, so both arrays must hold that many non-null entries.
                // For an FX5 project only indices 0 to 3 are compared.
                for (int i = 0; i < DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount(); i++)
                {
                    if (!_bufferCapacityDataArray[i].Compare(src.BufferCapacityDataArray[i]))
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }
    }
}
