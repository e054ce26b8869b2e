/*
 * Writes and reads the version-5 logging-setting record by reusing the version-2 converter for the
 * shared fields and then handling only the forwarding block. Both directions view the version-5
 * record through a version-2 pointer, so the version-2 fields are read and written in the same
 * memory.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using StructureDefinVer2;

namespace StructureDefinVer5
{
    /// <summary>
    /// LoggingSettings定義ファイルver5用 C# ⇔ C++ configuration converter class
    /// </summary>
    public unsafe class CConvStructureDefinVer5_SetLoggingSet
    {
        public static _LOGGINGSETTINGDATASTRUCT_VER5* ToCLoggingSetting( _LOGGINGSETTINGDATASTRUCT_VER5* s, LoggingSettingData src )
        {
            // The common fields are written first, so the forwarding flag tested next is whatever
            // the record holds once this call returns.
            CConvStructureDefinVer2_SetLoggingSet.ToCLoggingSetting( ( _LOGGINGSETTINGDATASTRUCT_VER2* )s, src );

            if ( s->BLoggingForwardSetting != 0 )
            {
                CConvStructureDefinVer5_SetLoggingForwardSetting.ToCLoggingForwardSetting( ( _LOGGINGFORWARDSETTING* )( &( s->stLoggingForwardSetting ) ), src.LoggingForwardSetting );
            }

            return s;
        }

        public static LoggingSettingData ToCSharpLoggingSetting( _LOGGINGSETTINGDATASTRUCT_VER5* s )
        {
            LoggingSettingData t = CConvStructureDefinVer2_SetLoggingSet.ToCSharpLoggingSetting( ( _LOGGINGSETTINGDATASTRUCT_VER2* )s );

            // A null result from the version-2 reader is passed on as it is. Otherwise the
            // forwarding block is read whatever its flag says.
            if ( t != null )
            {
                t.LoggingForwardSetting = CConvStructureDefinVer5_SetLoggingForwardSetting.ToCSharp( ( _LOGGINGFORWARDSETTING* )( &( s->stLoggingForwardSetting ) ) );
            }

            return t;
        }
    }
}
