/*
 * Copies logging settings between LoggingSettingData and two fixed binary layouts, Ver15 and
 * Ver16, by reading and writing at hard-coded byte offsets from the block start. It also encodes
 * the 10-byte event record used inside the Ver17 trigger block. Both layouts keep the device
 * records, the index array and the type, interval, trigger, line and CSV blocks at the same
 * offsets below 94488; they differ from the save block onward. Each setter writes a fresh default
 * object over the fields before writing the caller's values. Each getter stores the code page in
 * CSettingBinary2.m_iUnitCodePage before converting any string.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer16;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer17;

internal partial class Module1
{
	/// <summary>
	/// Fills a Ver15 logging block from src and returns the same pointer. Device i starts at i *
	/// 710, so device 127 starts at 90170 and ends at 90880, where the type block begins. The 128
	/// four-byte indices run from 91883 up to 92395, where the trigger block begins.
	/// </summary>
	internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER15* SetLoggingSetting(_LOGGINGSETTINGDATASTRUCT_VER15* s, LoggingSettingData src)
	{
		byte* b = (byte*)s;
		int* codePage = (int*)(b + 95883);
		// A zero code page in src means unset, so the process default encoding's code page is
		// stored instead. The stored value, not src.ICodePage, is what reaches CSettingBinary2.
		if (src.ICodePage == 0)
		{
			*codePage = Encoding.Default.CodePage;
		}
		else
		{
			*codePage = src.ICodePage;
		}
		// This is set before any StringToArray call below runs.
		CSettingBinary2.m_iUnitCodePage = *codePage;
		// First pass: each mapped field gets the value of a fresh LoggingSettingData. Anything src
		// skips later therefore holds these defaults rather than the buffer's earlier bytes; this
		// covers the trigger and line blocks when the type is not Trigger.
		LoggingSettingData dst = new LoggingSettingData();
		StringToArray((LoggingNameBuffer*)(b + 95819), dst.StrLoggingName);
		for (int i = 0; i < 128; i++)
		{
			SetDeviceDataVer12((_DEVICEDATASTRUCT_12*)(b + i * 710), dst.DeviceDataArray[i]);
			*(int*)(b + 91883 + i * 4) = dst.IDeviceDataIndexArray[i];
		}
		SetLoggingTypeData(ref *(_LOGGINGTYPEDATASTRUCT_12*)(b + 90880), dst.LoggingTypeData);
		SetLoggingIntervalData(ref *(_LOGGINGINTERVALDATASTRUCT_12*)(b + 91004), dst.LoggingIntervalData);
		SetLoggingTriggerData(ref *(_LOGGINGTRIGGERDATASTRUCT_12*)(b + 92395), dst.LoggingTriggerData);
		ToLoggingLineDataStructure((_LOGGINGLINEDATASTRUCT_9*)(b + 93254), dst.LoggingLineData);
		SetLoggingCsvData(ref *(_LOGGINGCSVDATASTRUCT_12*)(b + 93262), dst.LoggingCsvData);
		SetLoggingSaveDataVer13((_LOGGINGSAVEDATASTRUCT_13*)(b + 94488), dst.LoggingSaveData);
		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)(b + 95887), dst.LoggingForwardSetting);
		*(sbyte*)(b + 97378) = 0;
		*(sbyte*)(b + 97379) = 0;
		*(long*)(b + 97380) = 0L;
		*(long*)(b + 97388) = 0L;
		// Both CRC presence flags were cleared just above, so a null CRC in src reads back as
		// absent. From here on, the second pass writes src's values over the same offsets.
		StringToArray((LoggingNameBuffer*)(b + 95819), src.StrLoggingName);
		for (int j = 0; j < 128; j++)
		{
			SetDeviceDataVer12((_DEVICEDATASTRUCT_12*)(b + j * 710), src.DeviceDataArray[j]);
			*(int*)(b + 91883 + j * 4) = src.IDeviceDataIndexArray[j];
		}
		SetLoggingTypeData(ref *(_LOGGINGTYPEDATASTRUCT_12*)(b + 90880), src.LoggingTypeData);
		SetLoggingIntervalData(ref *(_LOGGINGINTERVALDATASTRUCT_12*)(b + 91004), src.LoggingIntervalData);
		// Trigger and line-count data are written only for trigger logging. For other types these
		// two blocks keep the defaults from the first pass.
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			SetLoggingTriggerData(ref *(_LOGGINGTRIGGERDATASTRUCT_12*)(b + 92395), src.LoggingTriggerData);
			ToLoggingLineDataStructure((_LOGGINGLINEDATASTRUCT_9*)(b + 93254), src.LoggingLineData);
		}
		SetLoggingCsvData(ref *(_LOGGINGCSVDATASTRUCT_12*)(b + 93262), src.LoggingCsvData);
		SetLoggingSaveDataVer13((_LOGGINGSAVEDATASTRUCT_13*)(b + 94488), src.LoggingSaveData);
		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)(b + 95887), src.LoggingForwardSetting);
		*(b + 96864) = (byte)src.LoggingSaveData.BFormatSettingEnable;
		// The enable byte at 96864 and this 512-byte format buffer (96865 up to 97377) sit 977 and
		// 978 bytes past the forward block at 95887. Ver16 keeps the same relative places.
		StringToArray((SaveFileFormatBuffer*)(b + 96865), src.LoggingSaveData.strSaveFileFormat);
		*(b + 97377) = src.LoggingForwardSetting.BExtendForwardSetting;
		// Each CRC pairs a presence byte with an eight-byte value. The ulong goes through a long
		// cast, which keeps the same 64 bits in C#'s default unchecked context, and the getter
		// casts it back.
		if (src.GvlCRC.HasValue)
		{
			*(sbyte*)(b + 97378) = 1;
			*(long*)(b + 97380) = (long)src.GvlCRC.Value;
		}
		if (src.ProgramFileCRC.HasValue)
		{
			*(sbyte*)(b + 97379) = 1;
			*(long*)(b + 97388) = (long)src.ProgramFileCRC.Value;
		}
		return s;
	}
	/// <summary>
	/// Reads a Ver15 block into a new LoggingSettingData. It also writes to the block: a stored
	/// zero code page is replaced by 932 in the buffer itself before being used.
	/// </summary>
	internal static unsafe LoggingSettingData GetLoggingSetting(_LOGGINGSETTINGDATASTRUCT_VER15* s)
	{
		byte* b = (byte*)s;
		LoggingSettingData dst = new LoggingSettingData();
		int* codePage = (int*)(b + 95883);
		if (*codePage == 0)
		{
			*codePage = 932;
		}
		dst.ICodePage = *codePage;
		CSettingBinary2.m_iUnitCodePage = *codePage;
		dst.StrLoggingName = ArrayToString((LoggingNameBuffer*)(b + 95819));
		for (int i = 0; i < 128; i++)
		{
			dst.DeviceDataArray[i] = GetDeviceDataVer12((_DEVICEDATASTRUCT_12*)(b + i * 710));
			dst.IDeviceDataIndexArray[i] = *(int*)(b + 91883 + i * 4);
		}
		dst.LoggingTypeData = GetLoggingTypeData(ref *(_LOGGINGTYPEDATASTRUCT_12*)(b + 90880));
		dst.LoggingIntervalData = GetLoggingIntervalData(ref *(_LOGGINGINTERVALDATASTRUCT_12*)(b + 91004));
		// Unlike the setter, this reads the trigger and line data whatever the logging type is.
		dst.LoggingTriggerData = GetLoggingTriggerData(ref *(_LOGGINGTRIGGERDATASTRUCT_12*)(b + 92395));
		// The line data is two ints read directly, before-trigger at 93254 and after-trigger at
		// 93258. They end at 93262, where the CSV block starts.
		LoggingLineData o4 = new LoggingLineData();
		o4.IBeforeTriggerRecordLineValue = *(int*)(b + 93254);
		o4.IAfterTriggerRecordLineValue = *(int*)(b + 93254 + 4);
		dst.LoggingLineData = o4;
		dst.LoggingCsvData = GetLoggingCsvData(ref *(_LOGGINGCSVDATASTRUCT_12*)(b + 93262));
		dst.LoggingSaveData = GetLoggingSaveDataVer13((_LOGGINGSAVEDATASTRUCT_13*)(b + 94488));
		dst.LoggingForwardSetting = CreateLoggingForwardSetting((_LOGGINGFORWARDSETTING_15*)(b + 95887));
		// These assignments overwrite properties on the save and forward objects just built, so
		// the bytes from 96864 to 97377 win over any value the helper readers set there.
		dst.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(sbyte)*(b + 96864);
		dst.LoggingSaveData.strSaveFileFormat = ArrayToString((SaveFileFormatBuffer*)(b + 96865));
		dst.LoggingForwardSetting.BExtendForwardSetting = *(b + 97377);
		// A CRC is set only when its presence byte is nonzero; otherwise the property is left as
		// constructed.
		if (*(sbyte*)(b + 97378) != 0)
		{
			dst.GvlCRC = new ulong?((ulong)*(long*)(b + 97380));
		}
		if (*(sbyte*)(b + 97379) != 0)
		{
			dst.ProgramFileCRC = new ulong?((ulong)*(long*)(b + 97388));
		}
		return dst;
	}
	/// <summary>
	/// Ver16 setter with the same shared prefix. The name moves to 94756, the code page to 94820
	/// (64 bytes after the name, as in Ver15), the save block uses the Ver9 layout, and the forward
	/// block starts at 94824.
	/// </summary>
	internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER16* SetLoggingSetting(_LOGGINGSETTINGDATASTRUCT_VER16* s, LoggingSettingData src)
	{
		byte* b = (byte*)s;
		int* codePage = (int*)(b + 94820);
		if (src.ICodePage == 0)
		{
			*codePage = Encoding.Default.CodePage;
		}
		else
		{
			*codePage = src.ICodePage;
		}
		CSettingBinary2.m_iUnitCodePage = *codePage;
		LoggingSettingData dst = new LoggingSettingData();
		StringToArray((LoggingNameBuffer*)(b + 94756), dst.StrLoggingName);
		for (int i = 0; i < 128; i++)
		{
			SetDeviceDataVer12((_DEVICEDATASTRUCT_12*)(b + i * 710), dst.DeviceDataArray[i]);
			*(int*)(b + 91883 + i * 4) = dst.IDeviceDataIndexArray[i];
		}
		SetLoggingTypeData(ref *(_LOGGINGTYPEDATASTRUCT_12*)(b + 90880), dst.LoggingTypeData);
		SetLoggingIntervalData(ref *(_LOGGINGINTERVALDATASTRUCT_12*)(b + 91004), dst.LoggingIntervalData);
		SetLoggingTriggerData(ref *(_LOGGINGTRIGGERDATASTRUCT_12*)(b + 92395), dst.LoggingTriggerData);
		ToLoggingLineDataStructure((_LOGGINGLINEDATASTRUCT_9*)(b + 93254), dst.LoggingLineData);
		SetLoggingCsvData(ref *(_LOGGINGCSVDATASTRUCT_12*)(b + 93262), dst.LoggingCsvData);
		SetLoggingSaveDataVer9((_LOGGINGSAVEDATASTRUCT_9*)(b + 94488), dst.LoggingSaveData);
		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)(b + 94824), dst.LoggingForwardSetting);
		*(sbyte*)(b + 96315) = 0;
		*(sbyte*)(b + 96316) = 0;
		*(long*)(b + 96317) = 0L;
		*(long*)(b + 96325) = 0L;
		// The CRC flags here are at 96315 and 96316 and the values at 96317 and 96325, each 1063
		// bytes lower than in Ver15. For example, 97380 - 1063 = 96317.
		StringToArray((LoggingNameBuffer*)(b + 94756), src.StrLoggingName);
		for (int j = 0; j < 128; j++)
		{
			SetDeviceDataVer12((_DEVICEDATASTRUCT_12*)(b + j * 710), src.DeviceDataArray[j]);
			*(int*)(b + 91883 + j * 4) = src.IDeviceDataIndexArray[j];
		}
		SetLoggingTypeData(ref *(_LOGGINGTYPEDATASTRUCT_12*)(b + 90880), src.LoggingTypeData);
		SetLoggingIntervalData(ref *(_LOGGINGINTERVALDATASTRUCT_12*)(b + 91004), src.LoggingIntervalData);
		// Same rule as Ver15: other logging types keep the default trigger and line blocks.
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			SetLoggingTriggerData(ref *(_LOGGINGTRIGGERDATASTRUCT_12*)(b + 92395), src.LoggingTriggerData);
			ToLoggingLineDataStructure((_LOGGINGLINEDATASTRUCT_9*)(b + 93254), src.LoggingLineData);
		}
		SetLoggingCsvData(ref *(_LOGGINGCSVDATASTRUCT_12*)(b + 93262), src.LoggingCsvData);
		SetLoggingSaveDataVer9((_LOGGINGSAVEDATASTRUCT_9*)(b + 94488), src.LoggingSaveData);
		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)(b + 94824), src.LoggingForwardSetting);
		*(b + 95801) = (byte)src.LoggingSaveData.BFormatSettingEnable;
		// The enable byte at 95801 and this buffer at 95802 keep the 977/978-byte distance from
		// the forward block start at 94824.
		StringToArray((SaveFileFormatBuffer*)(b + 95802), src.LoggingSaveData.strSaveFileFormat);
		*(b + 96314) = src.LoggingForwardSetting.BExtendForwardSetting;
		if (src.GvlCRC.HasValue)
		{
			*(sbyte*)(b + 96315) = 1;
			*(long*)(b + 96317) = (long)src.GvlCRC.Value;
		}
		if (src.ProgramFileCRC.HasValue)
		{
			*(sbyte*)(b + 96316) = 1;
			*(long*)(b + 96325) = (long)src.ProgramFileCRC.Value;
		}
		return s;
	}
	/// <summary>
	/// Ver16 reader. It mirrors the Ver15 reader at the shifted offsets, including writing 932 back
	/// into a zero code page.
	/// </summary>
	internal static unsafe LoggingSettingData GetLoggingSetting(_LOGGINGSETTINGDATASTRUCT_VER16* s)
	{
		byte* b = (byte*)s;
		LoggingSettingData dst = new LoggingSettingData();
		int* codePage = (int*)(b + 94820);
		if (*codePage == 0)
		{
			*codePage = 932;
		}
		dst.ICodePage = *codePage;
		CSettingBinary2.m_iUnitCodePage = *codePage;
		dst.StrLoggingName = ArrayToString((LoggingNameBuffer*)(b + 94756));
		for (int i = 0; i < 128; i++)
		{
			dst.DeviceDataArray[i] = GetDeviceDataVer12((_DEVICEDATASTRUCT_12*)(b + i * 710));
			dst.IDeviceDataIndexArray[i] = *(int*)(b + 91883 + i * 4);
		}
		dst.LoggingTypeData = GetLoggingTypeData(ref *(_LOGGINGTYPEDATASTRUCT_12*)(b + 90880));
		dst.LoggingIntervalData = GetLoggingIntervalData(ref *(_LOGGINGINTERVALDATASTRUCT_12*)(b + 91004));
		dst.LoggingTriggerData = GetLoggingTriggerData(ref *(_LOGGINGTRIGGERDATASTRUCT_12*)(b + 92395));
		LoggingLineData o4 = new LoggingLineData();
		o4.IBeforeTriggerRecordLineValue = *(int*)(b + 93254);
		o4.IAfterTriggerRecordLineValue = *(int*)(b + 93254 + 4);
		dst.LoggingLineData = o4;
		dst.LoggingCsvData = GetLoggingCsvData(ref *(_LOGGINGCSVDATASTRUCT_12*)(b + 93262));
		// Save data is decoded with the Ver9 reader here, where the Ver15 reader uses the Ver13
		// one.
		dst.LoggingSaveData = GetLoggingSaveDataVer9((_LOGGINGSAVEDATASTRUCT_9*)(b + 94488));
		dst.LoggingForwardSetting = CreateLoggingForwardSetting((_LOGGINGFORWARDSETTING_15*)(b + 94824));
		dst.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(sbyte)*(b + 95801);
		dst.LoggingSaveData.strSaveFileFormat = ArrayToString((SaveFileFormatBuffer*)(b + 95802));
		dst.LoggingForwardSetting.BExtendForwardSetting = *(b + 96314);
		if (*(sbyte*)(b + 96315) != 0)
		{
			dst.GvlCRC = new ulong?((ulong)*(long*)(b + 96317));
		}
		if (*(sbyte*)(b + 96316) != 0)
		{
			dst.ProgramFileCRC = new ulong?((ulong)*(long*)(b + 96325));
		}
		return dst;
	}
	/// <summary>
	/// Writes one 10-byte event record: classification byte at 0, two uint codes at 1 and 5, and a
	/// presence byte at 9. A null src clears only the presence byte and leaves the other nine bytes
	/// as they were.
	/// </summary>
	internal static unsafe _EVENTDATA_17* SetEventData(_EVENTDATA_17* s, EventCodeData src)
	{
		byte* b = (byte*)s;
		if (src == null)
		{
			*(sbyte*)(b + 9) = 0;
			return s;
		}
		*(sbyte*)(b + 9) = 1;
		EventCodeData dst = new EventCodeData();
		*(sbyte*)b = (sbyte)dst.EventClassification;
		*(uint*)(b + 1) = dst.UIEventCode1;
		*(uint*)(b + 5) = dst.UIEventCode2;
		// The default object is disposed only if its runtime type implements IDisposable;
		// otherwise nothing happens.
		IDisposable disposable = dst as IDisposable;
		if (disposable != null)
		{
			disposable.Dispose();
		}
		*(sbyte*)b = (sbyte)src.EventClassification;
		*(uint*)(b + 1) = src.UIEventCode1;
		*(uint*)(b + 5) = src.UIEventCode2;
		return s;
	}
	/// <summary>
	/// Returns null when the presence byte is zero, which is how null entries written by
	/// SetEventData read back.
	/// </summary>
	internal static unsafe EventCodeData GetEventData(_EVENTDATA_17* s)
	{
		byte* b = (byte*)s;
		if (*(sbyte*)(b + 9) == 0)
		{
			return null;
		}
		EventCodeData dst = new EventCodeData();
		dst.EventClassification = (EventClassification)(*(sbyte*)b);
		dst.UIEventCode1 = *(uint*)(b + 1);
		dst.UIEventCode2 = *(uint*)(b + 5);
		return dst;
	}
}
