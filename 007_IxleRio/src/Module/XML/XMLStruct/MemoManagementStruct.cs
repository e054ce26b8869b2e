/*
 * Holds a tree of memo management items under the "memo" root and offers recursive operations on
 * it, each keyed by an item's Iid: add, delete, find, find parent, update, move, count, filter by
 * page and import conversion. Each public method hands Item to a private depth-first search that
 * scans one level in order and descends into a node's Item list when it is non-empty, so only the
 * first node with a matching Iid is touched. Mutating searches take the list by ref and the public
 * method assigns it back to Item. Add, delete, update and move also record a task through
 * CreateMemoTask unless the caller name passes UserDataTaskManager.IsTaskMethodNameValid, and add
 * and delete also skip it when the caller is "MoveItem". Because of that, MoveItem, which runs as
 * a delete followed by an insert, records one move task instead of separate delete and add tasks.
 */
using IxleRio.Module.Common;
using IxleRio.Module.DataShare;
using IxleRio.Module.DataSync;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct {
    /// <summary>
    /// 管理番号 全体
    /// </summary>
    [XmlRoot("memo")]
    public class MemoManagementStruct : XmlBase {
        /// <summary>
        /// Item starts as an empty list, so a new instance can be searched and counted without a
        /// null check.
        /// </summary>
        [XmlAttribute("fid")]
        public string Fid { get; set; } = "";
        [XmlElement("item")]
        public List<MemoManagementItem> Item { get; set; } = new List<MemoManagementItem>();

        /// <summary>
        /// 管理番号 個別追加
        /// </summary>
        /// <param name="addItem"></param>
        /// <param name="iid"></param>
        /// <param name="memoItemStruct"></param>
        /// <param name="callerMethodName"></param>
        public void AddItem(MemoManagementItem addItem, string iid = "", MemoItemStruct memoItemStruct = null, [CallerMemberName] string callerMethodName = "") {
            // Item can be replaced from outside, so a null list is recreated before anything is
            // added.
            if (Item == null) {
                Item = new List<MemoManagementItem>();
            }

            // Data is overwritten with the current hex Unix time on every add, whatever value the
            // caller set.
            addItem.Data = IxleRioUtility.GetUnixTimeHexNow();

            // A missing Name is derived from Cmt, which must then be non-null. Only the exact
            // Environment.NewLine sequence is removed, and text over 32 characters is cut; for
            // example, a 40-character comment becomes its first 32 characters followed by "..."
            // (35 characters).
            if (string.IsNullOrEmpty(addItem.Name)) {
                var name = addItem.Cmt.Replace(System.Environment.NewLine, "");
                name = name.Length > 32 ? name.Substring(0, 32) + "..." : name;
                addItem.Name = name;
            }

            // The memo body is saved first, and the id returned by the save becomes the item's Id.
            // Did, Off and Mark are copied from Markelm and Markup, so both must be non-null, as
            // MemoItemStruct.NewStruct guarantees.
            if (memoItemStruct != null) {
                var id = InstanceCommonModule.MemoStructEditor.SaveMemoItemStruct(memoItemStruct, CommonConstants.DataAccessMode.AutoPath);
                addItem.Id = id;
                addItem.Did = memoItemStruct.Markelm.Id;
                addItem.Off = memoItemStruct.Markup.Offset;
                addItem.Mark = memoItemStruct.Markup.Value;
            }

            // An empty iid appends the item at the top level; otherwise iid names the parent and
            // the item becomes its last child. If no node has that iid, the item is placed
            // nowhere, but the task below is still created.
            if (string.IsNullOrEmpty(iid)) {
                Item.Add(addItem);

            } else {
                var loopItem = Item;
                if (LinearSearchAddItem(ref loopItem, addItem, iid)) {
                    Item = loopItem;
                }
            }

            // MoveItem re-inserts through its own search rather than AddItem, but the "MoveItem"
            // check keeps any add it triggers from creating its own task.
            if (callerMethodName != "MoveItem" && !UserDataTaskManager.IsTaskMethodNameValid(callerMethodName)) {
                CreateMemoTask.CreateNewMemoTask(iid, addItem);
            }
        }
        /// <summary>
        /// Depth-first search for the parent whose Iid equals iid. The search creates the parent's
        /// child list when it is null, appends addItem, and returns true so that every enclosing
        /// level stops its loop.
        /// </summary>
        private bool LinearSearchAddItem(ref List<MemoManagementItem> item, MemoManagementItem addItem, string iid) {
            var result = false;
            for (var i = 0; i < item.Count; i++) {
                if (item[i].Iid == iid) {
                    if (item[i].Item == null) {
                        item[i].Item = new List<MemoManagementItem>();
                    }
                    item[i].Item.Add(addItem);
                    result = true;
                    break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    var loopItem = item[i].Item;
                    if (LinearSearchAddItem(ref loopItem, addItem, iid)) {
                        item[i].Item = loopItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 管理番号 個別削除
        /// </summary>
        /// <param name="iid"></param>
        /// <param name="deleteMode"></param>
        /// <param name="dataAccessMode"></param>
        /// <param name="callerMethodName"></param>
        public void DeleteItem(string iid,
            CommonConstants.DeleteMode deleteMode = CommonConstants.DeleteMode.StructAndFileDelete,
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath,
            [CallerMemberName] string callerMethodName = "") {

            // Returns without a task when nothing matched, so deleting an unknown iid has no
            // effect.
            var loopItem = Item;
            if (LinearSearchDeleteItem(ref loopItem, iid, deleteMode, dataAccessMode)) {
                Item = loopItem;

                if (callerMethodName != "MoveItem" && !UserDataTaskManager.IsTaskMethodNameValid(callerMethodName)) {
                    CreateMemoTask.CreateDelMemoTask(iid);
                }
            }
        }
        /// <summary>
        /// Depth-first search that removes the first node whose Iid matches, together with its
        /// whole subtree. In StructAndFileDelete mode, a folder ("1") with children passes only its
        /// direct children to DeleteMemoItemStructFile, a file ("0") passes itself, and any other
        /// Fdr passes an empty list. StructDelete mode only unlinks the node.
        /// </summary>
        private bool LinearSearchDeleteItem(ref List<MemoManagementItem> item, string iid, CommonConstants.DeleteMode deleteMode, CommonConstants.DataAccessMode dataAccessMode) {
            var result = false;
            for (var i = 0; i < item.Count; i++) {
                if (item[i].Iid == iid) {
                    if (deleteMode == CommonConstants.DeleteMode.StructAndFileDelete) {
                        var deleteMargemItems = new List<MemoManagementItem>();
                        if (item[i].Fdr == (1).ToString() && item[i].Item.Count != 0) {
                            deleteMargemItems.AddRange(item[i].Item);
                        } else if (item[i].Fdr == (0).ToString()) {
                            deleteMargemItems.Add(item[i]);
                        }
                        InstanceCommonModule.MemoStructEditor.DeleteMemoItemStructFile(deleteMargemItems, dataAccessMode);
                    }

                    item.RemoveAt(i);
                    result = true;
                    break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    var loopItem = item[i].Item;
                    if (LinearSearchDeleteItem(ref loopItem, iid, deleteMode, dataAccessMode)) {
                        item[i].Item = loopItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 管理番号 個別取得
        /// </summary>
        /// <param name="iid"></param>
        /// <returns></returns>
        public MemoManagementItem GetItem(string iid) {
            // Returns null when no node in the tree has the iid.
            return LinearSearchGetItem(Item, iid);
        }
        /// <summary>
        /// Pre-order search that returns the node itself, not a copy, so changes to the result
        /// change the tree.
        /// </summary>
        private MemoManagementItem LinearSearchGetItem(List<MemoManagementItem> item, string iid) {
            MemoManagementItem result = null;
            for (var i = 0; i < item.Count; i++) {
                if (item[i].Iid == iid) {
                    result = item[i];
                    break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    result = LinearSearchGetItem(item[i].Item, iid);
                    if (result != null) {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定管理番号の親の管理番号を取得
        /// </summary>
        /// <param name="iid"></param>
        /// <returns></returns>
        public string GetParentItemIid(string iid) {
            // Returns "" both for a top-level item and for an iid that is not in the tree.
            var parentItemIid = "";
            LinearSearchGetParentItemIid(Item, iid, ref parentItemIid);
            return parentItemIid;
        }
        /// <summary>
        /// Returns true only at the level that directly holds the match. The level above records
        /// its own node as the parent and then returns false, so no higher ancestor overwrites it.
        /// Example: for A &gt; B &gt; C, searching C returns true from B's child list, B's level
        /// stores "B" and returns false, and A's level leaves the value unchanged.
        /// </summary>
        private bool LinearSearchGetParentItemIid(List<MemoManagementItem> item, string iid, ref string parentItemIid) {
            var result = false;
            for (var i = 0; i < item.Count; i++) {
                if (item[i].Iid == iid) {
                    result = true;
                    break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    if (LinearSearchGetParentItemIid(item[i].Item, iid, ref parentItemIid)) {
                        parentItemIid = item[i].Iid;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 管理番号 値更新
        /// </summary>
        /// <param name="iid"></param>
        /// <param name="memoSaveItemValue"></param>
        /// <param name="callerMethodName"></param>
        public void SetValue(string iid, MemoSaveItemValue memoSaveItemValue, [CallerMemberName] string callerMethodName = "") {
            // The update only happens if a node with iid exists; otherwise nothing changes and no
            // task is created.
            var loopItem = Item;
            if (LinearSearchSetValue(ref loopItem, iid, memoSaveItemValue, callerMethodName)) {
                Item = loopItem;
            }
        }
        /// <summary>
        /// Empty or null strings, Fdr "-1", Off -1 and MemoColor.Null all mean "leave unchanged",
        /// so a partly filled MemoSaveItemValue updates only the fields it carries. Time is always
        /// refreshed. An explicit Name wins; otherwise a non-empty Cmt also renames the item, using
        /// the same 32-character rule as AddItem.
        /// </summary>
        private bool LinearSearchSetValue(ref List<MemoManagementItem> item, string iid, MemoSaveItemValue memoSaveItemValue, string callerParentMethodName = "") {
            var result = false;
            for (var i = 0; i < item.Count; i++) {
                if (item[i].Iid == iid) {
                    item[i].Time = IxleRioUtility.GetUnixTimeHexNow();

                    if (!string.IsNullOrEmpty(memoSaveItemValue.Name)) {
                        item[i].Name = memoSaveItemValue.Name;
                    } else if (!string.IsNullOrEmpty(memoSaveItemValue.Cmt)) {
                        var name = memoSaveItemValue.Cmt.Replace(System.Environment.NewLine, "");
                        name = name.Length > 32 ? name.Substring(0, 32) + "..." : name;
                        item[i].Name = name;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Host)) {
                        item[i].Host = memoSaveItemValue.Host;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.User)) {
                        item[i].User = memoSaveItemValue.User;
                    }
                    // The Iid itself can be replaced, after which later lookups must use the new
                    // value.
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Iid)) {
                        item[i].Iid = memoSaveItemValue.Iid;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Lang)) {
                        item[i].Lang = memoSaveItemValue.Lang;
                    }
                    if (memoSaveItemValue.Fdr != (-1).ToString()) {
                        item[i].Fdr = memoSaveItemValue.Fdr;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Id)) {
                        item[i].Id = memoSaveItemValue.Id;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Cmt)) {
                        item[i].Cmt = memoSaveItemValue.Cmt;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Nid)) {
                        item[i].Nid = memoSaveItemValue.Nid;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Man)) {
                        item[i].Man = memoSaveItemValue.Man;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Html)) {
                        item[i].Html = memoSaveItemValue.Html;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Did)) {
                        item[i].Did = memoSaveItemValue.Did;
                    }
                    if (memoSaveItemValue.Off != -1) {
                        item[i].Off = memoSaveItemValue.Off;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Mark)) {
                        item[i].Mark = memoSaveItemValue.Mark;
                    }
                    if (memoSaveItemValue.Color != CommonConstants.MemoColor.Null) {
                        item[i].Color = memoSaveItemValue.Color;
                    }
                    if (!string.IsNullOrEmpty(memoSaveItemValue.Topicnaviid)) {
                        item[i].Topicnaviid = memoSaveItemValue.Topicnaviid;
                    }

                    // The task receives the node after all changes, so it carries the new values
                    // and any new Iid.
                    if (!UserDataTaskManager.IsTaskMethodNameValid(callerParentMethodName)) {
                        CreateMemoTask.CreateRenMemoTask(item[i]);
                    }

                    result = true;
                    break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    var loopItem = item[i].Item;
                    if (LinearSearchSetValue(ref loopItem, iid, memoSaveItemValue, callerParentMethodName)) {
                        item[i].Item = loopItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 管理番号 移動
        /// </summary>
        /// <param name="movingIid"></param>
        /// <param name="destinationIid"></param>
        /// <param name="itemInsertType"></param>
        /// <param name="callerMethodName"></param>
        public void MoveItem(string movingIid, string destinationIid, CommonConstants.ItemInsertType itemInsertType, [CallerMemberName] string callerMethodName = "") {
            // Stops without changes when the destination is missing or lies inside the moving
            // item's subtree. Moving an item onto itself also stops here, because the moving item
            // matches its own Iid in that subtree search.
            var movingItem = GetItem(movingIid);
            if (GetItem(destinationIid) == null || (movingItem != null && LinearSearchGetItem(new List<MemoManagementItem> { movingItem }, destinationIid) != null)) {
                return;
            }
            // Unlinks the node without touching its memo files and passes "MoveItem" so no delete
            // task is created. The node object keeps its children, so the whole subtree moves with
            // it. Because removal comes first, the destination's position is found in the list as
            // it is after removal.
            DeleteItem(movingIid, CommonConstants.DeleteMode.StructDelete, CommonConstants.DataAccessMode.AutoPath, "MoveItem");

            var loopItem = Item;
            if (LinearSearchMoveItem(ref loopItem, movingItem, destinationIid, itemInsertType)) {
                Item = loopItem;

                if (!UserDataTaskManager.IsTaskMethodNameValid(callerMethodName)) {
                    CreateMemoTask.CreateMovMemoTask(movingIid, destinationIid, itemInsertType);
                }
            }
        }
        /// <summary>
        /// With siblings [X, D, Y] and destination D, After gives [X, D, M, Y], Before gives [X, M,
        /// D, Y], and Children appends M as D's last child. Any other insert type inserts nothing
        /// but still returns true.
        /// </summary>
        private bool LinearSearchMoveItem(ref List<MemoManagementItem> item, MemoManagementItem movingItem, string destinationIid, CommonConstants.ItemInsertType itemInsertType) {
            var result = false;
            for (var i = 0; i < item.Count; i++) {
                if (item[i].Iid == destinationIid) {
                    switch (itemInsertType) {
                        case CommonConstants.ItemInsertType.After:      // 移動先の後に挿入
                            item.Insert(i + 1, movingItem);
                            break;
                        case CommonConstants.ItemInsertType.Before:     // 移動先の前に挿入
                            item.Insert(i, movingItem);
                            break;
                        case CommonConstants.ItemInsertType.Children:   // 移動先の子に挿入
                            if (item[i].Item == null) {
                                item[i].Item = new List<MemoManagementItem>();
                            }
                            item[i].Item.Add(movingItem);
                            break;
                    }
                    result = true;
                    break;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    var loopItem = item[i].Item;
                    if (LinearSearchMoveItem(ref loopItem, movingItem, destinationIid, itemInsertType)) {
                        item[i].Item = loopItem;
                        result = true;
                        break;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// 管理番号 インポート時の変換
        /// </summary>
        /// <param name="importMemoFolderPath"></param>
        /// <param name="memoFolderPath"></param>
        public void ImportItemConvert(string importMemoFolderPath, string memoFolderPath) {
            // Expects Item to come from an imported memo list. The tree is rebuilt level by level,
            // and the filtered lists replace the old ones.
            var loopItem = Item;
            if (LinearSearchImportItemConvert(ref loopItem, importMemoFolderPath, memoFolderPath)) {
                Item = loopItem;
            }
        }
        /// <summary>
        /// Builds a new list for this level and swaps it in through ref, so dropped items disappear
        /// together with their subtrees. The method always returns true.
        /// </summary>
        private bool LinearSearchImportItemConvert(ref List<MemoManagementItem> item, string importMemoFolderPath, string memoFolderPath) {
            var result = true;
            var newItem = new List<MemoManagementItem>();

            for (var i = 0; i < item.Count; i++) {
                switch (item[i].Fdr) {
                    // A file whose .memo already exists in the local memo folder is dropped, and
                    // its copy in the import folder is deleted. The copy is deleted only when the
                    // path resolves inside that folder, and any deletion error is ignored.
                    case "0":
                        // ファイル
                        // 同一端末上に既に存在するファイルは、取り込むファイルから除外する
                        if (File.Exists(Path.Combine(memoFolderPath, item[i].Id + ".memo"))) {
                            var filePath = Path.Combine(importMemoFolderPath, item[i].Id + ".memo");
                            if (IsPathInsideFolder(importMemoFolderPath, filePath)) {
                                try {
                                    File.Delete(filePath);
                                } catch {
                                }
                            }
                            continue;
                        }
                        break;
                    case "1":
                        // フォルダ
                        break;
                    // Any Fdr other than "0" or "1" drops the item and its subtree.
                    default:
                        continue;
                }

                // Kept files are restamped with this machine's name, the current user and the
                // current time, with Data set to the same time as Time.
                if (item[i].Fdr == (0).ToString()) {
                    item[i].Host = System.Environment.MachineName;
                    item[i].User = System.Environment.UserName;
                    item[i].Time = IxleRioUtility.GetUnixTimeHexNow();
                    item[i].Data = item[i].Time;
                    newItem.Add(item[i]);
                    continue;
                }

                // The HasMemoData result is taken before the children are filtered, so it
                // describes the imported folder as it was.
                var existsMemoData = false;

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    var loopItem = item[i].Item;
                    existsMemoData = item[i].HasMemoData();
                    if (LinearSearchImportItemConvert(ref loopItem, importMemoFolderPath, memoFolderPath)) {
                        item[i].Item = loopItem;
                    }
                }

                // A folder is dropped only when HasMemoData was true and filtering left it with no
                // children. A folder with a null child list keeps existsMemoData false, and the
                // short-circuit means Item.Count is never read.
                if (!existsMemoData || item[i].Item.Count > 0) {
                    newItem.Add(item[i]);
                }
            }

            item = newItem;
            return result;
        }
        /// <summary>
        /// Both paths are made absolute, and the base gets a trailing separator, so a folder such
        /// as C:\memo does not match C:\memo2\a.memo. The comparison ignores case. An empty folder
        /// path means the current directory, and any exception while resolving the paths yields
        /// false.
        /// </summary>
        private static bool IsPathInsideFolder(string folderPath, string filePath) {
            try {
                var baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
                if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFullPath.EndsWith(Path.AltDirectorySeparatorChar.ToString())) {
                    baseFullPath += Path.DirectorySeparatorChar;
                }
                var fullPath = Path.GetFullPath(filePath);
                return fullPath.StartsWith(baseFullPath, System.StringComparison.OrdinalIgnoreCase);
            } catch {
                return false;
            }
        }

        /// <summary>
        /// 登録数を取得
        /// </summary>
        /// <param name="registrationNumberType"></param>
        /// <returns></returns>
        public int GetItemCount(CommonConstants.RegistrationNumberType registrationNumberType = CommonConstants.RegistrationNumberType.ALL) {
            int result = 0;
            LinearSearchGetItemCount(ref result, registrationNumberType, Item);
            return result;
        }
        /// <summary>
        /// ALL counts every node, FileOnly counts only Fdr "0" and FolderOnly counts only Fdr "1".
        /// The search always descends, whatever the node's type. Example: a folder holding two
        /// files gives 3, 2 and 1 respectively.
        /// </summary>
        private void LinearSearchGetItemCount(ref int counter, CommonConstants.RegistrationNumberType registrationNumberType, List<MemoManagementItem> item) {
            for (int i = 0; i < item.Count; i++) {

                if (registrationNumberType == CommonConstants.RegistrationNumberType.ALL) {
                    counter++;
                }  else if (item[i].Fdr == "0" && registrationNumberType == CommonConstants.RegistrationNumberType.FileOnly) {
                    counter++;
                } else if (item[i].Fdr == "1" && registrationNumberType == CommonConstants.RegistrationNumberType.FolderOnly) {
                    counter++;
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    LinearSearchGetItemCount(ref counter, registrationNumberType, item[i].Item);
                }
            }
        }

        /// <summary>
        /// 対象ページのメモ管理番号データ一覧を取得
        /// </summary>
        /// <param name="man"></param>
        /// <param name="html"></param>
        /// <returns></returns>
        public List<MemoManagementItem> GetTargetPageMemoItemList(string man, string html) {
            return LinearSearchGetTargetPageMemoItemList(Item, man, html);
        }
        /// <summary>
        /// Man and Html must both match exactly. Matches come back in pre-order, with a parent
        /// before its descendants, and the result is an empty list when nothing matches.
        /// </summary>
        private List<MemoManagementItem> LinearSearchGetTargetPageMemoItemList(List<MemoManagementItem> item, string man, string html) {
            var resultList = new List<MemoManagementItem>();

            for (int i = 0; i < item.Count; i++) {
                if (item[i].Man == man && item[i].Html == html) {
                    resultList.Add(item[i]);
                }

                if (item[i].Item != null && item[i].Item.Count > 0) {
                    var itemList = LinearSearchGetTargetPageMemoItemList(item[i].Item, man, html);
                    if (itemList.Count != 0) {
                        resultList.AddRange(itemList);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// メモ一覧章と構造体作成
        /// </summary>
        /// <returns></returns>
        public MemoManagementStruct NewStruct() {
            // The new instance gets its own fresh Fid; the instance this is called on is left
            // unchanged.
            var newStruct = new MemoManagementStruct() {
                Fid = IxleRioUtility.CreateFid(),
                Item = new List<MemoManagementItem>()
            };

            return newStruct;
        }

        /// <summary>
        /// アイテムをorderbyで取得する
        /// </summary>
        public List<MemoManagementItem> GetItemOrdryByOff() {
            // Sorts only the top-level items by Off, ascending. OrderBy is stable, so items with
            // equal Off keep their order, and Item is left unchanged because a new list is
            // returned.
            return Item.OrderBy(i => i.Off).ToList();
        }
    }
}
