/*
 * Reports a date/time format check failure with the localized format message and, unlike the
 * save-file-name errors, leaves the icon unchanged.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class DateTimeFormatCheckError : DataManagerError
    {
        public DateTimeFormatCheckError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.DateTimeFormatCheckErrorMessage)
        {
        }
    }
}
