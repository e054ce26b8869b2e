/*
 * Holds a log's state: log, IP address and host names, completed, error and retry counts, a state
 * value and an error code. The names start NUL-filled at 261, 65 and 65 characters, and the
 * counters start at zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STFORDSTATE_LLUTIL
    {
        public unsafe string strLogName;

        public unsafe string strIPAdressName;

        public unsafe string strHostName;

        public uint dwCompNum;

        public uint dwErrNum;

        public uint dwRetryNum;

        public ushort wState;

        public ushort wErrCode;

        public unsafe STFORDSTATE_LLUTIL()
        {
            strLogName = new string('\0', 261);
            strIPAdressName = new string('\0', 65);
            strHostName = new string('\0', 65);
            dwCompNum = 0u;
            dwErrNum = 0u;
            dwRetryNum = 0u;
            wState = 0;
            wErrCode = 0;
        }
    }
}
