// Unit-file records. The converters reach most fields by byte offset (and the variable parts
// through stored addresses); the records declare the fields the converters name.
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1
{
    /// <summary>
    /// Record layouts for each unit-file version, grouped by namespace, so one type name such as
    /// tagExtendFunction or tagDeviceDataStruct stands for a different layout in each version, and
    /// the namespace a converter imports selects it. All are packed to one byte. Explicit layouts
    /// pin each named field to its offset and fix the total size with Size, leaving unnamed bytes
    /// in the gaps. The field-less types take the 1 byte C# gives an empty struct, so their size
    /// says nothing about the record they name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _EXPRESSIONDEVICESTRUCT { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _tagCommonFooter
    {
        /// <summary>
        /// With Pack = 1 the footer is 6 bytes: the CRC at offset 0 and the two mark bytes at 4 and
        /// 5, with no padding between them.
        /// </summary>
        public uint CommonFooterCRC;
        public byte CommonFooterMark;
        public sbyte CommonFooterMarkInv;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _tagCommonHedder { }

    /// <summary>
    /// Size = 14 keeps the record at 14 bytes although only 4 are declared, so bytes 4 to 13 stay
    /// unnamed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 14)]
    public struct _tagUnitFileInfo
    {
        public ushort uiVersion;
        public short wCodePage;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagAdditionalInfo { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagAutoLogingSetting { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCommonSettingData { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagDeviceDataConStruct { }

    /// <summary>One 24-byte entry of the device list, at the offsets the device-list reader uses.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 24)]
    public struct tagDeviceDataStruct
    {
        /// <summary>
        /// The declared fields cover 18 of the 24 bytes. Offsets 8 to 11 and 22 to 23 are not
        /// named, which is why the offsets jump from 6 to 12.
        /// </summary>
        [FieldOffset(0)] public ushort bValueLabelDeviceKind;
        [FieldOffset(2)] public ushort wDataSize;
        [FieldOffset(4)] public ushort wMessageType;
        [FieldOffset(6)] public ushort wMessageSize;
        [FieldOffset(12)] public ushort wSettingFlag;
        [FieldOffset(14)] public ushort wLabelDeviceDataSize;
        [FieldOffset(16)] public ushort wLabelNameSize;
        [FieldOffset(18)] public ushort wLabelProgramFileNameSize;
        [FieldOffset(20)] public ushort wLabelNameByteMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct tagLoggingIntervalDataStruct
    {
        /// <summary>
        /// A raw pointer is 4 bytes in a 32-bit process and 8 in a 64-bit one, so this record's
        /// size follows the process bitness.
        /// </summary>
        public void* pwTimeBase;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingOpetion { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingOutSettiong { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSave { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSettingDataStruct { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingTriggerDataStruct { }

    /// <summary>Logging, file and memory type, then the target unit name (UTF-16, NUL-terminated).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 64)]
    public struct tagLoggingTypeDataStruct
    {
        /// <summary>
        /// The four ushorts sit at offsets 0, 2, 4 and 6, and Size = 64 reserves the remaining
        /// bytes.
        /// </summary>
        public ushort wLoggingType;
        public ushort wFileType;
        public ushort wMemoryType;
        /// <summary>
        /// Only the first UTF-16 unit of the name is declared. From offset 6 to the end of the
        /// 64-byte record there is room for 29 units, the NUL included.
        /// </summary>
        public ushort wTargetUnitName;
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6
{
    /// <summary>Flag word, then one slot per extension: its size (ushort) and the block address.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 98)]
    public struct tagExtendFunction
    {
        /// <summary>
        /// Each slot is 6 bytes, a 2-byte size followed by a 4-byte address, so the named sizes
        /// fall at 2, 8, 14, 20 and 26. The 98 bytes hold the flag word plus 16 slots, of which
        /// five are named.
        /// </summary>
        [FieldOffset(0)] public ushort wExtendSettingFlag;
        [FieldOffset(2)] public ushort wSamplingModeSetting;
        [FieldOffset(8)] public ushort wImprovementModeSetting;
        [FieldOffset(14)] public ushort wStepAssignSetting;
        [FieldOffset(20)] public ushort wTriggerMultipleTotalSetting;
        [FieldOffset(26)] public ushort wTriggerMultipleSetting;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagExtendFunctionIndividual { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagFileChangeConditionSetting { }

    /// <summary>File forwarding of the unit: the memories it reports to, held by address.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingForwardSetting
    {
        /// <summary>
        /// Each IntPtr takes the process pointer size, so the four fields span 16 bytes in a 32-bit
        /// process and 32 in a 64-bit one.
        /// </summary>
        public System.IntPtr ForwardStartMemory;
        public System.IntPtr ForwardErrMemory;
        public System.IntPtr ForwardEndMemory;
        public System.IntPtr ForwardStepClock;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingFunctionMemorySetting { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingLabelSetting { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSettingDataStructVer6 { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagSaveFileAddDeviceValueSetting { }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSave_7 { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSettingDataStructVer7 { }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagDeviceDataConStruct { }

    /// <summary>
    /// Unlike the version-1 type of the same name, this one declares no fields, so sizeof gives 1
    /// here and 24 there. The namespace a file imports decides which layout it gets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagDeviceDataStruct { }

    /// <summary>Flag word, then one slot per extension: its size and the block address; the snapshot mode size is a 32-bit value.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 52)]
    public struct tagExtendFunction
    {
        /// <summary>
        /// Seven 6-byte slots begin at 2, 8, 14, 20, 26, 32 and 38. The snapshot slot at 44 is 8
        /// bytes long, so the record ends at 52.
        /// </summary>
        [FieldOffset(0)] public ushort wExtendSettingFlag;
        [FieldOffset(2)] public ushort wSamplingModeSetting;
        [FieldOffset(8)] public ushort wImprovementModeSetting;
        [FieldOffset(14)] public ushort wStepAssignSetting;
        [FieldOffset(20)] public ushort wTriggerMultipleTotalSetting;
        [FieldOffset(26)] public ushort wTriggerMultipleSetting;
        [FieldOffset(32)] public ushort wEscalationJudgeCountSetting;
        [FieldOffset(38)] public ushort wExecutionCountSetting;
        /// <summary>
        /// A 32-bit size followed by the 4-byte address: 44 + 4 + 4 = 52, the declared Size.
        /// </summary>
        [FieldOffset(44)] public int dwSnapshotModeSetting;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagExtendFunctionIndividual { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagFileChangeConditionSetting { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLabelWithUnitSetting { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingIntervalDataStruct { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingOption { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSettingDataStructVer8 { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingStopCondition { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingTriggerDataStruct { }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagTriggerCountSetting { }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer9
{
    /// <summary>Flag word, then one slot per extension: its size (ushort) and the block address.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 98)]
    public struct tagExtendFunction
    {
        /// <summary>
        /// This has the same 98-byte shape as version 6, with only the flag word and the first
        /// slot's size named. The other slots still occupy their bytes.
        /// </summary>
        [FieldOffset(0)] public ushort wExtendSettingFlag;
        [FieldOffset(2)] public ushort wSamplingModeSetting;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagExtendFunctionIndividual { }

    /// <summary>File forwarding of the unit: the memories it reports to, held by address.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingForwardSetting
    {
        /// <summary>
        /// This is the same four-pointer layout as version 6, and its size depends on process
        /// bitness in the same way.
        /// </summary>
        public System.IntPtr ForwardStartMemory;
        public System.IntPtr ForwardErrMemory;
        public System.IntPtr ForwardEndMemory;
        public System.IntPtr ForwardStepClock;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLoggingSettingDataStructVer9 { }
}
