/*
 * Version-5 file-forwarding (FTP) block.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;

namespace StructureDefinVer5
{
    public unsafe class CConvStructureDefinVer5_SetLoggingForwardSetting
    {
        /// <summary>
        /// Forwards to Module1.ToStruct and returns the pointer it gives back. ToCSharp goes the
        /// other way, through Module1.ToData, to build a LoggingForwardSetting from the struct.
        /// </summary>
        public static _LOGGINGFORWARDSETTING* ToCLoggingForwardSetting( _LOGGINGFORWARDSETTING* s, LoggingForwardSetting src ) { return Module1.ToStruct( s, src ); }

        public static LoggingForwardSetting ToCSharp( _LOGGINGFORWARDSETTING* s ) { return Module1.ToData( s ); }
    }
}
