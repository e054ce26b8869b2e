/*
 * Save-file-name check failure for the quotation case, titled from its own localized resource,
 * with GuiIconId set to 3 after the base constructor stores the code.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class SaveFileNameFormatCheckQuotationError : DataManagerError
    {
        public SaveFileNameFormatCheckQuotationError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.SaveFileNameFormatCheckQuotationErrorMessage)
        {
            this._errorCode.GuiIconId = 3;
        }
    }
}
