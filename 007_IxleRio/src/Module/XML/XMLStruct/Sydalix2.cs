/*
 * Turns a DocumentEntity into a Sydalix2 element whose attributes describe one manual: id,
 * language code, model, version, display name, title, file and source names, author, document
 * class and media. NewStruct copies most entity fields across unchanged. It derives Langid through
 * a dictionary lookup, and derives File and Src from model, version, media and class.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    public class Sydalix2
    {
        [XmlAttribute("id")]
        public int Id { get; set; } = default;

        [XmlAttribute("langid")]
        public string Langid { get; set; } = default;

        [XmlAttribute("model")]
        public string Model { get; set; } = default;

        [XmlAttribute("ver")]
        public string Ver { get; set; } = default;

        [XmlAttribute("disp")]
        public string Disp { get; set; } = default;

        [XmlAttribute("title")]
        public string Title { get; set; } = default;

        [XmlAttribute("file")]
        public string File { get; set; } = default;

        [XmlAttribute("src")]
        public string Src { get; set; } = default;

        /// <summary>
        /// Both the attribute name and the property keep the auther spelling. Renaming the
        /// attribute changes the XML this class reads and writes.
        /// </summary>
        [XmlAttribute("auther")]
        public int auther { get; set; } = default;

        [XmlAttribute("docclass")]
        public int Docclass { get; set; } = default;

        [XmlAttribute("media")]
        public int Media { get; set; } = default;

        public Sydalix2 NewStruct(DocumentEntity documentEntity, int langid)
        {
            Sydalix2 sydalix2 = new Sydalix2();
            sydalix2.Id = documentEntity.ManualId;
            // Looks up the entity's ManualLangId in MultiLangidDict and falls back to the entry
            // for the langid argument. If neither key is present, a KeyNotFoundException is
            // thrown.
            sydalix2.Langid = CommonConstants.MultiLangidDict.ContainsKey(documentEntity.ManualLangId) ? CommonConstants.MultiLangidDict[documentEntity.ManualLangId] : CommonConstants.MultiLangidDict[langid];
            sydalix2.Model = documentEntity.ManualModel;
            sydalix2.Ver = documentEntity.ManualVer;
            sydalix2.Disp = documentEntity.ManualDisplay;
            sydalix2.Title = documentEntity.ManualDisplayTitle;

            var extension = "";
            // Media 0 gives .sydalix and media 1 gives .empf. Any other value leaves the extension
            // empty, so the file name has no suffix.
            switch (documentEntity.ManualMedia)
            {
                case 0:
                    extension = ".sydalix";
                    break;
                case 1:
                    extension = ".empf";
                    break;
            }
            // Example: model AB, version 12 and media 1 give AB12.empf for class 0 or 1, and
            // AB_12.empf for any other class.
            switch (documentEntity.ManualDoccl)
            {
                case 0:
                case 1:
                    {
                        sydalix2.File = documentEntity.ManualModel + documentEntity.ManualVer + extension;
                        break;
                    }
                default:
                    {
                        sydalix2.File = documentEntity.ManualModel + "_" + documentEntity.ManualVer + extension;
                        break;
                    }
            }
            // Src is always the same string as the built file name.
            sydalix2.Src = sydalix2.File;
            sydalix2.auther = documentEntity.ManualAuther;
            sydalix2.Docclass = documentEntity.ManualDoccl;
            sydalix2.Media = documentEntity.ManualMedia;
            return sydalix2;
        }
    }
}
