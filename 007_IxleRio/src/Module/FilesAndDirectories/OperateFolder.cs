/*
 * Static helpers that create, copy, move and delete folders and files, and keep a backup copy of a
 * folder's top-level files. Success is reported as a bool, and some overloads also give a failure
 * reason through an out parameter. Every public entry point first passes its paths through
 * IxleRioUtility.DeleteEscapeUncPath, and most write start and result entries through
 * InstanceCommonModule.Logger.Application. The plain overloads of CreateFolder, MoveFolder and
 * DeleteFolder delegate to the out-reason versions and only add logging. Bulk operations are built
 * from single-item ones: CopyFiles uses CopyFile and CopyFolder, DeleteAllInTheSelectDirectory
 * uses DeleteFiles and DeleteFile, and DataRollback restores what CreateDataBackup saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Reflection;
using IxleRio.Module.Common;

namespace IxleRio.Module.FilesAndDirectories
{
    /// <summary>
    /// コード管理名：IxleRio.Module.FilesAndDirectoriesクラス
    /// 日本語名　　：ファイル・フォルダ操作モジュール
    /// </summary>
    public static class OperateFolder
    {
        #region フォルダの新規作成

        /// <summary>
        /// 指定フォルダパスに新規フォルダを作成する。
        ///   他にオプションが付いている同名のメソッドもあるので確認を行うこと。
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static bool CreateFolder(string folderPath, out IxleRio.Module.Common.CommonConst.EnumReasonId reasonId)
        {
            var actionHsitory = $"フォルダ作成のメソッド(作成するフォルダパス：{folderPath})を実行。";

            // The whole body sits in one try, so a failure in the path clean-up, in the existence
            // check or in CreateDirectory ends in the same false result with reason Unauthorized.
            try
            {
                //フォルダパスに含まれているUNC記号の文字列を削除
                folderPath = IxleRioUtility.DeleteEscapeUncPath(folderPath);

                // フォルダの実在確認
                if (ExistsFolder(folderPath))
                {
                    // An already existing folder counts as a failure with reason Existing, not as
                    // success. CopyFile and MoveFile ignore this result and check ExistsFolder
                    // afterwards, so for them an existing folder is fine.
                    reasonId = IxleRio.Module.Common.CommonConst.EnumReasonId.Existing;
                    return false;
                }

                /*
                 *  このDirectory.CreateDirectory()メソッドは、デフォルトで階層的にフォルダを作成する
                 *  例えば、folderPath = "現在のフォルダパス\A\B" & Directory.CreateDirectory(folderPath); と実行すると
                 *  A・B両方のフォルダが新-規作成される
                 */
                Directory.CreateDirectory(folderPath);
            }
            catch (Exception error)
            {
                // 例外時の処理
                Console.WriteLine("例外補足：OperateFolder.CreateFolder failed: {0}\n{1}", error, folderPath);

                // Every exception type maps to Unauthorized here, whether it came from access
                // rights, an invalid path or an I/O error, so the reason code does not tell these
                // apart; the exception text only goes to the console.
                reasonId = CommonConst.EnumReasonId.Unauthorized;
                Console.WriteLine($"フォルダ作成のメソッド(作成するフォルダパス：{folderPath})を実行。 → {error.GetType().Name}：{error.Message}");

                return false;
            }

            // Reached only when the folder was absent and CreateDirectory returned without
            // throwing.
            reasonId = CommonConst.EnumReasonId.Normal;

            return true;
        }

        /// <summary>
        /// 隠し属性オプション付きでフォルダを作成する。
        ///   他にオプションが付いている同名のメソッドもあるので確認を行うこと。
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="hiddenOption"></param>
        /// <returns></returns>
        public static bool CreateFolder(string folderPath, bool hiddenOption = false)
        {
            // result stays false unless the inner CreateFolder creates the folder, so an existing
            // folder returns false and is not given the Hidden attribute. With hiddenOption left
            // at false this overload is a plain create. A call with only a path, as in
            // CreateDataBackup, resolves here because the other overload needs an out argument.
            bool result = false;
            string actionHsitory = $"隠し属性のオプション付きのフォルダ作成のメソッド(パス：{folderPath} / 隠し属性：{hiddenOption.ToString()})を実行。";

            CommonConst.EnumReasonId reasonId;

            try
            {
                folderPath = IxleRioUtility.DeleteEscapeUncPath(folderPath);

                // The called overload cleans the path once more. The reason it reports is kept in
                // a local and is never passed back, so callers of this overload see only true or
                // false.
                result = CreateFolder(folderPath, out reasonId);

                // フォルダに隠し属性を付与する（同時に付与が可能であれば、CreateFolderのメソッドを実行するだけでよい（未調査のため。））
                if (result && hiddenOption)
                {
                    // フォルダ作成時は、作成時以後に指定したフォルダパス(folderPath)にアクセスする必要は無いと考える。
                    //   よって、当該記載では結果を無視する
                    // 作成指定フォルダに隠し属性を付与
                    FileInfo fi = new FileInfo(folderPath);
                    // The |= keeps the folder's existing attributes and only adds the Hidden bit.
                    fi.Attributes |= FileAttributes.Hidden;
                }
            }
            catch (Exception error)
            {
                // 例外時の処理
                Console.WriteLine("例外補足：OperateFolder.CreateFolder failed: {0}\n{1}", error, folderPath);

                reasonId = CommonConst.EnumReasonId.Unauthorized;
                Console.WriteLine($"フォルダ作成のメソッド(作成するフォルダパス：{folderPath})を実行。 → {error.GetType().Name}：{error.Message}");
            }

            // true only when the inner CreateFolder created the folder; the hidden step runs after
            // that and does not change result.
            return result;
        }

        #endregion
        #region フォルダの再帰コピー

        //再帰呼出しで使うのでpublicとしました

        /// <summary>
        /// ソースのフォルダパス.GetFiles()で指定したフォルダにあるファイルをコピー先のフォルダパスにコピーする
        /// </summary>
        /// <param name="sourceFolderPath">The folder to copy.</param>
        /// <param name="destFolderPath">The location to copy to.</param>
        public static bool CopyFolder(string sourceFolderPath, string destFolderPath)
        {
            // result becomes true only when every file listed at the top level of the source was
            // copied and every recursive call for a subfolder also returned true. An empty source
            // folder counts as full success, because 0 files listed equals 0 copied.
            bool result = false;

            // フォルダパスに含まれているUNC記号の文字列を削除
            sourceFolderPath = IxleRioUtility.DeleteEscapeUncPath(sourceFolderPath);
            destFolderPath = IxleRioUtility.DeleteEscapeUncPath(destFolderPath);
            string actionHsitory = $"フォルダコピーのメソッド(コピー元フォルダパス：{sourceFolderPath} / コピー先フォルダパス：{destFolderPath})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            int copyCount = 0;
            string[] filePaths;
            // The destination is created only when missing. An existing destination keeps its own
            // attributes, and its files are overwritten by name below, while files that exist only
            // in the destination are left in place.
            if (!ExistsFolder(destFolderPath))
            {
                try
                {
                    /*
                     *  このDirectory.CreateDirectory()メソッドは、デフォルトで階層的にフォルダを作成する
                     *  例えば、destFolderPath = "現在のフォルダパス\A\B" & Directory.CreateDirectory(destFolderPath); と実行すると
                     *  A・B両方のフォルダが新規作成される
                     */
                    Directory.CreateDirectory(destFolderPath);
                    // Copies the source folder's whole attribute set, including flags such as
                    // Hidden or ReadOnly, onto the new folder. A failure here or in
                    // CreateDirectory is logged but does not stop the method, so the file loop
                    // below still runs.
                    File.SetAttributes(destFolderPath, File.GetAttributes(sourceFolderPath));
                }
                catch (Exception e)
                {
                    Console.WriteLine("例外補足：OperateFolder.CopyFolder failed: {0}\n source => {1}\n dest => {2}", e, sourceFolderPath, destFolderPath);

                    var actionHistoryError = $"{actionHsitory} → {e.GetType().Name}：{e.Message}";
                    InstanceCommonModule.Logger.Application
                    (
                        CommonConstants.EnumLogType.ERROR,
                        "",
                        MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name,
                        "",
                        actionHistoryError
                    );
                }
            }

            //ソースのフォルダにあるファイルをコピー先にコピー
            filePaths = Directory.GetFiles(sourceFolderPath);
            // Directory.GetFiles lists only this source folder's top-level files; subfolders are
            // handled by the recursion further down. The listing is outside any try, so a missing
            // or unreadable source folder throws to the caller; CopyFiles catches this.
            foreach (string filepath in filePaths)
            {
                // A file listed a moment ago may have been removed since. Such a file is skipped
                // without being counted, which leaves copyCount below filePaths.Length and so
                // keeps result false.
                if (File.Exists(filepath))
                {
                    // The copy keeps the file name: for "D:\src\a.txt" and destFolderPath "E:\dst"
                    // the target is "E:\dst\a.txt".
                    string destFilepath = System.IO.Path.Combine(destFolderPath, System.IO.Path.GetFileName(filepath));
                    try
                    {
                        // The true argument overwrites a file of the same name in the destination.
                        // A copy that fails is logged and also leaves copyCount short.
                        File.Copy(filepath, destFilepath, true);
                        copyCount++;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("例外補足：OperateFolder.CopyFolder.Copy failed: {0}\n source => {1}\n dest => {2}", e, filepath, destFilepath);
                        var actionHistoryError = $"{actionHsitory} → {e.GetType().Name}：{e.Message}";
                        InstanceCommonModule.Logger.Application
                        (
                            CommonConstants.EnumLogType.ERROR,
                            "",
                            MethodBase.GetCurrentMethod().DeclaringType.Name,
                            MethodBase.GetCurrentMethod().Name,
                            "",
                            actionHistoryError
                        );
                    }
                }
            }

            // Example: 5 files listed, 4 copied and 1 failed gives copyCount 4, which is not 5, so
            // result stays false even though the 4 copies remain in place.
            if (copyCount == filePaths.Length)
            {
                result = true;
            }

            // フォルダにコピーが完了したら再帰的にサブフォルダのコピーを実行
            foreach (string folder in Directory.GetDirectories(sourceFolderPath))
            {
                // Each subfolder is checked again because it may have gone since the listing; a
                // vanished subfolder is skipped and does not affect result.
                if (ExistsFolder(folder))
                {
                    // The subfolder keeps its name under the destination, so "D:\src\Sub" copied
                    // into "E:\dst" goes to "E:\dst\Sub".
                    string destFolder = System.IO.Path.Combine(destFolderPath, System.IO.Path.GetFileName(folder));
                    // コピー先の同一パスにファイルが存在していない場合にはコピーを実行する
                    if (!File.Exists(destFolder))
                    {
                        // CopyFolder is on the left of && so it always runs, even after an earlier
                        // failure has set result to false. Swapping the operands would
                        // short-circuit and skip every later subfolder once one copy had failed. A
                        // subfolder is skipped when a file, not a folder, already holds its
                        // destination name, and that skip leaves result unchanged.
                        result = CopyFolder(folder, destFolder) && result;
                    }
                }
            }

            // Records this level's outcome. Each recursive call writes its own start and result
            // entries, so every folder visited produces one pair in the log.
            actionHsitory = $"フォルダコピーのメソッド(コピー元フォルダパス：{sourceFolderPath} / コピー先フォルダパス：{destFolderPath})を実行。 → 実行結果：{result}";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return result;
        }

        #endregion
        #region フォルダの移動

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 移動元フォルダパスを指定して移動先のフォルダパスに移動する。
        /// </summary>
        /// <param name="beforeFolderPath"></param>
        /// <param name="afterFolderPath"></param>
        public static bool MoveFolder(string beforeFolderPath, string afterFolderPath, out IxleRio.Module.Common.CommonConst.EnumReasonId reasonId)
        {
            // フォルダパスに含まれているUNC記号の文字列を削除
            beforeFolderPath = IxleRioUtility.DeleteEscapeUncPath(beforeFolderPath);
            // フォルダに含まれているUNC記号の文字列を削除
            afterFolderPath = IxleRioUtility.DeleteEscapeUncPath(afterFolderPath);

            //12/18 書き方修正
            string actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。";
            // The checks below run in a fixed order, and the first one that fails decides
            // reasonId: different drive, then root destination, then existing destination, and
            // only then the move itself.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // 移動元フォルダと移動先フォルダのドライブが一致しているかチェックする
            if (beforeFolderPath.Substring(0, beforeFolderPath.IndexOf(Path.DirectorySeparatorChar)) != afterFolderPath.Substring(0, afterFolderPath.IndexOf(Path.DirectorySeparatorChar)))
            {
                // The drive is taken as everything before the first directory separator.
                // "D:\Work\A" and "D:\Archive\A" both give "D:" and pass, while "D:\Work\A"
                // against "E:\Work\A" compares "D:" with "E:" and ends here with DiffDrive.
                // Directory.Move cannot move a folder to another volume, so this check reports
                // that case with its own reason before any attempt is made.
                reasonId = CommonConst.EnumReasonId.DiffDrive;

                actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // 移動先フォルダがルートディレクトリではないかチェックする
            if (afterFolderPath == afterFolderPath.Substring(0, afterFolderPath.IndexOf(Path.DirectorySeparatorChar)))
            {
                // The destination counts as a root when the whole path equals its part before the
                // first separator. For example, an afterFolderPath of "D:" gives the prefix "D:"
                // and ends here with RootDirectory.
                reasonId = CommonConst.EnumReasonId.RootDirectory;

                actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // 移動先に既に同名のフォルダが存在していないかチェックする
            // 存在していた場合にはreturn
            if (ExistsFolder(afterFolderPath))
            {
                // Directory.Move throws when the destination folder already exists rather than
                // merging into it, so that case is rejected here with Existing before any attempt
                // is made.
                reasonId = CommonConst.EnumReasonId.Existing;

                actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // 移動処理
            for (int i = 1; i <= 10; i++)
            {
                // Up to 10 attempts are made. Any exception from the move is logged, and the move
                // is retried after a one-second pause.
                try
                {
                    // On success the method returns at once, so no later pass of the loop runs.
                    Directory.Move(beforeFolderPath, afterFolderPath);

                    reasonId = CommonConst.EnumReasonId.Normal;

                    actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 成功";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    return true;
                }
                catch (Exception e)
                {
                    Console.WriteLine("例外補足：OperateFolder.MoveFolder failed: {0}\n source => {1}\n dest => {2}", e.ToString(), beforeFolderPath, afterFolderPath);

                    actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 失敗 / {e.GetType().Name}：{e.Message}";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    // The 10th failure returns without sleeping, so in the worst case the caller
                    // waits through 9 one-second pauses, about 9 seconds, plus the time of the 10
                    // attempts. After all attempts fail, reasonId is set to Existing, the same
                    // code used for an existing destination folder.
                    if (i == 10)
                    {
                        actionHsitory = $"フォルダ移動を{i.ToString()}回実行しましたが全て成功しなかったため失敗扱いで処理を抜けます。";
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                        reasonId = CommonConst.EnumReasonId.Existing;

                        return false;
                    }

                    // The pause comes after the last-attempt check, so it only separates attempts
                    // and never delays the final failure.
                    System.Threading.Thread.Sleep(1000);

                    actionHsitory = $"フォルダ移動を再試行します。 試行回数:{i.ToString()}回目";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
                }
            }

            // Every pass of the loop either returns or goes on to the next attempt, and the 10th
            // pass always returns, so with these bounds this point is not reached. C# still needs
            // the out parameter assigned and a value returned on this path.
            reasonId = CommonConst.EnumReasonId.Existing;

            actionHsitory = $"フォルダ移動を実行しましたが，本来到達不可能な行に到達しているため失敗扱いで処理を抜けます。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return false;
        }

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 移動元フォルダパスを指定して移動先のフォルダパスに移動する。
        /// </summary>
        /// <param name="beforeFolderPath"></param>
        /// <param name="afterFolderPath"></param>
        public static bool MoveFolder(string beforeFolderPath, string afterFolderPath)
        {
            // This wrapper cleans the paths, calls the out-reason overload and turns its reasonId
            // into a log entry; the reason is not returned to the caller.
            beforeFolderPath = IxleRioUtility.DeleteEscapeUncPath(beforeFolderPath); // フォルダパスに含まれているUNC記号の文字列を削除
            afterFolderPath = IxleRioUtility.DeleteEscapeUncPath(afterFolderPath); // フォルダパスに含まれているUNC記号の文字列を削除

            //12/18 書き方修正
            CommonConst.EnumReasonId reasonId;

            string actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            bool result = MoveFolder(beforeFolderPath, afterFolderPath, out reasonId);

            // Both branches return result unchanged; only the log type and text differ.
            if (result)
            {
                actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 成功";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return result;
            }
            else
            {
                actionHsitory = $"フォルダ移動のメソッド(元のフォルダパス：{beforeFolderPath} / 移動先のフォルダパス：{afterFolderPath})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
                return result;
            }
            
        }

        #endregion
        #region フォルダの削除

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したフォルダパスのフォルダを削除する。
        /// </summary>
        /// <param name="deleteFolderPath"></param>
        /// <param name="isAllDelete"></param>
        /// <param name="isForceDelete"></param>
        /// <returns></returns>
        public static bool DeleteFolder(string deleteFolderPath, out IxleRio.Module.Common.CommonConst.EnumReasonId reasonId, bool isAllDelete = false, bool isForceDelete = true)
        {
            // Runs in a fixed order: root path, then existence, then the optional read-only
            // removal, then the delete. The first step that fails sets reasonId and returns false.
            deleteFolderPath = IxleRioUtility.DeleteEscapeUncPath(deleteFolderPath);

            string actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // ルートディレクトリは削除できない
            if (deleteFolderPath == deleteFolderPath.Substring(0, deleteFolderPath.IndexOf(Path.DirectorySeparatorChar)))
            {
                // A path whose whole text equals its part before the first separator, such as
                // "D:", is treated as a drive root and refused with RootDirectory before anything
                // is checked on disk.
                reasonId = CommonConst.EnumReasonId.RootDirectory;

                actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                    $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            //フォルダの存在確認
            if (!ExistsFolder(deleteFolderPath))
            {
                // A missing folder is a failure with NotExist. DeleteDataBackup ignores this
                // result, so a missing backup folder passes silently there.
                reasonId = CommonConst.EnumReasonId.NotExist;

                actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                    $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // 読み出し専用の解除
            if (isForceDelete)
            {
                // With isForceDelete, read-only flags are cleared on the folder, its files and all
                // nested subfolders before deleting, since Directory.Delete can throw on read-only
                // entries. This walks the whole tree even when isAllDelete is false and only an
                // empty folder would be removed.
                try
                {
                    // 読み出し専用の属性解除
                    FolderRemoveReadonly(new DirectoryInfo(deleteFolderPath));
                }
                catch (Exception e)
                {
                    Console.WriteLine("例外補足：OperateFolder.DeleteFolder failed: {0}\n source => {1}", e.ToString(), deleteFolderPath);

                    reasonId = CommonConst.EnumReasonId.Unauthorized;

                    actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                        $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                        $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 失敗理由：{reasonId.ToString()}";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    return false;
                }
            }

            // フォルダ削除処理
            try
            {
                // 指定したパスのフォルダを削除
                Directory.Delete(deleteFolderPath, isAllDelete);
            }
            catch (Exception e)
            {
                Console.WriteLine("例外補足：OperateFolder.DeleteFolder failed: {0}\n source => {1}", e.ToString(), deleteFolderPath);

                // With isAllDelete false, Directory.Delete only removes an empty folder and throws
                // on one that still holds files or subfolders. The reason code is therefore chosen
                // by the flag: CTL_W for a recursive attempt and CTL_WO for a non-recursive one.
                // Any exception type lands here, so the code only reflects which mode failed.
                reasonId = isAllDelete
                    ? CommonConst.EnumReasonId.CTL_W
                    : CommonConst.EnumReasonId.CTL_WO;

                actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                    $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → {e.GetType().Name}：{e.Message} / 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // Reached only when Directory.Delete returned without throwing.
            reasonId = CommonConst.EnumReasonId.Normal;

            actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 成功";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return true;
        }

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 削除フォルダパスを指定して削除する。
        /// 削除するフォルダ内にサブフォルダが含まれていた場合、isAllDeleteをtrueにすることでサブフォルダを再帰的に削除する。（falseの場合はサブフォルダを削除せず、中身が空でない場合はfalseとなる。）
        /// isForceDeleteがtrueの場合は、フォルダ内のファイルの読み取り専用を解除して削除する。
        /// </summary>
        public static bool DeleteFolder(string deleteFolderPath, bool isAllDelete = false, bool isForceDelete = true)
        {
            // Plain wrapper: it cleans the path, calls the out-reason overload with the same
            // flags, and logs either success or the reason code; the reason itself is not
            // returned. DeleteFolders and DeleteDataBackup call this overload with isAllDelete
            // true.
            deleteFolderPath = IxleRioUtility.DeleteEscapeUncPath(deleteFolderPath);

            //12/18 書き方修正
            bool result;

            CommonConst.EnumReasonId reasonId;

            string actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            result = DeleteFolder(deleteFolderPath, out reasonId, isAllDelete, isForceDelete);

            if (result)
            {
                actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                    $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 成功";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }
            else
            {
                actionHsitory = $"フォルダ削除のメソッド(削除するフォルダパス：{deleteFolderPath} / " +
                    $"サブフォルダ・ファイルの再帰削除フラグ：{isAllDelete.ToString()} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// 作成日：2023/9/21 ver:1.0.0
        /// 指定したフォルダパスのフォルダの配下に格納されているサブフォルダおよびファイルを全て削除する。
        /// （指定したフォルダ自体は削除しない）
        /// </summary>
        public static bool DeleteAllInTheSelectDirectory(string folderPath, out IxleRio.Module.Common.CommonConst.EnumReasonId reasonId, bool isForceDelete = true)
        {
            // Empties a folder but keeps the folder itself. Each direct subfolder is removed with
            // its whole tree, and then the remaining files are deleted. The root, existence and
            // read-only steps follow the same order as in DeleteFolder.
            folderPath = IxleRioUtility.DeleteEscapeUncPath(folderPath);

            //12/18 書き方修正
            var actionHsitory = $"指定したフォルダに格納されているファイルおよびファイルを全て削除するメソッド(全削除したいフォルダおよびファイルが格納されているフォルダパス：{folderPath} / " +
                $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // ルートディレクトリは削除できない
            if (folderPath == folderPath.Substring(0, folderPath.IndexOf(Path.DirectorySeparatorChar)))
            {
                // Same drive-root test as in DeleteFolder: "D:" equals its own prefix and is
                // refused.
                reasonId = CommonConst.EnumReasonId.RootDirectory;

                actionHsitory = $"指定したフォルダに格納されているファイルおよびファイルを全て削除するメソッド(全削除したいフォルダおよびファイルが格納されているフォルダパス：{folderPath} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            //フォルダの存在確認
            if (!ExistsFolder(folderPath))
            {
                reasonId = CommonConst.EnumReasonId.NotExist;

                actionHsitory = $"指定したフォルダに格納されているファイルおよびファイルを全て削除するメソッド(全削除したいフォルダおよびファイルが格納されているフォルダパス：{folderPath} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 失敗理由：{reasonId.ToString()}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // 読み出し専用の解除
            if (isForceDelete)
            {
                // isForceDelete clears read-only flags through the whole tree first. Without it, a
                // read-only entry can make the recursive Directory.Delete below throw, and the
                // method then returns ReadOnly.
                try
                {
                    // 読み出し専用の属性解除
                    FolderRemoveReadonly(new DirectoryInfo(folderPath));
                }
                catch (Exception e)
                {
                    Console.WriteLine("例外補足：OperateFolder.DeleteFolder failed: {0}\n source => {1}", e.ToString(), folderPath);

                    reasonId = CommonConst.EnumReasonId.Unauthorized;

                    actionHsitory = $"指定したフォルダに格納されているファイルおよびファイルを全て削除するメソッド(全削除したいフォルダおよびファイルが格納されているフォルダパス：{folderPath} / " +
                        $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → {e.GetType().Name}：{e.Message}";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    return false;
                }
            }

            // Subfolders are deleted before files. Once they are gone, the AllDirectories search
            // in DeleteFiles only finds the folder's own top-level files.
            try
            {
                //指定したのフォルダを再帰的に削除するので、下記の記述方法でフォルダ内データの全削除とする
                //指定パス内フォルダの全てのフォルダを取得
                DirectoryInfo di = new DirectoryInfo(folderPath);
                //探索データを削除
                foreach (DirectoryInfo dir in di.GetDirectories())
                {
                    // The true argument removes each subfolder with everything below it. The first
                    // subfolder that cannot be removed throws out of the loop, so later subfolders
                    // and all files are left untouched and the catch reports ReadOnly.
                    System.IO.Directory.Delete(dir.FullName, true);
                }
                // 配下のフォルダに含まれているファイルを削除対象とする
                DeleteFiles(folderPath, System.IO.SearchOption.AllDirectories);

            }
            catch (Exception e)
            {
                Console.WriteLine("例外補足：OperateFolder.DeleteFolder failed: {0}\n source => {1}", e.ToString(), folderPath);

                // Every exception from the deletion steps is reported as ReadOnly, whatever its
                // cause.
                reasonId = CommonConst.EnumReasonId.ReadOnly;

                actionHsitory = $"指定したフォルダに格納されているファイルおよびファイルを全て削除するメソッド(全削除したいフォルダおよびファイルが格納されているフォルダパス：{folderPath} / " +
                    $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → {e.GetType().Name}：{e.Message}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                return false;
            }

            // DeleteFile catches its own exceptions and DeleteFiles ignores its result, so a
            // top-level file that could not be removed does not stop this Normal result. Only
            // subfolder failures and errors while listing files reach the catch above.
            reasonId = CommonConst.EnumReasonId.Normal;

            actionHsitory = $"指定したフォルダに格納されているファイルおよびファイルを全て削除するメソッド(全削除したいフォルダおよびファイルが格納されているフォルダパス：{folderPath} / " +
                $"読取専用ファイル・フォルダの削除フラグ：{isForceDelete.ToString()})を実行。 → 成功";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return true;
        }

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// ReplaceFromFolderPathの内容をULする工程で必要。
        /// ReplaceToFolderPathを全削除後、ReplaceFromFolderPathとReplaceToFolderPathを同じディレクトリ構成の状態にします。
        /// </summary>
        public static void ReplaceWithTargetFolderData(string ReplaceToFolderPath, string ReplaceFromFolderPath)
        {
            // Makes ReplaceToFolderPath mirror ReplaceFromFolderPath in two steps: empty the
            // target, then copy the whole source tree into it. Nothing is returned; a failed step
            // only produces an error log entry.
            ReplaceToFolderPath = IxleRioUtility.DeleteEscapeUncPath(ReplaceToFolderPath);
            ReplaceFromFolderPath = IxleRioUtility.DeleteEscapeUncPath(ReplaceFromFolderPath);

            //12/18 書き方修正
            CommonConst.EnumReasonId reasonId;

            string actionHsitory = $"置換先に指定されたフォルダの内容を、置換元に指定されたフォルダ内の内容と同じ構成および内容に置換するメソッド(置換先のフォルダパス：{ReplaceToFolderPath} / " + $"置換元のフォルダパス：{ReplaceFromFolderPath})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);


            // Uses DeleteAllInTheSelectDirectory with isForceDelete at its default true, so
            // read-only flags in the target are cleared before deletion. If the target is missing,
            // this step reports NotExist and returns false.
            bool resultDeleteReplaceToFolderData = OperateFolder.DeleteAllInTheSelectDirectory(ReplaceToFolderPath, out reasonId);

            // A failed clear does not stop the method; the copy below still runs. Files left in
            // the target are overwritten where the source has a file at the same path, and
            // CopyFile creates missing folders by default.
            if (!resultDeleteReplaceToFolderData)
            {
                actionHsitory = $"置換先に指定されたフォルダの内容を、置換元に指定されたフォルダ内の内容と同じ構成および内容に置換するメソッド(置換先のフォルダパス：{ReplaceToFolderPath} / " + $"置換元のフォルダパス：{ReplaceFromFolderPath})を実行。 → 失敗理由：{"指定したフォルダに格納されているファイルおよびファイルを全て削除することができなかった"}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }

            // AllDirectories makes CopyFiles copy the top-level files with CopyFile and each
            // top-level subfolder with the recursive CopyFolder, so the whole tree is reproduced.
            // CopyFiles returns false only when an exception escapes it, not when single files
            // fail to copy.
            bool resultReplaceToFolderPathCopyFiles = OperateFolder.CopyFiles(ReplaceFromFolderPath, ReplaceToFolderPath, SearchOption.AllDirectories);

            if (!resultReplaceToFolderPathCopyFiles)
            {
                actionHsitory = $"置換先に指定されたフォルダの内容を、置換元に指定されたフォルダ内の内容と同じ構成および内容に置換するメソッド(置換先のフォルダパス：{ReplaceToFolderPath} / " + $"置換元のフォルダパス：{ReplaceFromFolderPath})を実行。 → 失敗理由：{"指定されたフォルダパスに含まれるファイルを指定したフォルダにコピーすることができなかった"}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }

            // The success entry is written only when both steps reported true.
            if (resultDeleteReplaceToFolderData && resultReplaceToFolderPathCopyFiles)
            {
                actionHsitory = $"置換先に指定されたフォルダの内容を、置換元に指定されたフォルダ内の内容と同じ構成および内容に置換するメソッド(置換先のフォルダパス：{ReplaceToFolderPath} / " + $"置換元のフォルダパス：{ReplaceFromFolderPath})を実行。 → 成功";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }
        }

        //読取専用を解除する（フォルダ）
        public static void FolderRemoveReadonly(DirectoryInfo dirInfo)
        {
            // Walks the tree depth-first: the folder's own attribute first, then its direct files,
            // then each subfolder by recursion, so the recursion goes as deep as the tree.
            // Exceptions are not caught here; DeleteFolder and DeleteAllInTheSelectDirectory catch
            // them and return Unauthorized.
            string actionHsitory = $"フォルダの読取専用属性の解除メソッド(フォルダパス：{dirInfo.FullName})を実行。" +
                $"サブフォルダが存在する場合はサブフォルダ以降も再帰的に解除。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            if (dirInfo == null)
            {
                return;
            }
            // The bitmask test looks only at the ReadOnly bit: a folder with ReadOnly|Hidden
            // matches, and one with Hidden alone does not.
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Assigning Normal replaces the whole attribute set rather than removing only
                // ReadOnly, so a folder that was ReadOnly and Hidden ends up with neither flag.
                dirInfo.Attributes = FileAttributes.Normal;
            }

            //DirectoryInfo.GetFiles()では対象フォルダ配下のサブフォルダは対象としないため再帰的に探索されない
            foreach (FileInfo file in dirInfo.GetFiles())
            {
                // Files follow the same rule: only files carrying ReadOnly are touched, and they
                // lose every other attribute too, because Normal replaces the whole set.
                if ((file.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    file.Attributes = FileAttributes.Normal;
                }
            }

            //当関数が再帰的に呼ばれるのはこのサブフォルダを対象とするGetDirectories()での探索であるため、フォルダが見つからない状態が起これば再帰が抜ける
            foreach (DirectoryInfo subFolder in dirInfo.GetDirectories())
            {
                FolderRemoveReadonly(subFolder);
            }

            actionHsitory = $"フォルダの読取専用属性の解除メソッド(フォルダパス：{dirInfo.FullName})を実行。" +
                $"サブフォルダが存在する場合はサブフォルダ以降も再帰的に解除。 → 成功";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return;
        }

        //フォルダの実在確認
        public static bool ExistsFolder(string folderPath)
        {
            // Returns Directory.Exists for the cleaned path. An exception while checking is turned
            // into false, so callers treat an unreadable path the same as a missing one.
            folderPath = IxleRioUtility.DeleteEscapeUncPath(folderPath);

            string actionHsitory = $"フォルダの実在確認メソッド(フォルダパス：{folderPath})を実行。";

            bool result;

            try
            {
                result = Directory.Exists(folderPath);

                actionHsitory = $"フォルダの実在確認メソッド(フォルダパス：{folderPath})を実行。 → 判定結果：{result.ToString()}";
            }
            catch (Exception e)
            {
                result = false;

                actionHsitory = $"フォルダの実在確認メソッド(フォルダパス：{folderPath})を実行。 → {e.GetType().Name}：{e.Message} / 判定結果：{result.ToString()}";
            }

            return result;
        }

        #region ファイルコピー

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したファイルをコピーするメソッド
        /// 
        /// 引数の　overwrite：falseの場合に、コピー先にファイルが存在すれば処理を抜ける
        /// 　　　　forced：trueの場合に、コピー先のファイルの読み取り専用属性を解除して上書きする 
        /// 　　　　create：trueの場合に、コピー先のフォルダが無い場合にフォルダを新規作成する
        /// </summary>
        public static bool CopyFile(string sourceFilePath, string destFilePath, bool overwrite = true, bool forced = true, bool created = true)
        {
            // Copies one file in these steps: a folder destination becomes a file path, the
            // destination folder is created (created), read-only is cleared on an existing
            // destination file (forced), and the copy runs only if both the destination folder and
            // the source file exist.
            sourceFilePath = IxleRioUtility.DeleteEscapeUncPath(sourceFilePath);
            destFilePath = IxleRioUtility.DeleteEscapeUncPath(destFilePath);

            bool result;
            CommonConst.EnumReasonId reasonId;

            string actionHsitory = $"ファイルコピーのメソッド(" +
                $"コピー元ファイルパス：{sourceFilePath} / " +
                $"コピー先ファイルパス：{destFilePath} / " +
                $"上書き許可フラグ：{overwrite.ToString()} / " +
                $"強制上書き許可フラグ：{forced.ToString()} / " +
                $"コピー先フォルダ作成フラグ：{created.ToString()})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // result starts false and is set true only after File.Copy returns; every failure
            // branch and the catch leave it false.
            result = false;
            try
            {
                // 宛先がフォルダパスの場合は移動元ファイル名を移動先フォルダパスに追加して移動先ファイルパスに指定する
                if (IxleRioUtility.CheckPathType(destFilePath) == CommonConstants.PathType.FolderPath)
                {
                    // When CheckPathType reports FolderPath, the source file name is appended:
                    // source "D:\in\a.txt" with destination "E:\out" becomes "E:\out\a.txt".
                    string fileName = System.IO.Path.GetFileName(sourceFilePath);
                    destFilePath = System.IO.Path.Combine(destFilePath, fileName);
                }

                // コピー先にフォルダパスが存在しない場合はフォルダ作成を行う
                string destFolderPath = System.IO.Path.GetDirectoryName(destFilePath);
                if (created)
                {
                    // The result of CreateFolder is ignored, because an existing folder also
                    // returns false there; whether the folder is usable is checked afterwards with
                    // ExistsFolder.
                    OperateFolder.CreateFolder(destFolderPath, out reasonId);
                }

                // コピー先にファイルが存在する場合は読み取り専用属性を解除する
                if (forced)
                {
                    // File.Copy with overwrite throws on a read-only destination file, so its flag
                    // is cleared first. When the destination does not exist yet,
                    // FileRemoveReadonly only writes an error log entry.
                    FileRemoveReadonly(destFilePath);
                }

                // フォルダ存在確認
                if (ExistsFolder(destFolderPath))
                {
                    // ファイルコピー処理
                    if (File.Exists(sourceFilePath))
                    {
                        // With overwrite false and the destination already present, File.Copy
                        // throws an IOException, which the catch below turns into false.
                        System.IO.File.Copy(sourceFilePath, destFilePath, overwrite);

                        actionHsitory = $"ファイルコピーのメソッド(" +
                            $"コピー元ファイルパス：{sourceFilePath} / " +
                            $"コピー先ファイルパス：{destFilePath} / " +
                            $"上書き許可フラグ：{overwrite.ToString()} / " +
                            $"強制上書き許可フラグ：{forced.ToString()} / " +
                            $"コピー先フォルダ作成フラグ：{created.ToString()})を実行。 → 成功";
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                        result = true;
                    }
                    else
                    {
                        // Taken when the source file does not exist at this point; no copy was
                        // attempted.
                        actionHsitory = $"ファイルコピーのメソッド(" +
                            $"コピー元ファイルパス：{sourceFilePath} / " +
                            $"コピー先ファイルパス：{destFilePath} / " +
                            $"上書き許可フラグ：{overwrite.ToString()} / " +
                            $"強制上書き許可フラグ：{forced.ToString()} / " +
                            $"コピー先フォルダ作成フラグ：{created.ToString()})を実行。 → " +
                            $"失敗理由：{"コピー処理は完了したにもかかわらずファイルが存在しない"}";
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
                    }
                }
                else
                {
                    // Reached when the destination folder is missing, either because created was
                    // false or because creating it failed.
                    actionHsitory = $"ファイルコピーのメソッド(" +
                        $"コピー元ファイルパス：{sourceFilePath} / " +
                        $"コピー先ファイルパス：{destFilePath} / " +
                        $"上書き許可フラグ：{overwrite.ToString()} / " +
                        $"強制上書き許可フラグ：{forced.ToString()} / " +
                        $"コピー先フォルダ作成フラグ：{created.ToString()})を実行。 → " +
                        $"失敗理由：{"コピー先のパスのフォルダが存在しない"}";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
                }
            }
            catch (Exception e)
            {
                // Any exception from path handling, folder creation or the copy ends here and
                // leaves result false.
                Console.WriteLine("例外補足：OperateFolder.FileCopy CopyFile: {0}\n source => {1}\n dest => {2}", e.ToString(), sourceFilePath, destFilePath);
                
                actionHsitory = $"ファイルコピーのメソッド(" +
                    $"コピー元ファイルパス：{sourceFilePath} / " +
                    $"コピー先ファイルパス：{destFilePath} / " +
                    $"上書き許可フラグ：{overwrite.ToString()} / " +
                    $"強制上書き許可フラグ：{forced.ToString()} / " +
                    $"コピー先フォルダ作成フラグ：{created.ToString()})を実行。 → {e.GetType().Name}：{e.Message}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }
            return result;
        }

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したフォルダパス内の全ファイルをコピーする。
        /// オプション：検索オプションを指定して、指定したフォルダ内のフォルダを再帰的にコピーすることも可能
        /// </summary>
        public static bool CopyFiles(string sourceFolderPath,
            string destFolderPath,
            SearchOption searchOption = SearchOption.TopDirectoryOnly,
            bool overwrite = true,
            bool forced = true,
            bool created = true)
        {

            // result turns false only when an exception escapes the listing or the loops. The
            // outcomes of CopyFile and CopyFolder are discarded, so single failed copies still
            // return true. The overwrite, forced and created flags reach CopyFile only; CopyFolder
            // always overwrites.
            bool result = true;            

            try
            {
                // フォルダパスに含まれているUNC記号の文字列を削除
                sourceFolderPath = IxleRioUtility.DeleteEscapeUncPath(sourceFolderPath);
                destFolderPath = IxleRioUtility.DeleteEscapeUncPath(destFolderPath);

                string actionHsitory = $"ファイルコピーのメソッド(" +
                    $"コピー元フォルダパス：{sourceFolderPath} / " +
                    $"コピー先フォルダパス：{destFolderPath} / " +
                    $"検索オプション：{searchOption.ToString()} / " +
                    $"上書き許可フラグ：{overwrite.ToString()} / " +
                    $"強制上書き許可フラグ：{forced.ToString()} / " +
                    $"コピー先フォルダ作成フラグ：{created.ToString()})を実行。";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                // コピー対象のファイル
                List<FileInfo> fileList = new List<FileInfo>();
                // Recordsフォルダで使用
                List<String> DirList = new List<String>();

                // SearchOption has two values. Both branches list only top-level files, and
                // AllDirectories also collects the top-level subfolders, which CopyFolder copies
                // whole instead of this loop copying them file by file.
                switch (searchOption)
                {
                    case SearchOption.TopDirectoryOnly:
                        // DirectoryInfo.GetFiles throws when the source folder is missing; that
                        // exception lands in the catch and gives false.
                        fileList = new DirectoryInfo(sourceFolderPath).GetFiles("*", SearchOption.TopDirectoryOnly).ToList(); // 上位のディレクトリのみ
                        break;
                    case SearchOption.AllDirectories:
                        fileList = new DirectoryInfo(sourceFolderPath).GetFiles("*", SearchOption.TopDirectoryOnly).ToList(); // 上位のディレクトリのファイル（配下のフォルダは下でフォルダごとコピー）
                        // Recordsフォルダ
                        DirList = Directory.EnumerateDirectories(sourceFolderPath, "*", SearchOption.TopDirectoryOnly).ToList();
                        break;
                }

                // コピー作業
                foreach (var file in fileList)
                {
                    string fileName = file.FullName;
                    string comDestFilePath = System.IO.Path.Combine(destFolderPath, file.Name);

                    // Each file keeps its name under destFolderPath: "D:\in\a.txt" with "E:\out"
                    // goes to "E:\out\a.txt".
                    CopyFile(fileName, comDestFilePath, overwrite, forced, created);
                }

                // Recordsフォルダ用
                foreach (var DirPath in DirList)
                {
                    string DirName = Path.GetFileName(DirPath);
                    string comDestFolderPath = Path.Combine(destFolderPath, DirName);

                    // Each top-level subfolder is copied recursively to the same name under the
                    // destination, for example "D:\in\Records" to "E:\out\Records".
                    OperateFolder.CopyFolder(DirPath, comDestFolderPath);
                }
                
            }
            catch
            {
                // The bare catch turns any exception into false without logging it.
                result = false;
            }

            return result;
        }

        #endregion

        #region ファイル移動

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 移動元ファイルパスから移動先ファイルパスに指定ファイルを移動する。
        /// オプション：forcedがtrueの場合、移動元/移動先に読み取り専用ファイルであれば、読み取り専用フラグを解除して移動を実行する処理に処理を成功する率を少し上げた。
        /// オプション：createdがtrueの場合、移動先フォルダがない場合、フォルダを作成する処理に成功する率を少し上げた。
        /// </summary>
        public static bool MoveFile(string sourcePath, string destPath,
            bool forced = true, bool created = true)
        {
            // 戻り値
            bool result = false;


            //12/16 追加
            string actionHsitory;

            // Moves one file in these steps: the destination folder is created (created) and
            // read-only is cleared on the source (forced), then the move runs only if the
            // destination folder and the source file exist. Only a completed File.Move makes
            // result true.
            try
            {
                // フォルダパスに含まれているUNC記号の文字列を削除 2020/07/14
                sourcePath = IxleRioUtility.DeleteEscapeUncPath(sourcePath);
                destPath = IxleRioUtility.DeleteEscapeUncPath(destPath);

                actionHsitory = $"ファイル移動のメソッド(移動元ファイルパス：{sourcePath} / 移動先ファイルパス：{destPath} / 強制移動の許可フラグ：{forced.ToString()} / 移動先フォルダ作成フラグ：{created.ToString()})を実行。";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                // destDir is the folder part of destPath, so "E:\out\a.txt" gives "E:\out". Unlike
                // CopyFile, destPath is not checked for being a folder, so it has to name the
                // target file.
                string destDir = System.IO.Path.GetDirectoryName(destPath);

                // コピー先にフォルダパスが存在しない場合はフォルダ作成を行う 2020/07/14 ここから
                if (created)
                {
                    CommonConst.EnumReasonId reasonId;

                    // CreateFolder returns false for an existing folder, and that result is
                    // ignored; the ExistsFolder check below decides whether the move can go ahead.
                    CreateFolder(System.IO.Path.GetDirectoryName(destPath), out reasonId);
                }

                // Only the source file's read-only flag is cleared; the destination path is not
                // touched.
                if (forced)
                {
                    // 移動元ファイルパス
                    FileRemoveReadonly(sourcePath);
                }
                // 2020/07/14 ここまで

                // フォルダ存在確認
                if (ExistsFolder(destDir))
                {
                    // ファイル移動処理
                    if (File.Exists(sourcePath))
                    {
                        // File.Move throws an IOException when destPath already exists, so an
                        // existing target is reported through the catch with result false.
                        File.Move(sourcePath, destPath);

                        actionHsitory = $"ファイル移動のメソッド(移動元ファイルパス：{sourcePath} / 移動先ファイルパス：{destPath} / 強制移動の許可フラグ：{forced.ToString()} / 移動先フォルダ作成フラグ：{created.ToString()})を実行。 → 成功";
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                        result = true;
                    }
                    else
                    {
                        actionHsitory = $"ファイル移動のメソッド(移動元ファイルパス：{sourcePath} / 移動先ファイルパス：{destPath} / 強制移動の許可フラグ：{forced.ToString()} / 移動先フォルダ作成フラグ：{created.ToString()})を実行。 → 失敗理由：{"移動処理は完了したにもかかわらずファイルが存在しない"}";
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                        result = false;
                    }
                }
                else
                {
                    actionHsitory = $"ファイル移動のメソッド(移動元ファイルパス：{sourcePath} / 移動先ファイルパス：{destPath} / 強制移動の許可フラグ：{forced.ToString()} / 移動先フォルダ作成フラグ：{created.ToString()})を実行。 → 失敗理由：{"移動先のパスのフォルダが存在しない"}";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    result = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("例外補足：OperateFolder.MoveFile failed: {0}\n source => {1}\n dest => {2}", e.ToString(), sourcePath, destPath);

                actionHsitory = $"ファイル移動のメソッド(移動元ファイルパス：{sourcePath} / 移動先ファイルパス：{destPath} / 強制移動の許可フラグ：{forced.ToString()} / 移動先フォルダ作成フラグ：{created.ToString()})を実行。 → {e.GetType().Name}：{e.Message}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                result = false;
            }

            // This closing entry is written on every path, including after an exception, and
            // records the final result.
            actionHsitory = $"ファイル移動のメソッド(" +
                $"移動元ファイルパス：{sourcePath} / " +
                $"移動先ファイルパス：{destPath} / " +
                $"強制移動の許可フラグ：{forced.ToString()} / " +
                $"移動先フォルダ作成フラグ：{created.ToString()})を実行。 → 実行結果：{result.ToString()}";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return result;
        }

        #endregion

        #region ファイル削除

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したファイルを削除するメソッド
        /// 
        /// 引数の　forced：trueの場合に、読み取り専用のファイルの場合、読み取り専用属性を解除して削除
        /// </summary>
        public static bool DeleteFile(string sourceFilePath, bool forced = true)
        {
            // 戻り値
            bool result = false;

            //12/18 書き方修正
            string actionHsitory;

            try
            {
                // Deletes one file: it optionally clears the read-only flag, deletes the file if
                // it exists and returns true only then. A missing file returns false, and
                // exceptions are caught, logged and give false.
                sourceFilePath = IxleRioUtility.DeleteEscapeUncPath(sourceFilePath);

                actionHsitory = $"ファイル削除のメソッド(削除ファイルパス：{sourceFilePath} / 強制削除の許可の許可フラグ：{forced.ToString()})を実行。";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                // File.Delete throws on a read-only file, so with forced true the flag is cleared
                // first; with forced false a read-only file ends in the catch.
                if (forced)
                {
                    FileRemoveReadonly(sourceFilePath);
                }

                if (File.Exists(sourceFilePath))
                {
                    File.Delete(sourceFilePath);

                    actionHsitory = $"ファイル削除のメソッド(削除ファイルパス：{sourceFilePath} / 強制削除の許可の許可フラグ：{forced.ToString()})を実行。 → 成功";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    result = true;
                }
                else
                {
                    actionHsitory = $"ファイル削除のメソッド(削除ファイルパス：{sourceFilePath} / 強制削除の許可の許可フラグ：{forced.ToString()})を実行。 → 失敗理由：{"削除対象のファイルが存在しなかった"}";
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                    result = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("例外補足：OperateFolder.DeleteFile failed: {0}\nsource => {1}", e.ToString(), sourceFilePath);

                actionHsitory = $"ファイル削除のメソッド(削除ファイルパス：{sourceFilePath} / 強制削除の許可の許可フラグ：{forced.ToString()})を実行。 → {e.GetType().Name}：{e.Message}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

                result = false;
            }

            // Written on every path with the final result, so a successful call produces three
            // entries: start, success and result.
            actionHsitory = $"ファイル削除のメソッド(削除ファイルパス：{sourceFilePath} / 強制削除の許可の許可フラグ：{forced.ToString()})を実行。 → 実行結果：{result.ToString()}";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            return result;
        }

        public static bool RetryDeleteFile(string sourceFilePath, bool forced = true, int maxRetryCount = 20, int delayMilliseconds = 500)
        {
            bool result = false;

            // Calls DeleteFile until it reports true or maxRetryCount passes are used up. A
            // maxRetryCount of 0 or less skips the loop and returns false.
            for (int retryCount = 0; retryCount < maxRetryCount; retryCount++)
            {
                // ファイルが存在する場合は削除処理を行う
                if (System.IO.File.Exists(sourceFilePath))
                {
                    // DeleteFile runs only while the file exists. When the file is absent at this
                    // check, result keeps its previous value, which is false, because a true
                    // result ends the loop.
                    result = DeleteFile(sourceFilePath, forced);
                }

                // まだ指定したファイルが削除できていない場合はdelayMillisecondsまで待機して削除処理を再開
                if (!result)
                {
                    // 最後に削除を試した後は待機しない
                    if (retryCount >= maxRetryCount - 1)
                    {
                        // No wait follows the final pass. With the defaults, 20 failing passes
                        // contain 19 pauses of 500 ms, 9.5 seconds of waiting in all.
                        break;
                    }
                    System.Threading.Thread.Sleep(delayMilliseconds);
                }
                else
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したフォルダパスにある配下のファイルを削除する
        /// オプション：検索オプションを指定して、指定したフォルダ内のフォルダを再帰的にファイルを削除することも可能
        /// オプション：forcedがtrueの場合、読み取り専用ファイルであれば、読み取り専用属性を解除して削除する。
        /// </summary>
        public static void DeleteFiles(string folderPath, SearchOption searchOption = SearchOption.TopDirectoryOnly, bool forced = true)
        {
            // Deletes the files matched by searchOption but no folders, so with AllDirectories the
            // files in every subfolder go and the empty subfolders remain. Each file goes through
            // DeleteFile, whose result is ignored, so one file that cannot be deleted does not
            // stop the others.
            folderPath = IxleRioUtility.DeleteEscapeUncPath(folderPath);

            //12/18 書き方修正
            string actionHsitory = $"指定したフォルダパスのフォルダに含まれるファイルを削除するメソッド(削除するフォルダパス：{folderPath} " +
                $"/ 削除対象のファイルを取得する際の探索モード：{searchOption.ToString()}" +
                $" / 強制削除の許可の許可フラグ：{forced.ToString()})を実行。引数のパラメータで指定したフォルダパス内のサブフォルダ内のファイルの削除も可能。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // 削除対象のフォルダ内ファイル情報を取得
            var directory = new DirectoryInfo(folderPath);
            // DirectoryInfo.GetFiles throws when folderPath does not exist; that exception is not
            // caught here and reaches the caller.
            var deleteFiles = directory.GetFiles("*", searchOption).ToList();

            foreach (var file in deleteFiles)
            {
                DeleteFile(file.FullName, forced);
            }
        }

        /// <summary>
        /// サブフォルダの削除
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="forced"></param>
        public static void DeleteFolders(string folderPath, bool forced = true)
        {
            // Deletes each direct subfolder with its whole tree through DeleteFolder with
            // isAllDelete true; files directly in folderPath stay. Failures are only logged by
            // DeleteFolder, and the listing itself throws if folderPath is missing.
            folderPath = IxleRioUtility.DeleteEscapeUncPath(folderPath);

            foreach (var file in Directory.GetDirectories(folderPath))
            {
                DeleteFolder(file, true, forced);
            }
        }

        #endregion

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したファイルの読取専用属性を解除する
        /// </summary>
        public static void FileRemoveReadonly(string filePath)
        {
            // Clears the read-only flag on one file if the file exists. A missing path is only
            // logged as an error and does not throw.
            filePath = IxleRioUtility.DeleteEscapeUncPath(filePath);

            //12/18 書き方修正
            string actionHsitory = $"ファイルの読取専用属性の解除メソッド(解除対象ファイルパス：{filePath})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            if (File.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Assigning Normal drops every attribute, not just ReadOnly, so a file that
                    // was ReadOnly and Hidden loses the Hidden flag too.
                    fileInfo.Attributes = FileAttributes.Normal;
                }

                actionHsitory = $"ファイルの読取専用属性の解除メソッド(解除対象ファイルパス：{filePath})を実行。 → 成功";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }
            else
            {
                actionHsitory = $"ファイルの読取専用属性の解除メソッド(解除対象ファイルパス：{filePath})を実行。 → 失敗理由：{"解除対象のファイルが存在しなかった"}";
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            }
        }

        /// <summary>
        /// ファイルの実在確認
        /// </summary>
        public static bool ExistsFile(string filePath)
        {
            // Same pattern as ExistsFolder: File.Exists on the cleaned path, with any exception
            // turned into false and written to the console.
            filePath = IxleRioUtility.DeleteEscapeUncPath(filePath);

            string actionHsitory = $"ファイルの実在確認メソッド(ファイルパス：{filePath})を実行。";

            // 戻り値
            bool result;

            try
            {
                result = File.Exists(filePath);

                actionHsitory = $"ファイルの実在確認メソッド(ファイルパス：{filePath})を実行。 → 判定結果：{result.ToString()}";
            }
            catch (Exception e)
            {
                result = false;

                Console.WriteLine($"例外補足：ファイルの実在確認メソッド(ファイルパス：{filePath})を実行。 → {e.GetType().Name}：{e.Message} / 判定結果：{result.ToString()}");
            }

            return result;
        }

        /// <summary>
        /// データファイルのバックアップ
        /// </summary>
        /// <param name="backupRootFolderPath"></param>
        public static void CreateDataBackup(string backupRootFolderPath)
        {
            //12/18 書き方修正
            string actionHsitory = $"指定されたフォルダパス内のファイルのバックアップを作成するメソッド(指定されたフォルダパス：{backupRootFolderPath})を実行。";
            // Copies the top-level files of backupRootFolderPath into its backup subfolder,
            // overwriting earlier copies. DataRollback restores from that subfolder and
            // DeleteDataBackup removes it.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // The backup is kept in a subfolder named CommonConstants.BackupFolderName inside the
            // folder being backed up.
            string backupFolderPath = System.IO.Path.Combine(backupRootFolderPath, CommonConstants.BackupFolderName);
            // Directory.GetFiles returns files only, so subfolders, including an existing backup
            // folder, are never copied into the backup.
            string[] sourceFileNames = Directory.GetFiles(backupRootFolderPath);

            actionHsitory = $"バックアップフォルダ({backupFolderPath})の存在確認をし，存在しなければ作成する。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);
            // Resolves to the CreateFolder overload with hiddenOption false. An existing backup
            // folder makes it return false, which is ignored, and that folder's content is kept.
            OperateFolder.CreateFolder(backupFolderPath);/* 配下のファイルは削除せず，既存ファイルは上書き */

            // バックアップ用のファイルをコピー
            foreach (string sourceFileName in sourceFileNames)
            {
                string fileName = Path.GetFileName(sourceFileName);
                // File.Copy with overwrite true replaces an earlier backup of the same name. Copy
                // errors are not caught here and stop the remaining copies.
                File.Copy(sourceFileName, Path.Combine(backupFolderPath, fileName), true);
            }
        }

        /// <summary>
        /// データファイルのロールバック
        /// </summary>
        /// <param name="rollbackRootFolderPath"></param>
        public static void DataRollback(string rollbackRootFolderPath)
        {
            //12/18 書き方修正
            string actionHsitory = $"バックアップファイルからロールバックするメソッド(指定されたフォルダパス：{rollbackRootFolderPath})を実行。";
            // Restores the state saved by CreateDataBackup in three steps: delete the current
            // top-level files, copy the backup files back, then remove the backup folder.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // フォルダパスの結合
            string backupFolderPath = System.IO.Path.Combine(rollbackRootFolderPath, CommonConstants.BackupFolderName);
            // Without a backup folder nothing happens, and the current files are left as they are.
            if (Directory.Exists(backupFolderPath))
            {
                // 旧データ削除(ファイルのみ)
                foreach (string oldFileName in Directory.GetFiles(rollbackRootFolderPath))
                {
                    // Every top-level file in the folder is deleted before the restore, so files
                    // created after the backup are removed too, not only the ones that have a
                    // saved copy. DeleteFile clears read-only flags by default and returns false
                    // instead of throwing.
                    OperateFolder.DeleteFile(oldFileName);
                }

                // バックアップから復旧
                foreach (string sourceFileName in Directory.GetFiles(backupFolderPath))
                {
                    // CopyFile runs with its defaults, so each backup file overwrites the target,
                    // clears its read-only flag and creates the folder when needed; its result is
                    // not checked.
                    string fileName = Path.GetFileName(sourceFileName);
                    // UNC解除処理を実装したものに修正 2020/09/09
                    OperateFolder.CopyFile(sourceFileName, Path.Combine(rollbackRootFolderPath, fileName));
                }

                // バックアップフォルダを削除
                DeleteDataBackup(rollbackRootFolderPath);
            }
        }

        /// <summary>
        /// 作成日：2020/07/14 ver:1.2.2
        /// 指定したファイルのバックアップを削除するメソッド
        /// </summary>
        public static void DeleteDataBackup(string backupRootFolderPath)
        {
            //12/18 書き方修正
            string actionHsitory = $"バックアップファイルを削除するメソッド(指定されたフォルダパス：{backupRootFolderPath})を実行。";
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", actionHsitory);

            // The backup folder is removed with its whole tree and with read-only flags cleared.
            // If the folder is absent, the failure is only logged as NotExist.
            OperateFolder.DeleteFolder(Path.Combine(backupRootFolderPath, CommonConstants.BackupFolderName), true, true);
        }
    }
}
