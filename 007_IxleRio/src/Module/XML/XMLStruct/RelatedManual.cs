/*
 * Maps one relatedManual element, with lang, name and ver attributes and the title as text
 * content. Language code, language id and NaviId are computed from these values on each read.
 */
using System.Xml.Serialization;
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;

namespace IxleRio.Module.XML.XMLStruct
{
	/// <summary>
	/// 関連文書情報
	/// </summary>
	[XmlRoot("relatedManual")]
	public class RelatedManual
	{
		#region ### アクセッサ ###
		/// <summary>
		/// 関連文書の言語
		/// </summary>
		[XmlAttribute("lang")]
		public string Lang { get; set; }

		/// <summary>
		/// 関連文書の標準情報画面の言語
		/// </summary>
		[XmlIgnore]
		public string LangCode
		{
			get
			{
				return IxleRioUtility.ConvertLanguageCode(Lang);
			}
		}

		/// <summary>
		/// 関連文書の言語
		/// </summary>
		[XmlIgnore]
		public EnumLanguageId LangId
		{
			get
			{
				return IxleRioUtility.ConvertLanguageId(Lang);
			}
		}

		/// <summary>
		/// 文書空間公開情報／帳票番号
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get; set; }

		/// <summary>
		/// 修正アプリで使用する帳票ID
		/// </summary>
		[XmlIgnore]
		public string NaviId
		{
			get
			{
				string ret = string.Empty;

				// Null, empty or whitespace names give an empty string. Otherwise hyphens are
				// removed and the name is upper-cased with the current culture, unlike
				// Manual.NaviId, which uses the invariant culture and has no null check.
				if (!string.IsNullOrWhiteSpace(Name))
				{
					ret = Name.Replace("-", string.Empty).ToUpper();
				}

				return ret;
			}
		}

		/// <summary>
		/// 文書空間公開情報／版
		/// </summary>
		[XmlAttribute("ver")]
		public string Version { get; set; }

		/// <summary>
		/// 関連文書のタイトル
		/// </summary>
		[XmlText]
		public string Title { get; set; }
		#endregion
	}
}
