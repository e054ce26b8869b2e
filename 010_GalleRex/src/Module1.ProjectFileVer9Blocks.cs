/*
 * Converts PLC data-logging settings between managed setting objects and the unmanaged _9 record
 * structures through raw pointers, with one writer and one reader per record kind. Each writer
 * takes a structure pointer owned by the caller. It fills the structure first from a freshly
 * constructed setting object, then from the source object, and returns the same pointer. Each
 * reader builds a new setting object, treating any non-zero flag byte as true and casting sbyte
 * codes back to enums. The CSV writer also reads static state on CSettingBinary2 (the current
 * logging setting and setting type), so that state must be set before it is called.
 */
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;

internal partial class Module1
{
    #region FTPデータ
    /// <summary>
    /// Only the read direction exists for FTP records: each fixed-size string field is turned into
    /// a managed string with GetString, and the passive byte becomes the mode.
    /// </summary>
    internal static unsafe FtpData ToFtpData(_FTPDATA_9* structure)
    {
        FtpData classData = new FtpData();
        classData.StrFtpServerName = structure->StrFtpServerName.GetString();
        classData.StrLoginUserName = structure->StrLoginUserName.GetString();
        classData.StrLoginPassword = structure->StrLoginPassword.GetString();
        classData.StrDirectry = structure->StrDirectry.GetString();
        // The stored LbFtpPassive byte is cast straight to FtpModeType with no range check, so any
        // byte value passes through as an enum value even if no named member matches it.
        classData.FtpModeType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FtpModeType)structure->LbFtpPassive;
        return classData;
    }
    #endregion

    #region ロギング種別データ
    /// <summary>
    /// Writes both enum codes into the caller's structure and returns the same pointer. Unlike the
    /// other writers, it has no default pass.
    /// </summary>
    internal static unsafe _LOGGINGTYPEDATASTRUCT_9* ToLoggingTypeDataStructure(_LOGGINGTYPEDATASTRUCT_9* structure, LoggingTypeData src)
    {
        // Enums are narrowed to one signed byte each. Under the default unchecked context, a value
        // outside -128..127 keeps only its low byte and reads back differently.
        structure->m_eLoggingType = (sbyte)(src.LoggingType);
        structure->m_eFileType = (sbyte)(src.FileType);
        return structure;
    }

    /// <summary>
    /// Mirror of ToLoggingTypeDataStructure: each sbyte code is widened and cast back to its enum,
    /// so any value written by the writer round-trips unchanged.
    /// </summary>
    internal static unsafe LoggingTypeData ToLoggingTypeData(_LOGGINGTYPEDATASTRUCT_9* structure)
    {
        GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData classData = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData();
        // The fully qualified type names keep the Data.Common enums apart from any same-named
        // types brought in by the other using directives.
        classData.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)structure->m_eLoggingType;
        classData.FileType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileType)structure->m_eFileType;
        return classData;
    }
    #endregion

    #region ロギング実行データ
    /// <summary>
    /// Writes interval, condition, program and interrupt settings. Every field set in the first
    /// block from a default LoggingIntervalData is set again from src in the second block, so for
    /// the scalar fields the values left in the structure are src's.
    /// </summary>
    internal static unsafe _LOGGINGINTERVALDATASTRUCT_9* ToLoggingIntervalDataStructure(_LOGGINGINTERVALDATASTRUCT_9* structure, LoggingIntervalData src)
    {
        // A new default object supplies the first-pass values; it is never returned or kept after
        // this method.
        LoggingIntervalData classData = new LoggingIntervalData();
        structure->m_eLoggingIntervalType = (sbyte)classData.LoggingIntervalType;
        structure->m_iMilliSecond = classData.IMilliSecond;
        structure->m_iSecond = classData.ISecond;
        structure->m_bContinuous = (sbyte)((classData.BContinuous) ? 1 : 0);
        structure->m_bTimeDesignation = (sbyte)((classData.BTimeDesignation) ? 1 : 0);
        structure->m_bDetailedSetting = (sbyte)((classData.BDetailedSetting) ? 1 : 0);
        structure->m_bLoggingCollectionEndTiming = (sbyte)((classData.BLoggingCollectionEndtiming) ? 1 : 0);
        structure->m_bLoggingCollectionDevice = (sbyte)((classData.BLoggingCollectionDevice) ? 1 : 0);
        structure->m_bLoggingCollectionStep = (sbyte)((classData.BLoggingCollectionStep) ? 1 : 0);
        structure->m_ExpressionDevice.SetData(classData.StrExpressionDevice);
        structure->m_eDataType = (sbyte)(classData.DataType);
        structure->m_iSize = classData.ISize;
        structure->m_ConditionalExpression2 = (sbyte)(classData.ConditionalExpression2);
        structure->m_CardinalNumber = (sbyte)(classData.CardinalNumber);
        structure->m_ConditionValue.SetData(classData.StrConditionValue);

        //ライトはプログラム番号、読み込みはプログラム名
        var WriteProgramName = &structure->m_PROInfo;

        // The pointer refers to the m_PROInfo field in place, so SetData writes into the caller's
        // structure rather than into a copy; the same pointer is reused for the src pass below.
        WriteProgramName->SetData(classData.StrProgram);
        structure->m_IStepNumber = classData.IStepNumber;
        structure->m_ExecutionCondition = (sbyte)(classData.ExecutionCondition);
        structure->m_bLoggingIntervalStart = (sbyte)((classData.BloggingIntervalStart) ? 1 : 0);
        structure->m_bInterrupt = (sbyte)((classData.BInterrupt) ? 1 : 0);
        structure->m_iInterruptPointerNo = classData.IInterruptPointerNo;
        structure->m_iInterruptMultiple = classData.IInterruptMultiple;
        structure->m_eDataType = (sbyte)(classData.DataType);
        structure->m_iSize = classData.ISize;
        // Second pass: the same fields again, now from the caller's settings, in the same order as
        // the default pass.
        structure->m_eLoggingIntervalType = (sbyte)(src.LoggingIntervalType);
        structure->m_iMilliSecond = src.IMilliSecond;
        structure->m_iSecond = src.ISecond;
        structure->m_bContinuous = (sbyte)((src.BContinuous) ? 1 : 0);
        structure->m_bTimeDesignation = (sbyte)((src.BTimeDesignation) ? 1 : 0);
        structure->m_bDetailedSetting = (sbyte)((src.BDetailedSetting) ? 1 : 0);
        structure->m_bLoggingCollectionEndTiming = (sbyte)((src.BLoggingCollectionEndtiming) ? 1 : 0);
        structure->m_bLoggingCollectionDevice = (sbyte)((src.BLoggingCollectionDevice) ? 1 : 0);
        structure->m_bLoggingCollectionStep = (sbyte)((src.BLoggingCollectionStep) ? 1 : 0);
        structure->m_ExpressionDevice.SetData(src.StrExpressionDevice);
        structure->m_eDataType = (sbyte)(src.DataType);
        structure->m_iSize = src.ISize;
        structure->m_ConditionalExpression2 = (sbyte)(src.ConditionalExpression2);
        structure->m_CardinalNumber = (sbyte)(src.CardinalNumber);
        structure->m_ConditionValue.SetData(src.StrConditionValue);
        WriteProgramName->SetData(src.StrProgram);
        structure->m_IStepNumber = src.IStepNumber;
        structure->m_ExecutionCondition = (sbyte)(src.ExecutionCondition);
        structure->m_bLoggingIntervalStart = (sbyte)((src.BloggingIntervalStart) ? 1 : 0);
        structure->m_bInterrupt = (sbyte)((src.BInterrupt) ? 1 : 0);
        structure->m_iInterruptPointerNo = src.IInterruptPointerNo;
        structure->m_iInterruptMultiple = src.IInterruptMultiple;
        structure->m_eDataType = (sbyte)(src.DataType);
        structure->m_iSize = src.ISize;
        return structure;
    }

    /// <summary>
    /// Reads every interval field back into a new object. Two values are normalised: an execution
    /// condition of 0 becomes Always, and a Bit data type with a non-empty expression device
    /// becomes Word.
    /// </summary>
    internal static unsafe LoggingIntervalData ToLoggingIntervalData(_LOGGINGINTERVALDATASTRUCT_9* structure)
    {
        LoggingIntervalData classData = new LoggingIntervalData();
        classData.LoggingIntervalType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingIntervalType)structure->m_eLoggingIntervalType;
        classData.IMilliSecond = structure->m_iMilliSecond;
        classData.ISecond = structure->m_iSecond;
        // Any non-zero byte counts as true, not only the 1 the writer stores.
        classData.BContinuous = structure->m_bContinuous != 0 ? true : false;
        classData.BTimeDesignation = structure->m_bTimeDesignation != 0 ? true : false;
        classData.BDetailedSetting = structure->m_bDetailedSetting != 0 ? true : false;
        classData.BLoggingCollectionEndtiming = structure->m_bLoggingCollectionEndTiming != 0 ? true : false;
        classData.BLoggingCollectionDevice = structure->m_bLoggingCollectionDevice != 0 ? true : false;
        classData.BLoggingCollectionStep = structure->m_bLoggingCollectionStep != 0 ? true : false;
        classData.StrExpressionDevice = structure->m_ExpressionDevice.GetString();
        classData.DataType = (DataType)structure->m_eDataType;
        classData.ISize = structure->m_iSize;
        classData.ConditionalExpression2 = (ConditionalExpression2)structure->m_ConditionalExpression2;
        classData.CardinalNumber = (PointType)structure->m_CardinalNumber;
        classData.StrConditionValue = structure->m_ConditionValue.GetString();

        //ライトはプログラム番号、読み込みはプログラム名
        var ReadProgramName = (_LOGGINGINTERVALDATASTRUCT_9*)structure;
        // The program field is read as a name through GetString, while the writer stores it with
        // SetData.
        classData.StrProgram = ReadProgramName->m_PROInfo.GetString();
        classData.IStepNumber = structure->m_IStepNumber;
        var ExecutionCondition = structure->m_ExecutionCondition;
        // A stored 0 is mapped explicitly to CollectionCondition.Always; every other byte is cast
        // directly. For example, 0 reads back as Always, while 2 reads back as
        // (CollectionCondition)2.
        if (ExecutionCondition == 0)
        {
            classData.ExecutionCondition = CollectionCondition.Always;
        }
        else
        {
            classData.ExecutionCondition = (CollectionCondition)structure->m_ExecutionCondition;
        }
        classData.BloggingIntervalStart = structure->m_bLoggingIntervalStart != 0 ? true : false;
        classData.BInterrupt = structure->m_bInterrupt != 0 ? true : false;
        classData.IInterruptPointerNo = structure->m_iInterruptPointerNo;
        classData.IInterruptMultiple = structure->m_iInterruptMultiple;

        classData.DataType = (DataType)structure->m_eDataType;
        classData.ISize = structure->m_iSize;
        // If an expression device is set, a Bit data type is promoted to Word. For example, a
        // record holding a device name and Bit comes back as Word, but a record with an empty
        // device string keeps Bit.
        if ("" != classData.StrExpressionDevice && DataType.Bit == classData.DataType)
        {
            classData.DataType = DataType.Word;
        }
        return classData;
    }
    #endregion

    #region ロギングトリガーデータ
    /// <summary>
    /// Trigger-record writer with the same two-pass shape as the interval writer: defaults from a
    /// new LoggingTriggerData, then every field from src.
    /// </summary>
    internal static unsafe _LOGGINGTRIGGERDATASTRUCT_9* ToLoggingTriggerDataStructure(_LOGGINGTRIGGERDATASTRUCT_9* structure, LoggingTriggerData src)
    {
        // Only supplies first-pass values; the structure ends with src's values for every scalar
        // field set below.
        LoggingTriggerData classData = new LoggingTriggerData();
        structure->m_bDeviceCondition = (sbyte)((classData.BDeviceCondition) ? 1 : 0);
        structure->m_bLogTrg = (sbyte)((classData.BLogTrg) ? 1 : 0);
        structure->m_bDeviceChanging = (sbyte)((classData.BDeviceChanging) ? 1 : 0);
        structure->m_bDeviceStepNo = (sbyte)((classData.BDeviceStepNo) ? 1 : 0);
        structure->m_DeviceName.SetData(classData.StrDeviceName);
        structure->m_eDataType = (sbyte)(classData.DataType);
        structure->m_iSize = classData.ISize;
        structure->m_DeviceConditionalExpression2 = (sbyte)(classData.DeviceConditionalExpression2);
        structure->m_CardinalNumber = (sbyte)(classData.CardinalNumber);
        structure->m_ConditionValue.SetData(classData.StrConditionValue);
        var WriteProgramName = &structure->m_PROInfo;
        WriteProgramName->SetData(classData.StrProgram);
        structure->m_IStepNumber = classData.IStepNumber;
        structure->m_ExecutionCondition = (sbyte)(classData.ExecutionCondition);
        structure->m_bTriggerOperation = (sbyte)((classData.BTriggerOperation) ? 1 : 0);
        // src pass, which repeats each default-pass assignment in the same order, including the
        // program written through the m_PROInfo pointer.
        structure->m_bDeviceCondition = (sbyte)((src.BDeviceCondition) ? 1 : 0);
        structure->m_bLogTrg = (sbyte)((src.BLogTrg) ? 1 : 0);
        structure->m_bDeviceChanging = (sbyte)((src.BDeviceChanging) ? 1 : 0);
        structure->m_bDeviceStepNo = (sbyte)((src.BDeviceStepNo) ? 1 : 0);
        structure->m_DeviceName.SetData(src.StrDeviceName);
        structure->m_eDataType = (sbyte)(src.DataType);
        structure->m_iSize = src.ISize;
        structure->m_DeviceConditionalExpression2 = (sbyte)(src.DeviceConditionalExpression2);
        structure->m_CardinalNumber = (sbyte)(src.CardinalNumber);
        structure->m_ConditionValue.SetData(src.StrConditionValue);
        WriteProgramName->SetData(src.StrProgram);
        structure->m_IStepNumber = src.IStepNumber;
        structure->m_ExecutionCondition = (sbyte)(src.ExecutionCondition);
        structure->m_bTriggerOperation = (sbyte)((src.BTriggerOperation) ? 1 : 0);
        return structure;
    }

    /// <summary>
    /// Builds a LoggingTriggerData from the record, applying the same two normalisations as
    /// ToLoggingIntervalData: a condition of 0 becomes Always, and Bit becomes Word when a device
    /// name is present.
    /// </summary>
    internal static unsafe LoggingTriggerData ToLoggingTriggerData(_LOGGINGTRIGGERDATASTRUCT_9* structure)
    {
        LoggingTriggerData classData = new LoggingTriggerData();
        classData.BDeviceCondition = structure->m_bDeviceCondition != 0 ? true : false;
        classData.BLogTrg = structure->m_bLogTrg != 0 ? true : false;
        classData.BDeviceChanging = structure->m_bDeviceChanging != 0 ? true : false;
        classData.BDeviceStepNo = structure->m_bDeviceStepNo != 0 ? true : false;
        classData.StrDeviceName = structure->m_DeviceName.GetString();
        classData.DataType = (DataType)structure->m_eDataType;
        classData.ISize = structure->m_iSize;
        classData.DeviceConditionalExpression2 = (ConditionalExpression2)structure->m_DeviceConditionalExpression2;
        classData.CardinalNumber = (PointType)structure->m_CardinalNumber;
        classData.StrConditionValue = structure->m_ConditionValue.GetString();

        //ライトはプログラム番号、読み込みはプログラム名
        var ReadProgramName = &structure->m_PROInfo;
        classData.StrProgram = ReadProgramName->GetString();
        classData.IStepNumber = structure->m_IStepNumber;
        var ExecutionCondition = structure->m_ExecutionCondition;
        // A stored 0 is read as Always; other values are cast unchanged to CollectionCondition.
        if (ExecutionCondition == 0)
        {
            classData.ExecutionCondition = CollectionCondition.Always;
        }
        else
        {
            classData.ExecutionCondition = (CollectionCondition)structure->m_ExecutionCondition;
        }
        classData.BTriggerOperation = structure->m_bTriggerOperation != 0 ? true : false;
        // Only an exact empty string keeps a Bit trigger as Bit; any device name promotes it to
        // Word.
        if ("" != classData.StrDeviceName && DataType.Bit == classData.DataType)
        {
            classData.DataType = DataType.Word;
        }
        return classData;
    }
    #endregion

    #region ロギング開始/終了行データ
    /// <summary>
    /// Writes the record-line counts before and after the trigger: defaults first, then src, so
    /// both fields end with src's values.
    /// </summary>
    internal static unsafe _LOGGINGLINEDATASTRUCT_9* ToLoggingLineDataStructure(_LOGGINGLINEDATASTRUCT_9* structure, LoggingLineData src)
    {
        LoggingLineData classData = new LoggingLineData();
        structure->m_iBeforeTriggerRecordLineValue = classData.IBeforeTriggerRecordLineValue;
        structure->m_iAfterTriggerRecordLineValue = classData.IAfterTriggerRecordLineValue;
        // These assignments overwrite the default values written just above.
        structure->m_iBeforeTriggerRecordLineValue = src.IBeforeTriggerRecordLineValue;
        structure->m_iAfterTriggerRecordLineValue = src.IAfterTriggerRecordLineValue;
        return structure;
    }

    /// <summary>
    /// Copies both line counts straight across with no range check or conversion.
    /// </summary>
    internal static unsafe LoggingLineData ToLoggingLineData(_LOGGINGLINEDATASTRUCT_9* structure)
    {
        LoggingLineData classData = new LoggingLineData();
        classData.IBeforeTriggerRecordLineValue = structure->m_iBeforeTriggerRecordLineValue;
        classData.IAfterTriggerRecordLineValue = structure->m_iAfterTriggerRecordLineValue;
        return classData;
    }
    #endregion

    #region ロギングCSVデータ
    /// <summary>
    /// Writes CSV output options. The default date pattern depends on the current interval type,
    /// and trigger output is written from src only for a logging-parameter setting whose logging
    /// type is Trigger. Fields without a default pass are set only from src.
    /// </summary>
    internal static unsafe _LOGGINGCSVDATASTRUCT_9* ToLoggingCsvDataStructure(_LOGGINGCSVDATASTRUCT_9* structure, LoggingCsvData src)
    {
        LoggingCsvData classData = new LoggingCsvData();
        structure->m_bDateOutput = (sbyte)((classData.BDateOutput) ? 1 : 0);
        // Reads the static CSettingBinary2.loggingSettingData, so the interval setting must
        // already be loaded. HighSpeed gets a pattern with three fractional second digits; any
        // other type gets one.
        if (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.loggingSettingData.LoggingIntervalData.LoggingIntervalType == LoggingIntervalType.HighSpeed)
        {
            structure->m_PatternString.SetData("YYYY/MM/DD hh:mm:ss.sss");
        }
        else
        {
            structure->m_PatternString.SetData("YYYY/MM/DD hh:mm:ss.s");
        }
        structure->m_bTriggerOutput = (sbyte)((classData.BTriggerOutput) ? 1 : 0);
        structure->m_TriggerOccurrence.SetData(classData.StrTriggerOccurrence);
        structure->m_bIndexOutput = (sbyte)((classData.BIndexOutput) ? 1 : 0);
        structure->m_bFileCommentOutput = (sbyte)((classData.BFileCommentOutput) ? 1 : 0);
        // m_AssignComment is reinterpreted as a file-comment structure so that its SetData can be
        // used; the reader casts it the same way.
        _LOGGINGCSVFILECOMMENTSTRUCT_9* WriteFileCommont = (_LOGGINGCSVFILECOMMENTSTRUCT_9*)&structure->m_AssignComment;
        WriteFileCommont->SetData(classData.StrFileComment);

        // 固定値が含まれている
        structure->m_bDateOutput = (sbyte)((src.BDateOutput) ? 1 : 0);
        // The date pattern from src replaces the default only when date output is on. When it is
        // off, the interval-based default pattern stays in the record.
        if (src.BDateOutput)
        {
            structure->m_PatternString.SetData(src.StrDateFormat);
        }
        // The static setting type decides how trigger output is handled. For example, a
        // logging-parameter setting with a Trigger logging type writes src's trigger flag, and any
        // other combination writes 0.
        var st = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2._setttingType;
        if (SettingType.Logging == st)
        {//ロギング設定
            if (LoggingType.Trigger == GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.loggingSettingData.LoggingTypeData.LoggingType)
            {
                structure->m_bTriggerOutput = (sbyte)((src.BTriggerOutput) ? 1 : 0);
                // The occurrence text is written only when trigger output is on; otherwise the
                // default occurrence from the first pass remains.
                if (src.BTriggerOutput)
                {
                    structure->m_TriggerOccurrence.SetData(src.StrTriggerOccurrence);
                }
            }
            else
            {//トリガー以外は出力なし
                // Non-trigger logging types store trigger output as off, whatever src says.
                structure->m_bTriggerOutput = (sbyte)0;
            }
        }
        else
        {
            // For any setting type other than Logging, an assert record is added through
            // the DataManager singleton before the trigger flag is forced to 0.
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.AssertInfo __assertinfo = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.AssertInfo("LOGGINGCSVDATASTRUCT", "this setting is Trigger ", "", "not logging");
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataManager.GetInstance().AddAssertInfo(__assertinfo);

            structure->m_bTriggerOutput = (sbyte)0;//常にfalse
        }
        // From here every option is copied from src unconditionally, with no dependence on the
        // setting type or logging type.
        structure->m_bIndexOutput = (sbyte)((src.BIndexOutput) ? 1 : 0);
        // These flags get no default pass, so they take whatever src holds.
        structure->m_bDataCollectionIntervalOutput = (sbyte)((src.BDataCollectionIntervalOutput) ? 1 : 0);
        structure->m_bProgramNameOutput = (sbyte)((src.BProgramNameOutput) ? 1 : 0);
        structure->m_bStepNoOutput = (sbyte)((src.BStepNoOutput) ? 1 : 0);
        structure->m_bDeviceCommentOutput = (sbyte)((src.BDeviceCommentOutput) ? 1 : 0);
        structure->m_bLoggingSettingOutput = (sbyte)((src.BLoggingSettingOutput) ? 1 : 0);
        structure->m_eDeviceCommentDriveNo = (sbyte)(src.DeviceCommentDriveNo);
        structure->m_DeviceCommentFileName.SetData(src.StrDeviceCommentFileName);
        structure->m_iDeviceCommentNumber = src.IDeviceCommentNumber;
        // The file comment is written again from src through the same reinterpreted pointer,
        // replacing the default comment.
        structure->m_bFileCommentOutput = (sbyte)((src.BFileCommentOutput) ? 1 : 0);
        WriteFileCommont->SetData(src.StrFileComment);
        return structure;
    }

    /// <summary>
    /// Reads every CSV field back as stored, with no dependence on the static setting state the
    /// writer uses, so the trigger flag reads as false whenever the writer forced it to 0.
    /// </summary>
    internal static unsafe LoggingCsvData ToLoggingCsvData(_LOGGINGCSVDATASTRUCT_9* structure)
    {
        LoggingCsvData classData = new LoggingCsvData();
        classData.BDateOutput = structure->m_bDateOutput != 0 ? true : false;
        // The date pattern is read even when date output is off; in that case it holds the default
        // pattern the writer chose from the interval type.
        classData.StrDateFormat = structure->m_PatternString.GetString();
        classData.BTriggerOutput = structure->m_bTriggerOutput != 0 ? true : false;
        classData.StrTriggerOccurrence = structure->m_TriggerOccurrence.GetString();
        classData.BIndexOutput = structure->m_bIndexOutput != 0 ? true : false;
        classData.BDataCollectionIntervalOutput = structure->m_bDataCollectionIntervalOutput != 0 ? true : false;
        classData.BProgramNameOutput = structure->m_bProgramNameOutput != 0 ? true : false;
        classData.BStepNoOutput = structure->m_bStepNoOutput != 0 ? true : false;
        classData.BDeviceCommentOutput = structure->m_bDeviceCommentOutput != 0 ? true : false;
        classData.BLoggingSettingOutput = structure->m_bLoggingSettingOutput != 0 ? true : false;
        classData.DeviceCommentDriveNo = (DeviceCommentDriveNo)structure->m_eDeviceCommentDriveNo;
        classData.StrDeviceCommentFileName = structure->m_DeviceCommentFileName.GetString();
        classData.IDeviceCommentNumber = structure->m_iDeviceCommentNumber;
        classData.BFileCommentOutput = structure->m_bFileCommentOutput != 0 ? true : false;
        // The same cast as in the writer, so the comment is read with the layout it was written
        // with.
        _LOGGINGCSVFILECOMMENTSTRUCT_9* ReadFileCommont = (_LOGGINGCSVFILECOMMENTSTRUCT_9*)&structure->m_AssignComment;
        classData.StrFileComment = ReadFileCommont->GetString();
        return classData;
    }
    #endregion

}
