using System;
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.Db.Iinitialize;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P007
{
    /// <summary>
    /// Points the library's machine-wide data folder (ProgramData\ELVIVIA\e-Manual Viewer) at one temp
    /// folder per test run and places the shipped template index there, as the installer does.
    /// </summary>
    internal static class IxleRioTestFolder
    {
        private static readonly object s_lock = new object();
        private static string s_root;

        public static string Root
        {
            get
            {
                lock (s_lock)
                {
                    if (s_root == null)
                    {
                        s_root = Path.Combine(Path.GetTempPath(), "IxleRioTests-" + Guid.NewGuid().ToString("N"));
                        CommonConstants.LocalDataFolderPath = s_root;
                        AppDomain.CurrentDomain.DomainUnload += (sender, e) => { try { Directory.Delete(s_root, true); } catch (IOException) { } };
                        // Paths the library builds once at type initialisation.
                        typeof(CommonConstants).GetField(nameof(CommonConstants.SETTING_DIR)).SetValue(null, Path.Combine(s_root, CommonConstants.ResourceFolderName, CommonConstants.UserSettingFileName));
                        DefaultValue.LocalDataBasePath = Path.Combine(s_root, CommonConstants.EManualDataShareFolderName);
                        typeof(CommonConst).GetField(nameof(CommonConst.cnsFolderExclusive)).SetValue(null, s_root);
                        CommonConstants.OutputCashFilePath = Path.Combine(s_root, "cash");
                        // The installer places the template index in <data folder>\database.
                        Directory.CreateDirectory(CommonConstants.TemplateDataBaseFolderPath = Path.Combine(s_root, CommonConstants.DatabaseFolderName));
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommonConstants.DatabaseFolderName, CommonConstants.EmaindexFileName),
                            Path.Combine(CommonConstants.TemplateDataBaseFolderPath, CommonConstants.EmaindexFileName));
                        InstanceCommonModule.ViewerSettingEditor.SaveSetting(new ViewerSetting().GetDefaultSetting());
                        InstanceCommonModule.Logger.ResetLogDirectory();
                    }
                    return s_root;
                }
            }
        }

        /// <summary>
        /// Creates the local document index as a fresh data folder gets it: the template is copied in (as
        /// SydalixIndexFileCare does) and brought to the current version by SydalixIndexInitializer.
        /// </summary>
        public static string CreateLocalIndex()
        {
            _ = Root;
            string emaindex = IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.LocalPath);
            if (!File.Exists(emaindex))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(emaindex));
                File.Copy(Path.Combine(CommonConstants.TemplateDataBaseFolderPath, CommonConstants.EmaindexFileName), emaindex);
                Assert.True(new SydalixIndexInitializer().InitializeSydalixIndexDb());
            }
            return emaindex;
        }
    }

    [CollectionDefinition("IxleRio", DisableParallelization = true)]
    public class IxleRioCollection
    {
    }
}
