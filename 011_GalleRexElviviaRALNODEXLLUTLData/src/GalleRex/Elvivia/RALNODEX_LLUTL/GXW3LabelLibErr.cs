namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// GXW3ラベルライブラリ エラーコード
    /// </summary>
    public enum GXW3LabelLibErr
    {
        /// <summary>正常終了</summary>
        NO_ERR = 0,
    }
}
