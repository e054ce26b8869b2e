/*
 * Reports a duplicate setting name; the base receives a null title, and _errorTitle is filled only
 * after the base constructor has finished.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class SettingNameDuplicateCheckError : DataManagerError
    {
        public SettingNameDuplicateCheckError(AppErrorCode _errorCode, SettingType settingType)
            : base(_errorCode, null)
        {
            _errorTitle = Properties.Resources.SettingNameDuplicateCheckErrorLoggingMessage;
        }
    }
}
