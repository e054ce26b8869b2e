/*
 * Holds Ver19 logging-setting converters and the helpers used for unit-file blocks. The Ver19
 * type-section helpers narrow enums and booleans to sbyte fields and widen them back. The Ver19
 * writer and reader follow the same pattern as the earlier versions: resolve and publish the code
 * page, write a default pass then a source pass, and flag optional CRCs. The unit-file helpers
 * pass non-null native pointers to delete and compute extend-function block sizes from flag bits.
 * They also compute a bit-reversed CRC over a byte range into a footer, stamp the version and code
 * page, read an old-format logging type, and derive a device entry's kind, message type and byte
 * sizes.
 */
using System;
using System.Text;
using StructureDefine = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using Data = GalleRex.Elvivia.RALNODEX_LLUTL.Data;

    internal partial class Module1
    {
        /// <summary>
        /// Narrows the four enums to sbyte, copies the program name with SetCharArrayString, stores
        /// the bool as 1 or 0, and returns the same pointer.
        /// </summary>
        internal static unsafe StructureDefine.ProjectFileVer19._LOGGINGTYPEDATASTRUCT_19* SetLogTypeStruct(StructureDefine.ProjectFileVer19._LOGGINGTYPEDATASTRUCT_19* qpDest, Data.Detail.LoggingTypeData Src)
        {
            qpDest->CLoggingType = ((sbyte)Src.LoggingType);
            qpDest->CFileType = ((sbyte)Src.FileType);
            qpDest->CMemoryType = ((sbyte)Src.MemoryType);
            qpDest->CLoggingTargetType = ((sbyte)Src.LoggingTargetType);
            SetCharArrayString(&qpDest->CTargetProgramName, Src.TargetProgramName);
            qpDest->CBSpecifyLabel = (Src.BSpecifyLabel ? ((sbyte)1) : ((sbyte)0));
            return qpDest;
        }

        /// <summary>
        /// Reverses SetLogTypeStruct. Any non-zero CBSpecifyLabel reads as true, so a stored 2
        /// becomes true and would be written back as 1.
        /// </summary>
        internal static unsafe Data.Detail.LoggingTypeData GetLogTypeData(StructureDefine.ProjectFileVer19._LOGGINGTYPEDATASTRUCT_19* qpSrc)
        {
            Data.Detail.LoggingTypeData LoggingTypeData = new Data.Detail.LoggingTypeData();
            LoggingTypeData.LoggingType = (Data.Common.LoggingType)qpSrc->CLoggingType;
            LoggingTypeData.FileType = (Data.Common.FileType)qpSrc->CFileType;
            LoggingTypeData.MemoryType = (Data.Common.MemoryType)qpSrc->CMemoryType;
            LoggingTypeData.LoggingTargetType = (Data.Common.LoggingTargetType)qpSrc->CLoggingTargetType;
            LoggingTypeData.TargetProgramName = GetCharArrayString(&qpSrc->CTargetProgramName);
            LoggingTypeData.BSpecifyLabel = ((qpSrc->CBSpecifyLabel != 0) ? true : false);
            return LoggingTypeData;
        }

        /// <summary>
        /// Fills a Ver19 struct from Src. The first pass writes a fresh LoggingSettingData into
        /// each section, and the second pass overwrites the sections with Src. Trigger and
        /// before/after line sections are taken from Src only for Trigger logging.
        /// </summary>
        internal static unsafe StructureDefine.ProjectFileVer19._LOGGINGSETTINGDATASTRUCT_VER19* SetLogSettingDataVer19(StructureDefine.ProjectFileVer19._LOGGINGSETTINGDATASTRUCT_VER19* qpDest, Data.Detail.LoggingSettingData Src)
        {
            // Both branches store the resolved code page and publish it to the shared static
            // before any name or device is written. A source value of 0 is replaced by
            // Encoding.Default.CodePage.
            if (Src.ICodePage == 0)
            {
                *&qpDest->ICodePage = System.Text.Encoding.Default.CodePage;
                int* ptr = &qpDest->ICodePage;
                StructureDefine.CSettingBinary2.m_iUnitCodePage = (int)(*ptr);
            }
            else
            {
                *&qpDest->ICodePage = Src.ICodePage;
                int* ptr2 = &qpDest->ICodePage;
                StructureDefine.CSettingBinary2.m_iUnitCodePage = (int)(*ptr2);
            }
            // The baseline pass uses the parameterless constructor and covers 128 device slots.
            Data.Detail.LoggingSettingData LoggingSettingData = new Data.Detail.LoggingSettingData();
            StringCopyCharArray(&qpDest->CLoggingName, LoggingSettingData.StrLoggingName);
            // Ver19 keeps 128 device slots but formats each one with the Ver17 device helper.
            for (int i = 0; i < 128; i++)
            {
                SetDeviceDataVer17(qpDest->struDevice[i], LoggingSettingData.DeviceDataArray[i]);
                qpDest->IDeviceDataIndexArray[i] = LoggingSettingData.IDeviceDataIndexArray[i];
            }
            SetLogTypeStruct(&qpDest->struLoggingType, LoggingSettingData.LoggingTypeData);
            SetLoggingIntervalDataVer17(&qpDest->struLoggingInterval, LoggingSettingData.LoggingIntervalData);
            SetLoggingTriggerDataVer17(&qpDest->struLoggingTrigger, LoggingSettingData.LoggingTriggerData);
            ToLoggingLineDataStructure(&qpDest->struLoggingLine, LoggingSettingData.LoggingLineData);
            SetLoggingCsvData(ref qpDest->struLoggingCsv, LoggingSettingData.LoggingCsvData);
            SetLoggingSaveDataVer13(&qpDest->struLoggingSave, LoggingSettingData.LoggingSaveData);
            SetLoggingForwardSettingVer15(&qpDest->struLoggingForward, LoggingSettingData.LoggingForwardSetting);
            // The CRCs are cleared first, so a null Src.GvlCRC or Src.ProgramFileCRC is stored as
            // flag 0.
            qpDest->bGvlCRC = 0;
            qpDest->bProgramFileCRC = 0;
            qpDest->ui64GvlCRC = 0L;
            qpDest->ui64ProgramFileCRC = 0L;
            StringCopyCharArray(&qpDest->CLoggingName, Src.StrLoggingName);
            for (int i = 0; i < 128; i++)
            {
                SetDeviceDataVer17(qpDest->struDevice[i], Src.DeviceDataArray[i]);
                qpDest->IDeviceDataIndexArray[i] = Src.IDeviceDataIndexArray[i];
            }
            SetLogTypeStruct(&qpDest->struLoggingType, Src.LoggingTypeData);
            SetLoggingIntervalDataVer17(&qpDest->struLoggingInterval, Src.LoggingIntervalData);
            // For any other logging type, the trigger and line sections keep the baseline pass's
            // values.
            if (Src.LoggingTypeData.LoggingType == Data.Common.LoggingType.Trigger)
            {
                SetLoggingTriggerDataVer17(&qpDest->struLoggingTrigger, Src.LoggingTriggerData);
                ToLoggingLineDataStructure(&qpDest->struLoggingLine, Src.LoggingLineData);
            }
            SetLoggingCsvData(ref qpDest->struLoggingCsv, Src.LoggingCsvData);
            SetLoggingSaveDataVer13(&qpDest->struLoggingSave, Src.LoggingSaveData);
            SetLoggingForwardSettingVer15(&qpDest->struLoggingForward, Src.LoggingForwardSetting);
            // The enum is narrowed to sbyte, and the reader casts it back directly, so the sign is
            // kept.
            qpDest->sBFormatSettingEnable = (sbyte)Src.LoggingSaveData.BFormatSettingEnable;
            StringCopyCharArray(&qpDest->CSaveFileFormat, Src.LoggingSaveData.strSaveFileFormat);
            qpDest->BExtendForwardSetting = Src.LoggingForwardSetting.BExtendForwardSetting;
            ulong? gvlCRC = Src.GvlCRC;
            if (gvlCRC.HasValue)
            {
                qpDest->bGvlCRC = 1;
                ulong? gvlCRC2 = Src.GvlCRC;
                // The 64-bit value is stored through long with its bit pattern unchanged. For
                // example, ulong.MaxValue is stored as -1 and restored by the (ulong) cast in the
                // reader.
                qpDest->ui64GvlCRC = (long)(ulong)gvlCRC2.Value;
            }
            gvlCRC = Src.ProgramFileCRC;
            if (gvlCRC.HasValue)
            {
                qpDest->bProgramFileCRC = 1;
                gvlCRC = Src.ProgramFileCRC;
                qpDest->ui64ProgramFileCRC = (long)(ulong)gvlCRC.Value;
            }
            return qpDest;
        }

        /// <summary>
        /// Builds a new LoggingSettingData from a Ver19 struct. It rewrites a stored code page of 0
        /// to 932 in the struct, and it sets the CRC properties only for non-zero flags.
        /// </summary>
        internal static unsafe Data.Detail.LoggingSettingData GetLogSettingDataFromVer19(StructureDefine.ProjectFileVer19._LOGGINGSETTINGDATASTRUCT_VER19* qpSrc)
        {
            Data.Detail.LoggingSettingData LoggingSettingData = new Data.Detail.LoggingSettingData();
            // The write-back changes the source struct, and the same 932 then goes to the object
            // and the shared static.
            if (qpSrc->ICodePage == 0)
            {
                qpSrc->ICodePage = 932;
            }
            LoggingSettingData.ICodePage = (int)qpSrc->ICodePage;
            int* ptr = &qpSrc->ICodePage;
            StructureDefine.CSettingBinary2.m_iUnitCodePage = (int)(*ptr);
            LoggingSettingData.StrLoggingName = GetCharArrayString(&qpSrc->CLoggingName);
            for (int i = 0; i < 128; i++)
            {
                Data.Detail.DeviceData DeviceData = GetDeviceDataVer17(qpSrc->struDevice[i]);
                LoggingSettingData.DeviceDataArray[i] = DeviceData;
                LoggingSettingData.IDeviceDataIndexArray[i] = qpSrc->IDeviceDataIndexArray[i];
            }
            LoggingSettingData.LoggingTypeData = GetLogTypeData(&qpSrc->struLoggingType);
            LoggingSettingData.LoggingIntervalData = GetLoggingIntervalDataVer17(&qpSrc->struLoggingInterval);
            LoggingSettingData.LoggingTriggerData = GetLoggingTriggerDataVer17(&qpSrc->struLoggingTrigger);
            // Only the two line counts are carried, widened to int.
            Data.Detail.LoggingLineData loggingLineData = new Data.Detail.LoggingLineData();
            loggingLineData.IBeforeTriggerRecordLineValue = (int)qpSrc->struLoggingLine.iBeforeTriggerRecordLineValue;
            loggingLineData.IAfterTriggerRecordLineValue = (int)qpSrc->struLoggingLine.iAfterTriggerRecordLineValue;
            LoggingSettingData.LoggingLineData = loggingLineData;
            LoggingSettingData.LoggingCsvData = GetLoggingCsvData(ref qpSrc->struLoggingCsv);
            LoggingSettingData.LoggingSaveData = GetLoggingSaveDataVer13(&qpSrc->struLoggingSave);
            LoggingSettingData.LoggingForwardSetting = CreateLoggingForwardSetting(&qpSrc->struLoggingForward);
            // The sbyte is cast straight to the enum, so a negative stored value stays negative.
            LoggingSettingData.LoggingSaveData.BFormatSettingEnable = (Data.Common.SaveFileSettingType)qpSrc->sBFormatSettingEnable;
            LoggingSettingData.LoggingSaveData.strSaveFileFormat = GetCharArrayString(&qpSrc->CSaveFileFormat);
            LoggingSettingData.LoggingForwardSetting.BExtendForwardSetting = qpSrc->BExtendForwardSetting;
            if (qpSrc->bGvlCRC != 0)
            {
                // The cast back to ulong restores the bit pattern that the writer stored through
                // long.
                ulong ui64GvlCRC = (ulong)qpSrc->ui64GvlCRC;
                LoggingSettingData.GvlCRC = ui64GvlCRC;
            }
            if (qpSrc->bProgramFileCRC != 0)
            {
                ulong ui64ProgramFileCRC = (ulong)qpSrc->ui64ProgramFileCRC;
                LoggingSettingData.ProgramFileCRC = ui64ProgramFileCRC;
            }
            return LoggingSettingData;
        }

        /// <summary>
        /// Checks the four IntPtr fields in turn and passes each non-zero one to delete. The struct
        /// itself is not otherwise changed.
        /// </summary>
        internal static unsafe void FreeLogForwardSetting(StructureDefine.UnitFileVer6.tagLoggingForwardSetting* qpLoggingForwardSetting)
        {
            IntPtr forwardStartMemory = qpLoggingForwardSetting->ForwardStartMemory;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
            forwardStartMemory = qpLoggingForwardSetting->ForwardErrMemory;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
            forwardStartMemory = qpLoggingForwardSetting->ForwardEndMemory;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
            forwardStartMemory = qpLoggingForwardSetting->ForwardStepClock;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
        }

        /// <summary>
        /// Returns 0 when wExtendSettingFlag is 0. Otherwise it returns 2 plus, for each block
        /// counted, that block's setting word plus 2. The stage variable lets each block be added
        /// at most once, and only if no later block has already been counted.
        /// </summary>
        internal static unsafe uint GetLogExtendFuncSize(StructureDefine.UnitFileVer6.tagExtendFunction* qpSrc)
        {
            uint num = 0u;
            ushort wExtendSettingFlag = qpSrc->wExtendSettingFlag;
            int stage = 0;
            if (wExtendSettingFlag > 0)
            {
                stage = 0;
                num = 2u;
                // For example, flag 0x03 at i = 0 adds the sampling block (bit 0) and the
                // improvement block (bit 1), giving 2 + (wSamplingModeSetting + 2) +
                // (wImprovementModeSetting + 2).
                for (int i = 0; i < 16; i++)
                {
                    // Because i runs from 0 to 15, 1 << i reaches every bit of the ushort.
                    if (stage < 1 && (1 << i & wExtendSettingFlag) != 0)
                    {
                        num += qpSrc->wSamplingModeSetting + 2u;
                        stage = 1;
                    }
                    // The test 2 << i checks bits 1 to 16, one position above the sampling test.
                    if (stage < 2 && (2 << i & wExtendSettingFlag) != 0)
                    {
                        num += qpSrc->wImprovementModeSetting + 2u;
                        stage = 2;
                    }
                    // The remaining tests check fixed bits, so they can match at i = 0 and move
                    // stage past the bit-indexed blocks. Flag 0x04 reaches stage 3 at i = 0 and
                    // totals 2 + wStepAssignSetting + 2.
                    if (stage < 3 && (wExtendSettingFlag & 4u) != 0)
                    {
                        num += qpSrc->wStepAssignSetting + 2u;
                        stage = 3;
                    }
                    if (stage < 4 && (wExtendSettingFlag & 8u) != 0)
                    {
                        num += qpSrc->wTriggerMultipleTotalSetting + 2u;
                        stage = 4;
                    }
                    if (stage < 5 && (wExtendSettingFlag & 0x10u) != 0)
                    {
                        num += qpSrc->wTriggerMultipleSetting + 2u;
                        stage = 5;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Same stage scheme as the UnitFileVer6 overload, with three more fixed-bit blocks for
        /// 0x20, 0x40 and 0x80. The last block adds a 32-bit setting plus 4 instead of plus 2.
        /// </summary>
        internal static unsafe uint GetLogExtendFuncSize(StructureDefine.UnitFileVer8.tagExtendFunction* qpSrc)
        {
            uint num = 0u;
            ushort wExtendSettingFlag = qpSrc->wExtendSettingFlag;
            int stage = 0;
            if (wExtendSettingFlag > 0)
            {
                stage = 0;
                num = 2u;
                for (int i = 0; i < 16; i++)
                {
                    if (stage < 1 && (1 << i & wExtendSettingFlag) != 0)
                    {
                        num += qpSrc->wSamplingModeSetting + 2u;
                        stage = 1;
                    }
                    if (stage < 2 && (2 << i & wExtendSettingFlag) != 0)
                    {
                        num += qpSrc->wImprovementModeSetting + 2u;
                        stage = 2;
                    }
                    if (stage < 3 && (wExtendSettingFlag & 4u) != 0)
                    {
                        num += qpSrc->wStepAssignSetting + 2u;
                        stage = 3;
                    }
                    if (stage < 4 && (wExtendSettingFlag & 8u) != 0)
                    {
                        num += qpSrc->wTriggerMultipleTotalSetting + 2u;
                        stage = 4;
                    }
                    if (stage < 5 && (wExtendSettingFlag & 0x10u) != 0)
                    {
                        num += qpSrc->wTriggerMultipleSetting + 2u;
                        stage = 5;
                    }
                    if (stage < 6 && (wExtendSettingFlag & 0x20u) != 0)
                    {
                        num += qpSrc->wEscalationJudgeCountSetting + 2u;
                        stage = 6;
                    }
                    if (stage < 7 && (wExtendSettingFlag & 0x40u) != 0)
                    {
                        num += qpSrc->wExecutionCountSetting + 2u;
                        stage = 7;
                    }
                    if (stage < 8 && (wExtendSettingFlag & 0x80u) != 0)
                    {
                        // The dword is cast to uint before adding 4; a value of 12 adds 16.
                        num += (uint)qpSrc->dwSnapshotModeSetting + 4u;
                        stage = 8;
                    }
                }
            }
            return num;
        }

        internal static unsafe void FreeLogForwardSetting(StructureDefine.UnitFileVer9.tagLoggingForwardSetting* qpLoggingForwardSetting)
        {
            IntPtr forwardStartMemory = qpLoggingForwardSetting->ForwardStartMemory;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
            forwardStartMemory = qpLoggingForwardSetting->ForwardErrMemory;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
            forwardStartMemory = qpLoggingForwardSetting->ForwardEndMemory;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
            forwardStartMemory = qpLoggingForwardSetting->ForwardStepClock;
            if (forwardStartMemory != default(IntPtr))
            {
                delete((void*)forwardStartMemory);
            }
        }

        /// <summary>
        /// Counts only the sampling block. Any non-zero ushort has a set bit among 0 to 15, so the
        /// result is either 0 or 4 + wSamplingModeSetting; a value of 10 gives 14.
        /// </summary>
        internal static unsafe uint GetLogExtendFuncSize(StructureDefine.UnitFileVer9.tagExtendFunction* qpSrc)
        {
            uint num = 0u;
            ushort wExtendSettingFlag = qpSrc->wExtendSettingFlag;
            bool flag = false;
            if (wExtendSettingFlag > 0)
            {
                flag = false;
                num = 2u;
                for (int i = 0; i < 16; i++)
                {
                    if (!flag && (1 << i & wExtendSettingFlag) != 0)
                    {
                        num += qpSrc->wSamplingModeSetting + 2u;
                        flag = true;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Computes a CRC over the bytes from csFirst up to but not including csEnd, then writes it
        /// bit-reversed into CommonFooterCRC. It also sets the footer mark's high bit and stores
        /// its complement.
        /// </summary>
        internal static unsafe void GetCommonHeaderFooterCRC(StructureDefine.UnitFileVer1._tagCommonFooter* qpFooter, sbyte* csFirst, sbyte* csEnd)
        {
            // Null bounds or a start past the end leave the footer untouched. An empty range
            // (csFirst == csEnd) still writes a CRC of all ones.
            if (csFirst == null || csEnd == null || (ulong)csFirst > (ulong)csEnd)
            {
                return;
            }
            // This 256-entry lookup table is built on the stack for every call. Each entry is a
            // byte shifted to the top and run through eight most-significant-bit-first steps with
            // the constant as the polynomial.
            uint* ptr = stackalloc uint[256];
            uint num = 0u;
            do
            {
                uint num3 = num << 24;
                for (int bit = 0; bit < 8; bit++)
                {
                    num3 = ((num3 & 0x80000000u) != 0) ? ((num3 << 1) ^ 79764919u) : (num3 << 1);
                }
                ptr[num] = num3;
                num++;
            }
            while (num < 256);
            // The register starts with all 32 bits set, and no final XOR is applied after the
            // loop.
            uint num20 = 4294967295u;
            // The byte count is the pointer difference, truncated to 32 bits.
            uint num21 = (uint)((sbyte*)csEnd - (sbyte*)csFirst);
            sbyte* ptr2 = csFirst;
            if (num21 != 0)
            {
                uint num22 = num21;
                do
                {
                    // Each byte indexes the table by its XOR with the register's top byte. The
                    // sbyte is sign-extended by the cast, but & 0xFF keeps only its low eight
                    // bits.
                    num20 = (*(ptr + (((num20 >> 24) ^ (uint)(*ptr2)) & 0xFFu)) ^ (num20 << 8));
                    ptr2++;
                }
                while (--num22 > 0);
            }
            // Bit k of the register moves to bit 31 - k, so a register of 0x00000001 yields
            // 0x80000000. Clearing the field first matters because the loop only ORs bits in.
            qpFooter->CommonFooterCRC = 0u;
            uint num23 = 0u;
            do
            {
                qpFooter->CommonFooterCRC |= ((num20 >> (int)num23) & 1) << 31 - (int)num23;
                num23++;
            }
            while (num23 < 32);
            // The mark gets bit 7 set and its bitwise complement is stored beside it. A mark of
            // 0x05 becomes 0x85, with 0x7A as the inverse.
            byte b = (byte)(qpFooter->CommonFooterMark | 128u);
            qpFooter->CommonFooterMark = b;
            qpFooter->CommonFooterMarkInv = (sbyte)(~b);
        }

        internal static unsafe StructureDefine.UnitFileVer1._tagUnitFileInfo* SetOutputUnitFunctionInfo(StructureDefine.UnitFileVer1._tagUnitFileInfo* qpUnitFileInfo)
        {
            qpUnitFileInfo->uiVersion = Data.Common.DataManager.UnitFileVersion;
            // The code page is narrowed to short, so a page above 32767 such as 65001 is stored as
            // -535.
            qpUnitFileInfo->wCodePage = (short)Encoding.Default.CodePage;
            return qpUnitFileInfo;
        }

        /// <summary>
        /// Fills objSrc's LoggingTypeData and possibly StrLoggingName from an old-format type
        /// block. It mutates objSrc in place and returns nothing.
        /// </summary>
        internal static unsafe void GetLoggingTypeInfoFromOldFormatUnitFile(StructureDefine.UnitFileVer1.tagLoggingTypeDataStruct* qpUnitLoggingTypeData, Data.Detail.LoggingSettingData objSrc)
        {
            Data.Detail.LoggingTypeData LoggingTypeData = new Data.Detail.LoggingTypeData();
            // Values 0 and 128 both map to Always, and values 1 and 129 both map to Trigger. Any
            // other value leaves LoggingType as the new LoggingTypeData holds it.
            switch (qpUnitLoggingTypeData->wLoggingType)
            {
                case 0:
                    LoggingTypeData.LoggingType = Data.Common.LoggingType.Always;
                    break;
                case 1:
                    LoggingTypeData.LoggingType = Data.Common.LoggingType.Trigger;
                    break;
                case 128:
                    LoggingTypeData.LoggingType = Data.Common.LoggingType.Always;
                    break;
                case 129:
                    LoggingTypeData.LoggingType = Data.Common.LoggingType.Trigger;
                    break;
            }
            // Only the low byte of each word is kept, read as signed, before the cast to the enum.
            LoggingTypeData.FileType = (Data.Common.FileType)(sbyte)qpUnitLoggingTypeData->wFileType;
            LoggingTypeData.MemoryType = (Data.Common.MemoryType)(sbyte)qpUnitLoggingTypeData->wMemoryType;
            objSrc.LoggingTypeData = LoggingTypeData;
            // The name field's address is read as a NUL-terminated UTF-16 string. An empty first
            // character keeps objSrc's existing StrLoggingName.
            char* text = (char*)(&qpUnitLoggingTypeData->wTargetUnitName);
            if (*text != '\0')
            {
                objSrc.StrLoggingName = new string(text);
            }
        }

        internal static unsafe StructureDefine.UnitFileVer1.tagLoggingIntervalDataStruct* SetUnitSettingLoggingIntervalInfo(StructureDefine.UnitFileVer1.tagLoggingIntervalDataStruct* qpLoggingInterval)
        {
            // Nulling pwTimeBase here lets FreeUnitSettingLoggingIntervalInfo skip the delete when
            // nothing was attached.
            qpLoggingInterval->pwTimeBase = null;
            return qpLoggingInterval;
        }

        internal static unsafe void FreeUnitSettingLoggingIntervalInfo(StructureDefine.UnitFileVer1.tagLoggingIntervalDataStruct* qpLoggingInterval)
        {
            void* pwTimeBase = qpLoggingInterval->pwTimeBase;
            if (pwTimeBase != null)
            {
                // Resetting the pointer after delete makes a repeated free call do nothing.
                delete(pwTimeBase);
                qpLoggingInterval->pwTimeBase = null;
            }
        }

        /// <summary>
        /// Describes one device entry from objDeviceData and returns the same pointer. A null
        /// objDeviceData leaves the struct untouched. The kind byte is 1 for a global label, 3 for
        /// a local label, 2 for a local device and 0 otherwise.
        /// </summary>
        internal static unsafe StructureDefine.UnitFileVer1.tagDeviceDataStruct* SetDevice(StructureDefine.UnitFileVer1.tagDeviceDataStruct* qpDeviceData, Data.Detail.DeviceData objDeviceData)
        {
            if (objDeviceData != null)
            {
                qpDeviceData->wDataSize = 0;
                if (objDeviceData.IsLabel())
                {
                    if (objDeviceData.IsGlobalLabel())
                    {
                        qpDeviceData->bValueLabelDeviceKind = 1;
                    }
                    else
                    {
                        qpDeviceData->bValueLabelDeviceKind = 3;
                    }
                }
                else if (objDeviceData.IsLocalDevice())
                {
                    qpDeviceData->bValueLabelDeviceKind = 2;
                }
                else
                {
                    qpDeviceData->bValueLabelDeviceKind = 0;
                }
                // The message type is DataType minus one in ushort arithmetic, so a DataType of 0
                // wraps to 65535 and falls to the default size.
                ushort num = (ushort)((ushort)objDeviceData.DataType - 1);
                qpDeviceData->wMessageType = (ushort)num;
                // Types 0, 1 and 3 take 2 bytes, types 2, 4, 5 and 9 take 4 bytes, and type 6
                // takes 8 bytes. Every other type takes objDeviceData.ISize, so a DataType of 3
                // gives type 2 and size 4.
                switch (num)
                {
                    case 0:
                    case 1:
                    case 3:
                        qpDeviceData->wMessageSize = 2;
                        break;
                    case 2:
                    case 4:
                    case 5:
                    case 9:
                        qpDeviceData->wMessageSize = 4;
                        break;
                    case 6:
                        qpDeviceData->wMessageSize = 8;
                        break;
                    default:
                        qpDeviceData->wMessageSize = (ushort)objDeviceData.ISize;
                        break;
                }
                // Bit 4 is added, and existing bits kept, exactly for the kinds 3 (local label)
                // and 2 (local device) set above.
                if ((objDeviceData.IsLabel() && !objDeviceData.IsGlobalLabel()) || (!objDeviceData.IsLabel() && objDeviceData.IsLocalDevice()))
                {
                    qpDeviceData->wSettingFlag |= 4;
                }
                qpDeviceData->wLabelDeviceDataSize = 0;
                if (objDeviceData.IsLabel())
                {
                    // Sizes are in bytes at two per character, so a five-character label name
                    // gives 10. Program-file name sizes are set only for local labels and local
                    // devices.
                    qpDeviceData->wLabelNameSize = (ushort)(objDeviceData.StrLabelName.Length << 1);
                    if (!objDeviceData.IsGlobalLabel())
                    {
                        qpDeviceData->wLabelProgramFileNameSize = (ushort)(objDeviceData.GetLocalLabelProgramFileName(true).Length << 1);
                    }
                }
                else if (objDeviceData.IsLocalDevice())
                {
                    qpDeviceData->wLabelProgramFileNameSize = (ushort)(objDeviceData.GetLocalDeviceProgramFileName(true).Length << 1);
                }
                qpDeviceData->wLabelNameByteMax = 0;
            }
            return qpDeviceData;
        }
    }
