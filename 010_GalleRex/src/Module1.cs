/*
 * Copies settings objects to and from packed unmanaged structures by reading and writing fields at
 * fixed byte offsets through raw pointers. The offsets in this code, not the struct field names,
 * define the layout. Each Set method writes into memory the caller owns and returns the same
 * pointer, and each Get method builds a new object from that memory. Some records carry a flag
 * byte where 0 means absent and reads back as null. The system settings pair composes the buffer
 * capacity and auto-start layouts, and the device pair composes the output type helper.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using ac = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine._Z_DEVICE_1;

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
    // 指定したバッファ容量データ構造体のポインタに、
    // バッファ容量データ構造体の値をセットします。
    // 引数：
    //     s    バッファ容量データ構造へのポインタ。
    //     src  バッファ容量データ。
    // 戻り値：
    //     バッファ容量データ構造体へのポインタを返します。
    internal static unsafe ProjectFileVer1.tagBufferCapacityData* SetBufferCapacityData(ProjectFileVer1.tagBufferCapacityData* s, BufferCapacityData  src)
    {
        // The layout is 5 bytes: a flag at offset 0 and the capacity int at offset 1. A null
        // source clears only the flag and leaves the int bytes untouched.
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
        // Any nonzero flag counts as present, and the capacity int is read only in that case.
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
        // The layout is 7 bytes: three boolean flags at offsets 0 to 2 stored as 1 or 0, then the
        // ITime int at offset 3. Every field is first filled from a default object, so any field
        // the source does not overwrite keeps its default.
        AutoStartData autoStartData = new AutoStartData();
        *(sbyte*)s = (sbyte)(autoStartData.BAutoStart ? 1 : 0);
        *(sbyte*)((long)s + 1) = (sbyte)(autoStartData.BLoggingStop ? 1 : 0);
        *(sbyte*)((long)s + 2) = (sbyte)(autoStartData.BTimerStop ? 1 : 0);
        *(int*)((long)s + 3) = autoStartData.ITime;
        *(sbyte*)s = (sbyte)(src.BAutoStart ? 1 : 0);
        *(sbyte*)((long)s + 1) = (sbyte)(src.BLoggingStop ? 1 : 0);
        *(sbyte*)((long)s + 2) = (sbyte)(src.BTimerStop ? 1 : 0);
        // The source time is stored only when timer stop is on; otherwise offset 3 keeps the
        // default object's ITime.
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
        // Any nonzero byte maps to true, not only 1.
        byte b = ((*(sbyte*)s != 0) ? ((byte)1) : ((byte)0));
        autoStartData.BAutoStart = b != 0;
        byte b2 = ((*(sbyte*)((long)s + 1) != 0) ? ((byte)1) : ((byte)0));
        autoStartData.BLoggingStop = b2 != 0;
        byte b3 = ((*(sbyte*)((long)s + 2) != 0) ? ((byte)1) : ((byte)0));
        autoStartData.BTimerStop = b3 != 0;
        // ITime is read whatever the timer stop flag is, so with the flag off it returns what Set
        // left there.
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
        // The block holds ten 5-byte buffer capacity entries at offsets 0 to 49 and the auto-start
        // record at 50 to 56. The code page int is written above at 57 and comes from the
        // DataManager header, not from src.
        int num = 0;
        ProjectFileVer1.tagSystemSettingData* ptr = s;
        do
        {
            // Entry num lands at offset 5 * num, so entry 9 sits at 45 and ends at 50.
            // src.BufferCapacityDataArray must hold at least 10 elements, and null elements are
            // stored as absent.
            SetBufferCapacityData((ProjectFileVer1.tagBufferCapacityData*)ptr, src.BufferCapacityDataArray[num]);
            num++;
            // The step is 5 bytes, the size of one entry, because it is added to the address as a
            // long rather than by typed pointer arithmetic.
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
            // This repeats the decoding in GetBufferCapacityData: a zero flag leaves the array
            // slot null.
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
        // The code page at offset 57 is not read back here.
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
        // The layout is 6 bytes: the CSV output type sbyte at 0, the digit int at 1 and the binary
        // output type sbyte at 5. Enum values are narrowed to sbyte, so only values from -128 to
        // 127 survive a round trip.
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
        // Each byte is cast back to its enum unchecked, so any stored value yields an enum even if
        // it matches no named member.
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
        // The presence flag is at offset 25. The output type data is at 0 to 5, the device start
        // at 6, the data type byte at 22 and the size short at 23. A null source clears only the
        // flag.
        if ((object)src == null)
        {
            *(sbyte*)((long)s + 25) = 0;
            return s;
        }
        *(sbyte*)((long)s + 25) = 1;
        // Defaults are written first, so fields skipped below for the source's data type hold
        // default values.
        DeviceData deviceData = new DeviceData();
        ProjectFileVer1._DEVICEDATASTRUCT* ptr = (ProjectFileVer1._DEVICEDATASTRUCT*)((long)s + 6);
        WriteDeviceStartVer1((ac*)ptr, deviceData.StrDeviceStart);
        *(sbyte*)((long)s + 22) = (sbyte)deviceData.DataType;
        *(short*)((long)s + 23) = (short)deviceData.ISize;
        // The output type data starts at offset 0 of the device record, so the same pointer serves
        // for both.
        SetOutputTypeData((ProjectFileVer1._OUTPUTTYPEDATASTRUCT*)s, deviceData.OutputTypeData);
        WriteDeviceStartVer1((ac*)ptr, src.StrDeviceStart);

        *(sbyte*)((long)s + 22) = (sbyte)src.DataType;

        // The size is taken from src only for Binary and String, narrowed to short. For other
        // types it stays at the default ISize.
        if (src.DataType == RALNODEX_LLUTL.Data.Common.DataType.Binary || src.DataType == RALNODEX_LLUTL.Data.Common.DataType.String)
        {
            *(short*)((long)s + 23) = (short)src.ISize;
        }
        // For Time, String and Binary, the first six bytes keep the default output type data.
        if (src.DataType != RALNODEX_LLUTL.Data.Common.DataType.Time && src.DataType != RALNODEX_LLUTL.Data.Common.DataType.String && src.DataType != RALNODEX_LLUTL.Data.Common.DataType.Binary)
        {
            SetOutputTypeData((ProjectFileVer1._OUTPUTTYPEDATASTRUCT*)s, src.OutputTypeData);
            // For Bit, the CSV output type and digit go back to their defaults while the binary
            // output type at offset 5 keeps the source value. For example, a Bit device with digit
            // 3 is stored with the default digit.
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
        // When the flag is set, every field is read whatever the data type, so fields that Set
        // skipped come back as its defaults.
        if (*(sbyte*)((long)s + 25) == 0)
        {
            return null;
        }
        return new DeviceData
        {
            StrDeviceStart = ReadDeviceStartVer1((ac*)((long)s + 6)),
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
        // The record is 2 bytes, logging type at 0 and file type at 1, with no presence flag, and
        // both bytes come from src.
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
        // This always returns a new object because the record has no presence flag.
        LoggingTypeData loggingTypeDataStruct = new LoggingTypeData();
        loggingTypeDataStruct.LoggingType = (RALNODEX_LLUTL.Data.Common.LoggingType)(*(sbyte*)s);
        loggingTypeDataStruct.FileType = (RALNODEX_LLUTL.Data.Common.FileType)(*(sbyte*)((long)s + 1));
        return loggingTypeDataStruct;
    }
}
