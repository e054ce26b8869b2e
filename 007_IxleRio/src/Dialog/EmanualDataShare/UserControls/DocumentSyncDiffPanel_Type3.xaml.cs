/*
 * Shows the result of a document sync comparison in three collapsible grids. SetExpanderValue
 * passes the new, updated and deleted document lists of a DocumentDBDifferenceResult to
 * ExecSetExpanderValue, which turns each dictionary into an ExpandGridData row and binds the rows
 * and a header text to the matching expander. The expander event handlers resize rows of the
 * master grid. Rows 1 and 2 remember their height when collapsed, get it back when expanded, and
 * switch their splitters off and on. Row 3 switches between a fixed closed height and a star
 * height.
 */
using IxleRio.Module.Documents;
using IxleRio.Module.EmanualRegister;
using IxleRio.Module.Log;
using IxleRio.Module.XML;
using IxleRio.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxleRio.Dialog.EmanualDataShare.UserControls
{
    /// <summary>
    /// DocumentSyncDiffPanel_Type3.xaml の相互作用ロジック
    /// </summary>
    public partial class DocumentSyncDiffPanel_Type3 : UserControl
    {
        /// <summary> 折り畳みリストボックスのタイプ </summary>
        enum ExpanderType
        {
            /// <summary>
            /// Each value selects which expander header and which grid ExecSetExpanderValue fills.
            /// </summary>
            Expander1 = 0,
            Expander2 = 1,
            Expander3 = 2
        }

        /// <summary>
        /// Expanderを閉じた時の状態を退避しておく用の内部変数。
        /// </summary>
        GridLength
            defaultExpanderCloseHeight = new GridLength(25);
        /// <summary>
        /// Height of row 1 saved at its last collapse and restored on expand; it starts at 105
        /// pixels, so expanding before any collapse gives that height.
        /// </summary>
        GridLength
            tempHeight_DocumentInfoGrid_1 = new GridLength(105);
        /// <summary>
        /// Same role for row 2; row 3 has no such field.
        /// </summary>
        GridLength
            tempHeight_DocumentInfoGrid_2 = new GridLength(105);

        public DocumentSyncDiffPanel_Type3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 文書同期確認の差分結果のExpanderの部分の情報をセットする。
        /// </summary>
        /// <param name="documentDBDifferenceResult"></param>
        public void SetExpanderValue(DocumentDBDifferenceResult documentDBDifferenceResult)
        {
            // Fixed mapping: new documents go to expander 1, updated to 2, deleted to 3, each with
            // its own resource header text.
            this.ExecSetExpanderValue(ExpanderType.Expander1, Properties.Resources.LBL_AA_D0001, documentDBDifferenceResult.NewDocuments);
            this.ExecSetExpanderValue(ExpanderType.Expander2, Properties.Resources.LBL_AA_D0002, documentDBDifferenceResult.UpdateDocuments);
            this.ExecSetExpanderValue(ExpanderType.Expander3, Properties.Resources.LBL_AA_D0003, documentDBDifferenceResult.DeleteDocuments);
        }

        /// <summary>
        /// 文書同期確認の差分結果のExpanderの部分の情報をセットする。
        /// </summary>
        /// <param name="expanderType"></param>
        /// <param name="expanderHeaderText"></param>
        /// <param name="documentList"></param>
        private void ExecSetExpanderValue(ExpanderType expanderType, string expanderHeaderText, List<Dictionary<string, object>> documentList)
        {
            // Each dictionary must hold MAN_TITLE, MAN_MODEL and MAN_VER with non-null values,
            // since a missing key throws KeyNotFoundException and a null value throws on ToString;
            // an empty list gives an empty grid, and a null list throws in the foreach.
            List<ExpandGridData> tempExpandGridDataList = new List<ExpandGridData>();
            foreach (var item in documentList)
            {
                ExpandGridData tempExpandGridData = new ExpandGridData(
                    item["MAN_TITLE"].ToString(),
                    item["MAN_MODEL"].ToString(),
                    item["MAN_VER"].ToString());
                tempExpandGridDataList.Add(tempExpandGridData);
            }

            switch (expanderType)
            {
                case ExpanderType.Expander1:
                    this.DocumentInfoExpander_1.Header = expanderHeaderText;
                    // The grid receives a read-only wrapper over the list built above.
                    ListViewGrid_DataGrid1.ItemsSource = new ReadOnlyCollection<ExpandGridData>(tempExpandGridDataList);
                    break;

                case ExpanderType.Expander2:
                    this.DocumentInfoExpander_2.Header = expanderHeaderText;
                    ListViewGrid_DataGrid2.ItemsSource = new ReadOnlyCollection<ExpandGridData>(tempExpandGridDataList);
                    break;

                case ExpanderType.Expander3:
                    this.DocumentInfoExpander_3.Header = expanderHeaderText;
                    ListViewGrid_DataGrid3.ItemsSource = new ReadOnlyCollection<ExpandGridData>(tempExpandGridDataList);
                    break;
            }
        }

        /// <summary>
        /// [DocumentInfoExpander_1]が閉じた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_1_Collapsed(object sender, RoutedEventArgs e)
        {
            // BeginInvoke queues the resize on the dispatcher, so it runs after the current
            // Collapsed event handling rather than inside it.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The height is read before it is overwritten, so a size changed with the splitter
                // survives the collapse; the row then shrinks to the 25-pixel closed height and
                // its splitter is disabled.
                this.tempHeight_DocumentInfoGrid_1 = this.DocumentInfoMasterGrid_RowDefinition_1.Height;
                this.DocumentInfoMasterGrid_RowDefinition_1.Height = this.defaultExpanderCloseHeight;
                this.DocumentInfo_GridSplitter_1.IsEnabled = false;
            }));
        }

        /// <summary>
        /// [DocumentInfoExpander_1]が広げた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_1_Expanded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Restores the height saved at the last collapse, or 105 pixels if none happened
                // yet.
                this.DocumentInfoMasterGrid_RowDefinition_1.Height = this.tempHeight_DocumentInfoGrid_1;
                this.DocumentInfo_GridSplitter_1.IsEnabled = true;
            }));
        }

        /// <summary>
        /// [DocumentInfoExpander_2]が閉じた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_2_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.tempHeight_DocumentInfoGrid_2 = this.DocumentInfoMasterGrid_RowDefinition_2.Height;
                this.DocumentInfoMasterGrid_RowDefinition_2.Height = this.defaultExpanderCloseHeight;
                this.DocumentInfo_GridSplitter_2.IsEnabled = false;
            }));
        }

        /// <summary>
        /// [DocumentInfoExpander_2]が広げた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_2_Expanded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.DocumentInfoMasterGrid_RowDefinition_2.Height = this.tempHeight_DocumentInfoGrid_2;
                this.DocumentInfo_GridSplitter_2.IsEnabled = true;
            }));
        }

        /// <summary>
        /// [DocumentInfoExpander_3]が閉じた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_3_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Row 3 saves no height and toggles no splitter; it only shrinks to 25 pixels.
                this.DocumentInfoMasterGrid_RowDefinition_3.Height = this.defaultExpanderCloseHeight;
            }));
        }

        /// <summary>
        /// [DocumentInfoExpander_3]が広げた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentInfoExpander_3_Expanded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Expanding always gives row 3 one star share of the remaining space, so any
                // earlier size is not restored.
                this.DocumentInfoMasterGrid_RowDefinition_3.Height = 
                    new GridLength(1, GridUnitType.Star);
            }));
        }
    }
}
