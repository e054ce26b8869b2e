// Version-18 project-file record: 128 devices of version 9 with the interval and trigger blocks of
// version 10, the save block of version 13 and the forwarding block of version 17.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer17;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer18
{
    /// <summary>
    /// With sequential layout and Pack = 1, the blocks lie back to back in declaration order with
    /// no padding. Unlike the version-13 record, no device index array sits between the interval
    /// block and the trigger block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATA_18
    {
        public _LOGGINGTYPEDATASTRUCT stLoggingTypeData;
        public _LOGGINGINTERVALDATASTRUCT_10 stLoggingIntervalData;
        public _LOGGINGTRIGGERDATASTRUCT_10 stLoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT_9 stLoggingLineData;
        public _LOGGINGCSVDATASTRUCT_9 stLoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT_13 stLoggingSaveData;
        /// <summary>
        /// The version-17 forwarding block already ends in the extended forwarding flag, so no
        /// separate flag follows it before SaveFormatExStatus.
        /// </summary>
        public _LOGGINGFORWARDSETTING_17 stLoggingForwardSetting;
        public byte SaveFormatExStatus;
        public fixed sbyte StrSaveFileFormat[512];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER18
    {
        public _DEVICEDATASTRUCT_9_ARRAY stLoggingSettingDataArray;
        /// <summary>
        /// The index array comes right after the devices, at 128 * 42 = 5376 bytes. The setting
        /// data therefore begins at 5376 + 512 = 5888.
        /// </summary>
        public fixed int iArrIndex[128];
        public _LOGGINGSETTINGDATA_18 stLoggingSettingData;
        public fixed sbyte strLoggingName[64];
        public int iCodePage;
    }
}
