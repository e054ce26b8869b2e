/*
 * Keeps a list of document numbers in TBL_INDDOC of the history database, one row per insert with
 * DMG_ID numbered by SQLite. Single inserts and deletes run immediately. CreateInsertsql only
 * appends a statement and its parameters to caller-owned lists, which InsertDatas later executes
 * in one call. exitsTable queries sqlite_master so a caller can tell whether CreateTable has to
 * run.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// インデックス更新書類管理
    /// </summary>
    public class TblIncrementalDocumentManager
    {
        /// <summary>
        /// History database path from the constructor, used by CreateTable and the writes;
        /// SelectAll and exitsTable go through DbType.HISTORY instead.
        /// </summary>
        string _dbFilePath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TblIncrementalDocumentManager()
        {
            _dbFilePath = IxleRioUtility.GetEmahistoryFilePath();
        }

        /// <summary>
        /// テーブル作成
        /// </summary>
        /// <returns></returns>
        public bool CreateTable()
        {
            var db = new DatabaseManager();
            var columns = CrateTableColumns();
            // Runs without a catch, so the true result only means no exception escaped.
            db.CreateTable(_dbFilePath, "TBL_INDDOC", columns, DbType.HISTORY);
            return true;
        }

        /// <summary>
        /// テーブルに書き込むカラムの設定
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CrateTableColumns()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                {"DMG_ID","INTEGER PRIMARY KEY" },
                {"DMG_MANMODEL","TEXT" },
            };
            return dict;
        }

        /// <summary>
        /// すべてのデータを取得
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<string, object>> SelectAll()
        {
            string sql = "select * from TBL_INDDOC order by DMG_ID;";
            var db = new DatabaseManager();
            return db.DbSelect(sql, null, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// データの挿入
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <returns></returns>
        public bool InsertData(string documentNumber)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into TBL_INDDOC ");
            sb.Append("(DMG_ID, DMG_MANMODEL) ");
            sb.Append("values(@ID,@ManModel);");
            string insertSql = sb.ToString();

            Dictionary<string, object> param = new Dictionary<string, object>();
            // @ID null lets SQLite number DMG_ID itself when it arrives as NULL for the INTEGER
            // PRIMARY KEY.
            param.Add("@ID", null);
            param.Add("@ManModel", documentNumber);

            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                // Failures come back as false, not as an exception.
                db.ExecuteNoneQueryWithTransaction(db_filename, insertSql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds the same insert as InsertData without executing it. It appends one SQL string to
        /// sqlList and one parameter map to paramList, so two lists that started the same length
        /// stay aligned entry by entry. Pass both lists to InsertDatas afterwards.
        /// </summary>
        public void CreateInsertsql(string documentNumber, List<string> sqlList, List<Dictionary<string, object>> paramList)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into TBL_INDDOC ");
            sb.Append("(DMG_ID, DMG_MANMODEL) ");
            sb.Append("values(@ID,@ManModel);");
            string insertSql = sb.ToString();

            sqlList.Add(insertSql);

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@ID", null);
            param.Add("@ManModel", documentNumber);

            paramList.Add(param);
        }

        /// <summary>
        /// 複数データの一括挿入
        /// </summary>
        /// <param name="sqlList"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public bool InsertDatas(List<string> sqlList, List<Dictionary<string, object>> paramList)
        {

            var db = new DatabaseManager();
            string db_filename = _dbFilePath;
            try
            {
                // Hands the whole batch to the list overload of ExecuteNoneQueryWithTransaction in
                // one call; an exception anywhere yields false for the batch.
                db.ExecuteNoneQueryWithTransaction(db_filename, sqlList, paramList);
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
            // Clears the rows but keeps the table, so CreateTable is not needed again afterwards.
            string sql = "delete from TBL_INDDOC;";
            var db = new DatabaseManager();
            string db_filename = _dbFilePath;
            try
            {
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
            // Deletes every row with this DMG_MANMODEL, so duplicates from repeated inserts are
            // removed together.
            string sql = "delete from TBL_INDDOC where DMG_MANMODEL = @MANMODEL";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@MANMODEL", documentNumber);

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

        /// <summary>
        /// Looks the table up by name in sqlite_master. A null result and an empty result both mean
        /// false, so true comes only when at least one row names TBL_INDDOC.
        /// </summary>
        public bool exitsTable()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("SELECT name ");
            sql.AppendLine(" FROM sqlite_master ");
            sql.AppendLine(" WHERE type='table' AND name = 'TBL_INDDOC' ");
            string sqls = sql.ToString();

            var db = new DatabaseManager();
            List<Dictionary<string, object>> ret;

            ret = db.DbSelect(sqls, null, "", "", DbType.HISTORY);
            if (ret == null)
            {
                return false;
            }
            if (ret.Count == 0)
            {
                return false;
            }
            return true;
        }
    }

}
