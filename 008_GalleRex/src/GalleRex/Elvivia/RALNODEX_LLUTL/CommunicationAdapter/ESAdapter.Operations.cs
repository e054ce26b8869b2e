/*
 * Wraps a set of native ES objects behind int-returning methods. Initialize allocates an unmanaged
 * connection-settings block and one ESCommunicationW, then creates every other ES object with that
 * communication object as parent, so they all share one connection. Most operations follow the
 * same path: Connect opens the link only when it is not already up, the ES call runs only if that
 * succeeded, and Done turns the result into 1 or 0 while storing any failure in m_dwLastError.
 * Settings reach the block through SetCnctInfo, directly or from the registry or a byte blob, and
 * every SetCnctInfo drops the link so the next call reconnects with them. Terminate frees
 * everything, and Initialize must run again before any other call can succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using Microsoft.Win32;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.CommunicationAdapter
{
    public partial class ESAdapter
    {
        /// <summary>
        /// Holds the key passed to the most recent Initialize call.
        /// </summary>
        private string m_strStartupKey;

        // 成功は1、失敗は0を返し、エラーコードを保持する
        private int Done(uint dwErrorCode)
        {
            // Zero is success. A failure overwrites m_dwLastError, but a success leaves the
            // previous error in place, so m_dwLastError always holds the latest failure rather
            // than the latest result.
            if (dwErrorCode != 0)
            {
                m_dwLastError = dwErrorCode;
                return 0;
            }
            return 1;
        }

        // 接続してからESの関数を呼び出す
        private int Call(Func<uint> function)
        {
            // When Connect fails, function is never invoked and the connect error is what Done
            // records. The lambdas passed in read the adapter fields at call time, not when the
            // lambda was created.
            uint err = Connect();
            if (err == 0)
            {
                err = function();
            }
            return Done(err);
        }

        /// <summary>
        /// Returns the error code when Initialize has not run or Terminate has cleared the
        /// communication object. It returns 0 without reconnecting while bConnected is set.
        /// Otherwise it connects with the settings currently in m_lpstEcmOpen.
        /// </summary>
        private unsafe uint Connect()
        {
            if (m_pOnlineCommunicationDataLogging == null)
            {
                return 268435459u;
            }
            if (m_pOnlineCommunicationDataLogging->bConnected != 0)
            {
                return 0;
            }
            return ESCommunicationW.Connect(m_pOnlineCommunicationDataLogging, m_lpstEcmOpen);
        }

        // ES初期化：接続先キーの起動情報を読み込み、ESオブジェクトを生成する
        public unsafe int Initialize(string lpszKey)
        {
            // Calling Terminate first means a second Initialize releases the earlier objects and
            // host string before replacing the pointers.
            Terminate();
            m_strStartupKey = lpszKey;
            // Zeroing the new block leaves the host pointer null and every setting 0 until
            // SetCnctInfo or the registry load fills it in.
            m_lpstEcmOpen = (_STWECMOPEN*)Module1.gt((uint)sizeof(_STWECMOPEN));
            *m_lpstEcmOpen = default(_STWECMOPEN);
            // The communication object has no parent, and each object created after it takes it as
            // parent. Terminate therefore releases it last.
            m_pOnlineCommunicationDataLogging = ESObject.Create<ESCommunicationW>(null);
            ESCommunicationW* comm = m_pOnlineCommunicationDataLogging;
            m_pOnlineDataLogging = ESObject.Create<ESDataLoggingW>(comm);
            m_pOnlineFile = ESObject.Create<ESFileW>(comm);
            m_pOnlineDeviceBlock = ESObject.Create<ESDeviceBlockW>(comm);
            m_pOnlineMemory = ESObject.Create<ESMemoryW>(comm);
            m_pOnlineCpuSystem = ESObject.Create<ESCpuSystemW>(comm);
            m_pOnlineSystem = ESObject.Create<ESSystemW>(comm);
            m_pESDeviceCodeW = ESObject.Create<ESDeviceCodeW>(comm);
            m_pESProgramW = ESObject.Create<ESProgramW>(comm);
            m_pM2GDeviceRandomW = ESObject.Create<ESDeviceRandomW>(comm);
            m_pM2GDeviceBlockW = ESObject.Create<ESDeviceBlockW>(comm);
            m_pM2GOnlineFile = ESObject.Create<ESFileW>(comm);
            m_pESOperationW = ESObject.Create<ESOperationW>(comm);
            // The session record is independent of the connection. Clearing bLoggedIn makes
            // GetRM2MPasswordDaysLeft return -1 until a login succeeds.
            m_lpstRM2MSessionInfo = ESObject.Create<_ST_RM2M_SESSION_INFO>(null);
            m_lpstRM2MSessionInfo->bLoggedIn = 0;
            // With no saved key the method returns 1 and the zeroed settings. With a key, the
            // result of the registry load decides the return value.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GetRegistryKeyName(lpszKey)))
            {
                if (key != null)
                {
                    return LoadRegistryStartupData(lpszKey);
                }
            }
            return 1;
        }

        public unsafe void Terminate()
        {
            // The read buffers of both file objects are freed before the objects themselves are
            // released.
            if (m_pOnlineFile != null)
            {
                ESFileW.FreeBuffer(m_pOnlineFile);
                ESFileW.FreeBuffer(m_pM2GOnlineFile);
            }
            // The child objects go first and the shared communication object goes last, the
            // reverse of creation order.
            ESObject.Release(m_pOnlineDataLogging);
            ESObject.Release(m_pOnlineFile);
            ESObject.Release(m_pOnlineDeviceBlock);
            ESObject.Release(m_pOnlineMemory);
            ESObject.Release(m_pOnlineCpuSystem);
            ESObject.Release(m_pOnlineSystem);
            ESObject.Release(m_pESDeviceCodeW);
            ESObject.Release(m_pESProgramW);
            ESObject.Release(m_pM2GDeviceRandomW);
            ESObject.Release(m_pM2GDeviceBlockW);
            ESObject.Release(m_pM2GOnlineFile);
            ESObject.Release(m_pESOperationW);
            ESObject.Release(m_lpstRM2MSessionInfo);
            ESObject.Release(m_pOnlineCommunicationDataLogging);
            // After the pointers are nulled, a repeated Terminate releases nothing again, and
            // Connect and the null checks elsewhere report an error instead of using freed memory.
            m_pOnlineDataLogging = null;
            m_pOnlineFile = null;
            m_pOnlineDeviceBlock = null;
            m_pOnlineMemory = null;
            m_pOnlineCpuSystem = null;
            m_pOnlineSystem = null;
            m_pESDeviceCodeW = null;
            m_pESProgramW = null;
            m_pM2GDeviceRandomW = null;
            m_pM2GDeviceBlockW = null;
            m_pM2GOnlineFile = null;
            m_pESOperationW = null;
            m_lpstRM2MSessionInfo = null;
            m_pOnlineCommunicationDataLogging = null;
            if (m_lpstEcmOpen != null)
            {
                // The host string is a separate allocation inside the block, so it is deleted
                // before the block that points to it.
                if (m_lpstEcmOpen->lpszHostAddress != null)
                {
                    Module1.delete(m_lpstEcmOpen->lpszHostAddress, 2);
                }
                Module1.delete(m_lpstEcmOpen, sizeof(_STWECMOPEN));
                m_lpstEcmOpen = null;
            }
            // A cleared flag makes M2GReadFile refuse to read until M2GOpen succeeds again.
            m_bOpenFlg = false;
        }

        public unsafe int SetCnctInfo(int lUnitType, int lProtocolType, string lpszHostAddress, int lIONumber, int lTimeOut, ushort wRetryCnt, int lMultiSetting, int lPortNumber, int lBaudRate, int lDestinationPortNumber, int lSourceNetworkNumber, int lSourceStationNumber, int lNetworkNumber, int lStationNumber)
        {
            // The method needs the block from Initialize. Without it, the error is stored directly
            // and nothing is written.
            if (m_lpstEcmOpen == null)
            {
                m_dwLastError = 268435459u;
                return 0;
            }
            // Narrowing casts keep only the low 16 bits, so a unit type of 70000 is stored as
            // 4464.
            m_lpstEcmOpen->wUnitType = (ushort)lUnitType;
            m_lpstEcmOpen->wProtocolType = (ushort)lProtocolType;
            // The old host string is freed before it is replaced. A null argument leaves the host
            // pointer null.
            if (m_lpstEcmOpen->lpszHostAddress != null)
            {
                Module1.delete(m_lpstEcmOpen->lpszHostAddress, 2);
                m_lpstEcmOpen->lpszHostAddress = null;
            }
            if (lpszHostAddress != null)
            {
                fixed (char* src = lpszHostAddress)
                {
                    // The buffer size in bytes is (length + 1) shifted left by one, while wcscpy_s
                    // takes a count in characters. For example, "plc01" (5 chars) gets 12 bytes
                    // holding 6 UTF-16 units, terminator included.
                    m_lpstEcmOpen->lpszHostAddress = (char*)Module1.gt((uint)(lpszHostAddress.Length + 1) << 1);
                    Module1.wcscpy_s(m_lpstEcmOpen->lpszHostAddress, (uint)(lpszHostAddress.Length + 1), src);
                }
            }
            m_lpstEcmOpen->wIONumber = (ushort)lIONumber;
            m_lpstEcmOpen->dwTimeOut = lTimeOut;
            // The retry count and multi setting live in adapter fields, not in the struct. This is
            // why the connection blob omits them and SetConnectionData passes the current values
            // back in.
            m_wRetryCnt = wRetryCnt;
            m_lMultiSetting = lMultiSetting;
            m_lpstEcmOpen->wInternetPortNumber = (ushort)lPortNumber;
            m_lpstEcmOpen->wBaudRate = (ushort)lBaudRate;
            m_lpstEcmOpen->lDestinationPortNumber = lDestinationPortNumber;
            m_lpstEcmOpen->lSourceNetworkNumber = lSourceNetworkNumber;
            m_lpstEcmOpen->lSourceStationNumber = lSourceStationNumber;
            m_lpstEcmOpen->lNetworkNumber = lNetworkNumber;
            m_lpstEcmOpen->lStationNumber = lStationNumber;
            // Changing settings drops any open link so the next Connect uses the new values.
            SetCompulsionReconnectEtherDirect();
            return 1;
        }

        private string GetRegistryKeyName(string lpszKey)
        {
            // The base path is used unless m_lpszPath is set. With the default, key "A" resolves
            // to Software\RALNODEX_LLUTL\A under the current user hive.
            string path = "Software\\RALNODEX_LLUTL";
            unsafe
            {
                if (m_lpszPath != null)
                {
                    path = new string(m_lpszPath);
                }
            }
            return path + "\\" + lpszKey;
        }

        // レジストリからES起動情報を読み込む
        public unsafe int LoadRegistryStartupData(string lpszKey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GetRegistryKeyName(lpszKey)))
            {
                // A missing key is reported through Done with a specific error code and leaves the
                // current settings untouched.
                if (key == null)
                {
                    return Done(0x010A41C5u);
                }
                // An absent value reads as 0. An absent HostAddress comes back null, which leaves
                // the host pointer null.
                int Value(string name) => Convert.ToInt32(key.GetValue(name, 0));
                // RetryCount is narrowed to ushort here, the same way the other 16-bit fields are
                // narrowed inside SetCnctInfo.
                return SetCnctInfo(Value("UnitType"), Value("ProtocolType"), (string)key.GetValue("HostAddress"), Value("IONumber"), Value("TimeOut"), (ushort)Value("RetryCount"), Value("MultiSetting"), Value("PortNumber"), Value("BaudRate"), Value("DestinationPortNumber"), Value("SourceNetworkNumber"), Value("SourceStationNumber"), Value("NetworkNumber"), Value("StationNumber"));
            }
        }

        // ES起動情報をレジストリにセーブ
        public unsafe int SaveRegistryStartupData(string lpszKey)
        {
            if (m_lpstEcmOpen == null)
            {
                return Done(268435459u);
            }
            // CreateSubKey opens the key or creates it, so saving never depends on an earlier
            // save. Every numeric field is written as an int value.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GetRegistryKeyName(lpszKey)))
            {
                key.SetValue("UnitType", (int)m_lpstEcmOpen->wUnitType);
                key.SetValue("ProtocolType", (int)m_lpstEcmOpen->wProtocolType);
                // A null host is saved as an empty string. Reloading it allocates a one-character
                // empty string instead of leaving the pointer null.
                key.SetValue("HostAddress", m_lpstEcmOpen->lpszHostAddress == null ? string.Empty : new string(m_lpstEcmOpen->lpszHostAddress));
                key.SetValue("IONumber", (int)m_lpstEcmOpen->wIONumber);
                key.SetValue("TimeOut", m_lpstEcmOpen->dwTimeOut);
                // These two values come from the adapter fields, matching where SetCnctInfo stored
                // them.
                key.SetValue("RetryCount", (int)m_wRetryCnt);
                key.SetValue("MultiSetting", m_lMultiSetting);
                key.SetValue("PortNumber", (int)m_lpstEcmOpen->wInternetPortNumber);
                key.SetValue("BaudRate", (int)m_lpstEcmOpen->wBaudRate);
                key.SetValue("DestinationPortNumber", m_lpstEcmOpen->lDestinationPortNumber);
                key.SetValue("SourceNetworkNumber", m_lpstEcmOpen->lSourceNetworkNumber);
                key.SetValue("SourceStationNumber", m_lpstEcmOpen->lSourceStationNumber);
                key.SetValue("NetworkNumber", m_lpstEcmOpen->lNetworkNumber);
                key.SetValue("StationNumber", m_lpstEcmOpen->lStationNumber);
            }
            return 1;
        }

        /// <summary>
        /// The blob is the raw struct followed by the host in UTF-16 with no terminator. With host
        /// "abc", the blob is sizeof(_STWECMOPEN) + 6 bytes long.
        /// </summary>
        public unsafe int GetConnectionData(ref byte[] data)
        {
            if (m_lpstEcmOpen == null)
            {
                return Done(268435459u);
            }
            int size = sizeof(_STWECMOPEN);
            data = new byte[size];
            _STWECMOPEN copy = *m_lpstEcmOpen;
            // The pointer is zeroed in a local copy so the blob carries no process-local address,
            // and the live block keeps its own pointer.
            copy.lpszHostAddress = null;
            Marshal.Copy((IntPtr)(&copy), data, 0, size);
            string host = m_lpstEcmOpen->lpszHostAddress == null ? string.Empty : new string(m_lpstEcmOpen->lpszHostAddress);
            Array.Resize(ref data, size + host.Length * 2);
            System.Text.Encoding.Unicode.GetBytes(host, 0, host.Length, data, size);
            return 1;
        }

        /// <summary>
        /// The method reverses GetConnectionData. Data shorter than the struct is rejected before
        /// anything is copied.
        /// </summary>
        public unsafe int SetConnectionData(byte[] data)
        {
            int size = sizeof(_STWECMOPEN);
            if (m_lpstEcmOpen == null || data == null || data.Length < size)
            {
                return Done(268435457u);
            }
            _STWECMOPEN st;
            Marshal.Copy(data, 0, (IntPtr)(&st), size);
            // Every byte after the struct is decoded as the host. A blob of exactly struct size
            // gives an empty host string.
            string host = System.Text.Encoding.Unicode.GetString(data, size, data.Length - size);
            return SetCnctInfo(st.wUnitType, st.wProtocolType, host, st.wIONumber, st.dwTimeOut, m_wRetryCnt, m_lMultiSetting, st.wInternetPortNumber, st.wBaudRate, st.lDestinationPortNumber, st.lSourceNetworkNumber, st.lSourceStationNumber, st.lNetworkNumber, st.lStationNumber);
        }

        /// <summary>
        /// The text is the host and the port joined by a colon. For example, host "plc01" with port
        /// 5000 gives "plc01:5000".
        /// </summary>
        public unsafe int GetStatusBarCnctString(ref string lpszStatusBarString)
        {
            if (m_lpstEcmOpen == null)
            {
                return Done(268435459u);
            }
            string host = m_lpstEcmOpen->lpszHostAddress == null ? string.Empty : new string(m_lpstEcmOpen->lpszHostAddress);
            lpszStatusBarString = string.Format("{0}:{1}", host, m_lpstEcmOpen->wInternetPortNumber);
            return 1;
        }

        // 強制再接続（イーサ時専用）：次の要求で接続し直す
        public unsafe void SetCompulsionReconnectEtherDirect()
        {
            // This does nothing before Initialize or after Terminate, since no communication
            // object exists then.
            if (m_pOnlineCommunicationDataLogging != null)
            {
                ESCommunicationW.Disconnect(m_pOnlineCommunicationDataLogging);
            }
        }

        public unsafe int GetCpuType(ref string lpszSeries, ref string lpszType, ref uint dwTypeCode)
        {
            // Written out instead of using Call because ref parameters cannot be captured inside a
            // lambda. The same reason applies to the other ref-taking methods below.
            uint err = Connect();
            if (err == 0)
            {
                err = ESCpuSystemW.GetCpuType(m_pOnlineCpuSystem, ref lpszSeries, ref lpszType, ref dwTypeCode);
            }
            return Done(err);
        }

        public unsafe int GetUnitFunc(string lpszKind, ref uint dwFuncNo)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESCpuSystemW.GetFunctionBits(m_pOnlineCpuSystem, lpszKind, ref dwFuncNo);
            }
            return Done(err);
        }

        public unsafe int GetExtendedAreaInformation(ref int dataSize, ref ushort extendedAreaFlag, ref uint extendedArea2Data)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESCpuSystemW.GetExtendedArea(m_pOnlineCpuSystem, ref dataSize, ref extendedAreaFlag, ref extendedArea2Data);
            }
            return Done(err);
        }

        /// <summary>
        /// Only a catalog lookup is involved, so no connection is opened.
        /// </summary>
        public int GetPLCTypeCatalog(string lpszType, string lpszSeries, ref string lpszResult)
        {
            return Done(ESCpuSystemW.LookUpCatalog(lpszType, lpszSeries, ref lpszResult));
        }

        /// <summary>
        /// m_bOpenFlg follows the outcome of this call, including a failed connect. The drive
        /// number is narrowed to 16 bits for the open.
        /// </summary>
        public unsafe int DataLoggingOpen()
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESDataLoggingW.Open(m_pOnlineDataLogging, (ushort)m_lDriveName);
            }
            m_bOpenFlg = err == 0;
            return Done(err);
        }

        /// <summary>
        /// The flag is cleared before closing, so it ends false even if Close fails or the object
        /// is missing.
        /// </summary>
        public unsafe int DataLoggingClose()
        {
            m_bOpenFlg = false;
            return Done(m_pOnlineDataLogging == null ? 268435459u : ESDataLoggingW.Close(m_pOnlineDataLogging));
        }

        /// <summary>
        /// The file names and data arrays go straight to the wrapper. The method does not check or
        /// pair them.
        /// </summary>
        public unsafe int DataLoggingWrite(ushort wLoggingID, string[] lpszFileNames, byte[][] lpbFileDatas)
        {
            return Call(() => ESDataLoggingW.Write(m_pOnlineDataLogging, wLoggingID, lpszFileNames, lpbFileDatas));
        }

        public unsafe int DataLoggingGetProgress(ref int lProgress)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESDataLoggingW.GetProgress(m_pOnlineDataLogging, ref lProgress);
            }
            return Done(err);
        }

        public unsafe int DataLoggingRequestCancel()
        {
            return Call(() => ESDataLoggingW.RequestCancel(m_pOnlineDataLogging));
        }

        public unsafe int DataLoggingGetWriteResult(ref ushort wLoggingIDSts, int[] lIDError)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESDataLoggingW.GetResult(m_pOnlineDataLogging, ref wLoggingIDSts, lIDError);
            }
            return Done(err);
        }

        /// <summary>
        /// Regist, Run, Stop, TriggerOn, Free and Delete all go through the same Control call. Only
        /// the command text differs.
        /// </summary>
        public unsafe int DataLoggingRegist(ushort wLoggingID)
        {
            return Call(() => ESDataLoggingW.Control(m_pOnlineDataLogging, "Regist", wLoggingID));
        }

        public unsafe int DataLoggingRun(ushort wLoggingID)
        {
            return Call(() => ESDataLoggingW.Control(m_pOnlineDataLogging, "Run", wLoggingID));
        }

        public unsafe int DataLoggingStop(ushort wLoggingID)
        {
            return Call(() => ESDataLoggingW.Control(m_pOnlineDataLogging, "Stop", wLoggingID));
        }

        public unsafe int DataLoggingTriggerOn(ushort wLoggingID)
        {
            return Call(() => ESDataLoggingW.Control(m_pOnlineDataLogging, "TriggerOn", wLoggingID));
        }

        public unsafe int DataLoggingFree(ushort wLoggingID)
        {
            return Call(() => ESDataLoggingW.Control(m_pOnlineDataLogging, "Free", wLoggingID));
        }

        public unsafe int DataLoggingDelete(ushort wLoggingID)
        {
            return Call(() => ESDataLoggingW.Control(m_pOnlineDataLogging, "Delete", wLoggingID));
        }

        // 各ロギングIDの設定フォルダ、状態とロギング種別を取得する
        public unsafe int DataLoggingGetState(ref ushort wDriveNo, string[] lpszPaths, ushort[] wStates, ushort[] wTypes)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESDataLoggingW.GetStates(m_pOnlineDataLogging, ref wDriveNo, lpszPaths, wStates, wTypes);
            }
            return Done(err);
        }

        /// <summary>
        /// On any failure, stFileList and lFileCount keep their previous values.
        /// </summary>
        public unsafe int GetAllFileList(string lpszDir, ref STFILELIST_LLUTIL[] stFileList, ref int lFileCount)
        {
            List<PlcFileEntry> list = new List<PlcFileEntry>();
            uint err = Connect();
            if (err == 0)
            {
                err = ESFileW.GetFileList(m_pOnlineFile, m_lDriveName, lpszDir, list);
            }
            if (err != 0)
            {
                return Done(err);
            }
            stFileList = new STFILELIST_LLUTIL[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                PlcFileEntry e = list[i];
                STFILELIST_LLUTIL st = new STFILELIST_LLUTIL();
                // A file type of 1 marks a directory and 0 marks a file.
                st.wFileType = (ushort)(e.IsDirectory ? 1 : 0);
                st.szLongFileName = e.Name;
                // The short name is cut to 12 characters, so "LOGGING_DATA01.CSV" becomes
                // "LOGGING_DATA".
                st.szFileName = e.Name.Length <= 12 ? e.Name : e.Name.Substring(0, 12);
                // These are the FAT attribute bits: 0x10 for a directory and 0x20 for an archive
                // (ordinary file).
                st.cAttribute = (byte)(e.IsDirectory ? 0x10 : 0x20);
                // The time is packed the FAT way, with the hour in bits 11-15, the minute in bits
                // 5-10 and seconds halved in bits 0-4. For example, 13:45:30 gives 26624 + 1440 +
                // 15 = 28079.
                st.wLastTime = (ushort)((e.LastWrite.Hour << 11) | (e.LastWrite.Minute << 5) | (e.LastWrite.Second / 2));
                // The date is packed the FAT way, with years since 1980 in bits 9-15, the month in
                // bits 5-8 and the day in bits 0-4.
                st.wLastDay = (ushort)(((e.LastWrite.Year - 1980) << 9) | (e.LastWrite.Month << 5) | e.LastWrite.Day);
                st.lFileSize = (int)e.Size;
                st.szTitleData = e.Title;
                stFileList[i] = st;
            }
            lFileCount = list.Count;
            return 1;
        }

        /// <summary>
        /// The whole file is read into the object's buffer. FileGetSize and FileGetData then serve
        /// that buffer without any further connection.
        /// </summary>
        public unsafe int FileRead(string lpszFileName)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESFileW.Read(m_pOnlineFile, m_lDriveName, lpszFileName);
            }
            return Done(err);
        }

        public unsafe int FileGetSize(ref int lSize)
        {
            // The method fails until a FileRead has filled the buffer.
            if (m_pOnlineFile == null || m_pOnlineFile->lpbReadData == null)
            {
                return Done(0x010A4123u);
            }
            lSize = m_pOnlineFile->lReadSize;
            return 1;
        }

        public unsafe int FileGetData(ref int lOffset, ref int lSize, byte[] lpbData)
        {
            // lSize goes in as the requested length and comes back from GetData. Only on success
            // is lOffset advanced by it, so a caller can loop: reading 4096 bytes from offset 0
            // leaves lOffset at 4096 for the next call.
            uint err = (m_pOnlineFile == null) ? 268435459u : ESFileW.GetData(m_pOnlineFile, lOffset, ref lSize, lpbData, 0);
            if (err == 0)
            {
                lOffset += lSize;
            }
            return Done(err);
        }

        public unsafe int Delete(string lpszFileName)
        {
            // The final flag chooses file deletion (false) or directory deletion (true).
            return Call(() => ESFileW.Delete(m_pOnlineFile, m_lDriveName, lpszFileName, false));
        }

        public unsafe int DeleteDirectory(string lpszDirName)
        {
            return Call(() => ESFileW.Delete(m_pOnlineFile, m_lDriveName, lpszDirName, true));
        }

        // ディレクトリ削除は一括で行うため、取り消す処理はない
        public int DeleteDirectoryCancel()
        {
            return 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool M2GOpen()
        {
            // The M2G path opens only the connection. m_bOpenFlg records success and gates
            // M2GReadFile.
            uint err = Connect();
            m_bOpenFlg = err == 0;
            return Done(err) == 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool M2GClose()
        {
            // The read buffer is freed here but the object is kept. The return value reports
            // whether the path was open before this call.
            if (m_pM2GOnlineFile != null)
            {
                ESFileW.FreeBuffer(m_pM2GOnlineFile);
            }
            bool opened = m_bOpenFlg;
            m_bOpenFlg = false;
            return opened;
        }

        public unsafe int M2GReadFile(string lpszFileName, ushort wCommand)
        {
            // No Connect call is made here. The read relies on the link opened by M2GOpen and
            // fails with a specific error code while the flag is clear.
            uint err = m_bOpenFlg ? 0u : 0x010A4001u;
            if (err == 0)
            {
                err = ESFileW.Read(m_pM2GOnlineFile, m_lDriveName, lpszFileName);
            }
            return Done(err);
        }

        public unsafe int M2GGetSize(ref int lSize)
        {
            // This uses a second file object, so an M2G read and a FileRead keep separate buffers.
            // Otherwise it works the same way as FileGetSize.
            if (m_pM2GOnlineFile == null || m_pM2GOnlineFile->lpbReadData == null)
            {
                return Done(0x010A4123u);
            }
            lSize = m_pM2GOnlineFile->lReadSize;
            return 1;
        }

        public unsafe int M2GGetDataFile(ref int lOffset, ref int lSize, byte[] lpbData)
        {
            // Offset handling is the same as in FileGetData, applied to the M2G buffer.
            uint err = (m_pM2GOnlineFile == null) ? 268435459u : ESFileW.GetData(m_pM2GOnlineFile, lOffset, ref lSize, lpbData, 0);
            if (err == 0)
            {
                lOffset += lSize;
            }
            return Done(err);
        }

        public unsafe int DeviceBlockRead(string lpszDevice, uint dwCount, ref ushort[] lpwData)
        {
            uint err = Connect();
            if (err == 0)
            {
                // The wrapper assigns the caller's array through out. On a failed connect the
                // array is left as it was.
                err = ESDeviceBlockW.Read(m_pOnlineDeviceBlock, lpszDevice, dwCount, out lpwData);
            }
            return Done(err);
        }

        public int ConvertToDeviceCode(string lpszDevice, ref byte cDevCode, ref uint dwDevNo, ref ushort wDevMod, ref ushort wDevModInfo, ref byte cExtCode, ref uint dwExtNo)
        {
            // Both device conversions work without a connection.
            return Done(ESDeviceCodeW.ToCode2(lpszDevice, ref cDevCode, ref dwDevNo, ref wDevMod, ref wDevModInfo, ref cExtCode, ref dwExtNo));
        }

        public int ConvertToDeviceString(byte cDevCode, uint dwDevNo, ushort wDevMod, ushort wDevModInfo, byte cExtCode, uint dwExtNo, ref string lpszDevice)
        {
            return Done(ESDeviceCodeW.ToText2(cDevCode, dwDevNo, wDevMod, wDevModInfo, cExtCode, dwExtNo, ref lpszDevice));
        }

        public unsafe int FTPTransferTest(ushort wLoggingID, string lpszServer, string lpszUser, string lpszPassword, string lpszDir, int lPortNumber, ref ushort wResult)
        {
            uint err = Connect();
            if (err == 0)
            {
                // The test runs on the connected device, and its outcome comes back in wResult
                // separately from the returned status.
                err = ESSystemW.ForwardTest(m_pOnlineSystem, wLoggingID, lpszServer, lpszUser, lpszPassword, lpszDir, lPortNumber, ref wResult);
            }
            return Done(err);
        }

        public unsafe int GetForwardState(ref STFORDSTATE_LLUTIL[] stFordState)
        {
            List<KeyValuePair<ushort, PlcForwardState>> states = new List<KeyValuePair<ushort, PlcForwardState>>();
            uint err = Connect();
            if (err == 0)
            {
                // Each entry arrives paired with a ushort key. Only the value is copied, in the
                // order the list returns it.
                err = ESSystemW.GetForwardStates(m_pOnlineSystem, states);
            }
            if (err != 0)
            {
                return Done(err);
            }
            stFordState = new STFORDSTATE_LLUTIL[states.Count];
            for (int i = 0; i < states.Count; i++)
            {
                PlcForwardState s = states[i].Value;
                STFORDSTATE_LLUTIL st = new STFORDSTATE_LLUTIL();
                st.strLogName = s.LogName;
                st.strIPAdressName = s.Address;
                st.strHostName = s.HostName;
                st.dwCompNum = s.Completed;
                st.dwErrNum = s.Errors;
                st.dwRetryNum = s.Retries;
                st.wState = s.State;
                st.wErrCode = s.ErrorCode;
                stFordState[i] = st;
            }
            return 1;
        }

        public unsafe int GetErrHistoryData(ref STFORDHISTORY_LLUTIL[] stErrHisData)
        {
            List<PlcForwardHistory> history = new List<PlcForwardHistory>();
            uint err = Connect();
            if (err == 0)
            {
                err = ESSystemW.GetHistory(m_pOnlineSystem, history);
            }
            if (err != 0)
            {
                return Done(err);
            }
            stErrHisData = new STFORDHISTORY_LLUTIL[history.Count];
            for (int i = 0; i < history.Count; i++)
            {
                PlcForwardHistory h = history[i];
                STFORDHISTORY_LLUTIL st = new STFORDHISTORY_LLUTIL();
                st.wErrType = h.ErrorType;
                // The timestamp is split into separate year, month, day, hour, minute and second
                // fields.
                st.wYear = (ushort)h.Time.Year;
                st.bvteMonth = (byte)h.Time.Month;
                st.bvteDay = (byte)h.Time.Day;
                st.bvteHour = (byte)h.Time.Hour;
                st.bvteMinu = (byte)h.Time.Minute;
                st.bvteSec = (byte)h.Time.Second;
                st.wLogNo = h.LoggingId;
                st.strFileName = h.FileName;
                st.strSrvName = h.ServerName;
                st.wErrCode = h.ErrorCode;
                stErrHisData[i] = st;
            }
            return 1;
        }

        public unsafe int ClearFTPTransferError()
        {
            uint err = Connect();
            if (err == 0)
            {
                // This clears the transfer error history that GetErrHistoryData reads.
                err = ESSystemW.ClearHistory(m_pOnlineSystem);
            }
            return Done(err);
        }

        public unsafe int GetProgramNumber(string[] lpszProgramFileNames, ushort[] wProgramNumbers)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESProgramW.GetProgramNumbers(m_pESProgramW, lpszProgramFileNames, wProgramNumbers);
            }
            return Done(err);
        }

        public unsafe int GetCRCInformation(ushort[] wProgramNumbers, ulong[] ullProgramCrcs, ref ulong ullGlobalLabelCrc, ref int lCpuParameterCrc)
        {
            uint err = Connect();
            if (err == 0)
            {
                err = ESProgramW.GetCrcs(m_pESProgramW, wProgramNumbers, ullProgramCrcs, ref ullGlobalLabelCrc, ref lCpuParameterCrc);
            }
            return Done(err);
        }

        public unsafe int LoginUserAuthenticationForRM2M(string lpszUserName, string lpszPassword, ref DateTime dtExpiry)
        {
            uint err = Connect();
            if (err == 0)
            {
                // Login fills the session record created in Initialize, and the expiry is read
                // back from it.
                err = ESOperationW.Login(m_pESOperationW, lpszUserName, lpszPassword, m_lpstRM2MSessionInfo);
            }
            if (err == 0)
            {
                // The expiry is read only after a successful login. On failure dtExpiry keeps its
                // previous value.
                dtExpiry = new DateTime(m_lpstRM2MSessionInfo->llExpiryTicks);
            }
            return Done(err);
        }

        public unsafe int LogoutUserAuthenticationForRM2M()
        {
            // A missing session record means Initialize has not run, and the error is reported
            // without calling Logout.
            if (m_lpstRM2MSessionInfo == null)
            {
                return Done(268435459u);
            }
            return Done(ESOperationW.Logout(m_pESOperationW, m_lpstRM2MSessionInfo));
        }

        // ログイン中ユーザのパスワード有効期限までの日数（未ログインは-1）
        public unsafe int GetRM2MPasswordDaysLeft()
        {
            if (m_lpstRM2MSessionInfo == null || m_lpstRM2MSessionInfo->bLoggedIn == 0)
            {
                return -1;
            }
            // The cast to int drops the fraction. An expiry 2.5 days after midnight today gives 2,
            // and an expiry already passed gives a negative value.
            return (int)(new DateTime(m_lpstRM2MSessionInfo->llExpiryTicks) - DateTime.Today).TotalDays;
        }

        // エラーコードのメッセージを取得する（見つからない場合は0）
        public unsafe int GetErrorMessage(uint dwErrorCode, ref string lpszMessage)
        {
            char* msg = null;
            int found;
            // A code that IsESError does not flag is looked up in the adapter's own table. A
            // flagged code tries the DNavi table first, then the extended one.
            if (IsESError(dwErrorCode) == 0)
            {
                found = GetESAdapterMessage(dwErrorCode, &msg);
            }
            else
            {
                found = GetDNaviMessage(dwErrorCode, &msg);
                if (found == 0)
                {
                    found = GetDNaviExMessage(dwErrorCode, &msg);
                }
            }
            if (found != 0 && msg != null)
            {
                lpszMessage = new string(msg);
                return 1;
            }
            // When nothing is found, lpszMessage keeps its previous value.
            return 0;
        }

        // エラーメッセージ表示（表示できなかった場合は0）
        public int ShowNaviErrorMessage(uint dwErrorCode)
        {
            string message = string.Empty;
            if (GetErrorMessage(dwErrorCode, ref message) == 0)
            {
                return 0;
            }
            // The message goes to the Trace listeners with the code in eight-digit hex. For
            // example, code 0x1234 appears as 0x00001234.
            Trace.WriteLine(string.Format("[{0}] 0x{1:X8}: {2}", "ESAdapter::ShowNaviErrorMessage", dwErrorCode, message));
            return 1;
        }
    }
}
