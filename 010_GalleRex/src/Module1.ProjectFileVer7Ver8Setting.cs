/*
 * Converts logging settings to and from the unmanaged version 7 and version 8 project-file
 * structures through raw pointers, and also writes the version 9 FTP record. Each writer fills the
 * caller's structure first from a freshly constructed default object and then from the source, and
 * returns the same pointer; the one exception is a null device, which writes only a flag. Each
 * reader builds a new object instead. The logging-setting writers and readers copy the record's
 * code page into the static CSettingBinary2.m_iUnitCodePage before any name or device string is
 * converted. The version 8 logging methods route each of the 128 device slots through
 * SetDeviceDataVer8 and GetDeviceDataVer8, which store a null device as a zero enable flag.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// Writes the Ver7 logging record in two passes. A default LoggingSettingData supplies every
	/// field first, then src overwrites them, so anything src skips keeps the default. The trigger
	/// and line blocks are the only ones written conditionally from src, and only when its logging
	/// type is Trigger.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7._LOGGINGSETTINGDATASTRUCT_VER7* SetLoggingSettingDataVer7(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7._LOGGINGSETTINGDATASTRUCT_VER7* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
	{
		s->ICodePage = src.ICodePage;
		// The static code page is set from the record before any string is written, and it keeps
		// this value after the method returns.
		GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = s->ICodePage;
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData loggingSettingData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
		li(&s->StrLoggingName, loggingSettingData.StrLoggingName);
		// Default pass over all 128 device slots. The same loop runs again from src below, so the
		// device and index arrays on both sides must hold at least 128 entries.
		for(int num = 0; num < 128; num++)
		{
			StructureDefinVer7.CConvStructureDefinVer7_SetDevice.ToCDevice(s->DeviceDataArray[num], loggingSettingData.DeviceDataArray[num]);
			s->IDeviceDataIndexArray[num] = loggingSettingData.IDeviceDataIndexArray[num];
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData loggingTypeData = loggingSettingData.LoggingTypeData;
		s->LoggingTypeData.LoggingType = (sbyte)loggingTypeData.LoggingType;
		s->LoggingTypeData.FileType = (sbyte)loggingTypeData.FileType;
		StructureDefinVer7.CConvStructureDefinVer7_SetLoggingInterval.ToCLoggingIntervalData(&s->LoggingIntervalData, loggingSettingData.LoggingIntervalData);
		SetLoggingTriggerDataVer1(&s->LoggingTriggerData, loggingSettingData.LoggingTriggerData);
		SetLoggingLineDataVer1(&s->LoggingLineData, loggingSettingData.LoggingLineData);
		SetLoggingCsvDataVer1(&s->LoggingCsvData, loggingSettingData.LoggingCsvData);
		SetLoggingSaveDataVer1(&s->LoggingSaveData, loggingSettingData.LoggingSaveData);
		ToStruct(&s->LoggingForwardSetting, loggingSettingData.LoggingForwardSetting);
		// Second pass: from here every value comes from src.
		li(&s->StrLoggingName, src.StrLoggingName);
		for(int i = 0; i < 128; i++)
		{
			StructureDefinVer7.CConvStructureDefinVer7_SetDevice.ToCDevice(s->DeviceDataArray[i], src.DeviceDataArray[i]);
			s->IDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData loggingTypeData2 = src.LoggingTypeData;
		s->LoggingTypeData.LoggingType = (sbyte)loggingTypeData2.LoggingType;
		s->LoggingTypeData.FileType = (sbyte)loggingTypeData2.FileType;
		StructureDefinVer7.CConvStructureDefinVer7_SetLoggingInterval.ToCLoggingIntervalData(&s->LoggingIntervalData, src.LoggingIntervalData);
		// Example: when src's logging type is Trigger, src's trigger settings and before/after
		// line counts are written. For any other logging type, these two blocks keep what the
		// default pass wrote.
		if(src.LoggingTypeData.LoggingType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.Trigger)
		{
			SetLoggingTriggerDataVer1(&s->LoggingTriggerData, src.LoggingTriggerData);
			SetLoggingLineDataVer1(&s->LoggingLineData, src.LoggingLineData);
		}
		SetLoggingCsvDataVer1(&s->LoggingCsvData, src.LoggingCsvData);
		SetLoggingSaveDataVer1(&s->LoggingSaveData, src.LoggingSaveData);
		ToStruct(&s->LoggingForwardSetting, src.LoggingForwardSetting);
		return s;
	}
	/// <summary>
	/// Reads a Ver7 record into a new LoggingSettingData. Unlike the writer, it reads the trigger
	/// block unconditionally. It builds the line data inline by copying the two counts rather than
	/// through a helper.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData GetLoggingSettingDataVer7(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7._LOGGINGSETTINGDATASTRUCT_VER7* s)
	{
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData loggingSettingData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
		loggingSettingData.ICodePage = s->ICodePage;
		// Updated before the name and device strings are read, so the static holds this record's
		// code page afterwards.
		GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = s->ICodePage;
		loggingSettingData.StrLoggingName = lh(&s->StrLoggingName);
		for(int num = 0; num < 128; num++)
		{
			GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData deviceData = StructureDefinVer7.CConvStructureDefinVer7_SetDevice.ToCSharp(s->DeviceDataArray[num]);
			loggingSettingData.DeviceDataArray[num] = deviceData;
			// Each stored index is widened to int and kept at the same position as its device.
			int num2 = (int)s->IDeviceDataIndexArray[num];
			loggingSettingData.IDeviceDataIndexArray[num] = num2;
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData loggingTypeData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData();
		loggingTypeData.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)s->LoggingTypeData.LoggingType;
		loggingTypeData.FileType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileType)s->LoggingTypeData.FileType;
		loggingSettingData.LoggingTypeData = loggingTypeData;
		loggingSettingData.LoggingIntervalData = StructureDefinVer7.CConvStructureDefinVer7_SetLoggingInterval.ToCSharpLoggingIntervalData(&s->LoggingIntervalData);
		loggingSettingData.LoggingTriggerData = GetLoggingTriggerDataVer1(&s->LoggingTriggerData);
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingLineData loggingLineData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = s->LoggingLineData.IBeforeTriggerRecordLineValue;
		loggingLineData.IAfterTriggerRecordLineValue = s->LoggingLineData.IAfterTriggerRecordLineValue;
		loggingSettingData.LoggingLineData = loggingLineData;
		loggingSettingData.LoggingCsvData = GetLoggingCsvDataVer1(&s->LoggingCsvData);
		loggingSettingData.LoggingSaveData = ToData(&s->LoggingSaveData);
		loggingSettingData.LoggingForwardSetting = ToData(&s->LoggingForwardSetting);
		return loggingSettingData;
	}
	/// <summary>
	/// Writes one Ver8 device slot. A null src is recorded only as IShiftValueEnable = 0, and the
	/// method returns before touching any other field, so those fields keep whatever the structure
	/// already held.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8._DEVICEDATASTRUCT_8* SetDeviceDataVer8(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8._DEVICEDATASTRUCT_8* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData src)
	{
		if(src == null)
		{
			s->IShiftValueEnable = 0;
			return s;
		}
		// For a non-null device the flag is 1, defaults from a new DeviceData are written, and
		// then src's values are written.
		s->IShiftValueEnable = 1;
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData deviceData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData();
		li(&s->StrDeviceStart, deviceData.StrDeviceStart);
		s->DataType = (sbyte)deviceData.DataType;
		s->ISize = (short)deviceData.ISize;
		SetOutputTypeData(&s->OutputTypeData, deviceData.OutputTypeData);
		li(&s->StrDeviceStart, src.StrDeviceStart);
		s->DataType = (sbyte)src.DataType;
		// The size is taken from src only for Binary and String. For every other type, the default
		// size written above remains.
		if(src.DataType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.Binary || src.DataType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.String)
		{
			s->ISize = (short)src.ISize;
		}
		// Output settings come from src only for types other than Time, Binary and String.
		// Example: a Word device gets src's output settings, while a Time device keeps the
		// defaults.
		if(src.DataType != GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.Time && src.DataType != GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.Binary && src.DataType != GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.String)
		{
			SetOutputTypeData(&s->OutputTypeData, src.OutputTypeData);
			// For Bit, the CSV output type and digit count are reset to a new OutputTypeData's
			// values after src's output settings were written, so only the rest of src's output
			// settings remain.
			if(src.DataType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.Bit)
			{
				GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.OutputTypeData outputTypeData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.OutputTypeData();
				s->OutputTypeData.NumberCsvOutputType = (sbyte)outputTypeData.NumberCsvOutputType;
				s->OutputTypeData.IDigit = outputTypeData.IDigit;
			}
		}
		return s;
	}
	/// <summary>
	/// Reverse of SetDeviceDataVer8: a zero flag reads back as null, so an empty slot round-trips
	/// as null. Otherwise every field is read with no filtering by data type.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData GetDeviceDataVer8(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8._DEVICEDATASTRUCT_8* s)
	{
		if(s->IShiftValueEnable == 0)
		{
			return null;
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData deviceData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData();
		deviceData.StrDeviceStart = lh(&s->StrDeviceStart);
		deviceData.DataType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType)s->DataType;
		deviceData.ISize = (int)s->ISize;
		deviceData.OutputTypeData = GetOutputTypeData(&s->OutputTypeData);
		return deviceData;
	}
	/// <summary>
	/// Ver8 logging writer. It follows the Ver7 writer's two passes, but writes devices through
	/// SetDeviceDataVer8 and the interval through SetLoggingIntervalDataVer1, then adds three
	/// Ver8-only fields.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8._LOGGINGSETTINGDATASTRUCT_VER8* SetLoggingSettingDataVer8(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8._LOGGINGSETTINGDATASTRUCT_VER8* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
	{
		// A code page of 0 in src is replaced by the code page of Encoding.Default before it is
		// stored and copied to the static.
		if(src.ICodePage == 0)
		{
			s->ICodePage = System.Text.Encoding.Default.CodePage;
		}
		else
		{
			s->ICodePage = src.ICodePage;
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = s->ICodePage;
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData loggingSettingData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
		li(&s->StrLoggingName, loggingSettingData.StrLoggingName);
		for(int num = 0; num < 128; num++)
		{
			SetDeviceDataVer8(s->DeviceDataArray[num], loggingSettingData.DeviceDataArray[num]);
			s->IDeviceDataIndexArray[num] = loggingSettingData.IDeviceDataIndexArray[num];
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData loggingTypeData = loggingSettingData.LoggingTypeData;
		s->LoggingTypeData.LoggingType = (sbyte)loggingTypeData.LoggingType;
		s->LoggingTypeData.FileType = (sbyte)loggingTypeData.FileType;
		SetLoggingIntervalDataVer1(&s->LoggingIntervalData, loggingSettingData.LoggingIntervalData);
		SetLoggingTriggerDataVer1(&s->LoggingTriggerData, loggingSettingData.LoggingTriggerData);
		SetLoggingLineDataVer1(&s->LoggingLineData, loggingSettingData.LoggingLineData);
		SetLoggingCsvDataVer1(&s->LoggingCsvData, loggingSettingData.LoggingCsvData);
		SetLoggingSaveDataVer1(&s->LoggingSaveData, loggingSettingData.LoggingSaveData);
		ToStruct(&s->LoggingForwardSetting, loggingSettingData.LoggingForwardSetting);
		li(&s->StrLoggingName, src.StrLoggingName);
		for(int i = 0; i < 128; i++)
		{
			SetDeviceDataVer8(s->DeviceDataArray[i], src.DeviceDataArray[i]);
			s->IDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData loggingTypeData2 = src.LoggingTypeData;
		s->LoggingTypeData.LoggingType = (sbyte)loggingTypeData2.LoggingType;
		s->LoggingTypeData.FileType = (sbyte)loggingTypeData2.FileType;
		SetLoggingIntervalDataVer1(&s->LoggingIntervalData, src.LoggingIntervalData);
		if(src.LoggingTypeData.LoggingType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.Trigger)
		{
			SetLoggingTriggerDataVer1(&s->LoggingTriggerData, src.LoggingTriggerData);
			SetLoggingLineDataVer1(&s->LoggingLineData, src.LoggingLineData);
		}
		SetLoggingCsvDataVer1(&s->LoggingCsvData, src.LoggingCsvData);
		SetLoggingSaveDataVer1(&s->LoggingSaveData, src.LoggingSaveData);
		ToStruct(&s->LoggingForwardSetting, src.LoggingForwardSetting);
		// Ver8-only fields are written after all blocks. The save-format flag and format string
		// come from src.LoggingSaveData, and the extended-forward flag comes from
		// src.LoggingForwardSetting, so both must be non-null here.
		s->BFormatSettingEnable = (byte)src.LoggingSaveData.BFormatSettingEnable;
		lc(&s->StrSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);
		s->BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;
		return s;
	}
	/// <summary>
	/// Ver8 reader that mirrors the Ver7 reader. It reads devices through GetDeviceDataVer8 and
	/// applies the Ver8-only fields last.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData GetLoggingSettingDataVer8(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8._LOGGINGSETTINGDATASTRUCT_VER8* s)
	{
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData loggingSettingData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
		// A stored code page of 0 is replaced by 932 and written back into the caller's record, so
		// this read also changes s.
		if(s->ICodePage == 0)
		{
			s->ICodePage = 932;
		}
		loggingSettingData.ICodePage = s->ICodePage;
		GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = s->ICodePage;
		loggingSettingData.StrLoggingName = lh(&s->StrLoggingName);
		for(int num = 0; num < 128; num++)
		{
			GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData deviceData = GetDeviceDataVer8(s->DeviceDataArray[num]);
			loggingSettingData.DeviceDataArray[num] = deviceData;
			int num2 = (int)s->IDeviceDataIndexArray[num];
			loggingSettingData.IDeviceDataIndexArray[num] = num2;
		}
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData loggingTypeData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData();
		loggingTypeData.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)s->LoggingTypeData.LoggingType;
		loggingTypeData.FileType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileType)s->LoggingTypeData.FileType;
		loggingSettingData.LoggingTypeData = loggingTypeData;
		loggingSettingData.LoggingIntervalData = GetLoggingIntervalDataVer1(&s->LoggingIntervalData);
		loggingSettingData.LoggingTriggerData = GetLoggingTriggerDataVer1(&s->LoggingTriggerData);
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingLineData loggingLineData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = s->LoggingLineData.IBeforeTriggerRecordLineValue;
		loggingLineData.IAfterTriggerRecordLineValue = s->LoggingLineData.IAfterTriggerRecordLineValue;
		loggingSettingData.LoggingLineData = loggingLineData;
		loggingSettingData.LoggingCsvData = GetLoggingCsvDataVer1(&s->LoggingCsvData);
		loggingSettingData.LoggingSaveData = ToData(&s->LoggingSaveData);
		loggingSettingData.LoggingForwardSetting = ToData(&s->LoggingForwardSetting);
		// These assignments run after ToData built the save and forward objects, so they replace
		// whatever those objects held. The byte passes through sbyte before int: for example, 1
		// stays 1, but 255 becomes -1 before the enum cast.
		loggingSettingData.LoggingSaveData.BFormatSettingEnable = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.SaveFileSettingType)(int)((sbyte)s->BFormatSettingEnable);
		loggingSettingData.LoggingSaveData.strSaveFileFormat = lb(&s->StrSaveFileFormat);
		loggingSettingData.LoggingForwardSetting.BExtendForwardSetting = s->BExtendForwardSetting;
		return loggingSettingData;
	}
	/// <summary>
	/// Writes a Ver9 FTP record. Defaults come from a new FtpData, which is disposed once read if
	/// it implements IDisposable, and then src's values are written. A null src leaves the record
	/// holding the defaults.
	/// </summary>
	internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9._FTPDATA_9* ToFtpDataStructure(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9._FTPDATA_9* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData src)
	{
		GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData ftpData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData();
		WriteString64(&s->StrFtpServerName, ftpData.StrFtpServerName);
		WriteString32(&s->StrLoginUserName, ftpData.StrLoginUserName);
		WriteString32(&s->StrLoginPassword, ftpData.StrLoginPassword);
		WriteString64(&s->StrDirectry, ftpData.StrDirectry);
		s->FtpModeType = (sbyte)ftpData.FtpModeType;
		(ftpData as IDisposable)?.Dispose();
		if(src != null)
		{
			WriteString64(&s->StrFtpServerName, src.StrFtpServerName);
			WriteString32(&s->StrLoginUserName, src.StrLoginUserName);
			WriteString32(&s->StrLoginPassword, src.StrLoginPassword);
			WriteString64(&s->StrDirectry, src.StrDirectry);
			s->FtpModeType = (sbyte)src.FtpModeType;
		}
		return s;
	}
}
