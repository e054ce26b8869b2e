/*
 * Validates one device name for the LHCPU family and, when it is accepted, describes it in a
 * DeviceInfo and names the last device of a run of consecutive points. CheckDevice_LHCPU rejects
 * some characters for non-local names, upper-cases the name and converts it through the shared
 * DataManager instance into an intermediate code. It copies that code's modification fields into
 * DeviceInfo and derives index and indirect flags from them. It then converts the code back into a
 * name and applies extra rejections in Low and High mode. Finally it tries a chain of anchored
 * regular expressions in a fixed order; the first match fills DeviceInfo, checks the start and end
 * numbers against DataManagerCheck2Define limits, and formats deviceEnd. Success is the
 * argument-free DataManagerCheckResult; every rejection wraps a DeviceCheckError, including the
 * final fall-through when no pattern matches.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;

using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    public partial class DataManager
    {
        /// <summary>
        /// Checks device for an LHCPU target. points is the count of consecutive devices starting
        /// at device, and sets the end as start plus points minus one. mode selects the extra Low
        /// or High rules. On success deviceInfo is filled and deviceEnd holds the formatted last
        /// device, except in the ":" branch, where deviceEnd stays null. isLocalDevice skips the
        /// character checks and selects the local back-conversion. deviceInfo is filled before the
        /// range checks run, so callers can see partially set fields even when the result carries
        /// an error.
        /// </summary>
        private static DataManagerCheckResult CheckDevice_LHCPU(string device,
                                                                int points,
                                                                DeviceCheckMode mode,
                                                                out string deviceEnd,
                                                                out DeviceInfo deviceInfo,
                                                                bool isLocalDevice)
        {
            // deviceEnd stays null unless a pattern branch reaches its final format. The
            // empty-input return, the ":" branch and every error return all leave it null.
            deviceEnd = null;
            // deviceInfo is created before any check so the out parameter is always assigned.
            // Error returns after this point still hand back whatever fields were set up to that
            // moment.
            deviceInfo = new DeviceInfo();
            // StrDevice starts as the raw caller text, not upper-cased. The empty-input and ":"
            // exits keep it as is, and each pattern branch overwrites it.
            deviceInfo.StrDevice = device;

            // A null or empty name counts as success, not as an error. The result has no error,
            // deviceEnd is null and deviceInfo carries only StrDevice, so callers must test for
            // emptiness themselves if they need to refuse it.
            if (string.IsNullOrEmpty(device))
            {
                return new DataManagerCheckResult();
            }

            // Local device names skip the "/" and "#" rejections and go straight to upper-casing
            // and conversion.
            if (!isLocalDevice) {
                // デバイス名記法に "/" が含まれていたら
                if (device.Contains("/"))
                {
                    // The rejection happens before any conversion, so the converter is never
                    // called for a non-local name containing "/".
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }

                // デバイス名記法に "#" が含まれていたら
                if (device.Contains("#"))
                {
                    // As with "/", a non-local name containing "#" is refused before the singleton
                    // is touched.
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
            }

            //--前処理
            //各文字を大文字に統一する
            string deviceWork = device.ToUpper();

            //被参照や間接指定の該当文字
            string endRankOrder = "";
            // These four strings and endRankOrder start empty and are filled only by the
            // modification-bit tests below. Each pattern branch passes the plain ones to
            // AddStringQualification for the device part, and the Extension ones for the part
            // before the backslash in link forms.
            string endIndexBit = "";
            string endQualification = "";
            string endExtensionIndexBit = "";
            string endExtensionRankOrder = "";

            // LHCPUのデバイス変換を行う
            EDeviceName2 deviceWork2 = new EDeviceName2();
            // The method is static but the conversion helpers are instance members, so it works
            // through the shared instance returned by GetInstance.
            DataManager DMInstance = GetInstance();
            // StartUseDNavi is called on the same instance on every check, immediately before
            // ConvertToEDevCodeFromString.
            DMInstance.StartUseDNavi();
            // Converts the upper-cased text into the EDeviceName2 structure passed by ref. A
            // return of 0 continues the check; any other value skips to the rejection in the outer
            // else.
            uint ret2 = DMInstance.ConvertToEDevCodeFromString(deviceWork, ref deviceWork2);
            // Everything that reads deviceWork2 or the modification fields sits inside this
            // branch, so the later mode checks always see values from a successful conversion.
            if (ret2 == 0)
            {
                // デバイス情報を記憶する
                deviceInfo.IExtensionDeviceNo2 = deviceWork2.wExtNo;
                deviceInfo.IIntermediateCodeDevice = deviceWork2.cDevCode;
                // IIntermediateCodeExtension is compared against the inclusive range 208 to 210 in
                // High mode further down.
                deviceInfo.IIntermediateCodeExtension = deviceWork2.cExtCode;
                // IDeviceModification2 is tested with the masks 0x0003, 0x0300 and 0x7000 here,
                // and with 0x0030 in High mode.
                deviceInfo.IDeviceModification2 = deviceWork2.wDevMod;
                // Only bits 10 to 15 of IDeviceModificationInfo2 are used, as the index number for
                // the device part.
                deviceInfo.IDeviceModificationInfo2 = deviceWork2.wDevModInfo;
                deviceInfo.IExtensionModification2 = deviceWork2.wExtMod;
                // Only the low six bits of IExtensionModificationInfo2 are used, as the index
                // number for the extension part.
                deviceInfo.IExtensionModificationInfo2 = deviceWork2.wExtModInfo;

                // T, C, Dの変更の中に間接指定ビットが含まれている場合
                if (0 < (deviceInfo.IDeviceModification2 & 0x0003))
                {
                    // Either bit of 0x0003 being set is enough; for example, a modification of
                    // 0x0002 sets the flag. Any name that sets the flag is rejected after
                    // conversion, whatever the mode.
                    deviceInfo.BIndirectAssignment = true;
                    // "@" is stored for AddStringQualification, which receives it as the
                    // qualification argument on the device side, and on the link side for link
                    // forms.
                    endQualification = "@";
                }

                // T, C, Dの変更の中に添え字修飾（Z, LZ）ビットが含まれている場合
                if (0 < (deviceInfo.IDeviceModification2 & 0x0300)) {
                    // Either bit of 0x0300 marks index qualification on the device part. The same
                    // flag is also set by the extension test below, and the flag alone causes
                    // rejection once conversion finishes.
                    deviceInfo.BIndexQualification = true;
                    // Shifting the top six bits down gives 0 to 63. For example, an info value of
                    // 0x0C00 masks to 0x0C00 and shifts to 3.
                    Int32 index = (deviceInfo.IDeviceModificationInfo2 & 0xFC00) >> 10;
                    // 添え字指定の種類によって、処理を分ける。
                    if ((deviceInfo.IDeviceModification2 & 0x7000) == 0) {
                        // Z添字の場合
                        endIndexBit = "Z";
                        // Bits 12 to 14 equal to zero select Z. For example, a modification of
                        // 0x0100 has 0x0100 in the 0x0300 test and 0 under 0x7000, so it takes
                        // this branch, and an index above Z_MAX is refused here.
                        if (DataManagerCheck2Define.Z_MAX < index) {
                            return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                        }
                    } else if ((deviceInfo.IDeviceModification2 & 0x7000) == 0x3000) {
                        // LZ添字の場合
                        endIndexBit = "LZ";
                        // A masked value of exactly 0x3000 selects LZ. For example, 0x3100 passes
                        // the 0x0300 test and masks to 0x3000, and the index is then bounded by
                        // LZ_MAX.
                        if (DataManagerCheck2Define.LZ_MAX < index) {
                            return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                        }
                    } else {
                        // Any other selector, such as 0x1000, leaves the index letters empty. The
                        // numeric index is still recorded on the next line.
                        endIndexBit = "";
                    }
                    // The index is kept as decimal text; an index of 12 becomes "12".
                    endRankOrder = string.Format("{0}",index);
                }

                // V, K, BL\S, J\X, J\Y, J\SB, J\B, J\W, J\SW, BL\\Sの変更の中に添え字修飾ビットが含まれている場合
                if (0 < (deviceInfo.IExtensionModification2 & 0x0003)) {
                    // Either bit of 0x0003 in the extension modification marks index qualification
                    // on the extension part and sets the same shared flag.
                    deviceInfo.BIndexQualification = true;
                    // The extension index is the low six bits, 0 to 63. For example, an info value
                    // of 0x0025 gives 37.
                    Int32 index = (deviceInfo.IExtensionModificationInfo2 & 0x003F);
                    // 添え字指定の種類によって、処理を分ける。
                    if ((deviceInfo.IExtensionModification2 & 0x0070) == 0) {
                        // Z添字の場合
                        endExtensionIndexBit = "Z";
                        if (DataManagerCheck2Define.LZ_MAX < index) {
                            return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                        }
                    } else if ((deviceInfo.IExtensionModification2 & 0x0070) == 0x0030) {
                        // LZ添字の場合
                        endExtensionIndexBit = "LZ";
                        // A masked value of 0x0030 selects LZ for the extension part, and its
                        // index is bounded by LZ_MAX.
                        if (DataManagerCheck2Define.LZ_MAX < index) {
                            return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                        }
                    } else {
                        // Other selector values leave the extension letters empty, while the
                        // numeric text is still recorded below.
                        endExtensionIndexBit = "";
                    }
                    // The extension index is stored as decimal text for AddStringQualification on
                    // the link side.
                    endExtensionRankOrder = string.Format("{0}",index);
                }

                // The back-conversions run inside try so that any exception they raise turns into
                // an ordinary rejection instead of escaping to the caller.
                try
                {
                    // ローカルデバイスの場合
                    if (isLocalDevice)
                    {
                        // Local names always take the local back-conversion, even when the input
                        // contained ":", so a local name goes through the ":" branch only if the
                        // converted text still contains ":".
                        deviceWork = ConvertToLocalDeviceName2(deviceWork2);
                    }
                    else if (!deviceWork.Contains(":"))
                    {
                        // A non-local name is replaced by the converted name only when it has no
                        // ":". Names with ":" keep the upper-cased input, so the ":" branch below
                        // sees the text the caller supplied.
                        deviceWork = ConvertToDeviceName2(deviceWork2);
                    }

                    // An empty back-conversion result is treated as an unknown device rather than
                    // passed on to the pattern matching.
                    if (string.IsNullOrEmpty(deviceWork))
                    {
                        return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                    }
                }
                catch (Exception)
                {
                    // Any exception from either back-conversion is reported with the same error
                    // result as other rejections.
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
            } else {
                // Reached when ConvertToEDevCodeFromString returns anything but 0. deviceInfo then
                // carries only StrDevice.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }
            //--前処理
            if (deviceInfo.BIndexQualification)
            {
                // Index qualification found on either the device or the extension part rejects the
                // name here in every mode, before the mode rules and pattern matching run.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }

            if (deviceInfo.BIndirectAssignment)
            {
                // Indirect designation is rejected next, so a name that is both indexed and
                // indirect fails on the index test first.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }

        // 低チェックの場合は先にチェックする
        if (DeviceCheckMode.Low == mode)
        {
            // LC, LT, LSTの接点は低チェックの場合、チェックができない
            if (Regex.Match(deviceWork, "^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$").Success)
            {
                // The names are matched in their converted form. In modes other than Low and High,
                // the same TC, CC, STC, LTC, LCC and LSTC names fall through to the matchTC,
                // matchLTC and matchLCSC branches below.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }
            // DX, DYは16進数を受け付けない/ldユーティリティは10進数
            if (Regex.Match(deviceWork, "^(DX|DY)([0-9A-F]{1,5})$").Success)
            {
                // The five-character hex set includes all plain digits, so every DX or DY followed
                // by one to five digits or hex letters stops here. K-digit forms such as K4DX10
                // start with K and are not caught.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }
        }
        // 高チェックの場合は相対修飾を含めて、チェックする
        else if (DeviceCheckMode.High == mode)
        {
            // 高チェックの場合は添字修飾をエラーにする
            if (0 < (deviceInfo.IDeviceModification2 & 0x0030))
            {
                // High mode refuses any name whose device modification has a bit of 0x0030 set,
                // independent of the 0x0300 index bits already tested.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }

            // 高チェックの場合はBはエラーとする
            if ((208 <= deviceInfo.IIntermediateCodeExtension) &&
                (210 >= deviceInfo.IIntermediateCodeExtension))
            {
                // The bounds are inclusive, so intermediate extension codes 208, 209 and 210 are
                // all refused in High mode.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }

            // LC, LT, LSTの接点はチェックができない
            if (Regex.Match(deviceWork, "^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$").Success)
            {
                // Same contact test as in Low mode. The High-only checks above run first, so their
                // rejections take precedence.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }
            // DX, DYは16進数を受け付けない/ldユーティリティは10進数
            if (Regex.Match(deviceWork, "^(DX|DY)([0-9A-F]{1,5})$").Success)
            {
                // Because this pattern covers the matchDXDY pattern below, plain DX and DY names
                // reach matchDXDY only in modes other than Low and High.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }
            // LZ及びLZ修飾はlddllでは対応しない
            if (Regex.Match(deviceWork, "^(Z|LZ)([0-9]{1,2})$").Success)
            {
                // Z and LZ with one or two digits are refused only in High mode. Other modes reach
                // the matchZ and matchLZ branches.
                return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
            }
        }

            // デバイス変換結果に":"が含まれていたら、
            // インテリ処理II要求仕様書：27章
            if (deviceWork.Contains(":"))
            {
                // インテリ処理II要求仕様書：27章
                // ワードモードの場合、TypeにBitを設定
                if (deviceWork.Contains("."))
                {
                    // The ":" branch runs after the mode rules but before any pattern. With a "."
                    // present, a name that starts with K, one digit from 1 to 8 and "(" is a word,
                    // for example "K4(" followed by anything.
                    if (Regex.Match(deviceWork, "^(K)([1-8])\\(").Success)
                    {
                        // 定数邉数なら、Wordをセット
                        deviceInfo.DeviceType = DeviceType.Word;
                    } else {
                        // Any other name containing both ":" and "." is typed as a bit.
                        deviceInfo.DeviceType = DeviceType.Bit;
                    }
                }
                else
                {
                    // Names with ":" but no "." are typed as a word.
                    deviceInfo.DeviceType = DeviceType.Word;
                }
                // Returns success without a number or range check and without setting deviceEnd,
                // IDeviceNo or IDeviceMax.
                return new DataManagerCheckResult();
            }

            // 種類・番号抽出
            // L|F|V      ddddd
            Match matchLFV = Regex.Match(deviceWork, "^(L|F|V)([0-9]{1,5})$");
            // L, F and V share one limit and take up to five decimal digits. All plain
            // single-device branches from here to RD follow the same steps: build a format with
            // one placeholder, fill the fields, check the start against the limit, then check the
            // end against the limit.
            if (matchLFV.Success)
            {
                // The format is the prefix plus "{0}". string.Format later drops any leading zeros
                // of the number, so matched text "L007" is rebuilt as "L7".
                deviceInfo.StrDeviceFormat = matchLFV.Groups[1].Value + "{0}";
                // AddStringQualification returns the format combined with the device-side
                // qualification, index letters and index number gathered during preprocessing. The
                // result is both stored and used for the start and end names.
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Five decimal digits always fit in Int32, so this parse cannot overflow once the
                // pattern has matched.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLFV.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
                // StrDevice is rebuilt from the parsed number rather than copied from the input.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                // StrDevicePartsNo keeps the digits exactly as matched, so leading zeros survive
                // here even when StrDevice drops them.
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLFV.Groups[1].Value, matchLFV.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                // A start number above the limit is rejected before the end is computed. The
                // checks read IDeviceMax, which was assigned a few lines earlier.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is inclusive. For example, F10 with 8 points gives 10 + 8 - 1 = 17, and
                // 1 point gives an end equal to the start.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                // Only the end is compared a second time. A run that starts in range but passes
                // the limit fails here.
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // deviceEnd reuses the same format as StrDevice, so it carries the same prefix and
                // qualification; F10 with 8 points yields "F17".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // T/C/ST     ddddddd
            Match matchTC = Regex.Match(deviceWork, "^(TS|TC|CS|CC|STS|STC)([0-9]{1,7})$");
            // TS, CS and STS reach this branch in every mode, while TC, CC and STC reach it only
            // in modes other than Low and High because those were rejected earlier. Up to seven
            // decimal digits fit in Int32.
            if (matchTC.Success)
            {
                // The whole two- or three-letter prefix is kept in the format, so the end name
                // keeps the same prefix as the start.
                deviceInfo.StrDeviceFormat = matchTC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, TS5 parses to 5 and, with 3 points, gives an end of 7 and deviceEnd
                // "TS7".
                deviceInfo.IDeviceNo = Convert.ToInt32(matchTC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                // All six prefixes in this pattern share TS_TC_CS_CC_STS_STC_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.TS_TC_CS_CC_STS_STC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchTC.Groups[1].Value, matchTC.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                // The start check comes before the end check, so an out-of-range start never
                // produces an end value.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The run is counted in device numbers of the same prefix; TS5 with 3 points
                // covers TS5 through TS7.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is formatted with the stored format.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LT/LC/LST  dddddd
            Match matchLTC = Regex.Match(deviceWork, "^(LTS|LTC|LSTS|LSTC)([0-9]{1,7})$");
            // LTS and LSTS are matched in every mode, LTC and LSTC only in modes other than Low
            // and High.
            if (matchLTC.Success)
            {
                // The format keeps the four-letter prefix intact, for example "LSTS{0}".
                deviceInfo.StrDeviceFormat = matchLTC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LSTS100 with 2 points gives start 100 and end 101, formatted as
                // "LSTS101".
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLTC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                // These four prefixes share LTS_LTC_LSTS_LSTC_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LTS_LTC_LSTS_LSTC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLTC.Groups[1].Value, matchLTC.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                // A start above LTS_LTC_LSTS_LSTC_MAX is refused before the run is considered.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is the start plus points minus one, checked against the same limit.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LCS, LCC   dddddd
            Match matchLCSC = Regex.Match(deviceWork, "^(LCS|LCC)([0-9]{1,7})$");
            // LCS is matched in every mode, LCC only in modes other than Low and High.
            if (matchLCSC.Success)
            {
                deviceInfo.StrDeviceFormat = matchLCSC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LCS20 with 5 points gives an end of 24, formatted as "LCS24".
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLCSC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                // Both prefixes share LCS_LCC_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LCS_LCC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLCSC.Groups[1].Value, matchLCSC.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                // Start and end are tested against the same LCS_LCC_MAX.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is the start plus points minus one.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // SM        d
            Match matchSM = Regex.Match(deviceWork, "^(SM)([0-9]{1,5})$");
            // SM takes up to five decimal digits and is typed as a bit device.
            if (matchSM.Success)
            {
                deviceInfo.StrDeviceFormat = matchSM.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, SM400 with 10 points gives an end of 409, formatted as "SM409".
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSM.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                // SM_MAX is also the limit for the K1 to K8 digit forms of SM further down.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSM.Groups[1].Value, matchSM.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                // The start must not exceed SM_MAX.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end must also stay within SM_MAX.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // M          d
            Match matchM = Regex.Match(deviceWork, "^(M)([0-9]{1,9})$");
            // M accepts up to nine decimal digits. The largest, 999,999,999, still fits in Int32,
            // so the parse cannot overflow.
            if (matchM.Success)
            {
                deviceInfo.StrDeviceFormat = matchM.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, M0 with 16 points gives an end of 15, formatted as "M15".
                deviceInfo.IDeviceNo = Convert.ToInt32(matchM.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                // M_MAX is also the limit for the K-digit M forms.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchM.Groups[1].Value, matchM.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                // Even a nine-digit number that parses is refused if it exceeds M_MAX.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is the start plus points minus one.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // X|Y        h
            Match matchXY = Regex.Match(deviceWork, "^(X|Y)([0-9A-F]{1,4})$");
            // X and Y numbers are hexadecimal. They are parsed in base 16 and written back with
            // "{0:X}", so the end comes out in uppercase hex with no padding.
            if (matchXY.Success)
            {
                // The "{0:X}" placeholder makes string.Format print the end number in hex rather
                // than decimal.
                deviceInfo.StrDeviceFormat = matchXY.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, "1F" parses to 31.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchXY.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // X_Y_DX_DY_MAX is shared with the K-digit X and Y forms.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
                // Unlike the decimal forms, StrDevice comes from the original caller text passed
                // through ConvertToCorrectDeviceName, not from the format, so the stored start
                // name does not depend on the converted deviceWork.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                // StrDevicePartsNo keeps the hex digits as matched.
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchXY.Groups[1].Value, matchXY.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, X1F with 16 points gives 31 + 15 = 46.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 46 formats as "X2E", and the next line passes it through
                // ConvertToCorrectDeviceName, the same treatment StrDevice received.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // DX|DY      h
            Match matchDXDY = Regex.Match(deviceWork, "^(DX|DY)([0-9A-F]{1,4})$");
            // Because Low and High mode refuse every DX or DY with one to five hex characters,
            // this branch is reached only in the other modes.
            if (matchDXDY.Success)
            {
                deviceInfo.StrDeviceFormat = matchDXDY.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, DX10 parses as hex 0x10 = 16.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchDXDY.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // Plain DX and DY use DX_DY_MAX here, while the X and Y branch above uses
                // X_Y_DX_DY_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchDXDY.Groups[1].Value, matchDXDY.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // DX10 with 4 points gives 16 + 3 = 19.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 19 formats as "DX13".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // SB         h
            Match matchSB = Regex.Match(deviceWork, "^(SB)([0-9A-F]{1,7})$");
            // SB takes up to seven hex digits. The largest, 0xFFFFFFF = 268,435,455, fits in
            // Int32.
            if (matchSB.Success)
            {
                deviceInfo.StrDeviceFormat = matchSB.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, SB7F0 parses to 2032.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSB.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // SB_MAX also limits the K-digit SB forms.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSB.Groups[1].Value, matchSB.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // SB7F0 with 32 points gives 2032 + 31 = 2063.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 2063 is 0x80F, so deviceEnd becomes "SB80F" before the correction call.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // B          h
            Match matchB = Regex.Match(deviceWork, "^(B)([0-9A-F]{1,7})$");
            // B is tried after SB, and a name such as BL1\S0 cannot match here because L is not a
            // hex digit.
            if (matchB.Success)
            {
                deviceInfo.StrDeviceFormat = matchB.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // B numbers are hexadecimal, up to seven digits.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchB.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // B_MAX also limits the K-digit B forms.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchB.Groups[1].Value, matchB.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, B0 with 256 points gives an end of 255.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 255 formats as "BFF".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // FX|FY      h
            Match matchFXFY = Regex.Match(deviceWork, "^(FX|FY)([0-9A-F]{1})$");
            // FX and FY take a single hex digit, so the start number is 0 to 15.
            if (matchFXFY.Success)
            {
                deviceInfo.StrDeviceFormat = matchFXFY.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, FX8 parses to 8.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchFXFY.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // FX_FY_MAX bounds both start and end.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.FX_FY_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchFXFY.Groups[1].Value, matchFXFY.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // FX8 with 8 points gives 15, formatted as "FXF". With 9 points the end is 16,
                // accepted only if FX_FY_MAX is at least 16.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end uses "{0:X}", so 15 prints as "F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // BL\Sddd\ddddd
            Match matchBLS = Regex.Match(deviceWork, "^(BL)([0-9]{1,3})(\\\\)(S)([0-9]{1,5})$");
            // This is the first link form: BL, a one- to three-digit decimal index, a literal
            // backslash, S and a decimal number. The index check runs after the fields are filled.
            if (matchBLS.Success)
            {
                //中レベルでは添字修飾は許可されない
                if (DeviceCheckMode.Mid == mode) {
                    if (deviceInfo.BIndexQualification) {
                        return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                    }
                }
                // The BL index is decimal; "002" parses to 2.
                Int32 index = Convert.ToInt32(matchBLS.Groups[2].Value, 10);
                // str1 holds the link part, such as "BL2". It takes the extension-side
                // qualification strings together with the shared "@" marker.
                string str1 = matchBLS.Groups[1].Value + matchBLS.Groups[2].Value;
                // str2 holds the device part with its placeholder. It takes the device-side index
                // strings and an empty qualification, so "@" is added only on the link side.
                string str2 = matchBLS.Groups[4].Value + "{0}";
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                // Group 3 is the single backslash, so the format reads like "BL2\S{0}".
                // string.Format treats the backslash as plain text.
                deviceInfo.StrDeviceFormat = str1 + matchBLS.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // The S number is decimal, up to five digits.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchBLS.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceType.Bit;
                // BLS_MAX bounds the S number only; the BL index has its own range.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                // StrDevicePartsLink ends with the backslash, for example "BL2\".
                deviceInfo.StrDevicePartsLink = matchBLS.Groups[1].Value + matchBLS.Groups[2].Value + matchBLS.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchBLS.Groups[4].Value + matchBLS.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The BL index must lie within BLS_INDEX_MIN to BLS_INDEX_MAX inclusive. It is
                // checked before the S number.
                if (DataManagerCheck2Define.BLS_INDEX_MIN > index || DataManagerCheck2Define.BLS_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, BL2\S30 with 4 points gives an end of 33.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end keeps the link part, giving "BL2\S33".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }

            // J\Xddd\hhhh
            Match matchJX = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(X|Y)([0-9A-F]{1,5})$");
            // J, a decimal index, a backslash, then X or Y with up to five hex digits. 0xFFFFF =
            // 1,048,575 fits in Int32.
            if (matchJX.Success)
            {
                // The J index is decimal even though the device number after the backslash is hex.
                Int32 index = Convert.ToInt32(matchJX.Groups[2].Value, 10);
                string str1 = matchJX.Groups[1].Value + matchJX.Groups[2].Value;
                // The device part uses "{0:X}", so only the number after the backslash is printed
                // in hex.
                string str2 = matchJX.Groups[4].Value + "{0:X}";
                // The link part takes the extension-side strings, and the device part on the next
                // line takes the device-side ones.
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchJX.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // For example, J1\X1F parses its device number as 31.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJX.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
                // StrDevice comes from the original caller text through
                // ConvertToCorrectDeviceName, as in the other hex forms.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJX.Groups[1].Value + matchJX.Groups[2].Value + matchJX.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJX.Groups[4].Value + matchJX.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index must lie within JX_JY_INDEX_MIN to JX_JY_INDEX_MAX. It is checked
                // before the device number.
                if (DataManagerCheck2Define.JX_JY_INDEX_MIN > index || DataManagerCheck2Define.JX_JY_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\X1F with 2 points gives 32.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 32 is 0x20, so deviceEnd is "J1\X20" before the correction call.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // J\SBddd\hhhh
            Match matchJSB = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(SB)([0-9A-F]{1,4})$");
            // J link with SB and up to four hex digits.
            if (matchJSB.Success)
            {
                Int32 index = Convert.ToInt32(matchJSB.Groups[2].Value, 10);
                string str1 = matchJSB.Groups[1].Value + matchJSB.Groups[2].Value;
                string str2 = matchJSB.Groups[4].Value + "{0:X}";
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchJSB.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // For example, J2\SB0FF parses to 255.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSB.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // JSB_MAX bounds the SB number, and the J index has its own JSB_INDEX range.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJSB.Groups[1].Value + matchJSB.Groups[2].Value + matchJSB.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJSB.Groups[4].Value + matchJSB.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index is bounded by JSB_INDEX_MIN and JSB_INDEX_MAX.
                if (DataManagerCheck2Define.JSB_INDEX_MIN > index || DataManagerCheck2Define.JSB_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J2\SB0FF with 1 point ends at 255.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The format does not pad, so the end prints as "J2\SBFF" even though the input
                // had a leading zero.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // J\Bddd\hhhhh
            Match matchJB = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(B)([0-9A-F]{1,5})$");
            // J link with B and up to five hex digits.
            if (matchJB.Success)
            {
                Int32 index = Convert.ToInt32(matchJB.Groups[2].Value, 10);
                string str1 = matchJB.Groups[1].Value + matchJB.Groups[2].Value;
                string str2 = matchJB.Groups[4].Value + "{0:X}";
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchJB.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // For example, J1\B3FF parses to 1023.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJB.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // JB_MAX bounds the B number.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJB.Groups[1].Value + matchJB.Groups[2].Value + matchJB.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJB.Groups[4].Value + matchJB.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index is bounded by JB_INDEX_MIN and JB_INDEX_MAX.
                if (DataManagerCheck2Define.JB_INDEX_MIN > index || DataManagerCheck2Define.JB_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\B3FF with 2 points gives 1024.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 1024 is 0x400, giving "J1\B400".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // J\Wddd\hhhhhh
            Match matchJW = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(W)([0-9A-F]{1,6})$");
            // J link with W and up to six hex digits, typed as a word. 0xFFFFFF = 16,777,215 fits
            // in Int32.
            if (matchJW.Success)
            {
                Int32 index = Convert.ToInt32(matchJW.Groups[2].Value, 10);
                string str1 = matchJW.Groups[1].Value + matchJW.Groups[2].Value;
                string str2 = matchJW.Groups[4].Value + "{0:X}";
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchJW.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // For example, J3\W100 parses to 256.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJW.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                // JW_MAX also limits the bit-specified J\W form near the end of the method.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJW.Groups[1].Value + matchJW.Groups[2].Value + matchJW.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJW.Groups[4].Value + matchJW.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index is bounded by JW_INDEX_MIN and JW_INDEX_MAX.
                if (DataManagerCheck2Define.JW_INDEX_MIN > index || DataManagerCheck2Define.JW_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J3\W100 with 16 points gives 271.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 271 is 0x10F, giving "J3\W10F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // J\SWddd\hhhh
            Match matchJSW = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(SW)([0-9A-F]{1,4})$");
            // J link with SW and up to four hex digits, typed as a word.
            if (matchJSW.Success)
            {
                Int32 index = Convert.ToInt32(matchJSW.Groups[2].Value, 10);
                string str1 = matchJSW.Groups[1].Value + matchJSW.Groups[2].Value;
                string str2 = matchJSW.Groups[4].Value + "{0:X}";
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchJSW.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // For example, J1\SW10 parses to 16.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSW.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                // JSW_MAX also limits the bit-specified J\SW form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JSW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJSW.Groups[1].Value + matchJSW.Groups[2].Value + matchJSW.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJSW.Groups[4].Value + matchJSW.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index is bounded by JSW_INDEX_MIN and JSW_INDEX_MAX.
                if (DataManagerCheck2Define.JSW_INDEX_MIN > index || DataManagerCheck2Define.JSW_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\SW10 with 1 point ends at 16, printed back as "J1\SW10".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // D          d
            Match matchD = Regex.Match(deviceWork, "^(D)([0-9]{1,8})$");
            // Plain D takes up to eight decimal digits and is typed as a word. 99,999,999 fits in
            // Int32.
            if (matchD.Success)
            {
                deviceInfo.StrDeviceFormat = matchD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, D100 parses to 100.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // D_MAX also limits the bit-specified D form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = matchD.Groups[1].Value + matchD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // D100 with 10 points gives 109.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "D109".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // R          d
            Match matchR = Regex.Match(deviceWork, "^(R)([0-9]{1,5})$");
            // R takes up to five decimal digits and is typed as a word.
            if (matchR.Success)
            {
                deviceInfo.StrDeviceFormat = matchR.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, R0 parses to 0.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchR.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // R_MAX also limits the bit-specified R form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = matchR.Groups[1].Value + matchR.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // R0 with 1 point ends at R0 itself.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // TN/CN/STN  ddddddd
            Match matchTN = Regex.Match(deviceWork, "^(TN|CN|STN)([0-9]{1,7})$");
            // TN, CN and STN take up to seven decimal digits and are typed as words.
            if (matchTN.Success)
            {
                deviceInfo.StrDeviceFormat = matchTN.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, CN10 parses to 10.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchTN.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // The three prefixes share TN_CN_STN_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.TN_CN_STN_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchTN.Groups[1].Value, matchTN.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // CN10 with 5 points gives 14.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "CN14".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // T/C/ST     ddddd
            Match matchTCS = Regex.Match(deviceWork, "^(T|C|ST)([0-9]{1,7})$");
            // Bare T, C and ST with up to seven decimal digits are typed as words. The prefixed
            // forms such as TS or TN never match here because the pattern needs digits straight
            // after the prefix.
            if (matchTCS.Success)
            {
                deviceInfo.StrDeviceFormat = matchTCS.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, T7 parses to 7.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchTCS.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // The three prefixes share T_C_ST_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.T_C_ST_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchTCS.Groups[1].Value, matchTCS.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // T7 with 2 points gives 8.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "T8".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LTN/LSTN   dddddd
            Match matchLTN = Regex.Match(deviceWork, "^(LTN|LSTN)([0-9]{1,7})$");
            // LTN and LSTN are typed as double words.
            if (matchLTN.Success)
            {
                deviceInfo.StrDeviceFormat = matchLTN.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LTN3 parses to 3.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLTN.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                // Both prefixes share LTN_LSTN_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LTN_LSTN_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLTN.Groups[1].Value, matchLTN.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // LTN3 with 4 points gives 6, counted in device numbers.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "LTN6".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LCN        dddddd
            Match matchLCN = Regex.Match(deviceWork, "^(LCN)([0-9]{1,7})$");
            // LCN is typed as a double word.
            if (matchLCN.Success)
            {
                deviceInfo.StrDeviceFormat = matchLCN.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LCN0 parses to 0.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLCN.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                // LCN_MAX bounds both start and end.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LCN_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLCN.Groups[1].Value, matchLCN.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // LCN0 with 2 points gives an end of 1.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "LCN1".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LT/LST     dddddd
            Match matchLTS = Regex.Match(deviceWork, "^(LT|LST)([0-9]{1,7})$");
            // LT and LST without a further letter are typed as double words.
            if (matchLTS.Success)
            {
                deviceInfo.StrDeviceFormat = matchLTS.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LST5 parses to 5.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLTS.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                // Both prefixes share LT_LST_MAX.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LT_LST_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLTS.Groups[1].Value, matchLTS.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // LST5 with 3 points gives 7.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "LST7".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LC         dddddd
            Match matchLC = Regex.Match(deviceWork, "^(LC)([0-9]{1,7})$");
            // LC without a further letter is typed as a double word.
            if (matchLC.Success)
            {
                deviceInfo.StrDeviceFormat = matchLC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LC9 parses to 9.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                // LC_MAX bounds both start and end.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLC.Groups[1].Value, matchLC.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // LC9 with 2 points gives 10.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "LC10"; the format does not fix the digit count.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // SD         d
            Match matchSD = Regex.Match(deviceWork, "^(SD)([0-9]{1,5})$");
            // SD takes up to five decimal digits and is typed as a word.
            if (matchSD.Success)
            {
                deviceInfo.StrDeviceFormat = matchSD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, SD1000 parses to 1000.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // SD_MAX also limits the bit-specified SD form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSD.Groups[1].Value, matchSD.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // SD1000 with 3 points gives 1002.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "SD1002".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // W          h
            Match matchW = Regex.Match(deviceWork, "^(W)([0-9A-F]{1,7})$");
            // W takes up to seven hex digits and is typed as a word.
            if (matchW.Success)
            {
                deviceInfo.StrDeviceFormat = matchW.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, W1FF parses to 511.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchW.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                // W_MAX bounds this form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.W_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = matchW.Groups[1].Value + matchW.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // W1FF with 2 points gives 512.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 512 is 0x200, giving "W200" before the correction call.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // SW         h
            Match matchSW = Regex.Match(deviceWork, "^(SW)([0-9A-F]{1,7})$");
            // SW takes up to seven hex digits and is typed as a word.
            if (matchSW.Success)
            {
                deviceInfo.StrDeviceFormat = matchSW.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, SW0 parses to 0.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSW.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                // SW_MAX also limits the bit-specified SW form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = matchSW.Groups[1].Value + matchSW.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // SW0 with 16 points gives 15.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 15 prints as "SWF".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // Z\         dd
            Match matchZ = Regex.Match(deviceWork, "^(Z)([0-9]{1,2})$");
            // Z registers are reached in every mode except High, which refused them earlier.
            if (matchZ.Success)
            {
                deviceInfo.StrDeviceFormat = matchZ.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, Z3 parses to 3.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchZ.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // Z_MAX is the same limit used for the Z index in preprocessing.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.Z_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchZ.Groups[1].Value, matchZ.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // Z3 with 2 points gives 4.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "Z4".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // LZ\        dd
            Match matchLZ = Regex.Match(deviceWork, "^(LZ)([0-9]{1,2})$");
            // LZ registers are typed as double words and, like Z, are refused earlier in High
            // mode.
            if (matchLZ.Success)
            {
                deviceInfo.StrDeviceFormat = matchLZ.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, LZ1 parses to 1.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchLZ.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.DWord;
                // LZ_MAX is the same limit used for the LZ indexes in preprocessing.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.LZ_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchLZ.Groups[1].Value, matchLZ.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // LZ1 with 1 point ends at LZ1.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // FD0-FD4
            Match matchFD = Regex.Match(deviceWork, "^(FD)([0-4]{1})$");
            // FD takes a single decimal digit from 0 to 4.
            if (matchFD.Success)
            {
                deviceInfo.StrDeviceFormat = matchFD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, FD2 parses to 2.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchFD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // FD_MAX bounds the end as well, even though the pattern already limits the start
                // to 4.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.FD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchFD.Groups[1].Value, matchFD.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // FD2 with 3 points gives 4. With 4 points the end is 5, accepted only if FD_MAX
                // allows it.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result for 3 points is "FD4".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // ZR         dddddddd
            Match matchZR = Regex.Match(deviceWork, "^(ZR)([0-9]{1,8})$");
            // ZR takes up to eight decimal digits and is typed as a word.
            if (matchZR.Success)
            {
                deviceInfo.StrDeviceFormat = matchZR.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, ZR100 parses to 100.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchZR.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // ZR_MAX also limits the bit-specified ZR form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.ZR_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchZR.Groups[1].Value, matchZR.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // ZR100 with 100 points gives 199.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "ZR199".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // U\hh\Gddddddddd
            Match matchUG = Regex.Match(deviceWork, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,9})$");
            // U, a one- or two-digit hex index, a backslash, G and up to nine decimal digits.
            // Because this branch comes first, the three-digit U pattern below only sees indexes
            // with exactly three hex digits.
            if (matchUG.Success)
            {
                // The U index is hexadecimal; "1F" parses to 31.
                Int32 index = Convert.ToInt32(matchUG.Groups[2].Value, 16);
                string str1 = matchUG.Groups[1].Value + matchUG.Groups[2].Value;
                // The G part stays decimal with "{0}", while the link part keeps the index text as
                // matched.
                string str2 = matchUG.Groups[4].Value + "{0}";
                // The link part takes the extension-side qualification; the device part on the
                // next line takes the device side.
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchUG.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // G numbers up to 999,999,999 fit in Int32.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchUG.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // The G limit is UG_MAX_LHCPU.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX_LHCPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchUG.Groups[1].Value + matchUG.Groups[2].Value + matchUG.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchUG.Groups[4].Value + matchUG.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The hex index must lie within UG_INDEX_MIN to UG_INDEX_MAX.
                if (DataManagerCheck2Define.UG_INDEX_MIN > index || DataManagerCheck2Define.UG_INDEX_MAX < index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, U1F\G100 with 5 points gives 104.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "U1F\G104" before the correction call.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // U\hhh\Gddddddddd
            Match matchU3eG = Regex.Match(deviceWork, "^(U)([0-9A-F]{1,3})(\\\\)(G)([0-9]{1,9})$");
            // Three-digit hex U indexes only, since one- and two-digit ones were taken by the
            // previous branch.
            if (matchU3eG.Success)
            {
                // For example, "100" parses to 256.
                Int32 index = Convert.ToInt32(matchU3eG.Groups[2].Value, 16);
                string str1 = matchU3eG.Groups[1].Value + matchU3eG.Groups[2].Value;
                string str2 = matchU3eG.Groups[4].Value + "{0}";
                str1 = AddStringQualification(str1, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2 = AddStringQualification(str2, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1 + matchU3eG.Groups[3].Value + str2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchU3eG.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // The G limit for this form is U3EG_MAX_LHCPU.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EG_MAX_LHCPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchU3eG.Groups[1].Value + matchU3eG.Groups[2].Value + matchU3eG.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU3eG.Groups[4].Value + matchU3eG.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The index must equal U3EG_INDEX_MIN exactly; any other three-digit index is
                // refused.
                if (DataManagerCheck2Define.U3EG_INDEX_MIN != index) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, with an accepted index, G10 and 2 points gives 11.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end keeps the matched index text in the link part.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // RD         dddddddd
            Match matchRD = Regex.Match(deviceWork, "^(RD)([0-9]{1,7})$");
            // RD takes up to seven decimal digits and is typed as a word.
            if (matchRD.Success)
            {
                deviceInfo.StrDeviceFormat = matchRD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, RD0 parses to 0.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchRD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                // RD_MAX also limits the bit-specified RD form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.RD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchRD.Groups[1].Value + matchRD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // RD0 with 8 points gives 7.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "RD7".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }

            // 定数邉数ddddd|h
            Match matchKL5degit = Regex.Match(deviceWork, "^(K)([1-4])(L|F|V)([0-9]{1,5})$");
            // K with a digit from 1 to 4, then L, F or V. The K-digit forms set BDeviceDegit and
            // IDeviceDegit and are typed as words, but points still count device numbers.
            if (matchKL5degit.Success)
            {
                // The K digit is a single character, so converting it to int and back leaves it
                // unchanged in the format.
                Int32 matchValue5degit = Convert.ToInt32(matchKL5degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKL5degit.Groups[1].Value + matchValue5degit.ToString() + matchKL5degit.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // BDeviceDegit is set only in the K-digit branches. Other branches do not assign
                // it.
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKL5degit.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
                // IDeviceDegit is the K digit times four; K2 gives 8.
                deviceInfo.IDeviceDegit = matchValue5degit * 4;
                // StrDevice is rebuilt from the format, so a K2L010 match becomes "K2L10".
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                // StrDevicePartsDegit holds the K part, for example "K2", and StrDevicePartsNo the
                // device part, for example "L10".
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKL5degit.Groups[1].Value, matchKL5degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKL5degit.Groups[3].Value, matchKL5degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, K2L10 with 3 points gives 12. The digit count does not scale the
                // end.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "K2L12".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddddd|h
            Match matchKL7degit = Regex.Match(deviceWork, "^(K)([5-8])(L|F|V)([0-9]{1,5})$");
            // K digits 5 to 8 with L, F or V. Apart from the digit range, this branch is identical
            // to the previous one.
            if (matchKL7degit.Success)
            {
                Int32 matchValue7degit = Convert.ToInt32(matchKL7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKL7degit.Groups[1].Value + matchValue7degit.ToString() + matchKL7degit.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKL7degit.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
                // IDeviceDegit runs from 20 to 32 here; K8F0 gives 32.
                deviceInfo.IDeviceDegit = matchValue7degit * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKL7degit.Groups[1].Value, matchKL7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKL7degit.Groups[3].Value, matchKL7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is still start plus points minus one; K8F0 with 2 points ends at K8F1.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // K[1-4]SM   ddddd
            Match matchSM5degit = Regex.Match(deviceWork, "^(K)([1-4])(SM)([0-9]{1,5})$");
            // K1 to K4 with SM and up to five decimal digits.
            if (matchSM5degit.Success)
            {
                Int32 matchValueSM5degit = Convert.ToInt32(matchSM5degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchSM5degit.Groups[1].Value + matchValueSM5degit.ToString() + matchSM5degit.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSM5degit.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX;
                // K4SM400 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueSM5degit * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchSM5degit.Groups[1].Value, matchSM5degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSM5degit.Groups[3].Value, matchSM5degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K4SM400 with 10 points ends at 409, giving "K4SM409".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // K[5-8]SM   ddddd
            Match matchSM7degit = Regex.Match(deviceWork, "^(K)([5-8])(SM)([0-9]{1,5})$");
            // K5 to K8 with SM.
            if (matchSM7degit.Success)
            {
                Int32 matchValueSM7degit = Convert.ToInt32(matchSM7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchSM7degit.Groups[1].Value + matchValueSM7degit.ToString() + matchSM7degit.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSM7degit.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX;
                // K6SM0 gives an IDeviceDegit of 24.
                deviceInfo.IDeviceDegit = matchValueSM7degit * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchSM7degit.Groups[1].Value, matchSM7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSM7degit.Groups[3].Value, matchSM7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K6SM0 with 4 points ends at "K6SM3".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // K[1-4]M    ddddddddd
            Match matchM5degit = Regex.Match(deviceWork, "^(K)([1-4])(M)([0-9]{1,9})$");
            // K1 to K4 with M and up to nine decimal digits, within Int32.
            if (matchM5degit.Success)
            {
                Int32 matchValueM5degit = Convert.ToInt32(matchM5degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchM5degit.Groups[1].Value + matchValueM5degit.ToString() + matchM5degit.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchM5degit.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX;
                // K4M100 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueM5degit * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchM5degit.Groups[1].Value, matchM5degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchM5degit.Groups[3].Value, matchM5degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K4M100 with 3 points ends at 102.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "K4M102".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // K[5-8]M    ddddddddd
            Match matchM7degit = Regex.Match(deviceWork, "^(K)([5-8])(M)([0-9]{1,9})$");
            // K5 to K8 with M.
            if (matchM7degit.Success)
            {
                Int32 matchValueM7degit = Convert.ToInt32(matchM7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchM7degit.Groups[1].Value + matchValueM7degit.ToString() + matchM7degit.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchM7degit.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX;
                // K8M0 gives an IDeviceDegit of 32.
                deviceInfo.IDeviceDegit = matchValueM7degit * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchM7degit.Groups[1].Value, matchM7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchM7degit.Groups[3].Value, matchM7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K8M0 with 2 points ends at "K8M1".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // 定数ネストddddd|hhhh
            Match matchSB5degit = Regex.Match(deviceWork, "^(K)([1-4])(SB)([0-9A-F]{1,7})$");
            // K1 to K4 with SB and up to seven hex digits.
            if (matchSB5degit.Success)
            {
                Int32 matchValueSB5degit = Convert.ToInt32(matchSB5degit.Groups[2].Value, 10);
                // Only the SB number is printed in hex through "{0:X}"; the K digit is plain text
                // in the format.
                deviceInfo.StrDeviceFormat = matchSB5degit.Groups[1].Value + matchValueSB5degit.ToString() + matchSB5degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSB5degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX;
                // K1SBFF gives an IDeviceDegit of 4.
                deviceInfo.IDeviceDegit = matchValueSB5degit * 4;
                // Hex K forms take StrDevice from the original text through
                // ConvertToCorrectDeviceName, like the other hex forms.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchSB5degit.Groups[1].Value, matchSB5degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSB5degit.Groups[3].Value, matchSB5degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K1SBFF with 1 point ends at 255, printed as "K1SBFF".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // 定数ネストddddddd|hhhh
            Match matchSB7degit = Regex.Match(deviceWork, "^(K)([5-8])(SB)([0-9A-F]{1,7})$");
            // K5 to K8 with SB.
            if (matchSB7degit.Success)
            {
                Int32 matchValueSB7degit = Convert.ToInt32(matchSB7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchSB7degit.Groups[1].Value + matchValueSB7degit.ToString() + matchSB7degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSB7degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX;
                // K5SB10 gives an IDeviceDegit of 20.
                deviceInfo.IDeviceDegit = matchValueSB7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchSB7degit.Groups[1].Value, matchSB7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSB7degit.Groups[3].Value, matchSB7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K5SB10 with 17 points gives 16 + 16 = 32.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 32 is 0x20, giving "K5SB20".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddd|hhh
            Match matchKX5degit = Regex.Match(deviceWork, "^(K)([1-4])(X|Y)([0-9A-F]{1,4})$");
            // K1 to K4 with X or Y and up to four hex digits. The K prefix keeps these names clear
            // of the plain X and Y branch.
            if (matchKX5degit.Success)
            {
                Int32 matchValueKX5degit = Convert.ToInt32(matchKX5degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKX5degit.Groups[1].Value + matchValueKX5degit.ToString() + matchKX5degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKX5degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
                // K4X10 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueKX5degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKX5degit.Groups[1].Value, matchKX5degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKX5degit.Groups[3].Value, matchKX5degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K4X10 with 2 points gives 17.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 17 is 0x11, giving "K4X11".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddddd|hhh
            Match matchKX7degit = Regex.Match(deviceWork, "^(K)([5-8])(X|Y)([0-9A-F]{1,4})$");
            // K5 to K8 with X or Y.
            if (matchKX7degit.Success)
            {
                Int32 matchValueKX7degit = Convert.ToInt32(matchKX7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKX7degit.Groups[1].Value + matchValueKX7degit.ToString() + matchKX7degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKX7degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
                // K8Y0 gives an IDeviceDegit of 32.
                deviceInfo.IDeviceDegit = matchValueKX7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKX7degit.Groups[1].Value, matchKX7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKX7degit.Groups[3].Value, matchKX7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K8Y0 with 16 points gives 15, printed as "K8YF".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddd|hhh
            Match matchKB5degit = Regex.Match(deviceWork, "^(K)([1-4])(B)([0-9A-F]{1,7})$");
            // K1 to K4 with B and up to seven hex digits.
            if (matchKB5degit.Success)
            {
                Int32 matchValueKB5degit = Convert.ToInt32(matchKB5degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKB5degit.Groups[1].Value + matchValueKB5degit.ToString() + matchKB5degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKB5degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX;
                // K2B1F gives an IDeviceDegit of 8.
                deviceInfo.IDeviceDegit = matchValueKB5degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKB5degit.Groups[1].Value, matchKB5degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKB5degit.Groups[3].Value, matchKB5degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K2B1F with 1 point ends at 31, printed as "K2B1F".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddddd|hhh
            Match matchKB7degit = Regex.Match(deviceWork, "^(K)([5-8])(B)([0-9A-F]{1,7})$");
            // K5 to K8 with B.
            if (matchKB7degit.Success)
            {
                Int32 matchValueKB7degit = Convert.ToInt32(matchKB7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKB7degit.Groups[1].Value + matchValueKB7degit.ToString() + matchKB7degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKB7degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX;
                // K7B100 gives an IDeviceDegit of 28.
                deviceInfo.IDeviceDegit = matchValueKB7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKB7degit.Groups[1].Value, matchKB7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKB7degit.Groups[3].Value, matchKB7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K7B100 with 2 points gives 257, printed as "K7B101".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddd\ddddd\ddddddd
            Match matchBLS5degit = Regex.Match(deviceWork, "^(BL)([0-9]{1,3})(\\\\)(K)([1-4])(S)([0-9]{1,5})$");
            // Groups here are 1 BL, 2 index, 3 backslash, 4 K, 5 digit from 1 to 4, 6 S, 7 number.
            if (matchBLS5degit.Success)
            {
                // The BL index is decimal and is checked against the BLS_INDEX range after the
                // fields are filled.
                Int32 indexBLS5degit = Convert.ToInt32(matchBLS5degit.Groups[2].Value, 10);
                Int32 matchValueBLS5degit = Convert.ToInt32(matchBLS5degit.Groups[5].Value, 10);
                string str1BLS5degit = matchBLS5degit.Groups[1].Value + matchBLS5degit.Groups[2].Value;
                // The device part carries the K digit and S prefix, such as "K4S{0}", and takes
                // the device-side index strings.
                string str2BLS5degit = matchBLS5degit.Groups[4].Value + matchBLS5degit.Groups[5].Value + matchBLS5degit.Groups[6].Value + "{0}";
                // Only the link part receives the qualification marker; the device part on the
                // next line receives an empty one.
                str1BLS5degit = AddStringQualification(str1BLS5degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2BLS5degit = AddStringQualification(str2BLS5degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1BLS5degit + matchBLS5degit.Groups[3].Value + str2BLS5degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchBLS5degit.Groups[7].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                // BL1\K4S0 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueBLS5degit * 4;
                // StrDevice is rebuilt from the format because the S number is decimal.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = matchBLS5degit.Groups[1].Value + matchBLS5degit.Groups[2].Value + matchBLS5degit.Groups[3].Value;
                // StrDevicePartsDegit is the K part, such as "K4", separate from
                // StrDevicePartsLink, such as "BL1\".
                deviceInfo.StrDevicePartsDegit = matchBLS5degit.Groups[4].Value + matchBLS5degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchBLS5degit.Groups[6].Value + matchBLS5degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The BL index must lie within BLS_INDEX_MIN to BLS_INDEX_MAX.
                if (DataManagerCheck2Define.BLS_INDEX_MIN > indexBLS5degit || DataManagerCheck2Define.BLS_INDEX_MAX < indexBLS5degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // BL1\K4S0 with 2 points ends at 1.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "BL1\K4S1".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // 定数邉数ddddddd\ddddd\ddddddd
            Match matchBLS7degit = Regex.Match(deviceWork, "^(BL)([0-9]{1,3})(\\\\)(K)([5-8])(S)([0-9]{1,5})$");
            // Same layout as the previous branch with K digits 5 to 8.
            if (matchBLS7degit.Success)
            {
                Int32 indexBLS7degit = Convert.ToInt32(matchBLS7degit.Groups[2].Value, 10);
                Int32 matchValueBLS7degit = Convert.ToInt32(matchBLS7degit.Groups[5].Value, 10);
                string str1BLS7degit = matchBLS7degit.Groups[1].Value + matchBLS7degit.Groups[2].Value;
                string str2BLS7degit = matchBLS7degit.Groups[4].Value + matchBLS7degit.Groups[5].Value + matchBLS7degit.Groups[6].Value + "{0}";
                str1BLS7degit = AddStringQualification(str1BLS7degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2BLS7degit = AddStringQualification(str2BLS7degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1BLS7degit + matchBLS7degit.Groups[3].Value + str2BLS7degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchBLS7degit.Groups[7].Value, 10);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                // BL1\K8S0 gives an IDeviceDegit of 32.
                deviceInfo.IDeviceDegit = matchValueBLS7degit * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = matchBLS7degit.Groups[1].Value + matchBLS7degit.Groups[2].Value + matchBLS7degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchBLS7degit.Groups[4].Value + matchBLS7degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchBLS7degit.Groups[6].Value + matchBLS7degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The BL index range is the same BLS_INDEX range.
                if (DataManagerCheck2Define.BLS_INDEX_MIN > indexBLS7degit || DataManagerCheck2Define.BLS_INDEX_MAX < indexBLS7degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // BL1\K8S0 with 3 points ends at "BL1\K8S2".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                return new DataManagerCheckResult();
            }
            // J\X定数dddddd\ddddd|hhhh
            Match matchJX5degit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(X|Y)([0-9A-F]{1,5})$");
            // J link with K1 to K4 and X or Y with up to five hex digits; groups follow the BL K
            // layout.
            if (matchJX5degit.Success)
            {
                // The J index is decimal, the device number after the K part is hex.
                Int32 indexJX5degit = Convert.ToInt32(matchJX5degit.Groups[2].Value, 10);
                Int32 matchValueJX5degit = Convert.ToInt32(matchJX5degit.Groups[5].Value, 10);
                string str1JX5degit = matchJX5degit.Groups[1].Value + matchJX5degit.Groups[2].Value;
                string str2JX5degit = matchJX5degit.Groups[4].Value + matchJX5degit.Groups[5].Value + matchJX5degit.Groups[6].Value + "{0:X}";
                str1JX5degit = AddStringQualification(str1JX5degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2JX5degit = AddStringQualification(str2JX5degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1JX5degit + matchJX5degit.Groups[3].Value + str2JX5degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJX5degit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
                // J1\K4X0 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueJX5degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJX5degit.Groups[1].Value + matchJX5degit.Groups[2].Value + matchJX5degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchJX5degit.Groups[4].Value + matchJX5degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchJX5degit.Groups[6].Value + matchJX5degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index must lie within JX_JY_INDEX_MIN to JX_JY_INDEX_MAX.
                if (DataManagerCheck2Define.JX_JY_INDEX_MIN > indexJX5degit || DataManagerCheck2Define.JX_JY_INDEX_MAX < indexJX5degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\K4X0 with 32 points gives 31.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 31 prints as "J1\K4X1F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // J\X定数dddddddd\ddddd|hhh
            Match matchJX7degit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(X|Y)([0-9A-F]{1,5})$");
            // J link with K5 to K8 and X or Y.
            if (matchJX7degit.Success)
            {
                Int32 indexJX7degit = Convert.ToInt32(matchJX7degit.Groups[2].Value, 10);
                Int32 matchValueJX7degit = Convert.ToInt32(matchJX7degit.Groups[5].Value, 10);
                string str1JX7degit = matchJX7degit.Groups[1].Value + matchJX7degit.Groups[2].Value;
                string str2JX7degit = matchJX7degit.Groups[4].Value + matchJX7degit.Groups[5].Value + matchJX7degit.Groups[6].Value + "{0:X}";
                str1JX7degit = AddStringQualification(str1JX7degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2JX7degit = AddStringQualification(str2JX7degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1JX7degit + matchJX7degit.Groups[3].Value + str2JX7degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJX7degit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
                // J1\K8Y10 gives an IDeviceDegit of 32.
                deviceInfo.IDeviceDegit = matchValueJX7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJX7degit.Groups[1].Value + matchJX7degit.Groups[2].Value + matchJX7degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchJX7degit.Groups[4].Value + matchJX7degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchJX7degit.Groups[6].Value + matchJX7degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (DataManagerCheck2Define.JX_JY_INDEX_MIN > indexJX7degit || DataManagerCheck2Define.JX_JY_INDEX_MAX < indexJX7degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\K8Y10 with 2 points gives 17, printed as "J1\K8Y11".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // J\SB定数dddddd\ddddd|hhhh
            Match matchJSB5degit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(SB)([0-9A-F]{1,4})$");
            // J link with K1 to K4 and SB with up to four hex digits.
            if (matchJSB5degit.Success)
            {
                Int32 indexJSB5degit = Convert.ToInt32(matchJSB5degit.Groups[2].Value, 10);
                Int32 matchValueJSB5degit = Convert.ToInt32(matchJSB5degit.Groups[5].Value, 10);
                string str1JSB5degit = matchJSB5degit.Groups[1].Value + matchJSB5degit.Groups[2].Value;
                string str2JSB5degit = matchJSB5degit.Groups[4].Value + matchJSB5degit.Groups[5].Value + matchJSB5degit.Groups[6].Value + "{0:X}";
                str1JSB5degit = AddStringQualification(str1JSB5degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2JSB5degit = AddStringQualification(str2JSB5degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1JSB5degit + matchJSB5degit.Groups[3].Value + str2JSB5degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSB5degit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
                // J2\K4SB0 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueJSB5degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJSB5degit.Groups[1].Value + matchJSB5degit.Groups[2].Value + matchJSB5degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchJSB5degit.Groups[4].Value + matchJSB5degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchJSB5degit.Groups[6].Value + matchJSB5degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index must lie within JSB_INDEX_MIN to JSB_INDEX_MAX.
                if (DataManagerCheck2Define.JSB_INDEX_MIN > indexJSB5degit || DataManagerCheck2Define.JSB_INDEX_MAX < indexJSB5degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J2\K4SB0 with 16 points gives 15, printed as "J2\K4SBF".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // J\SB定数         dddddd\ddddddd\hhhh
            Match matchJSB7degit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(SB)([0-9A-F]{1,4})$");
            // J link with K5 to K8 and SB.
            if (matchJSB7degit.Success)
            {
                Int32 indexJSB7degit = Convert.ToInt32(matchJSB7degit.Groups[2].Value, 10);
                Int32 matchValueJSB7degit = Convert.ToInt32(matchJSB7degit.Groups[5].Value, 10);
                string str1JSB7degit = matchJSB7degit.Groups[1].Value + matchJSB7degit.Groups[2].Value;
                string str2JSB7degit = matchJSB7degit.Groups[4].Value + matchJSB7degit.Groups[5].Value + matchJSB7degit.Groups[6].Value + "{0:X}";
                str1JSB7degit = AddStringQualification(str1JSB7degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2JSB7degit = AddStringQualification(str2JSB7degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1JSB7degit + matchJSB7degit.Groups[3].Value + str2JSB7degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSB7degit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
                // J2\K6SB0 gives an IDeviceDegit of 24.
                deviceInfo.IDeviceDegit = matchValueJSB7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJSB7degit.Groups[1].Value + matchJSB7degit.Groups[2].Value + matchJSB7degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchJSB7degit.Groups[4].Value + matchJSB7degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchJSB7degit.Groups[6].Value + matchJSB7degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The same JSB_INDEX range applies as in the K1 to K4 form.
                if (DataManagerCheck2Define.JSB_INDEX_MIN > indexJSB7degit || DataManagerCheck2Define.JSB_INDEX_MAX < indexJSB7degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J2\K6SB0 with 1 point ends at 0.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // J\B定数dddddd\ddddd|hhhhh
            Match matchJB5degit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(B)([0-9A-F]{1,5})$");
            // J link with K1 to K4 and B with up to five hex digits.
            if (matchJB5degit.Success)
            {
                Int32 indexJB5degit = Convert.ToInt32(matchJB5degit.Groups[2].Value, 10);
                Int32 matchValueJB5degit = Convert.ToInt32(matchJB5degit.Groups[5].Value, 10);
                string str1JB5degit = matchJB5degit.Groups[1].Value + matchJB5degit.Groups[2].Value;
                string str2JB5degit = matchJB5degit.Groups[4].Value + matchJB5degit.Groups[5].Value + matchJB5degit.Groups[6].Value + "{0:X}";
                str1JB5degit = AddStringQualification(str1JB5degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2JB5degit = AddStringQualification(str2JB5degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1JB5degit + matchJB5degit.Groups[3].Value + str2JB5degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJB5degit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
                // J1\K4B0 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueJB5degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJB5degit.Groups[1].Value + matchJB5degit.Groups[2].Value + matchJB5degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchJB5degit.Groups[4].Value + matchJB5degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchJB5degit.Groups[6].Value + matchJB5degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The J index must lie within JB_INDEX_MIN to JB_INDEX_MAX.
                if (DataManagerCheck2Define.JB_INDEX_MIN > indexJB5degit || DataManagerCheck2Define.JB_INDEX_MAX < indexJB5degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\K4B0 with 17 points gives 16, printed as "J1\K4B10".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // J\B定数dddddd\ddddddd|hhhhh
            Match matchJB7degit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(B)([0-9A-F]{1,5})$");
            // J link with K5 to K8 and B.
            if (matchJB7degit.Success)
            {
                Int32 indexJB7degit = Convert.ToInt32(matchJB7degit.Groups[2].Value, 10);
                Int32 matchValueJB7degit = Convert.ToInt32(matchJB7degit.Groups[5].Value, 10);
                string str1JB7degit = matchJB7degit.Groups[1].Value + matchJB7degit.Groups[2].Value;
                string str2JB7degit = matchJB7degit.Groups[4].Value + matchJB7degit.Groups[5].Value + matchJB7degit.Groups[6].Value + "{0:X}";
                str1JB7degit = AddStringQualification(str1JB7degit, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2JB7degit = AddStringQualification(str2JB7degit, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1JB7degit + matchJB7degit.Groups[3].Value + str2JB7degit;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJB7degit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
                // J1\K8B0 gives an IDeviceDegit of 32.
                deviceInfo.IDeviceDegit = matchValueJB7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJB7degit.Groups[1].Value + matchJB7degit.Groups[2].Value + matchJB7degit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchJB7degit.Groups[4].Value + matchJB7degit.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchJB7degit.Groups[6].Value + matchJB7degit.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (DataManagerCheck2Define.JSB_INDEX_MIN > indexJB7degit || DataManagerCheck2Define.JSB_INDEX_MAX < indexJB7degit) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\K8B0 with 2 points ends at "J1\K8B1".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // K[1,4]DX|DY定数dd|h
            Match matchKDXDY = Regex.Match(deviceWork, "^(K)([1-4])(DX|DY)([0-9A-F]{1,3})$");
            // K1 to K4 with DX or DY and up to three hex digits. Starting with K, these names pass
            // the Low and High DX/DY rejection.
            if (matchKDXDY.Success)
            {
                Int32 matchValueKDXDY = Convert.ToInt32(matchKDXDY.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKDXDY.Groups[1].Value + matchValueKDXDY.ToString() + matchKDXDY.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKDXDY.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
                // K4DX10 gives an IDeviceDegit of 16.
                deviceInfo.IDeviceDegit = matchValueKDXDY * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKDXDY.Groups[1].Value, matchKDXDY.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKDXDY.Groups[3].Value, matchKDXDY.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K4DX10 with 1 point ends at 16, printed back as "K4DX10".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // K[5,8]DX|DY定数ddddd|h
            Match matchKDXDY7degit = Regex.Match(deviceWork, "^(K)([5-8])(DX|DY)([0-9A-F]{1,3})$");
            // K5 to K8 with DX or DY.
            if (matchKDXDY7degit.Success)
            {
                Int32 matchValueKDXDY7degit = Convert.ToInt32(matchKDXDY7degit.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKDXDY7degit.Groups[1].Value + matchValueKDXDY7degit.ToString() + matchKDXDY7degit.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKDXDY7degit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Word;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
                // K8DY0 gives an IDeviceDegit of 32.
                deviceInfo.IDeviceDegit = matchValueKDXDY7degit * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = string.Format("{0}{1}", matchKDXDY7degit.Groups[1].Value, matchKDXDY7degit.Groups[2].Value);
                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchKDXDY7degit.Groups[3].Value, matchKDXDY7degit.Groups[4].Value);
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // K8DY0 with 2 points ends at "K8DY1".
                Int32 endDeviceNo = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // .ビット指定
            Match matchDBit = Regex.Match(deviceWork, "^(D)([0-9]{1,8})(\\.)([0-9A-F])$");
            // Bit-specified D: a decimal word number, a ".", and one hex digit for the bit, so
            // IDeviceBit is 0 to 15. The format has two placeholders, word then bit.
            if (matchDBit.Success)
            {
                // "{1:X}" prints the bit in hex, and the "." comes from group 3.
                deviceInfo.StrDeviceFormat = matchDBit.Groups[1].Value + "{0}" + matchDBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchDBit.Groups[2].Value, 10);
                // For example, "E" parses to bit 14.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchDBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX;
                // StrDevice is rebuilt with both number and bit.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchDBit.Groups[1].Value, matchDBit.Groups[2].Value);
                // StrDevicePartsBit keeps the dot, such as ".E".
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchDBit.Groups[3].Value, matchDBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // Points are counted in bits and carried into following words. For example, D100.E
                // with 5 points gives 14 + 4 = 18, so 18 / 16 = 1 extra word and the end word is
                // 101.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                // 18 % 16 = 2, so the end bit is 2. The bit always stays 0 to 15, so only the word
                // is checked against the limit.
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "D101.2".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchRBit = Regex.Match(deviceWork, "^(R)([0-9]{1,5})(\\.)([0-9A-F])$");
            // Bit-specified R with up to five decimal digits.
            if (matchRBit.Success)
            {
                deviceInfo.StrDeviceFormat = matchRBit.Groups[1].Value + "{0}" + matchRBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchRBit.Groups[2].Value, 10);
                // For example, R10.F has bit 15.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchRBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchRBit.Groups[1].Value, matchRBit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchRBit.Groups[3].Value, matchRBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // R10.F with 1 point gives 15 + 0 = 15, so no carry and the end word stays 10.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end bit 15 prints as "F", giving "R10.F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchSDBit = Regex.Match(deviceWork, "^(SD)([0-9]{1,5})(\\.)([0-9A-F])$");
            // Bit-specified SD with up to five decimal digits.
            if (matchSDBit.Success)
            {
                deviceInfo.StrDeviceFormat = matchSDBit.Groups[1].Value + "{0}" + matchSDBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSDBit.Groups[2].Value, 10);
                // For example, SD5.0 has bit 0.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchSDBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSDBit.Groups[1].Value, matchSDBit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchSDBit.Groups[3].Value, matchSDBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // SD5.0 with 16 points gives 0 + 15 = 15, so the run fills one word.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "SD5.F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchWBit = Regex.Match(deviceWork, "^(W)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
            // Bit-specified W with up to six hex digits for the word. The word number prints with
            // "{0:X}" and the bit with "{1:X}".
            if (matchWBit.Success)
            {
                deviceInfo.StrDeviceFormat = matchWBit.Groups[1].Value + "{0:X}" + matchWBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                // For example, W1F.8 has word 31 and bit 8.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchWBit.Groups[2].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchWBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // The limit for this form is a literal value rather than a DataManagerCheck2Define
                // constant; both checks compare against it.
                deviceInfo.IDeviceMax = 10117631;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchWBit.Groups[1].Value, matchWBit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchWBit.Groups[3].Value, matchWBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // W1F.8 with 9 points gives 8 + 8 = 16, a carry of one word, so the end word is
                // 32.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                // 16 % 16 = 0, so the end bit is 0.
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // Word 32 prints as "20", giving "W20.0" before the correction call.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchSWBit = Regex.Match(deviceWork, "^(SW)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
            // Bit-specified SW with up to six hex digits for the word.
            if (matchSWBit.Success)
            {
                deviceInfo.StrDeviceFormat = matchSWBit.Groups[1].Value + "{0:X}" + matchSWBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                // For example, SW10.F has word 16 and bit 15.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSWBit.Groups[2].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchSWBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchSWBit.Groups[1].Value, matchSWBit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchSWBit.Groups[3].Value, matchSWBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // SW10.F with 2 points gives 15 + 1 = 16, so the end word is 17.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // Word 17 prints as "11" and the bit as "0", giving "SW11.0".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }

            // .ビット指定
            Match matchZRBit = Regex.Match(deviceWork, "^(ZR)([0-9]{1,8})(\\.)([0-9A-F])$");
            // Bit-specified ZR with up to eight decimal digits.
            if (matchZRBit.Success)
            {
                deviceInfo.StrDeviceFormat = matchZRBit.Groups[1].Value + "{0}" + matchZRBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchZRBit.Groups[2].Value, 10);
                // For example, ZR10.1 has bit 1.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchZRBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.ZR_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchZRBit.Groups[1].Value, matchZRBit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchZRBit.Groups[3].Value, matchZRBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // ZR10.1 with 32 points gives 1 + 31 = 32, a carry of two words, so the end word
                // is 12.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // 32 % 16 = 0, giving "ZR12.0".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchFD2Bit = Regex.Match(deviceWork, "^(FD)([0-4]{1})(\\.)([0-9A-F])$");
            // Bit-specified FD with a word digit from 0 to 4.
            if (matchFD2Bit.Success)
            {
                deviceInfo.StrDeviceFormat = matchFD2Bit.Groups[1].Value + "{0}" + matchFD2Bit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchFD2Bit.Groups[2].Value, 10);
                // For example, FD4.F has word 4 and bit 15.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchFD2Bit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.FD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchFD2Bit.Groups[1].Value, matchFD2Bit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchFD2Bit.Groups[3].Value, matchFD2Bit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // FD4.F with 2 points gives 15 + 1 = 16, so the end word is 5. It is accepted only
                // if FD_MAX allows word 5.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // If accepted, the result is "FD5.0".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchU2Bit = Regex.Match(deviceWork, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,9})(\\.)([0-9A-F])$");
            // Bit-specified U link form with a one- or two-digit hex index. The format ends in the
            // dot and the bit placeholder after the G part.
            if (matchU2Bit.Success)
            {
                // The U index is hex; "1" parses to 1.
                Int32 indexU2 = Convert.ToInt32(matchU2Bit.Groups[2].Value, 16);
                string str1U2 = matchU2Bit.Groups[1].Value + matchU2Bit.Groups[2].Value;
                string str2U2 = matchU2Bit.Groups[4].Value + "{0}";
                str1U2 = AddStringQualification(str1U2, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2U2 = AddStringQualification(str2U2, "", endIndexBit, endRankOrder);
                // The format joins the link part, backslash, G part, dot and "{1:X}", for example
                // "U1\G{0}.{1:X}".
                deviceInfo.StrDeviceFormat = str1U2 + matchU2Bit.Groups[3].Value + str2U2 + matchU2Bit.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchU2Bit.Groups[5].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchU2Bit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // The word limit is UG_MAX_LHCPU, as for the plain U\G form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX_LHCPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchU2Bit.Groups[1].Value + matchU2Bit.Groups[2].Value + matchU2Bit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU2Bit.Groups[4].Value + matchU2Bit.Groups[5].Value;
                // StrDevicePartsBit keeps the dot and the bit digit.
                deviceInfo.StrDevicePartsBit = matchU2Bit.Groups[6].Value + matchU2Bit.Groups[7].Value;
                // The index must lie within UG_INDEX_MIN to UG_INDEX_MAX.
                if (DataManagerCheck2Define.UG_INDEX_MIN > indexU2 || DataManagerCheck2Define.UG_INDEX_MAX < indexU2) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // For example, U1\G10.3 with 14 points gives 3 + 13 = 16, so the end word is 11.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end is "U1\G11.0" before the correction call.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchU3BitlatLine = Regex.Match(deviceWork, "^(U)([0-9A-F]{3})(\\\\)(G)([0-9]{1,9})(\\.)([0-9A-F])$");
            // Bit-specified U form whose index has exactly three hex digits.
            if (matchU3BitlatLine.Success)
            {
                Int32 indexU3 = Convert.ToInt32(matchU3BitlatLine.Groups[2].Value, 16);
                string str1U3 = matchU3BitlatLine.Groups[1].Value + matchU3BitlatLine.Groups[2].Value;
                string str2U3 = matchU3BitlatLine.Groups[4].Value + "{0}";
                str1U3 = AddStringQualification(str1U3, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2U3 = AddStringQualification(str2U3, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1U3 + matchU3BitlatLine.Groups[3].Value + str2U3 + matchU3BitlatLine.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchU3BitlatLine.Groups[5].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchU3BitlatLine.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // The word limit is U3EG_MAX_LHCPU.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EG_MAX_LHCPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchU3BitlatLine.Groups[1].Value + matchU3BitlatLine.Groups[2].Value + matchU3BitlatLine.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU3BitlatLine.Groups[4].Value + matchU3BitlatLine.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchU3BitlatLine.Groups[6].Value + matchU3BitlatLine.Groups[7].Value;
                // The index must equal U3EG_INDEX_MIN; no other three-digit index is accepted.
                if (DataManagerCheck2Define.U3EG_INDEX_MIN != indexU3) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The carry works as in the other bit forms; bit 0 with 16 points stays in the
                // starting word and ends at bit F.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchJ2WBit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(W)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
            // Bit-specified J\W form: decimal J index, hex W word, one hex bit digit.
            if (matchJ2WBit.Success)
            {
                Int32 indexJ2W = Convert.ToInt32(matchJ2WBit.Groups[2].Value, 10);
                string str1J2W = matchJ2WBit.Groups[1].Value + matchJ2WBit.Groups[2].Value;
                string str2J2W = matchJ2WBit.Groups[4].Value + "{0:X}";
                str1J2W = AddStringQualification(str1J2W, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2J2W = AddStringQualification(str2J2W, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1J2W + matchJ2WBit.Groups[3].Value + str2J2W + matchJ2WBit.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                // For example, J1\W1F.F has word 31 and bit 15.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJ2WBit.Groups[5].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchJ2WBit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                // The word limit is JW_MAX, shared with the plain J\W form.
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJ2WBit.Groups[1].Value + matchJ2WBit.Groups[2].Value + matchJ2WBit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJ2WBit.Groups[4].Value + matchJ2WBit.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchJ2WBit.Groups[6].Value + matchJ2WBit.Groups[7].Value;
                // The J index must lie within JW_INDEX_MIN to JW_INDEX_MAX.
                if (DataManagerCheck2Define.JW_INDEX_MIN > indexJ2W || DataManagerCheck2Define.JW_INDEX_MAX < indexJ2W) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\W1F.F with 1 point has no carry, so the end word stays 31.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end prints as "J1\W1F.F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchJ2SWBit = Regex.Match(deviceWork, "^(J)([0-9]{1,3})(\\\\)(SW)([0-9A-F]{1,4})(\\.)([0-9A-F])$");
            // Bit-specified J\SW form with up to four hex digits for the word.
            if (matchJ2SWBit.Success)
            {
                Int32 indexJ2SW = Convert.ToInt32(matchJ2SWBit.Groups[2].Value, 10);
                string str1J2SW = matchJ2SWBit.Groups[1].Value + matchJ2SWBit.Groups[2].Value;
                string str2J2SW = matchJ2SWBit.Groups[4].Value + "{0:X}";
                str1J2SW = AddStringQualification(str1J2SW, endQualification, endExtensionIndexBit, endExtensionRankOrder);
                str2J2SW = AddStringQualification(str2J2SW, "", endIndexBit, endRankOrder);
                deviceInfo.StrDeviceFormat = str1J2SW + matchJ2SWBit.Groups[3].Value + str2J2SW + matchJ2SWBit.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                // For example, J1\SW0.0 has word 0 and bit 0.
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJ2SWBit.Groups[5].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchJ2SWBit.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.JSW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
                deviceInfo.StrDevicePartsLink = matchJ2SWBit.Groups[1].Value + matchJ2SWBit.Groups[2].Value + matchJ2SWBit.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJ2SWBit.Groups[4].Value + matchJ2SWBit.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchJ2SWBit.Groups[6].Value + matchJ2SWBit.Groups[7].Value;
                // The J index must lie within JSW_INDEX_MIN to JSW_INDEX_MAX.
                if (DataManagerCheck2Define.JSW_INDEX_MIN > indexJ2SW || DataManagerCheck2Define.JSW_INDEX_MAX < indexJ2SW) {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // J1\SW0.0 with 17 points gives 16, a carry of one word, so the end word is 1.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The end prints as "J1\SW1.0".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                return new DataManagerCheckResult();
            }
            // .ビット指定
            Match matchRDBit = Regex.Match(deviceWork, "^(RD)([0-9]{1,7})(\\.)([0-9A-F])$");
            // Bit-specified RD with up to seven decimal digits for the word.
            if (matchRDBit.Success) {
                deviceInfo.StrDeviceFormat = matchRDBit.Groups[1].Value + "{0}" + matchRDBit.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, endQualification, endIndexBit, endRankOrder);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(matchRDBit.Groups[2].Value, 10);
                // For example, RD0.8 has bit 8.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchRDBit.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceType.Bit;
                deviceInfo.IDeviceMax = DataManagerCheck2Define.RD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";

                deviceInfo.StrDevicePartsNo = string.Format("{0}{1}", matchRDBit.Groups[1].Value, matchRDBit.Groups[2].Value);
                deviceInfo.StrDevicePartsBit = string.Format("{0}{1}", matchRDBit.Groups[3].Value, matchRDBit.Groups[4].Value);
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // RD0.8 with 8 points gives 8 + 7 = 15, so no carry.
                Int32 endDeviceNo = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                Int32 endDeviceBit = (deviceInfo.IDeviceBit + points - 1) % 16;
                if (deviceInfo.IDeviceMax < endDeviceNo)
                {
                    return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
                }
                // The result is "RD0.F".
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDeviceNo, endDeviceBit);
                return new DataManagerCheckResult();
            }
            // Reached when no pattern matched the converted name, for example a prefix the
            // conversion accepted but none of the patterns above list. deviceInfo then holds only
            // the converter fields and StrDevice.
            return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
        }
    }
}
