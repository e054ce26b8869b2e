/*
 * Label and program lookups against a project opened through GXW3ProjectAccessor. The test writes
 * a tab-separated project text and checks that label lookup fails before any project is attached.
 * It then opens the project and hands its call ID to DataManager. After that it checks label
 * resolution, the PLC type, the exported program list and CRCs, and the program numbers read from
 * the simulated PLC's program memory. TerminateGXW3 at the end is expected to close the project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error;
using Xunit;

namespace Tests.P011
{
    [Collection("PlcSimulator")]
    public class LabelProjectTests
    {
        /// <summary>
        /// Project text the test opens. The assertions below expect Speed and Name as global labels
        /// on D100 and D200, Free as a global with no device, and Flag as a local of MAIN. They
        /// also expect 0x4801 as the PLC type, MAIN and SAFE as programs with SAFE typed safety and
        /// CRC 0x5678, and 0x99 as the global-label CRC.
        /// </summary>
        private const string Project =
            "2048\tGlobal\tSpeed\tVAR_GLOBAL\tINT\tD100\n" +
            "2048\tGlobal\tName\tVAR_GLOBAL\tSTRING(10)\tD200\n" +
            "2048\tGlobal\tFree\tVAR_GLOBAL\tINT\t\n" +
            "4\tMAIN\tFlag\tVAR\tBOOL\tM10\n" +
            "PLCTYPE\t0x4801\t0x2\n" +
            "PROGRAM\tMAIN\tMainPou\t\t0x1234\n" +
            "PROGRAM\tSAFE\tSafePou\tsafety\t0x5678\n" +
            "GVLCRC\t0x99\n";

        [Fact]
        public void LabelsProgramsAndCrcs_ComeFromTheOpenedProject()
        {
            DataManager dm = Plc.Connect(ProjectPLCSeriesNo.ePLCSeries_RCPU, "RCPU");
            string dir = Path.Combine(Path.GetTempPath(), "gxw3-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string projectFile = Path.Combine(dir, "project.txt");
            File.WriteAllText(projectFile, Project);
            string device;
            DataType type;
            int size;
            // With no project attached, the lookup gives exactly one LabelNotLoadedProjectError.
            Assert.IsType<LabelNotLoadedProjectError>(Assert.Single(dm.GetLabelInfo("Speed", out device, out type, out size).ErrorList));

            // The host opens the project and hands its call ID over.
            GXW3ProjectAccessor accessor = GXW3ProjectAccessor.GetInstance();
            accessor.Initialize();
            GXW3ProjectData projectData = new GXW3ProjectData();
            Assert.Equal(0, accessor.OpenProject(projectFile, projectData.CallID));
            dm.SetGXW3ProjectData(projectData);
            dm.GXW3ProjectConnected = true;

            Assert.False(dm.GetLabelInfo("Speed", out device, out type, out size).IsError);
            Assert.Equal(("D100", DataType.Int), (device, type));
            Assert.False(dm.GetLabelInfo("Name", out device, out type, out size).IsError);
            // A STRING(10) label reports size 10.
            Assert.Equal(("D200", DataType.String, 10), (device, type, size));
            // A local label is looked up as program name, slash, label name.
            Assert.False(dm.GetLabelInfo("MAIN/Flag", out device, out type, out size).IsError);
            Assert.Equal(("M10", DataType.Bit), (device, type));
            // A label with no device and a label missing from the project each give one
            // LabelCheckError.
            Assert.IsType<LabelCheckError>(Assert.Single(dm.GetLabelInfo("Free", out device, out type, out size).ErrorList));
            Assert.IsType<LabelCheckError>(Assert.Single(dm.GetLabelInfo("Missing", out device, out type, out size).ErrorList));
            uint plcType;
            Assert.True(dm.GetPlcType(out plcType));
            Assert.Equal(0x4801u, plcType);

            // Program list from the PLCopen XML export, CRCs from the exported program files.
            string xml = Path.Combine(dir, "project.xml");
            Assert.Equal(0, accessor.ExportObjectXml(projectData.CallID, xml, "Config", 0));
            List<string> programs, types;
            Dictionary<string, string> blocks;
            Assert.True(GXW3ProjectAccessor.GetGXW3ProgramFileList(xml, out programs, out blocks, out types));
            Assert.Equal(new[] { "MAIN", "SAFE" }, programs);
            Assert.Equal("SAFE", blocks["SafePou"]);
            // Types follow program order; MAIN has none, so its entry is the empty string.
            Assert.Equal(new[] { "", "safety" }, types);
            Assert.Equal(0, accessor.ExportPlcFormatGvlAndPrgData(projectData.CallID, dir, programs, types));
            ulong crc;
            Assert.True(GXW3ProjectAccessor.GetProgramAttachedCRC(Path.Combine(dir, "SAFE.PRG"), out crc));
            Assert.Equal(0x5678ul, crc);
            Assert.True(GXW3ProjectAccessor.GetProgramAttachedCRC(Path.Combine(dir, "GLBLINF.PRG"), out crc));
            Assert.Equal(0x99ul, crc);

            // Program numbers as the PLC holds the written program files.
            string programMemory = Path.Combine(PlcSimulator.RootDirectory, "drive0");
            Directory.CreateDirectory(programMemory);
            File.Copy(Path.Combine(dir, "MAIN.PRG"), Path.Combine(programMemory, "MAIN.PRG"));
            File.Copy(Path.Combine(dir, "SAFE.PRG"), Path.Combine(programMemory, "SAFE.PRG"));
            List<ushort> numbers;
            Assert.Equal(Plc.OK, dm.GetProgramNumber(new List<string> { "SAFE.PRG", "MAIN.PRG" }, out numbers));
            // Numbers come back in the order the names were asked for: SAFE gets 2 and MAIN gets
            // 1.
            Assert.Equal(new ushort[] { 2, 1 }, numbers);

            // Terminating closes the project.
            byte[] callID = (byte[])projectData.CallID.Clone();
            dm.TerminateGXW3();
            Assert.NotEqual(0, accessor.CloseProject(callID));
            dm.GXW3ProjectConnected = false;
        }
    }
}
