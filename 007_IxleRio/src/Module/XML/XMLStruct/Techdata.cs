using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
	/// <summary>
	/// 技術大全情報
	/// </summary>
	[XmlRoot("techdata")]
	public class Techdata : Manual
	{
	}
}
