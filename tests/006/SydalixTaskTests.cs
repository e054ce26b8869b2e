/*
 * Tests the SydalixTask program's timer handler, both in this process through reflection and as
 * separate processes. The first test turns sharing on, queues one bookmark task, ticks once, and
 * checks that the task queue is empty and the bookmark is in the share folder's bookmark data. The
 * second starts processes named as the viewer and the task program and checks whether a tick lets
 * the task process live. The third runs the task program's assembly under its own process name and
 * expects it to end by itself. The first two tests set sharing back to off in their finally
 * blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;
using Tests.P007;
using Xunit;

namespace Tests.P006
{
    /// <summary>
    /// The shared collection keeps these tests from running in parallel with the other IxleRio
    /// tests, which use the same setting and data folders.
    /// </summary>
    [Collection("IxleRio")]
    public class SydalixTaskTests
    {
        private readonly string _root = IxleRioTestFolder.Root;

        // One timer tick of the task process.
        private static void Tick() =>
            Assembly.Load("SydalixTask").GetType("SydalixTask.Program").GetMethod("OnTimedEvent", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null });

        [Fact]
        public void TickExecutesTheBookmarkTaskAgainstTheShareFolder()
        {
            // The share folder sits under the test root, so everything the tick writes stays
            // inside the test folder.
            string share = Path.Combine(_root, "share");
            Directory.CreateDirectory(share);
            // The loaded setting is changed and saved, so the task program reads sharing as on
            // with this folder as the share path.
            ViewerSetting setting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", true);
            setting.ShareSetting.IsShare = true;
            setting.ShareSetting.SharePath.sharePath = share;
            InstanceCommonModule.ViewerSettingEditor.SaveSetting(setting);
            // The share folder as the viewer sets it up, with its queue of lock orders.
            Directory.CreateDirectory(IxleRioUtility.GetExctrlFolderPath(IxleRioUtility.OrderFolderName));
            try
            {
                // The task holds one new bookmark, "Pumps" with id "b1", which the assertions look
                // up later.
                var task = new TaskStruct();
                task.taskStruct_NewBookmark.Add(new TaskStruct_NewBookmark { Time = 1700000000000, Item = new BookmarkItem { Name = "Pumps", Iid = "b1" } });
                // The task is queued as a Bookmark task, so the tick has exactly one registration
                // to process.
                InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Bookmark, task);

                // One tick runs the handler in this process with a null sender and null event
                // arguments.
                Tick();

                // A registration count of zero shows the tick consumed the queued task.
                Assert.Equal(0, InstanceCommonModule.TaskStructEditor.GetRegistrationNumber());
                // The bookmark data is read from the share folder in SharePath mode, so the tick
                // must have applied the task there and not only in local data.
                BookmarkStruct shared = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct(InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath), CommonConstants.DataAccessMode.SharePath);
                Assert.Equal("Pumps", shared.GetItem("b1")?.Name);
            }
            finally
            {
                // Task files left over in the task data folder would be picked up by the next
                // test's tick, so every file there is removed.
                foreach (string file in Directory.GetFiles(Path.Combine(_root, CommonConstants.TaskdataFolderName)))
                    File.Delete(file);
                setting.ShareSetting.IsShare = false;
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(setting);
            }
        }

        /// <summary>
        /// With sharing on, the task process is expected to still be running after the wait. With
        /// sharing off, it is expected to have exited after a single tick.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void WithAViewerAndNoTasksTheTaskProcessesWaitOnlyWhileSharing(bool share, bool ended)
        {
            ViewerSetting setting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", true);
            setting.ShareSetting.IsShare = share;
            InstanceCommonModule.ViewerSettingEditor.SaveSetting(setting);
            // Both processes exist before the tick, so the handler finds a running viewer and a
            // running task process.
            Process viewer = Start("SyriRia"), task = Start("SydalixTask");
            try
            {
                Tick();

                // The 3-second wait is well under the 30-second sleep the processes run, so an
                // exit inside it comes from the tick and not from the sleep ending.
                Assert.Equal(ended, task.WaitForExit(3000));
            }
            finally
            {
                foreach (Process running in new[] { viewer, task })
                {
                    // A process is killed only if it is still running, and WaitForExit then makes
                    // sure it is gone before the settings are reset.
                    if (!running.HasExited) running.Kill();
                    running.WaitForExit();
                }
                setting.ShareSetting.IsShare = false;
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(setting);
            }
        }

        // A process under the given name, as the viewer or a task process shows on Windows.
        private Process Start(string name)
        {
            string path = Path.Combine(_root, name);
            // The sleep binary is copied under the wanted name, so the process name matches what
            // the handler looks for. The argument 30 keeps it alive for 30 seconds.
            File.Copy("/bin/sleep", path, true);
            return Process.Start(path, "30");
        }

        [Fact]
        public void WithoutViewerOrTasksTheTaskProcessEndsItself()
        {
            // Run under its own process name, as on Windows, so that it finds itself among the task processes.
            string named = Path.Combine(Directory.CreateDirectory(Path.Combine(_root, "mono")).FullName, "SydalixTask");
            // The executable that runs the tests is copied under the name SydalixTask, so the
            // started process carries the task program's process name.
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, named, true);
            string program = Assembly.Load("SydalixTask").Location;
            // The program's assembly path is quoted as the single argument, so a path with spaces
            // stays one argument. Standard output is redirected so it can be read after the exit.
            var start = new ProcessStartInfo(named, "\"" + program + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process task = Process.Start(start))
            {
                // Thirty seconds are allowed for the program to find no viewer and no tasks and
                // end itself.
                Assert.True(task.WaitForExit(30000));
                // The output is read after the exit and must contain the line printed when the
                // timer event runs, which shows a tick ran before the program ended.
                Assert.Contains("タイマーイベント開始", task.StandardOutput.ReadToEnd());
            }
        }
    }
}
