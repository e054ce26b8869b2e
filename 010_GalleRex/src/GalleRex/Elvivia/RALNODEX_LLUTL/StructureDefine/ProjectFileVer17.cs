// Version-17 project-file records: trigger by cycle, event codes and trigger count, and motion
// display labels on the devices. The converters reach them by byte offset.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer17
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _EVENTCODESTRING_17 { public fixed sbyte str[512]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _CONDITIONDEVICE_17 { public fixed sbyte str[188]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _PROGRAMNAME_17 { public fixed sbyte str[120]; }

    /// <summary>Event type @0, event codes @1 and @5, presence flag @9.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 10)]
    public struct _EVENTDATA_17 { }

    /// <summary>The version-12 device @0, motion unit @710, position and velocity display labels and devices, presence flag @2112.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2113)]
    public struct _DEVICEDATASTRUCT_17 { }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1564)]
    public struct _LOGGINGINTERVALDATASTRUCT_17 { }

    /// <summary>Flags @0..8, trigger count @9, event data @+10 each, condition and program fields, presence flag @2937.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2938)]
    public struct _LOGGINGTRIGGERDATASTRUCT_17 { }

    /// <summary>The 1024 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1024 * 2113)]
    public unsafe struct _DEVICEDATASTRUCT_17_ARRAY
    {
        public _DEVICEDATASTRUCT_17* this[int i] { get { fixed (_DEVICEDATASTRUCT_17_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_17*)p + i; } } }
    }

    /// <summary>The 32 additional trigger conditions; the indexer gives the address of one.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 32 * 2938)]
    public unsafe struct _LOGGINGTRIGGERDATASTRUCT_17_ARRAY
    {
        public _LOGGINGTRIGGERDATASTRUCT_17* this[int i] { get { fixed (_LOGGINGTRIGGERDATASTRUCT_17_ARRAY* p = &this) { return (_LOGGINGTRIGGERDATASTRUCT_17*)p + i; } } }
    }

    /// <summary>The version-15 forwarding settings followed by the extended forwarding flag.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGFORWARDSETTING_17
    {
        public _LOGGINGFORWARDSETTING_15 stLoggingForwardSetting;
        public byte BExtendForwardSetting;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATA_17
    {
        public _LOGGINGTYPEDATASTRUCT_12 stLoggingTypeData;
        public _LOGGINGINTERVALDATASTRUCT_17 stLoggingIntervalData;
        public _LOGGINGTRIGGERDATASTRUCT_17 stLoggingTriggerData;
        public _LOGGINGTRIGGERDATASTRUCT_17_ARRAY stLoggingTriggeAdvanceDataArray;
        public _LOGGINGLINEDATASTRUCT_9 stLoggingLineData;
        public _LOGGINGCSVDATASTRUCT_12 stLoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT_13 stLoggingSaveData;
        public _LOGGINGFORWARDSETTING_17 stLoggingForwardSetting;
        public byte SaveFormatExStatus;
        public fixed sbyte StrSaveFileFormat[512];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER17
    {
        public _DEVICEDATASTRUCT_17_ARRAY stLoggingSettingDataArray;
        public fixed int iArrIndex[1024];
        public _LOGGINGSETTINGDATA_17 stLoggingSettingData;
        public fixed int iAdvanceArrIndex[32];
        public fixed sbyte strLoggingName[64];
        public int iCodePage;
        public sbyte bGVLCRCExistFlag;
        public sbyte bPrgCRCExistFlag;
        public ulong ulGVLCRC;
        public ulong ulPrgCRC;
    }
}
