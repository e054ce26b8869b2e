/*
 * Holds one related-document row: an id, a master model, a related model and a language id, each
 * read only if its column is present. The language comes from IxleRioUtility.ConvertLanguageId
 * applied to the column's string form.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class RelatedDocumentEntity
    {
        private int _relatedId;
        private CommonConst.EnumLanguageId _relatedLang;
        public int RelatedId { get { return _relatedId; } }
        public string MasterModel { get { return _masterModel; } }
        public string RelatedModel { get { return _relatedModel; } }
        public CommonConst.EnumLanguageId RelatedLangId { get { return _relatedLang; } }
        /// <summary>
        /// The model strings start as empty strings, so a missing column never leaves them null.
        /// </summary>
        private string _masterModel = String.Empty;
        private string _relatedModel = String.Empty;
        public RelatedDocumentEntity(Dictionary<string, object> item)
        {
            InitEntity(item);
        }

        private void InitEntity(Dictionary<string, object> item)
        {
            if (item != null)
            {
                try
                {
                    // With no RTD_ID the id stays 0, and with no RTD_LANGID the language stays at
                    // the enum's zero value.
                    if (item.ContainsKey("RTD_ID"))
                    {
                        _relatedId = Convert.ToInt32(item["RTD_ID"]);
                    }
                    if (item.ContainsKey("RTD_MASMODEL"))
                    {
                        _masterModel = item["RTD_MASMODEL"].ToString();
                    }
                    if (item.ContainsKey("RTD_MANMODEL"))
                    {
                        _relatedModel = item["RTD_MANMODEL"].ToString();
                    }
                    if (item.ContainsKey("RTD_LANGID"))
                    {
                        _relatedLang = IxleRioUtility.ConvertLanguageId(item["RTD_LANGID"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, and fields read before the failure are
                    // kept.
                    Console.WriteLine("RelatedDocumentEntity.InitEntity: {0}", ex.Message);
                }
            }
        }
    }
}
