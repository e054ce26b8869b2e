/*
 * Exposes the configured system font as a WPF FontFamily, built from the font name in the stored
 * viewer settings.
 */
using System.Windows;
using System.Windows.Media;
using static IxleRio.Module.Common.InstanceCommonModule;

namespace PrisaVel
{
    /// <summary>
    /// システムで使用するフォントを格納するクラス
    /// </summary>
    public class SystemFontViewModel
    {

        public FontFamily SystemFont
        {
            get
            {
                // Nothing is cached, so every read reloads the settings and builds a new
                // FontFamily. A changed font setting therefore shows on the next read.
                return GetFontFamily();
            }
        }

        private FontFamily GetFontFamily()
        {
            var setting = ViewerSettingEditor.LoadSetting("", false);
            return new FontFamily(setting.SystemFont.FontName);
        }

    }
}
