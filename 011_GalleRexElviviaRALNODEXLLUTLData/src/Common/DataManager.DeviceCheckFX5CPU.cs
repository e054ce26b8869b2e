/*
 * Checks a device string for FX5CPU projects and, when the string is accepted, fills DeviceInfo
 * and the end device of a block of points. The input is upper-cased and first passed through the
 * device-name conversion. A successful conversion copies its codes into DeviceInfo, can reject the
 * device on modification bits, and replaces the text with the rebuilt name. Mode-specific
 * rejections come next, then a chain of anchored regular expressions, one per device family. Each
 * one fixes the radix, data type and maximum, and checks that both the first and the last point
 * fit. A string that matches no pattern gets CheckDevice_InvalidDevice.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;

#endregion

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データマネージャクラス
    /// </summary>
    public partial class DataManager
    {
        #region </FX2CPU-V-2学習装置用 Ver1.18 関連>

        /// <summary>
        /// デバイスチェック処理
        /// </summary>
        /// <param name="device">デバイス番号</param>
        /// <param name="points">点数</param>
        /// <param name="mode">デバイスチェック区分</param>
        /// <param name="deviceEnd">エンドデバイス文字列（出力）</param>
        /// <param name="deviceInfo">デバイス情報（出力）</param>
        /// <returns>チェック結果</returns>
        private static DataManagerCheckResult CheckDevice_FX5CPU(string device, int points, DeviceCheckMode mode, out string deviceEnd, out DeviceInfo deviceInfo)
        {
            // The outputs are set before any check, so every early return leaves deviceEnd null
            // and StrDevice holding the raw input, until a pattern branch overwrites it.
            deviceEnd = null;
            deviceInfo = new DeviceInfo();
            deviceInfo.StrDevice = device;

            // Null or empty input returns a default-constructed result, the same kind the
            // accepting branches return, without calling the conversion or any pattern.
            if(string.IsNullOrEmpty(device))
            {
                return new DataManagerCheckResult();
            }

            // Conversion and matching use the upper-cased text, so "d100" and "D100" are handled
            // alike. The hex and U branches still pass the original device argument to
            // ConvertToCorrectDeviceName when they build StrDevice.
            string targetDevice = device.ToUpper();

            // These qualification pieces start empty and no step in this method changes them. They
            // are only handed to AddStringQualification when each branch builds its format.
            string deviceOFCQualificationStart = "";
            string deviceOFCQualificationEnd = "";
            string deviceRFCQualification = "";

            string deviceOCPartsLinkQualification = "";
            string deviceOCPartsCommandQualification = "";

            EDeviceName2 eDevice2 = new EDeviceName2();
            DataManager dataMgr = GetInstance();
            // StartUseDNavi runs on the shared instance before the conversion, for every non-empty
            // input.
            dataMgr.StartUseDNavi();
            UInt32 convertResult = dataMgr.ConvertToEDevCodeFromString( targetDevice, ref eDevice2 );
            // Only a zero conversion result copies the codes and runs the checks below. With any
            // other result, targetDevice keeps the upper-cased input and goes straight on to the
            // mode and pattern checks.
            if(convertResult == 0)
            {
                deviceInfo.IExtensionDeviceNo2 = eDevice2.wExtNo;
                deviceInfo.IIntermediateCodeDevice = eDevice2.cDevCode;
                deviceInfo.IIntermediateCodeExtension = eDevice2.cExtCode;
                deviceInfo.IDeviceModification2 = eDevice2.wDevMod;
                deviceInfo.IDeviceModificationInfo2 = eDevice2.wDevModInfo;
                deviceInfo.IExtensionModification2 = eDevice2.wExtMod;
                deviceInfo.IExtensionModificationInfo2 = eDevice2.wExtModInfo;
                // Any bit of mask 3 or 768 in the device modification, or of mask 3 in the
                // extension modification, rejects the device with the Low invalid-device code,
                // whatever the mode.
                if((deviceInfo.IDeviceModification2 & 3) > 0)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_Low_InvalidDevice));
                }
                else if((deviceInfo.IDeviceModification2 & 768) > 0)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_Low_InvalidDevice));
                }
                else if((deviceInfo.IExtensionModification2 & 3) > 0)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_Low_InvalidDevice));
                }
                else
                {
                    try
                    {
                        // From here on the patterns see the name rebuilt from the conversion codes
                        // rather than the typed text. An empty rebuilt name rejects the device.
                        targetDevice = ConvertToDeviceName2(eDevice2);
                        if(string.IsNullOrEmpty(targetDevice))
                        {
                            return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_Low_InvalidDevice));
                        }
                        else if((eDevice2.cDevCode == 16) || (eDevice2.cDevCode == 17))
                        {
                            targetDevice = device.ToUpper();
                        }
                    }
                    catch(Exception)
                    {
                        // Any exception from the rebuild becomes the same Low invalid-device
                        // result as an empty name, so it never leaves this method.
                        return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_Low_InvalidDevice));
                    }
                }
            }

            // Low and High both reject TC, CC, STC and LCC with up to four digits before any
            // branch runs, each with its own error code. In any other mode these names go on to
            // the TS/TC and LCS/LCC branches below.
            if(mode == DeviceCheckMode.Low)
            {
                Match m = Regex.Match(targetDevice, "^(LCC|TC|STC|CC)([0-9]{1,4})$");
                if(m.Success)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_Low_InvalidDevice));
                }
            }

            else if(mode == DeviceCheckMode.High)
            {
                Match m = Regex.Match(targetDevice, "^(LCC|TC|STC|CC)([0-9]{1,4})$");
                if(m.Success)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_High_InvalidDevice));
                }
                else if(deviceInfo.IIntermediateCodeExtension == 210)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_High_InvalidDevice));
                }
            }



            // Every branch from here on follows one scheme. The pattern is anchored with ^ and $,
            // so the whole string must be the prefix plus the number. The number is parsed in the
            // branch's radix, the type and maximum are fixed, and then the first and last points
            // are checked against that maximum. L and F take up to five decimal digits and are
            // bits.
            Match m8 = Regex.Match(targetDevice, "^(L|F)([0-9]{1,5})$");
            if(m8.Success)
            {
                deviceInfo.StrDeviceFormat = m8.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                // BNormalOnly and BBitExpression are set false in every branch up to LCS/LCC. Only
                // the U and BL branches at the end set BNormalOnly to true.
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Decimal parsing drops leading zeros: "L007" gives IDeviceNo 7 and StrDevice
                // "L7".
                deviceInfo.IDeviceNo = Convert.ToInt32(m8.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX_FX5CPU;
                // StrDevice is rebuilt from the parsed number, so the caller sees the normalised
                // form, not the typed text.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                // Simple devices have no link, digit or bit piece. StrDevicePartsNo is the prefix
                // and digits exactly as matched, so "L007" stays "L007" here.
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m8.Groups[1].Value + m8.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                // DeviceInfo is already filled when a limit fails, so the caller gets the parsed
                // device together with the error. The start is tested first, so a start past the
                // maximum reports DeviceNoMax even when the end is also out.
                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                // The last point is the start plus points minus one: start 100 with 8 points ends
                // at 107. points itself is not range-checked, so 1 gives the start itself and 0
                // gives one below the start.
                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                // deviceEnd is written only after both limits pass; on either failure it stays
                // null.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                return new DataManagerCheckResult();
            }

            // These are bits with up to four decimal digits. TC, CC and STC get here only in modes
            // other than Low and High, which rejected them earlier.
            Match m9 = Regex.Match(targetDevice, "^(TS|TC|CS|CC|STS|STC)([0-9]{1,4})$");
            if(m9.Success)
            {
                deviceInfo.StrDeviceFormat = m9.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m9.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.TS_TC_CS_CC_STS_STC_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m9.Groups[1].Value + m9.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // R is a word device with up to five decimal digits, checked against its own maximum.
            Match m10 = Regex.Match(targetDevice, "^(R)([0-9]{1,5})$");
            if(m10.Success)
            {
                deviceInfo.StrDeviceFormat = m10.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m10.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m10.Groups[1].Value + m10.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // SM takes up to four decimal digits and is a bit. Because the patterns are anchored,
            // "SM12" never reaches the M branch below, which needs M as the first character.
            Match m11 = Regex.Match(targetDevice, "^(SM)([0-9]{1,4})$");
            if(m11.Success)
            {
                deviceInfo.StrDeviceFormat = m11.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m11.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m11.Groups[1].Value + m11.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // M accepts up to five decimal digits, one more than SM.
            Match m12 = Regex.Match(targetDevice, "^(M)([0-9]{1,5})$");
            if(m12.Success)
            {
                deviceInfo.StrDeviceFormat = m12.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m12.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m12.Groups[1].Value + m12.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // X and Y numbers are octal. Only the digits 0 to 7 match, so "X18" falls through to
            // the final invalid-device error.
            Match m13 = Regex.Match(targetDevice, "^(X|Y)([0-7]{1,4})$");
            if(m13.Success)
            {
                deviceInfo.StrDeviceFormat = m13.Groups[1].Value + "{0:0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // The octal text is parsed to its integer value, and the maximum and end checks
                // compare that value: "X17" is 15.
                deviceInfo.IDeviceNo = Convert.ToInt32(m13.Groups[2].Value, 8);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX_FX5CPU;
                // The value is turned back into octal text before formatting. A string argument
                // ignores the {0:0} format, so "X017" becomes "X17".
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, Convert.ToString(deviceInfo.IDeviceNo, 8));

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m13.Groups[1].Value + m13.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                // Continuing the example, "X17" with 4 points ends at 15 + 3 = 18, which is
                // printed in octal as "X22".
                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, Convert.ToString(deviceIndexEndWork, 8));

                return new DataManagerCheckResult();
            }

            // SB takes up to four hex digits. StrDevice comes from ConvertToCorrectDeviceName of
            // the original device argument, not the upper-cased or rebuilt text, and deviceEnd
            // goes through the same call.
            Match m13_5 = Regex.Match(targetDevice, "^(SB)([0-9A-F]{1,4})$");
            if(m13_5.Success)
            {
                // {0:X} prints upper-case hex without padding. "SB1F" (31) with 2 points ends at
                // 32, formatted as "SB20" before ConvertToCorrectDeviceName.
                deviceInfo.StrDeviceFormat = m13_5.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Hex parsing here only sees the digits 0 to 9 and upper-case A to F, because the
                // pattern admits nothing else.
                deviceInfo.IDeviceNo = Convert.ToInt32(m13_5.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m13_5.Groups[1].Value + m13_5.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // B also takes hex digits. A BL device never matches here because L is not a hex
            // digit; it is handled by the BL pattern at the end.
            Match m13_6 = Regex.Match(targetDevice, "^(B)([0-9A-F]{1,4})$");
            if(m13_6.Success)
            {
                deviceInfo.StrDeviceFormat = m13_6.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m13_6.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m13_6.Groups[1].Value + m13_6.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // D is a decimal word device. "D100" with 10 points gives IDeviceNo 100 and deviceEnd
            // "D109", provided the maximum is at least 109.
            Match m14 = Regex.Match(targetDevice, "^(D)([0-9]{1,4})$");
            if(m14.Success)
            {
                deviceInfo.StrDeviceFormat = m14.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m14.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m14.Groups[1].Value + m14.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // TN, CN and STN are word devices, unlike TS, TC, CS, CC, STS and STC above, which are
            // bits.
            Match m14_5 = Regex.Match(targetDevice, "^(TN|CN|STN)([0-9]{1,4})$");
            if(m14_5.Success)
            {
                deviceInfo.StrDeviceFormat = m14_5.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m14_5.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.TN_CN_STN_MAX_FX5CPU;    // 現値
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m14_5.Groups[1].Value + m14_5.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // T, C and ST with up to four decimal digits are also words and share one maximum.
            Match m15 = Regex.Match(targetDevice, "^(T|C|ST)([0-9]{1,4})$");
            if(m15.Success)
            {
                deviceInfo.StrDeviceFormat = m15.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m15.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.T_C_ST_MAX_FX5CPU;    // 現値
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m15.Groups[1].Value + m15.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));

                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // SD allows five decimal digits, one more than D.
            Match m14_2 = Regex.Match(targetDevice, "^(SD)([0-9]{1,5})$");
            if(m14_2.Success)
            {
                deviceInfo.StrDeviceFormat = m14_2.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m14_2.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m14_2.Groups[1].Value + m14_2.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // W and SW below use hex numbers and, like SB and B, build StrDevice from the original
            // device and pass deviceEnd through ConvertToCorrectDeviceName. "W1FF" (511) with 1
            // point ends at "W1FF" itself.
            Match m14_3 = Regex.Match(targetDevice, "^(W)([0-9A-F]{1,4})$");
            if(m14_3.Success)
            {
                deviceInfo.StrDeviceFormat = m14_3.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m14_3.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.W_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m14_3.Groups[1].Value + m14_3.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // SW gets the same hex handling as W, with its own maximum.
            Match m14_4 = Regex.Match(targetDevice, "^(SW)([0-9A-F]{1,4})$");
            if(m14_4.Success)
            {
                deviceInfo.StrDeviceFormat = m14_4.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m14_4.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m14_4.Groups[1].Value + m14_4.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // LC is a double word and shares its maximum with LCS and LCC below.
            Match m16 = Regex.Match(targetDevice, "^(LC)([0-9]{1,4})$");
            if(m16.Success)
            {
                deviceInfo.StrDeviceFormat = m16.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m16.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LC_LCS_LCC_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m16.Groups[1].Value + m16.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                return new DataManagerCheckResult();
            }

            // LCN allows up to seven decimal digits, which always fits Convert.ToInt32. It is a
            // double word with its own maximum.
            Match m16_2 = Regex.Match(targetDevice, "^(LCN)([0-9]{1,7})$");
            if(m16_2.Success)
            {
                deviceInfo.StrDeviceFormat = m16_2.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m16_2.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LCN_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m16_2.Groups[1].Value + m16_2.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                return new DataManagerCheckResult();
            }

            // LCS and LCC are bits checked against the LC maximum. LCC reaches this branch only in
            // modes other than Low and High.
            Match m16_3 = Regex.Match(targetDevice, "^(LCS|LCC)([0-9]{1,4})$");
            if(m16_3.Success)
            {
                deviceInfo.StrDeviceFormat = m16_3.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, deviceOFCQualificationStart, deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m16_3.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LC_LCS_LCC_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m16_3.Groups[1].Value + m16_3.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // In the C# string, "\\\\" is the regex escape \\, which matches one backslash. The
            // accepted form is U, one or two hex digits, a backslash, G and up to six decimal
            // digits, such as "U3\G100".
            Match m17 = Regex.Match(targetDevice, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,6})$");
            if(m17.Success)
            {
                // 特殊ユニットバッファメモリ
                int deviceCode = Convert.ToInt32(m17.Groups[2].Value, 16);

                // The unit part keeps its digits as typed, with no hex reformatting, and takes the
                // link and command qualifications. The G part takes the end and RFC ones.
                string headStrDeviceFormat = m17.Groups[1].Value + m17.Groups[2].Value;
                string tailStrDeviceFormat = m17.Groups[4].Value + "{0}";

                headStrDeviceFormat = AddStringQualification(headStrDeviceFormat, deviceOFCQualificationStart, deviceOCPartsLinkQualification, deviceOCPartsCommandQualification);
                tailStrDeviceFormat = AddStringQualification(tailStrDeviceFormat, "", deviceOFCQualificationEnd, deviceRFCQualification);
                

                // The captured backslash joins the two halves. Only the G number is a placeholder,
                // so deviceEnd differs from the start only in that number.
                deviceInfo.StrDeviceFormat = headStrDeviceFormat + m17.Groups[3].Value + tailStrDeviceFormat;


                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m17.Groups[5].Value, 10);

                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);

                // StrDevicePartsLink holds the unit part plus the backslash, such as "U3\", and
                // StrDevicePartsNo holds the G part, such as "G100".
                deviceInfo.StrDevicePartsLink = m17.Groups[1].Value + m17.Groups[2].Value + m17.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m17.Groups[4].Value + m17.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                // The unit number is checked against its own minimum and maximum only after
                // DeviceInfo is filled. A unit out of range reports DeviceNoMax, the same code as
                // a G number past UG_MAX_FX5CPU.
                if(deviceCode < DataManagerCheck2Define.UG_INDEX_MIN_FX5CPU || deviceCode > DataManagerCheck2Define.UG_INDEX_MAX_FX5CPU)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }
                

                // Only the G number advances with points; the unit stays as written.
                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }
                // For example, "U3\G100" with 5 points ends at G104, and the whole end name then
                // passes through ConvertToCorrectDeviceName.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // The form is BL, a decimal block number of up to three digits, a backslash, then S
            // with up to five decimal digits. It is a bit.
            Match m17_2 = Regex.Match(targetDevice, "^(BL)([0-9]{1,3})(\\\\)(S)([0-9]{1,5})$");
            if(m17_2.Success)
            {
                // In Mid mode, a device whose BIndexQualification is set on the DeviceInfo built
                // above is rejected before any parsing, with the DeviceNoMax code.
                if(mode == DeviceCheckMode.Mid && deviceInfo.BIndexQualification)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                // The block number is decimal here, unlike U's hex unit number. It is checked
                // against BLS_INDEX_MIN and BLS_INDEX_MAX_FX5CPU.
                int deviceCode = Convert.ToInt32(m17_2.Groups[2].Value, 10);
                string headStrDeviceFormat = m17_2.Groups[1].Value + m17_2.Groups[2].Value;
                string tailStrDeviceFormat = m17_2.Groups[4].Value + "{0}";

                headStrDeviceFormat = AddStringQualification(headStrDeviceFormat, deviceOFCQualificationStart, deviceOCPartsLinkQualification, deviceOCPartsCommandQualification);
                tailStrDeviceFormat = AddStringQualification(tailStrDeviceFormat, "", deviceOFCQualificationEnd, deviceRFCQualification);

                deviceInfo.StrDeviceFormat = headStrDeviceFormat + m17_2.Groups[3].Value + tailStrDeviceFormat;


                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(m17_2.Groups[5].Value, 10);

                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                // Unlike the U branch, StrDevice comes from the format and deviceEnd is not passed
                // through ConvertToCorrectDeviceName.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = m17_2.Groups[1].Value + m17_2.Groups[2].Value + m17_2.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = m17_2.Groups[4].Value + m17_2.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if(deviceCode < DataManagerCheck2Define.BLS_INDEX_MIN || deviceCode > DataManagerCheck2Define.BLS_INDEX_MAX_FX5CPU)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                if(deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNoMax));
                }

                // Only the S number advances: "BL1\S10" with 3 points ends at S12 of block 1.
                int deviceIndexEndWork = deviceInfo.IDeviceNo + points - 1;

                if(deviceInfo.IDeviceMax < deviceIndexEndWork)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_DeviceNOEndMax));
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, deviceIndexEndWork);

                return new DataManagerCheckResult();
            }

            // No pattern matched, so the result uses CheckDevice_InvalidDevice. That code differs
            // from the Low invalid-device code returned for conversion and mode rejections.
            return new DataManagerCheckResult(new DeviceCheckError(DataManagerErrorCode.CheckDevice_InvalidDevice));
        }
        #endregion

    }
}
