/*
 * Validates device names, numeric condition and constant text, labels, and the logging settings
 * screens, and reports each result as a DataManagerCheckResult or a bool. CheckDeviceValue_FX5CPU
 * first has the shared DataManager instance convert the typed device. It then matches the name
 * against one regex per device family, fills a DeviceInfo, and computes the last device covered by
 * a point count. CheckDeviceCondition and CheckDeviceConstant parse decimal or hex text and pass
 * it through GetLength, GetHexValue and CheckValue. CheckLabel gets label information from the
 * instance and tests the assigned device and data type against the CPU series and check mode. The
 * two settings checks read project and GXW3 connection state from the same instance, and
 * CheckIntervalSettingInfo writes resolved devices back into the settings object it is given.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    #region DataManagerクラス

    /// <summary>
    /// DataManager:データマネージャ
    /// </summary>
    public partial class DataManager
    {
        #region デバイスチェック条件

        /// <summary>
        /// FX5CPU用のチェック処理_デバイスチェック_デバイス存在範囲チェック / デバイス登録可否チェック / 拡張機能デバイスチェック
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="points">点数</param>
        /// <param name="deviceEnd">終端デバイス</param>
        /// <param name="deviceInfo">デバイス情報</param>
        /// <returns>処理結果</returns>
        public static DataManagerCheckResult CheckDeviceValue_FX5CPU(string device, int points, out string deviceEnd, out DeviceInfo deviceInfo)
        {
            // deviceInfo is created before any check, so every return path, errors included, hands
            // the caller an object whose StrDevice holds the raw input until a matching branch
            // overwrites it.
            deviceEnd = null;
            deviceInfo = new DeviceInfo();
            deviceInfo.StrDevice = device;

            // デバイスが空文字、NULLの場合、正常終了
            if (String.IsNullOrEmpty(device))
            {
                // Here deviceEnd stays null and deviceInfo carries only the empty or null
                // StrDevice, so callers must not assume an end device exists on success.
                return new DataManagerCheckResult();
            }

            // デバイスを大文字に変換する
            string deviceBuf = device.ToUpper();

            // 文字列修飾を分離する。複数ビット指定Y○   ΣX,Yビット指定Y○.△
            string strDeviceFormat = "";
            // The link, digit and bit parts are never reassigned in this method; every branch
            // below passes these empty values to AddStringQualification.
            string strDevicePartsLink = "";
            string strDevicePartsDegit = "";
            string strDevicePartsBit = "";

            // 形式エディタのデバイスを文字列に変換する
            EDeviceName2 eDevice = new EDeviceName2();
            // The local named DataManager holds the shared instance, so the conversion calls below
            // act on that instance.
            DataManager DataManager = DataManager.GetInstance();
            // StartUseDNavi is called on the instance before ConvertToEDevCodeFromString. If the
            // conversion returns nonzero, deviceBuf stays the upper-cased input and goes straight
            // to the regex checks.
            DataManager.StartUseDNavi();
            // デバイス名の変換に成功した場合
            if (DataManager.ConvertToEDevCodeFromString(deviceBuf, ref eDevice) == 0)
            {
                // 拡張機能デバイスと拡張機能修飾
                deviceInfo.IExtensionDeviceNo2 = eDevice.wExtNo;
                // The codes and modifiers are copied into deviceInfo before the modification
                // checks, so a rejected input still leaves these fields filled for the caller.
                deviceInfo.IIntermediateCodeDevice = eDevice.cDevCode;
                deviceInfo.IIntermediateCodeExtension = eDevice.cExtCode;
                deviceInfo.IDeviceModification2 = eDevice.wDevMod;				// デバイス修飾
                deviceInfo.IDeviceModificationInfo2 = eDevice.wDevModInfo;		// デバイス修飾情報
                deviceInfo.IExtensionModification2 = eDevice.wExtMod;			// 拡張機能修飾
                deviceInfo.IExtensionModificationInfo2 = eDevice.wExtModInfo;	// 拡張機能修飾情報

                // デバイス修飾が索引修飾Z,V,0x01,0x02、ポインタ修飾P,Q 0x03,0x04、
                if ((deviceInfo.IDeviceModification2 & 0x0003) > 0)
                {
                    // The modification word is masked with its two lowest bits. Any nonzero result
                    // rejects the device before a name or range check is made.
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 拡張デバイスで、デバイス修飾が索引修飾で無い
                if ((deviceInfo.IDeviceModification2 & 0x0300) > 0)
                {
                    // A second mask tests bits 8 and 9 of the same modification word, and either
                    // bit set rejects the device as well.
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }

                // From here on, deviceBuf holds the converted name, so the regexes below test that
                // form rather than what was typed.
                try
                {
                    // デバイス名称に置換
                    deviceBuf = ConvertToDeviceName2(eDevice);

                    // 置換したデバイス名称が空の場合
                    if (String.IsNullOrEmpty(deviceBuf))
                    {
                        // デバイス名が不正
                        return new DataManagerCheckResult(
                            new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                    }

                    // デバイスコードがJのとき
                    if (eDevice.cDevCode == 16 || eDevice.cDevCode == 17)
                    {
                        // For these two device codes, the converted name is dropped and the
                        // upper-cased original text is used. Such input then passes only if it
                        // matches one of the families below.
                        deviceBuf = device.ToUpper();

                    }
                }
                catch (Exception)
                {
                    // Any exception from the name conversion becomes the same device error instead
                    // of propagating to the caller.
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
            }

            // デバイスの先頭2桁でデバイスの種類が判定できる
            Match _matchD = Regex.Match(deviceBuf, "^(D)([0-9]{1,4})$");
            // The D family takes one to four decimal digits. The anchors keep it from matching
            // "SD" names, so the order of the family tests does not change the outcome.
            if (_matchD.Success)
            {
                // Dの場合
                deviceInfo.StrDeviceFormat = _matchD.Groups[1].Value + "{0}";
                // The format keeps a {0} slot for the device number. It is used both to rebuild
                // StrDevice and to build the end device.
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strDevicePartsLink, strDevicePartsDegit, strDevicePartsBit);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // This parse cannot fail, because the regex has already limited group 2 to one to
                // four decimal digits.
                deviceInfo.IDeviceNo = System.Convert.ToInt32(_matchD.Groups[2].Value, 10);//10進数
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX_FX5CPU;
                // Because StrDevice is rebuilt from the number, leading zeros are dropped; for
                // example, "D0100" becomes "D100".
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                // StrDevicePartsNo keeps the digits as matched, so for "D0100" it stays "D0100"
                // while StrDevice is "D100".
                deviceInfo.StrDevicePartsNo = _matchD.Groups[1].Value + _matchD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // 使用制限チェック
                // デバイス番号がデバイスの番号範囲の最大を超える場合
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    // The start number alone is checked first, so an out-of-range start is
                    // rejected before the point count is considered.
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 終端デバイスを算出
                int _deviceEnd = deviceInfo.IDeviceNo + points - 1;
                // With "D100" and 10 points, the end is 100 + 10 - 1 = 109. This must not exceed
                // D_MAX_FX5CPU; with 1 point, the end equals the start.
                if (deviceInfo.IDeviceMax < _deviceEnd)
                {
                    // デバイス番号がデバイスの番号範囲の最大を超える場合
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // deviceEnd uses the same format as StrDevice, giving "D109" in the example above.
                // It is set only when both range checks pass.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, _deviceEnd);
                // On success, every DeviceInfo field for the family is filled, and deviceEnd holds
                // the last device covered.
                return new DataManagerCheckResult();
                
            }

            // SD
            Match _matchSD = Regex.Match(deviceBuf, "^(SD)([0-9]{1,5})$");
            // The SD family allows up to five decimal digits and is limited by SD_MAX_FX5CPU.
            if (_matchSD.Success)
            {
                // SDの場合
                deviceInfo.StrDeviceFormat = _matchSD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strDevicePartsLink, strDevicePartsDegit, strDevicePartsBit);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // As with D, the regex ensures this decimal parse succeeds, and the rebuilt
                // StrDevice drops any leading zeros.
                deviceInfo.IDeviceNo = System.Convert.ToInt32(_matchSD.Groups[2].Value, 10);//10進数
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = _matchSD.Groups[1].Value + _matchSD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // 使用制限チェック
                // デバイス番号がデバイスの番号範囲の最大を超える場合
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 終端デバイスを算出
                int _deviceEnd = deviceInfo.IDeviceNo + points - 1;
                // For example, "SD10" with 4 points ends at 13 and produces "SD13" if that is
                // within SD_MAX_FX5CPU.
                if (deviceInfo.IDeviceMax < _deviceEnd)
                {
                    // デバイス番号がデバイスの番号範囲の最大を超える場合
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, _deviceEnd);
                return new DataManagerCheckResult();

            }


            // The R family also takes up to five decimal digits and uses the same start, end and
            // format steps as D and SD.
            Match _matchR = Regex.Match(deviceBuf, "^(R)([0-9]{1,5})$");
            if (_matchR.Success)
            {
                // Rの場合
                deviceInfo.StrDeviceFormat = _matchR.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strDevicePartsLink, strDevicePartsDegit, strDevicePartsBit);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = System.Convert.ToInt32(_matchR.Groups[2].Value, 10);//10進数
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = _matchR.Groups[1].Value + _matchR.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // 使用制限チェック
                // デバイス番号がデバイスの番号範囲の最大を超える場合
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 終端デバイスを算出
                int _deviceEnd = deviceInfo.IDeviceNo + points - 1;
                // For example, "R0" with 3 points gives an end of 2 and a deviceEnd of "R2".
                if (deviceInfo.IDeviceMax < _deviceEnd)
                {
                    // デバイス番号がデバイスの番号範囲の最大を超える場合
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, _deviceEnd);
                return new DataManagerCheckResult();
            }

            // W numbers are hexadecimal. The character class lists only uppercase A to F, which is
            // why the input was upper-cased earlier.
            Match _matchW = Regex.Match(deviceBuf, "^(W)([0-9A-F]{1,4})$");
            if (_matchW.Success)
            {
                // Wの場合
                deviceInfo.StrDeviceFormat = _matchW.Groups[1].Value + "{0:X}";
                // "{0:X}" formats the number back as uppercase hex, so both StrDevice and the end
                // device stay in hexadecimal.
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strDevicePartsLink, strDevicePartsDegit, strDevicePartsBit);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Base 16 is used here, so "W1F" gives device number 31.
                deviceInfo.IDeviceNo = System.Convert.ToInt32(_matchW.Groups[2].Value, 16);//16進数
                deviceInfo.DeviceType = DeviceType.Word;
                // Unlike the decimal families, StrDevice in this branch is not rebuilt from the
                // number. It comes from ConvertToCorrectDeviceName applied to the original
                // argument, not to deviceBuf.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.W_MAX_FX5CPU;
                // 矯正したデバイス名
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = _matchW.Groups[1].Value + _matchW.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // 使用制限チェック
                // デバイス番号がデバイスの番号範囲の最大を超える場合
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 終端デバイスを算出
                int _deviceEnd = deviceInfo.IDeviceNo + points - 1;
                // For example, "W1F" with 2 points gives 31 + 2 - 1 = 32, which formats as "W20".
                if (deviceInfo.IDeviceMax < _deviceEnd)
                {
                    // デバイス番号がデバイスの番号範囲の最大を超える場合
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, _deviceEnd);
                // The end device is passed through the same correction as StrDevice, so both names
                // share one form.
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // SW follows the W branch exactly, with hexadecimal digits and its own maximum,
            // SW_MAX_FX5CPU.
            Match _matchSW = Regex.Match(deviceBuf, "^(SW)([0-9A-F]{1,4})$");
            if (_matchSW.Success)
            {
                // SWの場合
                deviceInfo.StrDeviceFormat = _matchSW.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strDevicePartsLink, strDevicePartsDegit, strDevicePartsBit);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // "SW1A" parses to 26, and that value is compared with SW_MAX_FX5CPU.
                deviceInfo.IDeviceNo = System.Convert.ToInt32(_matchSW.Groups[2].Value, 16);//16進数
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX_FX5CPU;
                // 矯正したデバイス名
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = _matchSW.Groups[1].Value + _matchSW.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // 使用制限チェック
                // デバイス番号がデバイスの番号範囲の最大を超える場合
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 終端デバイスを算出
                int _deviceEnd = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < _deviceEnd)
                {
                    // デバイス番号がデバイスの番号範囲の最大を超える場合
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is formatted in hex before it is corrected; for example, 26 with 6
                // points gives 31, which becomes "SW1F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, _deviceEnd);
                // 終端デバイスを矯正する
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // Z allows only one or two decimal digits and checks against Z_MAX, not against a
            // constant specific to this CPU.
            Match _matchZ = Regex.Match(deviceBuf, "^(Z)([0-9]{1,2})$");
            if (_matchZ.Success)
            {
                // Zの場合
                deviceInfo.StrDeviceFormat = _matchZ.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strDevicePartsLink, strDevicePartsDegit, strDevicePartsBit);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = System.Convert.ToInt32(_matchZ.Groups[2].Value, 10);//10進数
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.Z_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = _matchZ.Groups[1].Value + _matchZ.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // 使用制限チェック
                // デバイス番号がデバイスの番号範囲の最大を超える場合
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 終端デバイスを算出
                int _deviceEnd = deviceInfo.IDeviceNo + points - 1;
                // For example, "Z2" with 3 points ends at Z4 only if 4 is not above Z_MAX.
                if (deviceInfo.IDeviceMax < _deviceEnd)
                {
                    // デバイス番号がデバイスの番号範囲の最大を超える場合
                    return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, _deviceEnd);
                // As in the decimal families, deviceEnd here needs no name correction.
                return new DataManagerCheckResult();
            }

            // 「D」、「SD」、「R」、「W」、「SW」、「Z」で始まるデバイスではない場合
            // 中途でreturnされていなければ不正なデバイスとなる。
            return new DataManagerCheckResult(
                        new DeviceCheckError(new DataManagerErrorCode(0, 0)));
        }
        #endregion

        #region ビット条件

        /// <summary>
        /// ビット条件チェック
        /// </summary>
        /// <param name="conditionValue">条件値</param>
        /// <param name="radixType">基数・定数格納データの種類</param>
        /// <param name="dataType">定数格納データの種類</param>
        /// <returns>処理結果</returns>
        public static bool CheckDeviceCondition(string conditionValue, PointType radixType, DataType dataType)
        {
            // comparisonValue starts at 0. If radixType is neither Dec nor Hex, no parsing
            // happens, 0 passes every range below, and the method returns true.
            long comparisonValue = 0;
            if (radixType == PointType.Dec)
            {
                // long.TryParse with its default style accepts a leading sign and surrounding
                // white space. Values too large for long fail here.
                if (!long.TryParse(conditionValue, out comparisonValue))
                {
                    // 条件値エラー(Mod/Andエラー)
                    return false;
                }
            }
            else if (radixType == PointType.Hex)
            {
                // 桁数が上限を超える場合はエラー
                if (conditionValue.Length > GetLength(radixType, dataType))
                {
                    // The digit limit comes from the data type; for example, "10000" as Int has 5
                    // digits, which is more than 4, so it fails.
                    return false;
                }

                try
                {
                    // A 16-bit signed type reads hex as two's complement, so "FFFF" as Int gives
                    // -1, which then passes the range check.
                    comparisonValue = GetHexValue(conditionValue, dataType);
                }
                catch (Exception)
                {
                    // Invalid hex digits, or a value that does not fit the target type, make
                    // Convert throw. This check reports that as false.
                    return false;
                }
            }
            // 値外でないか範囲チェック
            if(DataManager.CheckValue(comparisonValue, dataType))
            {
                // 条件値エラー(値外エラー)
                return false;
            }

            // This point is reached only when the value was parsed, or left at 0, and lies within
            // the range of the data type.
            return true;
        }

        /// <summary>
        /// 文字列の長さを取得
        /// </summary>
        /// <param name="pointType">基数</param>
        /// <param name="dataType">データ形式</param>
        /// <returns>文字列の長さ</returns>
        private static int GetLength(PointType pointType, DataType dataType)
        {
            // For hex, the width is the number of digits in a full value: 4 for 16-bit types and 8
            // for 32-bit types.
            switch (dataType)
            {
                case DataType.Int:
                case DataType.Word:
                    // Int and Word share the same widths, because signedness does not change the
                    // number of digits.
                    return pointType == PointType.Hex ? 4 : 6;
                case DataType.DInt:
                case DataType.DWord:
                    // DInt and DWord allow 8 hex digits; for any other radix, 11 is returned.
                    return pointType == PointType.Hex ? 8 : 11;
            }

            // Data types not listed above fall back to the 16-bit widths.
            return pointType == PointType.Hex ? 4 : 6;
        }

        /// <summary>
        /// 16進値を取得
        /// </summary>
        /// <param name="text">文字列</param>
        /// <param name="dataType">データ形式</param>
        /// <returns>処理結果</returns>
        private static long GetHexValue(string text, DataType dataType)
        {
            // The Convert overload follows the data type, so the same text can yield different
            // values; "FFFF" is -1 for Int but 65535 for Word.
            switch (dataType)
            {
                case DataType.Int:
                    // Signed 16-bit parsing maps "8000" to -32768 and "7FFF" to 32767.
                    return System.Convert.ToInt16(text, 16);
                case DataType.DInt:
                    // Signed 32-bit parsing maps "FFFFFFFF" to -1.
                    return System.Convert.ToInt32(text, 16);
                case DataType.Word:
                    // Unsigned 16-bit parsing keeps "FFFF" as 65535, which the Word range accepts.
                    return System.Convert.ToUInt16(text, 16);
                case DataType.DWord:
                    // Unsigned 32-bit parsing gives up to 4294967295, which still fits in the long
                    // return type.
                    return System.Convert.ToUInt32(text, 16);
            }

            // Other data types are parsed as signed 16-bit, in line with the fallbacks in
            // GetLength and CheckValue.
            return System.Convert.ToInt16(text, 16);
        }

        /// <summary>
        /// data値外かどうかのチェック
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="dataType">データ形式</param>
        /// <returns>処理結果</returns>
        private static bool CheckValue(long value, DataType dataType)
        {
            // This returns true when the value is outside the range, so callers treat true as
            // failure.
            switch (dataType)
            {
                case DataType.Int:
                    // A decimal "-40000" parses as a long but is below short.MinValue, so Int
                    // rejects it.
                    return (value < short.MinValue || value > short.MaxValue);
                case DataType.DInt:
                    return (value < int.MinValue || value > int.MaxValue);
                case DataType.Word:
                    // Word rejects any negative value, so a decimal "-1" fails even though a hex
                    // "FFFF" would pass.
                    return (value < ushort.MinValue || value > ushort.MaxValue);
                case DataType.DWord:
                    // DWord accepts 0 to 4294967295. A decimal above that, or any negative value,
                    // is out of range.
                    return (value < uint.MinValue || value > uint.MaxValue);
            }

            // Unlisted data types use the signed 16-bit range.
            return (value < short.MinValue || value > short.MaxValue);
        }

        /// <summary>
        /// 定数のチェック
        /// </summary>
        /// <param name="conditionValue">定数</param>
        /// <param name="dataConstant">定数形式</param>
        /// <param name="dataType">データ形式</param>
        /// <returns>処理結果</returns>
        public static bool CheckDeviceConstant(string conditionValue, DataConstant dataConstant, DataType dataType)
        {
            // This follows CheckDeviceCondition but selects parsing by DataConstant. For values
            // such as LabelName or DeviceName, comparisonValue stays 0 and the method returns
            // true.
            long comparisonValue = 0;
            if (dataConstant == DataConstant.ConstantDec)
            {
                // Decimal constants are not limited by length; only the range check after parsing
                // limits them.
                if (!long.TryParse(conditionValue, out comparisonValue))
                {
                    // 条件値エラー(Mod/Andエラー)
                    return false;
                }
            }
            else if (dataConstant == DataConstant.ConstantHex)
            {
                // 桁数が上限を超える場合はエラー
                if (conditionValue.Length > GetLength(dataConstant, dataType))
                {
                    // Hex constants longer than the width for the data type are rejected before
                    // parsing; for example, a 9-digit hex DWord fails here.
                    return false;
                }

                try
                {
                    // This uses the same conversion as condition values, so a constant such as
                    // "FFFF" means -1 for Int and 65535 for Word.
                    comparisonValue = GetHexValue(conditionValue, dataType);
                }
                catch (Exception)
                {
                    // A conversion exception is reported as false instead of reaching the caller.
                    return false;
                }
            }
            // 値外でないか範囲チェック
            if (DataManager.CheckValue(comparisonValue, dataType))
            {
                // 条件値エラー(値外エラー)
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列の長さを取得
        /// </summary>
        /// <param name="dataConstant">定数形式</param>
        /// <param name="dataType">データ形式</param>
        /// <returns>文字列の長さ</returns>
        private static int GetLength(DataConstant dataConstant, DataType dataType)
        {
            // This gives the same widths as the PointType overload, chosen by whether the constant
            // is ConstantHex.
            switch (dataType)
            {
                case DataType.Int:
                case DataType.Word:
                    return dataConstant == DataConstant.ConstantHex ? 4 : 6;
                case DataType.DInt:
                case DataType.DWord:
                    return dataConstant == DataConstant.ConstantHex ? 8 : 11;
            }

            return dataConstant == DataConstant.ConstantHex ? 4 : 6;
        }
        #endregion

        #region ラベルチェック

        /// <summary>
        /// ラベルチェック
        /// </summary>
        /// <param name="labelFullName">ラベルのフルパス</param>
        /// <param name="mode">チェックレベル設定</param>
        /// <returns>処理結果</returns>
        public static DataManagerCheckResult CheckLabel(string labelFullName, DeviceCheckMode mode)
        {
            // This overload runs the full check and throws away the device, data type and size
            // outputs.
            string assignmentDevice = string.Empty;
            DataType dataType = DataType.None;
            int labelSize = 0;
            return CheckLabel(labelFullName, mode, out assignmentDevice, out dataType, out labelSize);
        }
        
        /// <summary>
        /// ラベルチェック
        /// </summary>
        /// <param name="labelFullName">ラベルのフルパス</param>
        /// <param name="mode">チェックレベル設定</param>
        /// <param name="assignmentDevice">変数に割り当てられた(またはラベルに変換された)デバイス情報</param>
        /// <param name="dataType">ラベルのデータ形式</param>
        /// <param name="labelSize">ラベルサイズ</param>
        /// <returns>処理結果</returns>
        public static DataManagerCheckResult CheckLabel(string labelFullName, DeviceCheckMode mode, out string assignmentDevice, out DataType dataType, out int labelSize)
        {
            // The shared instance supplies both the label lookup and the project's CPU series.
            DataManager dataManager = DataManager.GetInstance();

            assignmentDevice = string.Empty;
            dataType = DataType.None;
            labelSize = 0;
            TCType TC = TCType.TypeNone;
            // TC starts as TypeNone and is passed by ref, so the later index-label test sees
            // whatever GetLabelInfo sets.
            DataManagerCheckResult ret = dataManager.GetLabelInfo(labelFullName, out assignmentDevice, out dataType, out labelSize, ref TC);
            if(ret.IsError)
            {
                // A lookup failure is returned as is, so the caller sees that error rather than a
                // LabelCheckError.
                return ret;
            }

            // 変数に割り当てられたデバイスのチェックを行う
            if (DataManager.CheckDevice(assignmentDevice, mode).IsError)
            {
                // The assigned device is checked at the same mode as the label. Any device error
                // is replaced by a general label error.
                return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));
            }

            // 各レベルでチェック不可のラベルデータ形式の場合はエラーとする
            if(dataManager.ProjectData.ProjectFileData.IsM2GCPU())
            {
                // For M2GCPU, Low and High share one allowed list. Modes other than the three
                // shown skip the data type check.
                switch (mode)
                {
                    case DeviceCheckMode.Low:
                    case DeviceCheckMode.High:
                        if (!levelLowHighDataTypes_M2GCPU.Contains(dataType))
                        {
                            return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));
                        }
                        break;
                    // Mid uses the same allowed list for both CPU series.
                    case DeviceCheckMode.Mid:
                        if(!levelMidDataTypes.Contains(dataType))
                        {
                            return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));
                        }
                        break;
                }
            }
            else
            {
                // FX5の場合
                switch (mode)
                {
                    // Outside M2GCPU, each mode has its own allowed list. This is where a data
                    // type accepted at one level can be rejected at another.
                    case DeviceCheckMode.Low:
                        if (!levelLowDataTypes.Contains(dataType))
                        {
                            return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));
                        }
                        break;
                    case DeviceCheckMode.Mid:
                        if (!levelMidDataTypes.Contains(dataType))
                        {
                            return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));
                        }
                        break;
                    case DeviceCheckMode.High:
                        if (!levelHighDataTypes.Contains(dataType))
                        {
                            return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));
                        }
                        break;
                }
            }

            // This test runs only after the data type check has passed. In Mid mode a TypeC label
            // is accepted.
            if (mode == DeviceCheckMode.Low || mode == DeviceCheckMode.High)
            {
                //ローダトレースの時だけインデックス付ラベルはエラーとする
                if(TC == TCType.TypeC)
                {
                    return new DataManagerCheckResult(new LabelCheckError(new DataManagerErrorCode(0, 0)));                
                }
            }

            // Success requires a found label, a valid assigned device, an allowed data type and,
            // in Low and High modes, a label that is not TypeC.
            return new DataManagerCheckResult();
        }
        #endregion

        #region 設定画面入力チェック

        /// <summary>
        /// 種類タブの入力チェック
        /// </summary>
        /// <param name="loggingSettingData">ロギングの設定内容</param>
        /// <returns>処理結果</returns>
        public static DataManagerCheckResult CheckTypeSettingInfo(LoggingSettingData loggingSettingData)
        {
            // The connection flag, program list and CPU series are all read from the shared
            // instance.
            DataManager DataManager = DataManager.GetInstance();

            LoggingTargetType LoggingType = loggingSettingData.LoggingTypeData.LoggingTargetType;
            // Target types other than Device and Label skip the program name check.
            switch (LoggingType)
            {
                // For a Device target, the program name matters only when a label is specified.
                case LoggingTargetType.Device:
                    {
                        //ラベルの指定設定の場合
                        if (loggingSettingData.LoggingTypeData.BSpecifyLabel)
                        {
                            // GXW3に接続中+プログラム名入力済
                            if (DataManager.GXW3ProjectConnected == true && !string.IsNullOrEmpty(loggingSettingData.LoggingTypeData.TargetProgramName)
                                 && !DataManager.ProjectData.GXW3ProjectData.ContainsProgramFileName(loggingSettingData.LoggingTypeData.TargetProgramName))
                            {
                                // An error is raised only when GXW3 is connected, a name was
                                // entered, and the project has no program of that name. A
                                // disconnected session or an empty name passes.
                                return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                            }
                        }
                        break;
                    }
                // A Label target always runs the same program name test.
                case LoggingTargetType.Label:
                    {
                        // GXW3に接続中+プログラム名入力済
                        if (DataManager.GXW3ProjectConnected == true && !string.IsNullOrEmpty(loggingSettingData.LoggingTypeData.TargetProgramName)
                             && !DataManager.ProjectData.GXW3ProjectData.ContainsProgramFileName(loggingSettingData.LoggingTypeData.TargetProgramName))
                        {
                            return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                        }
                        break;
                    }
            }

            // This series test runs after the target checks and independently of them. A
            // SpecifiedPeriod logging type fails for any series other than FX5CPU.
            if (DataManager.ProjectData.ProjectFileData.PCSeriesData != ProjectPLCSeriesNo.ePLCSeries_FX5CPU &&
                loggingSettingData.LoggingTypeData.LoggingType == global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.SpecifiedPeriod)
            {
                return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
            }
            else
            {
                return new DataManagerCheckResult();
            }
        }

        /// <summary>
        /// 周期タブの入力チェック
        /// </summary>
        /// <param name="loggingSettingDataArray">ロギングの設定内容</param>
        /// <returns>処理結果</returns>
        public static DataManagerCheckResult CheckIntervalSettingInfo(LoggingSettingData loggingSettingDataArray)
        {
            // The shared instance supplies the CPU series and the connection state used in every
            // branch.
            DataManager DataManager = DataManager.GetInstance();

            // For FX5CPU, none of the checks below run and success is returned at once.
            if (DataManager.ProjectData.ProjectFileData.PCSeriesData != ProjectPLCSeriesNo.ePLCSeries_FX5CPU)
            {
                if (loggingSettingDataArray.LoggingIntervalData.BMultiCPUIntervalTime)
                {
                    // Outside FX5CPU, enabling the multi-CPU interval time is an input error.
                    return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                }

                // 採取条件(ロギングデバイス, 特定条件)の採取先の
                // 補正処理("採取先▼"設定に連動して, 採取先を切替える)
                if (loggingSettingDataArray.LoggingIntervalData.BLoggingCollectionDevice
                    && loggingSettingDataArray.LoggingIntervalData.BDetailedSetting)
                {
                    // The collection target and the condition value are checked only when both the
                    // collection-device flag and the detailed setting are on. Otherwise the method
                    // falls through to success.
                    if (DataManager.ProjectData.ProjectFileData.PCSeriesData
                        == ProjectPLCSeriesNo.ePLCSeries_M2GCPU)
                    {
                        // ラベルで指定
                        if (DetailSpecify.SpecifyLabel
                            == loggingSettingDataArray.LoggingIntervalData.DetailSpecify)
                        {
                            // GXW3に接続しなければならない。
                            if (DataManager.GXW3ProjectConnected)
                            {
                                // The label path runs only while GXW3 is connected; when it is
                                // not, the label is accepted with no check.
                                string label = loggingSettingDataArray
                                                .LoggingIntervalData.StrLabelName;
                                DataType dataType = loggingSettingDataArray
                                                .LoggingIntervalData.DataType;
                                string labelExpressionDevice = string.Empty;
                                int labelSize = 0;

                                // 一貫性チェック
                                if (!CheckConsistencyLabel(loggingSettingDataArray,
                                                            label,
                                                            dataType,
                                                            DeviceCheckMode.Mid,
                                                            out labelExpressionDevice,
                                                            out labelSize))
                                {
                                    // CheckConsistencyLabel runs at Mid level, and its failure is
                                    // reported as a NumberCheckError.
                                    return new DataManagerCheckResult(
                                     new NumberCheckError(new DataManagerErrorCode(0, 0)));
                                }

                                // A successful check writes the device resolved from the label
                                // back into the settings. Calling this method can therefore change
                                // its argument.
                                loggingSettingDataArray.LoggingIntervalData.StrExpressionDevice
                                                                                    = labelExpressionDevice;
                            }
                        }
                        else if (DetailSpecify.SpecifyDevice
                           == loggingSettingDataArray.LoggingIntervalData.DetailSpecify)
                        {
                            // The null check comes before ToString, so an unset expression device
                            // is reported as an error instead of throwing.
                            if (loggingSettingDataArray.LoggingIntervalData.StrExpressionDevice == null)
                            {
                                return new DataManagerCheckResult(
                                    new NumberCheckError(new DataManagerErrorCode(0, 0)));
                            }
                            // A device typed directly is checked at Mid level.
                            if (DataManager.CheckDevice(
                                loggingSettingDataArray.LoggingIntervalData.StrExpressionDevice
                                    .ToString(), DeviceCheckMode.Mid).IsError)
                            {
                                return new DataManagerCheckResult(
                                    new NumberCheckError(new DataManagerErrorCode(0, 0)));
                            }
                        }

                        // 条件値をラベルで指定
                        if (DataConstant.LabelName ==
                            loggingSettingDataArray.LoggingIntervalData.DataConstant)
                        {
                            // GXW3に接続しなければならない。
                            if (DataManager.GXW3ProjectConnected)
                            {
                                // The condition value is treated as a label name here and is
                                // checked against the same data type as the collection target.
                                string label = loggingSettingDataArray
                                                .LoggingIntervalData.StrConditionValue;
                                DataType dataType = loggingSettingDataArray
                                                .LoggingIntervalData.DataType;
                                string labelExpressionDevice = string.Empty;
                                int labelSize = 0;
                                // 一貫性チェック
                                if (!CheckConsistencyLabel(loggingSettingDataArray,
                                                        label,
                                                        dataType,
                                                        DeviceCheckMode.Mid,
                                                        out labelExpressionDevice,
                                                        out labelSize))
                                {
                                    return new DataManagerCheckResult(
                                     new NumberCheckError(new DataManagerErrorCode(0, 0)));
                                }
                                // The resolved device for the condition label goes into
                                // StrConditionAssignmentDevice, not into StrExpressionDevice.
                                loggingSettingDataArray.LoggingIntervalData.StrConditionAssignmentDevice
                                                                                = labelExpressionDevice;
                            }
                        }
                        else if (DataConstant.DeviceName ==
                           loggingSettingDataArray.LoggingIntervalData.DataConstant)
                        {
                            // As in the target path, a null condition value is rejected before
                            // ToString is called.
                            if (loggingSettingDataArray.LoggingIntervalData.StrConditionValue == null)
                            {
                                return new DataManagerCheckResult(
                                    new NumberCheckError(new DataManagerErrorCode(0, 0)));
                            }

                            if (DataManager.CheckDevice(loggingSettingDataArray.LoggingIntervalData.StrConditionValue
                                .ToString(), DeviceCheckMode.Mid).IsError)
                            {
                                return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                            }
                        }
                    }
                    else
                    {
                        // For other non-FX5 series, the logging target type from the Type tab
                        // decides whether a device or a label is checked.
                        switch (loggingSettingDataArray.LoggingTypeData.LoggingTargetType)
                        {
                            case LoggingTargetType.Device:
                                {
                                    // A null expression device is an error before the Mid device
                                    // check.
                                    if (loggingSettingDataArray.LoggingIntervalData.StrExpressionDevice == null)
                                    {
                                        return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                                    }
                                    //  GT16  ロギングデバイス式入力Mid対応
                                    if (DataManager.CheckDevice(loggingSettingDataArray.LoggingIntervalData.StrExpressionDevice.ToString(), DeviceCheckMode.Mid).IsError)
                                    {
                                        return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                                    }
                                    break;
                                }
                            case LoggingTargetType.Label:
                                {
                                    // GXW3に接続しなければならない。
                                    if (DataManager.GXW3ProjectConnected)
                                    {
                                        // The label and data type come from the interval settings,
                                        // and as in the M2GCPU path, a disconnected GXW3 skips the
                                        // check.
                                        string label = loggingSettingDataArray.LoggingIntervalData.StrLabelName;
                                        DataType dataType = loggingSettingDataArray.LoggingIntervalData.DataType;
                                        
                                        string labelExpressionDevice = string.Empty;
                                        int labelSize = 0;

                                        //  GT16  ロギングデバイス式入力Mid対応
                                        // 一貫性チェック
                                        if (!CheckConsistencyLabel(loggingSettingDataArray,
                                                                    label,
                                                                    dataType,
                                                                    DeviceCheckMode.Mid,
                                                                    out labelExpressionDevice,
                                                                    out labelSize))
                                        {
                                            return new DataManagerCheckResult(new NumberCheckError(new DataManagerErrorCode(0, 0)));
                                        }

                                        // The resolved device overwrites StrExpressionDevice in
                                        // the passed settings, just as in the M2GCPU label path.
                                        loggingSettingDataArray.LoggingIntervalData.StrExpressionDevice = labelExpressionDevice;
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            // Success is also returned when a flag or connection state caused a check to be
            // skipped.
            return new DataManagerCheckResult();
        }
        #endregion
    }
    #endregion
}
