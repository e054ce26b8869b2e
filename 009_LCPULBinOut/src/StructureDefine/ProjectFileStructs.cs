/*
 * Fixed-layout records of the project file, versions 1 to 11. Every record is packed (Pack = 1)
 * and sized as the converters address it: named fields sit in the order the converters write
 * them, and the top-level records, which the converters reach by byte offset only, carry their
 * size alone.
 */
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1
{
    /// <summary>Output type: type byte at 0, digit count at 1.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 5)]
    internal struct _OUTPUTTYPEDATASTRUCT
    {
        public sbyte NumberCsvOutputType;
        public int IDigit;
    }

    /// <summary>Device record: output type at 0, start device (16) at 5, data type at 21, size at 22, presence at 24.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 25)]
    internal struct _DEVICEDATASTRUCT
    {
        public _OUTPUTTYPEDATASTRUCT OutputTypeData;
        public StringField16 StrDeviceStart;
        public sbyte DataType;
        public short ISize;
        public sbyte BUse;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
    internal struct _LOGGINGTYPEDATASTRUCT
    {
        public sbyte LoggingType;
    }

    /// <summary>Interval block: the version 7 order without the multi-CPU fields.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 70)]
    internal struct _LOGGINGINTERVALDATASTRUCT
    {
        public sbyte LoggingIntervalType;
        public int IMilliSecond;
        public sbyte BContinuous;
        public sbyte BTimeDesignation;
        public sbyte BDetailedSetting;
        public int ISecond;
        public sbyte BLoggingCollectionEndtiming;
        public sbyte BLoggingCollectionDevice;
        public sbyte BLoggingCollectionStep;
        public StringField32 StrExpressionDevice;
        public sbyte ConditionalExpression;
        public sbyte CardinalNumber;
        public StringField7 StrConditionValue;
        public StringField8 StrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BloggingIntervalStart;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 59)]
    internal struct _LOGGINGTRIGGERDATASTRUCT
    {
        public sbyte BDeviceCondition;
        public sbyte BLogTrg;
        public sbyte BDeviceChanging;
        public sbyte BDeviceStepNo;
        public StringField32 StrDeviceName;
        public sbyte DeviceConditionalExpression;
        public sbyte CardinalNumber;
        public StringField7 StrConditionValue;
        public StringField8 StrProgram;
        public int IStepNumber;
        public sbyte ExecutionCondition;
        public sbyte BTriggerOperation;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
    internal struct _LOGGINGLINEDATASTRUCT
    {
        public int IBeforeTriggerRecordLineValue;
        public int IAfterTriggerRecordLineValue;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 595)]
    internal struct _LOGGINGCSVDATASTRUCT
    {
        public sbyte BDateOutput;
        public StringField32 StrDateFormat;
        public sbyte BTriggerOutput;
        public StringField32 StrTriggerOccurrence;
        public sbyte BIndexOutput;
        public sbyte BDataCollectionIntervalOutput;
        public sbyte BProgramNameOutput;
        public sbyte BStepNoOutput;
        public sbyte BDeviceCommentOutput;
        public sbyte DeviceCommentDriveNo;
        public StringField8 StrDeviceCommentFileName;
        public sbyte BFileCommentOutput;
        public StringField514 StrFileComment;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 49)]
    internal struct _LOGGINGSAVEDATASTRUCT
    {
        public StringField32 StrFileName;
        public sbyte FileChangeType;
        public int ILineSize;
        public int IFileSize;
        public sbyte BFileAddName;
        public sbyte BFileAddDate;
        public sbyte BFileAddTime;
        public int IFileCount;
        public sbyte FileExcessType;
    }

    /// <summary>128 devices × 25 @0, type @3200, interval @3201, indexes @3271, trigger @3783, line @3842, CSV @3850, save @4445, name @4494, presence @4526.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 4527)]
    internal struct _LOGGINGSETTINGDATASTRUCT
    {
    }

    /// <summary>Buffer capacity: presence byte at 0, count at 1.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 5)]
    internal struct tagBufferCapacityData
    {
        public sbyte BUse;
        public int IBufferCapacity;
    }

    /// <summary>Auto start: three flag bytes and the time at 3.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 7)]
    internal struct tagAutoStartData
    {
        public sbyte BAutoStart;
        public sbyte BLoggingStop;
        public sbyte BTimerStop;
        public int ITime;
    }

    /// <summary>Ten capacities @0, auto start @50, code page @57.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 61)]
    internal struct tagSystemSettingData
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2
{
    /// <summary>Version 1 layout, code page @4526, presence @4530.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 4531)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER2
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer4
{
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5
{
    /// <summary>Server (64) @0, user (32) @64, password (32) @96, directory (64) @128, mode @192.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 193)]
    internal struct _FTPDATA
    {
    }

    /// <summary>Enable @0, FTP @1, timeout @194, retry @198.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 202)]
    internal struct _LOGGINGFORWARDSETTING
    {
    }

    /// <summary>Version 2 layout and the forward setting @4531.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 4733)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER5
    {
    }

    internal enum _FTPMODE_TYPE : sbyte
    {
        Port = 0,
        Passive = 1,
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6
{
    /// <summary>Output type @0, start device (32) @5, data type @37, size @38, presence @40.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 41)]
    internal struct _DEVICEDATASTRUCT_6
    {
    }

    /// <summary>128 devices × 41 @0, type @5248, interval @5249, indexes @5319, trigger @5831, line @5890, CSV @5898, save @6493, name @6542, code page @6574, forward @6578.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6780)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER6
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 41)]
    internal struct _DEVICEDATASTRUCT_7
    {
    }

    /// <summary>Type @0, ms @1, flags @5 @6 @7, multi-CPU seconds @8, detail @12, seconds @13, flags @17-19, expression device @20, condition @52, cardinal @53, value @54, program @61, step @69, execution @73, start @74.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 75)]
    internal struct _LOGGINGINTERVALDATASTRUCT_7
    {
    }

    /// <summary>As version 6 with the 75-byte interval: indexes @5324, trigger @5836, line @5895, CSV @5903, save @6498, name @6547, code page @6579, forward @6583.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6785)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER7
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 41)]
    internal struct _DEVICEDATASTRUCT_8
    {
    }

    /// <summary>Version 6 layout, then format flag @6780, format (64) @6781, extended forward @6845.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6846)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER8
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9
{
    /// <summary>Device name (32) @0, condition @32, cardinal @33, value (7) @34.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 41)]
    internal struct _LOGGINGSPECIFIEDPERIODSTRUCT
    {
    }

    /// <summary>Version 7 layout with the specified period @5895: line @5936, CSV @5944, save @6539, name @6588, code page @6620, forward @6624.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6826)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER9
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10
{
    /// <summary>Server (64) @0, user (32) @64, password (128) @96, directory (64) @224, mode @288.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 289)]
    internal struct _FTPDATA_10
    {
    }

    /// <summary>Enable @0, FTP @1, timeout @290, retry @294.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 298)]
    internal struct _LOGGINGFORWARDSETTING_10
    {
    }

    /// <summary>Version 6 layout with the 298-byte forward @6578, then format flag @6876, format (64) @6877, extended forward @6941.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6942)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER10
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11
{
    /// <summary>Version 9 layout with the 298-byte forward @6624.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6922)]
    internal struct _LOGGINGSETTINGDATASTRUCT_VER11
    {
    }
}
