/*
 * Save-file-name format failure with localized text; after the base constructor has stored the
 * error code, it sets GuiIconId to 3 on the inherited _errorCode.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class SaveFileNameFormatCheckError : DataManagerError
    {
        public SaveFileNameFormatCheckError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.SaveFileNameFormatCheckErrorMessage)
        {
            this._errorCode.GuiIconId = 3;
        }
    }
}
