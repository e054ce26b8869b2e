using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
///  関連情報
/// </summary>
namespace IxleRio.Module.XML.XMLStruct {
    /// <summary>
    /// 関連文書
    /// </summary>
    [XmlRoot("joins")]
    public class Joins {
        /// <summary>
        /// 文書
        /// </summary>
        [XmlElement("type")]
        public List<JoinsItem> ItemList { get; set; }
    }

    /// <summary>
    /// 関連文書 各目次情報
    /// </summary>
    [XmlRoot("item")]
    public class JoinsItem {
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

        /// <summary>
        /// グループ名
        /// </summary>
        [XmlAttribute("group")]
        public string Group { get; set; }

        /// <summary>
        /// 文書表示順
        /// </summary>
        [XmlAttribute("order")]
        public string Order { get; set; }
    }
}
