// Stand-in for the engineering host program's API (GXW3CallLib): the label assignment record that GetLabelAssignmentExt lists.
namespace GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib
{
    public partial class GXW3CallLibStruct
    {
        /// <summary>One label of the project: name, class (VAR_GLOBAL, VAR_INPUT, ...), data type and assigned device.</summary>
        public struct ST_LABEL_ASSIGNMENT_DATA_WRAP
        {
            public string strLabelName;
            public string strLabelClass;
            public string strLabelDataType;
            public string strLabelAssignment;
        }
    }
}
