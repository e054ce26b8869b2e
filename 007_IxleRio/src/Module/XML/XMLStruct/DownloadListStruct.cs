/*
 * Maps the root download element of a download list: repeated manual, catalog and techdata
 * children become three lists, and the update attribute becomes Update.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using IxleRio.Module.Download;
using IxleRio.Module.XML;
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using IxleRio.Module.Documents;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("download")]
    public class DownloadListStruct : XmlBase
    {
        #region ### アクセッサ ###
        [XmlElement("manual")]
        public List<Manual> Manuals
        {
            get;
            set;
        }

        [XmlElement("catalog")]
        public List<Catalog> Catalogs
        {
            get;
            set;
        }

        [XmlElement("techdata")]
        public List<Techdata> Techdatas
        {
            get;
            set;
        }

        [XmlAttribute("update")]
        public string Update
        {
            get;
            set;
        }

        /// <summary>
        /// FilePath has no Xml attribute, so XmlSerializer treats it as an ordinary FilePath child
        /// element.
        /// </summary>
        public string FilePath
        {
            get;
            set;
        }
        #endregion
    }
}
