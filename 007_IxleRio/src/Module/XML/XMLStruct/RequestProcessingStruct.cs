using System;
using System.Reflection;
using System.Windows.Media.Media3D;
using System.Xml;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using static IxleRio.Module.Common.CommonConst;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// リクエスト加工ツール用 設定構造体
    /// request.xmlを読み込むクラス
    /// </summary>
    [XmlRoot("emvreq")]
    public class RequestProcessingStruct : XmlBase
    {
        /// <summary>
        /// writer
        /// </summary>
        [XmlElement("writer")]
        public RequestProcessingStruct_Writer requestProcessingStruct_Writer { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RequestProcessingStruct() { }
    }

    /// <summary>
    /// REQUEST.XMLのwriterノードの構造体
    /// </summary>
    public class RequestProcessingStruct_Writer
    {
        /// <summary>
        /// Host
        /// </summary>
        [XmlAttribute("host")]
        public string Host { get; set; }

        /// <summary>
        /// User
        /// </summary>
        [XmlAttribute("user")]
        public string User { get; set; }

        /// <summary>
        /// Guid
        /// </summary>
        [XmlAttribute("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// 更新時刻
        /// </summary>
        [XmlAttribute("update")]
        public Int64 Update { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RequestProcessingStruct_Writer() { }

    }

    /// <summary>
    /// RequestProcessingStructの編集クラス
    /// </summary>
    class RequestProcessingStructEditor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RequestProcessingStructEditor()
        {
        }
    }
}
