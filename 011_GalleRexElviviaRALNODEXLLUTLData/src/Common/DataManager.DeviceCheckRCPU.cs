/*
 * Checks one device address string against the RCPU device set. When the address is accepted, it
 * describes the address in a DeviceInfo and names the last device of a block of the requested
 * size. The text is first screened for separators and encoded through the DataManager instance.
 * Bit fields of that encoded form tell whether the address is indexed or indirect, and such
 * addresses are refused before any device check runs. Next the check mode forbids some device
 * families, and colon (link) addresses are accepted with only a bit or word type. Every other
 * address is tried against a fixed run of anchored patterns, where the first match sets the
 * limits, the format text and the end address. Each path returns a DataManagerCheckResult, with a
 * DeviceCheckError on refusal and none on success; deviceEnd is set only on a pattern branch's
 * successful return.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
	using System;
	using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
	using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
	using System.Text.RegularExpressions;
	using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

    public partial class DataManager
    {
		/// <summary>
		/// device is the caller's address text. points is the block size: it counts device numbers
		/// for plain and K forms, and bits for the ".n" forms. mode picks which device families are
		/// refused up front. isLocalDevice switches off the slash and hash screen and makes the
		/// name rebuild from the encoded form unconditional. deviceInfo is filled progressively, so
		/// a refusal part-way through can still hand back partly filled fields. Every refusal
		/// builds the same DeviceCheckError around code (0, 0), so the result does not carry which
		/// rule failed.
		/// </summary>
		private static DataManagerCheckResult CheckDevice_RCPU(string device, int points, DeviceCheckMode mode, out string deviceEnd, out DeviceInfo deviceInfo, bool isLocalDevice = false)
		{
			// Both outputs are assigned before any check. Early returns therefore leave deviceEnd
			// null and deviceInfo holding at least the caller's raw text in StrDevice.
			deviceEnd = null;
			deviceInfo = new DeviceInfo();
			deviceInfo.StrDevice = device;

			// Null or empty input returns a result built with no error, the same form the success
			// paths use. Callers therefore treat it as accepted, with deviceEnd still null and no
			// device number parsed.
			if (string.IsNullOrEmpty(device))
				return new DataManagerCheckResult();

			// For non-local addresses any '/' or '#' anywhere in the text refuses it at once. With
			// isLocalDevice set these characters pass on to the encoder, which decides for itself.
			if (!isLocalDevice) {
				if (device.Contains("/"))
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				if (device.Contains("#"))
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
			}

			// Uppercasing lets every pattern below use capital device letters and hex digits A-F
			// only. For example 'x1f' becomes 'X1F' and then matches the X/Y branch.
			String formatedDevice = device.ToUpper();
			// Filled by ConvertToEDevCodeFromString with the intermediate codes, modification
			// words and extension number that are copied into deviceInfo further down.
			EDeviceName2 eBuffer = new EDeviceName2();

			// Holds '@' only when the device modification word marks indirect assignment;
			// otherwise it stays empty.
			String assignmentString = "";
			// Z or LZ qualifier text for the device part. It stays empty when the part is
			// unqualified or its register kind is neither Z nor LZ.
			String qualificationStringDevice = "";
			// Same as the device qualifier but taken from the extension modification word; link
			// branches pair it with the link prefix rather than the device part.
			String qualificationStringExtension = "";

			int indexNoDevice;
			// Decimal text of the device part's index register number, set together with the
			// device qualifier.
			String indexNoStringDevice = "";

			// Reused in turn for different numbers: first the extension's index register number,
			// then in link branches the network, block or unit number, and in K branches the digit
			// count (1 to 8).
			int indexNoExtension;
			// Digit count (1-4) taken from the K prefix inside BL and J link addresses; it is only
			// used to set IDeviceDegit to four times its value.
			int extensionSpecificationmodifyBufferWord;
			// Same as the line above, but for the K5-K8 link forms.
			int extensionSpecificationmodifyBufferDWord;
			String indexNoStringExtension = "";
			// Working text for the device half of a link address, e.g. 'W{0:X}', before it is
			// joined to the link prefix.
			String work = "";
			// The DataManager obtained through GetInstance supplies the encoder. StartUseDNavi is
			// called on it before the conversion.
			DataManager dataManagerBuffer = GetInstance();
			uint retCode;
			dataManagerBuffer.StartUseDNavi();
			// Encodes the uppercased text into eBuffer. A nonzero return code refuses the address
			// before any deviceInfo field other than StrDevice is set.
			retCode = dataManagerBuffer.ConvertToEDevCodeFromString(formatedDevice, ref eBuffer);
			if (retCode != 0)
			{
				return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
			}

			// The encoded fields are copied before any later check. Refusals from here on still
			// return these codes in deviceInfo.
			deviceInfo.IExtensionDeviceNo2 = eBuffer.wExtNo;
			deviceInfo.IIntermediateCodeDevice = eBuffer.cDevCode;
			deviceInfo.IIntermediateCodeExtension = eBuffer.cExtCode;
			deviceInfo.IDeviceModification2 = eBuffer.wDevMod;
			deviceInfo.IDeviceModificationInfo2 = eBuffer.wDevModInfo;
			deviceInfo.IExtensionModification2 = eBuffer.wExtMod;
			deviceInfo.IExtensionModificationInfo2 = eBuffer.wExtModInfo;

			// Mask 3 on the device modification word flags indirect assignment. The '@' kept here
			// is what the pattern branches hand to AddStringQualification as the assignment text.
			if ((deviceInfo.IDeviceModification2 & 3) > 0)
			{
				deviceInfo.BIndirectAssignment = true;
				assignmentString = "@";
			}

			// Mask 768 (0x300) flags an index-qualified device part. The register number is the
			// top six bits of the info word: an info value of 0x1400 gives (0x1400 & 0xFC00) >> 10
			// = 5.
			if ((deviceInfo.IDeviceModification2 & 768) > 0)
			{
				deviceInfo.BIndexQualification = true;
				indexNoDevice = (deviceInfo.IDeviceModificationInfo2 & 64512) >> 10;

				// Bits 12-14 (mask 0x7000) pick the register kind. A value of 0 is Z, bounded by
				// Z_MAX; 0x3000 is LZ, bounded by LZ_MAX. Any other value leaves the qualifier
				// text empty and skips the bound check.
				if ((deviceInfo.IDeviceModification2 & 28672) == 0)
				{
					qualificationStringDevice = "Z";

					// An out-of-range Z register number refuses the address here, before the name
					// is rebuilt.
					if (indexNoDevice > DataManagerCheck2Define.Z_MAX)
					{
						return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
					}

				}
				else if ((deviceInfo.IDeviceModification2 & 28672) == 12288)
				{
					qualificationStringDevice = "LZ";
					// LZ register numbers have their own upper bound, separate from Z.
					if (indexNoDevice > DataManagerCheck2Define.LZ_MAX)
					{
						return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
					}

				}
				else
				{
					qualificationStringDevice = "";
				}
				// The register number is kept as plain decimal text, e.g. 5 becomes '5', with no
				// padding.
				indexNoStringDevice = String.Format("{0}", indexNoDevice);
			}

			// The extension part uses a different layout. Mask 3 of its modification word flags
			// qualification, and the register number is the low six bits of its info word (e.g.
			// 0x45 & 63 = 5).
			if ((deviceInfo.IExtensionModification2 & 3) > 0)
			{
				// Device and extension share the single BIndexQualification flag, so either
				// qualified part sets it.
				deviceInfo.BIndexQualification = true;
				indexNoExtension = deviceInfo.IExtensionModificationInfo2 & 63;

				// Bits 4-6 (mask 0x70) choose the kind: 0 means Z and 0x30 means LZ. Any other
				// value leaves the text empty with no bound check, mirroring the device part.
				if ((deviceInfo.IExtensionModification2 & 112) == 0)
				{
					qualificationStringExtension = "Z";
					if (indexNoExtension > DataManagerCheck2Define.Z_MAX)
					{
						return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
					}

				}
				else if ((deviceInfo.IExtensionModification2 & 112) == 48)
				{
					qualificationStringExtension = "LZ";
					if (indexNoExtension > DataManagerCheck2Define.LZ_MAX)
					{
						return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
					}

				}
				else
				{
					qualificationStringExtension = "";
				}
				// Decimal text of the extension register number, used only by the link branches
				// when they build their prefix.
				indexNoStringExtension = String.Format("{0}", indexNoExtension);
			}

			// Rebuilds the address text from the encoded form, so the patterns below see the
			// encoder's spelling rather than the caller's. Either converter throwing refuses the
			// address through the catch below.
			try
			{
				if (isLocalDevice)
				{
					// Local addresses are rebuilt every time, whatever the caller typed.
					formatedDevice = ConvertToLocalDeviceName2(eBuffer);
				}
				else if (!formatedDevice.Contains(":"))
				{
					// Non-local addresses are rebuilt only when they contain no colon. Colon
					// addresses keep the caller's uppercased text, which the link test further
					// down relies on.
					formatedDevice = ConvertToDeviceName2(eBuffer);
				}
				// An empty rebuilt name means the encoded form had no textual equivalent, so the
				// address is refused.
				if (string.IsNullOrEmpty(formatedDevice))
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

			}
			catch (Exception)
			{
				// Any exception from the converters turns into the same refusal as every other
				// failure, not a propagated error.
				return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
			}

			/// 修飾チェック前の処理
			if (deviceInfo.BIndexQualification)
			{
				// Indexed addresses are refused here, after the name has been rebuilt. Together
				// with the next test this means every pattern branch below runs with the
				// assignment, qualifier and register strings still at their empty initial values.
				return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
			}
			if (deviceInfo.BIndirectAssignment)
			{
				// Indirect ('@') addresses are refused as well, regardless of mode.
				return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
			}

			/// ロー (デバイス許容チェック)
			if (mode == DeviceCheckMode.Low)
			{
				// Low mode refuses TC, CC, STC, LTC, LCC and LSTC names with up to nine decimal
				// digits. The test runs on the rebuilt name, and names not listed here continue to
				// the pattern branches.
				if (Regex.Match(formatedDevice, "^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$").Success)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				else if (Regex.Match(formatedDevice, "^(DX|DY)([0-9A-F]{1,5})$").Success)
				{
					// Low mode also refuses DX and DY with up to five hex digits. The DX/DY
					// pattern branch further down can therefore only be reached when the mode is
					// neither Low nor High.
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
			}
			/// ミッド (デバイス許容チェック)
			else if (mode == DeviceCheckMode.Mid)
			{	/// なし	
			}
			/// ハイ (デバイス許容チェック)
			else if (mode == DeviceCheckMode.High)
			{
				// High mode first tests the device modification word: any bit in mask 48 (0x30)
				// refuses the address.
				if ((deviceInfo.IDeviceModification2 & 48) > 0)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				// In High mode, extension intermediate codes from 208 to 210 inclusive are
				// refused.
				if (deviceInfo.IIntermediateCodeExtension >= 208 && deviceInfo.IIntermediateCodeExtension <= 210)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// High mode then refuses the same name families as Low mode.
				if (Regex.Match(formatedDevice, "^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$").Success)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				else if (Regex.Match(formatedDevice, "^(DX|DY)([0-9A-F]{1,5})$").Success)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				else if (Regex.Match(formatedDevice, "^(Z|LZ)([0-9]{1,2})$").Success)
				{
					// Only High mode refuses the Z and LZ registers with one or two digits, so a
					// name such as 'Z5' passes in Low and Mid but not in High.
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
			}

			/// リンクかどうか
			if (formatedDevice.Contains(":"))
			{
				/// ビット
				if (formatedDevice.Contains("."))
				{
					// With a dot in the text, a K1-K8 digit prefix followed directly by '(' is
					// typed Word. Any other dotted colon address is typed Bit.
					if (Regex.Match(formatedDevice, "^(K)([1-8])\\(").Success)
					{
						deviceInfo.DeviceType = DeviceType.Word;
					}
					else
					{
						deviceInfo.DeviceType = DeviceType.Bit;
					}
				}
				/// ワード
				else
				{
					// Colon addresses without a dot are typed Word.
					deviceInfo.DeviceType = DeviceType.Word;
				}
				return new DataManagerCheckResult();
			}

			#region L/F/V
			// From here, anchored patterns are tried in order on the rebuilt name, and the first
			// match returns on every path inside its block. This one takes L, F or V followed by
			// one to five decimal digits.
			Match matchLFVDevice = Regex.Match(formatedDevice, "^(L|F|V)([0-9]{1,5})$");

			if (matchLFVDevice.Success)
			{
				// Format is the device letter plus a decimal placeholder, so String.Format(format,
				// 12) gives 'L12'.
				deviceInfo.StrDeviceFormat = matchLFVDevice.Groups[1].Value + "{0}";
				// The qualification strings collected before the checks are added through
				// AddStringQualification. The same call appears in every branch.
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				// Parsed as decimal, so leading zeros vanish: 'L0012' becomes 12 and StrDevice
				// below is rewritten as 'L12'.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLFVDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				// L, F and V share one upper limit even though they are different device letters.
				deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				// StrDevicePartsNo keeps the matched text as typed (after uppercasing), unlike
				// StrDevice, which is regenerated from the parsed number.
				deviceInfo.StrDevicePartsNo = matchLFVDevice.Groups[1].Value + matchLFVDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				// A start number above the limit is refused after all parts are already filled, so
				// the caller still gets the parsed fields.
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// The end is the last device of the block: start 100 with points 16 gives endNo
				// 115. With points 1 the end equals the start.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					// A block that runs past the limit is refused even when its start is valid.
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Formatted with the same format as the start, so the example above gives 'L115'.
				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region TC/CC/ST
			// TS, TC, CS, CC, STS and STC with up to seven decimal digits share one limit and are
			// typed Bit. TC, CC and STC reach this branch only when the mode is neither Low nor
			// High.
			Match matchTCCCSTDevice = Regex.Match(formatedDevice, "^(TS|TC|CS|CC|STS|STC)([0-9]{1,7})$");
			if (matchTCCCSTDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchTCCCSTDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				// Decimal parse; e.g. 'TS010' gives 10 and StrDevice 'TS10'.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchTCCCSTDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.TS_TC_CS_CC_STS_STC_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchTCCCSTDevice.Groups[1].Value + matchTCCCSTDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: TS5 with points 3 gives endNo 7 and deviceEnd 'TS7'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LTC/LCS/LST
			// LTS, LTC, LSTS and LSTC with up to seven decimal digits. LTC and LSTC get here only
			// outside Low and High mode.
			Match matchLTCLCSLSTDevice = Regex.Match(formatedDevice, "^(LTS|LTC|LSTS|LSTC)([0-9]{1,7})$");
			if (matchLTCLCSLSTDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLTCLCSLSTDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLTCLCSLSTDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LTS_LTC_LSTS_LSTC_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLTCLCSLSTDevice.Groups[1].Value + matchLTCLCSLSTDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: LTS0 with points 4 ends at LTS3.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LC/LST/LC
			// LCS and LCC with up to seven digits. LCC is refused earlier in Low and High mode, so
			// in those modes only LCS arrives here.
			Match matchLCLSLCDevice = Regex.Match(formatedDevice, "^(LCS|LCC)([0-9]{1,7})$");
			if (matchLCLSLCDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLCLSLCDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLCLSLCDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LCS_LCC_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLCLSLCDevice.Groups[1].Value + matchLCLSLCDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: LCS20 with points 10 gives endNo 29.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region SM
			// SM with one to five decimal digits, typed Bit and bounded by SM_MAX.
			Match matchSMDevice = Regex.Match(formatedDevice, "^(SM)([0-9]{1,5})$");
			if (matchSMDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchSMDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchSMDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchSMDevice.Groups[1].Value + matchSMDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: SM400 with points 8 gives endNo 407 and deviceEnd 'SM407'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region M
			// M accepts up to nine decimal digits. The largest, 999999999, still fits
			// Convert.ToInt32.
			Match matchMDevice = Regex.Match(formatedDevice, "^(M)([0-9]{1,9})$");
			if (matchMDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchMDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				// Decimal parse drops leading zeros, e.g. 'M0100' gives 100.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchMDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchMDevice.Groups[1].Value + matchMDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: M100 with points 16 ends at M115.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region X/Y
			// X and Y take one to four hex digits; their number is hexadecimal, unlike the decimal
			// devices above.
			Match matchXYDevice = Regex.Match(formatedDevice, "^(X|Y)([0-9A-F]{1,4})$");
			if (matchXYDevice.Success)
			{
				// The ':X' placeholder writes uppercase hex without leading zeros, so 31 is
				// written as 'X1F'.
				deviceInfo.StrDeviceFormat = matchXYDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				// Parsed base 16: 'X1F' gives 31.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchXYDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
				// StrDevice here comes from ConvertToCorrectDeviceName on the caller's original
				// text, not from the format, unlike the decimal branches.
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchXYDevice.Groups[1].Value + matchXYDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: X10 with points 32 gives 16 + 32 - 1 = 47, which formats as 'X2F'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				// The formatted end also goes through ConvertToCorrectDeviceName, as in every
				// hex-numbered branch.
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region DX/DY
			// DX and DY with one to four hex digits. Low and High mode refuse these names earlier,
			// so only other modes reach this branch.
			Match matchDXDYDevice = Regex.Match(formatedDevice, "^(DX|DY)([0-9A-F]{1,4})$");
			if (matchDXDYDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchDXDYDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				// Example: DX20 parses to 32; with points 16 the end is 47, formatted 'DX2F'.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchDXDYDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchDXDYDevice.Groups[1].Value + matchDXDYDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region SB
			// SB with up to seven hex digits. The largest, 0xFFFFFFF, fits an int.
			Match matchSBDevice = Regex.Match(formatedDevice, "^(SB)([0-9A-F]{1,7})$");
			if (matchSBDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchSBDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchSBDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchSBDevice.Groups[1].Value + matchSBDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: SB1FF with points 2 ends at 512, formatted 'SB200'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region B
			// B with up to seven hex digits. 'BL...' never matches here because L is not a hex
			// digit.
			Match matchBDevice = Regex.Match(formatedDevice, "^(B)([0-9A-F]{1,7})$");
			if (matchBDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchBDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchBDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchBDevice.Groups[1].Value + matchBDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: B0 with points 256 ends at 255, formatted 'BFF'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region FX/FY
			// FX and FY take exactly one hex digit, so the start number is 0 to 15.
			Match matchFXFYDevice = Regex.Match(formatedDevice, "^(FX|FY)([0-9A-F]{1})$");
			if (matchFXFYDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchFXFYDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchFXFYDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.FX_FY_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchFXFYDevice.Groups[1].Value + matchFXFYDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: FXF with points 2 gives endNo 16, formatted 'FX10' before the limit
				// decides.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region BL
			// A block address: BL, one to three decimal block digits, a literal backslash, then S
			// and up to five decimal digits. The C# text '\\\\' is the regex '\\', which matches
			// one backslash.
			Match matchBLDevice = Regex.Match(formatedDevice, "^(BL)([0-9]{1,3})(\\\\)(S)([0-9]{1,5})$");
			if (matchBLDevice.Success)
			{
				if (mode == DeviceCheckMode.Mid && deviceInfo.BIndexQualification)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				// The block number is held in indexNoExtension here for the range check below.
				indexNoExtension = Convert.ToInt32(matchBLDevice.Groups[2].Value, 10);
				// formatedDevice is reused for the link prefix, e.g. 'BL3'. The block number keeps
				// its typed digits, so 'BL03' stays 'BL03'.
				formatedDevice = matchBLDevice.Groups[1].Value + matchBLDevice.Groups[2].Value;
				// The device half keeps S with a decimal placeholder; the qualification text is
				// then added to each half separately.
				work = matchBLDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				// Joined as prefix + backslash + device half, e.g. 'BL3\S{0}'.
				deviceInfo.StrDeviceFormat = formatedDevice + matchBLDevice.Groups[3].Value + work;
				// BNormalOnly is true for this and every later link, K and ".n" form, and false
				// for the plain forms above.
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchBLDevice.Groups[5].Value, 10);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				// StrDevicePartsLink holds the prefix with its trailing backslash, e.g. 'BL3\'.
				deviceInfo.StrDevicePartsLink = matchBLDevice.Groups[1].Value + matchBLDevice.Groups[2].Value + matchBLDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchBLDevice.Groups[4].Value + matchBLDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				// The block number must lie inside the BLS index range. It is checked after the
				// parts are filled, and before the step limits.
				if (indexNoExtension < DataManagerCheck2Define.BLS_INDEX_MIN || DataManagerCheck2Define.BLS_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: BL3\S10 with points 5 gives endNo 14 and deviceEnd 'BL3\S14'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J X/Y
			// J network (one to three decimal digits), backslash, then X or Y with up to five hex
			// digits.
			Match matchJXYDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(X|Y)([0-9A-F]{1,5})$");
			if (matchJXYDevice.Success)
			{
				// The network number is parsed as decimal and held for the JX/JY index range
				// check.
				indexNoExtension = Convert.ToInt32(matchJXYDevice.Groups[2].Value, 10);
				formatedDevice = matchJXYDevice.Groups[1].Value + matchJXYDevice.Groups[2].Value;
				// The device half uses a hex placeholder, so the end is written in hex.
				work = matchJXYDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchJXYDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				// Example: J2\X1F0 parses to 496.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchJXYDevice.Groups[5].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchJXYDevice.Groups[1].Value + matchJXYDevice.Groups[2].Value + matchJXYDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchJXYDevice.Groups[4].Value + matchJXYDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JX_JY_INDEX_MIN || DataManagerCheck2Define.JX_JY_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// With points 16 the example above ends at 511, formatted 'J2\X1FF'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J SB
			// J network with SB and up to four hex digits.
			Match matchJSBDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(SB)([0-9A-F]{1,4})$");
			if (matchJSBDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchJSBDevice.Groups[2].Value, 10);
				formatedDevice = matchJSBDevice.Groups[1].Value + matchJSBDevice.Groups[2].Value;
				work = matchJSBDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchJSBDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				// Leading zeros vanish in the formatted end: J1\SB0FF with points 1 gives
				// 'J1\SBFF' before ConvertToCorrectDeviceName.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchJSBDevice.Groups[5].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchJSBDevice.Groups[1].Value + matchJSBDevice.Groups[2].Value + matchJSBDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchJSBDevice.Groups[4].Value + matchJSBDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JSB_INDEX_MIN || DataManagerCheck2Define.JSB_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J B
			// J network with B and up to five hex digits.
			Match matchJBDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(B)([0-9A-F]{1,5})$");
			if (matchJBDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchJBDevice.Groups[2].Value, 10);
				formatedDevice = matchJBDevice.Groups[1].Value + matchJBDevice.Groups[2].Value;
				work = matchJBDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchJBDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchJBDevice.Groups[5].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchJBDevice.Groups[1].Value + matchJBDevice.Groups[2].Value + matchJBDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchJBDevice.Groups[4].Value + matchJBDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JB_INDEX_MIN || DataManagerCheck2Define.JB_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J3\B100 with points 32 gives 256 + 31 = 287, formatted 'J3\B11F'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J W
			// J network with W and up to six hex digits. This is the first link form typed Word.
			Match matchJWDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(W)([0-9A-F]{1,6})$");
			if (matchJWDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchJWDevice.Groups[2].Value, 10);
				formatedDevice = matchJWDevice.Groups[1].Value + matchJWDevice.Groups[2].Value;
				work = matchJWDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchJWDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchJWDevice.Groups[5].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JW_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchJWDevice.Groups[1].Value + matchJWDevice.Groups[2].Value + matchJWDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchJWDevice.Groups[4].Value + matchJWDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JW_INDEX_MIN || DataManagerCheck2Define.JW_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J1\W100 with points 16 ends at 0x10F, giving 'J1\W10F'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J SW
			// J network with SW and up to four hex digits, typed Word.
			Match matchJSWDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(SW)([0-9A-F]{1,4})$");
			if (matchJSWDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchJSWDevice.Groups[2].Value, 10);
				formatedDevice = matchJSWDevice.Groups[1].Value + matchJSWDevice.Groups[2].Value;
				work = matchJSWDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchJSWDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchJSWDevice.Groups[5].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JSW_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchJSWDevice.Groups[1].Value + matchJSWDevice.Groups[2].Value + matchJSWDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchJSWDevice.Groups[4].Value + matchJSWDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JSW_INDEX_MIN || DataManagerCheck2Define.JSW_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J5\SW10 with points 4 gives 16 + 3 = 19, formatted 'J5\SW13'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region D
			// D with up to eight decimal digits, typed Word. The dotted bit form 'D100.A' does not
			// match here because of the end anchor.
			Match matchDDevice = Regex.Match(formatedDevice, "^(D)([0-9]{1,8})$");
			if (matchDDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchDDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchDDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchDDevice.Groups[1].Value + matchDDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";


				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: D200 with points 10 ends at D209.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region R
			// R with up to five decimal digits, typed Word.
			Match matchRDevice = Regex.Match(formatedDevice, "^(R)([0-9]{1,5})$");
			if (matchRDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchRDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchRDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchRDevice.Groups[1].Value + matchRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: R0 with points 1 ends at R0.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region TN/CN/STN
			// TN, CN and STN with up to seven digits, typed Word and sharing one limit.
			Match matchTNCNSTNDevice = Regex.Match(formatedDevice, "^(TN|CN|STN)([0-9]{1,7})$");
			if (matchTNCNSTNDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchTNCNSTNDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchTNCNSTNDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.TN_CN_STN_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchTNCNSTNDevice.Groups[1].Value + matchTNCNSTNDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: TN5 with points 3 ends at TN7.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region T/C/ST
			// T, C and ST followed directly by digits. Names such as 'TN10' or 'CS10' never match
			// here, because the letter after T or C is not a digit.
			Match matchTCSTDevice = Regex.Match(formatedDevice, "^(T|C|ST)([0-9]{1,7})$");
			if (matchTCSTDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchTCSTDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchTCSTDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.T_C_ST_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchTCSTDevice.Groups[1].Value + matchTCSTDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: T10 with points 5 ends at T14.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LTN/LSTN
			// LTN and LSTN with up to seven digits are typed DWord rather than Word.
			Match matchLTNLSTNDevice = Regex.Match(formatedDevice, "^(LTN|LSTN)([0-9]{1,7})$");
			if (matchLTNLSTNDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLTNLSTNDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLTNLSTNDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.DWord;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LTN_LSTN_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLTNLSTNDevice.Groups[1].Value + matchLTNLSTNDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: LTN0 with points 4 ends at LTN3.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LCN
			// LCN with up to seven digits, typed DWord.
			Match matchLCNDevice = Regex.Match(formatedDevice, "^(LCN)([0-9]{1,7})$");
			if (matchLCNDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLCNDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLCNDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.DWord;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LCN_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLCNDevice.Groups[1].Value + matchLCNDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: LCN2 with points 2 ends at LCN3.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LT/LST
			// LT and LST followed directly by digits, typed DWord. LTS, LTC and LTN names are
			// caught by their own branches, since a letter follows LT.
			Match matchLTLSTDevice = Regex.Match(formatedDevice, "^(LT|LST)([0-9]{1,7})$");
			if (matchLTLSTDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLTLSTDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLTLSTDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.DWord;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LT_LST_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLTLSTDevice.Groups[1].Value + matchLTLSTDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: LT7 with points 1 ends at LT7.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LC
			// LC followed directly by digits, typed DWord. LCS, LCC and LCN are taken by their own
			// patterns.
			Match matchLCDevice = Regex.Match(formatedDevice, "^(LC)([0-9]{1,7})$");
			if (matchLCDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLCDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLCDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.DWord;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LC_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLCDevice.Groups[1].Value + matchLCDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: LC12 with points 4 ends at LC15.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region SD
			// SD with up to five decimal digits, typed Word.
			Match matchSDDevice = Regex.Match(formatedDevice, "^(SD)([0-9]{1,5})$");
			if (matchSDDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchSDDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchSDDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchSDDevice.Groups[1].Value + matchSDDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: SD0 with points 16 ends at SD15.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region W
			// W with up to seven hex digits, typed Word. StrDevice and deviceEnd pass through
			// ConvertToCorrectDeviceName.
			Match matchWDevice = Regex.Match(formatedDevice, "^(W)([0-9A-F]{1,7})$");
			if (matchWDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchWDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				// Parsed base 16, so 'W0FF' gives 255 and the formatted end drops the leading
				// zero.
				deviceInfo.IDeviceNo = Convert.ToInt32(matchWDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.W_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchWDevice.Groups[1].Value + matchWDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: W1FF with points 1 ends at 0x1FF, formatted 'W1FF'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region SW
			// SW with up to seven hex digits, typed Word.
			Match matchSWDevice = Regex.Match(formatedDevice, "^(SW)([0-9A-F]{1,7})$");
			if (matchSWDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchSWDevice.Groups[1].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchSWDevice.Groups[2].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchSWDevice.Groups[1].Value + matchSWDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: SW0 with points 32 ends at 31, formatted 'SW1F'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region Z
			// Z with one or two digits. High mode refuses these earlier; Low and Mid reach this
			// branch.
			Match matchZDevice = Regex.Match(formatedDevice, "^(Z)([0-9]{1,2})$");
			if (matchZDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchZDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchZDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.Z_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchZDevice.Groups[1].Value + matchZDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: Z5 with points 2 ends at Z6.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region LZ
			// LZ with one or two digits, typed DWord and bounded by LZ_MAX.
			Match matchLZDevice = Regex.Match(formatedDevice, "^(LZ)([0-9]{1,2})$");
			if (matchLZDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchLZDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchLZDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.DWord;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.LZ_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchLZDevice.Groups[1].Value + matchLZDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region FD
			// FD takes a single digit from 0 to 4, so the start number is limited by the pattern
			// as well as FD_MAX.
			Match matchFDDevice = Regex.Match(formatedDevice, "^(FD)([0-4]{1})$");
			if (matchFDDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchFDDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchFDDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.FD_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchFDDevice.Groups[1].Value + matchFDDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: FD1 with points 2 ends at FD2.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region ZR
			// ZR with up to eight decimal digits, typed Word.
			Match matchZRDevice = Regex.Match(formatedDevice, "^(ZR)([0-9]{1,8})$");
			if (matchZRDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchZRDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchZRDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.ZR_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchZRDevice.Groups[1].Value + matchZRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: ZR1000 with points 100 ends at ZR1099.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region U G
			// Unit address: U, one or two hex unit digits, backslash, then G with up to nine
			// decimal digits. Because this branch comes first, one- and two-digit units are
			// handled here and only three-digit units reach the next branch.
			Match matchUGDevice = Regex.Match(formatedDevice, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,9})$");
			if (matchUGDevice.Success)
			{
				// The unit number is parsed as hex, unlike the decimal J and BL numbers: 'U1F'
				// gives 31 for the unit range check.
				indexNoExtension = Convert.ToInt32(matchUGDevice.Groups[2].Value, 16);
				formatedDevice = matchUGDevice.Groups[1].Value + matchUGDevice.Groups[2].Value;
				// G stays decimal in the format, so the end is written in decimal.
				work = matchUGDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchUGDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchUGDevice.Groups[5].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchUGDevice.Groups[1].Value + matchUGDevice.Groups[2].Value + matchUGDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchUGDevice.Groups[4].Value + matchUGDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.UG_INDEX_MIN || DataManagerCheck2Define.UG_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: U1F\G100 with points 10 ends at G109, giving 'U1F\G109'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region U3E G
			// U with one to three hex digits and G. After the previous branch, only three-digit
			// units arrive here, and they are checked against the U3EG limits.
			Match matchU3EGDevice = Regex.Match(formatedDevice, "^(U)([0-9A-F]{1,3})(\\\\)(G)([0-9]{1,9})$");
			if (matchU3EGDevice.Success)
			{
				// Example: a unit text of '3E0' parses to 3*256 + 14*16 = 992.
				indexNoExtension = Convert.ToInt32(matchU3EGDevice.Groups[2].Value, 16);
				formatedDevice = matchU3EGDevice.Groups[1].Value + matchU3EGDevice.Groups[2].Value;
				work = matchU3EGDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchU3EGDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchU3EGDevice.Groups[5].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EG_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchU3EGDevice.Groups[1].Value + matchU3EGDevice.Groups[2].Value + matchU3EGDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchU3EGDevice.Groups[4].Value + matchU3EGDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.U3EG_INDEX_MIN || DataManagerCheck2Define.U3EG_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region U HG
			// U with one to three hex digits and HG. With no earlier HG branch, every unit length
			// from one to three digits is checked against the U3EHG limits.
			Match matchUHGDevice = Regex.Match(formatedDevice, "^(U)([0-9A-F]{1,3})(\\\\)(HG)([0-9]{1,9})$");
			if (matchUHGDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchUHGDevice.Groups[2].Value, 16);
				formatedDevice = matchUHGDevice.Groups[1].Value + matchUHGDevice.Groups[2].Value;
				work = matchUHGDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchUHGDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchUHGDevice.Groups[5].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EHG_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchUHGDevice.Groups[1].Value + matchUHGDevice.Groups[2].Value + matchUHGDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchUHGDevice.Groups[4].Value + matchUHGDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.U3EHG_INDEX_MIN || DataManagerCheck2Define.U3EHG_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: HG0 with points 8 ends at HG7.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region RD
			// RD with up to seven decimal digits, typed Word.
			Match matchRDVDevice = Regex.Match(formatedDevice, "^(RD)([0-9]{1,7})$");
			if (matchRDVDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchRDVDevice.Groups[1].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = false;
				deviceInfo.BBitExpression = false;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchRDVDevice.Groups[2].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.RD_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchRDVDevice.Groups[1].Value + matchRDVDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: RD10 with points 6 ends at RD15.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/L/F/V
			// Digit-specified word access: K1 to K4, then L, F or V with up to five decimal
			// digits. The bit device keeps its own limit.
			Match matchKLFVDevice = Regex.Match(formatedDevice, "^(K)([1-4])(L|F|V)([0-9]{1,5})$");
			if (matchKLFVDevice.Success)
			{
				// indexNoExtension holds the K digit here; it is written back as a single
				// character, so the format reads e.g. 'K4L{0}'.
				indexNoExtension = Convert.ToInt32(matchKLFVDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKLFVDevice.Groups[1].Value + indexNoExtension.ToString() + matchKLFVDevice.Groups[3].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				// BDeviceDegit marks the K forms, and IDeviceDegit below holds their bit width.
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKLFVDevice.Groups[4].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
				// Bit width is four per K digit: K3 gives 12, K4 gives 16.
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				// StrDevicePartsDegit keeps the K prefix, e.g. 'K4', apart from the device part
				// 'L0'.
				deviceInfo.StrDevicePartsDegit = matchKLFVDevice.Groups[1].Value + matchKLFVDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKLFVDevice.Groups[3].Value + matchKLFVDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// The block is counted in single device numbers, not in K groups: K4L0 with points
				// 2 gives endNo 1 and deviceEnd 'K4L1'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/LR/FR/VR
			// The same as the branch above for digits 5 to 8, giving bit widths of 20 to 32.
			Match matchKLFVRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(L|F|V)([0-9]{1,5})$");
			if (matchKLFVRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKLFVRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKLFVRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKLFVRDevice.Groups[3].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKLFVRDevice.Groups[4].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.L_F_V_MAX;
				// Example: K8 gives 8 * 4 = 32.
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKLFVRDevice.Groups[1].Value + matchKLFVRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKLFVRDevice.Groups[3].Value + matchKLFVRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/SM
			// K1-K4 with SM and up to five digits, bounded by SM_MAX.
			Match matchKSMDevice = Regex.Match(formatedDevice, "^(K)([1-4])(SM)([0-9]{1,5})$");
			if (matchKSMDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKSMDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKSMDevice.Groups[1].Value + indexNoExtension.ToString() + matchKSMDevice.Groups[3].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKSMDevice.Groups[4].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX;
				// Example: K2SM400 gets a bit width of 8.
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKSMDevice.Groups[1].Value + matchKSMDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKSMDevice.Groups[3].Value + matchKSMDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/SMR
			// K5-K8 with SM; otherwise the same as the K1-K4 SM branch.
			Match matchKSMRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(SM)([0-9]{1,5})$");
			if (matchKSMRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKSMRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKSMRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKSMRDevice.Groups[3].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKSMRDevice.Groups[4].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SM_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKSMRDevice.Groups[1].Value + matchKSMRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKSMRDevice.Groups[3].Value + matchKSMRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/M
			// K1-K4 with M and up to nine decimal digits, bounded by M_MAX.
			Match matchKMDevice = Regex.Match(formatedDevice, "^(K)([1-4])(M)([0-9]{1,9})$");
			if (matchKMDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKMDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKMDevice.Groups[1].Value + indexNoExtension.ToString() + matchKMDevice.Groups[3].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKMDevice.Groups[4].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKMDevice.Groups[1].Value + matchKMDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKMDevice.Groups[3].Value + matchKMDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: K4M100 with points 16 gives endNo 115 and 'K4M115'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/MR
			// K5-K8 with M; the same limit and parts as the K1-K4 form.
			Match matchKMRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(M)([0-9]{1,9})$");
			if (matchKMRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKMRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKMRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKMRDevice.Groups[3].Value + "{0}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKMRDevice.Groups[4].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.M_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKMRDevice.Groups[1].Value + matchKMRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKMRDevice.Groups[3].Value + matchKMRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/SB
			// K1-K4 with SB and up to seven hex digits. The hex placeholder and
			// ConvertToCorrectDeviceName are used, as in the plain SB branch.
			Match matchKSBDevice = Regex.Match(formatedDevice, "^(K)([1-4])(SB)([0-9A-F]{1,7})$");
			if (matchKSBDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKSBDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKSBDevice.Groups[1].Value + indexNoExtension.ToString() + matchKSBDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKSBDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKSBDevice.Groups[1].Value + matchKSBDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKSBDevice.Groups[3].Value + matchKSBDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: K4SB1F0 with points 16 ends at 0x1FF, formatted 'K4SB1FF'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/SBR
			// K5-K8 with SB; otherwise the same as the K1-K4 SB form.
			Match matchKSBRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(SB)([0-9A-F]{1,7})$");
			if (matchKSBRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKSBRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKSBRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKSBRDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKSBRDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SB_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKSBRDevice.Groups[1].Value + matchKSBRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKSBRDevice.Groups[3].Value + matchKSBRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/X/Y
			// K1-K4 with X or Y and up to four hex digits, bounded by the X/Y limit.
			Match matchKXYDevice = Regex.Match(formatedDevice, "^(K)([1-4])(X|Y)([0-9A-F]{1,4})$");
			if (matchKXYDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKXYDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKXYDevice.Groups[1].Value + indexNoExtension.ToString() + matchKXYDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKXYDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKXYDevice.Groups[1].Value + matchKXYDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKXYDevice.Groups[3].Value + matchKXYDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: K4X10 with points 3 ends at 0x12, formatted 'K4X12'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/XR/YR
			// K5-K8 with X or Y; the same limit as the K1-K4 form.
			Match matchKXYRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(X|Y)([0-9A-F]{1,4})$");
			if (matchKXYRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKXYRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKXYRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKXYRDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKXYRDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.X_Y_DX_DY_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKXYRDevice.Groups[1].Value + matchKXYRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKXYRDevice.Groups[3].Value + matchKXYRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/B
			// K1-K4 with B and up to seven hex digits.
			Match matchKBDevice = Regex.Match(formatedDevice, "^(K)([1-4])(B)([0-9A-F]{1,7})$");
			if (matchKBDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKBDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKBDevice.Groups[1].Value + indexNoExtension.ToString() + matchKBDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKBDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKBDevice.Groups[1].Value + matchKBDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKBDevice.Groups[3].Value + matchKBDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: K1B0 with points 4 ends at 'K1B3'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/BR
			// K5-K8 with B; otherwise the same as the K1-K4 B form.
			Match matchKBRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(B)([0-9A-F]{1,7})$");
			if (matchKBRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKBRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKBRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKBRDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKBRDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.B_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKBRDevice.Groups[1].Value + matchKBRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKBRDevice.Groups[3].Value + matchKBRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region BL K/S
			// Block link with a K1-K4 digit: 'BL' block '\' 'K' digit 'S' step. The block number
			// goes to the range check and the K digit sets the bit width.
			Match matchKLSDevice = Regex.Match(formatedDevice, "^(BL)([0-9]{1,3})(\\\\)(K)([1-4])(S)([0-9]{1,5})$");
			if (matchKLSDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKLSDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferWord = Convert.ToInt32(matchKLSDevice.Groups[5].Value, 10);
				formatedDevice = matchKLSDevice.Groups[1].Value + matchKLSDevice.Groups[2].Value;
				// The device half keeps the K digit and S ahead of the placeholder, e.g. 'K4S{0}'.
				work = matchKLSDevice.Groups[4].Value + matchKLSDevice.Groups[5].Value + matchKLSDevice.Groups[6].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKLSDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKLSDevice.Groups[7].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
				// Example: K4 gives a width of 16.
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferWord * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = matchKLSDevice.Groups[1].Value + matchKLSDevice.Groups[2].Value + matchKLSDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKLSDevice.Groups[4].Value + matchKLSDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKLSDevice.Groups[6].Value + matchKLSDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.BLS_INDEX_MIN || DataManagerCheck2Define.BLS_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: BL2\K4S10 with points 3 ends at BL2\K4S12.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region BL K/R
			// The same block form with K5 to K8; the digit goes to the DWord buffer but fills the
			// same IDeviceDegit.
			Match matchKLRDevice = Regex.Match(formatedDevice, "^(BL)([0-9]{1,3})(\\\\)(K)([5-8])(S)([0-9]{1,5})$");
			if (matchKLRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKLRDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferDWord = Convert.ToInt32(matchKLRDevice.Groups[5].Value, 10);
				formatedDevice = matchKLRDevice.Groups[1].Value + matchKLRDevice.Groups[2].Value;
				work = matchKLRDevice.Groups[4].Value + matchKLRDevice.Groups[5].Value + matchKLRDevice.Groups[6].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKLRDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKLRDevice.Groups[7].Value, 10);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.BLS_MAX;
				// Example: K8 gives 32.
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferDWord * 4;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
				deviceInfo.StrDevicePartsLink = matchKLRDevice.Groups[1].Value + matchKLRDevice.Groups[2].Value + matchKLRDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKLRDevice.Groups[4].Value + matchKLRDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKLRDevice.Groups[6].Value + matchKLRDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.BLS_INDEX_MIN || DataManagerCheck2Define.BLS_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J K/X/Y
			// J network with K1-K4 and X or Y, up to five hex digits. The network is checked
			// against the JX/JY index range.
			Match matchKJXYDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(X|Y)([0-9A-F]{1,5})$");
			if (matchKJXYDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKJXYDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferWord = Convert.ToInt32(matchKJXYDevice.Groups[5].Value, 10);
				formatedDevice = matchKJXYDevice.Groups[1].Value + matchKJXYDevice.Groups[2].Value;
				work = matchKJXYDevice.Groups[4].Value + matchKJXYDevice.Groups[5].Value + matchKJXYDevice.Groups[6].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKJXYDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKJXYDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferWord * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchKJXYDevice.Groups[1].Value + matchKJXYDevice.Groups[2].Value + matchKJXYDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKJXYDevice.Groups[4].Value + matchKJXYDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKJXYDevice.Groups[6].Value + matchKJXYDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JX_JY_INDEX_MIN || DataManagerCheck2Define.JX_JY_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J1\K4X100 with points 16 ends at 0x10F, formatted 'J1\K4X10F'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J K/R/R
			// J network with K5-K8 and X or Y; the same limits as the K1-K4 form.
			Match matchKJXYRDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(X|Y)([0-9A-F]{1,5})$");
			if (matchKJXYRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKJXYRDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferDWord = Convert.ToInt32(matchKJXYRDevice.Groups[5].Value, 10);
				formatedDevice = matchKJXYRDevice.Groups[1].Value + matchKJXYRDevice.Groups[2].Value;
				work = matchKJXYRDevice.Groups[4].Value + matchKJXYRDevice.Groups[5].Value + matchKJXYRDevice.Groups[6].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKJXYRDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKJXYRDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JX_JY_MAX;
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferDWord * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchKJXYRDevice.Groups[1].Value + matchKJXYRDevice.Groups[2].Value + matchKJXYRDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKJXYRDevice.Groups[4].Value + matchKJXYRDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKJXYRDevice.Groups[6].Value + matchKJXYRDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JX_JY_INDEX_MIN || DataManagerCheck2Define.JX_JY_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J K/SB
			// J network with K1-K4 and SB, up to four hex digits, bounded by JSB_MAX.
			Match matchKJSBDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(SB)([0-9A-F]{1,4})$");
			if (matchKJSBDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKJSBDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferWord = Convert.ToInt32(matchKJSBDevice.Groups[5].Value, 10);
				formatedDevice = matchKJSBDevice.Groups[1].Value + matchKJSBDevice.Groups[2].Value;
				work = matchKJSBDevice.Groups[4].Value + matchKJSBDevice.Groups[5].Value + matchKJSBDevice.Groups[6].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKJSBDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKJSBDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferWord * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchKJSBDevice.Groups[1].Value + matchKJSBDevice.Groups[2].Value + matchKJSBDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKJSBDevice.Groups[4].Value + matchKJSBDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKJSBDevice.Groups[6].Value + matchKJSBDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JSB_INDEX_MIN || DataManagerCheck2Define.JSB_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J2\K1SB0 with points 2 ends at 'J2\K1SB1'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J K/SR
			// J network with K5-K8 and SB; the same limits as the K1-K4 SB form.
			Match matchKJSBRDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(SB)([0-9A-F]{1,4})$");
			if (matchKJSBRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKJSBRDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferDWord = Convert.ToInt32(matchKJSBRDevice.Groups[5].Value, 10);
				formatedDevice = matchKJSBRDevice.Groups[1].Value + matchKJSBRDevice.Groups[2].Value;
				work = matchKJSBRDevice.Groups[4].Value + matchKJSBRDevice.Groups[5].Value + matchKJSBRDevice.Groups[6].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKJSBRDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKJSBRDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JSB_MAX;
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferDWord * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchKJSBRDevice.Groups[1].Value + matchKJSBRDevice.Groups[2].Value + matchKJSBRDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKJSBRDevice.Groups[4].Value + matchKJSBRDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKJSBRDevice.Groups[6].Value + matchKJSBRDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JSB_INDEX_MIN || DataManagerCheck2Define.JSB_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J K/B
			// J network with K1-K4 and B, up to five hex digits, bounded by JB_MAX and the JB
			// index range.
			Match matchKJBDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(B)([0-9A-F]{1,5})$");
			if (matchKJBDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKJBDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferWord = Convert.ToInt32(matchKJBDevice.Groups[5].Value, 10);
				formatedDevice = matchKJBDevice.Groups[1].Value + matchKJBDevice.Groups[2].Value;
				work = matchKJBDevice.Groups[4].Value + matchKJBDevice.Groups[5].Value + matchKJBDevice.Groups[6].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKJBDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKJBDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferWord * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchKJBDevice.Groups[1].Value + matchKJBDevice.Groups[2].Value + matchKJBDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKJBDevice.Groups[4].Value + matchKJBDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKJBDevice.Groups[6].Value + matchKJBDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JB_INDEX_MIN || DataManagerCheck2Define.JB_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J1\K4B20 with points 16 ends at 0x2F, formatted 'J1\K4B2F'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J K/BR
			// J network with K5-K8 and B; the device limit is JB_MAX as in the K1-K4 form.
			Match matchKJBRDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(B)([0-9A-F]{1,5})$");
			if (matchKJBRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKJBRDevice.Groups[2].Value, 10);
				extensionSpecificationmodifyBufferDWord = Convert.ToInt32(matchKJBRDevice.Groups[5].Value, 10);
				formatedDevice = matchKJBRDevice.Groups[1].Value + matchKJBRDevice.Groups[2].Value;
				work = matchKJBRDevice.Groups[4].Value + matchKJBRDevice.Groups[5].Value + matchKJBRDevice.Groups[6].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchKJBRDevice.Groups[3].Value + work;
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKJBRDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JB_MAX;
				deviceInfo.IDeviceDegit = extensionSpecificationmodifyBufferDWord * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchKJBRDevice.Groups[1].Value + matchKJBRDevice.Groups[2].Value + matchKJBRDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = matchKJBRDevice.Groups[4].Value + matchKJBRDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsNo = matchKJBRDevice.Groups[6].Value + matchKJBRDevice.Groups[7].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (indexNoExtension < DataManagerCheck2Define.JSB_INDEX_MIN || DataManagerCheck2Define.JSB_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/DX/DY
			// K1-K4 with DX or DY and up to three hex digits. The Low and High mode refusals do
			// not apply, because those patterns are anchored on a leading DX or DY.
			Match matchKDXDYDevice = Regex.Match(formatedDevice, "^(K)([1-4])(DX|DY)([0-9A-F]{1,3})$");
			if (matchKDXDYDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKDXDYDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKDXDYDevice.Groups[1].Value + indexNoExtension.ToString() + matchKDXDYDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKDXDYDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
				// Example: K4DX0 gets a bit width of 16.
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKDXDYDevice.Groups[1].Value + matchKDXDYDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKDXDYDevice.Groups[3].Value + matchKDXDYDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: K4DX0 with points 2 ends at 'K4DX1'.
				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region K/DXR/DYR
			// K5-K8 with DX or DY; otherwise the same as the K1-K4 form.
			Match matchKDXDYRDevice = Regex.Match(formatedDevice, "^(K)([5-8])(DX|DY)([0-9A-F]{1,3})$");
			if (matchKDXDYRDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchKDXDYRDevice.Groups[2].Value, 10);
				deviceInfo.StrDeviceFormat = matchKDXDYRDevice.Groups[1].Value + indexNoExtension.ToString() + matchKDXDYRDevice.Groups[3].Value + "{0:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = false;
				deviceInfo.BDeviceDegit = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchKDXDYRDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Word;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.DX_DY_MAX;
				deviceInfo.IDeviceDegit = indexNoExtension * 4;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = matchKDXDYRDevice.Groups[1].Value + matchKDXDYRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsNo = matchKDXDYRDevice.Groups[3].Value + matchKDXDYRDevice.Groups[4].Value;
				deviceInfo.StrDevicePartsBit = "";

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				int endNo = deviceInfo.IDeviceNo + points - 1;
				if (deviceInfo.IDeviceMax < endNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNo);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region D.n
			// Bit of a word: D number, a dot, and one hex bit digit from 0 to F. Typed Bit, with
			// points counted in bits.
			Match matchInDDevice = Regex.Match(formatedDevice, "^(D)([0-9]{1,8})(\\.)([0-9A-F])$");
			if (matchInDDevice.Success)
			{
				// Two placeholders: decimal word number and hex bit, e.g. 'D{0}.{1:X}'.
				deviceInfo.StrDeviceFormat = matchInDDevice.Groups[1].Value + "{0}" + matchInDDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInDDevice.Groups[2].Value, 10);
				// The bit digit is parsed base 16, so 'A' gives 10.
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInDDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.D_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInDDevice.Groups[1].Value + matchInDDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInDDevice.Groups[3].Value + matchInDDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Bits carry into following words: D100.A with points 10 gives 10 + 9 = 19, so the
				// word is 100 + 19 / 16 = 101.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				// The same example leaves 19 % 16 = 3, so deviceEnd is 'D101.3'.
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				// Only the end word is checked against the limit; the bit part is kept below 16 by
				// the remainder.
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				return new DataManagerCheckResult();
			}
			#endregion
			#region R.n
			// R word with a hex bit digit; the same carry rule as D.n.
			Match matchInRDevice = Regex.Match(formatedDevice, "^(R)([0-9]{1,5})(\\.)([0-9A-F])$");
			if (matchInRDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInRDevice.Groups[1].Value + "{0}" + matchInRDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInRDevice.Groups[2].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInRDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.R_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInRDevice.Groups[1].Value + matchInRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInRDevice.Groups[3].Value + matchInRDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: R5.F with points 2 gives 15 + 1 = 16, which carries to word 6 bit 0, so
				// the end is 'R6.0'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				return new DataManagerCheckResult();
			}
			#endregion
			#region SD.n
			// SD word with a hex bit digit, bounded by SD_MAX.
			Match matchInSDDevice = Regex.Match(formatedDevice, "^(SD)([0-9]{1,5})(\\.)([0-9A-F])$");
			if (matchInSDDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInSDDevice.Groups[1].Value + "{0}" + matchInSDDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInSDDevice.Groups[2].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInSDDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SD_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInSDDevice.Groups[1].Value + matchInSDDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInSDDevice.Groups[3].Value + matchInSDDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: SD10.0 with points 16 stays in word 10 and ends at bit F, giving
				// 'SD10.F'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				return new DataManagerCheckResult();
			}
			#endregion
			#region W.n
			// W word in hex (up to six digits) with a hex bit digit. Both parts use hex
			// placeholders, and the result passes through ConvertToCorrectDeviceName.
			Match matchInWDevice = Regex.Match(formatedDevice, "^(W)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
			if (matchInWDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInWDevice.Groups[1].Value + "{0:X}" + matchInWDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInWDevice.Groups[2].Value, 16);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInWDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = 10117631u;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInWDevice.Groups[1].Value + matchInWDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInWDevice.Groups[3].Value + matchInWDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: W1F.E with points 4 gives 14 + 3 = 17, so the word is 0x1F + 1 = 0x20,
				// bit 1, and the end is 'W20.1'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region SW.n
			// SW word in hex (up to six digits) with a hex bit digit, bounded by SW_MAX.
			Match matchInSWDevice = Regex.Match(formatedDevice, "^(SW)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
			if (matchInSWDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInSWDevice.Groups[1].Value + "{0:X}" + matchInSWDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInSWDevice.Groups[2].Value, 16);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInSWDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.SW_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInSWDevice.Groups[1].Value + matchInSWDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInSWDevice.Groups[3].Value + matchInSWDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: SW0.8 with points 8 ends at bit 15 of word 0, giving 'SW0.F'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region ZR.n
			// ZR word (up to eight decimal digits) with a hex bit digit.
			Match matchInZRDevice = Regex.Match(formatedDevice, "^(ZR)([0-9]{1,8})(\\.)([0-9A-F])$");
			if (matchInZRDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInZRDevice.Groups[1].Value + "{0}" + matchInZRDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInZRDevice.Groups[2].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInZRDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.ZR_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInZRDevice.Groups[1].Value + matchInZRDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInZRDevice.Groups[3].Value + matchInZRDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: ZR0.0 with points 32 gives 31, which carries to word 1 bit 15, so the
				// end is 'ZR1.F'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				return new DataManagerCheckResult();
			}
			#endregion
			#region FD.n
			// FD word from 0 to 4 with a hex bit digit.
			Match matchInFDDevice = Regex.Match(formatedDevice, "^(FD)([0-4]{1})(\\.)([0-9A-F])$");
			if (matchInFDDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInFDDevice.Groups[1].Value + "{0}" + matchInFDDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInFDDevice.Groups[2].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInFDDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.FD_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInFDDevice.Groups[1].Value + matchInFDDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInFDDevice.Groups[3].Value + matchInFDDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: FD0.3 with points 3 gives bit 5 of word 0, so the end is 'FD0.5'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				return new DataManagerCheckResult();
			}
			#endregion
			#region U G.n
			// Unit G bit form with a one- or two-hex-digit unit, checked against the UG limits.
			// The bit part is appended after the qualified device half.
			Match matchInUGDevice = Regex.Match(formatedDevice, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,9})(\\.)([0-9A-F])$");
			if (matchInUGDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchInUGDevice.Groups[2].Value, 16);
				formatedDevice = matchInUGDevice.Groups[1].Value + matchInUGDevice.Groups[2].Value;
				work = matchInUGDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				// The format reads e.g. 'U1\G{0}.{1:X}': the word is decimal and the bit is hex.
				deviceInfo.StrDeviceFormat = formatedDevice + matchInUGDevice.Groups[3].Value + work + matchInUGDevice.Groups[6].Value + "{1:X}";
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInUGDevice.Groups[5].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInUGDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.UG_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchInUGDevice.Groups[1].Value + matchInUGDevice.Groups[2].Value + matchInUGDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInUGDevice.Groups[4].Value + matchInUGDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = matchInUGDevice.Groups[6].Value + matchInUGDevice.Groups[7].Value;

				if (indexNoExtension < DataManagerCheck2Define.UG_INDEX_MIN || DataManagerCheck2Define.UG_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: U1\G10.F with points 2 gives 16, which carries to word 11 bit 0, so the
				// end is 'U1\G11.0'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region U3E G.n
			// Unit G bit form with exactly three hex unit digits, so it never overlaps the
			// previous branch. It is checked against the U3EG limits.
			Match matchInU3EGDevice = Regex.Match(formatedDevice, "^(U)([0-9A-F]{3})(\\\\)(G)([0-9]{1,9})(\\.)([0-9A-F])$");
			if (matchInU3EGDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchInU3EGDevice.Groups[2].Value, 16);
				formatedDevice = matchInU3EGDevice.Groups[1].Value + matchInU3EGDevice.Groups[2].Value;
				work = matchInU3EGDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchInU3EGDevice.Groups[3].Value + work + matchInU3EGDevice.Groups[6].Value + "{1:X}";
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInU3EGDevice.Groups[5].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInU3EGDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EG_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchInU3EGDevice.Groups[1].Value + matchInU3EGDevice.Groups[2].Value + matchInU3EGDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInU3EGDevice.Groups[4].Value + matchInU3EGDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = matchInU3EGDevice.Groups[6].Value + matchInU3EGDevice.Groups[7].Value;

				if (indexNoExtension < DataManagerCheck2Define.U3EG_INDEX_MIN || DataManagerCheck2Define.U3EG_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Same carry rule; e.g. G0.0 with points 16 ends at G0.F.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region U HG.n
			// Unit HG bit form with exactly three hex unit digits, checked against the U3EHG
			// limits. Shorter unit numbers with HG bits match no pattern and fall through to the
			// final refusal.
			Match matchInUHGDevice = Regex.Match(formatedDevice, "^(U)([0-9A-F]{3})(\\\\)(HG)([0-9]{1,9})(\\.)([0-9A-F])$");
			if (matchInUHGDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchInUHGDevice.Groups[2].Value, 16);
				formatedDevice = matchInUHGDevice.Groups[1].Value + matchInUHGDevice.Groups[2].Value;
				work = matchInUHGDevice.Groups[4].Value + "{0}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchInUHGDevice.Groups[3].Value + work + matchInUHGDevice.Groups[6].Value + "{1:X}";
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInUHGDevice.Groups[5].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInUHGDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.U3EHG_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchInUHGDevice.Groups[1].Value + matchInUHGDevice.Groups[2].Value + matchInUHGDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInUHGDevice.Groups[4].Value + matchInUHGDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = matchInUHGDevice.Groups[6].Value + matchInUHGDevice.Groups[7].Value;

				if (indexNoExtension < DataManagerCheck2Define.U3EHG_INDEX_MIN || DataManagerCheck2Define.U3EHG_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: HG5.8 with points 9 gives 8 + 8 = 16, so the end is HG6.0.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J W.n
			// J network W word (up to six hex digits) with a hex bit digit. Both numbers are
			// written in hex.
			Match matchInJWDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(W)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
			if (matchInJWDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchInJWDevice.Groups[2].Value, 10);
				formatedDevice = matchInJWDevice.Groups[1].Value + matchInJWDevice.Groups[2].Value;
				work = matchInJWDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchInJWDevice.Groups[3].Value + work + matchInJWDevice.Groups[6].Value + "{1:X}";
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInJWDevice.Groups[5].Value, 16);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInJWDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JW_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchInJWDevice.Groups[1].Value + matchInJWDevice.Groups[2].Value + matchInJWDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInJWDevice.Groups[4].Value + matchInJWDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = matchInJWDevice.Groups[6].Value + matchInJWDevice.Groups[7].Value;

				if (indexNoExtension < DataManagerCheck2Define.JW_INDEX_MIN || DataManagerCheck2Define.JW_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J1\W10.F with points 17 gives 15 + 16 = 31, so the word is 0x10 + 1 =
				// 0x11, bit 15, and the end is 'J1\W11.F'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region J SW.n
			// J network SW word (up to four hex digits) with a hex bit digit.
			Match matchInJSWDevice = Regex.Match(formatedDevice, "^(J)([0-9]{1,3})(\\\\)(SW)([0-9A-F]{1,4})(\\.)([0-9A-F])$");
			if (matchInJSWDevice.Success)
			{
				indexNoExtension = Convert.ToInt32(matchInJSWDevice.Groups[2].Value, 10);
				formatedDevice = matchInJSWDevice.Groups[1].Value + matchInJSWDevice.Groups[2].Value;
				work = matchInJSWDevice.Groups[4].Value + "{0:X}";
				formatedDevice = AddStringQualification(formatedDevice, assignmentString, qualificationStringExtension, indexNoStringExtension);
				work = AddStringQualification(work, "", qualificationStringDevice, indexNoStringDevice);
				deviceInfo.StrDeviceFormat = formatedDevice + matchInJSWDevice.Groups[3].Value + work + matchInJSWDevice.Groups[6].Value + "{1:X}";
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInJSWDevice.Groups[5].Value, 16);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInJSWDevice.Groups[7].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.JSW_MAX;
				deviceInfo.StrDevice = ConvertToCorrectDeviceName(device);
				deviceInfo.StrDevicePartsLink = matchInJSWDevice.Groups[1].Value + matchInJSWDevice.Groups[2].Value + matchInJSWDevice.Groups[3].Value;
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInJSWDevice.Groups[4].Value + matchInJSWDevice.Groups[5].Value;
				deviceInfo.StrDevicePartsBit = matchInJSWDevice.Groups[6].Value + matchInJSWDevice.Groups[7].Value;

				if (indexNoExtension < DataManagerCheck2Define.JSW_INDEX_MIN || DataManagerCheck2Define.JSW_INDEX_MAX < indexNoExtension)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}
				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: J1\SW0.0 with points 16 stays in word 0, so the end is 'J1\SW0.F'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
				return new DataManagerCheckResult();
			}
			#endregion
			#region RD.n
			// RD word (up to seven decimal digits) with a hex bit digit.
			Match matchInRDVDevice = Regex.Match(formatedDevice, "^(RD)([0-9]{1,7})(\\.)([0-9A-F])$");
			if (matchInRDVDevice.Success)
			{
				deviceInfo.StrDeviceFormat = matchInRDVDevice.Groups[1].Value + "{0}" + matchInRDVDevice.Groups[3].Value + "{1:X}";
				deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, assignmentString, qualificationStringDevice, indexNoStringDevice);
				deviceInfo.BNormalOnly = true;
				deviceInfo.BBitExpression = true;
				deviceInfo.IDeviceNo = Convert.ToInt32(matchInRDVDevice.Groups[2].Value, 10);
				deviceInfo.IDeviceBit = Convert.ToInt32(matchInRDVDevice.Groups[4].Value, 16);
				deviceInfo.DeviceType = DeviceType.Bit;
				deviceInfo.IDeviceMax = DataManagerCheck2Define.RD_MAX;
				deviceInfo.StrDevice = String.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
				deviceInfo.StrDevicePartsLink = "";
				deviceInfo.StrDevicePartsDegit = "";
				deviceInfo.StrDevicePartsNo = matchInRDVDevice.Groups[1].Value + matchInRDVDevice.Groups[2].Value;
				deviceInfo.StrDevicePartsBit = matchInRDVDevice.Groups[3].Value + matchInRDVDevice.Groups[4].Value;

				if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				// Example: RD0.1 with points 48 gives 1 + 47 = 48, so the end is word 3 bit 0,
				// 'RD3.0'.
				int endNoWord = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 0x10);
				int endNoBit = (deviceInfo.IDeviceBit + points - 1) % 0x10;
				if (deviceInfo.IDeviceMax < endNoWord)
				{
					return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
				}

				deviceEnd = String.Format(deviceInfo.StrDeviceFormat, endNoWord, endNoBit);
				return new DataManagerCheckResult();
			}
			#endregion
			#region unknown
			// A name that matches no pattern is refused. deviceInfo keeps the encoded codes copied
			// earlier but gets no format, number or type.
			return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
			#endregion
		}
	}
}
