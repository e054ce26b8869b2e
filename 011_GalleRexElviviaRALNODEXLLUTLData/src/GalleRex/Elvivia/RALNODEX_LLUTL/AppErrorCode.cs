/*
 * Holds an error code as six 16-bit parts, three on the GUI side and three on the library side.
 * The constructor sets none of them, so each part starts at 0.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーションエラーコードクラス
    /// </summary>
    public class AppErrorCode
    {
        /// <summary>GUIアイコンビットID(GuiIconIdType)</summary>
        protected ushort _guiIconId;
        /// <summary>GUI画面ID</summary>
        protected ushort _guiScreenId;
        /// <summary>GUIオリジナルコード</summary>
        protected ushort _guiUniqueCode;
        /// <summary>ライブラリID(LibraryIdType)</summary>
        protected ushort _libraryId;
        /// <summary>ライブラリ機能コード</summary>
        protected ushort _libraryFunctionId;
        /// <summary>ライブラリオリジナルコード</summary>
        protected ushort _libraryUniqueCode;

        /// <summary>
        /// クラスを初期化する
        /// </summary>
        public AppErrorCode()
        {
        }

        /// <summary>
        /// GUIアイコンビットID
        /// </summary>
        public ushort GuiIconId
        {
            // Only the GUI icon ID has a property; the other five parts can be read and set only
            // from derived classes.
            get { return _guiIconId; }
            set { _guiIconId = value; }
        }
    }
}
