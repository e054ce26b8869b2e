/*
 * Forwards system-data, connection-info, registry-startup, program-number, CRC and RM2M
 * user-authentication requests to the client held in m_DZClient, choosing CDZClientlib2 or
 * CDZClientlib by runtime type and passing back the uint codes from CDZClientlibErr. It also keeps
 * the GXW3 project state: a connected flag (m_gxw3ProjectConnected) and a call ID read from
 * ProjectData.GXW3ProjectData. The GXW3 project is closed through GXW3ProjectAccessor and its data
 * reset on initialize or terminate. Label lookups run through a chain of GetLabelInfo overloads.
 * That chain splits a label path into a prefix and an object name, rejects FB instances, and asks
 * the accessor for the assigned device and type. It then converts the type to DataType with a
 * size, adjusts timer/counter device names, and for safety CPUs checks the safety category. Label
 * lookups succeed only after the connected flag is set true and GXW3ProjectData holds a non-null
 * CallID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理クラス
    /// </summary>
    public partial class DataManager
    {
        /// <summary>
        /// システムデータを更新する
        /// </summary>
        /// <param name="stSystemFile">システムファイル名</param>
        /// <param name="LloggingList">ログリスト</param>
        /// <param name="ItargetTypeSelectIndex">ターゲットタイプ選択インデックス</param>
        /// <returns>成功はNO_ERR,エラーの時は、エラーコード</returns>
        public uint UpdateSystemDataToWrite(string stSystemFile, System.Collections.ArrayList LloggingList, int ItargetTypeSelectIndex)
        {
            // With no client object every wrapper in this class returns DNaviZERO_INTERNALERR
            // instead of touching the client, so callers can call these methods before
            // initialization and just get an error code.
            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The CDZClientlib2 test comes first and gets its own cast. Any other non-null
                // client is handled as CDZClientlib in the else branch. Arguments are passed on
                // unchanged and the client's return code is passed back as is.
                return ((DZClientlib.CDZClientlib2)m_DZClient).UpdateSystemDataToWrite(stSystemFile, LloggingList, ItargetTypeSelectIndex);
            }
            else
            {
                return ((DZClientlib.CDZClientlib)m_DZClient).UpdateSystemDataToWrite(stSystemFile, LloggingList, ItargetTypeSelectIndex);
            }
        }

        /// <summary>
        /// システムデータを更新する
        /// </summary>
        /// <param name="stSystemFile">システムファイル名</param>
        /// <param name="LloggingList">ログリスト</param>
        /// <param name="ItargetTypeSelectIndex">ターゲットタイプ選択インデックス</param>
        /// <returns>成功はNO_ERR,エラーの時は、エラーコード</returns>
        public uint UpdateNewSystemDataToWrite(string stSystemFile, System.Collections.ArrayList LloggingList, int ItargetTypeSelectIndex)
        {
            // Same null and type dispatch as UpdateSystemDataToWrite, but it calls the
            // UpdateNewSystemDataToWrite entry of the chosen client.
            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                return ((DZClientlib.CDZClientlib2)m_DZClient).UpdateNewSystemDataToWrite(stSystemFile, LloggingList, ItargetTypeSelectIndex);
            }
            else
            {
                return ((DZClientlib.CDZClientlib)m_DZClient).UpdateNewSystemDataToWrite(stSystemFile, LloggingList, ItargetTypeSelectIndex);
            }
        }

        /// <summary>
        /// 接続先情報を設定する
        /// </summary>
        /// <param name="lUnitType">ユニット種別</param>
        /// <param name="lProtocolType">プロトコル種別</param>
        /// <param name="lpszHostAddress">ホストアドレス</param>
        /// <param name="lIONumber">I/O番号</param>
        /// <param name="lTimeOut">タイムアウト時間</param>
        /// <param name="wRetryCnt">リトライ回数</param>
        /// <param name="multiSetting">マルチコネクション切替(0: off 1: on)</param>
        /// <param name="portNumber">ポート番号(TCP/IPでは送信先ポート番号, UDP/IPでは送受信先ポート番号)</param>
        /// <param name="baudRate">伝送速度</param>
        /// <param name="destinationPortNumber">接続先ポート番号</param>
        /// <param name="sourceNetworkNumber">ネットワーク番号(送信元局)</param>
        /// <param name="sourceStationNumber">ステーション番号(送信元局)</param>
        /// <param name="networkNumber">ネットワーク番号</param>
        /// <param name="stationNumber">ステーション番号</param>
        /// <returns>成功はNO_ERR,エラーの時は、エラーコード</returns>
        public uint SetCnctInfo(int lUnitType, int lProtocolType, string lpszHostAddress,
            int lIONumber, int lTimeOut, ushort wRetryCnt, int multiSetting, int portNumber, int baudRate,
            int sourceNetworkNumber, int sourceStationNumber, int networkNumber, int stationNumber,
            int destinationPortNumber = 0)
        {
            // SetCnctInfo is only forwarded to CDZClientlib2. A non-null client of any other type
            // falls through to DZCLILIB_ERR below rather than being cast.
            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The client takes the M2G flag as an int, so the bool from the project is turned
                // into 1 or 0. It is read from the project data at call time, so the project must
                // already be loaded.
                int isM2GCPU = ProjectData.ProjectFileData.IsM2GCPU() ? 1 : 0; // 戻り値を変換
                // The client's argument order differs from this method's: destinationPortNumber,
                // the M2G flag and the M2G controller model name sit between baudRate and the
                // source network/station numbers. destinationPortNumber is 0 when the caller
                // leaves it out.
                return ((DZClientlib.CDZClientlib2)m_DZClient).SetCnctInfo(lUnitType, lProtocolType,
                    lpszHostAddress, lIONumber, lTimeOut, wRetryCnt, multiSetting, portNumber,
                    baudRate, destinationPortNumber, isM2GCPU,
                    ProjectData.ProjectFileData.GetM2GControllerModelName(),
                    sourceNetworkNumber, sourceStationNumber, networkNumber, stationNumber);
            }

            // Reached only for a non-null client that is not CDZClientlib2.
            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// 使用PLCシリーズの変更
        /// 変更がある場合、Plc接続切断、クライアント初期化
        /// </summary>
        public void ChangePcSeriese()
        {
            // The series and M2G model remembered in _pojectPLCSeriesNo and _pojectM2GModelNo are
            // compared with the project's current values taken through the singleton.
            DataManager dataManager = DataManager.GetInstance();

            // A series change always tears down the connection, drops the client reference and
            // reinitializes with the window handle, code page and process name stored in this
            // instance. The reference is cleared so no client object from before the change is
            // kept.
            if (_pojectPLCSeriesNo != dataManager.ProjectData.ProjectFileData.PCSeriesData)
            {
                dataManager.Terminate();
                m_DZClient = null;

                dataManager.InitilizeDZ(_hwnd, _iCodePage, _strProcessName);
            }
            else if (_pojectPLCSeriesNo == ProjectPLCSeriesNo.ePLCSeries_M2GCPU)
            {
                // A changed M2G model gets the same teardown and reinitialization as a series
                // change. An unchanged model only triggers the RM2M logout below.
                if (_pojectM2GModelNo != dataManager.ProjectData.ProjectFileData.M2GModelData)
                {
                    //M2G"使用PLC"を変更した場合 
                    //接続を切断し、DZClientlibをInitializeする
                    dataManager.Terminate();
                    m_DZClient = null;

                    dataManager.InitilizeDZ(_hwnd, _iCodePage, _strProcessName);
                }
                else
                {
                    //最後にログインした時間をリセットするためにログアウト
                    dataManager.LogoutUserAuthenticationForRM2M();
                }
            }
        }

        /// <summary>
        /// 接続先情報を取得する
        /// </summary>
        /// <param name="unitType"> ユニット種別</param>
        /// <param name="protcolType">プロトコル種別</param>
        /// <param name="hostAddress">ホストアドレス</param>
        /// <param name="IONumber"> I/O番号</param>
        /// <param name="timeout">タイムアウト値</param>
        /// <param name="retryCount">リトライ回数</param>
        /// <param name="multiSetting">マルチコネクション切替</param>
        /// <param name="portNumber">ポート番号</param>
        /// <param name="baudRate">伝送速度</param>
        /// <param name="destinationPortNumber">ポート番号(下位)</param>
        /// <param name="sourceNetworkNumber">ネットワーク番号(送信元局)</param>
        /// <param name="sourceStationNumber">ステーション番号(送信元局)</param>
        /// <param name="networkNumber">ネットワーク番号</param>
        /// <param name="stationNumber">ステーション番号</param>
        /// <returns>成功はNO_ERR,エラーの時は、エラーコード</returns>
        public uint GetCnctInfo(
            ref int unitType,
            ref int protcolType,
            ref string hostAddress,
            ref int IONumber,
            ref int timeout,
            ref ushort retryCount,
            ref int multiSetting,
            ref int portNumber,
            ref int baudRate,
            ref int destinationPortNumber,
            ref int sourceNetworkNumber,
            ref int sourceStationNumber,
            ref int networkNumber,
            ref int stationNumber)
        {
            // Only CDZClientlib2 can report connection info. When the client is missing or of
            // another type the ref arguments are left exactly as the caller passed them.
            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Unlike SetCnctInfo, the ref arguments here are passed in the same order as this
                // method declares them, with destinationPortNumber right after baudRate.
                return ((DZClientlib.CDZClientlib2)m_DZClient).GetCnctInfo(
                    ref unitType,
                    ref protcolType,
                    ref hostAddress,
                    ref IONumber,
                    ref timeout,
                    ref retryCount,
                    ref multiSetting,
                    ref portNumber,
                    ref baudRate,
                    ref destinationPortNumber,
                    ref sourceNetworkNumber,
                    ref sourceStationNumber,
                    ref networkNumber,
                    ref stationNumber);
            }

            // Reached only for a non-null client that is not CDZClientlib2.
            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// 開始時のデータを読み出し、読み出したデータをもとに共通データを初期化する。
        /// </summary>
        /// <param name="plcSeriesNo">PLCシリーズ番号</param>
        /// <returns></returns>
        public uint LoadRegistryStartupData(ProjectPLCSeriesNo plcSeriesNo)
        {
            // Only CDZClientlib2 supports registry startup data; a null client and other client
            // types return different error codes.
            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The series name is chosen by testing plcSeriesNo against RCPU, FX5, LH and M2G
                // in that order, so the first matching test decides. Every branch, including the
                // fallback, overwrites the empty start value.
                string series = "";
                DataManager dataManager = DataManager.GetInstance();
                if (dataManager.ProjectData.ProjectFileData.IsRCPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.RCPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsFX5CPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.FX5CPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsLHCPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.LHCPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsM2GCPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.M2GCPUSeriesName;
                }
                else
                {
                    // 未知の値の場合は通信設定としてはRCPUを使うので、念のため
                    series = Properties.Resources.RCPUSeriesName;
                }

                // The M2G controller model name comes from the project data, not from plcSeriesNo,
                // so it is passed even when the chosen series is not M2G.
                return ((DZClientlib.CDZClientlib2)m_DZClient).LoadRegistryStartupData(series, dataManager.ProjectData.ProjectFileData.GetM2GControllerModelName());
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// 現在の共通データをレジストリに保存する。
        /// </summary>
        /// <param name="plcSeriesNo">PLCシリーズ番号</param>
        /// <returns></returns>
        public uint SaveRegistryStartupData(ProjectPLCSeriesNo plcSeriesNo)
        {
            // Mirrors LoadRegistryStartupData. The series mapping is duplicated here and must stay
            // identical, or data would be saved under a different series name than it is loaded
            // from.
            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Same RCPU, FX5, LH, M2G test order and RCPU fallback as the load path.
                string series = "";
                DataManager dataManager = DataManager.GetInstance();
                if (dataManager.ProjectData.ProjectFileData.IsRCPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.RCPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsFX5CPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.FX5CPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsLHCPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.LHCPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsM2GCPUProjectPLCSeriesNo(plcSeriesNo))
                {
                    series = Properties.Resources.M2GCPUSeriesName;
                }
                else
                {
                    // 未知の値の場合は通信設定としてはRCPUを使うので、念のため
                    series = Properties.Resources.RCPUSeriesName;
                }

                // Saves under the chosen series name together with the project's M2G controller
                // model name.
                return ((DZClientlib.CDZClientlib2)m_DZClient).SaveRegistryStartupData(series, dataManager.ProjectData.ProjectFileData.GetM2GControllerModelName());
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// PLCプログラムファイルリストからプログラム番号リストを取得する。
        /// </summary>
        /// <param name="programFileNameList">プログラムファイル名リスト</param>
        /// <param name="programNoList">プログラム番号リスト</param>
        /// <returns></returns>
        public uint GetProgramNumber(List<string> programFileNameList, out List<ushort> programNoList)
        {
            // The out list is created before any return, so callers always get a list object,
            // empty on the error paths.
            programNoList = new List<ushort>();

            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The buffer is sized to the number of file names, so three names give a
                // three-element array for the client to fill by ref.
                ushort[] ProgramNoList = new ushort[programFileNameList.Count];
                uint iRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetProgramNumber(programFileNameList.ToArray(), ref ProgramNoList);
                // Every element is copied whatever iRet says, so on failure the list still has one
                // entry per array element, holding whatever the array contains after the call.
                foreach (var item in ProgramNoList)
                {
                    programNoList.Add(item);
                }

                return iRet;
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// PLCプログラム情報を取得する
        /// </summary>
        /// <param name="reqAnsInfo">要求時は指定メモリ領域、結果取得時はデータ取得結果順のエリアを返し取得する。</param>
        /// <param name="fileCount">プログラムの個数(FPGプロの場合は制御プログラムも個数に含める)</param>
        /// <param name="programFileNoList">プログラム番号は入力値に対する取得した順番のプログラム番号</param>
        /// <param name="gvlCrc">取得したグローバルラベル用コメントCRCが設定される</param>
        /// <param name="cpuParamCrc">取得したパラメータ用コメントCRCが設定される</param>
        /// <param name="programFileCrcList">取得したプログラム用コメントCRCが設定される</param>
        /// <returns></returns>
        public uint GetCRCInformation(ref int reqAnsInfo, ref int fileCount, List<ushort> programFileNoList, ref ulong gvlCrc, ref int cpuParamCrc, out List<ulong> programFileCrcList)
        {
            // The out list is created first so it is never left unassigned, even when the method
            // returns an error code.
            programFileCrcList = new List<ulong>();

            if (null == m_DZClient)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The buffer length uses fileCount as passed in. fileCount is ref and may come
                // back changed by the client, but the array is already allocated by then.
                ulong[] ProgramFileCrcList = new ulong[fileCount];
                uint iRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetCRCInformation(ref reqAnsInfo, ref fileCount, programFileNoList.ToArray(), ref gvlCrc, ref cpuParamCrc, ref ProgramFileCrcList);
                // All elements are copied regardless of iRet, so the list length always matches
                // the array the client returns, not the returned fileCount.
                foreach(var item in ProgramFileCrcList)
                {
                    programFileCrcList.Add(item);
                }

                return iRet;
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// M2G ユーザ認証ログイン
        /// </summary>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="resultOption">結果</param>
        /// <param name="userInfoExpDate">ユーザ認証/情報のパスワード有効期限</param>
        public uint LoginUserAuthenticationForRM2M(string userName, string password, ref ushort resultOption, ref DateTime userInfoExpDate)
        {
            // There is no separate null check here: the is test is false for a null client, so a
            // missing client yields DZCLILIB_ERR rather than DNaviZERO_INTERNALERR.
            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                return ((DZClientlib.CDZClientlib2)m_DZClient).LoginUserAuthenticationForRM2M(userName, password, ref resultOption, ref userInfoExpDate);
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// M2G ユーザ認証ログアウト
        /// </summary>
        public uint LogoutUserAuthenticationForRM2M()
        {
            //Ver.1系統では対応していないため初期値
            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // As with login, a null client fails the is test and ends in DZCLILIB_ERR.
                // ChangePcSeriese ignores this return value.
                return ((DZClientlib.CDZClientlib2)m_DZClient).LogoutUserAuthenticationForRM2M();
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// M2G ユーザ認証警告メッセージ取得
        /// </summary>
        /// <param name="warningMessage">警告メッセージ</param>
        public uint PreCheckUserAuthenticationForRM2M(out string warningMessage)
        {
            // Set to empty first so the out parameter is assigned even when the client is not
            // CDZClientlib2.
            warningMessage = string.Empty;

            //Ver.1系統では対応していないため初期値
            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The client writes the message through ref into the same variable the caller
                // receives.
                return ((DZClientlib.CDZClientlib2)m_DZClient).PreCheckUserAuthenticationForRM2M(ref warningMessage);
            }

            return CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// GXW3プロジェクト接続状態の取得・設定
        /// </summary>
        public bool GXW3ProjectConnected
        {
            // The flag gates closing in InitializeGXW3 and TerminateGXW3 and makes every label
            // lookup fail when false. Setting it has no other side effect.
            get
            {
                return m_gxw3ProjectConnected;
            }
            set
            {
                m_gxw3ProjectConnected = value;
            }
        }

        /// <summary>
        /// プロジェクトID（GXW3から割り当てられる番号）を取得
        /// </summary>
        public byte[] GXW3ProjectID
        {
            // Reads the CallID from the current GXW3ProjectData on every access, so replacing that
            // object through SetGXW3ProjectData changes the ID at once. It is null when no project
            // data object exists.
            get
            {
                if (null == ProjectData.GXW3ProjectData)
                {
                    return null;
                }
                return ProjectData.GXW3ProjectData.CallID;
            }

            // The setter discards any value, so the ID can only change through the GXW3ProjectData
            // object.
            private set { } // 念のため                
        }

        /// <summary>
        /// GXW3プロジェクトの初期化を行う。
        /// プロジェクトが開いている場合はクローズする。
        /// </summary>
        public void InitializeGXW3()
        {
            // 取得済の情報を解放
            if (m_gxw3ProjectConnected && GXW3ProjectID != null)
            {
                // Closes only when the project is flagged as connected and an ID exists. The close
                // runs before the data is reset below, so it uses the ID read before Initialize
                // runs.
                CloseGXW3Project(GXW3ProjectID);
            }

            // Cleared in every case, so after this call label lookups fail until the flag is set
            // true again.
            m_gxw3ProjectConnected = false;

            // プロジェクト情報を初期化
            if (null != ProjectData)
            {
                // Both ProjectData and its GXW3ProjectData are checked, so this method can run
                // before any project data exists.
                if (null != ProjectData.GXW3ProjectData)
                {
                    ProjectData.GXW3ProjectData.Initialize();
                }
            }
        }

        /// <summary>
        /// GXW3プロジェクトの終了プロセス出力。
        /// プロジェクトが開いている場合はクローズする。
        /// </summary>
        public void TerminateGXW3()
        {
            // Unlike InitializeGXW3, nothing happens when not connected, and the connected flag is
            // left as it was even after the close.
            if (m_gxw3ProjectConnected && GXW3ProjectID != null)
            {
                CloseGXW3Project(GXW3ProjectID);

                // プロジェクト情報を初期化
                if (null != ProjectData)
                {
                    if (null != ProjectData.GXW3ProjectData)
                    {
                        // Project data is reset only after a close, and only when both data
                        // objects exist.
                        ProjectData.GXW3ProjectData.Initialize();
                    }
                }
            }
        }

        /// <summary>
        /// 指定IDのGXW3プロジェクトを閉じる。
        /// </summary>
        /// <param name="callID"></param>
        public void CloseGXW3Project(byte[] callID)
        {
            // Any exception from the accessor is caught and dropped, so callers cannot tell
            // whether the close succeeded.
            try
            {
                // A null ID or one that IsEmptyContainer reports as empty skips the close without
                // error.
                if (null == callID)
                {
                    return;
                }

                if (true == IsEmptyContainer(callID))
                {
                    return;
                }
                // The close goes through the accessor singleton, which takes the ID as its only
                // input.
                GXW3ProjectAccessor gxw3ProjectAccessor = GXW3ProjectAccessor.GetInstance();
                gxw3ProjectAccessor.CloseProject(callID);
            }
            catch (System.Exception)
            {
                // GXW3へ渡そうとした値が不正
            }
        }

        /// <summary>
        /// プロジェクトIDをセットする
        /// </summary>
        public void SetGXW3ProjectData(Data.Detail.GXW3ProjectData stGXW3ProjectData)
        {
            // Replaces the whole project data object; GXW3ProjectID then returns the new object's
            // CallID.
            ProjectData.GXW3ProjectData = stGXW3ProjectData;
        }

        /// <summary>
        /// GXW3プロジェクトのパスをセットする
        /// </summary>
        /// <param name="gxw3ProjectPath">プロジェクトパス</param>
        public void SetGXW3ProjectPath(string gxw3ProjectPath)
        {
            // Writes into the existing GXW3ProjectData, so that object must have been set first or
            // a NullReferenceException is thrown.
            ProjectData.GXW3ProjectData.GXW3ProjectPath = gxw3ProjectPath;
        }

        //
        // 以下、ラベル関係
        //

        /// <summary>
        /// 指定したラベル名の情報を取得する
        /// </summary>
        /// <param name="labelFullName">ラベル名</param>
        /// <param name="assignmentDevice">割付デバイス</param>
        /// <param name="labelDataType">ラベルデータ型</param>
        /// <param name="labelDataSize">ラベルデータサイズ</param>
        /// <returns>エラーの場合はエラーの情報を返す。</returns>
        public DataManagerCheckResult GetLabelInfo(string labelFullName, out string assignmentDevice, out DataType labelDataType, out int labelDataSize)
        {
            // A null TCType makes tcType.HasValue false in the innermost overload, so this
            // overload skips the TC classification entirely.
            TCType? tcTypeNull = null;

            DataManagerCheckResult errorResult = GetLabelInfo(labelFullName, out assignmentDevice, out labelDataType, out labelDataSize, ref tcTypeNull);
            if (errorResult.IsError)
            {
                // The error result from the inner call is passed back unchanged.
                return errorResult;
            }

            // On success a fresh empty result is returned rather than the inner one.
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 指定したラベル名の情報を取得する
        /// </summary>
        /// <param name="labelFullName">ラベル名</param>
        /// <param name="assignmentDevice">割付デバイス</param>
        /// <param name="tcType">TCの種類を返す</param>
        /// <param name="labelDataType">ラベルデータ型</param>
        /// <param name="labelDataSize">ラベルデータサイズ</param>
        /// <returns>エラーの場合はエラーの情報を返す。</returns>
        public DataManagerCheckResult GetLabelInfo(string labelFullName, out string assignmentDevice, out DataType labelDataType, out int labelDataSize, ref TCType tcType)
        {
            // Wrapping the caller's value in a nullable that has a value turns TC classification
            // on in the inner overload.
            TCType? tcTypeNull = tcType;

            DataManagerCheckResult errorResult = GetLabelInfo(labelFullName, out assignmentDevice, out labelDataType, out labelDataSize, ref tcTypeNull);
            if (errorResult.IsError)
            {
                return errorResult;
            }

            // The inner overloads only ever assign non-null values to tcTypeNull, so this yields
            // the classified type. For example, "T0.S" gives TypeS, and a label without a TC
            // suffix gives TypeNone. On error the caller's tcType is left untouched.
            tcType = tcTypeNull.GetValueOrDefault(tcTypeNull.Value);

            return new DataManagerCheckResult();
        }

        /// <summary>
        /// プログラムファイル名から番号を取得する
        /// </summary>
        /// <param name="programFileName">ファイル名</param>
        /// <param name="programNo">番号が正常に取得できたらtrueを返す</param>
        /// <returns>結果が存在すればtrue、存在しなければfalseを返す</returns>
        public bool GetProgramNoByName(string programFileName, ref ushort programNo)
        {
            // The lookup key is normalized by ToUpperHalfWidthOnly, so ProgramNos keys must
            // already be in that form. When the name is missing, programNo keeps the caller's
            // value.
            string searchName = ToUpperHalfWidthOnly(programFileName);

            if (ProjectData.GXW3ProjectData.ProgramNos.ContainsKey(searchName) == false)
            {
                return false;
            }

            programNo = ProjectData.GXW3ProjectData.ProgramNos[searchName];

            return true;
        }

        /// <summary>
        /// 指定したラベル名の情報を取得する
        /// </summary>
        /// <param name="labelFullName">ラベル名</param>
        /// <param name="assignmentDevice">割付デバイス</param>
        /// <param name="labelDataType">ラベルデータ型</param>
        /// <param name="labelDataSize">ラベルデータサイズ</param>
        /// <param name="tcType">内部で設定を変更する可能性あり</param>
        /// <returns>エラーの場合はエラーの情報を返す。</returns>
        private DataManagerCheckResult GetLabelInfo(string labelFullName, out string assignmentDevice, out DataType labelDataType, out int labelDataSize, ref TCType? tcType)
        {
            // Defaults are set first so the out parameters are assigned on every return path.
            labelDataType = DataType.None;
            labelDataSize = 0;
            string gxw3LabelDataType;
            // The inner overload does the path parsing, FB rejection and device lookup, and
            // returns the raw GXW3 type name as a string.
            DataManagerCheckResult errorResult = GetLabelInfo(labelFullName, out assignmentDevice, out gxw3LabelDataType, ref tcType);
            if (errorResult.IsError)
            {
                return errorResult;
            }
            // labelDataSize is only changed for string types. For every other supported type it
            // stays at the 0 set above.
            labelDataType = ConvertGXW3LabelDataTypeToEnum(gxw3LabelDataType, ref labelDataSize);
            // An unsupported type clears the device as well, so a rejected label never comes back
            // with an assignment.
            if(DataType.None == labelDataType)
            {
                // CPU診断設定でできないラベルデータ型は使用できない
                assignmentDevice = string.Empty;
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
            }

            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 指定したラベル名の情報を取得する
        /// </summary>
        /// <param name="labelFullName">ラベル名</param>
        /// <param name="assignmentDevice">割付デバイス</param>
        /// <param name="labelDataType">ラベルデータ型</param>
        /// <param name="tcType">内部で設定を変更する可能性あり</param>
        /// <returns>エラーの場合はエラーの情報を返す。</returns>
        private DataManagerCheckResult GetLabelInfo(string labelFullName, out string assignmentDevice, out string labelDataType, ref TCType? tcType)
        {
            // Both outs start empty so that every early error return leaves them as empty strings.
            assignmentDevice = string.Empty;
            labelDataType = string.Empty;

            // A disconnected project and a missing project ID both give
            // LabelNotLoadedProjectError, checked in this order before any accessor call.
            if (false == m_gxw3ProjectConnected)
            {
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelNotLoadedProjectError(new DataManagerErrorCode(0, 0)));
            }

            if (null == GXW3ProjectID)
            {
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelNotLoadedProjectError(new DataManagerErrorCode(0, 0)));
            }

            GXW3ProjectAccessor GXW3ProjectAccessor = GXW3ProjectAccessor.GetInstance();

            // FB無効プロジェクト(RCPU以外の場合)でFBの名前を指定された場合、割り付けデバイスがないというエラーで検出する
            int ulRet;

            // Defaults describe a global label: prefix "*" with object type 2048. A name
            // containing a slash switches both below.
            string prefix = "*";
            string object_name = labelFullName;
            int object_type = 2048; // グローバルラベル

            // ラベル名の階層指定を解析
            int idx = labelFullName.IndexOf("/");
            if (idx == 0)
            {
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
            }
            if ((labelFullName.Length - 1) == idx)
            {
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
            }
            if (0 < idx)
            {
                // ローカルラベル
                prefix = labelFullName.Substring(0, idx);
                object_name = labelFullName.Substring(idx + 1);
                if (object_name.Contains("/"))
                {
                    return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
                }
                object_type = 4; // ローカルラベル
            }
            // 配列ラベル名の添字の区切りを補正
            object_name = CorrectArrayLabelName(object_name);

            // ラベルがFBかどうか。チェック
            int result = (int)GXW3LabelLibErr.NO_ERR;
            // M2G projects whose accessor supports the feature ask the library directly. Other
            // projects use the local IsFbLabel check only when FB labels are not usable. An M2G
            // project without the feature and with FB labels allowed gets no FB check.
            if (ProjectData.ProjectFileData.IsM2GCPU() && GXW3ProjectAccessor.CheckSupport(131176u)) // IsFbLabelInstanceのサポート有無
            {
                uint fbLabelResult;
                result = GXW3ProjectAccessor.IsFbLabelInstance(GXW3ProjectID, object_name, prefix, object_type, out fbLabelResult);

                if (result != (int)GXW3LabelLibErr.NO_ERR)
                {
                    // This one library error is reported as a label check error, like an invalid
                    // name. Every other library error is treated as fatal.
                    if (6656 == result) // オブジェクト名の長さ超過
                    {
                        return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
                    }
                    else
                    {
                        return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelFatalError(new DataManagerErrorCode(0, 0)));
                    }
                }
                // The library's FB verdict rejects the label with a check error, the same category
                // as an invalid name.
                if (2u == fbLabelResult)
                {
                    // FBラベルは指定不可
                    return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
                }
            }
            else if (false == AppBaseManager.GetInstance().CanUseFBLabel)
            {
                bool bFbLabelResult = false;
                // A failing lookup inside IsFbLabel is fatal, while a positive FB verdict is only
                // a check error.
                result = IsFbLabel(object_name, prefix, object_type, ref bFbLabelResult);
                if (result != (int)GXW3LabelLibErr.NO_ERR)
                {
                    return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelFatalError(new DataManagerErrorCode(0, 0)));
                }
                if (true == bFbLabelResult)
                {
                    return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
                }
            }

            string strModuleName;
            // The object name and prefix here are the corrected values, so array labels are looked
            // up with comma-separated indices.
            ulRet = GXW3ProjectAccessor.GetLabelAssignment(GXW3ProjectID, object_name, prefix, object_type, out assignmentDevice, out strModuleName, out labelDataType);
            if (ulRet != 0)
            {
                // 実用上想定してないエラーが返ってきた
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelFatalError(new DataManagerErrorCode(0, 0)));
            }
            // 割り付けデバイスがないラベル　割り付けデバイスが空文字で返る
            if (true == string.IsNullOrEmpty(assignmentDevice))
            {
                return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
            }            

            // 上記のエラー判定で無ければラベル名から型を推定
            if (true == tcType.HasValue)
            {
                // ラベル名からTCかどうかを切り分ける。
                bool isSystemStructLabel = IsSystemStructLabel(object_name, prefix, object_type, ref tcType);
                if (false == isSystemStructLabel)
                {
                    tcType = TCType.TypeNone;
                }
            }

            // 割り付けデバイスを補正。(TCは割り付けデバイスに「S」や「N」が付いてくるが、付いてなく見えてくる。)
            assignmentDevice = CorrectTCDevice(assignmentDevice, labelDataType);

            // 取得したラベルが安全カテゴリをチェックする
            if (GetInstance().ProjectData.GXW3ProjectData.IsSFCPU)
            {
                // Runs only for SFCPU projects and after the device correction. Any category other
                // than 1 rejects the label with a check error, and a failing category query is
                // fatal.
                uint unSafetyCategory;
                ulRet = GXW3ProjectAccessor.ReturnSafetyCategoryOfLabel(GXW3ProjectID, object_name, prefix, object_type, out unSafetyCategory);
                if (ulRet != 0)
                {
                    return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelFatalError(new DataManagerErrorCode(0, 0)));
                }

                // 安全ラベル以外を指定している場合
                if (1u != unSafetyCategory)
                {
                    return new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error.LabelCheckError(new DataManagerErrorCode(0, 0)));
                }
            }

            // A success result is only reached after every enabled check has passed.
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ラベル名の"]["を","に変換
        /// </summary>
        /// <param name="labelNameOrigin">元のラベル名</param>
        /// <returns>"]["を","に変換したラベル名</returns>
        private string CorrectArrayLabelName(string labelNameOrigin)
        {
            // 仕様では"]["を","に変換する。
            return labelNameOrigin.Replace("][", ",");
        }

        /// <summary>
        /// GXW3から貰ったラベルデータ型をCPU診断共通のラベルデータ型へ変換する
        /// </summary>
        /// <param name="gxw3DataType">GXW3から貰ったラベルデータ型</param>
        /// <param name="dataSize">ラベルデータ型のサイズ</param>
        /// <returns>CPU診断共通のラベルデータ型へ変換されたやつ</returns>
        private DataType ConvertGXW3LabelDataTypeToEnum(string gxw3DataType, ref int dataSize)
        {
            // The names are matched exactly and case-sensitively against fixed GXW3 type names.
            // LREAL maps to DReal, and anything not listed falls through to the string check.
            DataType retDataType = DataType.None;
            if ("BOOL" == gxw3DataType)
            {
                retDataType = DataType.Bit;
            } 
            else if ("WORD" == gxw3DataType)
            {
                retDataType = DataType.Word;
            } 
            else if ("DWORD" == gxw3DataType)
            {
                retDataType = DataType.DWord;
            } 
            else if ("INT" == gxw3DataType)
            {
                retDataType = DataType.Int;
            } 
            else if ("DINT" == gxw3DataType)
            {
                retDataType = DataType.DInt;
            } 
            else if ("REAL" == gxw3DataType)
            {
                retDataType = DataType.Real;
            } 
            else if ("LREAL" == gxw3DataType)
            {
                retDataType = DataType.DReal;
            } 
            else if ("TIME" == gxw3DataType)
            {
                retDataType = DataType.Time;
            }

            // For the fixed scalar types dataSize is not touched.
            if (DataType.None != retDataType)
            {
                return retDataType;
            }

            // 文字列のパターンはマッチングする
            System.Text.RegularExpressions.Match matchResult = System.Text.RegularExpressions.Regex.Match(gxw3DataType, @"^(STRING|WSTRING)\(([0-9]{1,3})\)$");
            // Only STRING(n) or WSTRING(n) with one to three digits matches, so the digit count
            // rules out parse overflow in int.Parse.
            if (matchResult.Success)
            {
                int strSize = int.Parse(matchResult.Groups[2].Value);
                // WSTRING counts double. "WSTRING(100)" gives 200 and is accepted, "WSTRING(200)"
                // gives 400 and is rejected, "STRING(0)" is rejected, and "STRING(256)" is
                // accepted with size 256.
                if (true == gxw3DataType.Contains("WSTRING"))
                {
                    strSize *= 2;
                }

                if ((1 <= strSize) && (strSize <= 256))
                {
                    retDataType = DataType.String;
                    dataSize = strSize;
                    return retDataType;
                }
            }

            // Unmatched names and strings whose size is out of range both end here, which the
            // caller turns into a check error.
            return DataType.None;
        }

        /// <summary>
        /// 指定ラベルが「FBのインスタンス」か調査する
        /// ドット区切りの左側がラベルでなく、フルネームの割り付けデバイスがラベルの式(GVやLV)ならFBとする。
        /// </summary>
        /// <param name="labelName">ラベルの名前</param>
        /// <param name="objectName">オブジェクトの名前</param>
        /// <param name="objectType">オブジェクトの種類</param>
        /// <param name="isFbLabel">結果格納用</param>
        /// <returns>正常時はNO_ERR、それ以外はラベル割付取得のエラーコード</returns>
        private int IsFbLabel(string labelName, string objectName, int objectType, ref bool isFbLabel)
        {
            // The objectName argument receives the caller's prefix, and the same prefix and object
            // type are used for both lookups below.
            isFbLabel = false;

            // ドットで区切られているかどうか
            int slipPos = labelName.IndexOf(".");
            // No dot, or a dot as the first character, means not FB. For "A.B" the part before the
            // first dot, "A", is looked up.
            if (0 >= slipPos)
            {
                // そうでないならFBではない
                isFbLabel = false;
                return (int)GXW3LabelLibErr.NO_ERR;
            }

            // ドット区切りの左側を切り出す
            string slipStrLeft = labelName.Substring(0, slipPos);

            GXW3ProjectAccessor GXW3ProjectAccessor = GXW3ProjectAccessor.GetInstance();

            // ラベルとして登録されているかどうか
            string assignmentDevice;
            string strModuleName;
            string dataType;
            // A lookup error is passed back to the caller, which treats it as fatal.
            int result = GXW3ProjectAccessor.GetLabelAssignment(GXW3ProjectID, slipStrLeft, objectName, objectType, out assignmentDevice, out strModuleName, out dataType);
            if (result != (int)GXW3LabelLibErr.NO_ERR)
            {
                return result;
            }

            // Only when the left part has neither a device nor a type, meaning it is not a label
            // itself, is the full name examined. A left part that is a real label leaves isFbLabel
            // false.
            if (true == string.IsNullOrEmpty(assignmentDevice) && true == string.IsNullOrEmpty(dataType))
            {
                // 左側がラベルでない場合はフルネームの割り付けデバイスを調べる
                string fullAssignmentDevice;
                string fullModuleName;
                string fullDataType;
                result = GXW3ProjectAccessor.GetLabelAssignment(GXW3ProjectID, labelName, objectName, objectType, out fullAssignmentDevice, out fullModuleName, out fullDataType);
                if (result != (int)GXW3LabelLibErr.NO_ERR)
                {
                    return result;
                }

                if (false == string.IsNullOrEmpty(fullAssignmentDevice))
                {
                    // ラベルの式なのかどうか？ GVやLV
                    bool isLabelField = false;
                    // A full device starting with GV:, LV: or LLV:, or with K1 to K8 followed by
                    // "(" and one of those, marks an FB member. For example, "K4(GV:..." matches
                    // the second pattern.
                    if (System.Text.RegularExpressions.Regex.Match(fullAssignmentDevice, @"^(GV:|LV:|LLV:)").Success)
                    {
                        isLabelField = true;
                    }
                    else if (System.Text.RegularExpressions.Regex.Match(fullAssignmentDevice, @"^(K)([1-8])\((GV:|LV:|LLV:)").Success)
                    {
                        isLabelField = true;
                    }

                    if (true == isLabelField)
                    {
                        isFbLabel = true;
                        return (int)GXW3LabelLibErr.NO_ERR;
                    }
                }
            }

            // Every path that does not find a label expression reports NO_ERR with isFbLabel
            // false.
            return (int)GXW3LabelLibErr.NO_ERR;
        }

        /// <summary>
        /// TCがラベルかどうか調べる
        /// ラベル名からTCかどうかを判定
        /// </summary>
        /// <param name="labelName">ラベルの名前</param>
        /// <param name="objectName">オブジェクト名</param>
        /// <param name="objectType">オブジェクトタイプ</param>
        /// <param name="type">判定したTCの種類</param>
        /// <returns>false:ラベルの型が未定</returns>
        private bool IsSystemStructLabel(string labelName, string objectName, int objectType, ref TCType? type)
        {
            // At least three characters are needed so that something comes before the
            // two-character suffix.
            if (3 > labelName.Length)
            {
                return false;
            }
            // Only the last two characters are compared, case-insensitively, so "t0.s" also gives
            // TypeS.
            string suffix = labelName.Substring(labelName.Length - 2);

            // .N and .S are accepted from the name alone, with no type lookup.
            if (0 == string.Compare(suffix, ".N", true))
            {
                type = TCType.TypeN;
                return true;
            }
            if (0 == string.Compare(suffix, ".S", true))
            {
                type = TCType.TypeS;
                return true;
            }
            // .C needs the part before the suffix to be a timer or counter type. For example,
            // "Tm1.C" gives TypeC only if "Tm1" is TIMER, COUNTER or one of their long or
            // retentive forms.
            if (0 == string.Compare(suffix, ".C", true))
            {
                string subLabelName = labelName.Substring(0, labelName.Length - 2);

                string assignmentDevice;
                string strModuleName;
                string dataType = string.Empty;
                // Uses the same prefix and object type as the original label. A lookup error
                // returns false, which the caller turns into TypeNone.
                int result = GXW3ProjectAccessor.GetInstance().GetLabelAssignment(GXW3ProjectID, subLabelName, objectName, objectType, out assignmentDevice, out strModuleName, out dataType);
                if (result != (int)GXW3LabelLibErr.NO_ERR)
                {
                    return false;
                }

                if ((dataType == "TIMER") || (dataType == "LTIMER")
                    || (dataType == "COUNTER") || (dataType == "LCOUNTER")
                    || (dataType == "RETENTIVETIMER") || (dataType == "LRETENTIVETIMER"))
                {
                    type = TCType.TypeC;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// GXW3から貰ったラベルの割り付けデバイスの補正
        /// TPのSは割り付けデバイスに見えないので見えるようにする
        /// </summary>
        /// <param name="assignedDevice">GXW3から貰ったラベルの割り付けデバイス</param>
        /// <param name="dataType">ラベルデータ型 これだけで判定できないので引数に追加</param>
        /// <returns>見える形にした割り付けデバイス</returns>
        private string CorrectTCDevice(string assignedDevice, string dataType)
        {
            // Device names that match neither pattern are returned unchanged.
            string correctDevice = assignedDevice;
            if ("BOOL" == dataType)
            {
                // For BOOL labels an S is inserted between the device letters and the number:
                // "T10" becomes "TS10" and "LST5" becomes "LSTS5".
                System.Text.RegularExpressions.Match matchResult = System.Text.RegularExpressions.Regex.Match(assignedDevice, @"^(T|C|ST|LT|LC|LST)([0-9]{1,7})$");
                if (true == matchResult.Success)
                {
                    correctDevice = matchResult.Groups[1].Value + "S" + matchResult.Groups[2].Value;
                }
            }
            else
            {
                // For other types the trailing N of the device letters is removed: "TN10" becomes
                // "T10", "STN3" becomes "ST3" and "LCN7" becomes "LC7".
                System.Text.RegularExpressions.Match matchResult = System.Text.RegularExpressions.Regex.Match(assignedDevice, @"^(TN|CN|STN|LTN|LCN|LSTN)([0-9]{1,7})$");
                if (true == matchResult.Success)
                {
                    correctDevice = matchResult.Groups[1].Value.Remove(matchResult.Groups[1].Value.Length - 1) + matchResult.Groups[2].Value;
                }
            }
            return correctDevice;
        }

        /// <summary>
        /// CPUのタイプを取得する。
        /// </summary>
        /// <param name="unitcode">取得したユニットコード</param>
        /// <returns>成功:true　失敗:false</returns>
        public bool GetPlcType(out uint unitcode)
        {
            // Both codes start at zero and are filled by ref. Only the unit code reaches the
            // caller, and the system I/O code is discarded.
            uint outCodeUnit = 0x00000000;
            uint outCodeSysIO = 0x00000000;

            GXW3ProjectAccessor GXW3ProjectAccessor = GXW3ProjectAccessor.GetInstance();
            // Uses the current GXW3ProjectID, and succeeds only when the accessor returns NO_ERR.
            bool ret = ((int)GXW3LabelLibErr.NO_ERR == GXW3ProjectAccessor.GetPlcType(GXW3ProjectID, ref outCodeUnit, ref outCodeSysIO));
            // unitcode is assigned even on failure, carrying whatever the accessor left in
            // outCodeUnit.
            unitcode = outCodeUnit;

            return ret;
        }

        /// <summary>
        /// 機能CSVに出力するデータタイプ文字列を取得
        /// </summary>
        /// <param name="dataType"> 指定ラベルのデータタイプ</param>
        /// <param name="outputTypeData">出力書式タイプ文字列</param>
        /// <returns>ファイル書式文字列を結合した文字列</returns>
        public static string GetOutputTypeData(DataType dataType, OutputTypeData outputTypeData)
        {
            // A static helper that reads no instance state. None, String, Time and any other
            // unlisted type all give an empty string.
            StringBuilder returnStr = new StringBuilder();
            switch (dataType)
            {
                case DataType.None:
                    // Noneは空文字
                    break;
                case DataType.Bit:
                    {
                        //ビット型
                        string true1 = "1";
                        string false0 = "0";
                        // Bit output always fills the bit format with "1" for true and "0" for
                        // false.
                        returnStr.Append(string.Format(Properties.Resources.OutputTypeBitFormat, true1, false0));
                    }
                    break;
                case DataType.Word:
                case DataType.DWord:
                case DataType.Int:
                case DataType.DInt:
                case DataType.Real:
                case DataType.DReal:
                    // Numeric types choose the decimal, index or hex format by
                    // NumberCsvOutputType. IDigit is passed only to the decimal and index formats,
                    // and any other output type leaves the result empty.
                    if (NumberCsvOutputType.Decimal == outputTypeData.NumberCsvOutputType)
                    {
                        returnStr.Append(string.Format(Properties.Resources.OutputTypeDecimalFormat, outputTypeData.IDigit));
                    }
                    else if (NumberCsvOutputType.Index == outputTypeData.NumberCsvOutputType)
                    {
                        returnStr.Append(string.Format(Properties.Resources.OutputTypeIndexFormat, outputTypeData.IDigit));
                    }
                    else if (NumberCsvOutputType.Hex == outputTypeData.NumberCsvOutputType)
                    {
                        returnStr.Append(string.Format(Properties.Resources.OutputTypeHexFormat));
                    }
                    break;
                default:
                    // 上記の想定外
                    break;
            }

            return returnStr.ToString();
        }
    }
}
