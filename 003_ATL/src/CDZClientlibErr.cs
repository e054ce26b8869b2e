/*
 * Holds this library's status codes and the last error code for its owning client, and maps
 * platform error codes to library codes. Zero stays success, the cancel code passes through
 * unchanged, three codes mean file not found, one code range means a communication failure, and
 * everything else is internal. Dispose resets the stored code to success.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
    /// <summary>
    /// DZClientlibのエラーコードと最終エラーの保持
    /// </summary>
    public class CDZClientlibErr : IDisposable
    {
        public const uint DZCLILIB_SUCCESS = 0u;
        public const uint DZCLILIB_ERR = 0x00000001u;
        public const uint DZCLILIB_UNINITIALIZE = 0x00000002u;
        public const uint DNaviZERO_INTERNALERR = 0x02000001u;
        public const uint DNaviZERO_FILENOTFOUNDERR = 0x02000002u;
        public const uint DNaviZERO_COMMUNICATIONERROR = 0x02000003u;
        public const uint DNaviZERO_NO_SUPPORT_CPU = 0x02000004u;
        // キャンセルはプラットフォームのキャンセルコードのまま返される（呼出し側はGetNaviErrorCodeの値と比較する）
        public const uint DNaviZERO_USERCANCEL = 0x15061101u;

        /// <summary>
        /// Holds whatever was last passed to SetLastErrorCode: either a raw platform code or a
        /// library code such as DNaviZERO_NO_SUPPORT_CPU.
        /// </summary>
        private uint m_dwLastErrorCode;

        public CDZClientlibErr()
        {
            m_dwLastErrorCode = DZCLILIB_SUCCESS;
        }

        public uint GetLastErrorCode()
        {
            return m_dwLastErrorCode;
        }

        public void SetLastErrorCode(uint dwErrorCode)
        {
            m_dwLastErrorCode = dwErrorCode;
        }

        // プラットフォームのエラーコードをDNaviZEROのエラーコードに変換する
        public uint ChgErrCode(uint dwPlatformErrorCode)
        {
            if (dwPlatformErrorCode == 0)
            {
                return DZCLILIB_SUCCESS;
            }
            if (dwPlatformErrorCode == DNaviZERO_USERCANCEL)
            {
                return DNaviZERO_USERCANCEL;
            }
            // These three platform codes are treated as file not found.
            if (dwPlatformErrorCode == 0x010A41C5u || dwPlatformErrorCode == 0x010A4123u || dwPlatformErrorCode == 0x010A4022u)
            {
                return DNaviZERO_FILENOTFOUNDERR;
            }
            // Codes whose upper 16 bits equal 0x0180, such as 0x01801234, become communication
            // errors. Any other non-zero code falls through to DNaviZERO_INTERNALERR.
            if ((dwPlatformErrorCode & 0xFFFF0000u) == 0x01800000u)
            {
                return DNaviZERO_COMMUNICATIONERROR;
            }
            return DNaviZERO_INTERNALERR;
        }

        public void Dispose()
        {
            m_dwLastErrorCode = DZCLILIB_SUCCESS;
        }
    }
}
