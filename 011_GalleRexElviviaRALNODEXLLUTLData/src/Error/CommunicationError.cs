/*
 * Wraps a failed controller exchange as a DataManagerError, keeping the raw numeric result from
 * the exchange beside the application error code.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error
{
    public class CommunicationError : DataManagerError
    {
        public uint m_uiErrorCode;
        public CommunicationError(AppErrorCode _errorCode, string errorTitle, uint uiErroCode)
            : base(_errorCode, errorTitle)
        {
            m_uiErrorCode = uiErroCode;
        }

        /// <summary>
        /// Same as the three-argument form, but the title is the stock communication-failure text
        /// instead of one from the caller.
        /// </summary>
        public CommunicationError(AppErrorCode _errorCode, uint uiErroCode)
            : base(_errorCode, Properties.Resources.OnlinePLCCommunicationErr)
        {
            m_uiErrorCode = uiErroCode;
        }
    }
}
