namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    #region 列挙型
    #region オブジェクト識別
    /// <summary>オブジェクト識別</summary>
    public enum LibraryIdType
    {
        /// <summary>識別子なし</summary>
        None = 0,
        /// <summary>ロガライブラリ(Data)</summary>
        Data = 1,
        /// <summary>ロガエクセルライブラリ(Excel)</summary>
        Excel = 2,
        /// <summary>ロガ通信ライブラリ(Communication)</summary>
        Communication = 3,
        /// <summary>ロガ設定ライブラリ(SettingFile)</summary>
        SettingFile = 4,
    }
    #endregion オブジェクト識別

    #region GUIアイコンビットID
    /// <summary>GUIアイコンビットID</summary>
    public enum GuiIconIdType
    {
        /// <summary>アイコンなし</summary>
        None = 0,
        /// <summary>エラー(ナイン) ※大きさが違う</summary>
        Error = 1,
        /// <summary>警告</summary>
        Warning = 2,
        /// <summary>情報(i)</summary>
        Information = 3,
        /// <summary>情報2(i) ※大きさが違う</summary>
        Information2 = 5,
        /// <summary>質問</summary>
        Question = 4,
    }
    #endregion GUIアイコンビットID
    #endregion 列挙型
}
