/*
 * Checks three things: the exclusion locks between viewers, the toasts shown for lock states, and
 * the order of waiting actions across running viewer processes. Both tests first use reflection to
 * move the static, already built lock-file paths into the test folder. They then work through the
 * shared managers of InstanceCommonModule. The toast test writes the Windows version into HKLM.
 * The order test starts two real processes and kills them in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.Exclusion;
using IxleRio.Module.Notification;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;
using Xunit;
using static IxleRio.Module.Common.CommonConstants;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioExclusionTests
    {
        /// <summary>
        /// The lock files sit in the data folder's exclusion folder, whose paths the library builds once at type
        /// initialisation: they are moved into the test folder.
        /// </summary>
        private static void PointExclusionFolderAtTestFolder()
        {
            // old is the current status folder. Each static field whose name starts with
            // s_lockFilePathFor has that prefix swapped for the test folder's status directory by
            // a plain string replace.
            string old = ExclusionFilesAndDirectoriesManager.ExclusionAccessStatusPath;
            string dir = ExclusionFilesAndDirectoriesManager.GetExclusionAccessStatusDir(Path.Combine(IxleRioTestFolder.Root, "exclusion"));
            Type type = typeof(ExclusionFilesAndDirectoriesManager);
            foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => f.Name.StartsWith("s_lockFilePathFor")))
            {
                field.SetValue(null, ((string)field.GetValue(null)).Replace(old, dir));
            }
            type.GetField("_lockFileDictionary", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The public status path is set only after the fields, and to the same test-folder
            // directory.
            ExclusionFilesAndDirectoriesManager.ExclusionAccessStatusPath = dir;
        }

        [Fact]
        public void DownloadLocksDocuments_OtherProcessIsToldWhyByToastAndCannotRelease_OwnerReleases()
        {
            PointExclusionFolderAtTestFolder();
            ExclusionManager exclusion = InstanceCommonModule.ExclusionManager;
            // With no lock files yet, the document lock status reads None.
            Assert.Equal(ExclusionStatusForDoc.None, exclusion.GetLockStatusForDoc());

            // viewer-1 takes the Documents lock and then the Downloading lock. With both held, the
            // document status reads Downloading while the bookmark status stays None.
            Assert.True(exclusion.CanSetLock(ExclusiveCategory.Documents, "viewer-1"));
            Assert.True(exclusion.CanSetLock(ExclusiveCategory.Downloading, "viewer-1"));
            Assert.True(exclusion.IsLocked(ExclusiveCategory.Documents));
            Assert.Equal(ExclusionStatusForDoc.Downloading, exclusion.GetLockStatusForDoc());
            Assert.Equal(ExclusionStatusForBookmark.None, exclusion.GetLockStatusForBookmark());

            // Windows 10 shows a toast (Windows 8 and older a message box); the Windows version as Windows keeps it.
            const string osKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            // Whether the key already existed decides the cleanup in finally. CreateSubKey opens
            // the key when present and makes it when absent.
            bool hadOsKey = Registry.LocalMachine.OpenSubKey(osKey) != null;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(osKey))
            {
                key.SetValue("ProductName", "Windows 10 Pro");
                key.SetValue("CurrentBuildNumber", "19045");
            }
            try
            {
                // Counting the toasts first shows that the three calls add exactly two. The first
                // adds one (its text is checked), and the Share call adds the last, so the
                // None-status call adds none.
                int shown = ToastContentBuilder.ShownToasts.Count;
                new ExclusiveControlNotificationManager().ShowNotification(ExclusionStatus.Downloading, "Downloading");
                Assert.Equal("Downloading", ToastContentBuilder.ShownToasts.Last().Texts[0]);
                new ExclusiveControlNotificationManager().ShowNotification(ExclusionStatus.None, "Idle");
                new CommonNotificationManager().ShowNotification("Share", "Locked by PC2", ToastIconType.Caution);
                Assert.Equal(shown + 2, ToastContentBuilder.ShownToasts.Count);
                ToastContentBuilder toast = ToastContentBuilder.ShownToasts.Last();
                Assert.Equal(new[] { "Share", "Locked by PC2" }, toast.Texts);
                // The Caution icon type selects the caution image as the toast's app logo.
                Assert.EndsWith("Message_CautionIcon_Common.png", toast.AppLogoOverride.LocalPath);
            }
            finally
            {
                if (!hadOsKey)
                {
                    // The Windows NT subtree is deleted only when the CurrentVersion key was not
                    // there before the test.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows NT");
                }
            }

            // Another owner cannot release viewer-1's Documents lock, and the lock stays. The
            // owner then releases both categories, after which Documents is free.
            Assert.False(exclusion.CanReleaseLock(out _, ExclusiveCategory.Documents, "viewer-2"));
            Assert.True(exclusion.IsLocked(ExclusiveCategory.Documents));
            Assert.True(exclusion.CanReleaseLock(out _, ExclusiveCategory.Documents, "viewer-1"));
            Assert.True(exclusion.CanReleaseLock(out _, ExclusiveCategory.Downloading, "viewer-1"));
            Assert.False(exclusion.IsLocked(ExclusiveCategory.Documents));
        }

        [Fact]
        public void WaitingActionsOfRunningViewersGoInTheOrderTheyWereMade()
        {
            PointExclusionFolderAtTestFolder();
            // Two viewers, run under the viewer's own name as on Windows.
            string named = Path.Combine(IxleRioTestFolder.Root, "SyriRia");
            // Copies the running test host under the name SyriRia and starts it twice, with the
            // quoted viewer exe path as its argument.
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, named, true);
            string viewerExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyriRia.exe");
            using (Process first = Process.Start(named, "\"" + viewerExe + "\""))
            using (Process second = Process.Start(named, "\"" + viewerExe + "\""))
            {
                ExclusionOrderManager order = InstanceCommonModule.ExclusionOrderManager;
                try
                {
                    // The files are made more than a second apart, and the one for 999999 is the
                    // oldest.
                    order.MakeWaitingActionFile("999999"); // a viewer that has ended
                    Thread.Sleep(1100);
                    order.MakeWaitingActionFile(first.Id.ToString());
                    Thread.Sleep(1100);
                    order.MakeWaitingActionFile(second.Id.ToString());

                    // first counts as oldest even though 999999's file is older, so files of
                    // processes that are not running are passed over. Once first's file is
                    // deleted, second becomes the oldest.
                    Assert.True(order.IsOldestWaitingAction(first.Id.ToString()));
                    Assert.False(order.IsOldestWaitingAction(second.Id.ToString()));
                    order.DeleteWaitingActionFile(first.Id.ToString());
                    Assert.True(order.IsOldestWaitingAction(second.Id.ToString()));
                }
                finally
                {
                    first.Kill();
                    second.Kill();
                    // Both processes are killed, and the waiting-action files made here are
                    // cleared, before the next test runs.
                    InstanceCommonModule.ExclusionFilesAndDirectoriesManager.DeleteAllWaitingActionFile();
                }
            }
        }
    }
}
