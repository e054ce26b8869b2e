/*
 * Tests for the setup controller. The first test copies a helper setup32.exe into a "32bit"
 * subfolder of a fresh temp folder and writes install values under a registry key. It then runs
 * ExecuteInstaller from that folder and checks both the language file and the one-line log the
 * helper writes. The second test runs the program's entry point with "-SET" while a background
 * thread waits for the error message box, reads its caption and closes it. Both tests put the
 * process's current directory back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests.P002
{
    /// <summary>
    /// xUnit never runs two classes of the same collection at once, which matters because these
    /// tests change the process-wide current directory.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class SetupControllerTests
    {
        /// <summary>
        /// Full root-prefixed form, as Registry.SetValue needs; the finally block opens the same
        /// subkey relative to LocalMachine, so the two paths must change together.
        /// </summary>
        private const string ViewerKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\MELVIRIX\e-Manual Viewer";

        [Fact]
        public void StartsInstallerFromItsFolderWithSetArgumentAndLanguage()
        {
            string previousDirectory = Environment.CurrentDirectory;
            // The "N" GUID format gives a new folder on each run, so a log left by an earlier run
            // cannot end the wait below early.
            string workDir = Path.Combine(Path.GetTempPath(), "p002" + Guid.NewGuid().ToString("N"));
            string installerDir = Path.Combine(workDir, "32bit");
            Directory.CreateDirectory(installerDir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup32.exe"), Path.Combine(installerDir, "setup32.exe"));
            Registry.SetValue(ViewerKey, "Install", "1");
            Registry.SetValue(ViewerKey, "InstallLang", "ja");
            try
            {
                // The expected log below puts the installer in this folder's 32bit subfolder, so
                // the result depends on the current directory set here.
                Environment.CurrentDirectory = workDir;
                new SetupController.SetupController().ExecuteInstaller(true, false);

                Assert.Equal("ja", File.ReadAllText(Path.Combine(Path.GetTempPath(), "InstallLang.txt")));
                string log = Path.Combine(installerDir, "setup32.log");
                // The installer runs as its own process, so the test polls for up to 300 × 100 ms
                // = 30 s; if no log appears, ReadAllLines throws and the test fails.
                for (int i = 0; i < 300 && !File.Exists(log); i++)
                    Thread.Sleep(100);
                // Single also fails if the helper wrote more than one line.
                Assert.Equal("Arguments: [-SET] Folder: " + installerDir + " InstallLang: ja", File.ReadAllLines(log).Single());
            }
            finally
            {
                Environment.CurrentDirectory = previousDirectory;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\MELVIRIX\e-Manual Viewer", true))
                {
                    // DeleteValue throws when a value is absent; both values were written before
                    // the try.
                    key.DeleteValue("Install");
                    key.DeleteValue("InstallLang");
                }
            }
        }

        [Fact]
        public void ShowsMissingInstallerInErrorMessageBox()
        {
            string previousDirectory = Environment.CurrentDirectory;
            // Written by the closer thread and read only after Join, which makes the write visible
            // to this thread.
            string caption = null;
            var closer = new Thread(() =>
            {
                for (int i = 0; i < 300 && caption == null; i++)
                {
                    Thread.Sleep(100);
                    // A message box is recognised by its form type being declared inside
                    // MessageBox.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().DeclaringType == typeof(MessageBox));
                    if (box != null && box.IsHandleCreated)
                        box.Invoke(new Action(() => { caption = box.Text; box.Close(); }));
                }
            });
            closer.Start();
            try
            {
                // The string[] for Main is passed as the single element of the object[]; this call
                // blocks while the box is shown.
                typeof(SetupController.SetupController).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-SET" } });
            }
            finally
            {
                Environment.CurrentDirectory = previousDirectory;
            }
            // Joining first means the caption is final before it is checked.
            closer.Join();

            Assert.Equal("Error", caption);
        }
    }
}
