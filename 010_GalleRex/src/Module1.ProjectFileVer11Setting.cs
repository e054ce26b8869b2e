/*
 * Converts logging configuration objects to and from fixed byte layouts by reading and writing
 * each field at a hard-coded offset through raw pointers. Most Set methods first write the
 * defaults of a freshly built object and then overwrite them with the source, so anything the
 * source does not reach keeps its default. Each Get method builds a new object from the same
 * offsets. The top-level logging setting pair nests the others: 128 device records at a stride of
 * 42 bytes, the type bytes at 5376, the forward setting (which embeds the FTP block at its offset
 * 1) at 7861, and extension fields up to 9159. Both top-level methods also publish the unit's code
 * page to the shared static CSettingBinary2.m_iUnitCodePage.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using System;
using System.Text;

internal unsafe partial class Module1
{
    /// <summary>
    /// Fills the FTP block with the port int at 0, the server type byte at 4, strings of 512, 64,
    /// 64 and 128 bytes at 5, 517, 581 and 645, and the mode byte at 773, for 774 bytes in all.
    /// That size is why the forward setting's next field sits at 1 + 774 = 775. The pointer passed
    /// in is returned.
    /// </summary>
    internal unsafe static _FTPDATA_11* SetFtpDataVer11(_FTPDATA_11* _s, FtpData _src)
    {
        byte* bytes = (byte*)_s;
        FtpData ftpData = new FtpData();
        *(sbyte*)(bytes + 4) = (sbyte)ftpData.FtpServerType;
        *(int*)bytes = ftpData.IPortNumber;
        WriteString512((o*)(bytes + 5), ftpData.StrFtpServerName);
        WriteString64((p*)(bytes + 517), ftpData.StrLoginUserName);
        WriteString64((p*)(bytes + 581), ftpData.StrLoginPassword);
        m* ptr = (m*)(bytes + 645);
        WriteString128(ptr, ftpData.StrDirectry);
        *(sbyte*)(bytes + 773) = (sbyte)ftpData.FtpModeType;
        // The defaults object is disposed only if its type implements IDisposable, and only after
        // its values have been copied into the buffer.
        IDisposable disposable = ftpData as IDisposable;
        if (disposable != null)
        {
            disposable.Dispose();
        }
        // A null source is allowed and keeps the defaults written above; otherwise the same
        // offsets are overwritten with the source's values.
        if (_src != null)
        {
            *(sbyte*)(bytes + 4) = (sbyte)_src.FtpServerType;
            *(int*)bytes = _src.IPortNumber;
            WriteString512((o*)(bytes + 5), _src.StrFtpServerName);
            WriteString64((p*)(bytes + 517), _src.StrLoginUserName);
            WriteString64((p*)(bytes + 581), _src.StrLoginPassword);
            WriteString128(ptr, _src.StrDirectry);
            *(sbyte*)(bytes + 773) = (sbyte)_src.FtpModeType;
        }
        return _s;
    }

    /// <summary>
    /// Reads back the offsets that SetFtpDataVer11 writes; the enum bytes are cast without range
    /// checks, so any stored value passes through.
    /// </summary>
    internal unsafe static FtpData GetFtpDataVer11(_FTPDATA_11* _s)
    {
        byte* bytes = (byte*)_s;
        return new FtpData
        {
            FtpServerType = (FtpServerType)(*(sbyte*)(bytes + 4)),
            IPortNumber = *(int*)bytes,
            StrFtpServerName = ReadString512((o*)(bytes + 5)),
            StrLoginUserName = ReadString64((p*)(bytes + 517)),
            StrLoginPassword = ReadString64((p*)(bytes + 581)),
            StrDirectry = ReadString128((m*)(bytes + 645)),
            FtpModeType = (FtpModeType)(*(sbyte*)(bytes + 773))
        };
    }

    /// <summary>
    /// Layout: transfer flag byte at 0, the FTP block at 1 to 774, the time-out int at 775, the
    /// retry int at 779 and flag bytes at 783 and 784, for 785 bytes; booleans are stored as 1 or
    /// 0.
    /// </summary>
    internal unsafe static _LOGGINGFORWARDSETTING_11* SetLoggingForwardSettingVer11(_LOGGINGFORWARDSETTING_11* _s, LoggingForwardSetting _src)
    {
        byte* bytes = (byte*)_s;
        LoggingForwardSetting loggingForwardSetting = new LoggingForwardSetting();
        *(sbyte*)bytes = (sbyte)(loggingForwardSetting.BTransferEnable ? 1 : 0);
        _FTPDATA_11* ptr = (_FTPDATA_11*)(bytes + 1);
        // Passing the defaults object's FTP setting writes FTP defaults into the nested block
        // before the source is applied.
        SetFtpDataVer11(ptr, loggingForwardSetting.FtpSetting);
        *(int*)(bytes + 775) = loggingForwardSetting.ITimeOut;
        *(int*)(bytes + 779) = loggingForwardSetting.IRetryTime;
        *(sbyte*)(bytes + 783) = (sbyte)(loggingForwardSetting.BMatchDirectoryConfigurationEnable ? 1 : 0);
        *(sbyte*)(bytes + 784) = (sbyte)(loggingForwardSetting.BDeleteFileEnable ? 1 : 0);
        IDisposable disposable = loggingForwardSetting as IDisposable;
        if (disposable != null)
        {
            disposable.Dispose();
        }
        // With a null source everything keeps its defaults; a non-null source whose FtpSetting is
        // null still gets FTP defaults through SetFtpDataVer11's own null handling.
        if (_src != null)
        {
            *(sbyte*)bytes = (sbyte)(_src.BTransferEnable ? 1 : 0);
            SetFtpDataVer11(ptr, _src.FtpSetting);
            *(int*)(bytes + 775) = _src.ITimeOut;
            *(int*)(bytes + 779) = _src.IRetryTime;
            *(sbyte*)(bytes + 783) = (sbyte)(_src.BMatchDirectoryConfigurationEnable ? 1 : 0);
            *(sbyte*)(bytes + 784) = (sbyte)(_src.BDeleteFileEnable ? 1 : 0);
        }
        return _s;
    }

    /// <summary>
    /// Any non-zero flag byte reads back as true, not only 1.
    /// </summary>
    internal unsafe static LoggingForwardSetting GetLoggingForwardSettingVer11(_LOGGINGFORWARDSETTING_11* _s)
    {
        byte* bytes = (byte*)_s;
        return new LoggingForwardSetting
        {
            BTransferEnable = *(sbyte*)bytes != 0,
            FtpSetting = GetFtpDataVer11((_FTPDATA_11*)(bytes + 1)),
            ITimeOut = *(int*)(bytes + 775),
            IRetryTime = *(int*)(bytes + 779),
            BMatchDirectoryConfigurationEnable = *(sbyte*)(bytes + 783) != 0,
            BDeleteFileEnable = *(sbyte*)(bytes + 784) != 0
        };
    }

    /// <summary>
    /// Writes only the three type bytes with no defaults pass, so _src must not be null.
    /// </summary>
    internal unsafe static _LOGGINGTYPEDATASTRUCT_11* SetLoggingTypeDataVer11(_LOGGINGTYPEDATASTRUCT_11* _s, LoggingTypeData _src)
    {
        byte* bytes = (byte*)_s;
        *(sbyte*)bytes = (sbyte)_src.LoggingType;
        *(sbyte*)(bytes + 1) = (sbyte)_src.FileType;
        *(sbyte*)(bytes + 2) = (sbyte)_src.MemoryType;
        return _s;
    }

    internal unsafe static LoggingTypeData GetLoggingTypeDataVer11(_LOGGINGTYPEDATASTRUCT_11* _s)
    {
        byte* bytes = (byte*)_s;
        return new LoggingTypeData
        {
            LoggingType = (LoggingType)(*(sbyte*)bytes),
            FileType = (FileType)(*(sbyte*)(bytes + 1)),
            MemoryType = (MemoryType)(*(sbyte*)(bytes + 2))
        };
    }

    /// <summary>
    /// Writes the whole setting in two passes, first the defaults of a new LoggingSettingData and
    /// then _src, into this layout: device records at i × 42 ending at 128 × 42 = 5376, type bytes
    /// at 5376, interval at 5379, index ints at 5590 + 4i ending at 6102, trigger at 6102, line
    /// data at 6293, CSV at 6301, save data at 7525, name at 7793, code page at 7857, forward
    /// setting at 7861. _src and both arrays must be non-null, and each array needs at least 128
    /// entries.
    /// </summary>
    internal unsafe static _LOGGINGSETTINGDATASTRUCT_VER11* SetLoggingSettingDataVer11(_LOGGINGSETTINGDATASTRUCT_VER11* _s, LoggingSettingData _src)
    {
        byte* bytes = (byte*)_s;
        LoggingSettingData loggingSettingData;
        // A code page of zero in the source is replaced by Encoding.Default.CodePage before it is
        // stored.
        if (_src.ICodePage == 0)
        {
            *(int*)(bytes + 7857) = Encoding.Default.CodePage;
        }
        else
        {
            *(int*)(bytes + 7857) = _src.ICodePage;
        }
        // The stored code page is published to the shared static before any string field is
        // written, and it stays set after this call returns.
        CSettingBinary2.m_iUnitCodePage = *(int*)(bytes + 7857);
        loggingSettingData = new LoggingSettingData();
        WriteString64((p*)(bytes + 7793), loggingSettingData.StrLoggingName);
        // Example: device 3 is written at 3 × 42 = 126 and its index int at 5590 + 3 × 4 = 5602.
        for (int i = 0; i < 128; i++)
        {
            SetDeviceDataVer9((_DEVICEDATASTRUCT_9*)(bytes + i * 42), loggingSettingData.DeviceDataArray[i]);
            *(int*)(bytes + 5590 + i * 4) = loggingSettingData.IDeviceDataIndexArray[i];
        }
        LoggingTypeData loggingTypeData = loggingSettingData.LoggingTypeData;
        *(sbyte*)(bytes + 5376) = (sbyte)loggingTypeData.LoggingType;
        *(sbyte*)(bytes + 5377) = (sbyte)loggingTypeData.FileType;
        *(sbyte*)(bytes + 5378) = (sbyte)loggingTypeData.MemoryType;
        LoggingIntervalToStruct((_LOGGINGINTERVALDATASTRUCT_10*)(bytes + 5379), loggingSettingData.LoggingIntervalData);
        LoggingTriggerToStruct((_LOGGINGTRIGGERDATASTRUCT_10*)(bytes + 6102), loggingSettingData.LoggingTriggerData);
        ToLoggingLineDataStructure((_LOGGINGLINEDATASTRUCT_9*)(bytes + 6293), loggingSettingData.LoggingLineData);
        ToLoggingCsvDataStructure((_LOGGINGCSVDATASTRUCT_9*)(bytes + 6301), loggingSettingData.LoggingCsvData);
        SetLoggingSaveDataVer9((_LOGGINGSAVEDATASTRUCT_9*)(bytes + 7525), loggingSettingData.LoggingSaveData);
        SetLoggingForwardSettingVer11((_LOGGINGFORWARDSETTING_11*)(bytes + 7861), loggingSettingData.LoggingForwardSetting);
        // Second pass: the source overwrites the defaults at the same offsets.
        WriteString64((p*)(bytes + 7793), _src.StrLoggingName);
        for (int i = 0; i < 128; i++)
        {
            SetDeviceDataVer9((_DEVICEDATASTRUCT_9*)(bytes + i * 42), _src.DeviceDataArray[i]);
            *(int*)(bytes + 5590 + i * 4) = _src.IDeviceDataIndexArray[i];
        }
        loggingTypeData = _src.LoggingTypeData;
        *(sbyte*)(bytes + 5376) = (sbyte)loggingTypeData.LoggingType;
        *(sbyte*)(bytes + 5377) = (sbyte)loggingTypeData.FileType;
        *(sbyte*)(bytes + 5378) = (sbyte)loggingTypeData.MemoryType;
        LoggingIntervalToStruct((_LOGGINGINTERVALDATASTRUCT_10*)(bytes + 5379), _src.LoggingIntervalData);
        // Trigger and line data are taken from the source only for trigger logging; for any other
        // logging type these regions keep the first-pass defaults.
        if (_src.LoggingTypeData.LoggingType == LoggingType.Trigger)
        {
            LoggingTriggerToStruct((_LOGGINGTRIGGERDATASTRUCT_10*)(bytes + 6102), _src.LoggingTriggerData);
            ToLoggingLineDataStructure((_LOGGINGLINEDATASTRUCT_9*)(bytes + 6293), _src.LoggingLineData);
        }
        ToLoggingCsvDataStructure((_LOGGINGCSVDATASTRUCT_9*)(bytes + 6301), _src.LoggingCsvData);
        SetLoggingSaveDataVer9((_LOGGINGSAVEDATASTRUCT_9*)(bytes + 7525), _src.LoggingSaveData);
        SetLoggingForwardSettingVer11((_LOGGINGFORWARDSETTING_11*)(bytes + 7861), _src.LoggingForwardSetting);
        *(bytes + 8646) = (byte)_src.LoggingSaveData.BFormatSettingEnable;
        WriteString512((o*)(bytes + 8647), _src.LoggingSaveData.strSaveFileFormat);
        *(bytes + 9159) = _src.LoggingForwardSetting.BExtendForwardSetting;
        return _s;
    }

    /// <summary>
    /// Reads the layout SetLoggingSettingDataVer11 writes and returns a new object; the buffer must
    /// be writable because a zero code page is patched in place.
    /// </summary>
    internal unsafe static LoggingSettingData GetLoggingSettingDataVer11(_LOGGINGSETTINGDATASTRUCT_VER11* _s)
    {
        byte* bytes = (byte*)_s;
        LoggingSettingData loggingSettingData = new LoggingSettingData();
        // A zero code page is replaced by 932 in the buffer itself, so the buffer, the returned
        // object and the shared static all carry that value afterwards.
        if (*(int*)(bytes + 7857) == 0)
        {
            *(int*)(bytes + 7857) = 932;
        }
        loggingSettingData.ICodePage = *(int*)(bytes + 7857);
        CSettingBinary2.m_iUnitCodePage = *(int*)(bytes + 7857);
        loggingSettingData.StrLoggingName = ReadString64((p*)(bytes + 7793));
        // The arrays of the new LoggingSettingData are filled in place, so each must already hold
        // at least 128 entries.
        for (int i = 0; i < 128; i++)
        {
            DeviceData deviceData = GetDeviceDataVer9((_DEVICEDATASTRUCT_9*)(bytes + i * 42));
            loggingSettingData.DeviceDataArray[i] = deviceData;
            loggingSettingData.IDeviceDataIndexArray[i] = *(int*)(bytes + 5590 + i * 4);
        }
        loggingSettingData.LoggingTypeData = GetLoggingTypeDataVer11((_LOGGINGTYPEDATASTRUCT_11*)(bytes + 5376));
        loggingSettingData.LoggingIntervalData = StructToLoggingInterval((_LOGGINGINTERVALDATASTRUCT_10*)(bytes + 5379));
        loggingSettingData.LoggingTriggerData = StructToLoggingTrigger((_LOGGINGTRIGGERDATASTRUCT_10*)(bytes + 6102));
        // Line data is read directly as two ints, the before-trigger count at 6293 and the
        // after-trigger count at 6297.
        LoggingLineData loggingLineData = new LoggingLineData();
        loggingLineData.IBeforeTriggerRecordLineValue = *(int*)(bytes + 6293);
        loggingLineData.IAfterTriggerRecordLineValue = *(int*)(bytes + 6297);
        loggingSettingData.LoggingLineData = loggingLineData;
        loggingSettingData.LoggingCsvData = ToLoggingCsvData((_LOGGINGCSVDATASTRUCT_9*)(bytes + 6301));
        loggingSettingData.LoggingSaveData = GetLoggingSaveDataVer9((_LOGGINGSAVEDATASTRUCT_9*)(bytes + 7525));
        loggingSettingData.LoggingForwardSetting = GetLoggingForwardSettingVer11((_LOGGINGFORWARDSETTING_11*)(bytes + 7861));
        // These assignments come after the nested getters, so the bytes at 8646, 8647 and 9159
        // override those members on the objects the getters returned.
        loggingSettingData.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(sbyte)(*(bytes + 8646));
        loggingSettingData.LoggingSaveData.strSaveFileFormat = ReadString512((o*)(bytes + 8647));
        loggingSettingData.LoggingForwardSetting.BExtendForwardSetting = *(bytes + 9159);
        return loggingSettingData;
    }

    /// <summary>
    /// Device record layout: the output type data at the start (a byte at 0 and an int at 1), a
    /// 512-byte label at 6, a 188-byte device start at 518, the data type byte at 706, the size
    /// short at 707 and a presence flag at 709. A null source only clears the flag and leaves every
    /// other byte as it was.
    /// </summary>
    internal unsafe static _DEVICEDATASTRUCT_12* SetDeviceDataVer12(_DEVICEDATASTRUCT_12* _s, DeviceData _src)
    {
        byte* bytes = (byte*)_s;
        if (_src == null)
        {
            *(sbyte*)(bytes + 709) = 0;
            return _s;
        }
        *(sbyte*)(bytes + 709) = 1;
        DeviceData deviceData = new DeviceData();
        WriteString512((o*)(bytes + 6), deviceData.StrLabelName);
        k* ptr = (k*)(bytes + 518);
        WriteString188(ptr, deviceData.StrDeviceStart);
        *(sbyte*)(bytes + 706) = (sbyte)deviceData.DataType;
        *(short*)(bytes + 707) = (short)deviceData.ISize;
        // The output type data is cast onto the start of the record, so it shares offset 0 with
        // the record pointer.
        SetOutputTypeDataVer9((_OUTPUTTYPEDATASTRUCT_9*)_s, deviceData.OutputTypeData);
        WriteString512((o*)(bytes + 6), _src.StrLabelName);
        WriteString188(ptr, _src.StrDeviceStart);
        *(sbyte*)(bytes + 706) = (sbyte)_src.DataType;
        // Size comes from the source only for String and Binary; other types keep the default size
        // written above.
        if (_src.DataType == DataType.String || _src.DataType == DataType.Binary)
        {
            *(short*)(bytes + 707) = (short)_src.ISize;
        }
        // Output type settings come from the source for any type other than Time, String or
        // Binary. For Bit, the byte at 0 and the int at 1 are then reset to a fresh
        // OutputTypeData's NumberCsvOutputType and IDigit.
        if (_src.DataType != DataType.Time && _src.DataType != DataType.String && _src.DataType != DataType.Binary)
        {
            SetOutputTypeDataVer9((_OUTPUTTYPEDATASTRUCT_9*)_s, _src.OutputTypeData);
            if (_src.DataType == DataType.Bit)
            {
                OutputTypeData outputTypeData = new OutputTypeData();
                *(sbyte*)bytes = (sbyte)outputTypeData.NumberCsvOutputType;
                *(int*)(bytes + 1) = outputTypeData.IDigit;
            }
        }
        return _s;
    }

    /// <summary>
    /// A zero presence flag yields null, matching the null case of SetDeviceDataVer12; any non-zero
    /// flag reads a full record, including the output type data.
    /// </summary>
    internal unsafe static DeviceData GetDeviceDataVer12(_DEVICEDATASTRUCT_12* _s)
    {
        byte* bytes = (byte*)_s;
        if (*(sbyte*)(bytes + 709) == 0)
        {
            return null;
        }
        return new DeviceData
        {
            StrLabelName = ReadString512((o*)(bytes + 6)),
            StrDeviceStart = ReadString188((k*)(bytes + 518)),
            DataType = (DataType)(*(sbyte*)(bytes + 706)),
            ISize = *(short*)(bytes + 707),
            OutputTypeData = GetOutputTypeDataVer9((_OUTPUTTYPEDATASTRUCT_9*)_s)
        };
    }
}
