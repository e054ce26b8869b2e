/*
 * A grid that cannot take focus by default, so clicking it leaves focus where it was;
 * SetSelectStyle turns that ability on or off.
 */
using System.Windows.Forms;

namespace GalleRex.Elvivia.LoggingToolAutoComplete.Dialog
{
    public class UnFocusDataGridView : DataGridView
    {
        public UnFocusDataGridView()
        {
            this.SetStyle( ControlStyles.Selectable, false );
        }

        public void SetSelectStyle( bool enable )
        {
            this.SetStyle(ControlStyles.Selectable, enable);
        }
    }
}
