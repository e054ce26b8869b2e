/*
 * Holds a collection's end status and start/stop state as 16-bit values, both zeroed on
 * construction.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STWORKDEVICE_NO90
    {
        public UInt16 wEndStatus;			//項目3：収集終了の現在状態
        public UInt16 wState;				//項目5：収集状態（スタート/ストップ）

        public STWORKDEVICE_NO90()
        {
            this.wEndStatus = 0;
            this.wState = 0;
        }
    };
}
