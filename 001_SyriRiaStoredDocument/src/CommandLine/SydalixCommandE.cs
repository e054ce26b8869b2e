/*
 * Parses the -e option into a path and classifies it as a file path or a directory path. The test
 * is whether it has an extension, followed by an existence check. CheckCommandMValue then compares
 * that classification with the mode chosen by -m. Problems are recorded as error code 100 through
 * the base class instead of being thrown.
 */
using System.IO;

namespace SyriRiaStoredDocument.CommandLine
{
    public class SydalixCommandE : AbsSydalixCommand
    {
        public SydalixCommandE(string argumet): base(argumet)
        {
            SydalixCommandType = SydalixCommandTpye.E;
        }

        public string Path { get; private set; }

        public bool IsFilePath { get; private set; }

        public bool IsDirectoryPath { get; private set; }

        protected override void CheckCommandValue()
        {
            // The whole argument is lower-cased before "-e:" is removed, so Path is lower case;
            // "-E:C:\Docs\a.pdf" gives "c:\docs\a.pdf". Replace removes every occurrence of "-e:",
            // not only the leading one.
            string value = Command.ToLower();
            Path = value.Replace("-e:", "");

            // 文字数が1024文字を超えていた場合、エラーとする
            if (Path.Length > 1024)
            {
                // エラー処理
                SetErrorCode(100);
            }

            // 指定されたパスが拡張子を持っていない場合ディレクトリパスとみなす
            if (System.IO.Path.GetExtension(Path) == "")
            {
                IsDirectoryPath = true;

                // ディレクトリパスへの変換が行えたか確認する
                if (!Directory.Exists(Path))
                {
                    // エラー処理
                    SetErrorCode(100);
                }

                // Returning here leaves IsFilePath false for directory paths, so the two flags are
                // never both true.
                return;
            }
            
            IsFilePath = true;

            // ファイルパスへの変換が行えたか確認する
            if (!File.Exists(Path))
            {
                // エラー処理
                SetErrorCode(100);

            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="commandM"></param>
        public void CheckCommandMValue(SydalixCommandM commandM)
        {
            // With no -m option yet, the error is recorded and no mode comparison is made.
            if (commandM == null)
            {
                // エラー処理
                SetErrorCode(100);
                return;
            }

            // REGFILE needs a file path, while REGPATH and REGSUBP both need a directory path.
            if (commandM.ManualRegType == ManualRegType.REGFILE)
            {
                if (!IsFilePath)
                {
                    // エラー処理
                    SetErrorCode(100);
                }
            }

            if (commandM.ManualRegType == ManualRegType.REGPATH)
            {
                if (!IsDirectoryPath)
                {
                    // エラー処理
                    SetErrorCode(100);
                }
            }

            if (commandM.ManualRegType == ManualRegType.REGSUBP)
            {
                if (!IsDirectoryPath)
                {
                    // エラー処理
                    SetErrorCode(100);
                }
            }
        }


    }
}
