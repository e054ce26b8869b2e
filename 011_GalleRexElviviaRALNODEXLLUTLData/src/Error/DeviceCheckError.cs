/*
 * Device data check failure with either the default device-data-set text or caller-supplied text;
 * both constructors set GuiIconId to 3.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class DeviceCheckError : DataManagerError
    {
        public DeviceCheckError(AppErrorCode _errorCode)
            : base(_errorCode, Properties.Resources.DeviceDataSetCheckErrorMessage)
        {
            // Here _errorCode names the constructor parameter rather than the inherited member,
            // because the parameter shadows it.
            _errorCode.GuiIconId = 3;
        }
        public DeviceCheckError(AppErrorCode _errorCode, string  errorMessage)
            : base(_errorCode, errorMessage)
        {
            _errorCode.GuiIconId = 3;
        }
    }
}
