namespace SyriRiaStoredDocument.CommandLine
{
    /// <summary>
    /// コマンドタイプ
    /// </summary>
    public enum SydalixCommandTpye
    {
        None,
        // コマンドオプション-h
        H,
        // コマンドオプション-w
        W,
        // コマンドオプション-l
        L,
        // コマンドオプション-t
        T,
        // コマンドオプション-c
        C,
        // コマンドオプション-m
        M,
        // コマンドオプション-e
        E
    }
}
