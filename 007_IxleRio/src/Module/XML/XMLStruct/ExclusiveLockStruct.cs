/*
 * Maps an XML document rooted at emvlck that holds one writer element, whose attributes keep host,
 * MAC address, user, a path code, a guid, a long update value and a req string.
 */
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("emvlck")]
    public class ExclusiveLockStruct : XmlBase
    {
        /// <summary>
        /// Starts non-null, so a fresh lock struct still writes a writer element. Null string
        /// attributes on it are left out of the XML.
        /// </summary>
        [XmlElement("writer")]
        public ExclusiveLockStruct_Writer exclusiveLockStruct_Writer { get; set; } = new ExclusiveLockStruct_Writer();
    }

    public class ExclusiveLockStruct_Writer
    {
        [XmlAttribute("host")]
        public string Host { get; set; } = default;

        [XmlAttribute("macAddress")]
        public string MacAddress { get; set; } = default;

        [XmlAttribute("user")]
        public string User { get; set; } = default;

        [XmlAttribute("userPathCode")]
        public string UserPathCode { get; set; } = default;

        [XmlAttribute("guid")]
        public string Guid { get; set; } = default;

        [XmlAttribute("update")]
        public long Update { get; set; } = default;

        [XmlAttribute("req")]
        public string Req { get; set; } = default;
    }
}
