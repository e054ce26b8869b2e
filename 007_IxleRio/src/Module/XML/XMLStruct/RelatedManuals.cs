/*
 * Wraps the relatedManuals element: each relatedManual child becomes one list entry, and the list
 * starts empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
	[XmlRoot("relatedManuals")]
	public class RelatedManuals
	{
		#region ### アクセッサ ###
		/// <summary>
		/// 関連文書リスト
		/// </summary>
		[XmlElement("relatedManual")]
		public List<RelatedManual> RelatedManualList
		{
			get;
			set;
		} = new List<RelatedManual>();
		#endregion
	}
}
