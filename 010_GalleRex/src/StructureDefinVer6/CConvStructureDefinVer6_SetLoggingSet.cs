/*
 * Converts the whole version-6 logging definition: code page, definition name, 128 device slots
 * with their index values, logging and file type, interval, trigger and line counts, CSV, save and
 * forwarding settings. Writing sets the code page first. It then makes a default pass from a new
 * LoggingSettingData and a second pass from the source over the same record, so sections the
 * source pass skips keep their defaults. Each pass walks indices 0 to 127 of the device and index
 * arrays, so the source arrays must hold at least 128 entries, and a null device entry becomes an
 * empty slot. Both directions set the static CSettingBinary2.m_iUnitCodePage, which stays set
 * after the call until the next conversion replaces it.
 */
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;
using StructureDefinVer1;
using StructureDefinVer5;

namespace StructureDefinVer6
{
    /// <summary>
    /// LoggingSettings定義ファイルver6用 C#⇔C++ configuration converter class
    /// </summary>
    public unsafe class CConvStructureDefinVer6_SetLoggingSet
    {
        public static _LOGGINGSETTINGDATASTRUCT_VER6* ToCLoggingSetting( _LOGGINGSETTINGDATASTRUCT_VER6* s, LoggingSettingData src )
        {
            //サンプル要）データ取得時に、codepageを指定するには、CSettingBinary2クラスのm_iUnitCodePageをセットする方法しかない。
            if ( src.ICodePage == 0 )
            {
                // When the source code page is zero, the system default ANSI code page is stored,
                // both in the record and in the shared static, before any name or device text
                // below is written.
                s->ICodePage = System.Text.Encoding.Default.CodePage;
                CSettingBinary2.m_iUnitCodePage = s->ICodePage;
            }
            else
            {
                s->ICodePage = src.ICodePage;
                CSettingBinary2.m_iUnitCodePage = s->ICodePage;
            }


            //サンプル要）必要最小限な初期化
            LoggingSettingData t = new LoggingSettingData();

            //定義ファイル名
            CConvStructureDefinVer6_SetAb.ToCAb( ( _AB_DEVICE_6* )( &( s->stStrLoggingName ) ), t.StrLoggingName );

            //収集デバイス
            for ( int i = 0; i < 128; i++ )
            {
                //ディバイスデータ
                CConvStructureDefinVer6_SetDevice.ToCDevice( ( _DEVICEDATASTRUCT_6* )( s->stDeviceDateTriggerArray[i] ), t.DeviceDataArray[i] );
                //ディバイスデータのIndex
                s->iDeviceDateTriggerIndexArray[i] = t.IDeviceDataIndexArray[i];
            }

            //ログ設定
            _LOGGINGTYPEDATASTRUCT* a = ( _LOGGINGTYPEDATASTRUCT* )( &( s->stLogSetting ) );
            // The logging-type pointer a is kept and reused by the source pass below.
            LoggingTypeData e = t.LoggingTypeData;
            a->_nLoggingType = ( sbyte )e.LoggingType;
            a->_nFileType = ( sbyte )e.FileType;


            //間隔設定
            CConvStructureDefinVer1_SetLoggingIntervalData.ToCLoggingIntervalData( ( _LOGGINGINTERVALDATASTRUCT* )( &( s->stLoggingIntervalData ) ), t.LoggingIntervalData );

            //トリガ設定
            CConvStructureDefinVer1_SetLoggingTriggerData.ToCLoggingTriggerData( ( _LOGGINGTRIGGERDATASTRUCT* )( &( s->stLoggingTriggerData ) ), t.LoggingTriggerData );
            // Trigger and line defaults are always written here, because the source pass
            // overwrites them only for trigger logging.
            CConvStructureDefinVer1_SetLoggingLineData.ToCLoggingLineData( ( _LOGGINGLINEDATASTRUCT* )( &( s->stLoggingLineData ) ), t.LoggingLineData );

            //csv設定
            CConvStructureDefinVer1_SetLoggingCsvData.ToCLoggingCsvData( ( _LOGGINGCSVDATASTRUCT* )( &( s->stLoggingCsvData ) ), t.LoggingCsvData );

            //保存設定
            CConvStructureDefinVer1_SetLoggingSaveData.ToCLoggingSaveData( ( _LOGGINGSAVEDATASTRUCT* )( &( s->stLoggingSaveData ) ), t.LoggingSaveData );
            // Forwarding defaults are written here. Unlike the version-5 path there is no flag
            // check, and the source pass always overwrites this block.
            CConvStructureDefinVer5_SetLoggingForwardSetting.ToCLoggingForwardSetting( ( _LOGGINGFORWARDSETTING* )( &( s->stLoggingForwardSetting ) ), t.LoggingForwardSetting );
            // ここまでサンプル要）必要最小限な初期化

            //定義ファイル名
            CConvStructureDefinVer6_SetAb.ToCAb( ( _AB_DEVICE_6* )( &( s->stStrLoggingName ) ), src.StrLoggingName );

            //収集デバイス
            for ( int i = 0; i < 128; i++ )
            {
                //ディバイスデータ
                CConvStructureDefinVer6_SetDevice.ToCDevice( ( _DEVICEDATASTRUCT_6* )( s->stDeviceDateTriggerArray[i] ), src.DeviceDataArray[i] );
                //ディバイスデータのIndex
                s->iDeviceDateTriggerIndexArray[i] = src.IDeviceDataIndexArray[i];
            }

            //ログ設定
            LoggingTypeData g = src.LoggingTypeData;
            // Enum values are narrowed to sbyte, so a value outside -128..127 wraps.
            a->_nLoggingType = ( sbyte )g.LoggingType;
            a->_nFileType = ( sbyte )g.FileType;

            //間隔設定
            CConvStructureDefinVer1_SetLoggingIntervalData.ToCLoggingIntervalData( ( _LOGGINGINTERVALDATASTRUCT* )( &( s->stLoggingIntervalData ) ), src.LoggingIntervalData );

            //トリガ設定
            if ( src.LoggingTypeData.LoggingType == LoggingType.Trigger )
            {
                // For example, with interval logging the source's trigger and line settings are
                // ignored, and the record keeps the defaults written above.
                CConvStructureDefinVer1_SetLoggingTriggerData.ToCLoggingTriggerData( ( _LOGGINGTRIGGERDATASTRUCT* )( &( s->stLoggingTriggerData ) ), src.LoggingTriggerData );
                CConvStructureDefinVer1_SetLoggingLineData.ToCLoggingLineData( ( _LOGGINGLINEDATASTRUCT* )( &( s->stLoggingLineData ) ), src.LoggingLineData );
            }

            //csv設定
            CConvStructureDefinVer1_SetLoggingCsvData.ToCLoggingCsvData( ( _LOGGINGCSVDATASTRUCT* )( &( s->stLoggingCsvData ) ), src.LoggingCsvData );

            //保存設定
            CConvStructureDefinVer1_SetLoggingSaveData.ToCLoggingSaveData( ( _LOGGINGSAVEDATASTRUCT* )( &( s->stLoggingSaveData ) ), src.LoggingSaveData );
            CConvStructureDefinVer5_SetLoggingForwardSetting.ToCLoggingForwardSetting( ( _LOGGINGFORWARDSETTING* )( &( s->stLoggingForwardSetting ) ), src.LoggingForwardSetting );

            return s;
        }

        public static LoggingSettingData ToCSharpLoggingSetting( _LOGGINGSETTINGDATASTRUCT_VER6* s )
        {
            // A zero code page is replaced by 932 and written back into the record passed in, so
            // the caller's buffer changes.
            if ( s->ICodePage == 0 )
            {
                s->ICodePage = 932;
            }

            var t = new LoggingSettingData();
            t.ICodePage = s->ICodePage;
            // This is set before the name and device text below are read.
            CSettingBinary2.m_iUnitCodePage = s->ICodePage;

            t.StrLoggingName = CConvStructureDefinVer6_SetAb.ToCSharpAb( ( _AB_DEVICE_6* )( &( s->stStrLoggingName ) ) );

            int i = 0;
            // Every slot is read. Empty slots come back as null from the device reader, which
            // keeps positions aligned with the index array.
            for ( i = 0; i < 128; i++ )
            {
                t.DeviceDataArray[i] = CConvStructureDefinVer6_SetDevice.ToCSharp( ( _DEVICEDATASTRUCT_6* )( s->stDeviceDateTriggerArray[i] ) );
                t.IDeviceDataIndexArray[i] = s->iDeviceDateTriggerIndexArray[i];
            }
            var a = new LoggingTypeData();
            a.LoggingType = ( LoggingType )( s->stLogSetting._nLoggingType );
            a.FileType = ( FileType )( s->stLogSetting._nFileType );
            t.LoggingTypeData = a;

            t.LoggingIntervalData = CConvStructureDefinVer1_SetLoggingIntervalData.ToCSharpLoggingIntervalData( ( _LOGGINGINTERVALDATASTRUCT* )( &( s->stLoggingIntervalData ) ) );
            // Trigger data is read whatever the logging type, so a non-trigger record still yields
            // the stored trigger values.
            t.LoggingTriggerData = CConvStructureDefinVer1_SetLoggingTriggerData.ToCSharpLoggingTriggerData( ( _LOGGINGTRIGGERDATASTRUCT* )( &( s->stLoggingTriggerData ) ) );
            // Line counts are copied field by field here instead of through a converter; only the
            // before-trigger and after-trigger values are taken.
            var b = new LoggingLineData();
            b.IBeforeTriggerRecordLineValue = s->stLoggingLineData._iBeforeTrigger;
            b.IAfterTriggerRecordLineValue = s->stLoggingLineData._iAfterTrigger;
            t.LoggingLineData = b;
            t.LoggingCsvData = CConvStructureDefinVer1_SetLoggingCsvData.ToCSharpLoggingCsvData( ( _LOGGINGCSVDATASTRUCT* )( &( s->stLoggingCsvData ) ) );
            t.LoggingSaveData = CConvStructureDefinVer1_SetLoggingSaveData.ToCSharpLoggingSaveData( ( _LOGGINGSAVEDATASTRUCT* )( &( s->stLoggingSaveData ) ) );
            // Forwarding is read without a flag check, as on the write side.
            t.LoggingForwardSetting = CConvStructureDefinVer5_SetLoggingForwardSetting.ToCSharp( ( _LOGGINGFORWARDSETTING* )( &( s->stLoggingForwardSetting ) ) );

            return t;
        }
    }
}
