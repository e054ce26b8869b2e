/*
 * Version-2 converters: the whole logging-setting record, and the version-1 device name field.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;

namespace StructureDefinVer2
{
    public unsafe class CConvStructureDefinVer2_SetLoggingSet
    {
        /// <summary>
        /// Passes the pointer and the data straight to Module1.ToStruct and returns whatever
        /// pointer it gives back. ToCSharpLoggingSetting below is the reverse call, through
        /// Module1.ToData.
        /// </summary>
        public static _LOGGINGSETTINGDATASTRUCT_VER2* ToCLoggingSetting( _LOGGINGSETTINGDATASTRUCT_VER2* s, LoggingSettingData src ) { return Module1.ToStruct( s, src ); }

        public static LoggingSettingData ToCSharpLoggingSetting( _LOGGINGSETTINGDATASTRUCT_VER2* s ) { return Module1.ToData( s ); }
    }

    public unsafe class CConvStructureDefinVer2_SetZ
    {
        /// <summary>
        /// Writes src through Module1.WriteString, then returns the caller's own pointer s, so the
        /// call can sit inside an expression.
        /// </summary>
        public static _Z_DEVICE_1* ToCZ( _Z_DEVICE_1* s, string src ) { Module1.WriteString( s, src ); return s; }

        public static string ToCSharpZ( _Z_DEVICE_1* s ) { return Module1.ReadString( s ); }
    }
}
