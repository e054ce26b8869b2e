/*
 * Records one history entry: an error type and code, a date and time in separate fields, a log
 * number, and file and server names. The names start as NUL-filled strings of 261 and 65
 * characters, and every number starts at zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STFORDHISTORY_LLUTIL
    {
        public ushort wErrType;

        public ushort wYear;

        public byte bvteMonth;

        public byte bvteDay;

        public byte bvteHour;

        public byte bvteMinu;

        public byte bvteSec;

        public ushort wLogNo;

        public unsafe string strFileName;

        public unsafe string strSrvName;

        public ushort wErrCode;

        public unsafe STFORDHISTORY_LLUTIL()
        {
            wErrType = 0;
            wYear = 0;
            bvteMonth = 0;
            bvteDay = 0;
            bvteHour = 0;
            bvteMinu = 0;
            bvteSec = 0;
            wLogNo = 0;
            strFileName = new string('\0', 261);
            strSrvName = new string('\0', 65);
            wErrCode = 0;
        }
    }
}
