/*
 * Static validation checks and name conversions on the shared DataManager state. The checks count
 * occupied slots in logging settings, devices and triggers against limits; detect duplicate
 * setting and save-file names; validate device blocks, date-time and file-name patterns and
 * condition values. Each check reads state through GetInstance() where it needs any and reports
 * through a DataManagerCheckResult, empty on success or wrapping a specific error object; the Add
 * checks also pass out the first free slot through an out parameter. CheckDeviceEnd and
 * CheckReplaceDeviceEnd call GetDeviceDataPoints, GetDeviceType, CheckDeviceDataType,
 * GetDeviceInfo and CheckDevice in that order and stop at the first error. ConvertToDeviceName2
 * and ConvertToLocalDeviceName2 build a base name from an EDeviceName2 and hand it to AppendDigit2
 * and AppendBit2 for a prefix and suffix.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Management;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理クラス
    /// </summary>
    public partial class DataManager
    {
        /// <summary>
        /// 設定数チェック
        /// </summary>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckSettingCount()
        {
            // Null array slots are free slots, so only non-null entries count toward the total.
            int iCount = 0;
            DataManager clsInstance = GetInstance();
            foreach (LoggingSettingData clsLoggingSetting in clsInstance.SettingData.LoggingSettingDataArray)
            {
                if (clsLoggingSetting == null)
                {
                    continue;
                }
                iCount++;
            }
            int iMaxCount = clsInstance.ProjectData.ProjectFileData.GetLogginSettingMaxCount();
            // Strict greater-than: a list exactly at the project limit passes here. With a limit
            // of 10 and 10 settings no error is returned, whereas CheckAddSettingCount would
            // refuse an 11th.
            if (iCount > iMaxCount)
            {
                return new DataManagerCheckResult(
                    new SettingMaxCheckError(new DataManagerErrorCode(), iMaxCount));
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 設定追加可能数チェック
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="settingIndex">設定データインデックス</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckAddSettingCount(
            SettingType settingType,
            out int settingIndex)
        {
            // iInput remembers the first null slot in array order and ignores later ones, so for
            // slots [A, null, B, null] it ends as 1.
            int iCount = 0;
            int iInput = -1;
            settingIndex = -1;
            DataManager clsInstance = GetInstance();
            LoggingSettingData[] dataArray = clsInstance.SettingData.LoggingSettingDataArray;
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (dataArray[i] == null)
                {
                    if (iInput == -1)
                    {
                        iInput = i;
                    }
                    continue;
                }
                iCount++;
            }
            int iMaxCount = clsInstance.ProjectData.ProjectFileData.GetLogginSettingMaxCount();
            // Uses >= because the question is whether one more setting fits: a count equal to the
            // limit already blocks the addition.
            if (iCount >= iMaxCount)
            {
                // This error sets GuiIconId to 3, unlike the other count errors in this class,
                // which pass a default error code.
                return new DataManagerCheckResult(
                    new SettingMaxCheckError(new DataManagerErrorCode() { GuiIconId = 3 }, iMaxCount));
            }
            // settingIndex is assigned only on success and stays -1 on the error path. It can also
            // be -1 on success when the array holds no null slot, so callers need to check it
            // before using it as an index.
            settingIndex = iInput;
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 項目追加可能数チェック
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="settingIndex">設定データインデックス</param>
        /// <param name="deviceIndex">追加可能な項目インデックス</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckAddDeviceDataCount(
            SettingType settingType,
            int settingIndex,
            out int deviceIndex)
        {
            int iCount = 0;
            DeviceData[] dataArray = null;
            deviceIndex = -1;
            DataManager clsInstance = GetInstance();
            // Only logging settings hold device arrays here; any other setting type returns
            // success at once with deviceIndex left at -1.
            if (settingType == SettingType.Logging)
            {
                // settingIndex must refer to a non-null LoggingSettingData, since the entry is
                // dereferenced directly.
                dataArray = clsInstance.SettingData.LoggingSettingDataArray[settingIndex].DeviceDataArray;
            }
            else
            {
                return new DataManagerCheckResult();
            }
            // deviceIndex is filled in during the scan, so unlike settingIndex in
            // CheckAddSettingCount it already holds the first free slot even when the limit error
            // is returned.
            for (int i = 0; i < dataArray.Length; i++)
            {
                DeviceData clsDeviceData = dataArray[i];
                if (clsDeviceData == null)
                {
                    if (deviceIndex == -1)
                    {
                        deviceIndex = i;
                    }
                    continue;
                }
                iCount++;
            }
            // The limit comes from the project file rather than from the array length. This allows
            // the array to have free slots while the count has already reached the limit.
            int iMaxCount = clsInstance.ProjectData.ProjectFileData.GetDeviceDataMaxCount();
            if (iCount >= iMaxCount)
            {
                return new DataManagerCheckResult(
                    new DeviceDataMaxCheckError(new DataManagerErrorCode(), iMaxCount));
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ロギング設定内項目追加可能チェック
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="settingIndex">設定データインデックス</param>
        /// <param name="loggingDeviceDataIndex">追加可能な項目インデックス</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckAddLoggingDeviceDataCount(
            SettingType settingType,
            int settingIndex,
            out int loggingDeviceDataIndex)
        {
            int iCount = 0;
            loggingDeviceDataIndex = -1;
            DataManager clsInstance = GetInstance();
            // IDeviceDataIndexArray marks unused entries with -1. Entries other than -1 are
            // counted, and the first -1 position becomes the output index: for [0, 2, -1, -1] the
            // count is 2 and loggingDeviceDataIndex is 2.
            int[] dataArray = clsInstance.SettingData.LoggingSettingDataArray[settingIndex].IDeviceDataIndexArray;
            for (int i = 0; i < dataArray.Length; i++)
            {
                int iIndex = dataArray[i];
                if (iIndex != -1)
                {
                    iCount++;
                    continue;
                }
                if (loggingDeviceDataIndex == -1)
                {
                    loggingDeviceDataIndex = i;
                }
            }
            // Same project device-data limit and same >= rule as CheckAddDeviceDataCount: reaching
            // the limit blocks one more entry. The index is already set when the error is
            // returned.
            int iMaxCount = clsInstance.ProjectData.ProjectFileData.GetDeviceDataMaxCount();
            if (iCount >= iMaxCount)
            {
                return new DataManagerCheckResult(
                    new DeviceDataMaxCheckError(new DataManagerErrorCode(), iMaxCount));
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// データ点数チェック(ロギングデータ)
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="settingIndex">設定データインデックス</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckDeviceDataPoints(
            SettingType settingType,
            int settingIndex)
        {
            const int MAX_DATA_POINTS = 128;
            // The value from GetSettingDataPoints for this setting is compared against 128:
            // exactly 128 passes, 129 fails.
            int i4MaxCount = GetSettingDataPoints(
                settingType, settingIndex);
            if (i4MaxCount > MAX_DATA_POINTS)
            {
                // When IsRBaseCPU() is true, the message is built from the resource string with
                // 128 inserted; otherwise the error is created without a message argument.
                if (GetInstance().ProjectData.ProjectFileData.IsRBaseCPU())
                {
                    return new DataManagerCheckResult(
                            new DeviceDataPointsCheckError(
                                new DataManagerErrorCode(),
                                String.Format(Resources.DeviceDataPointsCheckErrorMessage_RCPU, MAX_DATA_POINTS)));
                }
                else
                {
                    return new DataManagerCheckResult(
                            new DeviceDataPointsCheckError(
                                new DataManagerErrorCode()));
                }
            }

            return new DataManagerCheckResult();

        }

        /// <summary>
        /// 重複チェック(データ保存名)
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckSaveDataFileNameDuplicate(SettingType settingType)
        {
            // Passing null seeds no extra candidate, so existing settings are only compared with
            // each other.
            return CheckSaveDataFileNameDuplicate(settingType, null);
        }

        /// <summary>
        /// 重複チェック(データ保存名)
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="text">指定のあるデータ保存名を含める場合はそのロギング名</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckSaveDataFileNameDuplicate(SettingType settingType, string text)
        {
            DataManager clsInstance = GetInstance();
            List<string> fileNameList = new List<string>();
            // The candidate is uppercased and seeded first, so it collides with any existing save
            // name that differs only in letter case, e.g. 'log1' against 'LOG1'.
            if (text != null)
            {
                fileNameList.Add(text.ToUpper());
            }
            // Non-logging setting types have nothing to compare and always pass.
            if (settingType == SettingType.Logging)
            {
                foreach (LoggingSettingData clsLoggingSetting in clsInstance.SettingData.LoggingSettingDataArray)
                {
                    if (clsLoggingSetting == null)
                    {
                        continue;
                    }
                    // Names are compared in upper case, making the check case-insensitive. Empty
                    // names are skipped and never count as duplicates.
                    string fileName = clsLoggingSetting.LoggingSaveData.StrFileName.ToUpper();
                    if (string.IsNullOrEmpty(fileName))
                    {
                        continue;
                    }
                    // Returns on the first repeated name; any later duplicates are not reported.
                    if (fileNameList.Contains(fileName))
                    {
                        return new DataManagerCheckResult(
                            new SaveDataFileNameDuplicateCheckError(new DataManagerErrorCode()));
                    }
                    fileNameList.Add(fileName);
                }
            }
            else
            {
                return new DataManagerCheckResult();
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 重複チェック(設定名)
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckSettingNameDuplicate(SettingType settingType)
        {
            return CheckSettingNameDuplicate(settingType, null);
        }


        /// <summary>
        /// 重複チェック(設定名)
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="text">指定のあるロギング名を含める場合はそのロギング名</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckSettingNameDuplicate(SettingType settingType, string text)
        {
            DataManager clsInstance = GetInstance();
            List<string> fileNameList = new List<string>();
            // Unlike the save-name check, setting names are compared exactly as stored, so 'log1'
            // and 'LOG1' count as different.
            if (text != null)
            {
                fileNameList.Add(text);
            }
            if (settingType == SettingType.Logging)
            {
                foreach (LoggingSettingData clsLoggingSetting in clsInstance.SettingData.LoggingSettingDataArray)
                {
                    if (clsLoggingSetting == null)
                    {
                        continue;
                    }
                    string fileName = clsLoggingSetting.StrLoggingName;
                    // Blank names are skipped, so several unnamed settings never raise the
                    // duplicate error. A seeded empty text is added but can then match nothing.
                    if (string.IsNullOrEmpty(fileName))
                    {
                        continue;
                    }
                    if (fileNameList.Contains(fileName))
                    {
                        return new DataManagerCheckResult(
                            new SettingNameDuplicateCheckError(new DataManagerErrorCode(), settingType));
                    }
                    fileNameList.Add(fileName);
                }
            }
            else
            {
                return new DataManagerCheckResult();
            }
            return new DataManagerCheckResult();
        }




        /// <summary>
        /// 軟元件ブロック最終軟元件チェック
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="size">データサイズ</param>
        /// <param name="deviceEnd">最終軟元件</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckDeviceEnd(
            string device,
            DataType dataType,
            int size,
            out string deviceEnd)
        {
            // Single-item overload: a count of 1 means the block covers the points of one item.
            return CheckDeviceEnd(device, dataType, size, 1, out deviceEnd);
        }

        /// <summary>
        /// 軟元件ブロック最終軟元件チェック
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="size">データサイズ</param>
        /// <param name="count">データ個数</param>
        /// <param name="deviceEnd">最終軟元件</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckDeviceEnd(
            string device,
            DataType dataType,
            int size,
            int count,
            out string deviceEnd)
        {
            // Cleared first so every input-validation error below returns deviceEnd as null.
            deviceEnd = null;

            if (string.IsNullOrEmpty(device))
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            if (dataType == DataType.None)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            if (size < 0)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            if (count < 0)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            // Points for one item times count. A count of 0 or a zero-point lookup gives 0 and is
            // rejected, so a block of zero items is invalid.
            int iCheckPoints = GetDeviceDataPoints(device, dataType, size) * count;
            if (iCheckPoints <= 0)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            // 1点 32bit 固定
            if (GetDeviceType(device) == DeviceType.DWord)
            {
                // Integer division: 6 points become 3, and an odd 5 becomes 2.
                iCheckPoints /= 2;
            }

            // The bit/type compatibility check runs before the range lookup, so a bit device
            // paired with a non-bit data type fails here without reaching CheckDevice.
            DataManagerCheckResult clsResult = CheckDeviceDataType(
                device,
                dataType);
            if (clsResult.IsError)
            {
                return clsResult;
            }


            //N進数チェック
            DeviceInfo info;
            // When GetDeviceInfo reports a nonzero IDeviceDegit, the point count is replaced by
            // digit times count, discarding the earlier product and any DWord halving. For
            // IDeviceDegit 4 and count 3, 12 points are checked.
            GetDeviceInfo(device, out info);

            if (info.IDeviceDegit != 0)
            {
                iCheckPoints = info.IDeviceDegit * count;
            }
            // CheckDevice receives the start device and point count and produces deviceEnd through
            // its out parameter; info is passed again as an out argument and overwritten. Any
            // error it reports is returned unchanged.
            clsResult = CheckDevice(device, iCheckPoints, DeviceCheckMode.None, out deviceEnd, out info);
            if (clsResult.IsError)
            {
                return clsResult;
            }

            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 軟元件ブロック最終軟元件チェック(軟元件書換)
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="size">データサイズ</param>
        /// <param name="deviceEnd">最終軟元件</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckReplaceDeviceEnd(
            string device,
            DataType dataType,
            int size,
            out string deviceEnd)
        {
            // Single-item overload for the replace variant, forwarding count 1.
            return CheckReplaceDeviceEnd(device, dataType, size, 1, out deviceEnd);
        }

        /// <summary>
        /// 軟元件ブロック最終軟元件チェック(軟元件書換)
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="size">データサイズ</param>
        /// <param name="count">データ個数</param>
        /// <param name="deviceEnd">最終軟元件</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckReplaceDeviceEnd(
            string device,
            DataType dataType,
            int size,
            int count,
            out string deviceEnd)
        {
            deviceEnd = null;

            // Unlike CheckDeviceEnd, an empty device by itself is not rejected here. Only the data
            // type test below applies, and an empty name goes on to the point, type and range
            // lookups.
            if (string.IsNullOrEmpty(device) && (dataType == DataType.None))
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            if (dataType == DataType.None)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            if (size < 0)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            if (count < 0)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            // From here the steps match CheckDeviceEnd: points times count, DWord halving, bit
            // type check, digit override, then CheckDevice.
            int iCheckPoints = GetDeviceDataPoints(device, dataType, size) * count;
            if (iCheckPoints <= 0)
            {
                return new DataManagerCheckResult(
                    new DeviceCheckError(
                        new DataManagerErrorCode()));
            }

            // 1点 32bit 固定
            if (GetDeviceType(device) == DeviceType.DWord)
            {
                iCheckPoints /= 2;
            }

            DataManagerCheckResult clsResult = CheckDeviceDataType(
                device,
                dataType);
            if (clsResult.IsError)
            {
                return clsResult;
            }

            //N進数チェック
            DeviceInfo info;
            GetDeviceInfo(device, out info);

            if (info.IDeviceDegit != 0)
            {
                iCheckPoints = info.IDeviceDegit * count;
            }

            clsResult = CheckDevice(device, iCheckPoints, DeviceCheckMode.None, out deviceEnd, out info);
            if (clsResult.IsError)
            {
                return clsResult;
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ビットデータチェック
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="dataType">データ種別</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckDeviceDataType(
            string device,
            DataType dataType)
        {
            // Only bit devices are constrained: they accept DataType.Bit alone, while devices of
            // any other type pass with every data type.
            if ((GetDeviceType(device) == DeviceType.Bit) &&
                (dataType != DataType.Bit))
            {
                return new DataManagerCheckResult(
                    new DeviceDataTypeCheckBitError(new DataManagerErrorCode()));
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ファイル名使用日時書式チェック
        /// </summary>
        /// <param name="text">チェック文字列</param>
        /// <param name="example">設定する場合は例文字列</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckDateTimeFormat(string text, out string example)
        {
            // example is set only on success; it stays null when the order check fails.
            example = null;

            // 日時を表す特殊文字
            Dictionary<string, string> dictionaryCustomerDateTimeChar8 = new Dictionary<string, string>(); // 置換用
            // Maps user tokens to .NET custom DateTime format strings. Case decides the meaning,
            // so 'MM' is month and 'mm' is minute, and 'hh' becomes 24-hour 'HH'.
            dictionaryCustomerDateTimeChar8.Add("YYYY", "yyyy");
            dictionaryCustomerDateTimeChar8.Add("YY", "yy");
            dictionaryCustomerDateTimeChar8.Add("MM", "MM");
            dictionaryCustomerDateTimeChar8.Add("DD", "dd");
            dictionaryCustomerDateTimeChar8.Add("hh", "HH");
            dictionaryCustomerDateTimeChar8.Add("mm", "mm");
            dictionaryCustomerDateTimeChar8.Add("ss", "ss");
            dictionaryCustomerDateTimeChar8.Add("us", "ffffff");
            dictionaryCustomerDateTimeChar8.Add("ms", "fff");
            dictionaryCustomerDateTimeChar8.Add(".sssssss", ".fffffff");
            dictionaryCustomerDateTimeChar8.Add(".ssssss", ".ffffff");
            dictionaryCustomerDateTimeChar8.Add(".sssss", ".fffff");
            dictionaryCustomerDateTimeChar8.Add(".ssss", ".ffff");
            dictionaryCustomerDateTimeChar8.Add(".sss", ".fff");
            dictionaryCustomerDateTimeChar8.Add(".ss", ".ff");
            dictionaryCustomerDateTimeChar8.Add(".s", ".f");
            Dictionary<string, int> dictionaryCustomerDateTimeIndex = new Dictionary<string, int>(); // 順序チェック用
            // Ranks each token by unit, from year 0 to sub-second 6. Tokens for the same unit
            // share a rank, so 'YYYY' and 'YY' both count as year.
            dictionaryCustomerDateTimeIndex.Add("YYYY", 0);
            dictionaryCustomerDateTimeIndex.Add("YY", 0);
            dictionaryCustomerDateTimeIndex.Add("MM", 1);
            dictionaryCustomerDateTimeIndex.Add("DD", 2);
            dictionaryCustomerDateTimeIndex.Add("hh", 3);
            dictionaryCustomerDateTimeIndex.Add("mm", 4);
            dictionaryCustomerDateTimeIndex.Add("ss", 5);
            dictionaryCustomerDateTimeIndex.Add("us", 6);
            dictionaryCustomerDateTimeIndex.Add("ms", 6);
            dictionaryCustomerDateTimeIndex.Add(".sssssss", 6);
            dictionaryCustomerDateTimeIndex.Add(".ssssss", 6);
            dictionaryCustomerDateTimeIndex.Add(".sssss", 6);
            dictionaryCustomerDateTimeIndex.Add(".ssss", 6);
            dictionaryCustomerDateTimeIndex.Add(".sss", 6);
            dictionaryCustomerDateTimeIndex.Add(".ss", 6);
            dictionaryCustomerDateTimeIndex.Add(".s", 6);

            // Now is read once, so every token in the example shows the same instant.
            DateTime now = DateTime.Now;
            StringBuilder exampleBuilder = new StringBuilder();
            List<int> indexList = new List<int>();
            string restText = text;
            // text must not be null, since its Length is read. Each pass consumes either one
            // matched token or one literal character, so restText always shrinks and the loop
            // ends.
            while (restText.Length > 0)
            {
                bool isMach = false;
                // Keys are tried in the dictionary's enumeration order, which for a dictionary
                // filled only by Add follows insertion order. So 'YYYY' is tried before 'YY' and
                // '.sssssss' before '.s', and a longer token wins over its prefix.
                foreach (string key in dictionaryCustomerDateTimeChar8.Keys)
                {
                    if (restText.StartsWith(key))
                    {
                        int index = dictionaryCustomerDateTimeIndex[key];
                        // Each rank is kept once, so repeating a unit, as in 'YYYY-YY', adds no
                        // second entry.
                        if (!indexList.Contains(index))
                        {
                            indexList.Add(index);
                        }
                        exampleBuilder.Append(now.ToString(dictionaryCustomerDateTimeChar8[key]));
                        restText = restText.Substring(key.Length);
                        isMach = true;
                        break;
                    }
                }
                // Unmatched characters such as '-', '_' or a single 'h' are copied into the
                // example unchanged.
                if (!isMach)
                {
                    // マッチしなかった(期待外の文字だった)とき
                    exampleBuilder.Append(restText.Substring(0, 1));
                    restText = restText.Substring(1);
                }
            }
            // The used units must form an unbroken run of ranks: after sorting, the count must
            // equal max - min + 1. 'YYYYMMDD_hhmm' gives ranks 0 to 4, five entries, and passes.
            // 'YYYYDD' gives {0, 2}, two entries against a span of 3, and fails. Order of
            // appearance is not checked, so 'DDMMYYYY' passes. A text with no tokens passes, and
            // its example equals the text.
            if (indexList.Count > 0)
            {
                indexList.Sort();
                int minIndex = indexList[0];
                int maxIndex = indexList[indexList.Count - 1];
                if (indexList.Count != maxIndex - minIndex + 1)
                {
                    return new DataManagerCheckResult(
                        new DateTimeFormatCheckError(
                            new DataManagerErrorCode()));
                }
            }
            example = exampleBuilder.ToString();
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// ファイル名使用ファイル名書式チェック
        /// </summary>
        /// <param name="text">チェック文字列</param>
        /// <result>チェック結果</result>
        public static DataManagerCheckResult CheckSaveFileNameFormat(string text)
        {
            // An odd number of double quotes means one quote is left open; a"b has one quote and
            // fails.
            if ((Regex.Matches(text, "\"").Count % 2) > 0)
            {
                return new DataManagerCheckResult(
                    new SaveFileNameFormatCheckQuotationConsistencyError(
                        new DataManagerErrorCode()));
            }
            // The pattern pairs quotes from left to right. For the text "x"y"z" the quoted parts
            // are "x" and "z", and y counts as outside quotes.
            foreach (Match match in Regex.Matches(text, "\"[^\"]*\""))
            {
                // Angle brackets inside a quoted part get the specific quotation error before the
                // general bracket check below is reached.
                if (Regex.IsMatch(match.Value, "[<>]"))
                {
                    return new DataManagerCheckResult(
                        new SaveFileNameFormatCheckQuotationError(
                            new DataManagerErrorCode()));
                }
            }
            foreach (Match match in Regex.Matches(text, "\"[^\"]*\""))
            {
                // Only an empty pair of quotes reduces to an empty string once the quotes are
                // removed; a pair holding a space passes.
                if (string.IsNullOrEmpty(match.Value.Replace("\"", "")))
                {
                    return new DataManagerCheckResult(
                        new SaveFileNameFormatCheckQuotationRequiredError(
                            new DataManagerErrorCode()));
                }
            }
            // Quoted brackets were already reported above, so this error arises only for a '<' or
            // '>' outside quotes.
            if (text.Contains("<") || text.Contains(">"))
            {
                return new DataManagerCheckResult(
                    new SaveFileNameFormatCheckError(
                        new DataManagerErrorCode()));
            }

            return new DataManagerCheckResult();
        }

        /// <summary>
        /// DZClientlib用の“シンボルデバイス名”文字列に変換
        /// </summary>
        private static string ConvertToCorrectDeviceName(string deviceName)
        {
            // Normalises the name with a round trip through the device code structure of the
            // client library that m_DZClient is at runtime: parsed into EDeviceName or
            // EDeviceName2, then formatted back. For a null client or any other client type, the
            // name is returned unchanged.
            if (GetInstance().m_DZClient is CDZClientlib)
            {
                EDeviceName dev = new EDeviceName();
                ConvertToEDevCodeFromString(deviceName, dev);
                return ConvertToStringFromEDevCode(dev);
            }
            else if (GetInstance().m_DZClient is CDZClientlib2)
            {
                EDeviceName2 dev = new EDeviceName2();
                ConvertToEDevCodeFromString2(deviceName, dev);
                return ConvertToStringFromEDevCode2(dev);
            }

            return deviceName;
        }

        /// <summary>
        /// キーワード登録機能用デバイスの条件値の妥当性の判定を行います
        /// </summary>
        /// <param name="conditionValue">デバイスの条件値</param>
        /// <param name="radixType">表示単位設定</param>
        /// <returns>“true”:妥当な条件値である</returns>
        public static bool CheckDeviceCondition(string conditionValue, PointType radixType)
        {
            // For a radix other than Dec or Hex nothing is parsed, the value stays 0, and the
            // method returns true.
            int conditionValueInt = 0;

            if (radixType == PointType.Dec)
            {
                // Decimal input is parsed as a 32-bit int, so '40000' parses but is then refused
                // by the 16-bit range test below.
                if (!int.TryParse(conditionValue, out conditionValueInt))
                {
                    return false;
                }
            }
            else if (radixType == PointType.Hex)
            {
                // At most four hex digits are allowed. Convert.ToInt16 with base 16 reads them as
                // a signed 16-bit pattern, so 'FFFF' becomes -1 and '7FFF' becomes 32767.
                if (conditionValue.Length > 4)
                {
                    return false;
                }

                try
                {
                    // Characters that are not hex digits make the conversion throw, which the
                    // catch reports as false.
                    conditionValueInt = Convert.ToInt16(conditionValue, 16);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // 条件値が-32768~32767におさまっていなかったら失敗
            if (conditionValueInt < short.MinValue || conditionValueInt > short.MaxValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// トリガー条件設定数上限チェック
        /// </summary>
        /// <param name="settingType">設定種別</param>
        /// <param name="settingIndex">設定データインデックス</param>
        /// <param name="triggerIndex">追加可能なトリガー条件インデックス</param>
        /// <returns>チェック結果を返します</returns>
        public static DataManagerCheckResult CheckAddTriggerDataCount(
            SettingType settingType,
            int settingIndex,
            out int triggerIndex)
        {
            int iCount = 0;
            LoggingTriggerData[] dataArray = null;
            triggerIndex = -1;
            DataManager clsInstance = GetInstance();

            // Only logging settings carry trigger arrays; any other type passes with triggerIndex
            // left at -1.
            if (settingType == SettingType.Logging)
            {
                dataArray = clsInstance.SettingData.LoggingSettingDataArray[settingIndex].LoggingTriggerDataArray;
            }
            else
            {
                return new DataManagerCheckResult();
            }
            // The first null slot becomes triggerIndex during the scan, so it is set even when the
            // limit error follows.
            for (int i = 0; i < dataArray.Length; i++)
            {
                LoggingTriggerData clsLoggingTriggerData = dataArray[i];
                if (clsLoggingTriggerData == null)
                {
                    if (triggerIndex == -1)
                    {
                        triggerIndex = i;
                    }
                    continue;
                }
                iCount++;
            }

            // The trigger limit is a fixed 32 rather than a project-file value, and its error
            // reuses DeviceDataMaxCheckError with 32 as the maximum. As in the other Add checks,
            // 32 existing triggers already block another.
            const int MAX_COUNT = 32;
            if (iCount >= MAX_COUNT)
            {
                return new DataManagerCheckResult(
                    new DeviceDataMaxCheckError(new DataManagerErrorCode(), MAX_COUNT));
            }
            return new DataManagerCheckResult();
        }

        /// <summary>
        /// 変換デバイス名(EDeviceName2)→文字列
        /// </summary>
        private static string ConvertToDeviceName2(EDeviceName2 device)
        {
            // Keys are EDeviceName2.cDevCode values. Each entry gives the name prefix and whether
            // the number is written in decimal ({0:D}) or hex ({0:X}). Both tables are rebuilt on
            // every call.
            SortedList<Byte, ConvertDeviceNameInfo> convertSmallDevList = new SortedList<Byte, ConvertDeviceNameInfo>();
            convertSmallDevList.Add(1, new ConvertDeviceNameInfo("M", "{0:D}"));      //デバイスコード=M
            convertSmallDevList.Add(2, new ConvertDeviceNameInfo("SM", "{0:D}"));     //デバイスコード=SM
            convertSmallDevList.Add(3, new ConvertDeviceNameInfo("L", "{0:D}"));      //デバイスコード=L
            convertSmallDevList.Add(4, new ConvertDeviceNameInfo("F", "{0:D}"));      //デバイスコード=F
            convertSmallDevList.Add(5, new ConvertDeviceNameInfo("V", "{0:D}"));      //デバイスコード=V
            convertSmallDevList.Add(8, new ConvertDeviceNameInfo("S", "{0:D}"));      //デバイスコード=S
            convertSmallDevList.Add(16, new ConvertDeviceNameInfo("X", "{0:X}"));     //デバイスコード=X
            convertSmallDevList.Add(17, new ConvertDeviceNameInfo("Y", "{0:X}"));     //デバイスコード=Y
            convertSmallDevList.Add(18, new ConvertDeviceNameInfo("FX", "{0:X}"));    //デバイスコード=FX
            convertSmallDevList.Add(19, new ConvertDeviceNameInfo("FY", "{0:X}"));    //デバイスコード=FY
            convertSmallDevList.Add(20, new ConvertDeviceNameInfo("B", "{0:X}"));     //デバイスコード=B
            convertSmallDevList.Add(21, new ConvertDeviceNameInfo("SB", "{0:X}"));    //デバイスコード=SB
            convertSmallDevList.Add(22, new ConvertDeviceNameInfo("DX", "{0:X}"));    //デバイスコード=DX
            convertSmallDevList.Add(23, new ConvertDeviceNameInfo("DY", "{0:X}"));    //デバイスコード=DY
            convertSmallDevList.Add(32, new ConvertDeviceNameInfo("D", "{0:D}"));     //デバイスコード=D
            convertSmallDevList.Add(33, new ConvertDeviceNameInfo("SD", "{0:D}"));    //デバイスコード=SD
            convertSmallDevList.Add(34, new ConvertDeviceNameInfo("FD", "{0:D}"));    //デバイスコード=FD
            convertSmallDevList.Add(35, new ConvertDeviceNameInfo("G", "{0:D}"));     //デバイスコード=G
            convertSmallDevList.Add(39, new ConvertDeviceNameInfo("R", "{0:D}"));     //ファイルレジスタ=R
            convertSmallDevList.Add(40, new ConvertDeviceNameInfo("ZR", "{0:D}"));   //ファイルレジスタ=ZR
            convertSmallDevList.Add(44, new ConvertDeviceNameInfo("RD", "{0:D}"));    //デバイスコード=RD
            convertSmallDevList.Add(46, new ConvertDeviceNameInfo("HG", "{0:D}"));    //デバイスコード=HG
            convertSmallDevList.Add(48, new ConvertDeviceNameInfo("W", "{0:X}"));     //デバイスコード=W
            convertSmallDevList.Add(49, new ConvertDeviceNameInfo("SW", "{0:X}"));     //デバイスコード=SW
            convertSmallDevList.Add(64, new ConvertDeviceNameInfo("TC", "{0:D}"));    //デバイスコード=TC
            convertSmallDevList.Add(65, new ConvertDeviceNameInfo("TS", "{0:D}"));    //デバイスコード=TS
            convertSmallDevList.Add(66, new ConvertDeviceNameInfo("T", "{0:D}"));     //デバイスコード=T
            convertSmallDevList.Add(68, new ConvertDeviceNameInfo("CC", "{0:D}"));    //デバイスコード=CC
            convertSmallDevList.Add(69, new ConvertDeviceNameInfo("CS", "{0:D}"));    //デバイスコード=CS
            convertSmallDevList.Add(70, new ConvertDeviceNameInfo("C", "{0:D}"));     //デバイスコード=C
            convertSmallDevList.Add(72, new ConvertDeviceNameInfo("STC", "{0:D}"));   //デバイスコード=STC
            convertSmallDevList.Add(73, new ConvertDeviceNameInfo("STS", "{0:D}"));   //デバイスコード=STS
            convertSmallDevList.Add(74, new ConvertDeviceNameInfo("ST", "{0:D}"));    //デバイスコード=ST
            convertSmallDevList.Add(80, new ConvertDeviceNameInfo("LTC", "{0:D}"));    //デバイスコード=LTC
            convertSmallDevList.Add(81, new ConvertDeviceNameInfo("LTS", "{0:D}"));    //デバイスコード=LTS
            convertSmallDevList.Add(82, new ConvertDeviceNameInfo("LT", "{0:D}"));    //デバイスコード=LT
            convertSmallDevList.Add(84, new ConvertDeviceNameInfo("LCC", "{0:D}"));    //デバイスコード=LCC
            convertSmallDevList.Add(85, new ConvertDeviceNameInfo("LCS", "{0:D}"));    //デバイスコード=LCS
            convertSmallDevList.Add(86, new ConvertDeviceNameInfo("LC", "{0:D}"));    //デバイスコード=LC
            convertSmallDevList.Add(88, new ConvertDeviceNameInfo("LSTC", "{0:D}"));    //デバイスコード=LSTC
            convertSmallDevList.Add(89, new ConvertDeviceNameInfo("LSTS", "{0:D}"));    //デバイスコード=LSTS
            convertSmallDevList.Add(90, new ConvertDeviceNameInfo("LST", "{0:D}"));    //デバイスコード=LST
            convertSmallDevList.Add(96, new ConvertDeviceNameInfo("Z", "{0:D}"));    //デバイスコード=Z
            convertSmallDevList.Add(98, new ConvertDeviceNameInfo("LZ", "{0:D}"));    //デバイスコード=LZ
            convertSmallDevList.Add(112, new ConvertDeviceNameInfo("U", "{0:X}"));    //デバイスコード=U
            convertSmallDevList.Add(113, new ConvertDeviceNameInfo("J", "{0:D}"));    //デバイスコード=J
            convertSmallDevList.Add(114, new ConvertDeviceNameInfo("BL", "{0:D}"));    //デバイスコード=BL

            // Looked up only when cExtCode lies in 208 to 210, to name the module part of the
            // device.
            SortedList<Byte, ConvertDeviceNameInfo> convertSmallModuleList = new SortedList<Byte, ConvertDeviceNameInfo>();
            convertSmallModuleList.Add(208, new ConvertDeviceNameInfo("U", "{0:X}"));    //デバイスコード=U
            convertSmallModuleList.Add(209, new ConvertDeviceNameInfo("J", "{0:D}"));    //デバイスコード=J
            convertSmallModuleList.Add(210, new ConvertDeviceNameInfo("BL", "{0:D}"));    //デバイスコード=BL

            String deviceName = "";
            String moduleName = "";
            String deviceNumber = "";
            String moduleNumber = "";
            // The SortedList indexer throws KeyNotFoundException for a cDevCode missing from the
            // table, so an unknown device code raises an exception instead of returning null.
            ConvertDeviceNameInfo info = convertSmallDevList[device.cDevCode];
            deviceName = info._deviceName;

            // cExtCode 0 means the number is wDevNo alone.
            if (device.cExtCode == 0)
            {
                deviceNumber = String.Format(info._format, device.wDevNo);
            }
            else if (device.cDevCode == device.cExtCode)
            {
                // When cExtCode equals cDevCode, wExtNo supplies the high 16 bits: wExtNo 1 with
                // wDevNo 0x0010 gives 0x10010, written as 65552 in a decimal format.
                deviceNumber = String.Format(info._format, (device.wExtNo << 16) | device.wDevNo);
            }
            else if ((device.cExtCode >= 208) &&
                (device.cExtCode <= 210))
            {
                // For module codes, the top four bits of wExtNo become bits 16 to 19 of the device
                // number, and its low twelve bits form the module number. With wExtNo 0x13E0 and
                // wDevNo 1, the device number is 0x10001 and the module number is 0x3E0, printed
                // in hex as 3E0.
                deviceNumber = String.Format(info._format, ((device.wExtNo & 0xF000) << 4) | device.wDevNo);

                ConvertDeviceNameInfo moduleInfo = convertSmallModuleList[device.cExtCode];
                moduleName = moduleInfo._deviceName;
                moduleNumber = String.Format(moduleInfo._format, device.wExtNo & 0x0FFF);
            }
            else
            {
                // Any other extension code cannot be converted and yields null.
                return null;
            }

            string dev = deviceName + deviceNumber;
            string extDev = moduleName + moduleNumber;
            // The digit prefix is added before the bit suffix. Both helpers change only dev, so
            // the module part stays as formatted above.
            AppendDigit2(device, ref dev, ref extDev);  //桁指定
            AppendBit2(device, ref dev, ref extDev);    //ビット指定

            String newDeviceName = "";
            if (!String.IsNullOrEmpty(moduleName) && !String.IsNullOrEmpty(moduleNumber))
            {
                // インテリジェントファンクションモジュールの場合　例) U3E0\G1
                newDeviceName = extDev + @"\" + dev;
            }
            else
            {
                // 通常デバイスの場合　例) M100
                newDeviceName = dev;
            }
            return newDeviceName;
        }

        /// <summary>
        /// 変換デバイス名(EDeviceName2)→文字列
        /// </summary>
        private static string ConvertToLocalDeviceName2(EDeviceName2 device)
        {
            String deviceName = string.Empty;
            String moduleName = string.Empty;
            String deviceNumber = string.Empty;
            String moduleNumber = string.Empty;

            // Follows ConvertToDeviceName2 step for step, but takes names and number formats from
            // the class's mapLocalDeviceName instead of building its own tables.
            ConvertDeviceNameInfo info = mapLocalDeviceName[device.cDevCode];
            deviceName = info._deviceName;

            if (device.cExtCode == 0)
            {
                deviceNumber = String.Format(info._format, device.wDevNo);
            }
            else if (device.cDevCode == device.cExtCode)
            {
                deviceNumber = String.Format(info._format, (device.wExtNo << 16) | device.wDevNo);
            }
            else if ((device.cExtCode >= 208) &&
                (device.cExtCode <= 210))
            {
                deviceNumber = String.Format(info._format, ((device.wExtNo & 0xF000) << 4) | device.wDevNo);

                // The module code is looked up in the same map as the device codes.
                ConvertDeviceNameInfo moduleInfo = mapLocalDeviceName[device.cExtCode];
                moduleName = moduleInfo._deviceName;
                moduleNumber = String.Format(moduleInfo._format, device.wExtNo & 0x0FFF);
            }
            else
            {
                return null;
            }

            string dev = deviceName + deviceNumber;
            string extDev = moduleName + moduleNumber;
            AppendDigit2(device, ref dev, ref extDev);  //桁指定
            AppendBit2(device, ref dev, ref extDev);    //ビット指定

            String newDeviceName = "";
            if (!String.IsNullOrEmpty(moduleName) && !String.IsNullOrEmpty(moduleNumber))
            {
                // インテリジェントファンクションモジュールの場合　例) U3E0\G1
                newDeviceName = extDev + @"\" + dev;
            }
            else
            {
                // 通常デバイスの場合　例) M100
                newDeviceName = dev;
            }

            return newDeviceName;
        }

        /// <summary>
        /// シンボル文字列作成(桁指定)
        /// </summary>
        private static void AppendDigit2(EDeviceName2 device, ref string dev, ref string extDev)
        {
            string digitSpecify = "";

            // Bits 0x30 of wDevMod flag a digit specification, and bits 6 to 9 of wDevModInfo hold
            // the digit count minus one. For wDevModInfo 0x0C0 this gives (0xC0 >> 6) + 1 = 4, so
            // 'M0' becomes 'K4M0'.
            if ((device.wDevMod & 0x30) > 0)
            {
                digitSpecify = string.Format("K{0:d}", ((device.wDevModInfo & 0x3C0) >> 6) + 1);
            }
            // extDev is accepted by reference but left as it is.
            dev = digitSpecify + dev;
        }

        /// <summary>
        /// シンボル文字列作成(ビット指定)
        /// </summary>
        private static void AppendBit2(EDeviceName2 device, ref string dev, ref string extDev)
        {
            string bitSpecify = "";

            // Bits 0x0C of wDevMod flag a bit specification. The low six bits of wDevModInfo give
            // the bit number, written in hex after a dot, so 0x0F turns 'D100' into 'D100.F'.
            if ((device.wDevMod & 0x0C) > 0)
            {
                bitSpecify = string.Format(".{0:X}", (device.wDevModInfo & 0x3F));
            }

            dev = dev + bitSpecify;
        }
    }
}
