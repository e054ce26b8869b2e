/*
 * Builds the dbinfo XML tree for one DocumentEntity. The root carries version, document number and
 * document version as attributes. A tbl_manual element carries the change code, discontinued and
 * print values, and a tbl_related element lists related documents. DbInfoStruct.NewStruct fills
 * the tree by passing the same entity to TableManual.NewStruct and TableRelated.NewStruct.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IxleRio.Module.Db.Entity;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("dbinfo")]
    public class DbInfoStruct : XmlBase
    {
        #region ### アクセッサ ###
        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlAttribute("DocumentNumber")]
        public string DocumentNumber { get; set; }

        [XmlAttribute("DocumentVersion")]
        public string DocumentVersion { get; set; }

        [XmlElement("tbl_manual")]
        public TableManual TableManual = new TableManual();

        [XmlElement("tbl_related")]
        public TableRelated TableRelated = new TableRelated();
        #endregion

        #region ### パブリック関数 ###
        /// <summary>
        /// Every instance starts with Version "1.0.0", including those built by NewStruct and those
        /// deserialized from a file that lacks the attribute.
        /// </summary>
        public DbInfoStruct()
        {
            Version = "1.0.0";
        }

        /// <summary>
        /// Returns a new instance built from the entity and leaves the one it is called on
        /// untouched; DbInfoStructEditor calls it on a throwaway new DbInfoStruct().
        /// </summary>
        public DbInfoStruct NewStruct(DocumentEntity documentEntity)
        {
            return new DbInfoStruct
            {
                DocumentNumber = documentEntity.ManualModel,
                DocumentVersion = documentEntity.ManualVer,
                TableManual = new TableManual().NewStruct(documentEntity),
                TableRelated = new TableRelated().NewStruct(documentEntity),
            };
        }
        #endregion
    }
}

namespace IxleRio.Module.XML.XMLStruct
{
    public class TableManual
    {
        #region ### アクセッサ ###
        [XmlAttribute("changecode")]
        public string ChangeCode { get; set; }

        [XmlAttribute("discontinued")]
        public int Discontinued { get; set; }
        [XmlAttribute("print")]
        public int print { get; set; }
        #endregion

        #region ### パブリック関数 ###
        public TableManual NewStruct(DocumentEntity documentEntity)
        {
            var tableManual = new TableManual();
            string code = documentEntity.ManualChangeCode;
            // A null or empty change code is stored as "0"; for example null becomes "0", while
            // "A3" is kept as "A3".
            if (string.IsNullOrEmpty(code)) 
            { 
                tableManual.ChangeCode = "0"; 
            }
            else
            {
                tableManual.ChangeCode = code;
            }
            tableManual.Discontinued = documentEntity.ManualDiscontinued;
            tableManual.print = documentEntity.ManualPrint;
            return tableManual;
        }
        #endregion
    }
}

namespace IxleRio.Module.XML.XMLStruct
{
    public class TableRelated
    {
        #region ### アクセッサ ###
        [XmlElement("document")]
        public List<Document> Docoument { get; set; } = new List<Document>();
        #endregion

        #region ### パブリック関数 ###
        public TableRelated NewStruct(DocumentEntity documentEntity)
        {
            var tableRelated = new TableRelated();

            // Adds one document element per related entity, in the order GetRelatedDocumentDatas
            // yields them; with no related data the list stays empty.
            foreach (RelatedEntity relatedEntity in documentEntity.GetRelatedDocumentDatas())
            {
                var document = new Document();
                document.LangId = (int)relatedEntity.RelatedLangId;
                document.ManModel = relatedEntity.RelatedManualModel;
                tableRelated.Docoument.Add(document);
            }

            return tableRelated;
        }
        #endregion
    }

    public class Document
    {
        #region ### アクセッサ ###
        [XmlAttribute("langid")]
        public int LangId { get; set; }

        [XmlAttribute("manmodel")]
        public string ManModel { get; set; }
        #endregion
    }
}
