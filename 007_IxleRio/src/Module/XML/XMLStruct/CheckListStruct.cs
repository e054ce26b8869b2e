/*
 * Models a checklist file serialized under a chklist root, holding a file id, the search keyword
 * and filters, and lists of selected document entries in Type, User, Type2 and Doc elements.
 * NewStruct builds a new instance from a CheckListStructNewStructInfo, generating the fid and
 * search setting. It then fills Type or Doc by walking the leaf nodes of the given
 * ProductCategoryStruct. Type, User, Type2 and Doc share the same five attributes, which lets
 * UserConvertFromType turn User entries into Type entries. CheckListStructNewStructInfo only
 * carries the inputs for NewStruct.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using static IxleRio.Module.Common.CommonConstants;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("chklist")]
    public class CheckListStruct : XmlBase
    {
        /// <summary>
        /// Marked XmlIgnore, so the path is kept in memory only and never written to the file.
        /// </summary>
        [XmlIgnore]
        public string FilePath = "";

        /// <summary>検索設定のステラクチャ</summary>
        [XmlElement("searchSetting")]
        public SearchSettingForCheckListStruct SearchSetting { set; get; } = new SearchSettingForCheckListStruct();

        [XmlAttribute("fid")]
        public string Fid { set; get; }

        /// <summary>製品選択の(ドキュメント分類のみ?)ステラクチャ</summary>
        [XmlElement("type")]
        public List<Type> Type { set; get; } = new List<Type>();

        /// <summary>製品選択の(ドキュメントタイプのみ?)ステラクチャ</summary>
        [XmlElement("user")]
        public List<User> User { set; get; } = new List<User>();

        /// <summary>製品選択の(ドキュメントのみ?)ステラクチャ</summary>
        [XmlElement("type2")]
        public List<Type2> Type2 { set; get; } = new List<Type2>();

        /// <summary>
        /// Document-level selections, built by NewStruct when the hierarchy filter is document.
        /// </summary>
        [XmlElement("doc")]
        public List<Doc> Doc { set; get; } = new List<Doc>();


        /// <summary>
        /// Returns a new instance and leaves this one unchanged. Fid comes from
        /// IxleRioUtility.CreateFid, and the search setting copies keyword, filter and type from
        /// the info object.
        /// </summary>
        public CheckListStruct NewStruct(CheckListStructNewStructInfo checkListStructNewStructInfo)
        {
            CheckListStruct returnStruct = new CheckListStruct
            {
                // ファイルIDの生成（ユニークとなるように）
                Fid = IxleRioUtility.CreateFid(),
                // 検索設定の生成
                SearchSetting = new SearchSettingForCheckListStruct().NewStruct(checkListStructNewStructInfo.Keyword, checkListStructNewStructInfo.SearchFilter, checkListStructNewStructInfo.SearchType),
            };

            // 選択した製品情報とドキュメント情報を取得
            List<Type> type     = null;
            List<Type2> type2   = null;
            List<Doc> doc       = null;
            if (checkListStructNewStructInfo != null)
            {
                SetTypeType2Doc(
                                checkListStructNewStructInfo.ProductCategoryStruct     ,
                                ref type                                               ,
                                ref type2                                              ,
                                ref doc
                );
            }

            // Lists that SetTypeType2Doc did not build stay null here, replacing the empty lists
            // from the property initializers. A product or typeAndTitle filter leaves Type2 and
            // Doc null, and a document filter leaves Type and Type2 null. User keeps its empty
            // list.
            returnStruct.Type   = type == null ? null : type;
            returnStruct.Type2  = type2 == null ? null : type2;
            returnStruct.Doc    = doc == null ? null : doc;

            return returnStruct;
        }

        /// <summary>
        /// Chooses which list to build from the hierarchy filter: product and typeAndTitle build
        /// Type, and document builds Doc. Any other filter value, or a null category struct, leaves
        /// all three null.
        /// </summary>
        private void  SetTypeType2Doc(
                                   ProductCategoryStruct        productCategoryStruct   ,
                                   ref List<Type>               type                    ,
                                   ref List<Type2>              type2                   ,
                                   ref List<Doc>                doc          
                                   )
        {
            if (productCategoryStruct == null)
            {
                type   = null;
                type2  = null;
                doc    = null;
                return;
            }

            switch (productCategoryStruct.Filter)
            {
                case EnumHierarchyFilter.product:
                case EnumHierarchyFilter.typeAndTitle:
                    type   = this.CreateType(productCategoryStruct);
                    break;

                case EnumHierarchyFilter.document:
                    doc    = this.CreateDoc(productCategoryStruct);
                    break;
            }
        }

        /// <summary>カスタムリストの作成(ドキュメント分類のみ)</summary>
        private List<Type> CreateType(ProductCategoryStruct productCategoryStruct)
        {
            List<Type> tempType = new List<Type>();
            LinearSearchCreateType(productCategoryStruct.Items, ref tempType);
            return tempType;
        }

        /// <summary>
        /// Walks the category tree depth-first and turns only leaves, items with no children, into
        /// entries in tree order; nodes with children add nothing themselves.
        /// </summary>
        private void LinearSearchCreateType(List<ProductCategoryItem> items, ref List<Type> tempType)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Items != null && items[i].Items.Count > 0)
                {
                    LinearSearchCreateType(items[i].Items, ref tempType);
                }
                else
                {
                    List<DocumentEntity> docInfo = items[i].GetDocumentInfos();
                    // Each leaf needs a Parent, whose name becomes the entry name, and at least
                    // one document info; the first one supplies the manual model and display
                    // title. Selected becomes Status 1 or 0.
                    var item = new Type().NewStruct(items[i].DocTypeId, items[i].Parent.Name, items[i].Selected, docInfo[0].ManualModel, docInfo[0].ManualDisplayTitle);
                    tempType.Add(item);
                }
            }
        }

        /// <summary>カスタムリストの作成(ドキュメントタイプのみ)</summary>
        private List<Type2> CreateType2(ProductCategoryStruct productCategoryStruct)
        {
            List<Type2> tempType2 = new List<Type2>();
            LinearSearchCreateType2(productCategoryStruct.Items, ref tempType2);
            return tempType2;
        }

        /// <summary>
        /// Same leaf walk as LinearSearchCreateType, producing Type2 entries.
        /// </summary>
        private void LinearSearchCreateType2(List<ProductCategoryItem> items, ref List<Type2> tempType2)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Items != null && items[i].Items.Count > 0)
                {
                    LinearSearchCreateType2(items[i].Items, ref tempType2);
                }
                else
                {
                    List<DocumentEntity> docInfo = items[i].GetDocumentInfos();
                    var item = new Type2().NewStruct(items[i].DocTypeId, items[i].Parent.Name, items[i].Selected, docInfo[0].ManualModel, docInfo[0].ManualDisplayTitle);
                    tempType2.Add(item);
                }
            }
        }
        /// <summary>カスタムリストの作成(ドキュメントのみ)</summary>
        private List<Doc> CreateDoc(ProductCategoryStruct productCategoryStruct)
        {
            List<Doc> tempDoc = new List<Doc>();
            LinearSearchCreateDoc(productCategoryStruct.Items, ref tempDoc);
            return tempDoc;
        }

        /// <summary>
        /// Same leaf walk, but the entry name is the document number looked up from the leaf's
        /// Document value.
        /// </summary>
        private void LinearSearchCreateDoc(List<ProductCategoryItem> items, ref List<Doc> tempType)
        {
            for (int i=0; i<items.Count; i++)
            {
                if (items[i].Items != null && items[i].Items.Count > 0)
                {
                    LinearSearchCreateDoc(items[i].Items, ref tempType);
                }
                else
                {
                    // Document must hold a numeric string, since int.Parse throws a
                    // FormatException otherwise.
                    string document = InstanceCommonModule.DocumentManager.GetDocumentNumber(int.Parse(items[i].Document));
                    var docInfo = items[i].GetDocumentInfos();
                    var item = new Doc().NewStruct(items[i].DocTypeId, document, items[i].Selected, docInfo[0].ManualModel, docInfo[0].ManualDisplayTitle);
                    tempType.Add(item);
                }
            }
        }

        /// <summary>
        /// Appends a Type entry for every User entry, keeping its status number as it is, then
        /// empties User so a second call adds nothing. Type must not be null here.
        /// </summary>
        public void UserConvertFromType()
        {
            foreach (User user in User)
            {
                var item = new Type().NewStruct(user.Docclass, user.Name, user.Status, user.DocNum, user.DocTitle);
                Type.Add(item);
            }
            User = new List<User>();
        }
    }
    /// <summary>
    /// Search setting stored as attributes. The ALL and AND defaults apply when an instance is
    /// created directly or read from XML that lacks those attributes.
    /// </summary>
    public class SearchSettingForCheckListStruct
    {
        [XmlAttribute("keyword")]
        public string Keyword { set; get; } = "";

        [XmlAttribute("searchFilter")]
        public CommonConstants.SearchFilter SearchFilter { get; set; } = CommonConstants.SearchFilter.ALL;

        [XmlAttribute("searchType")]
        public CommonConstants.SearchType SearchType { get; set; } = CommonConstants.SearchType.AND;

        /// <summary>
        /// Turns a null keyword into an empty string. Filter and type are copied unchanged, so NULL
        /// values from the CheckListStructNewStructInfo defaults are kept.
        /// </summary>
        public SearchSettingForCheckListStruct NewStruct(string keyword, CommonConstants.SearchFilter searchFilter, CommonConstants.SearchType searchType)
        {
            var returnStruct = new SearchSettingForCheckListStruct
            {
                Keyword          = string.IsNullOrEmpty(keyword) ? "" : keyword,
                SearchFilter     = searchFilter,
                SearchType       = searchType,
            };
            return returnStruct;
        }
    }

    /// <summary>
    /// Selected document-class entry written as a type element.
    /// </summary>
    public class Type
    {
        [XmlAttribute("docclass")]
        public int Docclass { set; get; }

        [XmlAttribute("name")]
        public string Name { set; get; }

        [XmlAttribute("status")]
        public int Status { set; get; }

        [XmlAttribute("docNum")]
        public string DocNum { set; get; }

        [XmlAttribute("docTitle")]
        public string DocTitle { set; get; }

        /// <summary>
        /// Converts status with Convert.ToInt32, so true gives 1 and false gives 0.
        /// </summary>
        public Type NewStruct(int docclass, string Name, bool status, string docNum, string docTitle)
        {
            Type returnStruct = new Type
            {
                Docclass     = docclass,
                Name         = Name,
                Status       = Convert.ToInt32(status),
                DocNum       = docNum,
                DocTitle     = docTitle,
            };
            return returnStruct;
        }

        /// <summary>
        /// Keeps an existing int status unchanged; UserConvertFromType uses this overload to carry
        /// User status values over.
        /// </summary>
        public Type NewStruct(int docclass, string Name, int status, string docNum, string docTitle)
        {
            Type returnStruct = new Type
            {
                Docclass = docclass,
                Name = Name,
                Status = status,
                DocNum = docNum,
                DocTitle = docTitle,
            };
            return returnStruct;
        }
    }

    /// <summary>
    /// Same attributes as Type under user elements; UserConvertFromType turns these into Type
    /// entries.
    /// </summary>
    public class User
    {
        [XmlAttribute("docclass")]
        public int Docclass { set; get; }

        [XmlAttribute("name")]
        public string Name { set; get; }

        [XmlAttribute("status")]
        public int Status { set; get; }

        [XmlAttribute("docNum")]
        public string DocNum { set; get; }

        [XmlAttribute("docTitle")]
        public string DocTitle { set; get; }

        public User NewStruct(int docclass, string Name, int status, string docNum, string docTitle)
        {
            User returnStruct = new User
            {
                Docclass = docclass,
                Name = Name,
                Status = status,
                DocNum = docNum,
                DocTitle = docTitle,
            };
            return returnStruct;
        }
    }

    /// <summary>
    /// Same attributes as Type, written as type2 elements.
    /// </summary>
    public class Type2
    {
        [XmlAttribute("docclass")]
        public int Docclass { set; get; }

        [XmlAttribute("name")]
        public string Name { set; get; }

        [XmlAttribute("status")]
        public int Status { set; get; }

        [XmlAttribute("docNum")]
        public string DocNum { set; get; }

        [XmlAttribute("docTitle")]
        public string DocTitle { set; get; }

        public Type2 NewStruct(int docclass, string Name, bool status, string docNum, string docTitle)
        {
            Type2 returnStruct = new Type2
            {
                Docclass = docclass,
                Name = Name,
                Status = Convert.ToInt32(status),
                DocNum = docNum,
                DocTitle = docTitle,
            };
            return returnStruct;
        }
    }

    /// <summary>
    /// Same attributes as Type under doc elements; when built by LinearSearchCreateDoc, Name holds
    /// a document number.
    /// </summary>
    public class Doc
    {
        [XmlAttribute("docclass")]
        public int Docclass { set; get; }

        [XmlAttribute("name")]
        public string Name { set; get; }

        [XmlAttribute("status")]
        public int Status { set; get; }

        [XmlAttribute("docNum")]
        public string DocNum { set; get; }

        [XmlAttribute("docTitle")]
        public string DocTitle { set; get; }

        public Doc NewStruct(int docclass, string Name, bool status, string docNum, string docTitle)
        {
            Doc returnStruct = new Doc
            {
                Docclass = docclass,
                Name = Name,
                Status = Convert.ToInt32(status),
                DocNum = docNum,
                DocTitle = docTitle,
            };
            return returnStruct;
        }
    }

    /// <summary>
    /// Input bundle for CheckListStruct.NewStruct, also passed through AddItem. With all defaults,
    /// the keyword is empty, both search enums are NULL and no category struct is given, so
    /// NewStruct builds no Type or Doc list.
    /// </summary>
    public class CheckListStructNewStructInfo
    {
        public CheckListStructNewStructInfo(
            string keyword                              = ""                                , 
            CommonConstants.SearchFilter searchFilter   = CommonConstants.SearchFilter.NULL , 
            CommonConstants.SearchType searchType       = CommonConstants.SearchType.NULL   , 
            ProductCategoryStruct productCategoryStruct = null
        )
        {
            Keyword = keyword;
            SearchFilter = searchFilter;
            SearchType = searchType;
            ProductCategoryStruct = productCategoryStruct;
        }

        public string Keyword { get; set; }
        public CommonConstants.SearchFilter SearchFilter { get; set; }
        public CommonConstants.SearchType SearchType { get; set; }
        public ProductCategoryStruct ProductCategoryStruct { get; set; }
    }
}
