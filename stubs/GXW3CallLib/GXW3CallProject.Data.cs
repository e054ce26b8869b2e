// Stand-in for the engineering host program's API (GXW3CallLib): opening/closing a project, its PLC type,
// label assignment, category and FB instance lookup, and the export of its program list (PLCopen XML) and program files.
//
// Answers come from the project file that OpenProject opened for the call ID; for a call ID that was not opened here
// (a project the host opened) from the file named by GXW3CALL_PROJECT. The file holds the label lines described in
// GXW3CallProject.Labels.cs and may hold these lines (fields separated by tabs):
//   PLCTYPE <TAB> PLC type code <TAB> PLC series code         (decimal or 0x hex)
//   PROGRAM <TAB> program file name <TAB> POU names (comma separated) <TAB> "safety" or empty <TAB> CRC (decimal or 0x hex)
//   GVLCRC  <TAB> CRC of the global labels
//   FB      <TAB> FB type name <TAB> 1 (subroutine type) or 2 (macro type)
//   SAFETY  <TAB> label name                                  (a safety label; every other label is standard)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib
{
    public partial class GXW3CallProject
    {
        /// <summary>Result codes of the host program for the calls below.</summary>
        private const int ResultOpenProjectFailed = 4608;
        private const int ResultObjectNotFound = 6402;
        private const int ResultGetLabelAssignFailed = 7168;

        /// <summary>Project files of the projects opened through this API, by call ID.</summary>
        private static readonly Dictionary<string, string> s_openProjects = new Dictionary<string, string>();
        private static int s_nextCallID;

        public void OpenProject(string projectPath, int timeout, int mode, ref byte[] callID, ref int showErrorDialog, ref int result)
        {
            if (!m_initialized || m_connection == null)
            {
                result = ResultNotInitialized;
                return;
            }
            if (callID == null || callID.Length < 4 || string.IsNullOrEmpty(projectPath) || !File.Exists(projectPath))
            {
                result = ResultOpenProjectFailed;
                return;
            }
            // The call ID is written into the caller's buffer.
            Array.Clear(callID, 0, callID.Length);
            BitConverter.GetBytes(++s_nextCallID).CopyTo(callID, 0);
            s_openProjects[Convert.ToBase64String(callID)] = projectPath;
            result = ResultSuccess;
        }

        public void OpenProjectWithPassword(string projectPath, int timeout, int mode, string userName, string password, ref byte[] callID, ref int showErrorDialog, ref int result)
        {
            OpenProject(projectPath, timeout, mode, ref callID, ref showErrorDialog, ref result);
        }

        public void OpenProjectWithPasswordExt(string projectPath, int timeout, int mode, string userName, string password, string projectPassword, ref byte[] callID, ref int showErrorDialog, ref int result)
        {
            OpenProject(projectPath, timeout, mode, ref callID, ref showErrorDialog, ref result);
        }

        public void CloseProject(byte[] callID, int mode, ref int result)
        {
            result = (callID != null && s_openProjects.Remove(Convert.ToBase64String(callID))) ? ResultSuccess : ResultInternal;
        }

        public void GetPlcType(byte[] callID, ref uint plcType, ref uint plcSeries, ref int result)
        {
            List<string[]> lines = ReadProjectLines(callID, ref result);
            if (lines == null)
            {
                return;
            }
            foreach (string[] line in lines)
            {
                if (line[0] == "PLCTYPE" && line.Length >= 3)
                {
                    plcType = (uint)ParseNumber(line[1]);
                    plcSeries = (uint)ParseNumber(line[2]);
                    result = ResultSuccess;
                    return;
                }
            }
            result = ResultObjectNotFound;
        }

        public void GetLabelAssignment(byte[] callID, string labelName, string objectName, int objectType, ref string assignment, ref string labelClass, ref string dataType, ref int result)
        {
            assignment = string.Empty;
            labelClass = string.Empty;
            dataType = string.Empty;
            string[] label = FindLabel(callID, labelName, objectName, objectType, ref result);
            if (label != null)
            {
                labelClass = label[3];
                dataType = label[4];
                assignment = label[5];
            }
        }

        public void GetLabelCategory(byte[] callID, string labelName, string objectName, int objectType, ref uint safetyCategory, ref int result)
        {
            safetyCategory = 0;
            string[] label = FindLabel(callID, labelName, objectName, objectType, ref result);
            if (label == null)
            {
                return;
            }
            if (label[2].Length == 0)
            {
                result = ResultGetLabelAssignFailed;
                return;
            }
            foreach (string[] line in ReadProjectLines(callID, ref result))
            {
                if (line[0] == "SAFETY" && line.Length >= 2 && string.Equals(line[1], label[2], StringComparison.OrdinalIgnoreCase))
                {
                    safetyCategory = 1;
                }
            }
        }

        /// <summary>fbType: 0 not an FB instance, otherwise the kind of the FB type of the label (the part before the first '.').</summary>
        public void IsFbLabelInstance(byte[] callID, string labelName, string objectName, int objectType, ref uint fbType, ref int result)
        {
            fbType = 0;
            int dot = labelName.IndexOf('.');
            string instanceName = (dot > 0) ? labelName.Substring(0, dot) : labelName;
            string[] label = FindLabel(callID, instanceName, objectName, objectType, ref result);
            if (label == null)
            {
                return;
            }
            foreach (string[] line in ReadProjectLines(callID, ref result))
            {
                if (line[0] == "FB" && line.Length >= 3 && string.Equals(line[1], label[4], StringComparison.OrdinalIgnoreCase))
                {
                    fbType = (uint)ParseNumber(line[2]);
                }
            }
        }

        public void GetGlobalLabelListNames(byte[] callID, ref string[] names, ref int result)
        {
            List<string[]> lines = ReadProjectLines(callID, ref result);
            if (lines == null)
            {
                return;
            }
            List<string> listNames = new List<string>();
            foreach (string[] line in lines)
            {
                if (line[0] == ObjectGlobalLabel.ToString() && line.Length >= 2 && !listNames.Contains(line[1]))
                {
                    listNames.Add(line[1]);
                }
            }
            names = listNames.ToArray();
        }

        /// <summary>Writes the project's program configuration (resources and their POU instances) as PLCopen XML.</summary>
        public void ExportObjectXmlExt(byte[] callID, string filePath, int outputType, string objectName, int objectType, int exModeType, ref int getBufSize, ref int setBufSize)
        {
            List<string[]> lines = ReadProjectLines(callID, ref setBufSize);
            if (lines == null)
            {
                return;
            }
            const string ns = "http://www.plcopen.org/xml/tc6_0201";
            XmlDocument doc = new XmlDocument();
            XmlElement project = (XmlElement)doc.AppendChild(doc.CreateElement("project", ns));
            XmlElement configuration = (XmlElement)project.AppendChild(doc.CreateElement("instances", ns))
                .AppendChild(doc.CreateElement("configurations", ns))
                .AppendChild(doc.CreateElement("configuration", ns));
            configuration.SetAttribute("name", objectName);
            foreach (string[] line in lines)
            {
                if (line[0] != "PROGRAM" || line.Length < 2)
                {
                    continue;
                }
                XmlElement resource = (XmlElement)configuration.AppendChild(doc.CreateElement("resource", ns));
                resource.SetAttribute("name", line[1]);
                foreach (string pou in (line.Length >= 3 ? line[2] : string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    XmlElement instance = (XmlElement)resource.AppendChild(doc.CreateElement("pouInstance", ns));
                    instance.SetAttribute("name", pou.Trim());
                    instance.SetAttribute("typeName", pou.Trim());
                }
                XmlElement properties = (XmlElement)resource.AppendChild(doc.CreateElement("addData", ns))
                    .AppendChild(doc.CreateElement("data", ns))
                    .AppendChild(doc.CreateElement("resourceProperties", ns));
                if (line.Length >= 4 && line[3].Length > 0)
                {
                    properties.SetAttribute("safety", line[3]);
                }
            }
            doc.Save(filePath);
            setBufSize = ResultSuccess;
        }

        /// <summary>
        /// Writes each requested program (and GLBLINF, the global labels) as a program file NAME.PRG in folder:
        /// body length (2), header length (2), header, debug information length (4), debug information, CRC (8).
        /// </summary>
        public void ExportPlcFormatData(byte[] callID, GXW3CallLibStruct.ST_PLC_FILE_DATA_WRAP[] files, string folder, bool compile, ref int result)
        {
            List<string[]> lines = ReadProjectLines(callID, ref result);
            if (lines == null)
            {
                return;
            }
            Directory.CreateDirectory(folder);
            foreach (GXW3CallLibStruct.ST_PLC_FILE_DATA_WRAP file in files)
            {
                string name = new string(Array.ConvertAll(file.wFileName, c => (char)c)).TrimEnd('\0');
                ulong? crc = null;
                foreach (string[] line in lines)
                {
                    if (name == "GLBLINF" && line[0] == "GVLCRC" && line.Length >= 2)
                    {
                        crc = ParseNumber(line[1]);
                    }
                    else if (line[0] == "PROGRAM" && line.Length >= 5 && string.Equals(line[1], name, StringComparison.OrdinalIgnoreCase))
                    {
                        crc = ParseNumber(line[4]);
                    }
                }
                if (crc == null)
                {
                    result = ResultObjectNotFound;
                    return;
                }
                byte[] header = Encoding.ASCII.GetBytes(name.PadRight(8, '\0'));
                using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(folder, name + ".PRG"))))
                {
                    writer.Write((ushort)0);
                    writer.Write((ushort)(header.Length + 4));
                    writer.Write(header);
                    writer.Write((uint)(4 + 8));
                    writer.Write(crc.Value);
                }
            }
            result = ResultSuccess;
        }

        /// <summary>The label line of labelName in the object; result tells when the project or call ID is not usable.</summary>
        private string[] FindLabel(byte[] callID, string labelName, string objectName, int objectType, ref int result)
        {
            List<string[]> lines = ReadProjectLines(callID, ref result);
            if (lines == null)
            {
                return null;
            }
            foreach (string[] line in lines)
            {
                if (line.Length >= 3 && IsLabelOf(line, objectName, objectType) && string.Equals(line[2], labelName, StringComparison.OrdinalIgnoreCase))
                {
                    string[] label = line;
                    Array.Resize(ref label, 6);
                    return Array.ConvertAll(label, f => f ?? string.Empty);
                }
            }
            // A name that is no label of the object gives empty texts.
            return new string[] { objectType.ToString(), objectName, string.Empty, string.Empty, string.Empty, string.Empty };
        }

        /// <summary>All lines of the project file split into trimmed fields; null (with result set) when not usable.</summary>
        private List<string[]> ReadProjectLines(byte[] callID, ref int result)
        {
            if (!m_initialized || m_connection == null)
            {
                result = ResultNotInitialized;
                return null;
            }
            if (callID == null)
            {
                result = ResultInternal;
                return null;
            }
            string path;
            if (!s_openProjects.TryGetValue(Convert.ToBase64String(callID), out path))
            {
                path = Environment.GetEnvironmentVariable("GXW3CALL_PROJECT");
            }
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                result = ResultProjectNotFound;
                return null;
            }
            List<string[]> lines = new List<string[]>();
            foreach (string text in File.ReadAllLines(path))
            {
                if (text.Trim().Length == 0 || text.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                lines.Add(Array.ConvertAll(text.Split('\t'), f => f.Trim()));
            }
            result = ResultSuccess;
            return lines;
        }

        private static ulong ParseNumber(string text)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return ulong.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return ulong.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
