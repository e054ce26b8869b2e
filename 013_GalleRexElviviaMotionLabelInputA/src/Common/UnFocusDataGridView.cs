using System.Windows.Forms;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// フォーカス無しのDataGridView
    /// </summary>
    public class UnFocusDataGridView : DataGridView
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnFocusDataGridView()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// フォーカスのオン・オフを切り替える為に公開する
        /// </summary>
        /// <param name="enable">true:フォーカス使用可 false フォーカス使用不可</param>
        public void SetSelectStyle(bool enable)
        {
            SetStyle(ControlStyles.Selectable, enable);
        }
    }
}
