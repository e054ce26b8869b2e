/*
 * Forwards each operation to the adapter object m_lpESAdapter and turns its int results, where 1
 * means success, into the same uint codes that CDZClientlib uses. Most public methods return
 * DZCLILIB_UNINITIALIZE while the adapter is null. The PLC series, type and M2G model strings are
 * kept under a separate HKEY_CURRENT_USER subkey. Logging state is read for a fixed 10 IDs and
 * condensed into the work-device structures 85, 90 and 104. Errors are recorded either in
 * m_lpdzErr or by the adapter itself, and GetErrorMessage consults both.
 */
using System;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.CommunicationAdapter;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using Microsoft.Win32;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
	public unsafe partial class CDZClientlib2
	{
		/// <summary>
		/// A different subkey from CDZClientlib's, so the two wrappers keep separate series and
		/// type values.
		/// </summary>
		private const string RegistryKeyName = "Software\\RALNODEX_LLUTL\\DZClientlib2";

		/// <summary>
		/// The number of logging IDs. It sizes every state array and sets the minimum length of the
		/// per-ID error array.
		/// </summary>
		private const int LoggingIDCount = 10;

		public uint Terminate()
		{
			// Platform teardown runs first and its result is what is returned. The adapter's own
			// Terminate result is not checked, and the adapter reference stays set.
			uint lret = TerminatePlatform();
			if (m_lpESAdapter != null)
			{
				m_lpESAdapter.Terminate();
			}
			return lret;
		}

		// ESの関数の結果（1:成功）をDZClientlibのエラーコードに変換する
		private uint Result(int iRet)
		{
			// Only 1 counts as success; 0 or any other value goes through GetPlatformErrorCode.
			return (iRet == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : GetPlatformErrorCode();
		}

		// 初期化したシリーズ（m_PLCTypeID）のシリーズ名
		private string GetInitializedSeries()
		{
			// Maps the initialized type ID to a series name. 528 gives FX5CPU, 4625 gives LHCPU,
			// and 7690 and 7731 give M2GCPU. Every other ID, including 0, falls back to RCPU.
			switch (m_PLCTypeID)
			{
			case 528:
				return "FX5CPU";
			case 4625:
				return "LHCPU";
			case 7690:
			case 7731:
				return "M2GCPU";
			default:
				return "RCPU";
			}
		}

		// 未対応の機種かチェック（接続CPUのシリーズと初期化したシリーズを比較）
		private uint CheckSupportCPU()
		{
			string series = string.Empty;
			string type = string.Empty;
			uint code = 0;
			uint lret = Result(m_lpESAdapter.GetCpuType(ref series, ref type, ref code));
			// The expected series is never empty, so the comparison always runs after a successful
			// query. For example, m_PLCTypeID 528 with a CPU reporting RCPU stores and returns
			// DNaviZERO_NO_SUPPORT_CPU.
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS && series != GetInitializedSeries())
			{
				m_lpdzErr.SetLastErrorCode(CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU);
				lret = CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU;
			}
			return lret;
		}

		// ---- 接続 ----

		public uint SetCnctInfo(int lUnitType, int lProtocolType, string lpszHostAddress, int lIONumber, int lTimeOut, ushort wRetryCnt, int multiSetting, int portNumber, int baudRate, int destinationPortNumber, int isM2GCPU, string m2gModel, int sourceNetworkNumber, int sourceStationNumber, int networkNumber, int stationNumber)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.SetCnctInfo(lUnitType, lProtocolType, lpszHostAddress, lIONumber, lTimeOut, wRetryCnt, multiSetting, portNumber, baudRate, destinationPortNumber, sourceNetworkNumber, sourceStationNumber, networkNumber, stationNumber));
		}

		public uint InputAssistSetCnctInfo(int lUnitType, int lProtocolType, string lpszHostAddress, int lIONumber, int lTimeOut, ushort wRetryCnt, int multiSetting, int portNumber, int baudRate, int destinationPortNumber)
		{
			// Fills the extra arguments with isM2GCPU 1, an empty model, and 0 for all four
			// network and station numbers.
			return SetCnctInfo(lUnitType, lProtocolType, lpszHostAddress, lIONumber, lTimeOut, wRetryCnt, multiSetting, portNumber, baudRate, destinationPortNumber, 1, string.Empty, 0, 0, 0, 0);
		}

		public uint GetCnctInfo(ref int unitType, ref int protcolType, ref string hostAddress, ref int IONumber, ref int timeout, ref ushort retryCount, ref int multiSetting, ref int portNumber, ref int baudRate, ref int destinationPortNumber, ref int sourceNetworkNumber, ref int sourceStationNumber, ref int networkNumber, ref int stationNumber)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			int lUnitType, lProtocolType, lIONumber, lTimeOut, lMulti, lPort, lBaud, lDestPort, lSrcNet, lSrcSta, lNet, lSta;
			ushort wRetry;
			char* lpszHost = null;
			// The adapter writes each value through a pointer to a local. The host comes back as a
			// native string buffer.
			int iRet = m_lpESAdapter.GetCnctInfo(&lUnitType, &lProtocolType, &lpszHost, &lIONumber, &lTimeOut, &wRetry, &lMulti, &lPort, &lBaud, &lDestPort, &lSrcNet, &lSrcSta, &lNet, &lSta);
			if (iRet != 1)
			{
				// On failure, none of the ref parameters are written.
				return GetPlatformErrorCode();
			}
			hostAddress = (lpszHost == null) ? string.Empty : new string(lpszHost);
			if (lpszHost != null)
			{
				// The host text is copied into a managed string first, and the buffer is then
				// freed here with Marshal.FreeHGlobal.
				Marshal.FreeHGlobal((IntPtr)lpszHost);
			}
			unitType = lUnitType;
			protcolType = lProtocolType;
			IONumber = lIONumber;
			timeout = lTimeOut;
			retryCount = wRetry;
			multiSetting = lMulti;
			portNumber = lPort;
			baudRate = lBaud;
			destinationPortNumber = lDestPort;
			sourceNetworkNumber = lSrcNet;
			sourceStationNumber = lSrcSta;
			networkNumber = lNet;
			stationNumber = lSta;
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetConnectionDataReg(ref byte[] data, string szProjectPLCSeries, string szProjectM2GModel)
		{
			// Startup data for the given series and model is loaded first. The adapter is asked
			// for connection bytes only if that load succeeds.
			uint lret = LoadRegistryStartupData(szProjectPLCSeries, szProjectM2GModel);
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				lret = Result(m_lpESAdapter.GetConnectionData(ref data));
			}
			return lret;
		}

		public uint SetConnectionDataReg(ref byte[] data, string szProjectPLCSeries, string szProjectM2GModel)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The adapter must accept the data before the startup data is saved, so data it
			// rejects is never saved.
			uint lret = Result(m_lpESAdapter.SetConnectionData(data));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				lret = SaveRegistryStartupData(szProjectPLCSeries, szProjectM2GModel);
			}
			return lret;
		}

		public uint GetStatusBarCnctString(ref string lpszStatusBarString)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.GetStatusBarCnctString(ref lpszStatusBarString));
		}

		public uint LoginUserAuthenticationForRM2M(string userName, string password, ref ushort resultOption, ref DateTime userInfoExpDate)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			uint lret = Result(m_lpESAdapter.LoginUserAuthenticationForRM2M(userName, password, ref userInfoExpDate));
			// resultOption is 0 on success and 1 on any failure. The detailed code stays in the
			// return value.
			resultOption = (ushort)(lret == CDZClientlibErr.DZCLILIB_SUCCESS ? 0 : 1);
			return lret;
		}

		public uint LogoutUserAuthenticationForRM2M()
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.LogoutUserAuthenticationForRM2M());
		}

		// パスワード有効期限切れ間近の警告メッセージ（メッセージがない場合は空）
		public uint PreCheckUserAuthenticationForRM2M(ref string warningMessage)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// A negative day count is an error. With 7 or fewer days left, the text for code
			// 0x15071003 is fetched. For example, 3 days gives the warning text, while 8 leaves an
			// empty string.
			int days = m_lpESAdapter.GetRM2MPasswordDaysLeft();
			if (days < 0)
			{
				return CDZClientlibErr.DZCLILIB_ERR;
			}
			warningMessage = string.Empty;
			if (days <= 7)
			{
				m_lpESAdapter.GetErrorMessage(0x15071003u, ref warningMessage);
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		// ---- 機種 ----

		public uint GetCnctCPU(ref string PlcType)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			string series = string.Empty;
			uint code = 0;
			// Only the type text reaches the caller; the series and code are dropped.
			return Result(m_lpESAdapter.GetCpuType(ref series, ref PlcType, ref code));
		}

		public bool GetCpuTypeCode(ref uint lunitcode)
		{
			if (m_lpESAdapter == null)
			{
				return false;
			}
			string series = string.Empty;
			string type = string.Empty;
			// Returns true only when the adapter returns 1. No error code is converted or stored
			// on failure.
			return m_lpESAdapter.GetCpuType(ref series, ref type, ref lunitcode) == 1;
		}

		public uint GetIdentificationPLCSeries(string stPLCSeriesData, string stM2GModel, ref string stPLCTypeData)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// For the M2GCPU series, a non-empty model name is returned as the type without a
			// catalog lookup.
			if (stPLCSeriesData == "M2GCPU" && !string.IsNullOrEmpty(stM2GModel))
			{
				stPLCTypeData = stM2GModel;
				return CDZClientlibErr.DZCLILIB_SUCCESS;
			}
			return (m_lpESAdapter.GetPLCTypeCatalog(null, stPLCSeriesData, ref stPLCTypeData) == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : CDZClientlibErr.DZCLILIB_ERR;
		}

		public uint GetStrProjectPLCType(string szProjectPLCSeries, string szM2GModel, ref string szProjectPLCType)
		{
			// A type stored in the registry takes priority, and even a stored empty string counts
			// as found. A missing key or value falls back to the catalog lookup by series and
			// model.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyName))
			{
				string value = (key == null) ? null : key.GetValue("PLCType") as string;
				if (value != null)
				{
					szProjectPLCType = value;
					return CDZClientlibErr.DZCLILIB_SUCCESS;
				}
			}
			return GetIdentificationPLCSeries(szProjectPLCSeries, szM2GModel, ref szProjectPLCType);
		}

		public uint GetStrProjectPLCSeriesFromPLCType(string szProjectPLCType, ref string szProjectPLCSeries)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return (m_lpESAdapter.GetPLCTypeCatalog(szProjectPLCType, null, ref szProjectPLCSeries) == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : CDZClientlibErr.DZCLILIB_ERR;
		}

		private static uint SetRegistryValue(string name, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyName))
			{
				// Null is written as an empty string because RegistryKey.SetValue rejects null.
				key.SetValue(name, value ?? string.Empty);
			}
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint SetStrPLCSeriesParameterReg(string stProjectPLCSeriesData)
		{
			return SetRegistryValue("PLCSeries", stProjectPLCSeriesData);
		}

		public uint SetStrPLCTypeParameterReg(string stProjectPLCTypeData)
		{
			return SetRegistryValue("PLCType", stProjectPLCTypeData);
		}

		public uint SetStrM2GModelParameterReg(string strM2GModel)
		{
			return SetRegistryValue("M2GModel", strM2GModel);
		}

		private uint GetUnitFunc(string lpszKind, ref uint uiFuncNo)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.GetUnitFunc(lpszKind, ref uiFuncNo));
		}

		public uint GetUnitFunc(ref uint uiFuncNo)
		{
			return GetUnitFunc("UnitFunc", ref uiFuncNo);
		}

		public uint GetUnitFuncEx(ref uint uiFuncNo)
		{
			return GetUnitFunc("UnitFuncEx", ref uiFuncNo);
		}

		public uint GetUnitFuncForFX5CPU(ref uint uiFuncNo)
		{
			// FX5CPU asks for the same "UnitFunc" kind as GetUnitFunc; only GetUnitFuncEx asks for
			// "UnitFuncEx".
			return GetUnitFunc("UnitFunc", ref uiFuncNo);
		}

		public uint GetExtendedAreaInformation(ref int dataSize, ref ushort extendedAreaFlag, ref uint extendedArea2Data)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.GetExtendedAreaInformation(ref dataSize, ref extendedAreaFlag, ref extendedArea2Data));
		}

		// ---- ロギング ----

		public uint DataLoggingWrite(int iMode, int iOperation, ushort usLoggingID, STLOGGINGPARAFILEDUM[] stLoggingParaFile)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// Same NUL trimming and size-bounded copy as in CDZClientlib. Array.Copy throws if an
			// entry's data is shorter than lFileDataSize.
			string[] names = new string[stLoggingParaFile.Length];
			byte[][] datas = new byte[stLoggingParaFile.Length][];
			for (int i = 0; i < stLoggingParaFile.Length; i++)
			{
				names[i] = stLoggingParaFile[i].strFileName.TrimEnd('\0');
				datas[i] = new byte[stLoggingParaFile[i].lFileDataSize];
				Array.Copy(stLoggingParaFile[i].lpbFileData, datas[i], datas[i].Length);
			}
			return Result(m_lpESAdapter.DataLoggingWrite(usLoggingID, names, datas));
		}

		public uint DataLoggingGetProgress(ref int iProgress)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.DataLoggingGetProgress(ref iProgress));
		}

		public uint DataLoggingGetWriteResult(ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// Ensures at least 10 error slots; a longer array passed in is reused.
			if (iIDError == null || iIDError.Length < LoggingIDCount)
			{
				iIDError = new int[LoggingIDCount];
			}
			return Result(m_lpESAdapter.DataLoggingGetWriteResult(ref usLoggingIDSts, iIDError));
		}

		public uint DataLoggingRegist(ushort usLoggingID, ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			uint lret = Result(m_lpESAdapter.DataLoggingRegist(usLoggingID));
			// The result buffers are refreshed even after a failed Regist, and the Regist status
			// is what is returned. Free and Delete below follow the same order.
			DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
			return lret;
		}

		public uint DataLoggingFree(int iMode, ushort usLoggingID, ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			uint lret = Result(m_lpESAdapter.DataLoggingFree(usLoggingID));
			DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
			return lret;
		}

		public uint DataLoggingDeletion(int iMode, int iOperation, ushort usLoggingID, STLOGGINGPARAFILEDUM[] stLoggingParaFile, ref ushort usLoggingIDSts, ref int[] iIDError)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			uint lret = Result(m_lpESAdapter.DataLoggingDelete(usLoggingID));
			DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
			return lret;
		}

		// 各ロギングIDの設定フォルダ、状態と書き込まれた設定のロギング種別
		private uint GetLoggingStates(ref ushort wDriveNo, string[] paths, ushort[] states, ushort[] types = null)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// When no type array is given, a throwaway array the length of states is passed, so
			// the adapter always receives one.
			return Result(m_lpESAdapter.DataLoggingGetState(ref wDriveNo, paths, states, types ?? new ushort[states.Length]));
		}

		public uint WorkDevice085Read(string plcSerieString, ref STWORKDEVICE_NO85 stWorkDevice85)
		{
			ushort drive = 0;
			string[] paths = new string[LoggingIDCount];
			ushort[] states = new ushort[LoggingIDCount];
			ushort[] types = new ushort[LoggingIDCount];
			// Reads the drive, folder paths, states and types for all 10 IDs in one call.
			uint lret = GetLoggingStates(ref drive, paths, states, types);
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				stWorkDevice85.cCommonData.wDriveNo = drive;
				stWorkDevice85.cCommonData.wIndiviDataSize = LoggingIDCount;
				for (int i = 0; i < LoggingIDCount; i++)
				{
					STWORKDEVICE_NO85_INDIVIDUAL st = stWorkDevice85.acIndividualData[i];
					st.strFilePath = paths[i];
					st.strFileTitle = System.IO.Path.GetFileName(paths[i]);
					// A None state gives type 0 and progress 0; any other state gives its type and
					// progress 100. wPreservation is 1 only for Running or Triggered.
					st.wLoggingType = (ushort)(states[i] != (ushort)PlcLoggingState.None ? types[i] : 0);
					st.wLoggingStatus = states[i];
					st.wProgres = (ushort)(states[i] != (ushort)PlcLoggingState.None ? 100 : 0);
					st.wPreservation = (ushort)(states[i] == (ushort)PlcLoggingState.Running || states[i] == (ushort)PlcLoggingState.Triggered ? 1 : 0);
				}
			}
			return lret;
		}

		public uint WorkDevice090Read(ref STWORKDEVICE_NO90 stWorkDevice90)
		{
			ushort drive = 0;
			string[] paths = new string[LoggingIDCount];
			ushort[] states = new ushort[LoggingIDCount];
			uint lret = GetLoggingStates(ref drive, paths, states);
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// wState is 1 when any ID is Running or Triggered, and wEndStatus is 1 when any ID
				// is Triggered. For example, states Running, None, ... give 1 and 0.
				stWorkDevice90.wState = (ushort)(Array.Exists(states, s => s == (ushort)PlcLoggingState.Running || s == (ushort)PlcLoggingState.Triggered) ? 1 : 0);
				stWorkDevice90.wEndStatus = (ushort)(Array.Exists(states, s => s == (ushort)PlcLoggingState.Triggered) ? 1 : 0);
			}
			return lret;
		}

		public uint WorkDevice104Read(ref STWORKDEVICE_NO104 stWorkDevice104)
		{
			ushort drive = 0;
			string[] paths = new string[LoggingIDCount];
			ushort[] states = new ushort[LoggingIDCount];
			uint lret = GetLoggingStates(ref drive, paths, states);
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				ushort running = 0;
				ushort triggered = 0;
				ushort registered = 0;
				// Bit i stands for logging ID index i. For example, ID 0 Running and ID 3
				// Triggered give running 0x0009 and triggered 0x0008. registered counts IDs whose
				// state value is at least Registered's, so it depends on PlcLoggingState's numeric
				// order.
				for (int i = 0; i < LoggingIDCount; i++)
				{
					if (states[i] == (ushort)PlcLoggingState.Running || states[i] == (ushort)PlcLoggingState.Triggered)
					{
						running |= (ushort)(1 << i);
					}
					if (states[i] == (ushort)PlcLoggingState.Triggered)
					{
						triggered |= (ushort)(1 << i);
					}
					if (states[i] >= (ushort)PlcLoggingState.Registered)
					{
						registered++;
					}
				}
				stWorkDevice104.wDirectStateFlg = running;
				stWorkDevice104.wDirectMoveFlg = triggered;
				// The direct error flag is written as 0 on every successful read.
				stWorkDevice104.wDirectErrFlg = 0;
				stWorkDevice104.wDirectChangeRefUnitNum = registered;
			}
			return lret;
		}

		// ---- ファイル ----

		public uint GetAllFileListForLFN(string Dir, ref STFILELIST_LLUTIL[] stFileListAry, ref int FileCount)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The adapter fills the list array and count directly; no field mapping happens here.
			return Result(m_lpESAdapter.GetAllFileList(Dir, ref stFileListAry, ref FileCount));
		}

		public uint DataLoggingRead(string strFileName)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.FileRead(strFileName));
		}

		public uint DataLoggingGetSize(ref int iSize)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.FileGetSize(ref iSize));
		}

		public uint DataLoggingGetData(ref int iOffset, ref int iSize, byte[] abFileData)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.FileGetData(ref iOffset, ref iSize, abFileData));
		}

		public uint Delete(string strFileName)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.Delete(strFileName));
		}

		public uint DeleteDirectory(string strFileName)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.DeleteDirectory(strFileName));
		}

		// M2Gのファイル読出し（失敗時はESのエラーコードを返す）
		public uint M2GReadFile(string fileName, ushort command)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// On failure, the adapter's raw last error is returned without conversion, and
			// m_lpdzErr is not updated. The two M2G methods below behave the same way.
			return (m_lpESAdapter.M2GReadFile(fileName, command) == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : m_lpESAdapter.GetLastError();
		}

		public uint M2GGetSize(ref int size)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return (m_lpESAdapter.M2GGetSize(ref size) == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : m_lpESAdapter.GetLastError();
		}

		public uint M2GGetDataFile(ref int startAddress, ref int size, ref byte[] data)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return (m_lpESAdapter.M2GGetDataFile(ref startAddress, ref size, data) == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : m_lpESAdapter.GetLastError();
		}

		// ---- デバイス ----

		public uint DeviceAllRead(uint uiLength, string strDevice, ref uint[] lpvData)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			ushort[] values = null;
			uint lret = Result(m_lpESAdapter.DeviceBlockRead(strDevice, uiLength, ref values));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				// The caller's array is reused when long enough, so entries past the read length
				// keep their old values. Each word is widened to uint.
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
			uint lret = CheckPLCType();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				lret = DeviceAllRead(uiLength, strDevice, ref lpvData);
			}
			return lret;
		}

		public uint ConvertToEDevCodeFromString(string szPLCSeries, string szM2GModel, string strDeviceName, EDeviceName2 stEdevName)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			byte devCode = 0;
			byte extCode = 0;
			uint devNo = 0;
			uint extNo = 0;
			ushort devMod = 0;
			ushort devModInfo = 0;
			// All six parts, including the modifier info, are copied into the struct only when the
			// conversion succeeds.
			uint lret = Result(m_lpESAdapter.ConvertToDeviceCode(strDeviceName, ref devCode, ref devNo, ref devMod, ref devModInfo, ref extCode, ref extNo));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				stEdevName.cDevCode = devCode;
				stEdevName.wDevNo = devNo;
				stEdevName.wDevMod = devMod;
				stEdevName.wDevModInfo = devModInfo;
				stEdevName.cExtCode = extCode;
				stEdevName.wExtNo = extNo;
			}
			return lret;
		}

		public uint ConvertToStringFromEDevCode(string szPLCSeries, string szM2GModel, EDeviceName2 stEdevName, ref string strDeviceName)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// Passes the stored parts unchanged; unlike CDZClientlib, no bits are repacked between
			// wDevNo and wExtNo.
			return Result(m_lpESAdapter.ConvertToDeviceString(stEdevName.cDevCode, stEdevName.wDevNo, stEdevName.wDevMod, stEdevName.wDevModInfo, stEdevName.cExtCode, stEdevName.wExtNo, ref strDeviceName));
		}

		// ---- FTP転送 ----

		public uint FTPTransferTest(ushort uiLogID, int iFtpServerType, string strServer, string strUser, string strPassword, string strDirectory, int iFtpMode, int iPortNumber)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			ushort result = 0;
			// The port comes from the caller. A successful call with a non-zero result stores that
			// result as the last error and returns DZCLILIB_ERR.
			uint lret = Result(m_lpESAdapter.FTPTransferTest(uiLogID, strServer, strUser, strPassword, strDirectory, iPortNumber, ref result));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS && result != 0)
			{
				m_lpdzErr.SetLastErrorCode(result);
				lret = CDZClientlibErr.DZCLILIB_ERR;
			}
			return lret;
		}

		public uint GetForwardState(ref STFORDSTATE_LLUTIL[] stFordStateDataAry, bool isFX5CPU)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The adapter fills the state array directly.
			return Result(m_lpESAdapter.GetForwardState(ref stFordStateDataAry));
		}

		public uint GetErrHistoryData(ref STFORDHISTORY_LLUTIL[] stErrHisDataAry)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return Result(m_lpESAdapter.GetErrHistoryData(ref stErrHisDataAry));
		}

		// ---- プログラムCRC ----

		public uint GetProgramNumber(string[] programFileNameList, ref ushort[] programNoList)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The output list is reallocated when it is null or shorter than the name list, so
			// every file name has a slot.
			if (programNoList == null || programNoList.Length < programFileNameList.Length)
			{
				programNoList = new ushort[programFileNameList.Length];
			}
			return Result(m_lpESAdapter.GetProgramNumber(programFileNameList, programNoList));
		}

		public uint GetCRCInformation(ref int reqAnsInfo, ref int fileCount, ushort[] programFileNoList, ref ulong gvlCrc, ref int cpuParamCrc, ref ulong[] programFileCrcList)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// There is one CRC slot per program number, so 3 numbers give fileCount 3. The list
			// and the count are replaced only on success.
			ulong[] crcs = new ulong[programFileNoList.Length];
			uint lret = Result(m_lpESAdapter.GetCRCInformation(programFileNoList, crcs, ref gvlCrc, ref cpuParamCrc));
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				programFileCrcList = crcs;
				fileCount = crcs.Length;
			}
			return lret;
		}

		// ---- エラーメッセージ ----

		public uint GetErrorMessage(ref string strErrMessage)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// The unsupported-CPU code takes priority and is returned instead of a text. Otherwise
			// the text is looked up for the adapter's own last error, not for the code in
			// m_lpdzErr.
			if (m_lpdzErr.GetLastErrorCode() == CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU)
			{
				return CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU;
			}
			m_lpESAdapter.GetErrorMessage(m_lpESAdapter.GetLastError(), ref strErrMessage);
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetErrorMessageFromErrCode(uint dwLastErrorCode, ref string strMsg)
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			// An adapter result of 1 means the text was found; anything else returns DZCLILIB_ERR.
			return (m_lpESAdapter.GetErrorMessage(dwLastErrorCode, ref strMsg) == 1) ? CDZClientlibErr.DZCLILIB_SUCCESS : CDZClientlibErr.DZCLILIB_ERR;
		}
	}
}
