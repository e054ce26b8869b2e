/*
 * Wraps a native client manager and project client behind uint status codes. It covers project
 * setup, data logging control, PLC file access, device reads, FTP transfer status and error
 * messages. Initialize creates the manager. CreateProject then builds the client from connection
 * bytes kept under HKEY_CURRENT_USER, and CloseProject releases it. Many operations call Connect
 * first, which needs an open project and connects only once, and then pass the platform's code
 * through Result. Result turns a non-zero platform code into a library code, and the last code
 * kept in m_lpdzErr is what GetErrorMessage later looks up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using Microsoft.Win32;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
	public partial class CDZClientlib
	{
		/// <summary>
		/// This one subkey under HKEY_CURRENT_USER is used by every registry helper below. It is
		/// created on the first write, and reads return null while it is absent.
		/// </summary>
		private const string RegistryKeyName = "Software\\RALNODEX_LLUTL\\DZClientlib";

		/// <summary>
		/// Set by CreatePLCSeriesSettingProject. While it is null or empty, CheckSupportCPU skips
		/// the series comparison.
		/// </summary>
		private string m_strProjectPLCSeries;

		/// <summary>
		/// Set by SetDriveData and passed to the logging open and to every file call. It stays 0
		/// until it is set.
		/// </summary>
		private ushort m_wDriveNo;

		/// <summary>
		/// Every native pointer starts null, so the null checks in Initialize, CreateProject,
		/// CreateCabClient and CloseProject take their create or skip paths on first use.
		/// </summary>
		public unsafe CDZClientlib()
		{
			m_lpdzErr = new CDZClientlibErr();
			m_lpdzClientManager = null;
			m_lpdzClient = null;
			m_lpdzCabClient = null;
			m_lpstProjectID = null;
			m_lpstCnctID = null;
			m_lpstLoggingParaFile = null;
			m_PLCTypeID = 0;
			m_Handle = null;
		}

		/// <summary>
		/// Calls Dispose with false. In the standard dispose pattern, that signals that managed
		/// members must not be touched from the finalizer thread.
		/// </summary>
		~CDZClientlib()
		{
			Dispose(false);
		}

		/// <summary>
		/// Stores the window handle and code page, and creates the manager only when none exists
		/// yet. A repeated call updates the stored handle and code page but reuses the first
		/// manager, which keeps the code page it was created with. The result of the creation is
		/// not checked, so the method reports success in every case.
		/// </summary>
		public unsafe uint Initialize(IntPtr hwnd, int lCodePage, string lpszProcessName)
		{
			m_Handle = hwnd.ToPointer();
			m_lCodePage = lCodePage;
			if (0 == (nint)m_lpdzClientManager)
			{
				m_lpdzClientManager = CDZClientManager.Create(lCodePage);
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		/// <summary>
		/// Only the logging parameter files are released here. The native manager is released
		/// separately by TerminatePlatform.
		/// </summary>
		private void ReleaseUnmanagedResources()
		{
			DestoryLoggingParaFile();
		}

		/// <summary>
		/// Releases the manager and nulls the pointer, so a second call does nothing. A later
		/// Initialize then creates a fresh manager.
		/// </summary>
		private unsafe uint TerminatePlatform()
		{
			if (0 != (nint)m_lpdzClientManager)
			{
				CDZClientManager.Release(m_lpdzClientManager);
				m_lpdzClientManager = null;
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		/// <summary>
		/// A zero code means success. Any other code is stored as the last error and mapped through
		/// ChgErrCode.
		/// </summary>
		private unsafe uint GetDZClientManagerLastError()
		{
			uint err = CDZClientManager.GetLastError(m_lpdzClientManager);
			m_lpdzErr.SetLastErrorCode(err);
			return (err == 0) ? CDZClientlibErr.DZCLILIB_SUCCESS : m_lpdzErr.ChgErrCode(err);
		}

		// プラットフォームから返されるエラーコードをDZClientlibのエラーコードに変換する
		private unsafe uint GetPlatformErrorCode(CDZClient* lpdzClient)
		{
			// A null client counts as error 0. Zero is reported as an internal error. A code whose
			// top byte is 0x15 becomes a communication error before ChgErrCode is consulted; for
			// example, 0x15061101 masks to 0x15000000 and so comes back as
			// DNaviZERO_COMMUNICATIONERROR. Every other code goes through ChgErrCode.
			uint erres = (0 == (nint)lpdzClient) ? 0u : CDZClient.GetLastError(lpdzClient);
			m_lpdzErr.SetLastErrorCode(erres);
			uint lret;
			if (erres == 0)
			{
				lret = CDZClientlibErr.DNaviZERO_INTERNALERR;
			}
			else if (0x15000000 == (erres & 0xFF000000))
			{
				lret = CDZClientlibErr.DNaviZERO_COMMUNICATIONERROR;
			}
			else
			{
				lret = m_lpdzErr.ChgErrCode(erres);
			}
			// Traces both codes in hex. For example, 0x010A4123 is written as 10A4123, and its
			// mapped value DNaviZERO_FILENOTFOUNDERR is written as 2000002.
			Trace.WriteLine(string.Format("[{0}] {1}.", "CDZClientlib::GetPlatformErrorCode", string.Format("ErrorCode DZ -> Logging =0x{0:X} -> 0x{1:X}", erres, lret)));
			return lret;
		}

		// プラットフォーム関数の結果を返す（失敗時は変換したエラーコード）
		private unsafe uint Result(uint dwPlatformErrorCode)
		{
			// The code is handed to the native client first. Zero then maps to DZCLILIB_SUCCESS,
			// and any other value is converted through GetPlatformErrorCode.
			CDZClient.Result(m_lpdzClient, dwPlatformErrorCode);
			return (dwPlatformErrorCode == 0) ? CDZClientlibErr.DZCLILIB_SUCCESS : GetPlatformErrorCode();
		}

		// クライアントの接続（未接続の場合）
		private unsafe uint Connect()
		{
			// Without an open project, this returns DZCLILIB_UNINITIALIZE before the client is
			// dereferenced. A client that is already connected is reused as is, so callers can
			// call Connect before every operation.
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			if (m_lpdzClient->stCommunication.bConnected != 0)
			{
				return CDZClientlibErr.DZCLILIB_SUCCESS;
			}
			return Result(CDZClient.Connect(m_lpdzClient));
		}

		private unsafe void ShowDZCleintlibMessage(uint dwMessageID)
		{
			NativeModule.ShowErrorDialog(m_lpdzClientManager, dwMessageID);
		}

		// 未対応の機種かチェック（接続CPUのシリーズとプロジェクトのシリーズを比較）
		private unsafe uint CheckSupportCPU()
		{
			// The series check runs only when the CPU query succeeded and a project series is set.
			// If the project series is set but the CPU reports a different series,
			// DNaviZERO_NO_SUPPORT_CPU is both returned and stored, so GetErrorMessage later
			// returns that code instead of a text.
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			string series = string.Empty;
			string type = string.Empty;
			uint code = 0;
			lret = Result(ESCpuSystemW.GetCpuType(&m_lpdzClient->stCpuSystem, ref series, ref type, ref code));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS && !string.IsNullOrEmpty(m_strProjectPLCSeries) && series != m_strProjectPLCSeries)
			{
				m_lpdzErr.SetLastErrorCode(CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU);
				lret = CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU;
			}
			return lret;
		}

		public unsafe uint CreateProject()
		{
			// Initialize must have created the manager. If IsProjectOpened already reports an open
			// project, nothing is recreated and success is returned.
			if (0 == (nint)m_lpdzClientManager)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			if (0 == IsProjectOpened())
			{
				byte[] data = null;
				// When no connection data is stored, GetConnectionDataReg leaves data null, and
				// the client is then created from null data.
				GetConnectionDataReg(ref data);
				m_lpstProjectID = CDZClientManager.CreateObjectID(m_lpdzClientManager);
				m_lpstCnctID = CDZClientManager.CreateObjectID(m_lpdzClientManager);
				m_lpdzClient = CDZClient.Create(m_lpdzClientManager, data);
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint CreatePLCSeriesSettingProject(string stPLCSeries, string stPLCType)
		{
			// The series is kept in memory for CheckSupportCPU, and series and type are written to
			// the registry before CreateProject runs. They stay written even if CreateProject then
			// returns DZCLILIB_UNINITIALIZE.
			m_strProjectPLCSeries = stPLCSeries;
			SetStrPLCSeriesParameterReg(stPLCSeries);
			SetStrPLCTypeParameterReg(stPLCType);
			return CreateProject();
		}

		public unsafe uint CloseProject()
		{
			// Each pointer is released once and then nulled, so calling this twice, or before
			// CreateProject, is harmless. The manager and the cab client are not touched here.
			if (0 != (nint)m_lpdzClient)
			{
				CDZClient.Release(m_lpdzClient);
				m_lpdzClient = null;
			}
			if (0 != (nint)m_lpstProjectID)
			{
				Esfree(m_lpstProjectID);
				m_lpstProjectID = null;
			}
			if (0 != (nint)m_lpstCnctID)
			{
				Esfree(m_lpstCnctID);
				m_lpstCnctID = null;
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private static unsafe void Esfree(STOBJECTID* lpstID)
		{
			ESObject.Release(lpstID);
		}

		// CC-Link IE CSの専用機器書込みファイル読出し用擬似PLC生成
		public unsafe uint CreateCabClient()
		{
			// Creates a second client with null connection data, kept apart from the project
			// client. It is released by DeleteCabClient, not by CloseProject.
			if (0 == (nint)m_lpdzClientManager)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			if (0 == (nint)m_lpdzCabClient)
			{
				m_lpdzCabClient = CDZClient.Create(m_lpdzClientManager, null);
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public unsafe uint DeleteCabClient()
		{
			if (0 != (nint)m_lpdzCabClient)
			{
				CDZClient.Release(m_lpdzCabClient);
				m_lpdzCabClient = null;
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public void SetGX2bootFlg(int Flg, string PLCType)
		{
			m_bGX2bootFlg = Flg;
		}

		public uint OpenMainConnectDlg()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetPropertyOfConnectionRouteRegistration(ref STCNCTPROPERTY stProperty)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetConnectionData(STCNCTDATA stCnctdata)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint ChangePLCType(int lPLCTypeID)
		{
			// Only stores the type ID; nothing is sent to the device.
			m_PLCTypeID = lPLCTypeID;
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetPLCTypeChangeResult(ref ArrayList alResultData)
		{
			alResultData = new ArrayList();
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint AnalysisingSystemDataToRead(string stSearchSystemFile, ref string[] stLoggingFileList, ref uint lgetcompStatus, ref uint lgetpcFlg, ref int ISystemFileCount, ref int IFileVersion)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint UpdateSystemDataToWrite(string stSystemFile, ArrayList stLoggingFileList, int ITagetMemorySelectIndex)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		// ---- 接続情報・レジストリ ----

		private static string GetRegistryString(string name)
		{
			// Returns null when the key or the value is missing, or when the value is not a
			// string. The callers below report that null as DZCLILIB_ERR.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyName))
			{
				return (key == null) ? null : key.GetValue(name) as string;
			}
		}

		private static void SetRegistryValue(string name, object value)
		{
			// CreateSubKey opens the key or creates it, so the first write also succeeds.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyName))
			{
				key.SetValue(name, value);
			}
		}

		public uint GetConnectionDataReg(ref byte[] data)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyName))
			{
				// A missing key, a missing value or a value that is not binary returns
				// DNaviZERO_FILENOTFOUNDERR and leaves data unchanged.
				byte[] value = (key == null) ? null : key.GetValue("ConnectionData") as byte[];
				if (value == null)
				{
					return CDZClientlibErr.DNaviZERO_FILENOTFOUNDERR;
				}
				data = value;
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint SetConnectionDataReg(ref byte[] data)
		{
			SetRegistryValue("ConnectionData", data);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint SetStrPLCSeriesParameterReg(string stProjectPLCSeriesData)
		{
			// Null is stored as an empty string because RegistryKey.SetValue rejects null.
			SetRegistryValue("PLCSeries", stProjectPLCSeriesData ?? string.Empty);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint SetStrPLCTypeParameterReg(string stProjectPLCTypeData)
		{
			SetRegistryValue("PLCType", stProjectPLCTypeData ?? string.Empty);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetStrProjectPLCSeries(ref string szProjectPLCSeries)
		{
			// Reads back what SetStrPLCSeriesParameterReg wrote. A stored empty string still
			// counts as success.
			string value = GetRegistryString("PLCSeries");
			if (value == null)
			{
				return CDZClientlibErr.DZCLILIB_ERR;
			}
			szProjectPLCSeries = value;
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetStrProjectPLCType(ref string szProjectPLCType)
		{
			string value = GetRegistryString("PLCType");
			if (value == null)
			{
				return CDZClientlibErr.DZCLILIB_ERR;
			}
			szProjectPLCType = value;
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetIdentificationPLCSeries(string stPLCSeriesData, ref string stPLCTypeData)
		{
			// The catalog is searched by series with no type given. Any non-zero lookup result
			// becomes DZCLILIB_ERR, and stPLCTypeData is whatever the lookup left in it.
			return ESCpuSystemW.LookUpCatalog(null, stPLCSeriesData, ref stPLCTypeData) == 0 ? CDZClientlibErr.DZCLILIB_SUCCESS : CDZClientlibErr.DZCLILIB_ERR;
		}

		public uint GetStrProjectPLCSeriesFromPLCType(string szProjectPLCType, ref string szProjectPLCSeries)
		{
			// This is the reverse lookup: the type is given and the series is asked for, with the
			// same zero-means-success rule.
			return ESCpuSystemW.LookUpCatalog(szProjectPLCType, null, ref szProjectPLCSeries) == 0 ? CDZClientlibErr.DZCLILIB_SUCCESS : CDZClientlibErr.DZCLILIB_ERR;
		}

		public unsafe uint GetStatusBarCnctString(ref string lpszStatusBarString)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// Needs an open project but no live connection. A host of PLC1 with port 5000 gives
			// "PLC1:5000".
			lpszStatusBarString = string.Format("{0}:{1}", new string(m_lpdzClient->stOpen.lpszHostAddress), m_lpdzClient->stOpen.wInternetPortNumber);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public unsafe uint GetUnitFunc(ref uint uiFuncNo)
		{
			uint lret = Connect();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// Reads the function bits of kind "UnitFunc" from the CPU system data once
				// connected.
				lret = Result(ESCpuSystemW.GetFunctionBits(&m_lpdzClient->stCpuSystem, "UnitFunc", ref uiFuncNo));
			}
			return lret;
		}

		// ---- ロギング ----

		public uint SetDriveData(ushort wDriveNo)
		{
			m_wDriveNo = wDriveNo;
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public unsafe uint DataLoggingOpen()
		{
			// CheckPLCType has to pass before the logging is opened on the drive set by
			// SetDriveData.
			uint lret = CheckPLCType();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				lret = Result(ESDataLoggingW.Open(&m_lpdzClient->stDataLogging, m_wDriveNo));
			}
			return lret;
		}

		public unsafe uint DataLoggingClose()
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The parameter files are released before the native close, so they are gone even if
			// the close then fails.
			DestoryLoggingParaFile();
			return Result(ESDataLoggingW.Close(&m_lpdzClient->stDataLogging));
		}

		public unsafe uint DataLoggingWrite(int iMode, int iOperation, ushort usLoggingID, STLOGGINGPARAFILEDUM[] stLoggingParaFile)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// For each entry, trailing NUL characters are cut from the name, so "LOG01\0\0"
			// becomes "LOG01", and exactly lFileDataSize bytes are copied. Array.Copy throws if
			// lpbFileData is shorter than that size.
			string[] names = new string[stLoggingParaFile.Length];
			byte[][] datas = new byte[stLoggingParaFile.Length][];
			for (int i = 0; i < stLoggingParaFile.Length; i++)
			{
				names[i] = stLoggingParaFile[i].strFileName.TrimEnd('\0');
				datas[i] = new byte[stLoggingParaFile[i].lFileDataSize];
				Array.Copy(stLoggingParaFile[i].lpbFileData, datas[i], datas[i].Length);
			}
			return Result(ESDataLoggingW.Write(&m_lpdzClient->stDataLogging, usLoggingID, names, datas));
		}

		public unsafe uint DataLoggingGetProgress(ref int iProgress)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(ESDataLoggingW.GetProgress(&m_lpdzClient->stDataLogging, ref iProgress));
		}

		public unsafe uint DataLoggingRequestCancel()
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(ESDataLoggingW.RequestCancel(&m_lpdzClient->stDataLogging));
		}

		public unsafe uint DataLoggingGetWriteResult(ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The error array is replaced when it is null or has fewer than 10 slots, so the
			// native call always gets at least 10. A longer array is reused.
			if (iIDError == null || iIDError.Length < 10)
			{
				iIDError = new int[10];
			}
			return Result(ESDataLoggingW.GetResult(&m_lpdzClient->stDataLogging, ref usLoggingIDSts, iIDError));
		}

		private unsafe uint DataLoggingControl(string operation, ushort usLoggingID)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// Sends one operation name for one logging ID. The Regist, Run, TriggerOn, Stop, Free
			// and Delete wrappers differ only in that name.
			return Result(ESDataLoggingW.Control(&m_lpdzClient->stDataLogging, operation, usLoggingID));
		}

		public uint DataLoggingRegist(ushort usLoggingID, ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			// The write result is fetched even when the control call fails. The status returned is
			// the control call's, not the fetch's.
			uint lret = DataLoggingControl("Regist", usLoggingID);
			DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
			return lret;
		}

		public uint DataLoggingRun(ushort usLoggingID)
		{
			return DataLoggingControl("Run", usLoggingID);
		}

		public uint DataLoggingTriggerOn(ushort usLoggingID)
		{
			return DataLoggingControl("TriggerOn", usLoggingID);
		}

		public uint DataLoggingStop(ushort usLoggingID)
		{
			return DataLoggingControl("Stop", usLoggingID);
		}

		public uint DataLoggingFree(int iMode, ushort usLoggingID, ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			// Same order as in DataLoggingRegist: the result buffers are refreshed, and the Free
			// status is returned.
			uint lret = DataLoggingControl("Free", usLoggingID);
			DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
			return lret;
		}

		public uint DataLoggingDeletion(int iMode, int iOperation, ushort usLoggingID, STLOGGINGPARAFILEDUM[] stLoggingParaFile, ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			// The file array and iMode are not passed on; deletion is a "Delete" control call for
			// the ID.
			uint lret = DataLoggingControl("Delete", usLoggingID);
			DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
			return lret;
		}

		public unsafe uint WorkDevice065Read(ref STWORKDEVICE_NO65 stWorkDevice65)
		{
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			// States are queried for 10 logging IDs. The drive, paths, states and types come back
			// in parallel arrays indexed by ID.
			ushort drive = 0;
			string[] paths = new string[10];
			ushort[] states = new ushort[10];
			ushort[] types = new ushort[10];
			lret = Result(ESDataLoggingW.GetStates(&m_lpdzClient->stDataLogging, ref drive, paths, states, types));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				stWorkDevice65.cCommonData.wDriveNo = drive;
				// The entry count is the length of the state array, which is 10.
				stWorkDevice65.cCommonData.wIndiviDataSize = (ushort)states.Length;
				for (int i = 0; i < states.Length; i++)
				{
					STWORKDEVICE_NO65_INDIVIDUAL st = stWorkDevice65.acIndividualData[i];
					st.strFilePath = paths[i];
					st.strFileTitle = System.IO.Path.GetFileName(paths[i]);
					// A state of 0 reports type 0 and progress 0. Any other state reports its
					// stored type and progress 100.
					st.wLoggingType = (ushort)(states[i] != 0 ? types[i] : 0);
					st.wLoggingStatus = states[i];
					st.wProgres = (ushort)(states[i] != 0 ? 100 : 0);
				}
			}
			return lret;
		}

		public unsafe uint WorkDeviceRead(int lInfomationNumber, ref int lplSize, ref byte[] lpvData)
		{
			STWORKDEVICE_NO65 st = new STWORKDEVICE_NO65();
			// Only information number 65 is handled; every other number returns DZCLILIB_ERR.
			uint lret = (lInfomationNumber == 65) ? WorkDevice065Read(ref st) : CDZClientlibErr.DZCLILIB_ERR;
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// Each status becomes two bytes in BitConverter's machine byte order, so 10
				// entries give 20 bytes and lplSize is 20. On a little-endian machine, status 1
				// becomes bytes 01 00.
				lpvData = new byte[st.acIndividualData.Length * 2];
				for (int i = 0; i < st.acIndividualData.Length; i++)
				{
					BitConverter.GetBytes(st.acIndividualData[i].wLoggingStatus).CopyTo(lpvData, i * 2);
				}
				lplSize = lpvData.Length;
			}
			return lret;
		}

		// ---- ファイル ----

		public unsafe uint GetAllFileListForLFNForIQ(string Dir, ref STFILELIST_LLUTIL[] stFileListAry, ref int FileCount)
		{
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			List<PlcFileEntry> list = new List<PlcFileEntry>();
			// Lists the directory on the drive set by SetDriveData. Output arrays are replaced
			// only when the listing succeeds.
			lret = Result(ESFileW.GetFileList(&m_lpdzClient->stFile, m_wDriveNo, Dir, list));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				stFileListAry = new STFILELIST_LLUTIL[list.Count];
				for (int i = 0; i < list.Count; i++)
				{
					stFileListAry[i] = new STFILELIST_LLUTIL();
					// Directories get type 1 and attribute 0x10, the DOS directory bit. Files get
					// type 0 and 0x20, the DOS archive bit. The long name repeats the name, and
					// the size is cast to int.
					stFileListAry[i].wFileType = (ushort)(list[i].IsDirectory ? 1 : 0);
					stFileListAry[i].szFileName = list[i].Name;
					stFileListAry[i].szLongFileName = list[i].Name;
					stFileListAry[i].cAttribute = (byte)(list[i].IsDirectory ? 0x10 : 0x20);
					stFileListAry[i].lFileSize = (int)list[i].Size;
					stFileListAry[i].szTitleData = list[i].Title;
				}
				FileCount = list.Count;
			}
			return lret;
		}

		public unsafe uint DataLoggingRead(string strFileName)
		{
			uint lret = Connect();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// Reads the file from the drive into the client's read buffer. DataLoggingGetSize
				// and DataLoggingGetData then take their results from that buffer.
				lret = Result(ESFileW.Read(&m_lpdzClient->stFile, m_wDriveNo, strFileName));
			}
			return lret;
		}

		public unsafe uint DataLoggingGetSize(ref int iSize)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// If no file has been read yet, code 0x010A4123 is passed to Result as a failure
			// instead of a size being returned.
			if (m_lpdzClient->stFile.lpbReadData == null)
			{
				return Result(0x010A4123u);
			}
			iSize = m_lpdzClient->stFile.lReadSize;
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public unsafe uint DataLoggingGetData(ref int iOffset, ref int iSize, byte[] abFileData)
		{
			if (0 == IsProjectOpened())
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// On success, the offset moves forward by the size actually read, so repeated calls
			// walk through the buffer. For example, offset 0 with 512 bytes read leaves the offset
			// at 512.
			uint lret = Result(ESFileW.GetData(&m_lpdzClient->stFile, iOffset, ref iSize, abFileData, 0));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				iOffset += iSize;
			}
			return lret;
		}

		public unsafe uint Delete(string strFileName)
		{
			uint lret = Connect();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// false removes a file; DeleteDirectory passes true for a directory.
				lret = Result(ESFileW.Delete(&m_lpdzClient->stFile, m_wDriveNo, strFileName, false));
			}
			return lret;
		}

		public unsafe uint DeleteDirectory(string strFileName)
		{
			uint lret = Connect();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				lret = Result(ESFileW.Delete(&m_lpdzClient->stFile, m_wDriveNo, strFileName, true));
			}
			return lret;
		}

		public uint DeleteDirectoryCancel()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		// ---- デバイス ----

		public unsafe uint DeviceAllRead(uint uiLength, string strDevice, ref uint[] lpvData)
		{
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			ushort[] values;
			// Reads uiLength 16-bit words starting at the named device.
			lret = Result(ESDeviceBlockW.Read(&m_lpdzClient->stDeviceBlock, strDevice, uiLength, out values));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// The caller's array is reused when it is long enough, so entries past the read
				// length keep their old values. Otherwise a new array of the read length is
				// allocated. Each word is widened to uint with no sign extension.
				if (lpvData == null || lpvData.Length < values.Length)
				{
					lpvData = new uint[values.Length];
				}
				for (int i = 0; i < values.Length; i++)
				{
					lpvData[i] = values[i];
				}
			}
			return lret;
		}

		public uint DeviceAllReadRun(uint uiLength, string strDevice, ref uint[] lpvData)
		{
			// The same read as DeviceAllRead, gated by CheckPLCType first.
			uint lret = CheckPLCType();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				lret = DeviceAllRead(uiLength, strDevice, ref lpvData);
			}
			return lret;
		}

		public uint ConvertToEDevCodeFromString(string strDeviceName, EDeviceName stEdevName)
		{
			byte devCode = 0;
			byte extCode = 0;
			uint devNo = 0;
			uint extNo = 0;
			ushort devMod = 0;
			// Splits the device text into code, number, modifier, extension code and extension
			// number. On a parse failure, the raw code is stored and DZCLILIB_ERR is returned.
			uint err = ESDeviceCodeW.ToCode(strDeviceName, ref devCode, ref devNo, ref devMod, ref extCode, ref extNo);
			if (err != 0)
			{
				m_lpdzErr.SetLastErrorCode(err);
				return CDZClientlibErr.DZCLILIB_ERR;
			}
			stEdevName.cDevCode = devCode;
			stEdevName.wDevNo = (ushort)devNo;
			stEdevName.wDevMod = devMod;
			stEdevName.cExtCode = extCode;
			stEdevName.wExtMod = 0;
			if (extCode != 0)
			{
				// With an extension code, bits 16 to 19 of the device number move into the top 4
				// bits of wExtNo, and the low 12 bits hold the extension number. For example,
				// devNo 0x12345 with extNo 0x7 gives wDevNo 0x2345 and wExtNo 0x1007.
				stEdevName.wExtNo = (ushort)(((devNo >> 4) & 0xF000) | (extNo & 0x0FFF));
			}
			else if (devNo > 0xFFFF)
			{
				// Without an extension, a number above 0xFFFF keeps its upper 16 bits in wExtNo,
				// marked by setting cExtCode equal to cDevCode. For example, 0x12345 gives wDevNo
				// 0x2345 and wExtNo 0x0001.
				stEdevName.cExtCode = devCode;
				stEdevName.wExtNo = (ushort)(devNo >> 16);
			}
			else
			{
				stEdevName.wExtNo = 0;
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint ConvertToStringFromEDevCode(EDeviceName stEdevName, ref string strDeviceName)
		{
			uint devNo = stEdevName.wDevNo;
			uint extNo = 0;
			byte extCode = 0;
			// Undoes the packing in ConvertToEDevCodeFromString. When cExtCode equals cDevCode,
			// the upper 16 bits are restored, so 0x2345 plus 0x0001 gives 0x12345. Another
			// non-zero cExtCode restores bits 16 to 19 from the top of wExtNo and takes the low 12
			// bits as the extension number.
			if (stEdevName.cExtCode == stEdevName.cDevCode)
			{
				devNo |= (uint)stEdevName.wExtNo << 16;
			}
			else if (stEdevName.cExtCode != 0)
			{
				devNo |= (uint)(stEdevName.wExtNo & 0xF000) << 4;
				extNo = (uint)(stEdevName.wExtNo & 0x0FFF);
				extCode = stEdevName.cExtCode;
			}
			uint err = ESDeviceCodeW.ToText(stEdevName.cDevCode, devNo, stEdevName.wDevMod, extCode, extNo, ref strDeviceName);
			if (err != 0)
			{
				m_lpdzErr.SetLastErrorCode(err);
				return CDZClientlibErr.DZCLILIB_ERR;
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		// ---- FTP転送 ----

		public unsafe uint FTPTransferTest(ushort uiLogID, string strServer, string strUser, string strPassword, string strDirectory, int iFtpMode)
		{
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			ushort result = 0;
			// The port argument is fixed at 21. If the call succeeds but reports a non-zero test
			// result, that result is stored as the last error and DZCLILIB_ERR is returned.
			lret = Result(ESSystemW.ForwardTest(&m_lpdzClient->stSystem, uiLogID, strServer, strUser, strPassword, strDirectory, 21, ref result));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS && result != 0)
			{
				m_lpdzErr.SetLastErrorCode(result);
				lret = CDZClientlibErr.DZCLILIB_ERR;
			}
			return lret;
		}

		public unsafe uint GetForwardState(ref STFORDSTATE_LLUTIL[] stFordStateDataAry)
		{
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			List<KeyValuePair<ushort, PlcForwardState>> states = new List<KeyValuePair<ushort, PlcForwardState>>();
			lret = Result(ESSystemW.GetForwardStates(&m_lpdzClient->stSystem, states));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				stFordStateDataAry = new STFORDSTATE_LLUTIL[states.Count];
				for (int i = 0; i < states.Count; i++)
				{
					PlcForwardState s = states[i].Value;
					// Each state is copied field by field into a new array sized to the list. On
					// failure, the caller's array is left untouched.
					stFordStateDataAry[i] = new STFORDSTATE_LLUTIL { strLogName = s.LogName, strIPAdressName = s.Address, strHostName = s.HostName, dwCompNum = s.Completed, dwErrNum = s.Errors, dwRetryNum = s.Retries, wState = s.State, wErrCode = s.ErrorCode };
				}
			}
			return lret;
		}

		public unsafe uint GetErrHistoryData(ref STFORDHISTORY_LLUTIL[] stErrHisDataAry)
		{
			uint lret = Connect();
			if (lret != CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				return lret;
			}
			List<PlcForwardHistory> history = new List<PlcForwardHistory>();
			lret = Result(ESSystemW.GetHistory(&m_lpdzClient->stSystem, history));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				stErrHisDataAry = new STFORDHISTORY_LLUTIL[history.Count];
				for (int i = 0; i < history.Count; i++)
				{
					PlcForwardHistory h = history[i];
					// The timestamp is split into fields: the year as ushort, and month through
					// second as bytes.
					stErrHisDataAry[i] = new STFORDHISTORY_LLUTIL { wErrType = h.ErrorType, wYear = (ushort)h.Time.Year, bvteMonth = (byte)h.Time.Month, bvteDay = (byte)h.Time.Day, bvteHour = (byte)h.Time.Hour, bvteMinu = (byte)h.Time.Minute, bvteSec = (byte)h.Time.Second, wLogNo = h.LoggingId, strFileName = h.FileName, strSrvName = h.ServerName, wErrCode = h.ErrorCode };
				}
			}
			return lret;
		}

		public unsafe uint ClearFTPTransferError()
		{
			uint lret = Connect();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// Clears the transfer history on the connected CPU.
				lret = Result(ESSystemW.ClearHistory(&m_lpdzClient->stSystem));
			}
			return lret;
		}

		// ---- エラーメッセージ ----

		public uint GetErrorMessage(ref string strErrMessage)
		{
			// The unsupported-CPU code is returned as the result instead of a text, so callers
			// must check for it before reading strErrMessage. For any other code the lookup result
			// is dropped, so strErrMessage stays unchanged when no text is found.
			uint code = m_lpdzErr.GetLastErrorCode();
			if (code == CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU)
			{
				return CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU;
			}
			GetErrorMessageFromErrCode(code, ref strErrMessage);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public unsafe uint GetErrorMessageFromErrCode(uint dwLastErrorCode, ref string strMsg)
		{
			char* msg = null;
			// A new loader is built on every call. A zero result or a null text pointer counts as
			// no message, and strMsg is then left untouched.
			GalleRex.Elvivia.RALNODEX_LLUTL.DatFileLoader.DatFileLoader loader = new GalleRex.Elvivia.RALNODEX_LLUTL.DatFileLoader.DatFileLoader();
			if (loader.GetDNaviMessage(dwLastErrorCode, &msg) == 0 || msg == null)
			{
				return CDZClientlibErr.DZCLILIB_ERR;
			}
			strMsg = new string(msg);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}
	}
}
