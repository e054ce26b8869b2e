/*
 * Drives the stored-document registration program in-process through its assembly entry point,
 * from a throwaway work folder set as the current directory. One test fakes a running mvdatsrv
 * process and the data server's window. It then checks the registration line, the -SET request and
 * the window message logged as sent. The theory checks that each bad argument set leaves the temp
 * folder without any files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SyriRiaStoredDocument;
using Xunit;

namespace Tests.P001
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which these tests need because each
    /// one changes the process-wide current directory.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class SyriRiaStoredDocumentTests : IDisposable
    {
        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly string _workDir = Path.Combine(Path.GetTempPath(), "p001" + Guid.NewGuid().ToString("N"));
        private readonly string _tempDir;

        public SyriRiaStoredDocumentTests()
        {
            // On Unix this Windows path is not rooted, so Path.Combine appends it, backslashes
            // included, as a single folder name under the work folder.
            _tempDir = Path.Combine(_workDir, @"C:\ProgramData\ELVIVIA\e-Manual Viewer\temp");
            Directory.CreateDirectory(_tempDir);
            Directory.CreateDirectory(Path.Combine(_workDir, "docs"));
            File.WriteAllText(Path.Combine(_workDir, "docs", "a.pdf"), "pdf");
            Environment.CurrentDirectory = _workDir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previousDirectory;
            Directory.Delete(_workDir, true);
        }

        private static void Run(params string[] args) =>
            typeof(MvdatsrvExeController).Assembly.EntryPoint.Invoke(null, new object[] { args });

        [Fact]
        public void RegistersStoredDocumentAndNotifiesDataServer()
        {
            // The data server's window and a running mvdatsrv process, as the desktop would have them.
            string desktopDir = Path.Combine(Path.GetTempPath(), "desktop");
            string windows = Path.Combine(desktopDir, "windows.txt");
            Directory.CreateDirectory(desktopDir);
            // The desktop folder is shared across runs, so the window name is appended only when
            // it is not already listed.
            if (!File.Exists(windows) || !File.ReadAllLines(windows).Contains("TMtcMVDataServer000"))
                File.AppendAllText(windows, "TMtcMVDataServer000\n");
            string server = Path.Combine(_workDir, "mvdatsrv");
            // A copy of sleep named mvdatsrv gives a live process under that name; it runs for 30
            // seconds unless the finally block kills it first.
            File.Copy("/bin/sleep", server);
            Process running = Process.Start(server, "30");
            try
            {
                string docs = Path.Combine(_workDir, "docs");
                Run("-h:1A2B", "-m:regpath", "-e:" + docs);

                Assert.Equal(new[] { "1;" + docs }, File.ReadAllLines(Path.Combine(_tempDir, "incdocs.txt")));
                Assert.Equal(new[] { "-SET" }, File.ReadAllLines(Path.Combine(_tempDir, "mvdatsrv.txt")));
                // Run executes in this process, so the matching message line must start with the
                // test process's own ID as sender.
                string pid = Process.GetCurrentProcess().Id + " ";
                Assert.Contains(File.ReadAllLines(Path.Combine(desktopDir, "messages.log")), line =>
                    line.StartsWith(pid) && line.Contains(" WM_MVDATSRV_EXECUTE ") && line.EndsWith("sent=1"));
            }
            finally
            {
                running.Kill();
            }
        }

        [Theory]
        [InlineData("-m:regpath", "-e:docs")]
        [InlineData("-h:1A2B", "-m:regpath", "-e:missing")]
        [InlineData("-h:1A2B", "-m:regfile", "-e:docs")]
        [InlineData("-h:1A2B", "-m:regpath", "-e:docs/a.pdf")]
        [InlineData("-h", "-m:regpath", "-e:missing")]
        [InlineData("-h:zz", "-m:regpath", "-e:missing")]
        [InlineData("-h:-1", "-m:regpath", "-e:missing")]
        [InlineData("-h:1A2B", "-m", "-e:docs")]
        public void RefusesBadInputWithoutWriting(params string[] args)
        {
            // Only the -e: value is made absolute under the work folder; the other switches pass
            // through exactly as written.
            Run(args.Select(a => a.Replace("-e:", "-e:" + _workDir + "/")).ToArray());

            Assert.Empty(Directory.GetFiles(_tempDir));
        }
    }
}
