/*
 * Validates a logging configuration before use and wraps the D-NaviZERO client for project, CAB
 * and data-logging calls. The static Check methods read the project's PLC series from the
 * DataManager singleton and stop at the first failing entry. An empty DataManagerCheckResult means
 * success. Where a label is named and a GX Works3 project is connected, they resolve it to a
 * device through CheckConsistencyLabel and write the device back into the settings, so later
 * checks see resolved devices. The instance methods send each call to m_DZClient as CDZClientlib2
 * or CDZClientlib, and return DNaviZERO_INTERNALERR when no client exists. StartUseCab chains the
 * project, CAB-client and PLC-type steps in a fixed order.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データマネージャクラス
    /// </summary>
    public partial class DataManager
    {
        #region プロジェクトデータの情報チェック
        /// <summary>
        /// ロギング設定のデバイス設定情報が正しいかどうかをチェックする
        /// </summary>
        /// <returns>NumberCheckOk : 正常に処理が終了</returns>
        /// <returns>NumberCheckNG : 処理失敗(デバイスコメントの存在チェックエラー)</returns>
        /// <returns>NumberCheckNG : 処理失敗(データポイント数の総計チェックエラー)</returns>
        /// <returns>NumberCheckError : 処理失敗</returns>
        public static DataManagerCheckResult CheckDeviceSettingInfo(LoggingSettingData loggingSettingDataArray)
        {
            // The singleton supplies the project's PLC series and the GXW3ProjectConnected flag,
            // which together decide how each device entry is checked.
            DataManager dataManager = DataManager.GetInstance();

            // Each element is an index into DeviceDataArray, and -1 marks an unused slot. Null
            // entries are also skipped, so an all -1 array runs no per-device check and moves
            // straight to the point total.
            int[] iIndexArray = loggingSettingDataArray.IDeviceDataIndexArray;
            for (int i = 0; i < iIndexArray.Length; i++)
            {
                int iIndex = iIndexArray[i];
                if (iIndex == -1) continue;

                // The same index lookup is repeated in the point-count loop below, so both loops
                // visit exactly the same entries.
                DeviceData deviceData = loggingSettingDataArray.DeviceDataArray[iIndex];
                if (deviceData != null)
                {
                    //M8シリーズの場合はラベル名に値があればコメントチェックのみ(DNaviZeroの生成物を使用しないので)
                    if (ProjectPLCSeriesNo.ePLCSeries_M2GCPU == dataManager.ProjectData.ProjectFileData.PCSeriesData
                     || ProjectPLCSeriesNo.ePLCSeries_RCPU == dataManager.ProjectData.ProjectFileData.PCSeriesData)
                    {
                        // For M2GCPU and RCPU projects, a non-empty label name takes the label
                        // path. Otherwise a non-empty start device takes the end-address check. An
                        // entry with neither passes without any check.
                        if (!string.IsNullOrEmpty(deviceData.StrLabelName))
                        {
                            // With no GX Works3 project connected, a label is accepted as it
                            // stands, and StrDeviceStart and the display fields keep their
                            // previous values.
                            if (dataManager.GXW3ProjectConnected)
                            {
                                string strDevLabelName = deviceData.StrLabelName;

                                // ラベル情報設定	
                                DataType enType = deviceData.DataType;
                                string strDeviceStart = string.Empty;
                                int strDeviceSize = 0;
                                // Mid mode is used for logged data, while trigger and period
                                // devices further down use High. The call returns the device the
                                // label is assigned to and, for labels, its size.
                                bool chkOk = CheckConsistencyLabel(loggingSettingDataArray, strDevLabelName, enType, DeviceCheckMode.Mid, out strDeviceStart, out strDeviceSize);
                                if (!chkOk)
                                {
                                    // Returning here leaves entries processed earlier in the loop
                                    // already updated with their resolved devices, because there
                                    // is no rollback.
                                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.UNMATCH_COMMENT_ERROR));
                                }

                                // Writing the resolved start device back matters for the point
                                // total below, because GetDeviceType reads StrDeviceStart and not
                                // the label.
                                deviceData.StrDeviceStart = strDeviceStart;
                                // Only String entries take their size from the label. Other types
                                // keep the ISize already stored on the entry.
                                if (enType == DataType.String)
                                {
                                    deviceData.ISize = strDeviceSize;
                                }

                                string strposition = string.Empty;
                                DataType posType = DataType.None;
                                int iSize = 0;
                                // The position display label is resolved to a device string the
                                // same way and stored on the entry. Only the string output is
                                // kept.
                                dataManager.GetLabelInfo(deviceData.StrPositionDisplayLabel, out strposition, out posType, out iSize);
                                deviceData.StrPositionDisplay = strposition;

                                string strvelocity = string.Empty;
                                DataType velType = DataType.None;
                                int iVelSize = 0;
                                // Same resolution for the velocity display label, whose device
                                // string goes into StrVelocityDisplay.
                                dataManager.GetLabelInfo(deviceData.StrVelocityDisplayLabel, out strvelocity, out velType, out iVelSize);
                                deviceData.StrVelocityDisplay = strvelocity;

                            }
                     
                        }
                        else if (!string.IsNullOrEmpty(deviceData.StrDeviceStart))
                        {
                            // 終了アドレスが存在するデバイス存在チェック  
                            string strDeviceEnd = "";
                            // CheckDeviceEnd works out the last address covered from the start
                            // device, data type and size. Only its error flag is used here, so an
                            // entry whose range runs past the valid area is rejected.
                            DataManagerCheckResult checkResultDeviceEnd = CheckDeviceEnd(deviceData.StrDeviceStart, deviceData.DataType, deviceData.ISize, out strDeviceEnd);
                            if (checkResultDeviceEnd.IsError)
                            {
                                return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_DEVICE_ERROR));
                            }
                        }

                    }
                    else
                    {
                        // 通信データ取得対象条件(ラベル指定の場合)
                        switch (loggingSettingDataArray.LoggingTypeData.LoggingTargetType)
                        {
                            // Series other than M2GCPU and RCPU choose the check by the logging
                            // target type instead of by whether a label name is present.
                            case LoggingTargetType.Device:// デバイス名を指定
                                string strDeviceEnd = "";
                                DataManagerCheckResult checkResultDeviceEnd = CheckDeviceEnd(deviceData.StrDeviceStart, deviceData.DataType, deviceData.ISize, out strDeviceEnd);
                                if (checkResultDeviceEnd.IsError)
                                {
                                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_DEVICE_ERROR));
                                }
                                break;
                            // Label target type repeats the label resolution above but does not
                            // resolve position or velocity display labels.
                            case LoggingTargetType.Label:// ラベルを指定

                                if (dataManager.GXW3ProjectConnected)
                                {
                                    string strDevLabelName = deviceData.StrLabelName;
                                    DataType enType = deviceData.DataType;
                                    string strDeviceStart = string.Empty;
                                    int strDeviceSize = 0;
                                    bool chkOk = CheckConsistencyLabel(loggingSettingDataArray, strDevLabelName, enType, DeviceCheckMode.Mid, out strDeviceStart, out strDeviceSize);
                                    if (!chkOk)
                                    {
                                        return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.UNMATCH_COMMENT_ERROR));
                                    }

                                    deviceData.StrDeviceStart = strDeviceStart;
                                    if (enType == DataType.String)
                                    {
                                        deviceData.ISize = strDeviceSize;
                                    }
                                }
                                break;
                            // An unsupported target type skips only this entry; continue moves to
                            // the next index and does not leave the loop.
                            default:// 未対応のタイプ
                                continue;
                        }
                    }
                }
            }

            // GX Works2はデータポイント数の総計チェック
            if (ProjectPLCSeriesNo.ePLCSeries_M2GCPU != dataManager.ProjectData.ProjectFileData.PCSeriesData)
            {
                // RCPU and every series other than M2GCPU reach the total, so RCPU entries are
                // checked both per device and in total.
                int iTotalPoint = 0;
                for (int i = 0; i < iIndexArray.Length; i++)
                {
                    int iIndex = iIndexArray[i];
                    if (iIndex == -1)
                    {
                        continue;
                    }
                    DeviceData deviceData = loggingSettingDataArray.DeviceDataArray[iIndex];
                    if (deviceData != null)
                    {
                        // データポイント数の取得
                        int nPoint = ConvertDataTypeToPoints2(GetDeviceType(deviceData.StrDeviceStart), deviceData.DataType, deviceData.ISize);
                        // The points depend on the device type taken from StrDeviceStart, so this
                        // loop must run after the first loop has filled in the start devices of
                        // label entries.
                        iTotalPoint += nPoint;
                    }
                }

                // データポイント数の総計が129以上の場合(128点+2自動設定点で130点になるため129以上でエラーにする)
                if (iTotalPoint > 128)
                {
                    // Example: three entries worth 64, 60 and 5 points total 129, which exceeds
                    // 128 and fails. Dropping the 5-point entry gives 124, which passes.
                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.TOTAL_POINTS_ERROR));
                }
            }

            // Reached only when every entry and the total passed.
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ロギング設定のトリガデバイス設定情報が正しいかどうかをチェックする
        /// </summary>
        /// <returns>NumberCheckOk : 正常に処理が終了</returns>
        /// <returns>NumberCheckNG : 処理失敗(ラベルコメントの存在チェックエラー)</returns>
        /// <returns>NumberCheckNG : 処理失敗(デバイスの存在チェックエラー)</returns>
        /// <returns>NumberCheckError : 処理失敗</returns>
        public static DataManagerCheckResult CheckTriggerDeviceSettingInfo(LoggingSettingData loggingSettingDataArray)
        {
            // Used only for the series test and the GX Works3 connection flag.
            DataManager dataManager = DataManager.GetInstance();

            // Only Trigger logging is checked. Every other logging type returns success without
            // looking at the trigger data.
            if (loggingSettingDataArray.LoggingTypeData.LoggingType == LoggingType.Trigger)
            {
                // M2GCPU projects hold several trigger entries. Other series hold a single
                // LoggingTriggerData that is checked only under a device condition.
                if (dataManager.ProjectData.ProjectFileData.PCSeriesData == ProjectPLCSeriesNo.ePLCSeries_M2GCPU)
                {
                    //m8はこちら
                    for (int i = 0; i < loggingSettingDataArray.LoggingTriggerDataArray.Length; i++)
                    {
                        // The loop runs over the trigger array's length but reads the index array
                        // at the same position, so both arrays are expected to be at least that
                        // long. A value of -1 skips the slot.
                        int index = loggingSettingDataArray.ITriggerDataIndexArray[i];
                        if (index == -1)
                        {
                            continue;
                        }

                        // 比較対象デバイスが指定されていればチェック
                        if (TriggerDataType.Label == (TriggerDataType)(loggingSettingDataArray.LoggingTriggerDataArray[index].SelectionDeviceLabel))
                        {
                            // ラベル指定の場合
                            if (dataManager.GXW3ProjectConnected)
                            {
                                // The label of the watched trigger device is resolved in High
                                // mode, and the resolved device replaces StrDeviceName at the
                                // assignment below.
                                string strtrigLabelNmae = loggingSettingDataArray.LoggingTriggerDataArray[index].StrLabelName;
                                DataType enType = loggingSettingDataArray.LoggingTriggerDataArray[index].DataType;
                                string strDeviceName = string.Empty;
                                int strDeviceSize = 0;
                                // The size output is not used for triggers. Only the assigned
                                // device name matters.
                                bool chkOk = CheckConsistencyLabel(loggingSettingDataArray, strtrigLabelNmae, enType, DeviceCheckMode.High, out strDeviceName, out strDeviceSize);
                                if (!chkOk)
                                {
                                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.UNMATCH_COMMENT_ERROR));
                                }

                                loggingSettingDataArray.LoggingTriggerDataArray[index].StrDeviceName = strDeviceName;
                            }

                        }
                        else if (TriggerDataType.Device == (TriggerDataType)(loggingSettingDataArray.LoggingTriggerDataArray[index].SelectionDeviceLabel))
                        {
                            //デバイス指定の場合
                            if (loggingSettingDataArray.LoggingTriggerDataArray[index].StrDeviceName == null/* 未入力（空）*/ ||
                                CheckDevice(loggingSettingDataArray.LoggingTriggerDataArray[index].StrDeviceName.ToString(), DeviceCheckMode.High).IsError/*範囲ﾁｪｯｸ*/)
                            {
                                // Null counts as not entered. An empty but non-null name is passed
                                // on to CheckDevice, which decides on it.
                                return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_DEVICE_ERROR));
                            }
                        }

                        // 比較対象デバイスが指定されていればチェック
                        if (TriggerDataType.Label == (TriggerDataType)(loggingSettingDataArray.LoggingTriggerDataArray[index].SpecificationCompData))
                        {
                            // The comparison value can also be a label. It is resolved with the
                            // same DataType as the trigger entry, so a label of a different type
                            // fails the consistency check.
                            if (dataManager.GXW3ProjectConnected)
                            {
                                // ラベル指定の場合
                                string strConditionLabelName = loggingSettingDataArray.LoggingTriggerDataArray[index].StrConditionLabel;
                                DataType enType = loggingSettingDataArray.LoggingTriggerDataArray[index].DataType;
                                string strDeviceName = string.Empty;
                                int strDeviceSize = 0;
                                bool chkOk = CheckConsistencyLabel(loggingSettingDataArray, strConditionLabelName, enType, DeviceCheckMode.High, out strDeviceName, out strDeviceSize);
                                if (!chkOk)
                                {
                                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.UNMATCH_COMMENT_ERROR));
                                }

                                // The resolved comparison device replaces StrConditionDevice, so
                                // later processing sees a device rather than the label.
                                loggingSettingDataArray.LoggingTriggerDataArray[index].StrConditionDevice = strDeviceName;
                            }
                        }
                        else if (TriggerDataType.Device == (TriggerDataType)(loggingSettingDataArray.LoggingTriggerDataArray[index].SpecificationCompData))
                        {
                            //デバイス指定の場合
                            // 条件値判定がデバイス指定の場合チェック
                            if (loggingSettingDataArray.LoggingTriggerDataArray[index].StrConditionDevice == null/* 未入力（空）*/ ||
                                CheckDevice(loggingSettingDataArray.LoggingTriggerDataArray[index].StrConditionDevice.ToString(), DeviceCheckMode.High).IsError/*範囲ﾁｪｯｸ*/)
                            {
                                // A device-specified comparison value is held to the same null and
                                // High-range rules as the trigger device.
                                return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_DEVICE_ERROR));
                            }
                        }
                    }
                }
                else
                {
                    //既存の部分（q)

                    if (loggingSettingDataArray.LoggingTriggerData.BDeviceCondition && loggingSettingDataArray.LoggingTriggerData.BDeviceChanging)
                    {
                        // Both BDeviceCondition and BDeviceChanging must be set. Otherwise this
                        // branch checks nothing and the method reports success.
                        switch (loggingSettingDataArray.LoggingTypeData.LoggingTargetType)
                        {
                            case LoggingTargetType.Device:// デバイス名を指定
                                // A null trigger device name fails at once. Otherwise its range is
                                // checked in High mode.
                                if (loggingSettingDataArray.LoggingTriggerData.StrDeviceName == null/* 未入力（空）*/ ||
                                    CheckDevice(loggingSettingDataArray.LoggingTriggerData.StrDeviceName.ToString(), DeviceCheckMode.High).IsError/*範囲ﾁｪｯｸ*/)
                                {
                                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_DEVICE_ERROR));
                                }
                                break;
                            case LoggingTargetType.Label:// ラベルを指定

                                // Without a connected GX Works3 project the trigger label is
                                // accepted unresolved, as in the M2GCPU branch.
                                if (dataManager.GXW3ProjectConnected)
                                {
                                    // ラベル指定の場合
                                    string strConditionLabelName = loggingSettingDataArray.LoggingTriggerData.StrLabelName;
                                    DataType enType = loggingSettingDataArray.LoggingTriggerData.DataType;
                                    string strDeviceName = string.Empty;
                                    int strDeviceSize = 0;
                                    bool chkOk = CheckConsistencyLabel(loggingSettingDataArray, strConditionLabelName, enType, DeviceCheckMode.High, out strDeviceName, out strDeviceSize);
                                    if (!chkOk)
                                    {
                                        return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.UNMATCH_COMMENT_ERROR));
                                    }

                                    // The resolved device overwrites StrDeviceName, so the single
                                    // trigger afterwards names a device, not the label.
                                    loggingSettingDataArray.LoggingTriggerData.StrDeviceName = strDeviceName;
                                }
                                break;
                            default:// 未対応のタイプ
                                // Other target types pass without checks.
                                break;
                        }

                    }

                }
            }

            // Success covers non-trigger logging types as well as trigger settings that passed
            // every check.
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ロギング設定の指定周期の周期設定情報が正しいかどうかをチェックする
        /// </summary>
        /// <returns>NumberCheckOk : 正常に処理が終了</returns>
        /// <returns>NumberCheckNG : 処理失敗(デバイスの存在チェックエラー)</returns>
        /// <returns>NumberCheckError : 処理失敗</returns>
        public static DataManagerCheckResult CheckSpecifiedPeriodDeviceSettingInfo(LoggingSettingData loggingSettingDataArray)
        {
            // The check applies only to SpecifiedPeriod logging. A null period device name or one
            // outside the High range fails, and any other logging type passes.
            DataManager dataManager = DataManager.GetInstance();

            // 指定周期がデバイスによる周期の場合
            if (loggingSettingDataArray.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
            {
                // 周期判定デバイスの未入力（空）、範囲ﾁｪｯｸ
                if ((loggingSettingDataArray.LoggingSpecifiedPeriodData.StrDeviceName == null)
                  ||(CheckDevice(loggingSettingDataArray.LoggingSpecifiedPeriodData.StrDeviceName.ToString(), DeviceCheckMode.High).IsError))
                {
                    // This is the only failure this method produces.
                    return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_DEVICE_ERROR));
                }

            }

            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ロギング設定のユーザ指定の保存パラメータ選択設定情報が正しいかどうかをチェックする
        /// </summary>
        /// <returns>NumberCheckOk : 正常に処理が終了</returns>
        /// <returns>NumberCheckNG : 処理失敗(ユーザ指定(USER_SETTING)の指定チェックエラー)</returns>
        public static DataManagerCheckResult CheckUserSettingInfo(LoggingSettingData loggingSettingDataArray)
        {
            // Only the pairing of a QCPU project with the UserSetting save type fails. Every other
            // series, and QCPU with any other save type, passes.
            DataManager dataManager = DataManager.GetInstance();

            // ユーザ指定の保存パラメータ選択がユーザ指定(USER_SETTING)が指定された場合
            if ((ushort)dataManager.ProjectData.ProjectFileData.PCSeriesData == (ushort)ProjectPLCSeriesNo.ePLCSeries_QCPU
                && loggingSettingDataArray.LoggingSaveData.SaveFileSettingType == SaveFileSettingType.UserSetting)
            {
                // USER_SETTINGは指定できないのでエラー処理
                return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_USER_SETTING_ERROR));
            }

            // Reached for every combination other than QCPU with UserSetting.
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ロギング設定の拡張ファイル転送対象外データ設定情報が正しいかどうかをチェックする
        /// </summary>
        /// <returns>NumberCheckOk : 正常に処理が終了</returns>
        /// <returns>NumberCheckNG : 処理失敗(拡張ファイル転送対象外データ設定情報(EXTEND_FILE_FORWARD)の指定情報チェックエラー)</returns>
        public static DataManagerCheckResult CheckExtendFileForwardSettingInfo(LoggingSettingData loggingSettingDataArray)
        {
            // The series is compared with QCPU alone, so only a QCPU project with a
            // BExtendForwardSetting above zero fails. Zero or a negative value passes on any
            // series.
            DataManager dataManager = DataManager.GetInstance();

            // RCPU、M2GCPU以外で拡張ファイル転送対象外データ設定情報が有効ありの場合
            if ((ushort)dataManager.ProjectData.ProjectFileData.PCSeriesData == (ushort)ProjectPLCSeriesNo.ePLCSeries_QCPU
                && loggingSettingDataArray.LoggingForwardSetting.BExtendForwardSetting > 0)
            {
                // CHECK_EXTEND_FILE_SETTING_ERROR is the only failure this method returns.
                return new DataManagerCheckResult(new NumberCheckError(DataManagerErrorCode.CHECK_EXTEND_FILE_SETTING_ERROR));
            }
            return new DataManagerCheckResult();
        }
        /// <summary>
        /// Convenience overload for callers that need only the pass or fail answer. The resolved
        /// device and size are discarded.
        /// </summary>
        public static bool CheckConsistencyLabel(LoggingSettingData loggingSettingData, string labelName, DataType labelDataType, DeviceCheckMode checkMode)
        {
            string assignmentDevice = string.Empty;
            int labelSize = 0;
            return CheckConsistencyLabel(loggingSettingData, labelName, labelDataType, checkMode, out assignmentDevice, out labelSize);
        }
        /// <summary>
        /// Returns true when the label is empty, or when its program block is usable, CheckLabel
        /// succeeds and its data type matches the expected type. The out values carry the assigned
        /// device and size.
        /// </summary>
        public static bool CheckConsistencyLabel(LoggingSettingData loggingSettingData, string labelName, DataType labelDataType, DeviceCheckMode checkMode, out string assignmentDevice, out int labelSize)
        {
            // Outputs are reset first, so callers get an empty device and size 0 on every early
            // return. A caller that copies the device back, as CheckDeviceSettingInfo does, then
            // stores an empty string for an empty label.
            assignmentDevice = string.Empty;
            labelSize = 0;
            // An empty label is not an error, so callers can pass optional label fields without
            // testing them first.
            if (string.IsNullOrEmpty(labelName))
            {
                //空白の場合は何もしないので成功で返す
                return true;
            }
            //プログラム部品
            if (labelName.Contains("/")){
               
                //先頭(プログラム名)に"/"を含むので分割(split)し、先頭だけ見る。
                if (!loggingSettingData.IsUsableProgramBlock(labelName.Split(new char[] { '/' })[0]))
                {                                
                    // Only the part before the first '/' is checked as a program block. For
                    // "Main/Count", "Main" goes to IsUsableProgramBlock, and the full "Main/Count"
                    // still goes to CheckLabel below.
                    return false;
                }

            }//↑プログラム部品


            //変数
            DataType getDataType = DataType.None;
            // CheckLabel fills in the assigned device, the label's own data type and its size. Any
            // error from it rejects the label.
            if (CheckLabel(labelName, checkMode, out assignmentDevice, out getDataType, out labelSize).IsError)
            {               
                return false;
            }
            // DataType.None as the expected type accepts a label of any type. Otherwise, for
            // example, expecting String while the label resolves to another type returns false.
            if ((labelDataType != DataType.None) && (labelDataType != getDataType))
            {
                return false;
            }

            // Reached only when the block, the label and the type all passed.
            return true;
        }

        #endregion

        #region D-NaviZEROイベント処理

        /// <summary>
        /// D-NaviZEROの初期化を行う
        /// </summary>
        /// <param name="iCodePage">言語ID</param>
        /// <param name="szProcessName">プロセス名</param>
        /// <returns>0 : 成功</returns>
        public uint InitializeDZ(IntPtr hwnd, int iCodePage, string szProcessName)
        {
            //戻り値
            uint uiRetValue = CDZClientlibErr.DZCLILIB_SUCCESS;

            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;
            // The CDZClientlib2 client is also given the project's PLC series name and the M2G
            // controller model name. The older client receives only the window, code page and
            // process name.
            if (m_DZClient is CDZClientlib2)
            {
                DataManager dataManager = DataManager.GetInstance();
                string deviceName = dataManager.ProjectData.ProjectFileData.GetPLCSeriesName();
                string cpuName = dataManager.ProjectData.ProjectFileData.GetM2GControllerModelName();
                // D-NaviZeroを初期化する
                uiRetValue = ((CDZClientlib2)m_DZClient).Initialize(hwnd, iCodePage, szProcessName, deviceName, cpuName);
            }
            else
            {
                // D-NaviZeroを初期化する
                uiRetValue = ((CDZClientlib)m_DZClient).Initialize(hwnd, iCodePage, szProcessName );
            }
            // A failed initialization throws DataManagerException carrying the D-NaviZERO code
            // instead of returning it.
            if (CDZClientlibErr.DZCLILIB_SUCCESS != uiRetValue)
            {
                throw new DataManagerException(
                    new CommunicationError(new AppErrorCode(), uiRetValue));
            }

            // Because failures throw above, a returned value is always the success code.
            return uiRetValue;
        }

        /// <summary>
        /// D-NaviZEROの終了処理を行う(プロジェクトは閉じない)
        /// </summary>
        /// <returns>0 : 成功</returns>
        public uint TerminateDZ()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;


            //MELDAS D-NaviのプロジェクトをクローズしてからTerminateする。
            this.EndUseDNavi();

            // The project is closed through EndUseDNavi before Terminate. The method reports
            // success whatever CloseProject or Terminate return.
            if (m_DZClient is CDZClientlib2)
            {
                ((CDZClientlib2)m_DZClient).Terminate();
            }
            else
            {
                ((CDZClientlib)m_DZClient).Terminate();
            }
            return CDZClientlibErr.DZCLILIB_SUCCESS;

        }

        /// <summary>
        /// D-NaviZERO使用を開始する
        /// </summary>
        /// <returns>0:処理成功 1:プロジェクトが開かれていないとき</returns>
        public uint StartUseDNavi()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            // IsProjectOpened returning 0 means no project is open, and only then is one created.
            bool bNotOpened;
            if (m_DZClient is CDZClientlib2)
            {
                bNotOpened = ((CDZClientlib2)m_DZClient).IsProjectOpened() == 0;
            }
            else
            {
                bNotOpened = ((CDZClientlib)m_DZClient).IsProjectOpened() == 0;
            }

            // プロジェクトが開かれていなかったら開く
            if (bNotOpened)
            {
                //******************************************
                //カーソルを砂時計に変更
                //******************************************
                Cursor currentCursor = Cursor.Current;
                // The wait cursor covers project creation. The finally block restores the previous
                // cursor whether CreateProject returns or throws.
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    if (m_DZClient is CDZClientlib2)
                    {
                        // CreateProject's code is returned unchanged, unlike the series-specific
                        // overload, which turns any failure into DNaviZERO_INTERNALERR.
                        return ((CDZClientlib2)m_DZClient).CreateProject();
                    }
                    else
                    {
                        return ((CDZClientlib)m_DZClient).CreateProject();
                    }
                }
                finally
                {
                    Cursor.Current = currentCursor;
                }
            }

            // An already open project is left as it is, and success is reported without creating
            // anything.
            return CDZClientlibErr.DZCLILIB_SUCCESS;
        }

        /// <summary>
        /// Opens a project for a given PLC series and CPU type when none is open. A null type is
        /// replaced by the series' default CPU type from resources.
        /// </summary>
        public uint StartUseDNavi(string stPLCSeries, string stPLCType)
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            bool bNotOpened;
            if (m_DZClient is CDZClientlib2)
            {
                bNotOpened = ((CDZClientlib2)m_DZClient).IsProjectOpened() == 0;
            }
            else
            {
                bNotOpened = ((CDZClientlib)m_DZClient).IsProjectOpened() == 0;
            }

            // プロジェクトが開かれていなかったら開く
            if (bNotOpened)
            {
                //******************************************
                //カーソルを砂時計に変更
                //******************************************
                Cursor currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // Series are tested in the order LCPU, RCPU, FX5CPU, LHCPU, M2GCPU. Any name
                    // matching none of them falls back to the QCPU default.
                    if (stPLCType == null)
                    {
                        DataManager dataManager = DataManager.GetInstance();

                        if (dataManager.ProjectData.ProjectFileData.IsLCPUSeriesName(stPLCSeries))
                        {
                            //LCPUの時
                            stPLCType = Properties.Resources.LCPUSeriesDefalstCPUTypeName;
                        }
                        else if (dataManager.ProjectData.ProjectFileData.IsRCPUSeriesName(stPLCSeries))
                        {
                            //RCPUの時
                            stPLCType = Properties.Resources.RCPUSeriesDefalstCPUTypeName;
                        }
                        else if (dataManager.ProjectData.ProjectFileData.IsFX5CPUSeriesName(stPLCSeries))
                        {
                            //FX5CPUの時
                            stPLCType = Properties.Resources.FX5CPUSeriesDefaltCPUTypeName;
                        }
                        else if (dataManager.ProjectData.ProjectFileData.IsLHCPUSeriesName(stPLCSeries))
                        {
                            //LHCPUの時
                            stPLCType = Properties.Resources.LHCPUSeriesDefalutCPUTypeName;
                        }
                        else if (dataManager.ProjectData.ProjectFileData.IsM2GCPUSeriesName(stPLCSeries))
                        {
                            //M2GCPUの時
                            stPLCType = Properties.Resources.M2GCPUSeriesDefaultCPUTypeName;
                        }
                        else
                        {
                            //qnCPUの時
                            stPLCType = Properties.Resources.QCPUSeriesDefalstCPUTypeName;
                        }
                    }

                    // The created project uses the series name and either the caller's type or the
                    // default chosen above.
                    uint nRetCode;
                    if (m_DZClient is CDZClientlib2)
                    {
                        nRetCode = ((CDZClientlib2)m_DZClient).CreatePLCSeriesSettingProject(stPLCSeries, stPLCType);
                    }
                    else
                    {
                        nRetCode = ((CDZClientlib)m_DZClient).CreatePLCSeriesSettingProject(stPLCSeries, stPLCType);
                    }

                    // Any nonzero creation code is reported as DNaviZERO_INTERNALERR, so the
                    // specific client error is not passed on.
                    if (nRetCode != CDZClientlibErr.DZCLILIB_SUCCESS)
                    {
                        return CDZClientlibErr.DNaviZERO_INTERNALERR;
                    }
                }
                finally
                {
                    Cursor.Current = currentCursor;
                }
            }

            // Returned both when the project was already open and when creation succeeded.
            return CDZClientlibErr.DZCLILIB_SUCCESS;
        }

        /// <summary>
        /// 機種分類・CPU形式から機種指定を取得する
        /// M2G以外は従来処理を呼び出す。
        /// </summary>
        /// <returns>取得できた機種指定</returns>
        public uint GetIdentificationPLCSeries(string stPLCSeriesData, string stM2GModel, ref string stPLCTypeData)
        {
            // Without a client there is nothing to query, so the internal-error code is returned
            // and stPLCTypeData is left as the caller passed it.
            if (m_DZClient == null)
            {
                return CDZClientlibErr.DNaviZERO_INTERNALERR;
            }
            else
            {
                // stM2GModel is passed only to CDZClientlib2. The older client receives just the
                // series and the ref type string.
                if (m_DZClient is CDZClientlib2)
                {
                    // 機種指定取得処理呼び出し
                    return ((CDZClientlib2)m_DZClient).GetIdentificationPLCSeries(stPLCSeriesData, stM2GModel, ref stPLCTypeData);
                }
                else
                {
                    // 機種指定取得処理呼び出し
                    return ((CDZClientlib)m_DZClient).GetIdentificationPLCSeries(stPLCSeriesData, ref stPLCTypeData);
                }
            }
        }

        /// <summary>
        /// D-NaviZERO使用を終了する
        /// </summary>
        /// <returns>0 : 成功</returns>
        public uint EndUseDNavi()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            //******************************************
            //カーソルを砂時計に変更
            //******************************************
            Cursor currentCursor = Cursor.Current;
            // The wait cursor is shown while the project closes and is restored in finally even if
            // CloseProject throws.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // CloseProject's code is returned as is. TerminateDZ relies on this method but
                // does not inspect that code.
                if (m_DZClient is CDZClientlib2)
                {
                    return ((CDZClientlib2)m_DZClient).CloseProject();
                }
                else
                {
                    return ((CDZClientlib)m_DZClient).CloseProject();
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// D-NaviZERO CAB機能の使用を開始する
        /// </summary>
        /// <returns>0 : 成功</returns>
        public uint StartUseCab()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            // The current cursor is saved so the finally block can restore it after StartUseDNavi,
            // which sets the wait cursor itself while a project is created.
            Cursor currentCursor = Cursor.Current;

            try
            {
                // The steps run in order: resolve the series name, open or create the project,
                // create the CAB client, check the PLC type. The first nonzero code is returned,
                // and later steps are skipped.
                uint uiRetValue = CDZClientlibErr.DZCLILIB_SUCCESS;

                //******************************************
                // プロジェクトのPLCシリーズを取得し
                // D-Naviを起動する。
                //******************************************
                DataManager dataManager = DataManager.GetInstance();
                String stPLCSeriesName = "";

                // D-NaviZeroClientの生成とPcSeriesから検索した文字をD-NaviZeroClientのメソッドに投げる。
                uiRetValue = dataManager.GetStrProjectPLCSeries(dataManager.ProjectData.ProjectFileData.PCSeriesData, ref stPLCSeriesName);

                // A failure to turn PCSeriesData into a series name is returned unchanged, so the
                // caller can report it with its own message.
                if (CDZClientlibErr.DZCLILIB_SUCCESS == uiRetValue)
                {
                    // PcSrecies切り替え

                    uiRetValue = StartUseDNavi(stPLCSeriesName, dataManager.ProjectData.ProjectFileData.PCTypeData);

                    if (CDZClientlibErr.DZCLILIB_SUCCESS != uiRetValue)
                    {
                        //タイトルが存在しないと判定されたときにインフォメーションが表示されるために残した
                        return uiRetValue;
                    }
                }
                else
                {
                    //LLUtlにて独自判定文言を出力する
                    return uiRetValue;
                }

                // CAB機能の初期化処理
                if (m_DZClient is CDZClientlib2)
                {
                    // The CAB client is created only after a project is known to be open through
                    // StartUseDNavi. PCTypeData passed as null would have been replaced by the
                    // series default there.
                    uiRetValue = ((CDZClientlib2)m_DZClient).CreateCabClient();
                }
                else
                {
                    uiRetValue = ((CDZClientlib)m_DZClient).CreateCabClient();
                }

                // If the CAB client cannot be created, the PLC type check is never attempted.
                if (CDZClientlibErr.DZCLILIB_SUCCESS != uiRetValue)
                {
                    return uiRetValue;
                }

                // PLCのモデル情報取得と同じかチェック
                if (m_DZClient is CDZClientlib2)
                {
                    // CheckPLCType runs last, against the project just opened, and its nonzero
                    // code is returned directly.
                    uiRetValue = ((CDZClientlib2)m_DZClient).CheckPLCType();
                }
                else
                {
                    uiRetValue = ((CDZClientlib)m_DZClient).CheckPLCType();
                }

                if (CDZClientlibErr.DZCLILIB_SUCCESS != uiRetValue)
                {
                    return uiRetValue;
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }

            // Reached only when all four steps returned the success code.
            return CDZClientlibErr.DZCLILIB_SUCCESS;
        }

        /// <summary>
        /// D-NaviZERO CAB機能の使用を終了する
        /// </summary>
        /// <returns>0 : 成功</returns>
        public uint EndUseCab()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            //******************************************
            //カーソルを砂時計に変更
            //******************************************
            Cursor currentCursor = Cursor.Current;
            // The wait cursor is shown while the CAB client is deleted, and the previous cursor
            // returns in finally.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (m_DZClient is CDZClientlib2)
                {
                    return ((CDZClientlib2)m_DZClient).DeleteCabClient();
                }
                else
                {
                    return ((CDZClientlib)m_DZClient).DeleteCabClient();
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// D-NaviZEROにドライブ情報を設定する
        /// </summary>
        /// <param name="usDriveNo">ドライブ情報</param>
        /// <returns>0:処理成功 1:プロジェクトが開かれていないとき</returns>
        public uint SetDriveData(PLCDriveNo usDriveNo)
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            // D-NaviZEROにドライブ情報を設定する
            if (m_DZClient is CDZClientlib2)
            {
                // The PLCDriveNo value is passed as its ushort number, and the client's return
                // code is returned unchanged.
                return ((CDZClientlib2)m_DZClient).SetDriveData((ushort)usDriveNo);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).SetDriveData((ushort)usDriveNo);
            }
        }

        /// <summary>
        /// 標準設定概略ファイル保検出処理を呼ぶ
        /// </summary>
        /// <returns>0:処理成功 1:プロジェクトが開かれていないとき</returns>
        public uint DataLoggingOpen()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;
            //DataLoggingOpen
            if (m_DZClient is CDZClientlib2)
            {
                // Only dispatches to the client type held. The code returned by the client is
                // returned as is.
                return ((CDZClientlib2)m_DZClient).DataLoggingOpen();
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingOpen();
            }
        }



        /// <summary>
        /// クローズ接続処理を呼ぶ
        /// </summary>
        /// <returns>0:処理成功 1:プロジェクトが開かれていないとき</returns>
        public uint DataLoggingClose()
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;
            //DataLoggingClose
            if (m_DZClient is CDZClientlib2)
            {
                // Same dispatch for closing the data-logging connection, with the client's code
                // returned unchanged.
                return ((CDZClientlib2)m_DZClient).DataLoggingClose();
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingClose();
            }
        }

        /// <summary>
        /// 標準設定概略ファイル経由でPLCにロギング設定を書き込む
        /// </summary>
        /// <returns>0:処理成功 1:プロジェクトが開かれていないとき</returns>
        public uint DataLoggingWrite(int iMode, int iOperation, ushort usLoggingID, DZClientlib.DZStruct.STLOGGINGPARAFILEDUM[] stLoggingParaFile)
        {
            // インスタンスの作成チェック
            if (m_DZClient == null) return CDZClientlibErr.DNaviZERO_INTERNALERR;

            // Mode, operation, logging ID and the parameter-file array are passed through
            // unchanged. Both client types share the same signature for this call.
            if (m_DZClient is CDZClientlib2)
            {
                return ((CDZClientlib2)m_DZClient).DataLoggingWrite(iMode, iOperation, usLoggingID, stLoggingParaFile);
            }
            else
            {
                return ((CDZClientlib)m_DZClient).DataLoggingWrite(iMode, iOperation, usLoggingID, stLoggingParaFile);
            }
        }
        #endregion
    }
}
