/*
 * Queues bookmark changes as share tasks. Each of the four methods sleeps 1 ms and reloads the
 * viewer settings. It goes on only when sharing is on, bookmark sharing is on and the task editor
 * grants permission; otherwise it returns silently. It then builds a TaskStruct with exactly one
 * entry of the matching kind (new, move, rename or delete), stamps it with the current Unix time
 * in milliseconds, and passes it to CreateTask under TaskType.Bookmark. Only the new-bookmark path
 * touches files: it first copies the bookmark's file into the related folder.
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
    public static class CreateBookmarkTask
    {
        /// <summary>
        /// 新規お気に入りのタスクデータを作成する。
        /// </summary>
        public static void CreateNewBookmarkTask(string iid, BookmarkItem addItem)
        {
            // The 1 ms sleep comes before the millisecond timestamp taken below. It spaces
            // consecutive task creations apart in time.
            Thread.Sleep(1);
            // Settings are read fresh on every call, so a change to the share settings affects the
            // next task created.
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    // When permission is refused, no file is copied and no task is queued, and the
                    // caller gets no indication.
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        //添付ファイルコピー時タスクフォルダが作成される。
                        string fdrPath = InstanceCommonModule.TaskStructEditor.GetRelatedFolderPath();
                        // copyPath stays empty when the bookmark has no File, and that empty
                        // string is what FilePath records.
                        string copyPath = "";
                        if (!String.IsNullOrEmpty(addItem.File))
                        {
                            string formPath = Path.Combine(InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.AutoPath), addItem.File);
                            // The full relative File value is kept under the related folder; for
                            // example, File "doc.pdf" gives <related folder>\doc.pdf. The
                            // checklist version keeps only the file name.
                            copyPath = Path.Combine(fdrPath, addItem.File);
                            // The result of CopyFile is not used here; FilePath is set to copyPath
                            // whatever the copy outcome.
                            OperateFolder.CopyFile(formPath, copyPath, true, true, true);
                        }

                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_NewBookmark ent = new TaskStruct_NewBookmark();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        ent.Iid = iid;
                        ent.FilePath = copyPath;//添付資料のパス
                        ent.Item = addItem;
                        // Each task carries one entry; the list that is filled tells the task
                        // consumer which operation it is.
                        taskStruct.taskStruct_NewBookmark.Add(ent);//資料データ保存

                        // All four bookmark operations share TaskType.Bookmark.
                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Bookmark, taskStruct);
                    }
                }
            }
        }


        /// <summary>
        /// 移動お気に入りのタスクデータを作成する。
        /// </summary>
        /// <param name="movingIid"></param>
        /// <param name="destinationIiid"></param>
        /// <param name="itemInsertType"></param>
        public static void CreateMovBookmarkTask(string movingIid, string destinationIiid, CommonConstants.ItemInsertType itemInsertType)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        // A move records only the two iids and the insert type; no files are
                        // copied.
                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_MovBookmark ent = new TaskStruct_MovBookmark();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        ent.MovingIid = movingIid;
                        ent.DestinationIid = destinationIiid;
                        // The insert type is stored as passed, relative to destinationIiid.
                        ent.ItemInsertType = itemInsertType;

                        taskStruct.taskStruct_MovBookmark.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Bookmark, taskStruct);
                    }
                }
            }
        }

        /// <summary>
        /// お気に入り編集のタスクデータを作成する。
        /// </summary>
        public static void CreateRenBookmarkTask(BookmarkItem item)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_RenBookmark ent = new TaskStruct_RenBookmark();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        // A rename stores the whole item rather than just its name, so the
                        // receiver gets the item's current field values.
                        ent.Item = item;

                        taskStruct.taskStruct_RenBookmark.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Bookmark, taskStruct);
                    }
                }
            }
        }

        /// <summary>
        /// お気に入り削除のタスクデータを作成する。
        /// </summary>
        public static void CreateDelBookmarkTask(string iid)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareBookmark)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_DelBookmark ent = new TaskStruct_DelBookmark();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        // A delete records only the iid; the bookmark's files are not touched
                        // here.
                        ent.Iid = iid;

                        taskStruct.taskStruct_DelBookmark.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Bookmark, taskStruct);
                    }
                }
            }
        }
    }
}
