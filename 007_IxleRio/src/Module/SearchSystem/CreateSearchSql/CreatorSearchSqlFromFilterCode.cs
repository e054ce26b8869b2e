/*
 * Builds SELECT text and its bound values for keyword searches, from the one SearchCondition
 * passed to the constructor. CreateSearchSqlFromFx2All reads TBL_ALLCODE and adds language and
 * model filters; the other two builders read TBL_FIND. Each builder appends columns, INSTR
 * match-position columns, a WHERE chain ending in the keyword group, then ORDER BY and LIMIT.
 * Values are bound through GetNextParamName into one dictionary that the caller reads with
 * GetParameters after the build. That dictionary and its counter live as long as the instance, so
 * each further build adds new numbered names instead of starting again at 1.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace IxleRio.Module.SearchSystem.CreateSearchSql
{
    /// <summary>
    /// Every builder method appends text to a StringBuilder in the order SQL needs. Any value that
    /// goes through GetNextParamName ends up in _params and not in the returned string.
    /// </summary>
    public class CreatorSearchSqlFromFilterCode: ICreatorSearchSql
    {
        /// <summary>
        /// Holds the keywords, filter number, language code, search type, fuzzy flag and document
        /// range that all builders read.
        /// </summary>
        private SearchCondition _searchCondition = null;
        /// <summary>
        /// Set when the caller wants command search. It widens the LIMIT to
        /// FullMaxMatchesPerDocument and drops the '%' wrapping, so LIKE matches the whole value.
        /// </summary>
        private bool _isCommandSearch = false;

        private const string Fx2AllSelectColums = "SELECT FND_ID as id, FND_MANMODEL as model, FND_NAVID as navid, FND_FILTER as filter, FND_VWCODE as vwcode, FND_FLTYPE as fltype, FND_HEAD as head, FND_TEXT as text ";
        /// <summary>
        /// Each non-'*' build overwrites this with the INSTR column list it just made, so it only
        /// ever reflects the latest build.
        /// </summary>
        private string SelectColumnsINTSTR = "";
        private string Fx2SelectDocumentNumbers = "( @documentRange ) AND ";

        private const string Fx2SelectColums = "SELECT FND_ID as id, FND_NAVID as navid, FND_FILTER as filter, FND_VWCODE as vwcode, FND_FLTYPE as fltype, FND_HEAD as head, FND_TEXT as text ";
        private const string FindSelectColums = "SELECT FND_ID as id, FND_NAVID as navid, FND_FILTER as filter,FND_FLCODE as vwcode, FND_FLTYPE as fltype, FND_HEAD as head, FND_TEXT as text ";

        private const string Fx2AllSelectFromTable = "FROM TBL_ALLCODE ";
        private const string Fx2SelectFromTable = "FROM TBL_FIND ";
        private const string FindSelectFromTable = "FROM TBL_FIND ";

        private const string SelectWhere = "WHERE ";
        private const string SelectWhereFilter = "( FND_FILTER = @filter ) AND ";
        private const string Fx2SelectWhereLangage = "( FND_LANGCODE = @langcode ) AND ";
        private const string Fx2SelectWhererCodeNotBlank = "(FND_VWCODE <> '') AND ";
        private const string SelectWhererCodeNotBlank = "(FND_FLCODE <> '') AND ";
        /// <summary>
        /// These ORs have no outer parentheses; CreateSelectWheerKeyword wraps its joined result so
        /// the ORs stay grouped inside the AND chain.
        /// </summary>
        private const string Fx2SelectWhereKeyword = "(FND_HEAD LIKE @keyword ESCAPE '$') OR (FND_TEXT LIKE @keyword ESCAPE '$') OR (FND_OMDOCS LIKE @keyword ESCAPE '$') ";
        private const string Fx2SelectWhereFuzzyKeyword = "((FND_HEAD LIKE @fuzzykeyword ESCAPE '$') OR (FND_TEXT LIKE @fuzzykeyword ESCAPE '$') OR (FND_OMDOCS LIKE @fuzzykeyword ESCAPE '$'))";
        private const string FindSelectWhereKeyword = "(FND_HEAD LIKE @keyword ESCAPE '$') OR (FND_TEXT LIKE @keyword ESCAPE '$') ";
        private const string FindSelectWhereFuzzyKeyword = "((FND_HEAD LIKE @fuzzykeyword ESCAPE '$') OR (FND_TEXT LIKE @fuzzykeyword ESCAPE '$'))";

        private const string SelectWhereKeywordCode = "(FND_FLCODE LIKE @code ESCAPE '$') ";

        private const string SelectOrderBy = "ORDER BY FND_ID ASC ";
        private const string SelectLIMIT = "LIMIT @limit";

        private Dictionary<string, object> _params = null;
        private string _paramName = "@PARAM_";
        private int _paramCounter = 0;

        public CreatorSearchSqlFromFilterCode(SearchCondition searchCondition,bool isCommandSearch = false)
        {
            _searchCondition = searchCondition;
            _isCommandSearch = isCommandSearch;
            _params = new Dictionary<string, object> { };
        }

        private string GetNextParamName(object paramater)
        {
            _paramCounter++;
            string key = _paramName + _paramCounter.ToString();
            _params.Add(key, paramater);
            
            return key;
        }

        /// <summary>
        /// Returns the live dictionary itself, which holds the values from every build made so far
        /// on this instance. Read it only after the SQL text has been built.
        /// </summary>
        public Dictionary<string, object> GetParameters()
        {
            return _params;
        }
        /// <summary>
        /// Queries TBL_ALLCODE. Conditions are applied in this order: filter, language, non-blank
        /// FND_VWCODE, optional model range, then the keyword group.
        /// </summary>
        public string CreateSearchSqlFromFx2All()
        {
            StringBuilder selectAllSql = new StringBuilder();

            selectAllSql.Append(Fx2AllSelectColums);

            StringBuilder selectColumnINTSTr = new StringBuilder();
            List<SearchKeyword> searchKeywordList = _searchCondition.GetSearchKeywordList();
            // Used as a stride so the FND_TEXT and FND_OMDOCS aliases start after the FND_HEAD
            // ones. Example: if this returns 2 and two keywords are seen, FND_HEAD gets INSTR00
            // and INSTR01, FND_TEXT gets INSTR02 and INSTR03, and FND_OMDOCS gets INSTR04 and
            // INSTR05.
            int countKeyword = _searchCondition.GetSearchKeywordsCount();
            int offset = 0;
            foreach (SearchKeyword searchKeyword in searchKeywordList)
            {
                List<string> keywords = searchKeyword.GetAllKeywordList();
                for (int index = 0; index < keywords.Count; index++)
                {
                    // Each keyword is bound three times, once per INSTR call, as plain text
                    // without '%'. One keyword therefore uses three parameter names, for example
                    // @PARAM_1 to @PARAM_3.
                    selectColumnINTSTr.Append(", INSTR(FND_HEAD," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset).ToString("00"));
                    selectColumnINTSTr.Append(", INSTR(FND_TEXT," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset + countKeyword).ToString("00"));
                    selectColumnINTSTr.Append(", INSTR(FND_OMDOCS," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset + countKeyword * 2).ToString("00"));
                    offset++;
                }
            }
            // The trailing space keeps the column list apart from the FROM clause that follows.
            selectColumnINTSTr.Append(" ");
            SelectColumnsINTSTR = selectColumnINTSTr.ToString();
            selectAllSql.Append(SelectColumnsINTSTR);
            selectAllSql.Append(Fx2AllSelectFromTable);
            selectAllSql.Append(SelectWhere);


            int filterNumber = _searchCondition.GetFndFilterNumber();
            // The filter number is bound as a string. Replace puts the generated name where
            // @filter was in the template.
            selectAllSql.Append(SelectWhereFilter.Replace("@filter", GetNextParamName(filterNumber.ToString())));

            string languageCode = _searchCondition.LanguageCode;
            selectAllSql.Append(Fx2SelectWhereLangage.Replace("@langcode", GetNextParamName(languageCode)));

            // Each WHERE piece ends in "AND ", so the keyword group has to come last to close the
            // chain.
            selectAllSql.Append(Fx2SelectWhererCodeNotBlank);

            // The range test depends on the document-number list, but the model values come from
            // the rows of the manual data table. Each MAN_MODEL becomes an equality test, and the
            // tests are joined with OR.
            if (_searchCondition.GetSearchRangeDocumentNumberList().Count > 0)
            {
                DataTable dataTblManual = _searchCondition.GetSearchRangeDataTblManual();
                List<string> listRangeDocumentNumbers = new List<string>();
                foreach (DataRow row in dataTblManual.Rows)
                {
                    string rangeNumber = row["MAN_MODEL"].ToString();
                    listRangeDocumentNumbers.Add("(FND_MANMODEL = '" + rangeNumber + "')");
                }

                string whereRangeDocumentNumbers = string.Join(" OR ", listRangeDocumentNumbers.ToArray());
                // Replace works on the field. A later call on the same instance finds no
                // @documentRange left to replace.
                Fx2SelectDocumentNumbers = Fx2SelectDocumentNumbers.Replace(@"@documentRange", whereRangeDocumentNumbers);
                selectAllSql.Append(Fx2SelectDocumentNumbers);


            }
            List<string> searchWhereKeywordList = new List<string>();
            foreach (SearchKeyword searchKeyword in searchKeywordList)
            {
                searchWhereKeywordList.Add(CreateSelectWheerKeyword(searchKeyword, _searchCondition.IsFuzzySearch, Fx2SelectWhereKeyword, Fx2SelectWhereFuzzyKeyword, SelectWhereKeywordCode));
            }

            // AND is the default join between keyword groups. A SearchType of OR replaces it, so
            // any single group matching is then enough.
            string whereKeyword = string.Join(" AND ", searchWhereKeywordList.ToArray());
            if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
            {
                whereKeyword = string.Join(" OR ", searchWhereKeywordList.ToArray());
            }

            selectAllSql.Append("(" + whereKeyword + ")");

            selectAllSql.Append(SelectOrderBy);

            // Command search uses the larger FullMaxMatchesPerDocument cap; other searches use
            // MaxMatchesPerDocument.
            if (_isCommandSearch)
            {
                selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
            }

            return selectAllSql.ToString();
        }


        /// <summary>
        /// Builds one parenthesized group for a SearchKeyword. It holds one condition per keyword,
        /// plus one per fuzzy keyword when isFuzzySearch is set, all joined with OR. The three
        /// template arguments let each caller choose its own column set.
        /// </summary>
        public string CreateSelectWheerKeyword(SearchKeyword searchKeyword, bool isFuzzySearch, string selectWhereKeywodSql, string selectWhereFuzzyKeywordSql, string selectWhererKeywordCode)
        {
            // Wrapping a keyword in '%' turns LIKE into a substring test. In command search it is
            // left bare, so the pattern must match the whole column value. In both cases '$' is
            // the declared escape character.
            string searchPer = "%";
            if (_isCommandSearch)
            {
                searchPer = "";
            }
            List<string> searchWhere = new List<string>();
            foreach (string keyword in searchKeyword.GetKeywordList())
            {
                // A code keyword is tested only against FND_FLCODE. Other keywords use the
                // caller's template over its head, text and other columns.
                if (searchKeyword.IsCode() == false)
                {
                    searchWhere.Add(selectWhereKeywodSql.Replace("@keyword", GetNextParamName(searchPer + keyword + searchPer)));
                }
                else
                {
                    searchWhere.Add(selectWhererKeywordCode.Replace("@code", GetNextParamName(searchPer + keyword + searchPer)));
                }
            }
            // Fuzzy variants add further OR alternatives to the same group, so they can only widen
            // what the group matches.
            if (isFuzzySearch)
            {
                foreach (string fuzzyKeyword in searchKeyword.GetFuzzyKeywordList())
                {
                    searchWhere.Add(selectWhereFuzzyKeywordSql.Replace("@fuzzykeyword", GetNextParamName(searchPer + fuzzyKeyword + searchPer)));
                }
            }
            // The outer parentheses let the group sit safely between the AND or OR joins made by
            // the caller.
            string whereKeyword = string.Join(" OR ", searchWhere.ToArray());

            return "(" + whereKeyword + ")";
        }





        /// <summary>
        /// Queries TBL_FIND. It produces a simpler query when the search is exactly one keyword,
        /// "*". Otherwise it does the same INSTR and keyword work as the TBL_ALLCODE builder, but
        /// without the language and model-range filters.
        /// </summary>
        public string CreateSearchSqlFromFx2(string documentNumber)
        {
            StringBuilder selectAllSql = new StringBuilder();

            List<SearchKeyword> searchKeywordList = _searchCondition.GetSearchKeywordList();

            // The shortcut applies only to a single SearchKeyword whose full keyword list is
            // exactly "*". Any other input, including "*" mixed with other words, takes the
            // keyword path below.
            if (searchKeywordList != null &&
                searchKeywordList.Count == 1 &&
                searchKeywordList[0].GetAllKeywordList() != null &&
                searchKeywordList[0].GetAllKeywordList().Count == 1 &&
                searchKeywordList[0].GetAllKeywordList()[0] == "*")
            {
                selectAllSql.Append(Fx2SelectColums);
                selectAllSql.Append(Fx2SelectFromTable);
                selectAllSql.Append(SelectWhere);


                int filterNumber = _searchCondition.GetFndFilterNumber();
                selectAllSql.Append(SelectWhereFilter.Replace("@filter", GetNextParamName(filterNumber.ToString())));


                // This closes the WHERE chain directly, without a trailing AND, because no keyword
                // group follows.
                selectAllSql.Append("(FND_VWCODE <> '')");

                selectAllSql.Append(SelectOrderBy);
                // The "*" listing always uses the full cap, whether or not this is a command
                // search.
                selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                selectAllSql.Append(Fx2SelectColums);
                StringBuilder selectColumnINTSTr = new StringBuilder();
                // This is the same stride as in CreateSearchSqlFromFx2All, so the alias numbering
                // matches between the two builders for the same keywords.
                int countKeyword = _searchCondition.GetSearchKeywordsCount();
                int offset = 0;
                foreach (SearchKeyword searchKeyword in searchKeywordList)
                {
                    List<string> keywords = searchKeyword.GetAllKeywordList();
                    for (int index = 0; index < keywords.Count; index++)
                    {
                        selectColumnINTSTr.Append(", INSTR(FND_HEAD," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset).ToString("00"));
                        selectColumnINTSTr.Append(", INSTR(FND_TEXT," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset + countKeyword).ToString("00"));
                        selectColumnINTSTr.Append(", INSTR(FND_OMDOCS," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset + countKeyword * 2).ToString("00"));
                        offset++;
                    }
                }
                selectColumnINTSTr.Append(" ");
                SelectColumnsINTSTR = selectColumnINTSTr.ToString();
                selectAllSql.Append(SelectColumnsINTSTR);
                selectAllSql.Append(Fx2SelectFromTable);
                selectAllSql.Append(SelectWhere);


                int filterNumber = _searchCondition.GetFndFilterNumber();
                selectAllSql.Append(SelectWhereFilter.Replace("@filter", GetNextParamName(filterNumber.ToString())));

                // This ends in AND, so the keyword group appended below completes the condition.
                selectAllSql.Append(Fx2SelectWhererCodeNotBlank);

                List<string> searchWhereKeywordList = new List<string>();
                foreach (SearchKeyword searchKeyword in searchKeywordList)
                {
                    searchWhereKeywordList.Add(CreateSelectWheerKeyword(searchKeyword, _searchCondition.IsFuzzySearch, Fx2SelectWhereKeyword, Fx2SelectWhereFuzzyKeyword, SelectWhereKeywordCode));
                }

                string whereKeyword = string.Join(" AND ", searchWhereKeywordList.ToArray());
                if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
                {
                    whereKeyword = string.Join(" OR ", searchWhereKeywordList.ToArray());
                }

                selectAllSql.Append("(" + whereKeyword + ")");
                selectAllSql.Append(SelectOrderBy);


                if (_isCommandSearch)
                {
                    selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
                }
                else
                {
                    selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
                }
            }

            return selectAllSql.ToString();
        }

        /// <summary>
        /// Queries TBL_FIND, but reads FND_FLCODE as vwcode, and its keyword templates check only
        /// FND_HEAD and FND_TEXT.
        /// </summary>
        public string CreateSearchSqlFromFind(string documentNumber)
        {
            StringBuilder selectAllSql = new StringBuilder();

            List<SearchKeyword> searchKeywordList = _searchCondition.GetSearchKeywordList();
            if (searchKeywordList != null &&
                searchKeywordList.Count == 1 &&
                searchKeywordList[0].GetAllKeywordList() != null &&
                searchKeywordList[0].GetAllKeywordList().Count == 1 &&
                searchKeywordList[0].GetAllKeywordList()[0] == "*")
            {
                // The column list maps FND_FLCODE to vwcode, while this branch's WHERE below tests
                // FND_VWCODE.
                selectAllSql.Append(FindSelectColums);
                selectAllSql.Append(FindSelectFromTable);
                selectAllSql.Append(SelectWhere);


                int filterNumber = _searchCondition.GetFndFilterNumber();
                selectAllSql.Append(SelectWhereFilter.Replace("@filter", GetNextParamName(filterNumber.ToString())));

                selectAllSql.Append("(FND_VWCODE <> '')");

                selectAllSql.Append(SelectOrderBy);
                selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                selectAllSql.Append(FindSelectColums);
                StringBuilder selectColumnINTSTr = new StringBuilder();
                int countKeyword = _searchCondition.GetSearchKeywordsCount();
                int offset = 0;
                foreach (SearchKeyword searchKeyword in _searchCondition.GetSearchKeywordList())
                {
                    List<string> keywords = searchKeyword.GetAllKeywordList();
                    for (int index = 0; index < keywords.Count; index++)
                    {
                        // There are only two INSTR columns per keyword here, so each keyword uses
                        // two parameter names. The alias stride is still countKeyword.
                        selectColumnINTSTr.Append(", INSTR(FND_HEAD," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset).ToString("00"));
                        selectColumnINTSTr.Append(", INSTR(FND_TEXT," + GetNextParamName(keywords[index]) + ") AS INSTR" + (offset + countKeyword).ToString("00"));
                        offset++;
                    }
                }
                selectColumnINTSTr.Append(" ");
                SelectColumnsINTSTR = selectColumnINTSTr.ToString();
                selectAllSql.Append(SelectColumnsINTSTR);
                selectAllSql.Append(FindSelectFromTable);
                selectAllSql.Append(SelectWhere);


                int filterNumber = _searchCondition.GetFndFilterNumber();
                selectAllSql.Append(SelectWhereFilter.Replace("@filter", GetNextParamName(filterNumber.ToString())));

                // Non-blank is checked on FND_FLCODE, the column this builder returns as vwcode.
                selectAllSql.Append(SelectWhererCodeNotBlank);

                List<string> searchWhereKeywordList = new List<string>();
                foreach (SearchKeyword searchKeyword in _searchCondition.GetSearchKeywordList())
                {
                    // The Find templates give head and text conditions for each keyword; code
                    // keywords still use FND_FLCODE through SelectWhereKeywordCode.
                    searchWhereKeywordList.Add(CreateSelectWheerKeyword(searchKeyword, _searchCondition.IsFuzzySearch, FindSelectWhereKeyword, FindSelectWhereFuzzyKeyword, SelectWhereKeywordCode));
                }

                string whereKeyword = string.Join(" AND ", searchWhereKeywordList.ToArray());
                if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
                {
                    whereKeyword = string.Join(" OR ", searchWhereKeywordList.ToArray());
                }

                selectAllSql.Append("(" + whereKeyword + ")");
                selectAllSql.Append(SelectOrderBy);


                if (_isCommandSearch)
                {
                    selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
                }
                else
                {
                    selectAllSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
                }
            }

            return selectAllSql.ToString();
        }
    }
}
