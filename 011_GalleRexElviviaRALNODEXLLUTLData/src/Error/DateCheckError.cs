/*
 * Raises a date check failure; the title is localized text read when the error is built, following
 * the current UI culture.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class DateCheckError : DataManagerError
    {
        public DateCheckError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.DateCheckErrorMessage)
        {
        }
    }
}
