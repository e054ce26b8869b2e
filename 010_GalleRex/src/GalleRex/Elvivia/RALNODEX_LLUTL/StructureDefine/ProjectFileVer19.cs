// Version-19 project-file record: the blocks of version 17 with 128 devices, and a logging type
// that names the target program and whether labels are specified.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer17;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer19
{
    /// <summary>
    /// Four one-byte codes are followed by the target program name and the label flag. This block
    /// takes the place of the version-12 type block that the version-17 setting data uses.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGTYPEDATASTRUCT_19
    {
        public sbyte CLoggingType;
        public sbyte CFileType;
        public sbyte CMemoryType;
        public sbyte CLoggingTargetType;
        public _STRING_120 CTargetProgramName;
        public sbyte CBSpecifyLabel;
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 2113)]
    public unsafe struct _DEVICEDATASTRUCT_19_ARRAY
    {
        /// <summary>
        /// Slots are version-17 devices, so slot i lies at i * 2113 bytes and the 128 slots take
        /// 270464 bytes. The index i must stay in 0..127.
        /// </summary>
        public _DEVICEDATASTRUCT_17* this[int i] { get { fixed (_DEVICEDATASTRUCT_19_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_17*)p + i; } } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER19
    {
        public _DEVICEDATASTRUCT_19_ARRAY struDevice;
        /// <summary>
        /// The index array therefore starts at byte 270464, and the logging type starts at 270464 +
        /// 512 = 270976.
        /// </summary>
        public fixed int IDeviceDataIndexArray[128];
        public _LOGGINGTYPEDATASTRUCT_19 struLoggingType;
        public _LOGGINGINTERVALDATASTRUCT_17 struLoggingInterval;
        public _LOGGINGTRIGGERDATASTRUCT_17 struLoggingTrigger;
        public _LOGGINGLINEDATASTRUCT_9 struLoggingLine;
        public _LOGGINGCSVDATASTRUCT_12 struLoggingCsv;
        public _LOGGINGSAVEDATASTRUCT_13 struLoggingSave;
        /// <summary>
        /// Unlike version 17, this record uses the version-15 forwarding block without its trailing
        /// flag. The extended forwarding flag is stored instead after the save-file format.
        /// </summary>
        public _LOGGINGFORWARDSETTING_15 struLoggingForward;
        public p CLoggingName;
        public int ICodePage;
        public sbyte sBFormatSettingEnable;
        public o CSaveFileFormat;
        public byte BExtendForwardSetting;
        /// <summary>
        /// The two one-byte CRC flags come before the two eight-byte CRC values, in the same order
        /// as the version-15 and version-17 tails. Here the values are declared as signed long.
        /// </summary>
        public sbyte bGvlCRC;
        public sbyte bProgramFileCRC;
        public long ui64GvlCRC;
        public long ui64ProgramFileCRC;
    }
}
