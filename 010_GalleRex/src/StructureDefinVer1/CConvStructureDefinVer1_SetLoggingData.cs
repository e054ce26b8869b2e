/*
 * Version-1 sub-record converters that the later record versions reuse. Each pair hands the record
 * to the Module1 writer or reader of that block.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;

namespace StructureDefinVer1
{
    /// <summary>
    /// Holds no state; like each class below, it has only static methods that pass s through and
    /// return whatever the Module1 call returns.
    /// </summary>
    public unsafe class CConvStructureDefinVer1_SetLoggingIntervalData
    {
        /// <summary>
        /// The class name says Set, yet it carries both directions: ToC fills the native record
        /// from the managed object, and ToCSharp reads it back.
        /// </summary>
        public static _LOGGINGINTERVALDATASTRUCT* ToCLoggingIntervalData( _LOGGINGINTERVALDATASTRUCT* s, LoggingIntervalData src ) { return Module1.SetLoggingIntervalDataVer1( s, src ); }

        public static LoggingIntervalData ToCSharpLoggingIntervalData( _LOGGINGINTERVALDATASTRUCT* s ) { return Module1.GetLoggingIntervalDataVer1( s ); }
    }

    /// <summary>
    /// The same forwarding pair for trigger data, using the Ver1-suffixed Module1 helpers.
    /// </summary>
    public unsafe class CConvStructureDefinVer1_SetLoggingTriggerData
    {
        public static _LOGGINGTRIGGERDATASTRUCT* ToCLoggingTriggerData( _LOGGINGTRIGGERDATASTRUCT* s, LoggingTriggerData src ) { return Module1.SetLoggingTriggerDataVer1( s, src ); }

        public static LoggingTriggerData ToCSharpLoggingTriggerData( _LOGGINGTRIGGERDATASTRUCT* s ) { return Module1.GetLoggingTriggerDataVer1( s ); }
    }

    /// <summary>
    /// Line data is forwarded the same way to the Ver1 helpers.
    /// </summary>
    public unsafe class CConvStructureDefinVer1_SetLoggingLineData
    {
        public static _LOGGINGLINEDATASTRUCT* ToCLoggingLineData( _LOGGINGLINEDATASTRUCT* s, LoggingLineData src ) { return Module1.SetLoggingLineDataVer1( s, src ); }

        public static LoggingLineData ToCSharpLoggingLineData( _LOGGINGLINEDATASTRUCT* s ) { return Module1.GetLoggingLineDataVer1( s ); }
    }

    /// <summary>
    /// CSV data is forwarded the same way to the Ver1 helpers.
    /// </summary>
    public unsafe class CConvStructureDefinVer1_SetLoggingCsvData
    {
        public static _LOGGINGCSVDATASTRUCT* ToCLoggingCsvData( _LOGGINGCSVDATASTRUCT* s, LoggingCsvData src ) { return Module1.SetLoggingCsvDataVer1( s, src ); }

        public static LoggingCsvData ToCSharpLoggingCsvData( _LOGGINGCSVDATASTRUCT* s ) { return Module1.GetLoggingCsvDataVer1( s ); }
    }

    public unsafe class CConvStructureDefinVer1_SetLoggingSaveData
    {
        public static _LOGGINGSAVEDATASTRUCT* ToCLoggingSaveData( _LOGGINGSAVEDATASTRUCT* s, LoggingSaveData src ) { return Module1.SetLoggingSaveDataVer1( s, src ); }

        /// <summary>
        /// The save-data reader calls Module1.ToData; it is the only reader here not named Get.
        /// </summary>
        public static LoggingSaveData ToCSharpLoggingSaveData( _LOGGINGSAVEDATASTRUCT* s ) { return Module1.ToData( s ); }
    }

    public unsafe class CConvStructureDefinVer1_SetOutputTypeData
    {
        /// <summary>
        /// The output-type pair calls SetOutputTypeData and GetOutputTypeData, which carry no Ver1
        /// suffix, unlike the helpers above.
        /// </summary>
        public static _OUTPUTTYPEDATASTRUCT* ToCOutputDataType( _OUTPUTTYPEDATASTRUCT* s, OutputTypeData src ) { return Module1.SetOutputTypeData( s, src ); }

        public static OutputTypeData ToCSharpOutputDataType( _OUTPUTTYPEDATASTRUCT* s ) { return Module1.GetOutputTypeData( s ); }
    }
}
