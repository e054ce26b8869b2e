using System.Xml.Serialization;

/// <summary>
///  目次情報
/// </summary>
namespace IxleRio.Module.XML.XMLStruct {
        [XmlRoot("item")]
    public class CategoryItem {
        /// <summary>
        /// 製品
        /// </summary>
        [XmlAttribute("product")]
        public string Product { get; set; }

        /// <summary>
        /// シリーズ
        /// </summary>
        [XmlAttribute("series")]
        public string Series { get; set; }

        /// <summary>
        /// ユニット
        /// </summary>
        [XmlAttribute("units")]
        public string Units { get; set; }

        /// <summary>
        /// モデル名
        /// </summary>
        [XmlAttribute("model")]
        public string Model { get; set; }

        /// <summary>
        /// 文書種別フォルダ名
        /// </summary>
        [XmlAttribute("types")]
        public string Types { get; set; }
    }
}
