/*
 * Shows the result of a data sync: a message plus one of three overlapping summary panels. The
 * constructor counts how many of the new, updated and deleted lists are non-empty and shows the
 * panel whose number matches that count, passing it the whole difference result. The close button
 * only closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using IxleRio.Dialog.EmanualDataShare.UserControls;
using IxleRio.Module.Documents;

namespace IxleRio.Dialog.EmanualDataShare
{
    /// <summary>
    /// DataSyncStayResultMessageDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class DataSyncStayResultMessageDialog : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataSyncStayResultMessageDialog(string messageText, DocumentDBDifferenceResult documentDBDifferenceResult)
        {
            InitializeComponent();

            //メッセージテキスト設定
            MessageText.Text = messageText;

            // Counts categories, not documents. For example, 5 new, 0 updated and 1 deleted gives
            // 2, so Type2 is shown and the other two are hidden.
            int executeNum = 0;
            if (documentDBDifferenceResult.NewDocuments.Count != 0)
            {
                executeNum++;
            }
            if (documentDBDifferenceResult.UpdateDocuments.Count != 0)
            {
                executeNum++;
            }
            if (documentDBDifferenceResult.DeleteDocuments.Count != 0)
            {
                executeNum++;
            }

            // 処理実行数によってパネル表示内容を決定する
            if (executeNum == 1)
            {
                // The three panels share grid row 1, so the unused two are hidden to keep them
                // from covering the one shown.
                DocumentSyncDiffPanel_Type1.Visibility = Visibility.Visible;
                DocumentSyncDiffPanel_Type2.Visibility = Visibility.Hidden;
                DocumentSyncDiffPanel_Type3.Visibility = Visibility.Hidden;

                // エクスパンダーに値設定
                DocumentSyncDiffPanel_Type1.SetExpanderValue(documentDBDifferenceResult);
            }
            else if (executeNum == 2)
            {
                DocumentSyncDiffPanel_Type1.Visibility = Visibility.Hidden;
                DocumentSyncDiffPanel_Type2.Visibility = Visibility.Visible;
                DocumentSyncDiffPanel_Type3.Visibility = Visibility.Hidden;

                // エクスパンダーに値設定
                DocumentSyncDiffPanel_Type2.SetExpanderValue(documentDBDifferenceResult);
            }
            else if (executeNum == 3)
            {
                DocumentSyncDiffPanel_Type1.Visibility = Visibility.Hidden;
                DocumentSyncDiffPanel_Type2.Visibility = Visibility.Hidden;
                DocumentSyncDiffPanel_Type3.Visibility = Visibility.Visible;

                // エクスパンダーに値設定
                DocumentSyncDiffPanel_Type3.SetExpanderValue(documentDBDifferenceResult);
            }
        }


        // 閉じるボタンを押した時のイベント
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // ウィンドウを閉じる
            this.Close();
        }
    }
}
