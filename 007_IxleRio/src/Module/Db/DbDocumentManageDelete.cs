/*
 * Deletes rows from a table in the Emaindex.msql database through DatabaseManager and returns an
 * integer status. The SQL text is built with quoted identifiers. DeleteRecord counts the rows
 * whose column matches the id, then runs a parameterized DELETE in a transaction and reports the
 * count taken before the delete. DeleteAllRecord empties the whole table and reports only success.
 * Both return -1 for a missing argument and -2 for any exception, which is written to the console
 * and not rethrown.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace IxleRio.Module.Db {
    public class DbDocumentManageDelete {
        ///----------------------------------------------------------------
        /// <summary>
        /// 指定したテーブルの指定したレコードを削除する
        /// en. Delete a specyfic record in a designated table
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="targetColumnName">対象カラム</param>
        /// <param name="targetId">対象ID</param>
        /// <param name="emaindexFilePath">emaindex.msqlのパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns>削除実行時は、削除実行した件数を返す。
        /// 削除が発生しなかった場合は、0件を返す。
        /// 引数不備の場合は、-1件を返す。
        /// エラー発生時は、-2件を返す</returns>
        public int DeleteRecord(
            string tableName, string targetColumnName, string targetId,
            string emaindexFilePath = ""
            , CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath) {

            // A null or empty argument returns before any database work. The id is bound as the
            // @ID parameter and is not concatenated into the SQL text.
            if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(targetColumnName) || string.IsNullOrEmpty(targetId)) {
                return -1;
            }

            int delete_record_count = 0;
            DataTable dt;

            /// 検索SQL文
            StringBuilder sb_find = new StringBuilder();
            Dictionary<string, object> param_array = new Dictionary<string, object>();

            /// DB処理管理:Emaindex.msql
            DatabaseManager dbDataModel = new DatabaseManager("");
            try {
                ///////////////////////////////////////////////////
                /// 削除対象のレコード件数取得
                sb_find.Append("SELECT COUNT(*) FROM " + QuoteIdentifier(tableName) + " WHERE (" + QuoteIdentifier(targetColumnName) + " = @ID)");
                // The same parameter dictionary is reused by the DELETE below, so both statements
                // bind the same @ID value.
                param_array.Add("@ID", targetId);

                /// Emaindex.msql はデータセット１つのみ
                if (String.IsNullOrEmpty(emaindexFilePath)) {
                    // An empty path is resolved from dataAccessMode; a path supplied by the caller
                    // skips that lookup.
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode);
                }
                dt = dbDataModel.GetData(emaindexFilePath, sb_find.ToString(), param_array);
                // If the COUNT query returns no row, nothing is deleted and the method returns 0.
                if (dt.Rows.Count > 0) {
                    // The reported count comes from this SELECT, not from the DELETE. For example,
                    // 3 matching rows give a return of 3 once the transaction call succeeds, and 0
                    // if that call returns false.
                    int before_delete_record_count = int.Parse(dt.Rows[0][0].ToString());

                    ///////////////////////////////////////////////////
                    /// 削除SQL文
                    sb_find.Clear();

                    sb_find.Append("DELETE FROM " + QuoteIdentifier(tableName) + " WHERE (" + QuoteIdentifier(targetColumnName) + " = @ID)");


                    if (dbDataModel.ExecuteNoneQueryWithTransaction(emaindexFilePath, sb_find.ToString(), param_array)) {
                        delete_record_count = before_delete_record_count;
                    }
                }

            } catch (Exception ex) {
                System.Console.WriteLine(@"DbDocumentManageDelete.DeleteRecord: {0}", ex.ToString());

                // -2 replaces any count already set, whether the exception came from the count
                // query or from the delete.
                delete_record_count = -2;
            }
            return delete_record_count;

        }

        public int DeleteAllRecord(
            string tableName
            , CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath) {

            if (string.IsNullOrEmpty(tableName)) {
                return -1;
            }


            int delete_record_count = 0;

            DatabaseManager dbDataModel = new DatabaseManager("");

            StringBuilder sb_query = new StringBuilder();
            try {
                /// Emaindex.msql はデータセット１つのみ
                string emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode);


                ///////////////////////////////////////////////////
                /// 削除SQL文
                sb_query.Append("DELETE FROM " + QuoteIdentifier(tableName));


                if (dbDataModel.ExecuteNoneQueryWithTransaction(emaindexFilePath, sb_query.ToString())) {
                    // Success returns 1 however many rows the table held, unlike DeleteRecord,
                    // which returns a row count.
                    delete_record_count = 1;
                }

            } catch (Exception ex) {
                System.Console.WriteLine(@"DbDocumentManageDelete.DeleteAllRecord: {0}", ex.ToString());

                delete_record_count = -2;
            }
            return delete_record_count;

        }

        /// <summary>
        /// SQL識別子を引用符で囲む
        /// </summary>
        /// <param name="name">識別子</param>
        /// <returns>引用符付きの識別子</returns>
        private static string QuoteIdentifier(string name) {
            // Embedded double quotes are doubled and the whole name is wrapped in quotes, so
            // my"tab becomes "my""tab" and is read as a single identifier.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

    }
}
