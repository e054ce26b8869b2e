/*
 * Loads the list of help documents from an XML file in the registry's help folder and answers
 * lookups on it. HelpDocumentStructEditor is a singleton that reads the file in its constructor
 * and again on ReloadXml. All queries run against the in-memory HelpDocumentStruct. A missing or
 * unreadable file leaves an empty list, so queries return false, empty strings or empty lists
 * instead of throwing.
 */
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using IxleRio.Module.Registry;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
	public class HelpDocumentStructEditor
	{
		static private HelpDocumentStructEditor s_helpDocumentEditor	= null;
		private HelpDocumentStruct				_helpDocumentStruct		= null;
		private string							_helpDocumentXmlFilePath	= "";
		/// <summary>
		/// The folder path is set only when the list file exists, and the help-file queries below
		/// depend on it.
		/// </summary>
		private string							_helpDocumentFolderPath		= "";

		private HelpDocumentStructEditor()
		{
			this.LoadXml();
		}

		static public HelpDocumentStructEditor GetInstance()
		{
			if (s_helpDocumentEditor == null)
			{
				s_helpDocumentEditor = new HelpDocumentStructEditor();
			}

			return s_helpDocumentEditor;
		}

		private void LoadXml()
		{
			//	ヘルプ用フォルダパスを取得
			string helpFolderPath = RegistryManager.GetHelpDirectoryPath();

			//	ヘルプドキュメントリストのXMLファイルのパスを取得
			this._helpDocumentXmlFilePath = Path.Combine(helpFolderPath, CommonConstants.HelpDocumentFileName);


			//	ヘルプドキュメントリストを読み込んで構造体にデータを格納
			this._helpDocumentStruct = new HelpDocumentStruct();
			// When the file is missing, the list is reset to empty but _helpDocumentFolderPath
			// keeps its earlier value, which is empty on the first load.
			if (!File.Exists(this._helpDocumentXmlFilePath))
			{
				//	ヘルプドキュメントリストが見つからないので処理を終了
				return;
			}
			this._helpDocumentFolderPath = Path.GetDirectoryName(this._helpDocumentXmlFilePath);

			// A parse error is logged and replaced by an empty list; the folder path has already
			// been set by this point.
			try
			{
				this._helpDocumentStruct = (HelpDocumentStruct)this._helpDocumentStruct.DeserializeFromFile(this._helpDocumentXmlFilePath);
			}
			catch(System.Exception e)
			{
				string debugMessage = "XmlBase.DeserializeFromFileでトライ失敗。filePath: " + this._helpDocumentXmlFilePath + " | e.Message: " + e.Message;
				InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", this.GetType().Name, MethodBase.GetCurrentMethod().Name, "", debugMessage);

				this._helpDocumentStruct = new HelpDocumentStruct();
			}
		}

		/// <summary>
		/// XMLファイルを再読み込みする.
		/// </summary>
		public void ReloadXml()
		{
			this.LoadXml();
		}

		/// <summary>
		/// 指定された文書番号が存在するかどうか.
		/// </summary>
		public bool Exists(string documentNumber)
		{
			// Document numbers are compared without regard to case, using ToUpper on both sides.
			if (this._helpDocumentStruct.List.Find((doc) => doc.DocumentNumber.ToUpper() == documentNumber.ToUpper()) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 医薬協文書番号を含む.ema情報かどうか.
		/// </summary>
		public bool ContainsHelpDocumentNumber(FileInfo sydalixFileInfo)
		{
			if (sydalixFileInfo == null)
			{
				return false;
			}
			string fileName = Path.GetFileNameWithoutExtension(sydalixFileInfo.Name);
			// Matches when the file name without its extension contains any known document number
			// as a substring, ignoring case, so extra text around the number still matches.
			if (this._helpDocumentStruct.List.Find((doc) => fileName.ToUpper().Contains(doc.DocumentNumber.ToUpper())) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 指定した言語に紐づいている医薬協文書番号を返す.
		/// </summary>
		public string GetDocumentNumber(CommonConst.EnumLanguageId languageId)
		{
			// Takes the first document whose language code converts to languageId and returns its
			// number upper-cased, or "" when none matches.
			HelpDocument helpDocument = this._helpDocumentStruct.List.Find(doc => doc.GetEnumLanguageId() == languageId);
			if(helpDocument == null)
            {
				return "";
            }

			return helpDocument.DocumentNumber.ToUpper();
		}

		/// <summary>
		/// 医薬協文書番号の一覧を返す.
		/// </summary>
		public List<string> GetDocumentNumberList()
		{
			// Keeps first-seen order and drops exact duplicates. The comparison is case-sensitive,
			// so numbers that differ only in case both appear.
			List<string> list = new List<string>();
			foreach (HelpDocument doc in this._helpDocumentStruct.List)
			{
				if (!list.Contains(doc.DocumentNumber))
				{
					list.Add(doc.DocumentNumber);
				}
			}
			return list;
		}

		/// <summary>
		/// ヘルプ用EMAファイルが置かれているフォルダのパスを返す.
		/// </summary>
		public string GetHelpFolderPath()
		{
			return this._helpDocumentFolderPath;
		}

		/// <summary>
		/// ヘルプ用EMAファイルのパスのリストを返す.
		/// </summary>
		public List<string> GetHelpSydalixFilePathList()
		{
			// An empty folder path means the list file was never found, so there is no folder to
			// scan.
			if (string.IsNullOrEmpty(this._helpDocumentFolderPath))
			{
				return new List<string>();
			}
			DirectoryInfo dirInfo = new DirectoryInfo(this._helpDocumentFolderPath);
			List<string> filePathList = new List<string>();
			// Returns only files directly in the folder whose extension is sydalix.
			foreach(FileInfo info in dirInfo.GetFiles("*.sydalix"))
			{
				filePathList.Add(info.FullName);
			}
			return filePathList;
		}

		/// <summary>
		/// ヘルプ用Emaファイルの情報を取得する。
		/// </summary>
		public List<HelpDocument> GetHelpDocumentInfoList()
		{
			// Returns the internal list itself, so any change a caller makes to it affects later
			// lookups until the next reload.
			return _helpDocumentStruct.List;
		}
	}

	/// <summary>
	/// ヘルプドキュメント管理XMLファイルのデータを内包するクラスです．
	/// </summary>
	[XmlRoot("HelpDocuments")]
	public class HelpDocumentStruct : XmlBase
	{
		private List<HelpDocument>		_helpDocumentList	= null;

		public HelpDocumentStruct()
		{
			this._helpDocumentList = new List<HelpDocument>();
		}

		[XmlElement("HelpDocument")]
		public List<HelpDocument> List
		{
			get { return this._helpDocumentList; }
			set { this._helpDocumentList = value; }
		}
	}

	/// <summary>
	/// ヘルプドキュメントの要素を保持するクラスです．
	/// </summary>
	public class HelpDocument
	{
		private string _documentNumber		= string.Empty;
		private string _title				= string.Empty;
		private string _languageCode		= string.Empty;

		[XmlAttribute("DocumentNumber")]
		public string DocumentNumber
		{
			get { return this._documentNumber; }
			set { this._documentNumber = value; }
		}
		[XmlAttribute("Title")]
		public string Title
		{
			get { return this._title; }
			set { this._title = value; }
		}
		[XmlAttribute("LanguageCode")]
		public string LanguageCode
		{
			get { return this._languageCode; }
			set { this._languageCode = value; }
		}

		/// <summary>
		/// Converts the stored language code through IxleRioUtility.ConvertLanguageId;
		/// GetDocumentNumber matches on this result.
		/// </summary>
		public CommonConst.EnumLanguageId GetEnumLanguageId()
        {
			return IxleRioUtility.ConvertLanguageId(this._languageCode);
        }
	}
}
