/*
 * Shows a message above a read-only grid of documents, each row giving title, model and version,
 * with one of four button sets below. One constructor computes the document database difference
 * for a mode and picks the new, deleted, updated or old list from it; the other takes a ready
 * list. Each button handler stores its choice in the DialogResult property before closing, so
 * callers read the answer there after the window closes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;
using IxleRio.Module.Documents;
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConstants;
using System.Windows.Documents;

namespace IxleRio.Dialog.EmanualDataShare
{
    /// <summary>
    /// 文書情報ダイアログの相互作用ロジック
    /// </summary>
    public partial class DocumentInfoDialog : Window
    {
        /// <summary>
        /// Written only by the four click handlers. Closing the window any other way leaves it at
        /// the enum's default value.
        /// </summary>
        private DialogResult _dialogResult;
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
        }

        public DocumentInfoDialog(string messageText, DocumentDBDiffMode documentDBDiffMode, ShowDocumentInfoType showDocumentInfoType, DialogButtonType dialogButtonType)
        {
            InitializeComponent();

            // メッセージ設定
            this.MessageText.Text = messageText;

            // 文書データベース差分判定結果取得
            var diff = new DocumentDifference();
            var diffResult = diff.GetDocumentDifference(documentDBDiffMode);
            var displayDocuments = new List<Dictionary<string, object>>();
            // A type not listed here leaves displayDocuments as the empty list, so the grid shows
            // no rows.
            switch (showDocumentInfoType)
            {
                case ShowDocumentInfoType.NewDocumentInfo:
                    displayDocuments = diffResult.NewDocuments;
                    break;
                case ShowDocumentInfoType.DeleteDocumentInfo:
                    displayDocuments = diffResult.DeleteDocuments;
                    break;
                case ShowDocumentInfoType.UpdateDocumentInfo:
                    displayDocuments = diffResult.GetUpdateDocuments();
                    break;
                case ShowDocumentInfoType.OldDocumentInfo:
                    displayDocuments = diffResult.GetOldDocuments(false);
                    break;
            }
            // 表示文書情報を設定する
            SetDocumentInfoDataGridValue(displayDocuments);

            // ボタンタイプ設定
            SetDialogButton(dialogButtonType);
        }

        /// <summary>
        /// Skips the difference lookup and displays documentList as given, under the same key rules
        /// as SetDocumentInfoDataGridValue.
        /// </summary>
        public DocumentInfoDialog(string messageText, List<Dictionary<string, object>> documentList, DialogButtonType dialogButtonType)
        {
            InitializeComponent();

            // メッセージ設定
            this.MessageText.Text = messageText;

            // 表示文書情報を設定する
            SetDocumentInfoDataGridValue(documentList);

            // ボタンタイプ設定
            SetDialogButton(dialogButtonType);
        }

        /// <summary>
        /// 表示文書情報を設定する
        /// </summary>
        private void SetDocumentInfoDataGridValue(List<Dictionary<string, object>> documentList)
        {
            // 表示データセット
            List<DocumentInfoGridData> addItemList = new List<DocumentInfoGridData>();
            // Every dictionary must hold MAN_TITLE, MAN_MODEL and MAN_VER. A missing key throws
            // KeyNotFoundException, and a null value fails on ToString. MAN_MODEL is shown in the
            // DocumentNumber column.
            foreach (var document in documentList)
            {
                DocumentInfoGridData documentInfoGridData = new DocumentInfoGridData(document["MAN_TITLE"].ToString(),
                                                                                     document["MAN_MODEL"].ToString(),
                                                                                     document["MAN_VER"].ToString());
                addItemList.Add(documentInfoGridData);
            }
            // Wrapping the list in ReadOnlyCollection stops the grid from adding rows, alongside
            // IsReadOnly in the XAML.
            var items = new ReadOnlyCollection<DocumentInfoGridData>(addItemList);

            //表示ウィンドウにデータをセット
            this.DocumentInfoDataGrid.ItemsSource = items;
        }

        /// <summary>
        /// ダイアログのボタンを設定する
        /// </summary>
        private void SetDialogButton(DialogButtonType dialogButtonType)
        {
            // All four button panels sit in the same grid row, so each case shows exactly one and
            // hides the other three to keep them from overlapping.
            switch (dialogButtonType)
            {
                case DialogButtonType.OK:
                    DialogButtonType_OK.Visibility = Visibility.Visible;
                    DialogButtonType_YesNo.Visibility = Visibility.Hidden;
                    DialogButtonType_YesNoCancel.Visibility = Visibility.Hidden;
                    DialogButtonType_OKCancel.Visibility = Visibility.Hidden;
                    break;
                case DialogButtonType.YesNo:
                    DialogButtonType_OK.Visibility = Visibility.Hidden;
                    DialogButtonType_YesNo.Visibility = Visibility.Visible;
                    DialogButtonType_YesNoCancel.Visibility = Visibility.Hidden;
                    DialogButtonType_OKCancel.Visibility = Visibility.Hidden;
                    break;
                case DialogButtonType.YesNoCancel:
                    DialogButtonType_OK.Visibility = Visibility.Hidden;
                    DialogButtonType_YesNo.Visibility = Visibility.Hidden;
                    DialogButtonType_YesNoCancel.Visibility = Visibility.Visible;
                    DialogButtonType_OKCancel.Visibility = Visibility.Hidden;
                    break;
                case DialogButtonType.OKCancel:
                    DialogButtonType_OK.Visibility = Visibility.Hidden;
                    DialogButtonType_YesNo.Visibility = Visibility.Hidden;
                    DialogButtonType_YesNoCancel.Visibility = Visibility.Hidden;
                    DialogButtonType_OKCancel.Visibility = Visibility.Visible;
                    break;
            }
        }

        // OK
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The choice is stored before Close, so it is already set when the caller resumes
            // after the window closes.
            _dialogResult = DialogResult.OK;

            // ダイアログを閉じる
            this.Close();
        }

        // はい
        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            _dialogResult = DialogResult.Yes;

            // ダイアログを閉じる
            this.Close();
        }

        // いいえ
        private void No_Click(object sender, RoutedEventArgs e)
        {
            _dialogResult = DialogResult.No;

            // ダイアログを閉じる
            this.Close();
        }

        // キャンセル
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _dialogResult = DialogResult.Cancel;

            // ダイアログを閉じる
            this.Close();
        }


    }

    /// <summary>
    /// One immutable grid row. The DataGrid defines no columns, so it generates one per public
    /// property and uses the property names as headers.
    /// </summary>
    public class DocumentInfoGridData
    {
        private string documentTitle;
        public string DocumentTitle { get { return documentTitle; } }

        private string documentNumber;
        public string DocumentNumber { get { return documentNumber; } }

        private string documentVersion;
        public string DocumentVersion { get { return documentVersion; } }

        public DocumentInfoGridData(string documentTitle, string documentNumber, string documentVersion)
        {
            this.documentTitle = documentTitle;
            this.documentNumber = documentNumber;
            this.documentVersion = documentVersion;
        }
    }
}
