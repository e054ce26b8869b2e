/*
 * Shows one category of document differences in a single expander, filled from a
 * DocumentDBDifferenceResult. The expander's collapse and expand events switch its grid row
 * between a fixed height and a star height.
 */
using IxleRio.Module.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace IxleRio.Dialog.EmanualDataShare.UserControls
{
    /// <summary>
    /// DocumentSyncDiffPanel_Type1.xaml の相互作用ロジック
    /// </summary>
    public partial class DocumentSyncDiffPanel_Type1 : UserControl
    {
        /// <summary>
        /// Row height applied while the expander is collapsed.
        /// </summary>
        private GridLength defaultExpanderCloseHeight = new GridLength(25);

        private GridLength tempHeight_DocumentInfoGrid_1 = new GridLength(105);

        private enum ExpanderType
        {
            None = 0,
            Expander1 = 1,
            Expander2 = 2,
            Expander3 = 3,
        }

        public DocumentSyncDiffPanel_Type1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expanderの設定を行うメソッド
        /// </summary>
        /// <param name="documentDBDifferenceResult">差分の情報</param>
        public void SetExpanderValue(DocumentDBDifferenceResult documentDBDifferenceResult)
        {
            // Non-empty lists are added in new, update, delete order under their resource label,
            // and empty ones are skipped.
            var documentLists = new Dictionary<string, List<Dictionary<string, object>>>();
            if (documentDBDifferenceResult.NewDocuments.Count != 0)
            {
                documentLists.Add(Properties.Resources.LBL_AA_D0001, documentDBDifferenceResult.NewDocuments);
            }
            if (documentDBDifferenceResult.UpdateDocuments.Count != 0)
            {
                documentLists.Add(Properties.Resources.LBL_AA_D0002, documentDBDifferenceResult.UpdateDocuments);
            }
            if (documentDBDifferenceResult.DeleteDocuments.Count != 0)
            {
                documentLists.Add(Properties.Resources.LBL_AA_D0003, documentDBDifferenceResult.DeleteDocuments);
            }

            // The break leaves after the first entry, so one category at most is shown. Example:
            // no new, two updated and one deleted shows the two updated documents under
            // LBL_AA_D0002; when all three lists are empty the expander is left unchanged.
            foreach (var documentList in documentLists)
            {
                this.ExecSetExpanderValue(documentList.Key, documentList.Value);
                break;

            }
        }

        /// <summary>
        /// SetExpanderValueの処理的なところ
        /// </summary>
        /// <param name="expanderHeaderText"></param>
        /// <param name="documentList"></param>
        private void ExecSetExpanderValue(string expanderHeaderText, List<Dictionary<string, object>> documentList)
        {
            var expandGridDatas = new List<ExpandGridData>();
            foreach (var document in documentList)
            {
                // Each document dictionary must hold MAN_TITLE, MAN_MODEL and MAN_VER, or the
                // lookup throws.
                var newDocumentInfo = new ExpandGridData(document["MAN_TITLE"].ToString(), document["MAN_MODEL"].ToString(), document["MAN_VER"].ToString());
                expandGridDatas.Add(newDocumentInfo);
            }
            this.DocumentInfoExpander_1.Header = expanderHeaderText;
            // The read-only wrapper replaces any items shown earlier.
            this.ListViewGrid_DataGrid1.ItemsSource = new ReadOnlyCollection<ExpandGridData>(expandGridDatas);
        }

        /// <summary>
        /// Expander1が閉じたときに実行する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_1_Collapsed(object sender, RoutedEventArgs e)
        {
            // BeginInvoke queues the height change to run after the current event handling instead
            // of inside it.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                DocumentInfoMasterGrid_RowDefinition_1.Height = defaultExpanderCloseHeight;

            }));
        }

        //Expander
        private void DocumentInfoExpander_1_Expanded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // A star height lets the expanded row take the remaining space.
                DocumentInfoMasterGrid_RowDefinition_1.Height = new GridLength(1, GridUnitType.Star);

            }));
        }
    }
}
