// Version-1 project-file records (packed, as the native setting file stores them).
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1
{
    /// <summary>Output format of one device. The pieces reach the fields under three names.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 6)]
    public struct _OUTPUTTYPEDATASTRUCT
    {
        /// <summary>
        /// Byte 0 holds the output format under two names that share the byte, so a write through
        /// either shows in the other.
        /// </summary>
        [FieldOffset(0)] public sbyte _n10OutputFormat;
        [FieldOffset(0)] public sbyte NumberCsvOutputType;
        /// <summary>
        /// The digit count is a 4-byte int at offset 1, unaligned under Pack = 1, so it ends at
        /// byte 4 and the binary output type lands at 5, making the struct 6 bytes.
        /// </summary>
        [FieldOffset(1)] public int _i10_ndigit;
        [FieldOffset(1)] public int IDigit;
        [FieldOffset(5)] public sbyte _n10BinOutputType;
        [FieldOffset(5)] public sbyte NumberBinOutputType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DEVICEDATASTRUCT
    {
        public _OUTPUTTYPEDATASTRUCT OutputTypeData;
        public _Z_DEVICE_1 StrDeviceStart;
        public sbyte DataType;
        public short ISize;
        public sbyte BDevice;
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 26)]
    public unsafe struct _DEVICEDATASTRUCT_ARRAY
    {
        /// <summary>
        /// Slot i is the array's own address cast to _DEVICEDATASTRUCT* plus i, so slot 2 starts 2
        /// × sizeof(_DEVICEDATASTRUCT) bytes in; Size gives 3328 bytes, 26 per slot. i is not
        /// range-checked, so callers keep it in 0 to 127, and the pointer holds only while the
        /// record stays at one address.
        /// </summary>
        public _DEVICEDATASTRUCT* this[int i] { get { fixed (_DEVICEDATASTRUCT_ARRAY* p = &this) { return (_DEVICEDATASTRUCT*)p + i; } } }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 2)]
    public struct _LOGGINGTYPEDATASTRUCT
    {
        /// <summary>
        /// Byte 0 is the logging type and byte 1 the file type, each under four names; the byte
        /// views read 0xFF as 255 where the sbyte views give -1.
        /// </summary>
        [FieldOffset(0)] public sbyte _nLoggingType;
        [FieldOffset(0)] public sbyte LoggingType;
        [FieldOffset(0)] public byte ucLoggingType;
        [FieldOffset(0)] public sbyte iLoggingType;
        [FieldOffset(1)] public sbyte _nFileType;
        [FieldOffset(1)] public sbyte FileType;
        [FieldOffset(1)] public byte ucFileType;
        [FieldOffset(1)] public sbyte iFileType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGINTERVALDATASTRUCT
    {
        public sbyte LoggingIntervalType;
        public int IMilliSecond;
        public int ISecond;
        public sbyte BContinuous;
        public sbyte BTimeDesignation;
        public sbyte BDetailedSetting;
        public sbyte BLoggingCollectionEndtiming;
        public sbyte BLoggingCollectionDevice;
        public sbyte BLoggingCollectionStep;
        public _STRING_32 StrExpressionDevice;
        public sbyte ConditionalExpression2;
        public sbyte CardinalNumber;
        public _STRING_32 StrConditionValue;
        public _STRING_32 StrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BloggingIntervalStart;
        public sbyte BInterrupt;
        public int IInterruptPointerNo;
        public int IInterruptMultiple;
        public sbyte DataType;
        public int ISize;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGTRIGGERDATASTRUCT
    {
        public sbyte BDeviceCondition;
        public sbyte BLogTrg;
        public sbyte BDeviceChanging;
        public sbyte BDeviceStepNo;
        public _STRING_32 StrDeviceName;
        public sbyte DataType;
        public int ISize;
        public sbyte DeviceConditionalExpression2;
        public sbyte CardinalNumber;
        public _STRING_32 StrConditionValue;
        public _STRING_32 StrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BTriggerOperation;
    }

    /// <summary>
    /// Before-trigger line count in bytes 0 to 3 and after-trigger count in 4 to 7, each int under
    /// three names.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 8)]
    public struct _LOGGINGLINEDATASTRUCT
    {
        [FieldOffset(0)] public int IBeforeTriggerRecordLineValue;
        [FieldOffset(0)] public int iBeforeTriggerRecordLineValue;
        [FieldOffset(0)] public int _iBeforeTrigger;
        [FieldOffset(4)] public int IAfterTriggerRecordLineValue;
        [FieldOffset(4)] public int iAfterTriggerRecordLineValue;
        [FieldOffset(4)] public int _iAfterTrigger;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGCSVDATASTRUCT
    {
        public sbyte BDateOutput;
        public _STRING_32 StrDateFormat;
        public sbyte BTriggerOutput;
        public _STRING_64 StrTriggerOccurrence;
        public sbyte BIndexOutput;
        public sbyte BDataCollectionIntervalOutput;
        public sbyte BProgramNameOutput;
        public sbyte BStepNoOutput;
        public sbyte BDeviceCommentOutput;
        public sbyte BLoggingSettingOutput;
        public sbyte DeviceCommentDriveNo;
        public _STRING_64 StrDeviceCommentFileName;
        public int IDeviceCommentNumber;
        public sbyte BFileCommentOutput;
        public _STRING_128 StrFileComment;
    }

    /// <summary>File-save settings; the writer and the reader name the fields differently.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 148)]
    public struct _LOGGINGSAVEDATASTRUCT
    {
        [FieldOffset(0)] public _STRING_64 StrFileName;
        [FieldOffset(0)] public _STRING_64 szFileName;
        [FieldOffset(64)] public sbyte FileChangeType;
        [FieldOffset(64)] public byte ucFileChangeType;
        [FieldOffset(65)] public int ILineSize;
        [FieldOffset(65)] public int iLineSize;
        [FieldOffset(69)] public int IFileSize;
        [FieldOffset(69)] public int iFileSize;
        [FieldOffset(73)] public sbyte BFileAddName;
        [FieldOffset(73)] public byte ucFileAddName;
        [FieldOffset(74)] public sbyte BFileAddDate;
        [FieldOffset(74)] public byte ucFileAddDate;
        [FieldOffset(75)] public sbyte BFileAddTime;
        [FieldOffset(75)] public byte ucFileAddTime;
        [FieldOffset(76)] public int IFileCount;
        [FieldOffset(76)] public int iFileCount;
        [FieldOffset(80)] public sbyte FileExcessType;
        [FieldOffset(80)] public byte ucFileExcessType;
        [FieldOffset(81)] public sbyte SaveFileNameDateType;
        [FieldOffset(81)] public byte ucSaveFileNameDateType;
        [FieldOffset(82)] public _STRING_64 strSaveFileFormat;
        [FieldOffset(82)] public _STRING_64 szSaveFileFormat;
        [FieldOffset(146)] public sbyte BFolderAddDate;
        [FieldOffset(146)] public byte ucFolderAddDate;
        [FieldOffset(147)] public sbyte BFolderAddTime;
        [FieldOffset(147)] public byte ucFolderAddTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT
    {
        public _DEVICEDATASTRUCT_ARRAY stDeviceDataArray;
        public _LOGGINGTYPEDATASTRUCT stLoggingTypeData;
        public _LOGGINGINTERVALDATASTRUCT stLoggingIntervalData;
        /// <summary>
        /// 128 ints, one per device slot, 512 bytes.
        /// </summary>
        public fixed int iDeviceDataIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT stLoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT stLoggingLineData;
        public _LOGGINGCSVDATASTRUCT stLoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT stLoggingSaveData;
        public _STRING_32 szLoggingName;
        public byte ucUseFlag;
    }

    /// <summary>Capacity of one buffer: presence flag, then the capacity.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagBufferCapacityData
    {
        /// <summary>
        /// 5 bytes: the flag at 0, the capacity unaligned at 1 to 4.
        /// </summary>
        public sbyte bUse;
        public int iBufferCapacity;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagAutoStartData
    {
        public sbyte bAutoStart;
        public sbyte bLoggingStop;
        public sbyte bTimerStop;
        public int iTime;
    }

    /// <summary>Ten buffer capacities, the auto-start settings and the code page.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 61)]
    public struct tagSystemSettingData
    {
    }
}
