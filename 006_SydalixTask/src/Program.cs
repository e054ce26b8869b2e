/*
 * Runs a console process that checks registered tasks and related processes every ten seconds,
 * then executes user data tasks. Main starts a repeating timer and blocks on console input. Each
 * tick is skipped while the static _inProgress flag shows an earlier run still going. Otherwise,
 * when no tasks are registered, the tick may close SydalixTask-type processes or wait, and then
 * calls ExecTask unless it chose to wait.
 */
using System;
using System.Timers;

namespace SydalixTask
{
    class Program
    {
        static void Main(string[] args)
        {
            timerEvent();

            Console.WriteLine("ユーザデータ実行タスクプロセスが起動しました。");
            Console.WriteLine("");

            // Blocking on input keeps Main, and so the process, alive while ticks arrive; pressing
            // Enter ends it.
            Console.ReadLine();
        }

        /// <summary>
        /// タイマー開始処理
        /// </summary>
        private static void timerEvent()
        {
            // This timer raises Elapsed on thread-pool threads, so ticks can overlap when a run
            // takes over 10 seconds; OnTimedEvent checks _inProgress for that reason.
            var timer = new System.Timers.Timer();

            timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);

            // タイマーのインターバルを10秒に(10000ミリ秒)
            timer.Interval = 1000 * 10;

            timer.AutoReset = true; // 毎回イベント発生
            timer.Enabled = true;   // タイマー開始
        }

        /// <summary>
        /// 実行中フラグ
        /// </summary>
        private static bool _inProgress = false;

        /// <summary>
        /// タイマーイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            // 実行時間を取得
            DateTime nowTime = DateTime.Now; 
            Console.WriteLine(nowTime.ToString(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "：タイマーイベント開始 -----------------------------------------------------------------------------"));

            Console.WriteLine("");
            if (_inProgress)
            {   // 前回のタイマーイベントが実行中の場合は、タイマーイベント中断
                Console.WriteLine("　→前回のタイマーイベントが実行中のためタイマーイベント中断");
                Console.WriteLine(" ");
                return;
            }

            // With one or more registered tasks this block is skipped and control goes straight to
            // ExecTask.
            if (IxleRio.Module.Common.InstanceCommonModule.TaskStructEditor.GetRegistrationNumber() == 0)
            {   // タスクが一つもない場合
                var processControl = new IxleRio.Module.ProcessControl.ProcessControl();
                if (processControl.GetProcess(IxleRio.Module.Common.CommonConstants.ProcessType.SyriRia).Count == 0)
                {
                    //　collabo_drag&paintプロセスが1つもたっていないなら、全て終了にしておく。
                  //　たっているなら、確認する。
                    processControl.CloseALLSetTypeProcess(IxleRio.Module.Common.CommonConstants.ProcessType.SydalixTask, IxleRio.Module.Common.CommonConstants.ProcessCloseMode.ProcessKill);
                }
                else {
                    // With sharing off, SydalixTask-type processes are closed as in the branch
                    // above, and control then falls through to ExecTask; with sharing on, the tick
                    // returns and waits.
                    if (!IxleRio.Module.Common.InstanceCommonModule.ViewerSettingEditor.LoadSetting("",true).ShareSetting.IsShare)
                    {
                        processControl.CloseALLSetTypeProcess(IxleRio.Module.Common.CommonConstants.ProcessType.SydalixTask, IxleRio.Module.Common.CommonConstants.ProcessCloseMode.ProcessKill);
                    }
                    else
                    {
                        // タスク管理をしているが、タスク登録数が0なため、待機状態
                        Console.WriteLine("　→タスクが存在しないため待機します。");
                        Console.WriteLine("→タイマーイベント終了");
                        Console.WriteLine(" ");
                        return;
                    }
                }

            }

            // The finally block clears the flag even if ExecTask throws, so one failed run does
            // not stop every later tick at the check above.
            _inProgress = true;
            try
            {
                // ユーザデータタスク実行
                IxleRio.Module.DataSync.UserDataTaskManager.ExecTask();
            }
            finally
            {
                _inProgress = false;
            }

            Console.WriteLine("→タイマーイベント終了");
            Console.WriteLine(" ");
        }
    }
}
