/*
 * Raises the FebCheck validation failure; callers supply only the error code, and the title always
 * comes from its localized resource.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class FebCheckError : DataManagerError
    {
        public FebCheckError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.FebCheckErrorMessage)
        {
        }
    }
}
