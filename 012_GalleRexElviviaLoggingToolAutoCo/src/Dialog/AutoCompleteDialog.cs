/*
 * Shows a tool window that lists candidate rows in a grid and reports the row the user picks
 * through AutoCompleteDecided. Show stores the filter and column, moves the current cell to the
 * first row whose value starts with the filter (or with ever shorter prefixes of it), then sizes
 * the window to at most ten rows. m_bCursorMode is shared by every handler: in cursor mode the
 * selected row is drawn plainly with a gray outline and gets no tooltip. Otherwise normal
 * selection colours apply, and a tooltip with the row's details appears one second after the
 * selection settles. That tooltip is shown once, hidden, to measure it, then shown beside the
 * window and kept on screen by RelocateToolTip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalleRex.Elvivia.LoggingToolAutoComplete.Common;

namespace GalleRex.Elvivia.LoggingToolAutoComplete.Dialog
{
    public class AutoCompleteDialog : Form, IAutoComplete
    {
        /// <summary>
        /// Raw Win32 calls: the constructor sends a message to the tooltip window, and the tooltip
        /// code saves and restores a window value of the tooltip's parent form.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
        /// <summary>
        /// Value read from the tooltip parent in timer_Tick at index -4 and written back by
        /// HideTooltip; IntPtr.Zero means nothing is waiting to be restored.
        /// </summary>
        private IntPtr m_wndproc = IntPtr.Zero;
        /// <summary>
        /// True while the grid is in its outlined, tooltip-free display state; setViewRowMode sets
        /// it together with the selection colours, and setting DataSource turns it on.
        /// </summary>
        private bool m_bCursorMode;
        /// <summary>
        /// Prefix whose matching leading part DataGridView_CellPainting draws in red in column
        /// m_iColumn.
        /// </summary>
        private string m_szFilter;
        private int m_iColumn;
        private ToolTip m_toolTip;
        private Timer m_timer;
        /// <summary>
        /// Set only around the first ToolTip.Show in timer_Tick, so toolTip_Popup records the size
        /// and cancels that measuring popup.
        /// </summary>
        private bool m_bQueryTooTipSize;
        /// <summary>
        /// Form the tooltip was shown on; HideTooltip needs it to hide the tip and restore the
        /// saved window value, and null means no tooltip is up.
        /// </summary>
        private Control m_ctlTooltipParent;
        private Size m_toolTipSize;
        /// <summary>
        /// Copy of the grid's designer default style, reinstalled by setViewRowMode when clearing
        /// the style leaves null.
        /// </summary>
        private DataGridViewCellStyle m_standardCellStyle;
        private IContainer components;
        private UnFocusDataGridView m_dataGridView;

        /// <summary>
        /// Starts with an empty handler, so decideCurrentRow can raise it without a null check.
        /// </summary>
        public event AutoCompleteDecidedEventHandler AutoCompleteDecided = (s, e) => { };

        public AutoCompleteDialog()
        {
            this.InitializeComponent();
            // Cloned before the next two lines change the selection colours, so the saved style
            // keeps the original ones.
            this.m_standardCellStyle = this.m_dataGridView.DefaultCellStyle.Clone();

            // With selection colours equal to the normal colours, a selected row looks unselected
            // until setViewRowMode changes the style.
            this.m_dataGridView.DefaultCellStyle.SelectionBackColor = this.m_dataGridView.DefaultCellStyle.BackColor;
            this.m_dataGridView.DefaultCellStyle.SelectionForeColor = this.m_dataGridView.DefaultCellStyle.ForeColor;

            this.m_dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Timer and tooltip join components, so Dispose releases them with the form; the
            // interval is the delay between a selection and its tooltip.
            this.m_timer = new Timer(this.components);
            this.m_timer.Interval = 1000;
            this.m_timer.Tick += new EventHandler(this.timer_Tick);

            this.m_toolTip = new ToolTip(this.components);
            this.m_toolTip.Popup += new PopupEventHandler(this.toolTip_Popup);

            Type toolTipType = typeof(ToolTip);
            // Mono's ToolTip has no Handle property: its window is the private field tooltip_window
            IntPtr handle = toolTipType.GetProperty("Handle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) == null
                ? ((Control)toolTipType.GetField("tooltip_window", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(m_toolTip)).Handle
                : (IntPtr)toolTipType.InvokeMember("Handle",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty,
            null,
            m_toolTip,
            null);
            // Sends message 0x0418 with lParam 150 to the tooltip window found above.
            SendMessage(handle, 0x0418, IntPtr.Zero, (IntPtr)150);
        }

        #region IAutoCompleteDialog member

        public int RowCount
        {
            get
            {
                return this.m_dataGridView.RowCount;
            }
        }

        public int CurrentRow
        {
            get
            {
                // Throws if the grid has no current row, as when it holds no rows.
                return this.m_dataGridView.CurrentRow.Index;
            }
            set
            {
                // In cursor mode the passed index is ignored: the mode is left, the row already
                // current is kept and its tooltip is scheduled.
                int row = value;

                if (this.m_bCursorMode == true)
                {
                    this.setViewRowMode(false);
                    row = this.m_dataGridView.CurrentRow.Index;
                    this.ShowTooltip();
                }
                // Out-of-range indexes, including -1 and RowCount, are ignored.
                if (0 <= row && row < this.m_dataGridView.RowCount)
                {
                    // If the row is already current only the scroll position changes, so the row
                    // lies within the ten shown rows; otherwise setting CurrentCell selects it.
                    if ((this.m_dataGridView.CurrentCell != null)
                        && (this.m_dataGridView.CurrentCell.RowIndex == row))
                    {
                        if (-1 != this.m_dataGridView.FirstDisplayedScrollingRowIndex)
                        {
                            if (this.m_dataGridView.FirstDisplayedScrollingRowIndex > row)
                            {
                                this.m_dataGridView.FirstDisplayedScrollingRowIndex = row;
                                return;
                            }
                            // Example: with 30 rows dispCount is 10; if the first shown row is 5
                            // and row is 17, 5 + 9 < 17, so the first shown row becomes 17 - 9 = 8
                            // and row 17 sits at the bottom.
                            int dispCount = Math.Min(this.m_dataGridView.Rows.Count, 10);
                            if (this.m_dataGridView.FirstDisplayedScrollingRowIndex + (dispCount - 1) < row)
                            {
                                this.m_dataGridView.FirstDisplayedScrollingRowIndex = row - (dispCount - 1);
                                return;
                            }
                        }
                    }
                    else
                    {
                        this.m_dataGridView.CurrentCell = this.m_dataGridView[this.KeyColumn, row];
                    }
                }
            }
        }
        public bool IsDestruct
        {
            get
            {
                return this.IsDisposed;
            }
        }
        public bool IsVisible
        {
            get
            {
                return this.Visible;
            }
        }
        public int KeyColumn
        {
            get
            {
                // Column 1 holds the item name read by CurrentValue and decideCurrentRow; column 2
                // holds the item type.
                return 1;
            }
        }
        public object DataSource
        {
            set
            {
                // New data starts in cursor mode, so selection changes while it loads schedule no
                // tooltip.
                this.m_bCursorMode = true;
                this.m_dataGridView.DataSource = value;
            }
        }
        public AutoCompleteDecidedEventArgs CurrentValue
        {
            get
            {
                // A null name or a non-string type in the current row makes this getter throw.
                AutoCompleteDecidedEventArgs item = new AutoCompleteDecidedEventArgs();
                item.ItemName = this.m_dataGridView.CurrentRow.Cells[this.KeyColumn].Value.ToString();
                item.ItemType = (string)this.m_dataGridView.CurrentRow.Cells[2].Value;
                return item;
            }
        }
        public bool IsCursorMode
        {
            get
            {
                return this.m_bCursorMode;
            }
        }
        public void Initialize()
        {
            // Leaves the dialog empty until DataSource and Show are called again.
            this.m_szFilter = null;
            this.m_dataGridView.DataSource = null;
        }
        /// <summary>
        /// Order matters: cursor mode is cleared so CurrentRow = 0 takes the index literally, and
        /// the filter is stored before setMatchRow, which may switch cursor mode back on. Sizing
        /// follows Show because it measures displayed cells.
        /// </summary>
        public void Show(string filter, int iColumn, Form owner)
        {
            this.HideTooltip();
            this.m_bCursorMode = false;
            // Selecting row 0 first means a search that matches nothing still leaves row 0
            // current.
            this.CurrentRow = 0;
            this.m_szFilter = filter;
            this.m_iColumn = iColumn;
            this.setMatchRow(filter, iColumn);
            this.Owner = owner;
            // ShowWithoutActivation makes this show the window without activating it.
            this.Show();
            this.resizeAutoComplete();
            // Scrolls so the matched row is the top row shown.
            this.m_dataGridView.FirstDisplayedScrollingRowIndex = this.m_dataGridView.CurrentRow.Index;
        }
        public void HideDialog()
        {
            this.Hide();
        }
        public void CloseDialog()
        {
            this.Close();
        }
        /// <summary>
        /// Leaves cursor mode first so the CurrentRow setter uses the passed index. Example: with
        /// 10 rows displayed, current row 25 moves to 16 and becomes the top row; current row 5
        /// goes to 0.
        /// </summary>
        public void scrollPageUp()
        {
            this.setViewRowMode(false);
            int firstrow = this.m_dataGridView.FirstDisplayedScrollingRowIndex;
            int displayrows = this.m_dataGridView.DisplayedRowCount(true);
            if (0 < this.CurrentRow - displayrows + 1)
            {
                this.CurrentRow = this.CurrentRow - displayrows + 1;
            }
            else
            {
                this.CurrentRow = 0;
            }
            this.m_dataGridView.FirstDisplayedScrollingRowIndex = this.CurrentRow;
        }
        /// <summary>
        /// The current row first becomes the top row, then the cursor moves displayrows - 1
        /// further, clamped to the last row. Example: 30 rows with 10 fully shown; from row 12, 29
        /// &gt; 21 so it moves to 21; from row 25, 29 &gt; 34 fails, so it moves to 29.
        /// </summary>
        public void scrollPageDown()
        {
            this.setViewRowMode(false);
            int currow = this.m_dataGridView.FirstDisplayedScrollingRowIndex;
            int displayrows = this.m_dataGridView.DisplayedRowCount(false) ;
            this.m_dataGridView.FirstDisplayedScrollingRowIndex = this.CurrentRow;
            if (this.m_dataGridView.RowCount - 1 > this.CurrentRow + (displayrows - 1))
            {
                this.CurrentRow = this.CurrentRow + (displayrows - 1);
            }
            else
            {
                this.CurrentRow = this.m_dataGridView.RowCount - 1;
            }
        }
        /// <summary>
        /// pt is a screen point: the window is shifted left to fit the right edge of that point's
        /// screen, then right to fit its left edge, and if it would pass the bottom it is placed
        /// above pt by its height plus 20 pixels.
        /// </summary>
        public void MoveToFit(Point pt)
        {
            Point ptOnScreen = pt;
            Screen screen = Screen.FromPoint(pt);
            if (ptOnScreen.X + Bounds.Width > screen.Bounds.Right)
            {
                ptOnScreen.X = screen.Bounds.Right - Bounds.Width;
            }
            if (ptOnScreen.X < screen.Bounds.Left)
            {
                ptOnScreen.X = screen.Bounds.Left;
            }
            if (ptOnScreen.Y + Bounds.Height > screen.Bounds.Bottom)
            {
                ptOnScreen.Y = ptOnScreen.Y - Bounds.Height - 20;
            }
            Location = ptOnScreen;
        }
        /// <summary>
        /// Column indexes beyond the grid's columns are ignored.
        /// </summary>
        public void SetColumnVisibility(int iCol, bool bShow)
        {
            if (this.m_dataGridView.ColumnCount > iCol)
            {
                this.m_dataGridView.Columns[iCol].Visible = bShow;
            }
        }
        /// <summary>
        /// Edges count as outside, so a point on the window's boundary returns false; Location and
        /// Size of a top-level form are screen coordinates.
        /// </summary>
        public bool IsMouseInAutoDialog(Point mousePoint)
        {
            bool b = true;
            if ((mousePoint.X <= this.Location.X) || (mousePoint.X >= this.Location.X + this.Size.Width))
            {
                b = false;
            }
            else if ((mousePoint.Y <= this.Location.Y) || (mousePoint.Y >= this.Location.Y + this.Size.Height))
            {
                b = false;
            }
            return b;
        }

        public void ChangeFontInControl(string fontName)
        {
            // Changes only the dialog's direct children, that is the grid; the form's own font
            // stays.
            FontSizeAdjustment.ChangeFontInControl(this, fontName);
        }
        #endregion

        #region event handler

        /// <summary>
        /// Each time the window appears it is resized to the current rows; hiding it cancels any
        /// pending or shown tooltip.
        /// </summary>
        private void AutoCompleteDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.resizeAutoComplete();
            }
            else
            {
                this.HideTooltip();
            }
        }
        private void DataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Only in cursor mode, where the selected row has no highlight, is that row outlined
            // in dark gray across the visible columns, shifted by horizontal scrolling.
            if (this.m_bCursorMode && ((e.State & DataGridViewElementStates.Selected) != 0))
            {
                DataGridView dataGridView = (DataGridView)sender;
                int headerWidth = (dataGridView.RowHeadersVisible ? dataGridView.RowHeadersWidth : 0) - dataGridView.HorizontalScrollingOffset;
                int columnsWidth = dataGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
                Rectangle rowBounds = new Rectangle(headerWidth, e.RowBounds.Top, columnsWidth - 1, e.RowBounds.Height - 2);
                e.Graphics.DrawRectangle(Pens.DarkGray, rowBounds);
            }
        }

        private void DataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Removes the grid's focus rectangle, so only the outline above can mark the row.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }
        /// <summary>
        /// A click on a real row, not the header row -1, leaves cursor mode and schedules the
        /// tooltip.
        /// </summary>
        private void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((0 <= e.RowIndex) && (this.m_dataGridView.RowCount > e.RowIndex))
            {
                this.setViewRowMode(false);
                this.ShowTooltip();
            }
        }
        /// <summary>
        /// Raises AutoCompleteDecided for the current row, which the first click of the
        /// double-click has already selected.
        /// </summary>
        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((0 <= e.RowIndex) && (this.m_dataGridView.RowCount > e.RowIndex))
            {
                this.decideCurrentRow();
            }
        }
        /// <summary>
        /// For the filter column the cell is painted normally, then the part of its text matching
        /// the filter is drawn again in red on top, raised 4 pixels. Example: filter "ab" on "Abc"
        /// draws "Ab" in red.
        /// </summary>
        private void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.ColumnIndex == this.m_iColumn) && (-1 != e.RowIndex))
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                string val = e.Value as string;
                string backColor = null;
                if (val != null && val.StartsWith(this.m_szFilter, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Takes the cell's own characters, so the red text keeps the cell's letter
                    // case.
                    backColor = val.Substring(0, this.m_szFilter.Length);
                }
                else
                {
                    backColor = "";
                }

                Rectangle rc = e.CellBounds;
                rc.Offset(0, -4);
                TextRenderer.DrawText(e.Graphics, backColor + " ", e.CellStyle.Font,
                    rc,
                    Color.Red,
                    TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis);
                // Marks the cell as painted so the grid does not paint over the red prefix.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Marking the event handled stops the grid auto-sizing a column on a divider double-click,
        /// keeping the widths resizeAutoComplete set.
        /// </summary>
        private void DataGridView_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// Message number 33 is answered with result 3 and not passed on; every other message goes
        /// to the base form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 33)
            {
                m.Result = (IntPtr)3;
                return;
            }
            base.WndProc(ref m);
        }

        #region Form property
        /// <summary>
        /// The form appears without being activated, so the window that had focus keeps it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region implements

        /// <summary>
        /// Unlike CurrentValue this calls ToString on the type cell, so any non-null type value
        /// works.
        /// </summary>
        public void decideCurrentRow()
        {
            AutoCompleteDecided(this, new AutoCompleteDecidedEventArgs()
            {
                ItemName=this.m_dataGridView.CurrentRow.Cells[this.KeyColumn].Value.ToString(),
                ItemType= this.m_dataGridView.CurrentRow.Cells[2].Value.ToString()
            });
        }

        /// <summary>
        /// Height fits up to ten rows at row 0's height, plus the header when shown and two
        /// borders. Width sums the visible columns after auto-sizing each and capping it with
        /// AutoCompleteEnums.ColumnMaximumWidth, plus a scroll bar when there are more than ten
        /// rows. Example: 4 rows of 21 pixels give an 84-pixel grid. Needs at least one row, since
        /// Rows[0] is read.
        /// </summary>
        private void resizeAutoComplete()
        {
            int height = this.m_dataGridView.Rows[0].Height * Math.Min(this.m_dataGridView.Rows.Count, 10);
            if (this.m_dataGridView.ColumnHeadersVisible)
            {
                height = height + this.m_dataGridView.ColumnHeadersHeight;
            }
            this.Height = height + SystemInformation.BorderSize.Height * 2;
            this.m_dataGridView.Height = height;

            // Setting the minimum before auto-sizing keeps the name column at 100 pixels or more
            // even when its text is short.
            this.m_dataGridView.Columns[this.KeyColumn].MinimumWidth = 100;
            this.m_dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            int width = 0;
            foreach (DataGridViewColumn col in this.m_dataGridView.Columns)
            {
                if (col.Visible)
                {
                    col.Width = Math.Min(col.Width, AutoCompleteEnums.ColumnMaximumWidth[col.Index]);
                    width = width + col.Width;
                }
            }
            if (10 < this.m_dataGridView.Rows.Count)
            {
                width = width + SystemInformation.VerticalScrollBarWidth;
            }
            this.Width = width + SystemInformation.BorderSize.Width * 2;
            this.m_dataGridView.Width = width;
        }

        /// <summary>
        /// Finds the first row whose iColumn value starts with target, ignoring case. An exact
        /// match leaves cursor mode and schedules the tooltip; a longer match stays in cursor mode.
        /// With no match, target loses its last character until a row matches, stopping at one
        /// character. Example: "abx" against "abc" and "abd" fails, then "ab" selects "abc". Every
        /// cell in iColumn must hold a non-null string, since its value is used directly.
        /// </summary>
        private void setMatchRow(string target, int iColumn)
        {
            // The same lazy sequence is searched again for each shortened prefix.
            IEnumerable<DataGridViewRow> collection = this.m_dataGridView.Rows.Cast<DataGridViewRow>();
            DataGridViewRow row = collection.FirstOrDefault(
                x => (x.Cells[iColumn].Value as string).StartsWith(target, true, null));
            if (row != null)
            {
                bool b = string.Compare(target, row.Cells[iColumn].Value as string, true) == 0;
                this.setViewRowMode(b == false);
                if (b)
                {
                    this.ShowTooltip();
                }
                this.m_dataGridView.CurrentCell = row.Cells[iColumn];
            }
            else
            {
                this.setViewRowMode(true);
                // Stops at one character, so the prefix is never shortened to an empty string, and
                // a one-character target is not shortened at all.
                while (1 < target.Length)
                {
                    target = target.Remove(target.Length - 1);
                    row = collection.FirstOrDefault(
                        x => (x.Cells[iColumn].Value as string).StartsWith(target, true, null));
                    if (row != null)
                    {
                        this.m_dataGridView.CurrentCell = row.Cells[iColumn];
                        break;
                    }
                }
            }
            // Header visual styles are turned off so the gray header text of columns 2 and 3 takes
            // effect.
            this.m_dataGridView.EnableHeadersVisualStyles = false;
            this.m_dataGridView.Columns[2].HeaderCell.Style.ForeColor = Color.Gray;
            this.m_dataGridView.Columns[3].HeaderCell.Style.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Cursor mode selects with a white background and black text, leaving the outline from
        /// DataGridView_RowPostPaint as the only mark; leaving it drops these custom selection
        /// colours.
        /// </summary>
        private void setViewRowMode(bool bCursor)
        {
            if (bCursor)
            {
                this.m_bCursorMode = true;
                this.m_dataGridView.DefaultCellStyle.SelectionBackColor = Color.White;
                this.m_dataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
            }
            else
            {
                this.m_bCursorMode = false;
                this.m_dataGridView.DefaultCellStyle = null;
                // Mono's DataGridView keeps the null where .NET goes back to its standard style
                if (this.m_dataGridView.DefaultCellStyle == null)
                {
                    this.m_dataGridView.DefaultCellStyle = this.m_standardCellStyle.Clone();
                }
            }
        }

        /// <summary>
        /// During the measuring Show, records the size the tooltip would take and cancels it, so
        /// timer_Tick can place the real one using that size.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            if (this.m_bQueryTooTipSize)
            {
                this.m_toolTipSize = e.ToolTipSize;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stops itself, so each ShowTooltip call gives at most one tick. Builds the text from
        /// every string cell of the selected row, one per line, and places it beside the dialog at
        /// the selected cell's top.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.m_timer.Stop();
            if (0 < this.m_dataGridView.SelectedCells.Count)
            {
                int row = this.m_dataGridView.SelectedCells[0].RowIndex;
                int iCol = this.m_dataGridView.SelectedCells[0].ColumnIndex;
                Rectangle rc = this.m_dataGridView.GetCellDisplayRectangle(iCol, row, true);
                Point pos = this.m_dataGridView.PointToScreen(new Point(rc.Left, rc.Top));
                // X is replaced so the tip starts just past the dialog's right edge; Y stays at
                // the cell's top.
                pos.X = this.Bounds.Right + (SystemInformation.BorderSize.Width * 2);

                // FindForm called on a form returns that form, so the tooltip is shown on this
                // dialog.
                this.m_ctlTooltipParent = this.FindForm();
                if (this.m_ctlTooltipParent == null)
                {
                    return;
                }
                // Saves the form's value at index -4 so HideTooltip can write it back.
                this.m_wndproc = GetWindowLong(this.m_ctlTooltipParent.Handle, -4);
                string data = "";
                foreach ( var cell in this.m_dataGridView.Rows[row].Cells )
                {
                    // Non-string cells, such as numbers or nulls, are skipped. Example: cells
                    // "foo", 3 and "bar" give "foo\r\nbar".
                    string s = (cell as DataGridViewCell).Value as string;
                    if (s != null)
                    {
                        if (!string.IsNullOrEmpty(data))
                        {
                            data = data + "\r\n";
                        }
                        data = data + s;
                    }
                }

                // This first Show only measures: toolTip_Popup stores m_toolTipSize and cancels
                // it. The visible Show uses the relocated screen point converted to the form's
                // client coordinates, and both are given 5000 milliseconds.
                this.m_bQueryTooTipSize = true;
                this.m_toolTip.Show(data, this.m_ctlTooltipParent, default(Point), 5000 );
                this.m_bQueryTooTipSize = false;
                this.m_toolTip.Show(data, this.m_ctlTooltipParent,
                    this.m_ctlTooltipParent.PointToClient( RelocateToolTip(new Rectangle(pos, this.m_toolTipSize), this) ), 5000);
            }
        }

        /// <summary>
        /// If the tip's right edge falls outside the screen holding the control's top-left corner,
        /// the tip moves to the control's left side; if its bottom falls outside, it is lifted to
        /// end at the screen bottom. Example: on a 1920-pixel-wide screen, a 300-pixel tip starting
        /// at 1800 ends at 2100, so it moves left of the dialog. If no screen is found, the point
        /// is returned unchanged.
        /// </summary>
        private Point RelocateToolTip(Rectangle rect, Control ctrl)
        {
            Point pos = rect.Location;
            Screen screen = ScreenPosition.FindScreen(ctrl.Bounds.Location);
            if (screen != null)
            {
                Point screenLoc = screen.Bounds.Location;
                Size screenSize = screen.Bounds.Size;
                if ((screenLoc.X > rect.Right) || (rect.Right > (screenLoc.X + screenSize.Width)))
                {
                    pos.X = ctrl.Bounds.Left - rect.Width - (SystemInformation.BorderSize.Width * 2);
                }
                if ((screenLoc.Y > rect.Bottom) || (rect.Bottom > (screenLoc.Y + screenSize.Height)))
                {
                    pos.Y = screen.Bounds.Bottom - rect.Height - (SystemInformation.BorderSize.Height * 2);
                }
            }
            return pos;
        }

        /// <summary>
        /// Every selection change cancels the pending or shown tooltip; a new one is scheduled only
        /// while the window is visible and outside cursor mode.
        /// </summary>
        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.HideTooltip();
            if ((this.Visible) && (!this.m_bCursorMode))
            {
                this.ShowTooltip();
            }
        }

        /// <summary>
        /// Only starts the timer; timer_Tick shows the tip after the interval if a cell is still
        /// selected then.
        /// </summary>
        private void ShowTooltip()
        {
            if (0 < this.m_dataGridView.SelectedCells.Count)
            {
                this.m_timer.Start();
            }
        }

        /// <summary>
        /// With no tooltip up only the timer is stopped; otherwise the tip is hidden, and the saved
        /// window value is written back once and cleared.
        /// </summary>
        private void HideTooltip()
        {
            this.m_timer.Stop();
            if (this.m_ctlTooltipParent != null)
            {
                this.m_toolTip.Hide(this.m_ctlTooltipParent);
                if (IntPtr.Zero != this.m_wndproc)
                {
                    AutoCompleteDialog.SetWindowLong(m_ctlTooltipParent.Handle, -4, m_wndproc);
                    this.m_wndproc = IntPtr.Zero;
                }
                this.m_ctlTooltipParent = null;
            }
        }

        #endregion

        /// <summary>
        /// Disposing components also disposes the timer and tooltip the constructor created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the form through its anchors, hides row and column headers, allows no
        /// edits or row changes and selects one full row at a time. The form is a manually
        /// positioned tool window kept out of the taskbar; resizeAutoComplete replaces the sizes
        /// set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_dataGridView = new UnFocusDataGridView();
            ((ISupportInitialize)(this.m_dataGridView)).BeginInit();
            this.SuspendLayout();
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.AllowUserToResizeRows = false;
            this.m_dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_dataGridView.BackgroundColor = SystemColors.Window;
            this.m_dataGridView.BorderStyle = BorderStyle.None;
            this.m_dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.m_dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_dataGridView.ColumnHeadersVisible = false;
            this.m_dataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.m_dataGridView.GridColor = SystemColors.ActiveBorder;
            this.m_dataGridView.Location = new Point(0, 0);
            this.m_dataGridView.MultiSelect = false;
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.RowHeadersVisible = false;
            this.m_dataGridView.RowTemplate.Height = 21;
            this.m_dataGridView.ScrollBars = ScrollBars.Vertical;
            this.m_dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridView.Size = new Size(1, 1);
            this.m_dataGridView.TabIndex = 0;
            this.m_dataGridView.CellClick += new DataGridViewCellEventHandler(this.DataGridView_CellClick);
            this.m_dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.DataGridView_CellDoubleClick);
            this.m_dataGridView.CellPainting += new DataGridViewCellPaintingEventHandler(this.DataGridView_CellPainting);
            this.m_dataGridView.ColumnDividerDoubleClick += new DataGridViewColumnDividerDoubleClickEventHandler(this.DataGridView_ColumnDividerDoubleClick);
            this.m_dataGridView.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.DataGridView_RowPostPaint);
            this.m_dataGridView.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.DataGridView_RowPrePaint);
            this.m_dataGridView.SelectionChanged += new EventHandler(this.DataGridView_SelectionChanged);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(439, 122);
            this.ControlBox = false;
            this.Controls.Add(this.m_dataGridView);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "AutoCompleteDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.VisibleChanged += new EventHandler(this.AutoCompleteDialog_VisibleChanged);
            ((ISupportInitialize)(this.m_dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
