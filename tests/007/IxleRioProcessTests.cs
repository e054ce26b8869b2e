/*
 * Drives the process, window and registry helpers with small programs copied from the test output
 * folder. Each program writes its arguments, tab-separated, to a .log file beside itself, and
 * FirstLogLine reads that line. The process test places the viewer at the path the registry names,
 * starts it and the converter through ProcessControl, and then runs a copy of the current
 * executable under the viewer's name to check lookup by process type and closing. The window test
 * works through text files in a desktop folder under the temp directory. The PDF test registers a
 * reader path in the 64-bit HKLM view only long enough to start it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.Documents;
using IxleRio.Module.IPC;
using IxleRio.Module.ProcessControl;
using IxleRio.Module.Registry;
using IxleRio.Module.WinAPI;
using Microsoft.Win32;
using Xunit;
using static IxleRio.Module.Common.CommonConstants;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioProcessTests
    {
        /// <summary>
        /// The window test keeps windows.txt, window-owners.txt, messages.log and topmost.txt here;
        /// they persist across tests and runs.
        /// </summary>
        private static readonly string s_desktop = Path.Combine(Path.GetTempPath(), "desktop");

        /// <summary>Copies a stand-in program from the test folder into dir and returns its path.</summary>
        private static string PlaceProgram(string dir, string fileName)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, fileName);
            // Overwrites any copy left by an earlier run.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), path, true);
            return path;
        }

        /// <summary>Waits for the first line that a stand-in program writes to its log.</summary>
        private static string FirstLogLine(string logPath)
        {
            // Polls up to 100 times at 100 ms, about ten seconds. If the log never appears,
            // ReadAllLines throws a FileNotFoundException.
            for (int i = 0; i < 100 && !File.Exists(logPath); i++)
            {
                Thread.Sleep(100);
            }
            return File.ReadAllLines(logPath).First();
        }

        [Fact]
        public void ProgramsAreStartedWithTheirArguments_FoundByOwnNameAndClosed()
        {
            string dir = Path.Combine(IxleRioTestFolder.Root, "viewer");
            string viewer = PlaceProgram(dir, "SyriRia.exe");
            var control = new ProcessControl();

            // The viewer where the registry names it; the registry value is put back afterwards.
            string appMain = RegistryManager.GetAppMain();
            // The registry value is shared with other tests, so it is put back in finally even if
            // StartUpProcess throws.
            RegistryManager.SetAppMain(viewer);
            Process started;
            try
            {
                started = control.StartUpProcess(ProcessType.SyriRia, false, true, "-e \"a b.ema\"");
            }
            finally
            {
                RegistryManager.SetAppMain(appMain);
            }
            Assert.NotNull(started);
            try
            {
                // The quoted file name arrives as one argument: -e "a b.ema" is logged as -e, a
                // tab, then a b.ema.
                Assert.Equal("-e\ta b.ema", FirstLogLine(Path.Combine(dir, "SyriRia.log")));
            }
            finally
            {
                started.Kill();
            }

            // mvdbconv (started by mvdatsrv) stands in the data folder.
            PlaceProgram(IxleRioTestFolder.Root, "mvdbconv.exe");
            Process converter = control.StartUpProcess(ProcessType.Mvdbconv, false, true, "-m:1");
            // Waits up to 30 seconds for the converter to exit before its log is read.
            Assert.True(converter.WaitForExit(30000));
            Assert.Equal("-m:1", FirstLogLine(Path.Combine(IxleRioTestFolder.Root, "mvdbconv.log")));

            // Run under its own name, as on Windows, the viewer is found by its process type and closed.
            string named = Path.Combine(dir, "SyriRia");
            // The copy has no extension, so the process started from it runs under the name
            // SyriRia.
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, named, true);
            using (Process own = Process.Start(named, "\"" + viewer + "\""))
            {
                try
                {
                    // Until it is up and viewers of other tests have ended.
                    for (int i = 0; i < 100 && !control.GetProcessIDList_int(ProcessType.SyriRia).SequenceEqual(new[] { own.Id }); i++)
                    {
                        Thread.Sleep(100);
                    }
                    // Checked only once the wait has seen exactly this one process in the list.
                    Assert.Equal(GetProcessStartupStatusResult.SingleProcess, control.GetProcessStartupStatus(ProcessType.SyriRia));
                    Assert.Equal(new[] { own.Id }, control.GetProcessIDList_int(ProcessType.SyriRia));
                    // A successful close must end the process within ten seconds; the Kill in
                    // finally covers a close that fails.
                    Assert.True(control.CloseALLSetTypeProcess(ProcessType.SyriRia));
                    Assert.True(own.WaitForExit(10000));
                }
                finally
                {
                    if (!own.HasExited)
                    {
                        own.Kill();
                    }
                }
            }
        }

        [Fact]
        public void WindowMessagesReachTheDesktop_TaskbarIsBroughtToFront()
        {
            // A window of this process on the desktop: its handle is 0x10000 + its line number in windows.txt.
            Directory.CreateDirectory(s_desktop);
            string windows = Path.Combine(s_desktop, "windows.txt");
            // A GUID makes the class name unique, so its position in windows.txt fixes the handle;
            // for example, as the third line it gives 0x10000 + 2 + 1 = 0x10003.
            string className = "IxleRioTest" + Guid.NewGuid().ToString("N");
            File.AppendAllText(windows, className + Environment.NewLine);
            int handle = 0x10000 + Array.IndexOf(File.ReadAllLines(windows), className) + 1;
            // Records this process as the owner of the handle, so the name lookup below returns
            // this process's name.
            File.AppendAllText(Path.Combine(s_desktop, "window-owners.txt"), handle + "\t" + Process.GetCurrentProcess().Id + Environment.NewLine);
            Assert.Equal(Process.GetCurrentProcess().ProcessName, ProcessHelper.GetProcessNameFromWindowHandle(new IntPtr(handle)));

            new WindowMessageSend().SendMessage(new IntPtr(handle), WM_Type.WM_SYRIRIA_RESULT, 7);
            new WindowMessageSend().SendMessageSydalixData(new IntPtr(handle), WM_Type.WM_SYRIRIA_CMDOPT, "-e a.ema");
            string[] log = File.ReadAllLines(Path.Combine(s_desktop, "messages.log"));
            // Every logged send starts with the sender's process id and the target handle in hex.
            string prefix = Process.GetCurrentProcess().Id + " SendMessage hwnd=0x" + handle.ToString("X");
            // The result message carries 7, logged in hex as lParam=0x7.
            Assert.Contains(log, line => line.StartsWith(prefix) && line.Contains(" WM_SYRIRIA_RESULT ") && line.EndsWith("lParam=0x7"));
            // The data send is matched only by its message number after the prefix.
            Assert.Contains(log, line => line.StartsWith(prefix + " msg=0x004A"));

            // The taskbar is brought to the front; the taskbar state then says "always on top" (ABS_ALWAYSONTOP).
            File.Delete(Path.Combine(s_desktop, "topmost.txt"));
            // Adds the taskbar line only once, since windows.txt keeps lines from earlier tests.
            if (!File.ReadAllLines(windows).Contains("Shell_TrayWnd"))
            {
                File.AppendAllText(windows, "Shell_TrayWnd" + Environment.NewLine);
            }
            // With topmost.txt removed, the state reads 0 before ShowTaskbar.
            Assert.Equal(0u, WindowHelper.GetTaskbarStatus());
            WindowHelper.ShowTaskbar();
            Assert.Equal(2u, WindowHelper.GetTaskbarStatus());
        }

        [Fact]
        public void PdfOpensInTheReaderThatTheRegistryNames()
        {
            string reader = PlaceProgram(Path.Combine(IxleRioTestFolder.Root, "reader"), "AcroRd32.exe");
            // The reader path goes under the 32-bit App Paths key, opened in the 64-bit view. It
            // is deleted in finally, so GetAdobeSoftwareExePath is empty outside this test.
            string appPath = CommonConstants.SoftwareAppPaths32 + @"\" + CommonConstants.AdobeReaderRegistryKey;
            Assert.Equal(string.Empty, RegistryManager.GetAdobeSoftwareExePath());
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).CreateSubKey(appPath))
            {
                key.SetValue("", reader);
            }
            Process process = null;
            try
            {
                // The -12 ending shows up as page=12 in the reader's logged arguments; the PDF
                // path comes last and stays one argument despite its space.
                process = AcrobatController.GetInstance().StartAcrobatOrReaderProcess("SH080001-12", "/docs/a b.pdf");
            }
            finally
            {
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).DeleteSubKey(appPath);
            }
            Assert.NotNull(process);
            try
            {
                Assert.Equal("/n\t/s\t/o\t/A\tpage=12\t/docs/a b.pdf", FirstLogLine(Path.Combine(Path.GetDirectoryName(reader), "AcroRd32.log")));
            }
            finally
            {
                process.Kill();
            }
        }
    }
}
