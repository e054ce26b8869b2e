/*
 * A CommunicationError titled with the unsupported-controller-type text; it chains to the
 * three-argument constructor, so the raw code still lands in m_uiErrorCode.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class PLCTypeError : CommunicationError
    {
        public PLCTypeError(AppErrorCode _errorCode, uint uiErrorCode)
            : base(_errorCode, Properties.Resources.OnlinePLCTypeNoSupport, uiErrorCode)
        {
        }
    }
}
