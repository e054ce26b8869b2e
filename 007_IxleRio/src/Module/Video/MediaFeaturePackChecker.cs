/*
 * Checks whether Media Foundation can be used on this machine. It first looks for mfplat.dll in
 * the system directory, then starts Media Foundation through P/Invoke and shuts it down again at
 * once. If either step fails it logs and returns false. A later read of the MediaPlayback registry
 * value only matters for its own failure log, because the method returns true on every path that
 * gets past the startup test.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using IxleRio.Module.Common;

namespace IxleRio.Module.Video
{
    public class MediaFeaturePackChecker
    {
        /// <summary>
        /// PreserveSig = false makes the runtime turn a failing HRESULT from MFStartup into an
        /// exception, which the catch around the probe relies on.
        /// </summary>
        [DllImport("mfplat.dll", PreserveSig = false)]

        private static extern void MFStartup(int version, int flags);

        [DllImport("mfplat.dll", PreserveSig = false)]
        private static extern void MFShutdown();

        public bool IsMediaFoundationAvailable()
        {
            if (!File.Exists(Path.Combine(Environment.SystemDirectory, "mfplat.dll")))
            {
                IxleRioUtility.WriteApplicationErrorLog("MediaFeaturePackが存在しません");
                return false;
            }
            try
            {    // バージョン定数(MF_VERSION)は Windows Vista:0x00010070 / Windows 7以降:0x00020070
                // Startup is paired with an immediate shutdown so the probe leaves no Media
                // Foundation state running.
                MFStartup(0x00020070, 0);
                MFShutdown();
            }
            catch
            {
                IxleRioUtility.WriteApplicationErrorLog("MediaFeaturePackの初期化に失敗しました");
                return false;
            }

            try
            {   // Windowsのレジストリ情報を直接確認して、「Media Feature Packが導入されている」か見る
                var registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Setup\OC Manager\Subcomponents");

                if (registryKey != null)
                {
                    var keyvalue = registryKey.GetValue("MediaPlayback");
                    // The key is closed before the value is tested, so it is released on both the
                    // match and no-match branches.
                    registryKey.Close();
                    if ((keyvalue != null) && (keyvalue.ToString() == "1"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                IxleRioUtility.WriteApplicationErrorLog("MediaFeaturePackのレジストリの読み込みに失敗しました");
            }

            return true;
        }

    }
}
