/*
 * Subclass that adds nothing to CDZClientlibErr; CDZClientlib2 keeps one as its error holder.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
	public class CDZClientlibErr2 : CDZClientlibErr
	{
		public CDZClientlibErr2()
		{
		}
	}
}
