/*
 * Maps the printDocument element: size and url attributes describe the printable data, and the
 * element's text content is read as the integer State.
 */
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 印刷可能データ情報
    /// </summary>
    [XmlRoot("printDocument")]
    public class PrintDocument
    {
        #region ### アクセッサ ###
        /// <summary>
        /// 印刷データのファイルサイズ
        /// </summary>
        [XmlAttribute("size")]
        public int Size
        {
            get;
            set;
        }

        /// <summary>
        /// 印刷データのURL
        /// </summary>
        [XmlAttribute("url")]
        public string Url
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 印刷データの公開状況
        /// </summary>
        [XmlText]
        public int State
        {
            // As XmlText, the element body becomes State; for example <printDocument size="0"
            // url="">1</printDocument> gives State 1.
            get;
            set;
        }
        #endregion
    }
}
