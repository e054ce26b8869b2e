/*
 * Packs data-logging settings into fixed binary records and unpacks them again by writing and
 * reading at byte offsets through raw pointers. The extended-function block is a 16-bit flag word
 * followed by six-byte slots, each holding a short and a 32-bit address. Each set flag bit marks
 * one filled slot, and the writers allocate the record that slot points to. Writers for
 * project-file records store default-object values first and then overwrite them from the source,
 * so fields the source skips keep defaults. Readers return null where a presence byte is zero, and
 * clearing or releasing device data is a separate step from initialising headers.
 */
using UFC8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;
using UFC = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using PFC = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using ufc7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using ufc4 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

internal partial class Module1
{
    /* 拡張設定保存設定
    形式設定をサポート
    */

    // 拡張設定保存設定
    internal unsafe static UFC8.tagExtendFunctionIndividual* ToNativeTagExtendFunctionIndividualSaveSetting(UFC8.tagExtendFunctionIndividual* t, LoggingSaveData src)
    {
        // Asks @new for a block with size 334 for the save-setting record; when it returns null,
        // pt1 becomes zero and the slot records a zero address.
        UFC8.tagExtendSaveSetting* pt0 = (UFC8.tagExtendSaveSetting*)@new(334u);
        UFC8.tagExtendSaveSetting* pt1;
        // allocated becomes true only after ToNativeTagExtendSaveSetting returns, so if it throws, the finally block hands
        // pt0 to delete; on success the block is referenced from the slot instead.
        bool allocated = false;
        try
        {
            if (pt0 == null)
            {
                pt1 = (UFC8.tagExtendSaveSetting*)0;
            }
            else
            {
                pt1 = ToNativeTagExtendSaveSetting(pt0, src);
            }
            allocated = true;
        }
        finally
        {
            if (!allocated)
            {
                delete(pt0);
            }
        }
        *(int*)((byte*)t + 2) = (int)pt1;
        *(short*)t = (short)CalcNativeTagExtendSaveSetting(pt1);

        // The slot is now filled: the address sits as a 32-bit value at offset 2 and CalcNativeTagExtendSaveSetting's result
        // for it as a short at offset 0, the six-byte layout that InitTagExtendFunctionVer8 clears and the ToDataTagExtendFunction readers read
        // back.
        return t;
    }

    // 拡張設定(強制登録機能)
    internal unsafe static UFC8.tagExtendFunction* ToNativeTagExtendFunction(UFC8.tagExtendFunction* t, LoggingForwardSetting src)
    {
        // A null source leaves t untouched; each feature below sets its own bit with OR, so bits
        // already in the flag word stay set.
        if (src != null)
        {
            // 有効機能フラグ
            short* wOptinalFunctionEnable = (short*)t;

            // Bit 1 goes with slot 0 at offset 2; slots are six bytes apart, so bit 2 maps to
            // offset 8 and bit 4 to offset 14, which is where the ToDataTagExtendFunction readers look.
            if (!src.IsDefault())
            {
                *wOptinalFunctionEnable = (short)(*wOptinalFunctionEnable | 1);
                ToNativeTagExtendFunctionIndividual((UFC8.tagExtendFunctionIndividual*)((byte*)t + 2), src);
            }

            // Bit 4 fills slot 2: its address goes to offset 16 (14 + 2) and the constant 2 to
            // offset 14, rather than a value computed as ToNativeTagExtendFunctionIndividualSaveSetting does for the save slot.
            if (src.BExtendForwardSetting != 0)
            {
                *wOptinalFunctionEnable = (short)(*wOptinalFunctionEnable | 4);
                UFC8.tagExtendLoggingForwardSetting* pt0 = (UFC8.tagExtendLoggingForwardSetting*)@new(2u);
                UFC8.tagExtendLoggingForwardSetting* pt1;
                bool allocated = false;
                // Same guard as for the save slot: if ToNativeTagExtendLoggingForwardSetting throws, pt0 goes to delete, and a null block leaves a
                // zero address in the slot.
                try
                {
                    if (pt0 == null)
                    {
                        pt1 = (UFC8.tagExtendLoggingForwardSetting*)0;
                    }
                    else
                    {
                        pt1 = ToNativeTagExtendLoggingForwardSetting(pt0, src);
                    }
                    allocated = true;
                }
                finally
                {
                    if (!allocated)
                    {
                        delete(pt0);
                    }
                }
                *(int*)((byte*)t + 16) = (int)pt1;
                *(short*)((byte*)t + 14) = 2;
            }
        }
        return t;
    }

    // 拡張設定(拡張保存設定)
    internal unsafe static UFC8.tagExtendFunction* ToNativeTagExtendFunction(UFC8.tagExtendFunction* t, LoggingSaveData src)
    {
        // Only a positive BFormatSettingEnable marks the save format; zero or a negative value
        // leaves bit 2 and slot 1 untouched.
        if (src != null &&
            0 < src.BFormatSettingEnable
            )
        {
            *(short*)t = (short)(*(short*)t | 2);
            ToNativeTagExtendFunctionIndividualSaveSetting((UFC8.tagExtendFunctionIndividual*)((byte*)t + 8), src);
        }

        return t;
    }

    /* 拡張設定(強制登録機能)関数 */
    internal unsafe static LoggingForwardSetting ToDataTagExtendFunction(UFC8.tagExtendFunction* t)
    {
        LoggingForwardSetting result = new LoggingForwardSetting();

        // With bit 1 clear, or a zero address in slot 0 (read at t + 4), the result is a
        // default-constructed object rather than null.
        if ((*(ushort*)t & 1) != 0)
        {
            byte* pt0 = (byte*)t + 2;

            result = new LoggingForwardSetting();
            uint pt1 = (uint)*(int*)(pt0 + 2);

            if (pt1 != 0)
            {
                result = ToDataTagLoggingForwardSettingVer8((UFC8.tagLoggingForwardSetting*)pt1);
            }
        }

        return result;
    }

    // 拡張設定(拡張保存設定)を取得する
    internal unsafe static ExtendSaveSetting ToDataTagExtendFunctionSaveSetting(UFC8.tagExtendFunction* t)
    {
        ExtendSaveSetting result = new ExtendSaveSetting();

        // Reads slot 1: bit 2 set and a non-zero address at t + 10 lead to ToDataTagExtendSaveSetting; otherwise a default
        // ExtendSaveSetting is returned.
        if ((*(ushort*)t & 2) != 0)
        {
            byte* pt0 = (byte*)t + 8;

            result = new ExtendSaveSetting();
            uint pt1 = (uint)*(int*)(pt0 + 2);

            if (pt1 != 0)
            {
                result = ToDataTagExtendSaveSetting((UFC8.tagExtendSaveSetting*)pt1);
            }
        }
        return result;
    }

    // 拡張設定(強制登録機能)関数を取得する
    internal unsafe static ExtendLoggingForwardSetting ToDataTagExtendFunctionExtendForwardSetting(UFC8.tagExtendFunction* t)
    {
        ExtendLoggingForwardSetting result = new ExtendLoggingForwardSetting();

        // Reads slot 2: bit 4 set and a non-zero address at t + 16 lead to ToDataTagExtendLoggingForwardSetting; otherwise a default
        // object is returned.
        if ((*(ushort*)t & 4) != 0)
        {
            byte* pt0 = (byte*)t + 14;

            result = new ExtendLoggingForwardSetting();
            uint pt1 = (uint)*(int*)(pt0 + 2);

            if (pt1 != 0)
            {
                result = ToDataTagExtendLoggingForwardSetting((UFC8.tagExtendLoggingForwardSetting*)pt1);
            }
        }
        return result;
    }

    /*
    ログ設定全体（保存データ構造体　データ出力専用）
    */

    internal unsafe static UFC8.tagLoggingSettingDataStructVer8* ToNativeTagLoggingSettingDataStructVer8(UFC8.tagLoggingSettingDataStructVer8* t, LoggingSettingData src)
    {
        if (src != null)
        {
            // The version-8 record begins with the version-1 layout, so ToNativeTagLoggingSettingDataStruct fills that shared
            // prefix; the extended block starts at byte 1172.
            ToNativeTagLoggingSettingDataStruct((UFC.tagLoggingSettingDataStruct*)t, src);

            // 拡張設定(強制登録機能)
            UFC8.tagExtendFunction* pt = (UFC8.tagExtendFunction*)((byte*)t + 1172);
            ToNativeTagExtendFunction(pt, src.LoggingForwardSetting);

            // 拡張設定(拡張強制登録機能)&&(詳細保存設定)
            LoggingSaveData LoggingSaveData = src.LoggingSaveData;
            // Repeats the save branch of ToNativeTagExtendFunction's LoggingSaveData overload on the same block.
            // Afterwards, any set flag bit writes 0x80 over the whole byte at offset 103; with no
            // bits set, that byte keeps what ToNativeTagLoggingSettingDataStruct stored.
            if (LoggingSaveData != null && 0 < LoggingSaveData.BFormatSettingEnable)
            {
                *(short*)pt = (short)(*(short*)pt | 2);
                ToNativeTagExtendFunctionIndividualSaveSetting((UFC8.tagExtendFunctionIndividual*)((byte*)pt + 8), LoggingSaveData);
            }

            //拡張設定を含める場合は共通設定の拡張設定パラメータを有効にする
            if (*(ushort*)pt != 0)
            {
                *((sbyte*)t + 103) = unchecked((sbyte)0x80);
            }
        }

        return t;
    }

    internal unsafe static LoggingSettingData ToDataTagLoggingSettingDataStructVer8(UFC8.tagLoggingSettingDataStructVer8* t)
    {
        // ToDataTagLoggingSettingDataStruct reads the shared version-1 prefix; the flag word at offset 1172 then decides which
        // extended values are layered on top.
        LoggingSettingData result = ToDataTagLoggingSettingDataStruct((UFC.tagLoggingSettingDataStruct*)t);

        // 拡張設定(強制登録機能)
        UFC8.tagExtendFunction* pt = (UFC8.tagExtendFunction*)((byte*)t + 1172);

        result.LoggingForwardSetting = ToDataTagExtendFunction(pt);

        // Bit 2 copies the format fields into result.LoggingSaveData, so that object must be
        // non-null after ToDataTagLoggingSettingDataStruct, or this throws NullReferenceException.
        if ((*(ushort*)pt & 2) != 0)
        {
            result.cExtendSaveSetting = ToDataTagExtendFunctionSaveSetting(pt);

            result.LoggingSaveData.BFormatSettingEnable = result.cExtendSaveSetting.BFormatSettingEnable;
            result.LoggingSaveData.strSaveFileFormat = result.cExtendSaveSetting.strSaveFileFormat;
        }

        // Bit 4 overwrites BExtendForwardSetting on the object ToDataTagExtendFunction produced from slot 0, merging
        // two slots into one settings object.
        if ((*(ushort*)pt & 4) != 0)
        {
            result.cExtendLoggingForwardSetting = ToDataTagExtendFunctionExtendForwardSetting(pt);
            result.LoggingForwardSetting.BExtendForwardSetting = result.cExtendLoggingForwardSetting.BExtendForwardSetting;
        }

        return result;
    }

    /* 共通設定構造体を初期化する */
    internal unsafe static UFC.tagCommonSettingData* InitTagCommonSettingData(UFC.tagCommonSettingData* t)
    {
        // Passes 0 to InitTagCommonHedder for the header at offset 0, then hands the unit-file info at offset 64 to
        // InitUnitFileInfo; InitTagLoggingSettingDataStruct repeats both steps.
        InitTagCommonHedder((UFC._tagCommonHedder*)t, 0);

        InitUnitFileInfo((UFC._tagUnitFileInfo*)((byte*)t + 64));
        return t;
    }

    // ログ設定全体の構造体を初期化する
    internal unsafe static UFC.tagLoggingSettingDataStruct* InitTagLoggingSettingDataStruct(UFC.tagLoggingSettingDataStruct* t)
    {
        InitTagCommonHedder((UFC._tagCommonHedder*)t, 0);
        InitUnitFileInfo((UFC._tagUnitFileInfo*)((byte*)t + 64));

        // Only the count and the address of the device-data structure are zeroed, and nothing they
        // referred to is released here. A struct that still holds device data therefore goes
        // through ReleaseLoggingSettingDeviceData first.
        UFC.tagDeviceDataConStruct* pt = (UFC.tagDeviceDataConStruct*)((byte*)t + 218);
        *(int*)((byte*)pt + 4) = 0;     // データ数
        *(int*)((byte*)pt + 8) = 0;     // デバイスデータアドレス

        return t;
    }

    /* 拡張設定(強制登録機能)を初期化する */
    internal unsafe static UFC8.tagExtendFunction* InitTagExtendFunctionVer8(UFC8.tagExtendFunction* t)
    {
        // 拡張設定(強制登録機能)をクリアする
        byte* pt0 = (byte*)t + 2;
        // Counts down from 16 and decrements before the test, so the body runs exactly 16 times,
        // zeroing slots from offset 2 through 97. The flag word at offset 0 keeps its value.
        uint i = 16;
        do
        {
            --i;
            *(short*)(pt0 + 0x0) = 0;
            *(int*)(pt0 + 0x2) = 0;

            pt0 = pt0 + 6;

        } while (i > 0);

        return t;

    }

    // デバイスデータ連結構造体を解放する
    internal unsafe static void ReleaseLoggingSettingDeviceData(UFC.tagLoggingSettingDataStruct* t)
    {
        // ClearTagDeviceDataConStruct receives the device-data structure at offset 218, the same place InitTagLoggingSettingDataStruct zeroes.
        ClearTagDeviceDataConStruct((UFC.tagDeviceDataConStruct*)((byte*)t + 218));
    }

    // 拡張設定(強制登録機能)を初期化する
    internal unsafe static ufc7.tagExtendFunction* InitTagExtendFunctionVer7(ufc7.tagExtendFunction* t)
    {
        // 拡張設定(強制登録機能)をクリアする
        byte* pt0 = (byte*)t + 2;
        // Same 16-slot clear, applied to the version-7 layout.
        uint i = 16;
        do
        {
            --i;
            *(short*)(pt0 + 0x0) = 0;
            *(int*)(pt0 + 0x2) = 0;

            pt0 = pt0 + 6;

        } while (i > 0);

        return t;

    }

    // 拡張設定(強制登録機能)を初期化する
    internal unsafe static ufc4.tagExtendFunction* InitTagExtendFunctionVer4(ufc4.tagExtendFunction* t)
    {
        // 拡張設定(強制登録機能)をクリアする
        byte* pt0 = (byte*)t + 2;
        // Same 16-slot clear, applied to the version-4 layout.
        uint i = 16;
        do
        {
            --i;
            *(short*)(pt0 + 0x0) = 0;
            *(int*)(pt0 + 0x2) = 0;

            pt0 = pt0 + 6;

        } while (i > 0);

        return t;

    }

    /* プロジェクトファイル構造体ファイル版：ビッグエンディアン */

    /* バッファ容量データを出力値から生成する */
    internal unsafe static PFC.tagBufferCapacityData* SetBufferCapacityDataStructVer1(PFC.tagBufferCapacityData* t, BufferCapacityData src)
    {
        // Each capacity record is five bytes: a presence byte at 0 and a 32-bit count at 1. For
        // null, only the presence byte is written, so the count bytes keep their previous
        // contents.
        if (src == null)
        {
            *(sbyte*)t = 0;
            return t;
        }

        *(sbyte*)t = 1;
        // The default object's capacity is written and then overwritten by src, so only src's
        // value ends up in the record.
        BufferCapacityData _BufferCapacityData = new BufferCapacityData();

        *(int*)((byte*)t + 1) = _BufferCapacityData.iBufferCapacity;     // ログ採取サンプリング回数
        *(int*)((byte*)t + 1) = src.iBufferCapacity;     // ログ採取サンプリング回数

        return t;
    }

    /* バッファ容量データを生成する */
    internal unsafe static BufferCapacityData GetBufferCapacityDataVer1(PFC.tagBufferCapacityData* t)
    {
        // A zero presence byte yields null, matching what SetBufferCapacityDataStructVer1 writes for a null source; any other
        // value leads to reading the count.
        if (*(sbyte*)t == 0)
        {
            return null;
        }

        BufferCapacityData result = new BufferCapacityData();
        result.iBufferCapacity = *(int*)((byte*)t + 1);  // ログ採取サンプリング回数

        return result;
    }

    // 自動起動設定データを出力値から生成する
    internal unsafe static PFC.tagAutoStartData* SetAutoStartDataStructVer1(PFC.tagAutoStartData* t, AutoStartData src)
    {
        // The record is seven bytes: three one-byte booleans at offsets 0 to 2 and a 32-bit time
        // at offset 3.
        sbyte* pt = (sbyte*)t;

        // クリア
        {
            // 自動起動関連
            AutoStartData _AutoStartData = new AutoStartData();

            pt[0] = (sbyte)(_AutoStartData.BAutoStart ? 1 : 0);// 自動起動する/しない
            pt[1] = (sbyte)(_AutoStartData.BLoggingStop ? 1 : 0);    // ログ採取終了時に停止する/しない
            pt[2] = (sbyte)(_AutoStartData.BTimerStop ? 1 : 0);        // ログ採取回数をフル取得後一定時間に停止する/しない
            *(int*)(pt + 3) = _AutoStartData.ITime;      // ログ採取回数をフル取得後一定時間
        }

        // The time comes from src only when BTimerStop is true; otherwise the default ITime
        // written above stays. For example, BTimerStop false with ITime 30 stores the default, not
        // 30.
        pt[0] = (sbyte)(src.BAutoStart ? 1 : 0);// 自動起動する/しない
        pt[1] = (sbyte)(src.BLoggingStop ? 1 : 0);    // ログ採取終了時に停止する/しない
        pt[2] = (sbyte)(src.BTimerStop ? 1 : 0);        // ログ採取回数をフル取得後一定時間に停止する/しない
        if (src.BTimerStop)
        {
            *(int*)(pt + 3) = src.ITime;      // ログ採取回数をフル取得後一定時間
        }

        return t;
    }

    // 自動起動データを生成する
    internal unsafe static AutoStartData GetAutoStartDataVer1(PFC.tagAutoStartData* t)
    {
        sbyte* pt = (sbyte*)t;

        // Reads the time regardless of BTimerStop, and treats any non-zero byte as true.
        AutoStartData result = new AutoStartData();
        result.BAutoStart = pt[0] != 0;// 自動起動する/しない
        result.BLoggingStop = pt[1] != 0;    // ログ採取終了時に停止する/しない
        result.BTimerStop = pt[2] != 0;        // ログ採取回数をフル取得後一定時間に停止する/しない
        result.ITime = *(int*)(pt + 3);      // ログ採取回数をフル取得後一定時間

        return result;
    }

    // 共通設定
    /* システム設定データ構造体 ver.0–1 */
    internal unsafe static PFC.tagSystemSettingData* SetSystemSettingDataStructVer1(PFC.tagSystemSettingData* t, SystemSettingData src)
    {
        {
            // コードページ番号

            *(int*)((byte*)t + 57) = DataManager.GetInstance().ProjectFileHeaderData.ICodePage;
        }

        // バッファ容量
        byte* pt = (byte*)t;
        // Ten five-byte capacity records fill offsets 0 to 49, so auto-start begins at 50 and its
        // seven bytes end at 56, right before the code page at 57. The code page comes from
        // DataManager's header data, not from src. BufferCapacityDataArray needs at least ten
        // entries, or indexing throws.
        for (int i = 0; i < 10; ++i)
        {
            SetBufferCapacityDataStructVer1((PFC.tagBufferCapacityData*)pt, src.BufferCapacityDataArray[i]);
            pt += 5;
        }
        // 自動起動
        SetAutoStartDataStructVer1((PFC.tagAutoStartData*)((byte*)t + 50), src.AutoStartData);

        return t;
    }

    // 共通設定を出力値から生成する
    internal unsafe static SystemSettingData GetSystemSettingDataVer1(PFC.tagSystemSettingData* t)
    {
        SystemSettingData result = new SystemSettingData();

        {
            // i and i1 advance together, so array entry k gets the record at offset 5k; the
            // presence test here repeats the one inside GetBufferCapacityDataVer1.
            uint i = 0;

            byte* t1 = (byte*)t;
            for (uint i1 = 0; i1 < 10; i1++)
            {

                result.BufferCapacityDataArray[i] = *(sbyte*)t1 == 0 ? null : GetBufferCapacityDataVer1((PFC.tagBufferCapacityData*)t1);
                ++i;
                t1 += 5;
            }
        }

        // Auto-start has no presence byte, so it is always read.
        result.AutoStartData = GetAutoStartDataVer1((PFC.tagAutoStartData*)((byte*)t + 50));

        return result;
    }

    /* 出力タイプデータ構造体ファイル版：ビッグエンディアン */
    internal unsafe static PFC._OUTPUTTYPEDATASTRUCT* SetOutputTypeDataStructVer1(PFC._OUTPUTTYPEDATASTRUCT* t, OutputTypeData src)
    {
        // Five bytes: the output-type code as a signed byte at 0 and the digit count at 1.
        // Defaults are written first and then replaced by src.
        OutputTypeData _OutputTypeData = new OutputTypeData();

        *(sbyte*)t = (sbyte)(_OutputTypeData.NumberCsvOutputType);// 数値（ＣＳＶ用）出力タイプ
        *(int*)((byte*)t + 1) = _OutputTypeData.IDigit;                  // 数値（ＣＳＶ用）桁

        *(sbyte*)t = (sbyte)(src.NumberCsvOutputType);// 数値（ＣＳＶ用）出力タイプ
        *(int*)((byte*)t + 1) = src.IDigit;                  // 数値（ＣＳＶ用）桁

        return t;
    }

    // 出力タイプ
    internal unsafe static OutputTypeData GetOutputTypeDataVer1(PFC._OUTPUTTYPEDATASTRUCT* t)
    {
        OutputTypeData result = new OutputTypeData();

        result.NumberCsvOutputType =(
            (NumberCsvOutputType)(*(sbyte*)t));// 数値（ＣＳＶ用）出力タイプ
        result.IDigit = *(int*)((byte*)t + 1); // 数値（ＣＳＶ用）桁

        return result;
    }

    /* デバイスデータ構造体ファイル版：ビッグエンディアン */
    internal unsafe static PFC._DEVICEDATASTRUCT* SetDeviceDataStructVer1(PFC._DEVICEDATASTRUCT* t, DeviceData src)
    {

        // Layout: output type at offsets 0 to 4, start device at 5, data type at 21, size at 22,
        // presence byte at 24. A null source sets only the presence byte, to 0.
        if (src == null)
        {
            *((sbyte*)t + 24) = 0;
            return t;
        }

        *((sbyte*)t + 24) = 1;

        // Every field is filled from a default DeviceData first, so fields that src skips below
        // hold default values rather than old bytes.
        DeviceData _DeviceData = new DeviceData();

        byte* pt0 = (byte*)t + 0x5;
        SetStringToBinary16((StringField16*)pt0, _DeviceData.StrDeviceStart);  // 開始デバイス（ビッグエンディアンのまま出力する）
        *((sbyte*)t + 21) = (sbyte)(_DeviceData.DataType);  // データタイプ
        *(short*)((byte*)t + 22) = (short)_DeviceData.ISize;// サイズ（データタイプasciiの時に必要）

        SetOutputTypeDataStructVer1((PFC._OUTPUTTYPEDATASTRUCT*)t, _DeviceData.OutputTypeData);

        SetStringToBinary16((StringField16*)pt0, src.StrDeviceStart);  // 開始デバイス（ビッグエンディアンのまま出力する）
        *((sbyte*)t + 21) = (sbyte)(src.DataType);  // データタイプ

        // Size comes from src only for String and Binary; other types keep the default size.
        if (src.DataType == DataType.String || src.DataType == DataType.Binary)        // サイズ（データタイプasciiの時に必要）
        {

            *(short*)((byte*)t + 22) = (short)src.ISize;
        }

        // Time, String and Binary keep the default output type. Bit writes src's
        // output type and then resets it to defaults, so only the remaining types store src's
        // output type.
        if (!(src.DataType == DataType.Time || src.DataType == DataType.String || src.DataType == DataType.Binary))
        {
            SetOutputTypeDataStructVer1((PFC._OUTPUTTYPEDATASTRUCT*)t, src.OutputTypeData);

            if (src.DataType == DataType.Bit)
            {
                // 出力タイプを初期値に戻す
                OutputTypeData _OutputTypeData = new OutputTypeData();
                *(sbyte*)t = (sbyte)(_OutputTypeData.NumberCsvOutputType);// 数値（ＣＳＶ用）出力タイプ
                *(int*)((byte*)t + 1) = _OutputTypeData.IDigit;                  // 数値（ＣＳＶ用）桁
            }
        }

        return t;
    }

    // デバイスデータ
    internal unsafe static DeviceData GetDeviceDataVer1(PFC._DEVICEDATASTRUCT* t)
    {
        // Presence byte 0 returns null. Otherwise every field is read back, including size and
        // output type even for types whose writer left defaults there.
        if (*((sbyte*)t + 24) == 0)
        {
            return null;
        }

        {
            DeviceData result = new DeviceData();

            result.StrDeviceStart = GetStringFromBinary16((StringField16*)((byte*)t + 0x5));  // 開始デバイス（ビッグエンディアンのまま出力する）

            result.DataType = (DataType)(*((sbyte*)t + 21));     // データタイプ

            result.ISize = *(short*)((byte*)t + 22);   // サイズ（データタイプasciiの時に必要）

            OutputTypeData _OutputTypeData = new OutputTypeData();

            _OutputTypeData.NumberCsvOutputType = (NumberCsvOutputType)(*(sbyte*)t);// 数値（ＣＳＶ用）出力タイプ
            _OutputTypeData.IDigit = *(int*)((byte*)t + 1);                  // 数値（ＣＳＶ用）桁

            result.OutputTypeData = _OutputTypeData;

            return result;
        }
    }

    /* ログタイプデータ構造体ファイル版：ビッグエンディアン */
    internal unsafe static PFC._LOGGINGTYPEDATASTRUCT* SetLoggingTypeDataStructVer1(PFC._LOGGINGTYPEDATASTRUCT* t, LoggingTypeData src)
    {
        *(sbyte*)t = (sbyte)(src.LoggingType);// ログタイプ

        // The logging type is stored as one signed byte at offset 0, and GetLoggingTypeDataVer1 casts that byte
        // straight back to LoggingType.
        return t;
    }

    // ログタイプ
    internal unsafe static LoggingTypeData GetLoggingTypeDataVer1(PFC._LOGGINGTYPEDATASTRUCT* t)
    {
        LoggingTypeData result = new LoggingTypeData();

        result.LoggingType = (LoggingType)(*(sbyte*)t);// ログタイプ

        return result;
    }
}
