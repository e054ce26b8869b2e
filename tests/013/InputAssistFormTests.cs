/*
 * Tests InputAssistForm, which lists axis types, axes, structures and data items for motion
 * labels. The axis type catalogue comes from LabelManager, loaded from the WorkWindowPlugin folder
 * under a registry InstallPath; the project labels come from a temporary file named by
 * GXW3CALL_PROJECT. LabelManager has one instance per process, so every test, including
 * InputAssistFormDeviceTests in another collection, holds the Turn semaphore while it runs. Tests
 * that load the NoSystem catalogue reload the default "016" one in finally. Host acts as both
 * owner form and callback, and keeps the CollectedData passed on Register. Without a call ID, the
 * form takes its axes from a simulated PLC's module axis lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GalleRex.Elvivia.MotionLabelInputAssist;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;
using GalleRex.Elvivia.MotionLabelInputAssist.LabelOperation;
using Microsoft.Win32;
using Xunit;

namespace Tests.P013
{
    [Collection("GXW3 project")]
    public class InputAssistFormTests : IDisposable
    {
        /// <summary>
        /// Decided is overwritten on each registration, so it holds only the latest data.
        /// </summary>
        internal class Host : Form, IInputAssistCallback
        {
            public CollectedData Decided;
            public void InputAssistDecided(InputAssistEventArgs item) => Decided = item.Data;
        }

        // the axis type catalogue (LabelManager) is one per process: the tests of both collections take turns
        internal static readonly SemaphoreSlim Turn = new SemaphoreSlim(1);
        private static readonly byte[] CallID = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
        private readonly string m_labels = Path.GetTempFileName();
        private readonly Host m_host = new Host();

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so plugin folders are
        /// found next to the test sources rather than in the output folder.
        /// </summary>
        internal static string Here([CallerFilePath] string source = "") => Path.GetDirectoryName(source);

        // The plugin folder is <InstallPath>/WorkWindowPlugin; the axis types are read again for another unit code.
        internal static void UsePlugins(string installPath, uint unitCode)
        {
            // CreateSubKey opens the key or creates it; writing under HKLM needs rights to that
            // hive.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WOW6432Node\MELVIRIX\SWnDN-GPPW3\CurrentVersion"))
            {
                key.SetValue("InstallPath", installPath);
            }
            LabelManager.CreateInstace(unitCode);
        }

        public InputAssistFormTests()
        {
            // The semaphore is taken before the catalogue is swapped and released in Dispose,
            // which xUnit calls after each test.
            Turn.Wait();
            // Unit code 4100 matches the unit code that Show passes to ShowInputAssist.
            UsePlugins(Path.Combine(Here(), "..", "016"), 4100);
            // Two real axes and one axes group, plus Axis1's two unit display labels on D100 and
            // D101.
            File.WriteAllLines(m_labels, new[] {
                "2048\tAx+Global\tAxis1\tVAR_GLOBAL\tAXIS_REAL\t",
                "2048\tAx+Global\tAxis2\tVAR_GLOBAL\tAXIS_REAL\t",
                "2048\tGr+Global\tGroup1\tVAR_GLOBAL\tAXES_GROUP\t",
                "2048\tGlobal\tAxis1.Md.Unit_PositionDisplay\tVAR_GLOBAL\tWORD\tD100",
                "2048\tGlobal\tAxis1.Md.Unit_VelocityDisplay\tVAR_GLOBAL\tWORD\tD101" });
            Environment.SetEnvironmentVariable("GXW3CALL_PROJECT", m_labels);
            m_host.Show();
        }

        public void Dispose()
        {
            m_host.Dispose();
            File.Delete(m_labels);
            Turn.Release();
        }

        private InputAssistForm Show(byte[] callID, string focus, int expected = 0) => Show(m_host, callID, focus, expected);

        // the connection route (host, port) is used when no project call ID is given
        internal static InputAssistForm Show<T>(T host, byte[] callID, string focus, int expected = 0) where T : Form, IInputAssistCallback
        {
            var form = new InputAssistForm(host, "MT-MODEL");
            // Returns 0 on success; the tests without axis data expect -999. The host's bounds are
            // passed for placing the window.
            Assert.Equal(expected, form.ShowInputAssist(callID, 4100, 0, "127.0.0.1", 0, 30000, 5, 0, 5001, 0, 0, focus, host.Bounds));
            return form;
        }

        internal static string Combo(Form form, string name)
        {
            // Gives all items joined by commas, then "|" and the selected text, e.g.
            // "Axis1,Axis2|Axis2".
            var combo = (ComboBox)form.Controls[name];
            return string.Join(",", combo.Items.Cast<object>()) + "|" + combo.Text;
        }

        private static DataGridView Grid(Form form) => (DataGridView)form.Controls["DataGrid_Item"];

        [Fact]
        public void ShowListsAxisTypesOfProjectAxesAndPreselectsFocus()
        {
            // The focus text preselects the axis type, the axis, the structure and, in the grid,
            // row 1 for FeedVelocity.
            InputAssistForm form = Show(CallID, "Axis2.Md.FeedVelocity");
            Assert.True(form.Visible);
            // Motion system is listed before the types of the project's axes.
            Assert.Equal("Motion system,Real axis,Axes group|Real axis", Combo(form, "comboBox_AxisType"));
            Assert.Equal("Axis1,Axis2|Axis2", Combo(form, "comboBox_AxisItem"));
            Assert.Equal("Monitor data (Md),Control data (Cd)|Monitor data (Md)", Combo(form, "comboBox_Struct"));
            Assert.Equal(new[] { "*.Md.FeedCurrentValue", "*.Md.FeedVelocity", "*.Md.TorqueValue", "*.Md.ServoReady" },
                Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DataName"].Value));
            Assert.Equal(1, Grid(form).CurrentCell.RowIndex);
            form.Dispose();
        }

        [Fact]
        public void RegisterPassesSelectedLabelWithUnitDevices()
        {
            InputAssistForm form = Show(CallID, "Axis1.Md.FeedCurrentValue");
            ((Button)form.Controls["button_Register"]).PerformClick();
            // Register passes the selected item together with Axis1's unit display devices and
            // labels, found among the project labels.
            CollectedData data = m_host.Decided;
            Assert.Equal("Axis1.Md.FeedCurrentValue|DReal|4|AxReal|AXIS_REAL|Axis1|(Real axis)FeedCurrentValue|POSITION",
                string.Join("|", data.DataName, data.Type, data.Size, data.AxisTypeId, data.AxisTypeName, data.AxisName, data.DisplayDataName, data.MotionUnit));
            Assert.Equal("D100|Axis1.Md.Unit_PositionDisplay|D101|Axis1.Md.Unit_VelocityDisplay",
                string.Join("|", data.UnitPositionDisplayDevice, data.UnitPositionDisplayLabel, data.UnitVelocityDisplayDevice, data.UnitVelocityDisplayLabel));
            // The form stays open after Register.
            Assert.True(form.Visible);
            form.Dispose();
        }

        [Fact]
        public void ProjectWithoutAxesShowsMotionSystemPage()
        {
            // With no axis labels, only Motion system is offered.
            File.WriteAllLines(m_labels, new[] { "2048\tGlobal\tCounter\tVAR_GLOBAL\tINT\tD0" });
            InputAssistForm form = Show(CallID, "");
            Assert.True(form.Visible);
            Assert.Equal("Motion system|Motion system", Combo(form, "comboBox_AxisType"));
            form.Dispose();
        }

        [Fact]
        public void AnotherProjectRefreshesTheLists()
        {
            InputAssistForm form = Show(CallID, "");
            File.WriteAllLines(m_labels, new[] { "2048\tGlobal\tCounter\tVAR_GLOBAL\tINT\tD0" });
            // Another call ID makes the form read the label file again, and Counter gives no axes.
            Assert.Equal(0, form.ShowInputAssist(new byte[] { 2 }, 4100, 0, "127.0.0.1", 0, 30000, 5, 0, 5001, 0, 0, "", m_host.Bounds));
            Assert.Equal("Motion system|Motion system", Combo(form, "comboBox_AxisType"));
            // back to the first project, whose axes changed meanwhile
            File.WriteAllLines(m_labels, new[] { "2048\tAx+Global\tAxis3\tVAR_GLOBAL\tAXIS_REAL\t" });
            // Going back to the first call ID reads the file again instead of reusing the earlier
            // lists, so the new Axis3 shows as a Real axis type and no axes group is offered.
            Assert.Equal(0, form.ShowInputAssist(CallID, 4100, 0, "127.0.0.1", 0, 30000, 5, 0, 5001, 0, 0, "", m_host.Bounds));
            Assert.Equal("Motion system,Real axis|Motion system", Combo(form, "comboBox_AxisType"));
            form.Dispose();
        }

        [Fact]
        public void UnknownStructureInFocusKeepsTheShownAxisType()
        {
            // "Xx" names no structure, so the focus leaves Motion system selected and Register
            // reports MT_SYSTEM.
            InputAssistForm form = Show(CallID, "Axis2.Xx");
            ((Button)form.Controls["button_Register"]).PerformClick();
            Assert.Equal("MT_SYSTEM", m_host.Decided.AxisTypeName);
            form.Dispose();
        }

        [Fact]
        public void CloseInputAssistClosesTheWindow()
        {
            InputAssistForm form = Show(CallID, "");
            form.CloseInputAssist();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void NoAxisDataReturnsErrorAndShowsNothing()
        {
            try
            {
                // The NoSystem catalogue, loaded with unit code 4101, holds only AXIS_REAL; with
                // no project axes, Show returns -999 and keeps the form hidden.
                UsePlugins(Path.Combine(Here(), "NoSystem"), 4101);
                Assert.Equal(new[] { "AXIS_REAL" }, LabelManager.Instance.PvdAxisType_LabelList.Keys);
                File.WriteAllLines(m_labels, new[] { "2048\tGlobal\tCounter\tVAR_GLOBAL\tINT\tD0" });
                InputAssistForm form = Show(CallID, "", -999);
                Assert.False(form.Visible);
                form.Dispose();
            }
            finally
            {
                // Reloads the default catalogue so later tests see it, even if an assertion
                // failed.
                UsePlugins(Path.Combine(Here(), "..", "016"), 4100);
            }
        }

        [Fact]
        public void NoAxesErrorIsNotKeptOnceTheProjectHasAxes()
        {
            try
            {
                UsePlugins(Path.Combine(Here(), "NoSystem"), 4101);
                File.WriteAllLines(m_labels, new[] { "2048\tGlobal\tCounter\tVAR_GLOBAL\tINT\tD0" });
                InputAssistForm form = Show(CallID, "", -999);
                File.WriteAllLines(m_labels, new[] { "2048\tAx+Global\tAxis1\tVAR_GLOBAL\tAXIS_REAL\t" });
                // Once the project has an axis, the same form shows and returns 0, so the earlier
                // -999 is not kept.
                Assert.Equal(0, form.ShowInputAssist(CallID, 4100, 0, "127.0.0.1", 0, 30000, 5, 0, 5001, 0, 0, "", m_host.Bounds));
                Assert.True(form.Visible);
                form.Dispose();
            }
            finally
            {
                UsePlugins(Path.Combine(Here(), "..", "016"), 4100);
            }
        }

        [Fact]
        public void ItemAfterNestedStructureHasItsOwnName()
        {
            try
            {
                UsePlugins(Path.Combine(Here(), "NoSystem"), 4101);
                // In NoSystem's second AXIS_REAL structure, "Override" follows the nested
                // "Limit.Upper" and does not take its "Limit." prefix.
                Assert.Equal(new[] { "Limit.Upper", "Override" },
                    LabelManager.Instance.PvdAxisType_LabelList["AXIS_REAL"].StructList[1].ItemList.Select(i => i.Name));
            }
            finally
            {
                UsePlugins(Path.Combine(Here(), "..", "016"), 4100);
            }
        }
    }

    /// <summary>
    /// Lives in the PlcSimulator collection because it uses the simulator, yet still takes Turn
    /// because it shares LabelManager.
    /// </summary>
    [Collection("PlcSimulator")]
    public class InputAssistFormDeviceTests
    {
        [Fact]
        public void WithoutProjectAxesComeFromModuleAxisLists()
        {
            InputAssistFormTests.Turn.Wait();
            var host = new InputAssistFormTests.Host();
            try
            {
                InputAssistFormTests.UsePlugins(Path.Combine(InputAssistFormTests.Here(), "..", "016"), 4100);
                // Points the simulator at the Plc folder next to this source, which provides the
                // module axis lists.
                PlcSimulator.RootDirectory = Path.Combine(InputAssistFormTests.Here(), "Plc");
                host.Show();
                // A null call ID makes the form use the connection route; Axis4, a virtual axis,
                // is preselected from the focus.
                InputAssistForm form = InputAssistFormTests.Show(host, null, "Axis4.Cd.Override");
                Assert.Equal("Motion system,Real axis,Virtual axis,Axes group|Virtual axis", InputAssistFormTests.Combo(form, "comboBox_AxisType"));
                Assert.Equal("Axis4|Axis4", InputAssistFormTests.Combo(form, "comboBox_AxisItem"));
                form.Dispose();
            }
            finally
            {
                // Runs even if an assertion failed, so the next test can take Turn.
                host.Dispose();
                InputAssistFormTests.Turn.Release();
            }
        }
    }
}
