// Version-5 project-file record: version 2 followed by the file-forwarding (FTP) settings.
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5
{
    public enum _FTPMODE_TYPE : sbyte
    {
        FTPMODE_PORT = 0,
        FTPMODE_PASSIVE = 1,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _FTPDATA
    {
        public _STRING_64 szServerName;
        public _STRING_32 szUserName;
        public _STRING_32 szPassword;
        public _STRING_64 szDir;
        public _FTPMODE_TYPE enType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGFORWARDSETTING
    {
        public byte ucTransferEnable;
        public _FTPDATA stFtpData;
        public int iTimeOut;
        public int iRetryTime;
    }

    /// <summary>
    /// The version-2 fields at the same offsets; the last of them, the use flag, tells whether the
    /// forwarding block that follows is written.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _LOGGINGSETTINGDATASTRUCT_VER5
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
        public byte BLoggingForwardSetting;
        public _LOGGINGFORWARDSETTING stLoggingForwardSetting;
    }
}
