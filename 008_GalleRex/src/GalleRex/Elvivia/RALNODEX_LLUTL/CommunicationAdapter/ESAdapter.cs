/*
 * Holds the connection settings and native buffers for a communication adapter and exposes them
 * through pointer-based getters and setters. Failures are reported by returning 0 and storing a
 * code in m_dwLastError, which GetLastError returns. Strings passed in are copied into buffers the
 * adapter owns, and each replacement first releases the previous buffer. Message text is looked up
 * through a new DatFileLoader for each request. Both Dispose and the finalizer end in Terminate,
 * and GC.KeepAlive calls keep the object alive while its native pointers are in use.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.DatFileLoader;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.CommunicationAdapter
{
    public partial class ESAdapter : IDisposable
    {
        private int m_lDriveName;

        /// <summary>
        /// Holds the connection settings read by GetCnctInfo and the timeout accessors; GetCnctInfo
        /// reports failure while it is null.
        /// </summary>
        private unsafe _STWECMOPEN* m_lpstEcmOpen;

        private unsafe char* m_lpszPath;

        private unsafe char* m_lpszRemotePassword;

        private unsafe char* m_lpszCnctString;

        private int m_lMultiSetting;

        private ushort m_wLanguageID;

        private ushort m_wRetryCnt;

        private bool m_bOpenFlg;

        /// <summary>
        /// GetCnctInfo sets this on failure and GetLastError reads it back; a successful call does
        /// not clear it.
        /// </summary>
        private uint m_dwLastError;

        /// <summary>
        /// Becomes true when SetRemotePassword stores a password.
        /// </summary>
        private bool m_bRmtFlag;

        private CultureInfo m_cultureInfo;

        private ResourceManager m_resourceManager;

        private unsafe ESCommunicationW* m_pOnlineCommunicationDataLogging;

        private unsafe ESDataLoggingW* m_pOnlineDataLogging;

        private unsafe ESFileW* m_pOnlineFile;

        private unsafe ESDeviceBlockW* m_pOnlineDeviceBlock;

        private unsafe ESMemoryW* m_pOnlineMemory;

        private unsafe ESCpuSystemW* m_pOnlineCpuSystem;

        private unsafe ESSystemW* m_pOnlineSystem;

        private unsafe ESDeviceCodeW* m_pESDeviceCodeW;

        private unsafe ESProgramW* m_pESProgramW;

        private unsafe ESDeviceRandomW* m_pM2GDeviceRandomW;

        private unsafe ESDeviceBlockW* m_pM2GDeviceBlockW;

        private unsafe ESFileW* m_pM2GOnlineFile;

        private unsafe ESOperationW* m_pESOperationW;

        private unsafe _ST_RM2M_SESSION_INFO* m_lpstRM2MSessionInfo;

        private unsafe void ReleaseManagedResources()
        {
        }

        private void ReleaseNativeResources()
        {
            Terminate();
        }

        public unsafe ESAdapter()
        {
            m_lpstEcmOpen = null;
            m_lpszPath = null;
            m_lpszCnctString = null;
            m_pOnlineCommunicationDataLogging = null;
            m_pOnlineDataLogging = null;
            m_pESDeviceCodeW = null;
        }

        ~ESAdapter()
        {
            Dispose(false);
        }

        public unsafe int GetCnctInfo(int* lplUnitType, int* lplProtocolType, char** lpszHostAddress, int* lIONumber, int* lplTimeOut, ushort* lpwRetryCnt, int* lplMultiSetting, int* lpPortNumber, int* lpBaudRate, int* lpDestinationPortNumber, int* lSourceNetworkNumber, int* lSourceStationNumber, int* lNetworkNumber, int* lStationNumber)
        {
            // Only these four outputs are checked; if one is null, the call returns 0 before
            // writing any output.
            if (lplUnitType == null || lplProtocolType == null || lplTimeOut == null || lpwRetryCnt == null)
            {
                m_dwLastError = 268435457u;
                return 0;
            }
            if (m_lpstEcmOpen == null)
            {
                m_dwLastError = 268435459u;
                return 0;
            }
            *lplUnitType = m_lpstEcmOpen->wUnitType;
            *lplProtocolType = m_lpstEcmOpen->wProtocolType;
            // The host address is copied into a new buffer handed to the caller through
            // lpszHostAddress. If the address is null, that output is left unchanged.
            char* num = m_lpstEcmOpen->lpszHostAddress;
            if (num != null)
            {
                uint v = (uint)(Module1.lstrlenW(num) + 1);
                // The byte size is (length + 1) characters times 2: for "abc", v is 4 and the size
                // is 8. Counts above 2147483647 saturate to uint.MaxValue so the shift cannot
                // wrap.
                uint num2 = ((v <= 2147483647u) ? (v << 1) : uint.MaxValue);
                *lpszHostAddress = (char*)Module1.gt(num2);
                num = m_lpstEcmOpen->lpszHostAddress;
                Module1.wcscpy_s(*lpszHostAddress, (uint)(Module1.lstrlenW(num) + 1), num);
            }
            *lplTimeOut = m_lpstEcmOpen->dwTimeOut;
            *lpwRetryCnt = m_wRetryCnt;
            *lIONumber = m_lpstEcmOpen->wIONumber;
            *lplMultiSetting = m_lMultiSetting;
            *lpPortNumber = m_lpstEcmOpen->wInternetPortNumber;
            *lpBaudRate = m_lpstEcmOpen->wBaudRate;
            *lpDestinationPortNumber = m_lpstEcmOpen->lDestinationPortNumber;
            *lSourceNetworkNumber = m_lpstEcmOpen->lSourceNetworkNumber;
            *lSourceStationNumber = m_lpstEcmOpen->lSourceStationNumber;
            *lNetworkNumber = m_lpstEcmOpen->lNetworkNumber;
            *lStationNumber = m_lpstEcmOpen->lStationNumber;
            // Keeps the adapter reachable until this point, so the finalizer, which runs
            // Terminate, cannot fire while m_lpstEcmOpen is still being read.
            GC.KeepAlive(this);
            return 1;
        }

        public void SetDrive(int lDriveName)
        {
            m_lDriveName = lDriveName;
        }

        public uint GetLastError()
        {
            return m_dwLastError;
        }

        public unsafe void SetRegistryPathInformation(char* lpszPath)
        {
            // The earlier path buffer is passed to Module1.delete before the new copy replaces it.
            if (m_lpszPath != null)
            {
                Module1.delete(m_lpszPath, 2);
            }
            uint v = (uint)(Module1.lstrlenW(lpszPath) + 1);
            // Uses the same saturating byte-size rule as GetCnctInfo.
            uint num = ((v <= 2147483647u) ? (v << 1) : uint.MaxValue);
            m_lpszPath = (char*)(void*)Module1.gt(num);
            Module1.wcscpy_s(m_lpszPath, (uint)(Module1.lstrlenW(lpszPath) + 1), lpszPath);
            GC.KeepAlive(this);
        }

        public unsafe void SetRemotePassword(string strRmtPass)
        {
            if (m_lpszRemotePassword != null)
            {
                // Zeroes the old password's memory before freeing it, then clears the pointer.
                Marshal.ZeroFreeGlobalAllocUnicode(new IntPtr(m_lpszRemotePassword));
                m_lpszRemotePassword = null;
            }
            // The new copy lives in unmanaged global memory until a later call replaces it through
            // the same path.
            IntPtr intPtr = Marshal.StringToHGlobalUni(strRmtPass);
            m_lpszRemotePassword = (char*)intPtr.ToPointer();
            m_bRmtFlag = true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRetryErrorCode(int lErrorCode)
        {
            bool result = false;
            // Zero never counts as a retry error; only the three listed codes return true.
            if (0 == lErrorCode)
            {
                return false;
            }
            if (25199627 == lErrorCode || 25174023 == lErrorCode || 25199877 == lErrorCode)
            {
                result = true;
            }
            return result;
        }

        public unsafe void SetTimeOut(int lTimeOut)
        {
            // Writes into m_lpstEcmOpen directly, so these timeout accessors require it to be set
            // first.
            m_lpstEcmOpen->dwTimeOut = lTimeOut;
        }

        public unsafe void GetTimeOut(int* lplTimeOut)
        {
            *lplTimeOut = m_lpstEcmOpen->dwTimeOut;
        }

        private int IsESError(uint dwErrorCode)
        {
            int result;
            // Only the high byte is compared. A code whose top byte matches that of 352321536
            // yields 0, and any other code yields 1.
            if ((dwErrorCode & 0xFF000000u) == 352321536)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        private unsafe int GetESAdapterMessage(uint dwMsgID, char** lpszMsg)
        {
            // A new loader is created on every call, and both the result and the message buffer
            // come from its GetESAdapterMessage.
            DatFileLoader.DatFileLoader datFileLoader = new DatFileLoader.DatFileLoader();
            return datFileLoader.GetESAdapterMessage(dwMsgID, lpszMsg);
        }

        private unsafe int GetDNaviMessage(uint dwMsgID, char** lpszMsg)
        {
            DatFileLoader.DatFileLoader datFileLoader = new DatFileLoader.DatFileLoader();
            return datFileLoader.GetDNaviMessage(dwMsgID, lpszMsg);
        }

        private unsafe int GetDNaviExMessage(uint dwMsgID, char** lpszMsg)
        {
            DatFileLoader.DatFileLoader datFileLoader = new DatFileLoader.DatFileLoader();
            return datFileLoader.GetDNaviExMessage(dwMsgID, lpszMsg);
        }

        private int IsRemotePasswordErrorCode(int errorCode)
        {
            // Only the low 16 bits are compared, so 16752 and 16752 + 65536 both return 1.
            switch (errorCode & 0xFFFF)
            {
                default:
                    return 0;
                case 16752:
                case 16753:
                case 33809:
                case 49664:
                case 49665:
                case 51216:
                case 51217:
                case 51218:
                case 51219:
                case 51220:
                case 51221:
                case 51222:
                case 57856:
                case 57857:
                    return 1;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Terminate runs whether disposing is true or false, so the finalizer path and the
            // explicit path do the same cleanup.
            Terminate();
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from calling Terminate a second time after explicit disposal.
            GC.SuppressFinalize(this);
        }
    }
}
