/*
 * Lets the user pick a label by cascading choices and hands the chosen label to the callback.
 * ShowInputAssist builds tableFileType from LabelManager's PvdAxisType_LabelList together with
 * axis names read either from the device (GetJsonAxisData) or from DataManager for a nonzero call
 * ID, then shows the form, fills the lists and preselects an item from a focus string. The three
 * combo boxes cascade: axis type drives the axis-name and structure lists, and the structure
 * drives the grid rows. The indices m_indexAxisType, m_indexAxis and m_indexStruct are the shared
 * state that every refresh method and button_Register_Click use to index into tableFileType.
 * Register builds a CollectedData from the selected row and raises RegisterClick, which the
 * constructor wires to forward to the callback; a user close only hides the form unless
 * CloseInputAssist was called.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GalleRex.Elvivia.MotionLabelInputAssist.Properties;
using System.Runtime.Serialization.Json;
using System.IO;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;
using GalleRex.Elvivia.MotionLabelInputAssist.LabelOperation;

namespace GalleRex.Elvivia.MotionLabelInputAssist
{
    /// <summary>
    /// ラベル入力アシスト画面 クラス
    /// </summary>
    public partial class InputAssistForm : Form
    {
        #region メンバ変数

        /// <summary>
        /// Position in tableFileType of the selected axis type; equals the entry's index field
        /// because ShowInputAssist numbers entries 0, 1, 2… in the order it adds them.
        /// </summary>
        private int m_indexAxisType;
        /// <summary>
        /// Position of the selected axis name in the axis-name combo's data map, read by
        /// button_Register_Click to get the name text.
        /// </summary>
        private int m_indexAxis;
        /// <summary>
        /// Position in the selected axis type's StructList; selects which items the grid shows and
        /// which ItemList the register button reads.
        /// </summary>
        private int m_indexStruct;
        /// <summary>
        /// Grid row index last recorded from a click or a grid refresh.
        /// </summary>
        private int m_indexIndex;
        /// <summary>
        /// Error code taken from LabelManager.Instance.HasError; when nonzero, ShowInputAssist
        /// returns it at once without showing the form, and on success it is also the returned
        /// value.
        /// </summary>
        private int m_PVDerror;
        /// <summary>
        /// Call ID of the last load, compared by reference in ShowInputAssist, so passing the same
        /// array again skips the reload; after a failed load a clone is kept instead, so the
        /// caller's array no longer matches and the next call reloads.
        /// </summary>
        private byte[] m_callID;
        /// <summary>
        /// Receives InputAssistDecided results and is also cast to IWin32Window as the owner when
        /// the form is shown.
        /// </summary>
        private IInputAssistCallback m_callback;
        /// <summary>
        /// Set only by CloseInputAssist so that FormClosing lets the close go ahead instead of
        /// turning it into a hide.
        /// </summary>
        private bool m_closing;

        /// <summary>
        /// One selectable axis type: its position in tableFileType, display name, PVD definition
        /// (structures and items) and the axis names that may replace "*" in item paths.
        /// </summary>
        public struct TableAxisType
        {
            public int index;
            public string name;
            public PvdAxisType data;
            public AxisItem axisList;
        }
        /// <summary>
        /// Rebuilt by ShowInputAssist; every Updata method indexes it with m_indexAxisType, so they
        /// depend on it being non-empty, which ShowInputAssist checks before showing the form.
        /// </summary>
        private List<TableAxisType> tableFileType;

        /// <summary>
        /// Model string passed to M2GUnitManager.GetInstance when reading axis data from the
        /// device.
        /// </summary>
        private string m_m2GModel;

        /// <summary>
        /// グリッドテーブルクラス
        /// </summary>
        private struct GridTable
        {
            /// <summary>
            /// When a List&lt;GridTable&gt; is bound to the grid, these property names become the
            /// column names that UpdataListItem and FocusChange look up by string, so renaming a
            /// property breaks those lookups.
            /// </summary>
            public string StructType
            {
                get;
                set;
            }
            public string Description
            {
                get;
                set;
            }
            public string DataName
            {
                get;
                set;
            }
        }
        #endregion
        
        #region イベント

        /// <summary>
        /// 登録ボタンクリック時に発生するイベント
        /// </summary>
        public event RegisterClickEventHandler RegisterClick;

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ラベル入力アシスト画面ロード時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.EventArgs"/></param>
        private void InputAssistForm_Load(object sender, EventArgs e)
        {
            // Layout is suspended so the four list rebuilds cause one layout pass; the order
            // matters because the axis-name and structure lists read m_indexAxisType, and the grid
            // reads m_indexStruct set by UpdataComboBoxStruct.
            this.SuspendLayout();

            UpdataComboBoxAxisType();

            UpdataComboBoxAxisName();
            
            UpdataComboBoxStruct();

            UpdataListItem();
            
            this.ResumeLayout();
        }
        
        /// <summary>
        /// コンボボックスマウスホイール操作時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.Windows.Forms.MouseEventArgs"/></param>
        private void comboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// コンボボックス軸タイプ変更時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.EventArgs"/></param>	
        private void comboBox_AxisType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the combo value already equals the stored index, so a repeated
            // selection does not rebuild the dependent lists.
            if (m_indexAxisType == comboBox_AxisType.IntValue)
            {
                return;
            }

            // A negative value means no valid selection; the previous index is put back and
            // nothing is rebuilt.
            if (0 > comboBox_AxisType.IntValue)
            {
                comboBox_AxisType.IntValue = m_indexAxisType;
                return;
            }

            this.SuspendLayout();

            // Must be stored before the rebuilds below, since each of them indexes tableFileType
            // with m_indexAxisType.
            m_indexAxisType = comboBox_AxisType.IntValue;

            // A new axis type resets the axis name and structure lists to their first entries and
            // refills the grid from that first structure.
            UpdataComboBoxAxisName();

            UpdataComboBoxStruct();

            UpdataListItem();

            this.ResumeLayout();
        }

        /// <summary>
        /// コンボボックス軸名変更時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.EventArgs"/></param>
        private void comboBox_AxisItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the axis name only records the index; the grid rows do not depend on it,
            // because the name is substituted for "*" only when registering.
            if (m_indexAxis == comboBox_AxisItem.IntValue)
            {
                return;
            }

            if (0 > comboBox_AxisItem.IntValue)
            {
                comboBox_AxisItem.IntValue = m_indexAxis;
                return;
            }

            m_indexAxis = comboBox_AxisItem.SelectedIndex;
        }

        /// <summary>
        /// コンボボックス構造体名変更時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.EventArgs"/></param>
        private void comboBox_Struct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard pattern as the axis-type handler: ignore an unchanged value and restore
            // the stored index on a negative one.
            if (m_indexStruct == comboBox_Struct.IntValue)
            {
                return;
            }

            if (0 > comboBox_Struct.IntValue)
            {
                comboBox_Struct.IntValue = m_indexStruct;
                return;
            }

            this.SuspendLayout();

            // Stored before UpdataListItem, which reads the structure's items through
            // m_indexStruct.
            m_indexStruct = comboBox_Struct.IntValue;

            UpdataListItem();

            this.ResumeLayout();
        }

        /// <summary>
        /// グリッドテーブル変更時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/></param>
        private void DataGrid_Item_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a cell moves keyboard focus to the grid if another control has it.
            if (!DataGrid_Item.Focused)
            {
                DataGrid_Item.Focus();
            }

            // A click on the column header row arrives with RowIndex -1 and is ignored.
            if (0 > e.RowIndex)
            {
                return;
            }

            if (m_indexIndex == e.RowIndex)
            {
                return;
            }

            m_indexIndex = e.RowIndex;
        }

        /// <summary>
        /// 登録ボタンクリック時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.EventArgs"/></param>
        private void button_Register_Click(object sender, EventArgs e)
        {
            // Registering needs a chosen axis name, a current grid row and at least one
            // subscriber; the constructor always subscribes InputAssistDecided, so the last check
            // holds once the form is built.
            if (comboBox_AxisItem.SelectedIndex != -1
                && DataGrid_Item.CurrentCell!=null
                && RegisterClick != null)
            {
                PvdAxisType Atype = tableFileType[m_indexAxisType].data;
                // Grid rows are built in ItemList order, so the current cell's row index is used
                // directly as the item position within the selected structure.
                PvdItem sItem = Atype.StructList[m_indexStruct].ItemList[DataGrid_Item.CurrentCell.RowIndex];

                CollectedData cData = new CollectedData();
                cData.InputMethod = InputAssistEnums.CollectedDataInput.ListSelectLabel;
                cData.AxisTypeId = Atype.AxisTypeID;
                cData.AxisTypeName = Atype.Path;
                cData.AxisName = (string)comboBox_AxisItem._dataMap[m_indexAxis];
                // The "*" placeholder in the item path is replaced by the axis name; for example a
                // path "*.Speed" with axis name "AX1" gives "AX1.Speed".
                cData.DataName = sItem.Path.Replace("*", cData.AxisName);
                cData.Category = InputAssistEnums.CollectedDataCategory.VAR;
                // Shown name has the form "(axis type name)item name", for example "(TypeA)Speed"
                // for a type named TypeA.
                cData.DisplayDataName = string.Format("({0}){1}", Atype.Name, sItem.Name);
                cData.Type = sItem.DataType;
                // Size in points is derived from the item's data type by DataManager.
                cData.Size = DataManager.ConvertDataTypeToPoints_M2G(sItem.DataType);
                cData.No = 0;
                cData.Monitorflg = true;

                cData.MotionUnit = sItem.MotionUnit;
                cData.Unit = sItem.Unit;

                // モーション単位の場合にデバイス・デバイス名を取得する
                if (cData.MotionUnit != String.Empty)
                {
                    // Device names are looked up only for items with a motion unit; otherwise the
                    // unit display fields of cData keep their defaults.
                    String tmpDeviceName = "";
                    String strName = "";
                    DataManager datMgr = DataManager.GetInstance();

                    // 軸移動量単位(表示)
                    strName = cData.AxisName + InputAssistEnums.LabelUnitPositionDisplay;
                    // The label name is the axis name followed by the position-display suffix; the
                    // device assigned to that label under the current call ID is returned through
                    // tmpDeviceName.
                    datMgr.GetLabelAssignmentMotionUnit(m_callID, strName, out tmpDeviceName);
                    cData.UnitPositionDisplayDevice = tmpDeviceName;
                    cData.UnitPositionDisplayLabel = strName;

                    // 軸送り速度単位(表示)
                    strName = cData.AxisName + InputAssistEnums.LabelUnitVelocityDisplay;
                    // Same lookup for the velocity-display label; tmpDeviceName is overwritten by
                    // this call, so its previous value was copied out first.
                    datMgr.GetLabelAssignmentMotionUnit(m_callID, strName, out tmpDeviceName);
                    cData.UnitVelocityDisplayDevice = tmpDeviceName;
                    cData.UnitVelocityDisplayLabel = strName;
                }

                // The new event args already hold an empty CollectedData, which is replaced by the
                // filled one.
                InputAssistEventArgs eve = new InputAssistEventArgs();
                eve.Data = cData;
                // Runs every subscriber, including InputAssistDecided, which forwards the data to
                // m_callback.
                RegisterClick(sender, eve);

                // Brings this form back to the front after the subscribers have run.
                this.Activate();
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.EventArgs"/></param>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // The Close button hides the form so its loaded tables can be reused by the next
            // ShowInputAssist.
            HideInputAssist();
        }

        /// <summary>
        /// ラベル入力アシスト画面クローズ時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.Windows.Forms.FormClosingEventArgs"/></param>
        private void InputAssistForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close (title bar or system menu) is cancelled and turned into a hide; closes
            // for other reasons, or after CloseInputAssist set m_closing, proceed normally.
            if (!m_closing && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HideInputAssist();
            }
        }
        /// <summary>
        /// グリッドテーブルダブルクリック時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/></param>
        private void DataGrid_Item_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a data row acts like the Register button; header double-clicks (row
            // -1) are ignored, and the null EventArgs is never read by the handler.
            if (e.RowIndex > -1)
            {
                button_Register_Click(sender, null);
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ラベル入力アシスト画面クラス デフォルトコンストラクタ
        /// </summary>
        /// <param name="callback">呼出時コールバック <see cref="GalleRex.Elvivia.MotionLabelInputAssist.IInputAssistCallback"/></param>
        /// <param name="m2GModel">M2G 時:ユニットモデル名 G(X) 時:インスタンスIDに変換した数値</param>
        public InputAssistForm(IInputAssistCallback callback, string m2GModel)
        {
            // Controls must exist before the wheel handlers and grid style below are attached to
            // them.
            InitializeComponent();

            // 弊社連携用
            this.RegisterClick += new RegisterClickEventHandler(this.InputAssistDecided);
            // Stored for forwarding results and for use as the owner window in ShowInputAssist.
            m_callback = callback;
            // Each combo's wheel event is marked handled, so scrolling the mouse over a closed
            // combo does not change its selection and trigger list rebuilds.
            this.comboBox_AxisItem.MouseWheel += new MouseEventHandler(this.comboBox_MouseWheel);
            this.comboBox_AxisType.MouseWheel += new MouseEventHandler(this.comboBox_MouseWheel);
            this.comboBox_Struct.MouseWheel += new MouseEventHandler(this.comboBox_MouseWheel);
            DataGrid_Item.SetSelectStyle(true);

            // Clears m_callID, so the first ShowInputAssist always loads data whatever ID it
            // receives.
            Initialize();

            // 軸タイプ一覧が未作成の場合は、ユニット形名コード不明(0)で作成する（機器接続時はユニット形名コードで作り直す）
            if (null == LabelManager.Instance)
            {
                LabelManager.CreateInstace(0);
            }

            // Captured once here; GetJsonAxisData refreshes it after recreating LabelManager with
            // the real unit code.
            m_PVDerror = LabelManager.Instance.HasError;
            m_m2GModel = m2GModel;
        }


        /// <summary>
        /// ラベル入力アシスト画面クラス 初期化
        /// </summary>
        private void Initialize()
        {
            // All selections start at the first entry of each list.
            m_indexAxisType = 0;
            m_indexAxis = 0;
            m_indexStruct = 0;
            m_indexIndex = 0;

            m_callID = null;
        }

        /// <summary>
        /// コンボボックス軸タイプ更新
        /// </summary>
        private void UpdataComboBoxAxisType()
        {
            // Keys are each entry's index, which equals its position in tableFileType, so the
            // selected IntValue can be used directly as m_indexAxisType.
            ListDictionary Atype = new ListDictionary();

            foreach (TableAxisType item in tableFileType)
            {
                Atype.Add(item.index, item.name);
            }

            comboBox_AxisType.DataMap = Atype;
            // Selects the first axis type and stores it as the current one for the dependent
            // lists.
            comboBox_AxisType.IntValue = 0;
            m_indexAxisType = comboBox_AxisType.IntValue;
        }

        /// <summary>
        /// コンボボックス軸名更新
        /// </summary>
        private void UpdataComboBoxAxisName()
        {
            // Existing items are removed before the new name map for the current axis type is
            // assigned.
            comboBox_AxisItem.Items.Clear();

            ListDictionary comboBoxItem = new ListDictionary();

            int i = 0;

            // Keys run 0, 1, 2… in AxisNames order, so m_indexAxis is also the position in
            // AxisNames used by FocusChange.
            foreach (string Axises in tableFileType[m_indexAxisType].axisList.AxisNames)
            {
                comboBoxItem.Add(i++, Axises);
            }

            comboBox_AxisItem.DataMap = comboBoxItem;
            // Always starts at the first axis name of the new list.
            comboBox_AxisItem.IntValue = 0;
        }

        /// <summary>
        /// コンボボックス構造体名更新
        /// </summary>
        private void UpdataComboBoxStruct()
        {
            ListDictionary comboBoxItem = new ListDictionary();

            int i = 0;

            // Keys are positions in StructList, so the selected value can index StructList
            // directly as m_indexStruct.
            foreach (PvdStruct plist in tableFileType[m_indexAxisType].data.StructList)
            {
                comboBoxItem.Add(i, plist.Name);
                i++;
            }

            comboBox_Struct.DataMap = comboBoxItem;
            // Starts at the first structure and stores it, so UpdataListItem shows that
            // structure's items.
            comboBox_Struct.IntValue = 0;
            m_indexStruct = comboBox_Struct.IntValue;
        }

        /// <summary>
        /// グリッドテーブル更新
        /// </summary>
        private void UpdataListItem()
        {
            // Items of the selected structure; the structure's path fills the first column of
            // every row.
            List<PvdItem> SList = tableFileType[m_indexAxisType].data.StructList[m_indexStruct].ItemList;
            string pathName = tableFileType[m_indexAxisType].data.StructList[m_indexStruct].Path;

            List<GridTable> Items = new List<GridTable>();
            foreach (PvdItem item in SList)
            {
                Items.Add(new GridTable
                {
                    StructType = pathName,
                    Description = item.Name,
                    DataName = item.Path,
                });
            }

            // Binding generates the columns from GridTable's properties, which must happen before
            // the columns are looked up by name below.
            DataGrid_Item.DataSource = Items;
            // The structure column gets a blank-looking header of spaces; the other two take
            // localized texts.
            DataGrid_Item.Columns["StructType"].HeaderText = "    ";
            DataGrid_Item.Columns["Description"].HeaderText = Resources.DATAGRID_COLUMNS_DESCRIPTION;
            DataGrid_Item.Columns["DataName"].HeaderText = Resources.DATAGRID_COLUMNS_DATANAME;

            foreach (DataGridViewColumn item in DataGrid_Item.Columns)
            {
                item.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            // After binding, the current cell (normally the first row when there are rows) is
            // recorded as the selected row.
            if (DataGrid_Item.CurrentCell != null)
            {
                m_indexIndex = DataGrid_Item.CurrentCell.RowIndex;
            }

            // 隠れて見えないデータも考慮させるため、カラム数を指定して、幅を取り直す
            DataGrid_Item.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.DisplayedCells);
            // The structure column sizes to its shown cells and the data name column takes the
            // remaining width, while the user may still drag column borders.
            DataGrid_Item.AllowUserToResizeColumns = true;
            DataGrid_Item.Columns["StructType"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            DataGrid_Item.Columns["DataName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

        }

        /// <summary>
        /// コンボボックス、グリッドテーブルのフォーカス変更
        /// </summary>
        /// <param name="strFocus">フォーカス文字列</param>
        private void FocusChange(String strFocus)
        {
            // Expects a focus string such as "ax1.md.speed": the text before the first dot names
            // the axis, the second dot-separated part names a structure path, and rows are
            // searched for DataName "*.md.speed", all compared without case.
            string strAxisName = "";
            string strPath = "";

            int indexAxisName = 0;
            int indexPath = 0;

            // An empty string or one without a dot leaves every selection unchanged.
            if (!string.IsNullOrEmpty(strFocus) && strFocus.IndexOf('.') >= 0)
            {
                strAxisName = strFocus.Split('.')[0];
                strPath = strFocus.Split('.')[1];

                // Kept so the axis type can be restored when the axis name or structure cannot be
                // resolved.
                int prevAxisType = m_indexAxisType;
                // Every axis type whose names contain the axis part is checked; if several do, the
                // last one in tableFileType is kept.
                foreach (TableAxisType item in tableFileType)
                {
                    if (item.axisList.AxisNames.Contains(strAxisName, StringComparer.OrdinalIgnoreCase))
                    {
                        m_indexAxisType = item.index;
                    }
                }

                // Takes the spelling stored in the list, so IndexOf below can match exactly; when
                // no name matches this is null and IndexOf gives -1.
                strAxisName = tableFileType[m_indexAxisType].axisList.AxisNames.Where(item => item.ToUpper() == strAxisName.ToUpper()).FirstOrDefault();

                indexAxisName = tableFileType[m_indexAxisType].axisList.AxisNames.IndexOf(strAxisName);

                // The structure whose path equals the second part, ignoring case, gives the
                // structure position used for the grid.
                PvdStruct struc = tableFileType[m_indexAxisType].data.StructList.Find(item => item.Path.ToUpper() == strPath.ToUpper());
                indexPath = tableFileType[m_indexAxisType].data.StructList.IndexOf(struc);

                // Only a fully resolved axis and structure change the screen, in cascade order:
                // axis type, then its names (reset to 0) and the chosen name, then its structures
                // (reset to 0) and the chosen structure, then the grid.
                if (indexAxisName >= 0 && indexPath >= 0)
                {
                    comboBox_AxisType.IntValue = m_indexAxisType;
                    UpdataComboBoxAxisName();

                    m_indexAxis = indexAxisName;
                    comboBox_AxisItem.IntValue = m_indexAxis;
                    UpdataComboBoxStruct();

                    m_indexStruct = indexPath;
                    comboBox_Struct.IntValue = m_indexStruct;
                    UpdataListItem();

                    // The axis name is replaced by "*" so the string takes the same form as the
                    // item paths in DataName; "AX1.MD.Speed" becomes "*.MD.Speed".
                    strFocus = "*" + strFocus.Substring(strFocus.IndexOf('.'));

                    // When no row matches, IndexOf gives -1 and the current cell stays where the
                    // grid refresh left it.
                    List<GridTable> grid = (List<GridTable>)DataGrid_Item.DataSource;
                    GridTable selectedRow = grid.Find(item => item.DataName.ToUpper() == strFocus.ToUpper());
                    int gridIndex = grid.IndexOf(selectedRow);

                    if (gridIndex >= 0)
                    {
                        // Selects the first cell of the matching row; full-row selection
                        // highlights the whole row.
                        DataGrid_Item.CurrentCell = DataGrid_Item[0, gridIndex];
                    }
                }
                else
                {
                    // Unresolved input restores the previous axis type so the shown lists and
                    // m_indexAxisType stay in step.
                    m_indexAxisType = prevAxisType;
                }
            }
        }

        /// <summary>
        /// ラベル入力アシスト画面表示位置設定
        /// </summary>
        /// <param name="rectParent">親フォームの座標・サイズ <see cref="System.Drawing.Rectangle"/></param>
        private void FormPosition(Rectangle rectParent)
        {
            // When the parent's left edge leaves room, the form sits just left of it, otherwise it
            // is centred over the parent; for parent X=800, width 600 and form width 400, X
            // becomes 400, while parent X=100 gives 100+300-200=200; Y always equals the parent's
            // top.
            Point frmPos = new Point();

            // X座標
            if (rectParent.Location.X > this.Width)
            {
                frmPos.X = rectParent.Location.X - this.Width;
            }
            else
            {
                frmPos.X = rectParent.Location.X + rectParent.Width / 2 - this.Width / 2;
            }

            // Y座標
            frmPos.Y = rectParent.Location.Y;

            this.Location = frmPos;
        }

        /// <summary>
        /// PVDファイルからデータ取得
        /// </summary>
        /// <param name="lUnitType">[in]制御CPUタイプ不明(0)/ワンボード(1)/二重化(2)</param>
        /// <param name="lProtocolType">[in]通信プロトコル65535:自局PCI、65288:直結CPU、65286:USB</param>
        /// <param name="lpszHostAddress">[in]接続処理：IP</param>                        
        /// <param name="lIONumber">[in]接続処理：10BaseT</param>                                            
        /// <param name="lTimeOut">[in]接続処理：タイムアウト値</param>                                           
        /// <param name="wRetryCnt">[in]接続処理：リトライ</param>                  
        /// <param name="multiSetting">[in]未使用</param>                                    
        /// <param name="portNumber">[in]通信できるポート番号（未使用）</param>                     
        /// <param name="baudRate">[in]接続処理：USB時に使用するBAUD（未使用）</param>                        
        /// <param name="destinationPortNumber">[in]接続処理：10BASE-T通信に使用する、送信側局IDまたは送信側ポート番号</param>
        /// <param name="axisData">[out]軸情報取得</param>
        /// <returns>エラーコード</returns>
        private int GetJsonAxisData(int    lUnitType,              int          lProtocolType, string lpszHostAddress, int       lIONumber,
                                    int    lTimeOut,               ushort       wRetryCnt,     int    multiSetting,   int       portNumber,
                                    int    baudRate,               int          destinationPortNumber,
                                    out AxisItemGroup axisData)
        {
            // Steps run in a fixed order: set connection info, connect, read the unit code,
            // recreate LabelManager, then read and merge each JSON file; any failing step returns
            // -999, except a failing ReadFile whose own code is returned.
            int iRetValue = 0;
            M2GUnitManager managerM2G = M2GUnitManager.GetInstance(m_m2GModel);

            InstanceListFileManager instanceListFileManager = new InstanceListFileManager();
            AxisItemGroup axisIventory = new AxisItemGroup();
            byte[] lpszJson = null;

            axisData = new AxisItemGroup();

            try
            {
                if (0 != (int)managerM2G.InputAssistSetCnctInfo(lUnitType, lProtocolType, lpszHostAddress, lIONumber, lTimeOut, wRetryCnt, multiSetting, portNumber, baudRate, destinationPortNumber))
                {
                    iRetValue = -999;
                    return iRetValue;
                }

                if (managerM2G.M2GConnect() == false)
                {
                    iRetValue = -999;
                    return iRetValue;
                }

                UInt32 unitCode = 0;
                if (managerM2G.GetUnitCode(out unitCode) == false)
                {
                    iRetValue = -999;
                    return iRetValue;
                }

                // Replaces the LabelManager built with unit code 0 by one for the connected unit
                // and refreshes the stored PVD error.
                LabelOperation.LabelManager.CreateInstace(unitCode);
                m_PVDerror = LabelManager.Instance.HasError;

                // Each listed file is read from standard RAM and its axis items are merged into
                // axisData; the loop stops at the first read or parse failure, keeping what
                // earlier files added.
                foreach (var fileName in InputAssistEnums.JsonFileNameList)
                {
                    iRetValue = (int)managerM2G.ReadFile(InputAssistEnums.PLCDriveNo.eSTANDARD_RAM, fileName, out lpszJson);
                    if (0 != iRetValue)
                    {
                        break;
                    }

                    if (!instanceListFileManager.ReadFromJsonData(lpszJson, out axisIventory))
                    {
                        iRetValue = -999;
                        break;
                    }

                    foreach(KeyValuePair<string, AxisItem> keyValue in axisIventory.AxisItemList)
                    {
                        axisData.AxisItemList.Add(keyValue.Key, keyValue.Value);
                    }
                }
            }
            catch
            {
                // Any exception from the device calls is reported as -999.
                iRetValue = -999;
            }
            finally
            {
                // The finally block closes the connection on every path, including the early
                // returns inside the try.
                if (managerM2G != null)
                {
                    managerM2G.M2GClose();
                }
            }
            return iRetValue;
        }

        /// <summary>
        /// ラベル入力アシスト画面表示
        /// </summary>
        /// <param name="callID">インスタンスID <see cref="GalleRex.Elvivia.LibGX.InstanceId"/></param>
        /// <param name="lUnitType">[in]制御CPUタイプ不明(0)/ワンボード(1)/二重化(2)</param>
        /// <param name="lProtocolType">[in]通信プロトコル65535:自局PCI、65288:直結CPU、65286:USB</param>
        /// <param name="lpszHostAddress">[in]接続処理：IP</param>                        
        /// <param name="lIONumber">[in]接続処理：10BaseT</param>                                            
        /// <param name="lTimeOut">[in]接続処理：ユニットタイムアウト値</param>                                           
        /// <param name="wRetryCnt">[in]接続処理：リトライ(未対応)</param>                  
        /// <param name="multiSetting">[in]未使用</param>                                    
        /// <param name="portNumber">[in]通信できるポート番号（未対応）</param>                     
        /// <param name="baudRate">[in]未使用</param>                        
        /// <param name="destinationPortNumber">[in]接続処理：10BASE-T通信に使用する、送信側局IDまたは送信側ポート番号</param>
        /// <param name="strFocus">フォーカス文字列</param>
        /// <param name="rectParent">親フォームの座標・サイズ <see cref="System.Drawing.Rectangle"/></param>
        /// <returns>関数復帰値</returns>
        public int ShowInputAssist(byte[] callID, 
                                   int    lUnitType, int lProtocolType, string lpszHostAddress, int lIONumber,
                                   int    lTimeOut, ushort wRetryCnt, int multiSetting, int portNumber,
                                   int    baudRate, int destinationPortNumber,
                                   string strFocus,        Rectangle rectParent)
        {
            // rtn stays 0 when no load is needed, and reloaded tells the caller below whether the
            // lists must be refilled.
            int rtn = 0;
            AxisItemGroup axisData;
            bool reloaded = false;

            // A stored PVD error blocks the screen; it is returned before any data is read.
            if (m_PVDerror != 0)
            {
                return m_PVDerror;
            }

            // Reference comparison: null or a different array instance reloads all data, while the
            // same instance reuses the current tableFileType.
            if (callID == null || callID != m_callID)
            {
                tableFileType = new List<TableAxisType>();
                axisData = new AxisItemGroup();
                reloaded = true;

                // A null or all-zero ID means reading from the device; an ID with any nonzero byte
                // is read through DataManager below instead.
                if (callID == null || !Array.Exists(callID, x => x != (byte)0))
                {
                    // 機器（M2G）から軸情報を読込
                    rtn = GetJsonAxisData(lUnitType, lProtocolType, lpszHostAddress, lIONumber, lTimeOut, wRetryCnt, multiSetting, portNumber, baudRate, destinationPortNumber, out axisData);
                }

                // DataManager's read result replaces rtn, and the ID is kept for the reuse check
                // above.
                if (callID != null)
                {
                    if (Array.Exists(callID, x => x != (byte)0))
                    {
                        // G(X) シミュで追加データを入力した場合に、データを反映させるためこの位置で読込
                        rtn = DataManager.GetInstance().GetAxisDataGXW(callID, out axisData);
                        // 読込失敗時は、同じインスタンスIDでも次回読み直すよう複製を保持する
                        m_callID = (rtn == 0) ? callID : (byte[])callID.Clone();
                    }
                }

                // MTシステム情報作成
                int cnt = 0;
                // MT_SYSTEM types are added first and whatever the read result, each with the
                // single system axis name, so the form can show these even when axis data could
                // not be read.
                foreach (KeyValuePair<string, PvdAxisType> item in LabelManager.Instance.PvdAxisType_LabelList)
                {
                    if (item.Value.Path == "MT_SYSTEM")
                    {
                        AxisItem AxisItem = new AxisItem();
                        AxisItem.Path = "MT_SYSTEM";
                        if (AxisItem.AxisNames != null)
                        {
                            AxisItem.AxisNames.Add(InputAssistEnums.MotionSysAxisName);
                        }
                        this.tableFileType.Add(new TableAxisType {
                            index = cnt,
                            name = item.Value.Name,
                            data = item.Value,
                            axisList = AxisItem
                        });
                        // cnt is shared by both loops, so every entry's index equals its position
                        // in tableFileType.
                        cnt++;
                    }
                }

                // G(X) のファイルからの作成
                if (rtn == 0)
                {
                    // Other axis types are added only after a successful read, in LabelManager's
                    // order, and only when the read data has axis items for that type's path.
                    foreach (KeyValuePair<string, PvdAxisType> item in LabelManager.Instance.PvdAxisType_LabelList)
                    {
                        if (axisData.AxisItemList.ContainsKey(item.Value.Path))
                        {
                            AxisItem AxisItem = axisData.AxisItemList[item.Value.Path];
                            this.tableFileType.Add(new TableAxisType { index = cnt, name = item.Value.Name, data = item.Value, axisList = AxisItem });
                            cnt++;
                        }
                    }
                }
            }

            // With no axis types at all the form stays hidden and -999 is returned.
            if (tableFileType.Count > 0)
            {
                // Shown modeless with the callback object as owner, which requires that object to
                // implement IWin32Window.
                this.Show((IWin32Window)m_callback);
                // Load fires only on the first Show, so later reloads refill the lists by calling
                // the handler directly; on the first call both run.
                if (reloaded)
                {
                    // 読み直した一覧を画面ロード時と同じく反映する
                    InputAssistForm_Load(this, EventArgs.Empty);
                }
                // The focus string is applied after the lists are filled, since it selects within
                // them.
                FocusChange(strFocus);
                FormPosition(rectParent);
            }
            else
            {
                return -999;
            }

            // Returns the PVD error, which GetJsonAxisData may have refreshed; 0 means the form is
            // shown.
            return m_PVDerror;
        }

        /// <summary>
        /// ラベル入力アシスト画面非表示
        /// </summary>
        public void HideInputAssist()
        {
            // The owner set by Show is cleared before hiding.
            this.Owner = null;
            this.Hide();
        }

        /// <summary>
        /// ラベル入力アシスト画面クローズ
        /// </summary>
        public void CloseInputAssist()
        {
            // Marks the close as intended so FormClosing does not convert it into a hide.
            m_closing = true;
            this.Close();
        }

        /// <summary>
        /// ユニット登録ソフト向け事後処理（ユニット登録ソフトへの中継処理）
        /// </summary>
        /// <param name="sender">イベント発火元 <see cref="System.Object"/></param>
        /// <param name="e">送信データ <see cref="GalleRex.Elvivia.MotionLabelInputAssist.InputAssistEventArgs"/></param>
        private void InputAssistDecided(object sender, InputAssistEventArgs e)
        {
            // Relays the registered label data to the callback.
            this.m_callback.InputAssistDecided(e);
        }
        #endregion
    }
}
