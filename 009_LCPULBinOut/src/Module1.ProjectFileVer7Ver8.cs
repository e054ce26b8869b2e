/*
 * Copies logging settings between LoggingSettingData objects and the raw byte layouts of the
 * version 7 and version 8 project-file structures, one device entry at a time, and also fills a
 * specified-period record. Each writer runs two passes over the same buffer. The first pass writes
 * the values of a newly constructed object. The second writes the source. Any field the source
 * pass skips therefore holds a known value rather than leftover bytes. Writers and readers both
 * store the resolved code page in the static CSettingBinary.m_iUnitCodePage before any name or
 * device string is copied. Because that field is static, each call replaces the value left by the
 * previous call.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;

internal partial class Module1
{
	/// <summary>
	/// Writes src into a version 7 buffer and returns the same pointer. The layout begins with 128
	/// device slots of 41 bytes each, which end at byte 5248. The logging-type byte sits at 5248
	/// and the interval block at 5249. The 128 four-byte indexes run from 5324 to 5836, where the
	/// trigger block starts.
	/// </summary>
	internal unsafe static _LOGGINGSETTINGDATASTRUCT_VER7* SetLoggingSettingStructVer7(_LOGGINGSETTINGDATASTRUCT_VER7* t, LoggingSettingData src)
	{
		// A code page of 0 means none was set, so the platform's default ANSI code page is stored
		// in its place.
		if (src.ICodePage == 0)
		{
			int* ptr = (int*)((byte*)t + 6579L);
			*ptr = Encoding.Default.CodePage;
		}
		else
		{
			int* ptr2 = (int*)((byte*)t + 6579L);
			*ptr2 = src.ICodePage;
		}
		CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 6579L);
		// First pass: every field is written from a fresh object so that the conditional writes in
		// the second pass leave known values behind.
		LoggingSettingData loggingSettingData = new LoggingSettingData();
		Module1.SetStringToBinary32((StringField32*)((byte*)t + 6547L), loggingSettingData.StrLoggingName);
		int num = 0;
		_LOGGINGSETTINGDATASTRUCT_VER7* ptr3 = t;
		// ptr4 walks the index array in 4-byte steps while ptr3 walks the device slots in 41-byte
		// steps, so slot n and index n are written together.
		_LOGGINGSETTINGDATASTRUCT_VER7* ptr4 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)t + 5324L);
		do
		{
			Module1.ConvertDEVICEDATASTRUCT_7((_DEVICEDATASTRUCT_7*)ptr3, loggingSettingData.DeviceDataArray[num]);
			*(int*)ptr4 = loggingSettingData.IDeviceDataIndexArray[num];
			num++;
			ptr4 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)ptr4 + 4L);
			ptr3 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)ptr3 + 41L);
		}
		while (num < 128);
		LoggingTypeData loggingTypeData = loggingSettingData.LoggingTypeData;
		*(sbyte*)((byte*)t + 5248L) = (sbyte)loggingTypeData.LoggingType;
		Module1.ConvertLOGGINGINTERVALDATASTRUCT_7((_LOGGINGINTERVALDATASTRUCT_7*)((byte*)t + 5249L), loggingSettingData.LoggingIntervalData);
		Module1.SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5836L), loggingSettingData.LoggingTriggerData);
		Module1.SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 5895L), loggingSettingData.LoggingLineData);
		Module1.SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5903L), loggingSettingData.LoggingCsvData);
		Module1.SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6498L), loggingSettingData.LoggingSaveData);
		Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6583L), loggingSettingData.LoggingForwardSetting);
		// Second pass: the same fields are written again from src, which replaces the values from
		// the first pass.
		Module1.SetStringToBinary32((StringField32*)((byte*)t + 6547L), src.StrLoggingName);
		int num2 = 0;
		_LOGGINGSETTINGDATASTRUCT_VER7* ptr5 = t;
		_LOGGINGSETTINGDATASTRUCT_VER7* ptr6 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)t + 5324L);
		do
		{
			Module1.ConvertDEVICEDATASTRUCT_7((_DEVICEDATASTRUCT_7*)ptr5, src.DeviceDataArray[num2]);
			*(int*)ptr6 = src.IDeviceDataIndexArray[num2];
			num2++;
			ptr6 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)ptr6 + 4L);
			ptr5 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)ptr5 + 41L);
		}
		while (num2 < 128);
		LoggingTypeData loggingTypeData2 = src.LoggingTypeData;
		*(sbyte*)((byte*)t + 5248L) = (sbyte)loggingTypeData2.LoggingType;
		Module1.ConvertLOGGINGINTERVALDATASTRUCT_7((_LOGGINGINTERVALDATASTRUCT_7*)((byte*)t + 5249L), src.LoggingIntervalData);
		// Trigger and line settings are written only for trigger logging. For any other type, the
		// values from the first pass stay in place.
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			Module1.SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5836L), src.LoggingTriggerData);
			Module1.SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 5895L), src.LoggingLineData);
		}
		Module1.SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5903L), src.LoggingCsvData);
		Module1.SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6498L), src.LoggingSaveData);
		Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6583L), src.LoggingForwardSetting);
		return t;
	}

	/// <summary>
	/// Reads a version 7 buffer into a new LoggingSettingData. The code page is taken as stored,
	/// with no replacement for 0. The offsets match SetLoggingSettingStructVer7.
	/// </summary>
	internal unsafe static LoggingSettingData GetLoggingSettingDataVer7(_LOGGINGSETTINGDATASTRUCT_VER7* t)
	{
		LoggingSettingData loggingSettingData = new LoggingSettingData();
		loggingSettingData.ICodePage = *(int*)((byte*)t + 6579L);
		CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 6579L);
		loggingSettingData.StrLoggingName = Module1.GetStringFromBinary32((StringField32*)((byte*)t + 6547L));
		int num = 0;
		_LOGGINGSETTINGDATASTRUCT_VER7* ptr = t;
		_LOGGINGSETTINGDATASTRUCT_VER7* ptr2 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)t + 5324L);
		// Fills all 128 device entries and their indexes. A slot whose presence flag is 0 comes
		// back as a null entry.
		do
		{
			ref DeviceData ptr3 = ref loggingSettingData.DeviceDataArray[num];
			DeviceData deviceData = Module1.ConvertDEVICEDATASTRUCT_7((_DEVICEDATASTRUCT_7*)ptr);
			ptr3 = deviceData;
			ref int ptr4 = ref loggingSettingData.IDeviceDataIndexArray[num];
			ptr4 = *(int*)ptr2;
			num++;
			ptr2 = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)ptr2 + 4L);
			ptr = (_LOGGINGSETTINGDATASTRUCT_VER7*)((byte*)ptr + 41L);
		}
		while (num < 128);
		LoggingTypeData loggingTypeData = new LoggingTypeData();
		loggingTypeData.LoggingType = (LoggingType)(*(sbyte*)((byte*)t + 5248L));
		loggingSettingData.LoggingTypeData = loggingTypeData;
		loggingSettingData.LoggingIntervalData = Module1.ConvertLOGGINGINTERVALDATASTRUCT_7((_LOGGINGINTERVALDATASTRUCT_7*)((byte*)t + 5249L));
		loggingSettingData.LoggingTriggerData = Module1.GetLoggingTriggerDataVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5836L));
		// The two line counts are read directly as ints at 5895 and 5899 rather than through a
		// helper.
		LoggingLineData loggingLineData = new LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = *(int*)((byte*)t + 5895L);
		loggingLineData.IAfterTriggerRecordLineValue = *(int*)((byte*)t + 5899L);
		loggingSettingData.LoggingLineData = loggingLineData;
		loggingSettingData.LoggingCsvData = Module1.GetLoggingCsvDataVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5903L));
		loggingSettingData.LoggingSaveData = Module1.GetLoggingSaveDataVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6498L));
		loggingSettingData.LoggingForwardSetting = Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6583L));
		return loggingSettingData;
	}

	/// <summary>
	/// Writes one 41-byte version 8 device slot. Byte 0 holds the output type, bytes 1–4 the digit
	/// count, bytes 5–36 the start device string, byte 37 the data type, bytes 38–39 the size, and
	/// byte 40 a presence flag.
	/// </summary>
	internal unsafe static _DEVICEDATASTRUCT_8* SetDeviceDataStructVer8(_DEVICEDATASTRUCT_8* t, DeviceData src)
	{
		// A null entry sets only the presence flag to 0. The other 40 bytes keep whatever they
		// already held.
		if (src == null)
		{
			*(sbyte*)((byte*)t + 40L) = 0;
			return t;
		}
		*(sbyte*)((byte*)t + 40L) = 1;
		DeviceData deviceData = new DeviceData();
		_DEVICEDATASTRUCT_8* ptr = (_DEVICEDATASTRUCT_8*)((byte*)t + 5L);
		Module1.SetStringToBinary32((StringField32*)ptr, deviceData.StrDeviceStart);
		*(sbyte*)((byte*)t + 37L) = (sbyte)deviceData.DataType;
		*(short*)((byte*)t + 38L) = (short)deviceData.ISize;
		Module1.SetOutputTypeDataStructVer1((_OUTPUTTYPEDATASTRUCT*)t, deviceData.OutputTypeData);
		Module1.SetStringToBinary32((StringField32*)ptr, src.StrDeviceStart);
		*(sbyte*)((byte*)t + 37L) = (sbyte)src.DataType;
		// Only Binary and String entries store their own size. Every other type keeps the size from
		// the fresh object written above.
		if (src.DataType == DataType.Binary || src.DataType == DataType.String)
		{
			*(short*)((byte*)t + 38L) = (short)src.ISize;
		}
		// Output settings from src apply only to types other than Time, Binary and String.
		if (src.DataType != DataType.Time && src.DataType != DataType.Binary && src.DataType != DataType.String)
		{
			Module1.SetOutputTypeDataStructVer1((_OUTPUTTYPEDATASTRUCT*)t, src.OutputTypeData);
			// Number entries then overwrite the output type and digit with fresh defaults. The
			// final bytes for a Number entry are therefore always the defaults, whatever src held.
			if (src.DataType == DataType.Bit)
			{
				OutputTypeData outputTypeData = new OutputTypeData();
				*(sbyte*)t = (sbyte)outputTypeData.NumberCsvOutputType;
				*(int*)((byte*)t + 1L) = outputTypeData.IDigit;
			}
		}
		return t;
	}

	/// <summary>
	/// Reads one version 8 device slot. It returns null when the presence flag at byte 40 is 0.
	/// Otherwise it reads every field regardless of data type, so skipped fields come back with the
	/// default values written by SetDeviceDataStructVer8.
	/// </summary>
	internal unsafe static DeviceData GetDeviceDataVer8(_DEVICEDATASTRUCT_8* t)
	{
		if (*(sbyte*)((byte*)t + 40L) == 0)
		{
			return null;
		}
		DeviceData deviceData = new DeviceData();
		deviceData.StrDeviceStart = Module1.GetStringFromBinary32((StringField32*)((byte*)t + 5L));
		deviceData.DataType = (DataType)(*(sbyte*)((byte*)t + 37L));
		deviceData.ISize = *(short*)((byte*)t + 38L);
		OutputTypeData outputTypeData = new OutputTypeData();
		outputTypeData.NumberCsvOutputType = (NumberCsvOutputType)(*(sbyte*)t);
		outputTypeData.IDigit = *(int*)((byte*)t + 1L);
		deviceData.OutputTypeData = outputTypeData;
		return deviceData;
	}

	/// <summary>
	/// Writes a version 8 buffer. It follows the version 7 steps, but the interval block takes 70
	/// bytes (5249 to 5319) instead of 75. As a result, every later offset sits 5 lower, for
	/// example trigger at 5831 and code page at 6574.
	/// </summary>
	internal unsafe static _LOGGINGSETTINGDATASTRUCT_VER8* SetLoggingSettingStructVer8(_LOGGINGSETTINGDATASTRUCT_VER8* t, LoggingSettingData src)
	{
		if (src.ICodePage == 0)
		{
			int* ptr = (int*)((byte*)t + 6574L);
			*ptr = Encoding.Default.CodePage;
		}
		else
		{
			int* ptr2 = (int*)((byte*)t + 6574L);
			*ptr2 = src.ICodePage;
		}
		CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 6574L);
		LoggingSettingData loggingSettingData = new LoggingSettingData();
		Module1.SetStringToBinary32((StringField32*)((byte*)t + 6542L), loggingSettingData.StrLoggingName);
		int num = 0;
		_LOGGINGSETTINGDATASTRUCT_VER8* ptr3 = t;
		// The index array starts at 5319. Adding 128 indexes of 4 bytes each gives 5831, where the
		// trigger block begins.
		_LOGGINGSETTINGDATASTRUCT_VER8* ptr4 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)t + 5319L);
		do
		{
			Module1.SetDeviceDataStructVer8((_DEVICEDATASTRUCT_8*)ptr3, loggingSettingData.DeviceDataArray[num]);
			*(int*)ptr4 = loggingSettingData.IDeviceDataIndexArray[num];
			num++;
			ptr3 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)ptr3 + 41L);
			ptr4 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)ptr4 + 4L);
		}
		while (num < 128);
		LoggingTypeData loggingTypeData = loggingSettingData.LoggingTypeData;
		*(sbyte*)((byte*)t + 5248L) = (sbyte)loggingTypeData.LoggingType;
		Module1.SetLoggingIntervalDataStructVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 5249L), loggingSettingData.LoggingIntervalData);
		Module1.SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5831L), loggingSettingData.LoggingTriggerData);
		Module1.SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 5890L), loggingSettingData.LoggingLineData);
		Module1.SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5898L), loggingSettingData.LoggingCsvData);
		Module1.SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6493L), loggingSettingData.LoggingSaveData);
		Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6578L), loggingSettingData.LoggingForwardSetting);
		Module1.SetStringToBinary32((StringField32*)((byte*)t + 6542L), src.StrLoggingName);
		int num2 = 0;
		_LOGGINGSETTINGDATASTRUCT_VER8* ptr5 = t;
		_LOGGINGSETTINGDATASTRUCT_VER8* ptr6 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)t + 5319L);
		do
		{
			Module1.SetDeviceDataStructVer8((_DEVICEDATASTRUCT_8*)ptr5, src.DeviceDataArray[num2]);
			*(int*)ptr6 = src.IDeviceDataIndexArray[num2];
			num2++;
			ptr5 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)ptr5 + 41L);
			ptr6 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)ptr6 + 4L);
		}
		while (num2 < 128);
		LoggingTypeData loggingTypeData2 = src.LoggingTypeData;
		*(sbyte*)((byte*)t + 5248L) = (sbyte)loggingTypeData2.LoggingType;
		Module1.SetLoggingIntervalDataStructVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 5249L), src.LoggingIntervalData);
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			Module1.SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5831L), src.LoggingTriggerData);
			Module1.SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 5890L), src.LoggingLineData);
		}
		Module1.SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5898L), src.LoggingCsvData);
		Module1.SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6493L), src.LoggingSaveData);
		Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6578L), src.LoggingForwardSetting);
		*(byte*)((byte*)t + 6780L) = (byte)src.LoggingSaveData.BFormatSettingEnable;
		Module1.SetStringToBinary64((StringField64*)((byte*)t + 6781L), src.LoggingSaveData.strSaveFileFormat);
		*(byte*)((byte*)t + 6845L) = src.LoggingForwardSetting.BExtendForwardSetting;
		return t;
	}

	/// <summary>
	/// Reads a version 8 buffer. A stored code page of 0 is replaced with 932 in the buffer itself
	/// before it is read, so this reader also modifies its input.
	/// </summary>
	internal unsafe static LoggingSettingData GetLoggingSettingDataVer8(_LOGGINGSETTINGDATASTRUCT_VER8* t)
	{
		LoggingSettingData loggingSettingData = new LoggingSettingData();
		if (*(int*)((byte*)t + 6574L) == 0)
		{
			*(int*)((byte*)t + 6574L) = 932;
		}
		loggingSettingData.ICodePage = *(int*)((byte*)t + 6574L);
		CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 6574L);
		loggingSettingData.StrLoggingName = Module1.GetStringFromBinary32((StringField32*)((byte*)t + 6542L));
		int num = 0;
		_LOGGINGSETTINGDATASTRUCT_VER8* ptr = t;
		_LOGGINGSETTINGDATASTRUCT_VER8* ptr2 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)t + 5319L);
		do
		{
			ref DeviceData ptr3 = ref loggingSettingData.DeviceDataArray[num];
			DeviceData deviceData = Module1.GetDeviceDataVer8((_DEVICEDATASTRUCT_8*)ptr);
			ptr3 = deviceData;
			ref int ptr4 = ref loggingSettingData.IDeviceDataIndexArray[num];
			ptr4 = *(int*)ptr2;
			num++;
			ptr = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)ptr + 41L);
			ptr2 = (_LOGGINGSETTINGDATASTRUCT_VER8*)((byte*)ptr2 + 4L);
		}
		while (num < 128);
		LoggingTypeData loggingTypeData = new LoggingTypeData();
		loggingTypeData.LoggingType = (LoggingType)(*(sbyte*)((byte*)t + 5248L));
		loggingSettingData.LoggingTypeData = loggingTypeData;
		// The version 8 interval block is passed to GetLoggingIntervalDataVer1. The version 7 reader passes its block to
		// ConvertLOGGINGINTERVALDATASTRUCT_7.
		loggingSettingData.LoggingIntervalData = Module1.GetLoggingIntervalDataVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 5249L));
		loggingSettingData.LoggingTriggerData = Module1.GetLoggingTriggerDataVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5831L));
		LoggingLineData loggingLineData = new LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = *(int*)((byte*)t + 5890L);
		loggingLineData.IAfterTriggerRecordLineValue = *(int*)((byte*)t + 5894L);
		loggingSettingData.LoggingLineData = loggingLineData;
		loggingSettingData.LoggingCsvData = Module1.GetLoggingCsvDataVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5898L));
		loggingSettingData.LoggingSaveData = Module1.GetLoggingSaveDataVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6493L));
		loggingSettingData.LoggingForwardSetting = Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6578L));
		// The save and forward objects built just above are modified in place with the version 8
		// extension fields, so those helpers must return non-null objects.
		loggingSettingData.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(*(sbyte*)((byte*)t + 6780L));
		loggingSettingData.LoggingSaveData.strSaveFileFormat = Module1.GetStringFromBinary64((StringField64*)((byte*)t + 6781L));
		loggingSettingData.LoggingForwardSetting.BExtendForwardSetting = *(byte*)((byte*)t + 6845L);
		return loggingSettingData;
	}

	/// <summary>
	/// Writes one specified-period record. Bytes 0–31 hold the device name, byte 32 the conditional
	/// expression, byte 33 the cardinal number and bytes from 34 onward the condition value. As in
	/// the other writers, a pass with fresh defaults comes before the pass with src.
	/// </summary>
	internal unsafe static _LOGGINGSPECIFIEDPERIODSTRUCT* SetLoggingSpecifiedPeriodDataStruct(_LOGGINGSPECIFIEDPERIODSTRUCT* t, LoggingSpecifiedPeriodData src)
	{
		LoggingSpecifiedPeriodData loggingSpecifiedPeriodData = new LoggingSpecifiedPeriodData();
		Module1.SetStringToBinary32((StringField32*)t, loggingSpecifiedPeriodData.StrDeviceName);
		*(sbyte*)((byte*)t + 32L) = (sbyte)loggingSpecifiedPeriodData.DeviceConditionalExpression;
		*(sbyte*)((byte*)t + 33L) = (sbyte)loggingSpecifiedPeriodData.CardinalNumber;
		// t2 is computed once and reused by both passes, so each pass writes the condition value
		// to the same place.
		_LOGGINGSPECIFIEDPERIODSTRUCT* t2 = (_LOGGINGSPECIFIEDPERIODSTRUCT*)((byte*)t + 34L);
		Module1.SetStringToBinary7((StringField7*)t2, loggingSpecifiedPeriodData.StrConditionValue);
		Module1.SetStringToBinary32((StringField32*)t, src.StrDeviceName);
		*(sbyte*)((byte*)t + 32L) = (sbyte)src.DeviceConditionalExpression;
		*(sbyte*)((byte*)t + 33L) = (sbyte)src.CardinalNumber;
		Module1.SetStringToBinary7((StringField7*)t2, src.StrConditionValue);
		return t;
	}
}
