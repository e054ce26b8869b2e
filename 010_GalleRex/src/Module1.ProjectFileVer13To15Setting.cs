/*
 * Converts logging settings between the fixed-layout unmanaged structures of project file versions
 * 13, 14 and 15 and the managed LoggingSettingData, FtpData and LoggingForwardSetting classes.
 * Readers take a struct pointer, build a new managed object field by field and hand each
 * sub-structure to a version-specific helper. Writers fill a caller-supplied struct and return the
 * same pointer. Each writer first stores the values of a freshly constructed default object and
 * then overwrites them from the source, so a skipped field or a null FTP or forward source leaves
 * defaults in place. Both logging converters set the static CSettingBinary2.m_iUnitCodePage before
 * any name string is read or written.
 */
using System;
using System.Text;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer11;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer12;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer13;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer14;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer15;

using static GalleRex.Elvivia.RALNODEX_LLUTL.J_Work.Module.WindowsFile;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer10;


    /// <summary>
    /// モジュールクラス
    /// </summary>
    partial class Module1
    {
        /// <summary>
        /// ロギング設定構造情報→ロギング設定情報クラス変換
        /// </summary>
        /// <param name="s">ロギング設定構造体（Ver.13）</param>
        /// <returns>ロギング設定情報クラス</returns>
        unsafe static LoggingSettingData CreateLoggingSettingData(
            _LOGGINGSETTINGDATASTRUCT_VER13* s)
        {
            LoggingSettingData loggingSettingData = new LoggingSettingData();

            //ロギング設定ファイルのコードページ情報
            //（設定情報が無い場合はShift_JIS）
            if (s->ICodePage == 0)
            {
                // The default is written back into the caller's structure, so the input is
                // modified as well as read.
                s->ICodePage = Constant.CodePage_ShiftJIS;
            }

            loggingSettingData.ICodePage = s->ICodePage;
            // This is a static field, so it keeps this code page after the method returns and is
            // shared with whatever runs next in the process.
            CSettingBinary2.m_iUnitCodePage = s->ICodePage;

            //ロギング名
            loggingSettingData.StrLoggingName = WindowsFileCall.GetStringSafety(s->SzLoggingName);

            //ロギング対象デバイスデータ
            for (int iIndex = 0; iIndex < 128; ++iIndex)
            {
                // The version 13 struct holds exactly 128 device slots, and they are read with the
                // version 9 device layout. Slot i of the device array and slot i of the index
                // array are copied together, so positions in the two arrays stay paired.
                DeviceData d = GetDeviceDataVer9(s->_SLogDevice[iIndex]);
                loggingSettingData.DeviceDataArray[iIndex] = d;
                loggingSettingData.IDeviceDataIndexArray[iIndex] = s->IDeviceDataIndex[iIndex];
            }

            //ロギングタイプ
            LoggingTypeData loggingTypeData = new LoggingTypeData();
            {
                // The raw bytes are cast straight to the enums without a range check, so a byte
                // with no matching member becomes an unnamed enum value.
                loggingTypeData.LoggingType = (LoggingType)s->UcLoggingType;
                loggingTypeData.FileType = (FileType)s->UcCsvType;
            }
            loggingSettingData.LoggingTypeData = loggingTypeData;

            //ロギング間隔
            loggingSettingData.LoggingIntervalData = StructToLoggingInterval(&s->_SLogIntervalSetting);

            //ロギングトリガ
            loggingSettingData.LoggingTriggerData = StructToLoggingTrigger(&s->_SLogTriggerSetting);

            //出力ライン数設定
            LoggingLineData loggingLineData = new LoggingLineData();
            {
                // The forward line count becomes the number of lines recorded before the trigger,
                // and the backward line count becomes the number recorded after it.
                loggingLineData.IBeforeTriggerRecordLineValue = s->IForwardLine;
                loggingLineData.IAfterTriggerRecordLineValue = s->IBackwardLine;
            }
            loggingSettingData.LoggingLineData = loggingLineData;

            //CSVデータ
            loggingSettingData.LoggingCsvData = ToLoggingCsvData(&s->_SLogCsvSetting);

            //保存設定
            loggingSettingData.LoggingSaveData = GetLoggingSaveDataVer13(&s->_SLogSaveSetting);

            //転送先設定取得
            loggingSettingData.LoggingForwardSetting = GetLoggingForwardSettingVer9(&s->_SLogForwardSetting);

            //保存設定情報
            loggingSettingData.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)s->BFormatSettingEnable;
            // These assignments must stay after the save and forward objects are created above.
            // Those helpers return new objects, and moving these lines earlier would have their
            // values replaced.
            loggingSettingData.LoggingSaveData.strSaveFileFormat = WindowsFileCall.GetStringSafety(s->szSaveFileFormat);
            loggingSettingData.LoggingForwardSetting.BExtendForwardSetting = s->BExtendForwardSetting;

            return loggingSettingData;
        }


        /// <summary>
        /// ロギング設定情報クラス →　ロギング設定構造情報変換
        /// </summary>
        /// <param name="s">値を取得するロギング設定構造体（Ver.14）のポインタ</param>
        /// <param name="src">ロギング設定情報クラス</param>
        /// <returns>ロギング設定構造体のポインタ</returns>
        unsafe static _LOGGINGSETTINGDATASTRUCT_VER14* SetLoggingSettingDataVer14(
            _LOGGINGSETTINGDATASTRUCT_VER14* s, LoggingSettingData src)
        {
            // Default settings object whose values are written to the struct first, so any field
            // the second pass below does not write keeps a defined default.
            LoggingSettingData t;

            //ロギング設定ファイルのコードページ情報
            //（設定情報が無い場合はシステム既定のコードページ）
            if (src.ICodePage == 0)
            {
                // On write an unset code page becomes the system default code page, while both
                // readers in this class turn an unset code page into Shift_JIS.
                s->ICodePage = System.Text.Encoding.Default.CodePage;
            }
            else
            {
                s->ICodePage = src.ICodePage;
            }

            // Set before any string is written to the struct, the same as in the readers.
            CSettingBinary2.m_iUnitCodePage = s->ICodePage;

            //ロギング設定データ作成
            t = new LoggingSettingData();
            {
                //ロギング名
                WindowsFileCall.SetStringSafety(s->SzLoggingName,
                    t.StrLoggingName);

                //ロギング対象デバイスデータ
                for (int i = 0; i < 128; ++i)
                {
                    // First pass, with defaults: all 128 device slots and their indexes are
                    // written from the default object, then written again from src below.
                    SetDeviceDataVer12(s->_SLogDevice[i],
                        t.DeviceDataArray[i]);
                    s->IDeviceDataIndex[i] = t.IDeviceDataIndexArray[i];
                }

                //ロギングタイプ
                SetLoggingTypeData(ref s->_SLogTypeData,
                    t.LoggingTypeData);

                //ロギング間隔
                SetLoggingIntervalData(ref s->_SLogIntervalSetting,
                    t.LoggingIntervalData);

                //ロギングトリガー
                SetLoggingTriggerData(ref s->_SLogTriggerSetting,
                    t.LoggingTriggerData);

                //出力ライン数設定
                ToLoggingLineDataStructure(&s->_SLogLinSetting,
                    t.LoggingLineData);

                //CSVデータ設定
                SetLoggingCsvData(ref s->_SLogCsvSetting,
                    t.LoggingCsvData);

                //保存設定
                SetLoggingSaveDataVer13(&s->_SLogSaveSetting,
                    t.LoggingSaveData);

                //転送先設定
                SetLoggingForwardSettingVer15(&s->_SLogForwardSetting,
                    t.LoggingForwardSetting);
            }

            //CRC値情報を未設定に
            s->BGvlLoadCRC = 0;
            // Both CRC flags and values start at zero. They become nonzero only if src carries a
            // CRC further down, so a missing CRC is stored with its flag at 0.
            s->BProgramFileCRC = 0;
            s->LGvlLoadCRC = 0;
            s->LProgramFileCRC = 0;

            //****************
            //以降　個別設定
            WindowsFileCall.SetStringSafety(s->SzLoggingName,
                src.StrLoggingName);


            //ロギング対象デバイスデータ
            for (int i = 0; i < 128; ++i)
            {
                // Second pass, with the caller's settings: each of the 128 slots is overwritten
                // from src, so src must supply arrays of at least 128 entries.
                SetDeviceDataVer12(s->_SLogDevice[i],
                    src.DeviceDataArray[i]);
                s->IDeviceDataIndex[i] = src.IDeviceDataIndexArray[i];
            }

            //ロギングタイプ
            SetLoggingTypeData(ref s->_SLogTypeData,
                src.LoggingTypeData);

            //ロギング間隔
            SetLoggingIntervalData(ref s->_SLogIntervalSetting,
                src.LoggingIntervalData);

            //トリガ指定による記録の場合の設定情報
            if (src.LoggingTypeData.LoggingType ==
                LoggingType.Trigger)
            {
                //ロギングトリガー
                SetLoggingTriggerData(ref s->_SLogTriggerSetting,
                    src.LoggingTriggerData);

                //出力ライン数設定
                ToLoggingLineDataStructure(&s->_SLogLinSetting,
                    src.LoggingLineData);
            }

            //CSVデータ設定
            SetLoggingCsvData(ref s->_SLogCsvSetting,
                src.LoggingCsvData);

            //保存設定
            SetLoggingSaveDataVer13(&s->_SLogSaveSetting,
                src.LoggingSaveData);

            //転送先設定
            SetLoggingForwardSettingVer15(&s->_SLogForwardSetting,
                src.LoggingForwardSetting);

            //保存設定情報
            s->BFormatSettingEnable = (byte)src.LoggingSaveData.BFormatSettingEnable;
            // The format flag and format string are stored in top-level struct fields, not in the
            // save-setting sub-structure written just above.
            WindowsFileCall.SetStringSafety(s->szSaveFileFormat, src.LoggingSaveData.strSaveFileFormat);
            s->BExtendForwardSetting = src.LoggingForwardSetting.BExtendForwardSetting;


            //プログラムファイルのCRC値情報の設定
            if (src.GvlCRC != null)
            {
                s->BGvlLoadCRC = 1;
                // The CRC is cast to the struct's long field and back to ulong by the reader. In
                // an unchecked context the 64-bit pattern is kept, so a value above long.MaxValue
                // is stored as a negative number and reads back unchanged.
                s->LGvlLoadCRC = (long)src.GvlCRC;
            }
            if (src.ProgramFileCRC != null)
            {
                s->BProgramFileCRC = 1;
                s->LProgramFileCRC = (long)src.ProgramFileCRC;
            }

            // Returns the same pointer it was given, so a caller can write and pass on the struct
            // in one expression.
            return s;
        }

        /////////////////////////



        /// <summary>
        /// ロギング設定構造情報→ロギング設定情報クラス変換
        /// </summary>
        /// <param name="s">ロギング設定構造体（Ver.14）</param>
        /// <returns>ロギング設定情報クラス</returns>
        unsafe static LoggingSettingData CreateLoggingSettingData(
            _LOGGINGSETTINGDATASTRUCT_VER14* s)
        {
            LoggingSettingData loggingSettingData = new LoggingSettingData();

            //ロギング設定ファイルのコードページ情報
            //（設定情報が無い場合はShift_JIS）
            if (s->ICodePage == 0)
            {
                s->ICodePage = Constant.CodePage_ShiftJIS;
            }

            loggingSettingData.ICodePage = s->ICodePage;
            CSettingBinary2.m_iUnitCodePage = s->ICodePage;

            //ロギング名
            loggingSettingData.StrLoggingName = WindowsFileCall.GetStringSafety(s->SzLoggingName);

            //ロギング対象デバイスデータ
            for (int iIndex = 0; iIndex < 128; ++iIndex)
            {
                // Unlike the version 13 reader, device slots here use the version 12 layout, and
                // the type, interval, trigger and CSV settings come from nested structures through
                // the Get helpers.
                DeviceData d = GetDeviceDataVer12(s->_SLogDevice[iIndex]);
                loggingSettingData.DeviceDataArray[iIndex] = d;
                loggingSettingData.IDeviceDataIndexArray[iIndex] = s->IDeviceDataIndex[iIndex];
            }


            //ロギングタイプ
            loggingSettingData.LoggingTypeData = GetLoggingTypeData(ref s->_SLogTypeData);

            //ロギング間隔
            loggingSettingData.LoggingIntervalData = GetLoggingIntervalData(ref s->_SLogIntervalSetting);

            //ロギングトリガ
            loggingSettingData.LoggingTriggerData = GetLoggingTriggerData(ref s->_SLogTriggerSetting);

            //出力ライン数設定
            LoggingLineData loggingLineData = new LoggingLineData();
            {
                loggingLineData.IBeforeTriggerRecordLineValue = s->IForwardLine;
                loggingLineData.IAfterTriggerRecordLineValue = s->IBackwardLine;
            }
            loggingSettingData.LoggingLineData = loggingLineData;

            //CSVデータ
            loggingSettingData.LoggingCsvData = GetLoggingCsvData(ref s->_SLogCsvSetting);

            //保存設定
            loggingSettingData.LoggingSaveData = GetLoggingSaveDataVer13(&s->_SLogSaveSetting);

            //転送先設定取得
            loggingSettingData.LoggingForwardSetting = CreateLoggingForwardSetting(&s->_SLogForwardSetting);

            //保存設定情報
            loggingSettingData.LoggingSaveData.BFormatSettingEnable = (SaveFileSettingType)s->BFormatSettingEnable;
            loggingSettingData.LoggingSaveData.strSaveFileFormat = WindowsFileCall.GetStringSafety(s->szSaveFileFormat);
            loggingSettingData.LoggingForwardSetting.BExtendForwardSetting = s->BExtendForwardSetting;

            //プログラムファイルのCRC値情報の取得
            if (s->BGvlLoadCRC != 0)
            {
                loggingSettingData.GvlCRC = (ulong)s->LGvlLoadCRC;
            }
            if (s->BProgramFileCRC != 0)
            {
                loggingSettingData.ProgramFileCRC = (ulong)s->LProgramFileCRC;
            }


            return loggingSettingData;
        }

        /////////////////////////////////
        // ファイル転送用

        /// <summary>
        /// FTPのデータ定義情報クラス→FTPのデータ定義構造情報変換
        /// </summary>
        /// <param name="s">値を取得するFTPのデータ定義構造体（Ver.15）のポインタ</param>
        /// <param name="src">FTPのデータ定義情報クラス</param>
        /// <returns>FTPのデータ定義構造体のポインタ</returns>
        unsafe static _FTPDATA_15* SetFtpDataVer15(
            _FTPDATA_15* s, FtpData src)
        {
            // A default FtpData is written first, so a null src still leaves every field of the
            // struct set, with the default values.
            FtpData t = new FtpData();
            {
                s->Type = (byte)t.FtpServerType;
                s->Port = t.IPortNumber;

                WindowsFileCall.SetStringSafety(s->Server, t.StrFtpServerName);
                WindowsFileCall.SetStringSafety(s->User, t.StrLoginUserName);
                WindowsFileCall.SetStringSafety(s->Pass, t.StrLoginPassword);
                WindowsFileCall.SetStringSafety(s->Dir, t.StrDirectry);

                s->ModeType = (byte)t.FtpModeType;
            }

            //**************
            if (src != null)
            {
                // With a non-null src every field is written again. Enum values are narrowed to a
                // byte, so a value above 255 keeps only its low byte.
                s->Type = (byte)src.FtpServerType;
                s->Port = src.IPortNumber;

                WindowsFileCall.SetStringSafety(s->Server, src.StrFtpServerName);
                WindowsFileCall.SetStringSafety(s->User, src.StrLoginUserName);
                WindowsFileCall.SetStringSafety(s->Pass, src.StrLoginPassword);
                WindowsFileCall.SetStringSafety(s->Dir, src.StrDirectry);

                s->ModeType = (byte)src.FtpModeType;
            }

            return s;
        }



        /// <summary>
        /// FTPのデータ定義構造情報→FTPのデータ定義情報クラス変換
        /// </summary>
        /// <param name="s">FTPのデータ定義構造体（Ver.15）</param>
        /// <returns>FTPのデータ定義情報クラス</returns>
        unsafe static FtpData CreateFtpData(_FTPDATA_15* s)
        {
            FtpData ftpData = new FtpData();

            // The type and mode bytes are cast back to their enums without a range check. The
            // strings are read through GetStringSafety, the counterpart of the SetStringSafety
            // calls in the writer.
            ftpData.FtpServerType = (FtpServerType)s->Type;
            ftpData.IPortNumber = s->Port;
            ftpData.StrFtpServerName = WindowsFileCall.GetStringSafety(s->Server);
            ftpData.StrLoginUserName = WindowsFileCall.GetStringSafety(s->User);
            ftpData.StrLoginPassword = WindowsFileCall.GetStringSafety(s->Pass);
            ftpData.StrDirectry = WindowsFileCall.GetStringSafety(s->Dir);

            ftpData.FtpModeType = (FtpModeType)s->ModeType;

            return ftpData;
        }


        /// <summary>
        /// ロギング転送先設定情報クラス→ロギング転送先設定構造情報変換
        /// </summary>
        /// <param name="s">ロギング転送先設定構造体（Ver.15）のポインタ</param>
        /// <param name="src">ロギング転送先設定情報クラス</param>
        /// <returns>ロギング転送先設定構造体のポインタ</returns>
        unsafe static _LOGGINGFORWARDSETTING_15* SetLoggingForwardSettingVer15(
            _LOGGINGFORWARDSETTING_15* s, LoggingForwardSetting src)
        {
            LoggingForwardSetting t = new LoggingForwardSetting();

            // Booleans are stored as 1 or 0; the reader below treats any nonzero byte as true.
            s->BTransferEnable = t.BTransferEnable == true ? (byte)1 : (byte)0;

            // ファイル転送用
            SetFtpDataVer15(&s->FtpSetting, t.FtpSetting);

            s->ITimeOut = t.ITimeOut;
            s->IRetryTime = t.IRetryTime;
            s->BMatchDirectoryConfigurationEnable = t.BMatchDirectoryConfigurationEnable == true ? (byte)1 : (byte)0;
            s->BDeleteFileEnable = t.BDeleteFileEnable == true ? (byte)1 : (byte)0;

            //**************

            if (src != null)
            {
                // When src is null the defaults written above remain. When src is not null but its
                // FtpSetting is null, the nested call still leaves default FTP values.
                s->BTransferEnable = src.BTransferEnable == true ? (byte)1 : (byte)0;

                // ファイル転送用
                SetFtpDataVer15(&s->FtpSetting, src.FtpSetting);

                s->ITimeOut = src.ITimeOut;
                s->IRetryTime = src.IRetryTime;
                s->BMatchDirectoryConfigurationEnable = src.BMatchDirectoryConfigurationEnable == true ? (byte)1 : (byte)0;
                s->BDeleteFileEnable = src.BDeleteFileEnable == true ? (byte)1 : (byte)0;
            }

            return s;
        }
        /// <summary>
        /// ロギング転送先設定構造情報→ロギング転送先設定情報クラス変換
        /// </summary>
        /// <param name="s">ロギング転送先設定構造体（Ver.15）</param>
        /// <returns>ロギング転送先設定情報クラス</returns>
        unsafe static LoggingForwardSetting CreateLoggingForwardSetting(_LOGGINGFORWARDSETTING_15* s)
        {
            LoggingForwardSetting loggingForwardSetting = new LoggingForwardSetting();

            // Any nonzero byte counts as enabled; for example 2 reads as true, and a later write
            // stores it as 1.
            loggingForwardSetting.BTransferEnable = s->BTransferEnable == 0 ? false : true;

            // ファイル転送用
            loggingForwardSetting.FtpSetting = CreateFtpData(&s->FtpSetting);

            loggingForwardSetting.ITimeOut = s->ITimeOut;
            loggingForwardSetting.IRetryTime = s->IRetryTime;
            loggingForwardSetting.BMatchDirectoryConfigurationEnable = s->BMatchDirectoryConfigurationEnable == 0 ? false : true;
            loggingForwardSetting.BDeleteFileEnable = s->BDeleteFileEnable == 0 ? false : true;

            return loggingForwardSetting;
        }

    }
