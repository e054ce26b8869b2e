/*
 * Static helpers on the DataManager singleton that turn device strings, data types and logging
 * status words into display text, device codes and example names. The device queries all delegate
 * to CheckDevice or CheckDeviceEnd and return either the string those checks produce or fields of
 * the DeviceInfo they fill. The EDeviceName and EDeviceName2 conversions choose a path by whether
 * m_DZClient is a CDZClientlib2, and both call StartUseDNavi first. The two CnvrtBin methods copy
 * per-setting logging fields from a binary work-device struct into a DZClientlibCommunicationData,
 * map numeric type and status codes through lookup arrays, and for some statuses read an SD device
 * to fill an error code. The example-name builders combine the project's CPU family, the selected
 * logging setting and the current clock into preview folder and file names.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using System.Resources;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using System.Globalization;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    public partial class DataManager
    {
        /// <summary>
        /// Builds the text that describes how a value of dataType is written for the given file
        /// type. Binary files show the display name of the chosen NumberBinOutputType, while every
        /// other file type shows a format resource filled with IDigit for the chosen
        /// NumberCsvOutputType. Bit renders OutputTypeBitFormat with "1" and "0" in both branches.
        /// Types that neither switch handles produce an empty string.
        /// </summary>
        public static string GetOutputTypeData2(DataType dataType, OutputTypeData outputTypeData, FileType fileType)
        {
            StringBuilder outputTypeDataStr = new StringBuilder();

            // End is checked before anything else, so it yields "" whatever fileType is, and
            // outputTypeData is not read in that case.
            if (dataType == DataType.End)
            {
                return outputTypeDataStr.ToString();
            }

            DataManager dataMgr = DataManager.GetInstance();

            if (FileType.Binary == fileType)
            {
                switch (dataType)
                {
                    case DataType.Bit:
                        string on = "1";
                        string off = "0";
                        outputTypeDataStr.Append(string.Format(Properties.Resources.OutputTypeBitFormat, on, off));
                        break;
                    case DataType.Int:
                    case DataType.DInt:
                    case DataType.Word:
                    case DataType.DWord:
                    case DataType.Real:
                    case DataType.DReal:
                        // The list is rebuilt on each call and maps each numeric type to its
                        // display text. If NumberBinOutputType is not one of these six keys, for
                        // example Bit, nothing is appended and the result stays empty.
                        SortedList<DataType, string> numberbinoutputTypeSortList = new SortedList<DataType, string>();
                        numberbinoutputTypeSortList.Add(DataType.Int, Properties.Resources.DataTypeIntText);
                        numberbinoutputTypeSortList.Add(DataType.DInt, Properties.Resources.DataTypeDIntText);
                        numberbinoutputTypeSortList.Add(DataType.Word, Properties.Resources.DataTypeWordText);
                        numberbinoutputTypeSortList.Add(DataType.DWord, Properties.Resources.DataTypeDWordText);
                        numberbinoutputTypeSortList.Add(DataType.Real, Properties.Resources.DataTypeRealText);
                        numberbinoutputTypeSortList.Add(DataType.DReal, Properties.Resources.DataTypeDRealText);
                        if (numberbinoutputTypeSortList.ContainsKey(outputTypeData.NumberBinOutputType))
                        {
                            outputTypeDataStr.Append(numberbinoutputTypeSortList[outputTypeData.NumberBinOutputType]);
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (dataType)
                {
                    case DataType.Bit:
                        string on = "1";
                        string off = "0";
                        outputTypeDataStr.Append(string.Format(Properties.Resources.OutputTypeBitFormat, on, off));
                        break;
                    case DataType.Int:
                    case DataType.DInt:
                    case DataType.Word:
                    case DataType.DWord:
                    case DataType.Real:
                    case DataType.DReal:
                        // Only these four CSV output types produce text, so any other
                        // NumberCsvOutputType leaves the result empty. The Hex format takes no
                        // argument, which means IDigit has no effect on it.
                        if (outputTypeData.NumberCsvOutputType == NumberCsvOutputType.Decimal)
                        {
                            outputTypeDataStr.Append(string.Format(Properties.Resources.OutputTypeDecimalFormat, outputTypeData.IDigit));
                        }
                        else if (outputTypeData.NumberCsvOutputType == NumberCsvOutputType.Index)
                        {
                            outputTypeDataStr.Append(string.Format(Properties.Resources.OutputTypeIndexFormat, outputTypeData.IDigit));
                        }
                        else if (outputTypeData.NumberCsvOutputType == NumberCsvOutputType.RealDecimal)
                        {
                            outputTypeDataStr.Append(string.Format(Properties.Resources.OutputTypeRealDecimalFormat, outputTypeData.IDigit));
                        }
                        else if (outputTypeData.NumberCsvOutputType == NumberCsvOutputType.Hex)
                        {
                            outputTypeDataStr.Append(string.Format(Properties.Resources.OutputTypeHexFormat));
                        }
                        break;
                    default:
                        break;
                }
            }
            return outputTypeDataStr.ToString();
        }

        /// <summary>
        /// Returns the device string that CheckDeviceEnd computes for device, dataType and size,
        /// with 1 passed as the fourth argument. Returns null when that check reports an error, so
        /// callers must handle null.
        /// </summary>
        public static string GetDeviceEnd(string device, DataType dataType, int size)
        {
            string devEnd;
            DataManagerCheckResult error = CheckDeviceEnd(device, dataType, size, 1, out devEnd);
            if (error.IsError)
            {
                return null;
            }
            return devEnd;
        }

        public static string GetNextDevice(string device, int interval, DeviceCheckMode mode)
        {
            string nextDevice;
            DeviceInfo deviceInfo;

            // The caller's interval is increased by one before it reaches CheckDevice. An interval
            // of 0 therefore passes 1, the same value the info helpers below pass. A failed check
            // returns null instead of a device string.
            DataManagerCheckResult error = CheckDevice(device, interval + 1, mode, out nextDevice, out deviceInfo);
            if (error.IsError)
            {
                return null;
            }
            return nextDevice;
        }
        public static DeviceType GetDeviceType(string device)
        {
            string nextDevice;
            DeviceInfo deviceInfo;

            // CheckDevice is run with 1 and DeviceCheckMode.None only to obtain the DeviceInfo out
            // parameter. The next-device string and the check result are not used, and DeviceType
            // is read from whatever DeviceInfo the call filled in.
            DataManagerCheckResult error = CheckDevice(device, 1, DeviceCheckMode.None, out nextDevice, out deviceInfo);

            return deviceInfo.DeviceType;
        }

        //timer or counter 현재값,설정값
        public static bool GetTimeCounterType(string device)
        {
            string nextDevice;
            DeviceInfo deviceInfo;

            // Uses the same CheckDevice call as GetDeviceType and returns the BTimerCounterType
            // flag from the DeviceInfo it fills.
            DataManagerCheckResult error = CheckDevice(device, 1, DeviceCheckMode.None, out nextDevice, out deviceInfo);

            return deviceInfo.BTimerCounterType;

        }
        /// <summary>
        /// Returns IDeviceDegit from the DeviceInfo that CheckDevice fills with the same arguments
        /// as the helpers above.
        /// </summary>
        public static int GetIDeviceDegit(string device)
        {
            string nextDevice;
            DeviceInfo deviceInfo;

            DataManagerCheckResult error = CheckDevice(device, 1, DeviceCheckMode.None, out nextDevice, out deviceInfo);

            return deviceInfo.IDeviceDegit;
        }

        /// <summary>
        /// Passes the DeviceInfo filled by CheckDevice straight to the caller through the out
        /// parameter. The next-device string and the check result are dropped.
        /// </summary>
        public static void GetDeviceInfo(string device, out DeviceInfo deviceInfo)
        {
            string nextDevice;
            DataManagerCheckResult error = CheckDevice(device, 1, DeviceCheckMode.None, out nextDevice, out deviceInfo);
        }

        #region EDevCode변환(m_DZClient 사용)

        /// <summary>
        /// Fills devname from device text through the CDZClientlib client. When m_DZClient is a
        /// CDZClientlib2, the method returns without touching devname, because that client is
        /// served by ConvertToEDevCodeFromString2. StartUseDNavi runs before the type test on every
        /// path.
        /// </summary>
        public static void ConvertToEDevCodeFromString(string device, EDeviceName devname)
        {
            DataManager dataMgr = DataManager.GetInstance();
            dataMgr.StartUseDNavi();
            // Clientlib2를 사용하는 경우는 EDeviceName2을 사용
            if (dataMgr.m_DZClient is CDZClientlib2)
            {
                return;
            }
            CDZClientlib dZClientlib = (CDZClientlib)dataMgr.m_DZClient;
            dZClientlib.ConvertToEDevCodeFromString(device, devname);
        }

        /// <summary>
        /// Converts devname back to device text through CDZClientlib, which writes the result into
        /// strDevice by ref. Returns "" when m_DZClient is a CDZClientlib2, so an empty result can
        /// mean either that client or an empty conversion.
        /// </summary>
        public static string ConvertToStringFromEDevCode(EDeviceName devname)
        {
            DataManager dataMgr = DataManager.GetInstance();
            dataMgr.StartUseDNavi();
            string strDevice = "";
            // Clientlib2를 사용하는 경우는 EDeviceName2을 사용
            if (dataMgr.m_DZClient is CDZClientlib2)
            {
                return "";
            }
            CDZClientlib dZClientlib = (CDZClientlib)dataMgr.m_DZClient;
            dZClientlib.ConvertToStringFromEDevCode(devname, ref strDevice);
            return strDevice;
        }

        #endregion EDevCode변환(m_DZClient 사용)

        #region EDevCode2변환(m_DZClient2 사용)

        /// <summary>
        /// Fills an EDeviceName2 from device text, and only when m_DZClient is a CDZClientlib2. For
        /// any other client it returns without filling devname. The CPU name comes from the first
        /// matching test among IsRCPU, IsFX5CPU, IsLHCPU and IsM2GCPU, in that order. If none of
        /// them match, an empty name is passed together with the controller model name.
        /// </summary>
        public static void ConvertToEDevCodeFromString2(string device, EDeviceName2 devname)
        {
            DataManager dataMgr = DataManager.GetInstance();
            dataMgr.StartUseDNavi();
            // Clientlib2를 사용する場合
            if (dataMgr.m_DZClient is CDZClientlib2)
            {
                // CPUNo.1とする
                string pCpuName = string.Empty; 
                if(dataMgr.ProjectData.ProjectFileData.IsRCPU())
                {
                    pCpuName = Properties.Resources.RCPUSeriesName;
                }
                else if (dataMgr.ProjectData.ProjectFileData.IsFX5CPU())
                {
                    pCpuName = Properties.Resources.FX5CPUSeriesName;
                }
                else if (dataMgr.ProjectData.ProjectFileData.IsLHCPU())
                {
                    pCpuName = Properties.Resources.LHCPUSeriesName;
                }
                else if (dataMgr.ProjectData.ProjectFileData.IsM2GCPU())
                {
                    pCpuName = Properties.Resources.M2GCPUSeriesName;
                }
                ((CDZClientlib2)dataMgr.m_DZClient).ConvertToEDevCodeFromString(
                    pCpuName, 
                    dataMgr.ProjectData.ProjectFileData.GetM2GControllerModelName(),
                    device,
                    devname);
            }
        }

        /// <summary>
        /// Converts an EDeviceName2 to device text through CDZClientlib2. Unlike
        /// ConvertToEDevCodeFromString2, the series name comes from GetPLCSeriesName rather than
        /// the CPU if-chain. For any other client type strDevice stays "" and that empty string is
        /// returned.
        /// </summary>
        public static string ConvertToStringFromEDevCode2(EDeviceName2 devname)
        {
            DataManager dataMgr = DataManager.GetInstance();
            dataMgr.StartUseDNavi();
            string strDevice = "";
            // Clientlib2를 사용する場合
            if (dataMgr.m_DZClient is CDZClientlib2)
            {
                ((CDZClientlib2)dataMgr.m_DZClient).ConvertToStringFromEDevCode(
                    dataMgr.ProjectData.ProjectFileData.GetPLCSeriesName(),
                    dataMgr.ProjectData.ProjectFileData.GetM2GControllerModelName(),
                    devname,
                    ref strDevice);
            }
            return strDevice;
        }

        #endregion EDevCode2変換(m_DZClient2 사용)

        #region バイナリー→Clientlib2通信データ変換

        /// <summary>
        /// バイナリー→Clientlib2通信データ変換(STWORKDEVICE_NO65)
        /// </summary>
        /// <param name="stWorkDevice65"></param>
        /// <param name="DZCom"></param>
        public static void CnvrtBinToDZClientlibCommunicationData(STWORKDEVICE_NO65 stWorkDevice65, ref DZClientlibCommunicationData DZCom)
        {
            // The raw drive number is cast first and then narrowed, so only eCARD_ROM_FLASH and
            // eSTANDARD_ROM are kept and every other value becomes eUNKNOWN.
            DZCom.DriveNo = (PLCDriveNo)stWorkDevice65.cCommonData.wDriveNo;

            if ((DZCom.DriveNo != PLCDriveNo.eCARD_ROM_FLASH) &&
                (DZCom.DriveNo != PLCDriveNo.eSTANDARD_ROM))
            {
                DZCom.DriveNo = PLCDriveNo.eUNKNOWN;
            }

            // Indexed by wLoggingType. Types 0 to 2 get a name, and a larger type leaves
            // loggingSettingKind[i] unchanged.
            string[] sLoggingTypeListStr = new string[]{
                Properties.Resources.LoggingTypeString0,
                Properties.Resources.LoggingTypeString1,
                Properties.Resources.LoggingTypeString2
            };
            // Indexed by wLoggingStatus, so each entry's position is its status code. Entry 9 is
            // empty, so status 9 writes "". The entries at 10 and 11 are used as format strings
            // that receive wProgres.
            string[] sLoggingClassListStr = new string[]{
                Properties.Resources.LoggingClassString0, // 通常ファイルに保存中。
                Properties.Resources.LoggingClassString1, // 事前動作後ファイルに保存中。
                Properties.Resources.LoggingClassString2, // 休止中。
                Properties.Resources.LoggingClassString3, // 事前動作回数計測中。
                Properties.Resources.LoggingClassString4, // 通常動作完了。
                Properties.Resources.LoggingClassString5, // SD1946エラー。
                Properties.Resources.LoggingClassString6, // SD1947エラー。
                Properties.Resources.LoggingClassString7, // SD1948エラー。
                Properties.Resources.LoggingClassString8, // SD1949エラー。
                "",
                Properties.Resources.LoggingClassStringA, // 通常動作強制終了。
                Properties.Resources.LoggingClassStringB // 事前動作後動作強制終了。
            };

            uint loggingtype = 0;

            uint loggingclass = 0;

            // The loop bound comes from the project's GetLogginSettingMaxCount, so
            // acIndividualData and every DZCom array must hold at least that many entries. Each
            // pass fills only slot i.
            for (int i = 0; i < DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount(); i++)
            {
                DZCom.loggingSettingFilename[i] = stWorkDevice65.acIndividualData[i].strFileTitle;

                loggingtype = stWorkDevice65.acIndividualData[i].wLoggingType;

                if (loggingtype < sLoggingTypeListStr.Length)
                {
                    DZCom.loggingSettingKind[i] = sLoggingTypeListStr[loggingtype];
                }

                loggingclass = stWorkDevice65.acIndividualData[i].wLoggingStatus;

                // A status of 12 or more skips the text update and leaves loggingOperationError[i]
                // as it was. isLoggingSetting is still set below.
                if (loggingclass < sLoggingClassListStr.Length)
                {
                    if ((loggingclass == 10) || (loggingclass == 11))
                    {
                        DZCom.loggingOperationError[i] = string.Format(sLoggingClassListStr[loggingclass], stWorkDevice65.acIndividualData[i].wProgres);
                    }
                    else if ((loggingclass == 8) || (loggingclass == 7))
                    {
                        uint m_DZClientDeviceRange_PS_Index = 1;
                        int sd = 1946 + i * 10;
                        string devStr = sd.ToString();
                        UInt32[] deviceData = { 0 };
                        UInt32 ret = DataManager.GetInstance().DeviceAllRead(m_DZClientDeviceRange_PS_Index, "SD" + devStr, ref deviceData);
                        if ((CDZClientlibErr.DZCLILIB_SUCCESS == ret) &&
                            (deviceData[0] != 0))
                        {
                            // Formats the value as four uppercase hex digits followed by "H", so
                            // 0x1A2 gives "01A2H".
                            DZCom.ErrorCode[i] = string.Format("{0:X4}", deviceData[0]) + "H";
                            DZCom.loggingOperationError[i] = sLoggingClassListStr[loggingclass];
                        }
                    }
                    else
                    {
                        DZCom.loggingOperationError[i] = sLoggingClassListStr[loggingclass];
                    }
                }

                // True for status 2 and above, including codes beyond the table. Statuses 0 and 1
                // give false.
                DZCom.isLoggingSetting[i] = (loggingclass >= 2);
            }
        }

        /// <summary>
        /// バイナリー→Clientlib2通信データ変換(STWORKDEVICE_NO85)
        /// </summary>
        /// <param name="stWorkDevice85"></param>
        /// <param name="DZCom"></param>
        public static void CnvrtBinToDZClientlibCommunicationData2(STWORKDEVICE_NO85 stWorkDevice85, ref DZClientlibCommunicationData DZCom)
        {
            // Same narrowing as the STWORKDEVICE_NO65 version, except that eNETWORK_DRIVE is also
            // kept here.
            DZCom.DriveNo = (PLCDriveNo)stWorkDevice85.cCommonData.wDriveNo;

            if ((DZCom.DriveNo != PLCDriveNo.eCARD_ROM_FLASH) &&
                (DZCom.DriveNo != PLCDriveNo.eSTANDARD_ROM) &&
                (DZCom.DriveNo != PLCDriveNo.eNETWORK_DRIVE))
            {
                DZCom.DriveNo = PLCDriveNo.eUNKNOWN;
            }

            // Only logging types 0 and 1 are named in this format; any higher type leaves
            // loggingSettingKind[i] unchanged.
            string[] sLoggingTypeListStr = new string[]{
                Properties.Resources.LoggingTypeString0,
                Properties.Resources.LoggingTypeString1
            };

            // A sparse table whose index equals the status code. Named entries sit at 1–3, 16–19,
            // 32–34, 48, 64 and 144–146, and every other slot is "". With 155 entries, codes 0 to
            // 154 can index it, and higher codes skip the text update.
            string[] sLoggingClassListStr = new string[]{
                "", // None
                Properties.Resources.LoggingStateString1,
                Properties.Resources.LoggingStateString2,
                Properties.Resources.LoggingStateString3,
                "", "", "", "", "", "", "", "", "", "", "", "",
                Properties.Resources.LoggingStateString16,
                Properties.Resources.LoggingStateString17,
                Properties.Resources.LoggingStateString18,
                Properties.Resources.LoggingStateString19,
                "", "", "", "", "", "", "", "", "", "", "", "",
                Properties.Resources.LoggingStateString32,
                Properties.Resources.LoggingStateString33,
                Properties.Resources.LoggingStateString34,
                "", "", "", "", "", "", "", "", "", "",
                "", "", "",
                Properties.Resources.LoggingStateString48,
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "",
                Properties.Resources.LoggingStateString64,
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "",
                Properties.Resources.LoggingStateString144,
                Properties.Resources.LoggingStateString145,
                Properties.Resources.LoggingStateString146,
                "", "", "", "", "", "", "", ""
            };

            uint loggingtype = 0;

            uint loggingclass = 0;

            for (int i = 0; i < DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount(); i++)
            {
                DZCom.loggingSettingFilename[i] = stWorkDevice85.acIndividualData[i].strFileTitle;

                loggingtype = stWorkDevice85.acIndividualData[i].wLoggingType;

                if (loggingtype < sLoggingTypeListStr.Length)
                {
                    DZCom.loggingSettingKind[i] = sLoggingTypeListStr[loggingtype];
                }

                loggingclass = stWorkDevice85.acIndividualData[i].wLoggingStatus;

                uint preservation = stWorkDevice85.acIndividualData[i].wPreservation;

                // The status is range-checked against the table before any branch. This applies to
                // the preservation texts too, even though they do not read the table for statuses
                // 1–3, 18, 48 or 146.
                if (loggingclass < sLoggingClassListStr.Length)
                {
                    // When wPreservation is 1, some statuses show a saving text with the progress
                    // appended as "(n%)", so wProgres 40 gives "…(40%)". Status 146 uses that text
                    // only when wProgres is non-zero and otherwise falls back to its table entry.
                    // With preservation 1, status 64 also uses the table and does not read SD.
                    if (preservation == 1)
                    {
                        if (loggingclass == 18)
                        {
                            DZCom.loggingOperationError[i] = string.Format(Properties.Resources.LoggingSaveForInfoPassStop + "({0:d}%)", stWorkDevice85.acIndividualData[i].wProgres);
                        }
                        else if ((loggingclass == 1) || (loggingclass == 2) || (loggingclass == 3) || ((loggingclass == 146) && (stWorkDevice85.acIndividualData[i].wProgres != 0)))
                        {
                            DZCom.loggingOperationError[i] = string.Format(Properties.Resources.LoggingSaveForStop + "({0:d}%)", stWorkDevice85.acIndividualData[i].wProgres);
                        }
                        else if (loggingclass == 48)
                        {
                            DZCom.loggingOperationError[i] = string.Format(Properties.Resources.LoggingSaveForString48 + "({0:d}%)", stWorkDevice85.acIndividualData[i].wProgres);
                        }
                        else
                        {
                            DZCom.loggingOperationError[i] = sLoggingClassListStr[loggingclass];
                        }
                    }
                    else if (loggingclass == 64)
                    {
                        uint m_DZClientDeviceRange_PS_Index = 1;
                        int sd = 1216 + i * 10;
                        string devStr = sd.ToString();
                        UInt32[] deviceData = { 0 };
                        UInt32 ret = DataManager.GetInstance().DeviceAllRead(m_DZClientDeviceRange_PS_Index, "SD" + devStr, ref deviceData);
                        if ((CDZClientlibErr.DZCLILIB_SUCCESS == ret) &&
                            (deviceData[0] != 0))
                        {
                            DZCom.ErrorCode[i] = string.Format("{0:X4}", deviceData[0]) + "H";
                            DZCom.loggingOperationError[i] = sLoggingClassListStr[loggingclass];
                        }
                    }
                    else
                    {
                        DZCom.loggingOperationError[i] = sLoggingClassListStr[loggingclass];
                    }
                }

                // False for statuses 1, 2, 3 and 18, and true for every other code, including 0
                // and codes outside the table. This is a different rule from the STWORKDEVICE_NO65
                // version, which tests status >= 2.
                DZCom.isLoggingSetting[i] = ((loggingclass < 1) || (loggingclass > 3)) && (loggingclass != 18);
            }
        }

        #endregion バイナリー→Clientlib2通信データ変換

        /// <summary>
        /// 설정 정보의 타이틀 문자열을 반환
        /// </summary>
        /// <param name="settingType">설정 종류(로깅설정만)</param>
        /// <param name="settingIndex">settingIndex</param>
        /// <returns>설정 정보의 타이틀 문자열</returns>
        public static string GetSettingDataTitle(SettingType settingType, int settingIndex)
        {
            DataManager dataMgr = DataManager.GetInstance();
            string strLoggingName;

            // Only the Logging setting type gets a title; every other type returns "".
            // settingIndex must be in range and its slot non-null, because StrLoggingName is read
            // directly.
            if (settingType == SettingType.Logging)
            {
                strLoggingName = dataMgr.SettingData.LoggingSettingDataArray[settingIndex].StrLoggingName;
            }
            else
            {
                return "";
            }

            // The number shown is settingIndex + 1, so index 0 appears as setting 1.
            return string.Format(Properties.Resources.SettingTitleFormat, settingIndex + 1, strLoggingName);
        }


        /// <summary>
        /// 保存フォルダ名の例を返す
        /// </summary>
        /// <param name="bFolderAddDate">日付追加フラグ</param>
        /// <param name="bFolderAddTime">時刻追加フラグ</param>
        /// <returns>保存フォルダ名の例</returns>
        public static string GetSaveFolderExample(bool bFolderAddDate, bool bFolderAddTime)
        {
            StringBuilder strFolderExample = new StringBuilder();
            DataManager dataMgr = DataManager.GetInstance();

            // Only RCPU, FX5CPU, LHCPU and M2GCPU projects get an example; other projects get "".
            if (dataMgr.ProjectData.ProjectFileData.IsRCPU_FX5CPU_LHCPU() ||
                dataMgr.ProjectData.ProjectFileData.IsM2GCPU())
            {
                if (bFolderAddDate)
                {
                    // Date and time come from separate DateTime.Now reads. With both flags set,
                    // the result has the form yyyyMMdd_HHmmss_00000001; with neither flag it is
                    // 00000001.
                    strFolderExample.Append(DateTime.Now.ToString("yyyyMMdd"));
                    strFolderExample.Append("_");
                }

                if (bFolderAddTime)
                {
                    strFolderExample.Append(DateTime.Now.ToString("HHmmss"));
                    strFolderExample.Append("_");
                }

                strFolderExample.Append(string.Format("{0:d8}", 1));
            }

            return strFolderExample.ToString();
        }

        /// <summary>
        /// ア保存ファイル名の例を返す
        /// </summary>
        /// <param name="settingType">設定種類</param>
        /// <param name="settingIndex">settingIndex</param>
        /// <param name="strFileName">ファイル名</param>
        /// <param name="bFileAddName">ファイル名追加フラグ</param>
        /// <param name="bFileAddDate">日付追加フラグ</param>
        /// <param name="bFileAddTime">時刻追加フラグ</param>
        /// <returns>保存ファイル名の例</returns>
        public static string GetSaveFileExample(SettingType settingType, int settingIndex, string strFileName, bool bFileAddName, bool bFileAddDate, bool bFileAddTime)
        {
            DataManager dataMgr = DataManager.GetInstance();
            LoggingSaveData saveFileSettings = null;

            StringBuilder strSaveFileExample = new StringBuilder();

            //指定した設定にデータがない場合は空文字を返す
            if (dataMgr.SettingData.LoggingSettingDataArray[settingIndex] == null)
            {
                return string.Empty;
            }

            saveFileSettings = dataMgr.SettingData.LoggingSettingDataArray[settingIndex].LoggingSaveData;

            // Easy setting appends each enabled part (name, date, time) in that fixed order, each
            // followed by "_". The sequence number and extension are added afterwards.
            if (saveFileSettings.SaveFileSettingType == SaveFileSettingType.EasySetting)
            {
                if (bFileAddName)
                {
                    strSaveFileExample.Append(strFileName);
                    strSaveFileExample.Append("_");
                }
                if (bFileAddDate)
                {
                    strSaveFileExample.Append(DateTime.Now.ToString("yyyyMMdd"));
                    strSaveFileExample.Append("_");
                }
                if (bFileAddTime)
                {
                    strSaveFileExample.Append(DateTime.Now.ToString("HHmmss"));
                    strSaveFileExample.Append("_");
                }
            }
            else if (saveFileSettings.SaveFileSettingType == SaveFileSettingType.UserSetting)
            {
                // Tokens are case-sensitive: "MM" is the month while "mm" is minutes, "DD" is the
                // day while "ddd" is the abbreviated weekday, and "hh" maps to the 24-hour "HH".
                // The first key that starts the remaining text wins, so "YYYY" is added before
                // "YY" to be tried first.
                Dictionary<string, string> dicRule = new Dictionary<string, string>();
                dicRule.Add("YYYY", "yyyy");
                dicRule.Add("YY", "yy");
                dicRule.Add("MM", "MM");
                dicRule.Add("DD", "dd");
                dicRule.Add("ddd", "ddd");
                dicRule.Add("hh", "HH");
                dicRule.Add("mm", "mm");
                dicRule.Add("ss", "ss");

                // One captured time is used for every token, so all date and time parts in the
                // example agree with each other.
                DateTime dt = DateTime.Now;

                DeviceData[] deviceArray = GetDeviceDataArray(settingType, settingIndex);

                string str = strFileName;

                // A name that CheckSaveFileNameFormat rejects produces "" instead of a partial
                // example.
                DataManagerCheckResult error = CheckSaveFileNameFormat(str);

                if (error.IsError)
                {
                    return string.Empty;
                }

                // Scans left to right. A quoted run is copied without its quotes, a date token is
                // replaced, and any other single character is copied as is. For example, "A"YYMMDD
                // becomes A followed by the two-digit year, month and day.
                while (str.Length > 0)
                {
                    Match m = Regex.Match(str, "^\"[^\"]*\"");
                    if (m.Success)
                    {
                        strSaveFileExample.Append(m.Value.Replace("\"", ""));
                        str = str.Substring(m.Value.Length);
                        continue;
                    }

                    bool replaced = false;
                    foreach (string key in dicRule.Keys)
                    {
                        if (str.StartsWith(key))
                        {
                            // Formats with en-US so that tokens such as "ddd" give English day
                            // names whatever the current culture is.
                            strSaveFileExample.Append(dt.ToString(dicRule[key], new CultureInfo("en-US")));
                            str = str.Substring(key.Length);
                            replaced = true;
                            break;
                        }
                    }

                    if (replaced)
                    {
                        continue;
                    }

                    strSaveFileExample.Append(str.Substring(0, 1));
                    str = str.Substring(1);
                }

                // The "_" separator is added only when the rule produced some text, so an empty
                // result goes straight to the sequence number.
                if (!string.IsNullOrEmpty(strSaveFileExample.ToString()))
                {
                    strSaveFileExample.Append("_");
                }
            }

            if (dataMgr.ProjectData.ProjectFileData.IsRCPU_FX5CPU_LHCPU() ||
                dataMgr.ProjectData.ProjectFileData.IsM2GCPU())
            {
                // The extension follows the setting's file type: Binary gives 00000001.BIN,
                // Unicode .TXT and Json .JSON, while Csv and any other type give .CSV.
                switch (dataMgr.SettingData.LoggingSettingDataArray[settingIndex].LoggingTypeData.FileType)
                {
                    case FileType.Binary:
                        strSaveFileExample.Append(string.Format("{0:d8}.BIN", 1));
                        break;
                    case FileType.Unicode:
                        strSaveFileExample.Append(string.Format("{0:d8}.TXT", 1));
                        break;
                    case FileType.Json:
                        strSaveFileExample.Append(string.Format("{0:d8}.JSON", 1));
                        break;
                    case FileType.Csv:
                    default:
                        strSaveFileExample.Append(string.Format("{0:d8}.CSV", 1));
                        break;
                }
            }
            else
            {
                // Other CPU families skip the file-type switch and always use the
                // SaveFileExampleCsvFormat resource filled with 1.
                strSaveFileExample.Append(string.Format(Properties.Resources.SaveFileExampleCsvFormat, 1));
            }

            return strSaveFileExample.ToString();
        }

        /// <summary>
        /// 設定情報.軸データ配列を返す
        /// </summary>
        /// <param name="settingType">設定種類</param>
        /// <param name="settingIndex">settingIndex</param>
        /// <returns>設定情報.軸データ</returns>
        public static DeviceData[] GetDeviceDataArray(SettingType settingType, int settingIndex)
        {
            // Returns null when the type is not Logging or when the slot at settingIndex is empty.
            // Otherwise it returns the stored array itself.
            DataManager dataMgr = DataManager.GetInstance();
            DeviceData[] deviceDataArray = null;

            if (settingType == SettingType.Logging)
            {
                if (dataMgr.SettingData.LoggingSettingDataArray[settingIndex] != null)
                {
                    deviceDataArray = dataMgr.SettingData.LoggingSettingDataArray[settingIndex].DeviceDataArray;
                }
            }

            return deviceDataArray;
        }

        /// <summary>
        /// 設定情報.軸データ配列を設定する
        /// </summary>
        /// <param name="settingType">設定種類</param>
        /// <param name="settingIndex">settingIndex</param>
        /// <param name="deviceDataArray">設定情報.軸データ</param>
        public static void SetDeviceDataArray(SettingType settingType, int settingIndex, DeviceData[] deviceDataArray)
        {
            // Stores the caller's array in the setting. Nothing is stored when the type is not
            // Logging or the slot is null, and no error is raised in either case.
            DataManager dataMgr = DataManager.GetInstance();

            if (settingType == SettingType.Logging)
            {
                if (dataMgr.SettingData.LoggingSettingDataArray[settingIndex] != null)
                {
                    dataMgr.SettingData.LoggingSettingDataArray[settingIndex].DeviceDataArray = deviceDataArray;
                }
            }
        }
    }
}
