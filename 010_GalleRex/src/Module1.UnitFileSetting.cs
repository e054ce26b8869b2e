/*
 * Converts native unit-file setting records to and from the managed AutoStartData,
 * LoggingIntervalData and LoggingSettingData objects, working on each record through raw byte
 * offsets. The setters write fields at fixed offsets and return the pointer they got, so calls can
 * be chained. The getters build a new managed object; the larger records are read as a Ver1-layout
 * prefix, and their sub-blocks at fixed offsets are handed to further converters. Pointers inside
 * records are held as 32-bit integers where zero means absent, so the Init methods zero those
 * slots before any Free or getter reads them. Blocks made here come from @new, and slots are given
 * back through delete or DeleteArray.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

internal partial class Module1 {
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* @new(uint p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DeleteArray(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* NewArray(uint p0);

    /// <summary>
    /// Record layout: a short at 0 set to 1 or 0 for auto start, a short at 2 for the timer mode, a
    /// short at 4 for the logging stop, and an int at 6 for ITime. A null src leaves the record
    /// untouched and still returns s.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAutoLogingSetting* SetAutoLoggingSetting(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAutoLogingSetting* s, AutoStartData src) {
        if ((src != null)) {
            if (src.BAutoStart) {
                *((short*)s) = ((short)(1));
            }
            else {
                *((short*)s) = ((short)(0));
            }
            // The timer mode depends on BAutoStart. It is 3 when both auto start and timer stop
            // are set, 1 for auto start alone, and 0 when auto start is off, whatever BTimerStop
            // holds.
            if (src.BAutoStart) {
                if (src.BTimerStop) {
                    *((short*)((nint)s + 2)) = ((short)(3));
                }
                else {
                    *((short*)((nint)s + 2)) = ((short)(1));
                }
            }
            else {
                *((short*)((nint)s + 2)) = ((short)(0));
            }
            // The stop word is 2 when BLoggingStop is set and 1 otherwise, so a record written
            // here never holds 0 in this field.
            if (src.BLoggingStop) {
                *((short*)((nint)s + 4)) = ((short)(2));
            }
            else {
                *((short*)((nint)s + 4)) = ((short)(1));
            }
            (*((int*)((nint)s + 6))) = (src.ITime);
        }
        return s;
    }

    /// <summary>
    /// Reverses SetAutoLoggingSetting, reading the same four offsets into a new AutoStartData. Any
    /// nonzero word at 0 counts as auto start.
    /// </summary>
    internal static unsafe AutoStartData GetAutoStartData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAutoLogingSetting* s) {
        AutoStartData val = new AutoStartData();
        val.BAutoStart = ((((int)((*((short*)s)))) != 0) ? true : false);
        // Only bit 2 of the timer word is tested. A written 3 gives BTimerStop true, while 1 and 0
        // give false, so the round trip holds for records written by SetAutoLoggingSetting.
        val.BTimerStop = (((0 != (((int)((*((short*)((nint)s + 2))))) & 2)) ? ((byte)(1)) : ((byte)(0))) != 0);
        // Anything other than 1 reads as a stop. The written 2 gives true, 1 gives false, and a 0
        // left in the record also gives true.
        val.BLoggingStop = (((int)((*((short*)((nint)s + 4))))) != 1);
        val.ITime = (*(((int*)((nint)s + 6))));
        return val;
    }

    /// <summary>
    /// Only the auto-start block, which sits 124 bytes into the common record, is copied into the
    /// new SystemSettingData. Its other properties keep their defaults.
    /// </summary>
    internal static unsafe SystemSettingData GetSystemSettingData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagCommonSettingData* s) {
        SystemSettingData val = new SystemSettingData();
        val.AutoStartData = (GetAutoStartData(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAutoLogingSetting*)((nint)s + 124))));
        return val;
    }

    /// <summary>
    /// Zeroes only the four pointer slots at offsets 8, 12, 16 and 20, not the rest of the struct.
    /// Run it before FreeDeviceDataConStruct so that unset slots read as zero and are skipped.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataConStruct* InitDeviceDataConStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataConStruct* s) {
        (*((int*)((nint)s + 8))) = (0);
        (*((int*)((nint)s + 12))) = (0);
        (*((int*)((nint)s + 16))) = (0);
        (*((int*)((nint)s + 20))) = (0);
        return s;
    }

    /// <summary>
    /// Each slot is read as a 32-bit value. A nonzero slot goes to DeleteArray, and a zero slot is
    /// passed over.
    /// </summary>
    internal static unsafe void FreeDeviceDataConStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataConStruct* s) {
        uint num = ((uint)((*((int*)((nint)s + 8)))));
        if (num != 0) {
            DeleteArray((void*)num);
        }
        uint num2 = ((uint)((*((int*)((nint)s + 12)))));
        if (num2 != 0) {
            DeleteArray((void*)num2);
        }
        uint num3 = ((uint)((*((int*)((nint)s + 16)))));
        if (num3 != 0) {
            DeleteArray((void*)num3);
        }
        uint num4 = ((uint)((*((int*)((nint)s + 20)))));
        if (num4 != 0) {
            DeleteArray((void*)num4);
        }
    }

    /// <summary>
    /// Writes 8 into the int at 0. The short at 4 becomes 1 when BloggingIntervalStart is set and 0
    /// otherwise, and the short at 6 is cleared. A null src leaves the record as it was.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOpetion* SetLoggingOption(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOpetion* s, LoggingIntervalData src) {
        if ((src != null)) {
            (*((int*)s)) = (8);
            (*((short*)((nint)s + 4))) = ((short)(((int)(((src).BloggingIntervalStart) ? checked(1 & 0xFFFF) : 0)) & 0xFFFF));
            (*((short*)((nint)s + 6))) = (0);
        }
        return s;
    }

    /// <summary>
    /// Builds a LoggingSettingData from a Ver1 record by reading scalar fields at fixed offsets and
    /// passing the sub-blocks at 154, 296, 310, 334, 356 and 366 to their readers.
    /// </summary>
    internal static unsafe LoggingSettingData GetLoggingSettingData(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSettingDataStruct* s) {
        LoggingSettingData val = new LoggingSettingData();
        val.ICodePage = (((int)((*((ushort*)((nint)s + 122))))));
        mj(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTypeDataStruct*)((nint)s + 154)), val);
        // The object returned by mn then has its BloggingIntervalStart replaced by the ushort at
        // 526, which reads as true when nonzero.
        val.LoggingIntervalData = (mn(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingIntervalDataStruct*)((nint)s + 296))));
        (val.LoggingIntervalData).BloggingIntervalStart = (((((int)((*((ushort*)((nint)s + 526))))) != 0) ? !false : !true) ? true : false);
        // This runs after the type block at 154 has gone to mj with val. ReadUnitDeviceDataConVer1
        // branches on val.LoggingTypeData.FileType.
        ReadUnitDeviceDataConVer1(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataConStruct*)((nint)s + 310)), val);
        // The next two lines copy the before-trigger and after-trigger line counts from the ints
        // at 340 and 344 into val.LoggingLineData. That object is not created here, so it must
        // already exist on val.
        val.LoggingTriggerData = (mu(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTriggerDataStruct*)((nint)s + 334))));
        (val.LoggingLineData).IBeforeTriggerRecordLineValue = ((*((int*)((nint)s + 340))));
        (val.LoggingLineData).IAfterTriggerRecordLineValue = ((*((int*)((nint)s + 344))));
        val.LoggingCsvData = (my(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOutSettiong*)((nint)s + 356))));
        // nc is given val as well as the save block at 366.
        val.LoggingSaveData = (nc(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSave*)((nint)s + 366)), val));
        return val;
    }

    /// <summary>
    /// Adds the four ushorts at offsets 12, 14, 16 and 18 to 24. For example, 10, 20, 30 and 40
    /// give 124. Part of the sum runs in a checked context.
    /// </summary>
    internal static unsafe uint GetLoggingForwardSettingSize(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting* s) {
        return ((uint)((*((ushort*)((nint)s + 12))))) + checked((uint)(((uint)((*((ushort*)((nint)s + 18))))) + ((uint)((*((ushort*)((nint)s + 16)))))) + ((uint)((*((ushort*)((nint)s + 14)))))) + 24;
    }

    /// <summary>
    /// Clears the 16-bit size at 0 and the 32-bit pointer at 2 of a Ver6 individual entry.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* InitExtendFunctionIndividual(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* s) {
        (*((short*)s)) = ((short)(0));
        (*((int*)((nint)s + 2))) = (0);
        return s;
    }

    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* SetExtendFunctionIndividual(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* s, LoggingForwardSetting src) {
        GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting* ptr = (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting*)@new(((uint)(40)));
        bool flag = false;
        GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting* ptr2;
        try {
            if ((ptr != null)) {
                ptr2 = ns(ptr, src);
            }
            else {
                ptr2 = null;
            }
            flag = true;
        }
        finally {
            // flag becomes true only once the try body finishes. The block is therefore deleted
            // only when ns throws, and the exception then carries on without s being changed.
            if (!flag) {
                delete(ptr);
            }
        }
        (*((int*)((nint)s + 2))) = (((int)((ptr2))));
        (*((short*)s)) = ((short)(((int)(GetLoggingForwardSettingSize(ptr2))) & 0xFFFF));
        // On return, the int at 2 holds the block's address as a 32-bit value. The short at 0
        // holds the size from GetLoggingForwardSettingSize, masked to 16 bits.
        return s;
    }

    /// <summary>
    /// Same allocate-and-fill pattern as the forward overload, but with a 2-byte block filled by
    /// InitUnitLoggingFunctionMemorySettingVer6. The size word is set to 2 regardless of the
    /// contents.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* SetExtendFunctionIndividual(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* s, LoggingSettingData src) {
        GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingFunctionMemorySetting* ptr = (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingFunctionMemorySetting*)@new(((uint)(2)));
        bool flag = false;
        GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingFunctionMemorySetting* ptr2;
        try {
            if ((ptr != null)) {
                ptr2 = InitUnitLoggingFunctionMemorySettingVer6(ptr, src);
            }
            else {
                ptr2 = null;
            }
            flag = true;
        }
        finally {
            if (!flag) {
                delete(ptr);
            }
        }
        (*((int*)((nint)s + 2))) = (((int)((ptr2))));
        (*((short*)s)) = ((short)(2));
        return s;
    }

    /// <summary>
    /// Reads the 32-bit pointer at offset 2. A nonzero value goes to nx, and a zero gives a default
    /// LoggingForwardSetting, so the caller never gets null.
    /// </summary>
    internal static unsafe LoggingForwardSetting GetLoggingForwardSetting(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunctionIndividual* s) {
        uint num = ((uint)((*((int*)((nint)s + 2)))));
        return (num != 0) ? nx(num) : new LoggingForwardSetting();
    }

    internal static unsafe LoggingForwardSetting GetLoggingForwardSetting(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction* s) {
        // Bit 1 of the flag word marks the forward entry. Its pointer sits at 4: the first entry
        // starts at 2, and its 2-byte size comes before the pointer.
        if (((int)((*((ushort*)s))) & checked(1 & 0xFFFF)) != 0) {
            uint num = ((uint)((*((int*)((nint)s + checked(2 + 2))))));
            return (num != 0) ? nx(num) : new LoggingForwardSetting();
        }
        return new LoggingForwardSetting();
    }

    /// <summary>
    /// A null src leaves the record untouched. Otherwise the record is passed to dj as its Ver1
    /// prefix, and the extension at offset 538 is passed to dq.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingSettingDataStructVer6* SetLoggingSettingDataVer6(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingSettingDataStructVer6* s, LoggingSettingData src) {
        if ((src != null)) {
            dj(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSettingDataStruct*)s), src);
            dq(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction*)((nint)s + 538)), src);
        }
        return s;
    }

    /// <summary>
    /// Reads the Ver1 prefix and then the extension at 538.
    /// </summary>
    internal static unsafe LoggingSettingData GetLoggingSettingDataVer6(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingSettingDataStructVer6* s) {
        LoggingSettingData loggingSettingData = GetLoggingSettingData(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSettingDataStruct*)s));
        checked {
            GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction* extendFunction = (GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction*)((nint)s + 538);
            loggingSettingData.LoggingForwardSetting = (GetLoggingForwardSetting(extendFunction));
            // The order of these calls matters. The file-change reader prefixes local device names
            // with TargetProgramName, which the label reader sets just before it.
            loggingSettingData = GetUnitLabelSettingVer6(extendFunction, loggingSettingData);
            loggingSettingData = GetUnitFileChangeConditionVer6(extendFunction, loggingSettingData);
            loggingSettingData = GetUnitSaveFileAddDeviceValueVer6(extendFunction, loggingSettingData);
            // The project setting is read from DataManager. For that project type, the program
            // name is cleared unless the target type is Inqury. When the data has a label and also
            // a global or local device, label mode is forced on and the target type becomes
            // Target.
            if (DataManager.GetInstance().ProjectData.ProjectFileData.IsRCPU()) {
                if (loggingSettingData.LoggingTypeData.LoggingTargetType != LoggingTargetType.Inqury) {
                    loggingSettingData.LoggingTypeData.TargetProgramName = string.Empty;
                }
                if (loggingSettingData.HasLabel() && (loggingSettingData.HasGlobalDevice() || loggingSettingData.HasLocalDevice())) {
                    loggingSettingData.LoggingTypeData.BSpecifyLabel = true;
                    loggingSettingData.LoggingTypeData.LoggingTargetType = LoggingTargetType.Target;
                }
            }
            return loggingSettingData;
        }
    }

    /// <summary>
    /// Same reads as GetLoggingSettingData, except for the interval-start flag and the save block.
    /// </summary>
    internal static unsafe LoggingSettingData GetLoggingSettingDataVer7(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7.tagLoggingSettingDataStructVer7* s) {
        LoggingSettingData val = new LoggingSettingData();
        val.ICodePage = (((int)((*((ushort*)((nint)s + 122))))));
        mj(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTypeDataStruct*)((nint)s + 154)), val);
        // Here the interval-start flag that overwrites mn's value is the ushort at 1330.
        val.LoggingIntervalData = (mn(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingIntervalDataStruct*)((nint)s + 296))));
        (val.LoggingIntervalData).BloggingIntervalStart = (((((int)((*((ushort*)((nint)s + 1330))))) != 0) ? !false : !true) ? true : false);
        ReadUnitDeviceDataConVer1(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataConStruct*)((nint)s + 310)), val);
        val.LoggingTriggerData = (mu(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTriggerDataStruct*)((nint)s + 334))));
        (val.LoggingLineData).IBeforeTriggerRecordLineValue = ((*((int*)((nint)s + 340))));
        (val.LoggingLineData).IAfterTriggerRecordLineValue = ((*((int*)((nint)s + 344))));
        val.LoggingCsvData = (my(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOutSettiong*)((nint)s + 356))));
        // The save block at 366 uses the Ver7 layout and is read by oq.
        val.LoggingSaveData = (oq(((GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7.tagLoggingSave_7*)((nint)s + 366)), val));
        return val;
    }

    /// <summary>
    /// Same slot layout as the Ver1 struct: zeroes the four pointer slots at 8 to 20 so that the
    /// matching Free skips them.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagDeviceDataConStruct* InitDeviceDataConStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagDeviceDataConStruct* s) {
        (*((int*)((nint)s + 8))) = (0);
        (*((int*)((nint)s + 12))) = (0);
        (*((int*)((nint)s + 16))) = (0);
        (*((int*)((nint)s + 20))) = (0);
        return s;
    }

    /// <summary>
    /// Same as the Ver1 Free: each nonzero 32-bit slot among 8, 12, 16 and 20 goes to DeleteArray.
    /// </summary>
    internal static unsafe void FreeDeviceDataConStruct(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagDeviceDataConStruct* s) {
        uint num = ((uint)((*((int*)((nint)s + 8)))));
        if (num != 0) {
            DeleteArray((void*)num);
        }
        uint num2 = ((uint)((*((int*)((nint)s + 12)))));
        if (num2 != 0) {
            DeleteArray((void*)num2);
        }
        uint num3 = ((uint)((*((int*)((nint)s + 16)))));
        if (num3 != 0) {
            DeleteArray((void*)num3);
        }
        uint num4 = ((uint)((*((int*)((nint)s + 20)))));
        if (num4 != 0) {
            DeleteArray((void*)num4);
        }
    }

    /// <summary>
    /// The short at 4 takes the numeric value of LoggingMovementStart cut to 16 bits, instead of a
    /// 0 or 1 flag.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagLoggingOption* SetLoggingOption(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagLoggingOption* s, LoggingIntervalData src) {
        if ((src != null)) {
            (*((int*)s)) = (8);
            (*((short*)((nint)s + 4))) = ((short)(((int)((src.LoggingMovementStart))) & 0xFFFF));
            (*((short*)((nint)s + 6))) = (0);
        }
        return s;
    }

    /// <summary>
    /// A 2-byte count followed by that many 1068-byte items. A count of 3 gives 3 * 1068 + 2 =
    /// 3206.
    /// </summary>
    internal static unsafe uint GetLabelWithUnitSettingSize(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagLabelWithUnitSetting* s) {
        return ((uint)((*((ushort*)s))) & 65535u) * 1068u + 2u;
    }

    /// <summary>
    /// Unlike the Ver6 entry, this layout clears two 32-bit ints, at offsets 0 and 4.
    /// </summary>
    internal static unsafe GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagExtendFunctionIndividual* InitExtendFunctionIndividual(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagExtendFunctionIndividual* s) {
        (*((int*)s)) = (0);
        (*((int*)((nint)s + 4))) = (0);
        return s;
    }

    /// <summary>
    /// Same lookup as the Ver6 overload: bit 1 of the flag word, with the pointer at offset 4.
    /// </summary>
    internal static unsafe LoggingForwardSetting GetLoggingForwardSetting(GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8.tagExtendFunction* s) {
        if (((int)((*((ushort*)s))) & checked(1 & 0xFFFF)) != 0) {
            uint num = ((uint)((*((int*)((nint)s + checked(2 + 2))))));
            return (num != 0) ? nx(num) : new LoggingForwardSetting();
        }
        return new LoggingForwardSetting();
    }
}
