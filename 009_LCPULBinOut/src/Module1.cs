/*
 * Converts logging settings between fixed-layout native structs and managed data objects by
 * reading and writing each field at a byte offset from the struct's start. The version 1
 * converters handle the base logging, common and auto-start blocks. The version 4, 7 and 8
 * wrappers reuse the version 1 conversion for the leading part of their struct, then handle an
 * extend-function block at offset 1172. That block holds a flag word and a pointer to a
 * forward-setting block allocated through the native allocator imports declared here. Writers
 * return the pointer they were given, and readers substitute a default object when a pointer slot
 * is zero.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Serialization;
using System.Security.Principal;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using Ver1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using Ver4 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4;
using Ver7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using Ver8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;

internal partial class Module1
{
  /// <summary>
  /// These are static, so every caller in the process shares the same values; nothing in the
  /// conversions below reads or writes them.
  /// </summary>
  internal static b.Progress progress1;
  internal static int progressValue1;
  internal static b.Progress progress2;
  internal static int progressValue2;
  internal static b.Progress progress3;
  internal static bool progressFlag;
  internal static b.Progress progress4;

  [DllImport("libc")]
  private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

  [DllImport("libc")]
  private static extern int munmap(IntPtr addr, UIntPtr length);

  private static long lowBlockHint = 0x10000000;

  internal static unsafe void delete(void* p0)
  {
    if (IntPtr.Size == 4 || p0 == null)
      Marshal.FreeHGlobal((IntPtr)p0);
    else
      munmap((IntPtr)((byte*)p0 - 16), (UIntPtr)(*(ulong*)((byte*)p0 - 16)));
  }

  /// <summary>
  /// Native allocation: a zero-filled block of p0 bytes, or null when none can be had. The unit-file
  /// records keep block addresses in 32-bit slots, so a 64-bit process maps each block below 2 GB
  /// (32-bit mapping on x86-64, a low address hint elsewhere), its mapped length in the 16 bytes
  /// before it.
  /// </summary>
  internal static unsafe void* @new(uint p0)
  {
    for (ulong size = p0 + 16UL; IntPtr.Size == 8 && lowBlockHint < int.MaxValue; lowBlockHint += 0x100000)
    {
      // Read and write; private, anonymous (zero-filled) and 32-bit (x86-64 only, ignored elsewhere).
      byte* low = (byte*)mmap((IntPtr)lowBlockHint, (UIntPtr)size, 3, 0x02 | 0x20 | 0x40, -1, IntPtr.Zero);
      if (low == (byte*)-1)
        return null;
      if ((ulong)low + size <= int.MaxValue)
      {
        lowBlockHint = (long)low + (long)size;
        *(ulong*)low = size;
        return low + 16;
      }
      munmap((IntPtr)low, (UIntPtr)size);
    }
    if (IntPtr.Size == 8)
      return null;
    IntPtr block;
    try
    {
      block = Marshal.AllocHGlobal((int)p0);
    }
    catch (OutOfMemoryException)
    {
      return null;
    }
    for (uint i = 0; i < p0; ++i)
      ((byte*)block)[i] = 0;
    return (void*)block;
  }

  /// <summary>
  /// Native array free: it pairs with NewArray and is what ClearTagDeviceDataConStruct uses on the
  /// device array slots.
  /// </summary>
  internal static unsafe void DeleteArray(void* p0) => Module1.delete(p0);

  internal static unsafe void* NewArray(uint p0) => Module1.@new(p0);

  /// <summary>
  /// Bounded copy: p1 is the destination capacity including the terminator, and a nonzero
  /// return is an error code, with nothing copied as requested.
  /// </summary>
  internal static unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2)
  {
    uint length = Module1.strnlen(p2, p1);
    if (length >= p1)
      return 34;
    for (uint i = 0; i <= length; ++i)
      p0[i] = p2[i];
    return 0;
  }

  /// <summary>
  /// Returns the length of the C string at p0 but stops at p1, so a missing terminator cannot make
  /// it read past p1 bytes.
  /// </summary>
  internal static unsafe uint strnlen(sbyte* p0, uint p1)
  {
    uint length = 0;
    while (length < p1 && p0[length] != 0)
      ++length;
    return length;
  }

  /// <summary>
  /// A null src leaves the struct untouched. Otherwise byte 0 is cleared, byte 1 holds the
  /// auto-start flag, byte 2 packs auto-start in bit 0 and timer-stop in bit 1, byte 3 is 1 or 2,
  /// and the int at offset 4 is the time.
  /// </summary>
  internal static unsafe Ver1.tagAutoLogingSetting* ToNativeTagAutoLogingSettingAll(
    Ver1.tagAutoLogingSetting* t,
    AutoStartData src)
  {
    if (src != null)
    {
      *(sbyte*) t = (sbyte) 0;
      *(sbyte*) ((IntPtr) ((void*) t) + 1) = src.BAutoStart ? (sbyte) 1 : (sbyte) 0;
      // Example: auto-start true and timer-stop true give 1 | (1*2) = 3 in byte 2; auto-start
      // false with timer-stop true gives 2.
      sbyte* numPtr = (sbyte*) ((IntPtr) ((void*) t) + 2);
      int num1 = src.BAutoStart ? 1 : 0;
      uint num2 = (uint)(ushort) ((src.BTimerStop ? 1 : 0) * 2);
      *numPtr = (sbyte) (num1 | (int) (byte) num2);
      // Logging-stop is stored as a value rather than a bit: 2 when set, 1 when clear. The reader
      // tests bit 1, so 2 reads back as true and 1 as false.
      int num3;
      if (!src.BLoggingStop)
        num3 = 1;
      else
        num3 = 2;
      *(sbyte*) ((IntPtr) ((void*) t) + 3) = (sbyte) num3;
      *(int*) ((IntPtr) ((void*) t) + 4) = src.ITime;
    }
    return t;
  }

  /// <summary>
  /// This is the inverse of ToNativeTagAutoLogingSettingAll, except that byte 0 and bit 0 of byte 2
  /// are not read back. Any nonzero byte 1 counts as auto-start, including values that are negative
  /// as sbyte, because of the uint cast.
  /// </summary>
  internal static unsafe AutoStartData ToDataAutoLogingSetting(
    Ver1.tagAutoLogingSetting* t)
  {
    // These locals only receive the intermediate values of the initializer expressions and are not
    // used afterwards.
    int num1;
    int num2;
    int num3;
    return new AutoStartData()
    {
      BAutoStart = (uint)*(sbyte*) ((IntPtr) ((void*) t) + 1) > 0U,
      BTimerStop = (num1 = *(sbyte*) ((IntPtr) ((void*) t) + 2) & 2) != 0,
      BLoggingStop = (num2 = *(sbyte*) ((IntPtr) ((void*) t) + 3) & 2) != 0,
      ITime = (num3 = *(int*) ((IntPtr) ((void*) t) + 4))
    };
  }

  /// <summary>
  /// Fills only the buffer capacities and the auto-start data; any other field of the result keeps
  /// its constructor value.
  /// </summary>
  internal static unsafe SystemSettingData ToDataTagCommonSettingData(
    Ver1.tagCommonSettingData* t)
  {
    SystemSettingData systemSettingData = new SystemSettingData();
    int index = 0;
    Ver1.tagCommonSettingData* tagCommonSettingDataPtr = (Ver1.tagCommonSettingData*) ((IntPtr) ((void*) t) + 68);
    // Reads ten consecutive ushorts starting at offset 68, stepping two bytes each time. The last
    // one (index 9) sits at 68 + 18 = 86, so the list ends exactly where the auto-start block at
    // offset 88 begins.
    do
    {
      // This assumes BufferCapacityDataArray already holds at least ten elements created by the
      // SystemSettingData constructor.
      systemSettingData.BufferCapacityDataArray[index].iBufferCapacity = *(ushort*) tagCommonSettingDataPtr;
      ++index;
      tagCommonSettingDataPtr = (Ver1.tagCommonSettingData*) ((IntPtr) ((void*) tagCommonSettingDataPtr) + 2);
    }
    while (index < 10);
    systemSettingData.AutoStartData = Module1.ToDataAutoLogingSetting((Ver1.tagAutoLogingSetting*) ((IntPtr) ((void*) t) + 88));
    return systemSettingData;
  }

  /// <summary>
  /// Zeroes the two array pointer slots at offsets 4 and 8 so that a later
  /// ClearTagDeviceDataConStruct sees them as empty. Call it on fresh memory before anything may
  /// clear the struct.
  /// </summary>
  internal static unsafe Ver1.tagDeviceDataConStruct* ToNativeTagDeviceDataConStructNull(
    Ver1.tagDeviceDataConStruct* t)
  {
    *(int*) ((IntPtr) ((void*) t) + 4) = 0;
    *(int*) ((IntPtr) ((void*) t) + 8) = 0;
    return t;
  }

  /// <summary>
  /// Frees each array pointer slot only when it is nonzero, but does not reset the slots. Clearing
  /// the same struct twice would free the same blocks again unless the struct is re-nulled in
  /// between.
  /// </summary>
  internal static unsafe void ClearTagDeviceDataConStruct(
    Ver1.tagDeviceDataConStruct* t)
  {
    uint num1 = (uint) *(int*) ((IntPtr) ((void*) t) + 4);
    if (num1 > 0U)
      Module1.DeleteArray((void*) (int) num1);
    uint num2 = (uint) *(int*) ((IntPtr) ((void*) t) + 8);
    if (num2 <= 0U)
      return;
    Module1.DeleteArray((void*) (int) num2);
  }

  /// <summary>
  /// Only the interval-start flag is written, as a single bool byte at offset 0; a null src leaves
  /// the struct as it was.
  /// </summary>
  internal static unsafe Ver1.tagLoggingOpetion* ToNativeTagLoggingOpetion(
    Ver1.tagLoggingOpetion* t,
    LoggingIntervalData src)
  {
    if (src != null)
      *(bool*) t = src.BloggingIntervalStart;
    return t;
  }

  /// <summary>
  /// The logging type is read first (offset 68) because the choice of which block to read at offset
  /// 230 depends on it. ReadLoggingTypeData, ToDataTagDeviceDataConStruct and
  /// ConvertToLoggingSaveData fill the passed object in place, while the other readers return new
  /// objects.
  /// </summary>
  internal static unsafe LoggingSettingData ToDataTagLoggingSettingDataStruct(
    Ver1.tagLoggingSettingDataStruct* t)
  {
    LoggingSettingData loggingSettingData = new LoggingSettingData();
    loggingSettingData.ICodePage = *(ushort*) ((IntPtr) ((void*) t) + 66);
    Module1.ReadLoggingTypeData((Ver1.tagLoggingTypeDataStruct*) ((IntPtr) ((void*) t) + 68), loggingSettingData);
    loggingSettingData.LoggingIntervalData = Module1.ToDataTagLoggingIntervalDataStruct((Ver1.tagLoggingIntervalDataStruct*) ((IntPtr) ((void*) t) + 104));
    // The interval-start flag lives at offset 1170, outside the interval block read from offset
    // 104. It must be set after LoggingIntervalData is assigned, or the returned object would
    // overwrite it.
    loggingSettingData.LoggingIntervalData.BloggingIntervalStart = *(sbyte*) ((IntPtr) ((void*) t) + 1170) != 0;
    Module1.ToDataTagDeviceDataConStruct((Ver1.tagDeviceDataConStruct*) ((IntPtr) ((void*) t) + 218), loggingSettingData);
    // Specified-period logging reads the block at offset 230 as period data. Every other type
    // reads the same bytes as trigger data.
    if (loggingSettingData.LoggingTypeData.LoggingType == LoggingType.Trigger)
      loggingSettingData.LoggingTriggerData = Module1.ToDataTagLoggingTriggerDataStruct((Ver1.tagLoggingTriggerDataStruct*) ((IntPtr) ((void*) t) + 230));
    else if (loggingSettingData.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
      loggingSettingData.LoggingSpecifiedPeriodData = Module1.convertToLoggingSpecifiedPeriodData((Ver1.tagLoggingTriggerDataStruct*) ((IntPtr) ((void*) t) + 230));
    else
      loggingSettingData.LoggingTriggerData = Module1.ToDataTagLoggingTriggerDataStruct((Ver1.tagLoggingTriggerDataStruct*) ((IntPtr) ((void*) t) + 230));
    // The record line counts before and after the trigger are two consecutive ints at offsets 232
    // and 236.
    loggingSettingData.LoggingLineData.IBeforeTriggerRecordLineValue = *(int*) ((IntPtr) ((void*) t) + 232);
    loggingSettingData.LoggingLineData.IAfterTriggerRecordLineValue = *(int*) ((IntPtr) ((void*) t) + 236);
    loggingSettingData.LoggingCsvData = Module1.convertToLoggingCsvData((Ver1.tagLoggingOutSettiong*) ((IntPtr) ((void*) t) + 352));
    loggingSettingData.LoggingSaveData = Module1.ConvertToLoggingSaveData((Ver1.tagLoggingSave*) ((IntPtr) ((void*) t) + 1124), loggingSettingData);
    return loggingSettingData;
  }

  /// <summary>
  /// Resets the size word at offset 0 and the block pointer at offset 2, leaving the
  /// individual entry empty.
  /// </summary>
  internal static unsafe Ver4.tagExtendFunctionIndividual* ToNativeTagExtendFunctionIndividual(
    Ver4.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    *(short*) pTagExtendFunctionIndividual = (short) 0;
    *(IntPtr*) ((IntPtr) pTagExtendFunctionIndividual + 2) = IntPtr.Zero;
    return pTagExtendFunctionIndividual;
  }

  /// <summary>
  /// A zero pointer at offset 2 yields a default LoggingForwardSetting. Otherwise the address
  /// stored there is read as a version 4 forward-setting block.
  /// </summary>
  internal static unsafe LoggingForwardSetting ToDataTagExtendFunctionIndividual(
    Ver4.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    LoggingForwardSetting forwardSetting = new LoggingForwardSetting();
    LoggingForwardSetting data;
    if (*(IntPtr*) ((IntPtr) pTagExtendFunctionIndividual + 2) != IntPtr.Zero)
      data = Module1.ToDataTagLoggingForwardSetting((Ver4.tagLoggingForwardSetting*) *(IntPtr*) ((IntPtr) pTagExtendFunctionIndividual + 2));
    else
      data = forwardSetting;
    return data;
  }

  /// <summary>
  /// Bit 0 of the leading flag word marks an individual entry at offset 2; when the bit is clear, a
  /// default setting is returned without touching that entry.
  /// </summary>
  internal static unsafe LoggingForwardSetting ToDataTagExtendFunction(
    Ver4.tagExtendFunction* pTagExtendFunction)
  {
    LoggingForwardSetting forwardSetting = new LoggingForwardSetting();
    LoggingForwardSetting data;
    if ((*(short*) pTagExtendFunction & 1) != 0)
      data = Module1.ToDataTagExtendFunctionIndividual((Ver4.tagExtendFunctionIndividual*) ((IntPtr) ((void*) pTagExtendFunction) + 2));
    else
      data = forwardSetting;
    return data;
  }

  /// <summary>
  /// The version 4 struct begins with the version 1 layout, so the base fields are read through a
  /// cast. The extend-function block at offset 1172 then supplies the forward setting.
  /// </summary>
  internal static unsafe LoggingSettingData ToDataTagLoggingSettingDataForWrapperStructVer4(
    Ver4.tagLoggingSettingDataStructVer4* pLoggingSettingDataStructVer)
  {
    LoggingSettingData typeDataStruct = Module1.ToDataTagLoggingSettingDataStruct((Ver1.tagLoggingSettingDataStruct*) pLoggingSettingDataStructVer);
    typeDataStruct.LoggingForwardSetting = Module1.ToDataTagExtendFunction((Ver4.tagExtendFunction*) ((IntPtr) ((void*) pLoggingSettingDataStructVer) + 1172));
    return typeDataStruct;
  }

  /// <summary>
  /// The size is a 14-byte fixed part plus the four ushort lengths at offsets 6 to 12. For example,
  /// lengths 10, 4, 0 and 2 give 10 + 4 + 0 + 2 + 14 = 30.
  /// </summary>
  internal static unsafe uint CalcNativeTagLoggingForwardSetting(
    Ver7.tagLoggingForwardSetting* pStat)
  {
    return (uint) *(ushort*) ((IntPtr) ((void*) pStat) + 6) + (uint) (*(ushort*) ((IntPtr) ((void*) pStat) + 8) + *(ushort*) ((IntPtr) ((void*) pStat) + 10) + *(ushort*) ((IntPtr) ((void*) pStat) + 12)) + 14U;
  }

  internal static unsafe Ver7.tagExtendFunctionIndividual* ToNativeTagExtendFunctionIndividual(
    Ver7.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    *(short*) pTagExtendFunctionIndividual = (short) 0;
    *(IntPtr*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) = IntPtr.Zero;
    return pTagExtendFunctionIndividual;
  }

  internal static unsafe Ver7.tagExtendFunctionIndividual* ToNativeTagExtendFunctionIndividual(
    Ver7.tagExtendFunctionIndividual* pTagExtendFunctionIndividual,
    LoggingForwardSetting src)
  {
    // Allocates the block for the forward setting. On success the block is not freed here;
    // its address is kept in the individual entry.
    Ver7.tagLoggingForwardSetting* pStat = (Ver7.tagLoggingForwardSetting*) Module1.@new((uint) (14 + 4 * sizeof(IntPtr)));
    Ver7.tagLoggingForwardSetting* forwardSetting;
    bool flag = false;
    try
    {
      if (pStat != null)
      {
        forwardSetting = Module1.ToNativeTagLoggingForwardSetting(pStat, src);
        flag = true;
      }
      else
      {
        forwardSetting = null;
        flag = true;
      }
    }
    finally
    {
      // The flag stays false only when ToNativeTagLoggingForwardSetting throws, so the new block
      // is released on that path and kept on every normal path.
      if (!flag)
        Module1.delete((void*) pStat);
    }
    *(IntPtr*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) = (IntPtr) forwardSetting;
    *(short*) pTagExtendFunctionIndividual = (short) Module1.CalcNativeTagLoggingForwardSetting(forwardSetting);
    return pTagExtendFunctionIndividual;
  }

  internal static unsafe LoggingForwardSetting ToDataTagExtendFunctionIndividual(
    Ver7.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    LoggingForwardSetting forwardSetting = new LoggingForwardSetting();
    LoggingForwardSetting data;
    if (*(IntPtr*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) != IntPtr.Zero)
      data = Module1.ToDataTagLoggingForwardSettingVer7((Ver7.tagLoggingForwardSetting*) *(IntPtr*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2));
    else
      data = forwardSetting;
    return data;
  }

  internal static unsafe Ver7.tagExtendFunction* ToNativeTagExtendFunction(
    Ver7.tagExtendFunction* pTagExtendFunction,
    LoggingForwardSetting src)
  {
    // A null or default setting writes nothing, so the flag word keeps its prior value and no
    // block is allocated. Otherwise bit 0 is ORed in, keeping any other bits already set.
    if (src != null && !src.IsDefault())
    {
      *(short*) pTagExtendFunction = (short) (*(ushort*) pTagExtendFunction | 1);
      Module1.ToNativeTagExtendFunctionIndividual((Ver7.tagExtendFunctionIndividual*) ((IntPtr) ((void*) pTagExtendFunction) + 2), src);
    }
    return pTagExtendFunction;
  }

  internal static unsafe LoggingForwardSetting ToDataTagExtendFunction(
    Ver7.tagExtendFunction* pTagExtendFunction)
  {
    LoggingForwardSetting forwardSetting = new LoggingForwardSetting();
    LoggingForwardSetting data;
    if ((*(short*) pTagExtendFunction & 1) != 0)
      data = Module1.ToDataTagExtendFunctionIndividual((Ver7.tagExtendFunctionIndividual*) ((IntPtr) ((void*) pTagExtendFunction) + 2));
    else
      data = forwardSetting;
    return data;
  }

  internal static unsafe Ver7.tagLoggingSettingDataStructVer4* ToNativeTagLoggingSettingDataForWrapperStructVer7(
    Ver7.tagLoggingSettingDataStructVer4* pLoggingSettingDataStructVer,
    LoggingSettingData src)
  {
    if (src != null)
    {
      Module1.ToNativeTagLoggingSettingDataStruct((Ver1.tagLoggingSettingDataStruct*) pLoggingSettingDataStructVer, src);
      Ver7.tagExtendFunction* pTagExtendFunction = (Ver7.tagExtendFunction*) ((IntPtr) pLoggingSettingDataStructVer + 1172);
      Module1.ToNativeTagExtendFunction(pTagExtendFunction, src.LoggingForwardSetting);
      // Whenever the extend-function word ends up nonzero, byte 103 of the struct is set to 128.
      // This happens only after the base fields have been written, so that write cannot overwrite
      // the mark.
      if (*(ushort*) pTagExtendFunction != 0)
        *(sbyte*) ((IntPtr) ((void*) pLoggingSettingDataStructVer) + 103) = unchecked((sbyte) 128);
    }
    return pLoggingSettingDataStructVer;
  }

  /// <summary>
  /// The version 4 and version 7 layouts share the offsets used here, so one reader serves both. It
  /// reads the base struct and then the forward setting at offset 1172.
  /// </summary>
  internal static unsafe LoggingSettingData ToDataTagLoggingSettingDataForWrapperStructVer7OrVer4(
    Ver7.tagLoggingSettingDataStructVer4* pLoggingSettingDataStructVer)
  {
    LoggingSettingData typeDataStruct = Module1.ToDataTagLoggingSettingDataStruct((Ver1.tagLoggingSettingDataStruct*) pLoggingSettingDataStructVer);
    typeDataStruct.LoggingForwardSetting = Module1.ToDataTagExtendFunction((Ver7.tagExtendFunction*) ((IntPtr) ((void*) pLoggingSettingDataStructVer) + 1172));
    return typeDataStruct;
  }

  /// <summary>
  /// This uses the same formula as the version 7 calculation: 14 plus the ushorts at offsets 6, 8,
  /// 10 and 12.
  /// </summary>
  internal static unsafe uint CalcNativeTagLoggingForwardSetting(
    Ver8.tagLoggingForwardSetting* pStat)
  {
    return (uint) *(ushort*) ((IntPtr) ((void*) pStat) + 6) + (uint) (*(ushort*) ((IntPtr) ((void*) pStat) + 8) + *(ushort*) ((IntPtr) ((void*) pStat) + 10) + *(ushort*) ((IntPtr) ((void*) pStat) + 12)) + 14U;
  }

  /// <summary>
  /// Returns 334 whatever pStat points to; the pointer is not read.
  /// </summary>
  internal static unsafe uint CalcNativeTagExtendSaveSetting(
    Ver8.tagExtendSaveSetting* pStat)
  {
    return 334;
  }

  /// <summary>
  /// Returns 2 whatever pStat points to; the pointer is not read.
  /// </summary>
  internal static unsafe uint CalcNativeTagExtendLoggingForwardSetting(
    Ver8.tagExtendLoggingForwardSetting* pStat)
  {
    return 2;
  }

  internal static unsafe Ver8.tagExtendFunctionIndividual* ToNativeTagExtendFunctionIndividual(
    Ver8.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    *(short*) pTagExtendFunctionIndividual = (short) 0;
    *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) = 0;
    return pTagExtendFunctionIndividual;
  }

  internal static unsafe Ver8.tagExtendFunctionIndividual* ToNativeTagExtendFunctionIndividual(
    Ver8.tagExtendFunctionIndividual* pTagExtendFunctionIndividual,
    LoggingForwardSetting src)
  {
    // Same allocate-fill-keep sequence as the version 7 overload: the block is freed only if
    // filling it throws.
    Ver8.tagLoggingForwardSetting* pStat = (Ver8.tagLoggingForwardSetting*) Module1.@new((uint) (14 + 4 * sizeof(IntPtr)));
    Ver8.tagLoggingForwardSetting* forwardSetting;
    bool flag = false;
    try
    {
      if (pStat != null)
      {
        forwardSetting = Module1.ToNativeTagLoggingForwardSetting(pStat, src);
        flag = true;
      }
      else
      {
        forwardSetting = null;
        flag = true;
      }
    }
    finally
    {
      if (!flag)
        Module1.delete((void*) pStat);
    }
    *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) = (int) forwardSetting;
    *(short*) pTagExtendFunctionIndividual = (short) Module1.CalcNativeTagLoggingForwardSetting(forwardSetting);
    return pTagExtendFunctionIndividual;
  }

  /// <summary>
  /// Reads the block at the stored address as a version 8 forward setting, or returns a default
  /// object when the slot is zero.
  /// </summary>
  internal static unsafe LoggingForwardSetting ToDataTagExtendFunctionIndividual(
    Ver8.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    LoggingForwardSetting forwardSetting = new LoggingForwardSetting();
    LoggingForwardSetting data;
    if ((uint) *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) > 0U)
      data = Module1.ToDataTagLoggingForwardSettingVer8((Ver8.tagLoggingForwardSetting*) (int) (uint) *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2));
    else
      data = forwardSetting;
    return data;
  }

  /// <summary>
  /// The same pointer slot at offset 2 is read as a save-setting block here. The caller chooses
  /// which kind of block the entry holds by choosing the method.
  /// </summary>
  internal static unsafe ExtendSaveSetting ToDataTagExtendFunctionIndividualSaveSetting(
    Ver8.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    ExtendSaveSetting extendSaveSetting = new ExtendSaveSetting();
    ExtendSaveSetting data;
    if ((uint) *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) > 0U)
      data = Module1.ToDataTagExtendSaveSetting((Ver8.tagExtendSaveSetting*) (int) (uint) *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2));
    else
      data = extendSaveSetting;
    return data;
  }

  /// <summary>
  /// This reads the same slot as an extended forward-setting block, and a zero slot again yields a
  /// default object.
  /// </summary>
  internal static unsafe ExtendLoggingForwardSetting ToDataTagExtendFunctionIndividualExtendForwardSetting(
    Ver8.tagExtendFunctionIndividual* pTagExtendFunctionIndividual)
  {
    ExtendLoggingForwardSetting forwardSetting = new ExtendLoggingForwardSetting();
    ExtendLoggingForwardSetting data;
    if ((uint) *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2) > 0U)
      data = Module1.ToDataTagExtendLoggingForwardSetting((Ver8.tagExtendLoggingForwardSetting*) (int) (uint) *(int*) ((IntPtr) ((void*) pTagExtendFunctionIndividual) + 2));
    else
      data = forwardSetting;
    return data;
  }
}
