/*
 * Wraps an ESAdapter behind status-code methods for PLC data logging, registry startup data and
 * error reporting. Initialize replaces the adapter and picks a connection-info name and PLC type
 * ID from the series string. Most public operations first return DZCLILIB_UNINITIALIZE when the
 * adapter is null, then call the adapter and treat a result other than 1 as failure. Failures go
 * through GetPlatformErrorCode, which records the adapter's raw last error in m_lpdzErr and maps
 * it to a library code. Dispose or the finalizer frees the native logging parameter block and
 * disposes the adapter, after which adapter-backed methods return the uninitialized code or false.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.CommunicationAdapter;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
	public unsafe partial class CDZClientlib2 : IDisposable
	{
		private global::CDZClientManager* m_lpdzClientManager;		// クライアントマネージャ
		private global::CDZClient* m_lpdzClient;						// クライアント
		private global::CDZClient* m_lpdzCabClient;					// CAB専用(擬似PLC CPU)
		private global::STOBJECTID* m_lpstProjectID;					// プロジェクトID
		private global::STOBJECTID* m_lpstCnctID;						// 接続情報ID
		/// <summary>
		/// Native block of 11 twelve-byte entries, each holding a buffer handle at offset 4;
		/// DestoryLoggingParaFile frees the buffers and the block and resets this to null.
		/// </summary>
		private global::_STWLOGGINGPARAFILE* m_lpstwLoggingParaFile;
		/// <summary>
		/// Set by Initialize from the series and model, and stays 0 until then.
		/// </summary>
		private int m_PLCTypeID;
		private void* m_Handle;
		/// <summary>
		/// Code page passed to Initialize, stored as given.
		/// </summary>
		private int m_lCodePage;
		/// <summary>
		/// Receives the raw adapter error in GetPlatformErrorCode before mapping; Dispose(true)
		/// disposes it last.
		/// </summary>
		private readonly CDZClientlibErr2 m_lpdzErr;					// エラー情報保持用
		private int m_bGX2bootFlg;
		/// <summary>
		/// Null only after ReleaseResources runs; the constructor and Initialize each create a
		/// fresh instance, so the null checks below detect a disposed object.
		/// </summary>
		private ESAdapter m_lpESAdapter;

		/// <summary>
		/// Frees the logging parameter block and each entry's buffer.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr GlobalFree(IntPtr hMem);

		public CDZClientlib2()
		{
			// Created here because the field is readonly and Dispose(true) disposes it.
			m_lpdzErr = new CDZClientlibErr2();					// エラー情報保持用
			m_lpdzClientManager = null;					// クライアントマネージャ
			m_lpdzClient = null;						// クライアント
			m_lpstwLoggingParaFile = null;

			m_PLCTypeID = 0;

			m_Handle = null;
			// An adapter exists from construction onward, so IsProjectOpened returns 1 even before
			// Initialize.
			m_lpESAdapter = new ESAdapter();
		}

		/// <summary>
		/// Runs only from Dispose(true); Terminate is called while the adapter and logging block
		/// still exist, and ReleaseResources frees them afterwards.
		/// </summary>
		private void Destroy()
		{
			Terminate();					// 終了処理
			ReleaseResources();
		}

		/// <summary>
		/// Shared by both dispose paths; each field is nulled after release, so a second call
		/// releases nothing twice.
		/// </summary>
		private void ReleaseResources()
		{
			DestoryLoggingParaFile();		// wLoggingParaFileの情報を11 File分, つまり0-10 File分を削除

			ESAdapter adapter = m_lpESAdapter;
			if (adapter != null)
			{
				((IDisposable)adapter).Dispose();
				m_lpESAdapter = null;
			}
		}

		/// <summary>
		/// Discards any existing adapter and builds a new one before knowing whether initialization
		/// succeeds. Series matching is ordinal and case-sensitive, so an unmatched string such as
		/// "fx5cpu" falls through to the RCPUCnctInfo branch with type ID 4101.
		/// </summary>
		public uint Initialize(IntPtr hwnd, int lCodePage, string lpszProcessName, string lpszplcSeries, string lpszM2GModel)
		{
			int iRet;
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;

			m_lCodePage = lCodePage;
			if (m_lpESAdapter != null)
			{
				((IDisposable)m_lpESAdapter).Dispose();
			}
			m_lpESAdapter = new ESAdapter();

			// シリーズがFX5CPUの場合
			if (lpszplcSeries == "FX5CPU")
			{
				// ESを初期化
				iRet = m_lpESAdapter.Initialize("FX5CPUCnctInfo");
				m_PLCTypeID = 528;
			}
			// シリーズがLHCPUの場合
			else if (lpszplcSeries == "LHCPU")
			{
				// ESを初期化
				iRet = m_lpESAdapter.Initialize("LHCPUCnctInfo");
				m_PLCTypeID = 4625;
			}
			// シリーズがM2GCPUの場合
			else if (lpszplcSeries == "M2GCPU")
			{
				// Only the exact model "MX-R" selects the model M name; any other model string,
				// including null, selects model F.
				if (lpszM2GModel == "MX-R")
				{
					// ESを初期化
					iRet = m_lpESAdapter.Initialize("M2GCPUModelMCnctInfo");
					m_PLCTypeID = 7690;
				}
				else
				{
					// ESを初期化
					iRet = m_lpESAdapter.Initialize("M2GCPUModelFCnctInfo");
					m_PLCTypeID = 7731;
				}
			}
			// シリーズがRの場合
			else
			{
				// ESを初期化
				iRet = m_lpESAdapter.Initialize("RCPUCnctInfo");
				m_PLCTypeID = 4101;
			}

			// m_PLCTypeID is already set even when adapter initialization failed; only a result of
			// exactly 1 counts as success, and a failure reports the internal-error code rather
			// than the adapter's last error.
			if (1 != iRet)
			{
				lret = CDZClientlibErr.DNaviZERO_INTERNALERR;
			}

			return lret;
		}

		public uint CreateProject()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint CreatePLCSeriesSettingProject(string stPLCSeries, string stPLCType)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint CloseProject()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public int GetCodePageByThreadCulture()
		{
			return 932;
		}

		/// <summary>
		/// Reports only whether an adapter object exists: 1 after construction or Initialize, 0
		/// after disposal.
		/// </summary>
		public int IsProjectOpened()
		{
			if (m_lpESAdapter == null)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}

		/// <summary>
		/// The adapter's SetDrive result is not examined, so this returns success whenever an
		/// adapter exists.
		/// </summary>
		public uint SetDriveData(ushort wDriveNo)
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			m_lpESAdapter.SetDrive(wDriveNo);

			return lret;
		}

		/// <summary>
		/// CheckPLCType runs first; the adapter's logging session is opened only when it returns
		/// success, otherwise its code is returned unchanged.
		/// </summary>
		public uint DataLoggingOpen()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			lret = CheckPLCType();
			if (lret == CDZClientlibErr.DZCLILIB_SUCCESS)
			{
				if (m_lpESAdapter.DataLoggingOpen() != 1)
				{
					lret = GetPlatformErrorCode();
				}
			}

			return lret;
		}

		public uint DataLoggingClose()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			// Native parameter buffers are released before the adapter close, so they are gone
			// even when the close then fails.
			DestoryLoggingParaFile();	// wLoggingParaFileの情報を11 File分, つまり0-10 File分を削除

			if (m_lpESAdapter.DataLoggingClose() != 1)
			{
				lret = GetPlatformErrorCode();
			}

			return lret;
		}

		public uint DataLoggingRequestCancel()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint DataLoggingRun(ushort wLoggingID)
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			if (m_lpESAdapter.DataLoggingRun(wLoggingID) != 1)
			{
				lret = GetPlatformErrorCode();
			}

			return lret;
		}

		public uint DataLoggingTriggerOn(ushort wLoggingID)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint DataLoggingStop(ushort wLoggingID)
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			if (m_lpESAdapter.DataLoggingStop(wLoggingID) != 1)
			{
				lret = GetPlatformErrorCode();
			}

			return lret;
		}

		public uint DeleteDirectoryCancel()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			if (m_lpESAdapter.DeleteDirectoryCancel() != 1)
			{
				lret = GetPlatformErrorCode();
			}

			return lret;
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

		/// <summary>
		/// Uses the same series-to-name rules as Initialize; on failure it returns the adapter's
		/// raw last error, without GetPlatformErrorCode mapping it or recording it in m_lpdzErr.
		/// </summary>
		public uint LoadRegistryStartupData(string szProjectPLCSeries, string szProjectM2GModel)
		{
			int iRet;
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;

			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			if (szProjectPLCSeries == "FX5CPU")	// 保存するPLCシリーズがFX5の場合
			{
				// レジストリからES起動情報を読み込む
				iRet = m_lpESAdapter.LoadRegistryStartupData("FX5CPUCnctInfo");
			}
			else if (szProjectPLCSeries == "LHCPU")	// 保存するPLCシリーズがLHの場合
			{
				// レジストリからES起動情報を読み込む
				iRet = m_lpESAdapter.LoadRegistryStartupData("LHCPUCnctInfo");
			}
			else if (szProjectPLCSeries == "M2GCPU")	// 保存するPLCシリーズがMNの場合
			{
				if (szProjectM2GModel == "MX-R")
				{
					// レジストリからES起動情報を読み込む
					iRet = m_lpESAdapter.LoadRegistryStartupData("M2GCPUModelMCnctInfo");
				}
				else
				{
					// レジストリからES起動情報を読み込む
					iRet = m_lpESAdapter.LoadRegistryStartupData("M2GCPUModelFCnctInfo");
				}
			}
			else	// 保存するPLCシリーズが上記以外の場合
			{
				// レジストリからES起動情報を読み込む
				iRet = m_lpESAdapter.LoadRegistryStartupData("RCPUCnctInfo");
			}

			// ES起動情報の読み込みに失敗した場合
			if (iRet != 1)
			{
				// 最後に発生したエラーのERRORCODEを取得
				lret = m_lpESAdapter.GetLastError();
			}
			return lret;
		}

		/// <summary>
		/// Picks names by the same rules as LoadRegistryStartupData, so a save and a load with the
		/// same arguments use the same name; failure likewise returns the raw adapter error.
		/// </summary>
		public uint SaveRegistryStartupData(string szProjectPLCSeries, string szProjectM2GModel)
		{
			int iRet;
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;

			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			if (szProjectPLCSeries == "FX5CPU")	// 保存するPLCシリーズがFX5の場合
			{
				// マイコン種別またはシリーズ名からES起動情報をレジストリにセーブ
				iRet = m_lpESAdapter.SaveRegistryStartupData("FX5CPUCnctInfo");
			}
			else if (szProjectPLCSeries == "LHCPU")	// 保存するPLCシリーズがLHの場合
			{
				// マイコン種別またはシリーズ名からES起動情報をレジストリにセーブ
				iRet = m_lpESAdapter.SaveRegistryStartupData("LHCPUCnctInfo");
			}
			else if (szProjectPLCSeries == "M2GCPU")	// 保存するPLCシリーズがMNの場合
			{
				if (szProjectM2GModel == "MX-R")
				{
					// マイコン種別またはシリーズ名からES起動情報をレジストリにセーブ
					iRet = m_lpESAdapter.SaveRegistryStartupData("M2GCPUModelMCnctInfo");
				}
				else
				{
					// マイコン種別またはシリーズ名からES起動情報をレジストリにセーブ
					iRet = m_lpESAdapter.SaveRegistryStartupData("M2GCPUModelFCnctInfo");
				}
			}
			else	// 保存するPLCシリーズが上記以外の場合
			{
				// マイコン種別またはシリーズ名からES起動情報をレジストリにセーブ
				iRet = m_lpESAdapter.SaveRegistryStartupData("RCPUCnctInfo");
			}
			// ES起動情報のセーブに失敗した場合
			if (iRet != 1)
			{
				// 最後に発生したエラーのERRORCODEを取得
				lret = m_lpESAdapter.GetLastError();
			}

			return lret;
		}

		public uint ChangePLCType(int lPLCTypeID)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetPLCTypeChangeResult(ref ArrayList alResultData)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint WorkDeviceRead(int lInfomationNumber, ref int lplSize, ref byte[] lpvData)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		/// <summary>
		/// Displays the adapter's current last error. For the two listed codes the raw code is
		/// returned whatever the display returned; otherwise a display result of 0 returns the last
		/// error read again after the display, which may differ from ierrcode, and any other result
		/// returns success.
		/// </summary>
		public uint ShowNaviErrorMessage()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;

			uint ierrcode = 0x0;

			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			ierrcode = m_lpESAdapter.GetLastError();
			int iRet = m_lpESAdapter.ShowNaviErrorMessage(ierrcode);

			switch (ierrcode)
			{
			case 0x010A41DF: case 0x010A4123:
				return ierrcode;

			default:
				break;
			}

			if (iRet == 0)
			{
				lret = m_lpESAdapter.GetLastError();
			}

			return lret;
		}

		/// <summary>
		/// Returns the raw adapter code without the mapping done by GetPlatformErrorCode.
		/// </summary>
		public uint GetNaviErrorCode()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;

			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			lret = m_lpESAdapter.GetLastError();

			return lret;
		}

		public uint SetCompulsionReconnectEtherDirect()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;

			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			m_lpESAdapter.SetCompulsionReconnectEtherDirect();

			return lret;
		}

		/// <summary>
		/// With no adapter this returns DZCLILIB_UNINITIALIZE before CheckSupportCPU runs.
		/// </summary>
		public uint CheckPLCType()
		{
			if (m_lpESAdapter == null)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}

			// 未対応の機種かチェック
			return CheckSupportCPU();
		}

		public uint AnalysisingSystemDataToRead(string stSearchSystemFile, ref string[] stLoggingFileList, ref uint lgetcompStatus, ref uint lgetpcFlg, ref int ISystemFileCount, ref int IFileVersion)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint UpdateSystemDataToWrite(string stSystemFile, ArrayList stLoggingFileList, int ITagetMemorySelectIndex)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint UpdateNewSystemDataToWrite(string stSystemFile, ArrayList stLoggingFileList, int ITagetMemorySelectIndex)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		/// <summary>
		/// Returns false rather than an error code when no adapter exists, so callers cannot tell
		/// that case apart from an adapter failure.
		/// </summary>
		public bool M2GOpen()
		{
			if (m_lpESAdapter == null)
			{
				return false;
			}
			return m_lpESAdapter.M2GOpen();
		}

		public bool M2GClose()
		{
			if (m_lpESAdapter == null)
			{
				return false;
			}
			return m_lpESAdapter.M2GClose();
		}

		private uint InitializePlatform(uint dwCodePage, uint dwProjectCodePage, int lApplicationType, void* szProcessName)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private uint TerminatePlatform()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private uint TerminatePlatformProject()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		//------------------------------
		// プラットフォームから返されるエラーコードをDZClientlibのエラーコードに変換する
		private uint GetPlatformErrorCode()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			uint erres;    // 変換用

			// The last error is read once and stored in m_lpdzErr before mapping, so the raw code
			// stays available after the mapped one is returned.
			erres = m_lpESAdapter.GetLastError();
			m_lpdzErr.SetLastErrorCode(erres);

			//-------
			// エラーコードを変換する
			// エラーなし
			if (erres == 0)
			{
				// Zero means the adapter failed without setting a code, and it is reported as an
				// internal error.
				lret = CDZClientlibErr.DNaviZERO_INTERNALERR;
			}
			else if (erres == 0x15061101)
			{
				// Checked before the top-byte test below, which would otherwise send this code to
				// the communication error.
				lret = m_lpdzErr.ChgErrCode(0x15061101);
			}
			// ライブラリname中のファイルが見つからない
			else if ((erres == 0x010A41C5) ||
				(erres == 0x010A4123) ||
				(erres == 0x010A4022))
			{
				// 0x010A4123 is caught here ahead of the 0x010A0000 group below, so it never goes
				// through ChgErrCode.
				lret = CDZClientlibErr.DNaviZERO_FILENOTFOUNDERR;
			}
			else if (0x15000000 == (erres & 0xFF000000))
			{
				// Any other code whose top byte is 0x15 lands here, e.g. 0x15020000 & 0xFF000000 =
				// 0x15000000.
				lret = CDZClientlibErr.DNaviZERO_COMMUNICATIONERROR;
			}
			else
			{
				// The upper 16 bits select the group, e.g. 0x01800123 & 0xFFFF0000 = 0x01800000,
				// which maps to a communication error.
				uint major_code = erres & 0xFFFF0000;

				if (major_code == 0x01800000)
				{
					lret = CDZClientlibErr.DNaviZERO_COMMUNICATIONERROR;
				}
				else if (major_code == 0x010A0000)
				{
					lret = m_lpdzErr.ChgErrCode(erres);
					// Codes in this group that ChgErrCode leaves as an internal error are reported
					// as communication errors instead.
					if (lret == CDZClientlibErr.DNaviZERO_INTERNALERR)
					{
						lret = CDZClientlibErr.DNaviZERO_COMMUNICATIONERROR;
					}
				}
				else
				{
					// All remaining codes use ChgErrCode's result as is.
					lret = m_lpdzErr.ChgErrCode(erres);
				}
			}

			// The X format drops leading zeros, so a raw 0x01800123 is logged as 0x1800123.
			System.Diagnostics.Trace.WriteLine(string.Format("[{0}] {1}.", "CDZClientlib2::GetPlatformErrorCode", string.Format("ErrorCode DZ -> Logging =0x{0:X} -> 0x{1:X}", erres, lret)));
			return lret;
		}

		private uint GetDZClientManagerLastError()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private uint SetESProcessVersion()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private uint NeoWhoAreYou(ref int lPLCSeries, ref int lPLCType)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private uint GetUpdateTime(global::stUpdateTime* lpstUpdateTime)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		private void DestoryLoggingParaFile()	// wLoggingParaFileの情報を11 File分, つまり0-10 File分を削除
		{
			if (m_lpstwLoggingParaFile != null)
			{
				for (int i = 0; i < 11; i++)
				{
					// Each of the 11 entries is 12 bytes with a 32-bit handle at offset 4; entry
					// 3, for example, is read at byte 3*12+4 = 40.
					int* wLoggingParaFile = (int*)((byte*)m_lpstwLoggingParaFile + i * 12 + 4);
					// Zero marks an empty slot, and freed slots are zeroed, so the loop never
					// frees one twice.
					if (*wLoggingParaFile != 0)
					{
						GlobalFree((IntPtr)(*wLoggingParaFile));
						*wLoggingParaFile = 0;
					}
				}
				// The block itself is freed after its entries, and the field is nulled so later
				// calls skip everything.
				GlobalFree((IntPtr)m_lpstwLoggingParaFile);
				m_lpstwLoggingParaFile = null;
			}

			// Keeps this object reachable until the frees finish, so the finalizer cannot run
			// during them.
			GC.KeepAlive(this);
		}

		// CC-Link　IE CSの専用機器書込みファイル読出し用擬似PLC生成
		public uint CreateCabClient()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		// CC-Link　IE CSの専用機器書込みファイル読出し用擬似PLC削除
		public uint DeleteCabClient()
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		//--GX2BootのFlgセット
		public void SetGX2bootFlg(int Flg, string PLCType)
		{
			return;
		}

		public int SaveProjectParameterReg()
		{
			return (0);
		}

		public int GetProjectParameter(STPROJECTPARAMETER lpProParam)
		{
			return (0);
		}

		public uint ClearFTPTransferError()
		{
			uint lret = CDZClientlibErr.DZCLILIB_SUCCESS;
			if (m_lpESAdapter == null)
			{
				lret = CDZClientlibErr.DZCLILIB_UNINITIALIZE;
				return lret;
			}

			if (m_lpESAdapter.ClearFTPTransferError() == 0)
			{
				lret = GetPlatformErrorCode();
			}

			return lret;
		}

		public uint GetAllSystemFileDataToRead(string stSearchSystemFile, global::_STCPUFILELIST_WRAP* stSystemInfoList, ref uint lgetpcFlg, ref int lFileVersion)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint CreateSystemFileNameList(ref string[] stFileNameList, global::_STCPUFILELIST_WRAP* stSystemInfoList, ref uint lgetcompStatus)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		public uint GetAllSystemFileDataToWrite(string stSearchSystemFile, global::_STCPUFILELIST_WRAP* stSystemInfoList, ushort* ISystemFilePcflg, int* ISystemFileVersion)
		{
			return CDZClientlibErr.DZCLILIB_SUCCESS;
		}

		/// <summary>
		/// Dispose(true) runs Destroy and then disposes m_lpdzErr in finally, so the error holder
		/// is disposed even if Destroy throws; the finalizer path skips Terminate and only frees
		/// native memory and the adapter.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					((IDisposable)m_lpdzErr).Dispose();
				}
			}
			else
			{
				ReleaseResources();
			}
		}

		~CDZClientlib2()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running ReleaseResources again after explicit disposal.
			GC.SuppressFinalize(this);
		}
	}
}
