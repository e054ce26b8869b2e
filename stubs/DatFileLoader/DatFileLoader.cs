// Stand-in for the message data file loader: the message data files and their format are not available,
// so no message is found for any code and callers take their own fallback text.
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DatFileLoader
{
    public class DatFileLoader
    {
        public unsafe int GetESAdapterMessage(uint dwMsgID, char** lpszMsg)
        {
            return FindMessage(lpszMsg);
        }

        public unsafe int GetDNaviMessage(uint dwMsgID, char** lpszMsg)
        {
            return FindMessage(lpszMsg);
        }

        public unsafe int GetDNaviExMessage(uint dwMsgID, char** lpszMsg)
        {
            return FindMessage(lpszMsg);
        }

        private unsafe int FindMessage(char** lpszMsg)
        {
            if (lpszMsg != null)
            {
                *lpszMsg = null;
            }
            return 0;
        }
    }
}
