/*
 * Holds a product category tree that is serialized as an XML "products" element, with a list of
 * top-level items whose own Items lists form the deeper levels. Trees are built by splitting a
 * path into segments and creating or reusing a named node for each level, and they are looked up
 * the same way, with names matched through GetItem. The other operations walk the tree
 * recursively: sorting by a hierarchy filter, pruning by document id, linking children to parents,
 * pinning one node reached by a guide chain, and marking every node selected. Parent links exist
 * only after SetParent has run, and DeleteHierarchy reads them to detach items.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("products")]
    public class ProductCategoryStruct : XmlBase
    {
        /// <summary>
        /// Not written to or read from the XML; it is set by the two-argument constructor.
        /// </summary>
        [XmlIgnore]
        public CommonConst.EnumLanguageId LanguageId { get; set; }

        /// <summary>
        /// Also kept out of the XML; Sort takes its filter as an argument and does not read this
        /// property.
        /// </summary>
        [XmlIgnore]
        public CommonConst.EnumHierarchyFilter Filter { get; set; } 

        [XmlAttribute("fid")]
        public string Fid { get; set; } = string.Empty;

        [XmlAttribute("version")]
        public string Version { get; set; } = string.Empty;

        /// <summary>
        /// Each top-level node is written as a repeated "item" element directly under the root,
        /// with no wrapper element.
        /// </summary>
        [XmlElement("item")]
        public List<ProductCategoryItem> Items { get; set; } = new List<ProductCategoryItem>();

        public ProductCategoryStruct()
        {
            // SyriRia version
            // EBWIN-87
            Version = "2.0.0";
            // XmlSerializer also uses this constructor, so every instance starts with this version
            // and a newly created fid, and attribute values read from XML then replace them.
            Fid = IxleRioUtility.CreateFid();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Version and Fid are set before the language
        /// and filter are stored.
        /// </summary>
        public ProductCategoryStruct(CommonConst.EnumLanguageId langId, CommonConst.EnumHierarchyFilter filter) : this()
        {
            LanguageId = langId;
            Filter = filter;
        }

        [XmlIgnore]
        public bool HasChild
        {
            // True when at least one top-level item exists; deeper levels are not consulted.
            get { return Count != 0; }
        }

        [XmlIgnore]
        public int Count
        {
            get { return Items.Count; }
        }

        public void Sort(CommonConst.EnumHierarchyFilter filter)
        {
            // Replaces the whole tree with newly built ordered lists; the top level uses different
            // ordering rules from deeper levels, as SortChild shows.
            Items = SortChild<ProductCategoryStruct>(this, filter);
        }

        /// <summary>
        /// Returns a new ordered list of parent's children and then reorders each child's Items in
        /// turn. Enumerable.OrderBy is stable, so items with equal keys keep their previous
        /// relative order.
        /// </summary>
        private List<ProductCategoryItem> SortChild<T>(T parent, CommonConst.EnumHierarchyFilter filter)
        {
            List<ProductCategoryItem> child = new List<ProductCategoryItem>();
            // Only the first call, from Sort, passes the root; every recursive call passes a
            // ProductCategoryItem and takes the else branch.
            if (parent is ProductCategoryStruct)
            {
                ProductCategoryStruct category = parent as ProductCategoryStruct;
                if (category.HasChild)
                {
                    // At the root, the document filter orders top-level items by name, and every
                    // other filter orders them by GetDocTypeOrder, e.g. catalog (1) before manual
                    // (2) before user (4), with unlisted types at 99 placed last.
                    if (filter == CommonConst.EnumHierarchyFilter.document)
                    {
                        // EBWIN-2084
                        child = category.Items.OrderBy(x => x.Name).ToList();
                    }
                    else
                    {
                        //EBWIN-2877 
                        // カタログ=1、取扱説明書=2、技術ニュース=3、技術データ=3、ユーザーデータ=4の順で並び替えます
                        child = category.Items.OrderBy(x => GetDocTypeOrder(x.DocType)).ToList();
                    }
                }
            }
            else
            {
                ProductCategoryItem item = parent as ProductCategoryItem;
                if (item.HasChild)
                {
                    if (filter == CommonConst.EnumHierarchyFilter.typeAndTitle)
                    {
                        // The first child alone decides how all of its siblings are ordered, so
                        // this rule assumes that the children of one node share the same kind and
                        // document type.
                        if (item.Items.First().Kind == CommonConst.EnumHierarchyType.composite)
                        {
                            child = item.Items.OrderBy(x => x.Name).ToList();
                        }
                        else
                        {
                            // Leaf children of type none or user are ordered by name; the rest are
                            // ordered newest first. E.g. (2020,12,"C"), (2021,3,"B"), (2021,3,"A")
                            // becomes A, B, C: year descending, then month descending, then name
                            // ascending.
                            if (item.Items.First().DocType == CommonConst.EnumDocType.none || item.Items.First().DocType == CommonConst.EnumDocType.user)
                            {
                                //EBEW-2877
                                child = item.Items.OrderBy(x => x.Name).ToList();
                            }
                            else
                            {
                                //EBEW-2877
                                // 種類単位で降順、タイトルで昇順
                                child = item.Items.OrderByDescending(x => x.IssueYear).ThenByDescending(x => x.IssueMonth).ThenBy(x => x.Name).ToList();
                            }
                        }
                    }
                    else if (filter == CommonConst.EnumHierarchyFilter.issue)
                    {
                        // Under the issue filter, composite children are ordered as numbers,
                        // highest first, and a name that does not parse as an int counts as 0. So
                        // "abc", "2019", "2022" becomes 2022, 2019, abc.
                        if (item.Items.First().Kind == CommonConst.EnumHierarchyType.composite)
                        {
                            // EBWIN-2078 
                            child = item.Items.OrderByDescending(x => int.TryParse(x.Name, out var xInt) ? xInt : 0 ).ToList();
                        }
                        else
                        {
                            // EBWIN-2078 
                            child = item.Items.OrderBy(x => x.Name).ToList();
                        }
                    }
                    else if (filter == CommonConst.EnumHierarchyFilter.document)
                    {
                        // EBWIN-2084
                        child = item.Items.OrderBy(x => x.Name).ToList();
                    }
                    else if (filter == CommonConst.EnumHierarchyFilter.download)
                    {
                        // EBWIN-2079                        
                        child = item.Items.OrderBy(x => x.Name).ToList();
                    }
                }
            }
            // for recursive
            foreach (var itm in child)
            {
                // Each level is ordered before its children are processed, so every descendant
                // list is rebuilt with the same filter; a childless item gets a new empty list.
                itm.Items = SortChild<ProductCategoryItem>(itm, filter);
            }
            return child;
        }

        /// <summary>
        /// カタログ=1、取扱説明書=2、技術ニュース=3、技術データ=3、ユーザーデータ=4の順で並び替えます
        /// </summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        public int GetDocTypeOrder(CommonConst.EnumDocType docType)
        {
            // The default 99 places any document type not listed below after all the listed ones.
            var result = 99;
            switch (docType)
            {
                case CommonConst.EnumDocType.catalog:
                    result = 1;
                    break;
                case CommonConst.EnumDocType.manual:
                    result = 2;
                    break;
                // technews and techdata share rank 3, so their relative order comes from the input
                // order kept by the stable sort.
                case CommonConst.EnumDocType.technews:
                    result = 3;
                    break;
                case CommonConst.EnumDocType.techdata:
                    result = 3;
                    break;
                case CommonConst.EnumDocType.user:
                    result = 4;
                    break;
            }
            return result;
        }

        public ProductCategoryItem GetItem(string name)
        {
            // Searches only the top level. Returns the first item whose name matches under
            // ProductCategoryItem.IgnoreNameCase, or null when none matches.
            foreach (ProductCategoryItem item in Items)
            {
                if (string.Compare(item.Name, name, ProductCategoryItem.IgnoreNameCase) == 0)
                {
                    return item;
                }
            }
            return null;
        }

        public void AddChild(string path, TreeStructSource source)
        {
            // A blank or whitespace-only path adds nothing. For segments [A, B, C], A is found or
            // created at the top level, and [B, C] is passed to that item's AddChild.
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }
            List<string> segments = path.Split(ProductCategoryItem.Separator).ToList();
            AddChild(this, segments, source);
        }

        private static void AddChild(ProductCategoryStruct parent, List<string> segments, TreeStructSource source)
        {
            string head = segments.First();
            // Drops the head. A single-segment path leaves an empty list, so the item's AddChild
            // receives no segments.
            segments = segments.GetRange(1, segments.Count - 1).ToList();
            if (parent != null)
            {
                ProductCategoryItem item = parent.GetItem(head);
                if (item == null)
                {
                    // New top-level nodes are always created as composite, because further
                    // segments can sit below them.
                    item = new ProductCategoryItem(head, CommonConst.EnumHierarchyType.composite, source);

                    AddChild(parent, item);
                }
                item.AddChild(segments, source);
            }
        }

        private static void AddChild(ProductCategoryStruct parent, ProductCategoryItem child)
        {
            if (parent == null)
            {
                return;
            }
            if (child == null)
            {
                return;
            }
            // The child is added only when no sibling has the same name, and only then is its Root
            // set to this tree. A duplicate name is ignored without any error.
            if (parent.GetItem(child.Name) == null)
            {
                child.Root = parent;
                parent.Items.Add(child);
            }
        }

        public ProductCategoryItem GetChildByPath(string path)
        {
            // A blank path returns null; otherwise the path is split on the same separator that
            // AddChild uses.
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }
            List<string> segments = path.Split(ProductCategoryItem.Separator).ToList();
            return SearchChildByPath(this, segments);
        }

        public ProductCategoryItem GetChildByPath(List<string> segments)
        {
            if (segments == null)
            {
                return null;
            }
            if (segments.Count == 0)
            {
                return null;
            }
            return SearchChildByPath(this, segments);
        }

        private static ProductCategoryItem SearchChildByPath(ProductCategoryStruct parent, List<string> segments)
        {
            // The first segment must match a top-level item, and each later segment goes one level
            // deeper through the item's GetItem. Blank later segments are skipped, so a trailing
            // separator still finds the node, but a blank first segment is looked up as a name.
            // Any miss ends the walk with null.
            ProductCategoryItem result = parent.GetItem(segments[0]);
            if (result != null)
            {
                segments = segments.GetRange(1, segments.Count - 1);
                foreach (var str in segments)
                {
                    if (string.IsNullOrWhiteSpace(str))
                    {
                        continue;
                    }
                    result = result.GetItem(str);
                    if (result == null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        public void DeleteItem(List<int> documentIdList)
        {
            // Keeps only leaf items whose Documents include at least one id in documentIdList, and
            // removes composites that this leaves empty. Items is reassigned only when something
            // changed.
            List<ProductCategoryItem> tmp = Items;
            if (LinearSearchDeleteItem(ref tmp, documentIdList))
            {
                Items = tmp;
            }
        }

        private bool LinearSearchDeleteItem(ref List<ProductCategoryItem> item, List<int> documentIdList)
        {
            bool edited = false;
            // Walks backward so that RemoveAt at si does not shift the indexes still to be
            // visited.
            for (int si = item.Count - 1; si >= 0; si--)
            {
                switch (item[si].Kind)
                {
                    // Nodes of kind none are left as they are, and their children are not visited.
                    case CommonConst.EnumHierarchyType.none:
                        continue;

                    case CommonConst.EnumHierarchyType.composite:
                        List<ProductCategoryItem> children = item[si].Items;
                        if (LinearSearchDeleteItem(ref children, documentIdList) == false)
                        {
                            // A composite whose subtree did not change stays in place, even if its
                            // child list was already empty.
                            continue;
                        }
                        item[si].Items = children;
                        // When pruning leaves a composite with no children, the composite is
                        // removed as well.
                        if (item[si].Items.Count == 0)
                        {
                            item.RemoveAt(si);
                        }
                        edited = true;
                        break;

                    case CommonConst.EnumHierarchyType.simplex:
                        bool hit = false;
                        // A leaf stays if any one of its document ids is in the list. E.g.
                        // Documents [5, 9] is kept with list [9] and removed with list [7].
                        foreach (int documentId in item[si].Documents)
                        {
                            if (documentIdList.IndexOf(documentId) != (-1))
                            {
                                hit = true;
                                break;
                            }
                        }
                        if (hit == false)
                        {
                            item.RemoveAt(si);
                            edited = true;
                        }
                        break;
                }
            }
            // True when any item at this level or below was removed or had its children pruned.
            return edited;
        }

        public void SetParent()
        {
            // Sets each nested item's Parent to the item that contains it. Top-level items keep
            // whatever Parent they had, because the root is not a ProductCategoryItem.
            // DeleteHierarchy relies on these links.
            List<ProductCategoryItem> tmp = Items;
            LinearSearchSetParent(ref tmp);
            Items = tmp;
        }

        private void LinearSearchSetParent(ref List<ProductCategoryItem> item)
        {
            for (int si = 0; si < item.Count; si++)
            {
                foreach (ProductCategoryItem itm in item[si].Items)
                {
                    itm.Parent = item[si];
                }
                if (item[si].Items != null && item[si].Items.Count > 0)
                {
                    List<ProductCategoryItem> children = item[si].Items;
                    LinearSearchSetParent(ref children);
                    item[si].Items = children;
                }
            }
        }

        public void SetPinningValue(ProductCategoryItem GuideItem, bool setValue)
        {
            // GuideItem works as a path. At each level a node matches on name, doc type id, kind
            // id, issue year, issue month and Document, and the search then follows
            // GuideItem.Items[0] one level down. The node that matches the last guide in the chain
            // gets Pinning set.
            List<ProductCategoryItem> tmp = Items;
            if (LinearSearchSetPinningValue(ref tmp, GuideItem, setValue))
            {
                Items = tmp;
            }
        }

        private bool LinearSearchSetPinningValue(ref List<ProductCategoryItem> items, ProductCategoryItem GuideItem, bool setValue)
        {
            bool result = false;
            for (int index = 0; index < items.Count; index++)
            {
                if (items[index].Name == GuideItem.Name
                    && items[index].DocTypeId == GuideItem.DocTypeId
                    && items[index].KindId == GuideItem.KindId
                    && items[index].IssueYear == GuideItem.IssueYear
                    && items[index].IssueMonth== GuideItem.IssueMonth
                    && items[index].Document == GuideItem.Document)
                {

                    // Only the first child of each guide node is followed, so the guide is read as
                    // a single chain.
                    if (GuideItem.Items.Count != 0)
                    {                        
                        List<ProductCategoryItem> it = items[index].Items;
                        if (LinearSearchSetPinningValue(ref it, GuideItem.Items[0], setValue))
                        {
                            items[index].Items = it;                            
                        }
                    }
                    else
                    {
                        // set pinning value
                        items[index].Pinning = setValue;
                        // Every matching sibling at the guide's last level is set, not only the
                        // first.
                        result = true;
                    }
                }
            }
            return result;
        }

        public void SetAllSelected()
        {
            // Marks every item at every depth as Selected; nothing is set back to false here.
            List<ProductCategoryItem> tmp = Items;
            LinearSearchSetAllSelected(ref tmp);
            Items = tmp;
        }

        private void LinearSearchSetAllSelected(ref List<ProductCategoryItem> item)
        {
            for (int si = 0; si < item.Count; si++)
            {
                item[si].Selected = true;
                if (item[si].Items != null && item[si].Items.Count > 0)
                {
                    List<ProductCategoryItem> children = item[si].Items;
                    LinearSearchSetAllSelected(ref children);
                    item[si].Items = children;
                }
            }
        }

        /// <summary>
        /// add for import issue is deleted from cms 31/01/2022
        /// </summary>
        /// <param name="documentID"></param>
        public void DeleteHierarchy(int documentID)
        {
            // Collects the nodes that each top-level item's GetProductCategoryItem returns for
            // this documentID and removes the id from each. A node is then detached from its
            // Parent's Items when its Document string becomes empty. Parent links must already
            // have been set by SetParent, otherwise no node is detached at this step.
            List<ProductCategoryItem> productCategoryList = GetProductCategoryItemList(documentID);

            for (int i = 0; i < productCategoryList.Count; i++)
            {
                var productCategoryItem = productCategoryList[i];
                productCategoryItem.RemoveDocumentID(documentID);

                if (string.IsNullOrEmpty(productCategoryItem.Document))
                {
                    if(productCategoryItem.Parent != null)
                    {
                        if(productCategoryItem.Parent.Items != null)
                        {
                            if(productCategoryItem.Parent.Items.Contains(productCategoryItem))
                            {
                                productCategoryItem.Parent.Items.Remove(productCategoryItem);
                            }
                        }
                    }
                }

                // Called for every collected node, whether or not it was detached, with this tree
                // passed in.
                productCategoryItem.RemoveEmptyDocumentIdItem(this);
            }
        }

        private List<ProductCategoryItem> GetProductCategoryItemList(int documentID)
        {
            // Results are joined in top-level order. Each top-level item is asked about its own
            // Items, so which nodes are returned depends on
            // ProductCategoryItem.GetProductCategoryItem. A null Items list gives an empty result.
            List<ProductCategoryItem> productCategoryItemList = new List<ProductCategoryItem>();

            if (this.Items != null)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {                   
                    var childItem = this.Items[i];
                    List<ProductCategoryItem> childItemList = childItem.GetProductCategoryItem(childItem.Items, documentID);
                    productCategoryItemList.AddRange(childItemList);
                }
            }
            return productCategoryItemList;
        }

        public List<ProductCategoryItem> GetLastProductCategoryItem()
        {
            // Follows the same pattern as GetProductCategoryItemList: an empty list when Items is
            // null, otherwise each top-level item's own result appended in order.
            List<ProductCategoryItem> productCategoryItemList = new List<ProductCategoryItem>();

            if (this.Items != null)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    var childItem = this.Items[i];
                    List<ProductCategoryItem> childItemList = childItem.GetLastProductCategoryItem(childItem.Items);
                    productCategoryItemList.AddRange(childItemList);
                }
            }
            return productCategoryItemList;
        }
    }
}
