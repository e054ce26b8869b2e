/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STCNCTDATA
    {
        public STCNCTDATA()
        {
        }
    }
}
