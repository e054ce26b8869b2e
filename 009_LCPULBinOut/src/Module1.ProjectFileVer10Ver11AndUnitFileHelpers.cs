/*
 * Maps logging settings between LoggingSettingData objects and fixed byte layouts, addressing
 * every field by raw offset. The readers take the code page first, then the name, a 128-entry
 * device table with its index table, and the type, interval, trigger, line, CSV, save and
 * forwarding blocks. The writers push the same fields back. Each setting reader and writer stores
 * the code page in the static CSettingBinary.m_iUnitCodePage, and ReadLoggingTypeData decodes
 * names with it, so a setting block must be handled before type data. The remaining helpers fill
 * small unit-file records, compute block sizes from count or flag words, and pass stored values to
 * DeleteString.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using ProjectFileVer1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using ProjectFileVer7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using ProjectFileVer8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8;
using ProjectFileVer9 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using ProjectFileVer10 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;
using ProjectFileVer11 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11;
using UnitFileVer1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using UnitFileVer4 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4;
using UnitFileVer7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using UnitFileVer8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;

	partial class Module1
	{
		/// <summary>
		/// Decodes a version-10 block by fixed offsets. The 128 device records of 41 bytes start at
		/// 0, so 128 × 41 = 5248 puts the type byte right after them. The 128 four-byte indexes at
		/// 5319 end at 5319 + 512 = 5831, where the trigger block starts.
		/// </summary>
		internal static unsafe LoggingSettingData ReadLoggingSettingVer10(ProjectFileVer10._LOGGINGSETTINGDATASTRUCT_VER10* t)
		{
			LoggingSettingData setting = new LoggingSettingData();
			byte* raw = (byte*)t;
			int* codePage = (int*)(raw + 6574);
			// A zero code page is replaced by 932 both in the result and in the source buffer
			// itself, because the fallback is written back through the pointer.
			if (*codePage == 0)
			{
				*codePage = 932;
			}
			setting.ICodePage = *codePage;
			// Shared with ReadLoggingTypeData, which decodes names with this code page, so it must
			// be set before that method runs.
			CSettingBinary.m_iUnitCodePage = *codePage;
			setting.StrLoggingName = GetStringFromBinary32((StringField32*)(raw + 6542));
			int index = 0;
			LoggingLineData lineData;
			byte* device = raw;
			byte* deviceIndex = raw + 5319;
			LoggingTypeData typeData;
			// Copies exactly 128 entries, with the two cursors advancing in step: 41 bytes per
			// device record and 4 bytes per index.
			do
			{
				DeviceData deviceData = GetDeviceDataVer8((ProjectFileVer8._DEVICEDATASTRUCT_8*)device);
				setting.DeviceDataArray[index] = deviceData;
				setting.IDeviceDataIndexArray[index] = *(int*)deviceIndex;
				index += 1;
				device += 41;
				deviceIndex += 4;
			} while (index < 128);
			typeData = new LoggingTypeData();
			// The signed byte is widened and cast, so a value outside the enum passes through
			// unchanged rather than failing.
			typeData.LoggingType = (LoggingType)(int)(*(sbyte*)(raw + 5248));
			setting.LoggingTypeData = typeData;
			setting.LoggingIntervalData = GetLoggingIntervalDataVer1((ProjectFileVer1._LOGGINGINTERVALDATASTRUCT*)(raw + 5249));
			setting.LoggingTriggerData = GetLoggingTriggerDataVer1((ProjectFileVer1._LOGGINGTRIGGERDATASTRUCT*)(raw + 5831));
			lineData = new LoggingLineData();
			// The 8-byte line block is read in place as two ints at 5890 and 5894, ending where
			// the CSV block at 5898 begins.
			lineData.IBeforeTriggerRecordLineValue = *(int*)(raw + 5890);
			lineData.IAfterTriggerRecordLineValue = *(int*)(raw + 5890 + 4);
			setting.LoggingLineData = lineData;
			setting.LoggingCsvData = GetLoggingCsvDataVer1((ProjectFileVer1._LOGGINGCSVDATASTRUCT*)(raw + 5898));
			setting.LoggingSaveData = GetLoggingSaveDataVer1((ProjectFileVer1._LOGGINGSAVEDATASTRUCT*)(raw + 6493));
			setting.LoggingForwardSetting = GetLoggingForwardSetting((ProjectFileVer10._LOGGINGFORWARDSETTING_10*)(raw + 6578));
			// These three fields sit after the forwarding block at 6876, 6877 and 6941, and they
			// overwrite the matching properties on the objects just returned by GetLoggingSaveDataVer1 and GetLoggingForwardSetting.
			setting.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(int)(sbyte)(*(raw + 6876));
			setting.LoggingSaveData.strSaveFileFormat = GetStringFromBinary64((StringField64*)(raw + 6877));
			setting.LoggingForwardSetting.BExtendForwardSetting = *(raw + 6941);
			return setting;
		}
		/// <summary>
		/// Builds a version-11 block in two passes, first from a fresh LoggingSettingData and then
		/// from src. Because of the first pass, the trigger, line and specified-period blocks that
		/// src skips for its logging type hold default contents rather than whatever the buffer
		/// held before.
		/// </summary>
		internal static unsafe ProjectFileVer11._LOGGINGSETTINGDATASTRUCT_VER11* WriteLoggingSettingVer11(ProjectFileVer11._LOGGINGSETTINGDATASTRUCT_VER11* t, LoggingSettingData src)
		{
			LoggingSettingData defaults;
			int index, defaultIndex;
			byte* raw = (byte*)t;
			int* codePage;
			// A zero code page in src falls back to the system ANSI code page from
			// Encoding.Default.
			if (src.ICodePage == 0)
			{
				codePage = (int*)(raw + 6620);
				*codePage = Encoding.Default.CodePage;
			}
			else
			{
				codePage = (int*)(raw + 6620);
				*codePage = src.ICodePage;
			}
			CSettingBinary.m_iUnitCodePage = *codePage;
			defaults = new LoggingSettingData();
			// The default name and device table written here are replaced by the values from src
			// further down.
			SetStringToBinary32((StringField32*)(raw + 6588), defaults.StrLoggingName);
			defaultIndex = 0;
			byte* deviceIndex, device;
			byte* defaultDevice = raw;
			byte* defaultDeviceIndex = raw + 5324;
			do
			{
				ConvertDEVICEDATASTRUCT_7((ProjectFileVer7._DEVICEDATASTRUCT_7*)defaultDevice, defaults.DeviceDataArray[defaultIndex]);
				*(int*)defaultDeviceIndex = defaults.IDeviceDataIndexArray[defaultIndex];
				defaultIndex += 1;
				defaultDeviceIndex += 4;
				defaultDevice += 41;
			} while (defaultIndex < 128);
			LoggingTypeData typeData;
			LoggingTypeData defaultTypeData = defaults.LoggingTypeData;
			*(sbyte*)(raw + 5248) = (sbyte)(int)defaultTypeData.LoggingType;
			ConvertLOGGINGINTERVALDATASTRUCT_7((ProjectFileVer7._LOGGINGINTERVALDATASTRUCT_7*)(raw + 5249), defaults.LoggingIntervalData);
			SetLoggingTriggerDataStructVer1((ProjectFileVer1._LOGGINGTRIGGERDATASTRUCT*)(raw + 5836), defaults.LoggingTriggerData);
			SetLoggingSpecifiedPeriodDataStruct((ProjectFileVer9._LOGGINGSPECIFIEDPERIODSTRUCT*)(raw + 5895), defaults.LoggingSpecifiedPeriodData);
			SetLoggingLineDataStructVer1((ProjectFileVer1._LOGGINGLINEDATASTRUCT*)(raw + 5936), defaults.LoggingLineData);
			SetLoggingCsvDataStructVer1((ProjectFileVer1._LOGGINGCSVDATASTRUCT*)(raw + 5944), defaults.LoggingCsvData);
			SetLoggingSaveDataStructVer1((ProjectFileVer1._LOGGINGSAVEDATASTRUCT*)(raw + 6539), defaults.LoggingSaveData);
			SetLoggingForwardSettingStruct((ProjectFileVer10._LOGGINGFORWARDSETTING_10*)(raw + 6624), defaults.LoggingForwardSetting);
			SetStringToBinary32((StringField32*)(raw + 6588), src.StrLoggingName);
			index = 0;
			device = raw;
			deviceIndex = raw + 5324;
			do
			{
				ConvertDEVICEDATASTRUCT_7((ProjectFileVer7._DEVICEDATASTRUCT_7*)device, src.DeviceDataArray[index]);
				*(int*)deviceIndex = src.IDeviceDataIndexArray[index];
				index += 1;
				deviceIndex += 4;
				device += 41;
			} while (index < 128);
			typeData = src.LoggingTypeData;
			*(sbyte*)(raw + 5248) = (sbyte)(int)typeData.LoggingType;
			ConvertLOGGINGINTERVALDATASTRUCT_7((ProjectFileVer7._LOGGINGINTERVALDATASTRUCT_7*)(raw + 5249), src.LoggingIntervalData);
			// Trigger and line data are written only for Trigger logging, and the specified period
			// only for Specified, so other types keep the defaults from the first pass.
			if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
			{
				SetLoggingTriggerDataStructVer1((ProjectFileVer1._LOGGINGTRIGGERDATASTRUCT*)(raw + 5836), src.LoggingTriggerData);
				SetLoggingLineDataStructVer1((ProjectFileVer1._LOGGINGLINEDATASTRUCT*)(raw + 5936), src.LoggingLineData);
			}
			if (src.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
			{
				SetLoggingSpecifiedPeriodDataStruct((ProjectFileVer9._LOGGINGSPECIFIEDPERIODSTRUCT*)(raw + 5895), src.LoggingSpecifiedPeriodData);
			}
			SetLoggingCsvDataStructVer1((ProjectFileVer1._LOGGINGCSVDATASTRUCT*)(raw + 5944), src.LoggingCsvData);
			SetLoggingSaveDataStructVer1((ProjectFileVer1._LOGGINGSAVEDATASTRUCT*)(raw + 6539), src.LoggingSaveData);
			SetLoggingForwardSettingStruct((ProjectFileVer10._LOGGINGFORWARDSETTING_10*)(raw + 6624), src.LoggingForwardSetting);
			return t;
		}
		/// <summary>
		/// Unlike version 10, there is no zero fallback: whatever int sits at 6620, including zero,
		/// goes into both the result and m_iUnitCodePage. Offsets follow the same packing, with a
		/// 41-byte specified-period block at 5895 between the trigger data and the line data at
		/// 5936.
		/// </summary>
		internal static unsafe LoggingSettingData ReadLoggingSettingVer11(ProjectFileVer11._LOGGINGSETTINGDATASTRUCT_VER11* t)
		{
			LoggingSettingData setting = new LoggingSettingData();
			byte* raw = (byte*)t;
			setting.ICodePage = *(int*)(raw + 6620);
			CSettingBinary.m_iUnitCodePage = *(int*)(raw + 6620);
			setting.StrLoggingName = GetStringFromBinary32((StringField32*)(raw + 6588));
			int index = 0;
			LoggingLineData lineData;
			byte* deviceIndex;
			byte* device = raw;
			deviceIndex = raw + 5324;
			LoggingTypeData typeData;
			do
			{
				DeviceData deviceData = ConvertDEVICEDATASTRUCT_7((ProjectFileVer7._DEVICEDATASTRUCT_7*)device);
				setting.DeviceDataArray[index] = deviceData;
				setting.IDeviceDataIndexArray[index] = *(int*)deviceIndex;
				index += 1;
				deviceIndex += 4;
				device += 41;
			} while (index < 128);
			typeData = new LoggingTypeData();
			typeData.LoggingType = (LoggingType)(int)(*(sbyte*)(raw + 5248));
			setting.LoggingTypeData = typeData;
			setting.LoggingIntervalData = ConvertLOGGINGINTERVALDATASTRUCT_7((ProjectFileVer7._LOGGINGINTERVALDATASTRUCT_7*)(raw + 5249));
			setting.LoggingTriggerData = GetLoggingTriggerDataVer1((ProjectFileVer1._LOGGINGTRIGGERDATASTRUCT*)(raw + 5836));
			setting.LoggingSpecifiedPeriodData = GetLoggingSpecifiedPeriodData((ProjectFileVer9._LOGGINGSPECIFIEDPERIODSTRUCT*)(raw + 5895));
			lineData = new LoggingLineData();
			lineData.IBeforeTriggerRecordLineValue = *(int*)(raw + 5936);
			lineData.IAfterTriggerRecordLineValue = *(int*)(raw + 5936 + 4);
			setting.LoggingLineData = lineData;
			setting.LoggingCsvData = GetLoggingCsvDataVer1((ProjectFileVer1._LOGGINGCSVDATASTRUCT*)(raw + 5944));
			setting.LoggingSaveData = GetLoggingSaveDataVer1((ProjectFileVer1._LOGGINGSAVEDATASTRUCT*)(raw + 6539));
			setting.LoggingForwardSetting = GetLoggingForwardSetting((ProjectFileVer10._LOGGINGFORWARDSETTING_10*)(raw + 6624));
			return setting;
		}
		/// <summary>
		/// Fills a 10-byte expression device record. Bytes 0 and 1 hold the intermediate device and
		/// extension codes, and offsets 2, 4, 6 and 8 hold the device number, extension device
		/// number, device modification and extension modification. The device number is cast
		/// unchecked, so values above 32767 keep only their low 16 bits. A null src leaves the
		/// record untouched.
		/// </summary>
		internal static unsafe UnitFileVer1._EXPRESSIONDEVICESTRUCT* WriteExpressionDevice(UnitFileVer1._EXPRESSIONDEVICESTRUCT* t, DeviceInfo src)
		{
			if (!(src == null))
			{
				byte* raw = (byte*)t;
				*raw = src.IIntermediateCodeDevice;
				*(short*)(raw + 2) = unchecked((short)src.IDeviceNo);
				*(ushort*)(raw + 6) = src.IDeviceModification;
				*(raw + 1) = src.IIntermediateCodeExtension;
				*(ushort*)(raw + 4) = src.IExtensionDeviceNo;
				*(ushort*)(raw + 8) = src.IExtensionModification;
			}
			return t;
		}
		/// <summary>
		/// The size is a 4-byte header holding two ushort counts, plus 8 bytes per entry of the
		/// first count and 10 per entry of the second. Counts 3 and 2 give 3 × 8 + 2 × 10 + 4 = 48.
		/// </summary>
		internal static unsafe uint GetDeviceDataConSize(UnitFileVer1.tagDeviceDataConStruct* t)
		{
			return *(ushort*)t * 8u + *(ushort*)((byte*)t + 2) * 10u + 4u;
		}
		/// <summary>
		/// Passes each nonzero string address stored from offset 14 to DeleteString, cast to a pointer,
		/// and skips zero values.
		/// </summary>
		internal static unsafe void FreeLoggingForwardSettingVer4(UnitFileVer4.tagLoggingForwardSetting* t)
		{
			byte* raw = (byte*)t;
			IntPtr fourth;
			IntPtr third;
			IntPtr second;
			IntPtr first = *(IntPtr*)(raw + 14);
			if (first != IntPtr.Zero)
			{
				DeleteString((void*)first);
			}
			second = *(IntPtr*)(raw + 14 + sizeof(IntPtr));
			if (second != IntPtr.Zero)
			{
				DeleteString((void*)second);
			}
			third = *(IntPtr*)(raw + 14 + 2 * sizeof(IntPtr));
			if (third != IntPtr.Zero)
			{
				DeleteString((void*)third);
			}
			fourth = *(IntPtr*)(raw + 14 + 3 * sizeof(IntPtr));
			if (fourth != IntPtr.Zero)
			{
				DeleteString((void*)fourth);
			}
		}
		/// <summary>
		/// Returns 0 when the leading flag word is 0. Otherwise it starts at 2 for that word and,
		/// for each of the 16 bits that is set, adds 2 plus the ushort length read at the current
		/// entry cursor.
		/// </summary>
		internal static unsafe uint GetExtendFunctionSizeVer4(UnitFileVer4.tagExtendFunction* t)
		{
			byte* entry;
			int bit;
			uint size = 0u;
			ushort flags = *(ushort*)t;
			if (flags != 0)
			{
				size = 2u;
				bit = 0;
				entry = (byte*)t + 2;
				do
				{
					if ((1 << bit & flags) != 0)
					{
						size = *(ushort*)entry + size + 2u;
						entry += 6;
					}
					bit += 1;
					entry += 6;
				} while (bit < 16);
			}
			return size;
		}
		/// <summary>
		/// Same offsets and zero checks as the version-4 form.
		/// </summary>
		internal static unsafe void FreeLoggingForwardSettingVer7(UnitFileVer7.tagLoggingForwardSetting* t)
		{
			byte* raw = (byte*)t;
			IntPtr fourth;
			IntPtr third;
			IntPtr second;
			IntPtr first = *(IntPtr*)(raw + 14);
			if (first != IntPtr.Zero)
			{
				DeleteString((void*)first);
			}
			second = *(IntPtr*)(raw + 14 + sizeof(IntPtr));
			if (second != IntPtr.Zero)
			{
				DeleteString((void*)second);
			}
			third = *(IntPtr*)(raw + 14 + 2 * sizeof(IntPtr));
			if (third != IntPtr.Zero)
			{
				DeleteString((void*)third);
			}
			fourth = *(IntPtr*)(raw + 14 + 3 * sizeof(IntPtr));
			if (fourth != IntPtr.Zero)
			{
				DeleteString((void*)fourth);
			}
		}
		/// <summary>
		/// Same flag-driven accumulation as the version-4 form, starting at 2 and adding 2 plus the
		/// stored length for each set bit.
		/// </summary>
		internal static unsafe uint GetExtendFunctionSizeVer7(UnitFileVer7.tagExtendFunction* t)
		{
			byte* entry;
			int bit;
			uint size = 0u;
			ushort flags = *(ushort*)t;
			if (flags != 0)
			{
				size = 2u;
				bit = 0;
				entry = (byte*)t + 2;
				do
				{
					if ((1 << bit & flags) != 0)
					{
						size = *(ushort*)entry + size + 2u;
						entry += 6;
					}
					bit += 1;
					entry += 6;
				} while (bit < 16);
			}
			return size;
		}
		/// <summary>
		/// Same offsets and zero checks as the version-4 form.
		/// </summary>
		internal static unsafe void FreeLoggingForwardSettingVer8(UnitFileVer8.tagLoggingForwardSetting* t)
		{
			byte* raw = (byte*)t;
			IntPtr fourth;
			IntPtr third;
			IntPtr second;
			IntPtr first = *(IntPtr*)(raw + 14);
			if (first != IntPtr.Zero)
			{
				DeleteString((void*)first);
			}
			second = *(IntPtr*)(raw + 14 + sizeof(IntPtr));
			if (second != IntPtr.Zero)
			{
				DeleteString((void*)second);
			}
			third = *(IntPtr*)(raw + 14 + 2 * sizeof(IntPtr));
			if (third != IntPtr.Zero)
			{
				DeleteString((void*)third);
			}
			fourth = *(IntPtr*)(raw + 14 + 3 * sizeof(IntPtr));
			if (fourth != IntPtr.Zero)
			{
				DeleteString((void*)fourth);
			}
		}
		internal static unsafe void ReleaseExtendSaveSettingVer8(UnitFileVer8.tagExtendSaveSetting* t)
		{
		}
		internal static unsafe void ReleaseExtendLoggingForwardSettingVer8(UnitFileVer8.tagExtendLoggingForwardSetting* t)
		{
		}
		/// <summary>
		/// Entries are 6 bytes apart starting at offset 2, whether or not their bit is set. For
		/// flags 0x0005, bits 0 and 2 read lengths at offsets 2 and 14; lengths 10 and 4 give 2 +
		/// (10 + 2) + (4 + 2) = 20.
		/// </summary>
		internal static unsafe uint GetExtendFunctionSizeVer8(UnitFileVer8.tagExtendFunction* t)
		{
			int bit;
			uint size = 0u;
			byte* entry;
			ushort flags = *(ushort*)t;
			if (flags != 0)
			{
				size = 2u;
				bit = 0;
				entry = (byte*)t + 2;
				do
				{
					if ((1 << bit & flags) != 0)
					{
						size = *(ushort*)entry + size + 2u;
					}
					bit += 1;
					entry += 6;
				} while (bit < 16);
			}
			return size;
		}
		/// <summary>
		/// Stamps DataManager.UnitFileVersion at offset 0 and the system ANSI code page at offset
		/// 2. The unchecked cast keeps the low 16 bits, so 65001 reads back correctly when the
		/// field is treated as unsigned.
		/// </summary>
		internal static unsafe UnitFileVer1._tagUnitFileInfo* InitUnitFileInfo(UnitFileVer1._tagUnitFileInfo* t)
		{
			*(ushort*)t = DataManager.UnitFileVersion;
			*(short*)((byte*)t + 2) = unchecked((short)Encoding.Default.CodePage);
			return t;
		}
		internal static unsafe UnitFileVer1.tagLoggingTypeDataStruct* WriteLoggingTypeData(UnitFileVer1.tagLoggingTypeDataStruct* t, LoggingSettingData src)
		{
			if (!(src == null))
			{
				sbyte* raw = (sbyte*)t;
				// Type codes are 0 for Continuous, 1 for Trigger and 2 for Specified, matching
				// ReadLoggingTypeData. Any other type leaves byte 0 as it was.
				if (src.LoggingTypeData.LoggingType == LoggingType.Always)
				{
					raw[0] = 0;
				}
				else if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
				{
					raw[0] = 1;
				}
				else if (src.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
				{
					raw[0] = 2;
				}
				raw[1] = 0;
				raw[2] = 2;
				// The name goes through WriteFieldUnterminated into a 32-byte field covering offsets 3 to 34. Byte 35
				// is zeroed so that a terminator scan starting at offset 3 stops there even when
				// the field is full.
				WriteFieldUnterminated(src.StrLoggingName, raw + 3, 32);
				raw[35] = 0;
			}
			return t;
		}
		/// <summary>
		/// Decodes into the passed object rather than returning a new one. An unknown type byte
		/// leaves the LoggingTypeData at its constructor default.
		/// </summary>
		internal static unsafe void ReadLoggingTypeData(UnitFileVer1.tagLoggingTypeDataStruct* t, LoggingSettingData src)
		{
			sbyte* end;
			LoggingTypeData typeData = new LoggingTypeData();
			sbyte* start;
			sbyte* name;
			byte type = *(byte*)t;
			if (type == 0)
			{
				typeData.LoggingType = LoggingType.Always;
			}
			else if (type == 1)
			{
				typeData.LoggingType = LoggingType.Trigger;
			}
			else if (type == 2)
			{
				typeData.LoggingType = LoggingType.SpecifiedPeriod;
			}
			src.LoggingTypeData = typeData;
			name = (sbyte*)t + 3;
			start = name;
			end = start;
			// The scan only decides whether the name is empty; if the first byte is zero,
			// StrLoggingName keeps its previous value. The length actually used comes from strnlen
			// capped at 32, decoded with m_iUnitCodePage, which must already be set.
			if (*start != 0)
			{
				do
				{
					end += 1;
				} while (*end != 0);
			}
			if (!(end - start <= 0L))
			{
				src.StrLoggingName = new string(name, 0, (int)strnlen(name, 32u), Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage));
			}
		}
		/// <summary>
		/// Writes the type code at offset 2 and its element size at 4. Codes 0, 1 and 3 take 2
		/// bytes, codes 2, 4 and 5 take 4, code 6 takes 8, and any other code uses src.ISize. For
		/// example, DataType 3 is stored as 2 with size 4.
		/// </summary>
		internal static unsafe UnitFileVer1.tagDeviceDataStruct* WriteDeviceData(UnitFileVer1.tagDeviceDataStruct* t, DeviceData src)
		{
			if (!(src == null))
			{
				byte* raw = (byte*)t;
				OutputTypeData outputType;
				ushort storedType;
				// A DataType of 0 wraps to 0xFFFF here and therefore takes the ISize branch.
				ushort dataType = (ushort)((ushort)(int)src.DataType - 1u);
				*(ushort*)(raw + 2) = dataType;
				switch (dataType)
				{
				case 0:
				case 1:
				case 3:
					*(short*)(raw + 4) = 2;
					break;
				case 2:
				case 4:
				case 5:
					*(short*)(raw + 4) = 4;
					break;
				case 6:
					*(short*)(raw + 4) = 8;
					break;
				default:
					*(short*)(raw + 4) = unchecked((short)src.ISize);
					break;
				}
				storedType = *(ushort*)(raw + 2);
				// Only stored codes 1 through 6 get an output word at offset 6; code 0 and the
				// ISize codes leave it untouched. The low byte holds NumberCsvOutputType and the
				// high byte IDigit, so output type 1 with 3 digits gives 0x0301.
				if (storedType > 0u && storedType < 7u)
				{
					outputType = src.OutputTypeData;
					*(ushort*)(raw + 6) = (ushort)(int)outputType.NumberCsvOutputType;
					uint digit = (uint)(ushort)outputType.IDigit << 8;
					*(short*)(raw + 6) = unchecked((short)(*(ushort*)(raw + 6) | (ushort)digit));
				}
			}
			return t;
		}
	}
