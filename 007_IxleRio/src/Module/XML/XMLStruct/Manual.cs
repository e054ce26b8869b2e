/*
 * Maps one manual entry of the download list and is also the base of Catalog and Techdata.
 * Attributes carry language, name, size, URL and version, and child elements carry title and
 * management data. XmlIgnore properties hold runtime state or derive values from the serialized
 * ones. Field defaults give a new or partly read entry change code "0", discontinued "0", an empty
 * hash, and non-null related-manual and print-document objects.
 */
using System.Xml.Serialization;
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using IxleRio.Module.Documents;
using IxleRio.Module.Download;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("manual")]
	public class Manual : IDocumentClassItem
	{
		#region ### アクセッサ ###
		/// <summary>
		/// 帳票の状態
		/// </summary>
		[XmlIgnore]
		public EnumRegistrationState State
		{
			// Runtime-only state, never read from or written to XML.
			get;
			set;
		}

		/// <summary>
		/// 帳票の言語
		/// </summary>
		[XmlAttribute("lang")]
		public string Lang
		{
			get;
			set;
		}

		/// <summary>
		/// 拡張帳票の標準情報画面の言語
		/// </summary>
		[XmlIgnore]
		public string LangCode
		{
			get
			{
				// Computed from Lang on each read and not stored, so changing Lang changes both
				// LangCode and LangId.
				return IxleRioUtility.ConvertLanguageCode(this.Lang);
			}
		}

		/// <summary>
		/// 拡張帳票の言語
		/// </summary>
		[XmlIgnore]
		public EnumLanguageId LangId
		{
			get
			{
				return IxleRioUtility.ConvertLanguageId(this.Lang);
			}
		}

		/// <summary>
		/// 文書空間公開情報／帳票番号
		/// </summary>
		[XmlAttribute("name")]
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// 修正アプリで使用する帳票ID
		/// </summary>
		[XmlIgnore]
		public string NaviId
		{
			get
			{
				// Removes every hyphen and upper-cases with the invariant culture, so "ab-12-c"
				// becomes "AB12C". Name must not be null, because Replace on null throws.
				return Name.Replace("-", string.Empty).ToUpperInvariant();
			}
		}

		/// <summary>
		/// 帳票情報ダウンロードファイル容量(カタログ、技術大全は0で渡ってくる)
		/// </summary>
		[XmlAttribute("size")]
		public long Size
		{
			get;
			set;
		}

		/// <summary>
		/// 文書空間公開情報／URL
		/// </summary>
		[XmlAttribute("url")]
		public string Url
		{
			get;
			set;
		}

		/// <summary>
		/// 文書空間公開情報／版
		/// </summary>
		[XmlAttribute("ver")]
		public string Version
		{
			get;
			set;
		}

		/// <summary>
		/// ローカルで保存されているバージョン
		/// </summary>
		[XmlIgnore]
		public string StoredVersion
		{
			get;
			set;
		}

		/// <summary>
		/// 参照／形態
		/// </summary>
		[XmlElement("doctype")]
		public string DisplayDocType
		{
			get;
			set;
		}

		/// <summary>
		/// タイトル／機種
		/// </summary>
		[XmlElement("model")]
		public string Model
		{
			get;
			set;
		}

		/// <summary>
		/// タイトル／機種シリーズ
		/// </summary>
		[XmlElement("series")]
		public string Series
		{
			get;
			set;
		}

		/// <summary>
		/// タイトル／形式1
		/// </summary>
		[XmlElement("type1")]
		public string Type1
		{
			get;
			set;
		}

		/// <summary>
		/// タイトル／形式2
		/// </summary>
		[XmlElement("type2")]
		public string Type2
		{
			get;
			set;
		}

		/// <summary>
		/// タイトル／形式3
		/// </summary>
		[XmlElement("type3")]
		public string Type3
		{
			get;
			set;
		}

		/// <summary>
		/// タイトル／標題
		/// </summary>
		[XmlElement("title")]
		public string Title
		{
			get;
			set;
		}

		/// <summary>
		/// Shared backing field of IsDiscontinuedFlag and IsDiscontinued, so each property sees
		/// writes made through the other.
		/// </summary>
		private string _isDiscontinued;

		/// <summary>
		/// 廃止フラグ（一覧の値）
		/// </summary>
		[XmlElement("isDiscontinued", IsNullable = true)]
		public string IsDiscontinuedFlag
		{
			// Because IsNullable is set, a null value is written as an element marked xsi:nil
			// rather than left out.
			get { return _isDiscontinued; }
			set { _isDiscontinued = value; }
		}

		/// <summary>
		/// 他文書からのみ参照／廃止フラグ
		/// </summary>
		public bool IsDiscontinued
		{
			// Only the exact string "1" reads true; null, "0" or any other text reads false, and
			// setting writes "1" or "0". With no XmlIgnore, XmlSerializer also handles this
			// property as an IsDiscontinued element.
			get { return _isDiscontinued == "1"; }
			set { _isDiscontinued = value ? "1" : "0"; }
		}

		/// <summary>
		/// タイトル／適合
		/// </summary>
		[XmlElement("correspond")]
		public string Correspond
		{
			get;
			set;
		}

		/// <summary>
		/// 管理／発行年月日
		/// </summary> 
		[XmlElement("issueDate")]
		public string Issue
		{
			get;
			set;
		}

		/// <summary>
		/// 管理／発行年月日
		/// </summary>
		[XmlIgnore]
		public DocumentIssueDate IssueDate
		{
			get
			{
				// A new DocumentIssueDate is built from Issue on every read, so repeated reads
				// return separate objects.
				return new DocumentIssueDate(this.Issue);
			}
		}

		/// <summary>
		/// 管理／改訂年月日
		/// </summary>
		[XmlElement("changeDate")]
		public string ChangeDate
		{
			get;
			set;
		}

		/// <summary>
		/// Keeps ChangeCode at "0" when the XML has no changeCode element.
		/// </summary>
		private string _changeCode = "0";
		/// <summary>
		/// 管理／改訂コード
		/// </summary>
		[XmlElement("changeCode")]
		public string ChangeCode
		{
			get { return _changeCode; }
			set { _changeCode = value; }
		}

		/// <summary>
		/// Defaults to "0"; an explicit null is serialized as a nil discontinued element because
		/// IsNullable is set.
		/// </summary>
		private string _discontinued = "0";
		/// <summary>
		/// 管理／絶版
		/// </summary>
		[XmlElement("discontinued", IsNullable = true)]
		public string Discontinued
		{
			get { return _discontinued; }
			set { _discontinued = value; }
		}

		/// <summary>
		/// ハッシュ
		/// </summary>
		[XmlElement("hash")]
		public string Hash
		{
			get { return _hash; }
			set { _hash = value; }
		}
		private string _hash = "";

		/// <summary>
		/// 関連文書情報
		/// </summary>
		[XmlElement("relatedManuals", IsNullable = true)]
		public RelatedManuals RelatedManuals
		{
			get { return _relatedManuals; }
			set { _relatedManuals = value; }
		}
		/// <summary>
		/// Starts as an empty RelatedManuals, so RelatedManualList can be read without a null check
		/// unless the property is set to null.
		/// </summary>
		private RelatedManuals _relatedManuals = new RelatedManuals();

        /// <summary>
        /// 印刷可能データ情報
        /// </summary>
        [XmlElement("printDocument")]
        public PrintDocument PrintDocument
        {
            get { return _printDocument; }
            set { _printDocument = value; }
        }
        /// <summary>
        /// Starts as a default PrintDocument with an empty Url.
        /// </summary>
        private PrintDocument _printDocument = new PrintDocument();
        #endregion
    }
}
