/*
 * Models one node of a product category tree that XmlSerializer reads and writes as nested "item"
 * elements, with name, kind, doc type, issue date, pin flag and a comma-joined document list
 * stored as attributes. Nodes are linked downward by Items and upward by Parent. The top node
 * carries a ProductCategoryStruct in Root, and Depth and GetDownloadItems climb Parent links until
 * they reach it. Trees are built by AddChild, which splits a Separator-delimited path, creates a
 * composite node for each missing level and a simplex leaf for the last segment, and merges a
 * document id into an existing leaf of the same name. The static Separator and IgnoreNameCase
 * settings are shared by every instance and change how all paths are split and names matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Download;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 製品カテゴリ情報の各階層の情報を保持する。
    /// </summary>
    public class ProductCategoryItem
    {
        /// <summary>
        /// 製品カテゴリで使用する区切り文字
        /// </summary>
        [XmlIgnore]
        public static char Separator { get; set; } = '\t';

        /// <summary>
        /// 名称比較時に大文字小文字を区別する/しないの設定
        /// </summary>
        [XmlIgnore]
        public static bool IgnoreNameCase { get; set; } = true;

        /// <summary>
        /// 固有識別子
        /// </summary>
        [XmlIgnore]
        public string Iid { get; set; } = String.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("text")]
        public string Name { get; set; } = String.Empty;
        /// <summary>
        /// 小階層要素
        /// </summary>
        [XmlElement("item")]
        public List<ProductCategoryItem> Items { get; set; } = new List<ProductCategoryItem>();
        /// <summary>
        /// ルートの場合、過去製品カテゴリ情報の念のためにデータを残しておく
        /// </summary>
        [XmlIgnore]
        public ProductCategoryStruct Root { get; set; }
        /// <summary>
        /// 親要素
        /// </summary>
        [XmlIgnore]
        public ProductCategoryItem Parent { get; set; }
        /// <summary>
        /// 選択状態
        /// </summary>
        [XmlIgnore]
        public bool Selected { get; set; }

        /// <summary>
        /// マニュアルID/ 文献種別ID
        /// </summary>
        [XmlAttribute("type")]
        public int DocTypeId { get; set; }

        /// <summary>
        /// Typed view over DocTypeId; the cast does no range check, so an unknown number read from
        /// the "type" attribute surfaces as an undefined enum value rather than an error.
        /// </summary>
        [XmlIgnore]
        public CommonConst.EnumDocType DocType 
        {
            get => (CommonConst.EnumDocType)DocTypeId;
            set => DocTypeId = (int)value;
        }

        /// <summary>
        /// 構成種別
        /// </summary>
        [XmlAttribute("kind")]
        public int KindId { get; set; }

        /// <summary>
        /// Typed view over KindId, the "kind" attribute; AddChildByPath creates composite nodes for
        /// intermediate levels and simplex nodes for leaves.
        /// </summary>
        [XmlIgnore]
        public CommonConst.EnumHierarchyType Kind 
        { 
            get => (CommonConst.EnumHierarchyType)KindId;
            set => KindId = (int)value;
        }

        /// <summary>
        /// 発行年
        /// </summary>
        [XmlAttribute("issuey")]
        public int IssueYear { get; set; }

        /// <summary>
        /// 発行月
        /// </summary>
        [XmlAttribute("issuem")]
        public int IssueMonth { get; set; }

        /// <summary>
        /// 文献IDまたカスタム動的リンクID
        /// </summary>
        [XmlIgnore]
        public List<int> Documents
        { 
            get
            {
                // A new list is built on every read, so changing the returned list has no effect
                // until it is assigned back through the setter, which is what AddDocument does.
                List<int> results = new List<int>();

                if (String.IsNullOrWhiteSpace(Document) == false)
                {
                    try
                    {
                        // Parses the comma-separated Document attribute, e.g. "12,34" gives [12,
                        // 34]; if any piece fails to convert, as in "12,A7", the exception is
                        // swallowed and the empty list is returned instead of a partial one.
                        results = Document.Split(',').ToList().Select(x => Convert.ToInt32(x)).ToList();
                    }
                    catch { }
                }

                return results;
            }
            set
            {
                // Writes back the comma form that the getter parses; an empty list yields an empty
                // string.
                Document = String.Join(",", value);
            }
        }

        /// <summary>
        /// Reads the same Document string as Documents but keeps the pieces as text, for nodes
        /// whose entries are download numbers rather than integer ids; writing either view
        /// overwrites the other.
        /// </summary>
        [XmlIgnore]
        public List<string> DocNumbers
        {
            get
            {
                List<string> results = new List<string>();

                if (String.IsNullOrWhiteSpace(Document) == false)
                {
                    try
                    {
                        // Pieces are not trimmed, so "A1, B2" yields "A1" and " B2".
                        results = Document.Split(',').ToList();
                    }
                    catch { }
                }

                return results;
            }
            set
            {
                Document = String.Join(",", value);
            }
        }

        /// <summary>
        /// ピン留め
        /// </summary>
        [XmlAttribute("Pinning")]
        public bool Pinning { get; set; }

        /// <summary>
        /// 文献ID"," or This document number listed as ","
        /// </summary>
        [XmlAttribute("Documents")]
        public string Document { get; set; } = String.Empty;


        /// <summary>
        /// XmlSerializer also uses this constructor, so every node read from XML gets a newly
        /// generated identifier; Iid is not persisted and takes the form "PC-" followed by a
        /// hyphenated GUID.
        /// </summary>
        public ProductCategoryItem()
        {
            this.Iid = "PC-" + Guid.NewGuid().ToString("D");
        }

        public ProductCategoryItem(string name, CommonConst.EnumHierarchyType kind) : this()
        {
            this.Name = name;
            this.Kind = kind;
        }

        /// <summary>
        /// A null source forces composite regardless of the kind asked for, and leaf data (title,
        /// issue date, document) is copied only when the kind is simplex.
        /// </summary>
        public ProductCategoryItem(string name, CommonConst.EnumHierarchyType kind, TreeStructSource source) : this(name, kind)
        {
            if (source == null)
            {
                Kind = CommonConst.EnumHierarchyType.composite;
            }
            else
            {
                // technews sources are stored under techdata, so both share one DocType on the
                // node.
                DocType = (source.Type == CommonConst.EnumDocType.technews) ? CommonConst.EnumDocType.techdata : source.Type;

                if (kind == CommonConst.EnumHierarchyType.simplex)
                {
                    // Only the document filter replaces the path segment text with the source
                    // title; other filters keep the segment as the name.
                    if (source.Filter == CommonConst.EnumHierarchyFilter.document)
                    {
                        Name = source.Title;
                    }

                    IssueYear = source.IssueYear;
                    IssueMonth = source.IssueMonth;

                    // Download leaves record the text NaviId in the document list, other leaves
                    // the numeric Id.
                    if (source.Filter == CommonConst.EnumHierarchyFilter.download)
                    {
                        AddDocument(source.NaviId);
                    }
                    else
                    {
                        AddDocument(source.Id);
                    }
                }
            }
        }

        /// <summary>
        /// ドキュメント追加
        /// </summary>
        /// <param name="documentId"></param>
        public void AddDocument(int documentId)
        {
            // Non-positive ids are ignored, so a source left with the default Id 0 adds nothing.
            if (documentId <= 0)
            {
                return;
            }

            // Keeps each id at most once; the list is read, extended and written back because the
            // getter returns a new list each time.
            if (this.Documents.Contains(documentId) == false)
            {
                List<int> docIds = this.Documents;
                docIds.Add(documentId);
                this.Documents = docIds;
            }
        }

        /// <summary>
        /// ドキュメント追加
        /// </summary>
        /// <param name="docNumber"></param>
        public void AddDocument(string docNumber)
        {
            // Blank numbers are ignored and an existing number is not added twice; the duplicate
            // check is exact and case-sensitive.
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return;
            }

            if (this.DocNumbers.Contains(docNumber) == false)
            {
                List<string> docNumbers = this.DocNumbers;
                docNumbers.Add(docNumber);
                this.DocNumbers = docNumbers;
            }
        }

        /// <summary>
        /// ドキュメントのリスト
        /// </summary>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInfos()
        {
            // One entity per stored id in stored order, then sorted by media, model, number and
            // title, so callers get an order set by those fields rather than by insertion.
            var results = new List<DocumentEntity>();

            foreach (var item in Documents)
            {
                results.Add(new DocumentEntity(item));
            }

            results = results.OrderBy(x => x.ManualMedia).ThenBy(x => x.ManualModel).ThenBy(x => x.ManualNmb).ThenBy(x => x.ManualTitle).ToList();

            return results;
        }

        /// <summary>
        /// Resolves each stored document number into a download item for the tree's language and
        /// this node's DocType, then sorts the results by Name and Title.
        /// </summary>
        public List<IDocumentClassItem> GetDownloadItems()
        {
            var results = new List<IDocumentClassItem>();
            // The language lives on the ProductCategoryStruct held by the top node, so the Parent
            // chain must lead to a node whose Root is set.
            var root = GetRoot(this);

            if (root != null)
            {
                foreach (var item in this.DocNumbers)
                {
                    // Numbers the download list manager cannot resolve come back null and are
                    // skipped.
                    var docInf = Common.InstanceCommonModule.DownloadListManager.GetDownloadItem(root.LanguageId, DocType, item);

                    if (docInf != null)
                    {
                        results.Add(docInf);
                    }
                }

                results = results.OrderBy(x => x.Name).ThenBy(x => x.Title).ToList();
            }

            return results;
        }


        /// <summary>
        /// 指定した文字列で階層パスを指定して子要素を追加する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="source"></param>
        public void AddChild(string path, TreeStructSource source)
        {
            // Blank paths add nothing; otherwise "A\tB\tC" with the default tab Separator becomes
            // ["A", "B", "C"].
            if (String.IsNullOrWhiteSpace(path))
            {
                return;
            }

            List<string> segments = path.Split(Separator).ToList();
            AddChildByPath(this, segments, source);
        }

        /// <summary>
        /// 指定した文字列のリストで階層パスを指定して子要素を追加する
        /// </summary>
        /// <param name="segments"></param>
        /// <param name="source"></param>
        public void AddChild(List<string> segments, TreeStructSource source)
        {
            if (segments == null || segments.Count == 0)
            {
                return;
            }

            // Same work as the string overload but with pre-split segments.
            AddChildByPath(this, segments, source);
        }

        private static void AddChildByPath(ProductCategoryItem parent, List<string> segments, TreeStructSource source)
        {
            // The last segment names the simplex leaf and every earlier one a composite level: for
            // ["A", "B", "C"], A and B are found or created as composites and C is added under B.
            string name = segments.Last();
            // GetRange returns a new list, so the caller's list is left unchanged.
            segments = segments.GetRange(0, segments.Count - 1);
            var currentNode = parent;
            foreach (var segment in segments)
            {
                // Levels are matched by name under IgnoreNameCase, so "a" reuses an existing "A";
                // a missing level is created and then looked up again on the next line.
                if (currentNode.GetItem(segment) == null)
                {
                    // Intermediate levels receive the same source, so they take its DocType but,
                    // being composite, no documents.
                    AddChild(currentNode, segment, CommonConst.EnumHierarchyType.composite, source);
                }

                currentNode = currentNode.GetItem(segment);
            }

            AddChild(currentNode, name, CommonConst.EnumHierarchyType.simplex, source);
        }

        private static void AddChild(ProductCategoryItem parent, string name, CommonConst.EnumHierarchyType type, TreeStructSource source)
        {
            // Builds the node first and then lets AddChild decide whether to attach it or merge it
            // into a same-named sibling.
            AddChild(parent, new ProductCategoryItem(name, type, source));
        }

        private static void AddChild(ProductCategoryItem parent, ProductCategoryItem child)
        {
            // A same-named sibling, compared under IgnoreNameCase, takes precedence and the new
            // node is discarded.
            var found = parent.GetItem(child.Name);

            if (found != null)
            {
                int documentId;

                // 説明書形式、かつ記事番号の場合のみ説明書IDを解釈してIDを登録する
                if ((found.Kind == CommonConst.EnumHierarchyType.simplex) && (int.TryParse(child.Document, out documentId) == true))
                {
                    // Only a Document holding exactly one integer parses, e.g. "57"; a text number
                    // such as "A12" or a list such as "5,6" leaves the existing leaf unchanged, as
                    // does a composite match.
                    found.AddDocument(documentId);
                }

                return;
            }

            // Depth, Path and GetDownloadItems rely on the Parent link set here.
            child.Parent = parent;
            parent.Items.Add(child);
        }

        /// <summary>
        /// ルートノードか否か判定
        /// </summary>
        public bool IsRoot => (Root != null);

        private static ProductCategoryStruct GetRoot(ProductCategoryItem current)
        {
            // Climbs Parent links until a node whose Root is set; if a null Parent is reached
            // first, the next IsRoot access throws.
            var tmp = current;

            while (tmp.IsRoot == false)
            {
                tmp = tmp.Parent;
            }

            return tmp.Root;
        }

        /// <summary>
        /// ノードが子を持つか
        /// </summary>
        public bool HasChild => (this.CountChild != 0);

        /// <summary>
        /// 階層の深さ
        /// </summary>
        [XmlIgnore]
        public int Depth => GetDepth(this);

        private static int GetDepth(ProductCategoryItem current)
        {
            // Counts Parent steps up to the root node, so the root reports 0 and its direct
            // children 1.
            int depth = 0;
            var tmp = current;

            while (tmp.IsRoot == false)
            {
                tmp = tmp.Parent;
                depth++;
            }

            return depth;
        }

        /// <summary>
        /// ルードからのパス
        /// </summary>
        [XmlIgnore]
        public string Path
        {
            get
            {
                // Prepends each name followed by Separator while climbing until Parent is null, so
                // C under B under top node R yields "R\tB\tC\t", with the top name and a trailing
                // separator.
                string result = String.Empty;
                GetPath(this, ref result);
                return result;
            }
        }
        private static void GetPath(ProductCategoryItem current, ref string path)
        {
            path = current.Name + Separator + path;

            if (current.Parent != null)
            {
                GetPath(current.Parent, ref path);
            }
        }

        /// <summary>
        /// 直下にある子要素のカウント
        /// </summary>
        [XmlIgnore]
        public int CountChild => Items.Count;

        /// <summary>
        /// 直下から配下にあるすべての子要素のカウント
        /// </summary>
        [XmlIgnore]
        public int CountAllChild
        {
            get
            {
                // Starts at -1 because the recursion also counts the starting node, so a leaf
                // reports 0 and a node with two leaf children reports 2.
                int cnt = -1;
                GetChildNodeCount(this, ref cnt);
                return cnt;
            }
        }

        /// <summary>
        /// Pre-order walk adding one for each visited node.
        /// </summary>
        private static void GetChildNodeCount(ProductCategoryItem current, ref int count)
        {
            count++;

            if (current.HasChild)
            {
                foreach (var item in current.Items)
                {
                    GetChildNodeCount(item, ref count);
                }
            }
        }

        /// <summary>
        /// 指定した名前を持つ子要素を取得
        /// </summary>
        /// <param name="name">デフォルトで大文字小文字を同一視し取得する</param>
        /// <returns></returns>
        public ProductCategoryItem GetItem(string name)
        {
            return SearchChildByName(this, name);
        }

        /// <summary>
        /// Scans direct children only and returns the first match; IgnoreNameCase decides whether
        /// "abc" matches "ABC".
        /// </summary>
        private static ProductCategoryItem SearchChildByName(ProductCategoryItem parent, string name)
        {
            foreach (var child in parent.Items)
            {
                if (String.Compare(child.Name, name, IgnoreNameCase) == 0)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// 指定したパスの要素を取得
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public ProductCategoryItem GetChildByPath(string path)
        {
            return GetChild(this, path);
        }

        private static ProductCategoryItem GetChild(ProductCategoryItem current, string path)
        {
            return SearchChildByPath(current, path);
        }

        private static ProductCategoryItem SearchChildByPath(ProductCategoryItem parent, string path)
        {
            // Blank input returns null rather than the starting node.
            if (String.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            string[] segments = path.Split(Separator);
            var currentNode = parent;

            foreach (var segment in segments)
            {
                // Blank segments, such as the trailing one Path leaves or a doubled separator, are
                // skipped; the walk stops at the first missing name and returns null. "A\tB\t" on
                // a node with child A holding child B returns B.
                if (String.IsNullOrWhiteSpace(segment) == false)
                {
                    currentNode = currentNode.GetItem(segment);
                    
                    if (currentNode == null)
                    {
                        break;
                    }
                }
            }

            return currentNode;
        }

        /// <summary>
        /// 固有識別子から項目を取得
        /// </summary>
        /// <param name="iid"></param>
        /// <returns></returns>
        public ProductCategoryItem GetChildByIid(string iid)
        {
            return SearchChildByIid(this, iid);
        }

        /// <summary>
        /// Looks at direct children only, not the whole subtree, and compares identifiers under
        /// IgnoreNameCase just like names.
        /// </summary>
        private static ProductCategoryItem SearchChildByIid(ProductCategoryItem parent, string iid)
        {
            foreach (var child in parent.Items)
            {
                if (String.Compare(child.Iid, iid, IgnoreNameCase) == 0)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// 子要素をクリア
        /// </summary>
        public void ClearChild()
        {
            ClearChild(this);
        }

        /// <summary>
        /// Depth-first: each child first has its own subtree cleared, then loses its Parent link
        /// and has its Items emptied; the Items list of the node passed in is not emptied here.
        /// </summary>
        private static void ClearChild(ProductCategoryItem node)
        {
            if (node.HasChild == false)
            {
                return;
            }

            foreach (var cur in node.Items)
            {
                ClearChild(cur);
                cur.Parent = null;
                cur.Items.Clear();
            }
        }

        /// <summary>
        /// 指定したパスの要素を削除
        /// </summary>
        /// <param name="path"></param>
        public void RemoveChild(string path)
        {
            RemoveChild(this, path);
        }

        private static void RemoveChild(ProductCategoryItem current, string path)
        {
            // A path that resolves to nothing makes RemoveNode do nothing.
            RemoveNode(SearchChildByPath(current, path));
        }

        /// <summary>
        /// 識別子を指定して要素を削除
        /// </summary>
        /// <param name="iid"></param>
        public void RemoveChildByIid(string iid)
        {
            RemoveChildByIid(this, iid);
        }

        private static void RemoveChildByIid(ProductCategoryItem current, string iid)
        {
            RemoveNode(SearchChildByIid(current, iid));
        }

        /// <summary>
        /// 指定したノードを現在のノードから削除する
        /// </summary>
        /// <param name="removeNode"></param>
        public static void RemoveNode(ProductCategoryItem removeNode)
        {
            if (removeNode == null)
            {
                return;
            }

            // Detaches the whole subtree below the node before unlinking the node from its parent.
            ClearChild(removeNode);

            // A root node is not removed from any list; only its descendants are detached.
            if (removeNode.IsRoot == false)
            {
                // Relies on Parent being set, as it is for nodes attached through AddChild or
                // MoveItem.
                removeNode.Parent.Items.Remove(removeNode);
            }
        }

        /// <summary>
        /// 子要素を検索
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool FindChild(string path)
        {
            return FindChild(this, path);
        }

        private static bool FindChild(ProductCategoryItem current, string path)
        {
            return SearchChildByPath(current, path) != null;
        }

        public bool MoveItem(string movingIid, string destinationIid)
        {
            bool result = false;

            // Both lookups cover only this node's direct children, so the moving and destination
            // nodes must be siblings under this node.
            var movingItem = GetChildByIid(movingIid);
            var destinationItem = GetChildByIid(destinationIid);

            if ((movingItem != null) && (destinationItem != null))
            {
                // ルートからの階層、種別が同一の場合のみ移動を許可する
                if ((movingItem.Kind == destinationItem.Kind) && (movingItem.Depth == destinationItem.Depth))
                {
                    // The moving node is taken out first so the search below inserts it exactly
                    // once.
                    this.Items.Remove(movingItem);
                    // items refers to the same list object as Items, so changes made through it
                    // show up directly.
                    var items = this.Items;

                    if (LinearSearchMoveItem(ref items, movingItem, destinationIid) == true)
                    {
                        this.Items = items;
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Depth-first search of the list and nested Items for the destination; identifiers are
        /// compared with ==, so case matters here, unlike in GetChildByIid.
        /// </summary>
        private bool LinearSearchMoveItem(ref List<ProductCategoryItem> items, ProductCategoryItem movingItem, string destinationIid)
        {
            bool result = false;

            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Iid == destinationIid)
                {
                    switch (items[i].Kind)
                    {
                        case CommonConst.EnumHierarchyType.composite:
                            {
                                // Dropping onto a composite reparents the moving node and appends
                                // it as the destination's last child.
                                movingItem.Parent = items[i];
                                items[i].Items.Add(movingItem);
                            }
                            break;

                        case CommonConst.EnumHierarchyType.simplex:
                            {
                                // Dropping onto a simplex inserts the moving node just before the
                                // destination, with the index bounded by IxleRioUtility.Clamp to
                                // the list range; a destination at index 2 puts the moved node at
                                // 2 and shifts the destination to 3.
                                int newMovedIndex = IxleRioUtility.Clamp(i, 0, items.Count);
                                items.Insert(newMovedIndex, movingItem);
                            }
                            break;
                    }

                    result = true;
                    break;
                }
                else if (items[i].HasChild == true)
                {
                    // Recurses into a child's list passed by ref and writes it back so the child's
                    // Items hold the result.
                    List<ProductCategoryItem> buff = items[i].Items;

                    if (LinearSearchMoveItem(ref buff, movingItem, destinationIid) == true)
                    {
                        items[i].Items = buff;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
        
        // 文献の中に表示対象の文献があるかどうか
        public bool GetDocumentsVisibled()
        {
            bool val = false;
            
            // True as soon as one document entity reports the visibled value; a node with no
            // documents returns false.
            foreach(var item in GetDocumentInfos())
            {
                if (item.ManualVisibled == (int)CommonConst.EnumDocumentVisibled.visibled)
                {
                    val = true;
                    break;
                }
            } 

            return val;    
        }

        // 文献の中に廃止の文献があるかどうか
        public bool IsDocumentsDiscontinued()
        {
            bool val = false;

            foreach (var item in GetDocumentInfos())
            {
                // Any ManualDiscontinued value at or above discontinuedMight counts; an empty list
                // yields false.
                if (item.ManualDiscontinued >= (int)CommonConst.EnumDocumentDiscontinued.discontinuedMight)
                {
                    val = true;
                    break;
                }
            }

            return val;
        }

        /// <summary>
        /// Pre-order walk of itemList and all nested Items, collecting every simplex node whose
        /// Documents include documentID; it uses only its arguments, not this node. A leaf storing
        /// "3,7" matches 7, but a composite with the same list does not.
        /// </summary>
        public List<ProductCategoryItem> GetProductCategoryItem(List<ProductCategoryItem> itemList, int documentID)
        {
            List<ProductCategoryItem> documentItem = new List<ProductCategoryItem>();

            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                //ドキュメントID含む場合
                if (item.Kind == CommonConst.EnumHierarchyType.simplex && item.Documents.Contains(documentID))
                {
                    documentItem.Add(item);
                }

                if (item.Items != null && item.Items.Count > 0)
                {
                    var childtem = GetProductCategoryItem(item.Items, documentID);
                    documentItem.AddRange(childtem);
                }
            }

            return documentItem;
        }

        public void RemoveDocumentID(int documentID)
        {
            // Removes the first occurrence and rewrites Document; nothing changes when the id is
            // absent or the stored text does not parse.
            if (Documents.Count > 0 && Documents.Contains(documentID))
            {
                List<int> docListID = Documents.ToList();
                docListID.Remove(documentID);

                Document = String.Join(",", docListID);
            }
        }

        // itemList配下にItemDocument含むItemがあるもの場合はtrueを返す
        public bool IsContaintsDocumentItem()
        {
            // True if this node or any descendant has a non-empty Document string; the check is on
            // raw text, not on parsed ids.
            bool val = false;

            //文献IDがある場合
            if (!string.IsNullOrEmpty(Document))
            {
                val = true;
                return val;
            }
            
            //子要素場合
            foreach (var itemChild in Items)
            {
                // Stops at the first child subtree that holds a document.
                val = itemChild.IsContaintsDocumentItem();

                if (val)
                {
                    break;
                }
            }

            return val;
        }

        // 配下にあるItemDocument含むItemがないIItem要素Clear
        public void RemoveEmptyDocumentIdItem(ProductCategoryStruct productCategoryStruct)
        {
            // Works upward from this node toward the top, pruning one level per call.
            if (Parent != null)
            {
                // If the parent's subtree still holds a document, only this node is dropped, and
                // only when its own subtree holds none; if the parent's subtree holds none, all of
                // the parent's children are cleared.
                var isContaintsChildItemDocument = Parent.IsContaintsDocumentItem();
                if (isContaintsChildItemDocument)
                {
                    var isContaintsItemDocument = IsContaintsDocumentItem();

                    if (!isContaintsItemDocument)
                    {
                        if (Parent.Items.Contains(this))
                        {
                            Parent.Items.Remove(this);
                        }

                    }
                }
                else
                {
                    Parent.Items.Clear();
                }

                // Recursion continues at the parent, so a chain of empty ancestors collapses on
                // the way up.
                Parent.RemoveEmptyDocumentIdItem(productCategoryStruct);
            }
            else
            {
                // At the top node, an empty node is removed from the structure's top-level Items;
                // productCategoryStruct must be non-null here.
                if (Items.Count == 0)
                {
                    if (productCategoryStruct.Items.Contains(this))
                    {
                        productCategoryStruct.Items.Remove(this);
                    }

                }
            }
        }

        /// <summary>
        /// produceCategoryItemリストを取得
        /// </summary>
        /// <param name="itemList"></param>
        public List<ProductCategoryItem> GetLastProductCategoryItem(List<ProductCategoryItem> itemList)
        {
            // Same pre-order walk as GetProductCategoryItem without the document filter, returning
            // every simplex node in itemList and below.
            List<ProductCategoryItem> documentItem = new List<ProductCategoryItem>();

            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];             

                if (item.Kind == CommonConst.EnumHierarchyType.simplex)
                {
                    documentItem.Add(item);
                }

                if (item.Items != null && item.Items.Count > 0)
                {
                    var childtem = GetLastProductCategoryItem(item.Items);
                    documentItem.AddRange(childtem);
                }
            }

            return documentItem;
        }

    }
}
