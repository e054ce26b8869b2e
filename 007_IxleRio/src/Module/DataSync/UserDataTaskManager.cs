/*
 * Replays queued checklist, bookmark and memo operations onto the shared data store. ExecTask
 * confirms shared-data access and turns each created task type into the lock type of the same
 * category. It takes those locks in background-task mode, runs ExecSelectTask for each type and
 * releases the locks in a finally block. ExecSelectTask restores any leftover execution file,
 * loads the tasks while writing a fresh execution file, hands them to the category runner and then
 * deletes that file. Each runner replays pending operations in timestamp order and marks each one
 * completed as soon as it returns; name collisions are settled through a common item tree.
 */
using IxleRio.Module.Common;
using IxleRio.Module.SydalixShareExclusiveLock;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IxleRio.Module.DataSync
{
    /// <summary>
    /// ユーザーデータタスクマネージャークラス<br />
    /// ユーザーデータのタスク操作を管理する
    /// </summary>
    public static class UserDataTaskManager
    {
        /// <summary>
        /// task情報構造体に使用できるメソッド名リストを取得
        /// </summary>
        /// <returns>メソッド名リスト</returns>
        private static List<string> GetTaskMethodName()
        {
            // Sixteen names in three groups: one category runner per group plus one name per
            // operation, and the memo group adds the edit operation. The list is rebuilt on every
            // call and is the only registry, so an operation method added below without an entry
            // here is reported as invalid by IsTaskMethodNameValid.
            return new List<string>()
            {
                //---------------------------
                // チェックリストカテゴリ
                //---------------------------
                "ExecCheckListTask",
                "ExecNewChklistTask" , "ExecRenChklistTask",
                "ExecMovChklistTask" , "ExecDelChklistTask" ,

                //---------------------------
                // ブックマークカテゴリ
                //---------------------------
                "ExecBookmarkTask",
                "ExecNewBookmarkTask" , "ExecRenBookmarkTask",
                "ExecMovBookmarkTask" , "ExecDelBookmarkTask" ,

                //---------------------------
                // メモカテゴリ
                //---------------------------
                "ExecMemoTask",
                "ExecNewMemoTask"     , "ExecRenMemoTask",
                "ExecMovMemoTask"     , "ExecDelMemoTask" ,
                "ExecEdtMemoTask",
            };
        }

        /// <summary>
        /// task構造体に格納できるメソッド名かどうかを判定
        /// </summary>
        /// <param name="methodName">判定するメソッド名</param>
        /// <returns>task構造体に格納できるものならtrue</returns>
        public static bool IsTaskMethodNameValid(string methodName)
        {
            // List.Contains uses the default string comparer, so the match is ordinal and
            // case-sensitive: "ExecMemoTask" passes, while "execMemoTask" and null both yield
            // false.
            return GetTaskMethodName().Contains(methodName);
        }

        /// <summary>
        /// check listのタスクを実行
        /// </summary>
        public static void ExecTask()
        {
            // SyriRiaのshareデータアクセスモードを確認
            if (IxleRioUtility.ShareDataAccessCheck(false))
            {
                // Created only after the access check passes. The same instance must take the
                // locks and later release them, so it is kept for the rest of the method.
                var exclusiveLockCheck = new ExclusiveLockCheck();

                // 作成されているタスクタイプのリストを取得
                List<CommonConstants.TaskType> taskTypeList = InstanceCommonModule.TaskStructEditor.GetCreatedTaskTypeList();

                // 共有データ排他ロック用のリストを作成
                List<CommonConstants.LockType> lockTypeList = new List<CommonConstants.LockType>();

                // 作成されているタスクタイプのリストから、共有データ排他ロック用のリストを作成
                foreach (CommonConstants.TaskType type in taskTypeList)
                {
                    // Each created task type maps to the lock type of its category. A type outside
                    // the three cases adds no lock, yet the later loop still passes it to
                    // ExecSelectTask, because that loop walks taskTypeList, not lockTypeList.
                    switch (type)
                    {
                        case CommonConstants.TaskType.Memo:
                            lockTypeList.Add(CommonConstants.LockType.Memo);
                            break;

                        case CommonConstants.TaskType.Bookmark:
                            lockTypeList.Add(CommonConstants.LockType.Bookmark);
                            break;

                        case CommonConstants.TaskType.Chklist:
                            lockTypeList.Add(CommonConstants.LockType.Chklist);
                            break;
                    }
                }

                // ロック取得
                if (exclusiveLockCheck.ExecExclusiveLock(lockTypeList, CommonConstants.ExecShareExclusiveLockMode.BackgroundTask) == CommonConstants.ExecExclusiveLockResult.Success)
                {
                    // The try is entered only when the lock result is Success. Any other result
                    // skips every task and attempts no release, and the task files stay untouched
                    // for a later call.
                    try
                    {
                        // Types run in the order GetCreatedTaskTypeList returns them. An exception
                        // from one type ends this loop, so later types wait for the next call; the
                        // finally still releases every lock before the exception leaves ExecTask.
                        foreach (CommonConstants.TaskType taskType in taskTypeList)
                        {
                            // タスクの実行
                            ExecSelectTask(taskType);

                            // Prints a blank line so each type's console messages form a separate
                            // block.
                            Console.WriteLine(" ");
                        }
                    }
                    finally
                    {
                        // ロック解除
                        exclusiveLockCheck.ExclusiveLockForcedRelease(lockTypeList);
                    }
                }
            }
        }

        /// <summary>
        /// タイプを選択してタスクを実行
        /// </summary>
        /// <param name="taskType">タスクタイプ</param>
        private static void ExecSelectTask(CommonConstants.TaskType taskType)
        {
            // Progress goes to the console only; the logger is used further down, inside the
            // individual operations.
            Console.WriteLine("◆ " + taskType + "のタスクを実行 ◆");

            // タスクファイルが存在するかどうかを確認
            string filePath = InstanceCommonModule.TaskStructEditor.GetTaskFilePath(taskType, CommonConstants.TaskFileType.Task);
            // Checked before any execution file is touched, so a type without a task file returns
            // with nothing to restore and nothing to delete.
            if (!System.IO.File.Exists(filePath))
            {
                Console.WriteLine("　→" + taskType + "のタスクファイルが無いため中断。");
                Console.WriteLine("　　ファイルパス：" + filePath);
                // タスクファイルが無いので中断
                return;
            }

            Console.WriteLine("　→" + taskType + "のタスクファイルが存在するためタスクを実行。");
            Console.WriteLine("　　ファイルパス：" + filePath);

            // 前回の実行が途中で失敗して実行用のタスクファイルが残っている場合は、上書きされないようタスクファイルへ戻す
            if (System.IO.File.Exists(InstanceCommonModule.TaskStructEditor.GetTaskFilePath(taskType, CommonConstants.TaskFileType.Execution)))
            {
                // An execution file remains here when an earlier pass threw before the delete at
                // the end of this method. The merge has to run before LoadTaskStruct, because that
                // call writes the new execution file.
                InstanceCommonModule.TaskStructEditor.MergeTaskStruct(taskType);
            }

            // 実行用のタスクファイルを作成してタスクファイルを読み込む
            TaskStruct taskStruct = InstanceCommonModule.TaskStructEditor.LoadTaskStruct(taskType, CommonConstants.TaskFileType.Task, CommonConstants.TaskFileType.Execution);

            // typeを選択して実行
            switch (taskType)
            {
                // Dispatch by category. A task type without a case runs nothing, yet its execution
                // file is still deleted after the switch.
                case CommonConstants.TaskType.Chklist:
                    ExecCheckListTask(taskStruct);
                    break;

                case CommonConstants.TaskType.Bookmark:
                    ExecBookmarkTask(taskStruct);
                    break;

                // If any runner throws, control leaves before the delete that follows the switch.
                // The execution file then stays on disk and is merged back at the check above on
                // the next call.
                case CommonConstants.TaskType.Memo:
                    ExecMemoTask(taskStruct);
                    break;
            }

            // プログラムによるデータ更新（書き込み）が完了したので、実行用のタスクファイルを削除
            InstanceCommonModule.TaskStructEditor.DeleteTaskFile(taskType, CommonConstants.TaskFileType.Execution);
        }

        /// <summary>
        /// Check listのタスクを実行する
        /// </summary>
        /// <param name="taskStruct">task情報構造体</param>
        public static void ExecCheckListTask(TaskStruct taskStruct)
        {
            // apiで操作した時間とtask構造体のタグ名の組を保存する集合を作成（同じ時間のタスクがあっても組が重複しなければ保存する）
            HashSet<KeyValuePair<DateTime, CommonConstants.ChklistTaskType>> taskList = new HashSet<KeyValuePair<DateTime, CommonConstants.ChklistTaskType>>();

            // 集合に値を格納

            // 該当タスク群をループ
            foreach (TaskStruct_NewChklist task in taskStruct.taskStruct_NewChklist)
            {
                // Every task of every kind becomes a (local time, kind) pair, and the set drops
                // repeated pairs. Three new-checklist tasks stamped at the same millisecond yield
                // one pair, and a rename at that millisecond yields a second pair. The same
                // conversion with the same arguments is repeated during dispatch, so the keys
                // compare equal there.
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.ChklistTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.ChklistTaskType.newChklist));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_RenChklist task in taskStruct.taskStruct_RenChklist)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.ChklistTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.ChklistTaskType.renChklist));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_MovChklist task in taskStruct.taskStruct_MovChklist)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.ChklistTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.ChklistTaskType.movChklist));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_DelChklist task in taskStruct.taskStruct_DelChklist)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.ChklistTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.ChklistTaskType.delChklist));
            }

            // タスク群をループ
            foreach (KeyValuePair<DateTime, CommonConstants.ChklistTaskType> item in taskList.OrderBy(x => x.Key))
            {
                // Pairs run in ascending time. OrderBy is stable, so pairs that share a time keep
                // the set's enumeration order rather than any fixed kind order. For each pair the
                // whole list of that kind is scanned again and every task at that time runs, so
                // the three same-millisecond new tasks above all run under their single pair. The
                // update-management file after the loop is written only when no operation threw.
                switch (item.Value)
                {
                    // Tasks already flagged Completed in the loaded structure are skipped.
                    // SetTaskCompleted is called only after the operation returns, so an operation
                    // that throws stays uncompleted, and the exception ends the whole runner.
                    case CommonConstants.ChklistTaskType.newChklist:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_NewChklist task in taskStruct.taskStruct_NewChklist)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecNewChklistTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Chklist, task.Id);
                            }
                        }
                        break;

                    // Same scan as the new case. A rename that finds no target only logs and
                    // returns normally, so it is still marked completed.
                    case CommonConstants.ChklistTaskType.renChklist:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_RenChklist task in taskStruct.taskStruct_RenChklist)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecRenChklistTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Chklist, task.Id);
                            }
                        }
                        break;

                    // A move whose source or destination is missing is logged and returns
                    // normally, so it is marked completed as well.
                    case CommonConstants.ChklistTaskType.movChklist:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_MovChklist task in taskStruct.taskStruct_MovChklist)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecMovChklistTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Chklist, task.Id);
                            }
                        }
                        break;

                    // As with rename and move, a delete whose item is missing only produces a log
                    // line, and the task is still marked completed.
                    case CommonConstants.ChklistTaskType.delChklist:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_DelChklist task in taskStruct.taskStruct_DelChklist)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecDelChklistTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Chklist, task.Id);
                            }
                        }
                        break;
                }
            }

            // チェックリストの更新情報を管理するファイルを作成
            InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Chklist);
        }

        /// <summary>
        /// Check list タスク：新規チェックリスト
        /// </summary>
        /// <param name="newChklist">new Chklist情報構造体</param>
        public static void ExecNewChklistTask(TaskStruct_NewChklist newChklist)
        {
            // 共有先のチェックリストデータ構造を取得
            CheckListManagementStruct checklist = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath, "");

            // 指定iidが空 もしくは、存在しない場合
            if (!string.IsNullOrWhiteSpace(newChklist.Iid) && checklist.GetItem(newChklist.Iid) == null)
            {
                // item情報が無くなるため、iidをクリアする
                newChklist.Iid = "";
            }

            // 共有先に、追加先と追加予定の名前が重複するアイテムが存在する場合
            if (CheckShareDataNamesakeItem(newChklist.Item, newChklist.Iid))
            {
                // 追加する名前を書き換える
                newChklist.Item.Name = GetItemRename(newChklist.Item, newChklist.Iid);
            }

            // itemが追加されるところで重複チェックしない
            checklist.AddItem(newChklist.Item, newChklist.Iid, null, "ExecNewChklistTask");

            // 共有先のチェックリストに登録
            InstanceCommonModule.CheckListStructEditor.SaveCheckListManagementStruct(checklist, CommonConstants.DataAccessMode.SharePath);

            // 関連ファイルリストが存在する場合
            if (newChklist.relatedFileList.Count != 0)
            {
                // ルートフォルダのパスを取得
                string folderPath = InstanceCommonModule.CheckListStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);

                // 共有データのデータ保存先にファイルをコピー
                string logText = string.Format("共有データのルートフォルダ({0})へファイルをコピーする。", folderPath);
                // The log line is written once, before the copies, so it records the target folder
                // even when a later copy fails.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
                // Each file lands in the shared root folder under its bare file name. Two related
                // files with the same name but different source folders therefore resolve to the
                // same target path.
                foreach (RelatedFile file in newChklist.relatedFileList)
                {
                    // A false result from CopyFile becomes an IOException, which ExecCheckListTask
                    // does not catch, so this task is not marked completed. The checklist
                    // structure was already saved above by this point.
                    if (!OperateFolder.CopyFile(file.File, System.IO.Path.Combine(folderPath, System.IO.Path.GetFileName(file.File)), true, true, true))
                    {
                        throw new System.IO.IOException(string.Format("共有データのルートフォルダ({0})へファイル({1})をコピーできませんでした。", folderPath, file.File));
                    }
                }

                // タスクによるファイル操作の完了を通知するように、ファイルを削除
                foreach (RelatedFile file in newChklist.relatedFileList)
                {
                    // Sources are deleted in a second loop that is reached only after every copy
                    // succeeded, so a failed copy leaves all source files in place. DeleteFile's
                    // result is not checked.
                    OperateFolder.DeleteFile(file.File, true);
                }
            }
        }

        /// <summary>
        /// Check list タスク：チェックリスト名前変更
        /// </summary>
        /// <param name="renChklist">ren Chklist情報構造体</param>
        public static void ExecRenChklistTask(TaskStruct_RenChklist renChklist)
        {
            // Only the Iid and Name of the task's item are used here. The item must exist in the
            // shared checklist, and its parent is looked up so the new name is compared only with
            // its siblings. Example: renaming to "Docs" in a folder that already holds an item
            // named "Docs" with the same Fdr stores "Docs_" followed by the machine name, or
            // "Docs(2)_" plus the machine name if that is taken too.
            bool isMoveFrom = false; // 移動元が存在するか

            // 移動元と移動先のItemが存在するか
            CheckListManagementStruct checklist = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath, "");

            // 共有先のitemを探す
            if (checklist.GetItem(renChklist.Item.Iid) != null)
            {
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 目的の item が存在する場合
            if (isMoveFrom)
            {
                // 親itemのiidを取得する
                string parentItemIid = GetParentItemIid(CommonConstants.TaskType.Chklist, renChklist.Item.Iid);

                // 共有先に、名前を変更するフォルダと追加先のフォルダが重複して存在する場合
                if (CheckShareDataNamesakeItem(renChklist.Item, parentItemIid))
                {
                    // 共有先に、名前が変更する名前と重複するアイテムが存在する場合
                    renChklist.Item.Name = GetItemRename(renChklist.Item, parentItemIid);
                }

                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 目的の item の名前を rename タスクの item へ置き換える
                // ※ MidificationHistory/Time は、変更されたitem時刻として要素に格納されるので、アプリ起動時にitem名称、アイコン、説明の削除通知を発行できます
                checklist.SetNameText(renChklist.Item.Iid, renChklist.Item.Name, "ExecRenChklistTask");

                // 共有先のチェックリストに登録
                InstanceCommonModule.CheckListStructEditor.SaveCheckListManagementStruct(checklist, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("共有先にiid「{0}」を持つアイテムが存在しないため、タスクID「{1}」のitemの書き換え処理はスキップします。", renChklist.Item.Iid, renChklist.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Check list タスク：チェックリスト移動
        /// </summary>
        /// <param name="movChklist">mov Chklist情報構造体</param>
        public static void ExecMovChklistTask(TaskStruct_MovChklist movChklist)
        {
            // The move requires both the moving item and the destination item in the shared
            // checklist. The destination is looked up only when the moving item exists, so a
            // missing source leaves isMoveTo false as initialised. Names are compared with the
            // destination item's children, and any rename is applied to the same loaded structure
            // before MoveItem, so one save stores both changes.
            bool isMoveFrom = false; // 移動元が存在するか
            bool isMoveTo = false;   // 移動先が存在するか

            // 移動元と移動先のItemが存在するか
            CheckListManagementStruct checklist = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath, "");

            // 移動するitemと移動先のitmが存在するか
            if (checklist.GetItem(movChklist.MovingIid) != null)
            {
                if (checklist.GetItem(movChklist.DestinationIid) != null)
                {
                    isMoveTo = true;
                }
                else
                {
                    isMoveTo = false;
                }
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 目的の item 、移動先の各 item が存在する場合
            if (isMoveFrom && isMoveTo)
            {
                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 共有先の目的の item を 移動先の挿入先の前後にある item の中間に挿入する
                ChecklistManagementItem moveItem = checklist.GetItem(movChklist.MovingIid);

                // 共有先に、移動先の親のitemに、移動するitemと同じ名前のitemが存在する場合
                if (CheckShareDataNamesakeItem(moveItem, movChklist.DestinationIid))
                {
                    // 追加する名前を書き換える
                    string moveItmeName = GetItemRename(moveItem, movChklist.DestinationIid);

                    // 追加する名前を書き換える
                    checklist.SetNameText(movChklist.MovingIid, moveItmeName, "ExecMovChklistTask");
                }

                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 共有先の目的の item を 移動先の挿入先の前後にある item の中間に挿入する
                checklist.MoveItem(movChklist.MovingIid, movChklist.DestinationIid, movChklist.ItemInsertType, "ExecMovChklistTask");

                // 共有先のチェックリストに登録
                InstanceCommonModule.CheckListStructEditor.SaveCheckListManagementStruct(checklist, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("移動するitem「{0}」または、移動先のitem「{1}」が存在しないため、タスクID「{2}」のitemの移動処理はスキップします。", movChklist.MovingIid, movChklist.DestinationIid, movChklist.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Check list タスク：チェックリスト削除
        /// </summary>
        /// <param name="delChklist">del Chklist情報構造体</param>
        public static void ExecDelChklistTask(TaskStruct_DelChklist delChklist)
        {
            // No name check is needed, since nothing gains a name. The item is removed with
            // StructAndFileDelete and SharePath, and then the shared checklist is saved. A missing
            // item is only logged.
            bool isMoveFrom = false; // 移動元が存在するか

            // 移動元と移動先のItemが存在するか
            CheckListManagementStruct checklist = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath, "");

            // 共有先のitemを探す
            if (checklist.GetItem(delChklist.Iid) != null)
            {
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 共有先に目的のitemが存在する場合
            if (isMoveFrom)
            {
                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 目的の item の名前を del タスクの item へ置き換える
                // ※ MidificationHistory/Time は、変更されたitem時刻として要素に格納されるので、アプリ起動時にitem名称、アイコン、説明の削除通知を発行できます
                // ※ 下層の子アイテムは、アプリ起動時に存在確認を行い、存在しないitemはスキップする
                checklist.DeleteItem(delChklist.Iid, CommonConstants.DeleteMode.StructAndFileDelete, CommonConstants.DataAccessMode.SharePath, "ExecDelChklistTask");

                // 共有先のチェックリストに登録
                InstanceCommonModule.CheckListStructEditor.SaveCheckListManagementStruct(checklist, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("削除するitem「{0}」が存在しないため、タスクID「{1}」のitemの削除処理はスキップします。", delChklist.Iid, delChklist.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Bookmarkのタスクを実行する
        /// </summary>
        /// <param name="taskStruct">task構造体</param>
        public static void ExecBookmarkTask(TaskStruct taskStruct)
        {
            // apiで操作した時間とtask構造体のタグ名の組を保存する集合を作成（同じ時間のタスクがあっても組が重複しなければ保存する）
            HashSet<KeyValuePair<DateTime, CommonConstants.BookmarkTaskType>> taskList = new HashSet<KeyValuePair<DateTime, CommonConstants.BookmarkTaskType>>();

            // 集合に値を格納

            // 該当タスク群をループ
            foreach (TaskStruct_NewBookmark task in taskStruct.taskStruct_NewBookmark)
            {
                // Same ordering scheme as ExecCheckListTask with the four bookmark kinds. Pairs
                // collapse by time and kind, and every matching task still runs during dispatch.
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.BookmarkTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.BookmarkTaskType.newBookmark));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_RenBookmark task in taskStruct.taskStruct_RenBookmark)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.BookmarkTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.BookmarkTaskType.renBookmark));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_MovBookmark task in taskStruct.taskStruct_MovBookmark)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.BookmarkTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.BookmarkTaskType.movBookmark));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_DelBookmark task in taskStruct.taskStruct_DelBookmark)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.BookmarkTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.BookmarkTaskType.delBookmark));
            }

            // タスク群をループ
            foreach (KeyValuePair<DateTime, CommonConstants.BookmarkTaskType> item in taskList.OrderBy(x => x.Key))
            {
                switch (item.Value)
                {
                    // Same Completed filter and mark-after-return rule as the checklist runner. An
                    // exception from ExecNewBookmarkTask is rethrown there and halts this runner
                    // before SetTaskCompleted.
                    case CommonConstants.BookmarkTaskType.newBookmark:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_NewBookmark task in taskStruct.taskStruct_NewBookmark)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecNewBookmarkTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Bookmark, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.BookmarkTaskType.renBookmark:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_RenBookmark task in taskStruct.taskStruct_RenBookmark)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecRenBookmarkTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Bookmark, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.BookmarkTaskType.movBookmark:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_MovBookmark task in taskStruct.taskStruct_MovBookmark)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecMovBookmarkTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Bookmark, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.BookmarkTaskType.delBookmark:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_DelBookmark task in taskStruct.taskStruct_DelBookmark)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecDelBookmarkTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Bookmark, task.Id);
                            }
                        }
                        break;
                }
            }

            // ブックマークの更新情報を管理するファイルを作成
            InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Bookmark);
        }

        /// <summary>
        /// Bookmark タスク：新規ブックマーク
        /// </summary>
        /// <param name="newBookmark">task構造体</param>
        public static void ExecNewBookmarkTask(TaskStruct_NewBookmark newBookmark)
        {
            // 共有先のブックマークデータ構造を取得
            string filePath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);
            // Loads from the explicit shared folder path with AutoPath, while the save below
            // passes SharePath. The same folder path later serves as the copy target.
            BookmarkStruct bookmark = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct(filePath, CommonConstants.DataAccessMode.AutoPath);

            // The bare throw in the catch rethrows the original exception with its stack intact,
            // so the caller skips SetTaskCompleted for this task.
            try
            {
                // 指定iidが空 もしくは、存在しない場合
                if (!string.IsNullOrWhiteSpace(newBookmark.Iid) && bookmark.GetItem(newBookmark.Iid) == null)
                {
                    // item情報が無くなるため、iidをクリアする
                    newBookmark.Iid = "";
                }


                // 共有先に、追加先と追加予定の名前が重複するアイテムが存在する場合
                if (CheckShareDataNamesakeItem(newBookmark.Item, newBookmark.Iid))
                {
                    // 追加する名前を書き換える
                    newBookmark.Item.Name = GetItemRename(newBookmark.Item, newBookmark.Iid);
                }

                // itemが追加されるところで重複チェックしない
                bookmark.AddItem(newBookmark.Item, newBookmark.Iid, "ExecNewBookmarkTask");

                // 共有先のブックマークに登録
                InstanceCommonModule.BookmarkStructEditor.SaveBookmarkStruct(bookmark, CommonConstants.DataAccessMode.SharePath);

                // 登録するファイルパスが空ではない場合
                if (!string.IsNullOrEmpty(newBookmark.FilePath))
                {
                    // 共有データのデータ保存先にファイルをコピー
                    string logText = string.Format("共有データのルートフォルダ({0})へファイルをコピーする。", filePath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
                    // CopyFile's result is not checked here and the source file is not deleted
                    // afterwards. Once the method returns, the runner marks the task completed.
                    OperateFolder.CopyFile(newBookmark.FilePath, System.IO.Path.Combine(filePath, System.IO.Path.GetFileName(newBookmark.FilePath)), true, true, true);
                }
            }
            catch
            {
                // タスクが完了とされないよう呼び出し元へ失敗を返す
                throw;
            }
        }

        /// <summary>
        /// Bookmark タスク：ブックマーク名前変更
        /// </summary>
        /// <param name="renBookmark">task構造体</param>
        public static void ExecRenBookmarkTask(TaskStruct_RenBookmark renBookmark)
        {
            // Same flow as the checklist rename: existence check, parent lookup, sibling name
            // check, then SetNameText and a save. The structure is loaded by shared folder path
            // with AutoPath.
            bool isMoveFrom = false; // 移動元が存在するか

            // 共有データのデータ保存先からデータ構造体を作成
            string folderPath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);
            BookmarkStruct bookmark = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct(folderPath, CommonConstants.DataAccessMode.AutoPath);

            // 共有先のitemを探す
            if (bookmark.GetItem(renBookmark.Item.Iid) != null)
            {
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 目的のitemが存在する場合
            if (isMoveFrom)
            {
                // 親itemのiidを取得する
                string parentItemIid = GetParentItemIid(CommonConstants.TaskType.Bookmark, renBookmark.Item.Iid);

                // 共有先に、名前を変更するフォルダと追加先のフォルダが重複して存在する場合
                if (CheckShareDataNamesakeItem(renBookmark.Item, parentItemIid))
                {
                    // 共有先に、名前が変更する名前と重複するアイテムが存在する場合
                    renBookmark.Item.Name = GetItemRename(renBookmark.Item, parentItemIid);
                }

                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 目的の item の名前を rename タスクの item へ置き換える
                // ※ MidificationHistory/Time は、変更されたitem時刻として要素に格納されるので、アプリ起動時にitem名称、アイコン、説明の削除通知を発行できます
                // ※ 下層の子アイテムは、アプリ起動時に存在確認を行い、存在しないitemはスキップする
                bookmark.SetNameText(renBookmark.Item.Iid, renBookmark.Item.Name, "ExecRenBookmarkTask");

                // 共有先のブックマークに登録
                InstanceCommonModule.BookmarkStructEditor.SaveBookmarkStruct(bookmark, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("共有先にiid「{0}」を持つアイテムが存在しないため、タスクID「{1}」のitemの書き換え処理はスキップします。", renBookmark.Item.Iid, renBookmark.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Bookmark タスク：ブックマーク移動
        /// </summary>
        /// <param name="movBookmark">movBOokmark情報構造体</param>
        public static void ExecMovBookmarkTask(TaskStruct_MovBookmark movBookmark)
        {
            // Same rules as the checklist move. Names are compared with the destination item's
            // children, and any rename happens in the loaded structure before MoveItem, so one
            // save stores both changes.
            bool isMoveFrom = false; // 移動元が存在するか
            bool isMoveTo = false;   // 移動先が存在するか

            // 共有データのデータ保存先からデータ構造体を作成
            string folderPath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);
            BookmarkStruct bookmark = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct(folderPath, CommonConstants.DataAccessMode.AutoPath);

            // 移動するitemと移動先のitmが存在するか
            if (bookmark.GetItem(movBookmark.MovingIid) != null)
            {
                if (bookmark.GetItem(movBookmark.DestinationIid) != null)
                {
                    isMoveTo = true; // 移動先が存在する
                }
                else
                {
                    isMoveTo = false; // 移動先が存在しない
                }
                isMoveFrom = true; // 移動元が存在する
            }
            else
            {
                isMoveFrom = false; // 移動元が存在しない
            }

            // 目的の item 、移動先の各 item が存在する場合
            if (isMoveFrom && isMoveTo)
            {
                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 共有先の目的の item を 移動先の挿入先の前後にある item の中間に挿入する
                BookmarkItem moveItem = bookmark.GetItem(movBookmark.MovingIid);

                // 共有先に、移動先の親のitemに、移動するitemと同じ名前のitemが存在する場合
                if (CheckShareDataNamesakeItem(moveItem, movBookmark.DestinationIid))
                {
                    // 追加する名前を書き換える
                    string moveItmeName = GetItemRename(moveItem, movBookmark.DestinationIid);

                    // 追加する名前を書き換える
                    bookmark.SetNameText(movBookmark.MovingIid, moveItmeName, "ExecMovBookmarkTask");
                }

                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 共有先の目的の item を 移動先の挿入先の前後にある item の中間に挿入する
                bookmark.MoveItem(movBookmark.MovingIid, movBookmark.DestinationIid, movBookmark.ItemInsertType, "ExecMovBookmarkTask");

                // 共有先のブックマークに登録
                InstanceCommonModule.BookmarkStructEditor.SaveBookmarkStruct(bookmark, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("移動するitem「{0}」または、移動先のitem「{1}」が存在しないため、タスクID「{2}」のitemの移動処理はスキップします。", movBookmark.MovingIid, movBookmark.DestinationIid, movBookmark.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Bookmark タスク：ブックマーク削除
        /// </summary>
        /// <param name="delBookmark">delBookmark情報構造体</param>
        public static void ExecDelBookmarkTask(TaskStruct_DelBookmark delBookmark)
        {
            // DeleteItem here receives AutoPath, whereas the checklist and memo deletes pass
            // SharePath. The structure itself is still saved with SharePath.
            bool isMoveFrom = false; // 移動元が存在するか

            // 共有データのデータ保存先からデータ構造体を作成
            string folderPath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);
            BookmarkStruct bookmark = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct(folderPath, CommonConstants.DataAccessMode.AutoPath);

            // 共有先のitemを探す
            if (bookmark.GetItem(delBookmark.Iid) != null)
            {
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 共有先に目的のitemが存在する場合
            if (isMoveFrom)
            {
                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 目的の item の名前を del タスクの item へ置き換える
                // ※ MidificationHistory/Time は、変更されたitem時刻として要素に格納されるので、アプリ起動時にitem名称、アイコン、説明の削除通知を発行できます
                // ※ 下層の子アイテムは、アプリ起動時に存在確認を行い、存在しないitemはスキップする
                bookmark.DeleteItem(delBookmark.Iid, CommonConstants.DeleteMode.StructAndFileDelete, CommonConstants.DataAccessMode.AutoPath, "ExecDelBookmarkTask");

                // 共有先のブックマークに登録
                InstanceCommonModule.BookmarkStructEditor.SaveBookmarkStruct(bookmark, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("削除するitem「{0}」が存在しないため、タスクID「{1}」のitemの削除処理はスキップします。", delBookmark.Iid, delBookmark.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Memoのタスクを実行する
        /// </summary>
        /// <param name="taskStruct">task構造体</param>
        public static void ExecMemoTask(TaskStruct taskStruct)
        {
            // apiで操作した時間とtask構造体のタグ名の組を保存する集合を作成（同じ時間のタスクがあっても組が重複しなければ保存する）
            HashSet<KeyValuePair<DateTime, CommonConstants.MemoTaskType>> taskList = new HashSet<KeyValuePair<DateTime, CommonConstants.MemoTaskType>>();

            // 集合に値を格納

            // 該当タスク群をループ
            foreach (TaskStruct_NewMemo task in taskStruct.taskStruct_NewMemo)
            {
                // Memo dispatch follows the same pattern with five kinds. Time alone decides the
                // order, so an edit can run before a rename of the same memo if its timestamp is
                // earlier.
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.MemoTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.MemoTaskType.newMemo));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_RenMemo task in taskStruct.taskStruct_RenMemo)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.MemoTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.MemoTaskType.renMemo));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_MovMemo task in taskStruct.taskStruct_MovMemo)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.MemoTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.MemoTaskType.movMemo));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_DelMemo task in taskStruct.taskStruct_DelMemo)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.MemoTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.MemoTaskType.delMemo));
            }
            // 該当タスク群をループ
            foreach (TaskStruct_EdtMemo task in taskStruct.taskStruct_EdtMemo)
            {
                taskList.Add(new KeyValuePair<DateTime, CommonConstants.MemoTaskType>(IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds), CommonConstants.MemoTaskType.edtMemo));
            }

            // タスク群をループ
            foreach (KeyValuePair<DateTime, CommonConstants.MemoTaskType> item in taskList.OrderBy(x => x.Key))
            {
                switch (item.Value)
                {
                    case CommonConstants.MemoTaskType.newMemo:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_NewMemo task in taskStruct.taskStruct_NewMemo)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecNewMemoTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Memo, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.MemoTaskType.renMemo:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_RenMemo task in taskStruct.taskStruct_RenMemo)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecRenMemoTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Memo, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.MemoTaskType.movMemo:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_MovMemo task in taskStruct.taskStruct_MovMemo)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecMovMemoTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Memo, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.MemoTaskType.delMemo:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_DelMemo task in taskStruct.taskStruct_DelMemo)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecDelMemoTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Memo, task.Id);
                            }
                        }
                        break;

                    case CommonConstants.MemoTaskType.edtMemo:
                        // 該当タスク構造体をループ
                        foreach (TaskStruct_EdtMemo task in taskStruct.taskStruct_EdtMemo)
                        {
                            // タスクに登録された時間が同じ かつ、まだ未実行ならタスク実行
                            if (IxleRioUtility.LocalTimeFromUnixTime(task.Time, CommonConstants.TimeScale.Milliseconds) == item.Key && task.Completed == false)
                            {
                                // タスクとして登録されている処理の実行
                                ExecEdtMemoTask(task);

                                // タスク構造体に、このタスクが完了したことを記述して保存する
                                InstanceCommonModule.TaskStructEditor.SetTaskCompleted(CommonConstants.TaskType.Memo, task.Id);
                            }
                        }
                        break;
                }
            }

            // メモの更新情報を管理するファイルを作成
            InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Memo);
        }

        /// <summary>
        /// Memo タスク：新規メモ
        /// </summary>
        /// <param name="newMemo">new Memo情報構造体</param>
        public static void ExecNewMemoTask(TaskStruct_NewMemo newMemo)
        {
            // 共有先のメモデータ構造を取得
            string filePath = InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);
            // The memo structure is loaded from the shared folder path with AutoPath. The same
            // path is the copy target for related files below.
            MemoManagementStruct memo = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct(filePath, CommonConstants.DataAccessMode.AutoPath);

            try
            {
                // 指定iidが空 もしくは、存在しない場合
                if (!string.IsNullOrWhiteSpace(newMemo.Iid) && memo.GetItem(newMemo.Iid) == null)
                {
                    // item情報が無くなるため、iidをクリアする
                    newMemo.Iid = "";
                }

                // 共有先に、追加先と追加予定の名前が重複するアイテムが存在する場合
                if (CheckShareDataNamesakeItem(newMemo.Item, newMemo.Iid))
                {
                    // 追加する名前を書き換える
                    newMemo.Item.Name = GetItemRename(newMemo.Item, newMemo.Iid);
                }

                // itemが追加されるところで重複チェックしない
                memo.AddItem(newMemo.Item, newMemo.Iid, null, "ExecNewMemoTask");

                // 共有先のメモに登録
                InstanceCommonModule.MemoStructEditor.SaveMemoManagementStruct(memo, CommonConstants.DataAccessMode.SharePath);

                // 関連ファイルリストが存在する場合
                if (newMemo.relatedFileList.Count != 0)
                {
                    // 共有データのデータ保存先にファイルをコピー
                    string logText = string.Format("共有データのルートフォルダ({0})へファイルをコピーする。", filePath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
                    foreach (RelatedFile file in newMemo.relatedFileList)
                    {
                        // A failed copy throws before any source file is deleted. The catch below
                        // rethrows it unchanged, so the related files stay in place and the task
                        // stays uncompleted.
                        if (!OperateFolder.CopyFile(file.File, System.IO.Path.Combine(filePath, System.IO.Path.GetFileName(file.File)), true, true, true))
                        {
                            throw new System.IO.IOException(string.Format("共有データのルートフォルダ({0})へファイル({1})をコピーできませんでした。", filePath, file.File));
                        }
                    }

                    // タスクによるファイル操作の完了を通知するように、ファイルを削除
                    foreach (RelatedFile file in newMemo.relatedFileList)
                    {
                        // Reached only after every copy succeeded. The result of each delete is
                        // ignored.
                        OperateFolder.DeleteFile(file.File, true);
                    }
                }
            }
            catch
            {
                // 関連ファイルは残し、タスクが完了とされないよう呼び出し元へ失敗を返す
                throw;
            }
        }

        /// <summary>
        /// Memo タスク：メモ名前変更
        /// </summary>
        /// <param name="renMemo">ren Memo情報構造体</param>
        public static void ExecRenMemoTask(TaskStruct_RenMemo renMemo)
        {
            // Loads with an empty path and SharePath, unlike ExecNewMemoTask, which passes the
            // folder path with AutoPath. The rename is written through SetValue with a full value
            // object rather than SetNameText.
            bool isMoveFrom = false; // 移動元が存在するか

            // 共有データのデータ保存先からデータ構造体を作成
            MemoManagementStruct memo = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.SharePath);

            // 共有先のitemを探す
            if (memo.GetItem(renMemo.Item.Iid) != null)
            {
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 目的の item が存在する場合
            if (isMoveFrom)
            {
                // 親itemのiidを取得する
                string parentItemIid = GetParentItemIid(CommonConstants.TaskType.Memo, renMemo.Item.Iid);

                // 共有先に、名前を変更するフォルダと追加先のフォルダが重複して存在する場合
                if (CheckShareDataNamesakeItem(renMemo.Item, parentItemIid))
                {
                    // 共有先に、名前が変更する名前と重複するアイテムが存在する場合
                    renMemo.Item.Name = GetItemRename(renMemo.Item, parentItemIid);
                }

                // Sixteen fields are copied from the task's item, Name being the possibly adjusted
                // one. SetValue therefore receives the task's host, user, comment and other values
                // as well, not only the new name.
                MemoSaveItemValue memoSaveItemValue = new MemoSaveItemValue();
                memoSaveItemValue.Name = renMemo.Item.Name;
                memoSaveItemValue.Host = renMemo.Item.Host;
                memoSaveItemValue.User = renMemo.Item.User;
                memoSaveItemValue.Iid = renMemo.Item.Iid;
                memoSaveItemValue.Lang = renMemo.Item.Lang;
                memoSaveItemValue.Fdr = renMemo.Item.Fdr;
                memoSaveItemValue.Id = renMemo.Item.Id;
                memoSaveItemValue.Cmt = renMemo.Item.Cmt;
                memoSaveItemValue.Nid = renMemo.Item.Nid;
                memoSaveItemValue.Man = renMemo.Item.Man;
                memoSaveItemValue.Html = renMemo.Item.Html;
                memoSaveItemValue.Did = renMemo.Item.Did;
                memoSaveItemValue.Off = renMemo.Item.Off;
                memoSaveItemValue.Mark = renMemo.Item.Mark;
                memoSaveItemValue.Color = renMemo.Item.Color;
                memoSaveItemValue.Topicnaviid = renMemo.Item.Topicnaviid;

                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 目的の item の名前を rename タスクの item へ置き換える
                // ※ MidificationHistory/Time は、変更されたitem時刻として要素に格納されるので、アプリ起動時にitem名称、アイコン、説明の削除通知を発行できます
                // ※ 下層の子アイテムは、アプリ起動時に存在確認を行い、存在しないitemはスキップする
                memo.SetValue(renMemo.Item.Iid, memoSaveItemValue, "ExecRenMemoTask");

                // 共有先のメモに登録
                InstanceCommonModule.MemoStructEditor.SaveMemoManagementStruct(memo, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("共有先にiid「{0}」を持つアイテムが存在しないため、タスクID「{1}」のitemの書き換え処理はスキップします。", renMemo.Item.Iid, renMemo.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Memo タスク：メモ移動
        /// </summary>
        /// <param name="movMemo">mov Memo情報構造体</param>
        public static void ExecMovMemoTask(TaskStruct_MovMemo movMemo)
        {
            // Same move rules as the other categories. When the name collides, a value object
            // carrying only Name is passed to SetValue before MoveItem, and one save stores both
            // changes.
            bool isMoveFrom = false; // 移動元が存在するか
            bool isMoveTo = false;   // 移動先が存在するか

            // 共有データのデータ保存先からデータ構造体を作成
            MemoManagementStruct memo = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.SharePath);

            // 移動するitemと移動先のitmが存在するか
            if (memo.GetItem(movMemo.MovingIid) != null)
            {
                if (memo.GetItem(movMemo.DestinationIid) != null)
                {
                    isMoveTo = true;
                }
                else
                {
                    isMoveTo = false;
                }
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 目的の item 、移動先の各 item が存在する場合
            if (isMoveFrom && isMoveTo)
            {
                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 共有先の目的の item を 移動先の挿入先の前後にある item の中間に挿入する
                MemoManagementItem moveItem = memo.GetItem(movMemo.MovingIid);

                // 共有先に、移動先の親のitemに、移動するitemと同じ名前のitemが存在する場合
                if (CheckShareDataNamesakeItem(moveItem, movMemo.DestinationIid))
                {
                    // 追加する名前を書き換え
                    MemoSaveItemValue memoSaveItemValue = new MemoSaveItemValue();
                    // GetItemRename reads the moving item's current name, so a moved "Notes" that
                    // collides becomes "Notes_" plus the machine name, or the next free "(n)"
                    // form.
                    memoSaveItemValue.Name = GetItemRename(moveItem, movMemo.DestinationIid);
                    memo.SetValue(movMemo.MovingIid, memoSaveItemValue, "ExecMovMemoTask");
                }

                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 共有先の目的の item を 移動先の挿入先の前後にある item の中間に挿入する
                memo.MoveItem(movMemo.MovingIid, movMemo.DestinationIid, movMemo.ItemInsertType, "ExecMovMemoTask");

                // 共有先のメモに登録
                InstanceCommonModule.MemoStructEditor.SaveMemoManagementStruct(memo, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("移動するitem「{0}」または、移動先のitem「{1}」が存在しないため、タスクID「{2}」のitemの移動処理はスキップします。", movMemo.MovingIid, movMemo.DestinationIid, movMemo.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Memo タスク：メモ削除
        /// </summary>
        /// <param name="delMemo">Memoのタスク</param>
        public static void ExecDelMemoTask(TaskStruct_DelMemo delMemo)
        {
            // Loads by folder path with AutoPath. DeleteItem gets StructAndFileDelete and
            // SharePath, and then the memo structure is saved with SharePath.
            bool isMoveFrom = false; // 移動元が存在するか

            // 共有データのデータ保存先からデータ構造体を作成
            string filePath = InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);
            MemoManagementStruct memo = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct(filePath, CommonConstants.DataAccessMode.AutoPath);

            // 共有先のitemを探す
            if (memo.GetItem(delMemo.Iid) != null)
            {
                isMoveFrom = true;
            }
            else
            {
                isMoveFrom = false;
            }

            // 共有先に目的のitemが存在する場合
            if (isMoveFrom)
            {
                // ◆アプリが使用しているidが変更されないか注意するのがポイント◆
                // 目的の item の名前を del タスクの item へ置き換える
                // ※ MidificationHistory/Time は、変更されたitem時刻として要素に格納されるので、アプリ起動時にitem名称、アイコン、説明の削除通知を発行できます
                // ※ 下層の子アイテムは、アプリ起動時に存在確認を行い、存在しないitemはスキップする
                memo.DeleteItem(delMemo.Iid, CommonConstants.DeleteMode.StructAndFileDelete, CommonConstants.DataAccessMode.SharePath, "ExecDelMemoTask");

                // 共有先のメモに登録
                InstanceCommonModule.MemoStructEditor.SaveMemoManagementStruct(memo, CommonConstants.DataAccessMode.SharePath);
            }
            else
            {
                // ログに記述する文を作成
                string logText = string.Format("削除するitem「{0}」が存在しないため、タスクID「{1}」のitemの削除処理はスキップします。", delMemo.Iid, delMemo.Id);

                // ログに文を記述
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            }
        }

        /// <summary>
        /// Memo タスク：メモ編集
        /// </summary>
        /// <param name="edtMemo">edtMemo情報構造体</param>
        public static void ExecEdtMemoTask(TaskStruct_EdtMemo edtMemo)
        {
            // 共有先の有効期限付きデータフォルダパスを取得
            string filePath = InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);

            // 共有データのデータ保存先にファイルをコピー
            string logText = string.Format("共有データのルートフォルダ({0})へファイルをコピーする。", filePath);
            // Performs no existence check and changes no structure. The edited file is copied into
            // the shared memo folder under its bare file name.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, "", logText, "");
            // CopyFile's result is ignored and the source is kept, so the task is marked completed
            // whether or not the copy worked.
            OperateFolder.CopyFile(edtMemo.FilePath, System.IO.Path.Combine(filePath, System.IO.Path.GetFileName(edtMemo.FilePath)), true, true, true);
        }

        /// <summary>
        /// Memoの項目が、共有先で重複して存在するかを判定する
        /// </summary>
        /// <param name="checkItem">checkValue情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static bool CheckShareDataNamesakeItem(MemoManagementItem checkItem, string iid)
        {
            // A null item converts to null and yields false without loading any shared data. The
            // three overloads differ only in item type and in the task type they pass on.
            bool isResult = false; // 判定結果

            // 共通の形式に合わせる
            CommonDataItem memoItem = ConvertCommonItem(checkItem);

            // 比較アイテムが存在する場合
            if (memoItem != null)
            {
                // 共有先のitemと比較して、重複するするitemが存在するかを判定
                isResult = ExecCheckShareDataNamesakeItem(CommonConstants.TaskType.Memo, memoItem, iid);
            }
            return isResult;
        }

        /// <summary>
        /// Bookmarkの項目が、共有先で重複して存在するかを判定する
        /// </summary>
        /// <param name="checkItem">checkValue情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static bool CheckShareDataNamesakeItem(BookmarkItem checkItem, string iid)
        {
            bool isResult = false; // 判定結果

            // 共通の形式に合わせる
            CommonDataItem bookmarkItem = ConvertCommonItem(checkItem);

            // 比較アイテムが存在する場合
            if (bookmarkItem != null)
            {
                // 共有先のitemと比較して、重複するするitemが存在するかを判定
                isResult = ExecCheckShareDataNamesakeItem(CommonConstants.TaskType.Bookmark, bookmarkItem, iid);
            }
            return isResult;
        }

        /// <summary>
        /// Chklistの項目が、共有先で重複して存在するかを判定する
        /// </summary>
        /// <param name="checkItem">check情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static bool CheckShareDataNamesakeItem(ChecklistManagementItem checkItem, string iid)
        {
            // Checklist items go through their own conversion, which turns Fdr into a string so it
            // compares like the other two kinds.
            bool isResult = false; // 判定結果

            // 共通の形式に合わせる
            CommonDataItem chklistItem = ConvertCommonItem(checkItem);

            // 比較アイテムが存在する場合
            if (chklistItem != null)
            {
                // 共有先のitemと比較して、重複するするitemが存在するかを判定
                isResult = ExecCheckShareDataNamesakeItem(CommonConstants.TaskType.Chklist, chklistItem, iid);
            }
            return isResult;
        }

        /// <summary>
        /// 項目が、共有先で重複して存在するかを判定する
        /// </summary>
        /// <param name="checkItem">checkValue情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static bool ExecCheckShareDataNamesakeItem(CommonConstants.TaskType taskType, CommonDataItem checkItem, string iid)
        {
            // Reloads the shared structure on every call. iid must be empty or name an existing
            // shared item; otherwise the conversion yields null and the loop below throws. Only
            // the direct children of that item, or the top level for an empty iid, are compared,
            // and a hit needs both Fdr and Name to be equal. Example: a "Docs" child with a
            // different Fdr value does not count.
            bool isResult = false; // 判定結果

            // 共有先から指定iidの親を起点として、入れ子を変換するためのクラスを作る
            CommonDataItem reuturnItem = ConvertFromShareItemToConvertCommonItem(taskType, iid);

            //------------------------
            // 共有先で重複するアイテムが存在するか
            //------------------------
            foreach (CommonDataItem item in reuturnItem.Item)
            {
                // 存在する場合
                if (item.Fdr == checkItem.Fdr && item.Name == checkItem.Name)
                {
                    // The first match is enough; the loop stops there.
                    isResult = true;
                    break;
                }
            }
            return isResult;
        }

        /// <summary>
        /// 共有先で存在するアイテム名と同じ場合に、アイテム名を再命名して返す（名前_PC名）
        /// </summary>
        /// <param name="checkItem">check情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static string GetItemRename(MemoManagementItem checkItem, string iid)
        {
            // 共通の形式に合わせる
            CommonDataItem memoItem = ConvertCommonItem(checkItem);

            // 共通の形式に合わせて、アイテムの名前の付け替えを行う
            return ExecGetItemRename(CommonConstants.TaskType.Memo, memoItem, iid);
        }

        /// <summary>
        /// 共有先で存在するアイテム名と同じ場合に、アイテム名を再命名して返す（名前_PC名）
        /// </summary>
        /// <param name="checkItem">check情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static string GetItemRename(BookmarkItem checkItem, string iid)
        {
            // 共通の形式に合わせる
            CommonDataItem bookmarkItem = ConvertCommonItem(checkItem);

            // 共通の形式に合わせて、アイテムの名前の付け替えを行う
            return ExecGetItemRename(CommonConstants.TaskType.Bookmark, bookmarkItem, iid);
        }

        /// <summary>
        /// 共有先で存在するアイテム名と同じ場合に、アイテム名を再命名して返す（名前_PC名）
        /// </summary>
        /// <param name="checkItem">check情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static string GetItemRename(ChecklistManagementItem checkItem, string iid)
        {
            // 共通の形式に合わせる
            CommonDataItem chklistItem = ConvertCommonItem(checkItem);

            // 共通の形式に合わせて、アイテムの名前の付け替えを行う
            return ExecGetItemRename(CommonConstants.TaskType.Chklist, chklistItem, iid);
        }

        /// <summary>
        /// 共有先で存在するアイテム名と同じ場合に、アイテム名を再命名して返す（名前_PC名）
        /// </summary>
        /// <param name="checkItem">check情報構造体</param>
        /// <param name="iid">指定iidが空 もしくは、存在しない場合は、共有先の全体から移動元が存在するか確認する</param>
        private static string ExecGetItemRename(CommonConstants.TaskType taskType, CommonDataItem checkItem, string iid)
        {
            // The suffix is added even when the plain name is free. Example with machine name PC01
            // and name "Notes": if no sibling with the same Fdr is called "Notes_PC01", that is
            // returned. If it exists, "Notes(2)_PC01", "Notes(3)_PC01" and so on are tried until
            // one is missing. Only direct children of the iid's item with the same Fdr go into the
            // list, which is finite, so the loop always ends.
            string renameValue = "";

            // 追加する名前を作る
            string itemName = checkItem.Name + "_" + System.Environment.MachineName;

            // 共有先のitem構造体を取得
            CommonDataItem returnItem = ConvertFromShareItemToConvertCommonItem(taskType, iid);

            // 全てのアイテムループ（フォルダ、アイテム関係なく全ループ）
            List<string> itemNameList = new List<string>();
            foreach (CommonDataItem item in returnItem.Item)
            {
                // 追加する親フォルダと同じ集合になるアイテムを取得
                if (item.Fdr == checkItem.Fdr)
                {
                    itemNameList.Add(item.Name);
                }
            }

            // 先程作ったアイテム名が重複しているかどうか
            if (itemNameList.Contains(itemName))
            {
                // Starting at 2 makes the first retry read "(2)". The suffixless form counts as
                // the first copy.
                int index = 2;
                while (true)
                {
                    // 新しく作った「アイテム名称(index)_PC名」がアイテム達の名前と一緒かどうか
                    itemName = checkItem.Name + "(" + index.ToString() + ")" + "_" + System.Environment.MachineName;

                    // 文字列が存在しなかった場合
                    if (!itemNameList.Contains(itemName))
                    {
                        // アイテム名を格納
                        renameValue = itemName;
                        break;
                    }

                    // ループを無限ループしないように
                    index++;
                }
            }
            else
            {
                // リネームする必要がない
                renameValue = itemName;
            }

            return renameValue;
        }

        /// <summary>
        /// 共通アイテムへ変換する
        /// </summary>
        /// <remarks>入れ子の深さが不明なため、再帰メソッドとして処理を記述する</remarks>
        /// <param name="targetItem">メモアイテム</param>
        /// <returns>共通アイテム</returns>
        private static CommonDataItem ConvertCommonItem(MemoManagementItem targetItem)
        {
            // Recursive, depth-first copy of Iid, Name and Fdr; children keep their order, and the
            // recursion depth equals the nesting depth. A null input returns null. A fresh
            // CommonDataItem must already hold a usable Item list, because children are added to
            // it right after construction.
            CommonDataItem convertCommonItem = null;

            if (targetItem != null)
            {
                // 共通アイテムを作成
                convertCommonItem = new CommonDataItem();

                // 共通アイテムの値を保存
                convertCommonItem.Iid = targetItem.Iid;
                convertCommonItem.Name = targetItem.Name;
                convertCommonItem.Fdr = targetItem.Fdr;

                // 再帰メソッドを行うため、不明な入れ子をループ
                foreach (MemoManagementItem item in targetItem.Item)
                {
                    // 共通アイテムをループのインスタンスとして登録
                    convertCommonItem.Item.Add(ConvertCommonItem(item));/*＋＋＋＋＋再帰メソッド＋＋＋＋＋*/
                }
            }

            return convertCommonItem;
        }

        /// <summary>
        /// 共通アイテムへ変換する
        /// </summary>
        /// <remarks>入れ子の深さが不明なため、再帰メソッドとして処理を記述する</remarks>
        /// <param name="targetItem">ブックマークアイテム</param>
        /// <returns>共通アイテム</returns>
        private static CommonDataItem ConvertCommonItem(BookmarkItem targetItem)
        {
            // Same recursion for bookmark items; Fdr is copied as it is.
            CommonDataItem convertCommonItem = null;

            if (targetItem != null)
            {
                // 共通アイテムを作成
                convertCommonItem = new CommonDataItem();

                // 共通アイテムの値を保存
                convertCommonItem.Iid = targetItem.Iid;
                convertCommonItem.Name = targetItem.Name;
                convertCommonItem.Fdr = targetItem.Fdr;

                // 再帰メソッドを行うため、不明な入れ子をループ
                foreach (BookmarkItem item in targetItem.Item)
                {
                    // 共通アイテムをループのインスタンスとして登録
                    convertCommonItem.Item.Add(ConvertCommonItem(item));/*＋＋＋＋＋再帰メソッド＋＋＋＋＋*/
                }
            }

            return convertCommonItem;
        }

        /// <summary>
        /// 共通アイテムへ変換する
        /// </summary>
        /// <remarks>入れ子の深さが不明なため、再帰メソッドとして処理を記述する</remarks>
        /// <param name="targetItem">チェックリストアイテム</param>
        /// <returns>共通アイテム</returns>
        private static CommonDataItem ConvertCommonItem(ChecklistManagementItem targetItem)
        {
            // Same recursion for checklist items. Fdr is stored through ToString, so name checks
            // compare its text form.
            CommonDataItem convertCommonItem = null;

            if (targetItem != null)
            {
                // 共通アイテムを作成
                convertCommonItem = new CommonDataItem();

                // 共通アイテムの値を保存
                convertCommonItem.Iid = targetItem.Iid;
                convertCommonItem.Name = targetItem.Name;
                convertCommonItem.Fdr = targetItem.Fdr.ToString();

                // 再帰メソッドを行うため、不明な入れ子をループ
                foreach (ChecklistManagementItem item in targetItem.Item)
                {
                    // 共通アイテムをループのインスタンスとして登録
                    convertCommonItem.Item.Add(ConvertCommonItem(item));/*＋＋＋＋＋再帰メソッド＋＋＋＋＋*/
                }
            }

            return convertCommonItem;
        }

        /// <summary>
        /// 各タスクの共有先用データアイテムから共通アイテムに変換する
        /// </summary>
        /// <param name="taskType">検索先タスクタイプ</param>
        /// <param name="iid">親起点のデータ。もしくは、指定iidが空の場合に共有先の全体</param>
        /// <returns>共通アイテム</returns>
        private static CommonDataItem ConvertFromShareItemToConvertCommonItem(CommonConstants.TaskType taskType, string iid = "")
        {
            // Each call reads the shared structure afresh, so it sees the saves made by earlier
            // operations in the same run. A task type without a case returns null, and so does a
            // non-empty iid that GetItem cannot find.
            CommonDataItem returnItem = null;

            // タスクタイプ別
            switch (taskType)
            {
                case CommonConstants.TaskType.Memo:
                    // 共有データのデータ保存先からデータ構造体を作成
                    MemoManagementStruct memoStruct = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.SharePath);

                    // iid指定短が空の場合
                    MemoManagementItem memo = null;
                    if (string.IsNullOrWhiteSpace(iid))
                    {
                        memo = new MemoManagementItem();
                        // An empty iid wraps the top-level list in a blank item, so a single
                        // conversion path serves both the whole tree and a subtree.
                        memo.Item = memoStruct.Item;
                    }
                    else
                    {
                        // iid指定先の子アイテムを返す
                        memo = memoStruct.GetItem(iid);
                    }

                    // 共通アイテムを取得
                    returnItem = ConvertCommonItem(memo);
                    break;

                case CommonConstants.TaskType.Bookmark:
                    // 共有データのデータ保存先からデータ構造体を作成
                    BookmarkStruct bookamarkStruct = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct("", CommonConstants.DataAccessMode.SharePath);

                    // iid指定短が空の場合
                    BookmarkItem bookmark = null;
                    if (string.IsNullOrWhiteSpace(iid))
                    {
                        bookmark = new BookmarkItem();
                        bookmark.Item = bookamarkStruct.Item;
                    }
                    else
                    {
                        // iid指定先の子アイテムを返す
                        bookmark = bookamarkStruct.GetItem(iid);
                    }

                    // 共通アイテムを取得
                    returnItem = ConvertCommonItem(bookmark);
                    break;

                case CommonConstants.TaskType.Chklist:
                    // 共有データのデータ保存先からデータ構造体を作成
                    CheckListManagementStruct chklistStruct = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath, "");

                    // iid指定短が空の場合
                    ChecklistManagementItem chklist = null;
                    if (string.IsNullOrWhiteSpace(iid))
                    {
                        chklist = new ChecklistManagementItem();
                        chklist.Item = chklistStruct.Item;
                    }
                    else
                    {
                        // iid指定先の子アイテムを返す
                        chklist = chklistStruct.GetItem(iid);
                    }

                    // 共通アイテムを取得
                    returnItem = ConvertCommonItem(chklist);
                    break;
            }

            return returnItem;
        }

        /// <summary>
        /// 指定したiidの親アイテムのiidを返す
        /// </summary>
        /// <param name="taskType">検索先タスクタイプ</param>
        /// <param name="iid">親起点のデータ。もしくは、指定iidが空の場合に共有先の全体</param>
        /// <returns>iidが見つかる親のiid</returns>
        private static string GetParentItemIid(CommonConstants.TaskType taskType, string iid)
        {
            // 返り値
            string returnValue = "";

            // iidの親を作成するために子アイテムの情報を取得
            CommonDataItem returnItem = ConvertFromShareItemToConvertCommonItem(taskType, "");

            // A target at the top level returns "", and so does a target that cannot be found.
            // Callers pass the result on as the parent, and both cases lead to a comparison with
            // the top level. Deeper targets are handed to LinearSearchGetParentItemIid.
            bool isSearch = false; // 目的のiidを見つけたかのフラグ

            // 親アイテムを起点として目的のiidが存在するかを判定する
            foreach (CommonDataItem item in returnItem.Item)
            {
                // 指定したiidと同じ値が見つかった場合
                if (item.Iid == iid)
                {
                    // 目的のiidを見つけたことを記録
                    isSearch = true;

                    break;
                }
            }

            // 目的のiidが見つからない場合
            if (!isSearch)
            {
                // 親アイテムを起点として目的のiidを再帰的にに探しに行くメソッドを実行する
                returnValue = LinearSearchGetParentItemIid(returnItem, iid);/*＋＋＋＋＋再帰メソッド＋＋＋＋＋*/

            }

            return returnValue;
        }

        /// <summary>
        /// 指定したiidの親アイテムのiid
        /// </summary>
        /// <param name="parentItem">iidの親となるアイテム</param>
        /// <param name="iid">目的のiid</param>
        /// <returns>iidが見つかる親のiid</returns>
        private static string LinearSearchGetParentItemIid(CommonDataItem parentItem, string iid)
        {
            // 返り値を初期化
            string returnValue = "";

            // 親のアイテムをループ
            for (int i = 0; i < parentItem.Item.Count; i++)
            {
                // 指定したiidと同じ値が見つかった場合
                if (parentItem.Item[i].Iid == iid)
                {
                    // 親のiidを記録する
                    returnValue = parentItem.Iid;
                    // Depth-first search that returns the Iid of the item whose direct child
                    // carries the target. Example: with root → A(a) → B(b) → C(c), searching c
                    // checks A; A has children, so the search recurses into A, where B does not
                    // match but has children, so it recurses into B, where C matches and "b" comes
                    // back. A parent whose Iid is empty or whitespace looks like "not found" to
                    // the caller.
                    break;
                }

                // 子アイテムがある場合
                if (parentItem.Item[i].Item != null && 0 < parentItem.Item[i].Item.Count)
                {
                    // iidの親を探しに（子以下）に行く
                    foreach (CommonDataItem item in parentItem.Item)
                    {
                        // 再帰的にiidの親を探しに行ってかえってきた値
                        string result = LinearSearchGetParentItemIid(item, iid);/*＋＋＋＋＋再帰メソッド＋＋＋＋＋*/

                        // 戻ってきた値が空ではない場合
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            // 目的のiidが見つかっていることを記録
                            returnValue = result;
                            // The first non-empty result from the children is taken and the inner
                            // loop stops.
                            break;
                        }
                    }
                }
            }

            return returnValue;
        }
    }
}
