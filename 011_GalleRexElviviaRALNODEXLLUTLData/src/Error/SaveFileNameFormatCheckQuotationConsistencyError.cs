/*
 * Save-file-name check failure for the quotation-consistency case; like the sibling save-file-name
 * errors, it sets GuiIconId to 3 on the inherited _errorCode once the base constructor has run.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class SaveFileNameFormatCheckQuotationConsistencyError : DataManagerError
    {
        public SaveFileNameFormatCheckQuotationConsistencyError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.SaveFileNameFormatCheckQuotationConsistencyErrorMessage)
        {
            this._errorCode.GuiIconId = 3;
        }
    }
}
