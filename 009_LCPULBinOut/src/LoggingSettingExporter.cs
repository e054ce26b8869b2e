/*
 * Copies logging settings between managed setting objects and fixed-layout unmanaged records
 * through pointers. There is one writer and one reader for each record kind: interval, trigger,
 * record line counts, CSV output and save rules. Each writer first fills the record from a freshly
 * constructed settings object, so it starts from defaults, and then overwrites it from the source.
 * Fields the source is not allowed to set keep those defaults. Each reader builds a new settings
 * object, turning nonzero flag bytes into true and stored bytes back into enum values. The CSV
 * writer reads shared static setting state, so the interval type and logging type held there must
 * be set before it runs.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

internal partial class Module1
{
    /// <summary>
    /// Writes src into the record at t and returns the same pointer so calls can be chained; t must
    /// point to a writable record.
    /// </summary>
    unsafe internal static _LOGGINGINTERVALDATASTRUCT* SetLoggingIntervalDataStructVer1(_LOGGINGINTERVALDATASTRUCT* t, LoggingIntervalData src)
    {
        var dest = new LoggingIntervalData();
        // Enum values and booleans are narrowed to sbyte; booleans become 1 or 0, and an enum
        // value round-trips unchanged only if it fits in -128..127.
        t->LoggingIntervalType = (sbyte)dest.LoggingIntervalType;
        t->IMilliSecond = dest.IMilliSecond;
        t->ISecond = dest.ISecond;
        t->BContinuous = (sbyte)(dest.BContinuous ? 1 : 0);
        t->BTimeDesignation = (sbyte)(dest.BTimeDesignation ? 1 : 0);
        t->BDetailedSetting = (sbyte)(dest.BDetailedSetting ? 1 : 0);
        t->BLoggingCollectionEndtiming = (sbyte)(dest.BLoggingCollectionEndtiming ? 1 : 0);
        t->BLoggingCollectionDevice = (sbyte)(dest.BLoggingCollectionDevice ? 1 : 0);
        t->BLoggingCollectionStep = (sbyte)(dest.BLoggingCollectionStep ? 1 : 0);
        SetStringToBinary32((StringField32*)&t->StrExpressionDevice, dest.StrExpressionDevice);
        t->ConditionalExpression = (sbyte)dest.ConditionalExpression;
        t->CardinalNumber = (sbyte)dest.CardinalNumber;
        SetStringToBinary7((StringField7*)&t->StrConditionValue, dest.StrConditionValue);
        SetStringToBinary8((StringField8*)&t->StrProgram, dest.StrProgram);
        t->IStepNumber = dest.IStepNumber;
        t->ExecutionCondition = (sbyte)dest.ExecutionCondition;
        t->BloggingIntervalStart = (sbyte)(dest.BloggingIntervalStart ? 1 : 0);
        // This second pass writes exactly the fields of the default pass, so the stored record
        // depends only on src and none of the defaults survive here.
        t->LoggingIntervalType = (sbyte)src.LoggingIntervalType;
        t->IMilliSecond = src.IMilliSecond;
        t->ISecond = src.ISecond;
        t->BContinuous = (sbyte)(src.BContinuous ? 1 : 0);
        t->BTimeDesignation = (sbyte)(src.BTimeDesignation ? 1 : 0);
        t->BDetailedSetting = (sbyte)(src.BDetailedSetting ? 1 : 0);
        t->BLoggingCollectionEndtiming = (sbyte)(src.BLoggingCollectionEndtiming ? 1 : 0);
        t->BLoggingCollectionDevice = (sbyte)(src.BLoggingCollectionDevice ? 1 : 0);
        t->BLoggingCollectionStep = (sbyte)(src.BLoggingCollectionStep ? 1 : 0);
        SetStringToBinary32((StringField32*)&t->StrExpressionDevice, src.StrExpressionDevice);
        t->ConditionalExpression = (sbyte)src.ConditionalExpression;
        t->CardinalNumber = (sbyte)src.CardinalNumber;
        SetStringToBinary7((StringField7*)&t->StrConditionValue, src.StrConditionValue);
        SetStringToBinary8((StringField8*)&t->StrProgram, src.StrProgram);
        t->IStepNumber = src.IStepNumber;
        t->ExecutionCondition = (sbyte)src.ExecutionCondition;
        t->BloggingIntervalStart = (sbyte)(src.BloggingIntervalStart ? 1 : 0);
        return t;
    }

    /// <summary>
    /// Reads the record at t into a new object and never writes to t. Enum bytes are cast without
    /// range checks, so an unknown byte yields an enum value with no named member.
    /// </summary>
    unsafe internal static LoggingIntervalData GetLoggingIntervalDataVer1(_LOGGINGINTERVALDATASTRUCT* t)
    {
        var dest = new LoggingIntervalData();
        dest.LoggingIntervalType = (LoggingIntervalType)t->LoggingIntervalType;
        dest.IMilliSecond = t->IMilliSecond;
        dest.ISecond = t->ISecond;
        // Any nonzero byte, for example 1 or -1, reads as true; only 0 reads as false.
        dest.BContinuous = (t->BContinuous == 0 ? 0 : 1) != 0;
        dest.BTimeDesignation = (t->BTimeDesignation == 0 ? 0 : 1) != 0;
        dest.BDetailedSetting = (t->BDetailedSetting == 0 ? 0 : 1) != 0;
        dest.BLoggingCollectionEndtiming = (t->BLoggingCollectionEndtiming == 0 ? 0 : 1) != 0;
        dest.BLoggingCollectionDevice = (t->BLoggingCollectionDevice == 0 ? 0 : 1) != 0;
        dest.BLoggingCollectionStep = (t->BLoggingCollectionStep == 0 ? 0 : 1) != 0;
        dest.StrExpressionDevice = GetStringFromBinary32((StringField32*)&t->StrExpressionDevice);
        dest.ConditionalExpression = (ConditionalExpression)t->ConditionalExpression;
        dest.CardinalNumber = (PointType)t->CardinalNumber;
        dest.StrConditionValue = GetStringFromBinary7((StringField7*)&t->StrConditionValue);
        dest.StrProgram = GetStringFromBinary8((StringField8*)&t->StrProgram);
        dest.IStepNumber = t->IStepNumber;
        // A stored 0 is replaced by condition 1, so a zeroed record reads back as condition 1; any
        // other byte, for example 3, is kept as (CollectionCondition)3.
        var by = t->ExecutionCondition;
        if (by == 0)
        {
            dest.ExecutionCondition = (CollectionCondition)1;
        }
        else
        {
            dest.ExecutionCondition = (CollectionCondition)(by);
        }

        dest.BloggingIntervalStart = (t->BloggingIntervalStart == 0 ? 0 : 1) != 0;
        return dest;
    }

    /// <summary>
    /// Same two-pass pattern as the interval writer: defaults from a new LoggingTriggerData, then
    /// every field from src, so all defaults are overwritten; returns t.
    /// </summary>
    unsafe internal static _LOGGINGTRIGGERDATASTRUCT* SetLoggingTriggerDataStructVer1(_LOGGINGTRIGGERDATASTRUCT* t, LoggingTriggerData src)
    {
        var dest = new LoggingTriggerData();
        t->BDeviceCondition = (sbyte)(dest.BDeviceCondition ? 1 : 0);
        t->BLogTrg = (sbyte)(dest.BLogTrg ? 1 : 0);
        t->BDeviceChanging = (sbyte)(dest.BDeviceChanging ? 1 : 0);
        t->BDeviceStepNo = (sbyte)(dest.BDeviceStepNo ? 1 : 0);
        SetStringToBinary32((StringField32*)&t->StrDeviceName, dest.StrDeviceName);
        t->DeviceConditionalExpression = (sbyte)dest.DeviceConditionalExpression;
        t->CardinalNumber = (sbyte)dest.CardinalNumber;
        SetStringToBinary7((StringField7*)&t->StrConditionValue, dest.StrConditionValue);
        SetStringToBinary8((StringField8*)&t->StrProgram, dest.StrProgram);
        t->IStepNumber = dest.IStepNumber;
        t->ExecutionCondition = (sbyte)dest.ExecutionCondition;
        t->BTriggerOperation = (sbyte)(dest.BTriggerOperation ? 1 : 0);
        t->BDeviceCondition = (sbyte)(src.BDeviceCondition ? 1 : 0);
        t->BLogTrg = (sbyte)(src.BLogTrg ? 1 : 0);
        t->BDeviceChanging = (sbyte)(src.BDeviceChanging ? 1 : 0);
        t->BDeviceStepNo = (sbyte)(src.BDeviceStepNo ? 1 : 0);
        SetStringToBinary32((StringField32*)&t->StrDeviceName, src.StrDeviceName);
        t->DeviceConditionalExpression = (sbyte)src.DeviceConditionalExpression;
        t->CardinalNumber = (sbyte)src.CardinalNumber;
        SetStringToBinary7((StringField7*)&t->StrConditionValue, src.StrConditionValue);
        SetStringToBinary8((StringField8*)&t->StrProgram, src.StrProgram);
        t->IStepNumber = src.IStepNumber;
        t->ExecutionCondition = (sbyte)src.ExecutionCondition;
        t->BTriggerOperation = (sbyte)(src.BTriggerOperation ? 1 : 0);
        return t;
    }

    /// <summary>
    /// Mirrors the interval reader for trigger records, with nonzero flag bytes read as true.
    /// </summary>
    unsafe internal static LoggingTriggerData GetLoggingTriggerDataVer1(_LOGGINGTRIGGERDATASTRUCT* t)
    {
        var dest = new LoggingTriggerData();
        dest.BDeviceCondition = (t->BDeviceCondition == 0 ? 0 : 1) != 0;
        dest.BLogTrg = (t->BLogTrg == 0 ? 0 : 1) != 0;
        dest.BDeviceChanging = (t->BDeviceChanging == 0 ? 0 : 1) != 0;
        dest.BDeviceStepNo = (t->BDeviceStepNo == 0 ? 0 : 1) != 0;
        dest.StrDeviceName = GetStringFromBinary32((StringField32*)&t->StrDeviceName);
        dest.DeviceConditionalExpression = (ConditionalExpression)t->DeviceConditionalExpression;
        dest.CardinalNumber = (PointType)t->CardinalNumber;
        dest.StrConditionValue = GetStringFromBinary7((StringField7*)&t->StrConditionValue);
        dest.StrProgram = GetStringFromBinary8((StringField8*)&t->StrProgram);
        dest.IStepNumber = t->IStepNumber;
        // As in the interval reader, a stored 0 reads back as condition 1 and any other byte is
        // cast unchanged.
        var by = t->ExecutionCondition;
        if (by == 0)
        {
            dest.ExecutionCondition = (CollectionCondition)1;
        }
        else
        {
            dest.ExecutionCondition = (CollectionCondition)(by);
        }

        dest.BTriggerOperation = (t->BTriggerOperation == 0 ? 0 : 1) != 0;
        return dest;
    }

    /// <summary>
    /// Only two counts are stored, and src replaces both defaults unconditionally; for example, src
    /// with 100 before and 50 after gives 100 and 50 in the record.
    /// </summary>
    unsafe internal static _LOGGINGLINEDATASTRUCT* SetLoggingLineDataStructVer1(_LOGGINGLINEDATASTRUCT* t, LoggingLineData src)
    {
        var dest = new LoggingLineData();
        t->IBeforeTriggerRecordLineValue = dest.IBeforeTriggerRecordLineValue;
        t->IAfterTriggerRecordLineValue = dest.IAfterTriggerRecordLineValue;
        t->IBeforeTriggerRecordLineValue = src.IBeforeTriggerRecordLineValue;
        t->IAfterTriggerRecordLineValue = src.IAfterTriggerRecordLineValue;
        return t;
    }

    /// <summary>
    /// Copies the two counts straight back with no range checks.
    /// </summary>
    unsafe internal static LoggingLineData GetLoggingLineDataVer1(_LOGGINGLINEDATASTRUCT* t)
    {
        var dest = new LoggingLineData();
        dest.IBeforeTriggerRecordLineValue = t->IBeforeTriggerRecordLineValue;
        dest.IAfterTriggerRecordLineValue = t->IAfterTriggerRecordLineValue;
        return dest;
    }

    /// <summary>
    /// Unlike the other writers, this one depends on static state in CSettingBinary. The stored
    /// logging interval type picks the default date format, and the setting type and logging type
    /// decide whether trigger output may be set. Fields not covered by the default pass are taken
    /// from src alone.
    /// </summary>
    unsafe internal static _LOGGINGCSVDATASTRUCT* SetLoggingCsvDataStructVer1(_LOGGINGCSVDATASTRUCT* t, LoggingCsvData src)
    {
        var dest = new LoggingCsvData();
        t->BDateOutput = (sbyte)(dest.BDateOutput ? 1 : 0);
        // The default date format has three fractional-second digits when the shared interval type
        // is MILLISECOND and one otherwise. It stays in the record whenever src has date output
        // off.
        if (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary.loggingSettingData.LoggingIntervalData.LoggingIntervalType == LoggingIntervalType.HighSpeed)
        {
            SetStringToBinary32((StringField32*)&t->StrDateFormat, "YYYY/MM/DD hh:mm:ss.sss");
        }
        else
        {
            SetStringToBinary32((StringField32*)&t->StrDateFormat, "YYYY/MM/DD hh:mm:ss.s");
        }

        t->BTriggerOutput = (sbyte)(dest.BTriggerOutput ? 1 : 0);
        SetStringToBinary32((StringField32*)&t->StrTriggerOccurrence, dest.StrTriggerOccurrence);
        t->BIndexOutput = (sbyte)(dest.BIndexOutput ? 1 : 0);
        t->BFileCommentOutput = (sbyte)(dest.BFileCommentOutput ? 1 : 0);
        SetStringToBinary514((StringField514*)&t->StrFileComment, dest.StrFileComment);
        t->BDateOutput = (sbyte)(src.BDateOutput ? 1 : 0);
        // src's format replaces the default only when date output is on; with it off, the record
        // keeps the interval-based default rather than src.StrDateFormat.
        if (src.BDateOutput)
        {
            SetStringToBinary32((StringField32*)&t->StrDateFormat, src.StrDateFormat);
        }

        // Trigger output is allowed only for a LOGGING setting whose logging type is TRIGGER.
        // Otherwise the flag is forced to 0 and the default occurrence text stays in place.
        switch (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary._setttingType)
        {
            case SettingType.Logging:
                if (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary.loggingSettingData.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    // Even here, the occurrence text from src is written only when its trigger
                    // output flag is on; otherwise the default text remains.
                    t->BTriggerOutput = (sbyte)(src.BTriggerOutput ? 1 : 0);
                    if (src.BTriggerOutput)
                    {
                        SetStringToBinary32((StringField32*)&t->StrTriggerOccurrence, src.StrTriggerOccurrence);
                    }
                }
                else
                {
                    t->BTriggerOutput = 0;
                }

                break;
            // Any other setting type is recorded as an assert entry on the DataManager instance
            // before trigger output is forced off, so the write still completes.
            default:
                var withBlock1 = new AssertInfo("LOGGINGCSVDATASTRUCT", "this setting is Trigger ", "", "not logging");
                DataManager.GetInstance().AddAssertInfo(withBlock1);
                t->BTriggerOutput = 0;
                break;
        }

        // From here every remaining field is copied from src without conditions, including the
        // file comment that the default pass wrote first.
        t->BIndexOutput = (sbyte)(src.BIndexOutput ? 1 : 0);
        t->BDataCollectionIntervalOutput = (sbyte)(src.BDataCollectionIntervalOutput ? 1 : 0);
        t->BProgramNameOutput = (sbyte)(src.BProgramNameOutput ? 1 : 0);
        t->BStepNoOutput = (sbyte)(src.BStepNoOutput ? 1 : 0);
        t->BDeviceCommentOutput = (sbyte)(src.BDeviceCommentOutput ? 1 : 0);
        t->DeviceCommentDriveNo = (sbyte)src.DeviceCommentDriveNo;
        SetStringToBinary8((StringField8*)&t->StrDeviceCommentFileName, src.StrDeviceCommentFileName);
        t->BFileCommentOutput = (sbyte)(src.BFileCommentOutput ? 1 : 0);
        SetStringToBinary514((StringField514*)&t->StrFileComment, src.StrFileComment);
        return t;
    }

    /// <summary>
    /// Reads every field as stored, without the conditions the writer applies. The date format and
    /// trigger occurrence text come back even when their flags are off, so a record from the writer
    /// with date output off yields the interval-based default format.
    /// </summary>
    unsafe internal static LoggingCsvData GetLoggingCsvDataVer1(_LOGGINGCSVDATASTRUCT* t)
    {
        var dest = new LoggingCsvData();
        dest.BDateOutput = (t->BDateOutput == 0 ? 0 : 1) != 0;
        dest.StrDateFormat = GetStringFromBinary32((StringField32*)&t->StrDateFormat);
        dest.BTriggerOutput = (t->BTriggerOutput == 0 ? 0 : 1) != 0;
        dest.StrTriggerOccurrence = GetStringFromBinary32((StringField32*)&t->StrTriggerOccurrence);
        dest.BIndexOutput = (t->BIndexOutput == 0 ? 0 : 1) != 0;
        dest.BDataCollectionIntervalOutput = (t->BDataCollectionIntervalOutput == 0 ? 0 : 1) != 0;
        dest.BProgramNameOutput = (t->BProgramNameOutput == 0 ? 0 : 1) != 0;
        dest.BStepNoOutput = (t->BStepNoOutput == 0 ? 0 : 1) != 0;
        dest.BDeviceCommentOutput = (t->BDeviceCommentOutput == 0 ? 0 : 1) != 0;
        dest.DeviceCommentDriveNo = (DeviceCommentDriveNo)t->DeviceCommentDriveNo;
        dest.StrDeviceCommentFileName = GetStringFromBinary8((StringField8*)&t->StrDeviceCommentFileName);
        dest.BFileCommentOutput = (t->BFileCommentOutput == 0 ? 0 : 1) != 0;
        dest.StrFileComment = GetStringFromBinary514((StringField514*)&t->StrFileComment);
        return dest;
    }

    /// <summary>
    /// Same two-pass writer for save rules, except that only the size matching the chosen change
    /// type is taken from src.
    /// </summary>
    unsafe internal static _LOGGINGSAVEDATASTRUCT* SetLoggingSaveDataStructVer1(_LOGGINGSAVEDATASTRUCT* t, LoggingSaveData src)
    {
        var dest = new LoggingSaveData();
        SetStringToBinary32((StringField32*)&t->StrFileName, dest.StrFileName);
        t->FileChangeType = (sbyte)dest.FileChangeType;
        t->ILineSize = dest.ILineSize;
        t->IFileSize = dest.IFileSize;
        t->BFileAddName = (sbyte)(dest.BFileAddName ? 1 : 0);
        t->BFileAddDate = (sbyte)(dest.BFileAddDate ? 1 : 0);
        t->BFileAddTime = (sbyte)(dest.BFileAddTime ? 1 : 0);
        t->IFileCount = dest.IFileCount;
        t->FileExcessType = (sbyte)dest.FileExcessType;
        SetStringToBinary32((StringField32*)&t->StrFileName, src.StrFileName);
        t->FileChangeType = (sbyte)src.FileChangeType;
        // For LINE, only ILineSize comes from src, and for FILE_SIZE, only IFileSize; the other
        // size keeps its default, and any other change type keeps both defaults. For example, src
        // with FILE_SIZE, IFileSize 1024 and ILineSize 500 stores 1024 and the default line size.
        switch (src.FileChangeType)
        {
            case FileChangeType.Line:
                t->ILineSize = src.ILineSize;
                break;
            case FileChangeType.FileSize:
                t->IFileSize = src.IFileSize;
                break;
        }

        t->BFileAddName = (sbyte)(src.BFileAddName ? 1 : 0);
        t->BFileAddDate = (sbyte)(src.BFileAddDate ? 1 : 0);
        t->BFileAddTime = (sbyte)(src.BFileAddTime ? 1 : 0);
        t->IFileCount = src.IFileCount;
        t->FileExcessType = (sbyte)src.FileExcessType;
        return t;
    }

    /// <summary>
    /// Reads both sizes regardless of FileChangeType, so the unused one comes back as whatever the
    /// writer left, which is the default when the record came from the writer.
    /// </summary>
    unsafe internal static LoggingSaveData GetLoggingSaveDataVer1(_LOGGINGSAVEDATASTRUCT* t)
    {
        var dest = new LoggingSaveData
        {
            StrFileName = GetStringFromBinary32((StringField32*)&t->StrFileName),
            FileChangeType = (FileChangeType)t->FileChangeType,
            ILineSize = t->ILineSize,
            IFileSize = t->IFileSize,
            BFileAddName = (t->BFileAddName == 0 ? 0 : 1) != 0,
            BFileAddDate = (t->BFileAddDate == 0 ? 0 : 1) != 0,
            BFileAddTime = (t->BFileAddTime == 0 ? 0 : 1) != 0,
            IFileCount = t->IFileCount,
            FileExcessType = (FileExcessType)t->FileExcessType
        };
        return dest;
    }
}
