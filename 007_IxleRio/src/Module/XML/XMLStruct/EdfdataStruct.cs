/*
 * Builds the emvdbf export header. It holds a fresh Fid, the export format version, an emvinfo
 * element for language, time, machine, user and target file, a manuals element that sorts each
 * requested document into sydalix or sydalix2, and an items element. Each NewStruct returns a new
 * object rather than filling the one it is called on. EdfdataStruct.NewStruct builds Emvinfo
 * before Manuals because Manuals needs the language id that Emvinfo resolves.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IxleRio.Module.Common;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("emvdbf")]
    public class EdfdataStruct: XmlBase
    {
        #region ### アクセッサ ###
        [XmlAttribute("fid")]
        public string Fid
        {
            get;
            set;
        }

        [XmlAttribute("ver")]
        public float Ver
        {
            get;
            set;
        }

        [XmlElement("emvinfo")]
        public Emvinfo Emvinfo
        {
            get;
            set;
        }

        [XmlElement("manuals")]
        public Manuals Manuals
        {
            get;
            set;
        }

        [XmlElement("items")]
        public Items Items
        {
            get;
            set;
        }

        #endregion

        #region ### パブリック関数 ###
        /// <summary>
        /// The export flags are passed on only to Items.NewStruct; the savePath ends up in the
        /// emvinfo file attribute.
        /// </summary>
        public EdfdataStruct NewStruct(string savePath, List<string> documentNumber, bool bookmarkExport, bool chklistExport, bool fuzzyExport, bool memoExport, bool userSettingExport)
        {
            var edfdata = new EdfdataStruct();

            edfdata.Fid = IxleRioUtility.CreateFid();
            edfdata.Ver = CommonConstants.ExportFileFormatVersion;

            edfdata.Emvinfo = new Emvinfo().NewStruct(savePath);
            edfdata.Manuals = new Manuals().NewStruct(documentNumber, edfdata.Emvinfo.Langid);
            edfdata.Items = new Items().NewStruct(documentNumber, bookmarkExport, chklistExport, fuzzyExport, memoExport, userSettingExport);

            return edfdata;
        }
        #endregion
    }

    public class Emvinfo
    {
        #region ### アクセッサ ###
        [XmlAttribute("langid")]
        public int Langid { get; set; }

        [XmlAttribute("multi")]
        public string Multi { get; set; }

        [XmlAttribute("time")]
        public string Time { get; set; }//現時刻差し込み

        [XmlAttribute("cpu")]
        public string Cpu { get; set; }//ComputerName

        [XmlAttribute("usr")]
        public string Usr { get; set; }//User

        [XmlAttribute("file")]
        public string File { get; set; }//保存ファイル名
        #endregion

        #region ### パブリック関数
        public Emvinfo NewStruct(string savePath)
        {
            var emvinfo = new Emvinfo();

            string language = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).SystemLanguage.Language;
            // A system language missing from LangidDict falls back to the "en" entry, so that key
            // must exist.
            emvinfo.Langid = CommonConstants.LangidDict.ContainsKey(language)? CommonConstants.LangidDict[language]: CommonConstants.LangidDict["en"];
            // MultiLangidDict needs an entry for every id LangidDict can return, because this
            // indexer throws KeyNotFoundException otherwise.
            emvinfo.Multi = CommonConstants.MultiLangidDict[emvinfo.Langid];

            // The time attribute is the current Unix time in seconds, written as a decimal string.
            emvinfo.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString();
            emvinfo.Cpu  = System.Environment.MachineName;
            emvinfo.Usr  = System.Environment.UserName;
            emvinfo.File = savePath;
            return emvinfo;
        }
        #endregion
    }

    public class Manuals
    {
        [XmlElement("sydalix")]
        public List<Sydalix> Sydalix { get; set; }

        [XmlElement("sydalix2")]
        public List<Sydalix2> Sydalix2 { get; set; }

        #region ### パブリック関数
        public Manuals NewStruct(List<string> documentNumber, int langid)
		{
            var manuals = new Manuals();
            // A null or empty model list returns null instead of an empty Manuals, so
            // XmlSerializer omits the manuals element altogether.
            if (documentNumber == null || documentNumber.Count == 0) 
            {
				manuals = null;
			}
            else
            {
                manuals.Sydalix  = new List<Sydalix>();
                manuals.Sydalix2 = new List<Sydalix2>();

                foreach (string manualModel in documentNumber)
				{
					// Only the first entity returned for each model is used; each model must yield
					// at least one entity, or the [0] index throws.
					var documentEntitys = InstanceCommonModule.DocumentManager.GetDocumentInformation(manualModel, Common.CommonConst.EnumBrowsingUnit.document, CommonConstants.DocumentDBAccessMode.Auto, "");
                    // Documents whose author, class and media are all zero go to sydalix; a
                    // non-zero value in any of them sends the document to sydalix2.
                    if (documentEntitys[0].ManualAuther == 0 && documentEntitys[0].ManualDoccl == 0 && documentEntitys[0].ManualMedia == 0)
                    {
                        manuals.Sydalix.Add(new Sydalix().NewStruct(documentEntitys[0], langid));
                   }
                    else
                    {
                        manuals.Sydalix2.Add(new Sydalix2().NewStruct(documentEntitys[0], langid));
                    }
                }
                // Lists left empty are set to null, so readers of a built Manuals see null rather
                // than an empty list.
                manuals.Sydalix  = manuals.Sydalix.Count  == 0 ? null : manuals.Sydalix;
                manuals.Sydalix2 = manuals.Sydalix2.Count == 0 ? null : manuals.Sydalix2;
            }

			return manuals;
		}
        #endregion
    }

    public class Sydalix
	{
		#region ### アクセッサ ###
		[XmlAttribute("id")]
		public int Id { get; set; }

		[XmlAttribute("langid")]
		public string Langid { get; set; }

		[XmlAttribute("model")]
		public string Model { get; set; }

		[XmlAttribute("ver")]
		public string Ver { get; set; }

		[XmlAttribute("disp")]
		public string Disp { get; set; }

		[XmlAttribute("title")]
		public string Title { get; set; }

		[XmlAttribute("file")]
		public string File { get; set; }

		[XmlAttribute("src")]
		public string Src { get; set; }

        [XmlAttribute("auther")]
        public int auther { get; set; }

        [XmlAttribute("docclass")]
        public int Docclass { get; set; }

        [XmlAttribute("media")]
        public int Media { get; set; }
        #endregion

        #region ### パブリック関数
        public Sydalix NewStruct(Db.Entity.DocumentEntity documentEntity, int langid)
		{
			var sydalix = new Sydalix();
			sydalix.Id      = documentEntity.ManualId;
			// The document's own language id is used when MultiLangidDict knows it; otherwise the
			// id passed in from Emvinfo is looked up and must be present.
			sydalix.Langid  = CommonConstants.MultiLangidDict.ContainsKey(documentEntity.ManualLangId)? CommonConstants.MultiLangidDict[documentEntity.ManualLangId]:CommonConstants.MultiLangidDict[langid];
			sydalix.Model   = documentEntity.ManualModel;
			sydalix.Ver     = documentEntity.ManualVer;
			sydalix.Disp    = documentEntity.ManualDisplay;
			sydalix.Title   = documentEntity.ManualDisplayTitle;
			string ext = "";
			// Media 0 gives .sydalix and media 1 gives .empf; any other media leaves the extension
			// empty.
			switch (documentEntity.ManualMedia)
			{
				case 0: ext = ".sydalix"; break;
				case 1: ext = ".empf"; break;
			}
			// Classes 0 and 1 join model and version directly, and any other class puts an
			// underscore between them. With model M100, version 2 and media 0, class 1 gives
			// M1002.sydalix and class 3 gives M100_2.sydalix.
			switch (documentEntity.ManualDoccl)
			{
				case 0: 
				case 1: sydalix.File = documentEntity.ManualModel + documentEntity.ManualVer + ext; break;
				default: sydalix.File = documentEntity.ManualModel + "_" + documentEntity.ManualVer + ext; break;
			}
			// Src repeats the computed file name.
			sydalix.Src     = sydalix.File;
            sydalix.auther = documentEntity.ManualAuther;
            sydalix.Docclass = documentEntity.ManualDoccl;
            sydalix.Media = documentEntity.ManualMedia;
            return sydalix;
		}
        #endregion
    }

}
