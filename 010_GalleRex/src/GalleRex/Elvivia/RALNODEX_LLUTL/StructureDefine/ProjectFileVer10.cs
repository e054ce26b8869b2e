// Version-10 project-file records: the version-9 blocks, with interval and trigger blocks whose
// text fields are plain character arrays.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGINTERVALDATASTRUCT_10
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
        public fixed sbyte StrExpressionDevice[32];
        public sbyte DataType;
        public int ISize;
        public sbyte ConditionalExpression2;
        public sbyte CardinalNumber;
        public fixed sbyte StrConditionValue[32];
        public fixed sbyte StrProgram[120];
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BloggingIntervalStart;
        public sbyte BInterrupt;
        public int IInterruptPointerNo;
        public int IInterruptMultiple;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGTRIGGERDATASTRUCT_10
    {
        public sbyte BDeviceCondition;
        public sbyte BLogTrg;
        public sbyte BDeviceChanging;
        public sbyte BDeviceStepNo;
        public fixed sbyte StrDeviceName[32];
        public sbyte DataType;
        public int ISize;
        public sbyte DeviceConditionalExpression2;
        public sbyte CardinalNumber;
        public fixed sbyte StrConditionValue[32];
        public fixed sbyte StrProgram[120];
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BTriggerOperation;
    }

    /// <summary>
    /// Packed with no padding, so each block starts where the one before ends; the interval and
    /// trigger blocks are the 221- and 201-byte layouts above, the others come from versions 1 and
    /// 9.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER10
    {
        public _DEVICEDATASTRUCT_9_ARRAY DeviceDataArray;
        public _LOGGINGTYPEDATASTRUCT LoggingTypeData;
        public _LOGGINGINTERVALDATASTRUCT_10 LoggingIntervalData;
        public fixed int IDeviceDataIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT_10 LoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT_9 LoggingLineData;
        public _LOGGINGCSVDATASTRUCT_9 LoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT_9 LoggingSaveData;
        public fixed sbyte StrLoggingName[64];
        public int m_iCodePage;
        public _LOGGINGFORWARDSETTING_9 LoggingForwardSetting;
        public byte BFormatSettingEnable;
        public fixed sbyte strSaveFileFormat[512];
        public byte BExtendForwardSetting;
    }
}
