/*
 * Holds a file path and title plus a logging type, status and progress. Unlike the other holders,
 * its strings start as string.Empty rather than as NUL-filled buffers.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STWORKDEVICE_NO65_INDIVIDUAL
    {
        public string strFilePath;

        public string strFileTitle;

        public ushort wLoggingType;

        public ushort wLoggingStatus;

        public ushort wProgres;

        public STWORKDEVICE_NO65_INDIVIDUAL()
        {
            wLoggingType = 0;
            wLoggingStatus = 0;
            strFilePath = string.Empty;
            strFileTitle = string.Empty;
            wProgres = 0;
        }
    }
}
