/*
 * Converts logging settings between the managed LoggingSettingData object and the unmanaged Ver17
 * and Ver18 setting structs, in both directions. The writers resolve the code page, store it in
 * the shared static CSettingBinary2.m_iUnitCodePage, and fill every section of the struct from a
 * freshly built LoggingSettingData. They then overwrite those sections with the source values, and
 * the trigger-related sections are overwritten only for Trigger logging. The readers turn a stored
 * code page of 0 into 932, publish it to the same static, and rebuild a new object section by
 * section. Ver17 carries 1024 device slots, 32 advance triggers and two optional CRCs. Ver18
 * carries 128 device slots handled by the Ver9 device helpers and has no advance triggers or CRCs.
 */
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer17;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer18;

internal partial class Module1
{
	/// <summary>
	/// Fills the Ver17 struct at s from src and returns the same pointer. The first pass writes
	/// each section from a new LoggingSettingData(true), and the second pass repeats the writes
	/// with src's values. Any section the second pass skips therefore keeps the first pass's
	/// contents rather than whatever the memory held before.
	/// </summary>
	internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER17* ToStructureVer17(_LOGGINGSETTINGDATASTRUCT_VER17* s, LoggingSettingData src)
	{
		// マルチCPUユニットのPCコードページを0扱いに変更
		if (src.ICodePage == 0)
		{
			s->iCodePage = Encoding.Default.CodePage;
		}
		else
		{
			s->iCodePage = src.ICodePage;
		}

		// Shared static state, set before any name or device field is written. It keeps this value
		// after the call returns, until another conversion sets it again.
		CSettingBinary2.m_iUnitCodePage = s->iCodePage;

		// First pass: these values serve as the baseline for every section that src does not
		// overwrite later.
		LoggingSettingData objDev = new LoggingSettingData(true);
		WriteLoggingName(s->strLoggingName, objDev.StrLoggingName);

		// The Ver17 layout has 1024 device slots, each with a matching index entry. The second
		// pass indexes src's arrays up to 1023, so they must hold at least 1024 entries.
		for (int iCnt = 0; iCnt < 1024; iCnt++)
		{
			SetDeviceDataVer17(s->stLoggingSettingDataArray[iCnt], objDev.DeviceDataArray[iCnt]);
			s->iArrIndex[iCnt] = objDev.IDeviceDataIndexArray[iCnt];
		}

		SetLoggingTypeData(ref s->stLoggingSettingData.stLoggingTypeData, objDev.LoggingTypeData);
		SetLoggingIntervalDataVer17(&s->stLoggingSettingData.stLoggingIntervalData, objDev.LoggingIntervalData);
		SetLoggingTriggerDataVer17(&s->stLoggingSettingData.stLoggingTriggerData, objDev.LoggingTriggerData);

		// There are 32 advance trigger slots, each paired with an entry in iAdvanceArrIndex.
		for (int i = 0; i < 32; i++)
		{
			SetLoggingTriggerDataVer17(s->stLoggingSettingData.stLoggingTriggeAdvanceDataArray[i], objDev.LoggingTriggerDataArray[i]);
			s->iAdvanceArrIndex[i] = objDev.ITriggerDataIndexArray[i];
		}

		ToLoggingLineDataStructure(&s->stLoggingSettingData.stLoggingLineData, objDev.LoggingLineData);
		SetLoggingCsvData(ref s->stLoggingSettingData.stLoggingCsvData, objDev.LoggingCsvData);

		SetLoggingSaveDataVer13(&s->stLoggingSettingData.stLoggingSaveData, objDev.LoggingSaveData);
		// The pointer cast makes the Ver15 helper see the forward-setting field's memory through
		// the Ver15 layout. The extend flag outside that layout is written separately further
		// down.
		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)&s->stLoggingSettingData.stLoggingForwardSetting, objDev.LoggingForwardSetting);

		// The CRC flags and values are cleared here, so a null GvlCRC or ProgramFileCRC in src
		// leaves flag 0, which the reader treats as absent.
		s->bGVLCRCExistFlag = 0;
		s->bPrgCRCExistFlag = 0;
		s->ulGVLCRC = 0;
		s->ulPrgCRC = 0;

		// Second pass: src now overwrites the baseline, starting with the name and all 1024 device
		// slots.
		WriteLoggingName(s->strLoggingName, src.StrLoggingName);

		for (int iCnt = 0; iCnt < 1024; iCnt++)
		{
			SetDeviceDataVer17(s->stLoggingSettingDataArray[iCnt], src.DeviceDataArray[iCnt]);
			s->iArrIndex[iCnt] = src.IDeviceDataIndexArray[iCnt];
		}

		SetLoggingTypeData(ref s->stLoggingSettingData.stLoggingTypeData, src.LoggingTypeData);
		SetLoggingIntervalDataVer17(&s->stLoggingSettingData.stLoggingIntervalData, src.LoggingIntervalData);

		// Only Trigger logging copies src's trigger, advance trigger and before/after line
		// sections. For any other type, those sections keep the first-pass baseline, whatever src
		// holds in them.
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			// Trigger
			SetLoggingTriggerDataVer17(&s->stLoggingSettingData.stLoggingTriggerData, src.LoggingTriggerData);

			// Advance
			for (int i = 0; i < 32; i++)
			{
				SetLoggingTriggerDataVer17(s->stLoggingSettingData.stLoggingTriggeAdvanceDataArray[i], src.LoggingTriggerDataArray[i]);
				s->iAdvanceArrIndex[i] = src.ITriggerDataIndexArray[i];
			}

			// Before/After setting
			ToLoggingLineDataStructure(&s->stLoggingSettingData.stLoggingLineData, src.LoggingLineData);
		}

		SetLoggingCsvData(ref s->stLoggingSettingData.stLoggingCsvData, src.LoggingCsvData);

		SetLoggingSaveDataVer13(&s->stLoggingSettingData.stLoggingSaveData, src.LoggingSaveData);

		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)&s->stLoggingSettingData.stLoggingForwardSetting, src.LoggingForwardSetting);

		// The save-format enum is narrowed to one byte. Because the reader casts it back through
		// sbyte, values from 128 to 255 return negative.
		s->stLoggingSettingData.SaveFormatExStatus = (byte)(int)src.LoggingSaveData.BFormatSettingEnable;
		WriteSaveFileFormat(s->stLoggingSettingData.StrSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);

		// ExtendForwardSetting
		s->stLoggingSettingData.stLoggingForwardSetting.BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;

		if (src.GvlCRC.HasValue)
		{
			s->bGVLCRCExistFlag = 1;
			// The CRC value is written only together with its presence flag set to 1.
			s->ulGVLCRC = (ulong)src.GvlCRC;
		}

		if (src.ProgramFileCRC.HasValue)
		{
			s->bPrgCRCExistFlag = 1;
			s->ulPrgCRC = (ulong)src.ProgramFileCRC;
		}
		return s;
	}

	/// <summary>
	/// Builds a new LoggingSettingData from a Ver17 struct. It also modifies the struct itself,
	/// because a stored code page of 0 is rewritten to 932 before use. CRC properties are assigned
	/// only when their flags are non-zero; otherwise they keep whatever the constructed object
	/// holds.
	/// </summary>
	internal static unsafe LoggingSettingData ToLoggingSettingData(_LOGGINGSETTINGDATASTRUCT_VER17* s)
	{
		LoggingSettingData objDev = new LoggingSettingData(true);

		// This write-back means reading a struct with code page 0 changes that struct. The shared
		// static and objDev both receive 932.
		if (s->iCodePage == 0)
		{
			s->iCodePage = 932;
		}

		objDev.ICodePage = s->iCodePage;

		// マルチCPUの文字セットを変更
		CSettingBinary2.m_iUnitCodePage = s->iCodePage;
		objDev.StrLoggingName = ReadLoggingName(s->strLoggingName);

		for (int iCnt = 0; iCnt < 1024; iCnt++)
		{
			objDev.DeviceDataArray[iCnt] = GetDeviceDataVer17(s->stLoggingSettingDataArray[iCnt]);
			objDev.IDeviceDataIndexArray[iCnt] = s->iArrIndex[iCnt];
		}

		objDev.LoggingTypeData = GetLoggingTypeData(ref s->stLoggingSettingData.stLoggingTypeData);
		objDev.LoggingIntervalData = GetLoggingIntervalDataVer17(&s->stLoggingSettingData.stLoggingIntervalData);
		objDev.LoggingTriggerData = GetLoggingTriggerDataVer17(&s->stLoggingSettingData.stLoggingTriggerData);

		for (int i = 0; i < 32; i++)
		{
			objDev.LoggingTriggerDataArray[i] = GetLoggingTriggerDataVer17(s->stLoggingSettingData.stLoggingTriggeAdvanceDataArray[i]);
			objDev.ITriggerDataIndexArray[i] = s->iAdvanceArrIndex[i];
		}

		// Only the before-trigger and after-trigger line counts are carried into a fresh
		// LoggingLineData.
		LoggingLineData loggingLineData = new LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = s->stLoggingSettingData.stLoggingLineData.iBeforeTriggerRecordLineValue;
		loggingLineData.IAfterTriggerRecordLineValue = s->stLoggingSettingData.stLoggingLineData.iAfterTriggerRecordLineValue;
		objDev.LoggingLineData = loggingLineData;

		objDev.LoggingCsvData = GetLoggingCsvData(ref s->stLoggingSettingData.stLoggingCsvData);

		objDev.LoggingSaveData = GetLoggingSaveDataVer13(&s->stLoggingSettingData.stLoggingSaveData);

		objDev.LoggingForwardSetting = CreateLoggingForwardSetting((_LOGGINGFORWARDSETTING_15*)&s->stLoggingSettingData.stLoggingForwardSetting);

		// The value goes byte to sbyte to int to enum, so a stored 255 becomes -1 and a stored 2
		// stays 2.
		objDev.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(int)(sbyte)s->stLoggingSettingData.SaveFormatExStatus;

		objDev.LoggingSaveData.strSaveFileFormat = ReadSaveFileFormat(s->stLoggingSettingData.StrSaveFileFormat);
		objDev.LoggingForwardSetting.BExtendForwardSetting = s->stLoggingSettingData.stLoggingForwardSetting.BExtendForwardSetting;
		// Any non-zero flag counts as present, matching the 1 that ToStructureVer17 writes.
		if (s->bGVLCRCExistFlag != 0)
		{
			objDev.GvlCRC = (ulong)s->ulGVLCRC;
		}
		if (s->bPrgCRCExistFlag != 0)
		{
			objDev.ProgramFileCRC = (ulong)s->ulPrgCRC;
		}
		return objDev;
	}

	/// <summary>
	/// Fills a Ver18 struct with the same two-pass scheme as Ver17, but with 128 device slots
	/// through the Ver9 helpers. Only the logging type and file type fields of the type section are
	/// written. Neither pass touches any CRC.
	/// </summary>
	internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER18* ToStructureVer18(_LOGGINGSETTINGDATASTRUCT_VER18* s, LoggingSettingData src)
	{
		// マルチCPUユニットのPCコードページを0扱いに変更
		if (src.ICodePage == 0)
		{
			s->iCodePage = Encoding.Default.CodePage;
		}
		else
		{
			s->iCodePage = src.ICodePage;
		}

		CSettingBinary2.m_iUnitCodePage = s->iCodePage;

		// Unlike the Ver17 path, the baseline object comes from the parameterless constructor.
		LoggingSettingData objDev = new LoggingSettingData();

		WriteLoggingName(s->strLoggingName, objDev.StrLoggingName);

		for (int iCnt = 0; iCnt < 128; iCnt++)
		{
			SetDeviceDataVer9(s->stLoggingSettingDataArray[iCnt], objDev.DeviceDataArray[iCnt]);
			s->iArrIndex[iCnt] = objDev.IDeviceDataIndexArray[iCnt];
		}

		// Both enums are narrowed to sbyte, so only values from -128 to 127 survive the round
		// trip.
		s->stLoggingSettingData.stLoggingTypeData.iLoggingType = (sbyte)(int)objDev.LoggingTypeData.LoggingType;
		s->stLoggingSettingData.stLoggingTypeData.iFileType = (sbyte)(int)objDev.LoggingTypeData.FileType;

		LoggingIntervalToStruct(&s->stLoggingSettingData.stLoggingIntervalData, objDev.LoggingIntervalData);

		LoggingTriggerToStruct(&s->stLoggingSettingData.stLoggingTriggerData, objDev.LoggingTriggerData);

		ToLoggingLineDataStructure(&s->stLoggingSettingData.stLoggingLineData, objDev.LoggingLineData);

		ToLoggingCsvDataStructure(&s->stLoggingSettingData.stLoggingCsvData, objDev.LoggingCsvData);

		SetLoggingSaveDataVer13(&s->stLoggingSettingData.stLoggingSaveData, objDev.LoggingSaveData);

		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)&s->stLoggingSettingData.stLoggingForwardSetting, objDev.LoggingForwardSetting);

		WriteLoggingName(s->strLoggingName, src.StrLoggingName);

		for (int iCnt = 0; iCnt < 128; iCnt++)
		{
			SetDeviceDataVer9(s->stLoggingSettingDataArray[iCnt], src.DeviceDataArray[iCnt]);
			s->iArrIndex[iCnt] = src.IDeviceDataIndexArray[iCnt];
		}

		s->stLoggingSettingData.stLoggingTypeData.iLoggingType = (sbyte)(int)src.LoggingTypeData.LoggingType;
		s->stLoggingSettingData.stLoggingTypeData.iFileType = (sbyte)(int)src.LoggingTypeData.FileType;

		LoggingIntervalToStruct(&s->stLoggingSettingData.stLoggingIntervalData, src.LoggingIntervalData);

		// As in Ver17, non-Trigger settings keep the baseline trigger and before/after line
		// sections.
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			// Trigger
			LoggingTriggerToStruct(&s->stLoggingSettingData.stLoggingTriggerData, src.LoggingTriggerData);
			// Before/After setting
			ToLoggingLineDataStructure(&s->stLoggingSettingData.stLoggingLineData, src.LoggingLineData);
		}

		ToLoggingCsvDataStructure(&s->stLoggingSettingData.stLoggingCsvData, src.LoggingCsvData);

		SetLoggingSaveDataVer13(&s->stLoggingSettingData.stLoggingSaveData, src.LoggingSaveData);

		SetLoggingForwardSettingVer15((_LOGGINGFORWARDSETTING_15*)&s->stLoggingSettingData.stLoggingForwardSetting, src.LoggingForwardSetting);

		s->stLoggingSettingData.SaveFormatExStatus = (byte)(int)src.LoggingSaveData.BFormatSettingEnable;

		WriteSaveFileFormat(s->stLoggingSettingData.StrSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);

		// ExtendForwardSetting
		s->stLoggingSettingData.stLoggingForwardSetting.BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;

		return s;
	}

	/// <summary>
	/// Reads a Ver18 struct into a new object. It rewrites a stored code page of 0 to 932 in the
	/// struct, reads 128 device slots with the Ver9 helper, and sets no CRC properties.
	/// </summary>
	internal static unsafe LoggingSettingData ToLoggingSettingData(_LOGGINGSETTINGDATASTRUCT_VER18* s)
	{
		LoggingSettingData objDev = new LoggingSettingData();

		if (s->iCodePage == 0)
		{
			s->iCodePage = 932;
		}

		objDev.ICodePage = s->iCodePage;

		// マルチCPUの文字セットを変更
		CSettingBinary2.m_iUnitCodePage = s->iCodePage;
		objDev.StrLoggingName = ReadLoggingName(s->strLoggingName);

		for (int iCnt = 0; iCnt < 128; iCnt++)
		{
			objDev.DeviceDataArray[iCnt] = GetDeviceDataVer9(s->stLoggingSettingDataArray[iCnt]);
			objDev.IDeviceDataIndexArray[iCnt] = s->iArrIndex[iCnt];
		}

		// Only LoggingType and FileType are restored; every other LoggingTypeData property keeps
		// its constructed value.
		LoggingTypeData loggingTypeData = new LoggingTypeData();
		loggingTypeData.LoggingType = (LoggingType)(int)s->stLoggingSettingData.stLoggingTypeData.iLoggingType;
		loggingTypeData.FileType = (FileType)(int)s->stLoggingSettingData.stLoggingTypeData.iFileType;
		objDev.LoggingTypeData = loggingTypeData;

		objDev.LoggingIntervalData = StructToLoggingInterval(&s->stLoggingSettingData.stLoggingIntervalData);
		objDev.LoggingTriggerData = StructToLoggingTrigger(&s->stLoggingSettingData.stLoggingTriggerData);

		LoggingLineData loggingLineData = new LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = s->stLoggingSettingData.stLoggingLineData.iBeforeTriggerRecordLineValue;
		loggingLineData.IAfterTriggerRecordLineValue = s->stLoggingSettingData.stLoggingLineData.iAfterTriggerRecordLineValue;
		objDev.LoggingLineData = loggingLineData;

		objDev.LoggingCsvData = ToLoggingCsvData(&s->stLoggingSettingData.stLoggingCsvData);

		objDev.LoggingSaveData = GetLoggingSaveDataVer13(&s->stLoggingSettingData.stLoggingSaveData);

		objDev.LoggingForwardSetting = CreateLoggingForwardSetting((_LOGGINGFORWARDSETTING_15*)&s->stLoggingSettingData.stLoggingForwardSetting);

		objDev.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(int)(sbyte)s->stLoggingSettingData.SaveFormatExStatus;

		objDev.LoggingSaveData.strSaveFileFormat = ReadSaveFileFormat(s->stLoggingSettingData.StrSaveFileFormat);

		objDev.LoggingForwardSetting.BExtendForwardSetting = s->stLoggingSettingData.stLoggingForwardSetting.BExtendForwardSetting;

		return objDev;
	}
}
