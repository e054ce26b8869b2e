/*
 * Holds one news record with read-write properties. It can be filled from a row dictionary, or
 * created empty with the parameterless constructor and filled by setting properties one at a time.
 * SetData copies only the columns that are present; strings default to empty and numbers to 0.
 * GetLanguageId and GetDocumentType turn the stored ints into enum values.
 */
using System;
using IxleRio.Module.Common;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class NewsEntity
    {
        /// <summary>
        /// Leaves every string empty and every number 0.
        /// </summary>
        public NewsEntity() { }

        public NewsEntity(Dictionary<string, object> item)
        {
            SetData(item);
        }

        /// <summary>
        /// A null item returns and keeps the defaults. There is no catch, so a failed conversion
        /// throws out of the constructor. A DBNull value in a numeric column throws
        /// InvalidCastException. In a string column it becomes the empty string, because
        /// DBNull.ToString returns "".
        /// </summary>
        private void SetData(Dictionary<string, object> item)
        {
            if(item == null)
            {
                return;
            }

            if(item.ContainsKey("NEWS_ID"))
            {
                _id = Convert.ToInt32(item["NEWS_ID"]);
            }

            if(item.ContainsKey("NEWS_CLASS"))
            {
                _newsClass = Convert.ToInt32(item["NEWS_CLASS"]);
            }

            if(item.ContainsKey("NEWS_LANG"))
            {
                _language = Convert.ToInt32(item["NEWS_LANG"]);
            }

            if(item.ContainsKey("NEWS_DOCNO"))
            {
                _documentNumber = item["NEWS_DOCNO"].ToString();
            }

            if(item.ContainsKey("NEWS_DOCVER"))
            {
                _documentVersion = item["NEWS_DOCVER"].ToString();
            }

            if(item.ContainsKey("NEWS_DOCCLS"))
            {
                _documentClass = Convert.ToInt32(item["NEWS_DOCCLS"]);
            }

            if(item.ContainsKey("NEWS_TITLE"))
            {
                _newsTitle = item["NEWS_TITLE"].ToString();
            }

            if(item.ContainsKey("NEWS_ISSUEY"))
            {
                // Year, month and day are kept as three separate strings, with no parsing or range
                // check.
                _issueY = item["NEWS_ISSUEY"].ToString();
            }

            if(item.ContainsKey("NEWS_ISSUEM"))
            {
                _issueM = item["NEWS_ISSUEM"].ToString();
            }

            if(item.ContainsKey("NEWS_ISSUED"))
            {
                _issueD = item["NEWS_ISSUED"].ToString();
            }

            if(item.ContainsKey("NEWS_INSTVER"))
            {
                _installerVersion = item["NEWS_INSTVER"].ToString();
            }

            if(item.ContainsKey("NEWS_MODEL"))
            {
                _model = item["NEWS_MODEL"].ToString();
            }

            if(item.ContainsKey("NEWS_SERIES"))
            {
                _series = item["NEWS_SERIES"].ToString();
            }
            
            if(item.ContainsKey("NEWS_UPDATE"))
            {
                // Stored as a 64-bit value, so large timestamps fit without truncation.
                _update = Convert.ToInt64(item["NEWS_UPDATE"]);
            }

        }

        /// <summary>
        /// None of the setters validate. Assigning null to a string property replaces its
        /// empty-string default.
        /// </summary>
        public int Id { get { return _id; } set { _id = value; } }

        public int NewsClass { get { return _newsClass; } set { _newsClass = value; } }
        
        public int Language { get { return _language; } set { _language = value; } }

        public string DocumentNumber { get { return _documentNumber; } set { _documentNumber = value; } }

        public string DocumentVersion { get { return _documentVersion; } set { _documentVersion = value; } }

        public int DocumentClass { get { return _documentClass; } set { _documentClass = value; } }

        public string NewsTitle { get { return _newsTitle; } set { _newsTitle = value; } }

        public string IssueY { get { return _issueY; } set { _issueY = value; } }

        public string IssueM { get { return _issueM; } set { _issueM = value; } }

        public string IssueD { get { return _issueD; } set { _issueD = value; } }

        public string InstallerVersion { get { return _installerVersion; } set { _installerVersion = value; } }

        public string Model { get { return _model; } set { _model = value; } }

        public string Series { get { return _series; } set { _series = value; } }

        public long Update { get { return _update; } set { _update = value; } }
        
        public CommonConst.EnumLanguageId GetLanguageId()
        {
            // Enum.ToObject does not check that the value is defined. A stored 99 yields an
            // EnumLanguageId holding 99 even if no member has that value.
            return (CommonConst.EnumLanguageId)Enum.ToObject(typeof(CommonConst.EnumLanguageId), _language);
        }

        public CommonConst.EnumDocType GetDocumentType()
        {
            // The same applies to document class: an undefined number still comes back as an
            // EnumDocType value.
            return (CommonConst.EnumDocType)Enum.ToObject(typeof(CommonConst.EnumDocType), _documentClass);
        }

        #region Member variable

        private int _id;

        private int _newsClass;
        private int _language;
        private string _documentNumber = string.Empty;
        private string _documentVersion = string.Empty;
        private int _documentClass;
        private string _newsTitle = string.Empty;
        private string _issueY = string.Empty;
        private string _issueM = string.Empty;
        private string _issueD = string.Empty;
        private string _installerVersion = string.Empty;
        private string _model = string.Empty;
        private string _series = string.Empty;
        /// <summary>
        /// Filled from NEWS_UPDATE; 0 when that column is absent.
        /// </summary>
        private long _update;
        #endregion
    }
}
