using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
	/// <summary>
	/// カタログ情報
	/// </summary>
	[XmlRoot("catalog")]
	public class Catalog : Manual
	{
	}
}
