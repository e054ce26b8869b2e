/*
 * Builds a category record from one row dictionary. It resolves the product, series, unit and
 * model ids to names, either from a supplied id-to-name table or by one database lookup per id.
 * The document-type name and a technical-news label come from localized strings. Properties expose
 * the raw ids along with derived values: LanguageId and DocType cast the stored ints, IssueYear
 * and IssueMonth come from a DocumentIssueDate, and TypeName adds an issue prefix for three
 * document types. GetAbsolutePath joins the non-empty names into a tab-separated hierarchy, and
 * the static helpers find, insert or look up category names.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;
using IxleRio.Module.Documents;

namespace IxleRio.Module.Db.Entity
{
    public class CategoryEntity
    {
        public int CategoryId
        {
            get
            {
                return _categoryId;
            }
        }

        public int CategoryLangId
        {
            get
            {
                return _categoryLangId;
            }
        }

        /// <summary>
        /// This is a plain cast of the CAT_LANGID value, with no check that it is a defined member
        /// of the enum.
        /// </summary>
        public CommonConst.EnumLanguageId LanguageId
        {
            get
            {
                return (CommonConst.EnumLanguageId)_categoryLangId;
            }
        }

        public int CategoryManId
        {
            get
            {
                return _categoryManId;
            }
        }

        public int CategoryAuther
        {
            get
            {
                return _categoryAuther;
            }
        }

        public int CategoryDoccl
        {
            get
            {
                return _categoryDoccl;
            }
        }

        /// <summary>
        /// This is a plain cast of the CAT_DOCCL value. It decides TypeName's prefix, the tech-news
        /// level in GetAbsolutePath and the localized DocTypeName.
        /// </summary>
        public CommonConst.EnumDocType DocType
        {
            get
            {
                return (CommonConst.EnumDocType)_categoryDoccl;
            }
        }

        public string DocTypeName
        {
            get
            {
                return _docTypeName;
            }
        }

        public int CategoryMedia
        {
            get
            {
                return _categoryMedia;
            }
        }

        public int CategoryPrdId
        {
            get
            {
                return _categoryPrdId;
            }
        }

        public string ProductName
        {
            get
            {
                return _productName;
            }
        }

        public int CategorySerId
        {
            get
            {
                return _categorySerId;
            }
        }

        public string SeriesName
        {
            get
            {
                return _seriesName;
            }
        }

        public int CategoryUntId
        {
            get
            {
                return _categoryUntId;
            }
        }

        public string UnitName
        {
            get
            {
                return _unitName;
            }
        }

        public int CategoryMdlId
        {
            get
            {
                return _categoryMdlId;
            }
        }

        /// <summary>
        /// Backed by _modeName, which InitEntity fills from the CAT_MDLID id.
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modeName;
            }
        }

        public DocumentIssueDate CategoryIssueDate
        {
            get
            {
                return _categoryIssueDate;
            }
        }

        public string CategoryIssueY
        {
            get
            {
                return _categoryIssueY;
            }
        }

        public int IssueYear
        {
            get
            {
                return _categoryIssueDate.Year;
            }
        }

        public string CategoryIssueM
        {
            get
            {
                return _categoryIssueM;
            }
        }

        public int IssueMonth
        {
            get
            {
                return _categoryIssueDate.Month;
            }
        }

        public string CategoryTpIdx
        {
            get
            {
                return _categoryTpIdx;
            }
        }

        public string CategoryType
        {
            get
            {
                return _categoryType;
            }
        }

        /// <summary>
        /// The year and month strings are used as stored, with no padding. For example, Y "A", M
        /// "B" and type "T" give "A-B T". Other document types return the type text alone.
        /// </summary>
        public string TypeName
        {
            get
            {
                // cat, td, technews の場合、先頭に発行年月をつける
                if(DocType == CommonConst.EnumDocType.catalog ||
                   DocType == CommonConst.EnumDocType.techdata||
                   DocType == CommonConst.EnumDocType.technews)
                {
                    return _categoryIssueY + "-" + _categoryIssueM + " " + _categoryType;
                }

                return _categoryType;
            }
        }

        /// <summary>
        /// When nameTable is null or empty, InitEntity falls back to a database lookup for each id.
        /// </summary>
        public CategoryEntity(Dictionary<string, object> item, Dictionary<int, string> nameTable=null)
        {
            InitEntity(item, nameTable);
        }

        /// <summary>
        /// Only a positive id replaces the CAT_MANID value; zero or a negative id is ignored.
        /// </summary>
        public void SetDocumentId(int id)
        {
            if(id <= 0)
            {
                return;
            }
            _categoryManId = id;
        }

        /// <summary>
        /// Every step sits in one try. A missing required key or a failed conversion is logged and
        /// swallowed, which leaves the fields assigned so far set and the rest at their defaults.
        /// The order of assignments therefore decides what survives a bad row. CAT_ID is the only
        /// optional column and defaults to 0.
        /// </summary>
        private void InitEntity(Dictionary<string, object> item, Dictionary<int, string> nameTable=null)
        {
            if(item != null)
            {
                try
                {
                    _categoryId = 0;   
                    if(item.ContainsKey("CAT_ID"))
                    {
                        _categoryId = Convert.ToInt32(item["CAT_ID"]);
                    }
                    _categoryLangId = Convert.ToInt32(item["CAT_LANGID"]);
                    _categoryManId = Convert.ToInt32(item["CAT_MANID"]);
                    _categoryAuther = Convert.ToInt32(item["CAT_AUTHER"]);
                    _categoryDoccl = Convert.ToInt32(item["CAT_DOCCL"]);
                    _categoryMedia = Convert.ToInt32(item["CAT_MEDIA"]);
                    _categoryPrdId = Convert.ToInt32(item["CAT_PRDID"]);
                    _categorySerId = Convert.ToInt32(item["CAT_SERID"]);
                    _categoryUntId = Convert.ToInt32(item["CAT_UNTID"]);
                    _categoryMdlId = Convert.ToInt32(item["CAT_MDLID"]);
                    // 名称テーブルが渡されていたらそこから引く
                    if(nameTable != null && nameTable.Count > 0) {
                        // One table serves all four levels, so the product, series, unit and model
                        // ids are looked up as keys of the same dictionary. Ids of zero or below
                        // are skipped and keep a null name. A miss in TryGetValue also sets the
                        // name to null.
                        if (_categoryPrdId > 0)
                        {    
                            nameTable.TryGetValue(_categoryPrdId, out _productName);  
                        }

                        if(_categorySerId > 0)
                        {
                            nameTable.TryGetValue(_categorySerId, out _seriesName);
                        }

                        if(_categoryUntId > 0)
                        {
                            nameTable.TryGetValue(_categoryUntId, out _unitName);
                        }

                        if(_categoryMdlId > 0)
                        {
                            nameTable.TryGetValue(_categoryMdlId, out _modeName);
                        }
                    } else
                    {
                        // 名称テーブルが渡されていないとき、DBから引いてくる
                        _productName = GetCategoryName(_categoryPrdId);
                        // Unlike the table branch, this path passes ids of zero or below to
                        // GetCategoryName as well, so each construction without a table makes four
                        // lookups, each through a new DbDocumentManageInsert.
                        _seriesName = GetCategoryName(_categorySerId);
                        _unitName = GetCategoryName(_categoryUntId);
                        _modeName = GetCategoryName(_categoryMdlId);
                    }

                    _categoryIssueY = item["CAT_ISSUEY"].ToString();
                    _categoryIssueM = item["CAT_ISSUEM"].ToString();
                    // Built from the two strings just read, so IssueYear and IssueMonth follow
                    // CAT_ISSUEY and CAT_ISSUEM.
                    _categoryIssueDate = new DocumentIssueDate(_categoryIssueY, _categoryIssueM);
                    _categoryTpIdx = item["CAT_TPIDX"].ToString();
                    _categoryType = item["CAT_TYPE"].ToString();

                    // これらはSQLiteから直接引いてくるのではなく、ローカライズ文字列から引いて来る
                    _docTypeName = IxleRioUtility.GetDocTypeName(DocType, LanguageId);
                    // Both lookups depend on DocType and LanguageId, so they must run after
                    // CAT_DOCCL and CAT_LANGID have been read.
                    _techNewsText = IxleRioUtility.GetLocalizedString("LBL_ZZ_G0006", LanguageId);
                } catch (Exception e)
                {
                    // Only the message is written and nothing is rethrown, so the caller gets a
                    // partly filled entity.
                    Console.WriteLine("CategoryEntity.InitEntity: {0}", e.Message);
                }
            }
        }
        /// <summary>
        /// カテゴリ名からインデックスを取得する
        /// 登録されていなければ新規に登録してそのインデックスを返す
        /// </summary>
        public static int GetCategoryId(string categoryName, CommonConstants.DataAccessMode dataAccessMode=CommonConstants.DataAccessMode.AutoPath)
        {
            // A null or whitespace name returns 0 before any database call. Otherwise the existing
            // id is looked up first, and on a miss (a result of 0 or less) the name is inserted.
            // For example, a new name whose insert returns 12 yields 12. A non-positive insert
            // result or any exception yields 0, so 0 covers blank input, failure and a rejected
            // insert alike.
            int result;

            DbDocumentManageInsert insert = new DbDocumentManageInsert();
            if(string.IsNullOrWhiteSpace(categoryName))
            {
                return 0;
            }

            try
            {
                result = insert.GetCategoryId(categoryName, dataAccessMode);
                if (result <= 0)
                {
                    result = insert.InsertCatgoryName(categoryName, dataAccessMode);
                    if (result <= 0)
                    {
                        result = 0;
                    }
                }
            } catch(Exception e) {
                Console.WriteLine("CategoryEntity.GetCategoryId: {0}", e.Message);
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// カテゴリIDから名称文字列をDBから取得する
        /// </summary>
        public static string GetCategoryName(int categoryId)
        {
            DbDocumentManageInsert insert = new DbDocumentManageInsert();

            // Unlike GetCategoryId, the access mode is fixed to AutoPath.
            return insert.GetCategoryName(categoryId, CommonConstants.DataAccessMode.AutoPath);
        }

        /// <summary>
        /// filterで指定してフィルタリングを行ったパス文字列を返す
        /// </summary>
        public string GetAbsolutePath(CommonConst.EnumHierarchyFilter filter = CommonConst.EnumHierarchyFilter.product)
        {
            // Each level is added only when it is non-empty, so missing levels collapse instead of
            // leaving empty tab fields. With the product filter, DocTypeName "D", ProductName "P",
            // an empty SeriesName, UnitName "U", ModelName "M" and CategoryType "T" give
            // "D\tP\tU\tM\tT". A filter value matching neither case gives an empty string.
            List<string> categories = new List<string>();
            switch(filter)
            {
                case CommonConst.EnumHierarchyFilter.product:                    
                    if (!string.IsNullOrEmpty(DocTypeName))
                    {
                        categories.Add(DocTypeName);
                    }
                    if(!string.IsNullOrEmpty(ProductName))
                    {
                        categories.Add(ProductName);
                    }

                    if(!string.IsNullOrEmpty(SeriesName))
                    {
                        categories.Add(SeriesName);
                    }

                    // テクニカルニュースは階層が多い
                    if(DocType == CommonConst.EnumDocType.technews)
                    {
                        // For technical news, the localized label sits between series and unit, so
                        // its path is one level deeper than the other document types.
                        if(!string.IsNullOrEmpty(_techNewsText))
                        {
                            categories.Add(_techNewsText);
                        }

                        if(!string.IsNullOrEmpty(UnitName))
                        {
                            categories.Add(UnitName);
                        }
                    } else
                    {
                        if (!string.IsNullOrEmpty(UnitName))
                        {
                            categories.Add(UnitName);
                        }
                    }

                    if(!string.IsNullOrEmpty(ModelName))
                    {
                        categories.Add(ModelName);
                    }

                    if(!string.IsNullOrEmpty(CategoryType))
                    {
                        categories.Add(CategoryType);
                    }
                    break;
                // This filter skips the product hierarchy and uses only the document-type name,
                // the CAT_TPIDX value and the type text.
                case CommonConst.EnumHierarchyFilter.typeAndTitle:
                    if (!string.IsNullOrEmpty(DocTypeName))
                    {
                        categories.Add(DocTypeName);
                    }
                    if(!string.IsNullOrEmpty(CategoryTpIdx))
                    {
                        categories.Add(CategoryTpIdx);
                    }
                    if(!string.IsNullOrEmpty(CategoryType))
                    {
                        categories.Add(CategoryType);
                    }
                    break;
             }

            // An empty list joins to an empty string.
            return string.Join("\t", categories);
        }

        #region Member variable

        private int _categoryId;
        
        private int _categoryLangId;

        private int _categoryManId;

        private int _categoryAuther;

        private int _categoryDoccl;

        private int _categoryMedia;

        private int _categoryPrdId;

        private int _categorySerId;

        private int _categoryUntId;

        private int _categoryMdlId;

        /// <summary>
        /// Built in InitEntity from _categoryIssueY and _categoryIssueM; IssueYear and IssueMonth
        /// read from it.
        /// </summary>
        private DocumentIssueDate _categoryIssueDate;

        private string _categoryIssueY;
        
        private string _categoryIssueM;

        private string _categoryTpIdx;

        private string _categoryType;

        private string _productName;

        private string _seriesName;

        private string _unitName;

        /// <summary>
        /// Backs ModelName.
        /// </summary>
        private string _modeName;

        private string _docTypeName;

        /// <summary>
        /// Localized label read in InitEntity, used only by GetAbsolutePath for technical news.
        /// </summary>
        private string _techNewsText;
        #endregion
    }
}
