/*
 * Records memo operations (new, move, rename, delete and file save) as memo-type tasks through
 * TaskStructEditor. Each public method sleeps one millisecond and then checks IsCreateMemoTask. It
 * then builds a TaskStruct holding one entry stamped with the current Unix time in milliseconds
 * and passes it to CreateTask. When the check fails, nothing is recorded and no error is raised.
 */
using System;
using System.IO;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.DataShare
{
    public static class CreateMemoTask
    {
        /// <summary>
        /// 新規メモのタスクデータを作成する。
        /// </summary>
        public static void CreateNewMemoTask(string iid, MemoManagementItem addItem)
        {
            // Spaces back-to-back calls by at least a millisecond before their Time values are
            // taken.
            Thread.Sleep(1);
            if (IsCreateMemoTask())
            {
                TaskStruct taskStruct = new TaskStruct();
                TaskStruct_NewMemo ent = new TaskStruct_NewMemo();
                // Milliseconds since the Unix epoch; a time 1.5 seconds after the epoch would be
                // stored as 1500.
                ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                ent.Iid = iid;
                ent.Item = addItem;
                taskStruct.taskStruct_NewMemo.Add(ent);//資料データ保存

                // All five methods use TaskType.Memo, so the operation is told apart only by which
                // entry list of the TaskStruct is filled.
                InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Memo, taskStruct);
            }
        }

        /// <summary>
        /// 移動メモのタスクデータを作成する。
        /// </summary>
        public static void CreateMovMemoTask(string movingIid, string destinationIiid, CommonConstants.ItemInsertType itemInsertType)
        {
            Thread.Sleep(1);
            if (IsCreateMemoTask())
            {
                TaskStruct taskStruct = new TaskStruct();
                TaskStruct_MovMemo ent = new TaskStruct_MovMemo();
                ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                // Both ids and the insert type are stored as given; nothing here checks that the
                // memos exist.
                ent.MovingIid = movingIid;
                ent.DestinationIid = destinationIiid;
                ent.ItemInsertType = itemInsertType;
                taskStruct.taskStruct_MovMemo.Add(ent);//資料データ保存

                InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Memo, taskStruct);
            }
        }

        /// <summary>
        /// メモ編集（名前の変更）のタスクデータを作成する。
        /// </summary>
        public static void CreateRenMemoTask(MemoManagementItem item)
        {
            Thread.Sleep(1);
            if (IsCreateMemoTask())
            {
                TaskStruct taskStruct = new TaskStruct();
                TaskStruct_RenMemo ent = new TaskStruct_RenMemo();
                ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                ent.Item = item;
                taskStruct.taskStruct_RenMemo.Add(ent);//資料データ保存

                InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Memo, taskStruct);
            }
        }

        /// <summary>
        /// メモ削除のタスクデータを作成する。
        /// </summary>
        public static void CreateDelMemoTask(string iid)
        {
            Thread.Sleep(1);
            if (IsCreateMemoTask())
            {
                TaskStruct taskStruct = new TaskStruct();
                TaskStruct_DelMemo ent = new TaskStruct_DelMemo();
                ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                // A delete task carries only the id.
                ent.Iid = iid;
                taskStruct.taskStruct_DelMemo.Add(ent);//資料データ保存

                InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Memo, taskStruct);
            }
        }

        /// <summary>
        /// メモファイル保存（新規・更新）のタスクデータを作成する。保存したファイルはタスクの関連フォルダにコピーする。
        /// </summary>
        /// <param name="filePath">保存したメモファイルのパス</param>
        /// <param name="isUpdate">既存のメモファイルの更新かどうか</param>
        public static void CreateEdtMemoTask(string filePath, bool isUpdate)
        {
            Thread.Sleep(1);
            // A missing file is skipped in the same way as disabled sharing, with no task and no
            // log entry.
            if (IsCreateMemoTask() && File.Exists(filePath))
            {
                // The copy keeps the file name and is placed in the task editor's related folder;
                // the entry's FilePath points at that copy, not at the original.
                string copyPath = Path.Combine(InstanceCommonModule.TaskStructEditor.GetRelatedFolderPath(), Path.GetFileName(filePath));
                // Copying comes first so the file already exists at FilePath when CreateTask runs.
                OperateFolder.CopyFile(filePath, copyPath, true, true, true);

                TaskStruct taskStruct = new TaskStruct();
                TaskStruct_EdtMemo ent = new TaskStruct_EdtMemo();
                ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                ent.FilePath = copyPath;
                taskStruct.taskStruct_EdtMemo.Add(ent);//資料データ保存

                InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Memo, taskStruct);
            }
        }

        /// <summary>
        /// メモを共有していて、タスクを作成できるかどうか
        /// </summary>
        private static bool IsCreateMemoTask()
        {
            // Reads the cached settings (no folder, no forced reload), so only changes already in
            // ViewerSettingEditor's cache count here.
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            // Short-circuit order means task permission is asked for only when sharing and note
            // sharing are both on.
            return viewerSetting.ShareSetting.IsShare
                && viewerSetting.ShareSetting.ShareData.IsShareNote
                && InstanceCommonModule.TaskStructEditor.CreateTaskPermission();
        }
    }
}
