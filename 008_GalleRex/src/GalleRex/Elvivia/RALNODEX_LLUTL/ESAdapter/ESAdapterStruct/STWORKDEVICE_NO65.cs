/*
 * Combines one common record with ten individual records.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STWORKDEVICE_NO65
    {
        public STWORKDEVICE_COMMON cCommonData;

        public STWORKDEVICE_NO65_INDIVIDUAL[] acIndividualData;

        public STWORKDEVICE_NO65()
        {
            cCommonData = new STWORKDEVICE_COMMON();
            acIndividualData = new STWORKDEVICE_NO65_INDIVIDUAL[10];
            int num = 0;
            do
            {
                acIndividualData[num] = new STWORKDEVICE_NO65_INDIVIDUAL();
            }
            while (++num < 10);
        }
    }
}
