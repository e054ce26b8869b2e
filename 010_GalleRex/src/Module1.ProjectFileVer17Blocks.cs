/*
 * Maps the Ver17 logging trigger, logging interval and device blocks to and from their managed
 * objects at fixed byte offsets, each field starting where the previous one ends. Strings go into
 * fixed 512-, 188- and 120-byte buffers through the matching WriteString and ReadString helpers.
 * Setters write a fresh default object first and the caller's values over it. Getters turn any
 * nonzero flag byte into true and read a zero execution condition as Always. The trigger and
 * device blocks end in a presence byte that carries null both ways, and the trigger block holds 36
 * event records handled by SetEventData and GetEventData.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using Data = GalleRex.Elvivia.RALNODEX_LLUTL.Data;
using ProjectFileVer9 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using ProjectFileVer12 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using ProjectFileVer17 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer17;

internal partial class Module1
{
    /// <summary>
    /// Fills a Ver17 trigger block from src. Layout: nine flag bytes at 0 to 8, the trigger count
    /// int at 9, four enum bytes at 13 to 16 and the cycle int at 17. Strings follow at 21 (512
    /// bytes), 533 (188) and 721 (512), ending at 1233. The presence byte comes last at 2937, right
    /// after the execution condition at 2936.
    /// </summary>
    internal static unsafe ProjectFileVer17._LOGGINGTRIGGERDATASTRUCT_17* SetLoggingTriggerDataVer17(ProjectFileVer17._LOGGINGTRIGGERDATASTRUCT_17* s, Data.Detail.LoggingTriggerData src) {
        int num;
        byte* eventData;
        // A null src clears only the presence byte, and the rest of the block keeps its previous
        // bytes. GetLoggingTriggerDataVer17 then returns null for this block.
        if (src == null) {
            *(sbyte*)((byte*)s + 2937) = 0;
        } else {
            // Default pass: the constructed object's values go to exactly the offsets the src pass
            // below writes, in the same order, so src overwrites every one. This pass also indexes
            // the default EventCodeDataArray up to 35, so that array must hold at least 36
            // entries.
            Data.Detail.LoggingTriggerData _loggingTriggerData = new Data.Detail.LoggingTriggerData();
            *(sbyte*)((byte*)s + 2937) = 1;
            *(sbyte*)((byte*)s + 0) = (sbyte)(_loggingTriggerData.BDeviceCondition ? 1 : 0);
            *(sbyte*)((byte*)s + 1) = (sbyte)(_loggingTriggerData.BLogTrg ? 1 : 0);
            *(sbyte*)((byte*)s + 2) = (sbyte)(_loggingTriggerData.BDeviceChanging ? 1 : 0);
            *(sbyte*)((byte*)s + 3) = (sbyte)(_loggingTriggerData.BDeviceStepNo ? 1 : 0);
            *(sbyte*)((byte*)s + 4) = (sbyte)(_loggingTriggerData.BTriggerOperation ? 1 : 0);
            *(sbyte*)((byte*)s + 5) = (sbyte)(_loggingTriggerData.BCycle ? 1 : 0);
            *(sbyte*)((byte*)s + 6) = (sbyte)(_loggingTriggerData.BEvent ? 1 : 0);
            *(sbyte*)((byte*)s + 7) = (sbyte)(_loggingTriggerData.BTriggerCount ? 1 : 0);
            *(sbyte*)((byte*)s + 8) = (sbyte)(_loggingTriggerData.BSaveFileNum ? 1 : 0);
            *(int*)((byte*)s + 9) = _loggingTriggerData.ITriggerCount;
            *(sbyte*)((byte*)s + 13) = (sbyte)_loggingTriggerData.JoinCondition;
            *(sbyte*)((byte*)s + 14) = (sbyte)_loggingTriggerData.SelectionDeviceLabel;
            *(sbyte*)((byte*)s + 15) = (sbyte)_loggingTriggerData.SpecificationCompData;
            *(sbyte*)((byte*)s + 16) = (sbyte)_loggingTriggerData.TriggerConditionType;
            *(int*)((byte*)s + 17) = _loggingTriggerData.ICycleValue;
            // 21 + 512 = 533, 533 + 188 = 721, 721 + 512 = 1233, so each buffer starts where the
            // one before ends.
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 21), _loggingTriggerData.StrEventCode);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 533), _loggingTriggerData.StrConditionDevice);
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 721), _loggingTriggerData.StrConditionLabel);
            // The do-while runs exactly 36 times (num 0 to 35), advancing 10 bytes per record.
            // That gives 1233 + 36 * 10 = 1593, where the label string begins.
            num = 0;
            eventData = (byte*)s + 1233;
            do {
                // A null entry in the array writes only that record's presence byte at its offset
                // 9.
                SetEventData((ProjectFileVer17._EVENTDATA_17*)eventData, _loggingTriggerData.EventCodeDataArray[num]);
                num = num + 1;
                eventData = eventData + 10;
            } while (num < 36);
            // Label name 1593 to 2105, then device name 2105 to 2293. The data type byte follows
            // at 2293 and the size int at 2294 to 2297.
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 1593), _loggingTriggerData.StrLabelName);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 2105), _loggingTriggerData.StrDeviceName);
            *(sbyte*)((byte*)s + 2293) = (sbyte)_loggingTriggerData.DataType;
            *(int*)((byte*)s + 2294) = _loggingTriggerData.ISize;
            *(sbyte*)((byte*)s + 2298) = (sbyte)_loggingTriggerData.DeviceConditionalExpression2;
            *(sbyte*)((byte*)s + 2299) = (sbyte)_loggingTriggerData.CardinalNumber;
            // Condition value 2300 to 2812, then program name 2812 to 2932. The step int follows
            // at 2932.
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 2300), _loggingTriggerData.StrConditionValue);
            WriteString120((ProjectFileVer17._PROGRAMNAME_17*)((byte*)s + 2812), _loggingTriggerData.StrProgram);
            *(int*)((byte*)s + 2932) = _loggingTriggerData.IStepNumber;
            *(sbyte*)((byte*)s + 2936) = (sbyte)_loggingTriggerData.ExecutionCondition;
            *(sbyte*)((byte*)s + 0) = (sbyte)(src.BDeviceCondition ? 1 : 0);
            *(sbyte*)((byte*)s + 1) = (sbyte)(src.BLogTrg ? 1 : 0);
            *(sbyte*)((byte*)s + 2) = (sbyte)(src.BDeviceChanging ? 1 : 0);
            *(sbyte*)((byte*)s + 3) = (sbyte)(src.BDeviceStepNo ? 1 : 0);
            *(sbyte*)((byte*)s + 4) = (sbyte)(src.BTriggerOperation ? 1 : 0);
            *(sbyte*)((byte*)s + 5) = (sbyte)(src.BCycle ? 1 : 0);
            *(sbyte*)((byte*)s + 6) = (sbyte)(src.BEvent ? 1 : 0);
            *(sbyte*)((byte*)s + 7) = (sbyte)(src.BTriggerCount ? 1 : 0);
            *(sbyte*)((byte*)s + 8) = (sbyte)(src.BSaveFileNum ? 1 : 0);
            *(int*)((byte*)s + 9) = src.ITriggerCount;
            *(sbyte*)((byte*)s + 13) = (sbyte)src.JoinCondition;
            *(sbyte*)((byte*)s + 14) = (sbyte)src.SelectionDeviceLabel;
            *(sbyte*)((byte*)s + 15) = (sbyte)src.SpecificationCompData;
            *(sbyte*)((byte*)s + 16) = (sbyte)src.TriggerConditionType;
            *(int*)((byte*)s + 17) = src.ICycleValue;
            // Second pass writes src's values over the same strings, offsets and sizes as the
            // default pass.
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 21), src.StrEventCode);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 533), src.StrConditionDevice);
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 721), src.StrConditionLabel);
            // Same 36 records for src. src.EventCodeDataArray also needs at least 36 entries, and
            // null entries become absent records.
            num = 0;
            eventData = (byte*)s + 1233;
            do {
                SetEventData((ProjectFileVer17._EVENTDATA_17*)eventData, src.EventCodeDataArray[num]);
                num = num + 1;
                eventData = eventData + 10;
            } while (num < 36);
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 1593), src.StrLabelName);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 2105), src.StrDeviceName);
            *(sbyte*)((byte*)s + 2293) = (sbyte)src.DataType;
            *(int*)((byte*)s + 2294) = src.ISize;
            *(sbyte*)((byte*)s + 2298) = (sbyte)src.DeviceConditionalExpression2;
            *(sbyte*)((byte*)s + 2299) = (sbyte)src.CardinalNumber;
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 2300), src.StrConditionValue);
            // After this the step number and execution condition close the block. The presence
            // byte at 2937 was already set to 1 before the default pass.
            WriteString120((ProjectFileVer17._PROGRAMNAME_17*)((byte*)s + 2812), src.StrProgram);
            *(int*)((byte*)s + 2932) = src.IStepNumber;
            *(sbyte*)((byte*)s + 2936) = (sbyte)src.ExecutionCondition;
        }
        return s;
    }

    /// <summary>
    /// Rebuilds a LoggingTriggerData from a Ver17 block, or returns null when the presence byte at
    /// 2937 is zero. Fields come from the same offsets SetLoggingTriggerDataVer17 writes.
    /// </summary>
    internal static unsafe Data.Detail.LoggingTriggerData GetLoggingTriggerDataVer17(ProjectFileVer17._LOGGINGTRIGGERDATASTRUCT_17* s) {
        if (*(sbyte*)((byte*)s + 2937) == 0) {
            return null;
        }
        Data.Detail.LoggingTriggerData _loggingTriggerData = new Data.Detail.LoggingTriggerData();
        Data.Detail.EventCodeData _eventCodeData;
        byte* eventData;
        // Each flag byte becomes true for any nonzero value, not only the 1 the setter writes; b
        // just carries the 0/1 result into the bool comparison.
        byte num = (byte)(*(sbyte*)((byte*)s + 0) == 0 ? 0 : 1);
        byte b = (byte)num;
        _loggingTriggerData.BDeviceCondition = b != 0;
        byte num1 = (byte)(*(sbyte*)((byte*)s + 1) == 0 ? 0 : 1);
        b = (byte)num1;
        _loggingTriggerData.BLogTrg = b != 0;
        byte num2 = (byte)(*(sbyte*)((byte*)s + 2) == 0 ? 0 : 1);
        b = (byte)num2;
        _loggingTriggerData.BDeviceChanging = b != 0;
        byte num3 = (byte)(*(sbyte*)((byte*)s + 3) == 0 ? 0 : 1);
        b = (byte)num3;
        _loggingTriggerData.BDeviceStepNo = b != 0;
        byte num4 = (byte)(*(sbyte*)((byte*)s + 4) == 0 ? 0 : 1);
        b = (byte)num4;
        _loggingTriggerData.BTriggerOperation = b != 0;
        byte num5 = (byte)(*(sbyte*)((byte*)s + 5) == 0 ? 0 : 1);
        b = (byte)num5;
        _loggingTriggerData.BCycle = b != 0;
        byte num6 = (byte)(*(sbyte*)((byte*)s + 6) == 0 ? 0 : 1);
        b = (byte)num6;
        _loggingTriggerData.BEvent = b != 0;
        byte num7 = (byte)(*(sbyte*)((byte*)s + 7) == 0 ? 0 : 1);
        b = (byte)num7;
        _loggingTriggerData.BTriggerCount = b != 0;
        byte num8 = (byte)(*(sbyte*)((byte*)s + 8) == 0 ? 0 : 1);
        b = (byte)num8;
        _loggingTriggerData.BSaveFileNum = b != 0;
        _loggingTriggerData.ITriggerCount = *(int*)((byte*)s + 9);
        // Enum bytes are cast as they stand, so a byte with no named member still comes through as
        // that numeric value.
        _loggingTriggerData.JoinCondition = (Data.Common.JoinConditionType)(*(sbyte*)((byte*)s + 13));
        _loggingTriggerData.SelectionDeviceLabel = (Data.Common.TriggerDataType)(*(sbyte*)((byte*)s + 14));
        _loggingTriggerData.SpecificationCompData = (Data.Common.TriggerDataType)(*(sbyte*)((byte*)s + 15));
        _loggingTriggerData.TriggerConditionType = (Data.Common.ConditionalExpression2)(*(sbyte*)((byte*)s + 16));
        _loggingTriggerData.ICycleValue = *(int*)((byte*)s + 17);
        // The string offsets match the setter: 21, 533 and 721 here, then 1593, 2105, 2300 and
        // 2812 below.
        _loggingTriggerData.StrEventCode = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 21));
        _loggingTriggerData.StrConditionDevice = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 533));
        _loggingTriggerData.StrConditionLabel = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 721));
        // Reads the 36 event records 10 bytes apart. Records whose presence byte is zero come back
        // as null entries in EventCodeDataArray.
        int num9 = 0;
        eventData = (byte*)s + 1233;
        do {
            _eventCodeData = GetEventData((ProjectFileVer17._EVENTDATA_17*)eventData);
            _loggingTriggerData.EventCodeDataArray[num9] = _eventCodeData;
            num9 = num9 + 1;
            eventData = eventData + 10;
        } while (num9 < 36);
        _loggingTriggerData.StrLabelName = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 1593));
        _loggingTriggerData.StrDeviceName = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 2105));
        _loggingTriggerData.DataType = (Data.Common.DataType)(*(sbyte*)((byte*)s + 2293));
        _loggingTriggerData.ISize = *(int*)((byte*)s + 2294);
        _loggingTriggerData.DeviceConditionalExpression2 = (Data.Common.ConditionalExpression2)(*(sbyte*)((byte*)s + 2298));
        _loggingTriggerData.CardinalNumber = (Data.Common.PointType)(*(sbyte*)((byte*)s + 2299));
        _loggingTriggerData.StrConditionValue = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 2300));
        _loggingTriggerData.StrProgram = ReadString120((ProjectFileVer17._PROGRAMNAME_17*)((byte*)s + 2812));
        _loggingTriggerData.IStepNumber = *(int*)((byte*)s + 2932);
        // A stored zero maps to CollectionCondition.Always; any other byte is cast to the enum as
        // it stands.
        sbyte executionCondition = *(sbyte*)((byte*)s + 2936);
        if (executionCondition != 0) {
            _loggingTriggerData.ExecutionCondition = (Data.Common.CollectionCondition)executionCondition;
        } else {
            _loggingTriggerData.ExecutionCondition = Data.Common.CollectionCondition.Always;
        }
        // When a device name is present but the stored data type is None, the type becomes Bit.
        // The test uses string inequality with "", so a null name also counts as present. For
        // example, any non-empty name with DataType None yields DataType Bit.
        if ("" != _loggingTriggerData.StrDeviceName && Data.Common.DataType.None == _loggingTriggerData.DataType) {
            _loggingTriggerData.DataType = Data.Common.DataType.Bit;
        }
        return _loggingTriggerData;
    }

    /// <summary>
    /// Writes a Ver17 interval block. Unlike the trigger and device blocks it has no presence byte,
    /// and src is dereferenced directly, so src must not be null. Layout: type byte at 0,
    /// milliseconds int at 1 to 4, three flags at 5 to 7, seconds int at 8 to 11, and three more
    /// flags at 12 to 14.
    /// </summary>
    internal static unsafe ProjectFileVer17._LOGGINGINTERVALDATASTRUCT_17* SetLoggingIntervalDataVer17(ProjectFileVer17._LOGGINGINTERVALDATASTRUCT_17* s, Data.Detail.LoggingIntervalData src) {
        // Default pass with a fresh object; the src pass below overwrites the same offsets in the
        // same order.
        Data.Detail.LoggingIntervalData _loggingIntervalData = new Data.Detail.LoggingIntervalData();
        *(sbyte*)((byte*)s + 0) = (sbyte)_loggingIntervalData.LoggingIntervalType;
        *(int*)((byte*)s + 1) = _loggingIntervalData.IMilliSecond;
        *(int*)((byte*)s + 8) = _loggingIntervalData.ISecond;
        *(sbyte*)((byte*)s + 5) = (sbyte)(_loggingIntervalData.BContinuous ? 1 : 0);
        *(sbyte*)((byte*)s + 6) = (sbyte)(_loggingIntervalData.BTimeDesignation ? 1 : 0);
        *(sbyte*)((byte*)s + 7) = (sbyte)(_loggingIntervalData.BDetailedSetting ? 1 : 0);
        *(sbyte*)((byte*)s + 12) = (sbyte)(_loggingIntervalData.BLoggingCollectionEndtiming ? 1 : 0);
        *(sbyte*)((byte*)s + 13) = (sbyte)(_loggingIntervalData.BLoggingCollectionDevice ? 1 : 0);
        *(sbyte*)((byte*)s + 14) = (sbyte)(_loggingIntervalData.BLoggingCollectionStep ? 1 : 0);
        // Strings sit at 15 (512 bytes, to 527), 529 (188, to 717), 719 (512, to 1231), 1231 (188,
        // to 1419) and 1419 (120, to 1539). Single bytes at 527, 528, 717 and 718 sit between
        // them.
        WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 15), _loggingIntervalData.StrLabelName);
        *(sbyte*)((byte*)s + 527) = (sbyte)_loggingIntervalData.DetailSpecify;
        *(sbyte*)((byte*)s + 528) = (sbyte)_loggingIntervalData.DataConstant;
        WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 529), _loggingIntervalData.StrExpressionDevice);
        *(sbyte*)((byte*)s + 717) = (sbyte)_loggingIntervalData.ConditionalExpression2;
        *(sbyte*)((byte*)s + 718) = (sbyte)_loggingIntervalData.CardinalNumber;
        WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 719), _loggingIntervalData.StrConditionValue);
        WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1231), _loggingIntervalData.StrConditionAssignmentDevice);
        // After the program string come the step int at 1539, the execution condition at 1543,
        // four bytes at 1544 to 1547 and the interrupt ints at 1548 and 1552. The data type byte
        // at 1556, the size int at 1557 to 1560 and three bytes at 1561 to 1563 end the block.
        WriteString120((ProjectFileVer17._PROGRAMNAME_17*)((byte*)s + 1419), _loggingIntervalData.StrProgram);
        *(int*)((byte*)s + 1539) = _loggingIntervalData.IStepNumber;
        *(sbyte*)((byte*)s + 1543) = (sbyte)_loggingIntervalData.ExecutionCondition;
        *(sbyte*)((byte*)s + 1544) = (sbyte)(_loggingIntervalData.BloggingIntervalStart ? 1 : 0);
        *(sbyte*)((byte*)s + 1545) = (sbyte)_loggingIntervalData.LoggingMovementStart;
        *(sbyte*)((byte*)s + 1546) = (sbyte)_loggingIntervalData.LoggingMovementStop;
        *(sbyte*)((byte*)s + 1547) = (sbyte)(_loggingIntervalData.BInterrupt ? 1 : 0);
        *(int*)((byte*)s + 1548) = _loggingIntervalData.IInterruptPointerNo;
        *(int*)((byte*)s + 1552) = _loggingIntervalData.IInterruptMultiple;
        *(sbyte*)((byte*)s + 1556) = (sbyte)_loggingIntervalData.DataType;
        *(int*)((byte*)s + 1557) = _loggingIntervalData.ISize;
        *(sbyte*)((byte*)s + 1561) = (sbyte)_loggingIntervalData.NetworkComCycleSync;
        *(sbyte*)((byte*)s + 1562) = (sbyte)(_loggingIntervalData.BNetworkComCycleSync ? 1 : 0);
        *(sbyte*)((byte*)s + 1563) = (sbyte)(_loggingIntervalData.BAfterProgramExe ? 1 : 0);
        *(sbyte*)((byte*)s + 0) = (sbyte)src.LoggingIntervalType;
        *(int*)((byte*)s + 1) = src.IMilliSecond;
        *(int*)((byte*)s + 8) = src.ISecond;
        *(sbyte*)((byte*)s + 5) = (sbyte)(src.BContinuous ? 1 : 0);
        *(sbyte*)((byte*)s + 6) = (sbyte)(src.BTimeDesignation ? 1 : 0);
        *(sbyte*)((byte*)s + 7) = (sbyte)(src.BDetailedSetting ? 1 : 0);
        *(sbyte*)((byte*)s + 12) = (sbyte)(src.BLoggingCollectionEndtiming ? 1 : 0);
        *(sbyte*)((byte*)s + 13) = (sbyte)(src.BLoggingCollectionDevice ? 1 : 0);
        *(sbyte*)((byte*)s + 14) = (sbyte)(src.BLoggingCollectionStep ? 1 : 0);
        // Second pass: src's values replace every default written above.
        WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 15), src.StrLabelName);
        *(sbyte*)((byte*)s + 527) = (sbyte)src.DetailSpecify;
        *(sbyte*)((byte*)s + 528) = (sbyte)src.DataConstant;
        WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 529), src.StrExpressionDevice);
        *(sbyte*)((byte*)s + 717) = (sbyte)src.ConditionalExpression2;
        *(sbyte*)((byte*)s + 718) = (sbyte)src.CardinalNumber;
        WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 719), src.StrConditionValue);
        WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1231), src.StrConditionAssignmentDevice);
        WriteString120((ProjectFileVer17._PROGRAMNAME_17*)((byte*)s + 1419), src.StrProgram);
        *(int*)((byte*)s + 1539) = src.IStepNumber;
        *(sbyte*)((byte*)s + 1543) = (sbyte)src.ExecutionCondition;
        *(sbyte*)((byte*)s + 1544) = (sbyte)(src.BloggingIntervalStart ? 1 : 0);
        *(sbyte*)((byte*)s + 1545) = (sbyte)src.LoggingMovementStart;
        *(sbyte*)((byte*)s + 1546) = (sbyte)src.LoggingMovementStop;
        *(sbyte*)((byte*)s + 1547) = (sbyte)(src.BInterrupt ? 1 : 0);
        *(int*)((byte*)s + 1548) = src.IInterruptPointerNo;
        *(int*)((byte*)s + 1552) = src.IInterruptMultiple;
        *(sbyte*)((byte*)s + 1556) = (sbyte)src.DataType;
        *(int*)((byte*)s + 1557) = src.ISize;
        *(sbyte*)((byte*)s + 1561) = (sbyte)src.NetworkComCycleSync;
        *(sbyte*)((byte*)s + 1562) = (sbyte)(src.BNetworkComCycleSync ? 1 : 0);
        *(sbyte*)((byte*)s + 1563) = (sbyte)(src.BAfterProgramExe ? 1 : 0);
        return s;
    }

    /// <summary>
    /// Reads a Ver17 interval block into a new object. Because the block has no presence byte, this
    /// always returns an object.
    /// </summary>
    internal static unsafe Data.Detail.LoggingIntervalData GetLoggingIntervalDataVer17(ProjectFileVer17._LOGGINGINTERVALDATASTRUCT_17* s) {
        Data.Detail.LoggingIntervalData _loggingIntervalData = new Data.Detail.LoggingIntervalData();
        _loggingIntervalData.LoggingIntervalType = (Data.Common.LoggingIntervalType)(*(sbyte*)((byte*)s + 0));
        _loggingIntervalData.IMilliSecond = *(int*)((byte*)s + 1);
        // Seconds sit at 8, after the flag bytes at 5 to 7, not directly after the milliseconds
        // int at 1.
        _loggingIntervalData.ISecond = *(int*)((byte*)s + 8);
        byte num = (byte)(*(sbyte*)((byte*)s + 5) == 0 ? 0 : 1);
        byte b = (byte)num;
        _loggingIntervalData.BContinuous = b != 0;
        byte num1 = (byte)(*(sbyte*)((byte*)s + 6) == 0 ? 0 : 1);
        b = (byte)num1;
        _loggingIntervalData.BTimeDesignation = b != 0;
        byte num2 = (byte)(*(sbyte*)((byte*)s + 7) == 0 ? 0 : 1);
        b = (byte)num2;
        _loggingIntervalData.BDetailedSetting = b != 0;
        byte num3 = (byte)(*(sbyte*)((byte*)s + 12) == 0 ? 0 : 1);
        b = (byte)num3;
        _loggingIntervalData.BLoggingCollectionEndtiming = b != 0;
        byte num4 = (byte)(*(sbyte*)((byte*)s + 13) == 0 ? 0 : 1);
        b = (byte)num4;
        _loggingIntervalData.BLoggingCollectionDevice = b != 0;
        byte num5 = (byte)(*(sbyte*)((byte*)s + 14) == 0 ? 0 : 1);
        b = (byte)num5;
        _loggingIntervalData.BLoggingCollectionStep = b != 0;
        // Strings come back from the same five buffers the setter fills, with the single enum
        // bytes cast as they stand.
        _loggingIntervalData.StrLabelName = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 15));
        _loggingIntervalData.DetailSpecify = (Data.Common.DetailSpecify)(*(sbyte*)((byte*)s + 527));
        _loggingIntervalData.DataConstant = (Data.Common.DataConstant)(*(sbyte*)((byte*)s + 528));
        _loggingIntervalData.StrExpressionDevice = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 529));
        _loggingIntervalData.ConditionalExpression2 = (Data.Common.ConditionalExpression2)(*(sbyte*)((byte*)s + 717));
        _loggingIntervalData.CardinalNumber = (Data.Common.PointType)(*(sbyte*)((byte*)s + 718));
        _loggingIntervalData.StrConditionValue = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 719));
        _loggingIntervalData.StrConditionAssignmentDevice = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1231));
        _loggingIntervalData.StrProgram = ReadString120((ProjectFileVer17._PROGRAMNAME_17*)((byte*)s + 1419));
        _loggingIntervalData.IStepNumber = *(int*)((byte*)s + 1539);
        // A stored zero maps to CollectionCondition.Always; any other byte is cast as it stands.
        sbyte num6 = *(sbyte*)((byte*)s + 1543);
        if (num6 != 0) {
            _loggingIntervalData.ExecutionCondition = (Data.Common.CollectionCondition)num6;
        } else {
            _loggingIntervalData.ExecutionCondition = Data.Common.CollectionCondition.Always;
        }
        byte num7 = (byte)(*(sbyte*)((byte*)s + 1544) == 0 ? 0 : 1);
        b = (byte)num7;
        _loggingIntervalData.BloggingIntervalStart = b != 0;
        _loggingIntervalData.LoggingMovementStart = (Data.Common.LoggingMovementStart)(*(sbyte*)((byte*)s + 1545));
        _loggingIntervalData.LoggingMovementStop = (Data.Common.LoggingMovementStop)(*(sbyte*)((byte*)s + 1546));
        byte num8 = (byte)(*(sbyte*)((byte*)s + 1547) == 0 ? 0 : 1);
        b = (byte)num8;
        _loggingIntervalData.BInterrupt = b != 0;
        _loggingIntervalData.IInterruptPointerNo = *(int*)((byte*)s + 1548);
        _loggingIntervalData.IInterruptMultiple = *(int*)((byte*)s + 1552);
        // The data type byte at 1556 is read before the None-to-Bit check at the end, so that
        // check sees the stored value.
        _loggingIntervalData.DataType = (Data.Common.DataType)(*(sbyte*)((byte*)s + 1556));
        _loggingIntervalData.ISize = *(int*)((byte*)s + 1557);
        _loggingIntervalData.NetworkComCycleSync = (Data.Common.NetworkComCycleSync)(*(sbyte*)((byte*)s + 1561));
        byte num9 = (byte)(*(sbyte*)((byte*)s + 1562) == 0 ? 0 : 1);
        b = (byte)num9;
        _loggingIntervalData.BNetworkComCycleSync = b != 0;
        byte num10 = (byte)(*(sbyte*)((byte*)s + 1563) == 0 ? 0 : 1);
        b = (byte)num10;
        _loggingIntervalData.BAfterProgramExe = b != 0;
        // A non-empty expression device with DataType None becomes Bit, the same rule the trigger
        // reader applies to its device name; null counts as non-empty here as well.
        if ("" != _loggingIntervalData.StrExpressionDevice && Data.Common.DataType.None == _loggingIntervalData.DataType) {
            _loggingIntervalData.DataType = Data.Common.DataType.Bit;
        }
        return _loggingIntervalData;
    }

    /// <summary>
    /// Writes a Ver17 device record. The first 710 bytes are written through SetDeviceDataVer12,
    /// then the motion unit short goes at 710. Strings follow at 712 (512 bytes), 1224 (188), 1412
    /// (512) and 1924 (188), and the presence byte sits at 2112 = 1924 + 188.
    /// </summary>
    internal static unsafe ProjectFileVer17._DEVICEDATASTRUCT_17* SetDeviceDataVer17(ProjectFileVer17._DEVICEDATASTRUCT_17* s, Data.Detail.DeviceData src) {
        // A null src clears only the presence byte; the record's other bytes stay as they were,
        // and GetDeviceDataVer17 returns null.
        if (src == null) {
            *(sbyte*)((byte*)s + 2112) = 0;
        } else {
            // Default pass first, then src over the same offsets. The src pass writes the motion
            // unit last instead of right after the Ver12 part.
            Data.Detail.DeviceData _deviceData = new Data.Detail.DeviceData();
            *(sbyte*)((byte*)s + 2112) = 1;
            // The Ver17 record pointer is reused as a Ver12 record, so the Ver12 fields occupy the
            // start of this record.
            SetDeviceDataVer12((ProjectFileVer12._DEVICEDATASTRUCT_12*)s, _deviceData);
            *(short*)((byte*)s + 710) = (short)_deviceData.IMotionUnit;
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 712), _deviceData.StrPositionDisplayLabel);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1224), _deviceData.StrPositionDisplay);
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 1412), _deviceData.StrVelocityDisplayLabel);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1924), _deviceData.StrVelocityDisplay);
            // src's Ver12 fields replace the defaults in the first 710 bytes.
            SetDeviceDataVer12((ProjectFileVer12._DEVICEDATASTRUCT_12*)s, src);
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 712), src.StrPositionDisplayLabel);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1224), src.StrPositionDisplay);
            WriteString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 1412), src.StrVelocityDisplayLabel);
            WriteString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1924), src.StrVelocityDisplay);
            *(short*)((byte*)s + 710) = (short)src.IMotionUnit;
        }
        return s;
    }

    /// <summary>
    /// Returns null when the presence byte at 2112 is zero. Otherwise it reads the Ver12 part field
    /// by field instead of calling a Ver12 reader: label (512 bytes) at 6, start device (188) at
    /// 518 ending at 706, data type byte at 706 and size short at 707.
    /// </summary>
    internal static unsafe Data.Detail.DeviceData GetDeviceDataVer17(ProjectFileVer17._DEVICEDATASTRUCT_17* s) {
        if (*(sbyte*)((byte*)s + 2112) == 0) {
            return null;
        }
        Data.Detail.DeviceData _deviceData = new Data.Detail.DeviceData();
        _deviceData.StrLabelName = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 6));
        _deviceData.StrDeviceStart = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 518));
        _deviceData.DataType = (Data.Common.DataType)(*(sbyte*)((byte*)s + 706));
        _deviceData.ISize = *(short*)((byte*)s + 707);
        // The output-type reader receives the record's own start pointer, so it decodes from
        // offset 0, ahead of the label at 6.
        _deviceData.OutputTypeData = GetOutputTypeDataVer9((ProjectFileVer9._OUTPUTTYPEDATASTRUCT_9*)s);
        // The fields from 710 on mirror exactly what SetDeviceDataVer17 writes: motion unit, then
        // the two label/display string pairs.
        _deviceData.IMotionUnit = *(short*)((byte*)s + 710);
        _deviceData.StrPositionDisplayLabel = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 712));
        _deviceData.StrPositionDisplay = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1224));
        _deviceData.StrVelocityDisplayLabel = ReadString512((ProjectFileVer17._EVENTCODESTRING_17*)((byte*)s + 1412));
        _deviceData.StrVelocityDisplay = ReadString188((ProjectFileVer17._CONDITIONDEVICE_17*)((byte*)s + 1924));
        return _deviceData;
    }
}
