/*
 * Version-4 device name field.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;

namespace StructureDefinVer4
{
    public unsafe class CConvStructureDefinVer4_SetAa
    {
        /// <summary>
        /// Writes src through Module1.WriteString and returns the same pointer s, so the call can
        /// be nested in an expression.
        /// </summary>
        public static _AA_DEVICE_4* ToCAa( _AA_DEVICE_4* s, string src ) { Module1.WriteString( s, src ); return s; }

        public static string ToCSharpAa( _AA_DEVICE_4* s ) { return Module1.ReadString( s ); }
    }
}
