// Version-6 project-file records: 32-character device names and the forwarding settings.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6
{
    /// <summary>
    /// The field order matches the version-9 device, but it uses the version-1 output type and an
    /// _AB_DEVICE_6 name. The array below reserves 128 * 42 bytes, which holds 128 slots only if
    /// this struct is 42 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DEVICEDATASTRUCT_6
    {
        public _OUTPUTTYPEDATASTRUCT OutputTypeData;
        public _AB_DEVICE_6 stStrDeviceStart;
        public sbyte DataType;
        public short ISize;
        public sbyte BDevice;
    }

    /// <summary>The 128 device slots of a setting; the indexer gives the address of one slot.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128 * 42)]
    public unsafe struct _DEVICEDATASTRUCT_6_ARRAY
    {
        /// <summary>
        /// Slot i lies i * sizeof(_DEVICEDATASTRUCT_6) bytes from the start of the array. The index
        /// i must stay in 0..127.
        /// </summary>
        public _DEVICEDATASTRUCT_6* this[int i] { get { fixed (_DEVICEDATASTRUCT_6_ARRAY* p = &this) { return (_DEVICEDATASTRUCT_6*)p + i; } } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER6
    {
        public _DEVICEDATASTRUCT_6_ARRAY stDeviceDateTriggerArray;
        public _LOGGINGTYPEDATASTRUCT stLogSetting;
        public _LOGGINGINTERVALDATASTRUCT stLoggingIntervalData;
        public fixed int iDeviceDateTriggerIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT stLoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT stLoggingLineData;
        public _LOGGINGCSVDATASTRUCT stLoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT stLoggingSaveData;
        public _AB_DEVICE_6 stStrLoggingName;
        public int ICodePage;
        /// <summary>
        /// The forwarding block follows the code page directly, without the forwarding flag byte
        /// that version 5 places before it.
        /// </summary>
        public _LOGGINGFORWARDSETTING stLoggingForwardSetting;
    }
}
