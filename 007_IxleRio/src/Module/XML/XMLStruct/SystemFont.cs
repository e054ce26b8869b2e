/*
 * A serializable font setting with a single FontName attribute. The parameterless constructor
 * takes the startup OS-based font from DefaultValue, while the language constructor and
 * GetDefaultSetting recompute the font through DefaultValue.GetFontName.
 */
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    ///     システムフォント
    /// </summary>
    public class SystemFont
    {
        /// <summary>
        ///     フォント名
        /// </summary>
        [XmlAttribute("FontName")]
        public string FontName { get; set; }
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public SystemFont()
        {
            FontName = DefaultValue.FontName;
        }

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public SystemFont(string viewerLanugage)
        {
            // An empty viewerLanugage makes GetFontName fall back to the current OS culture.
            FontName = DefaultValue.GetFontName(viewerLanugage);
        }

        /// <summary>
        ///     SystemFontのデリゲードコピーを行う
        /// </summary>
        public SystemFont Clone()
        {
            // This goes through the parameterless constructor, so the copy holds the startup
            // default font until FontName is overwritten from this instance.
            var clone = new SystemFont
            {
                FontName = FontName
            };

            return clone;
        }

        /// <summary>
        /// デフォルト値を取得する
        /// </summary>
        /// <returns></returns>
        public SystemFont GetDefaultSetting(string viewerLanguage = "")
        {
            var systemFont = new SystemFont(viewerLanguage);
            return systemFont;
        }
    }
}
