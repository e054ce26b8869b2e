/*
 * Holds CPU type, project and series names, each preset to 1025 NUL characters, plus a code page
 * and a project mode that start at zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STPROJECTPARAMETER
    {
        public unsafe string szCpuTypeName;

        public unsafe string szProjectName;

        public unsafe string szSeriesName;

        public int lCodePage;

        public int lProjectMode;

        public unsafe STPROJECTPARAMETER()
        {
            szCpuTypeName = new string('\0', 1025);
            szProjectName = new string('\0', 1025);
            szSeriesName = new string('\0', 1025);
            lCodePage = 0;
            lProjectMode = 0;
        }
    }
}
