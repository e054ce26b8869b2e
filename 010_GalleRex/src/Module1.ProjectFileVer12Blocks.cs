/*
 * Copies logging interval, trigger, CSV and type settings between data objects and their Ver12
 * record types, working through named fields rather than byte offsets. Most Set methods write the
 * defaults of a new object first and then the source, storing booleans as 1 or 0 and enums as
 * sbyte, with strings passed through SetData. Get methods rebuild a new object, treat any non-zero
 * flag as true and map a stored execution condition of 0 to Always. The CSV writer also reads
 * shared CSettingBinary2 state, the current setting type and the global logging setting data, so
 * that state must be filled in before it runs. The interval and trigger getters read a device that
 * is named but has no data type as Bit.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;


internal partial class Module1
{
    /// <summary>
    /// Two passes over every field: first the defaults of a new LoggingIntervalData, then src,
    /// which must not be null. Every field therefore ends up with src's value; the ref record is
    /// updated and also returned.
    /// </summary>
    internal static _LOGGINGINTERVALDATASTRUCT_12 SetLoggingIntervalData(ref _LOGGINGINTERVALDATASTRUCT_12 s, LoggingIntervalData src)
    {
        LoggingIntervalData tmp = new LoggingIntervalData();
        s.LoggingIntervalType = (sbyte)tmp.LoggingIntervalType;
        s.IMilliSecond = tmp.IMilliSecond;
        s.ISecond = tmp.ISecond;
        s.BContinuous = tmp.BContinuous ? (sbyte)1 : (sbyte)0;
        s.BTimeDesignation = tmp.BTimeDesignation ? (sbyte)1 : (sbyte)0;
        s.BDetailedSetting = tmp.BDetailedSetting ? (sbyte)1 : (sbyte)0;
        s.BLoggingCollectionEndtiming = tmp.BLoggingCollectionEndtiming ? (sbyte)1 : (sbyte)0;
        s.BLoggingCollectionDevice = tmp.BLoggingCollectionDevice ? (sbyte)1 : (sbyte)0;
        s.BLoggingCollectionStep = tmp.BLoggingCollectionStep ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrLabelName, tmp.StrLabelName);
        SetData(ref s.StrExpressionDevice, tmp.StrExpressionDevice);
        s.DataType = (sbyte)tmp.DataType;
        s.ISize = tmp.ISize;
        s.ConditionalExpression2 = (sbyte)tmp.ConditionalExpression2;
        s.CardinalNumber = (sbyte)tmp.CardinalNumber;
        SetData(ref s.StrConditionValue, tmp.StrConditionValue);
        SetData(ref s.StrProgram, tmp.StrProgram);
        s.IStepNumber = tmp.IStepNumber;
        s.ExecutionCondition = (sbyte)tmp.ExecutionCondition;
        s.BloggingIntervalStart = tmp.BloggingIntervalStart ? (sbyte)1 : (sbyte)0;
        s.BInterrupt = tmp.BInterrupt ? (sbyte)1 : (sbyte)0;
        s.IInterruptPointerNo = tmp.IInterruptPointerNo;
        s.IInterruptMultiple = tmp.IInterruptMultiple;
        s.DataType = (sbyte)tmp.DataType;
        s.ISize = tmp.ISize;

        // Source pass: each boolean becomes 1 or 0 and each enum is narrowed to sbyte.
        s.LoggingIntervalType = (sbyte)src.LoggingIntervalType;
        s.IMilliSecond = src.IMilliSecond;
        s.ISecond = src.ISecond;
        s.BContinuous = src.BContinuous ? (sbyte)1 : (sbyte)0;
        s.BTimeDesignation = src.BTimeDesignation ? (sbyte)1 : (sbyte)0;
        s.BDetailedSetting = src.BDetailedSetting ? (sbyte)1 : (sbyte)0;
        s.BLoggingCollectionEndtiming = src.BLoggingCollectionEndtiming ? (sbyte)1 : (sbyte)0;
        s.BLoggingCollectionDevice = src.BLoggingCollectionDevice ? (sbyte)1 : (sbyte)0;
        s.BLoggingCollectionStep = src.BLoggingCollectionStep ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrLabelName, src.StrLabelName);
        SetData(ref s.StrExpressionDevice, src.StrExpressionDevice);
        s.DataType = (sbyte)src.DataType;
        s.ISize = src.ISize;
        s.ConditionalExpression2 = (sbyte)src.ConditionalExpression2;
        s.CardinalNumber = (sbyte)src.CardinalNumber;
        SetData(ref s.StrConditionValue, src.StrConditionValue);
        SetData(ref s.StrProgram, src.StrProgram);
        s.IStepNumber = src.IStepNumber;
        s.ExecutionCondition = (sbyte)src.ExecutionCondition;
        s.BloggingIntervalStart = src.BloggingIntervalStart ? (sbyte)1 : (sbyte)0;
        s.BInterrupt = src.BInterrupt ? (sbyte)1 : (sbyte)0;
        s.IInterruptPointerNo = src.IInterruptPointerNo;
        s.IInterruptMultiple = src.IInterruptMultiple;
        s.DataType = (sbyte)src.DataType;
        s.ISize = src.ISize;

        return s;
    }

    /// <summary>
    /// Rebuilds interval settings from the record; each flag byte is folded to 0 or 1 and then
    /// tested, so any non-zero value, negative ones included, reads as true.
    /// </summary>
    internal static LoggingIntervalData GetLoggingIntervalData(ref _LOGGINGINTERVALDATASTRUCT_12 s)
    {
        LoggingIntervalData tmp = new LoggingIntervalData();
        tmp.LoggingIntervalType = (LoggingIntervalType)s.LoggingIntervalType;
        tmp.IMilliSecond = s.IMilliSecond;
        tmp.ISecond = s.ISecond;
        // u holds the folded flag and is reused for every boolean below, fully reassigned before
        // each read.
        byte u;
        if ((sbyte)0 == s.BContinuous)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BContinuous = u != 0;
        if ((sbyte)0 == s.BTimeDesignation)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BTimeDesignation = u != 0;
        if ((sbyte)0 == s.BDetailedSetting)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDetailedSetting = u != 0;
        if ((sbyte)0 == s.BLoggingCollectionEndtiming)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BLoggingCollectionEndtiming = u != 0;
        if ((sbyte)0 == s.BLoggingCollectionDevice)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BLoggingCollectionDevice = u != 0;
        if ((sbyte)0 == s.BLoggingCollectionStep)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BLoggingCollectionStep = u != 0;
        tmp.StrLabelName = GetStrData(ref s.StrLabelName);
        tmp.StrExpressionDevice = GetStrData(ref s.StrExpressionDevice);
        tmp.DataType = (DataType)s.DataType;
        tmp.ISize = s.ISize;
        tmp.ConditionalExpression2 = (ConditionalExpression2)s.ConditionalExpression2;
        tmp.CardinalNumber = (PointType)s.CardinalNumber;
        tmp.StrConditionValue = GetStrData(ref s.StrConditionValue);
        tmp.StrProgram = GetStrData(ref s.StrProgram);
        tmp.IStepNumber = s.IStepNumber;
        // A stored 0 maps explicitly to CollectionCondition.Always; other values are cast without
        // a range check.
        sbyte v = s.ExecutionCondition;
        if ((sbyte)0 == v)
            tmp.ExecutionCondition = CollectionCondition.Always;
        else
            tmp.ExecutionCondition = (CollectionCondition)v;
        if ((sbyte)0 == s.BloggingIntervalStart)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BloggingIntervalStart = u != 0;
        if ((sbyte)0 == s.BInterrupt)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BInterrupt = u != 0;
        tmp.IInterruptPointerNo = s.IInterruptPointerNo;
        tmp.IInterruptMultiple = s.IInterruptMultiple;
        tmp.DataType = (DataType)s.DataType;
        tmp.ISize = s.ISize;

        // A record with a device expression but DataType None is read as Bit. For example,
        // expression "X10" with type None comes back as Bit, while an empty expression keeps None.
        if ("" != tmp.StrExpressionDevice && DataType.None == tmp.DataType)
            tmp.DataType = DataType.Bit;

        return tmp;
    }

    /// <summary>
    /// Same two-pass pattern as SetLoggingIntervalData, applied to trigger fields: defaults of a
    /// new LoggingTriggerData first, then src, which must not be null.
    /// </summary>
    internal static _LOGGINGTRIGGERDATASTRUCT_12 SetLoggingTriggerData(ref _LOGGINGTRIGGERDATASTRUCT_12 s, LoggingTriggerData src)
    {
        LoggingTriggerData tmp = new LoggingTriggerData();

        s.BDeviceCondition = tmp.BDeviceCondition ? (sbyte)1 : (sbyte)0;
        s.BLogTrg = tmp.BLogTrg ? (sbyte)1 : (sbyte)0;
        s.BDeviceChanging = tmp.BDeviceChanging ? (sbyte)1 : (sbyte)0;
        s.BDeviceStepNo = tmp.BDeviceStepNo ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrLabelName, tmp.StrLabelName);
        SetData(ref s.StrDeviceName, tmp.StrDeviceName);
        s.DataType = (sbyte)tmp.DataType;
        s.ISize = tmp.ISize;
        s.DeviceConditionalExpression2 = (sbyte)tmp.DeviceConditionalExpression2;
        s.CardinalNumber = (sbyte)tmp.CardinalNumber;
        SetData(ref s.StrConditionValue, tmp.StrConditionValue);
        SetData(ref s.StrProgram, tmp.StrProgram);
        s.IStepNumber = tmp.IStepNumber;
        s.ExecutionCondition = (sbyte)tmp.ExecutionCondition;
        s.BTriggerOperation = tmp.BTriggerOperation ? (sbyte)1 : (sbyte)0;

        s.BDeviceCondition = src.BDeviceCondition ? (sbyte)1 : (sbyte)0;
        s.BLogTrg = src.BLogTrg ? (sbyte)1 : (sbyte)0;
        s.BDeviceChanging = src.BDeviceChanging ? (sbyte)1 : (sbyte)0;
        s.BDeviceStepNo = src.BDeviceStepNo ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrLabelName, src.StrLabelName);
        SetData(ref s.StrDeviceName, src.StrDeviceName);
        s.DataType = (sbyte)src.DataType;
        s.ISize = src.ISize;
        s.DeviceConditionalExpression2 = (sbyte)src.DeviceConditionalExpression2;
        s.CardinalNumber = (sbyte)src.CardinalNumber;
        SetData(ref s.StrConditionValue, src.StrConditionValue);
        SetData(ref s.StrProgram, src.StrProgram);
        s.IStepNumber = src.IStepNumber;
        s.ExecutionCondition = (sbyte)src.ExecutionCondition;
        s.BTriggerOperation = src.BTriggerOperation ? (sbyte)1 : (sbyte)0;

        return s;
    }

    /// <summary>
    /// Non-zero flag bytes read as true, and a stored execution condition of 0 becomes
    /// CollectionCondition.Always.
    /// </summary>
    internal static LoggingTriggerData GetLoggingTriggerData(ref _LOGGINGTRIGGERDATASTRUCT_12 s)
    {
        LoggingTriggerData tmp = new LoggingTriggerData();
        byte u;
        if ((sbyte)0 == s.BDeviceCondition)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDeviceCondition = u != 0;
        if ((sbyte)0 == s.BLogTrg)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BLogTrg = u != 0;
        if ((sbyte)0 == s.BDeviceChanging)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDeviceChanging = u != 0;
        if ((sbyte)0 == s.BDeviceStepNo)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDeviceStepNo = u != 0;
        tmp.StrLabelName = GetStrData(ref s.StrLabelName);
        tmp.StrDeviceName = GetStrData(ref s.StrDeviceName);
        tmp.DataType = (DataType)s.DataType;
        tmp.ISize = s.ISize;
        tmp.DeviceConditionalExpression2 = (ConditionalExpression2)s.DeviceConditionalExpression2;
        tmp.CardinalNumber = (PointType)s.CardinalNumber;
        tmp.StrConditionValue = GetStrData(ref s.StrConditionValue);
        tmp.StrProgram = GetStrData(ref s.StrProgram);
        tmp.IStepNumber = s.IStepNumber;
        sbyte v = s.ExecutionCondition;
        if ((sbyte)0 == v)
            tmp.ExecutionCondition = CollectionCondition.Always;
        else
            tmp.ExecutionCondition = (CollectionCondition)v;
        if ((sbyte)0 == s.BTriggerOperation)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BTriggerOperation = u != 0;

        // A named trigger device with DataType None is read as Bit; an empty name keeps the stored
        // type.
        if ("" != tmp.StrDeviceName && DataType.None == tmp.DataType)
            tmp.DataType = DataType.Bit;

        return tmp;
    }

    /// <summary>
    /// Writes CSV output settings. Only the date output flag and format, the trigger output flag
    /// and occurrence text, the index flag and the file comment pair get a defaults pass; the
    /// remaining fields are written from src alone.
    /// </summary>
    internal static _LOGGINGCSVDATASTRUCT_12 SetLoggingCsvData(ref _LOGGINGCSVDATASTRUCT_12 s, LoggingCsvData src)
    {
        LoggingCsvData tmp = new LoggingCsvData();

        s.BDateOutput = tmp.BDateOutput ? (sbyte)1 : (sbyte)0;
        // The default date format depends on the global logging setting, not on src: HighSpeed
        // interval logging gets three fractional-second digits and any other type gets one.
        // CSettingBinary2.loggingSettingData and its interval data must be set before this call.
        if(CSettingBinary2.loggingSettingData.LoggingIntervalData.LoggingIntervalType == LoggingIntervalType.HighSpeed)
            SetData(ref s.StrDateFormat, "YYYY/MM/DD hh:mm:ss.sss");
        else
            SetData(ref s.StrDateFormat, "YYYY/MM/DD hh:mm:ss.s");

        s.BTriggerOutput = tmp.BTriggerOutput ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrTriggerOccurrence, tmp.StrTriggerOccurrence);
        s.BIndexOutput = tmp.BIndexOutput ? (sbyte)1 : (sbyte)0;
        s.BFileCommentOutput = tmp.BFileCommentOutput ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrFileComment, tmp.StrFileComment);

        s.BDateOutput = src.BDateOutput ? (sbyte)1 : (sbyte)0;
        // The source's format replaces the default only when date output is on; otherwise the
        // interval-dependent default stays.
        if (src.BDateOutput)
            SetData(ref s.StrDateFormat, src.StrDateFormat);

        // Trigger output is kept only when the global setting type is Logging and the global
        // logging type is Trigger. In every other case the flag is forced to 0 and the occurrence
        // text keeps its default.
        if((int)SettingType.Logging == (int)CSettingBinary2._setttingType)
        {
            //データロギング設定
            if(CSettingBinary2.loggingSettingData.LoggingTypeData.LoggingType == LoggingType.Trigger)
            {
                // トリガの場合

                s.BTriggerOutput = src.BTriggerOutput ? (sbyte)1 : (sbyte)0;
                // When trigger output is off, the occurrence text keeps its default.
                if(src.BTriggerOutput)
                    SetData(ref s.StrTriggerOccurrence, src.StrTriggerOccurrence);
            }
            else
            {
                // インターバルの場合
                s.BTriggerOutput = 0;
            }
        }
        else
        {
            // Outside a logging setting, an assertion record is added to the DataManager singleton
            // before the trigger flag is cleared, once for each such call.
            AssertInfo assertInfo_Interval = new AssertInfo(
                                    "LOGGINGCSVDATASTRUCT",
                                    "this setting is Trigger ",
                                    "",
                                    "not logging");
            DataManager.GetInstance().AddAssertInfo(assertInfo_Interval);
            s.BTriggerOutput = 0;
        }

        // The fields below get no defaults pass, so they always carry src's values.
        s.BIndexOutput = src.BIndexOutput ? (sbyte)1 : (sbyte)0;
        s.BDataCollectionIntervalOutput = src.BDataCollectionIntervalOutput ? (sbyte)1 : (sbyte)0;
        s.BProgramNameOutput = src.BProgramNameOutput ? (sbyte)1 : (sbyte)0;
        s.BStepNoOutput = src.BStepNoOutput ? (sbyte)1 : (sbyte)0;
        s.BDeviceCommentOutput = src.BDeviceCommentOutput ? (sbyte)1 : (sbyte)0;
        s.BLoggingSettingOutput = src.BLoggingSettingOutput ? (sbyte)1 : (sbyte)0;
        s.DeviceCommentDriveNo = (sbyte)src.DeviceCommentDriveNo;
        SetData(ref s.StrDeviceCommentFileName, src.StrDeviceCommentFileName);
        s.IDeviceCommentNumber = src.IDeviceCommentNumber;
        s.BProgramDeviceCommentOutput = src.BProgramDeviceCommentOutput ? (sbyte)1 : (sbyte)0;
        s.ProgramDeviceCommentDriveNo = (sbyte)src.ProgramDeviceCommentDriveNo;
        s.BFileCommentOutput = src.BFileCommentOutput ? (sbyte)1 : (sbyte)0;
        SetData(ref s.StrFileComment, src.StrFileComment);

        return s;
    }

    /// <summary>
    /// Reads every CSV field back, including the date format and trigger occurrence text even when
    /// their flags are off; unlike SetLoggingCsvData, it does not consult the global setting state.
    /// </summary>
    internal static LoggingCsvData GetLoggingCsvData(ref _LOGGINGCSVDATASTRUCT_12 s)
    {
        LoggingCsvData tmp = new LoggingCsvData();

        byte u;
        if ((sbyte)0 == s.BDateOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDateOutput = u != 0;
        tmp.StrDateFormat = GetStrData(ref s.StrDateFormat);
        // The trigger output flag is read as stored; a record that SetLoggingCsvData wrote for a
        // non-trigger or non-logging setting holds 0 here and reads as false.
        if ((sbyte)0 == s.BTriggerOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BTriggerOutput = u != 0;
        tmp.StrTriggerOccurrence = GetStrData(ref s.StrTriggerOccurrence);
        if ((sbyte)0 == s.BIndexOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BIndexOutput = u != 0;
        if ((sbyte)0 == s.BDataCollectionIntervalOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDataCollectionIntervalOutput = u != 0;
        if ((sbyte)0 == s.BProgramNameOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BProgramNameOutput = u != 0;
        if ((sbyte)0 == s.BStepNoOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BStepNoOutput = u != 0;
        if ((sbyte)0 == s.BDeviceCommentOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BDeviceCommentOutput = u != 0;
        if ((sbyte)0 == s.BLoggingSettingOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BLoggingSettingOutput = u != 0;
        // Drive numbers are cast straight back to DeviceCommentDriveNo without a range check.
        tmp.DeviceCommentDriveNo = (DeviceCommentDriveNo)s.DeviceCommentDriveNo;
        tmp.StrDeviceCommentFileName = GetStrData(ref s.StrDeviceCommentFileName);
        tmp.IDeviceCommentNumber = s.IDeviceCommentNumber;
        if ((sbyte)0 == s.BProgramDeviceCommentOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BProgramDeviceCommentOutput = u != 0;
        tmp.ProgramDeviceCommentDriveNo = (DeviceCommentDriveNo)s.ProgramDeviceCommentDriveNo;
        if ((sbyte)0 == s.BFileCommentOutput)
            u = (byte)0;
        else
            u = (byte)1;
        tmp.BFileCommentOutput = u != 0;
        tmp.StrFileComment = GetStrData(ref s.StrFileComment);

        return tmp;
    }

    /// <summary>
    /// Writes all five type fields straight from src with no defaults pass, so src must not be
    /// null. Unlike the three-byte Ver11 layout, this record also carries the target type and the
    /// target program name.
    /// </summary>
    internal static _LOGGINGTYPEDATASTRUCT_12 SetLoggingTypeData(ref _LOGGINGTYPEDATASTRUCT_12 s, LoggingTypeData src)
    {
        s.LoggingType = (sbyte)src.LoggingType;
        s.FileType = (sbyte)src.FileType;
        s.MemoryType = (sbyte)src.MemoryType;
        s.LoggingTargetType = (sbyte)src.LoggingTargetType;
        SetData(ref s.TargetProgramName, src.TargetProgramName);

        return s;
    }

    /// <summary>
    /// Inverse of SetLoggingTypeData; each enum byte is cast back without a range check, and the
    /// program name is read through GetStrData.
    /// </summary>
    internal static LoggingTypeData GetLoggingTypeData(ref _LOGGINGTYPEDATASTRUCT_12 s)
    {
        LoggingTypeData tmp = new LoggingTypeData();

        tmp.LoggingType = (LoggingType)s.LoggingType;
        tmp.FileType = (FileType)s.FileType;
        tmp.MemoryType = (MemoryType)s.MemoryType;
        tmp.LoggingTargetType = (LoggingTargetType)s.LoggingTargetType;
        tmp.TargetProgramName = GetStrData(ref s.TargetProgramName);

        return tmp;
    }
}
