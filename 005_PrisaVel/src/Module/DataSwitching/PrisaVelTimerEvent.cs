/*
 * Refreshes the increment data once at construction and then again every minute on a repeating
 * System.Timers.Timer, until TimerEventDispose disposes the timer.
 */
using IxleRio.Module.XML.XMLStruct;
using System.Timers;

namespace PrisaVel.Module.DataSwitching
{
    internal class PrisaVelTimerEvent
    {
        System.Timers.Timer timer;

        IncrementStructEditor _incrementStructEditor = new IncrementStructEditor();

        private bool _execTimerEvent;

        public PrisaVelTimerEvent()
        {
            _incrementStructEditor.UpdateIncrementStruct();

            // The first refresh runs synchronously on the constructing thread; later refreshes run
            // from Elapsed, which System.Timers.Timer raises on a thread-pool thread.
            timerEvent();
        }

        public void TimerEventDispose()
        {
            timer.Dispose();
        }

        private void timerEvent()
        {
            timer = new System.Timers.Timer();

            //イベントハンドラ追加(Elapsedはタイマーが経過したことを知らせるイベント)
            timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            //100 = 0.1秒, 60000 = 1分 
            timer.Interval = 60 * 1000;
            // AutoReset true makes the 60,000 ms period repeat instead of firing once.
            timer.AutoReset = true;

            //イベント処理を開始する
            timer.Enabled = true;
        }

        /// <summary>
        ///  イベントの発生タイミング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            _incrementStructEditor.UpdateIncrementStruct();
        }
    }
}
