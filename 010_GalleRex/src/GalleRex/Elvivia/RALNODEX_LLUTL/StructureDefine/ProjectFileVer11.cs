// Version-11 project-file records: FTP server by address or name with a port, and the memory type
// of the logging type. The converters reach these records by byte offset.
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11
{
    /// <summary>Port @0, server type @4, server name (512) @5, user (64) @517, password (64) @581, directory (128) @645, mode @773.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 774)]
    public struct _FTPDATA_11
    {
    }

    /// <summary>Enable @0, FTP server @1, time-out @775, retry time @779, directory match @783, file delete @784.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 785)]
    public struct _LOGGINGFORWARDSETTING_11
    {
    }

    /// <summary>Logging type, file type and memory type.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 3)]
    public struct _LOGGINGTYPEDATASTRUCT_11
    {
    }

    /// <summary>
    /// 128 devices of 42 bytes, type @5376, interval @5379, device index @5590, trigger @6102,
    /// line @6293, CSV @6301, save @7525, name @7793, code page @7857, forwarding @7861,
    /// format flag @8646, save-file format @8647, extended forwarding flag @9159.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 9160)]
    public struct _LOGGINGSETTINGDATASTRUCT_VER11
    {
    }
}
