/*
 * Declares a disposable controller that shows, hides and closes the autocomplete list, passes keys
 * to it and decides the current row, plus a callback that receives the chosen item.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GalleRex.Elvivia.LoggingToolAutoComplete
{
    public interface IAutoCompleteController : IDisposable
    {
        int ShowAutoComplete( byte[] callID, string inputData, Point pt, uint labelMaxSize, Form owner );
        void HideAutoComplete();
        void CloseAutoComplete();
        bool AutoCompleteKeyDown(Keys inputKey);
        bool AutoCompleteIsVisible();
        void DecideCurrentRow();
    }

    public interface IAutoCompleteCallback
    {
        void AutoCompleteDecided(AutoCompleteDecidedEventArgs item);
    }
}
