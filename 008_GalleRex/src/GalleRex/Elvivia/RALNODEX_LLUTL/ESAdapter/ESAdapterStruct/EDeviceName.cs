/*
 * Mutable holder for a device name made of code, number and modifier fields, each paired with an
 * extension counterpart. The constructor sets all six to zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class EDeviceName
    {
        public byte cDevCode;

        public byte cExtCode;

        public ushort wDevNo;

        public ushort wExtNo;

        public ushort wDevMod;

        public ushort wExtMod;

        public EDeviceName()
        {
            cDevCode = 0;
            cExtCode = 0;
            wDevNo = 0;
            wExtNo = 0;
            wDevMod = 0;
            wExtMod = 0;
        }
    }
}
