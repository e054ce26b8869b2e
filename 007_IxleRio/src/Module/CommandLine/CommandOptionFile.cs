/*
 * Holds a list of command arguments that can come from an array, from one space-separated string,
 * or from a text file read in code page 932, and writes them back as quoted, space-joined text to
 * a timestamped file. ParseString splits on spaces outside double quotes and strips quotes at each
 * token's ends, and GetArguments undoes that by wrapping each token in quotes. Save records the
 * file it wrote so that Delete can remove it later. Delete only has a file to remove after Save,
 * or when the FileInfo constructor was used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace IxleRio.Module.CommandLine
{
    /// <summary>
    /// アドレスバー経由でアプリケーションから起動する際に用いるコマンドテキストに保存するコマンドオプションファイルの処理
    /// </summary>
    public class CommandOptionFile
    {
        /// <summary>
        /// オプションの引数配列
        /// </summary>
        private string[] _args;

        /// <summary>
        /// ファイル情報
        /// </summary>
        private FileInfo _fi;

        /// <summary>
        /// 文字コード
        /// </summary>
        private Encoding _enc = Encoding.GetEncoding(932);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="args">コマンドオプションコマンド配列</param>
        public CommandOptionFile(string[] args)
        {
            _args = args;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="arguments">コマンドオプションコマンド</param>
        public CommandOptionFile(string arguments)
        {
            _args = ParseString(arguments);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fi">ファイル情報</param>
        public CommandOptionFile(FileInfo fi)
        {
            // Reads with the same code page 932 encoding that Save writes with, so a file written
            // by Save reads back with the same characters.
            _fi = fi;
            string line = "";
            using (StreamReader sr = new StreamReader(fi.FullName, _enc))
            {
                line = sr.ReadToEnd();
            }
            _args = ParseString(line);
        }

        /// <summary>
        /// コマンドオプションファイルの保存
        /// </summary>
        /// <param name="saveDirPath">保存ファイルパス</param>
        /// <returns>保存ファイル情報</returns>
        public FileInfo Save(string saveDirPath)
        {
            // The yyyyMMddHHmmssfff stamp always has 17 digits, so ordinal name order matches save
            // order, which CommandOptionFilesController.GetFiles relies on to find the oldest
            // file.
            string fileName = "CommandOptionRegDocument" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
            string path = Path.Combine(saveDirPath, fileName);
            // The false argument overwrites any existing file of the same name instead of
            // appending to it.
            using (StreamWriter streamWriter = new StreamWriter(path, false, _enc))
            {
                streamWriter.Write(GetArguments());
            }
            // Kept so that a later Delete removes this exact file.
            _fi = new FileInfo(path);
            return _fi;
        }

        /// <summary>
        /// コマンドオプションファイルの削除
        /// </summary>
        public void Delete()
        {
            // Returns quietly when no file is attached (array or string constructor with no Save
            // yet) or when the file is already gone.
            if (_fi == null) { return; }
            if (_fi.Exists == false) { return; }
            _fi.Delete();
        }


        /// <summary>
        /// コマンドオプション配列の取得
        /// </summary>
        /// <returns>コマンドオプション配列</returns>
        public string[] GetArgs()
        {
            return _args;
        }


        /// <summary>
        /// コマンドオプションコマンドの取得
        /// </summary>
        /// <returns>コマンドオプションコマンド</returns>
        public string GetArguments()
        {
            List<string> list = new List<string>();
            foreach (string value in _args)
            {
                string s = value;
                // A quote is added only on a side that lacks one, so abc becomes "abc", "x becomes
                // "x", and a value already quoted on both ends stays unchanged.
                if (value.StartsWith("\"") == false)
                {
                    s = "\"" + s;
                }
                if (value.EndsWith("\"") == false)
                {
                    s += "\"";
                }
                list.Add(s);
            }
            // Joined with single spaces, the separator ParseString splits on; an empty argument
            // array gives an empty string.
            return string.Join(" ", list.ToArray());
        }

        /// <summary>
        /// 文字列分割
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string[] ParseString(string input)
        {
            List<string> result = new List<string>();

            // The flag flips on every double quote, so spaces between a pair of quotes do not end
            // a token.
            bool inQuotes = false;
            int start = 0;
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (input[i] == ' ' && !inQuotes)
                {
                    // Example: for the input "a b" c, the first split happens at the space after
                    // the closing quote and yields "a b"; runs of spaces give empty tokens, so a,
                    // two spaces, b yields a, an empty token and b.
                    string str = input.Substring(start, i - start);
                    // Trim removes quote characters only at the two ends, so quotes inside a token
                    // stay.
                    result.Add(str.Trim('"'));
                    start = i + 1;
                }
            }

            // The remainder after the last split is always added, so empty input yields one empty
            // token and a trailing space yields a trailing empty token.
            string lastStr = input.Substring(start);
            result.Add(lastStr.Trim('"'));

            return result.ToArray();
        }
    }
}
