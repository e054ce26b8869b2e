/*
 * Routes the application's PLC access calls to the connection client held in m_DZClient, which is
 * either a CDZClientlib2 or a CDZClientlib. Each method first returns DNaviZERO_INTERNALERR when
 * no client is set. It then dispatches on the client type; any client that is not a CDZClientlib2
 * is cast to CDZClientlib, so a client of another type would throw InvalidCastException. For
 * CDZClientlib2, several calls also pass in the PLC series name, the controller model name or the
 * FX5 flag read from GetInstance().ProjectData.ProjectFileData, so project data must be loaded
 * before those calls. Static members reach the client through the instance that GetInstance
 * returns. Operations that only CDZClientlib2 offers return a fixed status for the older client,
 * either success, DZCLILIB_ERR or DNaviZERO_INTERNALERR depending on the method.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理クラス
    /// </summary>
    public partial class DataManager
    {
        /// <summary>
        /// NAVIエラー表示
        /// </summary>
        public UInt32 ShowNaviErrorMessage()
        {
            // DoNaviwEvents時に、キャンセルが押された場合は、キャンセル用のエラーも返す。
            if (m_DZClient is DZClientlib.CDZClientlib2 &&
                DZClientlib.CDZClientlibErr.DNaviZERO_USERCANCEL == ((DZClientlib.CDZClientlib2)m_DZClient).GetNaviErrorCode())
            {
                // キャンセルの場合は、上記エラー値を返し、メッセージは表示しない
                return DZClientlib.CDZClientlibErr.DNaviZERO_USERCANCEL;
            }

            // The cancel check above runs first, so a user cancel returns without any dialog. It
            // is harmless with no client, because the is-test is false for null; a missing client
            // then ends here without showing anything.
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            // @LCPU対応 - タスクトレイ最小化対応
            Form lastForm = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault();
            // The last entry of OpenForms is brought forward and reused below as the owner of the
            // message box, so the dialog appears over it. When no form is open, lastForm is null
            // and Select is skipped.
            lastForm?.Select();

            string strMessage = "";
            // This is the fallback text. It can be replaced twice below: first by the client's own
            // message, then by the timeout text. Because of that order, the timeout text wins
            // whenever both apply.
            strMessage = Resources.OtherCpuTypeErrMsg;

            string strErrMessage = "";
            UInt32 ret;
            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The status returned here, not the navi error code, decides below whether a
                // message is shown, a different message is shown, or an exception is thrown. If
                // the client supplies no text, strErrMessage stays empty and the fallback is kept.
                ret = ((DZClientlib.CDZClientlib2)m_DZClient).GetErrorMessage(ref strErrMessage);
            }
            else
            {
                ret = ((DZClientlib.CDZClientlib)m_DZClient).GetErrorMessage(ref strErrMessage);
            }

            if (!string.IsNullOrEmpty(strErrMessage))
            {
                strMessage = strErrMessage;
            }

            // The navi error code is read separately from ret and is used only to pick the timeout
            // text and to build the exception text.
            UInt32 uiErrCode;
            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                uiErrCode = ((DZClientlib.CDZClientlib2)m_DZClient).GetNaviErrorCode();
            }
            else
            {
                uiErrCode = ((DZClientlib.CDZClientlib)m_DZClient).GetNaviErrorCode();
            }

            // This check comes after the client text has been copied, so for this code the
            // resource text overrides whatever the client returned. For example, code 0x04053001
            // with client text present still shows TimeOutErrorMessage.
            if (uiErrCode == 0x04053001)
            {
                // [メッセージを追加対応]	
                // ネットワーク接続チェックコマンドのタイムアウト(0x0405-3001)
                strMessage = Resources.TimeOutErrorMessage;
            }

            // This is a three-way split on ret. NO_SUPPORT_CPU shows a CPU-dependent text and
            // ignores strMessage entirely. SUCCESS shows the assembled strMessage. Any other value
            // throws, carrying the navi code in lowercase hex without leading zeros, so 0x04053001
            // reads "UnKnown ErrorCode : 0x4053001".
            if (DZClientlib.CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU == ret)
            {
                string stMes = Resources.OtherCpuTypeErrMsg;
                // FX5 projects get the logging-not-supported text instead of the generic other-CPU
                // text.
                if (GetInstance().ProjectData.ProjectFileData.IsFX5CPU())
                {
                    stMes = Resources.NoSupportLoggignFuncErrMsg;
                }

                MessageBox.Show(lastForm, stMes, Resources.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS == ret)
            {
                MessageBox.Show(lastForm, strMessage, Resources.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                /* NaviZExでは絶対に発生しない筈の異常系 */
                throw new Exception(string.Format("UnKnown ErrorCode : 0x{0}", Convert.ToString((long)uiErrCode, 16)));
            }
            // The value returned is ret from GetErrorMessage, either NO_SUPPORT_CPU or SUCCESS,
            // and never the navi error code. Callers that need the actual error must call
            // GetNaviErrorCode.
            return ret;
        }

        /// <summary>
        /// NAVIエラーコード獲得
        /// </summary>
        public UInt32 GetNaviErrorCode()
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                // This reads the same code as ShowNaviErrorMessage but shows no UI, so callers can
                // inspect the code, for example to detect a user cancel, before deciding whether
                // to display anything.
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                return ((DZClientlib.CDZClientlib2)m_DZClient).GetNaviErrorCode();
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).GetNaviErrorCode();
        }


        /// <summary>
        /// デバイス名文字列からデバイスコードへの変換
        /// </summary>
        public UInt32 ConvertToEDevCodeFromString(string strDeviceName, ref EDeviceName stEdevName)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // This overload with EDeviceName serves only the older client. A CDZClientlib2
                // client gets INTERNALERR here and must use the EDeviceName2 overload below.
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).ConvertToEDevCodeFromString(strDeviceName, stEdevName);
        }

        public UInt32 ConvertToEDevCodeFromString(string strDeviceName, ref EDeviceName2 stEdevName)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The CDZClientlib2 conversion needs the project's PLC series name and controller
                // model name. They are read at call time, so the project file data must already
                // exist.
                return ((DZClientlib.CDZClientlib2)m_DZClient).ConvertToEDevCodeFromString(
                    GetInstance().ProjectData.ProjectFileData.GetPLCSeriesName(),
                    GetInstance().ProjectData.ProjectFileData.GetM2GControllerModelName(),
                    strDeviceName, stEdevName);
            }
            // This mirrors the EDeviceName overload: the older client gets INTERNALERR here.
            // Callers must therefore pick the overload that matches the active client type.
            return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
        }

        /// <summary>
        /// デバイス一括読み出し
        /// </summary>
        public UInt32 DeviceAllRead(uint uiLength, string strDevice, ref uint[] lpvData)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Both clients take the same arguments. lpvData is passed by ref, so the callee
                // may replace the array, and callers should read the result from the variable
                // after the call.
                return ((DZClientlib.CDZClientlib2)m_DZClient).DeviceAllRead(uiLength, strDevice, ref lpvData);
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).DeviceAllRead(uiLength, strDevice, ref lpvData);
        }

        /// <summary>
        /// フォルダ名を指定して、全ファイルリストを取得する
        /// </summary>
        public static UInt32 GetAllFileListForLFN(string Dir, ref STFILELIST_LLUTIL[] stFileListAry, ref Int32 FileCount)
        {
            // The static entry point uses the client of the instance that GetInstance returns, not
            // an instance of the caller's choosing.
            DataManager dm = GetInstance();
            // @LCPU対応
            if (null == dm.m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (dm.m_DZClient is DZClientlib.CDZClientlib2)
            {
                return ((DZClientlib.CDZClientlib2)dm.m_DZClient).GetAllFileListForLFN(Dir, ref stFileListAry, ref FileCount);
            }

            // The older client uses its ForIQ listing call. The array and count are passed by ref
            // in the same way, so callers see the same out-shape from either branch.
            return ((DZClientlib.CDZClientlib)dm.m_DZClient).GetAllFileListForLFNForIQ(Dir, ref stFileListAry, ref FileCount);
        }

        /// <summary>
        /// PLCの形式チェック
        /// </summary>
        public static UInt32 CheckPLCType()
        {
            DataManager dm = GetInstance();
            // @LCPU対応
            if (null == dm.m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (dm.m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The returned status is the only result of the PLC type check. Nothing is stored
                // on this side.
                return ((DZClientlib.CDZClientlib2)dm.m_DZClient).CheckPLCType();
            }

            return ((DZClientlib.CDZClientlib)dm.m_DZClient).CheckPLCType();
        }

        /// <summary>
        /// 接続CPUの型名を取得
        /// </summary>
        public static UInt32 GetCnctCPU(ref string PlcType)
        {
            // uiRet is never changed; it is only the return value for the older client.
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            DataManager dm = GetInstance();
            // @LCPU対応
            if (null == dm.m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (dm.m_DZClient is DZClientlib.CDZClientlib2)
            {
                return ((DZClientlib.CDZClientlib2)dm.m_DZClient).GetCnctCPU(ref PlcType);
            }

            // For the older client, success is returned and PlcType keeps whatever the caller
            // passed in. Callers must therefore not treat success as proof that a type name was
            // filled in.
            return uiRet;
        }


        /// <summary>
        /// 拡張領域の情報を取得する機能
        /// </summary>
        public UInt32 GetExtendedAreaInformation(ref int dataSize, ref UInt16 extendedAreaFlag, ref uint extendedArea2Data)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                return ((DZClientlib.CDZClientlib2)m_DZClient).GetExtendedAreaInformation(ref dataSize, ref extendedAreaFlag, ref extendedArea2Data);
            }
            // For the older client, success is returned without touching dataSize,
            // extendedAreaFlag or extendedArea2Data. They keep the caller's values, so callers
            // should initialise them to a neutral state.
            return DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
        }


        /// <summary>
        /// 強制再接続（イーサ時専用）
        /// </summary>
        public static UInt32 SetCompulsionReconnectEtherDirect()
        {
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            DataManager dm = GetInstance();
            // @LCPU対応
            if (null == dm.m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (dm.m_DZClient is DZClientlib.CDZClientlib2)
            {
                // The forced reconnect is issued only to a CDZClientlib2 client. The older client
                // falls through to the unchanged success value below, with no action taken.
                return ((DZClientlib.CDZClientlib2)dm.m_DZClient).SetCompulsionReconnectEtherDirect();
            }

            return uiRet;
        }

        /// <summary>
        /// ログディレクトリチェック
        /// </summary>
        public static uint IsLoggingDir()
        {
            // The check runs in two steps. The flash card drive is selected first, then the root
            // path given by Resources.PcRootPath is listed. The first non-success status is
            // returned, and the listing only runs when the drive selection succeeded.
            uint ret = DZClientlib.CDZClientlibErr.DNaviZERO_FILENOTFOUNDERR;
            DataManager dm = GetInstance();
            // @LCPU対応
            if (null == dm.m_DZClient)
            {
                ret = DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else
            {
                // A failure from the drive selection is returned as-is, and no listing is
                // attempted.
                uint dzRet = dm.SetDriveData(PLCDriveNo.eCARD_ROM_FLASH);
                if (DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS != dzRet)
                {
                    ret = dzRet;
                }
                else
                {
                    if (dm.m_DZClient is DZClientlib.CDZClientlib2)
                    {
                        // The array and count are locals that are discarded after the call. Only
                        // the status code matters, so the listing serves as a probe of whether the
                        // directory can be read.
                        STFILELIST_LLUTIL[] stFileListAry = new STFILELIST_LLUTIL[0];
                        Int32 FileCount = 1000;
                        dzRet = ((DZClientlib.CDZClientlib2)dm.m_DZClient).GetAllFileListForLFN(Resources.PcRootPath,
                            ref stFileListAry, ref FileCount);
                    }
                    else
                    {
                        STFILELIST_LLUTIL[] stFileListAry = new STFILELIST_LLUTIL[0];
                        Int32 FileCount = 1000;
                        dzRet = ((DZClientlib.CDZClientlib)dm.m_DZClient).GetAllFileListForLFNForIQ(Resources.PcRootPath,
                            ref stFileListAry, ref FileCount);
                    }
                    // A successful listing maps to DZCLILIB_SUCCESS. Any other listing status is
                    // passed through unchanged to the caller.
                    if (DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS != dzRet)
                    {
                        ret = dzRet;
                    }
                    else
                    {
                        ret = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// ネットワークドライブ接続チェック
        /// </summary>
        public static uint IsConnectNetworkDrive()
        {
            // This follows the same sequence as IsLoggingDir, differing only in the drive selected
            // (eNETWORK_DRIVE). Changes to one probe usually belong in both.
            uint ret = DZClientlib.CDZClientlibErr.DNaviZERO_FILENOTFOUNDERR;
            DataManager dm = GetInstance();
            // @LCPU対応
            if (null == dm.m_DZClient)
            {
                ret = DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else
            {
                // The network drive is selected before the root listing below; a failure returns
                // the selection status directly.
                uint dzRet = dm.SetDriveData(PLCDriveNo.eNETWORK_DRIVE);
                if (DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS != dzRet)
                {
                    ret = dzRet;
                }
                else
                {
                    if (dm.m_DZClient is DZClientlib.CDZClientlib2)
                    {
                        // As in IsLoggingDir, the listing result is thrown away and only the
                        // status code decides the answer.
                        STFILELIST_LLUTIL[] stFileListAry = new STFILELIST_LLUTIL[0];
                        Int32 FileCount = 1000;
                        dzRet = ((DZClientlib.CDZClientlib2)dm.m_DZClient).GetAllFileListForLFN(Resources.PcRootPath,
                            ref stFileListAry, ref FileCount);
                    }
                    else
                    {
                        STFILELIST_LLUTIL[] stFileListAry = new STFILELIST_LLUTIL[0];
                        Int32 FileCount = 1000;
                        dzRet = ((DZClientlib.CDZClientlib)dm.m_DZClient).GetAllFileListForLFNForIQ(Resources.PcRootPath,
                            ref stFileListAry, ref FileCount);
                    }
                    if (DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS != dzRet)
                    {
                        ret = dzRet;
                    }
                    else
                    {
                        ret = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// 複数デバイスの一括読み出し
        /// </summary>
        /// <param name="pointNum">読み出し点数</param>
        /// <param name="device">先頭デバイス</param>
        /// <param name="ValueAry">読み出した値</param>
        public UInt32 DeviceAllReadRun(UInt32 pointNum, string device, ref UInt32[] ValueAry)
        {
            // @LCPU対応
            if (null == GetInstance().m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // pointNum points are read starting at device. ValueAry is passed by ref, so the
                // callee may hand back a new array sized to the result, and callers should not
                // keep a reference to the old one.
                return ((DZClientlib.CDZClientlib2)m_DZClient).DeviceAllReadRun(pointNum, device, ref ValueAry);
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).DeviceAllReadRun(pointNum, device, ref ValueAry);
        }

        /// <summary>
        /// 接続機器情報
        /// </summary>
        public UInt32 GetConnectionDataReg(ref byte[] data)
        {
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // @LCPU対応
                return ((DZClientlib.CDZClientlib2)m_DZClient).GetConnectionDataReg(ref data,
                    GetInstance().ProjectData.ProjectFileData.GetPLCSeriesName(),
                    GetInstance().ProjectData.ProjectFileData.GetM2GControllerModelName());
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).GetConnectionDataReg(ref data);
        }

        /// <summary>
        /// 接続を開始する前に参照する情報を登録する
        /// </summary>
        public UInt32 SetConnectionDataReg(ref byte[] data)
        {
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            // This mirrors GetConnectionDataReg. The CDZClientlib2 registration is qualified by
            // the project's series and model names, so those should match the project being
            // connected.
            if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // @LCPU対応
                return ((DZClientlib.CDZClientlib2)m_DZClient).SetConnectionDataReg(ref data,
                    GetInstance().ProjectData.ProjectFileData.GetPLCSeriesName(),
                    GetInstance().ProjectData.ProjectFileData.GetM2GControllerModelName());
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).SetConnectionDataReg(ref data);
        }

        /// <summary>
        /// LCPU接続を開始する前にプロジェクトのCPUタイプを登録する
        /// </summary>
        public UInt32 SetStrPCSeriesParameter(string stProjectPLCSeriesData)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Both client types accept the series string. This registration is meant to happen
                // before a connection is started.
                return ((DZClientlib.CDZClientlib2)m_DZClient).SetStrPLCSeriesParameterReg(stProjectPLCSeriesData);
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).SetStrPLCSeriesParameterReg(stProjectPLCSeriesData);
        }


        /// <summary>
        /// LCPU接続を開始する前にプロジェクトのCPUタイプを登録する
        /// </summary>
        public UInt32 SetStrM2GModelParameter(string strM2GModel)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Only CDZClientlib2 takes a model string. The older client gets DZCLILIB_ERR, not
                // a silent success, so callers must skip this step or accept the error for that
                // client.
                return ((DZClientlib.CDZClientlib2)m_DZClient).SetStrM2GModelParameterReg(strM2GModel);
            }
            return DZClientlib.CDZClientlibErr.DZCLILIB_ERR;
        }

        /// <summary>
        /// LCPU接続を開始する前にプロジェクトの形式文字列を登録する
        /// </summary>
        public UInt32 SetStrPCTypeParameter(string stProjectPLCTypeData)
        {
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Both client types accept the type string before connecting.
                return ((DZClientlib.CDZClientlib2)m_DZClient).SetStrPLCTypeParameterReg(stProjectPLCTypeData);
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).SetStrPLCTypeParameterReg(stProjectPLCTypeData);
        }
        /// <summary>
        /// ユニット搭載状況の検出
        /// </summary>
        public UInt32 GetUnitFunc(ref UInt32 uiFuncNo)
        {
            // Unlike the early-return style elsewhere, uiRet acts as a gate here: a missing client
            // sets INTERNALERR, and the block below is then skipped.
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            if (null == m_DZClient)
            {
                uiRet = DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (uiRet == DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (m_DZClient is DZClientlib.CDZClientlib2)
                {
                    // FX5 projects use a dedicated detection call. All other CDZClientlib2
                    // projects and the older client use GetUnitFunc. The detected value comes back
                    // in uiFuncNo.
                    if (GetInstance().ProjectData.ProjectFileData.IsFX5CPU())
                    {
                        uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetUnitFuncForFX5CPU(ref uiFuncNo);
                    }
                    else
                    {
                        uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetUnitFunc(ref uiFuncNo);
                    }
                }
                else
                {
                    uiRet = ((DZClientlib.CDZClientlib)m_DZClient).GetUnitFunc(ref uiFuncNo);
                }
            }
            return uiRet;
        }

        public UInt32 GetUnitFuncEx(ref UInt32 uiFuncNo)
        {
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            if (null == m_DZClient)
            {
                uiRet = DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (uiRet == DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (m_DZClient is DZClientlib.CDZClientlib2)
                {
                    uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetUnitFuncEx(ref uiFuncNo);
                }
                else
                {
                    // The extended detection exists only for CDZClientlib2. The older client gets
                    // DZCLILIB_ERR and uiFuncNo stays unchanged.
                    uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_ERR;
                }
            }
            return uiRet;
        }
        /// <summary>
        /// 転送状態の取得
        /// </summary>
        public UInt32 GetForwardState(ref STFORDSTATE_LLUTIL[] stFordStateDataAry)
        {
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            // The missing-client case returns before this point, so this block runs whenever a
            // client exists.
            if (uiRet == DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (m_DZClient is DZClientlib.CDZClientlib2)
                {
                    // The CDZClientlib2 call also receives the project's FX5 flag, while the older
                    // client reads the state without it. Either way the array comes back through
                    // the ref parameter.
                    uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetForwardState(ref stFordStateDataAry, GetInstance().ProjectData.ProjectFileData.IsFX5CPU());
                }
                else
                {
                    uiRet = ((DZClientlib.CDZClientlib)m_DZClient).GetForwardState(ref stFordStateDataAry);
                }
            }
            return uiRet;
        }

        /// <summary>
        /// ユニットステータス異常履歴の取得
        /// </summary>
        public UInt32 GetErrHistoryData(ref STFORDHISTORY_LLUTIL[] stErrHisDataAry)
        {
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (uiRet == DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (m_DZClient is DZClientlib.CDZClientlib2)
                {
                    // Both clients fill the history array by ref. This method adds nothing beyond
                    // the client-type dispatch.
                    uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).GetErrHistoryData(ref stErrHisDataAry);
                }
                else
                {
                    uiRet = ((DZClientlib.CDZClientlib)m_DZClient).GetErrHistoryData(ref stErrHisDataAry);
                }
            }
            return uiRet;
        }

        /// <summary>
        /// ユニットステータス異常履歴の消去
        /// </summary>
        public UInt32 ClearErrHistory()
        {
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (uiRet == DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (m_DZClient is DZClientlib.CDZClientlib2)
                {
                    // On both clients, clearing this history is done by ClearFTPTransferError. The
                    // history read by GetErrHistoryData is therefore cleared through the FTP
                    // transfer error call.
                    uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).ClearFTPTransferError();
                }
                else
                {
                    uiRet = ((DZClientlib.CDZClientlib)m_DZClient).ClearFTPTransferError();
                }
            }
            return uiRet;
        }

        /// <summary>
        /// フォワードテスト実施
        /// </summary>
        /// <param name="uiLogID">ロギングID</param>
        /// <param name="ftpData">FTP設定</param>
        public UInt32 ExecForwardTest(UInt16 uiLogID, FtpData ftpData)
        {
            UInt32 uiRet = DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS;
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            if (uiRet == DZClientlib.CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (m_DZClient is DZClientlib.CDZClientlib2)
                {
                    // CDZClientlib2 also receives the server type and the port number. The enum
                    // values are passed as Int32.
                    uiRet = ((DZClientlib.CDZClientlib2)m_DZClient).FTPTransferTest(uiLogID
                                                                , (Int32)ftpData.FtpServerType
                                                                , ftpData.StrFtpServerName
                                                                , ftpData.StrLoginUserName
                                                                , ftpData.StrLoginPassword
                                                                , ftpData.StrDirectry
                                                                , (Int32)ftpData.FtpModeType
                                                                , ftpData.IPortNumber);

                }
                else
                {
                    // The older client takes no server type or port, so FtpServerType and
                    // IPortNumber have no effect for it.
                    uiRet = ((DZClientlib.CDZClientlib)m_DZClient).FTPTransferTest(uiLogID
                                                                , ftpData.StrFtpServerName
                                                                , ftpData.StrLoginUserName
                                                                , ftpData.StrLoginPassword
                                                                , ftpData.StrDirectry
                                                                , (Int32)ftpData.FtpModeType);

                }
            }
            return uiRet;
        }

        /// <summary>
        /// R2 ロギング設定ファイル分析
        /// </summary>
        public UInt32 AnalysisingSystemDataToRead(string stSearchSystemFile, ref string[] stLoggingFileList, ref UInt32 lgetcompStatus, ref UInt32 lgetpcFlg, ref Int32 iSystemFileCount, ref Int32 iFileVersion)
        {
            // @LCPU対応
            if (null == m_DZClient)
            {
                return DZClientlib.CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else if (m_DZClient is DZClientlib.CDZClientlib2)
            {
                // Both clients take identical arguments. The results come back only through the
                // six ref parameters, with the return value as the status.
                return ((DZClientlib.CDZClientlib2)m_DZClient).AnalysisingSystemDataToRead(stSearchSystemFile, ref stLoggingFileList, ref lgetcompStatus, ref lgetpcFlg, ref iSystemFileCount, ref iFileVersion);
            }

            return ((DZClientlib.CDZClientlib)m_DZClient).AnalysisingSystemDataToRead(stSearchSystemFile, ref stLoggingFileList, ref lgetcompStatus, ref lgetpcFlg, ref iSystemFileCount, ref iFileVersion);

        }
    }
}
