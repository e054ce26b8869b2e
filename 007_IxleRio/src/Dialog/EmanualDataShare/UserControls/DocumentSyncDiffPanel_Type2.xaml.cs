/*
 * Shows up to two categories of document differences in two expanders. SetExpanderValue takes the
 * non-empty lists in new, update, delete order, gives the first to expander 1 and the second to
 * expander 2, and leaves a third unshown. Expander 1 saves its row height on collapse and restores
 * it on expand, with its splitter disabled in between. Expander 2 switches between a fixed height
 * and a star height.
 */
using IxleRio.Module.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;


namespace IxleRio.Dialog.EmanualDataShare.UserControls
{
    /// <summary>
    /// DocumentSyncDiffPanel_Type2.xaml の相互作用ロジック
    /// </summary>
    public partial class DocumentSyncDiffPanel_Type2 : UserControl
    {
        /// <summary>
        /// Fixed row height applied to either expander's row while it is collapsed.
        /// </summary>
        private GridLength defaultExpanderCloseHeight = new GridLength(25);

        /// <summary>
        /// Saved height of expander 1's row; 105 is what an expand restores if no collapse happened
        /// first.
        /// </summary>
        private GridLength tempHeight_DocumentInfoGrid_1 = new GridLength(105);
        /// <summary>
        /// Maps a category's position among the non-empty lists to the expander that shows it, with
        /// None for positions past the second.
        /// </summary>
        private enum ExpanderType
        {
            None = 0,
            Expander1 = 1,
            Expander2 = 2,
            Expander3 = 3,
        }
        public DocumentSyncDiffPanel_Type2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expanderの設定を行うメソッド
        /// </summary>
        /// <param name="documentDBDifferenceResult">差分の情報</param>
        public void SetExpanderValue(DocumentDBDifferenceResult documentDBDifferenceResult)
        {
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
            // dictIndex counts entries as they are enumerated. Example: three non-empty lists give
            // new at 0 to Expander1, update at 1 to Expander2, and delete at 2 mapped to None and
            // skipped; with only deleted documents, they go to Expander1 and expander 2 is left
            // unchanged.
            var dictIndex = 0;
            foreach (var documentList in documentLists)
            {
                var expanderType = ExpanderType.None;
                if (dictIndex == 0)
                {
                    expanderType = ExpanderType.Expander1;
                }
                else if (dictIndex == 1)
                {
                    expanderType = ExpanderType.Expander2;
                }
                if (expanderType != ExpanderType.None)
                {
                    this.ExecSetExpanderValue(expanderType, documentList.Key, documentList.Value);
                }
                dictIndex += 1;
            }

        }

        /// <summary>
        /// SetExpanderValueの処理的なところ
        /// </summary>
        /// <param name="expanderType"></param>
        /// <param name="expanderHeaderText"></param>
        /// <param name="documentList"></param>
        private void ExecSetExpanderValue(ExpanderType expanderType, string expanderHeaderText, List<Dictionary<string, object>> documentList)
        {
            var expandGridDatas = new List<ExpandGridData>();
            foreach (var document in documentList)
            {
                // Each document must hold MAN_TITLE, MAN_MODEL and MAN_VER; a missing key throws
                // before any expander is changed.
                var newDocumentInfo = new ExpandGridData(document["MAN_TITLE"].ToString(), document["MAN_MODEL"].ToString(), document["MAN_VER"].ToString());
                expandGridDatas.Add(newDocumentInfo);
            }
            switch (expanderType)
            {
                case ExpanderType.Expander1:
                    this.DocumentInfoExpander_1.Header = expanderHeaderText;
                    this.ListViewGrid_DataGrid1.ItemsSource = new ReadOnlyCollection<ExpandGridData>(expandGridDatas);
                    break;
                case ExpanderType.Expander2:
                    this.DocumentInfoExpander_2.Header = expanderHeaderText;
                    this.ListViewGrid_DataGrid2.ItemsSource = new ReadOnlyCollection<ExpandGridData>(expandGridDatas);
                    break;
                default:
                    break;

            }
        }


        /// <summary>
        /// Expander1が閉じたときに実行する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_1_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // The current height, including any size set with the splitter, is saved before
                // the row shrinks so that Expanded can restore it. The splitter is disabled so the
                // collapsed row cannot be resized.
                this.tempHeight_DocumentInfoGrid_1 = DocumentInfoMasterGrid_RowDefinition_1.Height;

                DocumentInfoMasterGrid_RowDefinition_1.Height = this.defaultExpanderCloseHeight;
                DocumentInfo_GridSplitter_1.IsEnabled = false;

            }));
        }

        //Expander
        private void DocumentInfoExpander_1_Expanded(object sender, RoutedEventArgs e)
        {
            // Restores the height saved on collapse and re-enables the splitter, queued with
            // BeginInvoke like the collapse.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                //退避していた値に戻す
                DocumentInfoMasterGrid_RowDefinition_1.Height = this.tempHeight_DocumentInfoGrid_1;
                DocumentInfo_GridSplitter_1.IsEnabled = true;

            }));
        }

        /// <summary>
        /// Expander2が閉じたときに実行する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_2_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // Expander 2 keeps no saved height: collapse always sets the fixed height and
                // expand always sets a star height that takes the remaining space.
                DocumentInfoMasterGrid_RowDefinition_2.Height = defaultExpanderCloseHeight;

            }));
        }

        //Expander
        private void DocumentInfoExpander_2_Expanded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                DocumentInfoMasterGrid_RowDefinition_2.Height = new GridLength(1, GridUnitType.Star);

            }));
        }
    }
}
