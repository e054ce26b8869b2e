/*
 * Drives AutoCompleteController against a temporary tab-separated label file that the
 * GXW3CALL_PROJECT environment variable points to, with a shown Form as the owner of its list
 * window. The test class itself is the callback, and it stores the last decided item in m_decided.
 * xUnit builds a new instance for each test, so every test gets a fresh label file, owner form and
 * controller, and Dispose removes them afterwards. Show opens the list and reads the name, type
 * and third column from the grid of the owned window. The "GXW3 project" collection keeps these
 * tests apart from InputAssistFormTests, which sets the same environment variable.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalleRex.Elvivia.LoggingToolAutoComplete;
using Xunit;

namespace Tests.P012
{
    [Collection("GXW3 project")]
    public class AutoCompleteControllerTests : IAutoCompleteCallback, IDisposable
    {
        private static readonly byte[] CallID = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
        private readonly string m_labels = Path.GetTempFileName();
        private readonly Form m_owner = new Form();
        private readonly AutoCompleteController m_controller;
        private AutoCompleteDecidedEventArgs m_decided;

        public AutoCompleteControllerTests()
        {
            // The rows cover a label of an unknown class, one with an empty device, a label scoped
            // to program MAIN and an ENO output. The expectations below show that the label
            // without a device and ENO are never offered.
            File.WriteAllLines(m_labels, new[] {
                "# object type, object name, label, class, data type, device",
                "2048\tGlobal\tMotor_Speed\tVAR_GLOBAL\tINT\tD100",
                "2048\tGlobal\tMotor_Torque\tVAR_GLOBAL_CONSTANT\tREAL\tD102",
                "2048\tGlobal\tMotor_Run\tUNKNOWN_CLASS\tBOOL\tM10",
                "2048\tGlobal\tMotor_Free\tVAR_GLOBAL\tBOOL\t",
                "2048\tGlobal\tValve_Open\tVAR_GLOBAL\tBOOL\tM20",
                "4\tMAIN\tMotor_Step\tVAR\tINT\tD300",
                "4\tMAIN\tENO\tVAR_OUTPUT\tBOOL\tM301" });
            Environment.SetEnvironmentVariable("GXW3CALL_PROJECT", m_labels);
            // The owner is shown before the controller is used; Show finds the list window among
            // the owner's OwnedForms.
            m_owner.Show();
            m_controller = new AutoCompleteController(this);
        }

        void IAutoCompleteCallback.AutoCompleteDecided(AutoCompleteDecidedEventArgs item) => m_decided = item;

        public void Dispose()
        {
            m_controller.Dispose();
            m_owner.Dispose();
            File.Delete(m_labels);
        }

        private string[] Show(string text)
        {
            // ShowAutoComplete returns 0 here even when it shows nothing, so visibility is checked
            // separately.
            Assert.Equal(0, m_controller.ShowAutoComplete(CallID, text, new Point(10, 40), 100, m_owner));
            DataGridView grid = m_owner.OwnedForms.SelectMany(f => f.Controls.OfType<DataGridView>()).SingleOrDefault();
            // The grid is read only while the list is visible; otherwise no rows are returned.
            return !m_controller.AutoCompleteIsVisible() ? new string[0]
                : grid.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[1].Value}|{r.Cells[2].Value}|{r.Cells[3].Value}").ToArray();
        }

        [Fact]
        public void LabelPrefixShowsGlobalOrProgramLabels()
        {
            // "mot" matches regardless of case, but only global labels with a device are listed;
            // Motor_Step belongs to MAIN and Motor_Free has no device.
            Assert.Equal(new[] { "Motor_Speed|INT|", "Motor_Torque|REAL|", "Motor_Run|BOOL|" }, Show("mot"));
            // A "MAIN/" prefix switches to MAIN's labels. A second slash or an empty program name
            // before the slash yields nothing.
            Assert.Equal(new[] { "Motor_Step|INT|" }, Show("MAIN/Mo"));
            Assert.Empty(Show("MAIN/EN"));
            Assert.Empty(Show("MAIN/Mo/"));
            Assert.Empty(Show("MAIN/Mo/t"));
            Assert.Empty(Show("/Mo"));
        }

        [Fact]
        public void KeysMoveAndEnterDecidesRow()
        {
            Show("Motor");
            // A letter key is not handled by the list and returns false, so the caller keeps it.
            Assert.False(m_controller.AutoCompleteKeyDown(Keys.A));
            // Down, Down, Up and PageDown end on the last of the three rows, Motor_Run.
            foreach (Keys key in new[] { Keys.Down, Keys.Down, Keys.Up, Keys.PageDown })
            {
                Assert.True(m_controller.AutoCompleteKeyDown(key));
            }
            Assert.True(m_controller.AutoCompleteKeyDown(Keys.Enter));
            Assert.Equal("Motor_Run", m_decided.ItemName);
            Assert.Equal("BOOL", m_decided.ItemType);
            Assert.False(m_controller.AutoCompleteIsVisible());
            // The list is hidden after Enter, so a further Enter is no longer handled.
            Assert.False(m_controller.AutoCompleteKeyDown(Keys.Enter));

            Show("Motor");
            // Two Downs select the second row, Motor_Torque, so the first Down selects the first
            // row.
            m_controller.AutoCompleteKeyDown(Keys.Down);
            m_controller.AutoCompleteKeyDown(Keys.Down);
            m_controller.DecideCurrentRow();
            Assert.Equal("Motor_Torque", m_decided.ItemName);
        }

        [Fact]
        public void HideCloseAndNoProjectLabels()
        {
            Show("Valve");
            // Hiding keeps the window, and the next Show reuses it, so exactly one owned form
            // exists for CloseAutoComplete to dispose.
            m_controller.HideAutoComplete();
            Assert.False(m_controller.AutoCompleteIsVisible());
            Assert.Single(Show("Valve"));
            Form dialog = m_owner.OwnedForms.Single();
            m_controller.CloseAutoComplete();
            Assert.True(dialog.IsDisposed);
            m_controller.Dispose();

            AutoCompleteController controller = new AutoCompleteController(this);
            File.WriteAllText(m_labels, "# no labels\n");
            // A file that holds only a comment line still returns 0 but shows nothing.
            Assert.Equal(0, controller.ShowAutoComplete(CallID, "Motor", Point.Empty, 100, m_owner));
            Assert.False(controller.AutoCompleteIsVisible());
            Environment.SetEnvironmentVariable("GXW3CALL_PROJECT", m_labels + ".missing");
            // A label file that does not exist makes ShowAutoComplete return a nonzero result.
            Assert.NotEqual(0, controller.ShowAutoComplete(CallID, "Motor", Point.Empty, 100, m_owner));
            Assert.NotEqual(0, controller.ShowAutoComplete(new byte[16], "Motor", Point.Empty, 100, m_owner));
            Assert.False(controller.AutoCompleteIsVisible());
            controller.Dispose();
        }
    }
}
