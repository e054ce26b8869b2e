/*
 * Row object for the diff panel grids. It holds a document's title, number and version as strings,
 * which are set once in the constructor and exposed through getter-only properties for binding.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Documents;

namespace IxleRio.Dialog.EmanualDataShare.UserControls
{
    /// <summary>
    /// e-manual データ共有ダイアログでExpanderで表示するためのデータクラス
    /// </summary>
    public class ExpandGridData
    {
        private string documentTitle;
        private string documentNumber;
        private string documentVersion;

        /// <summary>
        /// 文書題名。
        /// </summary>
        public string DocumentTitle
        {
            get { return documentTitle; }
        }

        /// <summary>
        /// 文書番号。
        /// </summary>
        public string DocumentNumber
        {
            get { return documentNumber; }
        }

        /// <summary>
        /// 文書版数。
        /// </summary>
        public string DocumentVersion
        {
            get { return documentVersion; }
        }

        /// <summary>
        /// Values are stored as given; the diff panel passes MAN_TITLE, MAN_MODEL and MAN_VER, so
        /// DocumentNumber holds the model value there.
        /// </summary>
        public ExpandGridData(string documentTitle, string documentNumber, string documentVersion)
        {
            this.documentTitle = documentTitle;
            this.documentNumber = documentNumber;
            this.documentVersion = documentVersion;
        }
    }
}
