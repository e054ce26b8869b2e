/*
 * Holds the root of the bookmark tree under a "bookmark" XML element, with a server-issued fid
 * attribute and the list of top-level items. Add, delete, get, parent lookup, rename and move each
 * find a node by its Iid with a depth-first recursive walk that stops at the first match. A
 * duplicate Iid further on in that order is therefore never reached. These operations change the
 * shared lists in place, and add, delete, rename and move then ask CreateBookmarkTask to record
 * the change, unless the caller's name rules it out. MoveItem reuses DeleteItem and passes
 * "MoveItem" as the caller, so a move records only a move task. Import conversion and item
 * counting walk the whole tree instead of stopping at a match.
 */
using IxleRio.Module.Common;
using IxleRio.Module.DataShare;
using IxleRio.Module.DataSync;
using IxleRio.Module.FilesAndDirectories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;


namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 切出しファイル管理データ構造体(深さを表現できる再帰構造体)
    /// </summary>
    [XmlRoot("bookmark")]
    public class BookmarkStruct: XmlBase
    {

        /// <summary>
        /// サーバが発行したIDを取得／設定する
        /// </summary>
        [XmlAttribute("fid")]
        public string Fid { get; set; } = "";

        /// <summary>
        /// 切出しファイル管理データ情報を取得／設定する
        /// </summary>
        [XmlElement("item")]
        public List<BookmarkItem> Item { get; set; } = new List<BookmarkItem>();

        #region XmlBookmark処理

        /// <summary>
        /// 切出しファイル管理データ構造体のリストに新しいアイテムを追加する
        /// </summary>
        /// <param name="addItem">切出しファイル管理データアイテム</param>
        /// <param name="iid">iid(位置情報;指定しない場合は末尾に追加する)</param>
        public void AddItem(BookmarkItem addItem, string iid = "", [CallerMemberName] string callerMethodName = "")
        {
            //リストが無かった場合は新規作成
            if (this.Item == null)
            {
                // Item is a settable property and may be null, so a fresh list is made here before
                // the add or search below uses it.
                this.Item = new List<BookmarkItem>();
            }

            // An empty iid means the new item goes to the end of the top-level list; otherwise iid
            // names the parent whose child list receives it.
            if (String.IsNullOrEmpty(iid))
            {
                this.Item.Add(addItem);
            }
            else
            {
                List<BookmarkItem> item = this.Item;
                // If no node has that iid, nothing is added and the tree stays as it was.
                if (this.LinearSearchAddItem(ref item, addItem, iid))
                {
                    // The recursive search adds to the same list object in place, so this
                    // write-back only reassigns the reference already held.
                    this.Item = item;
                }
            }

            // No task is created when the call comes from MoveItem, which records its own move
            // task, or when UserDataTaskManager accepts the caller's name. This check does not
            // depend on whether a parent with the given iid was found.
            if (callerMethodName != "MoveItem" && !UserDataTaskManager.IsTaskMethodNameValid(callerMethodName))
            {
                CreateBookmarkTask.CreateNewBookmarkTask(iid, addItem);
            }
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        /// <param name="addItem">追加するアイテム</param>
        /// <param name="iid">iid(位置情報)</param>
        /// <returns></returns>
        private bool LinearSearchAddItem(ref List<BookmarkItem> item, BookmarkItem addItem, string iid)
        {
            // Each node is compared before its children are searched, and a subtree is searched
            // before the next sibling. The method returns true once addItem has been appended to
            // the matched node's child list.
            bool result = false;

            for (int i = 0; i < item.Count; i++)
            {
                //同じiidが見つかったら追加し、処理終了
                if (item[i].Iid == iid)
                {
                    if (item[i].Item == null)
                    {
                        // A node made by NewStruct has a null child list, so one is created before
                        // the add.
                        item[i].Item = new List<BookmarkItem>();
                    }

                    item[i].Item.Add(addItem);
                    result = true;
                    break;
                }

                //Itemが存在したら線形探索して、線形探索する前の値に上書きして、処理を終了する
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<BookmarkItem> searchItem = item[i].Item;
                    // A hit in the subtree ends the whole search, so at most one node receives the
                    // item.
                    if (this.LinearSearchAddItem(ref searchItem, addItem, iid))
                    {
                        item[i].Item = searchItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 切出しファイル管理データ構造体のリストからアイテムを削除する
        /// </summary>
        /// <param name="iid">iid(位置情報)</param>
        /// <param name="deleteMode">構造体と切出しデータファイルの削除モード</param>
        public void DeleteItem(string iid, CommonConstants.DeleteMode deleteMode = CommonConstants.DeleteMode.StructAndFileDelete, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, [CallerMemberName] string callerMethodName = "")
        {
            // When iid is not in the tree, the method returns without changing anything or
            // recording a task.
            List<BookmarkItem> item = this.Item;
            if (this.LinearSearchDeleteItem(ref item, iid, deleteMode, dataAccessMode))
            {
                this.Item = item;

                //タスク追加
                if (callerMethodName != "MoveItem" && !UserDataTaskManager.IsTaskMethodNameValid(callerMethodName))
                {
                    // Only a successful removal creates a delete task. Calls from MoveItem are
                    // excluded because the same item is reinserted elsewhere.
                    CreateBookmarkTask.CreateDelBookmarkTask(iid);
                }
            }
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        /// <param name="iid">iid(位置情報)</param>
        /// <returns>削除成功の可否（true:成功、false:失敗）を返す</returns>
        private bool LinearSearchDeleteItem(ref List<BookmarkItem> item, string iid, CommonConstants.DeleteMode deleteMode, CommonConstants.DataAccessMode dataAccessMode)
        {
            bool result = false;

            // A new editor is created at every level of the recursion, but it is used only when
            // the match is found at that level.
            BookmarkStructEditor bookmarkStructEditor = new BookmarkStructEditor();

            for (int i = 0; i < item.Count; i++)
            {
                if (item[i].Iid == iid)
                {
                    // StructDelete, which MoveItem uses, skips this block, so the node leaves the
                    // tree while its data files stay on disk.
                    if (deleteMode == CommonConstants.DeleteMode.StructAndFileDelete) //構造体と切出しデータファイルの削除モードであれば
                    {
                        List<BookmarkItem> bookmarkItem = new List<BookmarkItem>();

                        //フォルダならば配下のアイテムも削除対象とする
                        if (item[i].Fdr == ((int)CommonConstants.Fdr.Folder).ToString() && item[i].Item.Count != 0)
                        {
                            // A folder hands its direct child list to the file deletion. A folder
                            // with no children passes an empty list.
                            bookmarkItem.AddRange(item[i].Item);
                        }
                        //ファイルなら自アイテムのみ削除対象とする
                        else if (item[i].Fdr == ((int)CommonConstants.Fdr.Data).ToString())
                        {
                            // A data node passes only itself.
                            bookmarkItem.Add(item[i]);
                        }

                        //切出しデータファイルの削除モジュールを呼び出す
                        bookmarkStructEditor.DeleteBookmarkItemFile(bookmarkItem, dataAccessMode);
                    }

                    //切出しファイル管理データ構造体の情報を削除する
                    item.RemoveAt(i);
                    // RemoveAt has already shifted the later items down by one place, so the loop
                    // stops here instead of carrying on with index i.
                    result = true;
                    break;
                }

                //Itemが存在したら線形探索して、線形探索する前の値に上書きして、処理を終了する
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<BookmarkItem> searchItem = item[i].Item;
                    // The delete is attempted one level deeper only when this node has children;
                    // the first successful removal ends every level.
                    if (this.LinearSearchDeleteItem(ref searchItem, iid, deleteMode, dataAccessMode))
                    {
                        item[i].Item = searchItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 対象項目情報を取得する
        /// </summary>
        /// <param name="iid">iid(位置情報)</param>
        /// <returns></returns>
        public BookmarkItem GetItem(string iid)
        {
            // Returns null when no node has the iid, and also when the tree is empty.
            return this.LinearSearchGetItem(this.Item, iid);
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        /// <param name="iid">iid(位置情報)</param>
        /// <returns>対象項目情報</returns>
        private BookmarkItem LinearSearchGetItem(List<BookmarkItem> item, string iid)
        {
            //見つからなかったらnullを返す
            BookmarkItem result = null;

            for (int i = 0; i < item.Count; i++)
            {
                // The node itself is checked before its children, so a match at a higher level
                // wins over a descendant with the same iid.
                if (item[i].Iid == iid)
                {
                    result = item[i];
                    break;
                }

                //Itemが存在したら線形探索処理に入る
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    // A null from the subtree lets the loop go on to the next sibling.
                    result = this.LinearSearchGetItem(item[i].Item, iid);

                    //対象項目情報がnullでなかった場合処理を終了する
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 親項目位置情報を取得する
        /// </summary>
        /// <param name="iid">iid(位置情報)</param>
        /// <returns>対象項目情報</returns>
        public string GetParentItemIid(string iid)
        {
            // The value stays empty both when iid is a top-level item and when it is not in the
            // tree, so callers cannot tell those two cases apart from it.
            string parentItemIid = "";

            //対象項目をもつ親の探索処理
            this.LinearSearchGetParentItemIid(this.Item, iid, ref parentItemIid);

            return parentItemIid;
        }

        /// <summary>
        /// 線形探索を行い、対象項目をもつ親の探索処理を行う
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        /// <param name="iid">iid(位置情報)</param>
        /// <param name="parentItemIid">親項目情報</param>
        /// <returns>見つかったらtrue、見つからなかったらfalseを返す</returns>
        private bool LinearSearchGetParentItemIid(List<BookmarkItem> item, string iid, ref string parentItemIid)
        {
            // Returns true only when iid is found directly in this list. The level above then
            // records its own iid and returns false, so levels higher up do not overwrite it.
            // Example with A containing B containing C, asked for C: the list [C] returns true,
            // and the list [B] sets parentItemIid to B and returns false. The root list [A] then
            // keeps searching its other items and leaves B as the answer.
            bool result = false;

            for (int i = 0; i < item.Count; i++)
            {
                //対象項目を見つけたら親の値を格納する準備をする
                if (item[i].Iid == iid)
                {
                    result = true;
                    break;
                }

                //Itemが存在したら線形探索する前の値に上書きして、
                //さらに子どものitemが存在した場合は線形探索(trueが返ってきたら)親の値を格納して処理を終了する
                if (item[i].Item != null && item[i].Item.Count > 0 && this.LinearSearchGetParentItemIid(item[i].Item, iid, ref parentItemIid))
                {
                    // Only the immediate parent reaches this line with a true result from its
                    // child list.
                    parentItemIid = item[i].Iid;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 切出しファイル管理項目名（表示名）を変更する
        /// </summary>
        /// <param name="iid">iid(位置情報)</param>
        /// <param name="nameText">項目名テキストボックスに格納されているテキスト(XML反映するテキスト)</param>
        public void SetNameText(string iid, string nameText, [CallerMemberName] string callerMethodName = "")
        {
            // The caller's name is passed down so that the task check deep in the recursion still
            // sees the original caller.
            List<BookmarkItem> item = this.Item;
            if (this.LinearSearchSetNameText(ref item, iid, nameText, callerMethodName))
            {
                this.Item = item;
            }
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        /// <param name="iid">iid(位置情報)</param>
        /// <param name="nameText">項目名テキストボックスに格納されているテキスト</param>
        /// <returns>処理成功の可否（true:成功、false:失敗）を返す</returns>
        private bool LinearSearchSetNameText(ref List<BookmarkItem> item, string iid, string nameText, string callerParentMethodName = "")
        {
            bool result = false;

            for (int i = 0; i < item.Count; i++)
            {
                //見つけた情報を格納して処理を終了する
                if (item[i].Iid == iid)
                {
                    item[i].Name = nameText;
                    // Data doubles as the last-modified time in Unix seconds; ImportItemConvert
                    // fills it the same way.
                    item[i].Data = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString();
                    //タスク追加
                    if (!UserDataTaskManager.IsTaskMethodNameValid(callerParentMethodName))
                    {
                        // Unlike add and delete, a rename has no MoveItem exclusion; only
                        // UserDataTaskManager's check decides whether a task is made.
                        CreateBookmarkTask.CreateRenBookmarkTask(item[i]);
                    }
                    result = true;
                    break;
                }

                //Itemが存在したら線形探索する前の値に上書きして、処理を終了する
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<BookmarkItem> searchItem = item[i].Item;
                    if (this.LinearSearchSetNameText(ref searchItem, iid, nameText, callerParentMethodName))
                    {
                        item[i].Item = searchItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 移動元と移動先の項目のiidからアイテムのドラッグアンドドロップを行う
        /// </summary>
        /// <param name="movingIid">移動元のiid</param>
        /// <param name="destinationIid">移動先のiid</param>
        /// <param name="itemInsertType">挿入位置指定</param>
        /// <remarks>
        /// 要求仕様上で挿入位置指定の「子要素に追加」や同じフォルダ配下のドラッグアンドドロップ等の条件が発生するので、呼び出し時にあらかじめ上の条件は処理しておくことを推奨する。<br/>
        /// 上の条件をチェックする場合は、移動元項目をドロップした場所の項目をクリックまたは直上の項目をクリックした選択状態で、
        /// (移動元項目選択時の親+フォルダ配下)と移動先項目選択時の親のiidを比較する事で条件を判別する
        /// </remarks>
        public void MoveItem(string movingIid, string destinationIid, CommonConstants.ItemInsertType itemInsertType, [CallerMemberName] string callerMethodName = "")
        {
            //移動元のアイテムを取得
            BookmarkItem bookmarkMovingItem = this.GetItem(movingIid);

            //移動先が存在しない、または移動元の配下である場合は何もしない
            if (this.GetItem(destinationIid) == null || (bookmarkMovingItem != null && this.LinearSearchGetItem(new List<BookmarkItem> { bookmarkMovingItem }, destinationIid) != null))
            {
                // A move is refused when the destination is missing, when it is the moving node
                // itself, or when it lies inside the moving node's subtree. The self case is
                // caught because the one-element list searched holds the moving node, and its own
                // iid matches.
                return;
            }

            //移動元のアイテム削除(メモリ情報のみ)
            this.DeleteItem(movingIid, CommonConstants.DeleteMode.StructDelete, CommonConstants.DataAccessMode.AutoPath, "MoveItem");

            // Removal happens before insertion, so the destination index is found in the list as
            // it stands after removal. Example: moving A after C in [A, B, C] first gives [B, C],
            // then inserts at index 2 to give [B, C, A]. The removed node keeps its child list, so
            // its whole subtree moves with it.
            List<BookmarkItem> item = this.Item;
            if (this.LinearSearchMoveItem(ref item, bookmarkMovingItem, destinationIid, itemInsertType))
            {
                this.Item = item;

                //タスク追加
                if (!UserDataTaskManager.IsTaskMethodNameValid(callerMethodName))
                {
                    // The move task carries the two iids and the insert type, not the node itself.
                    CreateBookmarkTask.CreateMovBookmarkTask(movingIid, destinationIid, itemInsertType);
                }
            }
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">切出しデータアイテムのインスタンスリスト</param>
        /// <param name="movingItem">移動対象の切出しデータアイテム</param>
        /// <param name="destinationIid">移動先のiid</param>
        /// <param name="itemInsertType">アイテム挿入指定</param>
        /// <returns>処理成功の可否（true:成功、false:失敗）を返す</returns>
        private bool LinearSearchMoveItem(ref List<BookmarkItem> item, BookmarkItem movingItem, string destinationIid, CommonConstants.ItemInsertType itemInsertType)
        {
            // The search is depth-first like the others. The first node whose Iid equals
            // destinationIid receives movingItem, and the search ends there.
            bool result = false;

            for (int i = 0; i < item.Count; i++)
            {
                //移動先のアイテムを見つけたら移動元のアイテムを指定の場所に挿入し、処理を終了する
                if (item[i].Iid == destinationIid)
                {
                    switch (itemInsertType)
                    {
                        case CommonConstants.ItemInsertType.After:
                            // After places the item directly behind the destination in the same
                            // list.
                            item.Insert(i + 1, movingItem);
                            break;
                        case CommonConstants.ItemInsertType.Before:
                            // Before takes the destination's index and pushes the destination back
                            // one place.
                            item.Insert(i, movingItem);
                            break;
                        case CommonConstants.ItemInsertType.Children:
                            // Children appends the item at the end of the destination's own child
                            // list.
                            item[i].Item.Add(movingItem);
                            break;
                    }
                    result = true;
                    break;
                }

                //Itemが存在したら線形探索する前の値に上書きして、処理を終了する
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<BookmarkItem> searchItem = item[i].Item;
                    if (this.LinearSearchMoveItem(ref searchItem, movingItem, destinationIid, itemInsertType))
                    {
                        item[i].Item = searchItem;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// インポートするためのデータ変換処理
        /// </summary>
        public void ImportItemConvert(string importBookmarkFolderPath)
        {
            // Every node in the imported tree gets a new Iid, time, host and user, and each linked
            // file is renamed inside importBookmarkFolderPath. The objects are changed in place,
            // so the tree is converted even when the call reports false.
            List<BookmarkItem> item = this.Item;
            if (this.LinearSearchImportItemConvert(ref item, importBookmarkFolderPath))
            {
                this.Item = item;
            }
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        private bool LinearSearchImportItemConvert(ref List<BookmarkItem> item, string importBookmarkFolderPath)
        {
            // The result starts true and turns false when a file at this level could not be
            // renamed. A child list's result is used only for the write-back and does not change
            // this level's result.
            bool result = true;

            for (int i = 0; i < item.Count; i++)
            {
                // An item that lacks either File or Id keeps this empty value, so its File
                // attribute ends up empty.
                string newFile = "";

                //ファイル名、idの変更
                if(!String.IsNullOrEmpty(item[i].File) && !String.IsNullOrEmpty(item[i].Id))
                {
                    // Example: an Id of 12 gives "12-" followed by a new GUID and ".bmp". The old
                    // file name is replaced whatever its extension was.
                    newFile = String.Format("{0}-{1}.bmp", item[i].Id, Guid.NewGuid().ToString("D"));

                    //同じフォルダじゃないとエラーが出るので同じフォルダにしておく
                    try
                    {
                        // Source and target are both in the import folder, so this move is a
                        // rename.
                        File.Move(Path.Combine(importBookmarkFolderPath, item[i].File), Path.Combine(importBookmarkFolderPath, newFile));
                    }
                    catch
                    {
                        //移動できなかったファイルは元の名前のまま残し、残りのアイテムの変換を続ける
                        newFile = item[i].File;
                        result = false;
                    }
                }

                //ホスト名、ユーザー名を上書き
                item[i].Host = System.Environment.MachineName;
                // Host and User are overwritten with this machine and user, the same values
                // NewStruct stamps on new nodes.
                item[i].User = System.Environment.UserName;

                //アイテムID、日時、データ、ファイル名の更新
                item[i].Iid = "BM-" + System.Guid.NewGuid().ToString("D");
                item[i].Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString();
                // Data gets the same Unix seconds as Time, the same marker that SetNameText
                // writes.
                item[i].Data = item[i].Time;
                item[i].File = newFile;

                //Itemが存在したら線形探索する前の値に上書きして、次のListノードにいく
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<BookmarkItem> searchItem = item[i].Item;
                    // Children are converted whatever happened to this node, so the whole tree is
                    // always visited.
                    if (this.LinearSearchImportItemConvert(ref searchItem, importBookmarkFolderPath))
                    {
                        item[i].Item = searchItem;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 項目登録数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetItemCount(CommonConstants.ItemCountType itemCountType = CommonConstants.ItemCountType.DataItemOnly)
        {
            List<BookmarkItem> item = this.Item;
            return this.LinearSearchGetItemCount(ref item, itemCountType);
        }

        /// <summary>
        /// 線形探索する
        /// </summary>
        /// <param name="item">探索を行うリスト</param>
        /// <param name="itemCountType">項目数取得タイプ</param>
        /// <returns></returns>
        private int LinearSearchGetItemCount(ref List<BookmarkItem> item, CommonConstants.ItemCountType itemCountType)
        {
            // Counts nodes depth-first, and every node's children are counted, so data items
            // inside folders are included. Example: one folder holding two data items gives 3 for
            // ALL, 2 for DataItemOnly and 1 for FolderItemOnly.
            int itemCount = 0;

            for (int i = 0; i < item.Count; i++)
            {
                switch (itemCountType)
                {
                    case CommonConstants.ItemCountType.ALL:
                        itemCount += 1;
                        break;

                    case CommonConstants.ItemCountType.DataItemOnly:
                        //アイテムの場合はデータ数加算
                        if(item[i].Fdr == ((int)CommonConstants.Fdr.Data).ToString())
                        {
                            itemCount += 1;
                        }
                        break;

                    case CommonConstants.ItemCountType.FolderItemOnly:
                        //フォルダの場合はデータ数加算
                        if (item[i].Fdr == ((int)CommonConstants.Fdr.Folder).ToString())
                        {
                            itemCount += 1;
                        }
                        break;
                }

                //Itemが存在したら線形探索する前の値に上書きして、次のListノードにいく
                if (item[i].Item != null && item[i].Item.Count > 0)
                {
                    List<BookmarkItem> searchItem = item[i].Item;
                    itemCount += this.LinearSearchGetItemCount(ref searchItem, itemCountType);
                }
            }

            return itemCount;
        }
    }
}
