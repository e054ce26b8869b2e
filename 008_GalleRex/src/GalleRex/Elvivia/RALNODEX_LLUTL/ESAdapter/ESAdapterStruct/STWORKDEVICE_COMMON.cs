/*
 * Holds a drive number and an individual-data size, both starting at zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STWORKDEVICE_COMMON
    {
        public ushort wDriveNo;

        public ushort wIndiviDataSize;

        public STWORKDEVICE_COMMON()
        {
            wDriveNo = 0;
            wIndiviDataSize = 0;
        }
    }
}
