/*
 * Builds and serves search suggestions from two history tables: a suggestion table of keyword rows
 * per document, filter and language with a priority count, and a table listing the document
 * numbers whose suggestions are registered. Suggestion rows come from a document's
 * table-of-contents titles and flow codes, written either one at a time through RegistDocument or
 * in batched SQL through MigrationSuggestData. Lookups fetch rows for a keyword, merge rows with
 * the same key by summing their priorities, and sort them by priority. For several keywords, pairs
 * of per-keyword results are joined into combined phrases and ranked against whole-phrase matches.
 * CheckCanSuggestDb treats suggestions as usable only when both tables have rows and their counts
 * agree, so registration and deletion update the two tables together.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.SearchSystem
{
    /// <summary>
    /// サジェスト機能を管理するクラス
    /// </summary>
    public class SuggestManager
    {
        /// <summary>
        /// サジェストデータ保持DBにアクセスするクラス
        /// </summary>
        private TblIncrementalIndexManager _dbSuggestManager;

        /// <summary>
        /// 増分型に登録されているドキュメント
        /// </summary>
        private TblIncrementalDocumentManager _tblIncrementalDocumentManage;

        /// <summary>
        /// サジェスト機能使用可能かどうかのフラグ
        /// </summary>
        private bool _canSuggestDb;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SuggestManager()
        {
            // Both table managers come from the same DbHistoryManager instance, so suggestion rows
            // and document numbers are read and written through one history database object.
            DbHistoryManager dbHistoryManager = new DbHistoryManager();
            _dbSuggestManager = dbHistoryManager.IncrementalIndexTblManager;
            _tblIncrementalDocumentManage = dbHistoryManager.TblIncrementalDocumentManager;
        }
        #region パブリックメソッド
        /// <summary>
        /// サジェストデータ保持DBの存在確認を行い、サジェスト機能が使用可能かを確認する
        /// </summary>
        /// <returns>使用可能でtrue、使用不可でfalse</returns>
        public bool CanSuggestDb()
        {
            // Every call queries both tables again instead of reusing an earlier result, so the
            // answer reflects the current database contents.
            CheckCanSuggestDb();
            return _canSuggestDb;
        }

        /// <summary>
        /// サジェストの更新版データが登録されているかを確認する
        /// </summary>
        /// <returns>true：更新版データが登録されている、false：登録されていない</returns>
        public bool IsUpdateSuggetDb()
        {
            // Runs the same check as CanSuggestDb and returns the same value, so a missing or
            // mismatched suggestion table counts as not updated.
            CheckCanSuggestDb();

            // サジェストが無ければ、更新していないことにする。分析ツールの場合について。
            return _canSuggestDb;
        }

        /// <summary>
        /// サジェストデータ保持DBの存在を確認し、_canSuggestDbに結果を保持する
        /// </summary>
        private void CheckCanSuggestDb()
        {
            // The flag starts as true and each failing check below sets it to false; neither check
            // sets it back to true.
            _canSuggestDb = true;
            // SelectDocumentNumberAll is compared by count with the rows of the
            // registered-document table, so each returned row is treated as one document.
            List<Dictionary<string, object>> listSuggest = _dbSuggestManager.SelectDocumentNumberAll();

            // ドキュメントナンバーを取得し、サジェストのドキュメント数に対してドキュメント数データが入っているかどうか
            List<Dictionary<string, object>> listTblIncrementalDocument = _tblIncrementalDocumentManage.SelectAll();

            // An empty table on either side disables suggestions, even when the other table holds
            // data.
            if (listSuggest.Count == 0 || listTblIncrementalDocument.Count == 0)
            {
                _canSuggestDb = false;
            }

            // 件数が違ったら更新されていないと見なす(分析ツールを使用したとき、これがないとサジェストがうまく動いていなかった)
            if (listSuggest.Count != listTblIncrementalDocument.Count)
            {
                // Example: 3 document numbers in the suggestion table and 4 registered documents
                // give false; 3 and 3 leave the flag true.
                _canSuggestDb = false;
            }

        }

        /// <summary>
        /// サジェストテーブルの内容を確認するための一時メソッドです
        /// </summary>
        public List<Dictionary<string, object>> GetSuggestTableData()
        {
            // Returns every row of the suggestion table without any filtering.
            return _dbSuggestManager.SelectAll();
        }
        /// <summary>
        /// サジェストテーブルの件数を取得する一時メソッドです
        /// </summary>
        public int GetSuggestTableDataCount()
        {
            // Loads the whole table and counts the rows in memory instead of running a count
            // query.
            return GetSuggestTableData().Count;
        }

        /// <summary>
        /// 入力されたキーワード、フィルターキーのサジェストリストを取得する
        /// </summary>
        /// <param name="keyword">入力キーワード</param>
        /// <param name="filter">フィルタキー</param>
        /// <returns>サジェストタイトルリスト</returns>
        public List<string> GetSuggestList(string keyword, SearchFilter filter)
        {
            List<string> keywords = new List<string>();
            // Returns an empty list without querying for an empty keyword; a null keyword is not
            // caught here and goes on to GetSuggestViewDataList.
            if (keyword == "")
            {
                return keywords;
            }

            int i = 0;
            // GetSuggestViewDataList has already sorted its results by descending priority, so
            // taking the first entries gives the highest-ranked keywords.
            foreach (var suggestViewData in GetSuggestViewDataList(keyword, filter))
            {
                keywords.Add(suggestViewData.Keyword);
                i++;
                // Caps the result at 8 keywords, the same limit used by the multi-keyword overload
                // and the combine step.
                if (i == 8)
                {
                    break;
                }
            }

            return keywords;
        }

        /// <summary>
        /// 入力されたキーワード、フィルターキーのサジェストリストを取得する(複数キーワードも対象)
        /// </summary>
        /// <param name="keywords">入力キーワード</param>
        /// <param name="keyword">入力キーワード(複数対応用全文検索キーワード)</param>
        /// <param name="filter">フィルタキー</param>
        /// <returns>サジェストタイトルリスト</returns>
        public List<string> GetSuggestList(List<string> keywords, string keyword, SearchFilter filter)
        {
            // A single keyword goes to the single-keyword overload, which ignores the full-text
            // keyword argument.
            if (keywords.Count == 1)
            {
                return GetSuggestList(keywords[0], filter);
            }

            // keywordCount starts at the number of keywords, including empty ones, and drops by
            // one for each empty keyword skipped below. It is the divisor used when scaling
            // combined priorities.
            int keywordCount = keywords.Count;
            // 複数キーワード
            List<List<SuggestViewData>> dataLists = new List<List<SuggestViewData>>();
            foreach (string key in keywords)
            {
                // Empty keywords add no list to dataLists, so they play no part in the pairing
                // step.
                if (key == "")
                {
                    keywordCount--;
                    continue;
                }

                List<SuggestViewData> dataList = GetSuggestViewDataList(key, filter);
                dataLists.Add(dataList);
            }

            // CombinSuggestViewLists returns null when no keyword produced a list. The empty
            // fallback means the scaling loop below then never runs, so keywordCount is never used
            // as a divisor when it has dropped to zero.
            List<SuggestViewData> combinData = CombinSuggestViewLists(dataLists) ?? new List<SuggestViewData>();

            // 複数キーワードの全文検索キーワード
            List<SuggestViewData> fullTxtData = GetSuggestViewDataList(keyword, filter);
            // Looks up the full-text keyword a second time with its ASCII spaces removed, so
            // entries stored as one joined word can also match.
            List<SuggestViewData> fullTxtData2 = GetSuggestViewDataList(keyword.Replace(" ", ""), filter);

            // 並び替え用
            List<SuggestViewData> sortData = new List<SuggestViewData>();
            // 複数キーワードのマッチ度を上げる
            foreach (SuggestViewData data in combinData)
            {
                // Integer arithmetic divides before multiplying. Example: a combined priority of 7
                // with 2 keywords gives 7 / 2 = 3, then 3 * 100 = 300.
                data.Priority = data.Priority / keywordCount * 100;
                sortData.Add(data);
            }
            // 全文検索キーワードのマッチ度を上げる
            foreach (SuggestViewData data in fullTxtData)
            {
                // Full-text matches are scaled by 100 without the division. A full-text entry with
                // priority 5 therefore ranks at 500, above the combined entry at 300 in the
                // earlier example.
                data.Priority = data.Priority * 100;
                sortData.Add(data);
            }
            foreach (SuggestViewData data in fullTxtData2)
            {
                data.Priority = data.Priority * 100;
                sortData.Add(data);
            }

            // マッチ度が高い順に並び変え
            sortData.Sort((a, b) => (b.Priority - a.Priority));

            // タイトルだけ返す
            List<string> result = new List<string>();
            // sortData has been ordered by descending priority with List.Sort, which is not
            // stable, so entries with equal priority may come out in any order.
            foreach (SuggestViewData data in sortData)
            {
                result.Add(data.Keyword);
                // Stops after the 8 highest-ranked keywords.
                if (result.Count == 8)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 入力されたキーワード、フィルターキーのサジェストのリストを取得する
        /// </summary>
        /// <param name="keyword">入力キーワード</param>
        /// <param name="filter">フィルタキー</param>
        /// <returns>サジェストビューデータのリスト</returns>
        public List<SuggestViewData> GetSuggestViewDataList(string keyword, SearchFilter filter)
        {
            // An empty keyword returns an empty list without querying the database.
            if (keyword == "")
            {
                return new List<SuggestViewData>();
            }

            // Each returned row holds a keyword in IND_KEY and a count in IND_PRIORITY. Several
            // rows can carry the same key, for example one row per document or filter.
            List<Dictionary<string, object>> result = _dbSuggestManager.GetSuggestData(keyword, filter);
            List<SuggestViewData> datas = new List<SuggestViewData>();
            foreach (Dictionary<string, object> record in result)
            {
                // IND_PRIORITY is converted with Convert.ToInt32, so the column may come back as
                // any numeric type the converter accepts.
                string key = record["IND_KEY"].ToString();
                int priority = System.Convert.ToInt32(record["IND_PRIORITY"]);

                // Rows with the same key are merged. Example: rows ("abc", 2) and ("abc", 3)
                // become one entry ("abc", 5). Find scans the list each time, so the cost grows
                // with the square of the number of distinct keys.
                SuggestViewData suggestKeyword = datas.Find(a => a.Keyword == key);
                if (suggestKeyword == null)
                {
                    datas.Add(new SuggestViewData(key, priority));
                }
                else
                {
                    suggestKeyword.Priority += priority;
                }
            }

            // 優先度で並び変え
            datas.Sort((a, b) => (b.Priority - a.Priority));
            // The returned list holds newly created objects, so callers can change their Priority
            // values without touching any cache.
            return datas;
        }

        /// <summary>
        /// サジェストビューデータのリストを組み合わせる
        /// </summary>
        /// <param name="dataLists">サジェストビューデータのリスト</param>
        /// <returns>組み合わせたサジェストビューデータのリスト</returns>
        private List<SuggestViewData> CombinSuggestViewLists(List<List<SuggestViewData>> dataLists)
        {
            // Returns null rather than an empty list when there is nothing to combine, and callers
            // must handle that.
            if (dataLists == null || dataLists.Count == 0)
            {
                return null;
            }
            else if (dataLists.Count == 1)
            {
                // With a single list there is nothing to pair, so that list is returned unchanged,
                // with its priorities not summed.
                return dataLists[0];
            }
            else
            {
                // Lists are combined from left to right. The result of each step, which holds at
                // most 8 phrases, is paired with the next keyword's list, so three keywords give
                // phrases such as "a b c".
                List<SuggestViewData> result = CombinSuggestViewList(dataLists[0], dataLists[1]);

                if (dataLists.Count > 2)
                {
                    for (int i = 2; i < dataLists.Count; i++)
                    {
                        result = CombinSuggestViewList(result, dataLists[i]);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// サジェストビューデータのリストを組み合わせる
        /// </summary>
        /// <param name="listA">サジェストビューデータのリストA</param>
        /// <param name="listB">サジェストビューデータのリストB</param>
        /// <returns>組み合わせたサジェストビューデータのリスト</returns>
        private List<SuggestViewData> CombinSuggestViewList(List<SuggestViewData> listA, List<SuggestViewData> listB)
        {
            List<SuggestViewData> datas = new List<SuggestViewData>();

            int i = 0;
            int count = 0;
            // Only the first 8 entries of listA are paired, and each one pairs with at most 8
            // entries of listB, so at most 64 candidates are built before the final cut.
            foreach (var dataA in listA)
            {
                count = 0;
                foreach (var dataB in listB)
                {
                    // A pair is skipped when the keywords are equal or when A already contains B.
                    // The containment check runs only in that direction, so B containing A still
                    // produces a pair.
                    if (dataA.Keyword == dataB.Keyword ||
                        dataA.Keyword.Contains(dataB.Keyword))
                    {
                        continue;
                    }

                    // マッチ度が高い方が上にくるように並び変え
                    string keyword = dataA.Keyword + " " + dataB.Keyword;
                    // The higher-priority keyword goes first in the phrase. Example: A ("foo", 5)
                    // and B ("bar", 9) give "bar foo" with priority 14. On equal priorities A
                    // comes first.
                    if (dataA.Priority < dataB.Priority)
                    {
                        keyword = dataB.Keyword + " " + dataA.Keyword;
                    }
                    // マッチ度を足す
                    int priority = dataA.Priority + dataB.Priority;

                    // The combined priority is the plain sum of the two priorities; any scaling
                    // happens later in GetSuggestList.
                    SuggestViewData data = new SuggestViewData(keyword, priority);
                    datas.Add(data);

                    count++;
                    // This counts only the pairs actually built for the current A entry; skipped
                    // pairs do not count toward the 8.
                    if (count == 8)
                    {
                        break;
                    }
                }

                i++;
                // i counts A entries as they are processed, including entries that produced no
                // pair at all.
                if (i == 8)
                {
                    break;
                }
            }

            // マッチ度順に並び変え
            datas.Sort((a, b) => (b.Priority - a.Priority));

            // After sorting by descending summed priority, only the top 8 combined phrases are
            // kept, which bounds the input to the next combine step.
            List<SuggestViewData> result = new List<SuggestViewData>();
            foreach (var data in datas)
            {
                result.Add(data);
                if (result.Count == 8)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// サジェストキーワード更新
        /// 文字列をサジェスト登録データに変換して、データベースへ登録
        /// </summary>
        /// <param name="keyword">キーワード</param>
        /// <param name="filter">サジェスト検索フィルタ</param>
        /// <param name="documentNumber">ドキュメントナンバー</param>
        /// <param name="language">言語</param>
        public void UpdateSuggestKeyword(string keyword, SearchFilter filter, string documentNumber, string language)
        {
            // Null, empty and whitespace-only input is ignored before any splitting.
            if (string.IsNullOrWhiteSpace(keyword))
            {
                return;
            }

            // Full-width spaces (U+3000) are turned into ASCII spaces so that both kinds separate
            // words.
            var tmpKeyword = keyword.Replace("　", " ");
            // Splitting on single spaces can produce empty pieces, for example from "a  b".
            // UpdateSuggestData rejects those, so they write nothing.
            string[] kws = tmpKeyword.Split(' ');
            foreach (string kw in kws)
            {
                SuggestInputData data = new SuggestInputData(kw, language, filter, documentNumber);

                // Each word is stored as its own suggestion row under the same document number,
                // language and filter.
                UpdateSuggestData(data);
            }
        }

        /// <summary>
        /// 指定されたサジェストデータをサジェストテーブルへ更新する。
        /// データにマッチするものがなければ、新規に登録する。
        /// </summary>
        /// <param name="data">登録データ</param>
        public void UpdateSuggestData(SuggestInputData data)
        {
            // Null data or a blank keyword returns without touching the database.
            if (data == null || string.IsNullOrWhiteSpace(data.Keyword))
            {
                return;
            }

            // This lookup matches on document number, language, keyword and filter, unlike the
            // two-argument GetSuggestData used for display.
            List<Dictionary<string, object>> selectList = _dbSuggestManager.GetSuggestData(data.DocumentNumber, data.Lagunage, data.Keyword, data.Filter);
            // Every matching row is bumped by one, so repeated registration of the same word
            // raises its priority and ranks it higher.
            if (selectList != null && selectList.Count > 0)
            {
                foreach (var select in selectList)
                {
                    // IND_ID is converted through its string form, so any column type whose text
                    // parses as an integer is accepted.
                    int id = Convert.ToInt32(select["IND_ID"].ToString());
                    _dbSuggestManager.UpdateSuggestPriorityPlusOne(id);
                }
            }
            else
            {
                // A new keyword starts with priority 1, the same starting value that
                // InsertSuggestData and the batched migration inserts use.
                _dbSuggestManager.InsertData(data.DocumentNumber, data.Lagunage, data.Filter, data.Keyword, 1);
            }
        }

        /// <summary>
        /// 指定されたサジェストデータをサジェストテーブルから検索する
        /// </summary>
        /// <param name="data">検索データ</param>
        /// <returns>成功で検索結果を返す</returns>
        private IncrementalIndexEntity SelectSuggestData(SuggestInputData data)
        {
            // Looks up by document number, filter and keyword; language is not passed to this
            // lookup.
            return _dbSuggestManager.SelectData(data.DocumentNumber, data.Filter, data.Keyword);
        }

        /// <summary>
        /// 指定されたサジェストデータをサジェストテーブルへ登録する
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <returns>登録成功で、true</returns>
        private bool InsertSuggestData(SuggestInputData data)
        {
            // Returns whatever InsertData reports; RegistSuggetDatas ignores this value.
            return _dbSuggestManager.InsertData(data.DocumentNumber, data.Lagunage, data.Filter, data.Keyword, 1);
        }

        /// <summary>
        /// ドキュメント登録
        /// ドキュメントの登録で、ドキュメント中の目次ツリー、検索シソーラスデータからサジェストデータを生成する。
        /// </summary>
        /// <param name="documentNumber">ドキュメントナンバー</param>
        /// <param name="language">言語</param>
        public void RegistDocument(string documentNumber, string language)
        {
            // Suggestion rows are written first and the document number is recorded afterwards.
            // CheckCanSuggestDb compares the counts of these two tables, so the two writes are
            // meant to stay in step.
            List<SuggestInputData> datas = CreateRegistData(documentNumber, language);

            // 指定されたサジェストテーブルへ登録する。
            RegistSuggetDatas(datas);

            // 増分型テーブルへドキュメントナンバーを登録する
            _tblIncrementalDocumentManage.InsertData(documentNumber);
        }

        /// <summary>
        /// 指定されたサジェストデータのリストをサジェストテーブルへ登録する
        /// 登録するかどうかは、内部で判定を行う。
        /// </summary>
        /// <param name="list">登録リスト</param>
        private void RegistSuggetDatas(List<SuggestInputData> list)
        {
            // Each entry is checked against the table before it is written, so running this again
            // for the same data adds no rows and does not raise priorities.
            IxleRioUtility.WriteApplicationLog("指定されたサジェストデータのリストをサジェストテーブルへ登録します。");
            foreach (SuggestInputData data in list)
            {
                // A null result means no row matches by document number, filter and keyword.
                IncrementalIndexEntity result = SelectSuggestData(data);
                // Existing rows are left alone here, unlike in UpdateSuggestData, which adds one
                // to their priority.
                if (result == null)
                {
                    InsertSuggestData(data);

                    // id採番の衝突回避のためのスリープ
                    Thread.Sleep(1);
                }
            }
            // The log line is written even when the list was empty and nothing was inserted.
            IxleRioUtility.WriteApplicationLog("指定されたサジェストデータのリストをサジェストテーブルへ登録しました。");
        }

        /// <summary>
        /// 一度に指定されたデータを登録する
        /// </summary>
        /// <param name="sqlList">SQLリスト</param>
        /// <param name="paramList">パラメーターリスト</param>
        private void RegistSuggestDatasCollective(List<string> sqlList = null, List<Dictionary<string, object>> paramList = null)
        {
            // The SQL and parameter lists are passed through as given; with the default arguments
            // both are null.
            _dbSuggestManager.InsertDatas(sqlList, paramList);
        }

        /// <summary>
        /// 指定されたドキュメントナンバーを増分型テーブルへ一度に登録する
        /// </summary>
        /// <param name="documentNumberList">ドキュメントナンバーリスト</param>
        private void RegistSuggestDocumentNumber(List<string> documentNumberList)
        {
            // One insert statement and parameter set are built per document number, and all of
            // them are then run in one InsertDatas call.
            List<string> docSqlList = new List<string>();
            List<Dictionary<string, object>> docParamList = new List<Dictionary<string, object>>();
            foreach (string documentNumber in documentNumberList)
            {
                _tblIncrementalDocumentManage.CreateInsertsql(documentNumber, docSqlList, docParamList);
            }
            _tblIncrementalDocumentManage.InsertDatas(docSqlList, docParamList);
        }

        /// <summary>
        /// 登録するサジェストのリストを作成する
        /// </summary>
        /// <param name="documentNumber">ドキュメントナンバー</param>
        /// <param name="language">言語</param>
        /// <param name="list">登録データを格納するリスト</param>
        /// <param name="sqlList">SQLリスト</param>
        /// <param name="paramList">パラメーターリスト</param>
        /// <returns>登録データのリスト</returns>
        private List<SuggestInputData> CreateRegistData(string documentNumber, string language, List<SuggestInputData> list = null, List<string> sqlList = null, List<Dictionary<string, object>> paramList = null)
        {
            // Each call opens its own DatabaseManager, and the document databases are chosen per
            // call through documentNumber and DbType.
            DatabaseManager databaseManager = new DatabaseManager("");

            // 目次データドキュメント用
            string sqlQuery = "select * from TBL_INDICES where IND_LEVEL = 2 AND IND_FILTER != 0";
            // Reads the document's table-of-contents entries at level 2 with a nonzero filter;
            // their titles become suggestion keywords.
            List<Dictionary<string, object>> resultTOCS = databaseManager.DbSelect(sqlQuery, null, "", documentNumber, DbType.TOCS, DocumentDBAccessMode.Auto);
            // problems(UD・FIND)ドキュメント用
            sqlQuery = "select * from TBL_FIND where FND_FILTER > 1 AND FND_FLCODE != '';";
            // Reads flow-code rows whose filter is greater than 1 and whose FND_FLCODE is not
            // empty; the filter value picks the SearchFilter below.
            List<Dictionary<string, object>> resultFIND = databaseManager.DbSelect(sqlQuery, null, "", documentNumber, DbType.FIND, DocumentDBAccessMode.Auto);

            List<SuggestInputData> datas = new List<SuggestInputData>();
            // When the caller passes a list, new entries are added to that same list object, and
            // the de-duplication below also checks entries already in it.
            if (list != null)
            {
                datas = list;
            }

            // With no rows from either database, the list is returned as it came in, and no SQL is
            // added.
            if (resultTOCS.Count == 0 && resultFIND.Count == 0)
            {
                return datas;
            }

            // 目次データドキュメント用
            foreach (Dictionary<string, object> recordTOCS in resultTOCS)
            {
                // Rows are wrapped in DocumentIndiceEntity to read Level, Filter and Title.
                DocumentIndiceEntity indice = new DocumentIndiceEntity(recordTOCS);
                SuggestInputData data = null;
                if (indice.Level == 2)
                {
                    data = null;
                    // ERR, Sensor, Actuator and CP titles are all registered under
                    // SearchFilter.ALL. Other categories are not registered from the table of
                    // contents.
                    if (indice.Filter == (int)DocumentSearchCategoryCode.ERR ||
                        indice.Filter == (int)DocumentSearchCategoryCode.Sensor ||
                        indice.Filter == (int)DocumentSearchCategoryCode.Actuator ||
                        indice.Filter == (int)DocumentSearchCategoryCode.CP)
                    {
                        // A title already held for the same document, language and filter is not
                        // added again, so repeated titles in the table of contents give one entry.
                        if (datas.Find(a => a.DocumentNumber == documentNumber && a.Lagunage == language
                               && a.Filter == SearchFilter.ALL && a.Keyword == indice.Title) == null)
                        {
                            data = new SuggestInputData(indice.Title, language, SearchFilter.ALL, documentNumber);
                            datas.Add(data);

                            // SQL is built only when both lists are given. This is the batched
                            // path used by MigrationSuggestData; RegistDocument passes neither and
                            // inserts through RegistSuggetDatas instead.
                            if (sqlList != null && paramList != null)
                            {
                                _dbSuggestManager.CreateInsertsql(data.DocumentNumber, data.Lagunage, data.Filter, data.Keyword, ref sqlList, ref paramList, 1);
                            }
                        }
                    }

                    data = null;

                    // Sensor, Actuator and CP titles also get a second entry under
                    // SearchFilter.CMD. ERR titles get only the ALL entry.
                    if (indice.Filter == (int)DocumentSearchCategoryCode.Sensor ||
                        indice.Filter == (int)DocumentSearchCategoryCode.Actuator ||
                        indice.Filter == (int)DocumentSearchCategoryCode.CP)
                    {
                        // The duplicate check is per filter, so the same title can exist once
                        // under ALL and once under CMD.
                        if (datas.Find(a => a.DocumentNumber == documentNumber && a.Lagunage == language
                          && a.Filter == SearchFilter.CMD && a.Keyword == indice.Title) == null)
                        {
                            data = new SuggestInputData(indice.Title, language, SearchFilter.CMD, documentNumber);
                            datas.Add(data);

                            if (sqlList != null && paramList != null)
                            {
                                _dbSuggestManager.CreateInsertsql(data.DocumentNumber, data.Lagunage, data.Filter, data.Keyword, ref sqlList, ref paramList, 1);
                            }
                        }
                    }
                }
            }

            // problems(UD・FIND)ドキュメント用
            foreach (Dictionary<string, object> recordFIND in resultFIND)
            {
                // FND_FILTER values 2 to 8 map to specific filters; any other value keeps the
                // SearchFilter.ALL default.
                int filterFind = Convert.ToInt32(recordFIND["FND_FILTER"]);

                SearchFilter filter = SearchFilter.ALL;
                string flcode = recordFIND["FND_FLCODE"].ToString();
                SuggestInputData data = null;

                // Example: FND_FILTER 7 gives SearchFilter.SASM, and 9 falls through every case
                // and stays ALL.
                switch (filterFind)
                {
                    case 2: // ERR
                        filter = SearchFilter.ERR;
                        break;
                    case 3: // SM
                        filter = SearchFilter.SM;
                        break;
                    case 4: // SB
                        filter = SearchFilter.SB;
                        break;
                    case 5: // SD
                        filter = SearchFilter.SD;
                        break;
                    case 6: // SW
                        filter = SearchFilter.SW;
                        break;
                    case 7: // SA-SM
                        filter = SearchFilter.SASM;
                        break;
                    case 8: // SA-SD
                        filter = SearchFilter.SASD;
                        break;
                }

                // フローコードはカンマ区切り
                string[] codes = flcode.Split(',');
                // Example: FND_FLCODE "A1,,B2,A1" yields entries A1 and B2. The empty piece is
                // skipped and the second A1 is removed as a duplicate under the same filter.
                for (int i = 0; i < codes.Length; i++)
                {
                    string flCode = codes[i];
                    // 空文字列の除去
                    if (flCode == "")
                    {
                        continue;
                    }

                    // 重複排除
                    if (datas.Find(a => a.DocumentNumber == documentNumber && a.Lagunage == language
                        && a.Filter == filter && a.Keyword == flCode) != null)
                    {
                        continue;
                    }

                    // Each flow code becomes a keyword on its own, not a phrase together with the
                    // other codes on its row.
                    data = new SuggestInputData(flCode, language, filter, documentNumber);
                    datas.Add(data);

                    // SQL for flow codes is added under the same both-lists condition as for
                    // titles.
                    if (sqlList != null && paramList != null)
                    {
                        _dbSuggestManager.CreateInsertsql(data.DocumentNumber, data.Lagunage, data.Filter, data.Keyword, ref sqlList, ref paramList, 1);
                    }
                }
            }

            // The returned list is the caller's list when one was passed, so callers sharing a
            // list see every entry added here.
            return datas;
        }

        /// <summary>
        /// 登録されているドキュメントを参照して、サジェストデータを生成する。(マイグレーション)
        /// 過去バージョンからの更新時(V1.3.0のサジェスト機能じゃない時点のV1.2.0から更新場合など)に最初の起動時に呼びます。
        /// </summary>
        public void MigrationSuggestData()
        {
            // Processes every document listed in TBL_MANUAL except MAN_DOCCL 100. Documents
            // already in the registered-document table are skipped, so a later run does not
            // register them again.
            DatabaseManager databaseManager = new DatabaseManager("");

            // 直下ビューワーデータ除外
            var sqlQuery = "select * from TBL_MANUAL where MAN_DOCCL <> 100";
            // MAN_MODEL is used as the document number and MAN_LANG as the language for each
            // document processed.
            List<Dictionary<string, object>> docDataResult = databaseManager.DbSelect(sqlQuery, null, "", "", DbType.ENA_INDEX, DocumentDBAccessMode.Auto);

            sqlQuery = "select distinct IND_NAVID from INC_INDEX_TBL";
            databaseManager.DbSelect(sqlQuery, null, "", "", DbType.HISTORY, DocumentDBAccessMode.Auto);

            #region 登録済みの増分型ドキュメントを取得
            // 今回更新されたデータベースを取得
            List<Dictionary<string, object>> incResult = _tblIncrementalDocumentManage.SelectAll();

            // サジェスト更新用データベース抽出時間計測用
            Stopwatch stopwatch = new Stopwatch();
            // The stopwatch starts after the manual and registered-document queries, so those
            // queries are not included in the logged time.
            stopwatch.Start();   //  時間計測スタート

            // ドキュメント数登録用
            List<string> docDocumentNumberList = new List<string>();

            // サジェスト登録・更新用
            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> paramList = new List<Dictionary<string, object>>();

            int registCnt = 0;
            int migNum = 0;
            #endregion

            // sqlList, paramList and docDocumentNumberList collect work across documents until one
            // of the flushes below writes them.
            foreach (Dictionary<string, object> records in docDataResult)
            {
                registCnt++;
                List<SuggestInputData> datas = new List<SuggestInputData>();

                // A document is matched to the registered table by comparing MAN_MODEL with
                // DMG_MANMODEL as strings.
                string documentNumber = records["MAN_MODEL"].ToString();
                var work1 = incResult.Find(a => a["DMG_MANMODEL"].ToString() == documentNumber);
                //　サジェストのドキュメントナンバーと増分型テーブルのドキュメントナンバーを比較
                if (work1 == null)
                {
                    // 言語名を翻訳辞書テーブルでのみ使用する国コードから言語コードに変換
                    string language = records["MAN_LANG"].ToString();   //  jpn,eng,zho,zhoなど
                    // MAN_LANG holds a country-style code that is converted to a language code
                    // before it is stored in the suggestion rows.
                    language = IxleRioUtility.ConvertToLanguageCodeFromCountryCode(language);    //  jajp,en,zh_CNなど

                    // No list is passed, so this document's entries are de-duplicated only among
                    // themselves, while their insert SQL is appended to the shared batch lists.
                    datas = CreateRegistData(documentNumber, language, null, sqlList, paramList);
                    docDocumentNumberList.Add(documentNumber);

                    // The document number is queued even when no suggestions were produced, and it
                    // is written with the next flush.
                    if (datas.Count != 0)
                    {
                        //　1万件以上登録データがたまっていたら先に登録をする。
                        if (sqlList.Count > 10000)
                        {
                            // The flush happens only after the batch has passed 10000 statements.
                            // Example: 9,990 pending statements plus 20 from the next document
                            // give 10,010, which triggers it.
                            migNum += sqlList.Count;
                            // サジェスト毎　サジェストを登録
                            RegistSuggestDatasCollective(sqlList, paramList);
                            // ドキュメント毎　ドキュメントを登録
                            RegistSuggestDocumentNumber(docDocumentNumberList);

                            // New lists replace the flushed ones, so statements already written
                            // are not sent again.
                            sqlList = new List<string>();
                            paramList = new List<Dictionary<string, object>>();
                            docDocumentNumberList = new List<string>();
                        }
                    }
                }
            }
            // Writes whatever is left after the loop, including a document-number list that may
            // hold documents without any suggestion rows.
            migNum += sqlList.Count;
            // サジェスト毎　サジェストを登録
            RegistSuggestDatasCollective(sqlList, paramList);
            // ドキュメント毎　ドキュメントを登録
            RegistSuggestDocumentNumber(docDocumentNumberList);

            // サジェスト更新完了
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
            $"登録済みドキュメントデータよりサジェストデータを生成して登録(マイグレーション)処理を開始：{migNum}件", "", null);

            // The first log line reports migNum, the total number of insert statements handed to
            // the database across all flushes.
            stopwatch.Stop();
            // サジェスト作成およびデータベース登録完了
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
            $"サジェストデータの登録(マイグレーション)処理完了：{stopwatch.ElapsedMilliseconds}ミリ秒", "", null);
        }

        /// <summary>
        /// サジェストテーブルを全削除する
        /// </summary>
        public void DeleteAllData()
        {
            // Clears only the suggestion table. The registered-document table keeps its rows, so
            // CheckCanSuggestDb reports suggestions as unusable until rows are added again.
            _dbSuggestManager.DeleteAll();
        }

        /// <summary>
        /// IncrementalIndexTblテーブルとTBL_INC_DOCM_TBLテーブルにおいて、対象ドキュメントのサジェストデータを全削除する。
        /// </summary>
        /// <param name="documentNumber">ドキュメント番号</param>
        public void DeleteDocument(string documentNumber)
        {
            // Removes the document from both tables together so the counts compared in
            // CheckCanSuggestDb can stay in step.
            _dbSuggestManager.DeleteDocument(documentNumber);
            _tblIncrementalDocumentManage.DeleteDocument(documentNumber);
        }
        #endregion
    }

    /// <summary>
    /// サジェスト用　サジェスト見出しビューデータクラス
    /// </summary>
    public class SuggestViewData
    {
        /// <summary>
        /// サジェスト用　サジェスト見出しビューデータクラスのコンストラクタ
        /// </summary>
        /// <param name="keyword">サジェスト見出し</param>
        /// <param name="priority">登録サジェスト件数</param>
        public SuggestViewData(string keyword, int priority)
        {
            // Priority holds the summed IND_PRIORITY values for this keyword, and GetSuggestList
            // later rescales it in place for ranking.
            _keyword = keyword;
            _priority = priority;
        }

        /// <summary>
        /// サジェスト見出し
        /// </summary>
        private string _keyword = string.Empty;
        /// <summary>
        /// サジェスト見出し
        /// </summary>
        public string Keyword
        {
            // Keyword is the text shown as the suggestion; CombinSuggestViewList joins two
            // keywords with a space to form a phrase.
            get { return _keyword; }
            set { _keyword = value; }
        }

        /// <summary>
        /// サジェスト登録件数
        /// </summary>
        private int _priority;
        /// <summary>
        /// サジェスト登録件数
        /// </summary>
        public int Priority
        {
            // Priority is settable because lookups add row counts into it and the multi-keyword
            // ranking multiplies it.
            get { return _priority; }
            set { _priority = value; }
        }
    }
}
