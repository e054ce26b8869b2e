/*
 * Moves logging settings between the managed LoggingSettingData object graph and the unmanaged
 * version 10 record reached through a pointer, with one method pair per section. The top-level
 * pair walks the record in a fixed order: code page first, then the name, 128 device slots, type,
 * interval, trigger, line counts, CSV, save and forward sections, and finally the top-level
 * save-format and extended-forward fields. The write methods first fill the record from a freshly
 * constructed default object and then overlay the caller's values, so any section the overlay
 * skips keeps its defaults. Both directions store the effective code page in the static
 * CSettingBinary2.m_iUnitCodePage before any string field is converted, so the most recent
 * conversion in either direction sets that shared value.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using ProjectFileVer9 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using ProjectFileVer10 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;

internal unsafe partial class Module1
{
    //************************************************************************
    /// <summary>
    ///     Convert between classes and structures(Logging intervals)
    ///     (クラス→構造体間の変換を行います(ロギング間隔)
    /// </summary>
    /// <param name="s"> structure(構造体) </param>
    /// <param name="src"> class(クラス) </param>
    /// <returns> structure(構造体) </returns>
    //************************************************************************
    internal static ProjectFileVer10._LOGGINGINTERVALDATASTRUCT_10* LoggingIntervalToStruct(ProjectFileVer10._LOGGINGINTERVALDATASTRUCT_10* s, LoggingIntervalData src)
    {
        // Values from a fresh instance are written first. The src pass below repeats every one of
        // these assignments, so on return the record holds src's values.
        LoggingIntervalData t = new LoggingIntervalData();

        //'ロギング間隔の種類
        s->LoggingIntervalType = (sbyte)t.LoggingIntervalType;

        //'ロギング間隔ミリ秒設定
        s->IMilliSecond = t.IMilliSecond;

        //'ロギング間隔秒設定
        s->ISecond = t.ISecond;

        //'継続設定
        s->BContinuous = t.BContinuous ? (sbyte)1 : (sbyte)0;

        //'時刻指定設定
        s->BTimeDesignation = t.BTimeDesignation ? (sbyte)1 : (sbyte)0;

        //'詳細設定
        s->BDetailedSetting = t.BDetailedSetting ? (sbyte)1 : (sbyte)0;

        //'ロギング収集終了タイミング設定
        s->BLoggingCollectionEndtiming = t.BLoggingCollectionEndtiming ? (sbyte)1 : (sbyte)0;

        //'ロギング収集デバイス設定
        s->BLoggingCollectionDevice = t.BLoggingCollectionDevice ? (sbyte)1 : (sbyte)0;

        //'ロギング収集ステップ設定
        s->BLoggingCollectionStep = t.BLoggingCollectionStep ? (sbyte)1 : (sbyte)0;

        //'式記憶装置
        WriteString32((u*)s->StrExpressionDevice, t.StrExpressionDevice);

        //''式記憶装置データ型
        s->DataType = (sbyte)t.DataType;

        //'式記憶装置ビット指定桁数
        s->ISize = t.ISize;

        //'条件式
        s->ConditionalExpression2 = (sbyte)t.ConditionalExpression2;

        //' 基数
        s->CardinalNumber = (sbyte)t.CardinalNumber;

        //'条件値
        WriteConditionValue((l*)s->StrConditionValue, t.StrConditionValue);

        //'ロギングトリガ条件用プログラム
        WriteString120((q*)s->StrProgram, t.StrProgram);

        //'ロギングトリガ条件用ステップNo.
        s->IStepNumber = t.IStepNumber;

        //'実行条件
        s->ExecutionCondition = (sbyte)t.ExecutionCondition;

        //' ロギング間隔開始で同時にロギング開始
        s->BloggingIntervalStart = t.BloggingIntervalStart ? (sbyte)1 : (sbyte)0;

        //'割込み条件を使用
        s->BInterrupt = t.BInterrupt ? (sbyte)1 : (sbyte)0;

        //'割込みポインタ
        s->IInterruptPointerNo = t.IInterruptPointerNo;

        //'倍率
        s->IInterruptMultiple = t.IInterruptMultiple;

        //'ロギング間隔データ型
        s->DataType = (sbyte)t.DataType;

        //'ビット数
        s->ISize = t.ISize;

        //'引数の設定値を反映
        s->LoggingIntervalType = (sbyte)src.LoggingIntervalType;
        // From the line above on, each field is taken from src. Enums are narrowed to sbyte, so
        // only values from -128 to 127 round-trip, and bools are stored as 1 or 0.
        s->IMilliSecond = src.IMilliSecond;
        s->ISecond = src.ISecond;
        s->BContinuous = src.BContinuous ? (sbyte)1 : (sbyte)0;
        s->BTimeDesignation = src.BTimeDesignation ? (sbyte)1 : (sbyte)0;
        s->BDetailedSetting = src.BDetailedSetting ? (sbyte)1 : (sbyte)0;
        s->BLoggingCollectionEndtiming = src.BLoggingCollectionEndtiming ? (sbyte)1 : (sbyte)0;
        s->BLoggingCollectionDevice = src.BLoggingCollectionDevice ? (sbyte)1 : (sbyte)0;
        s->BLoggingCollectionStep = src.BLoggingCollectionStep ? (sbyte)1 : (sbyte)0;
        WriteString32((u*)s->StrExpressionDevice, src.StrExpressionDevice);
        s->DataType = (sbyte)src.DataType;
        s->ISize = src.ISize;
        s->ConditionalExpression2 = (sbyte)src.ConditionalExpression2;
        s->CardinalNumber = (sbyte)src.CardinalNumber;
        WriteConditionValue((l*)s->StrConditionValue, src.StrConditionValue);
        WriteString120((q*)s->StrProgram, src.StrProgram);
        s->IStepNumber = src.IStepNumber;
        s->ExecutionCondition = (sbyte)src.ExecutionCondition;
        s->BloggingIntervalStart = src.BloggingIntervalStart ? (sbyte)1 : (sbyte)0;
        s->BInterrupt = src.BInterrupt ? (sbyte)1 : (sbyte)0;
        s->IInterruptPointerNo = src.IInterruptPointerNo;
        s->IInterruptMultiple = src.IInterruptMultiple;
        s->DataType = (sbyte)src.DataType;
        s->ISize = src.ISize;

        // Returns the same pointer it was given, so calls can be chained. The callers in this
        // method's settings converter ignore the returned value.
        return s;
    }

    //************************************************************************
    /// <summary>
    ///     Convert between structures and classes(Logging intervals)
    ///     (構造体→クラス間の変換を行います(ロギング間隔)
    /// </summary>
    /// <param name="s"> structure(構造体) </param>
    /// <returns> class(クラス) </returns>
    //************************************************************************
    internal static LoggingIntervalData StructToLoggingInterval(ProjectFileVer10._LOGGINGINTERVALDATASTRUCT_10* s)
    {
        // Builds a new object from the record. A flag byte reads as true for any non-zero value,
        // so 1 and -1 both give true. Enum bytes are cast without a range check.
        LoggingIntervalData t = new LoggingIntervalData();

        //'ロギング間隔の種類
        t.LoggingIntervalType = (LoggingIntervalType)s->LoggingIntervalType;

        //'ロギング間隔ミリ秒設定
        t.IMilliSecond = s->IMilliSecond;

        //'ロギング間隔秒設定
        t.ISecond = s->ISecond;

        //'継続設定
        t.BContinuous = (s->BContinuous != (sbyte)0);

        //'時刻指定設定
        t.BTimeDesignation = (s->BTimeDesignation != (sbyte)0);

        //'詳細設定
        t.BDetailedSetting = (s->BDetailedSetting != (sbyte)0);

        //'ロギング収集終了タイミング設定
        t.BLoggingCollectionEndtiming = (s->BLoggingCollectionEndtiming != (sbyte)0);

        //'ロギング収集デバイス設定
        t.BLoggingCollectionDevice = (s->BLoggingCollectionDevice != (sbyte)0);

        //'ロギング収集ステップ設定
        t.BLoggingCollectionStep = (s->BLoggingCollectionStep != (sbyte)0);

        //'式記憶装置
        t.StrExpressionDevice = ReadString32((u*)s->StrExpressionDevice);

        //'式記憶装置データ型
        t.DataType = (DataType)s->DataType;

        //'式記憶装置ビット指定桁数
        t.ISize = s->ISize;

        //'条件式
        t.ConditionalExpression2 = (ConditionalExpression2)s->ConditionalExpression2;

        // 基数
        t.CardinalNumber = (PointType)s->CardinalNumber;

        //'条件値
        t.StrConditionValue = ReadConditionValue((l*)s->StrConditionValue);

        //'ロギングトリガ条件用プログラム
        t.StrProgram = ReadString120((q*)s->StrProgram);

        //'ロギングトリガ条件用ステップNo.
        t.IStepNumber = s->IStepNumber;

        //'実行条件
        // 未設定→立上りに変更（初期値と同じにするため）
        if (((CollectionCondition)s->ExecutionCondition) == 0)
        {
            // A stored 0 means no condition was set, so it reads back as Always. Writing the
            // object back then stores Always's value rather than 0, so a record left unset and
            // one holding Always load the same way.
            t.ExecutionCondition = CollectionCondition.Always;
        }
        else
        {
            // Any other value is cast as is, including values that no CollectionCondition member
            // names.
            t.ExecutionCondition = (CollectionCondition)s->ExecutionCondition;
        }

        //' ロギング間隔開始で同時にロギング開始
        t.BloggingIntervalStart = (s->BloggingIntervalStart != (sbyte)0);

        //'割込み条件を使用
        t.BInterrupt = (s->BInterrupt != (sbyte)0);

        //'割込みポインタ
        t.IInterruptPointerNo = s->IInterruptPointerNo;

        //'倍率
        t.IInterruptMultiple = s->IInterruptMultiple;

        //'ロギング間隔データ型
        t.DataType = (DataType)s->DataType;

        //'ビット数
        t.ISize = s->ISize;

        // ビット指定されてたら、データ型もビットデバイスに補正する
        if ("" != t.StrExpressionDevice && DataType.None == t.DataType)
        {
            // This runs after the last assignment to DataType so that the correction is not
            // overwritten. A non-empty expression device string with DataType.None yields
            // DataType.Bit. An empty string keeps None.
            t.DataType = DataType.Bit;
        }

        return t;
    }

    //************************************************************************
    /// <summary>
    ///     Convert between classes and structures(trigger logging collection)
    ///     (クラス→構造体間の変換を行います(トリガーロギング収集)
    /// </summary>
    /// <param name="s"> structure(構造体) </param>
    /// <param name="src"> class(クラス) </param>
    /// <returns> structure(構造体) </returns>
    //************************************************************************
    internal static ProjectFileVer10._LOGGINGTRIGGERDATASTRUCT_10* LoggingTriggerToStruct(ProjectFileVer10._LOGGINGTRIGGERDATASTRUCT_10* s, LoggingTriggerData src)
    {
        // Same two-pass pattern as the interval writer: defaults from a fresh instance are written
        // first, and every field is written again from src below.
        LoggingTriggerData t = new LoggingTriggerData();

        //'デバイスの条件指定
        s->BDeviceCondition = t.BDeviceCondition ? (sbyte)1 : (sbyte)0;

        //'ロギングトレースの成功時のみ記録
        s->BLogTrg = t.BLogTrg ? (sbyte)1 : (sbyte)0;

        //'デバイスの値の変化を判定
        s->BDeviceChanging = t.BDeviceChanging ? (sbyte)1 : (sbyte)0;

        //'デバイス・ステップNoの値の変化を判定
        s->BDeviceStepNo = t.BDeviceStepNo ? (sbyte)1 : (sbyte)0;

        //'エクスプレッションデバイス名
        WriteString32((u*)s->StrDeviceName, t.StrDeviceName);

        //'エクスプレッションデバイスデータ型
        s->DataType = (sbyte)t.DataType;

        //'エクスプレッションデバイスビット指定桁数
        s->ISize = t.ISize;

        //'条件式
        s->DeviceConditionalExpression2 = (sbyte)t.DeviceConditionalExpression2;

        // 基数
        s->CardinalNumber = (sbyte)t.CardinalNumber;

        //'条件値
        WriteConditionValue((l*)s->StrConditionValue, t.StrConditionValue);

        //'ロギングトリガ条件用プログラム
        WriteString120((q*)s->StrProgram, t.StrProgram);

        //'ロギングトリガ条件用ステップNo.
        s->IStepNumber = t.IStepNumber;

        //'実行条件
        s->ExecutionCondition = (sbyte)t.ExecutionCondition;

        //'トリガ発生時にロギングが動作している場合
        s->BTriggerOperation = t.BTriggerOperation ? (sbyte)1 : (sbyte)0;

        //'引数の設定値を反映
        s->BDeviceCondition = src.BDeviceCondition ? (sbyte)1 : (sbyte)0;
        // Overlay pass: each field written above is replaced with src's value. Enums are narrowed
        // to sbyte, and bools are stored as 1 or 0.
        s->BLogTrg = src.BLogTrg ? (sbyte)1 : (sbyte)0;
        s->BDeviceChanging = src.BDeviceChanging ? (sbyte)1 : (sbyte)0;
        s->BDeviceStepNo = src.BDeviceStepNo ? (sbyte)1 : (sbyte)0;
        WriteString32((u*)s->StrDeviceName, src.StrDeviceName);
        s->DataType = (sbyte)src.DataType;
        s->ISize = src.ISize;
        s->DeviceConditionalExpression2 = (sbyte)src.DeviceConditionalExpression2;
        s->CardinalNumber = (sbyte)src.CardinalNumber;
        WriteConditionValue((l*)s->StrConditionValue, src.StrConditionValue);
        WriteString120((q*)s->StrProgram, src.StrProgram);
        s->IStepNumber = src.IStepNumber;
        s->ExecutionCondition = (sbyte)src.ExecutionCondition;
        s->BTriggerOperation = src.BTriggerOperation ? (sbyte)1 : (sbyte)0;

        // Returns the same pointer it was given. LoggingSettingToStruct ignores the returned
        // value.
        return s;
    }

    //************************************************************************
    /// <summary>
    ///     Convert between structures and classes(trigger logging collection)
    ///     (構造体→クラス間の変換を行います(トリガーロギング収集)
    /// </summary>
    /// <param name="s"> structure(構造体) </param>
    /// <returns> class(クラス) </returns>
    //************************************************************************
    internal static LoggingTriggerData StructToLoggingTrigger(ProjectFileVer10._LOGGINGTRIGGERDATASTRUCT_10* s)
    {
        // Mirrors StructToLoggingInterval for the trigger section. Flags are true for any non-zero
        // byte, and enums are cast without a range check.
        LoggingTriggerData t = new LoggingTriggerData();

        //'デバイスの条件指定
        t.BDeviceCondition = (s->BDeviceCondition != (sbyte)0);

        //'ロギングトレースの成功時のみ記録
        t.BLogTrg = (s->BLogTrg != (sbyte)0);

        //'デバイスの値の変化を判定
        t.BDeviceChanging = (s->BDeviceChanging != (sbyte)0);

        //'デバイス・ステップNoの値の変化を判定
        t.BDeviceStepNo = (s->BDeviceStepNo != (sbyte)0);

        //'エクスプレッションデバイス名
        t.StrDeviceName = ReadString32((u*)s->StrDeviceName);

        //'エクスプレッションデバイスデータ型
        t.DataType = (DataType)s->DataType;

        //'エクスプレッションデバイスビット指定桁数
        t.ISize = s->ISize;

        //'条件式
        t.DeviceConditionalExpression2 = (ConditionalExpression2)s->DeviceConditionalExpression2;

        t.CardinalNumber = (PointType)s->CardinalNumber;

        //'条件値
        t.StrConditionValue = ReadConditionValue((l*)s->StrConditionValue);

        //'ロギングトリガ条件用プログラム
        t.StrProgram = ReadString120((q*)s->StrProgram);

        //'ロギングトリガ条件用ステップNo.
        t.IStepNumber = s->IStepNumber;

        //'実行条件
        // 未設定→立上りに変更（初期値と同じにするため）
        if (((CollectionCondition)s->ExecutionCondition) == 0)
        {
            // Same rule as the interval section: an unset condition of 0 reads back as Always.
            t.ExecutionCondition = CollectionCondition.Always;
        }
        else
        {
            t.ExecutionCondition = (CollectionCondition)s->ExecutionCondition;
        }

        //'トリガ発生時にロギングが動作している場合
        t.BTriggerOperation = (s->BTriggerOperation != (sbyte)0);

        // ビット指定されてたら、データ型もビットデバイスに補正する
        if ("" != t.StrDeviceName && DataType.None == t.DataType)
        {
            // Same None-to-Bit correction as the interval section, keyed on StrDeviceName and
            // applied after every other field is set.
            t.DataType = DataType.Bit;
        }

        return t;
    }

    //************************************************************************
    /// <summary>
    ///     Convert between classes and structures(Logging settings)
    ///     (クラス→構造体間の変換を行います(ロギング設定)
    ///     (ロギング設定ファイルVer.10への対応)
    /// </summary>
    /// <param name="s"> structure(構造体) </param>
    /// <param name="src"> class(クラス) </param>
    /// <returns> structure(構造体) </returns>
    //************************************************************************
    internal static ProjectFileVer10._LOGGINGSETTINGDATASTRUCT_VER10* LoggingSettingToStruct(ProjectFileVer10._LOGGINGSETTINGDATASTRUCT_VER10* s, LoggingSettingData src)
    {
        // t is only assigned after the code page is settled, so the code page step does not depend
        // on it.
        LoggingSettingData t;

        //---構造体にcharコードページ記憶バッファがない---
        if (src.ICodePage == 0)
        {
            *(int* )(&s->m_iCodePage) = System.Text.Encoding.Default.CodePage;
        }
        else
        {
            *(int* )(&s->m_iCodePage) = src.ICodePage;
        }

        // The record now holds src.ICodePage, or Encoding.Default.CodePage (the system ANSI code
        // page) when src gives 0. The value is read back through an int pointer and published to
        // the shared static before any string field below is converted.
        GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = *(int* )(&s->m_iCodePage);

        // A fresh settings object supplies defaults for every section. It is written in full
        // first, so sections the src pass skips hold these defaults instead of leftover bytes from
        // earlier use of the buffer.
        t = new LoggingSettingData();
        //'ロギング名称
        WriteString64((p*)s->StrLoggingName, t.StrLoggingName);
        //' デバイス
        for (int i = 0; i < 128; i++)
        {
            // Each of the 128 slots is passed as a version 9 device record pointer at offset i.
            // Both the device array and the index array of the object being written need at least
            // 128 entries, or indexing throws.
            SetDeviceDataVer9((ProjectFileVer9._DEVICEDATASTRUCT_9*)(s->DeviceDataArray[i]), t.DeviceDataArray[i]);
            s->IDeviceDataIndexArray[i] = t.IDeviceDataIndexArray[i];
        }
        //'ロギングタイプ/ファイルタイプ設定
        {
            // Only LoggingType and FileType are stored, each narrowed to sbyte.
            LoggingTypeData s1 = t.LoggingTypeData;
            s->LoggingTypeData.LoggingType = (sbyte)s1.LoggingType;
            s->LoggingTypeData.FileType = (sbyte)s1.FileType;
        }
        //'ロギング間隔設定
        LoggingIntervalToStruct(&s->LoggingIntervalData, t.LoggingIntervalData);
        //'トリガロギング収集条件
        LoggingTriggerToStruct(&s->LoggingTriggerData, t.LoggingTriggerData);
        //'ライン数設定
        ToLoggingLineDataStructure(&s->LoggingLineData, t.LoggingLineData);
        //'CSV編集設定
        ToLoggingCsvDataStructure(&s->LoggingCsvData, t.LoggingCsvData);
        //'自動保存データ設定LoggingSaveData
        SetLoggingSaveDataVer9(&s->LoggingSaveData, t.LoggingSaveData);
        //'転送設定LoggingForwardSetting
        SetLoggingForwardSettingVer9(&s->LoggingForwardSetting, t.LoggingForwardSetting);

        // Overlay pass: the same steps are repeated with src, so src.DeviceDataArray and
        // src.IDeviceDataIndexArray also need at least 128 entries.
        WriteString64((p*)s->StrLoggingName, src.StrLoggingName);

        for (int i = 0; i < 128; i++)
        {
            SetDeviceDataVer9((ProjectFileVer9._DEVICEDATASTRUCT_9*)(s->DeviceDataArray[i]), src.DeviceDataArray[i]);
            s->IDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
        }
        {
            LoggingTypeData s1 = src.LoggingTypeData;
            s->LoggingTypeData.LoggingType = (sbyte)s1.LoggingType;
            s->LoggingTypeData.FileType = (sbyte)s1.FileType;
        }
        LoggingIntervalToStruct(&s->LoggingIntervalData, src.LoggingIntervalData);
        //---トリガーロギング以外はトリガ収集条件データは転送しない---
        if ((src.LoggingTypeData.LoggingType == LoggingType.Trigger))
        {
            // Trigger and line-count sections come from src only when the type is LoggingTrigger2.
            // For any other type the record keeps the default values written above, so a
            // non-trigger setting never carries its trigger options into the file.
            LoggingTriggerToStruct(&s->LoggingTriggerData, src.LoggingTriggerData);
            ToLoggingLineDataStructure(&s->LoggingLineData, src.LoggingLineData);
        }
        // The CSV, save and forward sections are always taken from src, whatever the logging type.
        ToLoggingCsvDataStructure(&s->LoggingCsvData, src.LoggingCsvData);
        SetLoggingSaveDataVer9(&s->LoggingSaveData, src.LoggingSaveData);
        SetLoggingForwardSettingVer9(&s->LoggingForwardSetting, src.LoggingForwardSetting);

        //' ファイル保存設定フォーマット
        s->BFormatSettingEnable = (byte)src.LoggingSaveData.BFormatSettingEnable;
        // The save-format flag and format string sit at the top level of the version 10 record,
        // outside the save section, so they are written here from src.LoggingSaveData. The flag is
        // narrowed to byte.
        WriteString512((o*)s->strSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);

        //' 追加1600点ロギング転送フラグ
        s->BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;

        // Returns the pointer it was given; the record has been filled in place.
        return s;
    }

    //************************************************************************
    /// <summary>
    ///     Convert between structures and classes(Logging settings)
    ///     (構造体→クラス間の変換を行います(ロギング設定)
    ///     (ロギング設定ファイルVer.10への対応)
    /// </summary>
    /// <param name="s"> structure(構造体) </param>
    /// <returns> class(クラス) </returns>
    //************************************************************************
    internal static LoggingSettingData StructToLoggingSetting(ProjectFileVer10._LOGGINGSETTINGDATASTRUCT_VER10* s)
    {
        // Reads the record into a new object. Unlike the write direction, a zero code page is
        // replaced with 932, the Shift-JIS code page, and that value is written back into the
        // record itself, so the caller's buffer is modified.
        LoggingSettingData t = new LoggingSettingData();

        //---構造体にcharコードページ記憶バッファがない---
        if (*(int* )(&s->m_iCodePage) == 0)
        {
            *(int* )(&s->m_iCodePage) = 932;
            //---shift-jis---
        }

        t.ICodePage = *(int* )(&s->m_iCodePage);
        // The effective code page is stored on the result and in the shared static before the
        // logging name and device strings are read.
        GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = *(int* )(&s->m_iCodePage);

        //'ロギング名称
        t.StrLoggingName = ReadString64((p*)s->StrLoggingName);

        for (int i = 0; i < 128; i++)
        {
            // All 128 slots are read as version 9 device records along with their index entries.
            // This relies on a new LoggingSettingData providing arrays of at least 128 elements,
            // since the arrays are filled in place and not replaced.
            DeviceData deviceData = GetDeviceDataVer9((ProjectFileVer9._DEVICEDATASTRUCT_9*)(s->DeviceDataArray[i]));
            t.DeviceDataArray[i] = deviceData;
            //---インデックスのコピー---
            t.IDeviceDataIndexArray[i] = s->IDeviceDataIndexArray[i];
        }
        //'ロギングタイプ/ファイルタイプ設定
        {
            LoggingTypeData @s2 = new LoggingTypeData();

            // Both bytes are cast straight to their enums with no range check.
            @s2.LoggingType = (LoggingType)s->LoggingTypeData.LoggingType;
            @s2.FileType = (FileType)s->LoggingTypeData.FileType;
            t.LoggingTypeData = @s2;
        }
        //'ロギング間隔設定
        t.LoggingIntervalData = StructToLoggingInterval(&s->LoggingIntervalData);
        //'トリガロギング収集条件
        t.LoggingTriggerData = StructToLoggingTrigger(&s->LoggingTriggerData);
        //'ライン数設定
        {
            // Line counts are copied field by field. The trigger section and these counts are read
            // for every logging type, even though writing takes them from src only for
            // LoggingTrigger2.
            LoggingLineData @s3 = new LoggingLineData();

            @s3.IBeforeTriggerRecordLineValue = s->LoggingLineData.IBeforeTriggerRecordLineValue;
            @s3.IAfterTriggerRecordLineValue = s->LoggingLineData.IAfterTriggerRecordLineValue;
            t.LoggingLineData = @s3;
        }
        //'CSV編集設定
        t.LoggingCsvData = ToLoggingCsvData(&s->LoggingCsvData);
        //'自動保存データ設定LoggingSaveData
        t.LoggingSaveData = GetLoggingSaveDataVer9(&s->LoggingSaveData);
        //'転送設定LoggingForwardSetting
        t.LoggingForwardSetting = GetLoggingForwardSettingVer9(&s->LoggingForwardSetting);

        // These top-level record fields are assigned after the save section is converted, so they
        // take precedence over any value that conversion set. The flag is stored as a byte but
        // read back through sbyte: values 0 to 127 return unchanged, while 200 would return as
        // -56. The extended forward flag below follows the same order rule for the forward
        // section.
        t.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)(sbyte)s->BFormatSettingEnable;
        t.LoggingSaveData.strSaveFileFormat = ReadString512((o*)s->strSaveFileFormat);

        // 追加1600点ロギング転送フラグ
        t.LoggingForwardSetting.BExtendForwardSetting = s->BExtendForwardSetting;
        return t;
    }
}
