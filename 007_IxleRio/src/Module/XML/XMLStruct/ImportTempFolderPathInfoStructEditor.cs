/*
 * Reads, writes and prunes the per-user record of import temporary folders, kept under a fixed
 * file name in the local user folder. Loading does not throw: a missing file gives an empty
 * record, and a failed read shows up only as the false result of the Try method.
 * DeleteImportTempFolder loads the record and deletes the folders listed for the current process
 * or for every process. It then removes those groups and writes the record back, so the file keeps
 * only groups that were not cleaned up. GetInstance hands out one shared instance, created on
 * first use.
 */
using IxleRio.Module.FilesAndDirectories;
using System.Collections.Generic;
using System.IO;
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConstants;
using IxleRio.Module.ProcessControl;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// インポート一時作業フォルダパス記録構造体操作クラス
    /// </summary>
    public class ImportTempFolderPathInfoStructEditor
    {
        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        private static ImportTempFolderPathInfoStructEditor s_ImportTempFolderPathInfoStructEditor;

        /// <summary>
        /// インスタンス化の禁止
        /// </summary>
        private ImportTempFolderPathInfoStructEditor() { }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns></returns>
        public static ImportTempFolderPathInfoStructEditor GetInstance()
        {
            // Created on the first call. Later calls return the same object.
            if (s_ImportTempFolderPathInfoStructEditor == null)
            {
                s_ImportTempFolderPathInfoStructEditor = new ImportTempFolderPathInfoStructEditor();
            }
            return s_ImportTempFolderPathInfoStructEditor;
        }

        /// <summary>
        /// インポートで作成する一時作業フォルダのパスを記録するファイル(ユーザフォルダ配下に1ユーザにつき1つ作成)を読み込む
        /// </summary>
        /// <returns></returns>
        public ImportTempFolderPathInfoStruct LoadImportTempFolderPathInfoStruct()
        {
            // The bool result is discarded here, so a caller cannot tell a failed read from an
            // empty record. On failure, the empty object created at the start of the Try method is
            // returned.
            ImportTempFolderPathInfoStruct loadImportTempFolderPathInfoStruct;
            //エラー → 作成済みの空オブジェクトを返す
            TryLoadImportTempFolderPathInfoStruct(out loadImportTempFolderPathInfoStruct);
            return loadImportTempFolderPathInfoStruct;
        }

        /// <summary>
        /// インポート一時作業フォルダパス記録ファイルを読み込む(読み込みエラー時は空のオブジェクトとfalseを返す)
        /// </summary>
        private bool TryLoadImportTempFolderPathInfoStruct(out ImportTempFolderPathInfoStruct result)
        {
            // Assigned first so the out value is a usable empty record even when the file is
            // absent or deserialization throws, because the assignment below happens only after a
            // successful read.
            result = new ImportTempFolderPathInfoStruct();
            string filePath = GetFilePath();
            try
            {
                if (File.Exists(filePath))
                {
                    result = (ImportTempFolderPathInfoStruct)result.DeserializeFromFile(filePath);
                }
                // A missing file counts as success and leaves the empty record. This lets first
                // use on a machine work without the file existing.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// インポートで作成する一時作業フォルダのパスを記録するファイル(ユーザフォルダ配下に1ユーザにつき1つ作成)を保存する
        /// </summary>
        /// <param name="saveImportTempFolderPathInfoStruct"></param>
        public void SaveImportTempFolderPathInfoStruct(ImportTempFolderPathInfoStruct saveImportTempFolderPathInfoStruct)
        {
            string filePath = GetFilePath();
            // Overwrites the whole file with the given record, including groups this process did
            // not touch.
            saveImportTempFolderPathInfoStruct.SerializeToFile(filePath);
        }

        /// <summary>
        /// 不要なインポート一時作業フォルダを削除
        /// </summary>
        public void DeleteImportTempFolder(DeleteImportTempFolderMode deleteImportTempFolderMode)
        {
            IxleRioUtility.WriteApplicationLog("インポート作業フォルダパス情報XMLファイルを読み込んでインポートで作成された一時作業フォルダを削除するメソッドを実行。");
            //インポートで作成する一時作業フォルダのパスを記録するファイル(ユーザフォルダ配下に1ユーザにつき1つ作成)を読み込む
            ImportTempFolderPathInfoStruct loadImportTempFolderPathInfoStruct;
            // Stopping on a failed read keeps the save at the end from replacing an unreadable
            // file with an empty record, which would lose the paths still listed in it.
            if (!TryLoadImportTempFolderPathInfoStruct(out loadImportTempFolderPathInfoStruct))
            {
                IxleRioUtility.WriteApplicationLog("インポート作業フォルダパス情報XMLファイルの読み込みに失敗したため処理を中止。");
                return;
            }
            //削除処理を実行するプロセスのインデックス
            var deleteProgressIndics = new List<int>();
            // In current-process mode, only the first group with the running process id is
            // collected, so at most one group is processed. Any other mode value leaves the list
            // empty, so nothing is deleted but the record is still saved.
            if (deleteImportTempFolderMode == DeleteImportTempFolderMode.CurrentProcessImportTempFolderDelete)
            {
                //カレントプロセスの一時作業フォルダのみ削除する
                var currentProcessID = ProcessControl.ProcessControl.GetCurrentProcessID();
                for (var procressCount = 0; procressCount < loadImportTempFolderPathInfoStruct.ProcessItem.Count; procressCount++)
                {
                    if (loadImportTempFolderPathInfoStruct.ProcessItem[procressCount].ProcessId == currentProcessID)
                    {
                        deleteProgressIndics.Add(procressCount);
                        break;
                    }
                }
            }
            else if (deleteImportTempFolderMode == DeleteImportTempFolderMode.ALLProcessImportTempFolderDelete)
            {
                //全プロセスの一時作業フォルダを削除する
                //プロセスのインデックスを逆順にリストに格納する。
                for (var procressCount = (loadImportTempFolderPathInfoStruct.ProcessItem.Count - 1); procressCount >= 0; procressCount--)
                {
                    // Indexes are collected from highest to lowest so that RemoveAt below never
                    // shifts a group still waiting to be processed. For example, with 3 groups the
                    // order is 2, 1, 0.
                    deleteProgressIndics.Add(procressCount);
                }
            }

            //不要なインポート一時作業フォルダを削除する
            foreach (var deleteProcessIndex in deleteProgressIndics)
            {
                foreach (var item in loadImportTempFolderPathInfoStruct.ProcessItem[deleteProcessIndex].Item)
                {
                    // Paths whose folder is already gone are skipped. Their group is still removed
                    // from the record below.
                    if (Directory.Exists(item.ImportTempFolderPath))
                    {
                        //フォルダを削除
                        OperateFolder.DeleteFolder(item.ImportTempFolderPath, true, true);
                    }
                }
                // The group is dropped after its folders are handled, whether or not each folder
                // still existed.
                loadImportTempFolderPathInfoStruct.ProcessItem.RemoveAt(deleteProcessIndex);
            }

            //インポートで作成する一時作業フォルダのパスを記録するファイル(ユーザフォルダ配下に1ユーザにつき1つ作成)を書き出す
            SaveImportTempFolderPathInfoStruct(loadImportTempFolderPathInfoStruct);
            IxleRioUtility.WriteApplicationLog("インポート作業フォルダパス情報XMLファイルを読み込んでインポートで作成された一時作業フォルダを削除するメソッドを実行。 → 実行完了");
        }

        /// <summary>
        /// インポートで作成する一時作業フォルダのパスを記録するファイル(ユーザフォルダ配下に1ユーザにつき1つ作成)のフルパスを取得
        /// </summary>
        /// <returns></returns>
        public string GetFilePath()
        {
            // The file sits directly under the local user folder with a fixed name, so each user
            // has one record shared by all of that user's processes.
            return Path.Combine(IxleRioUtility.GetLocalUserFolderPath(), CommonConstants.ImportTempFolderPathInfoFileName);
        }
    }
}
