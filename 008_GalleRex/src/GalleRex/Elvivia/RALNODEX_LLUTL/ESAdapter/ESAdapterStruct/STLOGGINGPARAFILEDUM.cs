/*
 * Pairs a file name, preset to 261 NUL characters, with a byte array that starts as null and a
 * size that starts at 0.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STLOGGINGPARAFILEDUM
    {
        public unsafe string strFileName;

        public byte[] lpbFileData;

        public int lFileDataSize;

        public unsafe STLOGGINGPARAFILEDUM()
        {
            strFileName = new string('\0', 261);
            lpbFileData = null;
            lFileDataSize = 0;
        }
    }
}
