// Version-2 project-file record: version 1 with the code page of its text.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2
{
    /// <summary>
    /// With sequential layout and Pack = 1, the fields lie back to back in this order. Version 5
    /// repeats them at the same offsets, so a change in one layout moves the other's offsets apart.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER2
    {
        public _DEVICEDATASTRUCT_ARRAY stDeviceDataArray;
        public _LOGGINGTYPEDATASTRUCT stLoggingTypeData;
        public _LOGGINGINTERVALDATASTRUCT stLoggingIntervalData;
        public fixed int iDeviceDataIndexArray[128];
        public _LOGGINGTRIGGERDATASTRUCT stLoggingTriggerData;
        public _LOGGINGLINEDATASTRUCT stLoggingLineData;
        public _LOGGINGCSVDATASTRUCT stLoggingCsvData;
        public _LOGGINGSAVEDATASTRUCT stLoggingSaveData;
        public _STRING_32 szLoggingName;
        public int iCodePage;
        /// <summary>
        /// This is the last byte of the record. In version 5 the byte at this offset is
        /// BLoggingForwardSetting, which tells whether the forwarding block after it is written.
        /// </summary>
        public byte ucUseFlag;
    }
}
