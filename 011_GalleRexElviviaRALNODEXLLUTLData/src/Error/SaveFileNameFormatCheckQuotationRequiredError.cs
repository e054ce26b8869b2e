/*
 * Save-file-name check failure for the quotation-required case; it uses the same GuiIconId of 3 as
 * the other save-file-name errors.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class SaveFileNameFormatCheckQuotationRequiredError : DataManagerError
    {
        public SaveFileNameFormatCheckQuotationRequiredError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.SaveFileNameFormatCheckQuotationRequiredErrorMessage)
        {
            this._errorCode.GuiIconId = 3;
        }
    }
}
