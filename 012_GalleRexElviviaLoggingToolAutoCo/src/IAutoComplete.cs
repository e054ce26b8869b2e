/*
 * Declares the operations of an autocomplete candidate list window: filling it through DataSource,
 * showing it filtered, moving and paging the current row, positioning it, and hiding or closing
 * it. A chosen row is delivered as AutoCompleteDecidedEventArgs through AutoCompleteDecided, which
 * decideCurrentRow raises.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GalleRex.Elvivia.LoggingToolAutoComplete
{
    public delegate void AutoCompleteDecidedEventHandler(object sender, AutoCompleteDecidedEventArgs e);

    public interface IAutoComplete
    {
        int RowCount { get; }
        int CurrentRow { get; set; }
        bool IsDestruct { get; }
        bool IsVisible { get ;}
        int KeyColumn { get; }
        object DataSource { set; }
        AutoCompleteDecidedEventArgs CurrentValue { get; }
        bool IsCursorMode { get; }

        event AutoCompleteDecidedEventHandler AutoCompleteDecided;

        void Initialize();
        void decideCurrentRow();
        void Show(string filter, int iColumn, Form owner );
        void HideDialog();
        void CloseDialog();
        void scrollPageUp();
        void scrollPageDown();
        void MoveToFit(Point pt);
        void SetColumnVisibility(int iCol, bool bShow);
        bool IsMouseInAutoDialog(Point mousePoint);
        void ChangeFontInControl(string fontName);
    }
}
