/*
 * Converts logging settings between managed objects (interval, trigger, record-line, CSV and save
 * data) and the `Ver1` structs reached through raw pointers. The writers `SetLoggingIntervalDataVer1`, `SetLoggingTriggerDataVer1`, `SetLoggingLineDataVer1`, `SetLoggingCsvDataVer1`
 * and `SetLoggingSaveDataVer1` fill a struct in two passes. The first pass copies every field from a freshly
 * constructed default object, and the second overwrites fields from the caller's source, so any
 * field the second pass skips keeps its default. The readers `GetLoggingIntervalDataVer1`, `GetLoggingTriggerDataVer1`, `GetLoggingLineDataVer1` and `GetLoggingCsvDataVer1` build a new
 * object from the struct, turning any nonzero flag byte into true. Strings cross over through
 * paired helpers (`li`/`lh`, `WriteConditionValueVer1`/`ReadConditionValueVer1`, `le`/`ld`, `lc`/`lb`, `WriteFileComment`/`ReadFileComment`, plus `WriteFileName` and `WriteSaveFileFormatVer1`). `SetLoggingCsvDataVer1`
 * also reads static state on `CSettingBinary2`, so that state must be set before it runs.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using UInt32 = System.UInt32;
using Int32 = System.Int32;
using Byte = System.Byte;
using Char = System.Char;
using Boolean = System.Boolean;
using String = System.String;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using Ver1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using Ver2 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;


unsafe partial class Module1
{

    /// <summary>
    /// Writes interval settings into the struct at `s` and returns the same pointer, so calls can
    /// be chained. Flags are stored as 1 or 0 in a signed byte, and enums are narrowed to `SByte`,
    /// so an enum value above 127 would not survive the cast intact.
    /// </summary>
    internal static Ver1._LOGGINGINTERVALDATASTRUCT* SetLoggingIntervalDataVer1(Ver1._LOGGINGINTERVALDATASTRUCT* s, LoggingIntervalData src)
    {
        // Filling every field from a default object first means the struct never keeps whatever
        // bytes were in its memory before the call.
        LoggingIntervalData d = new LoggingIntervalData();
        s->LoggingIntervalType = (SByte)d.LoggingIntervalType;
        s->IMilliSecond = (Int32)d.IMilliSecond;
        s->ISecond = (Int32)d.ISecond;
        s->BContinuous = (SByte)(d.BContinuous ? 1 : 0);
        s->BTimeDesignation = (SByte)(d.BTimeDesignation ? 1 : 0);
        s->BDetailedSetting = (SByte)(d.BDetailedSetting ? 1 : 0);
        s->BLoggingCollectionEndtiming = (SByte)(d.BLoggingCollectionEndtiming ? 1 : 0);
        s->BLoggingCollectionDevice = (SByte)(d.BLoggingCollectionDevice ? 1 : 0);
        s->BLoggingCollectionStep = (SByte)(d.BLoggingCollectionStep ? 1 : 0);
        li(&s->StrExpressionDevice, d.StrExpressionDevice);
        s->ConditionalExpression2 = (SByte)d.ConditionalExpression2;
        s->CardinalNumber = (SByte)d.CardinalNumber;
        // The field addresses are taken once and reused in the second pass, so both passes write
        // the same string buffers.
        var p = &s->StrConditionValue;
        WriteConditionValueVer1(p, d.StrConditionValue);
        var p2 = &s->StrProgram;
        le(p2, d.StrProgram);
        s->IStepNumber = (Int32)d.IStepNumber;
        s->ExecutionCondition = (SByte)d.ExecutionCondition;
        s->BloggingIntervalStart = (SByte)(d.BloggingIntervalStart ? 1 : 0);
        s->BInterrupt = (SByte)(d.BInterrupt ? 1 : 0);
        s->IInterruptPointerNo = (Int32)d.IInterruptPointerNo;
        s->IInterruptMultiple = (Int32)d.IInterruptMultiple;
        s->DataType = (SByte)d.DataType;
        s->ISize = (Int32)d.ISize;

        // to struct
        s->LoggingIntervalType = (SByte)src.LoggingIntervalType;
        // Every field written in the defaults pass is written again here from `src`, so the struct
        // ends up holding `src` values. The order of the passes matters because the last write
        // wins.
        s->IMilliSecond = (Int32)src.IMilliSecond;
        s->ISecond = (Int32)src.ISecond;
        s->BContinuous = (SByte)(src.BContinuous ? 1 : 0);
        s->BTimeDesignation = (SByte)(src.BTimeDesignation ? 1 : 0);
        s->BDetailedSetting = (SByte)(src.BDetailedSetting ? 1 : 0);
        s->BLoggingCollectionEndtiming = (SByte)(src.BLoggingCollectionEndtiming ? 1 : 0);
        s->BLoggingCollectionDevice = (SByte)(src.BLoggingCollectionDevice ? 1 : 0);
        s->BLoggingCollectionStep = (SByte)(src.BLoggingCollectionStep ? 1 : 0);
        li(&s->StrExpressionDevice, src.StrExpressionDevice);
        s->ConditionalExpression2 = (SByte)src.ConditionalExpression2;
        s->CardinalNumber = (SByte)src.CardinalNumber;
        WriteConditionValueVer1(p, src.StrConditionValue);
        le(p2, src.StrProgram);
        s->IStepNumber = (Int32)src.IStepNumber;
        s->ExecutionCondition = (SByte)src.ExecutionCondition;
        s->BloggingIntervalStart = (SByte)(src.BloggingIntervalStart ? 1 : 0);
        s->BInterrupt = (SByte)(src.BInterrupt ? 1 : 0);
        s->IInterruptPointerNo = (Int32)src.IInterruptPointerNo;
        s->IInterruptMultiple = (Int32)src.IInterruptMultiple;
        s->DataType = (SByte)src.DataType;
        s->ISize = (Int32)src.ISize;

        return s;
    }

    /// <summary>
    /// Builds a new interval object from the struct. Enum bytes are widened through `Int32` before
    /// the cast, and any nonzero flag byte becomes true: 1 and -1 both read as true, and only 0
    /// reads as false.
    /// </summary>
    internal static LoggingIntervalData GetLoggingIntervalDataVer1(Ver1._LOGGINGINTERVALDATASTRUCT* s)
    {
        LoggingIntervalData d = new LoggingIntervalData();

        // to local
        d.LoggingIntervalType = (LoggingIntervalType)(Int32)s->LoggingIntervalType;
        d.IMilliSecond = s->IMilliSecond;
        d.ISecond = s->ISecond;
        d.BContinuous = ((Byte)(s->BContinuous == 0 ? 0 : 1) != 0);
        d.BTimeDesignation = ((Byte)(s->BTimeDesignation == 0 ? 0 : 1) != 0);
        d.BDetailedSetting = ((Byte)(s->BDetailedSetting == 0 ? 0 : 1) != 0);
        d.BLoggingCollectionEndtiming = ((Byte)(s->BLoggingCollectionEndtiming == 0 ? 0 : 1) != 0);
        d.BLoggingCollectionDevice = ((Byte)(s->BLoggingCollectionDevice == 0 ? 0 : 1) != 0);
        d.BLoggingCollectionStep = ((Byte)(s->BLoggingCollectionStep == 0 ? 0 : 1) != 0);
        d.StrExpressionDevice = (lh(&s->StrExpressionDevice));
        d.ConditionalExpression2 = (ConditionalExpression2)(Int32)s->ConditionalExpression2;
        d.CardinalNumber = (PointType)(Int32)s->CardinalNumber;
        d.StrConditionValue = (ReadConditionValueVer1(&s->StrConditionValue));
        d.StrProgram = (ld(&s->StrProgram));
        d.IStepNumber = s->IStepNumber;
        // A stored 0 is read as `Always`, and any other value is cast directly. For
        // example, 0 becomes `Always` and 2 becomes `(CollectionCondition)2`.
        d.ExecutionCondition = (s->ExecutionCondition == 0) ? CollectionCondition.Always : (CollectionCondition)(Int32)s->ExecutionCondition;
        d.BloggingIntervalStart = ((Byte)(s->BloggingIntervalStart == 0 ? 0 : 1) != 0);
        d.BInterrupt = ((Byte)(s->BInterrupt == 0 ? 0 : 1) != 0);
        d.IInterruptPointerNo = s->IInterruptPointerNo;
        d.IInterruptMultiple = s->IInterruptMultiple;
        d.DataType = (DataType)(Int32)s->DataType;
        d.ISize = s->ISize;

        // When a device expression is present but the stored type reads back as `None`,
        // the type is replaced by `Bit`. With an empty expression, `None` is
        // kept.
        if (d.StrExpressionDevice != "" && d.DataType == DataType.None)
        	d.DataType = DataType.Bit;

        return d;
    }

    /// <summary>
    /// Writes trigger settings using the same defaults-then-source pattern as `SetLoggingIntervalDataVer1`. Device name,
    /// condition value and program strings go through `li`, `WriteConditionValueVer1` and `le`, the counterparts of the
    /// readers used in `GetLoggingTriggerDataVer1`.
    /// </summary>
    internal static Ver1._LOGGINGTRIGGERDATASTRUCT* SetLoggingTriggerDataVer1(Ver1._LOGGINGTRIGGERDATASTRUCT* s, LoggingTriggerData src)
    {
        LoggingTriggerData d = new LoggingTriggerData();
        s->BDeviceCondition = (SByte)(d.BDeviceCondition ? 1 : 0);
        s->BLogTrg = (SByte)(d.BLogTrg ? 1 : 0);
        s->BDeviceChanging = (SByte)(d.BDeviceChanging ? 1 : 0);
        s->BDeviceStepNo = (SByte)(d.BDeviceStepNo ? 1 : 0);
        li(&s->StrDeviceName, d.StrDeviceName);
        s->DataType = (SByte)d.DataType;
        s->ISize = (Int32)d.ISize;
        s->DeviceConditionalExpression2 = (SByte)d.DeviceConditionalExpression2;
        s->CardinalNumber = (SByte)d.CardinalNumber;
        var p = &s->StrConditionValue;
        WriteConditionValueVer1(p, d.StrConditionValue);
        var p2 = &s->StrProgram;
        le(p2, d.StrProgram);
        s->IStepNumber = (Int32)d.IStepNumber;
        s->ExecutionCondition = (SByte)d.ExecutionCondition;
        s->BTriggerOperation = (SByte)(d.BTriggerOperation ? 1 : 0);

        // to struct
        s->BDeviceCondition = (SByte)(src.BDeviceCondition ? 1 : 0);
        s->BLogTrg = (SByte)(src.BLogTrg ? 1 : 0);
        s->BDeviceChanging = (SByte)(src.BDeviceChanging ? 1 : 0);
        s->BDeviceStepNo = (SByte)(src.BDeviceStepNo ? 1 : 0);
        li(&s->StrDeviceName, src.StrDeviceName);
        s->DataType = (SByte)src.DataType;
        s->ISize = (Int32)src.ISize;
        s->DeviceConditionalExpression2 = (SByte)src.DeviceConditionalExpression2;
        s->CardinalNumber = (SByte)src.CardinalNumber;
        WriteConditionValueVer1(p, src.StrConditionValue);
        le(p2, src.StrProgram);
        s->IStepNumber = (Int32)src.IStepNumber;
        s->ExecutionCondition = (SByte)src.ExecutionCondition;
        s->BTriggerOperation = (SByte)(src.BTriggerOperation ? 1 : 0);

        return s;
    }

    /// <summary>
    /// Reads trigger settings back. A nonzero flag byte means true, and enums are cast from their
    /// stored byte without a range check.
    /// </summary>
    internal static LoggingTriggerData GetLoggingTriggerDataVer1(Ver1._LOGGINGTRIGGERDATASTRUCT* s)
    {
        LoggingTriggerData d = new LoggingTriggerData();

        // to local
        d.BDeviceCondition = ((Byte)(s->BDeviceCondition == 0 ? 0 : 1) != 0);
        d.BLogTrg = ((Byte)(s->BLogTrg == 0 ? 0 : 1) != 0);
        d.BDeviceChanging = ((Byte)(s->BDeviceChanging == 0 ? 0 : 1) != 0);
        d.BDeviceStepNo = ((Byte)(s->BDeviceStepNo == 0 ? 0 : 1) != 0);
        d.StrDeviceName = (lh(&s->StrDeviceName));
        d.DataType = (DataType)(Int32)s->DataType;
        d.ISize = s->ISize;
        d.DeviceConditionalExpression2 = (ConditionalExpression2)(Int32)s->DeviceConditionalExpression2;
        d.CardinalNumber = (PointType)(Int32)s->CardinalNumber;
        d.StrConditionValue = (ReadConditionValueVer1(&s->StrConditionValue));
        d.StrProgram = (ld(&s->StrProgram));
        d.IStepNumber = s->IStepNumber;
        // As in `GetLoggingIntervalDataVer1`, a stored 0 condition maps to `Always` rather than to the enum
        // member whose value is 0.
        d.ExecutionCondition = (s->ExecutionCondition == 0) ? CollectionCondition.Always : (CollectionCondition)(Int32)s->ExecutionCondition;
        d.BTriggerOperation = ((Byte)(s->BTriggerOperation == 0 ? 0 : 1) != 0);

        // Mirrors the `GetLoggingIntervalDataVer1` correction: a named device whose type reads back as `None` is
        // treated as `Bit`.
        if (d.StrDeviceName != "" && d.DataType == DataType.None)
        	d.DataType = DataType.Bit;

        return d;
    }

    /// <summary>
    /// Writes the before-trigger and after-trigger record line counts. `src` values overwrite the
    /// defaults unconditionally, with no range check.
    /// </summary>
    internal static Ver1._LOGGINGLINEDATASTRUCT* SetLoggingLineDataVer1(Ver1._LOGGINGLINEDATASTRUCT* s, LoggingLineData src)
    {
        LoggingLineData d = new LoggingLineData();
        s->IBeforeTriggerRecordLineValue = (Int32)d.IBeforeTriggerRecordLineValue;
        s->IAfterTriggerRecordLineValue = (Int32)d.IAfterTriggerRecordLineValue;

        // to struct
        s->IBeforeTriggerRecordLineValue = (Int32)src.IBeforeTriggerRecordLineValue;
        s->IAfterTriggerRecordLineValue = (Int32)src.IAfterTriggerRecordLineValue;

        return s;
    }

    /// <summary>
    /// Copies the two record line counts straight from the struct into a new object.
    /// </summary>
    internal static LoggingLineData GetLoggingLineDataVer1(Ver1._LOGGINGLINEDATASTRUCT* s)
    {
        LoggingLineData d = new LoggingLineData();

        // to local
        d.IBeforeTriggerRecordLineValue = s->IBeforeTriggerRecordLineValue;
        d.IAfterTriggerRecordLineValue = s->IAfterTriggerRecordLineValue;

        return d;
    }

    /// <summary>
    /// Writes CSV output settings. Unlike the other writers, some fields here are overwritten from
    /// `src` only under conditions, so their values from the defaults pass can survive into the
    /// file.
    /// </summary>
    internal static Ver1._LOGGINGCSVDATASTRUCT* SetLoggingCsvDataVer1(Ver1._LOGGINGCSVDATASTRUCT* s, LoggingCsvData src)
    {
        LoggingCsvData d = new LoggingCsvData();
        s->BDateOutput = (SByte)(d.BDateOutput ? 1 : 0);
        var p3 = &s->StrDateFormat;
        // The default date format depends on the globally held interval type. With
        // `HighSpeed` the default carries three fractional second digits; any other type
        // gets one digit.
        if (CSettingBinary2.loggingSettingData.LoggingIntervalData.LoggingIntervalType == LoggingIntervalType.HighSpeed)
        {
            li(p3, "YYYY/MM/DD hh:mm:ss.sss");
        }
        else
        {
            li(p3, "YYYY/MM/DD hh:mm:ss.s");
        }
        s->BTriggerOutput = (SByte)(d.BTriggerOutput ? 1 : 0);
        var p = &s->StrTriggerOccurrence;
        lc(p, d.StrTriggerOccurrence);
        s->BIndexOutput = (SByte)(d.BIndexOutput ? 1 : 0);
        s->BFileCommentOutput = (SByte)(d.BFileCommentOutput ? 1 : 0);
        var p2 = &s->StrFileComment;
        WriteFileComment(p2, d.StrFileComment);

        // to struct
        s->BDateOutput = (SByte)(src.BDateOutput ? 1 : 0);
        // `src.StrDateFormat` is stored only when date output is on. Otherwise the interval-based
        // default written above stays in the struct.
        if (src.BDateOutput == true)
        {
            li(p3, src.StrDateFormat);
        }
        // The trigger output flag is copied from `src` only when the shared setting type is
        // `Logging` and the logging type is `Trigger`. Every other combination stores 0.
        switch (CSettingBinary2._setttingType)
        {
            case SettingType.Logging:
            {
            	if(CSettingBinary2.loggingSettingData.LoggingTypeData.LoggingType == LoggingType.Trigger)
            	{
		            s->BTriggerOutput = (SByte)(src.BTriggerOutput ? 1 : 0);
		            if (src.BTriggerOutput == true)
		            {
		            	// The trigger occurrence text is replaced only when trigger output is
		            	// enabled. Otherwise the default text from the first pass remains.
		            	lc(p, src.StrTriggerOccurrence);
		            }
            	}
            	else 
            	{
		            // A `Logging` setting whose logging type is not `Trigger` stores 0 for the
		            // flag, and no assert is recorded.
		            s->BTriggerOutput = 0;
            	}
            }
            break;
            
            default:
            {
                // Any non-`Logging` setting type records an `AssertInfo` through `DataManager` and
                // then still writes 0 for the flag, so the conversion continues instead of
                // stopping.
                AssertInfo assertInfo = new AssertInfo("LOGGINGCSVDATASTRUCT", "this setting is Trigger ",  "", "not logging");
                DataManager.GetInstance().AddAssertInfo(assertInfo);
                s->BTriggerOutput = 0;
            }
            break;
        }

        s->BIndexOutput = (SByte)(src.BIndexOutput ? 1 : 0);
        // These output flags, the device comment drive, file name and number have no defaults
        // pass, so the struct receives exactly the `src` values.
        s->BDataCollectionIntervalOutput = (SByte)(src.BDataCollectionIntervalOutput ? 1 : 0);
        s->BProgramNameOutput = (SByte)(src.BProgramNameOutput ? 1 : 0);
        s->BStepNoOutput = (SByte)(src.BStepNoOutput ? 1 : 0);
        s->BDeviceCommentOutput = (SByte)(src.BDeviceCommentOutput ? 1 : 0);
        s->BLoggingSettingOutput = (SByte)(src.BLoggingSettingOutput ? 1 : 0);
        s->DeviceCommentDriveNo = (SByte)src.DeviceCommentDriveNo;
        le(&s->StrDeviceCommentFileName, src.StrDeviceCommentFileName);
        s->IDeviceCommentNumber = (Int32)src.IDeviceCommentNumber;
        s->BFileCommentOutput = (SByte)(src.BFileCommentOutput ? 1 : 0);
        WriteFileComment(p2, src.StrFileComment);

        return s;
    }

    /// <summary>
    /// Reads CSV settings back without the conditions `SetLoggingCsvDataVer1` applies. The date format and trigger
    /// occurrence are returned as stored, even when their output flags are false.
    /// </summary>
    internal static LoggingCsvData GetLoggingCsvDataVer1(Ver1._LOGGINGCSVDATASTRUCT* s)
    {
        LoggingCsvData d = new LoggingCsvData();

        // to local
        d.BDateOutput = ((Byte)(s->BDateOutput == 0 ? 0 : 1) != 0);
        d.StrDateFormat = (lh(&s->StrDateFormat));
        d.BTriggerOutput = ((Byte)(s->BTriggerOutput == 0 ? 0 : 1) != 0);
        d.StrTriggerOccurrence = (lb(&s->StrTriggerOccurrence));
        d.BIndexOutput = ((Byte)(s->BIndexOutput == 0 ? 0 : 1) != 0);
        d.BDataCollectionIntervalOutput = ((Byte)(s->BDataCollectionIntervalOutput == 0 ? 0 : 1) != 0);
        d.BProgramNameOutput = ((Byte)(s->BProgramNameOutput == 0 ? 0 : 1) != 0);
        d.BStepNoOutput = ((Byte)(s->BStepNoOutput == 0 ? 0 : 1) != 0);
        d.BDeviceCommentOutput = ((Byte)(s->BDeviceCommentOutput == 0 ? 0 : 1) != 0);
        d.BLoggingSettingOutput = ((Byte)(s->BLoggingSettingOutput == 0 ? 0 : 1) != 0);
        d.DeviceCommentDriveNo = (DeviceCommentDriveNo)(Int32)s->DeviceCommentDriveNo;
        d.StrDeviceCommentFileName = (ld(&s->StrDeviceCommentFileName));
        d.IDeviceCommentNumber = s->IDeviceCommentNumber;
        d.BFileCommentOutput = ((Byte)(s->BFileCommentOutput == 0 ? 0 : 1) != 0);
        d.StrFileComment = (ReadFileComment(&s->StrFileComment));

        return d;
    }

    /// <summary>
    /// Writes file-save settings: file name, split rule, name and folder suffix flags, file count,
    /// overflow handling and save format. The same two-pass pattern as the other writers is used.
    /// </summary>
    internal static Ver1._LOGGINGSAVEDATASTRUCT* SetLoggingSaveDataVer1(Ver1._LOGGINGSAVEDATASTRUCT* s, LoggingSaveData src)
    {
        LoggingSaveData d = new LoggingSaveData();
        WriteFileName(&s->StrFileName, d.StrFileName);
        s->FileChangeType = (SByte)d.FileChangeType;
        s->ILineSize = (Int32)d.ILineSize;
        s->IFileSize = (Int32)d.IFileSize;
        s->BFileAddName = (SByte)(d.BFileAddName ? 1 : 0);
        s->BFileAddDate = (SByte)(d.BFileAddDate ? 1 : 0);
        s->BFileAddTime = (SByte)(d.BFileAddTime ? 1 : 0);
        s->IFileCount = (Int32)d.IFileCount;
        s->FileExcessType = (SByte)d.FileExcessType;
        s->SaveFileNameDateType = (SByte)d.SaveFileNameDateType;
        var p = &s->strSaveFileFormat;
        WriteSaveFileFormatVer1(p, d.strSaveFileFormat);
        s->BFolderAddDate = (SByte)(d.BFolderAddDate ? 1 : 0);
        s->BFolderAddTime = (SByte)(d.BFolderAddTime ? 1 : 0);

        // to struct
        WriteFileName(&s->StrFileName, src.StrFileName);
        s->FileChangeType = (SByte)src.FileChangeType;
        // Only the size that matches the change type is taken from `src`. With `FileSize`, `IFileSize`
        // comes from `src` while `ILineSize` keeps the default from `d`. Any other change type
        // leaves both at their defaults.
        switch (src.FileChangeType)
        {
            case FileChangeType.Line:
            {
                s->ILineSize = (Int32)src.ILineSize;
            }
            break;

            case FileChangeType.FileSize:
            {
                s->IFileSize = (Int32)src.IFileSize;
            }
            break;
        }

        // The remaining fields are copied unconditionally. `p` still points at
        // `strSaveFileFormat`, so `WriteSaveFileFormatVer1` writes `src`'s format over the default format written
        // earlier.
        s->BFileAddName = (SByte)(src.BFileAddName ? 1 : 0);
        s->BFileAddDate = (SByte)(src.BFileAddDate ? 1 : 0);
        s->BFileAddTime = (SByte)(src.BFileAddTime ? 1 : 0);
        s->IFileCount = (Int32)src.IFileCount;
        s->FileExcessType = (SByte)src.FileExcessType;
        s->SaveFileNameDateType = (SByte)src.SaveFileNameDateType;
        WriteSaveFileFormatVer1(p, src.strSaveFileFormat);
        s->BFolderAddDate = (SByte)(src.BFolderAddDate ? 1 : 0);
        s->BFolderAddTime = (SByte)(src.BFolderAddTime ? 1 : 0);

        return s;
    }

}
