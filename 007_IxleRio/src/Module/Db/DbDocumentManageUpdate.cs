/*
 * Writes changes to the document index database: manual records, master timestamps, category
 * names, series name lists, related-manual links, and generic single-column or multi-column
 * updates. Each method builds its own DatabaseManager and gets the database file path either from
 * the caller or from IxleRioUtility.GetEmaindexFilePath with the access mode. It then runs SQL
 * through ExecuteNoneQueryWithTransaction or DbUpdate. Several methods first run a SELECT to find
 * the target row, then reuse the same StringBuilder and parameter dictionary for the UPDATE. Most
 * outcomes come back as return codes: a positive ID on success, or 0, -1, -2 or -3 as each method
 * documents. Caught exceptions are written to the console or to the SQL error log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// Holds no state between calls apart from two constants, so every method stands alone and can
    /// be called in any order.
    /// </summary>
    public class DbDocumentManageUpdate
    {
        /// <summary>
        /// Filler written into the integer reserve columns MAN_RSVI1..3 and MAS_RSVI on every
        /// update, so any earlier value there is overwritten with 0.
        /// </summary>
        private const int ConstReserverInt = 0;
        /// <summary>
        /// String filler written into MAN_RSVS2, MAN_RSVS3 and MAS_RSVS; MAN_RSVS1 instead carries
        /// the document size.
        /// </summary>
        private const String ConstReserverStr = "";

        /// <summary>
        /// ドキュメント情報の更新
        /// </summary>
        /// <param name="documentInfo">ドキュメント情報</param>
        /// <param name="emaindexFilePath"></param>
        /// <param name="dataAccessMode"></param>
        /// <param name="isHelpDocument"></param>
        /// <returns>IDを返す -1:入力エラー -2: SQL実行エラー</returns>
        public int UpdateDocument(
            Entity.DocumentEntity documentInfo,
            String emaindexFilePath = "",
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath,
            bool isHelpDocument = false)
        {
            int id = 0;
            DatabaseManager db = new DatabaseManager("");
            StringBuilder sql = new StringBuilder();
            Dictionary<string, object> parms = new Dictionary<string, object>();

            // A null entity is rejected with -1 before any SQL is built or any path is resolved.
            if (documentInfo == null) return -1;

            try
            {
                // テーブル更新
                sql.Append("UPDATE TBL_MANUAL SET ");
                // Every listed column is overwritten, so the entity must carry complete current
                // values; any field left at its default replaces what the row held. The row is
                // chosen only by MAN_ID, which is bound as the last parameter.
                sql.Append("MAN_STAT = @ManualStat,");
                sql.Append("MAN_FPATH = @ManualFPath,");
                sql.Append("MAN_UPDATE = @ManualUpdate,");
                sql.Append("MAN_NMB = @ManualNmb,");
                sql.Append("MAN_MODEL = @ManualModel,");
                sql.Append("MAN_VER = @ManualVer,");
                sql.Append("MAN_DISPLAY = @ManualDisplay,");
                sql.Append("MAN_LANG = @ManualLang,");
                sql.Append("MAN_LANGID = @ManualLangId,");
                sql.Append("MAN_TITLE = @ManualTitle,");
                sql.Append("MAN_BOOK = @ManualBook,");
                sql.Append("MAN_HNMB = @ManualHnmb,");
                sql.Append("MAN_MAKED = @ManualMaked,");
                sql.Append("MAN_GENER = @ManualGener,");
                sql.Append("MAN_AUTHER = @ManualAuther,");
                sql.Append("MAN_DOCCL = @ManualDoccl,");
                sql.Append("MAN_MEDIA = @ManualMedia,");
                sql.Append("MAN_ISSUEY = @ManualIssueY,");
                sql.Append("MAN_ISSUEM = @ManualIssueM,");
                sql.Append("MAN_ATTVER = @ManualAttVer,");
                sql.Append("MAN_RSVI1 = @MAN_RSVI1,");
                sql.Append("MAN_RSVI2 = @MAN_RSVI2,");
                sql.Append("MAN_RSVI3 = @MAN_RSVI3,");
                sql.Append("MAN_RSVS1 = @MAN_RSVS1,");
                sql.Append("MAN_RSVS2 = @MAN_RSVS2,");
                sql.Append("MAN_RSVS3 = @MAN_RSVS3,");
                sql.Append("MAN_MOVIE = @ManualMovie,");
                sql.Append("MAN_CHANGECODE = @ManualChangeCode,");
                sql.Append("MAN_VISIBLED = @ManualVisibled,");
                sql.Append("MAN_DISCONTINUED = @ManualDiscontinued,");
                sql.Append("MAN_PRINT = @ManualPrint ");
                sql.Append("WHERE (MAN_ID = @ManualId)");

                parms.Add("@ManualStat", documentInfo.ManualStat);
                parms.Add("@ManualFPath", documentInfo.ManualFPath);
                parms.Add("@ManualUpdate", documentInfo.ManualUpdate);
                parms.Add("@ManualNmb", documentInfo.ManualNmb);
                parms.Add("@ManualModel", documentInfo.ManualModel);
                parms.Add("@ManualVer", documentInfo.ManualVer);
                parms.Add("@ManualDisplay", documentInfo.ManualDisplay);
                parms.Add("@ManualLang", documentInfo.ManualLang);
                parms.Add("@ManualLangId", documentInfo.ManualLangId);
                parms.Add("@ManualTitle", documentInfo.ManualTitle);
                parms.Add("@ManualBook", documentInfo.ManualBook);
                parms.Add("@ManualHnmb", documentInfo.ManualHnmb);
                parms.Add("@ManualMaked", documentInfo.ManualMaked);
                parms.Add("@ManualGener", documentInfo.ManualGener);
                parms.Add("@ManualAuther", documentInfo.ManualAuther);
                if (isHelpDocument) // ヘルプの場合は100
                {
                    parms.Add("@ManualDoccl", 100);
                }
                else
                {
                    // For non-help documents, the entity's own document class is stored unchanged.
                    parms.Add("@ManualDoccl", documentInfo.ManualDoccl);
                }
                parms.Add("@ManualMedia", documentInfo.ManualMedia);
                parms.Add("@ManualIssueY", documentInfo.ManualIssueY);
                parms.Add("@ManualIssueM", documentInfo.ManualIssueM);
                parms.Add("@ManualAttVer", documentInfo.ManualAttVer);
                parms.Add("@MAN_RSVI1", ConstReserverInt);
                parms.Add("@MAN_RSVI2", ConstReserverInt);
                parms.Add("@MAN_RSVI3", ConstReserverInt);
                // RSVS1 is reused to hold the document size, while the other reserve slots get the
                // fixed filler constants.
                parms.Add("@MAN_RSVS1", documentInfo.DocumentSize);
                parms.Add("@MAN_RSVS2", ConstReserverStr);
                parms.Add("@MAN_RSVS3", ConstReserverStr);
                parms.Add("@ManualMovie", documentInfo.ManualMovie);
                parms.Add("@ManualChangeCode", documentInfo.ManualChangeCode);
                parms.Add("@ManualVisibled", documentInfo.ManualVisibled);
                parms.Add("@ManualDiscontinued", documentInfo.ManualDiscontinued);
                parms.Add("@ManualPrint", documentInfo.ManualPrint);
                parms.Add("@ManualId", documentInfo.ManualId);

                // An explicit path wins; the access mode is consulted only when the path is null
                // or empty.
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }

                // Success returns the entity's own ManualId, not a generated ID. The boolean from
                // the call is the only outcome checked, so the number of rows changed is not
                // examined.
                if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql.ToString(), parms))
                {
                    id = documentInfo.ManualId;
                }
                else
                {
                    id = -2;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building parameters, looking up the path or executing the
                // statement all end here, are printed, and yield -2.
                Console.WriteLine("DbDocumentManageUpdate.UpdateDocument: {0}", ex.ToString());
                id = -2;
            }

            return id;
        }

        /// <summary>
        /// ドキュメント情報の更新
        /// </summary>
        /// <param name="master">ドキュメント情報</param>
        /// <param name="emaindexFilePath"></param>
        /// <param name="dataAccessMode"></param>
        /// <returns>IDを返す 0:更新不要 -1:入力エラー -2: SQL実行エラー -3:マスタが登録されてない</returns>
        public int UpdateMaster(Entity.MasterDocumentEntity master,
                                String emaindexFilePath = "",
                                CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Stays 0 when the stored timestamp is not older than the entity's, which the summary
            // documents as "no update needed".
            int id = 0;
            int id_tmp;
            long makedTimeTmp;
            DatabaseManager db = new DatabaseManager("");
            DataTable dt = new DataTable();
            StringBuilder sql = new StringBuilder();
            Dictionary<string, object> parms = new Dictionary<string, object>();

            if (master == null) return -1;

            try
            {
                // Looks up the master row by model; if several rows share the model, only the
                // first one returned is used.
                sql.Append("SELECT MAS_ID, MAS_MAKED FROM TBL_MASTER WHERE (MAS_MODEL = @DocumentNoModel)");

                parms.Add("@DocumentNoModel", master.DocumentNoModel);

                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }

                dt = db.GetData(emaindexFilePath, sql.ToString(), parms);

                // Gives -3 when no master row exists for the model; this method never inserts one.
                if (dt.Rows.Count == 0)
                {
                    // マスタ登録なし
                    return -3;
                }

                // Both values are parsed from their string forms, so a non-numeric or DBNull cell
                // throws, and the catch turns that into -2.
                id_tmp = int.Parse(dt.Rows[0][0].ToString());
                makedTimeTmp = long.Parse(dt.Rows[0][1].ToString());

                // Only a strictly newer creation time triggers the write. With a stored MAS_MAKED
                // of 1000, an entity value of 1000 returns 0, while 1001 updates the row and
                // returns its MAS_ID.
                if (master.MakedTimeUnix > makedTimeTmp)
                {
                    // テーブル更新
                    sql.Clear();
                    // The builder and dictionary still held the SELECT, so both are cleared before
                    // reuse; leftover text or parameters would corrupt the UPDATE.
                    sql.Append("UPDATE TBL_MASTER SET ");
                    // MAS_MASTER receives the same model string that served as the lookup key, and
                    // the row is addressed by the MAS_ID read above.
                    sql.Append("MAS_MASTER = @DocumentNoModel,");
                    sql.Append("MAS_MAKED = @MakedTimeUnix,");
                    sql.Append("MAS_RSVI = @MAS_RSVI,");
                    sql.Append("MAS_RSVS = @MAS_RSVS ");
                    sql.Append("WHERE (MAS_ID = @MasterId)");

                    parms.Clear();
                    parms.Add("@DocumentNoModel", master.DocumentNoModel);
                    parms.Add("@MakedTimeUnix", master.MakedTimeUnix);
                    parms.Add("@MAS_RSVI", ConstReserverInt);
                    parms.Add("@MAS_RSVS", ConstReserverStr);
                    parms.Add("@MasterId", id_tmp);

                    if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql.ToString(), parms))
                    {
                        // On success the existing MAS_ID is returned.
                        id = id_tmp;
                    }
                    else
                    {
                        id = -2;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DbDocumentManageUpdate.UpdateMaster: {0}", ex.ToString());
                id = -2;
            }

            return id;
        }

        /// <summary>
        /// カテゴリー名の更新
        /// </summary>
        /// <param name="categoryName">カテゴリー名</param>
        /// <param name="dataAccessMode"></param>
        /// <returns>IDのリストを返す 0:登録なし -1:入力エラー</returns>
        public List<int> UpdateCategoryName(String categoryName,
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            string where;
            DatabaseManager db = new DatabaseManager("");
            DataTable dt = new DataTable();
            DataRow dr;
            List<int> ids = new List<int>();
            StringBuilder sql = new StringBuilder();
            StringBuilder escapeCategoryName;
            Dictionary<string, object> parms = new Dictionary<string, object>();

            // The path is resolved before the input check, so the lookup runs even for empty
            // input.
            string emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);

            // Every return gives a non-empty list, and callers tell outcomes apart by its
            // contents: [-1] here, [0] for no match or a failed write, otherwise NAM_IDs.
            if (string.IsNullOrEmpty(categoryName))
            {
                ids.Add(-1); // 入力エラー
                return ids;
            }

            // Prefixes LIKE metacharacters and the other listed symbols with '$'. '$' itself is
            // doubled first, so the '$' added by later replacements is not escaped again. With
            // ESCAPE '$' the pattern then matches the name literally; for example, "50%_off"
            // becomes "50$%$_off".
            escapeCategoryName = new StringBuilder(categoryName);
            escapeCategoryName.Replace("$", "$$");
            escapeCategoryName.Replace("%", "$%");
            escapeCategoryName.Replace("_", "$_");
            escapeCategoryName.Replace("”", "$”");
            escapeCategoryName.Replace("'", "$'");
            escapeCategoryName.Replace("-", "$-");
            escapeCategoryName.Replace(",", "$,");
            escapeCategoryName.Replace("&", "$&");
            escapeCategoryName.Replace("+", "$+");
            escapeCategoryName.Replace("/", "$/");
            escapeCategoryName.Replace("|", "$|");
            escapeCategoryName.Replace(":", "$:");
            escapeCategoryName.Replace(";", "$;");
            escapeCategoryName.Replace("<", "$<");
            escapeCategoryName.Replace(">", "$>");
            escapeCategoryName.Replace("=", "$=");
            escapeCategoryName.Replace("*", "$*");
            escapeCategoryName.Replace("?", "$?");

            // No wildcards are added, so the query asks for names equal to categoryName under the
            // database's LIKE comparison. That comparison may return rows whose stored text
            // differs from categoryName in an ordinal string comparison.
            sql.Append("SELECT NAM_ID, NAM_NAME FROM TBL_NAMES ");
            sql.Append("WHERE (NAM_NAME LIKE @NamNamePattern ESCAPE '$')");

            parms.Add("@NamNamePattern", escapeCategoryName.ToString());

            dt = db.GetData(emaindexFilePath, sql.ToString(), parms);

            // No match yields [0] without writing anything.
            if (dt.Rows.Count == 0) // 新規にカテゴリー名を登録
            {
                ids.Add(0); // 登録なし
                return ids;
            }
            else if (dt.Rows.Count == 1
                && ((dt.Rows[0][1].ToString() == categoryName)))
            {
                // カテゴリー名が同じ場合は更新しない
                DataRow row = dt.Rows[0];
                // A single row whose stored name already equals categoryName exactly needs no
                // write, so its NAM_ID is returned alone.
                ids.Add(int.Parse(row[0].ToString()));
                return ids;
            }

            // カテゴリー名の更新
            dr = dt.Rows[0];
            where = string.Format("(NAM_ID={0})", dr[0].ToString());
            // The first matched row is always included, because the filter below starts at the
            // second row. For example, rows (5,"Abc") and (9,"ABC") with categoryName "abc" give
            // the condition (NAM_ID=5)OR (NAM_ID= 9) and ids [5, 9].
            ids.Add(int.Parse(dr[0].ToString()));

            for (int row = 1; row < dt.Rows.Count; row++)
            {
                dr = dt.Rows[row];
                // Rows already spelled exactly like categoryName are left out of both the
                // condition and the returned IDs.
                if (dr[1].ToString() != categoryName)
                {
                    where += string.Format("OR (NAM_ID= {0})", dr[0].ToString());
                    ids.Add(int.Parse(dr[0].ToString()));
                }
            }

            try
            {
                // テーブル更新
                sql.Clear();
                sql.Append("UPDATE TBL_NAMES SET ");
                sql.Append("NAM_NAME=@NamName ");
                // The IDs are placed into the WHERE text as read from NAM_ID. The new name is
                // bound as a parameter, so every selected row is set to exactly categoryName.
                sql.Append("WHERE (" + where + ")");

                parms.Clear();
                parms.Add("@NamName", categoryName);

                if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql.ToString(), parms))
                {
                    return ids;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DbDocumentManageUpdate.UpdateName: {0}", ex.ToString());
            }
            // A failed or thrown update discards the collected IDs and returns [0], the same value
            // as "no match".
            ids.Clear();
            ids.Add(0); // 登録なし
            return ids;
        }

        /// <summary>
        /// シリーズの更新
        /// </summary>
        /// <param name="projectSeries">シリーズ名情報</param>
        /// <param name="dataAccessMode"></param>
        /// <returns>IDを返す -1:入力エラー -2: SQL実行エラー</returns>
        public int UpdateSelectSeries(Entity.ProjectSeriesEntity projectSeries,
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            string names;
            StringBuilder sql = new StringBuilder();
            DatabaseManager db = new DatabaseManager("");
            Dictionary<string, object> parms = new Dictionary<string, object>();

            // The path is resolved before the null check, so it runs even when -1 is returned.
            string emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);

            if (projectSeries == null) return -1;

            // A null or empty name list clears SER_NAMES to an empty string.
            if (string.IsNullOrEmpty(projectSeries.SeriesNames))
            {
                names = "";
            }
            else if (!string.IsNullOrEmpty(projectSeries.SeriesNames)
                && projectSeries.SeriesDoccl == 0)
            {
                // For SeriesDoccl 0, the comma list becomes tab-delimited with a tab at each end;
                // for example, "A,B" becomes "\tA\tB\t". A name can then be matched whole by
                // searching for tab+name+tab.
                names = "\t" + projectSeries.SeriesNames.Replace(",", "\t") + "\t";
            }
            else
            {
                // Other classes keep the text as given and only wrap it in tabs, so "A,B" becomes
                // "\tA,B\t".
                names = "\t" + projectSeries.SeriesNames + "\t";
            }

            try
            {
                // テーブル更新
                sql.Append("UPDATE TBL_SERIES SET ");
                sql.Append("SER_NAMES=@SerNames ");
                // SeriesId is an int formatted into the statement text; only the names value
                // travels as a parameter.
                sql.Append(string.Format("WHERE (SER_ID={0})", projectSeries.SeriesId));

                parms.Add("@SerNames", names);

                if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql.ToString(), parms))
                {
                    // Success returns SeriesId, an exception returns -2, and a false result
                    // without an exception falls through to 0.
                    return projectSeries.SeriesId;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DbDocumentManageUpdate.UpdateSelectSeries: {0}", ex.ToString());
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// 取説の関連を更新
        /// </summary>
        /// <param name="relatedDocument">取説関連情報</param>
        /// <param name="emaindexFilePath"></param>
        /// <param name="dataAccessMode"></param>
        /// <returns>IDを返す -1:入力エラー -2: SQL実行エラー</returns>
        public int UpdateRelatedDocument(Entity.RelatedEntity relatedDocument,
            String emaindexFilePath = "",
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            DatabaseManager db = new DatabaseManager("");
            DataTable dt;
            StringBuilder sql = new StringBuilder();
            Dictionary<string, object> parms = new Dictionary<string, object>();

            if (string.IsNullOrEmpty(emaindexFilePath))
            {
                emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
            }

            // Both model strings must contain non-whitespace text. The manual model is required
            // even though only the UPDATE uses it.
            if (relatedDocument == null) return -1;

            if (String.IsNullOrWhiteSpace(relatedDocument.RelatedMasterModel)) return -1;

            if (String.IsNullOrWhiteSpace(relatedDocument.RelatedManualModel)) return -1;

            // The existing link is found by master model and language ID; with no match the method
            // returns -1 rather than inserting.
            sql.Append("SELECT RTD_ID FROM TBL_RELATED");
            sql.Append(" WHERE RTD_MASMODEL = @MASMODEL");
            sql.Append(" AND RTD_LANGID = @LANGID");

            parms.Add("@MASMODEL", relatedDocument.RelatedMasterModel);
            parms.Add("@LANGID", relatedDocument.RelatedLangId);
            // One dictionary serves both statements. @RTDMODEL is referenced only by the UPDATE,
            // which is why the dictionary is filled once and never cleared between them.
            parms.Add("@RTDMODEL", relatedDocument.RelatedManualModel);

            dt = db.GetData(emaindexFilePath, sql.ToString(), parms);

            if (dt.Rows.Count == 0)
            {
                return -1;
            }

            try
            {
                // テーブル更新
                sql.Clear();
                // Every row with that master model and language gets the new manual model, not
                // just the first one found.
                sql.Append("UPDATE TBL_RELATED SET ");
                sql.Append("RTD_MANMODEL = @RTDMODEL ");
                sql.Append("WHERE RTD_MASMODEL = @MASMODEL AND RTD_LANGID = @LANGID");

                if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql.ToString(), parms))
                {
                    // The returned ID is the RTD_ID of the first row the SELECT returned.
                    return int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                // A thrown exception returns -2; a false result from the call returns 0 below.
                Console.WriteLine("DbDocumentManageInsert.InsertRelatedDocument: {0}", ex.ToString());
                return -2;
            }

            return 0;
        }

        public bool UpdateColumn<T>(string tableName, string keyColumn, int keyId, string columnName, T value,
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            bool res = false;
            string sql;
            DatabaseManager db = new DatabaseManager("");
            Dictionary<string, object> parms = new Dictionary<string, object>();

            string emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);

            // テーブル更新
            sql = string.Format("UPDATE {0} SET {1}=@SET_VALUE WHERE {2}={3}", tableName, columnName, keyColumn, keyId);

            parms.Add("@SET_VALUE", value);

            try
            {
                if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql, parms))
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from execution are printed and leave the result false; the path
                // lookup above sits outside the try.
                Console.WriteLine("DbDocumentManageUpdate.UpdateColumn: {0}", ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// For each TBL_MANUAL row whose cell at index 11 is nonzero, writes that value into
        /// updateColumn of tableName on the row whose keyColumn equals the manual row's cell at
        /// index 0. Returns the number of updates that reported success.
        /// </summary>
        public int UpdateTable(string tableName, string keyColumn, string updateColumn,
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            int cnt = 0;
            DataRow dr;
            DataTable dt;
            StringBuilder sql = new StringBuilder();
            DatabaseManager db = new DatabaseManager("");

            string emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);

            try
            {
                sql.Append("SELECT * FROM TBL_MANUAL");

                // Selects all columns, so positions 0 and 11 depend on the table's column order.
                dt = db.GetData(emaindexFilePath, sql.ToString(), null);

                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    dr = dt.Rows[row];
                    // The cast needs the cell to hold a boxed int. Any other type, including
                    // DBNull, throws InvalidCastException, which ends the loop and returns the
                    // count reached so far.
                    if ((int)dr[11] != 0)
                    {
                        // テーブル更新

                        sql.Clear();
                        sql.Append("UPDATE " + tableName + " ");
                        // Values are written straight into the SQL text, which is why null is
                        // passed for the parameter dictionary; for example, values 3 and 42 give
                        // "UPDATE T SET C=3 WHERE (K=42)".
                        sql.Append("SET " + updateColumn + "=" + dr[11].ToString() + " ");
                        sql.Append("WHERE (" + keyColumn + "=" + dr[0].ToString() + ")");

                        if (db.ExecuteNoneQueryWithTransaction(emaindexFilePath, sql.ToString(), (Dictionary<string, object>)null))
                        {
                            // A false result only skips the count for that row; the loop carries
                            // on.
                            cnt++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DbDocumentManageUpdate.UpdateTable: {0}", ex.ToString());
            }

            return cnt;
        }

        /// <summary>
        /// ドキュメント情報の更新
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="keyColumn">キーとなるカラム名</param>
        /// <param name="keyNum">キーとなるカラムの値</param>
        /// <param name="updateContents">更新したい値とカラムのリスト</param>
        /// <param name="getPathMode">emaindex.msqlの場所を探す方法</param>
        /// <returns>更新に成功した場合はtrue</returns>
        public bool UpdateRecord(string tableName,
                                string keyColumn,
                                string keyNum,
                                List<string> updateContents,
                                CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            StringBuilder sql = new StringBuilder();
            DatabaseManager db = new DatabaseManager("");
            Dictionary<string, object> parms = new Dictionary<string, object>();

            // A null or empty list returns false without touching the database.
            if (updateContents == null || updateContents.Count == 0) return false;

            try
            {
                sql.Append("UPDATE " + tableName + " ");
                // Each entry must be a complete "column=value" fragment, and the entries are
                // joined with ", ". For example, ["MAN_STAT=1","MAN_PRINT=0"] for TBL_MANUAL keyed
                // on MAN_ID gives "UPDATE TBL_MANUAL SET MAN_STAT=1, MAN_PRINT=0 WHERE
                // MAN_ID=@KeyNum".
                sql.Append("SET " + string.Join(", ", updateContents) + " ");
                sql.Append("WHERE " + keyColumn + "=@KeyNum");

                // The key is bound as a string parameter.
                parms.Add("@KeyNum", keyNum);
                
                // Unlike the other methods, this one chooses the database file through DbUpdate
                // with a DocumentDBAccessMode instead of a resolved path, and returns its boolean
                // result directly.
                return db.DbUpdate(sql.ToString(), parms, "", "", DbType.ENA_INDEX, getPathMode);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their type name and message and yield false.
                IxleRioUtility.WriteSqlErrorLog("{0} : {1}", ex.GetType().Name, ex.Message);
            }

            return false;
        }
    }
}
