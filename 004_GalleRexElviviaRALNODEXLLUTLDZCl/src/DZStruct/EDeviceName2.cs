/*
 * Mutable class holding one device name as code, number and modifier parts; the constructor zeroes
 * every field.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class EDeviceName2
    {
        public byte cDevCode;
        public byte cExtCode;
        public UInt32 wDevNo;
        public UInt32 wExtNo;
        public UInt16 wDevMod;
        public UInt16 wDevModInfo;
        /// <summary>
        /// wExtMod and wExtModInfo are single bytes, unlike the 16-bit wDevMod pair.
        /// </summary>
        public byte wExtMod;
        public byte wExtModInfo;

        public EDeviceName2()
        {
            this.cDevCode = 0;
            this.cExtCode = 0;
            this.wDevNo = 0;
            this.wExtNo = 0;
            this.wDevMod = 0;
            this.wDevModInfo = 0;
            this.wExtMod = 0;
            this.wExtModInfo = 0;
        }
    }
}
