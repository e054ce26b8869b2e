// Version-14 project-file record: the devices, interval, trigger and CSV blocks of version 12,
// the save block of version 13 and the forwarding block of version 15, at the offsets of the
// version-15 record.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer14
{
    /// <summary>
    /// With explicit offsets and Pack = 1, fields sit at unaligned byte positions, and Size 97396
    /// ends exactly where the 8-byte LProgramFileCRC at 97388 does.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 97396)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER14
    {
        [FieldOffset(0)] public _DEVICEDATASTRUCT_12_ARRAY _SLogDevice;
        [FieldOffset(90880)] public _LOGGINGTYPEDATASTRUCT_12 _SLogTypeData;
        [FieldOffset(91004)] public _LOGGINGINTERVALDATASTRUCT_12 _SLogIntervalSetting;
        /// <summary>
        /// 128 ints take 512 bytes, so 91883 + 512 = 92395 ends the index table exactly where the
        /// trigger block starts.
        /// </summary>
        [FieldOffset(91883)] public fixed int IDeviceDataIndex[128];
        [FieldOffset(92395)] public _LOGGINGTRIGGERDATASTRUCT_12 _SLogTriggerSetting;
        [FieldOffset(93254)] public _LOGGINGLINEDATASTRUCT_9 _SLogLinSetting;
        /// <summary>
        /// IForwardLine shares offset 93254 with _SLogLinSetting, so writing either one rewrites
        /// the leading bytes of the other.
        /// </summary>
        [FieldOffset(93254)] public int IForwardLine;
        [FieldOffset(93258)] public int IBackwardLine;
        /// <summary>
        /// The CSV block starts at 93262, right after the 4-byte IBackwardLine at 93258.
        /// </summary>
        [FieldOffset(93262)] public _LOGGINGCSVDATASTRUCT_12 _SLogCsvSetting;
        [FieldOffset(94488)] public _LOGGINGSAVEDATASTRUCT_13 _SLogSaveSetting;
        [FieldOffset(95819)] public p SzLoggingName;
        [FieldOffset(95883)] public int ICodePage;
        [FieldOffset(95887)] public _LOGGINGFORWARDSETTING_15 _SLogForwardSetting;
        [FieldOffset(96864)] public byte BFormatSettingEnable;
        [FieldOffset(96865)] public o szSaveFileFormat;
        [FieldOffset(97377)] public byte BExtendForwardSetting;
        /// <summary>
        /// These signed bytes sit beside the 8-byte CRC values stored at 97380 and 97388.
        /// </summary>
        [FieldOffset(97378)] public sbyte BGvlLoadCRC;
        [FieldOffset(97379)] public sbyte BProgramFileCRC;
        [FieldOffset(97380)] public long LGvlLoadCRC;
        [FieldOffset(97388)] public long LProgramFileCRC;
    }
}
