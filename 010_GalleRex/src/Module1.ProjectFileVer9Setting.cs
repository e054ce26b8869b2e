/*
 * Copies a logging unit's settings to and from a version 9 project-file buffer by raw pointer
 * offsets, using one writer and one reader per block. SetLoggingSettingDataVer9 fills the whole settings block by calling
 * SetDeviceDataVer9, SetLoggingSaveDataVer9, SetLoggingForwardSettingVer9 and the version-9 block writers of Module1.ProjectFileVer9Blocks at fixed offsets, and GetLoggingSettingDataVer9 reverses this
 * with GetDeviceDataVer9, GetLoggingSaveDataVer9, GetLoggingForwardSettingVer9 and the Module1.ProjectFileVer9Blocks readers. Every writer first stores the values of a newly
 * constructed settings object and then overwrites them from the source, so any field the source
 * pass skips keeps that default value.
 * Both SetLoggingSettingDataVer9 and GetLoggingSettingDataVer9 set the static CSettingBinary2.m_iUnitCodePage from the stored code page before
 * they handle any string field.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using System.Security;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using ProjectFileVer9 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;

unsafe partial class Module1
{
	/// <summary>
	/// Fills a save-settings block and returns the same pointer. Bytes 120 to 137 hold the change
	/// type, line size, file size, three file-name flags, file count and two enum bytes. The region
	/// from 138 goes to WriteString128, and 266 and 267 hold the folder date and time flags.
	/// </summary>
	internal static ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9* SetLoggingSaveDataVer9(ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9* s, LoggingSaveData src)
	{
		// Defaults pass: every field is written from a fresh object, so any field the source pass
		// below skips still gets a defined value.
		LoggingSaveData t = new LoggingSaveData();
		Module1.WriteString120((q*)s, t.StrFileName);
		*((sbyte*)s + 120) = (sbyte)t.FileChangeType;
		*(int*)((sbyte*)s + 121) = t.ILineSize;
		*(int*)((sbyte*)s + 125) = t.IFileSize;
		*((sbyte*)s + 129) = (sbyte)(t.BFileAddName ? 1 : 0);
		*((sbyte*)s + 130) = (sbyte)(t.BFileAddDate ? 1 : 0);
		*((sbyte*)s + 131) = (sbyte)(t.BFileAddTime ? 1 : 0);
		*(int*)((sbyte*)s + 132) = t.IFileCount;
		*((sbyte*)s + 136) = (sbyte)t.FileExcessType;
		*((sbyte*)s + 137) = (sbyte)t.SaveFileNameDateType;
		ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9* p = (ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9*)((byte*)s + 138);
		Module1.WriteString128((m*)p, t.strSaveFileFormat);
		*((sbyte*)s + 266) = (sbyte)(t.BFolderAddDate ? 1 : 0);
		*((sbyte*)s + 267) = (sbyte)(t.BFolderAddTime ? 1 : 0);
		Module1.WriteString120((q*)s, src.StrFileName);
		*((sbyte*)s + 120) = (sbyte)src.FileChangeType;
		// Only the size that matches the change type is taken from src. For example, with
		// FileSize and ILineSize 500, offset 121 keeps the default line size, not 500.
		if (src.FileChangeType == FileChangeType.Line)
		{
			*(int*)((sbyte*)s + 121) = src.ILineSize;
		}
		else if (src.FileChangeType == FileChangeType.FileSize)
		{
			*(int*)((sbyte*)s + 125) = src.IFileSize;
		}
		*((sbyte*)s + 129) = (sbyte)(src.BFileAddName ? 1 : 0);
		*((sbyte*)s + 130) = (sbyte)(src.BFileAddDate ? 1 : 0);
		*((sbyte*)s + 131) = (sbyte)(src.BFileAddTime ? 1 : 0);
		*(int*)((sbyte*)s + 132) = src.IFileCount;
		*((sbyte*)s + 136) = (sbyte)src.FileExcessType;
		*((sbyte*)s + 137) = (sbyte)src.SaveFileNameDateType;
		Module1.WriteString128((m*)p, src.strSaveFileFormat);
		*((sbyte*)s + 266) = (sbyte)(src.BFolderAddDate ? 1 : 0);
		*((sbyte*)s + 267) = (sbyte)(src.BFolderAddTime ? 1 : 0);
		return s;
	}
	/// <summary>
	/// Reads every field back unconditionally, so a size that SetLoggingSaveDataVer9 left at its default comes back as
	/// that default.
	/// </summary>
	internal static LoggingSaveData GetLoggingSaveDataVer9(ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9* s)
	{
		LoggingSaveData t = new LoggingSaveData();
		t.StrFileName = Module1.ReadString120((q*)s);
		t.FileChangeType = (FileChangeType)(*((sbyte*)s + 120));
		t.ILineSize = *(int*)((sbyte*)s + 121);
		t.IFileSize = *(int*)((sbyte*)s + 125);
		t.BFileAddName = *((sbyte*)s + 129) != 0;
		t.BFileAddDate = *((sbyte*)s + 130) != 0;
		t.BFileAddTime = *((sbyte*)s + 131) != 0;
		t.IFileCount = *(int*)((sbyte*)s + 132);
		t.FileExcessType = (FileExcessType)(*((sbyte*)s + 136));
		t.SaveFileNameDateType = (SaveFileNameDateType)(*((sbyte*)s + 137));
		t.strSaveFileFormat = Module1.ReadString128((m*)((byte*)s + 138));
		t.BFolderAddDate = *((sbyte*)s + 266) != 0;
		t.BFolderAddTime = *((sbyte*)s + 267) != 0;
		return t;
	}
	internal static ProjectFileVer9._LOGGINGFORWARDSETTING_9* SetLoggingForwardSettingVer9(ProjectFileVer9._LOGGINGFORWARDSETTING_9* s, LoggingForwardSetting src)
	{
		// The defaults object is disposed right after its values are copied, and only if it
		// implements IDisposable.
		LoggingForwardSetting t = new LoggingForwardSetting();
		*(sbyte*)s = (sbyte)(t.BTransferEnable ? 1 : 0);
		// The FTP block starts one byte in, after the enable flag, and ends before the timeout int
		// at 194.
		ProjectFileVer9._LOGGINGFORWARDSETTING_9* p = (ProjectFileVer9._LOGGINGFORWARDSETTING_9*)((byte*)s + 1);
		Module1.ToFtpDataStructure((ProjectFileVer9._FTPDATA_9*)p, t.FtpSetting);
		*(int*)((sbyte*)s + 194) = t.ITimeOut;
		*(int*)((sbyte*)s + 198) = t.IRetryTime;
		IDisposable disposable = t as IDisposable;
		if (disposable != null)
		{
			disposable.Dispose();
		}
		// When src is null, the block holds only the defaults written above.
		if (src != null)
		{
			*(sbyte*)s = (sbyte)(src.BTransferEnable ? 1 : 0);
			Module1.ToFtpDataStructure((ProjectFileVer9._FTPDATA_9*)p, src.FtpSetting);
			*(int*)((sbyte*)s + 194) = src.ITimeOut;
			*(int*)((sbyte*)s + 198) = src.IRetryTime;
		}
		return s;
	}
	internal static LoggingForwardSetting GetLoggingForwardSettingVer9(ProjectFileVer9._LOGGINGFORWARDSETTING_9* s)
	{
		LoggingForwardSetting t = new LoggingForwardSetting();
		t.BTransferEnable = *(sbyte*)s != 0;
		ProjectFileVer9._LOGGINGFORWARDSETTING_9* p = (ProjectFileVer9._LOGGINGFORWARDSETTING_9*)((byte*)s + 1);
		// Always returns a new object, because this block has no presence marker.
		t.FtpSetting = Module1.ToFtpData((ProjectFileVer9._FTPDATA_9*)p);
		t.ITimeOut = *(int*)((sbyte*)s + 194);
		t.IRetryTime = *(int*)((sbyte*)s + 198);
		return t;
	}
	/// <summary>
	/// Output-type data occupies the first six bytes of whatever block it is given: the CSV type
	/// byte at 0, the digit int at 1 and the binary type byte at 5. SetDeviceDataVer9 passes the start of a device
	/// record here.
	/// </summary>
	internal static ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9* SetOutputTypeDataVer9(ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9* s, OutputTypeData src)
	{
		OutputTypeData t = new OutputTypeData();
		*((sbyte*)s + 0) = (sbyte)t.NumberCsvOutputType;
		*(int*)((sbyte*)s + 1) = t.IDigit;
		*((sbyte*)s + 5) = (sbyte)t.NumberBinOutputType;
		*((sbyte*)s + 0) = (sbyte)src.NumberCsvOutputType;
		*(int*)((sbyte*)s + 1) = src.IDigit;
		*((sbyte*)s + 5) = (sbyte)src.NumberBinOutputType;
		return s;
	}
	internal static OutputTypeData GetOutputTypeDataVer9(ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9* s)
	{
		OutputTypeData t = new OutputTypeData();
		t.NumberCsvOutputType = (NumberCsvOutputType)(*((sbyte*)s + 0));
		t.IDigit = *(int*)((sbyte*)s + 1);
		t.NumberBinOutputType = (DataType)(*((sbyte*)s + 5));
		return t;
	}
	/// <summary>
	/// A device record is 42 bytes: output type at 0 to 5, device start area from 6, data type at
	/// 38, size as a 16-bit value at 39 and a presence flag at 41.
	/// </summary>
	internal static ProjectFileVer9._DEVICEDATASTRUCT_9* SetDeviceDataVer9(ProjectFileVer9._DEVICEDATASTRUCT_9* s, DeviceData src)
	{
		// A null entry only clears the presence flag. The other bytes keep whatever the buffer
		// already held, and GetDeviceDataVer9 does not read them.
		if (src == null)
		{
			*((sbyte*)s + 41) = 0;
			return s;
		}
		*((sbyte*)s + 41) = 1;
		DeviceData t = new DeviceData();
		ProjectFileVer9._DEVICEDATASTRUCT_9* p = (ProjectFileVer9._DEVICEDATASTRUCT_9*)((byte*)s + 6);
		Module1.WriteString32((u*)p, t.StrDeviceStart);
		*((sbyte*)s + 38) = (sbyte)t.DataType;
		*(short*)((sbyte*)s + 39) = (short)t.ISize;
		Module1.SetOutputTypeDataVer9((ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9*)s, t.OutputTypeData);
		Module1.WriteString32((u*)p, src.StrDeviceStart);
		*((sbyte*)s + 38) = (sbyte)src.DataType;
		// The size comes from src only for Binary and String, so all other types keep the
		// default size.
		if (src.DataType == DataType.Binary || src.DataType == DataType.String)
		{
			*(short*)((sbyte*)s + 39) = (short)src.ISize;
		}
		// The output type comes from src only for types other than Time, Binary and
		// String.
		if (src.DataType != DataType.Time && src.DataType != DataType.Binary && src.DataType != DataType.String)
		{
			Module1.SetOutputTypeDataVer9((ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9*)s, src.OutputTypeData);
			// For Bit the CSV type and digit count are reset to defaults, while byte 5 keeps
			// the binary type from src.
			if (src.DataType == DataType.Bit)
			{
				OutputTypeData outputTypeData = new OutputTypeData();
				*((sbyte*)s + 0) = (sbyte)outputTypeData.NumberCsvOutputType;
				*(int*)((sbyte*)s + 1) = outputTypeData.IDigit;
			}
		}
		return s;
	}
	internal static DeviceData GetDeviceDataVer9(ProjectFileVer9._DEVICEDATASTRUCT_9* s)
	{
		if (*((sbyte*)s + 41) == 0)
		{
			return null;
		}
		// ISize is widened from a 16-bit value, so a size above 32767 comes back wrapped; for
		// example, 40000 reads as -25536.
		DeviceData result = new DeviceData
		{
			StrDeviceStart = Module1.ReadString32((u*)((byte*)s + 6)),
			DataType = (DataType)(*((sbyte*)s + 38)),
			ISize = (int)(*(short*)((sbyte*)s + 39))
		};
		// The output type is read for every data type, including those for which SetDeviceDataVer9 stored only
		// defaults.
		result.OutputTypeData = Module1.GetOutputTypeDataVer9((ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9*)s);
		return result;
	}
	/// <summary>
	/// Writes the whole settings block: 128 device records from 0, logging type at 5376, interval
	/// at 5378, 128 index ints at 5578, trigger at 6090, line counts at 6270, CSV at 6278, save at
	/// 7502, name at 7770, code page at 7834, forward setting at 7838, format-enable byte at 8040,
	/// a second format area at 8041 and an extend byte at 8553.
	/// </summary>
	internal static ProjectFileVer9._LOGGINGSETTINGDATASTRUCT_VER9* SetLoggingSettingDataVer9(ProjectFileVer9._LOGGINGSETTINGDATASTRUCT_VER9* s, LoggingSettingData src)
	{
		// A zero code page is replaced by the system default ANSI code page before it is stored.
		if (src.ICodePage == 0)
		{
			*(int*)((sbyte*)s + 7834) = Encoding.Default.CodePage;
		}
		else
		{
			*(int*)((sbyte*)s + 7834) = src.ICodePage;
		}
		// The shared static is set before any string field is written, and it keeps this value
		// after the call returns.
		CSettingBinary2.m_iUnitCodePage = *(int*)((sbyte*)s + 7834);
		LoggingSettingData t = new LoggingSettingData();
		Module1.WriteString64((p*)((byte*)s + 7770), t.StrLoggingName);
		int i = 0;
		byte* device = (byte*)s;
		int* index = (int*)((byte*)s + 5578);
		// The 128 records of 42 bytes fill offsets 0 to 5375, and the index ints run from 5578 to
		// 6089.
		do
		{
			Module1.SetDeviceDataVer9((ProjectFileVer9._DEVICEDATASTRUCT_9*)device, t.DeviceDataArray[i]);
			*index = t.IDeviceDataIndexArray[i];
			i++;
			device = device + 42;
			index = index + 1;
		}
		while (i < 128);
		ProjectFileVer9._LOGGINGTYPEDATASTRUCT_9* s2 = (ProjectFileVer9._LOGGINGTYPEDATASTRUCT_9*)((byte*)s + 5376);
		LoggingTypeData loggingTypeData = t.LoggingTypeData;
		*((sbyte*)s2 + 0) = (sbyte)loggingTypeData.LoggingType;
		*((sbyte*)s2 + 1) = (sbyte)loggingTypeData.FileType;
		Module1.ToLoggingIntervalDataStructure((ProjectFileVer9._LOGGINGINTERVALDATASTRUCT_9*)((byte*)s + 5378), t.LoggingIntervalData);
		Module1.ToLoggingTriggerDataStructure((ProjectFileVer9._LOGGINGTRIGGERDATASTRUCT_9*)((byte*)s + 6090), t.LoggingTriggerData);
		Module1.ToLoggingLineDataStructure((ProjectFileVer9._LOGGINGLINEDATASTRUCT_9*)((byte*)s + 6270), t.LoggingLineData);
		Module1.ToLoggingCsvDataStructure((ProjectFileVer9._LOGGINGCSVDATASTRUCT_9*)((byte*)s + 6278), t.LoggingCsvData);
		Module1.SetLoggingSaveDataVer9((ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9*)((byte*)s + 7502), t.LoggingSaveData);
		Module1.SetLoggingForwardSettingVer9((ProjectFileVer9._LOGGINGFORWARDSETTING_9*)((byte*)s + 7838), t.LoggingForwardSetting);
		// Source pass: writes the same layout again with the values from src over the defaults.
		Module1.WriteString64((p*)((byte*)s + 7770), src.StrLoggingName);
		i = 0;
		byte* srcDevice = (byte*)s;
		int* srcIndex = (int*)((byte*)s + 5578);
		do
		{
			Module1.SetDeviceDataVer9((ProjectFileVer9._DEVICEDATASTRUCT_9*)srcDevice, src.DeviceDataArray[i]);
			*srcIndex = src.IDeviceDataIndexArray[i];
			i++;
			srcDevice = srcDevice + 42;
			srcIndex = srcIndex + 1;
		}
		while (i < 128);
		LoggingTypeData loggingTypeData2 = src.LoggingTypeData;
		ProjectFileVer9._LOGGINGTYPEDATASTRUCT_9* s3 = (ProjectFileVer9._LOGGINGTYPEDATASTRUCT_9*)((byte*)s + 5376);
		*((sbyte*)s3 + 0) = (sbyte)loggingTypeData2.LoggingType;
		*((sbyte*)s3 + 1) = (sbyte)loggingTypeData2.FileType;
		Module1.ToLoggingIntervalDataStructure((ProjectFileVer9._LOGGINGINTERVALDATASTRUCT_9*)((byte*)s + 5378), src.LoggingIntervalData);
		// Trigger and line data come from src only for TRIGGER logging; for other logging types
		// those blocks keep their defaults.
		if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
		{
			Module1.ToLoggingTriggerDataStructure((ProjectFileVer9._LOGGINGTRIGGERDATASTRUCT_9*)((byte*)s + 6090), src.LoggingTriggerData);
			Module1.ToLoggingLineDataStructure((ProjectFileVer9._LOGGINGLINEDATASTRUCT_9*)((byte*)s + 6270), src.LoggingLineData);
		}
		Module1.ToLoggingCsvDataStructure((ProjectFileVer9._LOGGINGCSVDATASTRUCT_9*)((byte*)s + 6278), src.LoggingCsvData);
		Module1.SetLoggingSaveDataVer9((ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9*)((byte*)s + 7502), src.LoggingSaveData);
		Module1.SetLoggingForwardSettingVer9((ProjectFileVer9._LOGGINGFORWARDSETTING_9*)((byte*)s + 7838), src.LoggingForwardSetting);
		*((sbyte*)s + 8040) = (sbyte)src.LoggingSaveData.BFormatSettingEnable;
		// The save-file format is written a second time, into the area at 8041, in addition to the
		// copy SetLoggingSaveDataVer9 placed inside the save block.
		Module1.WriteString512((o*)((byte*)s + 8041), src.LoggingSaveData.strSaveFileFormat);
		*((byte*)s + 8553) = src.LoggingForwardSetting.BExtendForwardSetting;
		return s;
	}
	internal static LoggingSettingData GetLoggingSettingDataVer9(ProjectFileVer9._LOGGINGSETTINGDATASTRUCT_VER9* s)
	{
		LoggingSettingData loggingSettingData = new LoggingSettingData();
		// A stored code page of 0 is replaced by 932 and written back, so reading also changes the
		// input buffer.
		if (*(int*)((sbyte*)s + 7834) == 0)
		{
			*(int*)((sbyte*)s + 7834) = 932;
		}
		loggingSettingData.ICodePage = *(int*)((sbyte*)s + 7834);
		CSettingBinary2.m_iUnitCodePage = *(int*)((sbyte*)s + 7834);
		loggingSettingData.StrLoggingName = Module1.ReadString64((p*)((byte*)s + 7770));
		for (int i = 0; i < 128; i++)
		{
			DeviceData value = Module1.GetDeviceDataVer9((ProjectFileVer9._DEVICEDATASTRUCT_9*)((byte*)s + 42 * i));
			loggingSettingData.DeviceDataArray[i] = value;
			// Index i is stored at 5578 + 4*i; for example, entry 3 is at 5590.
			loggingSettingData.IDeviceDataIndexArray[i] = *(int*)((sbyte*)s + 5578 + 4 * i);
		}
		LoggingTypeData loggingTypeData = new LoggingTypeData();
		loggingTypeData.LoggingType = (LoggingType)(*((sbyte*)s + 5376));
		loggingTypeData.FileType = (FileType)((int)(*((sbyte*)s + 5376 + 1)));
		loggingSettingData.LoggingTypeData = loggingTypeData;
		loggingSettingData.LoggingIntervalData = Module1.ToLoggingIntervalData((ProjectFileVer9._LOGGINGINTERVALDATASTRUCT_9*)((byte*)s + 5378));
		// Trigger data is read whatever the logging type, so non-trigger settings get back the
		// defaults SetLoggingSettingDataVer9 stored.
		loggingSettingData.LoggingTriggerData = Module1.ToLoggingTriggerData((ProjectFileVer9._LOGGINGTRIGGERDATASTRUCT_9*)((byte*)s + 6090));
		// Line data is read inline as two ints at 6270 and 6274 rather than through a helper.
		LoggingLineData loggingLineData = new LoggingLineData();
		loggingLineData.IBeforeTriggerRecordLineValue = *(int*)((byte*)s + 6270);
		loggingLineData.IAfterTriggerRecordLineValue = *(int*)((byte*)s + 6270 + 4);
		loggingSettingData.LoggingLineData = loggingLineData;
		loggingSettingData.LoggingCsvData = Module1.ToLoggingCsvData((ProjectFileVer9._LOGGINGCSVDATASTRUCT_9*)((byte*)s + 6278));
		loggingSettingData.LoggingSaveData = Module1.GetLoggingSaveDataVer9((ProjectFileVer9._LOGGINGSAVEDATASTRUCT_9*)((byte*)s + 7502));
		loggingSettingData.LoggingForwardSetting = Module1.GetLoggingForwardSettingVer9((ProjectFileVer9._LOGGINGFORWARDSETTING_9*)((byte*)s + 7838));
		loggingSettingData.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(*((sbyte*)s + 8040));
		// The format from 8041 replaces the one GetLoggingSaveDataVer9 read from the save block, so this copy wins
		// when the two differ.
		loggingSettingData.LoggingSaveData.strSaveFileFormat = Module1.ReadString512((o*)((byte*)s + 8041));
		loggingSettingData.LoggingForwardSetting.BExtendForwardSetting = *((byte*)s + 8553);
		return loggingSettingData;
	}
}
