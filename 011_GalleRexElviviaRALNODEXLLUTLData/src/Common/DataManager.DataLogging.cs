/*
 * Routes data-logging, remote deletion, connection, controller-type, device-information and
 * error-message requests to the client object held in m_DZClient, and returns that object's uint
 * status unchanged. Each method first checks m_DZClient for null, which yields
 * DNaviZERO_INTERNALERR. It then casts the client to CDZClientlib2 when it is one, and to
 * CDZClientlib otherwise. The reads for device information 65, 85, 90 and 104 accept only one
 * generation, and on the UI thread they run CheckPLCType first. The newer generation's PLC-series
 * name is resolved locally from project data. No state is kept here, so every call takes its
 * branch from whatever m_DZClient holds at that moment.
 */
using System.Collections;
using System.Management;
using System.Windows.Forms;

using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;



namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    public partial class DataManager
    {
        /// <summary type="EXTERNAL">
        /// データロギング要求キャンセル
        /// </summary>
        public uint DataLoggingRequestCancel()
        {
            // The null check must come before the type test. An `is` test on null is false, so a
            // missing client would otherwise fall to the CDZClientlib cast; casting null succeeds,
            // and the method call would then throw NullReferenceException instead of returning a
            // status code.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            // The newer generation is tested first, and everything else is treated as
            // CDZClientlib. An object of neither type would make the cast in the else branch throw
            // InvalidCastException rather than return a code.
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingRequestCancel();
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingRequestCancel();
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギング中の進捗状況を取得
        /// </summary>
        public uint DataLoggingGetProgress(ref int iProgress)
        {
            // iProgress passes straight through by reference, so on return it holds whatever the
            // selected client wrote. On the null-client path it keeps the value the caller passed
            // in.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingGetProgress(ref iProgress);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingGetProgress(ref iProgress);
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギング実行設定結果の取得
        /// </summary>
        public uint DataLoggingGetWriteResult(ref ushort usLoggingIDSts, ref int[] iIDError)
        {
            // Both ref arguments go through untouched, so the client may replace the caller's
            // usLoggingIDSts and its iIDError array reference. When m_DZClient is null they keep
            // their incoming values, so the return code should be checked before they are read.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingGetWriteResult(ref usLoggingIDSts, ref iIDError);
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギングの実行設定
        /// </summary>
        public uint DataLoggingRegist(ushort usLoggingID, ref ushort usLoggingIDSts, ref int[] iIDError)
        {
            // usLoggingID goes in by value, while usLoggingIDSts and iIDError come back from the
            // client. Both generations receive the arguments in the same order.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingRegist(usLoggingID, ref usLoggingIDSts, ref iIDError);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingRegist(usLoggingID, ref usLoggingIDSts, ref iIDError);
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギング実行設定IDの実行開始要求
        /// </summary>
        public uint DataLoggingRun(ushort usLoggingID)
        {
            // DataLoggingRun, DataLoggingTriggerOn and DataLoggingStop each take only the logging
            // ID, so the status code from the selected client is their only result.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingRun(usLoggingID);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingRun(usLoggingID);
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギング実行設定IDのトリガOFF→ON要求
        /// </summary>
        public uint DataLoggingTriggerOn(ushort usLoggingID)
        {
            // Nothing is recorded here, so every call reaches the client afresh and only the
            // status code reports the outcome.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingTriggerOn(usLoggingID);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingTriggerOn(usLoggingID);
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギング中断要求
        /// </summary>
        public uint DataLoggingStop(ushort usLoggingID)
        {
            // As with the other ID-only requests, a null client gives DNaviZERO_INTERNALERR
            // without calling into either library.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingStop(usLoggingID);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingStop(usLoggingID);
            }

        }

        /// <summary type="EXTERNAL">
        /// 実行設定、実行中または中断中のログ情報があるIDの内容をクリア
        /// </summary>
        public uint DataLoggingFree(int iMode, ushort usLoggingID, ref ushort usLoggingIDSts, ref int[] iIDError)
        {
            // iMode is handed on unchanged, and both generations receive the same four arguments
            // in the same order.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingFree(iMode, usLoggingID, ref usLoggingIDSts, ref iIDError);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingFree(iMode, usLoggingID, ref usLoggingIDSts, ref iIDError);
            }
        }

        /// <summary type="EXTERNAL">
        /// .qlgファイルから直接解析
        /// </summary>
        public uint DataLoggingRead(string strFileName)
        {
            // strFileName is forwarded exactly as given. No check for null or empty names is made
            // here, so any such handling rests with the client.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingRead(strFileName);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingRead(strFileName);
            }
        }

        /// <summary type="EXTERNAL">
        /// データロギング設定IDに関するファイル操作のメソッド
        /// </summary>
        public uint DataLoggingDeletion(int iMode, int iOperation, ushort usLoggingID, STLOGGINGPARAFILEDUM[] stLoggingParaFile,
                                                   ref ushort usLoggingIDSts, ref int[] iIDError)
        {
            // Arrays are reference types, so the client receives the same stLoggingParaFile array
            // object the caller holds. Any element changes the client makes are visible to the
            // caller afterwards.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingDeletion(iMode, iOperation, usLoggingID, stLoggingParaFile, ref usLoggingIDSts, ref iIDError);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingDeletion(iMode, iOperation, usLoggingID, stLoggingParaFile, ref usLoggingIDSts, ref iIDError);
            }
        }

        /// <summary type="EXTERNAL">
        /// リモートPLCからファイルを削除するメソッド
        /// </summary>
        public uint Delete(string strFileName)
        {
            // Delete, DeleteDirectory and DeleteDirectoryCancel dispatch on the runtime type of
            // m_DZClient at the moment of each call. If m_DZClient is replaced between a delete
            // and its cancel, the cancel goes to the new object.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).Delete(strFileName);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).Delete(strFileName);
            }
        }

        /// <summary type="EXTERNAL">
        /// リモートPLCからディレクトリを削除するメソッド
        /// </summary>
        public uint DeleteDirectory(string strFileName)
        {
            // The path is forwarded unchanged to the same-named method of the selected generation.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DeleteDirectory(strFileName);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DeleteDirectory(strFileName);
            }
        }

        /// <summary type="EXTERNAL">
        /// ファイルの削除要求を中断するメソッド
        /// </summary>
        public uint DeleteDirectoryCancel()
        {
            // The method takes no arguments, so its status code is its only result.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DeleteDirectoryCancel();
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DeleteDirectoryCancel();
            }

        }

        /// <summary type="EXTERNAL">
        /// センサログデータ取得完了時に格納したメモリサイズを取得
        /// </summary>
        public uint DataLoggingGetSize(ref int iSize)
        {
            // iSize comes back by reference from the client. On the null-client path it keeps the
            // caller's value.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingGetSize(ref iSize);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingGetSize(ref iSize);
            }
        }

        /// <summary type="EXTERNAL">
        /// メモリに取得中のセンサログデータを取得
        /// </summary>
        public uint DataLoggingGetData(ref int iOffset, ref int iSize, ref byte[] abFileData)
        {
            // iOffset and iSize go by reference in both branches, so the client can update both.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingGetData(ref iOffset, ref iSize, abFileData);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingGetData(ref iOffset, ref iSize, abFileData);
            }
        }

        /// <summary type="EXTERNAL">
        /// 接続先を指定する関数
        /// </summary>
        public uint OpenMainConnectDlg()
        {
            // Only the status code from the selected client is returned, and nothing is stored
            // here.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).OpenMainConnectDlg();
            }
            else
            {
                return ((CDZClientlib)m_DZClient).OpenMainConnectDlg();
            }
        }

        /// <summary type="EXTERNAL">
        /// 指定情報の取得関数
        /// </summary>
        public uint GetPropertyOfConnectionRouteRegistration(ref STCNCTPROPERTY stProperty)
        {
            // stProperty goes by reference, so the client may assign the caller's variable
            // directly.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).GetPropertyOfConnectionRouteRegistration(ref stProperty);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetPropertyOfConnectionRouteRegistration(ref stProperty);
            }
        }

        /// <summary type="EXTERNAL">
        /// GX DEVELOPERの接続方法を返す
        /// </summary>
        public uint GetConnectionData(ref STCNCTDATA stCnctdata)
        {
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).GetConnectionData(stCnctdata);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetConnectionData(stCnctdata);
            }
        }

        /// <summary type="EXTERNAL">
        /// PLCタイプ変更
        /// </summary>
        public uint ChangePLCType(int lPLCTypeID)
        {
            // lPLCTypeID is forwarded as an int to both generations, and only a status comes back.
            // GetPLCTypeChangeResult below is the method that returns an ArrayList.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).ChangePLCType(lPLCTypeID);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).ChangePLCType(lPLCTypeID);
            }
        }
        /// <summary type="EXTERNAL">
        /// PLCタイプ変更結果取得
        /// </summary>
        public uint GetPLCTypeChangeResult(ref ArrayList alResultData)
        {
            // alResultData goes by reference, so the client may replace the caller's list with a
            // different ArrayList instead of filling the one passed in.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).GetPLCTypeChangeResult(ref alResultData);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetPLCTypeChangeResult(ref alResultData);
            }
        }

        /// <summary type="EXTERNAL">
        /// アプリケーションが使用する装置情報を取得/返却 V1.81
        /// </summary>
        public uint WorkDeviceRead(int lInfomationNumber, ref int iSize, ref byte[] lpvData)
        {
            // iSize and lpvData both come back by reference, and lInfomationNumber is forwarded
            // unchanged to either generation.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).WorkDeviceRead(lInfomationNumber, ref iSize, ref lpvData);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).WorkDeviceRead(lInfomationNumber, ref iSize, ref lpvData);
            }
        }

        /// <summary type="EXTERNAL">
        /// 装置情報No.:65 を生成して返す
        /// </summary>
        public uint WorkDevice065Read(ref STWORKDEVICE_NO65 stWorkDevice65)
        {
            // Information number 65 is served only by the older generation. A CDZClientlib2 client
            // gets DNaviZERO_INTERNALERR here, the same code as a missing client, so the return
            // value cannot tell the two cases apart.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            // Starting from DZCLILIB_SUCCESS lets the read below proceed whenever the CheckPLCType
            // step is skipped.
            uint uiReturnCode = CDZClientlibErr.DZCLILIB_SUCCESS;

            //メインスレッド判定
            if (Application.OpenForms.Count > 0 && !Application.OpenForms[0].InvokeRequired)
            {
                // CheckPLCType runs only when at least one form is open and the first open form
                // reports InvokeRequired false, meaning the current thread created that form.
                // Example: called from a background thread while a main form is open,
                // InvokeRequired is true, so uiReturnCode stays DZCLILIB_SUCCESS and the read runs
                // directly. With no forms open (Count 0), the check is skipped as well.
                uiReturnCode = ((CDZClientlib)m_DZClient).CheckPLCType();
            }

            // A failing CheckPLCType code is returned as it is, and stWorkDevice65 never reaches
            // the client, so the caller's struct keeps its incoming contents.
            if (uiReturnCode == CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                //アプリケーションが使用する装置情報（装置情報No.：65）を取得/返却
                uiReturnCode = ((CDZClientlib)m_DZClient).WorkDevice065Read(ref stWorkDevice65);
            }

            // The result is either CheckPLCType's failing code or the read's own status.
            return uiReturnCode;
        }

        /// <summary type="EXTERNAL">
        /// 装置情報No.:85 を生成して返す
        /// </summary>
        public uint WorkDevice085Read(string plcSerieString, ref STWORKDEVICE_NO85 stWorkDevice85)
        {
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            // Numbers 85, 90 and 104 reverse the rule for 65: only CDZClientlib2 serves them, and
            // an older client gets DNaviZERO_INTERNALERR.
            if (m_DZClient is CDZClientlib)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            uint uiReturnCode = CDZClientlibErr.DZCLILIB_SUCCESS;

            //メインスレッド判定
            if (Application.OpenForms.Count > 0 && !Application.OpenForms[0].InvokeRequired)
            {
                // This is the same UI-thread guard as in the number-65 read, but the check is made
                // on the CDZClientlib2 client.
                uiReturnCode = ((CDZClientlib2)m_DZClient).CheckPLCType();
            }

            // plcSerieString is used only in the read step and is not given to CheckPLCType.
            if (uiReturnCode == CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                //アプリケーションが使用する装置情報（装置情報No.：85）を取得/返却
                uiReturnCode = ((CDZClientlib2)m_DZClient).WorkDevice085Read(plcSerieString, ref stWorkDevice85);
            }

            return uiReturnCode;
        }

        /// <summary type="EXTERNAL">
        /// 装置情報No.:90 を生成して返す
        /// </summary>
        public uint WorkDevice090Read(ref STWORKDEVICE_NO90 stWorkDevice90)
        {
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            // The same generation rule applies: an older client is refused before any call is
            // made.
            if (m_DZClient is CDZClientlib)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            uint uiReturnCode = CDZClientlibErr.DZCLILIB_SUCCESS;

            //メインスレッド判定
            if (Application.OpenForms.Count > 0 && !Application.OpenForms[0].InvokeRequired)
            {
                uiReturnCode = ((CDZClientlib2)m_DZClient).CheckPLCType();
            }

            // When CheckPLCType fails, stWorkDevice90 is left untouched and its code is returned.
            if (uiReturnCode == CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                //アプリケーションが使用する装置情報（装置情報No.：90）を取得/返却
                uiReturnCode = ((CDZClientlib2)m_DZClient).WorkDevice090Read(ref stWorkDevice90);
            }

            return uiReturnCode;
        }

        /// <summary type="EXTERNAL">
        /// 装置情報No.:104 を生成して返す
        /// </summary>
        public uint WorkDevice104Read(ref STWORKDEVICE_NO104 stWorkDevice104)
        {
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            // The null test and the generation test are separate returns with the same code, so a
            // missing client and an older one both report DNaviZERO_INTERNALERR.
            if (m_DZClient is CDZClientlib)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }

            uint uiReturnCode = CDZClientlibErr.DZCLILIB_SUCCESS;

            //メインスレッド判定
            if (Application.OpenForms.Count > 0 && !Application.OpenForms[0].InvokeRequired)
            {
                // No result of CheckPLCType is kept between calls, so every call made on the UI
                // thread repeats the check before reading.
                uiReturnCode = ((CDZClientlib2)m_DZClient).CheckPLCType();
            }

            if (uiReturnCode == CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                //アプリケーションが使用する装置情報（装置情報No.：104）を取得/返却
                uiReturnCode = ((CDZClientlib2)m_DZClient).WorkDevice104Read(ref stWorkDevice104);
            }

            return uiReturnCode;
        }

        /// <summary type="EXTERNAL">
        /// ステータスバー通信文字列の取得
        /// </summary>
        public uint GetStatusBarCnctString(ref string lpszStatusBarString)
        {
            // The client replaces lpszStatusBarString through the ref parameter. On the
            // null-client path it keeps the caller's value.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).GetStatusBarCnctString(ref lpszStatusBarString);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetStatusBarCnctString(ref lpszStatusBarString);
            }
        }

        /// <summary type="INTERNAL">
        /// PLCシリーズ名称取得
        /// </summary>
        public uint GetStrProjectPLCSeries(
            ProjectPLCSeriesNo projectPLCSeriesNo,
            ref string szProjectPLCSeries
            )
        {
            // For the older generation, projectPLCSeriesNo is not used at all. For CDZClientlib2,
            // the name is chosen here from resource strings.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                // The series predicates are reached through GetInstance() and its project data
                // rather than through the client, so this branch never calls into CDZClientlib2.
                DataManager dataManager = GetInstance();
                // The tests run in a fixed order and the first match wins: RCPU, FX5CPU, LHCPU,
                // then M2GCPU. Example: a number for which IsRCPUProjectPLCSeriesNo is false and
                // IsFX5CPUProjectPLCSeriesNo is true yields FX5CPUSeriesName, and the last two
                // tests are never evaluated.
                if (dataManager.ProjectData.ProjectFileData.IsRCPUProjectPLCSeriesNo(projectPLCSeriesNo))
                {
                    szProjectPLCSeries = Properties.Resources.RCPUSeriesName;
                }
                else if (
                         dataManager.ProjectData.ProjectFileData.IsFX5CPUProjectPLCSeriesNo(projectPLCSeriesNo)
                        )
                {
                    szProjectPLCSeries = Properties.Resources.FX5CPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsLHCPUProjectPLCSeriesNo(projectPLCSeriesNo))
                {
                    szProjectPLCSeries = Properties.Resources.LHCPUSeriesName;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsM2GCPUProjectPLCSeriesNo(projectPLCSeriesNo))
                {
                    szProjectPLCSeries = Properties.Resources.M2GCPUSeriesName;
                }
                else
                {
                    // A number that matches none of the four predicates falls back to
                    // RCPUSeriesName. That is the same string as the first case, so the name alone
                    // cannot tell an unmatched number from an RCPU one.
                    szProjectPLCSeries = Properties.Resources.RCPUSeriesName;
                }

                // This branch always reports DZCLILIB_SUCCESS, whatever number was given.
                return CDZClientlibErr.DZCLILIB_SUCCESS;
            }
            else
            {
                // The older client's method takes only the ref string, so the result is whatever
                // that client supplies, independent of the argument.
                return ((CDZClientlib)m_DZClient).GetStrProjectPLCSeries(ref szProjectPLCSeries);
            }
        }

        /// <summary type="INTERNAL">
        /// 現在選択しているPLCタイプ名称取得
        /// </summary>
        public uint GetStrProjectPLCType(string szProjectPLCSeries, string szM2GModel, ref string szProjectPLCType)
        {
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                // szProjectPLCSeries and szM2GModel are used only on this path. The older
                // generation's method takes just the output string, so both inputs are ignored
                // there.
                return ((CDZClientlib2)m_DZClient).GetStrProjectPLCType(szProjectPLCSeries, szM2GModel, ref szProjectPLCType);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetStrProjectPLCType(ref szProjectPLCType);
            }
        }

        /// <summary type="INTERNAL">
        /// 現在選択しているPLCタイプに該当するPLCシリーズ名称を取得
        /// </summary>
        public uint GetStrProjectPLCSeriesFromPLCType(
            string szProjectPLCType,
            ref string szProjectPLCSeries
            )
        {
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                // Both generations take the same two arguments, and szProjectPLCSeries comes back
                // by reference.
                return ((CDZClientlib2)m_DZClient).GetStrProjectPLCSeriesFromPLCType(szProjectPLCType, ref szProjectPLCSeries);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetStrProjectPLCSeriesFromPLCType(szProjectPLCType, ref szProjectPLCSeries);
            }

        }

        /// <summary type="EXTERNAL">
        /// ライブラリ最終エラーメッセージ取得
        /// </summary>
        public uint GetErrorMessageFromErrCode(uint dwLastErrorCode, ref string strMsg)
        {
            // With no client loaded, this lookup itself returns DNaviZERO_INTERNALERR and strMsg
            // keeps its incoming value, even when dwLastErrorCode is that same code.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).GetErrorMessageFromErrCode(dwLastErrorCode, ref strMsg);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).GetErrorMessageFromErrCode(dwLastErrorCode, ref strMsg);
            }

        }
    }
}
