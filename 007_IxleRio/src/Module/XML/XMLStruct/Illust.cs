using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
///  シリーズに関係する文書の種類
/// </summary>
namespace IxleRio.Module.XML.XMLStruct {
    /// <summary>
    /// シリーズに関係する文書の種類
    /// </summary>
    [XmlRoot("illust")]
    public class Illust {
        /// <summary>
        /// 文書
        /// </summary>
        [XmlElement("type")]
        public List<IllustType> TypeList { get; set; }
    }

    /// <summary>
    /// シリーズに関係する文書の種類 各目次情報
    /// </summary>
    [XmlRoot("type")]
    public class IllustType {
        /// <summary>
        /// 文書種別フォルダ名
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
    }
}
