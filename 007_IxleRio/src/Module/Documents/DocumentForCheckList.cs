/*
 * Plain holder for a document number, a category type, and an issue year and month, all kept as
 * strings. Each value defaults to an empty string and can be set through the constructor or the
 * properties, with no validation.
 */
namespace IxleRio.Module.Documents
{
    public class DocumentForCheckList
    {
        /// <summary>
        /// Initialized to string.Empty, so an object built with the parameterless constructor
        /// returns empty strings rather than null.
        /// </summary>
        private string _documentNumber = string.Empty;
        private string _categoryType = string.Empty;
        private string _issueY = string.Empty;
        private string _issueM = string.Empty;

        public DocumentForCheckList()
        {
        }

        /// <summary>
        /// Stores the values exactly as given; null, or a year and month that are not numbers, are
        /// accepted unchanged.
        /// </summary>
        public DocumentForCheckList(string documentNumber, string categoryType, string issueY, string issueM)
        {
            this._documentNumber = documentNumber;
            this._categoryType = categoryType;
            this._issueY = issueY;
            this._issueM = issueM;
        }

        /// <summary>
        /// 本文書の文書番号
        /// </summary>
        public string DocumentNumber
        {
            get { return this._documentNumber; }
            set { this._documentNumber = value; }
        }

        /// <summary>
        /// 図版目次識別
        /// </summary>
        public string CategoryType
        {
            get { return this._categoryType; }
            set { this._categoryType = value; }
        }

        /// <summary>
        /// 本文書の発行年
        /// </summary>
        public string IssueY
        {
            get { return this._issueY; }
            set { this._issueY = value; }
        }

        /// <summary>
        /// 本文書の発行月
        /// </summary>
        public string IssueM
        {
            get { return this._issueM; }
            set { this._issueM = value; }
        }
    }
}
