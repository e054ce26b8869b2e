// Version-13 project-file records: the save block gains a file-name prefix, a device value in the
// file name and a save condition.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13
{
    /// <summary>
    /// Size pins the save block at 1331 bytes: that is the gap from the save block at 7544 to the
    /// name at 8875 in the version-13 record, and from 94488 to 95819 in the version-15 one.
    /// Changing any field size here shifts every later field of those records.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1331)]
    public struct _LOGGINGSAVEDATASTRUCT_13
    {
        /// <summary>
        /// From here through StrSaveFileFormat the fields keep the order of the version-9 save
        /// block, but the file name and the save-file format are held in q and m rather than in
        /// fixed 120- and 128-byte buffers.
        /// </summary>
        public q StrFileName;
        public sbyte FileChangeType;
        public int ILineSize;
        public int IFileSize;
        public sbyte BFileAddName;
        public sbyte BFileAddDate;
        public sbyte BFileAddTime;
        public int IFileCount;
        public sbyte FileExcessType;
        public sbyte SaveFileNameDateType;
        public m StrSaveFileFormat;
        /// <summary>
        /// The prefix sits between the save-file format and the folder flags. BFolderAddDate and
        /// every field after it therefore lie later than in the version-9 block.
        /// </summary>
        public p StrSaveFilePrefix;
        public sbyte BFolderAddDate;
        public sbyte BFolderAddTime;
        public sbyte BFileAddDeviceValue;
        public k StrFileAddDeviceValue;
        public sbyte FileAddDeviceDataType;
        public int IFileAddDigit;
        public k StrDeviceName;
        public sbyte DataType;
        public sbyte DeviceConditionalExpression2;
        public sbyte CardinalNumber;
        public l StrConditionValue;
    }

    /// <summary>The record, under the field names of both of its converters.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 9659)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER13
    {
        /// <summary>
        /// Each block appears under two names at one offset. A write through either name changes
        /// the same bytes, so the two converters see each other's values.
        /// </summary>
        [FieldOffset(0)] public _DEVICEDATASTRUCT_9_ARRAY DeviceDataArray;
        [FieldOffset(0)] public _DEVICEDATASTRUCT_9_ARRAY _SLogDevice;
        [FieldOffset(5376)] public _LOGGINGTYPEDATASTRUCT LoggingTypeData;
        /// <summary>
        /// UcLoggingType and UcCsvType read the type block byte by byte at 5376 and 5377, and the
        /// interval starts right after them at 5378.
        /// </summary>
        [FieldOffset(5376)] public byte UcLoggingType;
        [FieldOffset(5377)] public byte UcCsvType;
        [FieldOffset(5378)] public _LOGGINGINTERVALDATASTRUCT_10 LoggingIntervalData;
        [FieldOffset(5378)] public _LOGGINGINTERVALDATASTRUCT_10 _SLogIntervalSetting;
        [FieldOffset(5599)] public fixed int IDeviceDataIndexArray[128];
        [FieldOffset(5599)] public fixed int IDeviceDataIndex[128];
        [FieldOffset(6111)] public _LOGGINGTRIGGERDATASTRUCT_10 LoggingTriggerData;
        [FieldOffset(6111)] public _LOGGINGTRIGGERDATASTRUCT_10 _SLogTriggerSetting;
        [FieldOffset(6312)] public _LOGGINGLINEDATASTRUCT_9 LoggingLineData;
        /// <summary>
        /// IForwardLine and IBackwardLine overlay the two ints of LoggingLineData. IForwardLine is
        /// the before-trigger line value at 6312, and IBackwardLine is the after-trigger value at
        /// 6316.
        /// </summary>
        [FieldOffset(6312)] public int IForwardLine;
        [FieldOffset(6316)] public int IBackwardLine;
        [FieldOffset(6320)] public _LOGGINGCSVDATASTRUCT_9 LoggingCsvData;
        [FieldOffset(6320)] public _LOGGINGCSVDATASTRUCT_9 _SLogCsvSetting;
        [FieldOffset(7544)] public _LOGGINGSAVEDATASTRUCT_13 LoggingSaveData;
        [FieldOffset(7544)] public _LOGGINGSAVEDATASTRUCT_13 _SLogSaveSetting;
        [FieldOffset(8875)] public p StrLoggingName;
        [FieldOffset(8875)] public p SzLoggingName;
        [FieldOffset(8939)] public int ICodePage;
        [FieldOffset(8943)] public _LOGGINGFORWARDSETTING_9 LoggingForwardSetting;
        [FieldOffset(8943)] public _LOGGINGFORWARDSETTING_9 _SLogForwardSetting;
        [FieldOffset(9145)] public byte BFormatSettingEnable;
        [FieldOffset(9146)] public o StrSaveFileFormat;
        [FieldOffset(9146)] public o szSaveFileFormat;
        [FieldOffset(9658)] public byte BExtendForwardSetting;
    }
}
