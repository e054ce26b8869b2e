/*
 * Holds one related row, reading the id, master model, manual model and language only when their
 * columns exist. It sets IsTblManual when the row also carries a non-empty MAN_MODEL column.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class RelatedEntity
    {
        /// <summary>
        /// The string fields have no initializer, so absent columns leave them null, unlike
        /// RelatedDocumentEntity, which uses empty strings.
        /// </summary>
        private int _rtd_id;
        private string _rtd_masmodel;
        private CommonConst.EnumLanguageSelectId _rtd_langid;
        private string _rtd_manmodel;
        private bool _isTblManual;

        public int RelatedId { get { return _rtd_id; } }
        public string RelatedMasterModel { get { return _rtd_masmodel; } }
        public CommonConst.EnumLanguageSelectId RelatedLangId { get { return _rtd_langid; } }
        public string RelatedManualModel { get { return _rtd_manmodel; } }
        public bool IsTblManual { get { return _isTblManual; } }

        public RelatedEntity(Dictionary<string, object> item)
        {
            InitEntity(item);
        }

        private void InitEntity(Dictionary<string, object> item)
        {
            if (item != null)
            {
                try
                {
                    if (item.ContainsKey("RTD_ID"))
                    {
                        _rtd_id = Convert.ToInt32(item["RTD_ID"]);
                    }
                    if (item.ContainsKey("RTD_MASMODEL"))
                    {
                        _rtd_masmodel = item["RTD_MASMODEL"].ToString();
                    }
                    if (item.ContainsKey("RTD_MANMODEL"))
                    {
                        _rtd_manmodel = item["RTD_MANMODEL"].ToString();
                    }
                    if (item.ContainsKey("RTD_LANGID"))
                    {
                        // The value is parsed from its string form, so a non-numeric string throws
                        // FormatException. Enum.ToObject then casts the number without checking
                        // that the enum defines it.
                        int rtdLandId = int.Parse(item["RTD_LANGID"].ToString());
                        _rtd_langid = (CommonConst.EnumLanguageSelectId)Enum.ToObject(typeof(CommonConst.EnumLanguageSelectId), rtdLandId);
                    }

                    // All three checks are needed, because the key may be missing, the value null,
                    // or its string empty. DBNull, for instance, yields "". Only a non-empty value
                    // sets the flag; otherwise it stays false.
                    if (item.ContainsKey("MAN_MODEL") && item["MAN_MODEL"] != null && item["MAN_MODEL"].ToString() != "")
                    {
                        _isTblManual = true;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, leaving later fields at their defaults.
                    Console.WriteLine("RelatedDocumentEntity.InitEntity: {0}", ex.Message);
                }
            }
        }
    }
}
