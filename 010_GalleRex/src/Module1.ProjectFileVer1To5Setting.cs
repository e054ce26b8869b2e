/*
 * Converts logging settings, FTP settings and transfer settings between the managed data objects
 * and the `ProjectFileVer1`, `ProjectFileVer2` and `ProjectFileVer5` structs reached through raw
 * pointers. Each `ToStruct` overload first writes the values of a freshly constructed default
 * object and then overwrites them from `src`, so anything the second pass skips keeps its default.
 * Each `ToData` overload builds a new object, turning nonzero flag bytes into true. The
 * logging-setting overloads hand their sub-blocks to the `Ver1` block writers and readers, and
 * they set the shared `CSettingBinary2.m_iUnitCodePage` before any string is read or written.
 */
using System;
using System.Text;

    internal partial class Module1
    {

        #region unsafe

        #region Loggingデータ

        #region グループ
        /// <summary>
        /// Reads the save block straight from the struct's lowercase fields into a new
        /// `LoggingSaveData`. The logging-setting readers below use it for their save block instead
        /// of a separate block reader.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSaveData ToData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1._LOGGINGSAVEDATASTRUCT* s)
        {
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSaveData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSaveData();
            data.StrFileName = ReadString(&s->szFileName);
            // Enum fields are cast directly from their stored byte, with no range check, so an
            // unknown byte becomes an unnamed enum value instead of failing.
            data.FileChangeType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileChangeType)s->ucFileChangeType;
            data.ILineSize = s->iLineSize;
            data.IFileSize = s->iFileSize;
            // Any nonzero byte reads as true. For example, 1 and 255 both give true, and only 0
            // gives false.
            data.BFileAddName = (s->ucFileAddName != 0);
            data.BFileAddDate = (s->ucFileAddDate != 0);
            data.BFileAddTime = (s->ucFileAddTime != 0);
            data.IFileCount = s->iFileCount;
            data.FileExcessType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileExcessType)s->ucFileExcessType;
            data.SaveFileNameDateType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.SaveFileNameDateType)s->ucSaveFileNameDateType;
            data.strSaveFileFormat = ReadString(&s->szSaveFileFormat);
            data.BFolderAddDate = (s->ucFolderAddDate != 0);
            data.BFolderAddTime = (s->ucFolderAddTime != 0);
            return data;
        }

        /// <summary>
        /// Writes a whole logging setting into a `Ver1` struct. A null `src` only clears
        /// `ucUseFlag` and returns, leaving every other field as it was in memory. The matching
        /// `ToData` reader returns null for that flag.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1._LOGGINGSETTINGDATASTRUCT* ToStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1._LOGGINGSETTINGDATASTRUCT* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
        {
            if (src == null)
            {
                s->ucUseFlag = 0;
                return s;
            }

            s->ucUseFlag = 1;

            // Defaults pass: every field, all 128 device entries and every sub-block included, is
            // first filled from a new `LoggingSettingData`. The CSV writer called in this pass
            // already reads `CSettingBinary2` static state.
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
            WriteString(&s->szLoggingName, data.StrLoggingName);

            // The count of 128 is fixed here and in the `src` loop below, so both the default and
            // the `src` arrays must have at least 128 entries, or the indexing throws.
            for (int i = 0; i < 128; i++)
            {
                SetDeviceData(s->stDeviceDataArray[i], data.DeviceDataArray[i]);
                s->iDeviceDataIndexArray[i] = data.IDeviceDataIndexArray[i];
            }

            s->stLoggingTypeData.ucLoggingType = (byte)data.LoggingTypeData.LoggingType;
            s->stLoggingTypeData.ucFileType    = (byte)data.LoggingTypeData.FileType;

            SetLoggingIntervalDataVer1(&s->stLoggingIntervalData, data.LoggingIntervalData);
            SetLoggingTriggerDataVer1(&s->stLoggingTriggerData, data.LoggingTriggerData);
            SetLoggingLineDataVer1(&s->stLoggingLineData, data.LoggingLineData);
            SetLoggingCsvDataVer1(&s->stLoggingCsvData, data.LoggingCsvData);
            SetLoggingSaveDataVer1(&s->stLoggingSaveData, data.LoggingSaveData);

            // Second pass: the fields written above are overwritten from `src`, apart from the
            // trigger and line blocks when the logging type is not `Trigger`.
            WriteString(&s->szLoggingName, src.StrLoggingName);

            for (int i = 0; i < 128; i++)
            {
                SetDeviceData(s->stDeviceDataArray[i], src.DeviceDataArray[i]);
                s->iDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
            }

            s->stLoggingTypeData.ucLoggingType = (byte)src.LoggingTypeData.LoggingType;
            s->stLoggingTypeData.ucFileType    = (byte)src.LoggingTypeData.FileType;

            SetLoggingIntervalDataVer1(&s->stLoggingIntervalData, src.LoggingIntervalData);
            // The trigger and line blocks are replaced only for `Trigger` logging. For any other
            // logging type, they keep the values from the defaults pass.
            if (src.LoggingTypeData.LoggingType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.Trigger)
            {
                SetLoggingTriggerDataVer1(&s->stLoggingTriggerData, src.LoggingTriggerData);
                SetLoggingLineDataVer1(&s->stLoggingLineData, src.LoggingLineData);
            }
            // The CSV writer decides whether to keep the trigger output flag from the shared
            // `CSettingBinary2` settings, not from `src`, so that state must describe this setting
            // before the call.
            SetLoggingCsvDataVer1(&s->stLoggingCsvData, src.LoggingCsvData);
            SetLoggingSaveDataVer1(&s->stLoggingSaveData, src.LoggingSaveData);

            return s;
        }

        /// <summary>
        /// Returns null when `ucUseFlag` is 0, which is what `ToStruct` stores for a null source.
        /// Otherwise it rebuilds every part, including the trigger and line blocks, whatever the
        /// logging type.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData ToData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1._LOGGINGSETTINGDATASTRUCT* s)
        {
            if (s->ucUseFlag == 0)
            {
                return null;
            }

            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
            // The `Ver1` path always sets the shared code page to 932 before the name and the
            // other strings are read. The `Ver2` reader instead takes the code page from the
            // struct.
            GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = 932;
            data.StrLoggingName = ReadString(&s->szLoggingName);

            for (int i = 0; i < 128; i++)
            {
                data.DeviceDataArray[i]      = GetDeviceData(s->stDeviceDataArray[i]);
                data.IDeviceDataIndexArray[i] = s->iDeviceDataIndexArray[i];
            }

            // Logging and file types are cast straight from their stored bytes, with no range
            // check.
            var ld = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData();
            ld.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)s->stLoggingTypeData.ucLoggingType;
            ld.FileType    = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileType)s->stLoggingTypeData.ucFileType;
            data.LoggingTypeData = ld;

            data.LoggingIntervalData = GetLoggingIntervalDataVer1(&s->stLoggingIntervalData);
            data.LoggingTriggerData  = GetLoggingTriggerDataVer1(&s->stLoggingTriggerData);
            // Line counts are copied here from the struct's lowercase fields directly, not through
            // `GetLoggingLineDataVer1`.
            var ll = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingLineData();
            ll.IBeforeTriggerRecordLineValue = s->stLoggingLineData.iBeforeTriggerRecordLineValue;
            ll.IAfterTriggerRecordLineValue  = s->stLoggingLineData.iAfterTriggerRecordLineValue;
            data.LoggingLineData = ll;
            data.LoggingCsvData  = GetLoggingCsvDataVer1(&s->stLoggingCsvData);
            // Resolves to the save-block `ToData` overload at the top of this class.
            data.LoggingSaveData = ToData(&s->stLoggingSaveData);

            return data;
        }


        /// <summary>
        /// Performs the same two-pass write as the `Ver1` overload. It also stores a code page in
        /// the struct and in the shared `CSettingBinary2.m_iUnitCodePage`, and it does this before
        /// any string is written.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2._LOGGINGSETTINGDATASTRUCT_VER2* ToStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2._LOGGINGSETTINGDATASTRUCT_VER2* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
        {
            if (src == null)
            {
                s->ucUseFlag = 0;
                return s;
            }

            s->ucUseFlag = 1;

            s->iCodePage = src.ICodePage;
            // A `src.ICodePage` of 0 is replaced by the code page of `Encoding.Default`, so the
            // stored `iCodePage` is never 0 on this path.
            if (s->iCodePage == 0)
            {
                s->iCodePage = System.Text.Encoding.Default.CodePage;
            }
            // This is set before the first `WriteString`, so every string below is written while
            // this value is the shared code page.
            GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = s->iCodePage;

            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
            WriteString(&s->szLoggingName, data.StrLoggingName);

            for (int i = 0; i < 128; i++)
            {
                SetDeviceData(s->stDeviceDataArray[i], data.DeviceDataArray[i]);
                s->iDeviceDataIndexArray[i] = data.IDeviceDataIndexArray[i];
            }

            s->stLoggingTypeData.ucLoggingType = (byte)data.LoggingTypeData.LoggingType;
            s->stLoggingTypeData.ucFileType    = (byte)data.LoggingTypeData.FileType;

            SetLoggingIntervalDataVer1(&s->stLoggingIntervalData, data.LoggingIntervalData);
            SetLoggingTriggerDataVer1(&s->stLoggingTriggerData, data.LoggingTriggerData);
            SetLoggingLineDataVer1(&s->stLoggingLineData, data.LoggingLineData);
            SetLoggingCsvDataVer1(&s->stLoggingCsvData, data.LoggingCsvData);
            SetLoggingSaveDataVer1(&s->stLoggingSaveData, data.LoggingSaveData);

            WriteString(&s->szLoggingName, src.StrLoggingName);

            for (int i = 0; i < 128; i++)
            {
                SetDeviceData(s->stDeviceDataArray[i], src.DeviceDataArray[i]);
                s->iDeviceDataIndexArray[i] = src.IDeviceDataIndexArray[i];
            }

            s->stLoggingTypeData.ucLoggingType = (byte)src.LoggingTypeData.LoggingType;
            s->stLoggingTypeData.ucFileType    = (byte)src.LoggingTypeData.FileType;

            SetLoggingIntervalDataVer1(&s->stLoggingIntervalData, src.LoggingIntervalData);
            // As in the `Ver1` writer, the trigger and line blocks keep their defaults unless the
            // logging type is `Trigger`.
            if (src.LoggingTypeData.LoggingType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.Trigger)
            {
                SetLoggingTriggerDataVer1(&s->stLoggingTriggerData, src.LoggingTriggerData);
                SetLoggingLineDataVer1(&s->stLoggingLineData, src.LoggingLineData);
            }
            SetLoggingCsvDataVer1(&s->stLoggingCsvData, src.LoggingCsvData);
            SetLoggingSaveDataVer1(&s->stLoggingSaveData, src.LoggingSaveData);

            return s;
        }

        /// <summary>
        /// Reads a `Ver2` logging setting. It returns null when `ucUseFlag` is 0.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData ToData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2._LOGGINGSETTINGDATASTRUCT_VER2* s)
        {
            if (s->ucUseFlag == 0)
            {
                return null;
            }

            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData();
            // A stored code page of 0 is replaced by 932 and written back into the struct, so this
            // reader changes the memory it reads from. For example, a 0 page gives 932 in both the
            // struct and `data.ICodePage`.
            if (s->iCodePage == 0)
            {
                s->iCodePage = 932;
            }
            data.ICodePage = s->iCodePage;
            // The shared code page is set before `ReadString` runs for the name and the blocks.
            GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.CSettingBinary2.m_iUnitCodePage = s->iCodePage;
            data.StrLoggingName = ReadString(&s->szLoggingName);

            for (int i = 0; i < 128; i++)
            {
                data.DeviceDataArray[i] = GetDeviceData(s->stDeviceDataArray[i]);
                data.IDeviceDataIndexArray[i] = s->iDeviceDataIndexArray[i];
            }

            var ld = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingTypeData();
            ld.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)s->stLoggingTypeData.ucLoggingType;
            ld.FileType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FileType)s->stLoggingTypeData.ucFileType;
            data.LoggingTypeData = ld;

            data.LoggingIntervalData = GetLoggingIntervalDataVer1(&s->stLoggingIntervalData);
            data.LoggingTriggerData = GetLoggingTriggerDataVer1(&s->stLoggingTriggerData);
            var ll = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingLineData();
            ll.IBeforeTriggerRecordLineValue = s->stLoggingLineData.iBeforeTriggerRecordLineValue;
            ll.IAfterTriggerRecordLineValue = s->stLoggingLineData.iAfterTriggerRecordLineValue;
            data.LoggingLineData = ll;
            data.LoggingCsvData = GetLoggingCsvDataVer1(&s->stLoggingCsvData);
            data.LoggingSaveData = ToData(&s->stLoggingSaveData);

            return data;
        }


        #endregion

        #region FTP設定
        /// <summary>
        /// Writes FTP settings. Unlike the logging-setting writer, a null `src` is not marked
        /// unused: the struct simply keeps the default values written first.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._FTPDATA* ToStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._FTPDATA* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData src)
        {
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData();
            WriteString(&s->szServerName, data.StrFtpServerName);
            WriteString(&s->szUserName, data.StrLoginUserName);
            WriteString(&s->szPassword, data.StrLoginPassword);
            // The directory field's address is kept in `p3` so that the `src` pass writes into the
            // same buffer.
            var p3 = &s->szDir;
            WriteString(p3, data.StrDirectry);
            s->enType = (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._FTPMODE_TYPE)data.FtpModeType;
            // The default object is disposed only if it implements `IDisposable`, and only after
            // all its values have been copied into the struct.
            IDisposable disposable = data as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }

            // With a non-null `src`, each field written from the defaults is overwritten.
            if (src != null)
            {
                WriteString(&s->szServerName, src.StrFtpServerName);
                WriteString(&s->szUserName, src.StrLoginUserName);
                WriteString(&s->szPassword, src.StrLoginPassword);
                WriteString(p3, src.StrDirectry);
                s->enType = (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._FTPMODE_TYPE)src.FtpModeType;
            }
            return s;
        }

        /// <summary>
        /// Builds a new `FtpData` from the struct. The mode is cast directly from `enType`, with no
        /// range check.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData ToData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._FTPDATA* s)
        {
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.FtpData();
            data.StrFtpServerName   = ReadString(&s->szServerName);
            data.StrLoginUserName   = ReadString(&s->szUserName);
            data.StrLoginPassword   = ReadString(&s->szPassword);
            data.StrDirectry        = ReadString(&s->szDir);
            data.FtpModeType        = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FtpModeType)s->enType;
            return data;
        }
        #endregion

        #region Backup/Restore設定
        /// <summary>
        /// Writes transfer settings, including the nested FTP block, with the same
        /// defaults-then-`src` pattern as the FTP writer. A null `src` leaves the defaults in
        /// place.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._LOGGINGFORWARDSETTING* ToStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._LOGGINGFORWARDSETTING* s, GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingForwardSetting src)
        {
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingForwardSetting data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingForwardSetting();
            s->ucTransferEnable = (byte)(data.BTransferEnable ? 1 : 0);
            var p2 = &s->stFtpData;
            // The nested FTP defaults are written through the FTP `ToStruct` overload before
            // `data` is disposed below, so `data.FtpSetting` is read while `data` is still
            // undisposed.
            ToStruct(p2, data.FtpSetting);
            s->iTimeOut  = data.ITimeOut;
            s->iRetryTime = data.IRetryTime;
            IDisposable disposable = data as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }

            if (src != null)
            {
                s->ucTransferEnable = (byte)(src.BTransferEnable ? 1 : 0);
                // A null `src.FtpSetting` leaves the nested FTP block with its defaults, because
                // the FTP writer skips its `src` pass on null.
                ToStruct(p2, src.FtpSetting);
                s->iTimeOut = src.ITimeOut;
                s->iRetryTime = src.IRetryTime;
            }
            return s;
        }

        /// <summary>
        /// Rebuilds transfer settings. The FTP block is read by the FTP `ToData` overload.
        /// </summary>
        internal unsafe static GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingForwardSetting ToData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5._LOGGINGFORWARDSETTING* s)
        {
            GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingForwardSetting data = new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingForwardSetting();
            // The byte is first normalized to 0 or 1, so any nonzero stored value, for example 2,
            // gives true.
            byte flag = (s->ucTransferEnable == 0) ? (byte)0 : (byte)1;
            data.BTransferEnable = (flag != 0);
            data.FtpSetting = ToData(&s->stFtpData);
            data.ITimeOut   = s->iTimeOut;
            data.IRetryTime = s->iRetryTime;
            return data;
        }
        #endregion

        #endregion

        #endregion
    }
