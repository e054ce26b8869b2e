namespace SyriRiaStoredDocument.CommandLine
{
    /// <summary>
    /// 格納マニュアル始動区分
    /// </summary>
    public enum ManualRegType
    {
        None,
        /// <summary>
        /// ファイルで指定
        /// </summary>
        REGFILE,         // ファイルで指定

        /// <summary>
        /// パスで指定
        /// </summary>
        REGPATH,         // パスで指定
        
        /// <summary>
        /// 階層で指定
        /// </summary>
        REGSUBP          // 階層で指定
    }
}
