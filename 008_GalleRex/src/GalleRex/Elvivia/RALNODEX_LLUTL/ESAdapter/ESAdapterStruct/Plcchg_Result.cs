/*
 * Pairs a change type with a message buffer that starts as 1025 NUL characters, not as an empty
 * string.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class Plcchg_Result
    {
        public int lChangeType;

        public unsafe string szMsg;

        public unsafe Plcchg_Result()
        {
            lChangeType = 0;
            szMsg = new string('\0', 1025);
        }
    }
}
