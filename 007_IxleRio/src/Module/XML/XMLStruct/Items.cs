/*
 * Builds the per-category counts that are written as attributes of an Items element. NewStruct
 * ignores the instance it is called on. For each category whose flag is set, it takes the count
 * from the matching editor in InstanceCommonModule; otherwise the count is 0.
 */
using IxleRio.Module.Common;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    public class Items
    {
        [XmlAttribute("fuzzy")]
        public int Fuzzy { get; set; }

        [XmlAttribute("check")]
        public int Check { get; set; }

        [XmlAttribute("bmark")]
        public int Bmark { get; set; }

        [XmlAttribute("memo")]
        public int Memo { get; set; }

        [XmlAttribute("manual")]
        public int Manual { get; set; }

        [XmlAttribute("envsettings")]
        public int Envsettings { get; set; }

        [XmlAttribute("movies")]
        public int Movies { get; set; }

        /// <summary>
        /// Example: three document numbers with only bookmarkExport true give Manual 3, Bmark from
        /// the bookmark editor and every other count 0. A null documentNumber gives Manual 0,
        /// Envsettings is a plain 1/0 flag, and Movies is always 0.
        /// </summary>
        public Items NewStruct(List<string> documentNumber, bool bookmarkExport, bool chklistExport, bool fuzzyExport, bool memoExport, bool userSettingExport)
        {
            return new Items()
            {
                Fuzzy = fuzzyExport ? InstanceCommonModule.FuzzyStructEditor.GetRegistrationNumber("") : 0,
                Check = chklistExport ? InstanceCommonModule.CheckListStructEditor.GetRegistrationNumber("") : 0,
                Bmark = bookmarkExport ? InstanceCommonModule.BookmarkStructEditor.GetRegistrationNumber("", CommonConstants.ItemCountType.DataItemOnly) : 0,
                Memo = memoExport ? InstanceCommonModule.MemoStructEditor.GetRegistrationNumber("", CommonConstants.RegistrationNumberType.ALL) : 0,
                Manual = documentNumber == null ? 0 : documentNumber.Count,
                Envsettings = userSettingExport ? 1 : 0,
                Movies = 0,
            };
        }
    }
}
