// Version-8 project-file records: 32-character device names, the save-file format and the
// extended forwarding flag.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8
{
    /// <summary>
    /// The field order matches the version-7 device, but the name is a _STRING_32 and the last byte
    /// is named IShiftValueEnable.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DEVICEDATASTRUCT_8
    {
        public _OUTPUTTYPEDATASTRUCT OutputTypeData;
        public _STRING_32 StrDeviceStart;
        public sbyte DataType;
        public short ISize;
        /// <summary>Presence flag of the slot.</summary>
        public sbyte IShiftValueEnable;
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 42)]
    public unsafe struct _DEVICEDATASTRUCT_8_ARRAY
    {
        /// <summary>
        /// Slot i lies at i * sizeof(_DEVICEDATASTRUCT_8) bytes. Valid indexes are 0..127.
        /// </summary>
        public _DEVICEDATASTRUCT_8* this[int i] { get { fixed (_DEVICEDATASTRUCT_8_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_8*)p + i; } } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER8
    {
        public _DEVICEDATASTRUCT_8_ARRAY DeviceDataArray;
        public _LOGGINGTYPEDATASTRUCT LoggingTypeData;
        /// <summary>
        /// Version 8 returns to the version-1 interval block rather than the version-7 one, so its
        /// later offsets follow from that block's length.
        /// </summary>
        public _LOGGINGINTERVALDATASTRUCT LoggingIntervalData;
        public fixed int IDeviceDataIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT LoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT LoggingLineData;
        public _LOGGINGCSVDATASTRUCT LoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT LoggingSaveData;
        public _STRING_32 StrLoggingName;
        public int ICodePage;
        public _LOGGINGFORWARDSETTING LoggingForwardSetting;
        /// <summary>
        /// The tail adds a format flag, a _STRING_64 save-file format and the extended forwarding
        /// flag after the forwarding block. Version 9 keeps this order but uses a 512-byte format.
        /// </summary>
        public byte BFormatSettingEnable;
        public _STRING_64 StrSaveFileFormat;
        public byte BExtendForwardSetting;
    }
}
