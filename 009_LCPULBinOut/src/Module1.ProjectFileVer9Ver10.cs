/*
 * Packs controller logging settings into fixed-layout byte blocks, and unpacks them, by reading
 * and writing at raw pointer offsets. Each Set method first fills every field of the block from a
 * freshly constructed default object and then overwrites the fields from the source. Any part the
 * source omits, or the logging type excludes, therefore keeps its default bytes. The FTP and
 * forward-setting writers follow the same pattern, and the version 10 writer reuses them. The Get
 * methods read the same offsets back into new objects, and both directions store the block's code
 * page in the shared CSettingBinary.m_iUnitCodePage before touching any string field.
 */
using System;
using System.Text;

using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;

using GalleRex.Elvivia.RALNODEX_LLUTL;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer4;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

internal partial class Module1
{
    #region "DataPack"

    /// <summary>
    /// Reads a specified-period block: the device name string at offset 0, two signed bytes at 33
    /// and 32 mapped to the enums, and the condition value string from 34.
    /// GetLoggingSettingDataVer9 calls it at offset 5895.
    /// </summary>
    internal static unsafe LoggingSpecifiedPeriodData GetLoggingSpecifiedPeriodData(_LOGGINGSPECIFIEDPERIODSTRUCT* t)
    {
        LoggingSpecifiedPeriodData dst = new LoggingSpecifiedPeriodData();
        {
            var withBlock = dst;
            withBlock.StrDeviceName = CBData.BytePtrtoString((Byte*)t);
            // The signed byte is widened through Int32 before the enum cast, so a stored 0xFF
            // becomes -1, not 255.
            withBlock.DeviceConditionalExpression = (ConditionalExpression)Convert.ToInt32(*(SByte*)((IntPtr)t + 32));
            withBlock.CardinalNumber = (PointType)Convert.ToInt32(*(SByte*)((IntPtr)t + 33));
            withBlock.StrConditionValue = CBData.BytePtrtoString((Byte*)((IntPtr)t + 34));
        }
        return dst;
    }

    // V9形式
    internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER9* SetLoggingSettingStructVer9(_LOGGINGSETTINGDATASTRUCT_VER9* t, LoggingSettingData src)
    {
        // unicode添加 start
        if (src.ICodePage == 0)
        {
            // 普通版
            (*(Int32*)((IntPtr)t + 6620)) = System.Text.Encoding.Default.CodePage;
        }
        else
        {
            (*(Int32*)((IntPtr)t + 6620)) = src.ICodePage;
        }
        // A code page of 0 in src has already been replaced by the system default code page.
        // Neither the block nor the shared static gets 0 from this method, and both are set before
        // any string is written.
        CSettingBinary.m_iUnitCodePage = (*(Int32*)((IntPtr)t + 6620));
        // unicode添加 end

        {
            // 从编辑数据为空数据情况进行数据更新
            int i;
            // First pass: every field gets the defaults of a new LoggingSettingData. Second pass:
            // src overwrites them. Blocks that the logging type skips in the second pass keep
            // these defaults instead of stale or uninitialised bytes.
            LoggingSettingData tempise = new LoggingSettingData();
            {
                // 采样位置记录名
                CBData.SetStruct((_STRING_32*)((IntPtr)t + 6588), tempise.StrLoggingName);
            }
            {
                // 数据更新准备
                // 采样的设备数据更新 
                for (i = 0; i < 128; i++)
                {
                    // Device entries are 41 bytes each, packed from offset 0, so entry 127 ends at
                    // 128*41 = 5248, where the logging type byte sits. The Int32 indexes follow
                    // the 75-byte interval block, from 5324; for example, index 2 is at 5332, and
                    // the last one ends at 5836, where the trigger block starts.
                    CBData.SetDeviceDataStruct((_DEVICEDATASTRUCT_7*)((IntPtr)t + i * 41), tempise.DeviceDataArray[i]);
                    *(Int32*)((IntPtr)t + 5324 + i * 4) = tempise.IDeviceDataIndexArray[i];
                }
                // 采样契机
                LoggingTypeData temptype = tempise.LoggingTypeData;
                *(sbyte*)((IntPtr)t + 5248) = (SByte)temptype.LoggingType;
                // 採取間隔
                CBData.SetStruct((_LOGGINGINTERVALDATASTRUCT_7*)((IntPtr)t + 5249), tempise.LoggingIntervalData);

                // トリガ条件
                CBData.SetStruct((_LOGGINGTRIGGERDATASTRUCT*)((IntPtr)t + 5836), tempise.LoggingTriggerData);
                // 指定期間ログ条件
                CBData.SetStruct((_LOGGINGSPECIFIEDPERIODSTRUCT*)((IntPtr)t + 5895), tempise.LoggingSpecifiedPeriodData);
                // トリガ記録データ数
                CBData.SetStruct((_LOGGINGLINEDATASTRUCT*)((IntPtr)t + 5936), tempise.LoggingLineData);
                // CSV出力条件
                CBData.SetStruct((_LOGGINGCSVDATASTRUCT*)((IntPtr)t + 5944), tempise.LoggingCsvData);

                // 保存条件
                CBData.SetStruct((_LOGGINGSAVEDATASTRUCT*)((IntPtr)t + 6539), tempise.LoggingSaveData);
                // 転送条件
                CBData.SetStruct((_LOGGINGFORWARDSETTING*)((IntPtr)t + 6624), tempise.LoggingForwardSetting);

                // 数据更新
                // 采样位置记录名
                CBData.SetStruct((_STRING_32*)((IntPtr)t + 6588), src.StrLoggingName);
            }
            {
                // 采样的设备数据更新 
                for (i = 0; i < 128; i++)
                {
                    // src.DeviceDataArray and src.IDeviceDataIndexArray are indexed 0 to 127 here,
                    // so each needs at least 128 entries.
                    CBData.SetDeviceDataStruct((_DEVICEDATASTRUCT_7*)((IntPtr)t + i * 41), src.DeviceDataArray[i]);
                    *(Int32*)((IntPtr)t + 5324 + i * 4) = src.IDeviceDataIndexArray[i];
                }
                // 采样契机
                LoggingTypeData temptype = src.LoggingTypeData;
                *(sbyte*)((IntPtr)t + 5248) = (SByte)temptype.LoggingType;
                // 采样间隔
                CBData.SetStruct((_LOGGINGINTERVALDATASTRUCT_7*)((IntPtr)t + 5249), src.LoggingIntervalData);

                // Trigger conditions and before/after record counts come from src only for trigger
                // logging. For any other type the first-pass defaults stay, so trigger values left
                // in src are not stored.
                if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    // トリガ条件
                    CBData.SetStruct((_LOGGINGTRIGGERDATASTRUCT*)((IntPtr)t + 5836), src.LoggingTriggerData);
                    // トリガ記録データ数
                    CBData.SetStruct((_LOGGINGLINEDATASTRUCT*)((IntPtr)t + 5936), src.LoggingLineData);
                }
                // The specified-period block at 5895 takes src values only for SpecifiedPeriodLog;
                // otherwise it keeps the defaults.
                if (src.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
                {
                    // 指定期間ログ条件
                    CBData.SetStruct((_LOGGINGSPECIFIEDPERIODSTRUCT*)((IntPtr)t + 5895), src.LoggingSpecifiedPeriodData);
                }

                // CSV出力条件
                CBData.SetStruct((_LOGGINGCSVDATASTRUCT*)((IntPtr)t + 5944), src.LoggingCsvData);
                // 保存条件
                CBData.SetStruct((_LOGGINGSAVEDATASTRUCT*)((IntPtr)t + 6539), src.LoggingSaveData);
                // 転送条件
                CBData.SetStruct((_LOGGINGFORWARDSETTING*)((IntPtr)t + 6624), src.LoggingForwardSetting);
            }
        }
        // The block is filled in place and the same pointer is returned.
        return t;
    }


    internal static unsafe LoggingSettingData GetLoggingSettingDataVer9(_LOGGINGSETTINGDATASTRUCT_VER9* t)
    {
        LoggingSettingData dst = new LoggingSettingData();
        dst.ICodePage = (*(Int32*)((IntPtr)t + 6620));
        // Published before the name at 6588 and the other strings are converted, and left set
        // after the call.
        CSettingBinary.m_iUnitCodePage = (*(Int32*)((IntPtr)t + 6620));
        dst.StrLoggingName = CBData.BytePtrtoString((Byte*)((IntPtr)t + 6588));
        int i = 0;
        // 采样的设备数据更新
        {
            // Two cursors walk the device array in 41-byte steps and the index array in 4-byte
            // steps; at i = 2 they point to t+82 and t+5332.
            Byte* pDevice = (Byte*)t;
            Byte* pIndex = (Byte*)((IntPtr)t + 5324);
            for (i = 0; i < 128; i++)
            {
                dst.DeviceDataArray[i] = CBData.GetDeviceDateStruct((_DEVICEDATASTRUCT_7*)pDevice);
                dst.IDeviceDataIndexArray[i] = *(Int32*)pIndex;
                pDevice = pDevice + 41;
                pIndex = pIndex + 4;
            }
        }
        // 采样契机
        dst.LoggingTypeData = new LoggingTypeData()
        {
            LoggingType = (LoggingType)Convert.ToInt32(*(SByte*)((IntPtr)t + 5248))
        };
        dst.LoggingIntervalData = CBData.GetStruct<LoggingIntervalData, _LOGGINGINTERVALDATASTRUCT_7>((_LOGGINGINTERVALDATASTRUCT_7*)((IntPtr)t + 5249));
        // トリガ条件
        dst.LoggingTriggerData = CBData.GetStruct<LoggingTriggerData, _LOGGINGTRIGGERDATASTRUCT>((_LOGGINGTRIGGERDATASTRUCT*)((IntPtr)t + 5836));
        // The trigger and specified-period blocks are read whatever the logging type. They hold
        // whatever the writer left there, which is the defaults when the type excluded them.
        dst.LoggingSpecifiedPeriodData = GetLoggingSpecifiedPeriodData((_LOGGINGSPECIFIEDPERIODSTRUCT*)((IntPtr)t + 5895));
        // トリガ記録データ数
        LoggingLineData lineData = new LoggingLineData();
        // Line data is read as two raw Int32 values at 5936 and 5940, the 8 bytes before the CSV
        // block at 5944.
        lineData.IBeforeTriggerRecordLineValue = *(Int32*)((IntPtr)t + 5936);
        lineData.IAfterTriggerRecordLineValue = *(Int32*)((IntPtr)t + 5940);
        dst.LoggingLineData = lineData;
        dst.LoggingCsvData = CBData.GetStruct<LoggingCsvData, _LOGGINGCSVDATASTRUCT>((_LOGGINGCSVDATASTRUCT*)((IntPtr)t + 5944));
        dst.LoggingSaveData = CBData.GetStruct<LoggingSaveData, _LOGGINGSAVEDATASTRUCT>((_LOGGINGSAVEDATASTRUCT*)((IntPtr)t + 6539));
        dst.LoggingForwardSetting = CBData.GetStruct<LoggingForwardSetting, _LOGGINGFORWARDSETTING>((_LOGGINGFORWARDSETTING*)((IntPtr)t + 6624));
        return dst;
    }


    internal static unsafe _FTPDATA_10* SetFtpDataStruct(_FTPDATA_10* t, FtpData src)
    {
        // Layout: server name, 64 bytes at 0; user name, 32 at 64; password, 128 at 96; directory,
        // 64 at 224; mode, a signed byte at 288; 289 bytes in all. Defaults from a new FtpData are
        // written first, so a null src leaves this default content.
        FtpData intialData = new FtpData();

        CBData.SetStruct((_STRING_64*)t, intialData.StrFtpServerName);
        CBData.SetStruct((_STRING_32*)((IntPtr)t + 64), intialData.StrLoginUserName);
        CBData.SetStruct((_STRING_128*)((IntPtr)t + 96), intialData.StrLoginPassword);
        // Only the address t+224 is needed here; it is reused for both directory writes.
        _FTPDATA_10* pFtpDataStruct = ((_FTPDATA_10*)((IntPtr)t + 224));
        CBData.SetStruct((_STRING_64*)pFtpDataStruct, intialData.StrDirectry);
        *(sbyte*)((IntPtr)t + 288) = (SByte)intialData.FtpModeType;

        // The default object is disposed only if FtpData implements IDisposable.
        IDisposable disposable = (object)intialData as IDisposable;
        if (disposable != null)
        {
            disposable.Dispose();
        }

        // With src null, the defaults written above are the final content.
        if (src != null)
        {
            // FTP情報
            CBData.SetStruct((_STRING_64*)t, src.StrFtpServerName);
            // FTP情報の起動ユーザー名
            CBData.SetStruct((_STRING_32*)((IntPtr)t + 64), src.StrLoginUserName);
            // FTP情報のログオンパスワード
            CBData.SetStruct((_STRING_128*)((IntPtr)t + 96), src.StrLoginPassword);
            // FTP情報で使用しているディレクトリ情報
            CBData.SetStruct((_STRING_64*)pFtpDataStruct, src.StrDirectry);
            // FTP情報のモード
            *(sbyte*)((IntPtr)t + 288) = (SByte)src.FtpModeType;
        }

        return t;
    }

    internal static unsafe FtpData GetFtpData(_FTPDATA_10* t)
    {
        FtpData dst = new FtpData();
        // Reads the same offsets SetFtpDataStruct writes.
        dst.StrFtpServerName = CBData.BytePtrtoString((byte*)t);
        dst.StrLoginUserName = CBData.BytePtrtoString((byte*)((IntPtr)t + 64));
        dst.StrLoginPassword = CBData.BytePtrtoString((byte*)((IntPtr)t + 96));
        dst.StrDirectry = CBData.BytePtrtoString((byte*)((IntPtr)t + 224));

        // The mode byte is widened through Int32 as a signed value before the enum cast.
        dst.FtpModeType = (FtpModeType)Convert.ToInt32(*(SByte*)((IntPtr)t + 288));

        return dst;
    }


    internal static unsafe _LOGGINGFORWARDSETTING_10* SetLoggingForwardSettingStruct(_LOGGINGFORWARDSETTING_10* t, LoggingForwardSetting src)
    {
        // Layout: enable flag byte at 0 (1 or 0), the 289-byte FTP block at 1, timeout Int32 at
        // 290, retry count Int32 at 294; 298 bytes in all. Defaults go in first, so a null src
        // leaves them.
        LoggingForwardSetting initialValue = new LoggingForwardSetting();
        *(sbyte*)t = (SByte)(initialValue.BTransferEnable ? 1 : 0);
        _FTPDATA_10* pftpSetting = (_FTPDATA_10*)((IntPtr)t + 1);
        // Even if the default FtpSetting is null, SetFtpDataStruct still writes FtpData defaults
        // into bytes 1 to 289.
        SetFtpDataStruct(pftpSetting, initialValue.FtpSetting);
        *(Int32*)((IntPtr)t + 290) = initialValue.ITimeOut;
        *(Int32*)((IntPtr)t + 294) = initialValue.IRetryTime;

        // Disposes the default object only when the type implements IDisposable.
        IDisposable disposable = (object)initialValue as IDisposable;
        if (disposable != null)
        {
            disposable.Dispose();
        }

        // Overwrites every default field, including the nested FTP block, through the same FTP
        // writer.
        if (src != null)
        {
            // 転送条件
            *(sbyte*)t = (SByte)(src.BTransferEnable ? 1 : 0);
            // FTP条件
            SetFtpDataStruct(pftpSetting, src.FtpSetting);
            // 打ち切り時間
            *(Int32*)((IntPtr)t + 290) = src.ITimeOut;
            // 再送回数
            *(Int32*)((IntPtr)t + 294) = src.IRetryTime;
        }

        return t;
    }

    internal static unsafe LoggingForwardSetting GetLoggingForwardSetting(_LOGGINGFORWARDSETTING_10* t)
    {
        LoggingForwardSetting src = new LoggingForwardSetting();
        // Any nonzero flag byte is read as true, not just 1.
        src.BTransferEnable = Convert.ToByte((!(*(SByte*)t == 0))) != 0;
        // The FTP block starts one byte in, right after the enable flag.
        src.FtpSetting = GetFtpData((_FTPDATA_10*)((IntPtr)t + 1));
        src.ITimeOut = *(Int32*)((IntPtr)t + 290);
        src.IRetryTime = *(Int32*)((IntPtr)t + 294);
        return src;
    }

    // V10形式
    internal static unsafe _LOGGINGSETTINGDATASTRUCT_VER10* SetLoggingSettingStructVer10(_LOGGINGSETTINGDATASTRUCT_VER10* t, LoggingSettingData src)
    {
        // unicode添加 start
        if (src.ICodePage == 0)
        {
            // 普通版
            (*(Int32*)((IntPtr)t + 6574)) = System.Text.Encoding.Default.CodePage;
        }
        else
        {
            (*(Int32*)((IntPtr)t + 6574)) = src.ICodePage;
        }
        // Same code page rule as version 9, at offset 6574, which is where the version 10 layout
        // puts it.
        CSettingBinary.m_iUnitCodePage = (*(Int32*)((IntPtr)t + 6574));
        // unicode添加 end

        {
            int i;
            // Same two-pass scheme as version 9, with a shifted layout. The interval block is 70
            // bytes, so the indexes start at 5319. There is no specified-period block, and the
            // forward settings use the version 10 writer.
            LoggingSettingData tempise = new LoggingSettingData();
            {
                // 采样位置记录名
                CBData.SetStruct((_STRING_32*)((IntPtr)t + 6542), tempise.StrLoggingName);
            }
            {
                // 数据更新准备
                // 采样的设备数据更新 
                for (i = 0; i < 128; i++)
                {
                    // Index i sits at 5319 + 4i; index 127 is at 5827 and ends at 5831, where the
                    // trigger block starts.
                    CBData.SetDeviceDataStruct((_DEVICEDATASTRUCT_8*)((IntPtr)t + i * 41), tempise.DeviceDataArray[i]);
                    *(Int32*)((IntPtr)t + 5319 + i * 4) = tempise.IDeviceDataIndexArray[i];
                }
                // 采样契机
                LoggingTypeData temptype = tempise.LoggingTypeData;
                *(sbyte*)((IntPtr)t + 5248) = (SByte)temptype.LoggingType;
                // 採取間隔
                CBData.SetStruct((_LOGGINGINTERVALDATASTRUCT*)((IntPtr)t + 5249), tempise.LoggingIntervalData);
                // トリガ条件
                CBData.SetStruct((_LOGGINGTRIGGERDATASTRUCT*)((IntPtr)t + 5831), tempise.LoggingTriggerData);
                // トリガ記録データ数
                CBData.SetStruct((_LOGGINGLINEDATASTRUCT*)((IntPtr)t + 5890), tempise.LoggingLineData);

                // CSV出力条件
                CBData.SetStruct((_LOGGINGCSVDATASTRUCT*)((IntPtr)t + 5898), tempise.LoggingCsvData);
                // 保存条件
                CBData.SetStruct((_LOGGINGSAVEDATASTRUCT*)((IntPtr)t + 6493), tempise.LoggingSaveData);
                // 転送条件
                SetLoggingForwardSettingStruct((_LOGGINGFORWARDSETTING_10*)((IntPtr)t + 6578), tempise.LoggingForwardSetting);

                // 数据更新
                // 采样位置记录名
                CBData.SetStruct((_STRING_32*)((IntPtr)t + 6542), src.StrLoggingName);
            }
            {
                // 采样的设备数据更新 
                for (i = 0; i < 128; i++)
                {
                    // src arrays are indexed 0 to 127 here, so each needs at least 128 entries.
                    CBData.SetDeviceDataStruct((_DEVICEDATASTRUCT_8*)((IntPtr)t + i * 41), src.DeviceDataArray[i]);
                    *(Int32*)((IntPtr)t + 5319 + i * 4) = src.IDeviceDataIndexArray[i];
                }
                // 采样契机
                LoggingTypeData temptype = src.LoggingTypeData;
                *(sbyte*)((IntPtr)t + 5248) = (SByte)temptype.LoggingType;
                // 采样间隔
                CBData.SetStruct((_LOGGINGINTERVALDATASTRUCT*)((IntPtr)t + 5249), src.LoggingIntervalData);
                // Only trigger logging has a type-specific block in this layout; other types keep
                // the default trigger and line data.
                if (src.LoggingTypeData.LoggingType == LoggingType.Trigger)
                {
                    // トリガ条件
                    CBData.SetStruct((_LOGGINGTRIGGERDATASTRUCT*)((IntPtr)t + 5831), src.LoggingTriggerData);
                    // トリガ記録データ数
                    CBData.SetStruct((_LOGGINGLINEDATASTRUCT*)((IntPtr)t + 5890), src.LoggingLineData);
                }
                // CSV出力条件
                CBData.SetStruct((_LOGGINGCSVDATASTRUCT*)((IntPtr)t + 5898), src.LoggingCsvData);
                // 保存条件
                CBData.SetStruct((_LOGGINGSAVEDATASTRUCT*)((IntPtr)t + 6493), src.LoggingSaveData);
                // 転送条件
                SetLoggingForwardSettingStruct((_LOGGINGFORWARDSETTING_10*)((IntPtr)t + 6578), src.LoggingForwardSetting);
            }

            // ファイル保存拡張機能のデータを他のデータタイプから抽出・保存して渡す
            // データ保存位置：位置6876（1バイト）
            ((*(Byte*)((IntPtr)t + 6876))) = (Byte)src.LoggingSaveData.BFormatSettingEnable;
            // The format flag at 6876, the 64-byte format string at 6877 and the extended-forward
            // byte at 6941 follow the 298-byte forward block (6578 + 298 = 6876). They are written
            // only from src, with no default pass, so src.LoggingSaveData and
            // src.LoggingForwardSetting are read unconditionally here.
            CBData.SetStruct((_STRING_64*)((IntPtr)t + 6877), src.LoggingSaveData.strSaveFileFormat);

            // データ保存位置：位置6941（1バイト）
            ((*(Byte*)((IntPtr)t + 6941))) = src.LoggingForwardSetting.BExtendForwardSetting;
        }
        // Returns the same pointer after filling the block in place.
        return t;
    }


    #endregion
}
