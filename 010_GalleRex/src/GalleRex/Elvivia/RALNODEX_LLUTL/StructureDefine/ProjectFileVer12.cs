// Version-12 project-file records: label names beside the devices, the target program of the
// logging type, and the CRCs of the global-label and program files.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12
{
    /// <summary>Output type @0, label name (512) @6, start device (188) @518, data type @706, size @707, presence flag @709.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 710)]
    public struct _DEVICEDATASTRUCT_12
    {
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 710)]
    public unsafe struct _DEVICEDATASTRUCT_12_ARRAY
    {
        /// <summary>
        /// Same pointer arithmetic as the version-1 array with a 710-byte stride, so slot 3 starts
        /// 2130 bytes in. i is not range-checked (0 to 127), and the pointer holds only while the
        /// record does not move.
        /// </summary>
        public _DEVICEDATASTRUCT_12* this[int i] { get { fixed (_DEVICEDATASTRUCT_12_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_12*)p + i; } } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 124)]
    public struct _LOGGINGTYPEDATASTRUCT_12
    {
        public sbyte LoggingType;
        public sbyte FileType;
        public sbyte MemoryType;
        public sbyte LoggingTargetType;
        public _STRING_120 TargetProgramName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 879)]
    public struct _LOGGINGINTERVALDATASTRUCT_12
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
        public _STRING_128 StrLabelName;
        public _STRING_128 StrExpressionDevice;
        public sbyte DataType;
        public int ISize;
        public sbyte ConditionalExpression2;
        public sbyte CardinalNumber;
        public _STRING_128 StrConditionValue;
        public _STRING_120 StrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BloggingIntervalStart;
        public sbyte BInterrupt;
        public int IInterruptPointerNo;
        public int IInterruptMultiple;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 859)]
    public struct _LOGGINGTRIGGERDATASTRUCT_12
    {
        public sbyte BDeviceCondition;
        public sbyte BLogTrg;
        public sbyte BDeviceChanging;
        public sbyte BDeviceStepNo;
        public _STRING_128 StrLabelName;
        public _STRING_128 StrDeviceName;
        public sbyte DataType;
        public int ISize;
        public sbyte DeviceConditionalExpression2;
        public sbyte CardinalNumber;
        public _STRING_128 StrConditionValue;
        public _STRING_120 StrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BTriggerOperation;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1226)]
    public struct _LOGGINGCSVDATASTRUCT_12
    {
        public sbyte BDateOutput;
        public _STRING_64 StrDateFormat;
        public sbyte BTriggerOutput;
        public _STRING_128 StrTriggerOccurrence;
        public sbyte BIndexOutput;
        public sbyte BDataCollectionIntervalOutput;
        public sbyte BProgramNameOutput;
        public sbyte BStepNoOutput;
        public sbyte BDeviceCommentOutput;
        public sbyte BLoggingSettingOutput;
        public sbyte DeviceCommentDriveNo;
        public _STRING_128 StrDeviceCommentFileName;
        public int IDeviceCommentNumber;
        public sbyte BProgramDeviceCommentOutput;
        public sbyte ProgramDeviceCommentDriveNo;
        public sbyte BFileCommentOutput;
        public _LOGGINGCSVFILECOMMENTSTRUCT_9 StrFileComment;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER12
    {
        public _DEVICEDATASTRUCT_12_ARRAY DeviceDataArray;
        public _LOGGINGTYPEDATASTRUCT_12 LoggingTypeData;
        public _LOGGINGINTERVALDATASTRUCT_12 LoggingIntervalData;
        /// <summary>
        /// 128 ints, one per device slot.
        /// </summary>
        public fixed int IDeviceDataIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT_12 LoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT_9 LoggingLineData;
        public _LOGGINGCSVDATASTRUCT_12 LoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT_9 LoggingSaveData;
        public p StrLoggingName;
        public int ICodePage;
        /// <summary>
        /// The 785-byte version-11 forwarding block, with the server by address or name and a port.
        /// </summary>
        public _LOGGINGFORWARDSETTING_11 LoggingForwardSetting;
        public byte BFormatSettingEnable;
        public o StrSaveFileFormat;
        public byte BExtendForwardSetting;
        /// <summary>
        /// Both CRC enable flags come before both CRCs; each CRC takes 8 bytes.
        /// </summary>
        public sbyte BGvlFileCrcEnable;
        public sbyte BProgramFileCrcEnable;
        public long UlGvlFileCrc;
        public long UlProgramFileCrc;
    }
}
