/*
 * Records each displayed document page as a row in TBL_BROWS_HIST of the history database and
 * reads those rows back for listing and ranking. The constructor fixes the file path from
 * IxleRioUtility.GetEmahistoryFilePath. CreateTable and the insert and delete methods use that
 * path, while the select methods name the database only through DbType.HISTORY. CreateTable must
 * have run before any insert or query can find the table. The write methods return false instead
 * of throwing when an exception occurs. GetBrowsDocumentPagesList turns the newest 10,000 rows
 * into display counts per NavId.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// ブラウザに表示した書類・ページの履歴を管理するクラス
    /// </summary>
    public class TblBrowsHistoryManager
    {
        /// <summary>
        /// Path of the history database file, set once in the constructor; the select methods do
        /// not read it and go through DbType.HISTORY instead.
        /// </summary>
        string _dbFilePath    = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TblBrowsHistoryManager()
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
            // No exception is caught here, so the true result only means the call returned without
            // throwing.
            db.CreateTable(_dbFilePath, "TBL_BROWS_HIST", columns, DbType.HISTORY);
            return true;
        }

        /// <summary>
        /// テーブルに書き込むカラムの設定
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CrateTableColumns()
        {
            // BRH_SHOWDATE holds the display time as Unix seconds written by InsertData, so rows
            // can be ordered by time numerically.
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                {"BRH_ID","INTEGER PRIMARY KEY" },
                {"BRH_DOCCL","TEXT" },
                {"BRH_DOCMODEL","TEXT" },
                {"BRH_NAVID","TEXT" },
                {"BRH_SHOWDATE","INT64" },
            };
            return dict;
        }

        /// <summary>
        /// すべてのデータを取得
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<string, object>> SelectAll()
        {
            string sql = "select * from TBL_BROWS_HIST order by BRH_ID;";
            var db = new DatabaseManager();
            return db.DbSelect(sql, null, "" ,"",DbType.HISTORY);
        }

        /// <summary>
        /// BRHに登録済のデータを取得する。
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<string, object>> SelectDataList(string naviId)
        {
            // Returns the rows of one NavId in display order, oldest first, because BRH_SHOWDATE
            // sorts ascending.
            string sql = "select * from TBL_BROWS_HIST where BRH_NAVID = @NaviId order by BRH_SHOWDATE;";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@NaviId",naviId);
            var db = new DatabaseManager();
            return db.DbSelect(sql, param, "", "", DbType.HISTORY);
        }

        /// <summary>
        /// 表示書類・ページリスト取得
        /// 書類・ページの表示数優先での書類・ページリストの表示数を返却する
        /// </summary>
        /// <returns>書類・ページ単位の表示回数 Key:NavId Val:Count</returns>
        public Dictionary<string, int> GetBrowsDocumentPagesList(int listCount = 50)
        {
            //件数が多いと遅いので1万件までに絞る
            var sql = "select BRH_NAVID, BRH_SHOWDATE from TBL_BROWS_HIST order by BRH_SHOWDATE DESC LIMIT 10000;";
            var db = new DatabaseManager();
            // Only the newest 10,000 displays take part in the ranking; older rows are not
            // counted.
            List<Dictionary<string, object>> result = db.DbSelect(sql, null, "", "", DbType.HISTORY);

            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (var data in result)
            {
                string navId = data["BRH_NAVID"].ToString();

                int showTime = int.Parse(data["BRH_SHOWDATE"].ToString());
                // Counts displays per NavId; rows with NavIds A, B, A, C, A, B give A=3, B=2, C=1.
                if (dic.ContainsKey(navId) == false)
                {
                    dic.Add(navId, 1);
                }
                else
                {
                    dic[navId]++;
                }
                
            }

            // The map is trimmed only when it has more than listCount entries. With listCount 2,
            // the example keeps A=3 and B=2. With listCount 3 or more, all three entries come back
            // without sorting.
            if (dic.Count > listCount)
            {
                dic = dic.OrderByDescending(x => x.Value).Take(listCount).ToDictionary(x => x.Key, x => x.Value);
            }
            
            return dic;
        }

        /// <summary>
        /// データの挿入
        /// </summary>
        /// <param name="documentClass"></param>
        /// <param name="documentNumber"></param>
        /// <param name="navId"></param>
        /// <returns></returns>
        public bool InsertData(string documentClass, string documentNumber, string navId)
        {
            // Stamps the row with the current local time.
            return InsertData(documentClass, documentNumber, navId, DateTime.Now);
        }

        /// <summary>
        /// データの挿入
        /// </summary>
        /// <param name="documentClass"></param>
        /// <param name="documentNumber"></param>
        /// <param name="navId"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool InsertData(string documentClass, string documentNumber, string navId, DateTime dt)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into TBL_BROWS_HIST ");
            sb.Append("(BRH_ID, BRH_DOCCL, BRH_DOCMODEL, BRH_NAVID, BRH_SHOWDATE) ");
            sb.Append("values(@ID,@DocClass,@DocModel,@NavId,@ShowDate);");
            string insertSql = sb.ToString();

            Dictionary<string, object> param = new Dictionary<string, object>();
            // @ID is passed as null so that, if SQLite receives NULL for the INTEGER PRIMARY KEY,
            // it assigns the rowid itself.
            param.Add("@ID", null);
            param.Add("@DocClass", documentClass);
            // BRH_DOCMODEL receives documentNumber, which is the value DeleteDocument later
            // matches.
            param.Add("@DocModel", documentNumber);
            param.Add("@NavId", navId);
            param.Add("@ShowDate", IxleRioUtility.ToUnixTime(dt, CommonConstants.TimeScale.Seconds));

            var db = new DatabaseManager();

            string db_filename = _dbFilePath;
            try
            {
                // Any exception from the write is swallowed and reported only as false, so the
                // caller gets no error detail.
                db.ExecuteNoneQueryWithTransaction(db_filename, insertSql, param);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 新規のBRH_IDを作成する
        /// DBには自動採番で登録しているため、今のところ使用しない
        /// </summary>
        /// <returns></returns>
        private int CreateNewBrhId()
        {
            // The next ID is one above the BRH_ID of the last row in SelectAll's ascending order.
            // An empty table gives 0, and rows with IDs 3 and 7 give 8.
            var result = SelectAll();
            int cnt = result.Count;
            if (cnt == 0)
            {
                return 0;
            }
            return System.Convert.ToInt32(result[cnt - 1]["BRH_ID"]) + 1;
        }

        /// <summary>
        /// テーブル内のデータを全て削除する。
        /// </summary>
        public bool DeleteAll()
        {
            string sql = "delete from TBL_BROWS_HIST;";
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
        /// ブラウズ履歴から書類を削除する。
        /// </summary>
        /// <param name="documentNumber"></param>
        public bool DeleteDocument(string documentNumber)
        {
            // Removes every row whose BRH_DOCMODEL equals the number, across all NavIds.
            string sql = "delete from TBL_BROWS_HIST where BRH_DOCMODEL = @DocNumber;";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@DocNumber", documentNumber);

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
    }
}
