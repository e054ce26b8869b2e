// Stand-in for the engineering host program's API (GXW3CallLib): the label record that GetLabels lists.
namespace GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib
{
    public partial class GXW3CallLibStruct
    {
        /// <summary>One label of a label list: name and data type (a structure type such as AXIS_REAL for an axis).</summary>
        public struct ST_LABEL_INFO_WRAP
        {
            public string szNameStr;
            public string szDataTypeStr;
        }
    }
}
