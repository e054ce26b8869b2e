/*
 * Converts between the packed binary records of a unit logging-setting file (version 6 to 8
 * layouts) and the managed setting objects, reading and writing raw memory at fixed byte offsets.
 * Each Init/Free pair shares one 4-byte buffer slot: Init zeroes it, and Free releases it through
 * sq only when it is non-zero and then zeroes it again. SetUnitDeviceDataVer8 fills one 28-byte
 * device record from a DeviceData, and ReadUnitDeviceDataConVer8 rebuilds DeviceData objects from
 * a container of such records plus their expression records and two string pools. An
 * extend-function record begins with a flag word whose bits say which sub-setting pointers are
 * present, and the freeing and Get* readers test those bits before following any pointer.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using System.Runtime.CompilerServices;
using UnitFileVer1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using UnitFileVer6 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6;
using UnitFileVer7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using UnitFileVer8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;

internal partial class Module1
{
    /// <summary>
    /// Adds the result of nq, applied to the record viewed as the version-1 layout, to the result
    /// of lm, applied to the extend-function block that starts 538 bytes into the record. The
    /// version-6 record is therefore treated as a version-1 prefix followed by that block.
    /// </summary>
    internal unsafe static uint GetUnitLoggingSettingSizeVer6(UnitFileVer6.tagLoggingSettingDataStructVer6* setting)
    {
        uint baseSize = nq((UnitFileVer1.tagLoggingSettingDataStruct*)setting);
        return Module1.lm((UnitFileVer6.tagExtendFunction*)((byte*)setting + 538)) + baseSize;
    }

    /// <summary>
    /// Zeroes the buffer slot at offset 152 so that FreeUnitLoggingSaveVer7 finds nothing to
    /// release on a record that was never filled.
    /// </summary>
    internal unsafe static UnitFileVer7.tagLoggingSave_7* InitUnitLoggingSaveVer7(UnitFileVer7.tagLoggingSave_7* save)
    {
        *(int*)((byte*)save + 152) = 0;
        return save;
    }

    internal unsafe static void FreeUnitLoggingSaveVer7(UnitFileVer7.tagLoggingSave_7* save)
    {
        // The slot holds an address in a 4-byte int. Zero means empty, so sq is skipped.
        uint buffer = (uint)*(int*)((byte*)save + 152);
        if (buffer != 0u)
        {
            // After the release the slot is reset to zero, so a second Free on the same record
            // does nothing.
            sq((void*)buffer);
            *(int*)((byte*)save + 152) = 0;
        }
    }

    /// <summary>
    /// Zeroes the buffer slot at offset 10, the slot that FreeUnitLoggingIntervalDataVer8 checks.
    /// </summary>
    internal unsafe static UnitFileVer8.tagLoggingIntervalDataStruct* InitUnitLoggingIntervalDataVer8(UnitFileVer8.tagLoggingIntervalDataStruct* interval)
    {
        *(int*)((byte*)interval + 10) = 0;
        return interval;
    }

    internal unsafe static void FreeUnitLoggingIntervalDataVer8(UnitFileVer8.tagLoggingIntervalDataStruct* interval)
    {
        // The same release-then-zero pattern as the version-7 save record, here on offset 10.
        uint buffer = (uint)*(int*)((byte*)interval + 10);
        if (buffer != 0u)
        {
            sq((void*)buffer);
            *(int*)((byte*)interval + 10) = 0;
        }
    }

    /// <summary>
    /// Writes one 28-byte device record. A null src leaves the record untouched and just returns
    /// it. The name-kind code at offset 2 is 1 for a global label, 3 for a local label, 2 for a
    /// local device and 0 for any other device. ReadUnitDeviceDataConVer8 reads this code back to
    /// decide which string pools each record uses.
    /// </summary>
    internal unsafe static UnitFileVer8.tagDeviceDataStruct* SetUnitDeviceDataVer8(UnitFileVer8.tagDeviceDataStruct* device, DeviceData src)
    {
        if (src != null)
        {
            *(short*)device = 0;
            if (src.IsLabel())
            {
                if (src.IsGlobalLabel())
                {
                    *(short*)((byte*)device + 2) = 1;
                }
                else
                {
                    *(short*)((byte*)device + 2) = 3;
                }
            }
            else
            {
                if (src.IsLocalDevice())
                {
                    *(short*)((byte*)device + 2) = 2;
                }
                else
                {
                    *(short*)((byte*)device + 2) = 0;
                }
            }
            // The record stores DataType minus one, and the reader adds one back. A DataType of 0
            // wraps to 65535, which falls through to the default branch and takes ISize.
            ushort dataType = (ushort)((ushort)src.DataType - 1u);
            *(ushort*)((byte*)device + 6) = dataType;
            // Offset 8 receives the element size in bytes. Codes 0, 1 and 3 get 2, codes 2, 4, 5
            // and 9 get 4, code 6 gets 8, and every other code copies ISize. The reader loads this
            // value back into ISize.
            switch (dataType)
            {
            case 0:
            case 1:
            case 3:
                {
                    *(short*)((byte*)device + 8) = 2;
                    break;
                }
            case 2:
            case 4:
            case 5:
            case 9:
                {
                    *(short*)((byte*)device + 8) = 4;
                    break;
                }
            case 6:
                {
                    *(short*)((byte*)device + 8) = 8;
                    break;
                }
            case 7:
            case 8:
            default:
                {
                    *(short*)((byte*)device + 8) = (short)src.ISize;
                    break;
                }
            }
            // Bit 4 of the flag word at offset 14 marks the two program-scoped kinds (local label
            // and local device), and bit 8 marks a motion label. Both are ORed in, so any bits
            // already set at offset 14 are kept.
            if (src.IsLabel() && !src.IsGlobalLabel() || !src.IsLabel() && src.IsLocalDevice())
            {
                *(short*)((byte*)device + 14) = (short)(*(ushort*)((byte*)device + 14) | 4);
            }
            if (src.IsMotionLabel())
            {
                *(short*)((byte*)device + 14) = (short)(*(ushort*)((byte*)device + 14) | 8);
            }
            *(short*)((byte*)device + 16) = 0;
            // Offsets 18 and 20 hold byte lengths (characters times two, as UTF-16) of the label
            // name and the program file name. The reader steps through the string pools by exactly
            // these amounts. A global label gets no program-name length written here.
            if (src.IsLabel())
            {
                *(short*)((byte*)device + 18) = (short)((int)src.StrLabelName.Length << 1);
                if (!src.IsGlobalLabel())
                {
                    *(short*)((byte*)device + 20) = (short)((int)src.GetLocalLabelProgramFileName(true).Length << 1);
                }
            }
            else
            {
                if (src.IsLocalDevice())
                {
                    *(short*)((byte*)device + 20) = (short)((int)src.GetLocalDeviceProgramFileName(true).Length << 1);
                }
            }
            *(short*)((byte*)device + 22) = 0;
            *(short*)((byte*)device + 24) = (short)src.IMotionUnit;
        }
        return device;
    }

    /// <summary>
    /// The container holds the device count at offset 4, the device array address at 8, the label
    /// string pool address at 12 and the program-name pool address at 20. Nothing happens for a
    /// null src or a zero count. The caller's DeviceDataArray and IDeviceDataIndexArray must have
    /// at least count entries.
    /// </summary>
    internal unsafe static void ReadUnitDeviceDataConVer8(UnitFileVer8.tagDeviceDataConStruct* container, LoggingSettingData src)
    {
        if (src != null)
        {
            UnitFileVer8.tagDeviceDataStruct* deviceArray = (UnitFileVer8.tagDeviceDataStruct*)*(int*)((byte*)container + 8);
            ushort deviceCount = *(ushort*)((byte*)container + 4);
            // The 16-byte expression records sit immediately after the 28-byte device records. For
            // example, with 3 devices they begin 84 bytes after the start of the device array.
            UnitFileVer1._EXPRESSIONDEVICESTRUCT* expressionArray = (UnitFileVer1._EXPRESSIONDEVICESTRUCT*)((byte*)deviceArray + deviceCount * 28);
            // Both pool cursors start at 4, so the first 4 bytes of each string pool are skipped
            // before the first string.
            int labelOffset = 4;
            int programOffset = 4;
            int index = 0;
            if (0u < deviceCount)
            {
                // Both cursors are offset from the start of their records: device points at the
                // data-type field (offset 6), so device-4 reaches the name kind at offset 2.
                // Expression starts 2 bytes in, so expression-2 and expression-1 are its first two
                // bytes. Each pass advances the cursors by 16 and 28 bytes.
                byte* expression = (byte*)expressionArray + 2;
                byte* device = (byte*)deviceArray + 6;
                do
                {
                    DeviceData deviceData = new DeviceData();
                    deviceData.DataType = (DataType)(sbyte)(*(ushort*)device + 1);
                    // Output-type defaults are set first, so a record whose codes match no case
                    // below keeps these defaults.
                    GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataManager.SetNumberOutputTypeInit2(deviceData.OutputTypeData, deviceData.DataType);
                    deviceData.ISize = *(ushort*)(device + 2);
                    ushort dataType = *(ushort*)device;
                    // Only stored codes 1 through 6 carry output-format fields. Code 0 and codes
                    // of 7 and above keep the defaults.
                    if (0u < dataType && dataType < 7u)
                    {
                        if (src.LoggingTypeData.FileType == FileType.BIN)
                        {
                            OutputTypeData binOutputType = deviceData.OutputTypeData;
                            // For BIN files the stored format value 1 to 6 selects BC2, WC, UW,
                            // IL, UL or F in that order. Any other value leaves the type set by
                            // the default initialisation.
                            switch (*(ushort*)(device + 4) - 1)
                            {
                            case 0:
                                {
                                    binOutputType.NumberBinOutputType = DataType.BC2;
                                    break;
                                }
                            case 1:
                                {
                                    binOutputType.NumberBinOutputType = DataType.WC;
                                    break;
                                }
                            case 2:
                                {
                                    binOutputType.NumberBinOutputType = DataType.UW;
                                    break;
                                }
                            case 3:
                                {
                                    binOutputType.NumberBinOutputType = DataType.IL;
                                    break;
                                }
                            case 4:
                                {
                                    binOutputType.NumberBinOutputType = DataType.UL;
                                    break;
                                }
                            case 5:
                                {
                                    binOutputType.NumberBinOutputType = DataType.F;
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            OutputTypeData csvOutputType = deviceData.OutputTypeData;
                            // For any other file type, offset 10 is read as the CSV number format
                            // and offset 12 as the digit count.
                            csvOutputType.NumberCsvOutputType = (NumberCsvOutputType)(sbyte)*(ushort*)(device + 4);
                            csvOutputType.IDigit = *(ushort*)(device + 6);
                        }
                    }
                    ushort nameKind = *(ushort*)(device - 4);
                    // Kinds 1 and 3 (labels) each take one string from the label pool. The cursor
                    // moves on by the stored byte length, so the strings lie back to back. For
                    // example, a 4-byte label read at pool+4 puts the next label at pool+8.
                    if (nameKind == 1 || nameKind == 3)
                    {
                        int labelLength = *(ushort*)(device + 12);
                        IntPtr labelText = new IntPtr(*(int*)((byte*)container + 12) + labelOffset);
                        deviceData.StrLabelName = Marshal.PtrToStringUni(labelText, labelLength / 2);
                        labelOffset = labelLength + labelOffset;
                    }
                    EDeviceName2 deviceName = new EDeviceName2();
                    deviceName.cDevCode = *(expression - 2);
                    deviceName.cExtCode = *(expression - 1);
                    deviceName.wDevNo = (uint)(*(int*)expression);
                    deviceName.wExtNo = (uint)(*(int*)(expression + 4));
                    deviceName.wDevMod = *(ushort*)(expression + 8);
                    deviceName.wDevModInfo = *(ushort*)(expression + 10);
                    deviceName.wExtMod = *(expression + 12);
                    deviceName.wExtModInfo = *(expression + 13);
                    // The device name is built from the expression record in the same field order
                    // that GetUnitFileChangeConditionVer8 uses for its embedded expression record.
                    deviceData.StrDeviceStart = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataManager.ConvertToStringFromEDevCode2(deviceName);
                    nameKind = *(ushort*)(device - 4);
                    // Kinds 2 and 3 both use the program pool, so the cursor advances for local
                    // labels too and stays aligned. Only a local device (kind 2) gets "program/"
                    // put in front of its name.
                    if (nameKind == 2 || nameKind == 3)
                    {
                        int programLength = *(ushort*)(device + 14);
                        if (nameKind == 2)
                        {
                            string programName = Marshal.PtrToStringUni(new IntPtr(*(int*)((byte*)container + 20) + programOffset), programLength / 2);
                            // The last four characters of the program file name are dropped before
                            // it is used as a prefix. A name shorter than four characters makes
                            // Substring throw.
                            programName = programName.Substring(0, programName.Length - 4);
                            deviceData.StrDeviceStart = programName + "/" + deviceData.StrDeviceStart;
                        }
                        programOffset = programLength + programOffset;
                    }
                    // The device-name object is disposed only if its type implements IDisposable.
                    // Otherwise nothing is done.
                    IDisposable disposable = deviceName as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                    deviceData.IMotionUnit = *(ushort*)(device + 18);
                    // Each entry's index maps to itself, so after loading, IDeviceDataIndexArray
                    // is the identity sequence 0 to count-1.
                    src.DeviceDataArray[index] = deviceData;
                    src.IDeviceDataIndexArray[index] = index;
                    index = index + 1;
                    expression = expression + 16;
                    device = device + 28;
                }
                while (index < *(ushort*)((byte*)container + 4));
            }
        }
    }

    /// <summary>
    /// Zeroes the buffer slot at offset 18 for FreeUnitLoggingTriggerDataVer8.
    /// </summary>
    internal unsafe static UnitFileVer8.tagLoggingTriggerDataStruct* InitUnitLoggingTriggerDataVer8(UnitFileVer8.tagLoggingTriggerDataStruct* trigger)
    {
        *(int*)((byte*)trigger + 18) = 0;
        return trigger;
    }

    /// <summary>
    /// The same release-then-zero pattern, on offset 18 of the trigger record.
    /// </summary>
    internal unsafe static void FreeUnitLoggingTriggerDataVer8(UnitFileVer8.tagLoggingTriggerDataStruct* trigger)
    {
        uint buffer = (uint)*(int*)((byte*)trigger + 18);
        if (buffer != 0u)
        {
            sq((void*)buffer);
            *(int*)((byte*)trigger + 18) = 0;
        }
    }

    /// <summary>
    /// Leaves the record as it is and returns it.
    /// </summary>
    internal unsafe static UnitFileVer8.tagFileChangeConditionSetting* InitUnitFileChangeConditionSettingVer8(UnitFileVer8.tagFileChangeConditionSetting* setting)
    {
        return setting;
    }

    internal unsafe static UnitFileVer8.tagTriggerCountSetting* InitUnitTriggerCountSettingVer8(UnitFileVer8.tagTriggerCountSetting* setting)
    {
        return setting;
    }

    internal unsafe static UnitFileVer8.tagLoggingStopCondition* InitUnitLoggingStopConditionVer8(UnitFileVer8.tagLoggingStopCondition* condition)
    {
        return condition;
    }

    /// <summary>
    /// Zeroes the buffer slot at offset 2, the slot that both FreeUnitLabelWithUnitSettingVer8 and
    /// DeleteUnitLabelWithUnitSettingVer8 release.
    /// </summary>
    internal unsafe static UnitFileVer8.tagLabelWithUnitSetting* InitUnitLabelWithUnitSettingVer8(UnitFileVer8.tagLabelWithUnitSetting* label)
    {
        *(int*)((byte*)label + 2) = 0;
        return label;
    }

    /// <summary>
    /// Releases the buffer at offset 2 if present and zeroes the slot, but leaves the struct itself
    /// allocated.
    /// </summary>
    internal unsafe static void FreeUnitLabelWithUnitSettingVer8(UnitFileVer8.tagLabelWithUnitSetting* label)
    {
        uint buffer = (uint)*(int*)((byte*)label + 2);
        if (buffer != 0u)
        {
            sq((void*)buffer);
            *(int*)((byte*)label + 2) = 0;
        }
    }

    /// <summary>
    /// The flag word at offset 0 says which sub-settings exist. Bits 1, 2, 4, 8, 16, 32, 64 and 128
    /// guard the address slots at offsets 4, 10, 16, 22, 28, 34, 40 and 48. A set bit with a null
    /// slot is skipped. Only the bit-1 slot is passed to ll before delete.
    /// </summary>
    internal unsafe static void FreeUnitExtendFunctionVer8(UnitFileVer8.tagExtendFunction* extend)
    {
        UnitFileVer8.tagLabelWithUnitSetting* labelWithUnit;
        // Bit 1 guards the forward setting stored at offset 4.
        if ((ushort)((ushort)(*(ushort*)extend) & 1) != 0)
        {
            UnitFileVer6.tagLoggingForwardSetting* forwardSetting = (UnitFileVer6.tagLoggingForwardSetting*)*(int*)((byte*)extend + 4);
            if (forwardSetting != null)
            {
                ll(forwardSetting);
                delete(forwardSetting);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 2) != 0)
        {
            void* settingAt10 = (void*)(*(int*)((byte*)extend + 10));
            if (settingAt10 != null)
            {
                delete(settingAt10);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 4) != 0)
        {
            // Bit 4 guards the label setting at offset 16, the same slot that
            // GetUnitLabelSettingVer8 reads.
            void* labelSetting = (void*)(*(int*)((byte*)extend + 16));
            if (labelSetting != null)
            {
                delete(labelSetting);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 8) != 0)
        {
            // Bit 8 guards the file-change setting at offset 22, which
            // GetUnitFileChangeConditionVer8 reads.
            void* fileChangeSetting = (void*)(*(int*)((byte*)extend + 22));
            if (fileChangeSetting != null)
            {
                delete(fileChangeSetting);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 16) != 0)
        {
            void* settingAt28 = (void*)(*(int*)((byte*)extend + 28));
            if (settingAt28 != null)
            {
                delete(settingAt28);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 32) != 0)
        {
            void* settingAt34 = (void*)(*(int*)((byte*)extend + 34));
            if (settingAt34 != null)
            {
                delete(settingAt34);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 64) != 0)
        {
            void* settingAt40 = (void*)(*(int*)((byte*)extend + 40));
            if (settingAt40 != null)
            {
                delete(settingAt40);
            }
        }
        if ((ushort)((ushort)(*(ushort*)extend) & 128) != 0)
        {
            // The bit-128 struct owns a buffer of its own at offset 2. It is released and zeroed,
            // the same way FreeUnitLabelWithUnitSettingVer8 does it, before the struct is deleted.
            void* settingAt48 = (void*)(*(int*)((byte*)extend + 48));
            if (settingAt48 != null)
            {
                labelWithUnit = (UnitFileVer8.tagLabelWithUnitSetting*)settingAt48;
                uint buffer = (uint)*(int*)((byte*)labelWithUnit + 2);
                if (buffer != 0u)
                {
                    sq((void*)buffer);
                    *(int*)((byte*)labelWithUnit + 2) = 0;
                }
                delete(labelWithUnit);
            }
        }
    }

    /// <summary>
    /// Always releases the inner buffer. Bit 1 of flags decides whether the struct itself is
    /// deleted as well. The pointer is returned either way, and after deletion it must not be
    /// dereferenced.
    /// </summary>
    internal unsafe static void* DeleteUnitLabelWithUnitSettingVer8(UnitFileVer8.tagLabelWithUnitSetting* label, uint flags)
    {
        uint buffer = (uint)*(int*)((byte*)label + 2);
        if (buffer != 0u)
        {
            sq((void*)buffer);
            *(int*)((byte*)label + 2) = 0;
        }
        if ((flags & 1u) != 0u)
        {
            delete(label);
        }
        return label;
    }

    /// <summary>
    /// Returns src unchanged when bit 4 of the extend flags is clear. Otherwise it reads the label
    /// setting at offset 16, whose flag word at 0 has two uses: bits 2 or 8 mark the target as a
    /// global label, and bits 4 or 8 qualify device names with the program name.
    /// </summary>
    internal unsafe static LoggingSettingData GetUnitLabelSettingVer8(UnitFileVer8.tagExtendFunction* extend, LoggingSettingData src)
    {
        if ((ushort)((ushort)(*(ushort*)extend) & 4) == 0)
        {
            return src;
        }
        int index;
        UnitFileVer6.tagLoggingLabelSetting* labelSetting = (UnitFileVer6.tagLoggingLabelSetting*)*(int*)((byte*)extend + 16);
        // The program name is a zero-terminated UTF-16 string starting at byte 8 of the label
        // setting.
        string programName = new string((char*)((byte*)labelSetting + 8));
        ushort flags = *(ushort*)labelSetting;
        if ((ushort)(flags & 2) != 0 || (ushort)(flags & 8) != 0)
        {
            src.LoggingTypeData.LoggingTargetType = LoggingTargetType.GLOBAL_LABEL;
            src.LoggingTypeData.TargetProgramName = programName;
        }
        // TargetProgramName is set whatever the flags are. GetUnitFileChangeConditionVer8 later
        // uses it to qualify "#" names.
        src.LoggingTypeData.TargetProgramName = programName;
        flags = *(ushort*)labelSetting;
        if ((ushort)(flags & 4) != 0 || (ushort)(flags & 8) != 0)
        {
            // Names starting with "#" get "program/" put in front of them. For example, "#X" with
            // program "MAIN" becomes "MAIN/#X". Names that already have the prefix no longer start
            // with "#" and are left alone.
            if (src.LoggingIntervalData.StrExpressionDevice.StartsWith("#"))
            {
                src.LoggingIntervalData.StrExpressionDevice = programName + "/" + src.LoggingIntervalData.StrExpressionDevice;
            }
            if (src.LoggingIntervalData.StrConditionValue.StartsWith("#"))
            {
                src.LoggingIntervalData.StrConditionValue = programName + "/" + src.LoggingIntervalData.StrConditionValue;
            }
            index = 0;
            // Scans exactly 32 trigger slots, so ITriggerDataIndexArray must have at least 32
            // entries. A slot holding -1, or pointing at a null trigger, is skipped.
            do
            {
                if (src.ITriggerDataIndexArray[index] != -1 && (object)src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]] != null)
                {
                    if (src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]].StrDeviceName.StartsWith("#"))
                    {
                        src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]].StrDeviceName = programName + "/" + src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]].StrDeviceName;
                    }
                    if (src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]].StrConditionDevice.StartsWith("#"))
                    {
                        src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]].StrConditionDevice = programName + "/" + src.LoggingTriggerDataArray[src.ITriggerDataIndexArray[index]].StrConditionDevice;
                    }
                }
                index = index + 1;
            }
            while (index < 32);
        }
        if (src.LoggingCsvData.BProgramDeviceCommentOutput)
        {
            // The drive number at offset 128 is taken only when program device-comment output is
            // enabled. Otherwise the existing value is kept.
            src.LoggingCsvData.ProgramDeviceCommentDriveNo = (DeviceCommentDriveNo)((sbyte)*(ushort*)((byte*)labelSetting + 128));
        }
        // The word at offset 130 says which CRCs are present. Bit 1 means a 64-bit value at 132,
        // and bit 2 means one at 140. A CRC whose bit is clear keeps its previous value.
        flags = *(ushort*)((byte*)labelSetting + 130);
        if ((ushort)(flags & 1) != 0)
        {
            src.GvlCRC = (ulong)(*(long*)((byte*)labelSetting + 132));
        }
        if ((ushort)(flags & 2) != 0)
        {
            src.ProgramFileCRC = (ulong)(*(long*)((byte*)labelSetting + 140));
        }
        return src;
    }

    /// <summary>
    /// Returns src unchanged when bit 8 of the extend flags is clear. Otherwise it reads the
    /// file-change setting at offset 22. Its flag word at offset 4 selects a bit condition (bit 4)
    /// or a value comparison (bits 2 or 8), and the code word at offset 546 is interpreted
    /// according to that selection.
    /// </summary>
    internal unsafe static LoggingSettingData GetUnitFileChangeConditionVer8(UnitFileVer8.tagExtendFunction* extend, LoggingSettingData src)
    {
        if ((ushort)((ushort)(*(ushort*)extend) & 8) == 0)
        {
            return src;
        }
        UnitFileVer8.tagFileChangeConditionSetting* fileChange = (UnitFileVer8.tagFileChangeConditionSetting*)*(int*)((byte*)extend + 22);
        EDeviceName2 deviceName;
        UnitFileVer1._EXPRESSIONDEVICESTRUCT* expression;
        // Bit condition: the type becomes BC, and code 4 means a falling edge. Code 2 and every
        // other code mean a rising edge.
        if ((ushort)((ushort)(*(ushort*)((byte*)fileChange + 4)) & 4) != 0)
        {
            src.LoggingSaveData.DataType = DataType.BC;
            int condition = (int)(*(ushort*)((byte*)fileChange + 546));
            if (condition == 2)
            {
                src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.BIT_RISE;
            }
            else
            {
                if (condition == 4)
                {
                    src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.BIT_FALL;
                }
                else
                {
                    src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.BIT_RISE;
                }
            }
        }
        ushort settingFlags = *(ushort*)((byte*)fileChange + 4);
        // If bit 4 is set together with bit 2 or 8, this block runs after the bit branch and
        // overwrites its condition and data type.
        if ((ushort)(settingFlags & 2) != 0 || (ushort)(settingFlags & 8) != 0)
        {
            // Codes 1 to 8 select EQUAL, NOT_EQUAL, GREATER_AND_EQUAL, GREATER, LESS_AND_EQUAL,
            // LESS, RISE and FALL. Any other code falls back to EQUAL.
            switch (*(ushort*)((byte*)fileChange + 546) - 1)
            {
                case 0:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.EQUAL;
                        break;
                    }
                case 1:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.NOT_EQUAL;
                        break;
                    }
                case 2:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.GREATER_AND_EQUAL;
                        break;
                    }
                case 3:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.GREATER;
                        break;
                    }
                case 4:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.LESS_AND_EQUAL;
                        break;
                    }
                case 5:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.LESS;
                        break;
                    }
                case 6:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.RISE;
                        break;
                    }
                case 7:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.FALL;
                        break;
                    }
                default:
                    {
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.EQUAL;
                        break;
                    }
            }
            // A value of 1 at offset 544 selects hexadecimal display. Every other value selects
            // decimal.
            if (1 == *(ushort*)((byte*)fileChange + 544))
            {
                src.LoggingSaveData.CardinalNumber = PointType.HEX;
            }
            else
            {
                src.LoggingSaveData.CardinalNumber = PointType.DEC;
            }
            // The stored type code plus one gives the DataType, the same offset-by-one scheme used
            // for device records.
            src.LoggingSaveData.DataType = (DataType)(sbyte)(*(ushort*)((byte*)fileChange + 10) + 1);
            // The type code fixes how the condition value at 548 is read: code 1 as a 16-bit
            // signed value, 2 as 32-bit signed, 3 as 16-bit unsigned and 4 as 32-bit unsigned. For
            // any other code StrConditionValue keeps its current value.
            switch (*(ushort*)((byte*)fileChange + 10) - 1)
            {
                case 0:
                    {
                        if (1 == *(ushort*)((byte*)fileChange + 544))
                        {
                            // Formatting as hex and parsing back gives the same bits, and they are
                            // written back into the record. For example, 255 becomes "FF", and -1
                            // as a short becomes "FFFF", which parses back to -1.
                            short hexValue = Convert.ToInt16(string.Format("{0:X}", *(short*)((byte*)fileChange + 548)), 16);
                            *(short*)((byte*)fileChange + 548) = hexValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", hexValue);
                        }
                        else
                        {
                            // The decimal text is parsed straight back, so the stored value stays
                            // the same. For example, 255 is stored again and shown as "255".
                            short decValue = Convert.ToInt16(string.Format("{0}", *(short*)((byte*)fileChange + 548)));
                            *(short*)((byte*)fileChange + 548) = decValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", decValue);
                        }
                        break;
                    }
                case 1:
                    {
                        if (1 == *(ushort*)((byte*)fileChange + 544))
                        {
                            int hexValue = Convert.ToInt32(string.Format("{0:X}", *(int*)((byte*)fileChange + 548)), 16);
                            *(int*)((byte*)fileChange + 548) = hexValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", hexValue);
                        }
                        else
                        {
                            int decValue = Convert.ToInt32(string.Format("{0}", *(int*)((byte*)fileChange + 548)));
                            *(int*)((byte*)fileChange + 548) = decValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", decValue);
                        }
                        break;
                    }
                case 2:
                    {
                        if (1 == *(ushort*)((byte*)fileChange + 544))
                        {
                            ushort hexValue = Convert.ToUInt16(string.Format("{0:X}", *(ushort*)((byte*)fileChange + 548)), 16);
                            *(ushort*)((byte*)fileChange + 548) = hexValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", hexValue);
                        }
                        else
                        {
                            ushort decValue = Convert.ToUInt16(string.Format("{0}", *(ushort*)((byte*)fileChange + 548)));
                            *(ushort*)((byte*)fileChange + 548) = decValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", decValue);
                        }
                        break;
                    }
                case 3:
                    {
                        if (1 == *(ushort*)((byte*)fileChange + 544))
                        {
                            uint hexValue = Convert.ToUInt32(string.Format("{0:X}", (uint)(*(int*)((byte*)fileChange + 548))), 16);
                            *(int*)((byte*)fileChange + 548) = (int)hexValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", hexValue);
                        }
                        else
                        {
                            uint decValue = Convert.ToUInt32(string.Format("{0}", (uint)(*(int*)((byte*)fileChange + 548))));
                            *(int*)((byte*)fileChange + 548) = (int)decValue;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", decValue);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        // This is the address of the 16-byte expression record embedded at offset 528, not an
        // address loaded from a slot, so it is non-null whenever fileChange is.
        void* devicePointer = (void*)((byte*)fileChange + 528);
        if (devicePointer != null)
        {
            expression = (UnitFileVer1._EXPRESSIONDEVICESTRUCT*)devicePointer;
            deviceName = new EDeviceName2();
            deviceName.cDevCode = *(byte*)expression;
            deviceName.cExtCode = *((byte*)expression + 1);
            deviceName.wDevNo = (uint)(*(int*)((byte*)expression + 2));
            deviceName.wExtNo = (uint)(*(int*)((byte*)expression + 6));
            deviceName.wDevMod = *(ushort*)((byte*)expression + 10);
            deviceName.wDevModInfo = *(ushort*)((byte*)expression + 12);
            deviceName.wExtMod = *((byte*)expression + 14);
            deviceName.wExtModInfo = *((byte*)expression + 15);
            src.LoggingSaveData.StrDeviceName = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataManager.ConvertToStringFromEDevCode2(deviceName);
            IDisposable disposable = deviceName as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        // A "#" device name gets TargetProgramName put in front of it. That name is filled in by
        // GetUnitLabelSettingVer8, so if that method has not run first, whatever value is already
        // there is used.
        if (src.LoggingSaveData.StrDeviceName.StartsWith("#"))
        {
            src.LoggingSaveData.StrDeviceName = src.LoggingTypeData.TargetProgramName + "/" + src.LoggingSaveData.StrDeviceName;
        }
        return src;
    }
}
