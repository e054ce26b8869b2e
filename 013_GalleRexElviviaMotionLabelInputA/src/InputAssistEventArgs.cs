using System;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;

namespace GalleRex.Elvivia.MotionLabelInputAssist
{
    /// <summary>
    /// ラベル入力アシストイベント引数
    /// </summary>
    public class InputAssistEventArgs : EventArgs
    {
        /// <summary>
        /// ラベル入力アシスト画面の選択データ
        /// </summary>
        public CollectedData Data;

        /// <summary>
        /// InputAssistEventArgs デフォルトコンストラクタ
        /// </summary>
        public InputAssistEventArgs()
        {
            Data = new CollectedData();
        }
    }
}
