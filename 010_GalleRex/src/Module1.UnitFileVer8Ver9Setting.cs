/*
 * Converts unit-file setting records, read as raw memory, into the managed logging setting object,
 * and writes the file-transfer setting back into version-9 extended-function blocks. Every field
 * is reached by a fixed byte offset from the record pointer, so each offset depends on the packed
 * layout of that record version. The version-8 and latest readers fill one setting object step by
 * step, handing it to helpers that add to it. A transfer entry holds a 16-bit size and a 32-bit
 * address of a separately allocated block: the setters create that block and the getters follow
 * the address back. The clear methods zero only the entry words.
 */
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
        // The version-8 path uses the constructor taking true, unlike the latest reader. The
        // object is then filled in place by the calls below, several of which also receive it.
        SETTING_DATA _SETTING_DATA = new SETTING_DATA(true);
        // The code page is a 16-bit unsigned word at byte 122 widened to int, so it lies in 0 to
        // 65535.
        _SETTING_DATA.ICodePage = (int)*(ushort*)((long)s + 122);
        mj((UnitFileVer1.tagLoggingTypeDataStruct*)((long)s + 154), _SETTING_DATA);
        _SETTING_DATA.LoggingIntervalData = oz((UnitFileVer8.tagLoggingIntervalDataStruct*)((long)s + 296));
        // The start mode is read as a 16-bit word at byte 526, but only its low byte, taken as
        // signed, becomes the enum value; 0x00FF gives -1.
        _SETTING_DATA.LoggingIntervalData.LoggingMovementStart = (RALNODEX_LLUTL.Data.Common.LoggingMovementStart)(sbyte)*(ushort*)((long)s + 526);
        ReadUnitDeviceDataConVer8((UnitFileVer8.tagDeviceDataConStruct*)((long)s + 310), _SETTING_DATA);
        pi((UnitFileVer8.tagLoggingTriggerDataStruct*)((long)s + 334), _SETTING_DATA);
        // The line counts before and after the trigger are 32-bit values at bytes 340 and 344,
        // copied unchanged.
        _SETTING_DATA.LoggingLineData.IBeforeTriggerRecordLineValue = *(int*)((long)s + 340);
        _SETTING_DATA.LoggingLineData.IAfterTriggerRecordLineValue = *(int*)((long)s + 344);
        _SETTING_DATA.LoggingCsvData = my((UnitFileVer1.tagLoggingOutSettiong*)((long)s + 356));
        _SETTING_DATA.LoggingSaveData = nc((UnitFileVer1.tagLoggingSave*)((long)s + 366), _SETTING_DATA);
        // The extended-function block starts at byte 530, and the same pointer, cast to the
        // version-8 extended-function type, goes to each reader below.
        UnitFileVer8.tagLoggingSettingDataStructVer8* ptr = (UnitFileVer8.tagLoggingSettingDataStructVer8*)((long)s + 530);
        _SETTING_DATA.LoggingForwardSetting = ec((UnitFileVer8.tagExtendFunction*)ptr);
        // Each reader from here returns the setting object and the result is reassigned, so a
        // later reader sees what an earlier one stored.
        _SETTING_DATA = GetUnitLabelSettingVer8((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = GetUnitFileChangeConditionVer8((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = py((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = pz((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = qa((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        _SETTING_DATA = qb((UnitFileVer8.tagExtendFunction*)ptr, _SETTING_DATA);
        // This runs after all readers, so for any target type other than Ladder a program name
        // stored earlier ends up empty.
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
        // The size is 24 plus the four 16-bit lengths at bytes 12, 14, 16 and 18; lengths 10, 20,
        // 30 and 40 give 124.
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
        // The size word at byte 0 and the address at byte 2 are now zero, and the getters read a
        // zero address as no transfer block.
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
        // A 40-byte block is requested from @new and filled by qf from src; its address is what
        // the entry stores.
        UnitFileVer9.tagLoggingForwardSetting* ptr2 = (UnitFileVer9.tagLoggingForwardSetting*)@new(40u);
        // completed stays false only if qf throws, and then the finally frees the block before the
        // exception leaves; on success the entry keeps the block.
        bool completed = false;
        try
        {
            if (ptr2 != null)
            {
                ptr = qf(ptr2, src);
            }
            else
            {
                // When allocation yields null, nothing is filled and the address stored below is
                // zero.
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
        // The 32-bit value at byte 2 of the entry is the block address; zero means no block, so
        // the default object is returned.
        uint num = (uint)*(int*)((long)s + 2);
        if (num != 0u)
        {
            // A nonzero address is handed to qh, whose result replaces the default.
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
        // Only an enabled transfer setting is written; otherwise the flags word and the entry are
        // left as they were.
        if ((object)src.LoggingForwardSetting != null && src.LoggingForwardSetting.BTransferEnable == true)
        {
            *(short*)s = (short)(*(ushort*)s | 1u);
            // Bit 0 of the flags word marks the transfer entry as present; that entry is the first
            // one, at byte 2 right after the flags.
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
        // Bit 0, set by SetExtendFunction, decides whether the entry at byte 2 is read at all; if
        // it is clear, the default object is returned.
        if ((*(ushort*)s & 1u) != 0)
        {
            UnitFileVer9.tagExtendFunctionIndividual* s2 = (UnitFileVer9.tagExtendFunctionIndividual*)((long)s + 2);
            loggingForwardSetting = new LoggingForwardSetting();
            // Inside the entry the address is again at byte 2, which is byte 4 of the
            // extended-function record; zero also yields the default.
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
        // Shares the offsets up to byte 366 with the version-8 reader, but uses the version-1
        // interval, device and trigger helpers and the version-7 save helper.
        SETTING_DATA _SETTING_DATA = new SETTING_DATA();
        _SETTING_DATA.ICodePage = *(ushort*)((long)s + 122);
        mj((UnitFileVer1.tagLoggingTypeDataStruct*)((long)s + 154), _SETTING_DATA);
        _SETTING_DATA.LoggingIntervalData = mn((UnitFileVer1.tagLoggingIntervalDataStruct*)((long)s + 296));
        // The interval-start flag is a separate 16-bit word at byte 1330; any nonzero value, such
        // as 2 or 0xFFFF, counts as true.
        byte num = ((*(ushort*)((long)s + 1330) != 0) ? ((byte)1) : ((byte)0));
        _SETTING_DATA.LoggingIntervalData.BloggingIntervalStart = num != 0;
        ReadUnitDeviceDataConVer1((UnitFileVer1.tagDeviceDataConStruct*)((long)s + 310), _SETTING_DATA);
        _SETTING_DATA.LoggingTriggerData = mu((UnitFileVer1.tagLoggingTriggerDataStruct*)((long)s + 334));
        _SETTING_DATA.LoggingLineData.IBeforeTriggerRecordLineValue = *(int*)((long)s + 340);
        _SETTING_DATA.LoggingLineData.IAfterTriggerRecordLineValue = *(int*)((long)s + 344);
        _SETTING_DATA.LoggingCsvData = my((UnitFileVer1.tagLoggingOutSettiong*)((long)s + 356));
        _SETTING_DATA.LoggingSaveData = oq((UnitFileVer7.tagLoggingSave_7*)((long)s + 366), _SETTING_DATA);
        // Of the extended-function block at byte 1342, only the file-transfer entry is read.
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
        // The header at byte 0 goes to lw with 0, the unit-file info at byte 120 to mg and the
        // footer at byte 134 to ma.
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
        // Starts past the 2-byte flags word at byte 0, which stays untouched.
        void* ptr = (void*)((long)s + 2);
        // Sixteen 6-byte entries, each a 16-bit size and a 32-bit address, are zeroed across bytes
        // 2 to 97. The count drops before the test, so the body runs exactly sixteen times.
        uint num = 16u;
        do
        {
            num--;
            *(short*)ptr = 0;
            *(int*)((long)ptr + 2) = 0;
            // Stepping by 6 bytes relies on the packed layout having no padding between entries.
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
        // Same sixteen-entry clearing as version 6, over bytes 2 to 97, with the flags word left
        // as it is.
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
        // Seven 6-byte entries at bytes 2 to 43 and two 32-bit words at bytes 44 and 48 are
        // zeroed; the flags word at byte 0 is not.
        return s;
    }

}
