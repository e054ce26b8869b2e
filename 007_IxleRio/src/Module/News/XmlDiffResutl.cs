/*
 * Holds the outcome of one XML comparison as three flags and three counts, for new, updated and
 * discontinued documents. XmlDiffCheck creates it with the empty constructor. Each time it counts
 * a document, it sets the matching flag and increments the matching count, so along that path a
 * flag is true exactly when its count is above zero.
 */
namespace IxleRio.Module.News
{
    public class XmlDiffResutl
    {
        private bool _isNewDocoumet;
        private bool _isUpdateDocument;
        private bool _isDiscontinuedDocument;
        private int _newDocoumetCount;
        private int _updateDocoumetCount;
        private int _discontinuedDocumentCount;

        /// <summary>
        /// Leaves every flag false and every count zero.
        /// </summary>
        public XmlDiffResutl()
        {
        }

        /// <summary>
        /// Sets all six values as given, without checking that the flags agree with the counts.
        /// </summary>
        public XmlDiffResutl(bool isNewDocument, bool isUpdateDocument, bool isDiscontinuedDocument, int newDocumentCount, int updateDocumentCount, int discontinuedDocumentCount)
        {
            _isNewDocoumet = isNewDocument;
            _isUpdateDocument = isUpdateDocument;
            _isDiscontinuedDocument = isDiscontinuedDocument;
            _newDocoumetCount = newDocumentCount;
            _updateDocoumetCount = updateDocumentCount;
            _discontinuedDocumentCount = discontinuedDocumentCount;
        }

        /// <summary>
        /// Each setter stores the value unchanged; nothing in this class ties a flag to its count.
        /// </summary>
        public bool IsNewDocument
        {
            get
            {

                return _isNewDocoumet;
            }
            set
            {
                _isNewDocoumet = value;
            }
        }

        public bool IsUpdateDocument
        {
            get
            {

                return _isUpdateDocument;
            }
            set
            {
                _isUpdateDocument = value;
            }
        }

        public bool IsDiscontinuedDocument
        {
            get
            {
                return _isDiscontinuedDocument;
            }
            set
            {
                _isDiscontinuedDocument = value;
            }
        }

        /// <summary>
        /// DiffNewsController exposes this object through its own DiffResult property after
        /// DiffStart, so readers there see the totals of the last comparison.
        /// </summary>
        public int NewDocumentCount
        {
            get
            {
                return _newDocoumetCount;
            }
            set
            {
                _newDocoumetCount = value;
            }
        }

        public int UpdateDocumentCount
        {
            get
            {
                return _updateDocoumetCount;
            }
            set
            {
                _updateDocoumetCount = value;
            }
        }

        public int DiscontinuedDocumentCount
        {
            get
            {
                return _discontinuedDocumentCount;
            }
            set
            {
                _discontinuedDocumentCount = value;
            }
        }
    }
}
