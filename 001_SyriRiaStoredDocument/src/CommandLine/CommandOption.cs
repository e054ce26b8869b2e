/*
 * Reads the startup arguments into option objects and says whether the stored-document path they
 * give can be used. Each argument is checked against the -h, -m and -e prefixes and turned into
 * its SydalixCommand object, and -e is re-checked against the current -m after every argument.
 * StroedDocumentPatExists then checks the chosen mode against the file system, and
 * GetStoredDocumentPath hands the -e path back to the caller.
 */
using System;
using System.IO;

namespace SyriRiaStoredDocument.CommandLine
{
    internal class CommandOption
    {
        /// <summary>
        /// 起動時のコマンドライン
        /// </summary>
        private string[] _args;

        /// <summary>
        /// コマンドオプションの指定が成功したかの判定
        /// </summary>
        private bool _isArgument;

        /// <summary>
        /// コマンドオプション-h
        /// </summary>
        private SydalixCommandH _commandH;

        /// <summary>
        /// コマンドオプション-m
        /// </summary>
        private SydalixCommandM _commandM;

        /// <summary>
        /// コマンドオプション-e
        /// </summary>
        private SydalixCommandE _commandE;


        private string _argsString = "";


        /// <summary>
        /// A null array skips parsing entirely: Args stays null, ArgsString stays empty and
        /// IsArgument stays false.
        /// </summary>
        public CommandOption(string[] args)
        {
            // コマンドオプションが指定されていない場合、処理を終了する
            if (args == null)
            {
                return;
            }

            SetCommandLine(args);
        }



        /// <summary>
        /// 起動時のコマンドライン
        /// </summary>
        public string[] Args
        {
            get
            {
                return _args;
            }
        }



        /// <summary>
        /// 起動力時のコマンドラインを文字列で表現したもの
        /// </summary>
        public string ArgsString
        {
            get
            {
                return _argsString;
            }
        }


        /// <summary>
        /// コマンドオプションの指定が成功したかの判定
        /// </summary>
        public bool IsArgument
        {
            get
            {
                return _isArgument;
            }
        }


        /// <summary>
        /// 内部プロセス間通信のためにコマンドオプションを設定したか判定
        /// </summary>
        public bool IsSetArgsForInnerProcessCommunication { get; set; }



        /// <summary>
        /// コマンドラインを設定する
        /// </summary>
        /// <param name="args">起動時のコマンドライン</param>
        private void SetCommandLine(string[] args)
        {
            _args = args;
            // Joins the arguments with single spaces; for example {"-h:1AH", "-m:regfile",
            // "-e:c:\a.txt"} becomes "-h:1AH -m:regfile -e:c:\a.txt".
            _argsString = string.Join(" ", args);

            foreach (var arg in _args)
            {
                SetSydalixCommandObject(arg);
            }

            // This is set after any non-null array, even an empty one, and even when some options
            // recorded errors.
            _isArgument = true;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sydalixCommand"></param>
        private void SetSydalixCommandObject(string sydalixCommand)
        {
            // Only the first two characters are compared, and the letter may be either case.
            // Arguments with any other prefix are ignored. If an option appears twice, the later
            // one replaces the earlier.
            if (sydalixCommand.StartsWith("-H") || sydalixCommand.StartsWith("-h"))
            {
                _commandH = new SydalixCommandH(sydalixCommand);
            }
            else if (sydalixCommand.StartsWith("-M") || sydalixCommand.StartsWith("-m"))
            {
                _commandM = new SydalixCommandM(sydalixCommand);
            }
            else if (sydalixCommand.StartsWith("-E") || sydalixCommand.StartsWith("-e"))
            {
                _commandE = new SydalixCommandE(sydalixCommand);
            }

            // Once -e has been seen, this runs after every later argument, so -e is checked again
            // against whatever -m exists at that moment, including null.
            if (_commandE != null)
            {
                _commandE.CheckCommandMValue(_commandM);
            }
        }



        /// <summary>
        /// Returns true only when both -e and -m were given, -m chose a mode, and the -e path
        /// exists in the form that mode needs. It does not read either option's IsCommandError. For
        /// example, "-m:regpath -e:c:\docs" returns true only if c:\docs is an existing directory.
        /// </summary>
        public bool StroedDocumentPatExists()
        {
            if (_commandE == null || _commandM == null)
            {
                return false;
            }

            string dataPath = _commandE.Path;


            // 格納マニュアル始動区分が設定されているかチェック。               
            if (_commandM.ManualRegType == ManualRegType.None)
            {
                return false;
            }


            // 格納マニュアル始動区分が「ファイルで指定」の場合
            if (_commandM.ManualRegType == ManualRegType.REGFILE)
            {
                // ファイルが存在しない場合
                if (!File.Exists(dataPath))
                {
                    return false;
                }
            }
            else
            {
                // ディレクトリが存在しない場合
                if (!Directory.Exists(dataPath))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Throws when -e was not given; Program calls StroedDocumentPatExists first, and that
        /// returns false in this case.
        /// </summary>
        public string GetStoredDocumentPath()
        {
            if (_commandE == null)
            {
                throw new Exception("コマンドオプション-eは指定されていません");
            }

            return _commandE.Path;
        }


    }
}
