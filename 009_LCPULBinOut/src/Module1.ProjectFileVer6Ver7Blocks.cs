/*
 * Translates logging-setting objects to and from raw project-file records by writing and reading
 * fixed byte offsets through unsafe pointers. ConvertLOGGINGSETTINGDATASTRUCT walks a 128-entry
 * array of 41-byte device records and a parallel int index array, hands each record to
 * ConvertDEVICEDATASTRUCT, and hands the interval, trigger, line, CSV, save and forward blocks to
 * sibling converters. Every writer first fills its target with the values of a freshly constructed
 * object and then overwrites it with the source, so fields the source skips keep default values.
 * Both directions store the record's code page in the static CSettingBinary.m_iUnitCodePage before
 * any string field is handled. The _7 methods repeat this pattern for the interval and device
 * layouts used by that structure version.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;

internal partial class Module1
{
    // To copy the 'DeviceData' value to the '_DEVICEDATASTRUCT_6' structure.
    internal static unsafe _DEVICEDATASTRUCT_6* ConvertDEVICEDATASTRUCT(_DEVICEDATASTRUCT_6* t, DeviceData src)
    {
        // Offset 40 is the presence flag of the 41-byte record. A null device only clears this
        // flag and leaves offsets 0 to 39 untouched, so whatever bytes were there stay in the
        // buffer.
        if (src is null)
        {
            *(SByte*)((byte*)t + 40) = 0;
            return t;
        }

        *(SByte*)((byte*)t + 40) = 1;
        // Default pass: the device-name string at offset 5, the type byte at 37, the size short at
        // 38, and the output-type block at offsets 0 to 4 are first written from a new DeviceData.
        var defaultDeviceData = new DeviceData();
        var pDeviceStart = (StringBuffer32*)((byte*)t + 5);
        SetStringToBinary32(pDeviceStart, defaultDeviceData.StrDeviceStart);
        *(SByte*)((byte*)t + 37) = (SByte)defaultDeviceData.DataType;
        *(short*)((byte*)t + 38) = (short)defaultDeviceData.ISize;
        SetOutputTypeDataStructVer1((_OUTPUTTYPEDATASTRUCT*)t, defaultDeviceData.OutputTypeData);
        // Second pass: the name and type always come from src, while the size and output type are
        // replaced only for the data types tested below.
        SetStringToBinary32(pDeviceStart, src.StrDeviceStart);
        *(SByte*)((byte*)t + 37) = (SByte)src.DataType;
        // Only string and byte devices carry their own size. For any other type, offset 38 keeps
        // the default size written above.
        if (src.DataType == DataType.String | src.DataType == DataType.Binary)
        {
            *(short*)((byte*)t + 38) = (short)src.ISize;
        }

        // Time, string and byte devices keep the default output-type block. Every other type
        // copies src.OutputTypeData over it.
        if (src.DataType != DataType.Time & src.DataType != DataType.String & src.DataType != DataType.Binary)
        {
            SetOutputTypeDataStructVer1((_OUTPUTTYPEDATASTRUCT*)t, src.OutputTypeData);
            // Bit devices get the default numeric CSV output type and digit count written back
            // over offsets 0 and 1, so src's values for them are discarded.
            if (src.DataType == DataType.Bit)
            {
                var tmp = new OutputTypeData();
                *(SByte*)t = (SByte)tmp.NumberCsvOutputType;
                *(int*)((byte*)t + 1) = tmp.IDigit;
            }
        }

        return t;
    }

    /// <summary>
    /// Reads one 41-byte record. It returns null when the presence flag is 0, which matches what
    /// the writer stores for a null device.
    /// </summary>
    internal static unsafe DeviceData ConvertDEVICEDATASTRUCT(_DEVICEDATASTRUCT_6* t)
    {
        if (*(SByte*)((byte*)t + 40) == 0)
        {
            return null;
        }

        // Unlike the writer, all fields are read back whatever the data type, so defaults stored
        // for size or output type come back as ordinary values.
        var pDeviceData = new DeviceData();
        pDeviceData.StrDeviceStart = GetStringFromBinary32((StringBuffer32*)((byte*)t + 5));
        pDeviceData.DataType = (DataType)(*(SByte*)((byte*)t + 37));
        pDeviceData.ISize = *(short*)((byte*)t + 38);
        var tmp = new OutputTypeData();
        tmp.NumberCsvOutputType = (NumberCsvOutputType)(*(SByte*)t);
        tmp.IDigit = *(int*)((byte*)t + 1);
        pDeviceData.OutputTypeData = tmp;
        return pDeviceData;
    }

    // To copy the 'LoggingSettingData' value to the '_LOGGINGSETTINGDATASTRUCT_VER6' structure.
    internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER6* ConvertLOGGINGSETTINGDATASTRUCT(_LOGGINGSETTINGDATASTRUCT_VER6* t, LoggingSettingData src)
    {
        // The code page is the int at offset 6574. A zero in src means the current system ANSI
        // code page from Encoding.Default is stored instead.
        var pCodePage = (int*)((byte*)t + 6574);
        if (src.ICodePage == 0)
        {
            *pCodePage = System.Text.Encoding.Default.CodePage;
        }
        else
        {
            *pCodePage = src.ICodePage;
        }

        // The chosen code page is published in the shared static field before any string is
        // written, so it matches this record for the rest of the conversion.
        CSettingBinary.m_iUnitCodePage = *pCodePage;
        // First pass: every block is filled from a freshly constructed LoggingSettingData, so
        // blocks that the second pass skips hold default values rather than stale bytes.
        var s = new LoggingSettingData();

        var pStrLoggingName = (StringBuffer32*)((byte*)t + 6542);
        SetStringToBinary32(pStrLoggingName, s.StrLoggingName);

        int i = 0;

        // Device records start at offset 0 and are 41 bytes apart. Index ints start at 5319 and
        // are 4 bytes apart. For example, entry 3 sits at offset 123 and its index at 5331, and
        // the last entry, 127, ends at byte 5247, just before the logging type at 5248.
        var p = (byte*)t;
        var pDeviceIndex = (int*)((byte*)t + 5319);
        do
        {
            // The loop always runs exactly 128 times, so both arrays need at least 128 elements or
            // an IndexOutOfRangeException is thrown.
            ConvertDEVICEDATASTRUCT((_DEVICEDATASTRUCT_6*)p, s.DeviceDataArray[i]);

            *(int*)pDeviceIndex = s.IDeviceDataIndexArray[i];

            i += 1;
            p += 41;
            pDeviceIndex += 1;
        } while (i < 128);

        var tpLoggingType = (SByte*)((byte*)t + 5248);
        *tpLoggingType = (SByte)s.LoggingTypeData.LoggingType;

        // The interval block starts right after the logging-type byte, at 5249, and lies before
        // the device index table at 5319.
        var tpLoggingIntervalData = (_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 5249);
        SetLoggingIntervalDataStructVer1(tpLoggingIntervalData, s.LoggingIntervalData);

        var tpLoggingTriggerData = (_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5831);
        SetLoggingTriggerDataStructVer1(tpLoggingTriggerData, s.LoggingTriggerData);

        var tpLoggingLineData = (_LOGGINGLINEDATASTRUCT*)((byte*)t + 5890);
        SetLoggingLineDataStructVer1(tpLoggingLineData, s.LoggingLineData);

        var tpLoggingCsvData = (_LOGGINGCSVDATASTRUCT*)((byte*)t + 5898);
        SetLoggingCsvDataStructVer1(tpLoggingCsvData, s.LoggingCsvData);

        var tpLoggingSaveData = (_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6493);
        SetLoggingSaveDataStructVer1(tpLoggingSaveData, s.LoggingSaveData);

        var tpLoggingForwardSetting = (_LOGGINGFORWARDSETTING*)((byte*)t + 6578);
        COPY_to_LoggingForwardSetting(tpLoggingForwardSetting, s.LoggingForwardSetting);

        // Second pass: the same offsets are now written from src, overwriting the defaults.
        SetStringToBinary32(pStrLoggingName, src.StrLoggingName);

        int j = 0;
        p = (byte*)t;
        pDeviceIndex = (int*)((byte*)t + 5319);
        do
        {
            // Null entries in src.DeviceDataArray are stored with a cleared presence flag.
            ConvertDEVICEDATASTRUCT((_DEVICEDATASTRUCT_6*)p, src.DeviceDataArray[j]);

            *(int*)pDeviceIndex = src.IDeviceDataIndexArray[j];

            j += 1;
            p += 41;
            pDeviceIndex += 1;
        } while (j < 128);

        *tpLoggingType = (SByte)src.LoggingTypeData.LoggingType;
        SetLoggingIntervalDataStructVer1(tpLoggingIntervalData, src.LoggingIntervalData);

        // Trigger and line settings are copied from src only for trigger logging. For any other
        // logging type they keep the defaults written in the first pass.
        if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
        {
            SetLoggingTriggerDataStructVer1(tpLoggingTriggerData, src.LoggingTriggerData);
            SetLoggingLineDataStructVer1(tpLoggingLineData, src.LoggingLineData);
        }

        // The CSV, save and forward blocks are always taken from src.
        SetLoggingCsvDataStructVer1(tpLoggingCsvData, src.LoggingCsvData);
        SetLoggingSaveDataStructVer1(tpLoggingSaveData, src.LoggingSaveData);
        COPY_to_LoggingForwardSetting(tpLoggingForwardSetting, src.LoggingForwardSetting);
        return t;
    }

    /// <summary>
    /// Rebuilds a LoggingSettingData from the record using the same offsets as the writer. It
    /// always reads the trigger and line blocks, whatever the logging type.
    /// </summary>
    internal static unsafe LoggingSettingData ConvertLOGGINGSETTINGDATASTRUCT(_LOGGINGSETTINGDATASTRUCT_VER6* t)
    {
        var s = new LoggingSettingData();
        // A zero code page is replaced by 932, and that value is written back into the record
        // itself, so this read modifies the buffer it is given.
        if (*(int*)((byte*)t + 6574) == 0)
        {
            *(int*)((byte*)t + 6574) = 932;
        }

        s.ICodePage = *(int*)((byte*)t + 6574);
        // The shared code page is set before the logging name and device strings are read from the
        // record.
        CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 6574);
        s.StrLoggingName = GetStringFromBinary32((StringBuffer32*)((byte*)t + 6542));

        int i = 0;
        var p = (byte*)t;
        var pDeviceIndex = (int*)((byte*)t + 5319);
        do
        {
            // Absent device records come back as null array entries.
            s.DeviceDataArray[i] = ConvertDEVICEDATASTRUCT((_DEVICEDATASTRUCT_6*)p);
            s.IDeviceDataIndexArray[i] = *(int*)pDeviceIndex;

            i += 1;
            p += 41;
            pDeviceIndex += 1;
        } while (i < 128);

        var pLoggingTypeData = new LoggingTypeData();
        pLoggingTypeData.LoggingType = (LoggingType)(*(SByte*)((byte*)t + 5248));
        s.LoggingTypeData = pLoggingTypeData;

        s.LoggingIntervalData = GetLoggingIntervalDataVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 5249));

        s.LoggingTriggerData = GetLoggingTriggerDataVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 5831));

        // The line block is read in place as two ints, before-trigger at 5890 and after-trigger at
        // 5894, instead of through a converter.
        var pLoggingLineData = new LoggingLineData();
        pLoggingLineData.IBeforeTriggerRecordLineValue = *(int*)((byte*)t + 5890);
        pLoggingLineData.IAfterTriggerRecordLineValue = *(int*)((byte*)t + 5890 + 4);
        s.LoggingLineData = pLoggingLineData;

        s.LoggingCsvData = GetLoggingCsvDataVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 5898));

        s.LoggingSaveData = GetLoggingSaveDataVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 6493));

        s.LoggingForwardSetting = COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)((byte*)t + 6578));
        return s;
    }

    /// <summary>
    /// Writes the 75-byte interval layout: a type byte at 0, milliseconds at 1, seconds at 13, a
    /// multi-CPU interval at 8, one-byte flags at 5, 6, 7, 12, 17, 18, 19 and 74, the expression
    /// device (32 bytes) at 20, the condition and cardinal bytes at 52 and 53, the condition value
    /// (7 bytes) at 54, the program (8 bytes) at 61, the step int at 69 and the execution condition
    /// at 73.
    /// </summary>
    internal static unsafe _LOGGINGINTERVALDATASTRUCT_7* ConvertLOGGINGINTERVALDATASTRUCT_7(_LOGGINGINTERVALDATASTRUCT_7* t, LoggingIntervalData src)
    {
        // The default pass writes every offset that the src pass writes again below, so each field
        // ends up with src's value.
        var s = new LoggingIntervalData();
        *(SByte*)t = (SByte)s.LoggingIntervalType;
        *(int*)((byte*)t + 1) = s.IMilliSecond;
        *(int*)((byte*)t + 13) = s.ISecond;
        *(SByte*)((byte*)t + 5) = (SByte)((s.BContinuous == false) ? 0 : 1);
        *(SByte*)((byte*)t + 6) = (SByte)((s.BTimeDesignation == false) ? 0 : 1);
        *(SByte*)((byte*)t + 7) = (SByte)((s.BMultiCPUIntervalTime == false) ? 0 : 1);
        *(int*)((byte*)t + 8) = s.IMultiCPUIntervalSecond;
        *(SByte*)((byte*)t + 12) = (SByte)((s.BDetailedSetting == false) ? 0 : 1);
        *(SByte*)((byte*)t + 17) = (SByte)((s.BLoggingCollectionEndtiming == false) ? 0 : 1);
        *(SByte*)((byte*)t + 18) = (SByte)((s.BLoggingCollectionDevice == false) ? 0 : 1);
        *(SByte*)((byte*)t + 19) = (SByte)((s.BLoggingCollectionStep == false) ? 0 : 1);
        // Booleans are stored as 0 or 1. The reader treats any nonzero byte as true.
        SetStringToBinary32((StringBuffer32*)((byte*)t + 20), s.StrExpressionDevice);
        *(SByte*)((byte*)t + 52) = (SByte)s.ConditionalExpression;
        *(SByte*)((byte*)t + 53) = (SByte)s.CardinalNumber;
        SetStringToBinary7((StringBuffer7*)((byte*)t + 54), s.StrConditionValue);
        SetStringToBinary8((StringBuffer8*)((byte*)t + 61), s.StrProgram);
        *(int*)((byte*)t + 69) = s.IStepNumber;
        *(SByte*)((byte*)t + 73) = (SByte)s.ExecutionCondition;
        *(SByte*)((byte*)t + 74) = (SByte)((s.BloggingIntervalStart == false) ? 0 : 1);
        *(SByte*)t = (SByte)src.LoggingIntervalType;
        *(int*)((byte*)t + 1) = src.IMilliSecond;
        *(int*)((byte*)t + 13) = src.ISecond;
        *(SByte*)((byte*)t + 5) = (SByte)((src.BContinuous == false) ? 0 : 1);
        *(SByte*)((byte*)t + 6) = (SByte)((src.BTimeDesignation == false) ? 0 : 1);
        *(SByte*)((byte*)t + 7) = (SByte)((src.BMultiCPUIntervalTime == false) ? 0 : 1);
        *(int*)((byte*)t + 8) = src.IMultiCPUIntervalSecond;
        *(SByte*)((byte*)t + 12) = (SByte)((src.BDetailedSetting == false) ? 0 : 1);
        *(SByte*)((byte*)t + 17) = (SByte)((src.BLoggingCollectionEndtiming == false) ? 0 : 1);
        *(SByte*)((byte*)t + 18) = (SByte)((src.BLoggingCollectionDevice == false) ? 0 : 1);
        *(SByte*)((byte*)t + 19) = (SByte)((src.BLoggingCollectionStep == false) ? 0 : 1);
        SetStringToBinary32((StringBuffer32*)((byte*)t + 20), src.StrExpressionDevice);
        *(SByte*)((byte*)t + 52) = (SByte)src.ConditionalExpression;
        *(SByte*)((byte*)t + 53) = (SByte)src.CardinalNumber;
        SetStringToBinary7((StringBuffer7*)((byte*)t + 54), src.StrConditionValue);
        SetStringToBinary8((StringBuffer8*)((byte*)t + 61), src.StrProgram);
        *(int*)((byte*)t + 69) = src.IStepNumber;
        *(SByte*)((byte*)t + 73) = (SByte)src.ExecutionCondition;
        *(SByte*)((byte*)t + 74) = (SByte)((src.BloggingIntervalStart == false) ? 0 : 1);
        // Returns the same pointer it was given, so calls can be chained.
        return t;
    }

    /// <summary>
    /// Reads the interval layout back, field by field, mirroring the writer's offsets.
    /// </summary>
    internal static unsafe LoggingIntervalData ConvertLOGGINGINTERVALDATASTRUCT_7(_LOGGINGINTERVALDATASTRUCT_7* t)
    {
        var l = new LoggingIntervalData();
        l.LoggingIntervalType = (LoggingIntervalType)(*(SByte*)t);
        l.IMilliSecond = *(int*)((byte*)t + 1);
        l.ISecond = *(int*)((byte*)t + 13);
        l.BContinuous = ((*(SByte*)((byte*)t + 5) == 0) ? false : true);
        l.BTimeDesignation = ((*(SByte*)((byte*)t + 6) == 0) ? false : true);
        l.BMultiCPUIntervalTime = ((*(SByte*)((byte*)t + 7) == 0) ? false : true);
        l.IMultiCPUIntervalSecond = *(int*)((byte*)t + 8);
        l.BDetailedSetting = ((*(SByte*)((byte*)t + 12) == 0) ? false : true);
        l.BLoggingCollectionEndtiming = ((*(SByte*)((byte*)t + 17) == 0) ? false : true);
        l.BLoggingCollectionDevice = ((*(SByte*)((byte*)t + 18) == 0) ? false : true);
        l.BLoggingCollectionStep = ((*(SByte*)((byte*)t + 19) == 0) ? false : true);
        l.StrExpressionDevice = GetStringFromBinary32((StringBuffer32*)((byte*)t + 20));
        l.ConditionalExpression = (ConditionalExpression)(*(SByte*)((byte*)t + 52));
        l.CardinalNumber = (PointType)(*(SByte*)((byte*)t + 53));
        l.StrConditionValue = GetStringFromBinary7((StringBuffer7*)((byte*)t + 54));
        l.StrProgram = GetStringFromBinary8((StringBuffer8*)((byte*)t + 61));
        l.IStepNumber = *(int*)((byte*)t + 69);
        // A stored execution condition of 0 maps to CollectionCondition.Always. Any other byte is
        // cast to the enum as it is.
        var tmpe = *(SByte*)((byte*)t + 73);
        if (tmpe == 0)
        {
            l.ExecutionCondition = CollectionCondition.Always;
        }
        else
        {
            l.ExecutionCondition = (CollectionCondition)tmpe;
        }

        l.BloggingIntervalStart = ((*(SByte*)((byte*)t + 74) == 0) ? false : true);
        return l;
    }

    // To copy the 'DeviceData' value to the '_DEVICEDATASTRUCT_7' structure.
    internal static unsafe _DEVICEDATASTRUCT_7* ConvertDEVICEDATASTRUCT_7(_DEVICEDATASTRUCT_7* t, DeviceData src)
    {
        // Same record layout and same default-then-source steps as the _DEVICEDATASTRUCT_6 writer:
        // a presence flag at 40, the name at 5, the type at 37, the size at 38, and the output
        // type at 0 to 4.
        if (src is null)
        {
            *(SByte*)((byte*)t + 40) = 0;
            return t;
        }

        *(SByte*)((byte*)t + 40) = 1;
        var defaultDeviceData = new DeviceData();
        var pDeviceStart = (StringBuffer32*)((byte*)t + 5);
        SetStringToBinary32(pDeviceStart, defaultDeviceData.StrDeviceStart);
        *(SByte*)((byte*)t + 37) = (SByte)defaultDeviceData.DataType;
        *(short*)((byte*)t + 38) = (short)defaultDeviceData.ISize;
        SetOutputTypeDataStructVer1((_OUTPUTTYPEDATASTRUCT*)t, defaultDeviceData.OutputTypeData);
        SetStringToBinary32(pDeviceStart, src.StrDeviceStart);
        *(SByte*)((byte*)t + 37) = (SByte)src.DataType;
        // The size is taken from src only for string and byte devices.
        if (src.DataType == DataType.String | src.DataType == DataType.Binary)
        {
            *(short*)((byte*)t + 38) = (short)src.ISize;
        }

        // The output type is copied for every type except time, string and byte. Bit devices then
        // have it reset to the defaults.
        if (src.DataType != DataType.Time & src.DataType != DataType.String & src.DataType != DataType.Binary)
        {
            SetOutputTypeDataStructVer1((_OUTPUTTYPEDATASTRUCT*)t, src.OutputTypeData);
            if (src.DataType == DataType.Bit)
            {
                var tmp = new OutputTypeData();
                *(SByte*)t = (SByte)tmp.NumberCsvOutputType;
                *(int*)((byte*)t + 1) = tmp.IDigit;
            }
        }

        return t;
    }

    /// <summary>
    /// Returns null for a cleared presence flag. Otherwise it reads every field, including defaults
    /// that the writer left in place.
    /// </summary>
    internal static unsafe DeviceData ConvertDEVICEDATASTRUCT_7(_DEVICEDATASTRUCT_7* t)
    {
        if (*(SByte*)((byte*)t + 40) == 0)
        {
            return null;
        }

        var pDeviceData = new DeviceData();
        pDeviceData.StrDeviceStart = GetStringFromBinary32((StringBuffer32*)((byte*)t + 5));
        pDeviceData.DataType = (DataType)(*(SByte*)((byte*)t + 37));
        pDeviceData.ISize = *(short*)((byte*)t + 38);
        var tmp = new OutputTypeData();
        tmp.NumberCsvOutputType = (NumberCsvOutputType)(*(SByte*)t);
        tmp.IDigit = *(int*)((byte*)t + 1);
        pDeviceData.OutputTypeData = tmp;
        return pDeviceData;
    }
}
