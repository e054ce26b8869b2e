/*
 * Shows a waiting dialog with a message, a progress bar and a cancel button, which another thread
 * drives while a data sync runs. The window's close command is removed once its handle exists, so
 * the cancel button is the only user action. That button only raises a flag, which the caller
 * reads through Cancel. Text and progress updates go through DataSyncStayDialogInternalProcess,
 * which marshals them onto the control's dispatcher so they may be called from a worker thread.
 * Each dialog owns its own helper, so the progress count starts at zero for every dialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using IxleRio.Module.Common;
using System.Windows.Interop;

namespace IxleRio.Dialog.EmanualDataShare
{
    /// <summary>
    /// DataSyncStayDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class DataSyncStayDialog : Window
    {

        //閉じるボタン制御用
        private const int SC_CLOSE = 0xF060;
        /// <summary>
        /// MF_BYCOMMAND makes RemoveMenu treat SC_CLOSE as a command identifier rather than a menu
        /// position.
        /// </summary>
        private const int MF_BYCOMMAND = 0x00000000;

        #region WindowsのXBotton無効化

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Runs on SourceInitialized, the first point where the window has a Win32 handle for
        /// WindowInteropHelper to return. Removing the close command from the system menu also
        /// disables the title bar's close button.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            //閉じるボタンの無効化
            RemoveMenu(GetSystemMenu(new WindowInteropHelper((Window)sender).Handle, false), SC_CLOSE, MF_BYCOMMAND);
        }
        #endregion

        /// <summary>
        /// Set to true only by the cancel button and never reset in this class. Pressing the button
        /// neither closes the window nor stops any work, so the caller must poll Cancel.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// ダイアログの終了が押されたか
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
        }

        //---------------------------------------------
        //  データ同期ダイアログ
        //---------------------------------------------

        //---------------
        // 成員アクセサ
        //---------------

        private DataSyncStayDialogInternalProcess _internalProcess = new DataSyncStayDialogInternalProcess();

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataSyncStayDialog()
        {
            InitializeComponent();

            // 待機メッセージの設定
            SetReserveText();
        }
        #endregion

        #region 中断ボタンイベント

        /// <summary>
        /// 中断ボタンクリック
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            //情報保存
            _cancel = true;
        }

        #endregion

        #region メッセージ制御メソッド

        /// <summary>
        /// 待機メッセージの設定
        /// </summary>
        public void SetReserveText()
        {
            _internalProcess.SetTextBlock(this.InformationMessageText, IxleRio.Properties.Resources.MSG_AA0018);
        }

        /// <summary>
        /// 実行メッセージの設定
        /// </summary>
        public void SetExecText()
        {
            _internalProcess.SetTextBlock(this.InformationMessageText, IxleRio.Properties.Resources.MSG_AA0021);
        }

        #endregion

        #region プログレスバー制御メソッド

        /// <summary>
        /// プログレスバーの値を設定する
        /// </summary>
        public void AddProgressValue()
        {
            // Each call advances the bar by one of ten fixed steps; the arithmetic is in
            // SetProgressValue.
            _internalProcess.SetProgressValue(this.DataSyncProgressBar);
        }

        #endregion

        #region 中断ボタン制御メソッド

        /// <summary>
        /// 中断ボタンを無効化する
        /// </summary>
        public void CancelButtonInactive()
        {
            // Sets IsEnabled directly without a dispatcher check, so unlike the text and progress
            // methods this must be called on the dialog's UI thread.
            _internalProcess.Button_IsEnabled(this.CancelButton, false);
        }

        #endregion
    }

    /// <summary>
    /// データ同期待機ダイアログ内部処理クラス
    /// </summary>
    public class DataSyncStayDialogInternalProcess
    {
        // 進行状況を格納
        private double _progressVal;
        // 全体的な進行状況を格納
        private double _maximumTaskVal = 10.0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataSyncStayDialogInternalProcess()
        {

        }

        /// <summary>
        /// テキスト設定メソッド(スレッドセーフ)
        /// </summary>
        public void SetTextBlock(TextBlock textBlock, string text)
        {
            // CheckAccess is true on the UI thread, where the text is set directly. From any other
            // thread, Invoke runs the assignment on the UI thread and blocks the caller until it
            // is done.
            if (textBlock.Dispatcher.CheckAccess())
            {
                textBlock.Text = text;
            }
            else
            {
                textBlock.Dispatcher.Invoke(new System.Action(() =>
                {
                    textBlock.Text = text;
                }));
            }
        }

        /// <summary>
        /// 与えられたボタンの有効・無効を設定するメソッド
        /// </summary>
        /// <param name="button">ボタンオブジェクト</param>
        public void Button_IsEnabled(Button button, bool enabledFlag)
        {
            button.IsEnabled = enabledFlag;
        }

        /// <summary>
        /// プログレスバーの値を返すメソッド
        /// </summary>
        /// <param name="progressBar">プログレスバー</param>
        public double GetProgressBarValue(ProgressBar progressBar)
        {
            double barValue = 0;

            // Invoke is synchronous, so the UI thread has written barValue before it is returned.
            if (progressBar.Dispatcher.CheckAccess())
            {
                barValue = progressBar.Value;
            }
            else
            {
                progressBar.Dispatcher.Invoke(new System.Action(() =>
                {
                    barValue = progressBar.Value;
                }));
            }

            return barValue;
        }

        /// <summary>
        /// プログレスバーの値を設定する(スレッドセーフ)
        /// </summary>
        /// <param name="progressBar">プログレスバー</param>
        public void SetProgressValue(ProgressBar progressBar)
        {
            //とりあえず１ずつ加算する
            _progressVal += 1;

            //進捗率を算出する
            double progressBarValue = (_progressVal / _maximumTaskVal) * 100;

            // The percentage is computed before dispatching, so the closure carries a fixed value.
            // With the step count of 10, the third call sets 3 / 10 * 100 = 30, within the bar's 0
            // to 100 range.
            if (progressBar.Dispatcher.CheckAccess())
            {
                progressBar.Value = progressBarValue;
            }
            else
            {
                progressBar.Dispatcher.Invoke(new System.Action(() =>
                {
                    progressBar.Value = progressBarValue;
                }));
            }
        }

        /// <summary>
        /// メッセージボックス表示メソッド(スレッドセーフ)
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        /// <param name="defaultResult"></param>
        /// <returns></returns>
        public System.Windows.MessageBoxResult ShowMessageBox(string message,
                                                              string caption,
                                                              MessageBoxButton button,
                                                              MessageBoxImage icon,
                                                              MessageBoxResult defaultResult)
        {
            // Starts as None and is replaced by the user's answer. Application.Current's
            // dispatcher is used because no control is passed in, and the main window becomes the
            // box's owner.
            System.Windows.MessageBoxResult ret = System.Windows.MessageBoxResult.None;

            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                ret = System.Windows.MessageBox.Show(
                       System.Windows.Application.Current.MainWindow,
                       message,
                       caption,
                       button,
                       icon,
                       defaultResult);
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    ret = System.Windows.MessageBox.Show(
                       System.Windows.Application.Current.MainWindow,
                       message,
                       caption,
                       button,
                       icon,
                       defaultResult);
                }));
            }

            return ret;

        }
    }
}
