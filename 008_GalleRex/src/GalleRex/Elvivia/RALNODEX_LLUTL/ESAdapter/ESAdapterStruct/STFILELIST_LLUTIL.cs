/*
 * Describes one file entry: type, short and long names, attribute, last time and day, size and
 * title. The names start as 261 NUL characters, the title as 257, and the numeric fields at zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STFILELIST_LLUTIL
    {
        public ushort wFileType;

        public unsafe string szFileName;

        public unsafe string szLongFileName;

        public byte cAttribute;

        public ushort wLastTime;

        public ushort wLastDay;

        public int lFileSize;

        public unsafe string szTitleData;

        public unsafe STFILELIST_LLUTIL()
        {
            wFileType = 0;
            szFileName = new string('\0', 261);
            szLongFileName = new string('\0', 261);
            cAttribute = 0;
            wLastTime = 0;
            wLastDay = 0;
            lFileSize = 0;
            szTitleData = new string('\0', 257);
        }
    }
}
