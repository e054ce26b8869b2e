/*
 * Version-6 device name field.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;

namespace StructureDefinVer6
{
    public unsafe class CConvStructureDefinVer6_SetAb
    {
        /// <summary>
        /// Writes src through Module1.WriteString and hands back the pointer it was given, so the
        /// write can be used inline.
        /// </summary>
        public static _AB_DEVICE_6* ToCAb( _AB_DEVICE_6* s, string src ) { Module1.WriteString( s, src ); return s; }

        public static string ToCSharpAb( _AB_DEVICE_6* s ) { return Module1.ReadString( s ); }
    }
}
