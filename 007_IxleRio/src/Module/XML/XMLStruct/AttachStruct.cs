using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 添付ファイルXMLを格納するルートノード。
    /// </summary>
    [XmlRoot("attach")]
    public class AttachStruct : XmlBase
    {
        /// <summary>
        /// 添付ファイル情報の格納サブノード
        /// </summary>
        [XmlElement("item")]
        public List<AttachItem> Item { get; set; }

        public AttachStruct()
        {

        }
    }

    /// <summary>
    /// 添付ファイル個別情報のサブノード
    /// </summary>
    public class AttachItem
    {
        /// <summary>
        /// 添付ファイルタイプ
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// 相対ファイルパス
        /// </summary>
        [XmlAttribute("file")]
        public string File { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        [XmlAttribute("title")]
        public string Title { get; set; }

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        [XmlAttribute("size")]
        public string Size { get; set; }

        /// <summary>
        /// ハッシュ値
        /// </summary>
        [XmlAttribute("hash")]
        public string Hash { get; set; }

        public AttachItem()
        {

        }
    }
}
