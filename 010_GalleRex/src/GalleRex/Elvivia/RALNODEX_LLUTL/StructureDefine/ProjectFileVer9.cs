// Version-9 project-file records: device names of 32 characters, longer interval, trigger and CSV
// blocks, and the save-file format after the forwarding block. The record converters reach the
// top-level record and the save block by byte offset, the other blocks by field name.
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9
{
    /// <summary>
    /// With Pack = 1 this block is six bytes: a one-byte CSV output type, the four-byte IDigit and
    /// a one-byte binary output type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _OUTPUTTYPEDATASTRUCT_9
    {
        public sbyte NumberCsvOutputType;
        public int IDigit;
        public sbyte NumberBinOutputType;
    }

    /// <summary>
    /// Each slot is the six-byte output type followed by the name, the data type, the two-byte size
    /// and the BDevice byte. The array below reserves 42 bytes for each slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DEVICEDATASTRUCT_9
    {
        public _OUTPUTTYPEDATASTRUCT_9 OutputTypeData;
        public _STRING_32 StrDeviceStart;
        public sbyte DataType;
        public short ISize;
        public sbyte BDevice;
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 42)]
    public unsafe struct _DEVICEDATASTRUCT_9_ARRAY
    {
        /// <summary>
        /// Slot i lies i * sizeof(_DEVICEDATASTRUCT_9) bytes from the start of the array, and valid
        /// indexes are 0..127. The whole array takes 5376 bytes, which is where the version-9
        /// record puts its type block.
        /// </summary>
        public _DEVICEDATASTRUCT_9* this[int i] { get { fixed (_DEVICEDATASTRUCT_9_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_9*)p + i; } } }
    }

    /// <summary>
    /// This block holds two one-byte codes. The version-9 record gives it two bytes, from 5376 to
    /// the interval at 5378.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGTYPEDATASTRUCT_9
    {
        public sbyte m_eLoggingType;
        public sbyte m_eFileType;
    }

    /// <summary>
    /// Size holds the block at 200 bytes, the gap from the interval at 5378 to the device index at
    /// 5578 in the version-9 record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 200)]
    public struct _LOGGINGINTERVALDATASTRUCT_9
    {
        public sbyte m_eLoggingIntervalType;
        public int m_iMilliSecond;
        public int m_iSecond;
        public sbyte m_bContinuous;
        public sbyte m_bTimeDesignation;
        public sbyte m_bDetailedSetting;
        public sbyte m_bLoggingCollectionEndTiming;
        public sbyte m_bLoggingCollectionDevice;
        public sbyte m_bLoggingCollectionStep;
        public _STRING_64 m_ExpressionDevice;
        public sbyte m_eDataType;
        public int m_iSize;
        public sbyte m_ConditionalExpression2;
        public sbyte m_CardinalNumber;
        public _STRING_32 m_ConditionValue;
        public _STRING_64 m_PROInfo;
        public int m_IStepNumber;
        public sbyte m_ExecutionCondition;
        public sbyte m_bLoggingIntervalStart;
        public sbyte m_bInterrupt;
        public int m_iInterruptPointerNo;
        public int m_iInterruptMultiple;
    }

    /// <summary>
    /// Size keeps the block at 180 bytes, the space from the trigger at 6090 to the line block at
    /// 6270.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 180)]
    public struct _LOGGINGTRIGGERDATASTRUCT_9
    {
        public sbyte m_bDeviceCondition;
        public sbyte m_bLogTrg;
        public sbyte m_bDeviceChanging;
        public sbyte m_bDeviceStepNo;
        public _STRING_64 m_DeviceName;
        public sbyte m_eDataType;
        public int m_iSize;
        public sbyte m_DeviceConditionalExpression2;
        public sbyte m_CardinalNumber;
        public _STRING_32 m_ConditionValue;
        public _STRING_64 m_PROInfo;
        public int m_IStepNumber;
        public sbyte m_ExecutionCondition;
        public sbyte m_bTriggerOperation;
    }

    /// <summary>
    /// Each of the two ints can be reached under three spellings, at offsets 0 and 4, and writing
    /// any spelling changes the other two. The block stays 8 bytes, as the gap from 6270 to 6278
    /// shows.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 8)]
    public struct _LOGGINGLINEDATASTRUCT_9
    {
        [FieldOffset(0)] public int m_iBeforeTriggerRecordLineValue;
        [FieldOffset(0)] public int IBeforeTriggerRecordLineValue;
        [FieldOffset(0)] public int iBeforeTriggerRecordLineValue;
        [FieldOffset(4)] public int m_iAfterTriggerRecordLineValue;
        [FieldOffset(4)] public int IAfterTriggerRecordLineValue;
        [FieldOffset(4)] public int iAfterTriggerRecordLineValue;
    }

    /// <summary>File comment written at the head of each CSV file.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGCSVFILECOMMENTSTRUCT_9
    {
        public fixed sbyte str[512];

        /// <summary>
        /// The struct is pinned with fixed, so Module1 gets a stable address for the 512-byte
        /// buffer during the write.
        /// </summary>
        public void SetData(string src) { fixed (_LOGGINGCSVFILECOMMENTSTRUCT_9* p = &this) { Module1.WriteString(p, src); } }

        /// <summary>
        /// Reads the same buffer back through Module1, with the same pinning.
        /// </summary>
        public string GetString() { fixed (_LOGGINGCSVFILECOMMENTSTRUCT_9* p = &this) { return Module1.ReadString(p); } }
    }

    /// <summary>
    /// Size fixes the CSV block at 1224 bytes, from 6278 to the save block at 7502. The version-13
    /// record gives it the same 1224 bytes, from 6320 to 7544.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1224)]
    public struct _LOGGINGCSVDATASTRUCT_9
    {
        public sbyte m_bDateOutput;
        public _STRING_64 m_PatternString;
        public sbyte m_bTriggerOutput;
        public _STRING_128 m_TriggerOccurrence;
        public sbyte m_bIndexOutput;
        public sbyte m_bDataCollectionIntervalOutput;
        public sbyte m_bProgramNameOutput;
        public sbyte m_bStepNoOutput;
        public sbyte m_bDeviceCommentOutput;
        public sbyte m_bLoggingSettingOutput;
        public sbyte m_eDeviceCommentDriveNo;
        public _STRING_128 m_DeviceCommentFileName;
        public int m_iDeviceCommentNumber;
        public sbyte m_bFileCommentOutput;
        public _LOGGINGCSVFILECOMMENTSTRUCT_9 m_AssignComment;
    }

    /// <summary>
    /// There is no Size attribute, so the block is the sum of its fields: 120 + 1 + 4 + 4 + 3 + 4 +
    /// 1 + 1 + 128 + 1 + 1 = 268 bytes. That matches the space from the save block at 7502 to the
    /// name at 7770.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSAVEDATASTRUCT_9
    {
        public fixed sbyte StrFileName[120];
        public sbyte FileChangeType;
        public int ILineSize;
        public int IFileSize;
        public sbyte BFileAddName;
        public sbyte BFileAddDate;
        public sbyte BFileAddTime;
        public int IFileCount;
        public sbyte FileExcessType;
        public sbyte SaveFileNameDateType;
        public fixed sbyte strSaveFileFormat[128];
        public sbyte BFolderAddDate;
        public sbyte BFolderAddTime;
    }

    /// <summary>FTP server of the forwarding settings; the mode byte is named twice by the pieces.</summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 193)]
    public struct _FTPDATA_9
    {
        [FieldOffset(0)] public _STRING_64 StrFtpServerName;
        [FieldOffset(64)] public _STRING_32 StrLoginUserName;
        [FieldOffset(96)] public _STRING_32 StrLoginPassword;
        [FieldOffset(128)] public _STRING_64 StrDirectry;
        [FieldOffset(192)] public sbyte FtpModeType;
        [FieldOffset(192)] public sbyte LbFtpPassive;
    }

    /// <summary>
    /// The block is 1 + 193 + 4 + 4 = 202 bytes. That is the gap from forwarding at 7838 to the
    /// format flag at 8040 in version 9, and from 8943 to 9145 in version 13.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGFORWARDSETTING_9
    {
        public sbyte BTransferEnable;
        public _FTPDATA_9 FtpSetting;
        public int ITimeOut;
        public int IRetryTime;
    }

    /// <summary>
    /// 128 devices of 42 bytes, type @5376, interval @5378, device index @5578,
    /// trigger @6090, line @6270, CSV @6278,
    /// save @7502, name @7770, code page @7834, forwarding @7838, format flag @8040,
    /// save-file format @8041, extended forwarding flag @8553.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8554)]
    public struct _LOGGINGSETTINGDATASTRUCT_VER9
    {
    }
}
