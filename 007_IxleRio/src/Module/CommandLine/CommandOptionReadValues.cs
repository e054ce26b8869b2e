namespace IxleRio.Module.CommandLine
{
    /// <summary>
    /// コマンドオプションで受け取るエラーコード
    /// </summary>
    public static class CommandOptionReadValues
    {
        /// <summary>
        /// 形式が異なる
        /// </summary>
        public const int ERROR_CODE_OTHER_FORMAT = 3;

        /// <summary>
        /// サポート対象外
        /// </summary>
        public const int ERROR_CODE_NOT_SUPPORT = 4;

        /// <summary>
        /// 内容を報告済み
        /// </summary>
        public const int ERROR_CODE_CONTENTS_REPOTED = 6;

        /// <summary>
        /// INIバージョン不一致
        /// </summary>
        public const int ERROR_CODE_INI_VERSION_MISSMATCH = 9;
    }
}
