/*
 * Shows a wait dialog while this client obtains shared exclusive locks, and runs the wait on a
 * worker thread started from Window_Loaded. ExecExclusiveLockStandby first creates order files and
 * polls once a second until every lock type reports this client's turn. It then polls once a
 * second until the other side's locks are gone or its user is no longer working. Button handlers
 * on the UI thread set the Cancel and ForcedRelease flags, which those loops read to stop early or
 * to force the locks free, and the combined outcome is stored in ExclusiveLockStandbyResult when
 * the dialog closes.
 */
using IxleRio.Module.Common;
using IxleRio.Module.SydalixShareExclusiveLock;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using static IxleRio.Module.Common.CommonConstants;


namespace IxleRio.Dialog.EmanualDataShare
{
    /// <summary>
    /// ExclusiveLockStandByDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class ExclusiveLockStandByDialog : Window
    {
        /// <summary>
        /// Win32 calls used only by OnSourceInitialized to read and rewrite the native window
        /// style.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int dwNewLong);


        /// <summary>
        /// Index of the window style value, and the style bit that gives the title bar its system
        /// menu and close button.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// The native handle exists only from this point, so the style is changed here rather than
        /// in the constructor; clearing WS_SYSMENU removes the title-bar close box, leaving the
        /// dialog's own buttons to end the wait.
        /// </summary>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            var hWnd = new WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hWnd, GWL_STYLE);
            value = value & ~WS_SYSMENU;
            SetWindowLong(hWnd, GWL_STYLE, value);
        }

        /// <summary>
        /// 相手動作継続にリンクを貼り付けたボタンを押したかどうか
        /// </summary>
        public bool ForcedRelease { get; set; }

        /// <summary>
        /// キャンセルを押下されたかどうか
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// 排他ロック設定状態した情報を格納するオブジェクト
        /// </summary>
        public ExclusiveLockCheck.ExclusiveLockStandbyResult ExclusiveLockStandbyResult { get; set; }

        /// <summary>
        /// Lock types passed in by the caller, read once by Window_Loaded to start the wait.
        /// </summary>
        List<LockType> _lockTypeList;

        /// <summary>
        /// プログレスダイアログの操作クラス
        /// </summary>
        private readonly ProgressProcess _progressProcess = new ProgressProcess();

        /// <summary>
        /// Only sets up the texts; the lock wait does not start until the window has loaded.
        /// </summary>
        public ExclusiveLockStandByDialog(ExclusiveLockStandByDialogType dialogType, List<CommonConstants.LockType> shareExclusiveLockTypeList, string hostName = "", string userName = "")
        {
            this.InitializeComponent();
            this.SetDialogInfo(dialogType, hostName, userName);
            //引数で必要なロックの情報を渡してもらう
            this._lockTypeList = shareExclusiveLockTypeList;

        }

        /// <summary>
        /// Runs on a worker thread. The order-file wait must finish before the lock-holder wait,
        /// and a Cancel in the first skips the second, so the result is Cancel without checking the
        /// other account.
        /// </summary>
        private void ExecExclusiveLockStandby(List<LockType> shareExclusiveLockTypeList)
        {
            var result = new ExclusiveLockCheck.ExclusiveLockStandbyResult();

            //①順番IDが割り振られているttファイル(以下①ファイル)が生成されているか確認して待つ
            result.CreateExclusiveLockOrderTypeList = new ExclusiveLockCheck().CreateOrderFiles(shareExclusiveLockTypeList);

            result.ExecExclusiveLockResult = WaitForExclusiveLockFilePermission(result.CreateExclusiveLockOrderTypeList);

            //②相手先アカウントが排他を掛けているかどうか
            if (result.ExecExclusiveLockResult != ExecExclusiveLockResult.Cancel)
            {
                result.ExecExclusiveLockResult = WaitForExclusiveLock(shareExclusiveLockTypeList);
            }
            
            //UI更新なのでメインスレッドでやる
            this.Dispatcher.Invoke(() =>
            {
                // The result is set in the same dispatched UI-thread call that closes the window,
                // after both waits have returned.
                this.Close();
                this.ExclusiveLockStandbyResult = result;

            });
        }

        /// <summary>
        /// ファイル作成の順番に従って処理するよ
        /// </summary>
        /// <param name="createExclusiveLockOrderTypeList"></param>
        private ExecExclusiveLockResult WaitForExclusiveLockFilePermission(List<ExclusiveLockOrderType> createExclusiveLockOrderTypeList)
        {
            // Only Success or Cancel can come out of this wait.
            var setExclusiveLockResult = ExecExclusiveLockResult.Success;
            //作成順ファイル存在確認確認ループ
            var orderStay = true;
            while (orderStay)
            {
                // Polls once a second, so even the first check is delayed by one second.
                System.Threading.Thread.Sleep(1000);
                // One flag per order type, rebuilt each pass. Example: with three types where two
                // report their turn, the count is 2 of 3 and the loop waits again; an empty list
                // gives 0 of 0 and ends at once with Success.
                var myNumberStatusList = new bool[createExclusiveLockOrderTypeList.Count];
                for (var i = 0; i < createExclusiveLockOrderTypeList.Count; i++)
                {
                    myNumberStatusList[i] = InstanceCommonModule.SydalixShareExclusiveLockOrderEditor.IsMyTurnOrder(createExclusiveLockOrderTypeList[i]);
                }

                //全部の順番が回ってきたら終わる
                if (myNumberStatusList.Count(item => item == true) == myNumberStatusList.Count())
                {
                    orderStay = false;
                }
                else
                {
                    // Cancel is read on the UI thread, where the button handler sets it, and only
                    // on passes where some turn is still pending; on cancel the order files for
                    // this wait are deleted before leaving.
                    this.Dispatcher.Invoke(() =>
                    {
                        if (Cancel)
                        {
                            //取得したのあれば消そう
                            InstanceCommonModule.SydalixShareExclusiveLockOrderEditor.DeleteOrderFile(createExclusiveLockOrderTypeList);
                            setExclusiveLockResult = ExecExclusiveLockResult.Cancel;
                            orderStay = false;
                        }
                    });
                }
            }

            return setExclusiveLockResult;

        }

        /// <summary>
        /// 一人用ttファイルが存在するかを確認し、生成有無によって処理を続けるか、一定時間経っていたらストール表示するよ
        /// </summary>
        private ExecExclusiveLockResult WaitForExclusiveLock(List<LockType> shareExclusiveLockTypeList)
        {
            // Ends as Success, as Cancel when the user cancels, or as Failure when a forced
            // release fails.
            var setExclusiveLockResult = ExecExclusiveLockResult.Success;

            var canExclusiveLockStay = true;

            while (canExclusiveLockStay)
            {
                System.Threading.Thread.Sleep(1000);

                // A cancel ends the loop only after the rest of this pass has run, since the
                // checks below still execute once.
                this.Dispatcher.Invoke(() =>
                {
                    if (Cancel)
                    {
                        setExclusiveLockResult = ExecExclusiveLockResult.Cancel;
                        canExclusiveLockStay = false;
                    }
                });

                //排他処理継続可能かどうかを取ってくるところから
                List<bool> userIncrementWorkingstatusList = IxleRioUtility.BoolListSetup(shareExclusiveLockTypeList.Count, true);
                // The working list starts all true and only ExclusiveLockUserDead sets an entry
                // false; the not-found list starts all false and only ExclusiveLockNotFound sets
                // an entry true, so a not-found type is never also counted as dead.
                List<bool> exclusiveLockNotFoundList = IxleRioUtility.BoolListSetup(shareExclusiveLockTypeList.Count, false);
                for (var i = 0; i < shareExclusiveLockTypeList.Count; i++)
                {
                    switch (InstanceCommonModule.ExclusiveLockStructEditor.ExclusiveLockUserIncrementIsWorking(shareExclusiveLockTypeList[i]))
                    {
                        case ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockNotFound:
                            exclusiveLockNotFoundList[i] = true;
                            break;
                        case ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockUserAlive:
                            //排他処理続行可能だったら何もしない
                            userIncrementWorkingstatusList[i] = true;
                            break;
                        case ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockUserDead:
                            userIncrementWorkingstatusList[i] = false;
                            break;
                    }
                }
                // Example with three lock types: three not found ends the wait with Success; one
                // not found and two dead gives 1 + 2 = 3 and shows the forced-release link; any
                // type still alive keeps the wait going.
                var exclusiveLockNotFoundCount = exclusiveLockNotFoundList.Count(n => n == true);
                var exclusiveLockCannotContinueCount = userIncrementWorkingstatusList.Count(n => n == false);

                //排他処理を繰り返さないと終わらないような類のもの
                if (exclusiveLockNotFoundCount == shareExclusiveLockTypeList.Count)
                {

                    //ファイルを消せば終わるので、ここでループ終わり
                    canExclusiveLockStay = false;

                }
                else if (exclusiveLockNotFoundCount + exclusiveLockCannotContinueCount == shareExclusiveLockTypeList.Count)
                {
                    //相手が反応しなかった時にこっちに入る。タイムアウトとかにすると、　ここに対して処理することになるよ
                    this.Dispatcher.Invoke(() =>
                    {
                        //プログレスバー表示状態　＋　プログレスリンクが押された場合、プロセスを殺して排他ロックファイルを生成して排他を獲得する
                        ShowHyperLinkMessage();
                    });
                }

                // The forced release is attempted once. Whether or not it succeeds, the notice is
                // shown and the loop ends, and Failure is recorded only when
                // ExclusiveLockForcedRelease returns false.
                if (ForcedRelease)
                {
                    if (!new ExclusiveLockCheck().ExclusiveLockForcedRelease(shareExclusiveLockTypeList))
                    {
                        setExclusiveLockResult = ExecExclusiveLockResult.Failure;
                    }
                    this.Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, Properties.Resources.MSG_AA0043, Properties.Resources.LBL_ZZ_A0001, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        canExclusiveLockStay = false;
                    });
                }

            }

            return setExclusiveLockResult;
        }
        #region ダイアログのメッセージ変更関連



        /// <summary>
        /// ダイアログのメッセージや表示状態の変更
        /// </summary>
        /// <param name="dialogType"></param>
        /// <param name="hostName"></param>
        /// <param name="userName"></param>
        private void SetDialogInfo(ExclusiveLockStandByDialogType dialogType, string hostName, string userName)
        {
            // Dialog types other than Reference and Renew keep the texts set in the XAML.
            switch (dialogType)
            {
                case ExclusiveLockStandByDialogType.Reference:
                    SetStayDataReferenceMessage(hostName, userName);
                    break;
                case ExclusiveLockStandByDialogType.Renew:
                    SetStayUpdateDataMessage();
                    break;
            }
        }

        /// <summary>
        /// データ参照時に表示するダイアログで表示する文言に変更
        /// </summary>
        public void SetStayDataReferenceMessage(string hostName, string userName)
        {
            // hostName and userName are the first and second format arguments, and both default to
            // empty strings in the constructor.
            _progressProcess.SetTextBlock(this.InforMessageText, Properties.Resources.MSG_AA0037);
            var anotherDisplayText = string.Format(Properties.Resources.MSG_AA0063, hostName, userName);
            _progressProcess.SetTextBlock(this.AnotherInforMessageText, anotherDisplayText);
            _progressProcess.SetTextBlock(this.GifMessageText, Properties.Resources.MSG_AA0038);
        }

        /// <summary>
        /// データ更新時に表示するダイアログで表示する文言に変更
        /// </summary>
        public void SetStayUpdateDataMessage()
        {
            // The update variant also makes both indicator icons visible.
            _progressProcess.SetTextBlock(this.InforMessageText, Properties.Resources.MSG_AA0039);
            _progressProcess.SetTextBlock(this.AnotherInforMessageText, Properties.Resources.MSG_AA0043);
            this.IndicatiorIcon1.Visibility = System.Windows.Visibility.Visible;
            this.IndicatorIcon2.Visibility = System.Windows.Visibility.Visible;
            _progressProcess.SetTextBlock(this.GifMessageText, Properties.Resources.MSG_AA0040);

        }

        /// <summary>
        /// ダイアログのメッセージを参照用ダイアログメッセージに変更する
        /// </summary>
        public void ChangeReferenceDialogMessage()
        {
            // Uses the same texts as ShowHyperLinkMessage, but has no visibility guard and does
            // not set the blue foreground.
            this.HyperLinkDisplayGrid.Visibility = System.Windows.Visibility.Visible;
            _progressProcess.SetTextBlock(this.HyperLinkMessageText, Properties.Resources.LBL_AA_E0001);
            _progressProcess.SetTextBlock(this.GifMessageText, Properties.Resources.MSG_AA0038);
        }
        /// <summary>
        /// ダイアログのメッセージを更新用ダイアログメッセージに変更する
        /// </summary>
        private void ChangeRenewDialogMessage()
        {
            this.HyperLinkDisplayGrid.Visibility = System.Windows.Visibility.Visible;
            _progressProcess.SetTextBlock(this.HyperLinkMessageText, Properties.Resources.LBL_AA_E0001);
            _progressProcess.SetTextBlock(this.GifMessageText, Properties.Resources.MSG_AA0038);
        }

        public void ShowHyperLinkMessage()
        {
            // This runs on every poll while the other side stays unresponsive. The guard means
            // only the first call sets texts and colour, so the hover colour is not reset each
            // second.
            if (HyperLinkDisplayGrid.Visibility != Visibility.Visible)
            {
                this.HyperLinkDisplayGrid.Visibility = System.Windows.Visibility.Visible;
                _progressProcess.SetTextBlock(this.HyperLinkMessageText, Properties.Resources.LBL_AA_E0001);
                this.HyperLinkMessageText.Foreground = Brushes.Blue;
                _progressProcess.SetTextBlock(this.GifMessageText, Properties.Resources.MSG_AA0038);
            }

        }
        #endregion

        private void HyperLinkMessageButton_Click(object sender, RoutedEventArgs e)
        {
            // Only Yes sets ForcedRelease, and the worker acts on it at its next pass, up to about
            // a second later.
            var result = MessageBox.Show(Application.Current.MainWindow, Properties.Resources.MSG_AA0041, Properties.Resources.LBL_ZZ_A0001, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (result == MessageBoxResult.Yes)
            {
                this.ForcedRelease = true;
            }

        }

        private void HyperLinkMessageButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover feedback: darker blue while the pointer is over the link, back to blue when it
            // leaves.
            this.HyperLinkMessageText.Foreground = Brushes.DarkBlue;

        }

        private void HyperLinkMessageButton_MouseLeave(object sender, MouseEventArgs e)
        {
            this.HyperLinkMessageText.Foreground = Brushes.Blue;
        }

        /// <summary>
        /// Task.Run keeps the sleeping poll loops off the UI thread so the buttons stay responsive;
        /// the extra one-second sleep comes before the first check.
        /// </summary>
        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            await Task.Run(() =>
            {
                System.Threading.Thread.Sleep(1000);
                this.ExecExclusiveLockStandby(_lockTypeList);
            });

        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the flag; the worker reacts at its next poll and closes the dialog itself.
            this.Cancel = true;
        }
    }
}
