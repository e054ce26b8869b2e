// Version-7 project-file records: the interval gains the data type and size of its expression device.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7
{
    /// <summary>
    /// The field types and order are identical to the version-6 device, so a slot of either kind
    /// has the same byte layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DEVICEDATASTRUCT_7
    {
        public _OUTPUTTYPEDATASTRUCT OutputTypeData;
        public _AB_DEVICE_6 stStrDeviceStart;
        public sbyte DataType;
        public short ISize;
        public sbyte BDevice;
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 42)]
    public unsafe struct _DEVICEDATASTRUCT_7_ARRAY
    {
        /// <summary>
        /// Slot i lies i * sizeof(_DEVICEDATASTRUCT_7) bytes in. The 128 * 42 bytes hold slots
        /// 0..127.
        /// </summary>
        public _DEVICEDATASTRUCT_7* this[int i] { get { fixed (_DEVICEDATASTRUCT_7_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_7*)p + i; } } }
    }

    /// <summary>
    /// With sequential layout, Pack = 1 and no fixed Size, the block is exactly as long as its
    /// fields. Every block after it in the version-7 record moves with that length.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGINTERVALDATASTRUCT_7
    {
        public sbyte BloggingIntervalType;
        public int IMilliSecond;
        public int ISecond;
        public sbyte BContinuous;
        public sbyte BTimeDesignation;
        public sbyte BDetailedSetting;
        public sbyte BLoggingCollectionEndtiming;
        public sbyte BLoggingCollectionDevice;
        public sbyte BLoggingCollectionStep;
        public _AB_DEVICE_6 stStrExpressionDevice;
        /// <summary>
        /// DataType and ISize describe the expression device declared just above. ISize is an int
        /// here, while the device slots keep a two-byte size.
        /// </summary>
        public sbyte DataType;
        public int ISize;
        public sbyte ConditionalExpression2;
        public sbyte BaseType;
        public _AA_DEVICE_4 stStrConditionValue;
        public _Z_DEVICE_1 stStrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BloggingIntervalStart;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER7
    {
        public _DEVICEDATASTRUCT_7_ARRAY DeviceDataArray;
        public _LOGGINGTYPEDATASTRUCT LoggingTypeData;
        /// <summary>
        /// The version-7 interval sits between the type block and the device index array, so the
        /// offset of the index array depends on the length of this block.
        /// </summary>
        public _LOGGINGINTERVALDATASTRUCT_7 LoggingIntervalData;
        public fixed int IDeviceDataIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT LoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT LoggingLineData;
        public _LOGGINGCSVDATASTRUCT LoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT LoggingSaveData;
        public _STRING_32 StrLoggingName;
        public int ICodePage;
        /// <summary>
        /// As in version 6, forwarding follows the code page with no flag byte between them.
        /// </summary>
        public _LOGGINGFORWARDSETTING LoggingForwardSetting;
    }
}
