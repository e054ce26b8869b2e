/*
 * Stores search keywords per NavId in INC_INDEX_TBL of the history database and serves them back
 * as suggestions. Each row carries a filter type, a key, a priority and a language. Rows enter one
 * at a time through InsertData, or in batches that CreateInsertsql queues and InsertDatas runs in
 * one call. The suggestion queries match IND_KEY with LIKE and order by IND_PRIORITY ascending,
 * and the update methods set or raise that priority. exitsColumnName and AlterTableAddTextColumn
 * let a caller check for a column in an existing table and add it when it is absent.
 * MathDocumentNumberDb compares row counts in this table against the ENA_INDEX database.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;


namespace IxleRio.Module.Db
{
    /// <summary>
    /// インクリメンタルインデックス管理
    /// </summary>
    public class TblIncrementalIndexManager
    {
        /// <summary>
        /// History database path, used by CreateTable and every write, while the select methods
        /// name the database only by DbType.HISTORY.
        /// </summary>
        string _dbFilePath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TblIncrementalIndexManager()
        {
            // The same GetEmahistoryFilePath call as the other history managers, so their tables
            // share one database file.
            _dbFilePath = IxleRioUtility.GetEmahistoryFilePath();
        }

        /// <summary>
        /// テーブル作成
        /// </summary>
        /// <returns></returns>
        public bool CreateTable()
        {
            // No catch here, so true is returned whenever no exception escapes.
            var db = new DatabaseManager();
            var columns = CrateTableColumns();
            db.CreateTable(_dbFilePath, "INC_INDEX_TBL", columns, DbType.HISTORY);
            return true;
        }

        /// <summary>
        /// テーブルに書き込むカラムの設定
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CrateTableColumns()
        {
            // IND_TYPE stores the SearchFilter value cast to int, and IND_PRIORITY is a sort key
            // where lower values are listed first by the suggestion queries.
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                {"IND_ID","INTEGER PRIMARY KEY" },
                {"IND_NAVID","TEXT" },
                {"IND_TYPE","INTEGER" },
                {"IND_KEY","TEXT" },
                {"IND_PRIORITY","INTEGER" },
                {"IND_LANG","TEXT" }
            };
            return dict;
        }

        /// <summary>
        /// すべてのデータを取得
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<string, object>> SelectAll()
        {
            // Every row in ascending IND_ID order.
            string sql = "select * from INC_INDEX_TBL order by IND_ID;";
            var db = new DatabaseManager();
            return db.DbSelect(sql, null, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// インデックス更新書類番号のリストを返却
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<string, object>> SelectDocumentNumberAll()
        {
            // One row per distinct IND_NAVID, each a map whose only key is IND_NAVID.
            string sql = "select distinct IND_NAVID from INC_INDEX_TBL;";
            var db = new DatabaseManager();
            return db.DbSelect(sql, null, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// 一意のnaviガイドのIDをDBファイルより取得する
        /// indexから取得した同意のnavigationIDとDBファイルにある一意のnavigation ID
        /// の件数を比較し、DBファイルの初期化を行わなくてはならない場合は
        /// 戻り値にfalseを返す
        /// </summary>
        /// <returns></returns>
        public bool MathDocumentNumberDb()
        {
            //エマビューア辞書にあるnavigation IDを出力するSQL
            string sql = "select distinct IND_NAVID from INC_INDEX_TBL";
            var db = new DatabaseManager();
            // Distinct NavIds from INC_INDEX_TBL in the history database.
            List<Dictionary<string, object>> incrementalNavi = db.DbSelect(sql, null, "", "", DbType.HISTORY);

            //index.dbにあるインクリメンタル更新場合のmodel_mapのC*書類以下を取得するSQL
            sql = "select MAN_MODEL from TBL_MANUAL where MAN_DOCCL <> 100 ";
            // Rows of TBL_MANUAL whose MAN_DOCCL is not 100, read from the ENA_INDEX database.
            List<Dictionary<string, object>> indexRet = db.DbSelect(sql, null, "", "", DbType.ENA_INDEX);

            // Only the counts are compared, not the values. 12 distinct NavIds against 12 manual
            // rows gives true even if the IDs differ, while 12 against 13 gives false.
            if (incrementalNavi.Count != indexRet.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 書類番号とフィルター、キーワードをもとにデータを取得
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <param name="filter"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public IncrementalIndexEntity SelectData(string documentNumber, CommonConstants.SearchFilter filter, string keyword)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from INC_INDEX_TBL ");
            // Exact match on all three columns, unlike the LIKE matching in GetSuggestData.
            sb.Append("where IND_NAVID = @NavId AND IND_TYPE = @Type AND IND_KEY = @Keyword;");
            string selectSql = sb.ToString();

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@NavId", documentNumber);
            // The enum is cast to int so it compares against the integer the insert methods stored
            // in IND_TYPE.
            param.Add("@Type", (int)filter);
            param.Add("@Keyword", keyword);

            var db = new DatabaseManager();
            List<Dictionary<string, object>> dictList = db.DbSelect(selectSql, param, "", "", DbType.HISTORY);
            IncrementalIndexEntity entity = null;
            // An entity is built only when exactly one row matches; no match, several matches or a
            // null list all return null.
            if (dictList != null && dictList.Count == 1)
            {
                entity = new IncrementalIndexEntity(dictList[0]);
            }
            return entity;
        }

        /// <summary>
        /// サジェストデータに適合するインデックス取得
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> GetSuggestData(string keyword, CommonConstants.SearchFilter filter)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT * FROM INC_INDEX_TBL ");
            sb.AppendLine(" WHERE ");
            sb.AppendLine(" IND_TYPE = @Type ");
            // Wrapping the keyword in % matches it anywhere in IND_KEY. Any % or _ inside the
            // keyword keeps its LIKE meaning, and SQLite compares ASCII letters without regard to
            // case by default.
            sb.AppendLine(" AND IND_KEY LIKE @Keyword");
            // Lowest IND_PRIORITY comes first, ties are broken by key, and at most 100 rows are
            // returned.
            sb.AppendLine(" ORDER BY IND_PRIORITY, IND_KEY LIMIT 100");
            string sql = sb.ToString();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@Type", (int)filter);
            param.Add("@Keyword", "%" + keyword + "%");
            var db = new DatabaseManager();
            return db.DbSelect(sql, param, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// 複数キーワード時のサジェスト情報を取得する
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> GetSuggestData(List<string> keywordList, CommonConstants.SearchFilter filter)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT * FROM INC_INDEX_TBL ");
            sb.AppendLine(" WHERE ");
            sb.AppendLine(" IND_TYPE = @Type ");
            sb.AppendLine(" AND ( ");
            int i = 1;
            // Writes one numbered LIKE per keyword joined by or; for ab and cd this gives IND_KEY
            // LIKE @Keyword1 or IND_KEY LIKE @Keyword2.
            foreach (string str in keywordList)
            {
                sb.AppendLine(" IND_KEY LIKE @Keyword" + i.ToString() + " ");
                i++;
                // i has already been advanced, so or is written after every keyword except the
                // last.
                if (i <= keywordList.Count)
                {
                    sb.AppendLine(" or ");
                }
            }
            sb.AppendLine(" ) ");
            // Unlike the single-keyword overload, no LIMIT applies, so every matching row is
            // returned.
            sb.AppendLine(" ORDER BY IND_PRIORITY");
            string sql = sb.ToString();

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@Type", (int)filter);
            // Numbering restarts at 1 so each parameter name matches the placeholder written for
            // the same keyword; for example, @Keyword2 gets %cd%.
            i = 1;
            foreach (string str in keywordList)
            {
                param.Add("@Keyword" + i.ToString(), "%" + str + "%");
                i++;
            }

            var db = new DatabaseManager();
            return db.DbSelect(sql, param, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// Suggestions limited to one NavId and one IND_LANG, with the keyword matched anywhere in
        /// IND_KEY and rows ordered by IND_PRIORITY without a row limit.
        /// </summary>
        public List<Dictionary<string, object>> GetSuggestData(string documentNumber,string language, string keyword, CommonConstants.SearchFilter filter)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT * FROM INC_INDEX_TBL ");
            sb.AppendLine(" WHERE IND_NAVID = @NavId");
            sb.AppendLine(" AND IND_TYPE = @Type ");
            sb.AppendLine(" AND IND_KEY LIKE @Keyword");
            sb.AppendLine(" AND IND_LANG = @Language");
            sb.AppendLine(" ORDER BY IND_PRIORITY");
            string sql = sb.ToString();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@NavId", documentNumber);
            param.Add("@Type", (int)filter);
            param.Add("@Keyword", "%" + keyword + "%");
            param.Add("@Language", language);
            var db = new DatabaseManager();
            return db.DbSelect(sql, param, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// データの追加
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <param name="filter"></param>
        /// <param name="keyword"></param>
        public bool InsertData(string documentNumber, string language,CommonConstants.SearchFilter filter, string keyword,int priority = 1)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into INC_INDEX_TBL ");
            sb.Append("(IND_ID, IND_NAVID, IND_TYPE, IND_KEY, IND_PRIORITY, IND_LANG) ");
            sb.Append("values(@ID,@NavId,@Type,@Keyword,@Priority,@Language);");
            string insertSql = sb.ToString();

            Dictionary<string, object> param = new Dictionary<string, object>();
            // @ID null lets SQLite assign IND_ID when it arrives as NULL for the INTEGER PRIMARY
            // KEY; priority defaults to 1 when the caller omits it.
            param.Add("@ID", null);
            param.Add("@NavId", documentNumber);
            param.Add("@Type", (int)filter);
            param.Add("@Keyword", keyword);
            param.Add("@Priority", priority);
            param.Add("@Language", language);

            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                // Exceptions are swallowed and reported only as false.
                db.ExecuteNoneQueryWithTransaction(db_filename, insertSql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定SQLでデータを追加
        /// </summary>
        /// <param name="insertSql"></param>
        /// <returns></returns>
        public bool InsertData(string insertSql)
        {
            // Runs the caller's statement text unchanged with no parameters, so every value must
            // already be written into insertSql.
            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                db.ExecuteNoneQueryWithTransaction(db_filename, insertSql, null);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queues the same insert as InsertData instead of running it, adding one SQL string and
        /// one parameter map. The ref lists are only appended to and never replaced. InsertDatas
        /// executes them later.
        /// </summary>
        public void CreateInsertsql(string documentNumber, string language, CommonConstants.SearchFilter filter, string keyword, ref List<string> sqlList, ref List<Dictionary<string, object>> paramList,int priority = 1)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into INC_INDEX_TBL ");
            sb.Append("(IND_ID, IND_NAVID, IND_TYPE, IND_KEY, IND_PRIORITY, IND_LANG) ");
            sb.Append("values(@ID,@NavId,@Type,@Keyword,@Priority,@Language);");
            string insertSql = sb.ToString();
            sqlList.Add(insertSql);

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@ID", null);
            param.Add("@NavId", documentNumber);
            param.Add("@Type", (int)filter);
            param.Add("@Keyword", keyword);
            param.Add("@Priority", priority);
            param.Add("@Language", language);
            paramList.Add(param);
        }

        public bool InsertDatas(List<string> sqlList,List<Dictionary<string,object>> pramList)
        {
            var db = new DatabaseManager();
            string db_filename = _dbFilePath;
            try
            {
                // The whole list goes to DatabaseManager in one call; any exception turns the
                // result for the batch into false.
                db.ExecuteNoneQueryWithTransaction(db_filename, sqlList, pramList);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// サジェスト情報の更新
        /// </summary>
        /// <param name="ind_id"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        public bool UpdateSuggestData(string ind_id, int priority)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("update INC_INDEX_TBL ");
            sb.Append("set IND_PRIORITY = @Priority ");
            sb.Append("where IND_ID = @Id ");
            string updateSql = sb.ToString();

            // Sets IND_PRIORITY to an absolute value, while the PlusOne methods add one to the
            // current value.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@Priority", priority);
            param.Add("@Id", ind_id);

            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                db.ExecuteNoneQueryWithTransaction(db_filename, updateSql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// サジェスト情報テーブルの優先度に＋１を行う
        /// </summary>
        /// <param name="ind_id"></param>
        /// <returns></returns>
        public bool UpdateSuggestPriorityPlusOne(int ind_id)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("update INC_INDEX_TBL ");
            // The increment happens inside SQL, so the row need not be read first. Because
            // suggestions sort ascending, a row raised from 1 to 2 is listed after rows still at
            // 1.
            sb.Append("set IND_PRIORITY = IND_PRIORITY + 1 ");
            sb.Append("where IND_ID = @Id ");
            string updateSql = sb.ToString();
            
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@Id", ind_id);

            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                db.ExecuteNoneQueryWithTransaction(db_filename, updateSql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same increment, keyed by NavId, type and key instead of IND_ID. filter is a raw int here
        /// and must equal the int value of the SearchFilter used when the row was inserted. Every
        /// matching row is incremented.
        /// </summary>
        public bool UpdateSuggestPriorityPlusOne(string documentNumber, string keyword,int filter)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("update INC_INDEX_TBL ");
            sb.Append("set IND_PRIORITY = IND_PRIORITY + 1 ");
            sb.Append("where IND_NAVID = @NavId AND IND_TYPE = @Type AND IND_KEY = @Keyword;");
            string updateSql = sb.ToString();

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@NavId", documentNumber);
            param.Add("@Type", filter);
            param.Add("@Keyword", keyword);

            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                db.ExecuteNoneQueryWithTransaction(db_filename, updateSql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// テーブル内のデータを全て削除する。
        /// </summary>
        public bool DeleteAll()
        {
            string sql = "delete from INC_INDEX_TBL;";
            var db = new DatabaseManager();
            string db_filename = _dbFilePath;
            try
            {
                // Removes the keyword rows for all NavIds; the table and its columns remain.
                db.ExecuteNoneQueryWithTransaction(db_filename, sql, null);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定書類をテーブルから削除する。
        /// </summary>
        /// <param name="documentNumber"></param>
        public bool DeleteDocument(string documentNumber)
        {
            // Removes all keyword rows of one NavId, in every language and type.
            string sql = "delete from INC_INDEX_TBL where IND_NAVID = @NavId";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@NavId", documentNumber);

            var db = new DatabaseManager();
            string db_filename = _dbFilePath;
            try
            {
                db.ExecuteNoneQueryWithTransaction(db_filename, sql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool exitsColumnName(string columnName)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("SELECT name ");
            sql.AppendLine(" FROM sqlite_master ");
            // Matches columnName anywhere in the CREATE TABLE text that SQLite keeps in
            // sqlite_master.sql, so a fragment such as LANG also matches IND_LANG.
            sql.AppendLine(" WHERE type='table' AND name = 'INC_INDEX_TBL' AND sql LIKE @columnsName ");
            string sqls = sql.ToString();

            var db = new DatabaseManager();
            List<Dictionary<string, object>> ret;

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@columnsName", "%" + columnName + "%");
            ret = db.DbSelect(sqls, param, "", "", DbType.HISTORY);
            // A null result and an empty result both give false; true comes only when the table
            // definition contains the text.
            if(ret == null)
            {
                return false;
            }
            if(ret.Count == 0)
            {
                return false;
            }
            return true;
        }

        public void AlterTableAddTextColumn(string columnName)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("ALTER TABLE INC_INDEX_TBL " );
            // The name is wrapped in double quotes with inner double quotes doubled, so a"b
            // becomes the identifier "a""b".
            sql.AppendLine(" ADD COLUMN \"" + (columnName ?? "").Replace("\"", "\"\"") + "\" TEXT ");
            var db = new DatabaseManager();
            string sqls = sql.ToString();

            // The ALTER statement runs through DbSelect and its result is discarded. SQLite
            // rejects adding a column that already exists, so exitsColumnName is the check to run
            // first.
            db.DbSelect(sqls, null, "", "", DbType.HISTORY);

        }
    }
}
