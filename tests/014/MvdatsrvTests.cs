/*
 * Runs the mvdatsrv program inside the test process through its assembly entry point, with
 * mvdbconv.exe copied into the test root. Each line of mvdbconv.log is expected to hold the
 * tab-joined arguments of one mvdbconv run, and Runs reads them back. The constructor and Dispose
 * delete the log and the command option queue folder around each test. The tests cover a document
 * left behind by the incdocs and mvdatsrv text files, queuing by instances started while the named
 * mutex "SyriRiaMvdatsrv" is held, and ending with nothing to do.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using IxleRio.Module.CommandLine;
using IxleRio.Module.Common;
using SyriRiaStoredDocument.InterfaceFile;
using Tests.P007;
using Xunit;

namespace Tests.P014
{
    [Collection("IxleRio")]
    public class MvdatsrvTests : IDisposable
    {
        private static readonly Assembly s_program = Assembly.Load("mvdatsrv");
        private readonly string _root = IxleRioTestFolder.Root;
        private readonly string _runLog;
        private readonly string _docs;

        public MvdatsrvTests()
        {
            // mvdbconv.exe stands where the viewer installs it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mvdbconv.exe"), Path.Combine(_root, "mvdbconv.exe"), true);
            _runLog = Path.Combine(_root, "mvdbconv.log");
            _docs = Path.Combine(_root, "docs");
            Directory.CreateDirectory(_docs);
            Directory.CreateDirectory(Path.GetDirectoryName(IxleRioUtility.GetIncdocsFilePath()));
            Dispose(); // the queue folder and the log are shared with the library's tests: start from none
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, so Dispose also works on a clean
            // folder.
            File.Delete(_runLog);
            if (Directory.Exists(IxleRioUtility.GetCommandOptionFileSaveFolderPath()))
                Directory.Delete(IxleRioUtility.GetCommandOptionFileSaveFolderPath(), true);
        }

        private static void Run(params string[] args)
        {
            // Main takes one string[] parameter, so args is wrapped as the single element of the
            // argument array.
            s_program.EntryPoint.Invoke(null, new object[] { args });
            // A first instance holds its mutex until its process ends; this process goes on to run the program again.
            FieldInfo field = s_program.GetType("mvdatsrv.Program").GetField("s_mutex", BindingFlags.NonPublic | BindingFlags.Static);
            var mutex = (Mutex)field.GetValue(null);
            // Clearing the static field means the next Run in this process starts without the old
            // mutex.
            field.SetValue(null, null);
            if (mutex != null && !mutex.SafeWaitHandle.IsClosed)
                mutex.ReleaseMutex();
            mutex?.Dispose();
        }

        private string[] Runs() => File.Exists(_runLog) ? File.ReadAllLines(_runLog) : new string[0];

        [Fact]
        public void RegistersTheDocumentThatStoredDocumentLeft()
        {
            string temp = Path.GetDirectoryName(IxleRioUtility.GetIncdocsFilePath());
            new IncdocsTxt(temp, _docs).Write();
            new MvdatsrvTxt(temp).Write();

            Run();

            // One mvdbconv run registers the docs folder with -h:0, and both text files are
            // deleted afterwards.
            Assert.Equal(new[] { "-h:0\t-m:regsubp\t-e:" + _docs }, Runs());
            Assert.False(File.Exists(IxleRioUtility.GetIncdocsFilePath()));
            Assert.False(File.Exists(IxleRioUtility.GetMvdatsrvTxtFilePath()));
        }

        [Fact]
        public void LaterInstanceQueuesAndFirstInstanceRunsTheQueueOldestFirst()
        {
            // Holding the named mutex on this thread makes both Runs behave as later instances,
            // which only queue their arguments.
            using (var firstInstance = new Mutex(true, "SyriRiaMvdatsrv"))
            {
                Run("-h:1", "-m:regpath", "-e:/a");
                // The short pause keeps the two queued entries apart in time, so oldest-first
                // order can be checked.
                Thread.Sleep(20);
                Run("-h:2", "-m:regfile", "-e:/b");
                firstInstance.ReleaseMutex();
            }
            Assert.Empty(Runs());
            string eres = Path.Combine(IxleRioUtility.GetLocalUserFolderPath(), "RP00000001.eres");
            Directory.CreateDirectory(Path.GetDirectoryName(eres));
            // The .eres file is created so the test can check that the first instance's run
            // removes it.
            File.WriteAllText(eres, "");

            Run("-h:3", "-m:regsubp", "-e:/c");

            // The new instance runs its own arguments first, then the queue oldest first, and
            // leaves the queue folder empty.
            Assert.Equal(new[] { "-h:3\t-m:regsubp\t-e:/c", "-h:1\t-m:regpath\t-e:/a", "-h:2\t-m:regfile\t-e:/b" }, Runs());
            Assert.Empty(new CommandOptionFilesController(IxleRioUtility.GetCommandOptionFileSaveFolderPath()).GetFiles());
            Assert.False(File.Exists(eres));
        }

        [Fact]
        public void EndsAtOnceWithoutArgumentsOrStoredDocument()
        {
            Run();

            Assert.Empty(Runs());
            // Without arguments or a stored document, the program does not even create the queue
            // folder.
            Assert.False(Directory.Exists(IxleRioUtility.GetCommandOptionFileSaveFolderPath()));
        }
    }
}
