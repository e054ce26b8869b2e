/*
 * Converts logging settings between LoggingSettingData objects and fixed-offset binary records in
 * three layouts, reading and writing at raw byte offsets in caller-supplied buffers. Each writer
 * first fills the record from a freshly constructed default object and then overwrites it from the
 * source, so fields the source skips keep default values. Each reader builds a new object and
 * returns null when the record's presence byte is zero. The Ver5 pair hands the shared prefix to
 * the Ver2 pair and adds a forwarding block at offset 4531, which nests the FTP record. Both
 * readers and the Ver2 writer set the shared static CSettingBinary.m_iUnitCodePage before
 * converting any strings.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using System;

    internal partial class Module1
    {
        /// <summary>
        /// Writes src into the Ver1 record at t and returns t. Layout: 128 device records of 25
        /// bytes from offset 0 (128 × 25 = 3200), the type byte at 3200, interval at 3201, 128 int
        /// indexes at 3271 through 3782, trigger at 3783, line at 3842, CSV at 3850, save at 4445,
        /// the 32-byte name at 4494 and the presence byte at 4526. A null src only clears the
        /// presence byte and leaves all other bytes unchanged.
        /// </summary>
        internal unsafe static _LOGGINGSETTINGDATASTRUCT* COPY_to_LOGGINGSETTINGDATASTRUCT(_LOGGINGSETTINGDATASTRUCT* t, LoggingSettingData src)
        {
            if (src != null)
            {
                *(sbyte*)((byte*)t + 4526) = 1;
                // Defaults pass: every field is written from a new object first. The trigger and
                // line blocks keep these defaults unless the src pass below overwrites them.
                LoggingSettingData loggingSettingData = new LoggingSettingData();
                SToA((AnsiString32*)((byte*)t + 4494), loggingSettingData.StrLoggingName);
                int i = 0;
                _LOGGINGSETTINGDATASTRUCT* ptr = t;
                // ptr steps through the device records 25 bytes at a time, and ptr2 steps through
                // the parallel int index array 4 bytes at a time. Element i lands at 25 × i and at
                // 3271 + 4 × i; for example, i = 2 gives offsets 50 and 3279.
                int* ptr2 = (int*)((byte*)t + 3271);
                // Runs exactly 128 times, so both arrays must hold at least 128 entries or the
                // indexing throws.
                do
                {
                    SetDeviceDataStructVer1((_DEVICEDATASTRUCT*)ptr, loggingSettingData.DeviceDataArray[i]);
                    *ptr2 = loggingSettingData.IDeviceDataIndexArray[i];
                    i++;
                    ptr = (_LOGGINGSETTINGDATASTRUCT*)((byte*)ptr + 25);
                    ptr2 = (int*)((byte*)ptr2 + 4);
                }
                while (i < 128);
                *(sbyte*)((byte*)t + 3200) = (sbyte)loggingSettingData.LoggingTypeData.LoggingType;
                SetLoggingIntervalDataStructVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 3201), loggingSettingData.LoggingIntervalData);
                SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 3783), loggingSettingData.LoggingTriggerData);
                SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 3842), loggingSettingData.LoggingLineData);
                SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 3850), loggingSettingData.LoggingCsvData);
                SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 4445), loggingSettingData.LoggingSaveData);
                // Source pass: overwrites the defaults written above with src's values, in the
                // same order.
                SToA((AnsiString32*)((byte*)t + 4494), src.StrLoggingName);
                i = 0;
                _LOGGINGSETTINGDATASTRUCT* ptr3 = t;
                int* ptr4 = (int*)((byte*)t + 3271);
                do
                {
                    SetDeviceDataStructVer1((_DEVICEDATASTRUCT*)ptr3, src.DeviceDataArray[i]);
                    *ptr4 = src.IDeviceDataIndexArray[i];
                    i++;
                    ptr3 = (_LOGGINGSETTINGDATASTRUCT*)((byte*)ptr3 + 25);
                    ptr4 = (int*)((byte*)ptr4 + 4);
                }
                while (i < 128);
                *(sbyte*)((byte*)t + 3200) = (sbyte)src.LoggingTypeData.LoggingType;
                SetLoggingIntervalDataStructVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 3201), src.LoggingIntervalData);
                // Trigger and line blocks are written from src only for the Trigger type. For any
                // other type they keep the defaults from the first pass, whatever src holds.
                if (src.LoggingTypeData.LoggingType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.Trigger)
                {
                    SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 3783), src.LoggingTriggerData);
                    SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 3842), src.LoggingLineData);
                }
                SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 3850), src.LoggingCsvData);
                SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 4445), src.LoggingSaveData);
            }
            else
            {
                *(sbyte*)((byte*)t + 4526) = 0;
            }
            return t;
        }

        /// <summary>
        /// Reads a Ver1 record into a new object, or returns null when the presence byte at 4526 is
        /// zero.
        /// </summary>
        internal unsafe static LoggingSettingData COPY_to_LoggingSettingData(_LOGGINGSETTINGDATASTRUCT* t)
        {
            LoggingSettingData result;
            if (*(sbyte*)((byte*)t + 4526) != 0)
            {
                LoggingSettingData loggingSettingData = new LoggingSettingData();
                // Ver1 records store no code page, so the shared static is set to a fixed 932
                // before the name and devices are read. This replaces whatever value an earlier
                // call left there.
                CSettingBinary.m_iUnitCodePage = 932;
                loggingSettingData.StrLoggingName = AToS((AnsiString32*)((byte*)t + 4494));
                int i = 0;
                _LOGGINGSETTINGDATASTRUCT* ptr = t;
                int* ptr2 = (int*)((byte*)t + 3271);
                do
                {
                    DeviceData deviceData = GetDeviceDataVer1((_DEVICEDATASTRUCT*)ptr);
                    loggingSettingData.DeviceDataArray[i] = deviceData;
                    loggingSettingData.IDeviceDataIndexArray[i] = *ptr2;
                    i++;
                    ptr = (_LOGGINGSETTINGDATASTRUCT*)((byte*)ptr + 25);
                    ptr2 = (int*)((byte*)ptr2 + 4);
                }
                while (i < 128);
                LoggingTypeData loggingTypeData = new LoggingTypeData();
                // The type byte is cast straight to the enum without a range check, so an
                // undefined byte value becomes an undefined enum value.
                loggingTypeData.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)(*(sbyte*)((byte*)t + 3200));
                loggingSettingData.LoggingTypeData = loggingTypeData;
                loggingSettingData.LoggingIntervalData = GetLoggingIntervalDataVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 3201));
                // The trigger block is read for every logging type, although the writers store
                // src's trigger only for Trigger.
                loggingSettingData.LoggingTriggerData = GetLoggingTriggerDataVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 3783));
                LoggingLineData loggingLineData = new LoggingLineData();
                // The line block is read inline as two ints: the before-trigger count at 3842 and
                // the after-trigger count at 3846.
                loggingLineData.IBeforeTriggerRecordLineValue = *(int*)((byte*)t + 3842);
                loggingLineData.IAfterTriggerRecordLineValue = *(int*)((byte*)t + 3842 + 4);
                loggingSettingData.LoggingLineData = loggingLineData;
                loggingSettingData.LoggingCsvData = GetLoggingCsvDataVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 3850));
                loggingSettingData.LoggingSaveData = GetLoggingSaveDataVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 4445));
                result = loggingSettingData;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Writes the Ver2 layout. It matches Ver1 up to offset 4526, then holds an int code page
        /// at 4526 through 4529, and the presence byte moves to 4530. A null src only clears that
        /// byte.
        /// </summary>
        internal unsafe static _LOGGINGSETTINGDATASTRUCT_VER2* COPY_to_LOGGINGSETTINGDATASTRUCT_Ver2(_LOGGINGSETTINGDATASTRUCT_VER2* t, LoggingSettingData src)
        {
            if (src != null)
            {
                *(sbyte*)((byte*)t + 4530) = 1;
                // A zero code page means "use Encoding.Default.CodePage", which on .NET Framework
                // is the system's ANSI code page. The record therefore never stores zero from this
                // writer.
                if (src.ICodePage == 0)
                {
                    int* ptr = (int*)((byte*)t + 4526);
                    *ptr = System.Text.Encoding.Default.CodePage;
                }
                else
                {
                    int* ptr = (int*)((byte*)t + 4526);
                    *ptr = src.ICodePage;
                }
                // The shared static takes the stored value before any string is written, and keeps
                // it after return for later conversions.
                CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 4526);
                // Defaults pass, as in the Ver1 writer, so the skipped trigger and line blocks
                // keep default values.
                LoggingSettingData loggingSettingData = new LoggingSettingData();
                SToA((AnsiString32*)((byte*)t + 4494), loggingSettingData.StrLoggingName);
                int i = 0;
                _LOGGINGSETTINGDATASTRUCT_VER2* ptr2 = t;
                int* ptr3 = (int*)((byte*)t + 3271);
                do
                {
                    SetDeviceDataStructVer1((_DEVICEDATASTRUCT*)ptr2, loggingSettingData.DeviceDataArray[i]);
                    *ptr3 = loggingSettingData.IDeviceDataIndexArray[i];
                    i++;
                    ptr2 = (_LOGGINGSETTINGDATASTRUCT_VER2*)((byte*)ptr2 + 25);
                    ptr3 = (int*)((byte*)ptr3 + 4);
                }
                while (i < 128);
                *(sbyte*)((byte*)t + 3200) = (sbyte)loggingSettingData.LoggingTypeData.LoggingType;
                SetLoggingIntervalDataStructVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 3201), loggingSettingData.LoggingIntervalData);
                SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 3783), loggingSettingData.LoggingTriggerData);
                SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 3842), loggingSettingData.LoggingLineData);
                SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 3850), loggingSettingData.LoggingCsvData);
                SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 4445), loggingSettingData.LoggingSaveData);
                // Source pass overwrites the defaults. The index array at 3271 again runs 512
                // bytes up to the trigger block at 3783.
                SToA((AnsiString32*)((byte*)t + 4494), src.StrLoggingName);
                i = 0;
                _LOGGINGSETTINGDATASTRUCT_VER2* ptr4 = t;
                int* ptr5 = (int*)((byte*)t + 3271);
                do
                {
                    SetDeviceDataStructVer1((_DEVICEDATASTRUCT*)ptr4, src.DeviceDataArray[i]);
                    *ptr5 = src.IDeviceDataIndexArray[i];
                    i++;
                    ptr4 = (_LOGGINGSETTINGDATASTRUCT_VER2*)((byte*)ptr4 + 25);
                    ptr5 = (int*)((byte*)ptr5 + 4);
                }
                while (i < 128);
                *(sbyte*)((byte*)t + 3200) = (sbyte)src.LoggingTypeData.LoggingType;
                SetLoggingIntervalDataStructVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 3201), src.LoggingIntervalData);
                // As in Ver1, trigger and line data from src are stored only for the Trigger type.
                if (src.LoggingTypeData.LoggingType == GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType.Trigger)
                {
                    SetLoggingTriggerDataStructVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 3783), src.LoggingTriggerData);
                    SetLoggingLineDataStructVer1((_LOGGINGLINEDATASTRUCT*)((byte*)t + 3842), src.LoggingLineData);
                }
                SetLoggingCsvDataStructVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 3850), src.LoggingCsvData);
                SetLoggingSaveDataStructVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 4445), src.LoggingSaveData);
            }
            else
            {
                *(sbyte*)((byte*)t + 4530) = 0;
            }
            return t;
        }

        /// <summary>
        /// Reads a Ver2 record, or returns null when the presence byte at 4530 is zero.
        /// </summary>
        internal unsafe static LoggingSettingData COPY_to_LoggingSettingData_Ver2(_LOGGINGSETTINGDATASTRUCT_VER2* t)
        {
            LoggingSettingData result;
            if (*(sbyte*)((byte*)t + 4530) != 0)
            {
                LoggingSettingData loggingSettingData = new LoggingSettingData();
                // A stored code page of zero is replaced with 932 inside the record itself. The
                // caller's buffer is therefore modified by this read, and both ICodePage and the
                // shared static receive 932.
                if (*(int*)((byte*)t + 4526) == 0)
                {
                    *(int*)((byte*)t + 4526) = 932;
                }
                loggingSettingData.ICodePage = *(int*)((byte*)t + 4526);
                // Set before the name at 4494 and the device records are converted, matching the
                // order in the writer.
                CSettingBinary.m_iUnitCodePage = *(int*)((byte*)t + 4526);
                loggingSettingData.StrLoggingName = AToS((AnsiString32*)((byte*)t + 4494));
                int i = 0;
                _LOGGINGSETTINGDATASTRUCT_VER2* ptr = t;
                int* ptr2 = (int*)((byte*)t + 3271);
                do
                {
                    DeviceData deviceData = GetDeviceDataVer1((_DEVICEDATASTRUCT*)ptr);
                    loggingSettingData.DeviceDataArray[i] = deviceData;
                    loggingSettingData.IDeviceDataIndexArray[i] = *ptr2;
                    i++;
                    ptr = (_LOGGINGSETTINGDATASTRUCT_VER2*)((byte*)ptr + 25);
                    ptr2 = (int*)((byte*)ptr2 + 4);
                }
                while (i < 128);
                LoggingTypeData loggingTypeData = new LoggingTypeData();
                loggingTypeData.LoggingType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.LoggingType)(*(sbyte*)((byte*)t + 3200));
                loggingSettingData.LoggingTypeData = loggingTypeData;
                loggingSettingData.LoggingIntervalData = GetLoggingIntervalDataVer1((_LOGGINGINTERVALDATASTRUCT*)((byte*)t + 3201));
                // Read unconditionally, as in Ver1, so non-trigger records still return whatever
                // default trigger values were stored.
                loggingSettingData.LoggingTriggerData = GetLoggingTriggerDataVer1((_LOGGINGTRIGGERDATASTRUCT*)((byte*)t + 3783));
                LoggingLineData loggingLineData = new LoggingLineData();
                loggingLineData.IBeforeTriggerRecordLineValue = *(int*)((byte*)t + 3842);
                loggingLineData.IAfterTriggerRecordLineValue = *(int*)((byte*)t + 3842 + 4);
                loggingSettingData.LoggingLineData = loggingLineData;
                loggingSettingData.LoggingCsvData = GetLoggingCsvDataVer1((_LOGGINGCSVDATASTRUCT*)((byte*)t + 3850));
                loggingSettingData.LoggingSaveData = GetLoggingSaveDataVer1((_LOGGINGSAVEDATASTRUCT*)((byte*)t + 4445));
                result = loggingSettingData;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Writes an FTP record and returns t. Layout: a 64-byte server name at 0, a 32-byte user
        /// at 64, a 32-byte password at 96, a 64-byte directory at 128 and the mode byte at 192,
        /// for 193 bytes in total.
        /// </summary>
        internal unsafe static _FTPDATA* COPY_to_FtpData_Ver5(_FTPDATA* t, FtpData src)
        {
            FtpData ftpData = new FtpData();
            SToA((AnsiString64*)t, ftpData.StrFtpServerName);
            SToA((AnsiString32*)((byte*)t + 64), ftpData.StrLoginUserName);
            SToA((AnsiString32*)((byte*)t + 96), ftpData.StrLoginPassword);
            // The directory pointer is computed once and reused by both the defaults pass and the
            // source pass.
            AnsiString64* t2 = (AnsiString64*)((byte*)t + 128);
            SToA(t2, ftpData.StrDirectry);
            *(sbyte*)((byte*)t + 192) = (sbyte)ftpData.FtpModeType;
            // The default object is disposed before the source pass only if it implements
            // IDisposable.
            IDisposable disposable = ftpData as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            // A null src leaves the default values in place. This differs from the logging-setting
            // writers, where null only clears a presence byte.
            if (src != null)
            {
                SToA((AnsiString64*)t, src.StrFtpServerName);
                SToA((AnsiString32*)((byte*)t + 64), src.StrLoginUserName);
                SToA((AnsiString32*)((byte*)t + 96), src.StrLoginPassword);
                SToA(t2, src.StrDirectry);
                *(sbyte*)((byte*)t + 192) = (sbyte)src.FtpModeType;
            }
            return t;
        }

        /// <summary>
        /// Has no presence check, so it always returns a new object built from whatever bytes are
        /// present.
        /// </summary>
        internal unsafe static FtpData COPY_to_FtpData_Ver5(_FTPDATA* t)
        {
            return new FtpData
            {
                StrFtpServerName = AToS((AnsiString64*)t),
                StrLoginUserName = AToS((AnsiString32*)((byte*)t + 64)),
                StrLoginPassword = AToS((AnsiString32*)((byte*)t + 96)),
                StrDirectry = AToS((AnsiString64*)((byte*)t + 128)),
                FtpModeType = (GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.FtpModeType)(*(sbyte*)((byte*)t + 192))
            };
        }

        /// <summary>
        /// Writes a forwarding record. Layout: an enable byte at 0, the 193-byte FTP record at 1
        /// through 193, the timeout int at 194 and the retry int at 198. It writes defaults first
        /// and then src when src is non-null.
        /// </summary>
        internal unsafe static _LOGGINGFORWARDSETTING* COPY_to_LoggingForwardSetting(_LOGGINGFORWARDSETTING* t, LoggingForwardSetting src)
        {
            LoggingForwardSetting loggingForwardSetting = new LoggingForwardSetting();
            *(sbyte*)t = (sbyte)(loggingForwardSetting.BTransferEnable ? 1 : 0);
            _FTPDATA* t2 = (_FTPDATA*)((byte*)t + 1);
            // The nested FTP writer itself runs defaults then source. Here its source is the
            // default object's FtpSetting.
            COPY_to_FtpData_Ver5(t2, loggingForwardSetting.FtpSetting);
            *(int*)((byte*)t + 194) = loggingForwardSetting.ITimeOut;
            *(int*)((byte*)t + 198) = loggingForwardSetting.IRetryTime;
            IDisposable disposable = loggingForwardSetting as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            if (src != null)
            {
                *(sbyte*)t = (sbyte)(src.BTransferEnable ? 1 : 0);
                // If src.FtpSetting is null, the FTP writer keeps its own default strings and
                // mode.
                COPY_to_FtpData_Ver5(t2, src.FtpSetting);
                *(int*)((byte*)t + 194) = src.ITimeOut;
                *(int*)((byte*)t + 198) = src.IRetryTime;
            }
            return t;
        }

        internal unsafe static LoggingForwardSetting COPY_to_LoggingForwardSetting(_LOGGINGFORWARDSETTING* t)
        {
            // Any non-zero enable byte reads back as true. The FTP block is always read, whether
            // or not transfer is enabled.
            return new LoggingForwardSetting
            {
                BTransferEnable = ((*(sbyte*)t == 0) ? 0 : 1) != 0,
                FtpSetting = COPY_to_FtpData_Ver5((_FTPDATA*)((byte*)t + 1)),
                ITimeOut = *(int*)((byte*)t + 194),
                IRetryTime = *(int*)((byte*)t + 198)
            };
        }

        /// <summary>
        /// Writes the Ver5 layout, which starts with the Ver2 layout and adds the forwarding record
        /// at 4531, right after the presence byte at 4530.
        /// </summary>
        internal unsafe static _LOGGINGSETTINGDATASTRUCT_VER5* COPY_to_LOGGINGSETTINGDATASTRUCT_Ver5(_LOGGINGSETTINGDATASTRUCT_VER5* t, LoggingSettingData src)
        {
            COPY_to_LOGGINGSETTINGDATASTRUCT_Ver2((_LOGGINGSETTINGDATASTRUCT_VER2*)t, src);
            // The Ver2 call sets this byte to 1 only for a non-null src, so src is non-null inside
            // this branch. For a null src the forwarding block is left untouched.
            if (*(sbyte*)((byte*)t + 4530) != 0)
            {
                _LOGGINGFORWARDSETTING* t2 = (_LOGGINGFORWARDSETTING*)((byte*)t + 4531);
                COPY_to_LoggingForwardSetting(t2, src.LoggingForwardSetting);
            }
            return t;
        }

        internal unsafe static LoggingSettingData COPY_to_LoggingSettingData_Ver5(_LOGGINGSETTINGDATASTRUCT_VER5* t)
        {
            // A null result means the presence byte was zero. In that case the forwarding block at
            // 4531 is not read and null is returned.
            LoggingSettingData loggingSettingData = COPY_to_LoggingSettingData_Ver2((_LOGGINGSETTINGDATASTRUCT_VER2*)t);
            if (loggingSettingData != null)
            {
                _LOGGINGFORWARDSETTING* t2 = (_LOGGINGFORWARDSETTING*)((byte*)t + 4531);
                loggingSettingData.LoggingForwardSetting = COPY_to_LoggingForwardSetting(t2);
            }
            return loggingSettingData;
        }
    }
