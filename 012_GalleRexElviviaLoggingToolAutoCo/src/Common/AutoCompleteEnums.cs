/*
 * Shared constants for the auto-complete feature: return codes, the label object types sent with a
 * lookup, data-table column indexes, dialog and tooltip sizing values, and Win32 window-message
 * constants.
 */
namespace GalleRex.Elvivia.LoggingToolAutoComplete.Common
{
    /// <summary>
    /// Success is 0 and -999 is the code GXW3ProjectAccessor and LabelData return on internal
    /// failure; GetTokenData picks 4 or 2048 as ObjectType.
    /// </summary>
    public static class AutoCompleteEnums
    {
        /// <summary>エラーなし</summary>
        public const int CALL_SUCCESS = 0;
        /// <summary> プログラムのプログラムラベルのラベルアサインメントが取得できる</summary>
        public const int GXW3CALL_OBJ_POU_PRG_LABEL = 4;
        /// <summary>グローバルラベルのラベルアサインメントが取得できる</summary>
        public const int GXW3CALL_OBJ_GLOBAL_LABEL = 2048;
        /// <summary> なんか内部エラーを起こしてる</summary>
        public const int CALL_ERROR_INTERNAL = -999;
        /// <summary>データの列</summary>
        public enum AutoCompleteDataColumns
        {
            /// <summary>
            /// These indexes match the column order built by LabelData.CreateDataTable;
            /// ResultColumn returns Name, index 1.
            /// </summary>
            Icon = 0,
            Name = 1,
            DataType = 2,
            Comment = 3
        }

        /// <summary>最大表示行数</summary>
        public const int MaxRows = 10;
        /// <summary>LHS列の最小幅</summary>
        public const int KeyColumnMinimumWidth = 100;
        /// <summary>
        /// 列幅最大値(ラベル名と同じ文字数は考慮してない)
        /// </summary>
        public static readonly int[] ColumnMaximumWidth = { 20, 200, 200, 200, 200 };
        /// <summary>win32message</summary>
        public const int WM_MOUSEACTIVATE = 0x21;
        /// <summary>win32message</summary>
        public const int MA_NOACTIVATE = 3;
        /// <summary>コメントツールチップの最大幅（RALNODEX-GXW3-J仕様書記載40文字）</summary>
        /// <remarks>このツールチップは単一行、折り返しなしなので40文字以内はすべて1行で表示される</remarks>
        public const int TooltipWidth = 150;
        /// <summary>コメントツールチップの表示指示後、実際に表示されるまでの遅延</summary>
        public const int TooltipPopupDelay = 1000;
        /// <summary>コメントツールチップの表示開始後、消えるまでの時間</summary>
        public const int TooltipDuration = 5000;
        /// <summary>For accessing system-internal WndProc()</summary>
        public const int GWL_WNDPROC = -4;
    }
}
