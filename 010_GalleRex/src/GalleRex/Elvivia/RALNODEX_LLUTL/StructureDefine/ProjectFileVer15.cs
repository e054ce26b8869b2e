// Version-15 and 16 project-file records: label names of up to 512 bytes beside the devices, and
// forwarding settings with the directory match and file delete options. The setting converters
// reach the top-level records by byte offset.
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 966)]
    public struct _FTPDATA_15
    {
        public byte Type;
        public int Port;
        public o Server;
        public p User;
        public p Pass;
        public m Dir;
        public byte ModeType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _LOGGINGFORWARDSETTING_15
    {
        public byte BTransferEnable;
        public _FTPDATA_15 FtpSetting;
        public int ITimeOut;
        public int IRetryTime;
        public byte BMatchDirectoryConfigurationEnable;
        public byte BDeleteFileEnable;
    }

    /// <summary>
    /// 128 devices of 710 bytes, type @90880, interval @91004, device index @91883, trigger @92395,
    /// line @93254, CSV @93262, save (version 13) @94488, name @95819, code page @95883,
    /// forwarding @95887, format flag @96864, save-file format @96865, extended forwarding flag
    /// @97377, CRC flags @97378 and @97379, CRCs @97380 and @97388.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 97396)]
    public struct _LOGGINGSETTINGDATASTRUCT_VER15
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer16
{
    /// <summary>As version 15 with the version-9 save block: name @94756, code page @94820, forwarding @94824, CRCs @96317 and @96325.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 96333)]
    public struct _LOGGINGSETTINGDATASTRUCT_VER16
    {
    }
}
