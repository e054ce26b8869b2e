/*
 * A serializable theme setting with one ThemeName attribute, seeded from the mutable static
 * DefaultValue.ThemeName, so a later change to that field affects newly created instances.
 */
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    ///     テーマ
    /// </summary>
    public class Theme
    {
        /// <summary>
        ///     テーマ名
        /// </summary>
        [XmlAttribute("ThemeName")]
        public string ThemeName { get; set; }
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public Theme ()
        {
            ThemeName = DefaultValue.ThemeName;
        }
        /// <summary>
        ///     Themeのデリゲードコピーを行う
        /// </summary>
        public Theme Clone()
        {
            var clone = new Theme
            {
                ThemeName = ThemeName
            };

            return clone;
        }

        /// <summary>
        /// デフォルト値を取得する
        /// </summary>
        /// <returns></returns>
        public Theme GetDefaultSetting()
        {
            // Returns a fresh instance rather than this one; its name is whatever
            // DefaultValue.ThemeName holds at call time.
            var theme = new Theme();
            return theme;
        }
    }
}
