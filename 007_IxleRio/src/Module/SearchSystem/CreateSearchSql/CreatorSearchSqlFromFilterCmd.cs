/*
 * Builds SQL text and a parameter dictionary for searches over the command tables TBL_ALLCMD and
 * TBL_INDICES, matching keywords in the text and finds columns. CreateSearchSqlFromFx2All builds
 * the all-pages query with language and document-range filters. CreateSearchSqlFromFx2 and
 * CreateSearchSqlFromFind both hand off to CreateSearchSqlCmd, which queries TBL_INDICES and
 * returns a plain listing when the only keyword is "*". Every bound value goes through
 * GetNextParamName into _params, which keeps growing across builds on one instance; callers read
 * it with GetParameters after building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using IxleRio.Module.Common;

namespace IxleRio.Module.SearchSystem.CreateSearchSql
{
    /// <summary>
    /// 文字列検索結果を抽出するSQL文を作成するクラス
    /// </summary>
    public class CreatorSearchSqlFromFilterCmd : ICreatorSearchSql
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

        #endregion

        #region const string

        /// <summary>
        /// select terms
        /// </summary>
        private const string Fx2AllSelectColums = "SELECT IND_ID as id, IND_MANMODEL as model, IND_NAVID as navid, IND_TEXT as text, IND_DOC as doc, IND_TITLE as title, IND_FINDS as finds, IND_SHOW as show  ";
        /// <summary>
        /// Same columns as above minus the model column; the "*" listing in CreateSearchSqlCmd also
        /// uses it.
        /// </summary>
        private const string FindSelectColums   = "SELECT IND_ID as id, IND_NAVID as navid, IND_TEXT as text, IND_DOC as doc, IND_TITLE as title, IND_FINDS as finds, IND_SHOW as show  ";

        /// <summary>
        /// From 文字列
        /// </summary>
        private const string Fx2AllSelectFromTable = "FROM TBL_ALLCMD ";
        /// <summary>
        /// Both per-document builders read this table through CreateSearchSqlCmd.
        /// </summary>
        private const string FindSelectFromTable = "FROM TBL_INDICES ";


        /// <summary>
        /// Where 文字列
        /// </summary>
        private const string SelectWhere = "WHERE ";

        /// <summary>
        /// Where 文字列
        /// </summary>
        private const string SelectWhereFilter
            = "( IND_FILTER >= 2 ) AND ( IND_FILTER <=4 ) AND ";


        /// <summary>
        /// Only the all-pages build adds this language filter; the per-document builds have none.
        /// </summary>
        private const string Fx2SelectWhereLangage
            = "( IND_LANGCODE = @langcode ) AND ";


        /// <summary>
        /// サーチ文字列
        /// </summary>
        private const string SelectWhereKeyword
            = "(IND_TEXT LIKE @cmd1 ESCAPE '$')" +
              "OR(IND_FINDS LIKE @cmd2 ESCAPE '$') ";


        /// <summary>
        /// orderby文字列
        /// </summary>
        private const string SelectOrderBy = "ORDER BY IND_ID ASC ";

        /// <summary>
        /// SelectLIMIT 文字列
        /// </summary>
        private const string SelectLIMIT
            = "LIMIT @limit";

        #endregion

        #region 変数

        /// <summary>
        /// 作成したパラメータ
        /// </summary>
        private Dictionary<string, object> _params;

        /// <summary>
        /// 作成したSQLのパラメータのカウンタ
        /// </summary>
        private int _paramCounter;

        /// <summary>
        /// INSTR 列の select terms
        /// </summary>
        private string SelectColumnsINTSTR = "";
        /// <summary>
        /// Fx2 絞り込み文書番号
        /// </summary>
        private string Fx2SelectDocumentNumbers
            = "( @documentRange ) AND ";

        /// <summary>
        /// パラメータのキーとしても使う名前
        /// </summary>
        private string _paramName = "@PARAM_";

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCondition">検索設定情報</param>
        public CreatorSearchSqlFromFilterCmd(SearchCondition searchCondition, bool isCommandSearch = false)
        {
            _searchCondition = searchCondition;
            _isCommandSearch = isCommandSearch;

            // Holds every value bound by any build on this instance, since nothing here clears it.
            _params = new Dictionary<string, object>();
        }

        /// <summary>
        /// 次のパラメータ名を取得を取得する
        /// </summary>
        private string GetNextParamName(object paramater)
        {
            // The counter starts at 0, so names run @PARAM_1, @PARAM_2 and so on and never repeat
            // within an instance.
            _paramCounter++;
            string nextParameterName = _paramName + _paramCounter.ToString();
            // The value is stored under the exact name returned, which is what lets GetParameters
            // supply values for the names spliced into the SQL.
            _params.Add(nextParameterName, paramater);

            return nextParameterName;
        }

        /// <summary>
        /// Returns the live dictionary; read it after the build whose SQL is executed.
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
            // INSTR(IND_TEXT,@keyword)
            StringBuilder selectInstr = new StringBuilder();

            List<SearchKeyword> fullKeyword = _searchCondition.GetSearchKeywordList();
            int searchKeywordsCount = _searchCondition.GetSearchKeywordsCount();
            int countId = 0;
            for (int countKeywordList = 0; countKeywordList < fullKeyword.Count; countKeywordList++)
            {
                List<string> kwl = fullKeyword[countKeywordList].GetAllKeywordList();
                for (int kwi = 0; kwi < kwl.Count; kwi++)
                {
                    // Two INSTR columns per keyword, for text and finds, each with its own
                    // parameter; with searchKeywordsCount 2, the first keyword gives INSTR00 and
                    // INSTR02.
                    selectInstr.Append(", INSTR(IND_TEXT," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + countId.ToString("00"));
                    selectInstr.Append(", INSTR(IND_FINDS," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount).ToString("00"));
                    countId++;
                }
            }
            selectInstr.Append(" ");

            //SelectColumnsINTSTRに保存
            SelectColumnsINTSTR = selectInstr.ToString();

            excuteSql.Append(SelectColumnsINTSTR);
            excuteSql.Append(Fx2AllSelectFromTable);
            excuteSql.Append(SelectWhere);
            // Keeps rows whose IND_FILTER is 2, 3 or 4; the trailing AND requires a following
            // condition, and the keyword group supplies it.
            excuteSql.Append(SelectWhereFilter);

            // A null language code becomes an empty string, so the query compares IND_LANGCODE
            // with the empty string.
            string langcode1v = _searchCondition.LanguageCode ?? string.Empty;
            excuteSql.Append(Fx2SelectWhereLangage.Replace("@langcode", GetNextParamName(langcode1v)));


            // 文字列検索対象の文書を絞り込む
            if (_searchCondition.GetSearchRangeDocumentNumberList().Count > 0)
            {
                DataTable docRange = _searchCondition.GetSearchRangeDataTblManual();
                List<string> docRangeORList = new List<string>();

                foreach (DataRow info in docRange.Rows)
                {
                    string documentNumber = info["MAN_MODEL"].ToString();

                    // Model values are inlined as literals with single quotes doubled, not bound
                    // as parameters.
                    docRangeORList.Add("(IND_MANMODEL = '" + documentNumber.Replace("'", "''") + "')");
                }
                string docRangeJoin = String.Join(" OR ", docRangeORList.ToArray());

                Fx2SelectDocumentNumbers = Fx2SelectDocumentNumbers.Replace("@documentRange", docRangeJoin);

                excuteSql.Append(Fx2SelectDocumentNumbers);
            }



            List<string> cs = new List<string>();

            // 検索キーワードの生成
            int counter = 1;
            foreach (SearchKeyword keyword in fullKeyword)
            {
                // counter is the 1-based position of the SearchKeyword in the list.
                cs.Add(CreateSelectWheerKeyword(keyword, _searchCondition.IsFuzzySearch, counter));
                counter++;
            }

            string cmds = String.Join(" AND ", cs.ToArray());
            if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
            {
                cmds = String.Join(" OR ", cs.ToArray());
            }

            // The parentheses stop an ORed keyword list from mixing with the filters before it.
            excuteSql.Append("(" + cmds + ")");

            excuteSql.Append(SelectOrderBy);

            // ドキュメント数が多い場合は処理時間が長くなるため、取得数を制限する
            if (_isCommandSearch)
            {
                // Command searches get FullMaxMatchesPerDocument and others MaxMatchesPerDocument,
                // each bound as a string parameter.
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
            }
            else
            {
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.MaxMatchesPerDocument.ToString())));
            }

            return excuteSql.ToString();
        }


        // 検索キーワードにワイルドカード"%"を付与して条件文字列を生成する。
        public string CreateSelectWheerKeyword(SearchKeyword searchKeyword, bool isFuzzySearch, int counter)
        {
            // Command searches drop the trailing %, so IND_TEXT must equal the keyword; otherwise
            // it is a prefix match. For "run", a normal search binds "run%" and a command search
            // binds "run".
            string wildcard = "%";
            if (_isCommandSearch)
            {
                wildcard = "";
            }

            List<string> cs = new List<string>();

            // 検索キーワードの生成
            foreach (string keyword in searchKeyword.GetKeywordList())
            {
                string condition = SelectWhereKeyword.Replace("@cmd1", GetNextParamName(keyword + wildcard));
                if (counter == 1)
                {
                    // The finds pattern has a space before the keyword, so "% run%" matches "run"
                    // only where it follows a space in IND_FINDS; a value that starts with "run"
                    // does not match through this term.
                    condition = condition.Replace("@cmd2", GetNextParamName("% " + keyword + "%"));
                }
                else
                {
                    condition = condition.Replace("@cmd2", GetNextParamName("% " + keyword + "%"));
                }

                cs.Add(condition);
            }

            counter = 1;
            if (isFuzzySearch)
            {
                foreach (string keyword in searchKeyword.GetFuzzyKeywordList())
                {
                    // Fuzzy variants use the same prefix and space patterns as plain keywords and
                    // are ORed in with them.
                    string condition = SelectWhereKeyword.Replace("@cmd1", GetNextParamName(keyword + wildcard));
                    if (counter == 1)
                    {
                        condition = condition.Replace("@cmd2", GetNextParamName("% " + keyword + "%"));
                    }
                    else
                    {
                        condition = condition.Replace("@cmd2", GetNextParamName("% " + keyword + "%"));
                    }

                    cs.Add(condition);
                }
            }

            // All variants of one SearchKeyword are ORed; the caller decides between AND and OR
            // across keywords.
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
            // Both per-document entry points produce the same TBL_INDICES query through
            // CreateSearchSqlCmd.
            return CreateSearchSqlCmd(documentNumber, _searchCondition.GetSearchKeywordList());
        }


        /// <summary>
        /// 文字列検索結果抽出用SQL文を作成する
        /// Find
        /// </summary>
        /// <returns>SQL文</returns>
        public string CreateSearchSqlFromFind(string documentNumber)
        {
            return CreateSearchSqlCmd(documentNumber, _searchCondition.GetSearchKeywordList());
        }

        private string CreateSearchSqlCmd(string documentNumber, List<SearchKeyword> searchKeywordList)
        {
            StringBuilder excuteSql = new StringBuilder();

            // The shortcut applies only when there is exactly one SearchKeyword whose full list
            // holds exactly one entry, the literal "*"; "*" next to any other keyword goes through
            // the normal path.
            if ( (searchKeywordList != null)            &&
                 (searchKeywordList.Count == 1)         &&
                 (searchKeywordList[0].GetAllKeywordList() != null) &&
                 (searchKeywordList[0].GetAllKeywordList().Count == 1) &&
                 (searchKeywordList[0].GetAllKeywordList()[0] == "*") )
            {
                excuteSql.Append(FindSelectColums);
                excuteSql.Append(FindSelectFromTable);
                excuteSql.Append(SelectWhere);
                // This filter has no trailing AND because nothing follows it. This listing has no
                // INSTR columns and no language filter, and its limit is always
                // FullMaxMatchesPerDocument, whatever _isCommandSearch is.
                excuteSql.Append("( IND_FILTER >= 2 ) AND ( IND_FILTER <=4 ) ");   // フィルターは入れる
                excuteSql.Append(SelectOrderBy);
                excuteSql.Append(SelectLIMIT.Replace("@limit", GetNextParamName(CommonConstants.FullMaxMatchesPerDocument.ToString())));
                return excuteSql.ToString();
            }


            excuteSql.Append(FindSelectColums);

            // select instr のパーツを作る
            // INSTR(IND_TEXT,@keyword)
            StringBuilder selectInstr = new StringBuilder();

            // The alias offset comes from the search condition, while the loop below walks the
            // list passed in; both callers pass that condition's own keyword list.
            int searchKeywordsCount = _searchCondition.GetSearchKeywordsCount();

            int countId = 0;
            foreach (SearchKeyword keylu in searchKeywordList)
            {
                List<string> kwl = keylu.GetAllKeywordList();
                for (int kwi = 0; kwi < kwl.Count; kwi++)
                {
                    selectInstr.Append(", INSTR(IND_TEXT," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + countId.ToString("00"));
                    selectInstr.Append(", INSTR(IND_FINDS," + GetNextParamName(kwl[kwi]) + ") AS INSTR" + (countId + searchKeywordsCount).ToString("00"));
                    countId++;
                }
            }
            selectInstr.Append(" ");

            //SelectColumnsINTSTRに保存
            SelectColumnsINTSTR = selectInstr.ToString();


            excuteSql.Append(SelectColumnsINTSTR);

            excuteSql.Append(FindSelectFromTable);

            excuteSql.Append(SelectWhere);     // 必ずここに入る
            // No language or document-range filter here, unlike the all-pages build; the keyword
            // group appended below closes the trailing AND.
            excuteSql.Append(SelectWhereFilter);

            List<string> cs = new List<string>();
            // 検索キーワードの生成
            int counter = 1;
            foreach (SearchKeyword keyword in searchKeywordList)
            {
                // Keyword conditions follow the same prefix and space patterns as the all-pages
                // build.
                cs.Add(CreateSelectWheerKeyword(keyword, _searchCondition.IsFuzzySearch, counter));
                counter++;
            }

            string cmds = String.Join(" AND ", cs.ToArray());
            if (_searchCondition.SearchType == CommonConstants.SearchType.OR)
            {
                cmds = String.Join(" OR ", cs.ToArray());
            }

            excuteSql.Append("(" + cmds + ")");

            excuteSql.Append(SelectOrderBy);

            // ドキュメント数が多い場合は処理時間が長くなるため、取得数を制限する
            if (_isCommandSearch)
            {
                // The keyword path picks its limit by _isCommandSearch, unlike the "*" listing
                // above.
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
