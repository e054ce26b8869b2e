/*
 * Keeps a checklist tree that is XML-serialized under a checklist root with a fid attribute, where
 * each ChecklistManagementItem may nest further items as children. Most public operations hand the
 * root Item list to a private recursive LinearSearch helper. That helper walks the tree
 * depth-first, stops at the first item whose Iid matches and edits the lists in place. AddItem,
 * DeleteItem, SetNameText and MoveItem also call CreateCheckListTask unless
 * UserDataTaskManager.IsTaskMethodNameValid accepts the caller's name. MoveItem reuses DeleteItem
 * and passes its own name, so a move yields a single move task. ImportItemConvert gives every
 * reached item a new Iid and renames its attached file inside an import folder.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using IxleRio.Module.DataShare;
using IxleRio.Module.Common;
using IxleRio.Module.DataSync;
using static IxleRio.Module.Common.CommonConstants;


namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// Root of the checklist management XML; Item holds the top-level entries and each entry can
    /// carry its own Item children, so the whole tree is written as nested item elements.
    /// </summary>
    [XmlRoot("checklist")]
    public class CheckListManagementStruct : XmlBase
    {
        [XmlAttribute("fid")]
        public string Fid { set; get; }

        /// <summary>
        /// Top-level entries. Most methods below read Item.Count without a null check, so they
        /// expect this list to exist; AddItem is the only method here that creates it.
        /// </summary>
        [XmlElement("item")]
        public List<ChecklistManagementItem> Item { set; get; }


        /// <summary>項目数を返す</summary>
        /// <param name="itemCountType">取得項目タイプ</param>
        /// <returns>項目数</returns>
        public int GetItemCount(CommonConstants.ItemCountType itemCountType = ItemCountType.DataItemOnly)
        {
            // Counting covers the whole tree. For a folder (Fdr 1) holding two data items (Fdr 0),
            // ALL gives 3, DataItemOnly 2 and FolderItemOnly 1; items whose Fdr is still -1, as
            // NewStruct leaves it, count only under ALL.
            List<ChecklistManagementItem> item = Item;
            return LinearSearchGetItemCount(ref item, itemCountType);
        }
        /// <summary>
        /// Adds this level's matches, then recurses into each item's children whether or not the
        /// item itself was counted, so data items inside folders are reached.
        /// </summary>
        private int LinearSearchGetItemCount(ref List<ChecklistManagementItem> item, CommonConstants.ItemCountType itemCountType)
        {
            int returnVal = 0;
            for (int i = 0; i < item.Count; i++)
            {
                switch (itemCountType)
                {
                    case ItemCountType.ALL:
                        returnVal++;
                        break;

                    case ItemCountType.DataItemOnly:
                        if (item[i].Fdr == 0) returnVal++;
                        break;

                    case ItemCountType.FolderItemOnly:
                        if (item[i].Fdr == 1) returnVal++;
                        break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<ChecklistManagementItem> child = item[i].Item;
                    returnVal += LinearSearchGetItemCount(ref child, itemCountType);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Appends addItem at the top level when iid is empty, otherwise as the last child of the
        /// item with that Iid.
        /// </summary>
        public void AddItem(ChecklistManagementItem addItem, string iid = "", CheckListStructNewStructInfo checkListStructNewStructInfo = null, [System.Runtime.CompilerServices.CallerMemberName] string callerMethodName = "")
        {
            if (Item == null)
            {
                Item = new List<ChecklistManagementItem>();
            }

            // When checkListStructNewStructInfo is given, a new CheckListStruct file is saved
            // first, and its file name and the current Unix time in seconds are stored on addItem
            // before it enters the tree and before the task sees it.
            if (checkListStructNewStructInfo != null)
            {
                CheckListStruct saveCheckListStruct = new CheckListStruct().NewStruct(checkListStructNewStructInfo);
                // ファイル保存
                string saveFileName = InstanceCommonModule.CheckListStructEditor.SaveCheckListStruct(saveCheckListStruct, DataAccessMode.AutoPath);
                addItem.File = saveFileName;
                addItem.Data = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString();
            }

            // If iid is not empty but matches no item, nothing is added, while the file save above
            // and the task call below still run.
            if (string.IsNullOrEmpty(iid))
            {
                Item.Add(addItem);
            }
            else
            {
                // 重複するアイテムが存在するかのチェックと配置したい場所の特定
                List<ChecklistManagementItem> item = Item;
                // The helper edits the lists in place, so this assignment only stores the same
                // list reference back.
                if (LinearSearchAddItem(ref item, addItem, iid))
                {
                    Item = item;
                }

            }

            // A caller named MoveItem gets no new-item task. For other callers, the task is
            // created only when IsTaskMethodNameValid returns false for the caller name, which
            // CallerMemberName fills in unless it is passed explicitly.
            if (callerMethodName != nameof(MoveItem))
            {
                if (!UserDataTaskManager.IsTaskMethodNameValid(callerMethodName))
                {
                    CreateCheckListTask.CreateNewChklistTask(iid, addItem);
                }
            }
        }

        /// <summary>
        /// At each level, items are checked in order. A match gets addItem as its last child,
        /// creating the child list if absent, and ends the search; otherwise that item's children
        /// are searched before its next sibling. Returns whether a target was found.
        /// </summary>
        private bool LinearSearchAddItem(ref List<ChecklistManagementItem> item, ChecklistManagementItem addItem, string iid)
        {
            bool returnBool = false;
            for (int i=0; i<item.Count; i++)
            {
                if (item[i].Iid == iid)
                {
                    if (item[i].Item == null)
                    {
                        item[i].Item = new List<ChecklistManagementItem>();
                    }
                    item[i].Item.Add(addItem);
                    returnBool = true;
                    break;
                }
                else if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<ChecklistManagementItem> child = item[i].Item;
                    if (LinearSearchAddItem(ref child, addItem, iid))
                    {
                        item[i].Item = child;
                        returnBool = true;
                        break;
                    }
                }
            }
            return returnBool;
        }

        /// <summary>チェックリスト内のアイテムの削除</summary>
        /// <param name="iid">削除対象となるアイテムのチェックリストIID</param>
        /// <param name="deleteMode">削除方法の指定</param>
        /// <param name="dataAccessMode">チェックリストファイルへのアクセス方法(ゴミ箱機能等で)</param>
        /// <param name="callerMethodName">呼出し元の状態(Task作成判定で使用)</param>
        public void DeleteItem(
            string               iid            , 
            DeleteMode           deleteMode     = DeleteMode.StructAndFileDelete, 
            DataAccessMode       dataAccessMode = DataAccessMode.AutoPath,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMethodName = ""
            )
        {
            // The delete task is made only when an item was actually removed. MoveItem calls this
            // with StructDelete and its own name, so the moved item's file stays and no delete
            // task is made.
            List<ChecklistManagementItem> item = Item;
            if (LinearSearchDeleteItem(ref item, iid, deleteMode, dataAccessMode))
            {
                Item = item;

                if (callerMethodName != nameof(MoveItem))
                {
                    if (!UserDataTaskManager.IsTaskMethodNameValid(callerMethodName))
                    {
                        CreateCheckListTask.CreateDelChkListTask(iid);
                    }
                }
            }
        }
        /// <summary>
        /// Removes the first item with the given Iid from whichever list holds it, taking its whole
        /// subtree with it.
        /// </summary>
        private bool LinearSearchDeleteItem(ref List<ChecklistManagementItem> item, string iid, DeleteMode deleteMode, DataAccessMode dataAccessMode)
        {
            bool returnBool = false;

            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Iid == iid)
                {
                    // With StructAndFileDelete, a folder (Fdr 1) with children hands its direct
                    // children to DeleteChecklistManagementItemFile, and a data item (Fdr 0) hands
                    // itself. Any other case hands an empty list. StructDelete skips the file call
                    // entirely.
                    if (deleteMode == DeleteMode.StructAndFileDelete)
                    {
                        List<ChecklistManagementItem> deleteTarger = new List<ChecklistManagementItem>();
                        if (item[i].Fdr == 1 && item[i].Item != null && item[i].Item.Count != 0)
                        {
                            deleteTarger.AddRange(item[i].Item);
                        }
                        else if(item[i].Fdr == 0)
                        {
                            deleteTarger.Add(item[i]);
                        }
                        InstanceCommonModule.CheckListStructEditor.DeleteChecklistManagementItemFile(deleteTarger, dataAccessMode);
                    }
                    // The file call comes before the removal, and the loop breaks right after
                    // RemoveAt, so the shifted indices are never used.
                    item.RemoveAt(i);
                    returnBool = true;
                    break;
                }
                else if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<ChecklistManagementItem> child = item[i].Item;
                    if (LinearSearchDeleteItem(ref child, iid, deleteMode, dataAccessMode))
                    {
                        item[i].Item = child;
                        returnBool = true;
                        break;
                    }
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Returns the first item at any depth whose Iid equals iid, or null when none does.
        /// </summary>
        public ChecklistManagementItem GetItem(string iid)
        {
            return LinearSearchGetItem(Item, iid);
        }

        private ChecklistManagementItem LinearSearchGetItem(List<ChecklistManagementItem> item, string iid)
        {
            ChecklistManagementItem returnStruct = null;
            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Iid == iid)
                {
                    returnStruct = item[i];
                    break;
                }
                else
                {
                    if (item[i].Item != null && item[i].Item.Count > 0)
                    {
                        // A hit in a child subtree ends the search; a miss lets the loop go on
                        // with the next sibling.
                        returnStruct = LinearSearchGetItem(item[i].Item, iid);
                        if (returnStruct != null)
                        {
                            break;
                        }
                    }
                }
            }
            return returnStruct;
        }

        /// <summary>
        /// Returns the Iid of the direct parent of the item with the given iid, or an empty string
        /// when that item is at the top level or absent.
        /// </summary>
        public string GetParentItemIid(string iid)
        {
            string parentItemIid = "";
            LinearSearchGetParentItemIid(Item, iid, ref parentItemIid);
            return parentItemIid;
        }
        /// <summary>
        /// The bool means found at this level. For A &gt; B &gt; C and iid C, the call over B's
        /// children finds C and returns true. The call over A's children then sets the result to B
        /// and breaks but returns false, so the root call does not overwrite it with A.
        /// </summary>
        private bool LinearSearchGetParentItemIid(List<ChecklistManagementItem> item, string iid, ref string parentItemIid)
        {
            bool returnBool = false;
            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Iid == iid)
                {
                    returnBool = true;
                    break;
                }
                else
                {
                    if (item[i].Item != null && item[i].Item.Count > 0)
                    {
                        if (LinearSearchGetParentItemIid(item[i].Item, iid, ref parentItemIid))
                        {
                            parentItemIid = item[i].Iid;
                            break;
                        }
                    }
                }
            }

            return returnBool;
        }

        /// <summary>
        /// Renames the matching item and stamps Data with the current Unix time in seconds. The
        /// public caller's name travels into the recursion for the task check.
        /// </summary>
        public void SetNameText(string iid, string nameText, [System.Runtime.CompilerServices.CallerMemberName] string callerMethodName = "")
        {
            List<ChecklistManagementItem> item = Item;
            if (LinearSearchSetNameText(ref item, iid, nameText, callerMethodName))
            {
                Item = item;
            }
        }

        private bool LinearSearchSetNameText(ref List<ChecklistManagementItem> item, string iid, string nameText, string callerParentMethodName = "")
        {
            bool returnBool = false;
            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Iid == iid)
                {
                    item[i].Name = nameText;
                    item[i].Data = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString();

                    returnBool = true;
                    // The rename task receives the changed item itself, so it sees the new Name
                    // and Data.
                    if (!UserDataTaskManager.IsTaskMethodNameValid(callerParentMethodName))
                    {
                        CreateCheckListTask.CreateRenChklistTask(item[i]);
                    }

                    break;
                }
                else if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<ChecklistManagementItem> child = item[i].Item;
                    if (LinearSearchSetNameText(ref child, iid, nameText, callerParentMethodName))
                    {
                        item[i].Item = child;
                        returnBool = true;
                        break;
                    }
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Moves an item with its subtree Before or After the destination item, or appends it as
        /// the destination's last child.
        /// </summary>
        public void MoveItem(string movingIid, string destinationIid, CommonConstants.ItemInsertType itemInsertType, [System.Runtime.CompilerServices.CallerMemberName] string callerMethodName = "")
        {
            // 移動中ののアイテムを取得
            ChecklistManagementItem movingItem = GetItem(movingIid);
            // The move is dropped when the destination does not exist or lies inside the moving
            // item's subtree, which includes the item itself because the search list starts with
            // movingItem. Otherwise the delete below would remove the destination along with it,
            // and the insert would find no place to go.
            if (GetItem(destinationIid) == null || (movingItem != null && LinearSearchGetItem(new List<ChecklistManagementItem> { movingItem }, destinationIid) != null))
            {
                return;
            }

            // 移動中のアイテムを元あった場所から削除
            DeleteItem(movingIid, DeleteMode.StructDelete, DataAccessMode.AutoPath, nameof(MoveItem));

            // 指定した場所へアイテムを移動
            List<ChecklistManagementItem> item = Item;
            // Removal comes before insertion, so Before and After positions are taken from the
            // list without the moving item. For siblings X, M, Y, moving M After Y first leaves X,
            // Y, then inserts at index 2, giving X, Y, M.
            if (LinearSearchMoveItem(ref item, movingItem, destinationIid, itemInsertType))
            {
                Item = item;

                // Only this move task is created; the DeleteItem call above passes MoveItem's name
                // and so makes no delete task.
                if (!UserDataTaskManager.IsTaskMethodNameValid(callerMethodName))
                {
                    CreateCheckListTask.CreateMovChklistTask(movingIid, destinationIid, itemInsertType);
                }
            }
        }

        /// <summary>
        /// Finds the destination depth-first and inserts into the list that holds it: After at i +
        /// 1, Before at i, and Children as the last child, creating that child list if needed.
        /// </summary>
        private bool LinearSearchMoveItem(ref List<ChecklistManagementItem> item, ChecklistManagementItem movingItem, string destinationIid, CommonConstants.ItemInsertType itemInsertType)
        {
            bool returnBool = false;
            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Iid == destinationIid)
                {
                    switch (itemInsertType)
                    {
                        case CommonConstants.ItemInsertType.After:
                            item.Insert(i + 1, movingItem);
                            break;

                        case CommonConstants.ItemInsertType.Before:
                            item.Insert(i, movingItem);
                            break;

                        case CommonConstants.ItemInsertType.Children:
                            if (item[i].Item == null)
                            {
                                item[i].Item = new List<ChecklistManagementItem>();
                            }
                            item[i].Item.Add(movingItem);
                            break;
                    }
                    returnBool = true;
                    break;
                }
                else if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<ChecklistManagementItem> child = item[i].Item;
                    if (LinearSearchMoveItem(ref child, movingItem, destinationIid, itemInsertType))
                    {
                        item[i].Item = child;
                        returnBool = true;
                        break;
                    }
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Prepares an imported checklist tree for this machine. Every reached item gets this host
        /// and user, a fresh Iid, and Time and Data set to now. Each attached file in
        /// importCheckListFolderPath is renamed to a new CLP-prefixed GUID name.
        /// </summary>
        public void ImportItemConvert(string importCheckListFolderPath)
        {
            List<ChecklistManagementItem> item = Item;
            if (LinearSearchImportItemConvert(ref item, importCheckListFolderPath))
            {
                Item = item;
            }
        }

        /// <summary>
        /// Returns false when a file at this level could not be moved or lay outside the folder. A
        /// child level's false only skips reassigning the same list and is not passed up.
        /// </summary>
        private bool LinearSearchImportItemConvert(ref List<ChecklistManagementItem> item, string importCheckListFolderPath)
        {
            bool returnBool = true;
            for (int i = 0; i < item.Count; i++)
            {
                string renameCheckListFileName = "";
                // Items without a file keep File empty, since renameCheckListFileName stays empty.
                if (!string.IsNullOrEmpty(item[i].File))
                {
                    renameCheckListFileName = $"CLP-{Guid.NewGuid().ToString("D")}.xml";
                    try
                    {
                        string sourceFilePath = System.IO.Path.Combine(importCheckListFolderPath, item[i].File);
                        // A file name that resolves outside the import folder, for example one
                        // containing .., ends this level at once. The current item and its later
                        // siblings keep their old Iid, host, user and file.
                        if (!IsInsideFolder(importCheckListFolderPath, sourceFilePath))
                        {
                            returnBool = false;
                            return returnBool;
                        }
                        System.IO.File.Move(sourceFilePath,
                                                         System.IO.Path.Combine(importCheckListFolderPath, renameCheckListFileName));
                    }
                    catch
                    {
                        // 移動できなかったファイルは元の名前のまま残し、残りのアイテムの変換を続ける
                        renameCheckListFileName = item[i].File;
                        returnBool = false;
                    }
                }
                // 現在のユーザ、PCの情報を適用
                item[i].Host = Environment.MachineName;
                item[i].User = Environment.UserName;

                // Iid、Data、添付ファイル名を更新
                item[i].Iid    = $"CL-{Guid.NewGuid().ToString("D")}";
                // Data gets the same timestamp as Time, so both record the import moment.
                item[i].Time   = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString();
                item[i].Data   = item[i].Time;
                item[i].File   = renameCheckListFileName;
                // Children are converted after their parent whatever the parent's file result was.
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<ChecklistManagementItem> child = item[i].Item;
                    if (LinearSearchImportItemConvert(ref child, importCheckListFolderPath))
                    {
                        item[i].Item = child;
                    }
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Resolves both paths to full form and compares them as prefixes, ignoring case; an empty
        /// folder stands for the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string filePath)
        {
            string baseFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // The trailing separator keeps a sibling folder with a longer name from matching. With
            // folder C:\imp, the file C:\import2\a.xml does not start with C:\imp\ and is
            // rejected.
            if (!baseFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += System.IO.Path.DirectorySeparatorChar;
            }
            string fileFullPath = System.IO.Path.GetFullPath(filePath);
            return fileFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// One checklist tree node. Item holds its children as nested item elements. In the counting
    /// and delete logic above, Fdr 0 marks a data item and Fdr 1 a folder.
    /// </summary>
    public class ChecklistManagementItem
    {
        [XmlElement("item")]
        public List<ChecklistManagementItem> Item { set; get; }

        [XmlAttribute("name")]
        public string Name { set; get; }

        [XmlAttribute("host")]
        public string Host { set; get; }

        [XmlAttribute("user")]
        public string User { set; get; }

        [XmlAttribute("iid")]
        public string Iid { set; get; }

        [XmlAttribute("time")]
        public string Time { set; get; }

        [XmlAttribute("data")]
        public string Data { set; get; }

        [XmlAttribute("lang")]
        public string Lang { set; get; }

        [XmlAttribute("fdr")]
        public int Fdr { set; get; }

        [XmlAttribute("file")]
        public string File { set; get; }

        /// <summary>
        /// Builds a fresh item stamped with this machine and user, a new CL-prefixed GUID Iid and
        /// the current Unix time in seconds. Fdr -1 matches neither data nor folder until the
        /// caller sets it. The current instance is not used.
        /// </summary>
        public ChecklistManagementItem NewStruct()
        {
            return new ChecklistManagementItem
            {
                Name  = "",
                Host = Environment.MachineName,
                User = Environment.UserName,
                Iid = $"CL-{Guid.NewGuid().ToString("D")}",
                Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString(),
                Data = "",
                Lang = "",
                Fdr  = -1,
                File = "",
            };
        }

        /// <summary>
        /// Same as the parameterless NewStruct but sets the given name and a language code
        /// converted from langId.
        /// </summary>
        public ChecklistManagementItem NewStruct(string name, CommonConst.EnumLanguageId langId)
        {
            return new ChecklistManagementItem
            {
                Name = name,
                Host = Environment.MachineName,
                User = Environment.UserName,
                Iid = $"CL-{Guid.NewGuid().ToString("D")}",
                Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString(),
                Data = "",
                Lang = IxleRioUtility.ConvertLanguageCode(langId),
                Fdr = -1,
                File = "",
            };
        }
    }
}
