/*
 * Records of the unit binary setting file, versions 1, 4, 7 and 8, packed (Pack = 1). The common
 * header is 64 bytes and the unit file information follows it; a logging setting holds its blocks
 * at fixed offsets up to the extend-function block at 1172. Extend-function slots and the
 * forward-setting strings refer to separately allocated blocks; the version 4 and 7 slots and the
 * forward-setting strings hold their addresses at pointer width, the version 8 slots in 32 bits.
 */
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 64)]
    internal struct _tagCommonHedder
    {
    }

    /// <summary>File version at 0, code page at 2.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 4)]
    internal struct _tagUnitFileInfo
    {
        public ushort wVersion;
        public short sCodePage;
    }

    /// <summary>Header @0, unit file information @64, ten capacities @68, auto start @88.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 96)]
    internal struct tagCommonSettingData
    {
    }

    /// <summary>Reserved @0, auto start @1, flags @2, stop @3, time @4.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
    internal struct tagAutoLogingSetting
    {
    }

    /// <summary>Type @0, two reserved bytes, name (32) @3, terminator @35.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 36)]
    internal struct tagLoggingTypeDataStruct
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 114)]
    internal struct tagLoggingIntervalDataStruct
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
    internal struct tagLoggingOpetion
    {
    }

    /// <summary>Device count @0, expression count @2, device array @4, expression array @8.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 12)]
    internal struct tagDeviceDataConStruct
    {
        public ushort wDeviceCount;
        public ushort wExpressionCount;
        public int pDeviceData;
        public int pExpressionDevice;
    }

    /// <summary>Reserved @0, data type code @2, size @4, output word @6.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
    internal struct tagDeviceDataStruct
    {
        public ushort wReserve;
        public ushort wDataType;
        public short sSize;
        public ushort wOutputType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 10)]
    internal struct _EDEVICECODE
    {
        public byte cDevCode;
        public byte cExtCode;
        public ushort wDevNo;
        public ushort wExtNo;
        public ushort wDevMod;
        public ushort wExtMod;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 10)]
    internal struct _EXPRESSIONDEVICESTRUCT
    {
        public _EDEVICECODE eDevCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct _DEVICEVALUESTRUCT
    {
        public _EXPRESSIONDEVICESTRUCT triggerinfo;
        public byte comparison_value;
        public _EXPRESSIONDEVICESTRUCT condition;
        public byte condition_comparison_value;
        public byte rd_data_disp_mode;
        public short cond_value;
        public sbyte device_value_write_code3;
        public sbyte device_value_write_code4;
    }

    /// <summary>Setting target @0, the line counts of the setting @2 and @6, condition flags @10, device value @12, up to the CSV block.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 122)]
    internal struct tagLoggingTriggerDataStruct
    {
        [FieldOffset(0)] public byte byLoggingTriggerSettingTarget;
        [FieldOffset(10)] public ushort wDeviceStateChangeCondition;
        [FieldOffset(12)] public _DEVICEVALUESTRUCT device_value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 772)]
    internal unsafe struct tagLoggingOutSettiong
    {
        public ushort wCsvOutputSettingContents;
        public fixed sbyte szDateFormat[34];
        public fixed sbyte szTriggerOccurrence[34];
        public ushort wDeviceCommentDriveNo;
        public fixed sbyte cDeviceCommentFileName[14];
        public fixed sbyte szFileComment[514];
    }

    /// <summary>Name @0, change type @34, line count or byte size (one field) @35, name additions @39, file count @40, excess type @44.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 46)]
    internal unsafe struct tagLoggingSave
    {
        [FieldOffset(0)] public fixed sbyte szFileName[34];
        [FieldOffset(34)] public byte wFileChangeType;
        [FieldOffset(35)] public int iFileChangeLine;
        [FieldOffset(35)] public uint dwFileChangeByte;
        [FieldOffset(39)] public byte wFileAddContents;
        [FieldOffset(40)] public int iFilseCount;
        [FieldOffset(44)] public byte hhh;
    }

    /// <summary>Header @0, unit file information @64 (code page @66), type @68, interval @104, device data @218, trigger @230, CSV @352, save @1124, option @1170.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1172)]
    internal struct tagLoggingSettingDataStruct
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4
{
    /// <summary>Size word at 0 and the block address at 2.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct tagExtendFunctionIndividual
    {
        public ushort wSize;
    }

    /// <summary>Flag word at 0 and 16 six-byte slots from 2; the first slot's address is at 4.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 98)]
    internal unsafe struct tagExtendFunction
    {
        [FieldOffset(0)] public ushort wExFlag;
        [FieldOffset(4)] public fixed long dwExOffset[1];
    }

    /// <summary>Enable @0, mode @1, time-out @2, retry @4, string lengths @6 @8 @10 @12, string addresses from 14.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 46)]
    internal struct tagLoggingForwardSetting
    {
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 1270)]
    internal struct tagLoggingSettingDataStructVer4
    {
        [FieldOffset(1172)] public tagExtendFunction ExtendFunction;
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct tagExtendFunctionIndividual
    {
        public ushort wSize;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 98)]
    internal unsafe struct tagExtendFunction
    {
        [FieldOffset(0)] public ushort wExFlag;
        [FieldOffset(4)] public fixed long dwExOffset[1];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 46)]
    internal struct tagLoggingForwardSetting
    {
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 1270)]
    internal struct tagLoggingSettingDataStructVer4
    {
        [FieldOffset(1172)] public tagExtendFunction ExtendFunction;
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct tagExtendFunctionIndividual
    {
        public ushort wSize;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 98)]
    internal unsafe struct tagExtendFunction
    {
        [FieldOffset(0)] public ushort wExFlag;
        [FieldOffset(4)] public fixed uint dwExOffset[1];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 46)]
    internal struct tagLoggingForwardSetting
    {
    }

    /// <summary>Format flag at 0, format (64) at 1, date-format entries of 8 bytes from 78.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 334)]
    internal struct tagExtendSaveSetting
    {
    }

    /// <summary>Extended forward byte at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2)]
    internal struct tagExtendLoggingForwardSetting
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
    internal struct tagAdditionalInformation
    {
        public byte wCommandNo;
        public byte wDataSize;
        public byte wPadding;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 1270)]
    internal struct tagLoggingSettingDataStructVer8
    {
        [FieldOffset(1172)] public tagExtendFunction ExtendFunction;
    }
}
