namespace GalleRex.Elvivia.MotionLabelInputAssist
{
    /// <summary>
    /// インプットアシスト呼出しデリゲート
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void RegisterClickEventHandler(object sender, InputAssistEventArgs e);

    /// <summary>
    /// インプットアシスト入力アシスト指示インターフェース
    /// </summary>
    public interface IInputAssistCallback
    {

        /// <summary>
        /// 入力アシスト選択通知通知
        /// インプットアシスト画面側でOKボタン等でアシスト選択後、このイベントがコールされる
        /// </summary>
        /// <param name="item">アイテム</param>
        void InputAssistDecided(InputAssistEventArgs item);
    }
}
