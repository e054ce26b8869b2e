using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

using RALNODEX_LLUTL = GalleRex.Elvivia.RALNODEX_LLUTL;
using ProjectFileVer1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using UnitFileVer1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using UnitFileVer6 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6;
using UnitFileVer7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using UnitFileVer8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;
using UnitFileVer9 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer9;

using SYSTEM_SETTING_DATA = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.SystemSettingData;
using SETTING_DATA = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData;


// 共通ユーティリティーモジュール
internal partial class Module1
{
    // UnitファイルVer8構造体を、設定データに変換するメソッド。
    // 引数：
    //     s  UnitファイルVer8構造体へのポインタ。
    // 戻り値：
    //     設定データを返します。
    internal static unsafe SETTING_DATA ToLoggingSettingDataVer8(UnitFileVer8.tagLoggingSettingDataStructVer8* s)
    {
        SETTING_DATA _SETTING_DATA = new SETTING_DATA(true);
        _SETTING_DATA.ICodePage = (int)*(ushort*)((long)s + 122);
        mj((UnitFileVer1.tagLoggingTypeDataStruct*)((long)s + 154), _SETTING_DATA);
        _SETTING_DATA.LoggingIntervalData = oz((UnitFileVer8.tagLoggingIntervalDataStruct*)((long)s + 296));
        _SETTING_DATA.LoggingIntervalData.LoggingMovementStart = (RALNODEX_LLUTL.Data.Common.LoggingMovementStart)(sbyte)*(ushort*)((long)s + 526);
        pd((UnitFileVer8.tagDeviceDataConStruct*)((long)s + 310), _SETTING_DATA);
        pi((UnitFileVer8.tagLoggingTriggerDataStruct*)((long)s + 334), _SETTING_DATA);
        _SETTING_DATA.LoggingLineData.IBeforeTriggerRecordLineValue = *(int*)((long)s + 340);
        _SETTING_DATA.LoggingLineData.IAfterTriggerRecordLineValue = *(int*)((long)s + 344);
        _SETTING_DATA.LoggingCsvData = my((UnitFileVer1.tagLoggingOutSettiong*)((long)s + 356));
        _SETTING_DATA.LoggingSaveData = nc((UnitFileVer1.tagLoggingSave*)((long)s + 366), _SETTING_DATA);
        UnitFileVer8.tagLoggingSettingDataStructVer8* ptr = (UnitFileVer8.tagLoggingSettingDataStructVer8*)((long)s + 530);
        _SETTING_DATA.LoggingForwardSetting = ec((UnitFileVer8.tagExtendFunction*)ptr);
        _SETTING_DATA = pw((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = px((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = py((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = pz((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = qa((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = qb((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        if (RALNODEX_LLUTL.Data.Common.LoggingTargetType.Ladder != _SETTING_DATA.LoggingTypeData.LoggingTargetType)
        {
            _SETTING_DATA.LoggingTypeData.TargetProgramName = string.Empty;
        }
        return _SETTING_DATA;
    }

    // 指定した転送ファイル転送設定構造体のサイズを返します。
    // 引数：
    //     s  ファイル転送設定構造体へのポインタ。
    // 戻り値：
    //     指定した転送ファイル転送設定構造体のサイズを返します。
    internal static unsafe uint GetForwardSettingSize(UnitFileVer9.tagLoggingForwardSetting* s)
    {
        return (uint)(*(ushort*)((long)s + 12) + (*(ushort*)((long)s + 14) + *(ushort*)((long)s + 18) + *(ushort*)((long)s + 16))) + 24u;
    }

    // 指定したファイル転送設定構造体のポインタに、
    // 全て初期値をセットします。
    // 引数：
    //     s  ファイル転送設定構造体へのポインタ。
    // 戻り値：
    //     全て初期値のファイル転送設定構造体へのポインタを返します。
    internal static unsafe UnitFileVer9.tagExtendFunctionIndividual* InitExtendFunctionIndividual(UnitFileVer9.tagExtendFunctionIndividual* s)
    {
        *(short*)s = 0;
        *(int*)((long)s + 2) = 0;
        return s;
    }

    // 指定したファイル転送設定構造体のポインタに、
    // ファイル転送設定構造体の値をセットします。
    // 引数：
    //     s    ファイル転送設定構造体へのポインタ。
    //     src  ファイル転送設定構造体のデータ。
    // 戻り値：
    //     ファイル転送設定構造体へのポインタを返します。
    internal static unsafe UnitFileVer9.tagExtendFunctionIndividual* SetExtendFunctionIndividual(UnitFileVer9.tagExtendFunctionIndividual* s, LoggingForwardSetting src)
    {
        UnitFileVer9.tagLoggingForwardSetting* ptr;
        UnitFileVer9.tagLoggingForwardSetting* ptr2 = (UnitFileVer9.tagLoggingForwardSetting*)@new(40u);
        bool completed = false;
        try
        {
            if (ptr2 != null)
            {
                ptr = qf(ptr2, src);
            }
            else
            {
                ptr = null;
            }
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                delete(ptr2);
            }
        }
        *(int*)((long)s + 2) = (int)ptr;

        *(short*)s = (short)GetForwardSettingSize(ptr);
        return s;
    }

    // 指定したファイル転送設定構造体のポインタから
    // ファイル転送設定構造体を取得します。
    // 引数：
    //     s  ファイル転送設定構造体へのポインタ。
    // 戻り値：
    //     ファイル転送設定構造体を返します。
    internal static unsafe LoggingForwardSetting GetForwardSettingFromIndividual(UnitFileVer9.tagExtendFunctionIndividual* s)
    {
        LoggingForwardSetting loggingForwardSetting = new LoggingForwardSetting();
        uint num = (uint)*(int*)((long)s + 2);
        if (num != 0u)
        {
            loggingForwardSetting = qh(num);
        }
        return loggingForwardSetting;
    }

    // 指定した拡張機能構造体のポインタに、
    // 拡張機能構造体の値をセットします。
    // 引数：
    //     s    拡張機能構造体へのポインタ。
    //     src  拡張機能構造体のデータ。
    // 戻り値：
    //     拡張機能構造体へのポインタを返します。
    internal static unsafe UnitFileVer9.tagExtendFunction* SetExtendFunction(UnitFileVer9.tagExtendFunction* s, SETTING_DATA src)
    {
        if ((object)src.LoggingForwardSetting != null && src.LoggingForwardSetting.BTransferEnable == true)
        {
            *(short*)s = (short)(*(ushort*)s | 1u);
            SetExtendFunctionIndividual((UnitFileVer9.tagExtendFunctionIndividual*)((long)s + 2), src.LoggingForwardSetting);
        }
        return s;
    }

    // 指定した拡張機能構造体のポインタから
    // ファイル転送設定構造体を取得します。
    // 引数：
    //     s  拡張機能構造体へのポインタ。
    // 戻り値：
    //     ファイル転送設定構造体を返します。
    internal static unsafe LoggingForwardSetting GetForwardSettingFromExtendFunction(UnitFileVer9.tagExtendFunction* s)
    {
        LoggingForwardSetting loggingForwardSetting = new LoggingForwardSetting();
        if ((*(ushort*)s & 1u) != 0)
        {
            UnitFileVer9.tagExtendFunctionIndividual* s2 = (UnitFileVer9.tagExtendFunctionIndividual*)((long)s + 2);
            loggingForwardSetting = new LoggingForwardSetting();
            uint num = (uint)*(int*)((long)s2 + 2);
            if (num != 0u)
            {
                loggingForwardSetting = qh(num);
            }
        }
        return loggingForwardSetting;
    }

    // Unitファイル最新Ver構造体を、設定データに変換するメソッド。
    // 引数：
    //     s  Unitファイル最新Ver構造体へのポインタ。
    // 戻り値：
    //     設定データを返します。
    internal static unsafe SETTING_DATA ToLoggingSettingDataLatest(UnitFileVer9.tagLoggingSettingDataStructVer9* s)
    {
        SETTING_DATA _SETTING_DATA = new SETTING_DATA();
        _SETTING_DATA.ICodePage = *(ushort*)((long)s + 122);
        mj((UnitFileVer1.tagLoggingTypeDataStruct*)((long)s + 154), _SETTING_DATA);
        _SETTING_DATA.LoggingIntervalData = mn((UnitFileVer1.tagLoggingIntervalDataStruct*)((long)s + 296));
        byte num = ((*(ushort*)((long)s + 1330) != 0) ? ((byte)1) : ((byte)0));
        _SETTING_DATA.LoggingIntervalData.BloggingIntervalStart = num != 0;
        mq((UnitFileVer1.tagDeviceDataConStruct*)((long)s + 310), _SETTING_DATA);
        _SETTING_DATA.LoggingTriggerData = mu((UnitFileVer1.tagLoggingTriggerDataStruct*)((long)s + 334));
        _SETTING_DATA.LoggingLineData.IBeforeTriggerRecordLineValue = *(int*)((long)s + 340);
        _SETTING_DATA.LoggingLineData.IAfterTriggerRecordLineValue = *(int*)((long)s + 344);
        _SETTING_DATA.LoggingCsvData = my((UnitFileVer1.tagLoggingOutSettiong*)((long)s + 356));
        _SETTING_DATA.LoggingSaveData = oq((UnitFileVer7.tagLoggingSave_7*)((long)s + 366), _SETTING_DATA);
        _SETTING_DATA.LoggingForwardSetting = GetForwardSettingFromExtendFunction((UnitFileVer9.tagExtendFunction*)((long)s + 1342));
        return _SETTING_DATA;
    }

    // 指定した共通設定データ構造体のポインタに、
    // 全て初期値をセットします。
    // 引数：
    //     s  共通設定データ構造体へのポインタ。
    // 戻り値：
    //     全て初期値の共通設定データ構造体へのポインタを返します。
    internal static unsafe UnitFileVer1.tagCommonSettingData* InitCommonSettingData(UnitFileVer1.tagCommonSettingData* s)
    {
        lw((UnitFileVer1._tagCommonHedder*)s, 0);
        mg((UnitFileVer1._tagUnitFileInfo*)((long)s + 120));
        ma((UnitFileVer1._tagCommonFooter*)((long)s + 134));
        return s;
    }

    // 指定した拡張機能構造体のポンタの値をクリアします。
    // 引数：
    //     s  拡張機能構造体へのポインタ。
    // 戻り値：
    //     拡張機能構造体へのポンタを返します。
    internal static unsafe UnitFileVer6.tagExtendFunction* ClearExtendFunctionVer6(UnitFileVer6.tagExtendFunction* s)
    {
        void* ptr = (void*)((long)s + 2);
        uint num = 16u;
        do
        {
            num--;
            *(short*)ptr = 0;
            *(int*)((long)ptr + 2) = 0;
            ptr = (void*)((long)ptr + 6);
        }
        while (num > 0);
        return s;
    }

    // 指定した拡張機能構造体のポンタの値をクリアします。
    // 引数：
    //     s  拡張機能構造体へのポインタ。
    // 戻り値：
    //     拡張機能構造体へのポンタを返します。
    internal static unsafe UnitFileVer9.tagExtendFunction* ClearExtendFunctionVer9(UnitFileVer9.tagExtendFunction* s)
    {
        void* ptr = (void*)((long)s + 2);
        uint num = 16u;
        do
        {
            num--;
            *(short*)ptr = 0;
            *(int*)((long)ptr + 2) = 0;
            ptr = (void*)((long)ptr + 6);
        }
        while (num > 0);
        return s;
    }

    // 指定した拡張機能構造体のポンタの値をクリアします。
    // 引数：
    //     s  拡張機能構造体へのポインタ。
    // 戻り値：
    //     拡張機能構造体へのポンタを返します。
    internal static unsafe UnitFileVer8.tagExtendFunction* ClearExtendFunctionVer8(UnitFileVer8.tagExtendFunction* s)
    {
        *(short*)((long)s + 2) = 0;
        *(int*)((long)s + 2 + 2) = 0;
        *(short*)((long)s + 8) = 0;
        *(int*)((long)s + 8 + 2) = 0;
        *(short*)((long)s + 14) = 0;
        *(int*)((long)s + 14 + 2) = 0;
        *(short*)((long)s + 20) = 0;
        *(int*)((long)s + 20 + 2) = 0;
        *(short*)((long)s + 26) = 0;
        *(int*)((long)s + 26 + 2) = 0;
        *(short*)((long)s + 32) = 0;
        *(int*)((long)s + 32 + 2) = 0;
        *(short*)((long)s + 38) = 0;
        *(int*)((long)s + 38 + 2) = 0;
        *(int*)((long)s + 44) = 0;
        *(int*)((long)s + 44 + 4) = 0;
        return s;
    }

    // 指定したバッファ容量データ構造体のポインタに、
    // バッファ容量データ構造体の値をセットします。
    // 引数：
    //     s    バッファ容量データ構造へのポインタ。
    //     src  バッファ容量データ。
    // 戻り値：
    //     バッファ容量データ構造体へのポインタを返します。
    internal static unsafe ProjectFileVer1.tagBufferCapacityData* SetBufferCapacityData(ProjectFileVer1.tagBufferCapacityData* s, BufferCapacityData  src)
    {
        if ((object)src == null)
        {
            *(sbyte*)s = 0;
            return s;
        }
        *(sbyte*)s = 1;
        BufferCapacityData bufferCapacityData = new BufferCapacityData();
        *(int*)((long)s + 1) = bufferCapacityData.iBufferCapacity;
        *(int*)((long)s + 1) = src.iBufferCapacity;
        return s;
    }

    // 指定したバッファ容量データ構造体のポインタから
    // バッファ容量データ構造体を取得します。
    // 引数：
    //     s  バッファ容量データ構造へのポインタ。
    // 戻り値：
    //     バッファ容量データを返します。データが無い場合はnullを返します。
    internal static unsafe BufferCapacityData GetBufferCapacityData(ProjectFileVer1.tagBufferCapacityData* s)
    {
        if (*(sbyte*)s == 0)
        {
            return null;
        }
        BufferCapacityData bufferCapacityData = new BufferCapacityData();
        bufferCapacityData.iBufferCapacity = *(int*)((long)s + 1);
        return bufferCapacityData;
    }

    // 指定した自動起動設定データ構造体のポインタに、
    // 自動起動設定データ構造体の値をセットします。
    // 引数：
    //     s    自動起動設定データ構造体へのポインタ。
    //     src  自動起動設定データ。
    // 戻り値：
    //     自動起動設定データ構造体へのポインタを返します。
    internal static unsafe ProjectFileVer1.tagAutoStartData* SetAutoStartData(ProjectFileVer1.tagAutoStartData* s, AutoStartData src)
    {
        AutoStartData autoStartData = new AutoStartData();
        *(sbyte*)s = (sbyte)(autoStartData.BAutoStart ? 1 : 0);
        *(sbyte*)((long)s + 1) = (sbyte)(autoStartData.BLoggingStop ? 1 : 0);
        *(sbyte*)((long)s + 2) = (sbyte)(autoStartData.BTimerStop ? 1 : 0);
        *(int*)((long)s + 3) = autoStartData.ITime;
        *(sbyte*)s = (sbyte)(src.BAutoStart ? 1 : 0);
        *(sbyte*)((long)s + 1) = (sbyte)(src.BLoggingStop ? 1 : 0);
        *(sbyte*)((long)s + 2) = (sbyte)(src.BTimerStop ? 1 : 0);
        if (src.BTimerStop)
        {
            *(int*)((long)s + 3) = src.ITime;
            return s;
        }
        return s;
    }

    // 指定した自動起動設定データ構造体のポインタから
    // 自動起動設定データ構造体を取得します。
    // 引数：
    //     s  自動起動設定データ構造体へのポインタ。
    // 戻り値：
    //     自動起動設定データ構造体を返します。
    internal static unsafe AutoStartData GetAutoStartData(ProjectFileVer1.tagAutoStartData* s)
    {
        AutoStartData autoStartData = new AutoStartData();
        byte b = ((*(sbyte*)s != 0) ? ((byte)1) : ((byte)0));
        autoStartData.BAutoStart = b != 0;
        byte b2 = ((*(sbyte*)((long)s + 1) != 0) ? ((byte)1) : ((byte)0));
        autoStartData.BLoggingStop = b2 != 0;
        byte b3 = ((*(sbyte*)((long)s + 2) != 0) ? ((byte)1) : ((byte)0));
        autoStartData.BTimerStop = b3 != 0;
        autoStartData.ITime = *(int*)((long)s + 3);
        return autoStartData;
    }

    // 指定したシステム設定データ構造体のポインタに、
    // システム設定データ構造体の値をセットします。
    // 引数：
    //     s    システム設定データ構造ヘのポインタ。
    //     src  システム設定データ。
    // 戻り値：
    //     システム設定データ構造体へのポインタを返します。
    internal static unsafe ProjectFileVer1.tagSystemSettingData* SetSystemSettingData(ProjectFileVer1.tagSystemSettingData* s, SYSTEM_SETTING_DATA src)
    {
        *(int*)((long)s + 57) = RALNODEX_LLUTL.Data.Common.DataManager.GetInstance().ProjectFileHeaderData.ICodePage;
        int num = 0;
        ProjectFileVer1.tagSystemSettingData* ptr = s;
        do
        {
            SetBufferCapacityData((ProjectFileVer1.tagBufferCapacityData*)ptr, src.BufferCapacityDataArray[num]);
            num++;
            ptr = (ProjectFileVer1.tagSystemSettingData*)((long)ptr + 5);
        }
        while (num < 10);
        SetAutoStartData((ProjectFileVer1.tagAutoStartData*)((long)s + 50), src.AutoStartData);
        return s;
    }

    // 指定したシステム設定データ構造体のポインタから
    // システム設定データ構造体を取得します。
    // 引数：
    //     s  システム設定データ構造ヘのポインタ。
    // 戻り値：
    //     システム設定データ構造体を返します。
    internal static unsafe SYSTEM_SETTING_DATA GetSystemSettingData(ProjectFileVer1.tagSystemSettingData* s)
    {
        ProjectFileVer1.tagSystemSettingData* ptr = s;
        int num = 0;
        SYSTEM_SETTING_DATA system_SETTING_DATA = new SYSTEM_SETTING_DATA();
        num = 0;
        ptr = s;
        do
        {
            BufferCapacityData bufferCapacityData3;
            if (*(sbyte*)ptr != 0)
            {
                BufferCapacityData bufferCapacityData = new BufferCapacityData();
                bufferCapacityData.iBufferCapacity = *(int*)((long)ptr + 1);
                bufferCapacityData3 = bufferCapacityData;
            }
            else
            {
                bufferCapacityData3 = null;
            }
            system_SETTING_DATA.BufferCapacityDataArray[num] = bufferCapacityData3;
            num++;
            ptr = (ProjectFileVer1.tagSystemSettingData*)((long)ptr + 5);
        }
        while (num < 10);
        system_SETTING_DATA.AutoStartData = GetAutoStartData((ProjectFileVer1.tagAutoStartData*)((long)s + 50));
        return system_SETTING_DATA;
    }

    // 指定したデータ構造体のポインタに、
    // データ構造体の値をセットします。
    // 引数：
    //     s    データ構造体へのポインタ。
    //     src  データ。
    // 戻り値：
    //     データ構造体へのポインタを返します。
    internal static unsafe ProjectFileVer1._OUTPUTTYPEDATASTRUCT* SetOutputTypeData(ProjectFileVer1._OUTPUTTYPEDATASTRUCT* s, OutputTypeData src)
    {
        OutputTypeData outputTypeData = new OutputTypeData();
        *(sbyte*)s = (sbyte)outputTypeData.NumberCsvOutputType;
        *(int*)((long)s + 1) = outputTypeData.IDigit;
        *(sbyte*)((long)s + 5) = (sbyte)outputTypeData.NumberBinOutputType;
        *(sbyte*)s = (sbyte)src.NumberCsvOutputType;
        *(int*)((long)s + 1) = src.IDigit;
        *(sbyte*)((long)s + 5) = (sbyte)src.NumberBinOutputType;
        return s;
    }

    // 指定したデータ構造体のポインタから
    // データ構造体を取得します。
    // 引数：
    //     s  データ構造体へのポインタ。
    // 戻り値：
    //     データ構造体を返します。
    internal static unsafe OutputTypeData GetOutputTypeData(ProjectFileVer1._OUTPUTTYPEDATASTRUCT* s)
    {
        return new OutputTypeData
        {
            NumberCsvOutputType = (RALNODEX_LLUTL.Data.Common.NumberCsvOutputType)(*(sbyte*)s),
            IDigit = *(int*)((long)s + 1),
            NumberBinOutputType = (RALNODEX_LLUTL.Data.Common.DataType)(*(sbyte*)((long)s + 5))
        };
    }

    // 指定したデバイスデータ構造体のポインタに、
    // デバイスデータ構造体の値をセットします。
    // 引数：
    //     s    デバイスデータ構造体へのポインタ。
    //     src  デバイスデータ。
    // 戻り値：
    //     デバイスデータ構造体へのポインタを返します。
    internal unsafe static ProjectFileVer1._DEVICEDATASTRUCT* SetDeviceData(ProjectFileVer1._DEVICEDATASTRUCT* s, DeviceData src)
    {
        if ((object)src == null)
        {
            *(sbyte*)((long)s + 25) = 0;
            return s;
        }
        *(sbyte*)((long)s + 25) = 1;
        DeviceData deviceData = new DeviceData();
        ProjectFileVer1._DEVICEDATASTRUCT* ptr = (ProjectFileVer1._DEVICEDATASTRUCT*)((long)s + 6);
        lk((ac*)ptr, deviceData.StrDeviceStart);
        *(sbyte*)((long)s + 22) = (sbyte)deviceData.DataType;
        *(short*)((long)s + 23) = (short)deviceData.ISize;
        SetOutputTypeData((ProjectFileVer1._OUTPUTTYPEDATASTRUCT*)s, deviceData.OutputTypeData);
        lk((ac*)ptr, src.StrDeviceStart);

        *(sbyte*)((long)s + 22) = (sbyte)src.DataType;

        if (src.DataType == RALNODEX_LLUTL.Data.Common.DataType.Device || src.DataType == RALNODEX_LLUTL.Data.Common.DataType.Text)
        {
            *(short*)((long)s + 23) = (short)src.ISize;
        }
        if (src.DataType != RALNODEX_LLUTL.Data.Common.DataType.Timer && src.DataType != RALNODEX_LLUTL.Data.Common.DataType.Text && src.DataType != RALNODEX_LLUTL.Data.Common.DataType.Device)
        {
            SetOutputTypeData((ProjectFileVer1._OUTPUTTYPEDATASTRUCT*)s, src.OutputTypeData);
            if (src.DataType == RALNODEX_LLUTL.Data.Common.DataType.Bit)
            {
                OutputTypeData outputTypeData = new OutputTypeData();
                *(sbyte*)s = (sbyte)outputTypeData.NumberCsvOutputType;
                *(int*)((long)s + 1) = outputTypeData.IDigit;
            }
        }
        return s;
    }

    // 指定したデータ構造体のポインタから
    // データ構造体を取得します。
    // 引数：
    //     s  データ構造体へのポインタ。
    // 戻り値：
    //     データ構造体を返します。
    internal unsafe static DeviceData GetDeviceData(ProjectFileVer1._DEVICEDATASTRUCT* s)
    {
        if (*(sbyte*)((long)s + 25) == 0)
        {
            return null;
        }
        return new DeviceData
        {
            StrDeviceStart = lj((ac*)((long)s + 6)),
            DataType = (RALNODEX_LLUTL.Data.Common.DataType)(*(sbyte*)((long)s + 22)),
            ISize = *(short*)((long)s + 23),
            OutputTypeData = GetOutputTypeData((ProjectFileVer1._OUTPUTTYPEDATASTRUCT*)s)
        };
    }

    // 指定したデータ構造体のポインタに、
    // データ構造体の値をセットします。
    // 引数：
    //     s    データ構造体へのポインタ。
    //     src  データ。
    // 戻り値：
    //     データ構造体へのポインタを返します。
    internal unsafe static ProjectFileVer1._LOGGINGTYPEDATASTRUCT* SetLoggingTypeData(ProjectFileVer1._LOGGINGTYPEDATASTRUCT* s, LoggingTypeData src)
    {
        *(sbyte*)s = (sbyte)src.LoggingType;
        *(sbyte*)((long)s + 1) = (sbyte)src.FileType;
        return s;
    }

    // 指定したデータ構造体のポインタから
    // データ構造体を取得します。
    // 引数：
    //     s  データ構造体へのポインタ。
    // 戻り値：
    //     データ構造体を返します。    
    internal static unsafe LoggingTypeData GetLoggingTypeData(ProjectFileVer1._LOGGINGTYPEDATASTRUCT* s)
    {
        LoggingTypeData loggingTypeDataStruct = new LoggingTypeData();
        loggingTypeDataStruct.LoggingType = (RALNODEX_LLUTL.Data.Common.LoggingType)(*(sbyte*)s);
        loggingTypeDataStruct.FileType = (RALNODEX_LLUTL.Data.Common.FileType)(*(sbyte*)((long)s + 1));
        return loggingTypeDataStruct;
    }
}
