/*
 * Startup logic: the constructor hides the window, sets the UI culture from the stored system
 * language setting, and takes a path from a command-line argument carrying the /Args: prefix. It
 * then logs that path and hands it to PrisaVel.ExecPrisaVel.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using IxleRio.Module.Common;
using PrisaVel.Module.DataSwitching;

namespace PrisaVel
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow
    {

        /// <summary>
        /// Prefix that marks the command-line argument whose remainder is the path.
        /// </summary>
        private const string PillowWords = "/Args:";

        public MainWindow()
        {
            InitializeComponent();

            // The window is hidden right after InitializeComponent, and the constructor continues
            // without showing it.
            Hide();

            ChangeCultureInfo();

            var args = Environment.GetCommandLineArgs();
            var path = string.Empty;

            // Every argument is scanned, so if several start with the prefix, the last one wins.
            // With none, path stays empty and the empty string is still passed on.
            foreach (var word in args)
            {
                if (word.StartsWith(PillowWords))
                {
                    // Replace removes every occurrence of the prefix, so /Args:C:\data gives
                    // C:\data.
                    path = word.Replace(PillowWords, string.Empty);
                }
            }

            IxleRioUtility.WriteApplicationLog($"コマンドライン引数[{path}]で起動。");

            var prisaVel = new Module.DataSwitching.PrisaVel();

            prisaVel.ExecPrisaVel(path);
        }

        private void ChangeCultureInfo()
        {
            IxleRioUtility.WriteApplicationLog("Cultureの変更を実行するメソッド(システムで利用する言語の切り替えメソッド)を実行。");

            try
            {
                // An unknown culture name makes the CultureInfo constructor throw, which the catch
                // below logs.
                var language = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).SystemLanguage.Language;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
                IxleRioUtility.WriteApplicationLog("Cultureの変更を実行するメソッド(システムで利用する言語の切り替えメソッド)を実行。 → 実行完了");
            }
            catch (Exception e)
            {
                IxleRioUtility.WriteApplicationErrorLog("Cultureの変更を実行するメソッド(システムで利用する言語の切り替えメソッド)を実行。 → {0}：{1}", e.GetType().Name, e.Message);
                // Rethrowing after logging lets the failure leave the MainWindow constructor, so
                // ExecPrisaVel is never reached.
                throw;
            }
        }
    }
}
