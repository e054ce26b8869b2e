/*
 * Prepares a copied find database for FX2 content and runs batches of statements against it.
 * Constructing the controller changes the schema at once: two text columns defaulting to '' are
 * added to tbl_find, and TBL_TITLE is created. Callers must therefore create it before writing
 * FND_VWCODE, FND_OMDOCS or TBL_TITLE rows. Each method works through a new DatabaseManager on the
 * stored path.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Fx2
{
    public class Fx2GenarateDatabaseController
    {
        #region----- fields -----

        /// <summary>
        /// DBファイルパス
        /// </summary>
        private string _dbFilePath = "";

        #endregion

        /// <summary>
        /// DB管理クラスのコントローラーを作る。
        /// DBファイルパスからクリエイト
        /// </summary>
        /// <param name="databaseFx2GenarateFilePath"></param>
        public Fx2GenarateDatabaseController(string databaseFx2GenarateFilePath)
        {
            this._dbFilePath = databaseFx2GenarateFilePath;
            Ini();
        }

        /// <summary>
        /// 各種初期化
        /// </summary>
        private void Ini()
        {
            var db = new DatabaseManager("");

            // FNDテーブルに必要なカラムを追加
            var sql = "";
            sql = "ALTER TABLE tbl_find " +
                " ADD COLUMN FND_VWCODE TEXT DEFAULT '';";
            db.ExecuteNoneQueryWithTransaction(this._dbFilePath, sql, null);

            // FND_OMDOCSの追加
            sql = "ALTER TABLE tbl_find " +
                "ADD COLUMN FND_OMDOCS TEXT DEFAULT '';";
            db.ExecuteNoneQueryWithTransaction(this._dbFilePath, sql, null);

            // TTLテーブル情報を辞書型で作る
            Dictionary<string, string> titleColumnsDic = CreateTblTitleTableColumns();

            // TBL_TITLE Tableの作成
            db.CreateTable(this._dbFilePath, "TBL_TITLE", titleColumnsDic,
                DbType.FINDFX2, CommonConstants.DocumentDBAccessMode.Auto);

        }

        /// <summary>
        /// tbl_titleテーブル情報作成
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateTblTitleTableColumns()
        {
            // TTL_ID is declared INTEGER PRIMARY KEY; the generator's inserts pass null for it.
            var createTablDic = new Dictionary<string, string>
            {
                {"TTL_ID","INTEGER PRIMARY KEY"},
                {"TTL_KIND","INTEGER"},
                {"TTL_PRIDS","TEXT"},
                {"TTL_FILTER","INTEGER"},
                {"TTL_LDR","INTEGER"},
                {"TTL_HDNAVID","TEXT"},
                {"TTL_TXNAVID","TEXT"},
                {"TTL_LNNAVIID","TEXT"},
                {"TTL_VWHEAD","TEXT"},
                {"TTL_HEAD","TEXT"},
                {"TTL_TEXT","TEXT"},
                {"TTL_OMDOCS","TEXT"}
            };

            return createTablDic;
        }

        /// <summary>
        /// トランザクションでSQLを実行する
        /// </summary>
        /// <param name="sqlList"></param>
        /// <param name="parametersList"></param>
        public void ExecuteNoneQueryWithTransaction(List<string> sqlList, List<Dictionary<string, object>> parametersList)
        {
            var db = new DatabaseManager("");


            var dbPath = this._dbFilePath;

            try
            {
                // The two lists go through as one batch and must be index-aligned, with statement
                // i paired with parameter set i.
                db.ExecuteNoneQueryWithTransaction(dbPath, sqlList, parametersList);
            }
            catch (Exception ex)
            {
                // Callers see a plain Exception carrying the same message, not the original
                // exception type.
                throw new Exception(ex.Message);
            }
        }

        public bool DbVacuum()
        {
            var sql = "VACUUM";
            var db = new DatabaseManager("");

            var dbPath = this._dbFilePath;
            try
            {
                // VACUUM runs through the same transaction call; any exception is turned into a
                // false return instead of being thrown.
                db.ExecuteNoneQueryWithTransaction(dbPath, sql, null);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
