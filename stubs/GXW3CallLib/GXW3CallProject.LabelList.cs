// Stand-in for the engineering host program's API (GXW3CallLib): the labels of one label list of a project.
// Answers come from the project file's label lines (GXW3CALL_PROJECT, see GXW3CallProject.Labels.cs); the object
// name is the global label list (e.g. Ax+Global), "*" stands for every list of the object type.
using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib
{
    public partial class GXW3CallProject
    {
        /// <summary>
        /// Lists the labels of the object (name and data type); listSize: labels written to list.
        /// A list that holds no label in the project is not found.
        /// </summary>
        public void GetLabels(byte[] callID, int objectType, string objectName, int labelKind, int option,
            ref uint listSize, ref GXW3CallLibStruct.ST_LABEL_INFO_WRAP[] list, ref int result)
        {
            listSize = 0;
            List<string[]> lines = ReadProjectLines(callID, ref result);
            if (lines == null)
            {
                return;
            }
            List<GXW3CallLibStruct.ST_LABEL_INFO_WRAP> labels = new List<GXW3CallLibStruct.ST_LABEL_INFO_WRAP>();
            foreach (string[] line in lines)
            {
                if (line.Length >= 3 && IsLabelOf(line, objectName ?? string.Empty, objectType))
                {
                    labels.Add(new GXW3CallLibStruct.ST_LABEL_INFO_WRAP
                    {
                        szNameStr = line[2],
                        szDataTypeStr = (line.Length >= 5) ? line[4] : string.Empty,
                    });
                }
            }
            if (labels.Count == 0)
            {
                result = ResultObjectNotFound;
                return;
            }
            list = labels.ToArray();
            listSize = (uint)list.Length;
        }
    }
}
