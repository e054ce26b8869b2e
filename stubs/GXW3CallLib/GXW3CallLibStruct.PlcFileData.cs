// Stand-in for the engineering host program's API (GXW3CallLib): the program file record that ExportPlcFormatData exports.
namespace GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib
{
    public partial class GXW3CallLibStruct
    {
        /// <summary>One file to export: file type, file name (characters, zero filled) and drive number.</summary>
        public class ST_PLC_FILE_DATA_WRAP
        {
            public ushort wFileType;
            public ushort[] wFileName = new ushort[64];
            public int lDriveNo;
        }
    }
}
