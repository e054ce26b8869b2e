/*
 * Block and string access of the version 9 and 10 converters: each call hands the block to the
 * converter of its layout.
 */
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer8;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer9;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine
{
    /// <summary>
    /// Static helpers that pass a pointer to a fixed-layout block on to the Module1 converter for
    /// that block's layout, picking the converter from the pointer's struct type.
    /// </summary>
    internal static unsafe class CBData
    {
        /// <summary>Text up to the first zero byte, in the unit code page.</summary>
        internal static string BytePtrtoString(byte* p)
        {
            // The pointer must lead to a zero byte, because the scan has no upper bound and stops
            // only at the first zero.
            int length = 0;
            while (p[length] != 0)
            {
                length++;
            }
            // Decodes exactly the counted bytes, without the zero, using the code page held in the
            // shared CSettingBinary field. That field must be set for the record before this call.
            // For example, bytes 41 42 00 give a length of 2 and, in code page 932, the string
            // "AB".
            return new string((sbyte*)p, 0, length, Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage));
        }

        /// <summary>
        /// Each string overload passes the field's byte width (32, 64 or 128) that matches its
        /// struct type, together with the pointer.
        /// </summary>
        internal static void SetStruct(_STRING_32* t, string src) => Module1.WriteField((sbyte*)t, 32, src);
        internal static void SetStruct(_STRING_64* t, string src) => Module1.WriteField((sbyte*)t, 64, src);
        internal static void SetStruct(_STRING_128* t, string src) => Module1.WriteField((sbyte*)t, 128, src);
        /// <summary>
        /// The compiler picks the overload from the pointer type. Version 1 and version 7 interval
        /// blocks therefore reach different writers, even though both take LoggingIntervalData.
        /// </summary>
        internal static void SetStruct(_LOGGINGINTERVALDATASTRUCT* t, LoggingIntervalData src) => Module1.SetLoggingIntervalDataStructVer1(t, src);
        internal static void SetStruct(_LOGGINGINTERVALDATASTRUCT_7* t, LoggingIntervalData src) => Module1.ConvertLOGGINGINTERVALDATASTRUCT_7(t, src);
        internal static void SetStruct(_LOGGINGTRIGGERDATASTRUCT* t, LoggingTriggerData src) => Module1.SetLoggingTriggerDataStructVer1(t, src);
        internal static void SetStruct(_LOGGINGSPECIFIEDPERIODSTRUCT* t, LoggingSpecifiedPeriodData src) => Module1.SetLoggingSpecifiedPeriodDataStruct(t, src);
        internal static void SetStruct(_LOGGINGLINEDATASTRUCT* t, LoggingLineData src) => Module1.SetLoggingLineDataStructVer1(t, src);
        internal static void SetStruct(_LOGGINGCSVDATASTRUCT* t, LoggingCsvData src) => Module1.SetLoggingCsvDataStructVer1(t, src);
        internal static void SetStruct(_LOGGINGSAVEDATASTRUCT* t, LoggingSaveData src) => Module1.SetLoggingSaveDataStructVer1(t, src);
        internal static void SetStruct(_LOGGINGFORWARDSETTING* t, LoggingForwardSetting src) => Module1.COPY_to_LoggingForwardSetting(t, src);
        /// <summary>
        /// The version 7 and version 8 device structs are both 41 bytes, so only the pointer type
        /// decides which writer is used.
        /// </summary>
        internal static void SetDeviceDataStruct(_DEVICEDATASTRUCT_7* t, DeviceData src) => Module1.ConvertDEVICEDATASTRUCT_7(t, src);
        internal static void SetDeviceDataStruct(_DEVICEDATASTRUCT_8* t, DeviceData src) => Module1.SetDeviceDataStructVer8(t, src);
        /// <summary>
        /// Reads a version 7 device block back into a DeviceData.
        /// </summary>
        internal static DeviceData GetDeviceDateStruct(_DEVICEDATASTRUCT_7* t) => Module1.ConvertDEVICEDATASTRUCT_7(t);

        /// <summary>Reads the block with the reader of its layout.</summary>
        internal static TData GetStruct<TData, TStruct>(TStruct* t) where TStruct : unmanaged
        {
            // data stays null when TStruct is none of the six listed types. The line,
            // specified-period and device blocks have no branch here.
            object data = null;
            if (typeof(TStruct) == typeof(_LOGGINGINTERVALDATASTRUCT_7))
            {
                // This pointer cast is valid because the typeof check has just confirmed what
                // TStruct is.
                data = Module1.ConvertLOGGINGINTERVALDATASTRUCT_7((_LOGGINGINTERVALDATASTRUCT_7*)t);
            }
            else if (typeof(TStruct) == typeof(_LOGGINGINTERVALDATASTRUCT))
            {
                data = Module1.GetLoggingIntervalDataVer1((_LOGGINGINTERVALDATASTRUCT*)t);
            }
            else if (typeof(TStruct) == typeof(_LOGGINGTRIGGERDATASTRUCT))
            {
                data = Module1.GetLoggingTriggerDataVer1((_LOGGINGTRIGGERDATASTRUCT*)t);
            }
            else if (typeof(TStruct) == typeof(_LOGGINGCSVDATASTRUCT))
            {
                data = Module1.GetLoggingCsvDataVer1((_LOGGINGCSVDATASTRUCT*)t);
            }
            else if (typeof(TStruct) == typeof(_LOGGINGSAVEDATASTRUCT))
            {
                data = Module1.GetLoggingSaveDataVer1((_LOGGINGSAVEDATASTRUCT*)t);
            }
            else if (typeof(TStruct) == typeof(_LOGGINGFORWARDSETTING))
            {
                data = Module1.COPY_to_LoggingForwardSetting((_LOGGINGFORWARDSETTING*)t);
            }
            // On a null result, a reference TData yields null and a value TData throws. A TData
            // that does not match the converter's result throws InvalidCastException.
            return (TData)data;
        }
    }
}
