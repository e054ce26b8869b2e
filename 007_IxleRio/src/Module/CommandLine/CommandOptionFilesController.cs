/*
 * Manages a directory of command option text files. The constructor creates the directory if it is
 * missing, GetFiles loads every top-level .txt file as a CommandOptionFile in ascending ordinal
 * name order, and GetMostOldFile returns the first of these or null when there are none. Each
 * CommandOptionFile reads its whole file when it is constructed, so listing reads the contents of
 * every file.
 */
using System.Collections.Generic;
using System.IO;

namespace IxleRio.Module.CommandLine
{
    /// <summary>
    /// アドレスバー経由でアプリケーションから起動する際に用いるコマンドテキストに保存するコマンドオプションファイルの一括処理
    /// </summary>
    public class CommandOptionFilesController
    {
        /// <summary>
        /// 保存ディレクトリ情報
        /// </summary>
        private DirectoryInfo _di;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dirPath">保存パス</param>
        public CommandOptionFilesController(string dirPath)
        {
            _di = new DirectoryInfo(dirPath);
            // Creating the directory here means later Save calls into GetSaveDirPath have a
            // directory to write into.
            if (_di.Exists == false)
            {
                _di.Create();
            }
        }

        /// <summary>
        /// 保存ディレクトリ情報
        /// </summary>
        /// <returns></returns>
        public string GetSaveDirPath()
        {
            return _di.FullName;
        }

        /// <summary>
        /// コマンドオプションファイルの一覧取得
        /// </summary>
        /// <returns>コマンドオプションファイル情報の集合</returns>
        public List<CommandOptionFile> GetFiles()
        {
            var files = _di.GetFiles("*.txt", SearchOption.TopDirectoryOnly);
            // ファイル名の日時順(古い順)に並べる
            System.Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            var resultList = new List<CommandOptionFile>();
            foreach (var f in files) {
                // Each constructor opens and reads its file, so an IO error on any one file
                // propagates out of the listing.
                resultList.Add(new CommandOptionFile(f));
            }
            return resultList;
        }

        /// <summary>
        /// 最も古いコマンドオプションファイルの取得
        /// </summary>
        /// <returns>コマンドオプションファイル情報</returns>
        public CommandOptionFile GetMostOldFile()
        {
            var commandOptionFileList = GetFiles();
            // An empty directory gives a count of zero and the method returns null, so callers
            // must check for null.
            if (commandOptionFileList == null || commandOptionFileList.Count == 0) { return null; }
            // Index 0 holds the smallest name, which for names made by CommandOptionFile.Save is
            // the earliest save.
            return commandOptionFileList[0];
        }
    }
}
