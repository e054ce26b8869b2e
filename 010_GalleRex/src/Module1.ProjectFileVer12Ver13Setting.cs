
/*
 * Converts logging settings between the managed LoggingSettingData and LoggingSaveData objects and
 * fixed-layout unmanaged structs for project file versions 12 and 13, writing and reading through
 * raw pointers. Each Set method makes two passes: it first writes the values of a freshly
 * constructed default object, then overwrites them with the source values. Some fields are written
 * only on the second pass when a condition holds, so they otherwise keep the defaults rather than
 * stale memory. The Get methods read a struct back into new managed objects. Both setting-level
 * paths assign the shared static CSettingBinary2.m_iUnitCodePage before any string field is
 * written or read, and the value stays set after they return.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;

using System.Text;


internal partial class Module1
{
    /// <summary>
    /// Fills a version 12 setting struct in place and returns the same pointer. It delegates each
    /// sub-block to the matching Module1 helper for that layout.
    /// </summary>
    internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER12* SetLoggingSettingDataVer12(_LOGGINGSETTINGDATASTRUCT_VER12* s, LoggingSettingData src)
    {
        //コードページ設定
        if (src.ICodePage == 0)
        {
            // A code page of 0 means none was given, so the code page of the default encoding of
            // the running process is used instead.
            s->ICodePage = System.Text.Encoding.Default.CodePage;
        }
        else
        {
            s->ICodePage = src.ICodePage;
        }
        // Shared static state: later calls anywhere in Module1 see this value until the next Set
        // or Get call replaces it.
        CSettingBinary2.m_iUnitCodePage = s->ICodePage;

        // First pass, writing defaults. Without it, the trigger and line blocks would keep
        // whatever the struct held before whenever the logging type is not Trigger.
        LoggingSettingData t = new LoggingSettingData();

        // ロギング設定名
        WriteString64(&s->StrLoggingName, t.StrLoggingName);

        // DATASTRUCT_12の配列で、128件分取得する
        for (int i = 0; i < 128; i++)
        {
            // The 128 count is fixed, so both source arrays must hold at least 128 entries or
            // indexing throws.
            Module1.SetDeviceDataVer12(s->DeviceDataArray[i], t.DeviceDataArray[i]);
            s->IDeviceDataIndexArray[i] = t.IDeviceDataIndexArray[i];
        }
        Module1.SetLoggingTypeData(ref s->LoggingTypeData, t.LoggingTypeData);
        Module1.SetLoggingIntervalData(ref s->LoggingIntervalData, t.LoggingIntervalData);
        Module1.SetLoggingTriggerData(ref s->LoggingTriggerData, t.LoggingTriggerData);
        Module1.ToLoggingLineDataStructure(&s->LoggingLineData, t.LoggingLineData);
        Module1.SetLoggingCsvData(ref s->LoggingCsvData, t.LoggingCsvData);
        Module1.SetLoggingSaveDataVer9(&s->LoggingSaveData, t.LoggingSaveData);
        Module1.SetLoggingForwardSettingVer11(&s->LoggingForwardSetting, t.LoggingForwardSetting);
        // CRC flags and values start cleared and are set below only when the matching nullable
        // source value is present.
        s->BGvlFileCrcEnable = 0;
        s->BProgramFileCrcEnable = 0;
        s->UlGvlFileCrc = 0;
        s->UlProgramFileCrc = 0;

        // ロギング設定名
        WriteString64(&s->StrLoggingName, src.StrLoggingName);

        for (int i = 0; i < 128; i++)
        {
            Module1.SetDeviceDataVer12(s->DeviceDataArray[i], src.DeviceDataArray[i]);
            s->IDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
        }
        Module1.SetLoggingTypeData(ref s->LoggingTypeData, src.LoggingTypeData);
        Module1.SetLoggingIntervalData(ref s->LoggingIntervalData, src.LoggingIntervalData);
        // Trigger data and line counts matter only for trigger logging; for any other type these
        // blocks keep the first-pass defaults.
        if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
        {
            Module1.SetLoggingTriggerData(ref s->LoggingTriggerData, src.LoggingTriggerData);
            Module1.ToLoggingLineDataStructure(&s->LoggingLineData, src.LoggingLineData);
        }
        Module1.SetLoggingCsvData(ref s->LoggingCsvData, src.LoggingCsvData);
        Module1.SetLoggingSaveDataVer9(&s->LoggingSaveData, src.LoggingSaveData);
        Module1.SetLoggingForwardSettingVer11(&s->LoggingForwardSetting, src.LoggingForwardSetting);
        // The format flag and the 512-character save file format are stored in top-level fields of
        // the struct, taken from the save data.
        s->BFormatSettingEnable = (byte)src.LoggingSaveData.BFormatSettingEnable;
        WriteString512(&s->StrSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);
        s->BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;

        //LocalVariableConnectionTab_GVLファイルCRC 
        if (src.GvlCRC != null)
        {
            s->BGvlFileCrcEnable = 1; //ファイル有り
            ulong GvlCrc = (ulong)src.GvlCRC;
            // The unsigned CRC is stored as a signed 64-bit value by bit pattern in the default
            // unchecked context. For example, 0xFFFFFFFFFFFFFFFF is stored as -1, and
            // GetLoggingSettingDataVer12 casts it back to the same unsigned value.
            s->UlGvlFileCrc = (long)GvlCrc;
        }
        //PrgFileCRC ロギング設定が紐づけられているプログラムのファイルCRC
        if (src.ProgramFileCRC != null)
        {
            s->BProgramFileCrcEnable = 1; //ファイル有り
            ulong ProgramCrc = (ulong)src.ProgramFileCRC; //ulong型に変換
            s->UlProgramFileCrc = (long)ProgramCrc;
        }

        return s;
    }

    /// <summary>
    /// Builds a new LoggingSettingData from a version 12 struct, mirroring
    /// SetLoggingSettingDataVer12 field by field.
    /// </summary>
    static internal unsafe LoggingSettingData GetLoggingSettingDataVer12(_LOGGINGSETTINGDATASTRUCT_VER12* s)
    {
        LoggingSettingData t = new LoggingSettingData();

        var ICodePage = s->ICodePage;

        // An unset code page is replaced with 932 and written back into the struct, so this read
        // also modifies its input. The Set path instead falls back to the default encoding.
        if (ICodePage == 0)
        {
            //コードページ不明
            s->ICodePage = 932;
        }
        // The code page is assigned to the shared static before ReadString64 and the other string
        // reads that follow.
        t.ICodePage = s->ICodePage;
        CSettingBinary2.m_iUnitCodePage = s->ICodePage;
        t.StrLoggingName = ReadString64(&s->StrLoggingName);
        for (int i = 0; i < 128; i++)
        {
            t.DeviceDataArray[i] = GetDeviceDataVer12(s->DeviceDataArray[i]);
            t.IDeviceDataIndexArray[i] = s->IDeviceDataIndexArray[i];
        }

        t.LoggingTypeData = GetLoggingTypeData(ref s->LoggingTypeData);
        t.LoggingIntervalData = GetLoggingIntervalData(ref s->LoggingIntervalData);
        t.LoggingTriggerData = GetLoggingTriggerData(ref s->LoggingTriggerData);

        // Only the before and after trigger line counts are copied here; any other LoggingLineData
        // members keep their constructor defaults.
        LoggingLineData mLoggingLineData = new LoggingLineData();
        //ロギング条件の前,後を所得
        mLoggingLineData.IBeforeTriggerRecordLineValue = s->LoggingLineData.IBeforeTriggerRecordLineValue;
        mLoggingLineData.IAfterTriggerRecordLineValue = s->LoggingLineData.IAfterTriggerRecordLineValue;
        t.LoggingLineData = mLoggingLineData;

        t.LoggingCsvData = GetLoggingCsvData(ref s->LoggingCsvData);
        t.LoggingSaveData = GetLoggingSaveDataVer9(&s->LoggingSaveData);
        t.LoggingForwardSetting = GetLoggingForwardSettingVer11(&s->LoggingForwardSetting);

        // The byte goes through sbyte before the enum cast, so a stored 255 becomes -1 rather than
        // 255.
        t.LoggingSaveData.BFormatSettingEnable =
        (SaveFileSettingType)(sbyte)(s->BFormatSettingEnable);

        t.LoggingSaveData.strSaveFileFormat = ReadString512(&s->StrSaveFileFormat);
        t.LoggingForwardSetting.BExtendForwardSetting = s->BExtendForwardSetting;

        // LocalVariableConnectionTab_GVLファイルCRC 
        if (s->BGvlFileCrcEnable != 0)
        {
            t.GvlCRC = (ulong)(s->UlGvlFileCrc);
        }
        //PrgFileCRC ロギング設定が紐づけられているプログラムのファイルCRC
        if (s->BProgramFileCrcEnable != 0)
        {
            t.ProgramFileCRC = (ulong)(s->UlProgramFileCrc);
        }

        return t;
    }

    /// <summary>
    /// Fills a version 13 save-data struct using the same two-pass pattern: defaults first, then
    /// the source values.
    /// </summary>
    internal static unsafe _LOGGINGSAVEDATASTRUCT_13* SetLoggingSaveDataVer13(_LOGGINGSAVEDATASTRUCT_13* s, LoggingSaveData src)
    {
        LoggingSaveData t = new LoggingSaveData();

        // ロギングデータファイル出力条件設定
        WriteString120(&s->StrFileName, t.StrFileName);
        s->FileChangeType = (sbyte)t.FileChangeType;
        s->ILineSize = t.ILineSize;
        s->IFileSize = t.IFileSize;
        // Booleans are stored as sbyte 1 or 0; the Get method treats any non-zero value as true.
        s->BFileAddName = (sbyte)(t.BFileAddName == true ? 1 : 0);
        s->BFileAddDate = (sbyte)(t.BFileAddDate == true ? 1 : 0);
        s->BFileAddTime = (sbyte)(t.BFileAddTime == true ? 1 : 0);
        s->IFileCount = t.IFileCount;
        s->FileExcessType = (sbyte)t.FileExcessType;
        s->SaveFileNameDateType = (sbyte)t.SaveFileNameDateType;
        WriteString128(&s->StrSaveFileFormat, t.strSaveFileFormat);
        WriteSaveFilePrefix(&s->StrSaveFilePrefix, t.StrSaveFilePrefix);
        s->BFolderAddDate = (sbyte)(t.BFolderAddDate == true ? 1 : 0);
        s->BFolderAddTime = (sbyte)(t.BFolderAddTime == true ? 1 : 0);
        s->BFileAddDeviceValue = (sbyte)(t.BFileAddDeviceValue == true ? 1 : 0);
        WriteString188(&s->StrFileAddDeviceValue, t.StrFileAddDeviceValue);
        s->FileAddDeviceDataType = (sbyte)t.FileAddDeviceDataType;
        s->IFileAddDigit = t.IFileAddDigit;
        WriteString188(&s->StrDeviceName, t.StrDeviceName);
        s->DataType = (sbyte)t.DataType;
        s->DeviceConditionalExpression2 = (sbyte)t.DeviceConditionalExpression2;
        s->CardinalNumber = (sbyte)t.CardinalNumber;
        WriteConditionValue(&s->StrConditionValue, t.StrConditionValue);

        WriteString120(&s->StrFileName, src.StrFileName);
        s->FileChangeType = (sbyte)src.FileChangeType;
        // Only the size that matches the change type is written. For Line, IFileSize keeps the
        // default from the first pass; for any other change type, both sizes keep their defaults.
        switch (src.FileChangeType)
        {
            case FileChangeType.Line:
                s->ILineSize = src.ILineSize;
                break;
            case FileChangeType.FileSize:
                s->IFileSize = src.IFileSize;
                break;
        }
        s->BFileAddName = (sbyte)(src.BFileAddName == true ? 1 : 0);
        s->BFileAddDate = (sbyte)(src.BFileAddDate == true ? 1 : 0);
        s->BFileAddTime = (sbyte)(src.BFileAddTime == true ? 1 : 0);
        s->IFileCount = src.IFileCount;
        s->FileExcessType = (sbyte)src.FileExcessType;
        s->SaveFileNameDateType = (sbyte)src.SaveFileNameDateType;
        WriteString128(&s->StrSaveFileFormat, src.strSaveFileFormat);
        WriteSaveFilePrefix(&s->StrSaveFilePrefix, src.StrSaveFilePrefix);
        s->BFolderAddDate = (sbyte)(src.BFolderAddDate == true ? 1 : 0);
        s->BFolderAddTime = (sbyte)(src.BFolderAddTime == true ? 1 : 0);
        s->BFileAddDeviceValue = (sbyte)(src.BFileAddDeviceValue == true ? 1 : 0);
        WriteString188(&s->StrFileAddDeviceValue, src.StrFileAddDeviceValue);
        s->FileAddDeviceDataType = (sbyte)src.FileAddDeviceDataType;
        s->IFileAddDigit = src.IFileAddDigit;
        WriteString188(&s->StrDeviceName, src.StrDeviceName);
        s->DataType = (sbyte)src.DataType;
        s->DeviceConditionalExpression2 = (sbyte)src.DeviceConditionalExpression2;
        s->CardinalNumber = (sbyte)src.CardinalNumber;
        WriteConditionValue(&s->StrConditionValue, src.StrConditionValue);
        return s;
    }

    /// <summary>
    /// Reads a version 13 save-data struct into a new LoggingSaveData. Both size fields are always
    /// read, whatever the change type.
    /// </summary>
    static internal unsafe LoggingSaveData GetLoggingSaveDataVer13(_LOGGINGSAVEDATASTRUCT_13* s)
    {
        LoggingSaveData t = new LoggingSaveData();

        // ロギングデータファイル出力条件設定
        t.StrFileName = ReadString120(&s->StrFileName);
        // The enum casts do not validate, so a byte outside the defined members comes through as
        // an unnamed numeric enum value.
        t.FileChangeType = (FileChangeType)s->FileChangeType;
        t.ILineSize = s->ILineSize;
        t.IFileSize = s->IFileSize;
        t.BFileAddName = s->BFileAddName != 0;
        t.BFileAddDate = s->BFileAddDate != 0;
        t.BFileAddTime = s->BFileAddTime != 0;
        t.IFileCount = s->IFileCount;
        t.FileExcessType = (FileExcessType)s->FileExcessType;
        t.SaveFileNameDateType = (SaveFileNameDateType)s->SaveFileNameDateType;
        t.strSaveFileFormat = ReadString128(&s->StrSaveFileFormat);
        // The prefix and condition value go through their own read helpers rather than a
        // fixed-length string reader, matching the write helpers used in SetLoggingSaveDataVer13.
        t.StrSaveFilePrefix = ReadSaveFilePrefix(&s->StrSaveFilePrefix);

        t.BFolderAddDate = s->BFolderAddDate != 0;
        t.BFolderAddTime = s->BFolderAddTime != 0;
        t.BFileAddDeviceValue = s->BFileAddDeviceValue != 0;
        t.StrFileAddDeviceValue = ReadString188(&s->StrFileAddDeviceValue);
        t.FileAddDeviceDataType = (DataType)s->FileAddDeviceDataType;
        t.IFileAddDigit = s->IFileAddDigit;

        t.StrDeviceName = ReadString188(&s->StrDeviceName);
        t.DataType = (DataType)s->DataType;
        t.DeviceConditionalExpression2 = (ConditionalExpression2)s->DeviceConditionalExpression2;
        t.CardinalNumber = (PointType)s->CardinalNumber;
        t.StrConditionValue = ReadConditionValue(&s->StrConditionValue);
        return t;
    }

    /// <summary>
    /// Fills a version 13 setting struct. It uses the version 9 device and forward helpers and the
    /// struct-pointer interval, trigger, line and CSV helpers, and it writes no CRC fields.
    /// </summary>
    internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER13* SetLoggingSettingDataVer13(_LOGGINGSETTINGDATASTRUCT_VER13* s, LoggingSettingData src)
    {
        //コードページ設定
        if (src.ICodePage == 0)
        {
            s->ICodePage = System.Text.Encoding.Default.CodePage;
        }
        else
        {
            s->ICodePage = src.ICodePage;
        }
        CSettingBinary2.m_iUnitCodePage = s->ICodePage;

        LoggingSettingData t = new LoggingSettingData();

        // ロギング設定名
        WriteString64(&s->StrLoggingName, t.StrLoggingName);

        for (int i = 0; i < 128; i++)
        {
            Module1.SetDeviceDataVer9(s->DeviceDataArray[i], t.DeviceDataArray[i]);
            s->IDeviceDataIndexArray[i] = t.IDeviceDataIndexArray[i];
        }
        {
            // Only LoggingType and FileType are written here, each narrowed to sbyte; no other
            // field of the logging type block is touched.
            var src_ = t.LoggingTypeData;
            var tgt = &s->LoggingTypeData;

            tgt->LoggingType = (sbyte)src_.LoggingType;
            tgt->FileType = (sbyte)src_.FileType;
        }
        Module1.LoggingIntervalToStruct(&s->LoggingIntervalData, t.LoggingIntervalData);
        Module1.LoggingTriggerToStruct(&s->LoggingTriggerData, t.LoggingTriggerData);
        Module1.ToLoggingLineDataStructure(&s->LoggingLineData, t.LoggingLineData);
        //ver13の場合は表示形式のレイアウトが異なるので、それぞれで呼び出す
        Module1.ToLoggingCsvDataStructure(&s->LoggingCsvData, t.LoggingCsvData);
        // The nested save data goes through SetLoggingSaveDataVer13, which itself does a defaults
        // pass. On this first pass the values it receives are already defaults.
        Module1.SetLoggingSaveDataVer13(&s->LoggingSaveData, t.LoggingSaveData);
        Module1.SetLoggingForwardSettingVer9(&s->LoggingForwardSetting, t.LoggingForwardSetting);

        WriteString64(&s->StrLoggingName, src.StrLoggingName);

        for (int i = 0; i < 128; i++)
        {
            // As in version 12, both source arrays need at least 128 entries.
            Module1.SetDeviceDataVer9(s->DeviceDataArray[i], src.DeviceDataArray[i]);
            s->IDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
        }

        {
            var src_ = src.LoggingTypeData;
            var tgt = &s->LoggingTypeData;

            tgt->LoggingType = (sbyte)src_.LoggingType;
            tgt->FileType = (sbyte)src_.FileType;
        }

        Module1.LoggingIntervalToStruct(&s->LoggingIntervalData, src.LoggingIntervalData);

        // For non-trigger logging, the trigger and line blocks keep the defaults written in the
        // first pass.
        if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
        {
            Module1.LoggingTriggerToStruct(&s->LoggingTriggerData, src.LoggingTriggerData);
            Module1.ToLoggingLineDataStructure(&s->LoggingLineData, src.LoggingLineData);
        }
        //ver13の場合は表示形式のレイアウトが異なるので、それぞれで呼び出す
        Module1.ToLoggingCsvDataStructure(&s->LoggingCsvData, src.LoggingCsvData);
        Module1.SetLoggingSaveDataVer13(&s->LoggingSaveData, src.LoggingSaveData);
        Module1.SetLoggingForwardSettingVer9(&s->LoggingForwardSetting, src.LoggingForwardSetting);
        // As in version 12, the format flag and the 512-character format are copied to top-level
        // fields. The save-data block also received strSaveFileFormat, through its own
        // 128-character field.
        s->BFormatSettingEnable = (byte)src.LoggingSaveData.BFormatSettingEnable;
        WriteString512(&s->StrSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);
        s->BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;

        return s;
    }
}
