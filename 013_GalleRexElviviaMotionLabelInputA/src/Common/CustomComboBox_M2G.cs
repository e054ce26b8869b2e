/*
 * A WinForms combo box that maps integer values to display strings and adds a read-only mode.
 * DataMap fills the list from a value-to-text map, and IntValue reads or writes the selection by
 * value by matching the displayed text. Disabling the control saves the current value in
 * backupData and clears the selection, and re-enabling restores it. ReadOnly instead disables the
 * control while keeping its text visible: the old Enabled state is parked in backUpEnable, which
 * also makes the EnabledChanged handler skip its save and restore. A control set through
 * SetFocusControlAfterDropDownCancel gets focus once when the drop-down closes and is then
 * forgotten.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// ラベルインプットアシスト独自のコンボボックス
    /// 表示文字列と値の管理、ReadOnly指定可能なコンボボックス
    /// </summary>
    public class CustomComboBox_M2G : System.Windows.Forms.ComboBox
    {
        #region Member

        /// <summary>リードオンリー</summary>
        protected bool readOnly;

        /// <summary>部品名</summary>
        protected string _itemName;

        /// <summary>表示する文字列と値のマップ</summary>
        public System.Collections.Specialized.ListDictionary _dataMap;

        /// <summary>
        /// 前回の選択インデックス
        /// </summary>
        private int previousSelectedIndex = -1;

        /// <summary>
        /// ドロップダウンのキャンセル時に戻るコントロール
        /// 指定されていない場合は、このコントロールのまま
        /// </summary>
        private Control focusControlAfterDropDownCancel;

        /// <summary>
        /// 無効時に退避する値
        /// </summary>
        protected int backupData;
        /// <summary>
        /// Non-null only while ReadOnly is true. It holds the Enabled state from before ReadOnly
        /// was set and doubles as the flag that makes CustomComboBox_EnabledChanged return early.
        /// </summary>
        private bool? backUpEnable;

        #endregion

        #region Property

        /// <summary>
        /// true: 選択されている文字列を表示したまま操作不可
        /// false: 文字列を非表示で操作不可
        /// </summary>
        [Description("選択されている文字列を表示したまま操作不可とする場合はTrue\r\n文字列を非表示で操作不可の場合はFalse")]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                // Only a real change does anything, so setting the same value twice does not
                // overwrite the saved Enabled state.
                if (this.readOnly != value)
                {
                    this.readOnly = value;
                    if (this.readOnly)
                    {
                        // backUpEnable is set before Enabled changes, so the EnabledChanged
                        // handler sees it. The handler then keeps the current text instead of
                        // saving it to backupData and clearing the selection.
                        this.backUpEnable = this.Enabled;
                        this.Enabled = !value;
                    }
                    else if (this.backUpEnable.HasValue)
                    {
                        // Enabled is restored while backUpEnable still has a value, so this change
                        // also bypasses the handler. Clearing it afterwards returns the control to
                        // normal save and restore behaviour.
                        this.Enabled = this.backUpEnable.Value;
                        this.backUpEnable = null;
                    }
                    // A read-only box leaves the tab order and returns to it when read-only ends.
                    this.TabStop = !value;
                }
            }
        }

        /// <summary>
        /// 部品名
        /// </summary>
        [Description("コンボボックスの名称を設定します")]
        public String ItemName
        {
            get { return this._itemName; }
            set { this._itemName = value; }
        }

        /// <summary>
        /// 表示する文字列と値のマップ
        /// </summary>
        [Browsable(false)]
        public System.Collections.Specialized.ListDictionary DataMap
        {
            set
            {
                // Setting a map replaces the whole item list. Each key must be an Int32 and each
                // value non-null, since the key is cast and the value converted to text.
                this._dataMap = value;

                this.Items.Clear();

                foreach (System.Collections.DictionaryEntry de in this._dataMap)
                {
                    // Items keep map order, and their ToString gives the text used both for
                    // display and for IntValue lookups.
                    this.Items.Add(new ComboBoxItem((Int32)de.Key, de.Value.ToString()));
                }
            }
        }

        /// <summary>
        /// 現在表示されている文字列に対応する値
        /// </summary>
        [Browsable(false)]
        public System.Int32 IntValue
        {
            get
            {
                // Read-only counts as active here, so a read-only box reports its visible
                // selection even though it is disabled.
                if (this.Enabled || this.readOnly)
                {
                    foreach (ComboBoxItem item in this.Items)
                    {
                        if (this.Text == item.ToString())
                        {
                            return item.Value;
                        }
                    }

                    // Text that matches no item, e.g. empty after the selection was cleared, reads
                    // as 0.
                    return 0;
                }
                else
                {
                    // Disabled and not read-only: the selection was cleared on disable, so the
                    // value saved at that moment is returned.
                    return this.backupData;
                }
            }
            set
            {
                // With no map there is nothing to match, and the value is dropped even when
                // disabled.
                if (this._dataMap == null) return;

                if (this.Enabled || this.readOnly)
                {
                    foreach (System.Collections.DictionaryEntry de in this._dataMap)
                    {
                        // A value with no key in the map leaves the current text as it is.
                        if (((Int32)de.Key) == value)
                        {
                            this.Text = de.Value.ToString();
                        }
                    }
                }
                else
                {
                    // While disabled the value is only stored, to be shown when the control is
                    // enabled again.
                    this.backupData = value;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        public CustomComboBox_M2G(IContainer container)
        {
            // The container must be non-null; adding the control ties its disposal to the
            // container's.
            container.Add(this);
            this.InitializeComponent();
        }

        #endregion

        #region Event

        // when value changed, update tooltip
        private void CustomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the tooltip equal to the current text after each selection change.
            this.toolTip.SetToolTip(this, this.Text);
        }

        // when enable state changed, back up or restore the selected value
        private void CustomComboBox_EnabledChanged(object sender, EventArgs e)
        {
            // Skipped while ReadOnly holds the saved Enabled state, so read-only mode keeps the
            // selection visible.
            if (this.backUpEnable.HasValue)
            {
                return;
            }
            // On enable, shows the text mapped to the value saved on disable. If that value has no
            // map entry, the text is left unchanged.
            if (this.Enabled)
            {
                if (this._dataMap != null)
                {
                    foreach (System.Collections.DictionaryEntry de in this._dataMap)
                    {
                        if (((Int32)de.Key) == this.backupData)
                        {
                            this.Text = de.Value.ToString();
                        }
                    }
                }
            }
            else
            {
                // On disable, saves the value of the item whose text is shown, then clears the
                // selection so a disabled box shows no text. If no item matches, backupData keeps
                // its previous value.
                foreach (ComboBoxItem item in this.Items)
                {
                    if (this.Text == item.ToString())
                    {
                        this.backupData = item.Value;
                    }
                }
                this.SelectedIndex = -1;
            }
        }

        #endregion

        #region ドロップダウンのキャンセル時に、他のコントロールに戻るための変数・メソッド

        /// <summary>
        /// ドロップダウンのキャンセル時に戻るコントロールを設定します
        /// ドロップダウンで値を決定した場合は、自動的に戻る実装にしています
        /// </summary>
        /// <param name="control">ドロップダウンのキャンセル時に戻るコントロールに設定するコントロール</param>
        public void SetFocusControlAfterDropDownCancel(Control control)
        {
            this.focusControlAfterDropDownCancel = control;
        }

        /// <summary>
        /// 選択インデックスが変更されたときに呼び出されます
        /// 前回と同じインデックスの場合は指定されているコントロールに戻ります
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            if (this.focusControlAfterDropDownCancel != null)
            {
                // Compares against the index saved at the end of the previous call. Equal means
                // the selection did not move, and focus goes to the stored control just once.
                if (this.previousSelectedIndex == this.SelectedIndex)
                {
                    // 戻る場合
                    this.focusControlAfterDropDownCancel.Focus();

                    // 設定したフォーカスのオブジェクトに戻るのは一度きり
                    // 明示されていないとして、リセットする
                    this.focusControlAfterDropDownCancel = null;
                }
            }

            // Recorded on every call, whether or not focus moved.
            this.previousSelectedIndex = this.SelectedIndex;
        }

        /// <summary>
        /// キャンセルや値の決定によって、ドロップダウンのリストが閉じたときに呼出されます
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);

            // Runs whether the list was cancelled or a value was chosen, so a stored control
            // always gets focus here and is then cleared.
            if (this.focusControlAfterDropDownCancel != null)
            {
                this.focusControlAfterDropDownCancel.Focus();
            }

            // 設定したフォーカスのオブジェクトに戻るのは一度きり
            // 明示されていないとして、リセットする
            this.focusControlAfterDropDownCancel = null;
        }

        #endregion


        /// <summary>
        /// 後始末
        /// </summary>
        /// <param name="disposing">破棄状態</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>部品</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>ツールチップ</summary>
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// リストの項目
        /// </summary>
        private class ComboBoxItem
        {
            #region Member

            /// <summary>値</summary>
            protected int _value;

            /// <summary>文字列</summary>
            protected string _text;

            #endregion

            #region Property

            /// <summary>
            /// 値
            /// </summary>
            public int Value
            {
                get { return this._value; }
            }

            #endregion

            #region Constructor

            /// <summary>
            /// コンスラクタ
            /// </summary>
            /// <param name="value">値</param>
            /// <param name="text">文字列</param>
            public ComboBoxItem(int value, String text)
            {
                this._value = value;
                this._text = text;
            }
            #endregion

            #region Public function

            /// <summary>
            /// 文字列化
            /// </summary>
            /// <returns>文字列</returns>
            public override String ToString()
            {
                // Returning the text makes the combo box display it and lets IntValue match items
                // by comparing with Text.
                return this._text;
            }

            #endregion
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // CustomComboBox
            // 
            this.EnabledChanged += CustomComboBox_EnabledChanged;
            this.SelectedIndexChanged += new System.EventHandler(CustomComboBox_SelectedIndexChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
