/*
 * Sets a TextBlock's text or a Button's content from any thread, writing directly on the element's
 * own dispatcher thread and otherwise marshalling the write there.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxleRio.Dialog.EmanualDataShare
{
    /// <summary>
    /// プログレスダイアログの表示を変化させる処理クラス
    /// </summary>
    public class ProgressProcess
    {
        /// <summary>
        /// テキストブロックにテキストを表示する
        /// </summary>
        /// <param name="textBlock">テキストを設定するテキストブロック</param>
        /// <param name="text">テキスト</param>
        public void SetTextBlock(TextBlock textBlock, string text)
        {
            // Invoke is synchronous, so when called from a worker the text is set before this
            // method returns.
            if (textBlock.Dispatcher.CheckAccess())
            {
                textBlock.Text = text;
            }
            else
            {
                textBlock.Dispatcher.Invoke(() => { textBlock.Text = text; });
            }
        }

        /// <summary>
        /// ボタンの文字を変更する
        /// </summary>
        /// <param name="button">文字を変更するボタン</param>
        /// <param name="text">変更する文字</param>
        public void SetButtonContent(Button button, string text)
        {
            // Same thread check as SetTextBlock, applied to button content.
            if (button.Dispatcher.CheckAccess())
            {
                button.Content = text;
            }
            else
            {
                button.Dispatcher.Invoke(() => { button.Content = text; });
            }
        }

    }
}
