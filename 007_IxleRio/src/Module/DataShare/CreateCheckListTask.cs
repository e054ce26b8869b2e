/*
 * Queues changes to saved search condition lists as share tasks, using the same pattern as the
 * bookmark tasks. Each method sleeps 1 ms, reloads settings and proceeds only when sharing,
 * IsShareSearchTargetSaveList and task permission all allow it. It then stamps a single entry with
 * Unix milliseconds and passes it to CreateTask under TaskType.Chklist. The new-list path first
 * copies the item's file into the related folder. While the Importing exclusive lock is held, it
 * also copies the files of every nested child item, recursively. Each successful copy is recorded
 * as a RelatedFile in a list stored on the entry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.DataShare
{
    public static class CreateCheckListTask
    {
        /// <summary>
        /// 新規検索条件リストのタスクデータを作成する。
        /// </summary>
        public static void CreateNewChklistTask(string iid, ChecklistManagementItem addItem)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        // The list may be empty when no item has a File or every copy failed; the
                        // task is still created.
                        List<RelatedFile> relatedFileList = CopyToRelatedFolder(addItem);

                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_NewChklist ent = new TaskStruct_NewChklist();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        ent.Iid = iid;
                        ent.relatedFileList = relatedFileList;
                        ent.Item = addItem;

                        taskStruct.taskStruct_NewChklist.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Chklist, taskStruct);
                    }
                }
            }
        }
        #region CopyToRelatedFolder

        /// <summary>
        /// 代表ファイルと、添付ファイルをRelatedFolderにコピーする。
        /// </summary>
        private static List<RelatedFile> CopyToRelatedFolder(ChecklistManagementItem addItem)
        {
            // The item's own file and its descendants' files are gathered into one flat list.
            List<RelatedFile> retFileList = new List<RelatedFile>();
            // ExecCopyToRelatedFolder also returns null for an empty File, so this check only
            // skips the call.
            if (!String.IsNullOrEmpty(addItem.File))
            {
                RelatedFile file = ExecCopyToRelatedFolder(addItem);
                // A failed copy yields null and is left out, so the list holds only files that
                // were actually copied.
                if (file != null)
                {
                    retFileList.Add(file);
                }
            }
            // Child items' files are gathered only while the Importing category is locked;
            // otherwise only the top item's own file is copied.
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Importing))
            {
                if (addItem.Item.Count != 0)
                {
                    LinearSearchCopyToRelatedFolder(addItem.Item, ref retFileList);
                }
            }
            return retFileList;

        }

        /// <summary>
        /// 線形探索による代表ファイル及び添付ファイルのRelatedFolderへのコピー
        /// </summary>
        /// <param name="item">ChecklistManagementItem.ChecklistItem</param>
        private static bool LinearSearchCopyToRelatedFolder(List<ChecklistManagementItem> item, ref List<RelatedFile> relatedFileList)
        {
            bool execResult = false;
            // The walk is depth-first and pre-order: each item's file is added before its
            // children's. For example, children [B (with child C), D] give B, C, D.
            for (int i = 0; i < item.Count; i++)
            {
                //ファイル指定が有効な場合
                if (!String.IsNullOrEmpty(item[i].File))
                {
                    RelatedFile file = ExecCopyToRelatedFolder(item[i]);
                    if (file != null)
                    {
                        relatedFileList.Add(file);
                    }
                }
                // A null or empty child list ends the recursion for that branch.
                if (item[i].Item != null && item[i].Item.Count != 0)
                {
                    LinearSearchCopyToRelatedFolder(item[i].Item, ref relatedFileList);
                }
            }
            return execResult;
        }

        /// <summary>
        /// 個別で代表ファイルと添付ファイルのコピー
        /// </summary>
        /// <param name="addItem"></param>
        /// <returns></returns>
        private static RelatedFile ExecCopyToRelatedFolder(ChecklistManagementItem addItem)
        {
            RelatedFile file = null;
            if (String.IsNullOrEmpty(addItem.File))
            {
                return file;
            }

            //RelatedFolderにデータコピー
            string fdrPath = InstanceCommonModule.TaskStructEditor.GetRelatedFolderPath();
            // The source path is the File value resolved against the checklist folder that
            // GetFolderPath returns in AutoPath mode.
            string fromPath = Path.Combine(InstanceCommonModule.CheckListStructEditor.GetFolderPath(CommonConstants.DataAccessMode.AutoPath), addItem.File);
            // Only the file-name part of the source is kept; for example, "sub\x.pdf" is copied to
            // <related folder>\x.pdf. Items with the same file name in different subfolders map to
            // the same destination.
            string toPath = Path.Combine(fdrPath, Path.GetFileName(fromPath));


            // A RelatedFile is created only when CopyFile reports success; otherwise the method
            // returns null.
            if (OperateFolder.CopyFile(fromPath, toPath, true, true, true))
            {
                file = new RelatedFile(toPath);
            }
            return file;
        }

        #endregion

        /// <summary>
        /// 移動検索条件リストのタスクデータを作成する。
        /// </summary>
        public static void CreateMovChklistTask(string movingIid, string destinationIiid, CommonConstants.ItemInsertType itemInsertType)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        // A move records only the two iids and the insert type; no files are
                        // copied, unlike the new-list path.
                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_MovChklist ent = new TaskStruct_MovChklist();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        ent.MovingIid = movingIid;
                        ent.DestinationIid = destinationIiid;
                        ent.ItemInsertType = itemInsertType;

                        taskStruct.taskStruct_MovChklist.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Chklist, taskStruct);
                    }
                }
            }
        }

        /// <summary>
        /// 検索条件リスト編集のタスクデータを作成する。
        /// 機能：　検索条件リストの名称変更(rename)
        /// </summary>
        public static void CreateRenChklistTask(ChecklistManagementItem addItem)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_RenChklist ent = new TaskStruct_RenChklist();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        // A rename stores the whole item, but its files are not copied again.
                        ent.Item = addItem;

                        taskStruct.taskStruct_RenChklist.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Chklist, taskStruct);
                    }
                }
            }
        }


        /// <summary>
        /// 検索条件リスト削除のタスクデータを作成する。
        /// </summary>
        public static void CreateDelChkListTask(string iid)
        {
            Thread.Sleep(1);
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
            if (viewerSetting.ShareSetting.IsShare)
            {
                if (viewerSetting.ShareSetting.ShareData.IsShareSearchTargetSaveList)
                {
                    if (InstanceCommonModule.TaskStructEditor.CreateTaskPermission())
                    {
                        TaskStruct taskStruct = new TaskStruct();
                        TaskStruct_DelChklist ent = new TaskStruct_DelChklist();
                        ent.Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds);
                        // A delete records only the iid; no related files are gathered.
                        ent.Iid = iid;

                        taskStruct.taskStruct_DelChklist.Add(ent);//資料データ保存

                        InstanceCommonModule.TaskStructEditor.CreateTask(CommonConstants.TaskType.Chklist, taskStruct);
                    }
                }
            }
        }
    }

}
