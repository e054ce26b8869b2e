/*
 * Carries the name and type of the row the user confirmed; the controller passes it unchanged to
 * the host callback.
 */
using System;

namespace GalleRex.Elvivia.LoggingToolAutoComplete
{
    public class AutoCompleteDecidedEventArgs : EventArgs
    {
        /// <summary>
        /// 現在選択されているアイテムの名前
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 現在選択されているアイテムの種別
        /// </summary>
        public string ItemType { get; set; }
    }
}
