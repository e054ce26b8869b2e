/*
 * Data holder for a connection's properties: sizes, names, route and interface strings, and a
 * last-update time. The constructor zeroes the numbers and fills each string with NUL characters
 * to a fixed length, so none starts empty or null. For example, strName gets 41, the interface
 * strings get 261 and strRouteInformation gets 4097.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STCNCTPROPERTY
    {
        public uint dwTotalSize;

        public uint dwVersion;

        public unsafe string strName;

        public unsafe string strTitle;

        public unsafe string strComment;

        public STUPDATETIME_CS stLastUpdate;

        public int bMainRoute;

        public int bActiveRoute;

        public unsafe string strRoute;

        public unsafe string strImageFile;

        public unsafe string strRouteInformation;

        public unsafe string strPC_IF;

        public unsafe string strPLC_IF;

        public unsafe string strNet_Route1;

        public unsafe string strNet_Route2;

        public unsafe string strMultiCpu;

        public unsafe string strRedundantCpu;

        public unsafe STCNCTPROPERTY()
        {
            dwTotalSize = 0u;
            dwVersion = 0u;
            strName = new string('\0', 41);
            strTitle = new string('\0', 65);
            strComment = new string('\0', 129);
            // A fresh STUPDATETIME_CS with all fields at zero, so stLastUpdate is not null right
            // after construction.
            stLastUpdate = new STUPDATETIME_CS();
            bMainRoute = 0;
            bActiveRoute = 0;
            strRoute = new string('\0', 41);
            strImageFile = new string('\0', 261);
            strRouteInformation = new string('\0', 4097);
            strPC_IF = new string('\0', 261);
            strPLC_IF = new string('\0', 261);
            strNet_Route1 = new string('\0', 261);
            strNet_Route2 = new string('\0', 261);
            strMultiCpu = new string('\0', 261);
            strRedundantCpu = new string('\0', 261);
        }
    }
}
