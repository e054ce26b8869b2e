/*
 * Parses the -m option, which chooses how the stored-document path is interpreted. The text after
 * the first colon is compared, ignoring case, against the names of the three modes. Anything else
 * records error code 100 and leaves ManualRegType at None.
 */
namespace SyriRiaStoredDocument.CommandLine
{
    /// <summary>
    /// コマンドオプション-m
    /// </summary>
    public class SydalixCommandM : AbsSydalixCommand
    {
        public SydalixCommandM(string argument) : base(argument)
        {
            SydalixCommandType = SydalixCommandTpye.M;
        }

        /// <summary>
        /// 格納マニュアル始動区分
        /// </summary>
        public ManualRegType ManualRegType { get; private set; }

        protected override void CheckCommandValue()
        {
            string[] parts = Command.Split(':');
            if (parts.Length < 2)
            {
                // エラー処理
                SetErrorCode(100);
                return;
            }
            string split = parts[1];
            // Lower-casing makes "-M:RegFile" and "-m:regfile" equivalent.
            split = split.ToLower();

            if (split == "regfile")
            {
                ManualRegType = ManualRegType.REGFILE;
                return;
            }

            if (split == "regpath")
            {
                ManualRegType = ManualRegType.REGPATH;
                return;
            }

            if (split == "regsubp")
            {
                ManualRegType = ManualRegType.REGSUBP;
                return;
            }
         

            // エラー処理
            SetErrorCode(100);
        }
    }
}
