/*
 * Reads the Ver1 device list and the Ver6 extension blocks of a logging record into a
 * LoggingSettingData, and initialises, resets or releases the pointer slots inside those native
 * records. A Ver6 extension begins with a flag word, and each set bit stands for a six-byte entry
 * holding a 16-bit size and a 32-bit pointer. The readers find their entry by counting the lower
 * flag bits that are set. GetLoggingSettingDataVer6 runs the label reader before the file-change
 * reader, which depends on it for TargetProgramName when it prefixes device names starting with
 * '#'. A set of small helpers fills the three 16-bit words of a tagAdditionalInfo with fixed
 * values, or with a value and a string length.
 */
using System;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;

internal partial class Module1
{    
    /// <summary>
    /// The ushort at offset 4 is the entry count. The int at 8 points to a buffer of that many
    /// 24-byte device entries, followed by 16-byte expression device records. The ints at 12 and 20
    /// are the bases of the packed UTF-16 label names and help strings. Both target arrays on src
    /// need room for the full count. A null src returns at once with nothing written.
    /// </summary>
    internal unsafe static void ReadUnitDeviceDataConVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataConStruct* s, global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
    {
        if (src == null)
        {
            return;
        }
        // The buffer base is kept as an int so the expression records can be found by adding h *
        // 24. With 3 entries, they start 72 bytes after the base.
        int orgValue = *(int*)((int)s + 8);
        global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataStruct* r = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataStruct*)orgValue;
        ushort h = (ushort)(*(ushort*)((int)s + 4));
        global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT* g = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT*)(orgValue + h * 24);

        // q and p are running byte offsets into the label-name and help-string areas. Both start
        // at 4, so the first string is read 4 bytes past its base, and each offset grows by the
        // byte length of every string it consumes. o is the output index.
        int q = 4;
        int p = 4;
        int o = 0;
        // The do-while only starts when the count is nonzero. The count is re-read from the record
        // on every pass.
        if (0U < *(ushort*)((int)s + 4))
        {
            // f and e point 2 and 6 bytes into the first expression record and the first device
            // entry. Earlier fields are reached with negative offsets: the device code at f - 2
            // and the label type at e - 4.
            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT* f = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT*)((int)g + 2);
            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataStruct* e = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataStruct*)((int)r + 6);

            global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData devData = null;
            do
            {
                devData = new global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.DeviceData();

                // The stored type code is one below the DataType value, so a code of 2 becomes
                // (DataType)3. SetNumberOutputTypeInit2 runs first, so the cases below only
                // override what the record specifies.
                devData.DataType = (DataType)((sbyte)(*(ushort*)e + 1));
                global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataManager.SetNumberOutputTypeInit2(devData.OutputTypeData, devData.DataType);
                devData.ISize = (int)(*(ushort*)((int)e + 2));
                ushort s_type = *(ushort*)e;
                // Output formats are read only for type codes 1 to 6. Any other code keeps the
                // defaults set just above.
                if (s_type > 0U && s_type < 7U)
                {
                    // For binary files, the word at e + 4 selects Short through Double for values
                    // 1 to 6, and any other value keeps the default. For other file types, the
                    // same word is the CSV output type and the word at e + 6 is the digit count.
                    if (src.LoggingTypeData.FileType == FileType.Binary)
                    {
                        switch (*(ushort*)((int)e + 4))
                        {
                            case 1:
                                devData.OutputTypeData.NumberBinOutputType = DataType.Short;
                                break;
                            case 2:
                                devData.OutputTypeData.NumberBinOutputType = DataType.Long;
                                break;
                            case 3:
                                devData.OutputTypeData.NumberBinOutputType = DataType.UShort;
                                break;
                            case 4:
                                devData.OutputTypeData.NumberBinOutputType = DataType.ULong;
                                break;
                            case 5:
                                devData.OutputTypeData.NumberBinOutputType = DataType.Float;
                                break;
                            case 6:
                                devData.OutputTypeData.NumberBinOutputType = DataType.Double;
                                break;
                        }
                    }
                    else
                    {
                        global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.OutputTypeData outputTypeData = devData.OutputTypeData;
                        outputTypeData.NumberCsvOutputType = (NumberCsvOutputType)((sbyte)(*(ushort*)((int)e + 4)));
                        outputTypeData.IDigit = (int)(*(ushort*)((int)e + 6));
                    }
                }
                // Label types 1 and 3 carry a name. Its byte length is at e + 12, and it is read
                // as length / 2 UTF-16 characters. For example, a length of 10 with q at 4 reads 5
                // characters from base + 4 and moves q to 14.
                ushort s_label_type = *(ushort*)((int)e - 4);
                if (s_label_type == 1U || s_label_type == 3U)
                {
                    int s_getLabelNameLen = *(ushort*)((int)e + 12);
                    IntPtr s_getLabelNamePtr = (IntPtr)(*(int*)((int)s + 12) + q);
                    devData.StrLabelName = Marshal.PtrToStringUni(s_getLabelNamePtr, s_getLabelNameLen / 2);
                    q = (int)s_getLabelNameLen + q;
                }

                global::GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct.EDeviceName2 devName =
                    new global::GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct.EDeviceName2();
                // Each expression record is 16 bytes: two code bytes, the device and extension
                // numbers as 32-bit ints, two ushort modifiers and two byte modifiers. f points at
                // its third byte.
                devName.cDevCode = *(byte*)((int)f - 2);
                devName.cExtCode = *(byte*)((int)f - 1);
                devName.wDevNo = (uint)(*(int*)f);
                devName.wExtNo = (uint)(*(int*)((int)f + 4));
                devName.wDevMod = *(ushort*)((int)f + 8);
                devName.wDevModInfo = *(ushort*)((int)f + 10);
                devName.wExtMod = *(byte*)((int)f + 12);
                devName.wExtModInfo = *(byte*)((int)f + 13);

                devData.StrDeviceStart = DataManager.ConvertToStringFromEDevCode2(devName);
                ushort s_label_type2 = *(ushort*)((int)e - 4);
                // Label types 2 and 3 own a help string, so p advances for both. Only type 2 uses
                // it: the last 4 characters are dropped and the rest goes before the device name
                // with a slash, so "ABCDWXYZ" and "dev" give "ABCD/dev". A help string shorter
                // than 4 characters makes Substring throw.
                if (s_label_type2 == 2U || s_label_type2 == 3U)
                {
                    int s_LabelHelpLen = (int)(*(ushort*)((int)e + 14));
                    if (s_label_type2 == 2U)
                    {

                        IntPtr destHelpPtr = (IntPtr)(*(int*)((int)s + 20) + p);
                        string destHelpString = Marshal.PtrToStringUni(destHelpPtr, s_LabelHelpLen / 2);
                        destHelpString = destHelpString.Substring(0, destHelpString.Length - 4);
                        devData.StrDeviceStart = destHelpString + "/" + devData.StrDeviceStart;
                    }
                    p = s_LabelHelpLen + p;
                }
                // Disposes the name only if its type implements IDisposable. Otherwise this does
                // nothing.
                IDisposable devNameDisposable = (object)devName as IDisposable;
                if (devNameDisposable != null)
                {
                    devNameDisposable.Dispose();
                }

                // Each entry's index array slot holds its own position, so entry 0 maps to 0,
                // entry 1 to 1, and so on.
                src.DeviceDataArray[o] = devData;
                src.IDeviceDataIndexArray[o] = o;
                o = o + 1;
                // The pointers step by the record sizes, 16 bytes for expression records and 24
                // for device entries, which keeps f and e at their fixed inner offsets.
                f = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT*)((int)f + 16);
                e = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagDeviceDataStruct*)((int)e + 24);
            }
            while (o < *(ushort*)((int)s + 4));
        }

    }

    /// <summary>
    /// Zeroes the 32-bit pointer at offset 18, so FreeUnitLoggingTriggerDataVer1 finds nothing to
    /// hand on.
    /// </summary>
    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTriggerDataStruct* InitUnitLoggingTriggerDataVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTriggerDataStruct* s)
    {
        *(int*)((int)s + 18) = 0;
        return s;
    }

    /// <summary>
    /// A nonzero pointer at 18 is passed to sq and then set to zero. A second call therefore does
    /// nothing.
    /// </summary>
    internal unsafe static void FreeUnitLoggingTriggerDataVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingTriggerDataStruct* s)
    {
        uint value = (uint)(*(int*)((int)s + 18));
        if (value != 0U)
        {
            Module1.sq((void*)((ulong)((long)((uint)(*(int*)((int)s + 18))))));
            *(int*)((int)s + 18) = 0;
        }
    }

    /// <summary>
    /// Zeroes the 32-bit slot at offset 6 and returns s.
    /// </summary>
    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOutSettiong* InitUnitLoggingOutSettingVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOutSettiong* s)
    {
        *(int*)((int)s + 6) = 0;
        return s;
    }

    /// <summary>
    /// Resets the slot at offset 6 to zero. After the call it reads zero whether or not it was set
    /// before.
    /// </summary>
    internal unsafe static void ClearUnitLoggingOutSettingVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingOutSettiong* s)
    {

        if ((*(int*)((int)s + 6)) != 0)
        {
            *(int*)((int)s + 6) = 0;
        }
    }

    /// <summary>
    /// Zeroes the 32-bit pointer at offset 152 of the save block and returns s.
    /// </summary>
    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSave* InitUnitLoggingSaveVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSave* s)
    {
        *(int*)((int)s + 152) = 0;
        return s;
    }

    /// <summary>
    /// Same pattern as the trigger free, at offset 152: a nonzero value goes to sq and the slot is
    /// cleared, so a repeat call is harmless.
    /// </summary>
    internal unsafe static void FreeUnitLoggingSaveVer1(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagLoggingSave* s)
    {
        uint value = (uint)(*(int*)((int)s + 152));
        if (value != 0U)
        {
            Module1.sq((void*)((ulong)((long)((uint)(*(int*)((int)s + 152))))));
            *(int*)((int)s + 152) = 0;
        }
    }

    /// <summary>
    /// Clears all three 16-bit words and always returns 0.
    /// </summary>
    internal unsafe static int ClearAdditionalInfo(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 0;
        *(short*)((int)s + 2) = 0;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    /// <summary>
    /// ne through nl each write a fixed pair into the first two words and zero the third. The pairs
    /// are: ne 1 and 4, nf 1 and 2, ng 2 and 2, nh 3 and 2, ni 4 and 3, nj 5 and 2, nk 6 and 2, nl
    /// 7 and 2. Each returns 0.
    /// </summary>
    internal unsafe static int ne(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 1;
        *(short*)((int)s + 2) = 4;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int nf(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 1;
        *(short*)((int)s + 2) = 2;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int ng(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 2;
        *(short*)((int)s + 2) = 2;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int nh(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 3;
        *(short*)((int)s + 2) = 2;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int ni(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 4;
        *(short*)((int)s + 2) = 3;
        *(short*)((int)s + 4) = 0;
        return 0;
    }
    internal unsafe static int nj(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 5;
        *(short*)((int)s + 2) = 2;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int nk(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 6;
        *(short*)((int)s + 2) = 2;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int nl(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s)
    {
        *(short*)((int)s) = 7;
        *(short*)((int)s + 2) = 2;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    /// <summary>
    /// nm, nn and no store 255, 8 or 9 in the first word and setString.Length, cut to 16 bits, in
    /// the second. The length counts UTF-16 characters, not bytes. A null setString throws
    /// NullReferenceException.
    /// </summary>
    internal unsafe static int nm(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s, string setString)
    {
        *(short*)((int)s) = 255;
        *(short*)((int)s + 2) = (short)setString.Length;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    internal unsafe static int nn(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s, string setString)
    {
        *(short*)((int)s) = 8;
        *(short*)((int)s + 2) = (short)setString.Length;
        *(short*)((int)s + 4) = 0;
        return 0;
    }
    
    internal unsafe static int no(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1.tagAdditionalInfo* s, string setString)
    {
        *(short*)((int)s) = 9;
        *(short*)((int)s + 2) = (short)setString.Length;
        *(short*)((int)s + 4) = 0;
        return 0;
    }

    /// <summary>
    /// This and the three Init methods below write nothing and return s unchanged.
    /// </summary>
    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingFunctionMemorySetting* InitUnitLoggingFunctionMemorySettingVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingFunctionMemorySetting* s)
    {
        return s;
    }

    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingLabelSetting* InitUnitLoggingLabelSettingVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingLabelSetting* s)
    {
        return s;
    }

    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagFileChangeConditionSetting* InitUnitFileChangeConditionSettingVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagFileChangeConditionSetting* s)
    {
        return s;
    }

    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagSaveFileAddDeviceValueSetting* InitUnitSaveFileAddDeviceValueSettingVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagSaveFileAddDeviceValueSetting* s)
    {
        return s;
    }

    /// <summary>
    /// Bit 1 marks the forward setting at offset 4: ll runs on it before delete. Bit 2 marks the
    /// pointer at 10, and bit 4 the pointer at 16; each is deleted only when nonzero.
    /// </summary>
    internal unsafe static void FreeUnitExtendFunctionVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction* s)
    {
        if ((*(ushort*)s & 1U) != 0U)
        {
            uint value = (uint)(*(int*)((int)s + 4));
            if (value != 0U)
            {
                global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting* ptr = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting*)((ulong)((long)((uint)(*(int*)((int)s + 4)))));
                Module1.ll(ptr);
                Module1.delete((void*)ptr);
            }
        }
        if ((*(ushort*)s & 2U) != 0U)
        {
            uint num = (uint)(*(int*)((int)s + 10));
            if (num != 0U)
            {
                Module1.delete((void*)((ulong)num));
            }
        }
        if ((*(ushort*)s & 4U) != 0U)
        {
            uint value = (uint)(*(int*)((int)s + 16));
            if (value != 0U)
            {
                Module1.delete((void*)((ulong)((long)((uint)(*(int*)((int)s + 16))))));
            }
        }
        // These two slots, at offsets 22 and 28, are passed to delete without checking a flag bit
        // or zero.
        Module1.delete((void*)((ulong)((long)((uint)(*(int*)((int)s + 22))))));
        Module1.delete((void*)((ulong)((long)((uint)(*(int*)((int)s + 28))))));
    }

    /// <summary>
    /// Always runs ll on s. The block itself is deleted only when bit 0 of A_0 is set. The pointer
    /// is returned either way.
    /// </summary>
    internal unsafe static void* DeleteUnitLoggingForwardSettingVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingForwardSetting* s, uint A_0)
    {
        Module1.ll(s);
        if ((A_0 & 1U) != 0U)
        {
            Module1.delete((void*)s);
        }
        return (void*)s;
    }

    /// <summary>
    /// Does nothing unless bit 4 of the flag word is set, and returns the same src it was given.
    /// </summary>
    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData GetUnitLabelSettingVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction* s, global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
    {
        ushort tag_EF_FLAG = (ushort)(*(ushort*)s);
        if ((tag_EF_FLAG & 4U) != 0U)
        {
            // add counts the set bits below 4 to find this entry's position. The pointer sits at 4
            // + add * 6: with flags 4 only it is at 4, and with 1, 2 and 4 set it is at 16.
            int add = 0;
            if ((tag_EF_FLAG & 1U) != 0U)
            {
                add = 1;
            }
            if ((tag_EF_FLAG & 2U) != 0U)
            {
                add = add + 1;
            }

            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingLabelSetting* destLoggingSetting = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagLoggingLabelSetting*)((int)(*(int*)((int)s + 4 + add * 6)));
            // The program name is read as a NUL-terminated UTF-16 string starting 8 bytes into the
            // label block.
            string programName = new string((char*)((int)destLoggingSetting + 8));
            ushort programNameType = (ushort)(*(ushort*)destLoggingSetting);
            // Bits 2 or 8 of the block's type word set the target type to Program. The name on the
            // next lines is stored whatever the bits are.
            if ((programNameType & 2U) != 0U || (programNameType & 8U) != 0U)
            {
                src.LoggingTypeData.LoggingTargetType = LoggingTargetType.Program;
                src.LoggingTypeData.TargetProgramName = programName;
            }
            src.LoggingTypeData.TargetProgramName = programName;

            programNameType = (ushort)(*(ushort*)destLoggingSetting);
            // Bits 4 or 8 put "name/" in front of the interval and trigger device names, but only
            // names that start with '#'. For example, "#X" with name "P" becomes "P/#X".
            if ((programNameType & 4U) != 0U || (programNameType & 8U) != 0U)
            {
                if (src.LoggingIntervalData.StrExpressionDevice.StartsWith("#"))
                {
                    src.LoggingIntervalData.StrExpressionDevice = programName + "/" + src.LoggingIntervalData.StrExpressionDevice;
                }

                if (src.LoggingTriggerData.StrDeviceName.StartsWith("#"))
                {
                    src.LoggingTriggerData.StrDeviceName = programName + "/" + src.LoggingTriggerData.StrDeviceName;
                }
            }

            // The comment drive number, from the word at 128, is read only when program device
            // comment output is already on.
            if (src.LoggingCsvData.BProgramDeviceCommentOutput)
            {
                src.LoggingCsvData.ProgramDeviceCommentDriveNo = (DeviceCommentDriveNo)((sbyte)(*(ushort*)((int)destLoggingSetting + 128)));
            }

            // The word at 130 flags which checksums are present. Bit 1 gives GvlCRC from the
            // 64-bit value at 132, and bit 2 gives ProgramFileCRC from the one at 140. An absent
            // checksum keeps its previous value.
            if ((((ushort)(*(ushort*)((int)destLoggingSetting + 130)) & 1U) != 0U))
            {
                src.GvlCRC = (ulong?)((long)(*(long*)((int)destLoggingSetting + 132)));
            }
            if ((((ushort)(*(ushort*)((int)destLoggingSetting + 130))) & 2U) != 0U)
            {
                src.ProgramFileCRC = (ulong?)((long)(*(long*)((int)destLoggingSetting + 140)));
            }
            
        }
        return src;
    }

    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData GetUnitFileChangeConditionVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction* s, global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
    {
        ushort tag_EF_FLAG = (ushort)(*(ushort*)s);
        if ((tag_EF_FLAG & 8U) != 0U)
        {
            // Counts the set bits below 8. With flags 1, 4 and 8, add is 2 and the pointer is read
            // from offset 16.
            int add = 0;
            if ((tag_EF_FLAG & 1U) != 0U)
            {
                add = 1;
            }
            if ((tag_EF_FLAG & 2U) != 0U)
            {
                add = add + 1;
            }
            if ((tag_EF_FLAG & 4U) != 0U)
            {
                add = add + 1;
            }

            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagFileChangeConditionSetting* destFileChangeConditionSetting = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagFileChangeConditionSetting*)((int)(*(int*)((int)s + 4 + add * 6)));
            // Bit 4 of the type word at +2 gives a Bit data type. The word at 544 then chooses Or
            // when it is 4 and And for anything else.
            if (((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 2)) & 4U) != 0U)
            {
                src.LoggingSaveData.DataType = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.Bit;
                ushort s_conditionalExpression2 = *(ushort*)((int)((int)destFileChangeConditionSetting + 544));
                if (s_conditionalExpression2 == 4U)
                {
                    src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.Or;
                }
                else
                {
                    src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.And;
                }
            }
            ushort s_type = (ushort)((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 2)));
            // Bits 2 or 8 remap the word at 544, so when bit 4 is also set this choice replaces
            // the one above. Values 1 to 8 map to Equal through MulNotEqual, and anything else
            // falls back to Equal.
            if ((ushort)(s_type & 2U) != 0U || (ushort)(s_type & 8U) != 0U)
            {
                ushort s_conditionalExpression = *(ushort*)((int)destFileChangeConditionSetting + 544);
                switch (s_conditionalExpression)
                {
                    case 1:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.Equal;
                        break;
                    case 2:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.NotEqual;
                        break;
                    case 3:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.Over;
                        break;
                    case 4:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.Under;
                        break;
                    case 5:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.OrOver;
                        break;
                    case 6:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.OrUnder;
                        break;
                    case 7:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.MulEqual;
                        break;
                    case 8:
                        src.LoggingSaveData.DeviceConditionalExpression2 = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.ConditionalExpression2.MulNotEqual;
                        break;
                    default:
                        src.LoggingSaveData.DeviceConditionalExpression2 = ConditionalExpression2.Equal;
                        break;
                }

                // The word at 542 sets the radix: 1 means hex, any other value means decimal. The
                // same word chooses the format for the condition value below.
                if ((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 542)) == 1U)
                {
                    src.LoggingSaveData.CardinalNumber = PointType.Hex;
                }
                else
                {
                    src.LoggingSaveData.CardinalNumber = PointType.Dec;
                }
                // As in the device list, the stored code plus one is the DataType. The same code
                // picks the width of the value at 546.
                src.LoggingSaveData.DataType = (DataType)((sbyte)(*(ushort*)((int)destFileChangeConditionSetting + 8) + 1));
                // Codes 1 to 4 read the value at 546 as short, int, ushort or uint. Each value is
                // formatted, parsed back, written back into the native block, and then formatted
                // into StrConditionValue.
                switch ((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 8)))
                {
                    case 1:
                        if ((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 542)) == 1U)
                        {
                            // Hex round trip for a short: -1 formats as "FFFF", ToInt16("FFFF",
                            // 16) gives -1 again, and StrConditionValue becomes "FFFF". In decimal
                            // the same value gives "-1".
                            short s_short_value = global::System.Convert.ToInt16(string.Format("{0:X}", *(short*)((int)destFileChangeConditionSetting + 546)), 16);
                            *(short*)((int)destFileChangeConditionSetting + 546) = s_short_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", s_short_value);
                        }
                        else
                        {
                            short s_short_value = global::System.Convert.ToInt16(string.Format("{0}", *(short*)((int)destFileChangeConditionSetting + 546)));
                            *(short*)((int)destFileChangeConditionSetting + 546) = s_short_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", s_short_value);
                        }
                        break;
                    case 2:
                        if ((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 542)) == 1U)
                        {
                            int s_int_value = global::System.Convert.ToInt32(string.Format("{0:X}", *(int*)((int)destFileChangeConditionSetting + 546)), 16);
                            *(int*)((int)destFileChangeConditionSetting + 546) = s_int_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", s_int_value);
                        }
                        else
                        {
                            int s_int_value = global::System.Convert.ToInt32(string.Format("{0}", *(int*)((int)destFileChangeConditionSetting + 546)));
                            *(int*)((int)destFileChangeConditionSetting + 546) = s_int_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", s_int_value);
                        }
                        break;
                    case 3:
                        if ((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 542)) == 1U)
                        {
                            ushort s_ushort_value = global::System.Convert.ToUInt16(string.Format("{0:X}", *(ushort*)((int)destFileChangeConditionSetting + 546)), 16);
                            *(ushort*)((int)destFileChangeConditionSetting + 546) = s_ushort_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", s_ushort_value);
                        }
                        else
                        {
                            ushort s_ushort_value = global::System.Convert.ToUInt16(string.Format("{0}", *(ushort*)((int)destFileChangeConditionSetting + 546)));
                            *(ushort*)((int)destFileChangeConditionSetting + 546) = s_ushort_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", s_ushort_value);
                        }
                        break;
                    case 4:
                        if ((ushort)(*(ushort*)((int)destFileChangeConditionSetting + 542)) == 1U)
                        {
                            // The int at 546 is reinterpreted as uint before formatting, so -1
                            // becomes FFFFFFFF in hex or 4294967295 in decimal.
                            uint s_uint_value = global::System.Convert.ToUInt32(string.Format("{0:X}", (uint)(*(int*)((int)destFileChangeConditionSetting + 546))), 16);
                            *(int*)((int)destFileChangeConditionSetting + 546) = (int)s_uint_value;

                            src.LoggingSaveData.StrConditionValue = string.Format("{0:X}", s_uint_value);
                        }
                        else
                        {
                            uint s_uint_value = global::System.Convert.ToUInt32(string.Format("{0}", (uint)(*(int*)((int)destFileChangeConditionSetting + 546))));

                            *(int*)((int)destFileChangeConditionSetting + 546) = (int)s_uint_value;
                            src.LoggingSaveData.StrConditionValue = string.Format("{0}", s_uint_value);
                        }
                        break;
                    // Other type codes leave StrConditionValue and the stored value unchanged.
                    default:
                        break;
                }
            }

            // The 16-byte device record at offset 526 has the same layout as the device-list
            // expression records, but here it is read from its first byte.
            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagFileChangeConditionSetting* setting = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagFileChangeConditionSetting*)((int)destFileChangeConditionSetting + 526);
            if (setting != null)
            {
                global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT* srcPtr = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT*)setting;
                global::GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct.EDeviceName2 orgDevice = new global::GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct.EDeviceName2();
                orgDevice.cDevCode = *(byte*)srcPtr;
                orgDevice.cExtCode = *(byte*)((int)srcPtr + 1);
                orgDevice.wDevNo = (uint)(*(int*)((int)srcPtr + 2));
                orgDevice.wExtNo = (uint)(*(int*)((int)srcPtr + 6));
                orgDevice.wDevMod = *(ushort*)((int)srcPtr + 10);
                orgDevice.wDevModInfo = *(ushort*)((int)srcPtr + 12);
                orgDevice.wExtMod = *(byte*)((int)srcPtr + 14);
                orgDevice.wExtModInfo = *(byte*)((int)srcPtr + 15);
                src.LoggingSaveData.StrDeviceName = DataManager.ConvertToStringFromEDevCode2(orgDevice);
                IDisposable orgDeviceDisposable = (object)orgDevice as IDisposable;
                if (orgDeviceDisposable != null)
                {
                    orgDeviceDisposable.Dispose();
                }
            }
            // A device name starting with '#' gets TargetProgramName and a slash in front. That
            // name comes from the label reader, which GetLoggingSettingDataVer6 runs first.
            if (src.LoggingSaveData.StrDeviceName.StartsWith("#"))
            {
                src.LoggingSaveData.StrDeviceName = src.LoggingTypeData.TargetProgramName + "/" + src.LoggingSaveData.StrDeviceName;
            }

        }

        return src;
    }

    internal unsafe static global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData GetUnitSaveFileAddDeviceValueVer6(global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagExtendFunction* s, global::GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.LoggingSettingData src)
    {
        ushort tag_EF_FLAG = (ushort)(*(ushort*)s);
        if ((tag_EF_FLAG & 16U) != 0U)
        {
            // add counts the set bits below 16. With all five flags set, add is 4 and the pointer
            // is read from offset 28.
            int add = 0;
            if ((tag_EF_FLAG & 1U) != 0U)
            {
                add = 1;
            }
            if ((tag_EF_FLAG & 2U) != 0U)
            {
                add = add + 1;
            }
            if ((tag_EF_FLAG & 4U) != 0U)
            {
                add = add + 1;
            }
            if ((tag_EF_FLAG & 8U) != 0U)
            {
                add = add + 1;
            }

            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagSaveFileAddDeviceValueSetting* destSaveFileAddDeviceValueSetting = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagSaveFileAddDeviceValueSetting*)((int)(*(int*)((int)s + 4 + add * 6)));
            // The ushort at 0 is the digit count. The ushort at 2 selects UShort for 1 and String
            // for 2 or 3; any other value keeps the previous FileAddDeviceDataType.
            src.LoggingSaveData.IFileAddDigit = (int)(*(ushort*)destSaveFileAddDeviceValueSetting);
            switch ((ushort)(*(ushort*)((int)destSaveFileAddDeviceValueSetting + 2)))
            {
                case 1:
                    src.LoggingSaveData.FileAddDeviceDataType = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.UShort;
                    break;
                case 2:
                case 3:
                    src.LoggingSaveData.FileAddDeviceDataType = GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common.DataType.String;
                    break;
            }


            // The device record starts 4 bytes into the block and is decoded like the file-change
            // device. Unlike that device, the resulting StrFileAddDeviceValue gets no program-name
            // prefix.
            global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagSaveFileAddDeviceValueSetting* setting = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer6.tagSaveFileAddDeviceValueSetting*)((int)destSaveFileAddDeviceValueSetting + 4);
            if (setting != null)
            {
                global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT* srcPtr = (global::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1._EXPRESSIONDEVICESTRUCT*)setting;
                global::GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct.EDeviceName2 orgDevice = new global::GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct.EDeviceName2();
                orgDevice.cDevCode = *(byte*)srcPtr;
                orgDevice.cExtCode = *(byte*)((int)srcPtr + 1);
                orgDevice.wDevNo = (uint)(*(int*)((int)srcPtr + 2));
                orgDevice.wExtNo = (uint)(*(int*)((int)srcPtr + 6));
                orgDevice.wDevMod = *(ushort*)((int)srcPtr + 10);
                orgDevice.wDevModInfo = *(ushort*)((int)srcPtr + 12);
                orgDevice.wExtMod = *(byte*)((int)srcPtr + 14);
                orgDevice.wExtModInfo = *(byte*)((int)srcPtr + 15);
                src.LoggingSaveData.StrFileAddDeviceValue = DataManager.ConvertToStringFromEDevCode2(orgDevice);
                IDisposable orgDeviceDisposable = (object)orgDevice as IDisposable;
                if (orgDeviceDisposable != null)
                {
                    orgDeviceDisposable.Dispose();
                }
            }

        }
        return src;
    }
}
