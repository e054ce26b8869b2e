/*
 * Checks one device address string against the rules of a single CPU model and, when it is
 * accepted, fills a DeviceInfo with its parsed parts and formats the address of the last of a run
 * of points. The upper-cased text first goes through the shared DataManager converter, whose
 * packed modification words are unpacked into qualifier flags and strings. Indexed or indirect
 * addresses are then refused, and the check mode adds its own bans. A long cascade of branches
 * follows: each is gated by cheap Contains tests, confirmed by an anchored regular expression, and
 * range-checks both the start and the end number. Every refusal returns a DataManagerCheckResult
 * that wraps a Critical error code, and text that no branch accepts ends with the generic
 * BadDeviceCheck2E1 error.
 */
using System;
using System.Text.RegularExpressions;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    public partial class DataManager
    {
        #region  private static DataManagerCheckResult CheckDevice_M2GCPU
        /// <summary>
        /// Returns a DataManagerCheckResult built with no arguments when the address is accepted or
        /// the input is empty, and one wrapping a Critical DeviceCheckError otherwise. device is
        /// the raw user text, points is how many consecutive units the caller wants starting at
        /// that address, and mode selects which extra bans apply. On acceptance deviceEnd holds the
        /// formatted last address and deviceInfo the parsed fields. isLocalDevice switches to the
        /// local-name converter and lifts the ban on slash and hash separators.
        /// </summary>
        private static DataManagerCheckResult CheckDevice_M2GCPU( 
            string device, 
            int points, 
            DeviceCheckMode mode, 
            out string deviceEnd, 
            out DeviceInfo deviceInfo,
            bool isLocalDevice = false )
        {
            // Both out parameters are assigned before any return, so every exit keeps the out
            // contract. deviceEnd stays null for every error, for empty input and for colon forms,
            // so a caller must test the result before reading it; a null deviceEnd alone does not
            // tell these cases apart.
            deviceEnd = null;
            deviceInfo = new DeviceInfo();
            // StrDevice starts as the raw text, so even an early rejection hands back the address
            // as typed. Branches that accept the address overwrite it with a re-rendered or
            // normalised form.
            deviceInfo.StrDevice = device;

            // Null or empty text is not an error here: it returns the no-error result with
            // deviceEnd null and only StrDevice set, so a blank field passes this check silently
            // and callers that need a value must test for it themselves.
            if ( String.IsNullOrEmpty( device ) )
            {
                return new DataManagerCheckResult();
            }

            // Non-local addresses may not contain a slash or a hash; either one fails at once with
            // BadNetworkNo2E4, before the converter is called and before any mode or range rule is
            // applied. Local addresses skip this test entirely and go straight to conversion,
            // where the local converter decides what they may contain.
            if ( isLocalDevice == false )
            {
                if ( device.Contains( "/" ) )
                {
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadNetworkNo2E4, DataManagerErrorLevel.Critical ) ) );
                }
                else if ( device.Contains( "#" ) )
                {
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadNetworkNo2E4, DataManagerErrorLevel.Critical ) ) );
                }
            }

            // ①デバイス表記を小文字から大文字へ
            string strDevice       = device.ToUpper();

            // ②デバイス修飾
            string strType         = "";
            // These five strings receive qualifier text decoded from the modification words below:
            // strType gets an indirect marker, strIndexType and strIndexNo the register kind and
            // number of the device part, and strExtFix and strExtNo those of the part before a
            // backslash. They stay empty when the matching bits are clear and are later handed to
            // AddStringQualification when each branch builds its format.
            string strIndexType    = "";
            string strIndexNo      = "";
            string strExtFix       = "";
            string strExtNo        = "";
            // Filled by ConvertToEDevCodeFromString through its ref parameter; its intermediate
            // codes and modification words are the only source for the qualifier flags below and
            // for the High-mode tests further down.
            EDeviceName2 enmDevice = new EDeviceName2();

            // The shared DataManager obtained from GetInstance performs the string-to-code
            // conversion, and StartUseDNavi is called on it before ConvertToEDevCodeFromString
            // runs.
            DataManager dataManager = DataManager.GetInstance();
            dataManager.StartUseDNavi();
            // A return value of zero means the converter accepted the upper-cased text and the
            // codes in enmDevice are usable. Any other value goes to the else branch and fails
            // with BadDeviceCheck2E1, so no regex below ever sees text the converter refused.
            if ( dataManager.ConvertToEDevCodeFromString( strDevice, ref enmDevice ) == 0 )
            {
                // The converter's extension number, intermediate codes and four modification words
                // are copied onto deviceInfo first, so callers can read them even when a later
                // check fails. The High-mode tests further down read IDeviceModification2 and
                // IIntermediateCodeExtension from these copies, not from enmDevice.
                deviceInfo.IExtensionDeviceNo2    = enmDevice.wExtNo;
                deviceInfo.IIntermediateCodeDevice = enmDevice.cDevCode;
                deviceInfo.IIntermediateCodeExtension = enmDevice.cExtCode;
                deviceInfo.IDeviceModification2   = enmDevice.wDevMod;
                deviceInfo.IDeviceModificationInfo2 = enmDevice.wDevModInfo;
                deviceInfo.IExtensionModification2  = enmDevice.wExtMod;
                deviceInfo.IExtensionModificationInfo2 = enmDevice.wExtModInfo;

                // 中間コードから修飾を求める
                if ( (deviceInfo.IDeviceModification2 & 0x0003) > 0 )
                {
                    // Either of the two lowest bits of the device modification word marks indirect
                    // assignment. The flag set here makes the address fail a few steps below,
                    // after the index tests, so an indirect address with an out-of-range register
                    // still reports the register error first.
                    deviceInfo.BIndirectAssignment = true;
                    strType = "@";
                }
                // Bits 8 and 9 of the device modification word mark an index register on the
                // device part; the kind and number are then read from other bits.
                if ( (deviceInfo.IDeviceModification2 & 0x0300) > 0 )
                {
                    deviceInfo.BIndexQualification = true;
                    // The register number sits in the top six bits of the modification info word,
                    // so masking with 0xFC00 and shifting right by 10 yields 0 to 63. For example
                    // an info word of 0x1400 gives (0x1400 & 0xFC00) >> 10 = 5, so register number
                    // 5.
                    int nTemp = (deviceInfo.IDeviceModificationInfo2 & 0xFC00) >> 10;
                    // Bits 12 to 14 of the modification word choose the register kind: all clear
                    // means Z, the pattern 0x3000 means LZ, and any other pattern leaves the kind
                    // text empty while still recording the number below.
                    if ( (deviceInfo.IDeviceModification2 & 0x7000) == 0 )
                    {
                        strIndexType = "Z";
                        // A Z register number above Z_MAX fails here with BadDeviceCheck2E1; the
                        // cast lets the comparison run in long arithmetic. Since every indexed
                        // address is refused a few lines later with the same code, the caller sees
                        // one error code either way.
                        if ( nTemp > (long) DataManagerCheck2Define.Z_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                        }
                    }
                    else if ( (deviceInfo.IDeviceModification2 & 0x7000) == 0x3000 )
                    {
                        strIndexType = "LZ";
                        // Same bound check for the LZ kind, against LZ_MAX instead of Z_MAX; a
                        // number that would pass as Z can still fail as LZ if LZ_MAX is smaller.
                        if ( nTemp > (long) DataManagerCheck2Define.LZ_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                        }
                    }
                    else
                    {
                        strIndexType = "";
                    }
                    // The register number is stored as decimal text whatever the kind, so register
                    // 12 is kept as 12 rather than a hex digit.
                    strIndexNo = String.Format( "{0}", nTemp );
                }
                // The lowest two bits of the extension modification word mark an index register on
                // the extension part, the part that the J, U and BL backslash forms below pass to
                // AddStringQualification together with strExtFix and strExtNo. It sets the same
                // BIndexQualification flag as the device part, so either one blocks the address.
                if ( (deviceInfo.IExtensionModification2 & 0x0003) > 0 )
                {
                    deviceInfo.BIndexQualification = true;
                    // Here the register number is the low six bits of the extension info word,
                    // e.g. 0x0047 & 0x003F = 7, and the kind comes from bits 4 to 6: all clear
                    // means Z, 0x0030 means LZ, and anything else leaves the kind text empty.
                    int nTemp = (deviceInfo.IExtensionModificationInfo2 & 0x003F);
                    if ( (deviceInfo.IExtensionModification2 & 0x0070) == 0 )
                    {
                        strExtFix = "Z";
                        // Extension register numbers use the same Z_MAX and LZ_MAX bounds as
                        // device registers and fail with the same BadDeviceCheck2E1 code, so the
                        // caller cannot tell which part was out of range.
                        if ( nTemp > (long) DataManagerCheck2Define.Z_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                        }
                    }
                    else if ( (deviceInfo.IExtensionModification2 & 0x0070) == 0x0030 )
                    {
                        strExtFix = "LZ";
                        if ( nTemp > (long) DataManagerCheck2Define.LZ_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                        }
                    }
                    else
                    {
                        strExtFix = "";
                    }
                    strExtNo = String.Format( "{0}", nTemp );
                }

                // Any exception thrown while rebuilding the name is turned into BadDeviceCheck2E1,
                // so a converter failure reaches the caller as an unparseable address and never as
                // an exception.
                try
                {
                    if ( isLocalDevice == true )
                    {
                        // Local addresses are always rebuilt from the converted codes by
                        // ConvertToLocalDeviceName2, even when the text contains a colon, so the
                        // colon exit below only sees a colon if that converter keeps one.
                        strDevice = ConvertToLocalDeviceName2( enmDevice );
                    }
                    else if ( strDevice.Contains( ":" ) == false )
                    {
                        // Non-local text without a colon is rebuilt from the codes by
                        // ConvertToDeviceName2, so every pattern below runs against that rebuilt
                        // name rather than against what the user typed. Text that contains a colon
                        // keeps its upper-cased form and later takes the early colon exit.
                        strDevice = ConvertToDeviceName2( enmDevice );
                    }

                    // An empty rebuilt name counts as a failed conversion and returns
                    // BadDeviceCheck2E1, the same code as a thrown exception.
                    if ( String.IsNullOrEmpty( strDevice ) )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                    }
                }
                catch ( Exception )
                {
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
            }
            else
            {
                // Reached only when ConvertToEDevCodeFromString returned a non-zero value; none of
                // the qualifier or family checks run in that case.
                return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
            }

            // Any index register on the device or extension part ends the check here, and indirect
            // assignment does the same just below. From this point on, every later test and branch
            // runs with BIndexQualification and BIndirectAssignment both false.
            if ( deviceInfo.BIndexQualification == true )
            {
                return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
            }
            if ( deviceInfo.BIndirectAssignment == true )
            {
                return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
            }

            // ③デバイス種類別ビット設定不可チェック
            if ( mode == DeviceCheckMode.Low )
            {
                // 低：TC、CC、STC、LTC、LCC、LSTC
                if ( Regex.Match( strDevice, @"^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$" ).Success )
                {
                    // At Low level the TC, CC, STC, LTC, LCC and LSTC names with one to nine
                    // decimal digits are refused outright with BadDeviceCheck2E1, before any
                    // family branch or range check. The pattern is anchored at both ends, so only
                    // a bare name and number matches; other shapes go on to the family branches.
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
                // 低：DX、DY
                else if ( Regex.Match( strDevice, @"^(DX|DY)([0-9A-F]{1,5})$" ).Success )
                {
                    // Low level also refuses DX and DY with one to five hex digits. Because the
                    // family branch for DX and DY admits at most four hex digits, every DX or DY
                    // that branch could accept is already refused at this level.
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
            }
            else if ( mode == DeviceCheckMode.Mid )
            {
                // 中設定無し
            }
            else if ( mode == DeviceCheckMode.High )
            {
                // 高：ビットネットワーク
                if ( (deviceInfo.IDeviceModification2 & 0x0030) > 0 )
                {
                    // At High level any bit of 0x0030 in the device modification word refuses the
                    // address. This is the first test in the High else-if chain, so when it fires
                    // the intermediate-code and name tests below are not evaluated.
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
                //パイプトラニック経由接続機能ファイルレジスタ設定不可
                else if ( deviceInfo.IIntermediateCodeExtension >= 0xd0 && deviceInfo.IIntermediateCodeExtension <= 0xd2 )
                {
                    // Next at High level, an extension intermediate code from 0xD0 to 0xD2
                    // inclusive refuses the address whatever its name, using the copy made from
                    // the converter output.
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
                // 高：TC、CC、STC、LTC、LCC、LSTC
                else if ( Regex.Match( strDevice, @"^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$" ).Success )
                {
                    // High level then repeats the Low-level name bans, first TC through LSTC and
                    // then DX and DY. Within this else-if chain only one test can fire, and all of
                    // them return the same BadDeviceCheck2E1 code.
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
                // 高：DX、DY
                else if ( Regex.Match( strDevice, @"^(DX|DY)([0-9A-F]{1,5})$" ).Success )
                {
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
                // 高：Z、LZ
                if ( Regex.Match( strDevice, @"^(Z|LZ)([0-9]{1,2})$" ).Success )
                {
                    // The Z and LZ test is a separate if, outside the else-if chain, and refuses a
                    // bare Z or LZ register of one or two decimal digits such as Z5 or LZ12 at
                    // High level only. At Low and Mid levels such names continue to the Z and LZ
                    // family branches below and are accepted there.
                    return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
                }
            }

            // ④デバイス種類別チェック
            if ( strDevice.Contains( ":" ) == true )
            {
                //ビットデバイスマスク読出
                if ( strDevice.Contains( "." ) == true )
                {
                    // Inside a dotted colon form, a K followed by a digit from 1 to 8 and an open
                    // parenthesis at the very start makes the address a word access; every other
                    // dotted colon form is taken as a bit access. The match is anchored only at
                    // the start, so anything may follow the parenthesis.
                    Match localMacth = Regex.Match( strDevice, @"^(K)([1-8])\(" );
                    if ( localMacth.Success == true )
                    {
                        deviceInfo.DeviceType = DeviceType.Word;
                    }
                    else
                    {
                        deviceInfo.DeviceType = DeviceType.Bit;
                    }
                }
                else
                {
                    // A colon form without any dot is always taken as a word access.
                    deviceInfo.DeviceType = DeviceType.Word;
                }

                // Colon forms stop here with the no-error result: no number is parsed, no
                // IDeviceMax is set, neither the start nor points is range-checked, and deviceEnd
                // stays null. Callers that need an end address for such input get none from this
                // method.
                return new DataManagerCheckResult();
            }

            // The family branches from here on share one shape: a cheap Contains guard, then an
            // anchored pattern that must match the whole name. When the pattern fails, control
            // falls through to the next branch instead of returning, so the order of branches
            // decides which pattern a name meets first. For example LT100 passes this L guard but
            // fails the L, F or V pattern, and is only picked up by the LT branch much later.
            if ( strDevice.Contains( "L" ) == true || strDevice.Contains( "F" ) == true || strDevice.Contains( "V" ) == true )
            {
                // L F V
                Match m1 = Regex.Match( strDevice, @"^(L|F|V)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    // The format keeps the family letters and a {0} slot for the number, so one
                    // string renders both the start and the end address. AddStringQualification
                    // then merges the qualifier strings gathered at the top into that format
                    // before it is used.
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    // BNormalOnly and BBitExpression both false mark a plain family address. The
                    // K-digit, backslash and dotted forms further down set BNormalOnly true, and
                    // only the dotted forms also set BBitExpression true.
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    // Decimal parse of at most five digits, so the value lies between 0 and 99999
                    // and cannot overflow Int32; the only real limit is IDeviceMax.
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
                    // StrDevice is re-rendered from the parsed number, which drops leading zeros:
                    // a matched number text of 0010 becomes 10 in the slot, while StrDevicePartsNo
                    // below keeps the digits as matched.
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    // StrDevicePartsNo keeps the matched family letters and digits as they stood
                    // in the rebuilt name, while the link, digit and bit parts are empty because a
                    // plain family has none of them.
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    // The start number must not exceed IDeviceMax; otherwise the result is
                    // BadDeviceCheck2E3, the code every range failure in this method uses. All
                    // deviceInfo fields set above stay filled on this error, but deviceEnd remains
                    // null.
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // The last number is start plus points minus one, so one point ends at the
                    // start itself; for example L100 with 8 points gives 107. Points of zero gives
                    // one below the start and a negative count goes lower still, because only the
                    // upper limit is compared below.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // deviceEnd is rendered with the same format as StrDevice, so the start and
                    // end differ only in the number slot; L100 with 8 points fills the slot with
                    // 107.
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // STS and STC also contain TS and TC, so one guard lets all six names in, and the
            // anchored pattern picks them out with up to seven decimal digits. LTS100 passes this
            // guard as well but fails the pattern, because it must start with one of the six
            // names, and continues to the next branch.
            if ( strDevice.Contains( "TS" ) == true || strDevice.Contains( "TC" ) == true
                || strDevice.Contains( "CS" ) == true || strDevice.Contains( "CC" ) == true
                || strDevice.Contains( "STS" ) == true || strDevice.Contains( "STC" ) == true )
            {
                // TS TC CS CC STS STC　（M2GCPUでは、S、SCはデバイス設定不可）
                Match m1 = Regex.Match( strDevice, @"^(TS|TC|CS|CC|STS|STC)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    // These six names are treated as bit devices under
                    // TS_TC_CS_CC_STS_STC_MAX_M2GCPU. At Low and High levels the TC, CC and STC
                    // names never reach this branch, since the mode tests above refused them.
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.TS_TC_CS_CC_STS_STC_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: TS5 with 3 points gives 7 for the end slot; a start above the
                    // maximum or an end that passes it fails with BadDeviceCheck2E3.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // The long timer names start with L, so they arrive here only after failing the L, F
            // or V pattern and the six-name pattern above. They take up to seven decimal digits
            // under LTS_LTC_LSTS_LSTC_MAX_M2GCPU, and at Low and High levels LTC and LSTC have
            // already been refused by the mode tests.
            if ( strDevice.Contains( "LTS" ) == true || strDevice.Contains( "LTC" ) == true
                || strDevice.Contains( "LSTS" ) == true || strDevice.Contains( "LSTC" ) == true )
            {
                // LTS LTC LSTS LSTC　（M2GCPUでは、LS、LSCはデバイス設定不可）
                Match m1 = Regex.Match( strDevice, @"^(LTS|LTC|LSTS|LSTC)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LTS_LTC_LSTS_LSTC_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: LTC10 with 4 points gives 13 for the end slot, provided 13 does not
                    // exceed the family maximum.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // LCS and LCC share the LC_LCS_LCC_MAX_M2GCPU bound with the plain LC branch further
            // down. LCN and LC names pass neither part of this guard, because they contain neither
            // LCS nor LCC, and go on to their own branches.
            if ( strDevice.Contains( "LCS" ) == true || strDevice.Contains( "LCC" ) == true )
            {
                // LCS LCC
                Match m1 = Regex.Match( strDevice, @"^(LCS|LCC)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LC_LCS_LCC_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: LCS20 with 2 points gives 21 for the end slot; LCC follows the same
                    // rule, but at Low and High levels it never gets here.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // SM names also contain M, so this branch sits ahead of the M branch; the anchored
            // patterns keep the two apart either way. SM takes up to five decimal digits under
            // SM_MAX_M2GCPU.
            if ( strDevice.Contains( "SM" ) == true )
            {
                // SM
                Match m1 = Regex.Match( strDevice, @"^(SM)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: SM400 with 3 points gives 402 for the end slot.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // M accepts up to nine decimal digits, the most of any family here; 999999999 still
            // fits an Int32, so Convert.ToInt32 cannot overflow and the real limit is
            // M_MAX_M2GCPU. K-digit M names such as K4M10 contain M too, but fail this pattern and
            // are handled by the KM branches later.
            if ( strDevice.Contains( "M" ) == true )
            {
                // M
                Match m1 = Regex.Match( strDevice, @"^(M)([0-9]{1,9})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: M100 with 16 points gives 115 for the end slot.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // X and Y numbers are hexadecimal: the pattern takes one to four hex digits and the
            // parse uses base 16. DX, DY, FX, FY and the J and K forms that contain X or Y pass
            // this guard too, but fail the anchored pattern and fall through to their own
            // branches.
            if ( strDevice.Contains( "X" ) == true || strDevice.Contains( "Y" ) == true )
            {
                // X Y
                Match m1 = Regex.Match( strDevice, @"^(X|Y)([0-9A-F]{1,4})$" );
                if ( m1.Success == true )
                {
                    // {0:X} writes the number back as upper-case hex, so the start and end keep
                    // the family's hex notation even though the arithmetic is done on plain
                    // integers.
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    // Base 16 parse: X1F gives IDeviceNo 31, which is the value compared with the
                    // limit and used for the end.
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    // Plain X and Y share X_Y_DX_DY_MAX with the K-digit X and Y forms further
                    // down.
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
                    // For hex families StrDevice comes from ConvertToCorrectDeviceName applied to
                    // the original device argument, in the caller's own letter case, rather than
                    // from re-rendering the parsed number as the decimal families do.
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: X1F with 16 points gives 31 + 16 - 1 = 46, which {0:X} writes as 2E
                    // before the whole end address is passed through ConvertToCorrectDeviceName.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // DX and DY take up to four hex digits under their own DX_DY_MAX bound. Since the Low
            // and High mode tests refuse every DX and DY of up to five hex digits, this branch
            // only accepts such addresses at Mid level.
            if ( strDevice.Contains( "DX" ) == true || strDevice.Contains( "DY" ) == true )
            {
                // DX DY
                Match m1 = Regex.Match( strDevice, @"^(DX|DY)([0-9A-F]{1,4})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: DX10 with 8 points: 0x10 is 16, the end is 23, and {0:X} writes it
                    // as 17.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // SB comes before B because SB names contain B. The pattern takes up to seven hex
            // digits; the largest, FFFFFFF, is 268435455 and still fits an Int32, so the parse
            // cannot overflow before SB_MAX_M2GCPU is applied.
            if ( strDevice.Contains( "SB" ) == true )
            {
                // SB
                Match m1 = Regex.Match( strDevice, @"^(SB)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX_M2GCPU;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: SB1FF with 2 points: 0x1FF is 511, the end is 512, written as 200
                    // in hex.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // B takes one to seven hex digits under B_MAX_M2GCPU. Names such as JB, KB and BL also
            // contain B, but fail this anchored pattern: JB and KB start with another letter, and
            // the L of BL is not a hex digit.
            if ( strDevice.Contains( "B" ) == true )
            {
                // B
                Match m1 = Regex.Match( strDevice, @"^(B)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX_M2GCPU;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: B0 with 32 points ends at 31, written in hex as 1F.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // FX and FY take exactly one hex digit, so the number is 0 to 15 before FX_FY_MAX is
            // applied. These names passed the L, F or V guard and the X or Y guard above without
            // matching either pattern.
            if ( strDevice.Contains( "FX" ) == true || strDevice.Contains( "FY" ) == true )
            {
                // FX FY
                Match m1 = Regex.Match( strDevice, @"^(FX|FY)([0-9A-F]{1})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.FX_FY_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: FX3 with 4 points ends at 6; a run past FX_FY_MAX fails with
                    // BadDeviceCheck2E3 even though a single hex digit could name a higher start.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // The BL form is BL with a decimal number of up to three digits, a backslash and an S
            // number, for example BL3\S10; the doubled backslash in the verbatim pattern matches
            // one literal backslash. The BL number is range-checked separately, while IDeviceNo,
            // IDeviceMax and points apply only to the S number.
            if ( strDevice.Contains( "BL" ) == true && strDevice.Contains( "S" ) == true )
            {
                // BL
                Match m1 = Regex.Match( strDevice, @"^(BL)([0-9]{1,3})(\\)(S)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    if ( mode == DeviceCheckMode.Mid  && deviceInfo.BIndexQualification == true )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // nTemp here holds the BL number, not an end address; the end is computed
                    // later into iTemp.
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    // The part before the backslash takes strType and the extension qualifier
                    // strings, while the S part takes only the device qualifier strings with no
                    // type text; the backslash captured in group 3 joins them, so the number slot
                    // always lies in the S part.
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    // BNormalOnly is true for this and every other backslash form, unlike the
                    // plain families.
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    // StrDevicePartsLink keeps the prefix with its backslash, such as BL3\, and
                    // StrDevicePartsNo keeps the S part, such as S10.
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    // The BL number is checked against BLS_INDEX_MIN and BLS_INDEX_MAX before the
                    // S number is checked; either failure returns BadDeviceCheck2E3, so the caller
                    // cannot tell which part was out of range.
                    if ( nTemp < DataManagerCheck2Define.BLS_INDEX_MIN || nTemp > DataManagerCheck2Define.BLS_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int iTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: BL3\S10 with 5 points ends at 14 in the S slot; only the S number
                    // moves, the BL number stays fixed text in the format.
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp );
                    return new DataManagerCheckResult();
                }
            }

            // J 修飾
            if ( strDevice.Contains( "J" ) == true )
            {
                // JX JY
                if ( strDevice.Contains( "X" ) == true || strDevice.Contains( "Y" ) == true )
                {
                    // JX and JY addresses are a J with one to three decimal digits, a backslash,
                    // and X or Y with up to five hex digits, for example J1\X1F. The J number is
                    // checked against JX_JY_INDEX_MIN and JX_JY_INDEX_MAX, the X or Y number
                    // against JX_JY_MAX. Plain X and Y names fail this pattern because it must
                    // start with J.
                    Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(X|Y)([0-9A-F]{1,5})$" );
                    if ( m1.Success == true )
                    {
                        // nTemp is the J number parsed as decimal, while the X or Y number is
                        // parsed in base 16 a few lines below.
                        int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                        string strTemp2 = m1.Groups[4].Value + "{0:X}";
                        strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                        strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                        deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                        deviceInfo.DeviceType = DeviceType.Bit;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
                        // For backslash forms StrDevice is also built by
                        // ConvertToCorrectDeviceName from the original text, as for the plain hex
                        // families.
                        deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                        deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                        deviceInfo.StrDevicePartsDegit = "";
                        deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( nTemp < DataManagerCheck2Define.JX_JY_INDEX_MIN || nTemp > DataManagerCheck2Define.JX_JY_INDEX_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        // Example: J1\X1F with 16 points: 31 + 15 = 46 fills the X slot as 2E,
                        // then the end address is normalised by ConvertToCorrectDeviceName.
                        int iTemp = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < iTemp )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp );
                        deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                        return new DataManagerCheckResult();
                    }
                }
            }

            // JSB
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "SB" ) == true )
            {
                // JSB is tested before JB because a name such as J1\SB10 also contains J and B;
                // the JB pattern would still reject it, since it needs B straight after the
                // backslash. JSB takes one to four hex digits under JSB_MAX, with the J number in
                // the JSB index range.
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(SB)([0-9A-F]{1,4})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0:X}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JSB_INDEX_MIN || nTemp > DataManagerCheck2Define.JSB_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J1\SB0 with 16 points ends at 15, written as F in the SB slot.
                    int iTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // JB
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "B" ) == true )
            {
                // JB takes up to five hex digits under JB_MAX, and its J number must lie between
                // JB_INDEX_MIN and JB_INDEX_MAX; the J number is checked first.
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(B)([0-9A-F]{1,5})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0:X}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JB_INDEX_MIN || nTemp > DataManagerCheck2Define.JB_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J2\B0 with 16 points ends at 15, written as F in the B slot.
                    int iTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // JW
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "W" ) == true )
            {
                // JW is the first word family among the backslash forms: DeviceType becomes Word,
                // and the W number takes up to six hex digits under JW_MAX. A name such as J1\SW10
                // contains W but fails this pattern, because SW follows the backslash, and reaches
                // the JSW branch next.
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(W)([0-9A-F]{1,6})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0:X}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JW_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JW_INDEX_MIN || nTemp > DataManagerCheck2Define.JW_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J1\W100 with 256 points: 0x100 is 256, the end 511 is written as
                    // 1FF in the W slot.
                    int iTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // JSW
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "SW" ) == true )
            {
                // JSW takes one to four hex digits under JSW_MAX and is a word device; its J
                // number must lie in the JSW_INDEX_MIN to JSW_INDEX_MAX range.
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(SW)([0-9A-F]{1,4})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0:X}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JSW_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JSW_INDEX_MIN || nTemp > DataManagerCheck2Define.JSW_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J3\SW10 with 2 points: 0x10 is 16, the end is 17, written as 11.
                    int iTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // Plain D takes up to eight decimal digits and is a word device under D_MAX_M2GCPU.
            // Many other names contain D, such as SD, RD, FD and the dotted D forms, and pass this
            // guard; the anchored pattern lets through only a D followed by digits.
            if ( strDevice.Contains( "D" ) == true )
            {
                // D
                Match m1 = Regex.Match( strDevice, @"^(D)([0-9]{1,8})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: D100 with 10 points ends at 109; each point advances the D number
                    // by one.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // R takes up to five decimal digits under R_MAX. RD and ZR names pass this guard too,
            // but fail the anchored pattern and reach their own branches later.
            if ( strDevice.Contains( "R" ) == true )
            {
                // R
                Match m1 = Regex.Match( strDevice, @"^(R)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // TN, CN and STN are word devices with up to seven decimal digits under
            // TN_CN_STN_MAX_M2GCPU; STN contains TN, so this guard covers all three. LTN, LCN and
            // LSTN also contain TN or CN, but fail the pattern because it must start with one of
            // the three names.
            if ( strDevice.Contains( "TN" ) == true || strDevice.Contains( "CN" ) == true || strDevice.Contains( "STN" ) == true )
            {
                // TN CN STN
                Match m1 = Regex.Match( strDevice, @"^(TN|CN|STN)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.TN_CN_STN_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: CN7 with 3 points ends at 9.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // T, C and ST are word devices that also set BTimerCounterType, which the TN, CN and
            // STN branch above leaves alone. The guard is very broad, since any name with a T or a
            // C passes it, so the anchored pattern does all of the selecting here.
            if ( strDevice.Contains( "T" ) == true || strDevice.Contains( "C" ) == true || strDevice.Contains( "ST" ) == true )
            {
                // T C ST
                Match m1 = Regex.Match( strDevice, @"^(T|C|ST)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.T_C_ST_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";
                    // BTimerCounterType is set only in this branch, the LT and LST branch and the
                    // LC branch; every other branch leaves it at the value DeviceInfo was created
                    // with.
                    deviceInfo.BTimerCounterType = true;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: T10 with 5 points ends at 14, and a run past T_C_ST_MAX_M2GCPU
                    // fails with BadDeviceCheck2E3.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // LTN and LSTN are double-word devices under LTN_LSTN_MAX_M2GCPU; they arrive here
            // only after failing the L, TN and T patterns above.
            if ( strDevice.Contains( "LTN" ) == true || strDevice.Contains( "LSTN" ) == true )
            {
                // LTN LSTN
                Match m1 = Regex.Match( strDevice, @"^(LTN|LSTN)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.DWord;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LTN_LSTN_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Points count LTN or LSTN numbers, so LTN4 with 2 points ends at 5.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // LCN is a double-word device under its own LCN_MAX_M2GCPU bound; it passed the CN
            // guard above but did not match that three-name pattern.
            if ( strDevice.Contains( "LCN" ) == true )
            {
                // LCN
                Match m1 = Regex.Match( strDevice, @"^(LCN)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.DWord;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LCN_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // LT and LST are double-word devices that set BTimerCounterType. Their guard is also
            // met by names such as LTS and LTN that were handled earlier, but the pattern only
            // admits LT or LST followed directly by digits.
            if ( strDevice.Contains( "LT" ) == true || strDevice.Contains( "LST" ) == true )
            {
                // LT LST
                Match m1 = Regex.Match( strDevice, @"^(LT|LST)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.DWord;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LT_LST_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";
                    deviceInfo.BTimerCounterType = true;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // LC is a double-word device that shares LC_LCS_LCC_MAX_M2GCPU with LCS and LCC and,
            // like LT, sets BTimerCounterType.
            if ( strDevice.Contains( "LC" ) == true )
            {
                // LC
                Match m1 = Regex.Match( strDevice, @"^(LC)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.DWord;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LC_LCS_LCC_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";
                    deviceInfo.BTimerCounterType = true;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: LC0 with 4 points ends at 3.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // SD takes up to five decimal digits under SD_MAX_M2GCPU; it reaches this branch after
            // passing the D guard above without matching the plain D pattern.
            if ( strDevice.Contains( "SD" ) == true )
            {
                // SD
                Match m1 = Regex.Match( strDevice, @"^(SD)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // W takes up to seven hex digits under W_MAX_M2GCPU. SW and JW names contain W but
            // fail this pattern; SW is handled by the next branch.
            if ( strDevice.Contains( "W" ) == true )
            {
                // W
                Match m1 = Regex.Match( strDevice, @"^(W)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.W_MAX_M2GCPU;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: W1FFF with 2 points: 0x1FFF is 8191, the end 8192 is written as
                    // 2000 in hex.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // SW
            if ( strDevice.Contains( "SW" ) == true )
            {
                // SW takes up to seven hex digits under SW_MAX_M2GCPU; its dotted form is handled
                // much later with the other bit-of-word forms.
                Match m1 = Regex.Match( strDevice, @"^(SW)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX_M2GCPU;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // Z is a word device with one or two decimal digits under Z_MAX, the same bound
            // applied to Z index registers at the top. At High level a bare Z name was already
            // refused by the mode test, so this branch accepts it only at Low and Mid levels.
            if ( strDevice.Contains( "Z" ) == true )
            {
                // Z
                Match m1 = Regex.Match( strDevice, @"^(Z)([0-9]{1,2})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.Z_MAX;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: Z3 with 2 points ends at 4; a run that passes Z_MAX fails with
                    // BadDeviceCheck2E3.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // LZ is a double-word device with one or two decimal digits under LZ_MAX. It passed
            // the L and Z guards above without matching either pattern, and at High level it never
            // gets this far.
            if ( strDevice.Contains( "LZ" ) == true )
            {
                // LZ
                Match m1 = Regex.Match( strDevice, @"^(LZ)([0-9]{1,2})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.DWord;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.LZ_MAX;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // FD takes one or two decimal digits under FD_MAX_M2GCPU; it passed the L, F or V
            // guard and the D guard above without matching those patterns.
            if ( strDevice.Contains( "FD" ) == true )
            {
                // FD
                Match m1 = Regex.Match( strDevice, @"^(FD)([0-9]{1,2})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.FD_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // ZR takes up to eight decimal digits under ZR_MAX_M2GCPU and is a word device; it
            // passed the R and Z guards above without matching those patterns.
            if ( strDevice.Contains( "ZR" ) == true )
            {
                // ZR
                Match m1 = Regex.Match( strDevice, @"^(ZR)([0-9]{1,8})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.ZR_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: ZR1000 with 100 points ends at 1099.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // The U forms put a hex number before the backslash and a decimal G number after it,
            // for example U3\G100. This first branch admits one or two hex digits, checked against
            // UG_INDEX_MIN and UG_INDEX_MAX, with the G number under UG_MAX. The guard also lets
            // in names with HG, which fail this pattern because it needs G straight after the
            // backslash.
            if ( strDevice.Contains( "U" ) == true && strDevice.Contains( "G" ) == true )
            {
                // UG
                Match m1 = Regex.Match( strDevice, @"^(U)([0-9A-F]{1,2})(\\)(G)([0-9]{1,9})$" );
                if ( m1.Success == true )
                {
                    // The U number is parsed in base 16, so U1F gives 31, while the G number after
                    // the backslash is decimal.
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( iTemp1 < DataManagerCheck2Define.UG_INDEX_MIN || iTemp1 > DataManagerCheck2Define.UG_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: U3\G100 with 10 points ends at 109 in the G slot, and then the end
                    // address is normalised by ConvertToCorrectDeviceName.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // U3EG
            if ( strDevice.Contains( "U" ) == true && strDevice.Contains( "G" ) == true )
            {
                // A U number of three hex digits misses the pattern above and lands here, under
                // U3EG_INDEX_MIN, U3EG_INDEX_MAX and U3EG_MAX. This pattern also accepts one or
                // two digits, but any name of that shape already returned from the branch above.
                Match m1 = Regex.Match( strDevice, @"^(U)([0-9A-F]{1,3})(\\)(G)([0-9]{1,9})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EG_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( iTemp1 < DataManagerCheck2Define.U3EG_INDEX_MIN || iTemp1 > DataManagerCheck2Define.U3EG_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // U3EHG
            if ( strDevice.Contains( "U" ) == true && strDevice.Contains( "HG" ) == true )
            {
                // HG after the backslash selects this branch: both earlier U patterns need G
                // straight after the backslash, so a name such as U10\HG5 falls through them. The
                // U number here has one to three hex digits, checked against U3EHG_INDEX_MIN and
                // U3EHG_INDEX_MAX, and the HG number is decimal under U3EHG_MAX.
                Match m1 = Regex.Match( strDevice, @"^(U)([0-9A-F]{1,3})(\\)(HG)([0-9]{1,9})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EHG_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( iTemp1 < DataManagerCheck2Define.U3EHG_INDEX_MIN || iTemp1 > DataManagerCheck2Define.U3EHG_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // RD takes up to seven decimal digits under RD_MAX_M2GCPU; it passed the R and D
            // guards above without matching their patterns.
            if ( strDevice.Contains( "RD" ) == true )
            {
                // RD
                Match m1 = Regex.Match( strDevice, @"^(RD)([0-9]{1,7})$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = false;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.RD_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // K-digit forms put K and one digit in front of a bit device name and number, for
            // example K4L10. These branches set DeviceType to Word and set both BNormalOnly and
            // BDeviceDegit; the limit is the same one as the underlying bit family.
            if ( strDevice.Contains( "K" ) == true )
            {
                // KLFV
                if ( strDevice.Contains( "L" ) == true || strDevice.Contains( "F" ) == true || strDevice.Contains( "V" ) == true )
                {
                    // This branch admits K digits 1 to 4 and the next one 5 to 8, and both fill
                    // the same fields, so a K digit of 0 or 9 matches neither and falls through to
                    // the generic error at the end.
                    Match m1 = Regex.Match( strDevice, @"^(K)([1-4])(L|F|V)([0-9]{1,5})$" );
                    if ( m1.Success == true )
                    {
                        int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        // The K digit is written back into the format as fixed text, so only the
                        // L, F or V number changes between the start and the end address.
                        deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0}";
                        deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.BDeviceDegit = true;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 10 );
                        deviceInfo.DeviceType = DeviceType.Word;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
                        // IDeviceDegit is the K digit times four, so K3 gives 12 and K4 gives 16.
                        deviceInfo.IDeviceDegit = iTemp1 * 4;
                        deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                        deviceInfo.StrDevicePartsLink = "";
                        // StrDevicePartsDegit holds K and its digit, such as K4, while
                        // StrDevicePartsNo holds the device letter and number, such as L10.
                        deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                        deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        // The end is start plus points minus one whatever the K digit, so K4L10
                        // with 3 points ends at 12 in the L slot.
                        int nTemp = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < nTemp )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                        return new DataManagerCheckResult();
                    }
                }
            }

            if ( strDevice.Contains( "K" ) == true )
            {
                // KLFV
                if ( strDevice.Contains( "L" ) == true || strDevice.Contains( "F" ) == true || strDevice.Contains( "V" ) == true )
                {
                    // Same handling as the branch above for K digits 5 to 8; K8V0 sets
                    // IDeviceDegit to 32.
                    Match m1 = Regex.Match( strDevice, @"^(K)([5-8])(L|F|V)([0-9]{1,5})$" );
                    if ( m1.Success == true )
                    {
                        int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0}";
                        deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.BDeviceDegit = true;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 10 );
                        deviceInfo.DeviceType = DeviceType.Word;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
                        deviceInfo.IDeviceDegit = iTemp1 * 4;
                        deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                        deviceInfo.StrDevicePartsLink = "";
                        deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                        deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        int nTemp = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < nTemp )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                        return new DataManagerCheckResult();
                    }
                }
            }

            // K-digit SM forms use decimal numbers of up to five digits under SM_MAX_M2GCPU. As
            // with the other K forms, digits 1 to 4 and 5 to 8 are handled by two separate
            // branches that set the same fields.
            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "SM" ) == true )
            {
                // KSM
                Match m1 = Regex.Match( strDevice, @"^(K)([1-4])(SM)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K2SM100 with 3 points ends at 102 in the SM slot and sets
                    // IDeviceDegit to 8.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "SM" ) == true )
            {
                // KSM
                Match m1 = Regex.Match( strDevice, @"^(K)([5-8])(SM)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K8SM0 with 2 points gives IDeviceDegit 32 and ends at 1 in the SM
                    // slot.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // K-digit M forms such as K4M100 allow up to nine decimal digits under M_MAX_M2GCPU.
            // KSM names pass this guard too, but the pattern needs M straight after the K digit;
            // those names were handled by the KSM branches above.
            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "M" ) == true )
            {
                // KM
                Match m1 = Regex.Match( strDevice, @"^(K)([1-4])(M)([0-9]{1,9})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K4M100 with 16 points ends at 115 in the M slot, with IDeviceDegit
                    // 16.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "M" ) == true )
            {
                // KM
                Match m1 = Regex.Match( strDevice, @"^(K)([5-8])(M)([0-9]{1,9})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K6M0 with 1 point stays at 0 and sets IDeviceDegit to 24.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    return new DataManagerCheckResult();
                }
            }

            // K-digit SB forms take hex numbers of up to seven digits under SB_MAX_M2GCPU, written
            // back with {0:X}; StrDevice and deviceEnd go through ConvertToCorrectDeviceName, like
            // the plain hex families.
            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "SB" ) == true )
            {
                // KSB
                Match m1 = Regex.Match( strDevice, @"^(K)([1-4])(SB)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K4SB10 with 16 points: 0x10 is 16, the end 31 is written as 1F in
                    // the SB slot.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "SB" ) == true )
            {
                // KSB
                Match m1 = Regex.Match( strDevice, @"^(K)([5-8])(SB)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K8SB0 with 32 points ends at 31, written as 1F, with IDeviceDegit
                    // 32.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "K" ) == true )
            {
                // KXY
                if ( strDevice.Contains( "X" ) == true || strDevice.Contains( "Y" ) == true )
                {
                    // K-digit X and Y forms take up to four hex digits under X_Y_DX_DY_MAX, the
                    // bound shared with plain X and Y; the pattern must start with K, so J forms
                    // containing K, X or Y are left to later branches.
                    Match m1 = Regex.Match( strDevice, @"^(K)([1-4])(X|Y)([0-9A-F]{1,4})$" );
                    if ( m1.Success == true )
                    {
                        int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0:X}";
                        deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.BDeviceDegit = true;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 16 );
                        deviceInfo.DeviceType = DeviceType.Word;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
                        deviceInfo.IDeviceDegit = iTemp1 * 4;
                        deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                        deviceInfo.StrDevicePartsLink = "";
                        deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                        deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        // Example: K2X0 with 8 points ends at 7 in the X slot and sets
                        // IDeviceDegit to 8.
                        int nTemp = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < nTemp )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                        deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                        return new DataManagerCheckResult();
                    }
                }
            }

            if ( strDevice.Contains( "K" ) == true )
            {
                // KXY
                if ( strDevice.Contains( "X" ) == true || strDevice.Contains( "Y" ) == true )
                {
                    // K5 to K8 with X or Y; K8Y100 with 32 points gives 0x100 + 31 = 287, written
                    // as 11F, and IDeviceDegit 32.
                    Match m1 = Regex.Match( strDevice, @"^(K)([5-8])(X|Y)([0-9A-F]{1,4})$" );
                    if ( m1.Success == true )
                    {
                        int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0:X}";
                        deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.BDeviceDegit = true;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 16 );
                        deviceInfo.DeviceType = DeviceType.Word;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
                        deviceInfo.IDeviceDegit = iTemp1 * 4;
                        deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                        deviceInfo.StrDevicePartsLink = "";
                        deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                        deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        int nTemp = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < nTemp )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                        deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                        return new DataManagerCheckResult();
                    }
                }
            }

            // K-digit B forms take up to seven hex digits under B_MAX_M2GCPU. KSB names contain B
            // as well, but they were handled by the KSB branches above, and this pattern needs B
            // straight after the K digit.
            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "B" ) == true )
            {
                // KB
                Match m1 = Regex.Match( strDevice, @"^(K)([1-4])(B)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K1B0 with 4 points ends at 3 in the B slot, with IDeviceDegit 4.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "K" ) == true && strDevice.Contains( "B" ) == true )
            {
                // KB
                Match m1 = Regex.Match( strDevice, @"^(K)([5-8])(B)([0-9A-F]{1,7})$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + iTemp1.ToString() + m1.Groups[3].Value + "{0:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX_M2GCPU;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[3].Value + m1.Groups[4].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: K5B0 with 20 points ends at 19, written in hex as 13, with
                    // IDeviceDegit 20.
                    int nTemp = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < nTemp )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, nTemp );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // BL forms with a K digit, such as BL1\K4S10: the BL number is checked against the BLS
            // index range, the K digit sets IDeviceDegit, and the S number follows BLS_MAX, like
            // the plain BL form. The plain BL branch above did not take these names because its
            // pattern needs S straight after the backslash.
            if ( strDevice.Contains( "BL" ) == true && strDevice.Contains( "K" ) == true && strDevice.Contains( "S" ) == true )
            {
                // BLKS
                Match m1 = Regex.Match( strDevice, @"^(BL)([0-9]{1,3})(\\)(K)([1-4])(S)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                    // K, its digit and the S letter are all fixed text in the second half of the
                    // format, so only the S number slot changes between start and end.
                    string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0}";
                    strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                    strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    // The three parts split as BL1\ for the link, K4 for the digit part and S10
                    // for the number part.
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.BLS_INDEX_MIN || nTemp > DataManagerCheck2Define.BLS_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: BL1\K4S10 with 4 points ends at 13 in the S slot.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "BL" ) == true && strDevice.Contains( "K" ) == true && strDevice.Contains( "S" ) == true )
            {
                // BLKS
                Match m1 = Regex.Match( strDevice, @"^(BL)([0-9]{1,3})(\\)(K)([5-8])(S)([0-9]{1,5})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0}";
                    strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                    strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 10 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.BLS_INDEX_MIN || nTemp > DataManagerCheck2Define.BLS_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // K5 to K8 variant of the BL form: BL2\K8S0 with 2 points gives IDeviceDegit
                    // 32 and ends at 1.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "K" ) == true )
            {
                // JKXY
                if ( strDevice.Contains( "X" ) == true || strDevice.Contains( "Y" ) == true )
                {
                    // J forms with a K digit and X or Y, such as J1\K4X10: the J number is checked
                    // against the JX and JY index range, and the hex X or Y number against
                    // JX_JY_MAX. The plain KXY branches above never take these names, because
                    // their patterns must start with K.
                    Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(K)([1-4])(X|Y)([0-9A-F]{1,5})$" );
                    if ( m1.Success == true )
                    {
                        int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                        string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                        string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0:X}";
                        strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                        strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                        deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.BDeviceDegit = true;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 16 );
                        deviceInfo.DeviceType = DeviceType.Word;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
                        deviceInfo.IDeviceDegit = iTemp1 * 4;
                        deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                        deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                        deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                        deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( nTemp < DataManagerCheck2Define.JX_JY_INDEX_MIN || nTemp > DataManagerCheck2Define.JX_JY_INDEX_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        // Example: J1\K4X10 with 16 points: 0x10 + 15 = 31, written as 1F in the X
                        // slot before ConvertToCorrectDeviceName runs.
                        int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < iTemp2 )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                        deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                        return new DataManagerCheckResult();
                    }
                }
            }

            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "K" ) == true )
            {
                // JKXY
                if ( strDevice.Contains( "X" ) == true || strDevice.Contains( "Y" ) == true )
                {
                    Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(K)([5-8])(X|Y)([0-9A-F]{1,5})$" );
                    if ( m1.Success == true )
                    {
                        int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                        int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                        string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                        string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0:X}";
                        strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                        strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                        deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                        deviceInfo.BNormalOnly = true;
                        deviceInfo.BBitExpression = false;
                        deviceInfo.BDeviceDegit = true;
                        deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 16 );
                        deviceInfo.DeviceType = DeviceType.Word;
                        deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
                        deviceInfo.IDeviceDegit = iTemp1 * 4;
                        deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                        deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                        deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                        deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                        deviceInfo.StrDevicePartsBit = "";

                        if ( nTemp < DataManagerCheck2Define.JX_JY_INDEX_MIN || nTemp > DataManagerCheck2Define.JX_JY_INDEX_MAX )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        // K5 to K8 variant of the J, K and X or Y form; J1\K8Y0 with 32 points
                        // ends at 31, written as 1F, with IDeviceDegit 32.
                        int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                        if ( deviceInfo.IDeviceMax < iTemp2 )
                        {
                            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                        }
                        deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                        deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                        return new DataManagerCheckResult();
                    }
                }
            }

            // J forms with a K digit and SB, with up to four hex digits under JSB_MAX and the J
            // number in the JSB index range. The guard tests J, K and SB together, so names
            // without all three skip this branch.
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "K" ) == true && strDevice.Contains( "SB" ) == true )
            {
                // JKSB
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(K)([1-4])(SB)([0-9A-F]{1,4})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0:X}";
                    strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                    strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JSB_INDEX_MIN || nTemp > DataManagerCheck2Define.JSB_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J1\K4SB0 with 16 points ends at 15, written as F in the SB slot.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "K" ) == true && strDevice.Contains( "SB" ) == true )
            {
                // JKSB
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(K)([5-8])(SB)([0-9A-F]{1,4})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0:X}";
                    strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                    strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JSB_INDEX_MIN || nTemp > DataManagerCheck2Define.JSB_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // K5 to K8 variant of the J, K and SB form, filled the same way with
                    // IDeviceDegit 20 to 32.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // J forms with a K digit and B, with up to five hex digits under JB_MAX and the J
            // number in the JB index range. J, K and SB names also contain B, but they were taken
            // by the two branches above.
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "K" ) == true && strDevice.Contains( "B" ) == true )
            {
                // JKB
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(K)([1-4])(B)([0-9A-F]{1,5})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0:X}";
                    strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                    strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JB_INDEX_MIN || nTemp > DataManagerCheck2Define.JB_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J2\K4B10 with 16 points: 0x10 + 15 = 31, written as 1F in the B
                    // slot.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "K" ) == true && strDevice.Contains( "B" ) == true )
            {
                // JKB
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(K)([5-8])(B)([0-9A-F]{1,5})$" );
                if ( m1.Success == true )
                {
                    int nTemp = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    int iTemp1 = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    string strTemp3 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp4 = m1.Groups[4].Value + m1.Groups[5].Value + m1.Groups[6].Value + "{0:X}";
                    strTemp3 = AddStringQualification( strTemp3, strType, strExtFix, strExtNo );
                    strTemp4 = AddStringQualification( strTemp4, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp3 + m1.Groups[3].Value + strTemp4;
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = false;
                    deviceInfo.BDeviceDegit = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Word;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
                    deviceInfo.IDeviceDegit = iTemp1 * 4;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsNo = m1.Groups[6].Value + m1.Groups[7].Value;
                    deviceInfo.StrDevicePartsBit = "";

                    if ( nTemp < DataManagerCheck2Define.JB_INDEX_MIN || nTemp > DataManagerCheck2Define.JB_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // K5 to K8 variant of the J, K and B form; J2\K8B0 with 32 points ends at 31,
                    // written as 1F.
                    int iTemp2 = deviceInfo.IDeviceNo + points - 1;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // Dotted forms pick one bit of a word: a word number, a dot and one hex digit from 0
            // to F, for example D100.A. They reach here only after every undotted pattern has
            // failed, because those patterns end right after the number and cannot match a dot.
            if ( strDevice.Contains( "D" ) == true && strDevice.Contains( "." ) == true )
            {
                // D.b
                Match m1 = Regex.Match( strDevice, @"^(D)([0-9]{1,8})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    // The format has two slots, {0} for the word number and {1:X} for the bit, so
                    // both parts can change between the start and end address.
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    // The bit is a single hex digit, so IDeviceBit is always between 0 and 15.
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    // StrDevicePartsBit keeps the dot and the bit digit, such as .A, separate from
                    // the word part.
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Points are counted in bits and carried into words: the end word is the start
                    // word plus (bit + points - 1) / 16, and the end bit is (bit + points - 1) %
                    // 16. Example: D100.E with 4 points gives 14 + 3 = 17, so word 101 and bit 1.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    // Only the end word is compared with the limit; the modulo keeps the end bit
                    // between 0 and 15, so it needs no check.
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            // R.b follows the same rule as D.b, with up to five decimal digits under R_MAX.
            if ( strDevice.Contains( "R" ) == true && strDevice.Contains( "." ) == true )
            {
                // R.b
                Match m1 = Regex.Match( strDevice, @"^(R)([0-9]{1,5})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: R5.F with 1 point stays at word 5 and bit F, since (15 + 0) / 16 is
                    // 0.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            // SD.b follows the same bit-carry rule, under SD_MAX_M2GCPU.
            if ( strDevice.Contains( "SD" ) == true && strDevice.Contains( "." ) == true )
            {
                // SD.b
                Match m1 = Regex.Match( strDevice, @"^(SD)([0-9]{1,5})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: SD10.0 with 16 points: 15 / 16 is 0 and 15 % 16 is 15, so the end
                    // stays at word 10 with bit F.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            // W.b uses a hex word number of up to six digits, written with {0:X}, and goes through
            // ConvertToCorrectDeviceName like the other hex families; the limit is W_MAX_M2GCPU.
            if ( strDevice.Contains( "W" ) == true && strDevice.Contains( "." ) == true )
            {
                // W.b
                Match m1 = Regex.Match( strDevice, @"^(W)([0-9A-F]{1,6})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.W_MAX_M2GCPU;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: W1F.F with 2 points: 15 + 1 = 16 carries one word, giving word 0x20
                    // and bit 0.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // SW.b
            if ( strDevice.Contains( "SW" ) == true && strDevice.Contains( "." ) == true )
            {
                // SW.b takes up to six hex digits under SW_MAX_M2GCPU; the W.b branch comes first
                // in the chain, but its pattern must start with W, so it rejects these names.
                Match m1 = Regex.Match( strDevice, @"^(SW)([0-9A-F]{1,6})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0:X}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX_M2GCPU;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // ZR.b has up to eight decimal digits under ZR_MAX_M2GCPU.
            if ( strDevice.Contains( "ZR" ) == true && strDevice.Contains( "." ) == true )
            {
                // ZR.b
                Match m1 = Regex.Match( strDevice, @"^(ZR)([0-9]{1,8})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.ZR_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: ZR0.8 with 10 points: 8 + 9 = 17, so word 1 and bit 1.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            // FD.b has one or two decimal digits under FD_MAX_M2GCPU.
            if ( strDevice.Contains( "FD" ) == true && strDevice.Contains( "." ) == true )
            {
                // FD.b
                Match m1 = Regex.Match( strDevice, @"^(FD)([0-9]{1,2})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.FD_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: FD3.2 with 16 points: 2 + 15 = 17, so word 4 and bit 1.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            // UG.b adds a dot and a bit to the U form: a U number of one or two hex digits, a
            // decimal G number and a hex bit, such as U3\G100.5. The U number is checked against
            // the UG index range before the G number is checked.
            if ( strDevice.Contains( "U" ) == true && strDevice.Contains( "G" ) == true && strDevice.Contains( "." ) == true )
            {
                // UG.b
                Match m1 = Regex.Match( strDevice, @"^(U)([0-9A-F]{1,2})(\\)(G)([0-9]{1,9})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    // The format joins the qualified U part, the backslash, the G part with its
                    // number slot, the dot, and the {1:X} bit slot, in that order.
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2 + m1.Groups[6].Value + "{1:X}";
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[6].Value + m1.Groups[7].Value;

                    if ( iTemp1 < DataManagerCheck2Define.UG_INDEX_MIN || iTemp1 > DataManagerCheck2Define.UG_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: U3\G100.5 with 12 points: 5 + 11 = 16, so word 101 and bit 0.
                    int iTemp2 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp3 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2, iTemp3 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // U3EG.b
            if ( strDevice.Contains( "U" ) == true && strDevice.Contains( "G" ) == true && strDevice.Contains( "." ) == true )
            {
                // Dotted U forms with exactly three hex digits before the backslash land here,
                // under the U3EG bounds; shorter U numbers were handled by the branch above.
                Match m1 = Regex.Match( strDevice, @"^(U)([0-9A-F]{3})(\\)(G)([0-9]{1,9})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2 + m1.Groups[6].Value + "{1:X}";
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EG_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[6].Value + m1.Groups[7].Value;

                    if ( iTemp1 < DataManagerCheck2Define.U3EG_INDEX_MIN || iTemp1 > DataManagerCheck2Define.U3EG_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: a three-digit U form at G0.F with 2 points carries to word 1 and
                    // bit 0.
                    int iTemp2 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp3 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2, iTemp3 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // U3EHG.b
            if ( strDevice.Contains( "U" ) == true && strDevice.Contains( "HG" ) == true && strDevice.Contains( "." ) == true )
            {
                // Dotted U forms with HG after the backslash need exactly three hex digits before
                // it, under the U3EHG bounds. A dotted HG form with fewer digits matches no dotted
                // U pattern and ends at the generic error.
                Match m1 = Regex.Match( strDevice, @"^(U)([0-9A-F]{3})(\\)(HG)([0-9]{1,9})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 16 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2 + m1.Groups[6].Value + "{1:X}";
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EHG_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[6].Value + m1.Groups[7].Value;

                    if ( iTemp1 < DataManagerCheck2Define.U3EHG_INDEX_MIN || iTemp1 > DataManagerCheck2Define.U3EHG_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int iTemp2 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp3 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2, iTemp3 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // JW.b adds a bit to the JW form: a J number checked against the JW index range, a hex
            // W number of up to six digits under JW_MAX, and a single hex bit digit.
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "W" ) == true && strDevice.Contains( "." ) == true )
            {
                // JW.b
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(W)([0-9A-F]{1,6})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0:X}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2 + m1.Groups[6].Value + "{1:X}";
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JW_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[6].Value + m1.Groups[7].Value;

                    if ( iTemp1 < DataManagerCheck2Define.JW_INDEX_MIN || iTemp1 > DataManagerCheck2Define.JW_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: J1\W10.F with 3 points: 15 + 2 = 17, so W number 0x11 and bit 1.
                    int iTemp2 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp3 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2, iTemp3 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // JSW.b
            if ( strDevice.Contains( "J" ) == true && strDevice.Contains( "SW" ) == true && strDevice.Contains( "." ) == true )
            {
                // JSW.b has a hex SW number of up to four digits under JSW_MAX and a J number in
                // the JSW index range; the JW.b pattern before it needs W straight after the
                // backslash and so rejects these names.
                Match m1 = Regex.Match( strDevice, @"^(J)([0-9]{1,3})(\\)(SW)([0-9A-F]{1,4})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    int iTemp1 = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    string strTemp1 = m1.Groups[1].Value + m1.Groups[2].Value;
                    string strTemp2 = m1.Groups[4].Value + "{0:X}";
                    strTemp1 = AddStringQualification( strTemp1, strType, strExtFix, strExtNo );
                    strTemp2 = AddStringQualification( strTemp2, "", strIndexType, strIndexNo );
                    deviceInfo.StrDeviceFormat = strTemp1 + m1.Groups[3].Value + strTemp2 + m1.Groups[6].Value + "{1:X}";
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[5].Value, 16 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[7].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.JSW_MAX;
                    deviceInfo.StrDevice = ConvertToCorrectDeviceName( device );
                    deviceInfo.StrDevicePartsLink = m1.Groups[1].Value + m1.Groups[2].Value + m1.Groups[3].Value;
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[4].Value + m1.Groups[5].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[6].Value + m1.Groups[7].Value;

                    if ( iTemp1 < DataManagerCheck2Define.JSW_INDEX_MIN || iTemp1 > DataManagerCheck2Define.JSW_INDEX_MAX )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    int iTemp2 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp3 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp2 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp2, iTemp3 );
                    deviceEnd = ConvertToCorrectDeviceName( deviceEnd );
                    return new DataManagerCheckResult();
                }
            }

            // RD.b has up to seven decimal digits under RD_MAX_M2GCPU and is the last pattern
            // tried in the chain.
            if ( strDevice.Contains( "RD" ) == true && strDevice.Contains( "." ) == true )
            {
                // RD.b
                Match m1 = Regex.Match( strDevice, @"^(RD)([0-9]{1,7})(\.)([0-9A-F])$" );
                if ( m1.Success == true )
                {
                    deviceInfo.StrDeviceFormat = m1.Groups[1].Value + "{0}" + m1.Groups[3].Value + "{1:X}";
                    deviceInfo.StrDeviceFormat = AddStringQualification( deviceInfo.StrDeviceFormat, strType, strIndexType, strIndexNo );
                    deviceInfo.BNormalOnly = true;
                    deviceInfo.BBitExpression = true;
                    deviceInfo.IDeviceNo = Convert.ToInt32( m1.Groups[2].Value, 10 );
                    deviceInfo.IDeviceBit = Convert.ToInt32( m1.Groups[4].Value, 16 );
                    deviceInfo.DeviceType = DeviceType.Bit;
                    deviceInfo.IDeviceMax = DataManagerCheck2Define.RD_MAX_M2GCPU;
                    deviceInfo.StrDevice = String.Format( deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit );
                    deviceInfo.StrDevicePartsLink = "";
                    deviceInfo.StrDevicePartsDegit = "";
                    deviceInfo.StrDevicePartsNo = m1.Groups[1].Value + m1.Groups[2].Value;
                    deviceInfo.StrDevicePartsBit = m1.Groups[3].Value + m1.Groups[4].Value;

                    if ( deviceInfo.IDeviceMax < (long) deviceInfo.IDeviceNo )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    // Example: RD20.C with 5 points: 12 + 4 = 16, so word 21 and bit 0.
                    int iTemp1 = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                    int iTemp2 = (deviceInfo.IDeviceBit + points - 1) % 16;
                    if ( deviceInfo.IDeviceMax < iTemp1 )
                    {
                        return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E3, DataManagerErrorLevel.Critical ) ) );
                    }
                    deviceEnd = String.Format( deviceInfo.StrDeviceFormat, iTemp1, iTemp2 );
                    return new DataManagerCheckResult();
                }
            }

            // No family pattern accepted the name, so the address fails with BadDeviceCheck2E1,
            // the same code used for conversion, qualifier and mode refusals; only range failures
            // use BadDeviceCheck2E3. deviceEnd stays null, and deviceInfo holds the fields copied
            // from the converter.
            return new DataManagerCheckResult( new DeviceCheckError( new DataManagerErrorCode( DataManagerErrorType.BadDeviceCheck2E1, DataManagerErrorLevel.Critical ) ) );
        }
        #endregion
    }
}
