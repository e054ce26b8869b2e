/*
 * Exposes the font named in the viewer settings as a WPF FontFamily. Every read of SystemFont
 * loads the settings again and builds a new FontFamily, so a saved font change shows up on the
 * next read.
 */
using System.Windows.Media;

namespace IxleRio.Module.Common
{
    /// <summary>
    /// フォント設定を管理するビューモデル
    /// </summary>
    public class SystemFontViewModel
    {
        /// <summary>
        /// フォントファミリー
        /// </summary>
        public FontFamily SystemFont { get => GetFontFamily(); }

        /// <summary>
        /// フォントファミリーの取得
        /// </summary>
        /// <returns></returns>
        private FontFamily GetFontFamily()
        {
            return new FontFamily(InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).SystemFont.FontName);
        }
    }
}
