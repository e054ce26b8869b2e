/*
 * Builds SQL text and a matching parameter dictionary for keyword searches over the all-text,
 * title and find tables. Each Create method builds its query in a StringBuilder in the same order:
 * the column list, per-keyword INSTR position columns, FROM, a fixed WHERE filter, the keyword
 * conditions, ORDER BY and LIMIT. Every value it binds goes through GetNextParamName, which
 * numbers the value and stores it in _params. Callers run the returned SQL with the dictionary
 * from GetParameters. The dictionary and counter are never reset, so a second build on the same
 * instance adds its values to the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows;

using IxleRio.Module.Common;

namespace IxleRio.Module.SearchSystem.CreateSearchSql
{
    /// <summary>
    /// 検索条件を元にSQL文を作成するクラス
    /// </summary>
    public class CreatorSearchSqlFromFilterAll : ICreatorSearchSql
    {
        #region フィールド
        /// <summary>
        /// 検索文字列の情報
        /// </summary>
        private SearchCondition _searchCondition;

        /// <summary>
        /// コマンドサーチフラグ
        /// </summary>
        private bool _isCommandSearch;

        /// <summary>
        /// 作成したパラメータ
        /// </summary>
        private Dictionary<string, object> _params;

        /// <summary>
        /// 作成したSQLのパラメータのカウンタ
        /// </summary>
        private int _paramCounter;

        #endregion

        #region const string Fx2 ALL PAGES

        /// <summary>
        /// Fx2用 select terms
        /// </summary>
        private string Fx2AllSelectColums
            = "SELECT TTL_ID as id,TTL_MANMODEL as model, TTL_KIND as kind, " +
              "TTL_PRIDS as prids, TTL_HDNAVID as hdnavid, TTL_TXNAVID as navid, TTL_LNNAVIID as lnnavid, " +
              "TTL_VWHEAD as head, TTL_HEAD as ttlhead, TTL_TEXT as text ";


        /// <summary>
        /// Fx2用 select terms
        /// </summary>
        private string Fx2SelectColums
            = "SELECT TTL_ID as id, TTL_KIND as kind, " +
              "TTL_PRIDS as prids, TTL_HDNAVID as hdnavid, TTL_TXNAVID as navid, TTL_LNNAVIID as lnnavid, " +
              "TTL_VWHEAD as head, TTL_HEAD as ttlhead, TTL_TEXT as text ";

        /// <summary>
        /// FIND用 select terms
        /// </summary>
        private string FindSelectColums
            = "SELECT FND_ID as id, FND_NAVID as navid, FND_HEAD as head, FND_TEXT as text ";


        /// <summary>
        /// INSTR 列の select terms
        /// </summary>
        private string SelectColumnsINTSTR = "";


        /// <summary>
        /// Fx2 From 文字列
        /// </summary>
        private string Fx2AllSelectFromTable
            = "FROM TBL_ALLTEXT ";


        /// <summary>
        /// Fx2 From 文字列
        /// </summary>
        private string Fx2SelectFromTable 
            = "FROM TBL_TITLE ";

        /// <summary>
        /// Find From 文字列
        /// </summary>
        private string FindSelectFromTable 
            = "FROM TBL_FIND ";



        /// <summary>
        /// Where 文字列
        /// </summary>
        private string SelectWhere 
            = "WHERE ";


        /// <summary>
        /// Fx2 Where 文字列
        /// </summary>
        private string Fx2SelectWhereKind
            = "( TTL_KIND >= 10 ) AND ";

        private string Fx2SelectWhereLangage
            = "( TTL_LANGCODE = @langcode ) AND ";


        /// <summary>
        /// Find Where 文字列
        /// </summary>
        private string FindSelectWhereFilter
            = "( FND_FILTER > 0 ) AND ";


        /// <summary>
        /// Fx2 絞り込み文書番号
        /// </summary>
        private string Fx2SelectDocumentNumbers
            = "( @documentRange ) AND ";


        /// <summary>
        /// Fx2 サーチ文字列
        /// </summary>
        private string Fx2SelectWhereKeyword
            = "(TTL_VWHEAD LIKE @keyword ESCAPE '$')" +
              "OR(TTL_TEXT LIKE @keyword ESCAPE '$')" +
              "OR(TTL_OMDOCS LIKE @keyword ESCAPE '$') ";


        /// <summary>
        /// Fx2 サーチ文字列 Fuzzy用
        /// </summary>
        private string Fx2SelectWhereFuzzyKeyword
            = "((TTL_VWHEAD LIKE @fuzzykeyword ESCAPE '$')" +
              "OR(TTL_TEXT LIKE @fuzzykeyword ESCAPE '$')" +
              "OR(TTL_OMDOCS LIKE @fuzzykeyword ESCAPE '$'))";


        /// <summary>
        /// Find サーチ文字列
        /// </summary>
        private string FindSelectWhereKeyword
            = "(FND_HEAD LIKE @keyword ESCAPE '$')" +
              "OR(FND_TEXT LIKE @keyword ESCAPE '$') ";


        /// <summary>
        /// Find サーチ文字列 Fuzzy用
        /// </summary>
        private string FindSelectWhereFuzzyKeyword
            = "((FND_HEAD LIKE @fuzzykeyword ESCAPE '$')" +
              "OR(FND_TEXT LIKE @fuzzykeyword ESCAPE '$'))";


        /// <summary>
        /// Fx2 orderby文字列
        /// </summary>
        private string Fx2SelectOrderBy 
            = "ORDER BY TTL_ID ASC ";


        /// <summary>
        /// Find orderby文字列
        /// </summary>
        private string FindSelectOrderBy 
            = "ORDER BY FND_ID ASC ";

        /// <summary>
        /// SelectLIMIT 文字列
        /// </summary>
        private string SelectLIMIT 
            = "LIMIT @limit";

        /// <summary>
        /// パラメータのキーとしても使う名前
        /// </summary>
        private string _paramName = "@PARAM_";

        #endregion const string Fx2 ALL PAGES

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCondition">検索設定情報</param>
        public CreatorSearchSqlFromFilterAll(SearchCondition searchCondition, bool isCommandSearch = false)
        {
            _searchCondition = searchCondition;
            _isCommandSearch = isCommandSearch;

            // One dictionary per instance; it collects the parameters of every build run on this
            // object, since nothing here clears it.
            _params = new Dictionary<string, object>();
        }

        /// <summary>
        /// 次のパラメータ名を取得を取得する
        /// </summary>
        private string GetNextParamName(object paramater)
        {
            // Pre-increment on a counter that starts at 0, so the first name is @PARAM_1, then
            // @PARAM_2 and so on; names never repeat on an instance, so the Add below never meets
            // a duplicate key.
            _paramCounter++;
            string nextParameterName = _paramName + _paramCounter.ToString();
            // Registering the value here is what ties the name spliced into the SQL to its value;
            // the caller must put the returned name into the SQL text for the pair to take effect.
            _params.Add(nextParameterName, paramater);

            return nextParameterName;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; read it after the Create call whose SQL is run,
        /// because the names are assigned while the SQL is built.
        /// </summary>
        public Dictionary<string, object> GetParameters()
        {
            return _params;
        }

        /// <summary>
        /// 文字列検索結果抽出用SQL文を作成する
        /// Fx2 全てのページを検索
        /// </summary>
        /// <returns>SQL文</returns>
        public string CreateSearchSqlFromFx2All()
        {
            StringBuilder excuteSql = new StringBuilder();

            excuteSql.Append(Fx2AllSelectColums);


            // select instr のパーツを作る
            // INSTR(TTL_HEAD,@keyword)
            StringBuilder selectInstr = new StringBuilder();

            // Each SearchKeyword adds its whole GetAllKeywordList to the INSTR columns, while the
            // WHERE part below uses only GetKeywordList and, when fuzzy, GetFuzzyKeywordList.
            List<SearchKeyword> fullKeyword = _searchCondition.GetSearchKeywordList();
            int searchKeywordsCount = _searchCondition.GetSearchKeywordsCount();
            int countId = 0;
            for (int countKeywordList = 0; countKeywordList < fullKeyword.Count; countKeywordList++)
            {
                List<string> kwl = fullKeyword[countKeywordList].GetAllKeywordList();
                for (int kwi = 0; kwi < kwl.Count; kwi++)
                {
                    // Three INSTR columns per keyword, for head, text and OMDOCS, each binding the
                    // raw keyword again under a new parameter name. Alias numbers are offset by
                    // searchKeywordsCount per column group: with a count of 2, the first keyword
                    // gives INSTR00, INSTR02 and INSTR04, and the second gives INSTR01, INSTR03
                    // and INSTR05. The "00" format pads to two digits only, so 100 or more gives
                    // three digits.
                    selectInstr.Append(", INSTR(TTL_HEAD," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + countId.ToString("00"));
                    selectInstr.Append(", INSTR(TTL_TEXT," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount).ToString("00"));
                    selectInstr.Append(", INSTR(TTL_OMDOCS," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount * 2).ToString("00"));
                    countId++;
                }
            }
            // The trailing space keeps the last alias apart from the FROM clause appended next.
            selectInstr.Append(" ");

            //SelectColumnsINTSTRに保存
            SelectColumnsINTSTR = selectInstr.ToString();

            excuteSql.Append(SelectColumnsINTSTR);
            excuteSql.Append(Fx2AllSelectFromTable);
            // WHERE and the kind filter end in "AND", so another condition must follow; the
            // keyword group at the end of the WHERE clause is always appended to close it.
            excuteSql.Append(SelectWhere); 
            excuteSql.Append(Fx2SelectWhereKind);

            // A null language code becomes an empty string, so the filter still applies and
            // compares TTL_LANGCODE against the empty string.
            string langcode1v = _searchCondition.LanguageCode ?? string.Empty;
            excuteSql.Append(Fx2SelectWhereLangage.Replace("@langcode", GetNextParamName(langcode1v)));


            // 文字列検索対象の文書を絞り込む
            if (_searchCondition.GetSearchRangeDocumentNumberList().Count > 0)
            {
                // The range check uses the document-number list, but the OR terms are built from
                // the MAN_MODEL column of this separate DataTable.
                DataTable docRange = _searchCondition.GetSearchRangeDataTblManual();
                List<string> docRangeORList = new List<string>();

                foreach (DataRow info in docRange.Rows)
                {
                    string documentNumber = info["MAN_MODEL"].ToString();

                    // Model values are inlined as SQL literals rather than bound; single quotes
                    // are doubled per SQL string rules, so O'Neil becomes 'O''Neil'.
                    docRangeORList.Add("(TTL_MANMODEL = '" + documentNumber.Replace("'", "''") + "')");
                }
                string docRangeJoin = String.Join(" OR ", docRangeORList.ToArray());

                Fx2SelectDocumentNumbers = Fx2SelectDocumentNumbers.Replace("@documentRange", docRangeJoin);

                // The range group is inserted between the language filter and the keyword group,
                // and ends in AND like the filters before it.
                excuteSql.Append(Fx2SelectDocumentNumbers);
            }



            List<string> cs = new List<string>();

            // 検索キーワードの生成
            foreach (SearchKeyword keyword in fullKeyword)
            {
                // One parenthesised OR group per SearchKeyword, holding its plain and fuzzy
                // variants.
                cs.Add(CreateSelectWheerKeyword(keyword, _searchCondition.IsFuzzySearch, Fx2SelectWhereKeyword, Fx2SelectWhereFuzzyKeyword));
            }

            // Groups are ANDed by default and ORed only for SearchType.OR; two keywords A and B
            // give "((A...) AND (B...))" or "((A...) OR (B...))".
            string cmds = String.Join(" AND ", cs.ToArray());
            if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
            {
                cmds = String.Join(" OR ", cs.ToArray());
            }

            // The outer parentheses keep ORed groups from binding with the AND filters before
            // them.
            excuteSql.Append("(" + cmds + ")");

            excuteSql.Append(Fx2SelectOrderBy);

            // ドキュメント数が多い場合は処理時間が長くなるため、取得数を制限する
            if (_isCommandSearch)
            {
                // Command searches get FullMaxMatchesPerDocument and others MaxMatchesPerDocument;
                // the limit is bound as a parameter holding the constant's string form, so it
                // takes the last number in the sequence.
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
            }


            return excuteSql.ToString();
        }


        // 検索キーワードにワイルドカード"%"を付与して条件文字列を生成する。Fx2とFINDの両方がここを通る。
        public string CreateSelectWheerKeyword(SearchKeyword searchKeyword, bool isFuzzySearch, 
                                               string selectWhereKeywodSql, string selectWhereFuzzySql,  bool isSearchF = false)
        {
            // The condition templates come in as arguments, so the same code serves the Fx2
            // columns and the FIND columns.
            List<string> cs = new List<string>();

            foreach (string keyword in searchKeyword.GetKeywordList())
            {
                // Each plain keyword is wrapped as %keyword% for a substring match. String.Replace
                // swaps every @keyword in the template, so all columns share one parameter: "pump"
                // becomes @PARAM_n bound to "%pump%".
                cs.Add(selectWhereKeywodSql.Replace(@"@keyword", GetNextParamName("%" + keyword.ToString() + "%")));
            }

            // Fuzzy variants are added only when requested and are ORed with the exact ones,
            // widening the match rather than narrowing it.
            if (isFuzzySearch)
            {
                foreach (string keyword in searchKeyword.GetFuzzyKeywordList())
                {
                    cs.Add(selectWhereFuzzySql.Replace("@fuzzykeyword", GetNextParamName("%" + keyword.ToString() + "%")));
                }
            }

            // Conditions within one SearchKeyword are always ORed; the AND/OR choice between
            // keywords is made by the caller.
            string cmds = String.Join(" OR ", cs.ToArray());

            return "(" + cmds + ")";
        }


        /// <summary>
        /// 文字列検索結果抽出用SQL文を作成する
        /// Fx2
        /// </summary>
        /// <returns>SQL文</returns>
        public string CreateSearchSqlFromFx2(string documentNumber) 
        {
            // Follows the same steps as the all-pages build but reads TBL_TITLE, has no model
            // column, and adds no language or document-range filter.
            StringBuilder excuteSql = new StringBuilder();

            excuteSql.Append(Fx2SelectColums);


            // select instr のパーツを作る
            // INSTR(TTL_HEAD,@keyword)
            StringBuilder selectInstr = new StringBuilder();

            List<SearchKeyword> fullKeyword = _searchCondition.GetSearchKeywordList();
            int searchKeywordsCount = _searchCondition.GetSearchKeywordsCount();
            int countId = 0;
            for (int countKeywordList = 0; countKeywordList < fullKeyword.Count; countKeywordList++)
            {
                List<string> kwl = fullKeyword[countKeywordList].GetAllKeywordList(); 
                for (int kwi = 0; kwi < kwl.Count; kwi++ )
                {
                    selectInstr.Append(", INSTR(TTL_HEAD," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + countId.ToString("00"));
                    selectInstr.Append(", INSTR(TTL_TEXT," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount).ToString("00"));
                    selectInstr.Append(", INSTR(TTL_OMDOCS," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount * 2).ToString("00"));
                    countId++;
                }
            }
            selectInstr.Append(" ");

            //SelectColumnsINTSTRに保存
            SelectColumnsINTSTR = selectInstr.ToString();

            excuteSql.Append(SelectColumnsINTSTR);

            excuteSql.Append(Fx2SelectFromTable);


            // The kind filter ends in AND and is closed by the keyword group appended below.
            excuteSql.Append(SelectWhere);     // 必ずここに入る
            excuteSql.Append(Fx2SelectWhereKind);

            List<string> ccs = new List<string>();

            // 検索キーワードの生成
            foreach (SearchKeyword keyword in fullKeyword)
            {
                ccs.Add(CreateSelectWheerKeyword(keyword, _searchCondition.IsFuzzySearch, Fx2SelectWhereKeyword, Fx2SelectWhereFuzzyKeyword));
            }

            string ccmds = String.Join(" AND ", ccs.ToArray());
            if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
            {
                ccmds = String.Join(" OR ", ccs.ToArray());
            }

            excuteSql.Append("(" + ccmds + ")");


            excuteSql.Append(Fx2SelectOrderBy);

            // ドキュメント数が多い場合は処理時間が長くなるため、取得数を制限する
            if (_isCommandSearch)
            {
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
            }

            return excuteSql.ToString();
        }

        
        /// <summary>
        /// 文字列検索結果抽出用SQL文を作成する
        /// Find
        /// </summary>
        /// <returns>SQL文</returns>
        public string CreateSearchSqlFromFind(string documentNumber) 
        {
            // Uses the FIND table with two INSTR columns per keyword, head and text, and
            // FND_FILTER > 0 as its fixed filter.
            StringBuilder excuteSql = new StringBuilder();

            excuteSql.Append(FindSelectColums);

            // select instr のパーツを作る
            // INSTR(FND_HEAD,@keyword)
            StringBuilder selectInstr = new StringBuilder();

            int searchKeywordsCount = _searchCondition.GetSearchKeywordsCount();
            List<SearchKeyword> fullKeyword = _searchCondition.GetSearchKeywordList();
            int countId = 0;
            for (int countKeywordList = 0; countKeywordList < fullKeyword.Count; countKeywordList++)
            {
                List<string> kwl = fullKeyword[countKeywordList].GetAllKeywordList();
                for (int kwi = 0; kwi < kwl.Count; kwi++)
                {
                    // The second group's aliases are offset by searchKeywordsCount: with a count
                    // of 3, the first keyword gives INSTR00 and INSTR03.
                    selectInstr.Append(", INSTR(FND_HEAD," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + countId.ToString("00"));
                    selectInstr.Append(", INSTR(FND_TEXT," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount).ToString("00"));
                    countId++;
                }
            }
            selectInstr.Append(" ");

            //SelectColumnsINTSTRに保存
            SelectColumnsINTSTR = selectInstr.ToString();


            excuteSql.Append(SelectColumnsINTSTR);

            excuteSql.Append(FindSelectFromTable);

            excuteSql.Append(SelectWhere);     // 必ずここに入る
            excuteSql.Append(FindSelectWhereFilter);

            List<string> cs = new List<string>();
            // 検索キーワードの生成
            foreach (SearchKeyword keyword in fullKeyword)
            {
                // Passes the FIND templates, so keywords are matched against FND_HEAD and
                // FND_TEXT.
                cs.Add(CreateSelectWheerKeyword(keyword, _searchCondition.IsFuzzySearch, FindSelectWhereKeyword, FindSelectWhereFuzzyKeyword, true));
            }

            string cmds = String.Join(" AND ", cs.ToArray());
            if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
            {
                cmds = String.Join(" OR ", cs.ToArray());
            }

            // The parentheses keep an ORed keyword list apart from the FND_FILTER condition before
            // it.
            excuteSql.Append("(" + cmds + ")");


            excuteSql.Append(FindSelectOrderBy);


            // ドキュメント数が多い場合は処理時間が長くなるため、取得数を制限する
            if (_isCommandSearch)
            {
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
            }

            return excuteSql.ToString();
        }
    }
}
