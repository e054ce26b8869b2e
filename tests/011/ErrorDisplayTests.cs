/*
 * Makes the simulated PLC fail one call so there is an error to show, then shows the navigation
 * error box on a separate STA thread and closes it with a timer to check its caption and result.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using Xunit;

namespace Tests.P011
{
    /// <summary>Runs alone: the box is shown with no form of another test open.</summary>
    [CollectionDefinition("Error display", DisableParallelization = true)]
    public class ErrorDisplayCollection
    {
    }

    [Collection("Error display")]
    public class ErrorDisplayTests
    {
        [Fact]
        public void ShowNaviErrorMessage_ShowsTheBoxWithNoFormOpen()
        {
            DataManager dm = Plc.Connect(ProjectPLCSeriesNo.ePLCSeries_RCPU, "RCPU");
            // The simulator fails the next call with this code, so DataLoggingOpen returns an
            // error for ShowNaviErrorMessage to report.
            PlcSimulator.FailNextCall(0x0180840B);
            Assert.NotEqual(Plc.OK, dm.DataLoggingOpen());

            // The box is closed by a timer once it is up; a watchdog keeps the test from waiting forever.
            uint result = uint.MaxValue;
            string caption = null;
            System.Exception error = null;
            // While the box is up, its modal message loop on this thread delivers the Windows
            // Forms timer's ticks; on each tick the timer closes any open form with the expected
            // caption and records that caption.
            Thread ui = new Thread(() =>
            {
                System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 };
                close.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Logging configuration").ToList())
                    {
                        caption = box.Text;
                        box.Close();
                    }
                };
                close.Start();
                try
                {
                    result = dm.ShowNaviErrorMessage();
                }
                catch (System.Exception e)
                {
                    error = e;
                }
                close.Stop();
            }) { IsBackground = true };
            // Windows Forms dialogs need a single-threaded apartment, so it is set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Twenty seconds is the watchdog; a timeout means the timer never found the box, and
            // any exception on the thread is handed back through error.
            Assert.True(ui.Join(20000), "the message box stayed open");
            Assert.Null(error);
            Assert.Equal(Plc.OK, result);
            Assert.Equal("Logging configuration", caption);
        }
    }
}
