/*
 * Checks the logger through its public entry points. The first test writes an application line, an
 * SQL error line and an HTTP error line, then searches the user's common logs folder for their
 * tab-separated forms, which include the calling class and method names. The second test queues an
 * entry, redirects the log directory, and expects a later error write to flush that queued entry
 * into the new folder. The finally block restores the directory so that later tests in the shared
 * collection log to the usual place.
 */
using System.IO;
using System.Linq;
using IxleRio.Module.Common;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioLoggerTests
    {
        [Fact]
        public void ApplicationHttpAndSqlEntriesGoToTheUserLogFolder()
        {
            string logFolder = Path.Combine(IxleRioTestFolder.Root, CommonConstants.UsersFolderName, CommonConstants.CommonFolderName, CommonConstants.LogsFolderName);

            IxleRioUtility.WriteApplicationLog("queued {0}", "line");
            IxleRioUtility.WriteSqlErrorLog("{0} : {1}", "SQLiteException", "no such table");
            InstanceCommonModule.Logger.Http(CommonConstants.EnumLogType.ERROR, CommonConstants.EnumHttpHost.Server, CommonConstants.EnumHttpSendType.Response, "404", "http://127.0.0.1/none");

            // Reads every .log file found recursively and joins them, so the assertions hold
            // whichever file or subfolder each kind of entry lands in.
            string log = string.Concat(Directory.GetFiles(logFolder, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
            Assert.Contains("Application\tLOG\t\tIxleRioLoggerTests\tApplicationHttpAndSqlEntriesGoToTheUserLogFolder\t\tqueued line", log);
            Assert.Contains("Sql\tERROR\tIxleRioLoggerTests\tApplicationHttpAndSqlEntriesGoToTheUserLogFolder\tSQLiteException : no such table", log);
            Assert.Contains("Http\tERROR\tServer\tResponse\t404\thttp://127.0.0.1/none", log);
        }

        [Fact]
        public void EntriesQueuedBeforeTheLogFolderChangesAreWrittenToTheNewFolder()
        {
            string folder = Path.Combine(IxleRioTestFolder.Root, "moved-logs");
            // An error write comes first so that only the next entry is pending when the folder
            // changes; the assertion below relies on a later error write flushing queued entries.
            IxleRioUtility.WriteApplicationErrorLog("{0}", "empties the queue");
            IxleRioUtility.WriteApplicationLog("pending {0}", "entry");
            try
            {
                InstanceCommonModule.Logger.SetLogDirectory(folder);
                IxleRioUtility.WriteApplicationErrorLog("{0}", "writes the queue");

                string log = string.Concat(Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
                Assert.Contains("pending entry", log);
            }
            finally
            {
                // Runs even if the assertion fails, so other tests in the collection keep logging
                // to the default folder.
                InstanceCommonModule.Logger.ResetLogDirectory();
            }
        }
    }
}
