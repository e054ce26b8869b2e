/*
 * Checks the viewer's ties to the system on the test machine. RegistryManager reads and writes the
 * server host and port, the task path and the last auto-sync time under the viewer's registry
 * keys. OS data is read from a CurrentVersion key into OSInfo and the usage query, pick-up items
 * are listed per language from the data folder, and Media Foundation is reported unavailable. The
 * first test saves and restores its registry values. The second removes the OS key only when none
 * existed before.
 */
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.Picup;
using IxleRio.Module.Registry;
using IxleRio.Module.Video;
using IxleRio.Module.WinOS;
using Microsoft.Win32;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioSystemTests
    {
        /// <summary>
        /// The viewer's key under HKEY_CURRENT_USER, read directly to check where the port is
        /// stored.
        /// </summary>
        private const string ViewerKey = @"Software\MELVIRIX\e-Manual Viewer";

        [Fact]
        public void ViewerSettingsAreKeptUnderTheViewersRegistryKeys()
        {
            // Reading Root sets up the per-run temp data folder and library paths before any
            // registry call.
            _ = IxleRioTestFolder.Root;
            // Values of this machine's viewer are put back afterwards.
            string uri = RegistryManager.GetServerHostUri();
            int port = RegistryManager.GetServerPort();
            string taskPath = RegistryManager.GetSydalixTaskPath();
            long syncTime = RegistryManager.GetAutoSyncTime();
            try
            {
                // The last sync time is read back as stored, not reset to the epoch.
                RegistryManager.SetAutoSyncTime(1700000000);
                Assert.Equal(1700000000, RegistryManager.GetAutoSyncTime());

                RegistryManager.SetServerHost("http://127.0.0.1:55399/");
                RegistryManager.SetServerPort(55399);
                RegistryManager.SetSydalixTaskPath("/opt/viewer/SydalixTask.exe");

                Assert.Equal("127.0.0.1", RegistryManager.GetServerHost("localhost"));
                Assert.Equal(55399, RegistryManager.GetServerPort());
                Assert.Equal("/opt/viewer/SydalixTask.exe", RegistryManager.GetSydalixTaskPath());
                using (RegistryKey server = Registry.CurrentUser.OpenSubKey(ViewerKey + @"\Server"))
                {
                    // The expected value is a boxed int, so the equality holds only if Port is
                    // stored as a number rather than as text.
                    Assert.Equal(55399, server.GetValue("Port"));
                }
                // The task path is checked under HKEY_LOCAL_MACHINE in the 64-bit view, so a
                // 32-bit test process reads the same key the library wrote.
                using (RegistryKey share = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(CommonConstants.LocalMachineDataShareRegistry64))
                {
                    Assert.Equal("/opt/viewer/SydalixTask.exe", share.GetValue(CommonConstants.SydalixTaskPathKeyName));
                }
            }
            finally
            {
                // Restores the values read at the start, even when an assertion fails.
                RegistryManager.SetServerHost(uri);
                RegistryManager.SetServerPort(port);
                RegistryManager.SetSydalixTaskPath(taskPath);
                RegistryManager.SetAutoSyncTime(syncTime);
            }
        }

        [Fact]
        public void UsageQueryCarriesViewerAndOsInfo_PicupItemsAreListed_NoMediaFoundationHere()
        {
            IxleRioTestFolder.CreateLocalIndex();
            // The Windows version as a Windows installation keeps it; taken away afterwards.
            const string osKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            // Records whether the key existed, so cleanup removes it only if the test created it.
            bool hadOsKey = Registry.LocalMachine.OpenSubKey(osKey) != null;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(osKey))
            {
                key.SetValue("ProductName", "Windows 10 Enterprise");
                key.SetValue("CurrentBuildNumber", "19045");
                key.SetValue("EditionID", "Enterprise");
                key.SetValue("DisplayVersion", "22H2");
            }
            try
            {
                OSInfoManager osInfoManager = new OSInfoManager();
                Assert.Equal("Windows10", osInfoManager.GetWindowsOsType());
                OSInfo osInfo = osInfoManager.Get();
                // The OSInfo fields differ from the raw registry strings written above.
                Assert.Equal(new[] { "10.0", "10", "22H2" }, new[] { osInfo.ProductName, osInfo.Edition, osInfo.DisplayVersion });

                // The comma-separated query is checked by position: 0 is the setting's Uuid, 1 and
                // 2 are fixed values, and 6 to 8 match the OSInfo fields.
                string[] query = ViewerUsageContextFactory.Create().BuildQueryString().Split(',');
                Assert.Equal(InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).SystemSetting.Uuid, query[0]);
                Assert.Equal(new[] { "206", "900" }, new[] { query[1], query[2] });
                Assert.Equal(new[] { "10.0", "10", "22H2" }, new[] { query[6], query[7], query[8] });
                Assert.StartsWith("00CE0000", ViewerUsageContextFactory.CreateHex());
            }
            finally
            {
                if (!hadOsKey)
                {
                    // Removes the whole Windows NT subtree, which CreateSubKey made together with
                    // CurrentVersion when neither existed.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows NT");
                }
            }

            // One pick-up folder is created, which must show up for Japanese and not for English.
            Directory.CreateDirectory(Path.Combine(IxleRioUtility.GetPicupDirPath(), "0011", "pickup-1"));
            Assert.Equal("pickup-1", Assert.Single(new PicupManager(CommonConst.EnumLanguageId.Japanese).GetList()).Id);
            Assert.Empty(new PicupManager(CommonConst.EnumLanguageId.English).GetList());

            Assert.False(new MediaFeaturePackChecker().IsMediaFoundationAvailable());
        }
    }
}
