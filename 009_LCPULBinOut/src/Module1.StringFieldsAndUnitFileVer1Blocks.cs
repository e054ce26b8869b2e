/*
 * String fields, allocation slots and the unit-file blocks that the other pieces call: fixed-size
 * ANSI fields read and written in the unit code page, the forward-setting, extended save and
 * extended forward blocks that the extend-function slots refer to, and the unit-file interval,
 * trigger, device data and CSV blocks of a logging setting. Writers return the pointer they were
 * given; readers build new objects.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using PFC = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using Ver1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using Ver4 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4;
using Ver7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using Ver8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;

internal partial class Module1
{
    /// <summary>Text of a size-byte field up to its first zero byte, in the unit code page.</summary>
    internal static unsafe string ReadField(sbyte* p, int size)
    {
        // strnlen stops at size bytes, so a field with no zero byte yields all size bytes of text.
        // Decoding uses whatever m_iUnitCodePage holds at call time, which
        // ToNativeTagLoggingSettingDataStruct sets before it writes any field.
        return new string(p, 0, (int)strnlen(p, (uint)size), Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage));
    }

    /// <summary>Writes src in the unit code page, at most size - 1 bytes, and zeroes the rest of the field.</summary>
    internal static unsafe void WriteField(sbyte* p, int size, string src)
    {
        // A null src is treated as empty, so the whole field becomes zeros. The cut below counts
        // encoded bytes, not characters, because one character can encode to several bytes.
        byte[] bytes = Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage).GetBytes(src ?? string.Empty);
        // One byte is always kept back, so the field ends in zero whenever size is at least 1. For
        // example, size 8 with the 10-byte text "ABCDEFGHIJ" gives count 7: bytes 0 to 6 hold
        // "ABCDEFG" and byte 7 is 0.
        int count = Math.Min(bytes.Length, size - 1);
        // The loop runs over the whole field, so bytes left from an earlier, longer value are
        // cleared, not just the byte after the text.
        for (int i = 0; i < size; i++)
        {
            p[i] = i < count ? (sbyte)bytes[i] : (sbyte)0;
        }
    }

    /// <summary>
    /// Each wrapper reads its field as raw bytes and passes a fixed size to ReadField or
    /// WriteField. All of them therefore share the zero-termination and code-page rules above.
    /// </summary>
    internal static unsafe string GetStringFromBinary514(StringField514* t) => ReadField((sbyte*)t, 514);
    internal static unsafe void SetStringToBinary514(StringField514* t, string src) => WriteField((sbyte*)t, 514, src);
    internal static unsafe string GetStringFromBinary8(StringField8* t) => ReadField((sbyte*)t, 8);
    internal static unsafe void SetStringToBinary8(StringField8* t, string src) => WriteField((sbyte*)t, 8, src);
    internal static unsafe string GetStringFromBinary7(StringField7* t) => ReadField((sbyte*)t, 7);
    internal static unsafe void SetStringToBinary7(StringField7* t, string src) => WriteField((sbyte*)t, 7, src);
    internal static unsafe string GetStringFromBinary32(StringField32* t) => ReadField((sbyte*)t, 32);
    internal static unsafe void SetStringToBinary32(StringField32* t, string src) => WriteField((sbyte*)t, 32, src);
    internal static unsafe string GetStringFromBinary16(StringField16* t) => ReadField((sbyte*)t, 16);
    internal static unsafe void SetStringToBinary16(StringField16* t, string src) => WriteField((sbyte*)t, 16, src);
    internal static unsafe string GetStringFromBinary64(StringField64* t) => ReadField((sbyte*)t, 64);
    internal static unsafe void SetStringToBinary64(StringField64* t, string src) => WriteField((sbyte*)t, 64, src);
    internal static unsafe string GetStringFromBinary7(StringBuffer7* t) => ReadField((sbyte*)t, 7);
    internal static unsafe void SetStringToBinary7(StringBuffer7* t, string src) => WriteField((sbyte*)t, 7, src);
    internal static unsafe string GetStringFromBinary8(StringBuffer8* t) => ReadField((sbyte*)t, 8);
    internal static unsafe void SetStringToBinary8(StringBuffer8* t, string src) => WriteField((sbyte*)t, 8, src);
    internal static unsafe string GetStringFromBinary32(StringBuffer32* t) => ReadField((sbyte*)t, 32);
    internal static unsafe void SetStringToBinary32(StringBuffer32* t, string src) => WriteField((sbyte*)t, 32, src);
    internal static unsafe string AToS(AnsiString32* t) => ReadField((sbyte*)t, 32);
    internal static unsafe void SToA(AnsiString32* t, string src) => WriteField((sbyte*)t, 32, src);
    internal static unsafe string AToS(AnsiString64* t) => ReadField((sbyte*)t, 64);
    internal static unsafe void SToA(AnsiString64* t, string src) => WriteField((sbyte*)t, 64, src);
    /// <summary>
    /// stringDecode takes source, field and size in that order, unlike WriteField, and it keeps
    /// WriteField's terminating zero.
    /// </summary>
    internal static unsafe void stringDecode(string src, sbyte* t, int size) => WriteField(t, size, src);

    /// <summary>Copies src in the unit code page into a size-byte field, filling it completely when long enough.</summary>
    internal static unsafe void WriteFieldUnterminated(string src, sbyte* t, int size)
    {
        // Unlike WriteField, all size bytes may hold text, and shorter text is padded with zeros.
        // For example, size 8 with "ABCDEFGHIJ" stores "ABCDEFGH" and no zero byte.
        byte[] bytes = Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage).GetBytes(src ?? string.Empty);
        for (int i = 0; i < size; i++)
        {
            t[i] = i < bytes.Length ? (sbyte)bytes[i] : (sbyte)0;
        }
    }

    internal static unsafe void DeleteString(void* p) => delete(p);

    /// <summary>
    /// Forward-setting block: enable at 0, FTP mode at 1, time-out at 2, retry count at 4, the
    /// byte lengths of server, user, password and directory at 6, 8, 10 and 12, and the address of
    /// each string from 14, at pointer width. An empty string keeps length and address 0.
    /// </summary>
    internal static unsafe byte* ToNativeForwardSettingBlock(byte* t, LoggingForwardSetting src)
    {
        // A null FtpSetting is replaced by a default FtpData, so the mode byte and the four string
        // slots are still written.
        FtpData ftp = src.FtpSetting ?? new FtpData();
        *t = (byte)(src.BTransferEnable ? 1 : 0);
        *(t + 1) = (byte)ftp.FtpModeType;
        *(ushort*)(t + 2) = (ushort)src.ITimeOut;
        *(ushort*)(t + 4) = (ushort)src.IRetryTime;
        // The array order fixes each string's slots. Entry i puts its length at offset 6 + 2i and
        // its address at 14 + i × pointer size. In a 64-bit process the password address is at 14
        // + 2 × 8 = 30. ToDataForwardSettingBlock reads the strings back in the same order.
        string[] texts = { ftp.StrFtpServerName, ftp.StrLoginUserName, ftp.StrLoginPassword, ftp.StrDirectry };
        for (int i = 0; i < 4; i++)
        {
            // The stored lengths count bytes in the unit code page. The text is copied without a
            // terminating zero, so the reader depends on the stored length.
            byte[] bytes = Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage).GetBytes(texts[i] ?? string.Empty);
            byte* text = null;
            if (bytes.Length > 0)
            {
                // Each nonempty string gets its own array from NewArray. The block holds only the
                // array's address, so releasing the block alone does not release these arrays.
                text = (byte*)NewArray((uint)bytes.Length);
                for (int b = 0; b < bytes.Length; b++)
                {
                    text[b] = bytes[b];
                }
            }
            *(ushort*)(t + 6 + i * 2) = (ushort)bytes.Length;
            *(IntPtr*)(t + 14 + i * sizeof(IntPtr)) = (IntPtr)text;
        }
        // The Ver7 and Ver8 wrappers below cast this returned pointer back to their own types.
        return t;
    }

    internal static unsafe LoggingForwardSetting ToDataForwardSettingBlock(byte* t)
    {
        // Lengths and addresses are read at the same offsets the writer used.
        string[] texts = new string[4];
        for (int i = 0; i < 4; i++)
        {
            int length = *(ushort*)(t + 6 + i * 2);
            sbyte* text = (sbyte*)*(IntPtr*)(t + 14 + i * sizeof(IntPtr));
            // A null address gives an empty string whatever length is stored. Otherwise exactly
            // length bytes are decoded, so no zero byte is needed.
            texts[i] = text == null ? string.Empty : new string(text, 0, length, Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage));
        }
        // The mode byte is cast straight to FtpModeType, so a stored value with no matching member
        // becomes an unnamed enum value. The native string arrays stay allocated after this read.
        return new LoggingForwardSetting
        {
            BTransferEnable = *t != 0,
            ITimeOut = *(ushort*)(t + 2),
            IRetryTime = *(ushort*)(t + 4),
            FtpSetting = new FtpData
            {
                FtpModeType = (FtpModeType)(*(t + 1)),
                StrFtpServerName = texts[0],
                StrLoginUserName = texts[1],
                StrLoginPassword = texts[2],
                StrDirectry = texts[3]
            }
        };
    }

    /// <summary>
    /// The Ver7 and Ver8 blocks are both written by the one byte-offset writer, so their
    /// forward-setting fields are treated as identical at these offsets.
    /// </summary>
    internal static unsafe Ver7.tagLoggingForwardSetting* ToNativeTagLoggingForwardSetting(Ver7.tagLoggingForwardSetting* t, LoggingForwardSetting src)
        => (Ver7.tagLoggingForwardSetting*)ToNativeForwardSettingBlock((byte*)t, src);

    internal static unsafe Ver8.tagLoggingForwardSetting* ToNativeTagLoggingForwardSetting(Ver8.tagLoggingForwardSetting* t, LoggingForwardSetting src)
        => (Ver8.tagLoggingForwardSetting*)ToNativeForwardSettingBlock((byte*)t, src);

    /// <summary>
    /// The Ver4, Ver7 and Ver8 readers likewise all go through ToDataForwardSettingBlock.
    /// </summary>
    internal static unsafe LoggingForwardSetting ToDataTagLoggingForwardSetting(Ver4.tagLoggingForwardSetting* t) => ToDataForwardSettingBlock((byte*)t);

    internal static unsafe LoggingForwardSetting ToDataTagLoggingForwardSettingVer7(Ver7.tagLoggingForwardSetting* t) => ToDataForwardSettingBlock((byte*)t);

    internal static unsafe LoggingForwardSetting ToDataTagLoggingForwardSettingVer8(Ver8.tagLoggingForwardSetting* t) => ToDataForwardSettingBlock((byte*)t);

    /// <summary>Extended save block: format flag at 0, format at 1, date-format entries from 78.</summary>
    internal static unsafe Ver8.tagExtendSaveSetting* ToNativeTagExtendSaveSetting(Ver8.tagExtendSaveSetting* t, LoggingSaveData src)
    {
        *(byte*)t = (byte)src.BFormatSettingEnable;
        // The format text fills the 64-byte field that starts at byte 1, so it ends by byte 64.
        // SetExtendSaveSetting then writes the token entries from byte 78.
        SetStringToBinary64((StringField64*)((byte*)t + 1), src.strSaveFileFormat);
        // The null check is needed here because SetExtendSaveSetting reads strFormat.Length
        // directly. WriteField already handles null on its own.
        SetExtendSaveSetting(t, src.strSaveFileFormat ?? string.Empty);
        return t;
    }

    internal static unsafe ExtendSaveSetting ToDataTagExtendSaveSetting(Ver8.tagExtendSaveSetting* t)
    {
        ExtendSaveSetting result = new ExtendSaveSetting();
        // Byte 0 is read as a signed byte before the enum cast. Only the format text is decoded
        // back; the token entries from byte 78 are not read.
        result.BFormatSettingEnable = (SaveFileSettingType)(*(sbyte*)t);
        result.strSaveFileFormat = GetStringFromBinary64((StringField64*)((byte*)t + 1));
        return result;
    }

    /// <summary>Extended forward block: the extended forward byte at 0.</summary>
    internal static unsafe Ver8.tagExtendLoggingForwardSetting* ToNativeTagExtendLoggingForwardSetting(Ver8.tagExtendLoggingForwardSetting* t, LoggingForwardSetting src)
    {
        *(byte*)t = src.BExtendForwardSetting;
        return t;
    }

    internal static unsafe ExtendLoggingForwardSetting ToDataTagExtendLoggingForwardSetting(Ver8.tagExtendLoggingForwardSetting* t)
    {
        ExtendLoggingForwardSetting result = new ExtendLoggingForwardSetting();
        result.BExtendForwardSetting = *(byte*)t;
        return result;
    }

    /// <summary>Clears the 64-byte common header and stores the header kind at 0.</summary>
    internal static unsafe Ver1._tagCommonHedder* InitTagCommonHedder(Ver1._tagCommonHedder* t, int kind)
    {
        // All 64 bytes are zeroed first, so every field except the kind reads as 0. The kind is
        // then stored as a 4-byte int over bytes 0 to 3.
        for (int i = 0; i < 64; i++)
        {
            *((byte*)t + i) = 0;
        }
        *(int*)t = kind;
        return t;
    }

    /// <summary>The unit-file interval block holds the project-file interval layout.</summary>
    internal static unsafe Ver1.tagLoggingIntervalDataStruct* ToNativeTagLoggingIntervalDataStruct(Ver1.tagLoggingIntervalDataStruct* t, LoggingIntervalData src)
    {
        // The unit-file block is cast to the project-file interval struct, so the two must share
        // that layout. The reader below uses the same cast.
        SetLoggingIntervalDataStructVer1((PFC._LOGGINGINTERVALDATASTRUCT*)t, src);
        return t;
    }

    internal static unsafe LoggingIntervalData ToDataTagLoggingIntervalDataStruct(Ver1.tagLoggingIntervalDataStruct* t)
        => GetLoggingIntervalDataVer1((PFC._LOGGINGINTERVALDATASTRUCT*)t);

    /// <summary>A trigger is held in the device-value form of the specified-period trigger.</summary>
    internal static unsafe Ver1.tagLoggingTriggerDataStruct* ToNativeTagLoggingTriggerDataStruct(Ver1.tagLoggingTriggerDataStruct* t, LoggingTriggerData src)
    {
        // Only the device name, expression, number base and condition value are carried over.
        // src.BDeviceCondition is not written; the target byte is set to 2 inside
        // ConvertToTriggerLoggingShot.
        LoggingSpecifiedPeriodData period = new LoggingSpecifiedPeriodData();
        period.StrDeviceName = src.StrDeviceName;
        period.DeviceConditionalExpression = src.DeviceConditionalExpression;
        period.CardinalNumber = src.CardinalNumber;
        period.StrConditionValue = src.StrConditionValue;
        ConvertToTriggerLoggingShot(t, period);
        return t;
    }

    internal static unsafe LoggingTriggerData ToDataTagLoggingTriggerDataStruct(Ver1.tagLoggingTriggerDataStruct* t)
    {
        // The period reader decodes only target 2 and may rewrite cond_value in the block.
        // BDeviceCondition comes from the same target test, so any other target gives false
        // together with default field values.
        LoggingSpecifiedPeriodData period = convertToLoggingSpecifiedPeriodData(t);
        LoggingTriggerData result = new LoggingTriggerData();
        result.BDeviceCondition = t->byLoggingTriggerSettingTarget == 2;
        result.StrDeviceName = period.StrDeviceName;
        result.DeviceConditionalExpression = period.DeviceConditionalExpression;
        result.CardinalNumber = period.CardinalNumber;
        result.StrConditionValue = period.StrConditionValue;
        return result;
    }

    /// <summary>
    /// Device data: the count at 0 and 2, an array of 8-byte device records at the address at 4
    /// and one of 10-byte expression devices at the address at 8.
    /// </summary>
    internal static unsafe Ver1.tagDeviceDataConStruct* ToNativeTagDeviceDataConStruct(Ver1.tagDeviceDataConStruct* t, LoggingSettingData src)
    {
        // A first pass counts the non-null entries so both arrays are sized exactly. Three devices
        // take 3 × 8 = 24 and 3 × 10 = 30 bytes. Null entries are skipped and the rest are packed,
        // so array positions can differ from DeviceDataArray indexes.
        ushort count = 0;
        foreach (DeviceData device in src.DeviceDataArray)
        {
            if (device != null)
            {
                count++;
            }
        }
        Ver1.tagDeviceDataStruct* devices = (Ver1.tagDeviceDataStruct*)NewArray(count * 8u);
        Ver1._EXPRESSIONDEVICESTRUCT* expressions = (Ver1._EXPRESSIONDEVICESTRUCT*)NewArray(count * 10u);
        int index = 0;
        foreach (DeviceData device in src.DeviceDataArray)
        {
            if (device != null)
            {
                WriteDeviceData(devices + index, device);
                DeviceInfo info;
                // The device info found for each start name fills the expression record at the
                // same index, which keeps the two arrays in step.
                DataManager.GetDeviceInfo(device.StrDeviceStart, out info);
                WriteExpressionDevice(expressions + index, info);
                index++;
            }
        }
        // Both counts hold the same non-null count, so the reader can walk the two arrays in
        // parallel using wDeviceCount alone.
        t->wDeviceCount = count;
        t->wExpressionCount = count;
        // The block keeps only the two array addresses. ToDataTagDeviceDataConStruct follows them
        // back to the records.
        t->pDeviceData = (int)devices;
        t->pExpressionDevice = (int)expressions;
        return t;
    }

    internal static unsafe void ToDataTagDeviceDataConStruct(Ver1.tagDeviceDataConStruct* t, LoggingSettingData src)
    {
        // Results overwrite src.DeviceDataArray from index 0. The loop is limited by both
        // wDeviceCount and the array length, so extra stored records are dropped and slots past
        // the count keep their old objects.
        Ver1.tagDeviceDataStruct* devices = (Ver1.tagDeviceDataStruct*)t->pDeviceData;
        Ver1._EXPRESSIONDEVICESTRUCT* expressions = (Ver1._EXPRESSIONDEVICESTRUCT*)t->pExpressionDevice;
        for (int i = 0; i < t->wDeviceCount && i < src.DeviceDataArray.Length; i++)
        {
            DeviceData device = new DeviceData();
            // Stored type codes are one below the DataType values: code 0 becomes DataType 1 and
            // code 7 becomes 8.
            device.DataType = (DataType)(devices[i].wDataType + 1);
            // As WriteDeviceData stores them: the size of the sized types, the output word of codes 1 to 6.
            if (devices[i].wDataType > 6)
            {
                device.ISize = devices[i].sSize;
            }
            if (devices[i].wDataType > 0 && devices[i].wDataType < 7)
            {
                // The output word packs the CSV output type in its low byte and the digit count in
                // its high byte. For example, 0x0302 gives output type 2 and IDigit 3.
                device.OutputTypeData.NumberCsvOutputType = (NumberCsvOutputType)(devices[i].wOutputType & 0xFF);
                device.OutputTypeData.IDigit = devices[i].wOutputType >> 8;
            }
            EDeviceName name = new EDeviceName();
            name.cDevCode = expressions[i].eDevCode.cDevCode;
            name.cExtCode = expressions[i].eDevCode.cExtCode;
            name.wDevNo = expressions[i].eDevCode.wDevNo;
            name.wExtNo = expressions[i].eDevCode.wExtNo;
            name.wDevMod = expressions[i].eDevCode.wDevMod;
            name.wExtMod = expressions[i].eDevCode.wExtMod;
            // The start device name comes from the expression record, not the device record.
            // DataManager rebuilds it from the copied code fields.
            device.StrDeviceStart = DataManager.ConvertToStringFromEDevCode(name);
            src.DeviceDataArray[i] = device;
            // The index array is set so that entry i refers to slot i.
            src.IDeviceDataIndexArray[i] = i;
        }
    }

    /// <summary>CSV block: one flag bit per output, as convertToLoggingCsvData reads them.</summary>
    internal static unsafe Ver1.tagLoggingOutSettiong* ToNativeTagLoggingOutSettiong(Ver1.tagLoggingOutSettiong* t, LoggingCsvData src)
    {
        // For example, date plus file comment gives 1 + 128 = 129 (0x81), which the reader splits
        // back into those two flags.
        t->wCsvOutputSettingContents = (ushort)((src.BDateOutput ? 1 : 0) | (src.BDataCollectionIntervalOutput ? 2 : 0)
            | (src.BStepNoOutput ? 4 : 0) | (src.BProgramNameOutput ? 8 : 0) | (src.BTriggerOutput ? 16 : 0)
            | (src.BIndexOutput ? 32 : 0) | (src.BDeviceCommentOutput ? 64 : 0) | (src.BFileCommentOutput ? 128 : 0));
        // Every text field is written whatever the flag bits say, while the reader takes each text
        // only when its bit is set. The field sizes are 34, 34, 14 and 514, and each keeps a
        // terminating zero.
        WriteField(t->szDateFormat, 34, src.StrDateFormat);
        WriteField(t->szTriggerOccurrence, 34, src.StrTriggerOccurrence);
        // The drive enum is stored as its numeric value. The reader maps back only 0, 2 and 4.
        t->wDeviceCommentDriveNo = (ushort)src.DeviceCommentDriveNo;
        WriteField(t->cDeviceCommentFileName, 14, src.StrDeviceCommentFileName);
        WriteField(t->szFileComment, 514, src.StrFileComment);
        return t;
    }

    /// <summary>
    /// Writes a setting into the unit-file layout that ToDataTagLoggingSettingDataStruct reads:
    /// code page at 66, type at 68, interval at 104, device data at 218, trigger or period at 230,
    /// line counts at 232 and 236, CSV at 352, save at 1124 and the interval-start option at 1170.
    /// </summary>
    internal static unsafe Ver1.tagLoggingSettingDataStruct* ToNativeTagLoggingSettingDataStruct(Ver1.tagLoggingSettingDataStruct* t, LoggingSettingData src)
    {
        if (src != null)
        {
            byte* raw = (byte*)t;
            *(ushort*)(raw + 66) = (ushort)(src.ICodePage == 0 ? Encoding.Default.CodePage : src.ICodePage);
            // The stored value is copied into the shared static before any string is written,
            // because every later encode in this call uses it. The value also stays in effect for
            // later reads and writes elsewhere.
            CSettingBinary.m_iUnitCodePage = *(ushort*)(raw + 66);
            WriteLoggingTypeData((Ver1.tagLoggingTypeDataStruct*)(raw + 68), src);
            ToNativeTagLoggingIntervalDataStruct((Ver1.tagLoggingIntervalDataStruct*)(raw + 104), src.LoggingIntervalData);
            ToNativeTagDeviceDataConStruct((Ver1.tagDeviceDataConStruct*)(raw + 218), src);
            // For specified-period logging, the slot at 230 holds the period condition; otherwise
            // it holds the trigger data. Both paths end in ConvertToTriggerLoggingShot.
            if (src.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
            {
                ConvertToTriggerLoggingShot((Ver1.tagLoggingTriggerDataStruct*)(raw + 230), src.LoggingSpecifiedPeriodData);
            }
            else
            {
                ToNativeTagLoggingTriggerDataStruct((Ver1.tagLoggingTriggerDataStruct*)(raw + 230), src.LoggingTriggerData);
            }
            *(int*)(raw + 232) = src.LoggingLineData.IBeforeTriggerRecordLineValue;
            *(int*)(raw + 236) = src.LoggingLineData.IAfterTriggerRecordLineValue;
            ToNativeTagLoggingOutSettiong((Ver1.tagLoggingOutSettiong*)(raw + 352), src.LoggingCsvData);
            // The save writer writes nothing when LoggingSaveData is null, so those bytes keep
            // their earlier contents.
            ConvertToLoggingSaveStruct((Ver1.tagLoggingSave*)(raw + 1124), src);
            ToNativeTagLoggingOpetion((Ver1.tagLoggingOpetion*)(raw + 1170), src.LoggingIntervalData);
        }
        // A null src leaves the block and the unit code page unchanged; t is still returned.
        return t;
    }
}
