/*
 * A WPF progress window for a data-switching run that another part of the program drives: the
 * caller sets ProgressValue, swaps the status text through the Disp methods and polls IsCancelled
 * to learn whether the user wants to stop. The cancel button only raises a flag, and the
 * confirmation dialog appears at the caller's next poll, so stopping happens only where the caller
 * checks. At the end the caller hides the progress area and swaps the cancel button for the
 * complete button. Closing the window deletes the message result file, starts the SyriRia process,
 * tries to release the exclusion lock and closes the main window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

using IxleRio.Module.Common;
using PrisaVel.Module.Exclusion;
using IxleRio.Module.ProcessControl;

namespace PrisaVel.Windows
{
    /// <summary>
    /// データ切替進捗状況ウィンドウクラス
    /// </summary>
    public partial class DataSwitchingProgressWindow : Window
    {
        #region フィールド変数・プロパティ

        /// <summary> 中断確認かどうか </summary>
        private bool _isConfirmCancel;

        /// <summary> 現時点の排他制御ステータス文字列 </summary>
        private string _exclusionStatusText;

        /// <summary>プログレスプレス処理</summary>
        private readonly ProgressProcess _progressProcess = new ProgressProcess();


        /// <summary> プログレスバーの値 </summary>
        public double ProgressValue
        {
            // Returns the stored value rather than reading it back from the progress bar.
            get => _taskProgressValue;
            set
            {
                _taskProgressValue = value;
                // The field is updated first, so the getter reflects the new value even if pushing
                // it to the bar goes wrong.
                _progressProcess.SetProgressBarValue(this.ProgressOfGettingCurrentInfo, _taskProgressValue);
            }
        }
        /// <summary> プログレスバーの最大値 </summary>
        public double MaximumTaskVal => _progressProcess.MaximumTaskVal;

        /// <summary> 進捗具合 </summary>
        private double _taskProgressValue;

        #endregion フィールド変数

        #region フレームワーク処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exclusionStatusText">現時点の排他制御ステータス文字列</param>
        public DataSwitchingProgressWindow(string exclusionStatusText)
        {
            // Must run before WindowResize, because the named elements that the resize measures
            // are created here.
            InitializeComponent();

            // フィールド変数の初期化
            _exclusionStatusText = exclusionStatusText;

            // ウィンドウサイズ変更
            this.WindowResize();
        }
        #endregion

        #region 画面メッセージ

        /// <summary>
        /// 進捗メッセージ作成
        /// </summary>
        public void DispProgressMessageCreate()
        {
            _progressProcess.SetTextBlock(this.InformationMessageText, Properties.Resources.MSG_AA0011);

        }

        /// <summary>
        /// 進捗メッセージ置換
        /// </summary>
        public void DispProgressMessageReplace()
        {
            _progressProcess.SetTextBlock(this.InformationMessageText, Properties.Resources.MSG_AA0012);
        }

        /// <summary>
        /// 進捗メッセージ引上げ
        /// </summary>
        public void DispProgressMessageLift()
        {
            _progressProcess.SetTextBlock(this.InformationMessageText, Properties.Resources.MSG_AA0014);
        }

        /// <summary>
        /// 進捗メッセージ中断
        /// </summary>
        public void DispProgressMessageCancel()
        {
            _progressProcess.SetTextBlock(this.InformationMessageText, Properties.Resources.MSG_AA0050);
        }

        /// <summary>
        /// 進捗メッセージ完了
        /// </summary>
        /// <param name="message"></param>
        public void DispProgressMessageComplete(string message)
        {
            _progressProcess.SetTextBlock(this.InformationMessageText, message);
        }

        #endregion 画面メッセージ

        #region 割込み処理
        /// <summary>
        /// 中断済み表示中の場合
        /// </summary>
        /// <returns></returns>
        public bool IsCancelled()
        {
            //まだ中断を了承していないなら中断しない
            if (_isConfirmCancel == false) return false;

            // 中断するかを、メッセージで確認する
            var result = _progressProcess.ShowMessageBox(
                Properties.Resources.MSG_AA0049
                , Properties.Resources.LBL_ZZ_A0001
                , MessageBoxButton.YesNo
                , MessageBoxImage.Question
                , MessageBoxResult.No);

            // The dialog defaults to No, so anything other than an explicit Yes clears the flag
            // and the run goes on until the user presses cancel again.
            if (result != MessageBoxResult.Yes)
            {
                _isConfirmCancel = false;
                return false;
            }

            // On Yes the flag is left set.
            return true;
        }
        /// <summary>
        /// [中断する]ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // 中断判定をオンに設定する
            _isConfirmCancel = true;
        }

        #region ウインドウ状態
        /// <summary>
        /// ウィンドウサイズ変更
        /// </summary>
        public void WindowResize()
        {
            // Setting the same value twice raises no property change, so cycling through other
            // modes ensures that the final WidthAndHeight is a real change and the window re-fits
            // content after a layout change such as HiddenProgress.
            this.SizeToContent = SizeToContent.Manual;
            this.SizeToContent = SizeToContent.Width;
            this.SizeToContent = SizeToContent.Height;
            this.SizeToContent = SizeToContent.WidthAndHeight;
        }


        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Win32 system command for closing the window; with MF_BYCOMMAND (0) RemoveMenu treats the
        /// position argument as this command ID rather than as a menu index.
        /// </summary>
        const int SC_CLOSE = 0xf060;
        const int MF_BYCOMMAND = 0;
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // The window handle exists only from SourceInitialized onward, so the close entry
            // can't be removed any earlier.
            var hWnd = new WindowInteropHelper(this).Handle;
            // 閉じるボタンの無効化
            RemoveMenu(GetSystemMenu(hWnd, false), SC_CLOSE, MF_BYCOMMAND);
        }
        #endregion ウインドウ状態

        #region 進捗画像状態

        /// <summary>
        /// データ取り込み進捗表示画像非表示
        /// </summary>
        public void HiddenProgress()
        {
            this.ProgressDisplayGrid.Visibility = Visibility.Collapsed;
            this.MessageIconImage.Visibility = Visibility.Collapsed;
            this.InformationMessageIcon.Visibility = Visibility.Visible;
            // Keeps the message area from shrinking too far once the progress grid is collapsed.
            this.MessageDisplayGrid.MinHeight = 90;

            // ウィンドウサイズ変更
            this.WindowResize();
        }


        #endregion 進捗画像状態

        #region ボタン状態
        /// <summary>
        /// ボタン表示切替
        /// </summary>
        public void ChangeVisibleButton()
        {
            this.CancelButton.Visibility = Visibility.Collapsed;
            this.CancelButton.HorizontalAlignment = HorizontalAlignment.Left;
            // Complete replaces cancel, so the window can only be closed through this button once
            // the caller switches them.
            this.CompleteButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// ボタン活性切替
        /// </summary>
        public void ChangeEnableButton()
        {
            // Leaves the cancel button visible but disabled, which stops new cancel requests.
            this.CancelButton.IsEnabled = false;
        }

        /// <summary>
        /// [完了]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompleteButton_Click(object sender, RoutedEventArgs e)
        {
            (new ProcessControl()).CloseALLSetTypeProcess(CommonConstants.ProcessType.PrisaVel, CommonConstants.ProcessCloseMode.ProcessClose);
        }

        /// <summary>
        /// 遷移元画面へ復帰します
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            #region メッセージファイル削除
            // Runs first, before the SyriRia process is started and before the exclusion lock is
            // released.
            InstanceCommonModule.PrisaVelMessageResultStructEditor.DeletePrisaVelMessageResultFile();
            #endregion メッセージファイル削除


            #region 遷移元画面へ復帰
            new ProcessControl().StartUpProcess(CommonConstants.ProcessType.SyriRia, false);
            #endregion 遷移元画面へ復帰

            #region 排他制御の解除

            var unlockingNotificationSettings = InstanceCommonModule.UnlockingNotificationSettingsStructEditor.LoadUnlockingNotificationSettingsStruct();

            //共有設定
            int sharing;
            // If parsing fails, sharing stays 0 and is still passed to the reset check.
            _ = int.TryParse(unlockingNotificationSettings.SettingsManagingItem.Sharing, out sharing);

            // Because of short-circuiting, the reset is attempted only when a sharing-settings
            // update is marked as running; if none is marked or the reset fails, an error is
            // logged and shutdown still goes ahead.
            if (!(CurrentExclusionStatusManager.IsUpdatingSyncingSettings() && CurrentExclusionStatusManager.CanResetUpdatingSyncingSettings(_exclusionStatusText, sharing)))
            {
                IxleRioUtility.WriteApplicationErrorLog(" 「ドキュメント共有設定切替え中」の排他制御の解除に失敗しました。");
            }
            #endregion 排他制御の解除

            IxleRioUtility.WriteApplicationLog("PrisaVelを終了します。");

            // アプリケーションを終了する
            Application.Current.MainWindow.Close();
        }
        /// <summary>
        /// Each of the three mouse handlers moves keyboard focus to the complete button whenever
        /// the pointer enters, moves over or leaves it.
        /// </summary>
        private void CompleteButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.CompleteButton.Focus();
        }

        private void CompleteButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.CompleteButton.Focus();
        }

        private void CompleteButton_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.CompleteButton.Focus();
        }
        #endregion ボタン状態
        #endregion 割込み処理


    }
}
