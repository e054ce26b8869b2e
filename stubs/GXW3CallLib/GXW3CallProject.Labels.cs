// Stand-in for the engineering host program's API (GXW3CallLib): start-up and label candidate lookup of a project.
//
// The project's labels come from a plain text file named by the environment variable GXW3CALL_PROJECT.
// One label a line, fields separated by tabs; empty lines and lines starting with '#' are skipped:
//   object type <TAB> object name <TAB> label name <TAB> label class <TAB> data type <TAB> assigned device
// object type: 2048 global label (object name: the global label list, e.g. Global),
//              4 program label (object name: the program (POU) the label belongs to).
// label class: VAR_GLOBAL, VAR_GLOBAL_CONSTANT, VAR, VAR_INPUT, ... ; assigned device: e.g. D100 (may be empty).
using System;
using System.Collections.Generic;
using System.IO;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib
{
    public partial class GXW3CallProject
    {
        /// <summary>Object type: program labels of the program named by objectName.</summary>
        private const int ObjectPouProgramLabel = 4;
        /// <summary>Object type: global labels (objectName "*" or a global label list name).</summary>
        private const int ObjectGlobalLabel = 2048;
        /// <summary>Result codes reported through the last argument.</summary>
        private const int ResultSuccess = 0;
        private const int ResultNotInitialized = -1;
        private const int ResultProjectNotFound = -2;
        private const int ResultInternal = -999;

        private bool m_initialized;
        private string m_connection;

        public void Initialize()
        {
            m_initialized = true;
        }

        public void InitializeEX(string connection)
        {
            if (!m_initialized)
            {
                throw new InvalidOperationException("Initialize has not been called.");
            }
            m_connection = connection;
        }

        /// <summary>
        /// Lists up to maxCount labels of the object whose names start with labelName (case ignored).
        /// count: labels written to list; listSize: labels that match in all.
        /// </summary>
        public void GetLabelAssignmentExt(byte[] callID, string labelName, string objectName, int objectType, uint maxCount,
            ref uint count, ref uint listSize, ref GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP[] list, ref int result)
        {
            count = 0;
            listSize = 0;
            if (!m_initialized || m_connection == null)
            {
                result = ResultNotInitialized;
                return;
            }
            if (callID == null || string.IsNullOrEmpty(objectName) || (objectType != ObjectGlobalLabel && objectType != ObjectPouProgramLabel))
            {
                result = ResultInternal;
                return;
            }
            List<string[]> labels = ReadProjectLabels();
            if (labels == null)
            {
                result = ResultProjectNotFound;
                return;
            }
            if (list == null || list.Length < maxCount)
            {
                list = new GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP[maxCount];
            }
            foreach (string[] label in labels)
            {
                if (!IsLabelOf(label, objectName, objectType) || !label[2].StartsWith(labelName ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (count < maxCount)
                {
                    list[count].strLabelName = label[2];
                    list[count].strLabelClass = label[3];
                    list[count].strLabelDataType = label[4];
                    list[count].strLabelAssignment = label[5];
                    count++;
                }
                listSize++;
            }
            result = ResultSuccess;
        }

        /// <summary>True when the label line belongs to the object; objectName "*" stands for every object of the type.</summary>
        internal static bool IsLabelOf(string[] label, string objectName, int objectType)
        {
            return label[0] == objectType.ToString()
                && (objectName == "*" || string.Equals(objectName, label[1], StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Reads the project's label file; null when no project file is given or found.</summary>
        internal static List<string[]> ReadProjectLabels()
        {
            string path = Environment.GetEnvironmentVariable("GXW3CALL_PROJECT");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            List<string[]> labels = new List<string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                string[] fields = line.Split('\t');
                Array.Resize(ref fields, 6);
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = (fields[i] ?? string.Empty).Trim();
                }
                labels.Add(fields);
            }
            return labels;
        }
    }
}
