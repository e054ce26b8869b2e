/*
 * Builds and maintains an aggregate SQLite search database that merges rows from each document's
 * own search sources into four shared tables. Ini creates the file and its tables when the manager
 * is constructed and the file is missing. For each eligible document, the TBL_TITLE, TBL_FIND and
 * TBL_INDICES rows are read and turned into parameterised insert statements by the Create…Sql
 * builders, then written through ExecuteNoneQueryWithTransaction. There are two ways to fill the
 * database: MigrationFx2AllDatabase empties every table and writes all eligible documents in one
 * batch, while DiffRegistDocument2Fx2AllDatabase adds only documents that lack a TBL_DOCMANAGE
 * row, one table per call. Both share the stored file path and exclusion list.
 */
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;

namespace IxleRio.Module.Db
{
    public class DbFindFx2AllManager
    {
        /// <summary>
        /// Set once by Ini. Every insert, delete and VACUUM in this class targets this file, while
        /// the source tables are read through DbType selectors instead.
        /// </summary>
        private string _dbFilePath = "";
        /// <summary>
        /// Collects the numbers of documents whose registration threw. Entries build up across
        /// calls on the same instance and are never removed.
        /// </summary>
        private List<String> _exceptionDocumentList = new List<string>();
        /// <summary>
        /// True only when Ini on this instance created the database file. An already existing file
        /// leaves it false, so CanMaigration then returns false.
        /// </summary>
        private bool _canFindAllDb;
        /// <summary>
        /// Caches the result of the most recent IsNotRegistrationDcoument call.
        /// </summary>
        private bool _isNotRegistrationDocument;
        /// <summary>
        /// Null until one of the two registration entry points runs. Both replace a null argument
        /// with an empty list before storing it here, so the Contains checks in the loops never see
        /// null.
        /// </summary>
        private List<string> _exclusionDocumentNoList;

        public DbFindFx2AllManager()
        {
            // Constructing the manager is enough to create the database file and its tables on
            // disk if they are missing.
            Ini();
        }

        private void Ini()
        {
            // Creation depends only on whether the file exists. An existing file is used as is,
            // with no check that the four tables are in it.
            _dbFilePath = IxleRioUtility.GetSydalixFx2AllDbFilePath();
            // 集約DBが存在していなければ、作成する
            if (!File.Exists(_dbFilePath))
            {
                DatabaseManager databaseManager = new DatabaseManager("");
                databaseManager.CreateDb(_dbFilePath);

                // 全コードのテーブル
                Dictionary<string, string> tblFindAllTableColumns = CrateTblFindAllTableColumns();

                // Each table definition is a column-name to SQL-type map. The FND_ columns must
                // stay in step with the column list in CreateInsertCodeSql.
                databaseManager.CreateTable(_dbFilePath, "TBL_ALLCODE", tblFindAllTableColumns, DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

                // 全テキストのテーブル
                Dictionary<string, string> tblAllTextTableColumns = CrateTblAllTextTableColumns();

                // TBL_ALLTEXT columns must stay in step with the insert in CreateInsertTextSql.
                databaseManager.CreateTable(_dbFilePath, "TBL_ALLTEXT", tblAllTextTableColumns, DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

                // 全コマンドのテーブル
                Dictionary<string, string> tblAllCmdTableColumns = CrateTblAllCmdTableColumns();

                // TBL_ALLCMD columns must stay in step with the insert in CreateInsertCmdSql.
                databaseManager.CreateTable(_dbFilePath, "TBL_ALLCMD", tblAllCmdTableColumns, DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

                // 集約登録文書番号管理のテーブル
                Dictionary<string, string> tblDocManagementTableColumns = CrateTblDocManagementTableColumns();
                // TBL_DOCMANAGE is created last. Its rows are what both registration paths check
                // to tell whether a document is already in the database.
                databaseManager.CreateTable(_dbFilePath, "TBL_DOCMANAGE", tblDocManagementTableColumns, DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

                _canFindAllDb = true;
            }
        }

        /// <summary>
        /// Columns for TBL_ALLCODE. FND_MANMODEL and FND_LANGCODE are filled from the document
        /// number and language code passed in, and the other columns are copied from a TBL_FIND
        /// row.
        /// </summary>
        private Dictionary<string, string> CrateTblFindAllTableColumns()
        {
            return new Dictionary<string, string> {
                {"FND_ID", "INTEGER PRIMARY KEY"},
                {"FND_MANMODEL", "TEXT"},
                {"FND_NAVID", "TEXT"},
                {"FND_HTML", "TEXT"},
                {"FND_HEAD", "TEXT"},
                {"FND_FILTER", "INTEGER"},
                {"FND_LDR", "INTEGER"},
                {"FND_FLCODE", "TEXT"},
                {"FND_FLTYPE", "TEXT"},
                {"FND_TEXT", "TEXT"},
                {"FND_VWCODE", "TEXT"},
                {"FND_OMDOCS", "TEXT"},
                {"FND_LANGCODE", "TEXT"}
            };
        }

        /// <summary>
        /// Columns for TBL_ALLTEXT. TTL_MANMODEL and TTL_LANGCODE come from the call arguments, and
        /// the rest come from a TBL_TITLE row.
        /// </summary>
        private Dictionary<string, string> CrateTblAllTextTableColumns()
        {
            return new Dictionary<string, string> {
                {"TTL_ID", "INTEGER PRIMARY KEY"},
                {"TTL_MANMODEL", "TEXT"},
                {"TTL_KIND", "INTEGER"},
                {"TTL_PRIDS", "TEXT"},
                {"TTL_FILTER", "INTEGER"},
                {"TTL_LDR", "INTEGER"},
                {"TTL_HDNAVID", "TEXT"},
                {"TTL_TXNAVID", "TEXT"},
                {"TTL_LNNAVIID", "TEXT"},
                {"TTL_VWHEAD", "TEXT"},
                {"TTL_HEAD", "TEXT"},
                {"TTL_TEXT", "TEXT"},
                {"TTL_OMDOCS", "TEXT"},
                    {"TTL_LANGCODE", "TEXT"}
            };
        }

        /// <summary>
        /// Columns for TBL_ALLCMD. IND_MANMODEL and IND_LANGCODE come from the call arguments, and
        /// the rest come from a TBL_INDICES row.
        /// </summary>
        private Dictionary<string, string> CrateTblAllCmdTableColumns()
        {
            return new Dictionary<string, string> {
                {"IND_ID", "INTEGER PRIMARY KEY"},
                {"IND_MANMODEL", "TEXT"},
                {"IND_LEVEL", "INTEGER"},
                {"IND_FILTER", "INTEGER"},
                {"IND_TEXT", "TEXT"},
                {"IND_FINDS", "TEXT"},
                {"IND_NAVID", "TEXT"},
                {"IND_TITLE", "TEXT"},
                {"IND_SHOW", "TEXT"},
                {"IND_DOC", "TEXT"},
                {"IND_LANGCODE", "TEXT"},
            };
        }

        /// <summary>
        /// One row per registered document, with the number stored in DMG_MANMODEL. Its presence is
        /// what makes the difference path skip a document.
        /// </summary>
        private Dictionary<string, string> CrateTblDocManagementTableColumns()
        {
            return new Dictionary<string, string> {
                {"DMG_ID", "INTEGER PRIMARY KEY"},
                {"DMG_MANMODEL", "TEXT"}
            };
        }

        /// <summary>
        /// 統合DBのパス
        /// </summary>
        /// <returns></returns>
        public string GetDbFindFx2AllFilePath()
        {
            return _dbFilePath;
        }

        /// <summary>
        /// 検索集約DB作成処理ができるかを判定する
        /// </summary>
        /// <returns>作成処理が可能ならtrueを返す</returns>
        public bool CanMaigration()
        {
            // Reflects only whether this instance created the file, not whether the database
            // currently holds any data.
            return _canFindAllDb;
        }

        /// <summary>
        /// 集約DBへの登録されていないドキュメント又は、方向幹書があるかを判定する
        /// </summary>
        /// <returns>未登録ドキュメントがあればtrueを返す</returns>
        public bool IsNotRegistrationDcoument()
        {
            try
            {
                // 大項目データのドキュメント番号取得
                string sql = "select * from TBL_MANUAL where MAN_DOCCL <> '100' order by MAN_ID;";
                DatabaseManager databaseManager = new DatabaseManager("");
                List<Dictionary<string, object>> countTblManualData = databaseManager.DbSelect(sql, null, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);

                // 検索集約データベースに登録された大項目ドキュメント番号取得
                sql = "select * from TBL_DOCMANAGE order by DMG_ID;";
                List<Dictionary<string, object>> countTblDocManagementData = databaseManager.DbSelect(sql, null, "", "", DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

                // 大項目数と検索集約書の登録数が不一致の場合は未登録とみなす
                _isNotRegistrationDocument = countTblManualData.Count != countTblDocManagementData.Count;
            }
            catch (Exception)
            {
                // Any exception, such as a failed select, is reported as nothing left to register
                // rather than passed to the caller.
                _isNotRegistrationDocument = false;
            }
            return _isNotRegistrationDocument;
        }

        /// <summary>
        /// 検索集約データベースのマイグレーション処理　※大容量版
        /// </summary>
        public void MigrationFx2AllDatabase(List<string> exclusionDocumentNoList)
        {
            if (exclusionDocumentNoList == null)
            {
                exclusionDocumentNoList = new List<string>();
            }
            // Stored so that GetMigrationSql can skip any document number in this list.
            _exclusionDocumentNoList = exclusionDocumentNoList;

            // 検索集約データベース全文書削除
            DeleteAllDocumentFx2Data();

            // 文書単位別検索集約テーブルに登録するSQLと値を作成する
            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();
            // Statements for every document pile up in these two lists and then run in a single
            // ExecuteMigrationSql call. Each builder adds one statement and one parameter
            // dictionary, so the two lists grow in step.
            GetMigrationSql(ref sqlList, ref parametersList);
            ExecuteMigrationSql(ref sqlList, ref parametersList);
        }

        /// <summary>
        /// 検索集約データベースのマイグレーション処理に必要なSQLと値を取得する　※大容量版
        /// </summary>
        /// <param name="sqlList">　SQL文字列</param>
        /// <param name="parametersList">　値</param>
        private void GetMigrationSql(ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            // 大項目指定番号一覧を取得する
            string sql = "select * from TBL_MANUAL order by MAN_ID;";
            DatabaseManager databaseManager = new DatabaseManager("");
            // Unlike IsNotRegistrationDcoument, this reads every TBL_MANUAL row. Help documents
            // and excluded numbers are filtered out inside the loop instead.
            List<Dictionary<string, object>> countTblManualData = databaseManager.DbSelect(sql, null, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);

            // 文書管理データを取得
            sql = "select * from TBL_DOCMANAGE order by DMG_ID;";
            List<Dictionary<string, object>> countTblDocManagementData = databaseManager.DbSelect(sql, null, "", "", DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

            foreach (Dictionary<string, object> row in countTblManualData)
            {
                string documentNumber = row["MAN_MODEL"].ToString();
                string langCode = IxleRioUtility.ConvertLanguageCode(IxleRioUtility.ConvertLanguageCodeFromLanguageId(row["MAN_LANGID"].ToString()));
                // Enum.Parse throws if MAN_DOCCL is neither a name nor a value of EnumDocType.
                // That call sits outside the per-document try, so such an exception ends the whole
                // build.
                string docType = row["MAN_DOCCL"].ToString();
                // ヘルプ文書ではない の場合は登録処理を行う
                if (EnumDocType.help != (EnumDocType)Enum.Parse(typeof(EnumDocType), docType) &&
                    !_exclusionDocumentNoList.Contains(documentNumber))
                {
                    // 検索集約データベースに未登録の場合のみ登録処理を行う
                    Dictionary<string, object> countTblDocManagement = countTblDocManagementData.Find(row2 => row2["DMG_ID"].ToString() == documentNumber);
                    // Only documents with no matching management row are built.
                    if (countTblDocManagement == null)
                    {
                        // These counts mark where this document's statements begin. For example,
                        // with 40 entries already queued, a failure after 15 more were added makes
                        // RemoveRange(40, 15) drop just those 15, so a half-built document never
                        // reaches the batch.
                        int sqlCount = sqlList.Count;
                        int parametersCount = parametersList.Count;
                        try
                        {
                            // FX-2.msql TBL_TITLE
                            GetInsertTextSqls(documentNumber, ref sqlList, ref parametersList, langCode);
                            // FX-2.msql TBL_FIND
                            GetInsertCodeSqls(documentNumber, ref sqlList, ref parametersList, langCode);
                            // FX-2.msql TBL_INDICES
                            GetInsertDmdSqls(documentNumber, ref sqlList, ref parametersList, langCode);
                            // 検索集約データベース登録文書番号管理テーブルのレコード
                            CreateInsertDocManagementSql(documentNumber, ref sqlList, ref parametersList);
                        }
                        catch (Exception e)
                        {
                            sqlList.RemoveRange(sqlCount, sqlList.Count - sqlCount);
                            parametersList.RemoveRange(parametersCount, parametersList.Count - parametersCount);
                            // The failed document is recorded and logged, and the loop moves on to
                            // the next manual row.
                            _exceptionDocumentList.Add(documentNumber);
                            Log.Logger.GetInstance().Application(CommonConstants.EnumLogType.ERROR, "", "DbFindFx2AllManager", "MigrationFx2AllDatabase"
                                , documentNumber, "検索集約データベースのマイグレーション処理", "処理失敗/スキップ", e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 検索集約データベースのマイグレーション処理を行う
        /// </summary>
        /// <param name="sqlList">SQL文字リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        private void ExecuteMigrationSql(ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            try
            {
                // Every queued statement for all documents runs in one call. On failure the error
                // is logged and rethrown to the caller of MigrationFx2AllDatabase.
                ExecuteNoneQueryWithTransaction(sqlList, parametersList);
            }
            catch (Exception e)
            {
                Log.Logger.GetInstance().Application(CommonConstants.EnumLogType.ERROR, "", "DbFindFx2AllManager", "MigrationFx2AllDatabase"
                    , "", "検索集約データベースのマイグレーション処理", "SQL実行時エラー", e);
                throw;
            }
        }

        /// <summary>
        /// 集約DBへの登録されていないドキュメント又は、方向幹書を登録する　※大容量版
        /// </summary>
        public void DiffRegistDocument2Fx2AllDatabase(List<string> exclusionDocumentNoList)
        {
            if (exclusionDocumentNoList == null)
            {
                exclusionDocumentNoList = new List<string>();
            }
            // Same null handling as MigrationFx2AllDatabase, but nothing is deleted first, so
            // documents already registered are left alone.
            _exclusionDocumentNoList = exclusionDocumentNoList;

            // 大項目指定番号一覧を取得する
            string sql = "select * from TBL_MANUAL order by MAN_ID;";
            DatabaseManager databaseManager = new DatabaseManager("");
            // Reads every manual row. The help type and the exclusion list are filtered inside the
            // loop, the same way as in GetMigrationSql.
            List<Dictionary<string, object>> countTblManualData = databaseManager.DbSelect(sql, null, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);

            // 文書管理データを取得
            sql = "select * from TBL_DOCMANAGE order by DMG_ID;";
            List<Dictionary<string, object>> countTblDocManagementData = databaseManager.DbSelect(sql, null, "", "", DbType.FINDALLFX2, CommonConstants.DocumentDBAccessMode.Auto);

            foreach (Dictionary<string, object> row in countTblManualData)
            {
                string documentNumber = row["MAN_MODEL"].ToString();
                string langCode = IxleRioUtility.ConvertLanguageCode(IxleRioUtility.ConvertLanguageCodeFromLanguageId(row["MAN_LANGID"].ToString()));
                string docType = row["MAN_DOCCL"].ToString();
                // ヘルプ文書ではない の場合は登録処理を行う
                if (EnumDocType.help != (EnumDocType)Enum.Parse(typeof(EnumDocType), docType) &&
                    !_exclusionDocumentNoList.Contains(documentNumber))
                {
                    //テーブル情報から、ヘルプ文書以外かつ登録してないものを未登録リストに入れる
                    Dictionary<string, object> countTblDocManagement = countTblDocManagementData.Find(row2 => row2["DMG_MANMODEL"].ToString() == documentNumber);
                    // Documents are matched against DMG_MANMODEL, the column DeleteDocumentFx2Data
                    // also deletes by. A document is registered only when no match is found.
                    if (countTblDocManagement == null)
                    {
                        // RegisterDocumentFx2Data writes each table in a separate call, and
                        // TBL_DOCMANAGE comes last. A document therefore gets its management row
                        // only after all three data tables were written. VACUUM runs after each
                        // registered document rather than once at the end, and its false result is
                        // ignored.
                        try
                        {
                            // 検索用テーブルに登録
                            RegisterDocumentFx2Data(documentNumber, langCode);
                            // dbファイルの最適化
                            DbVacuum();
                        }
                        catch (Exception e)
                        {
                            // The document stays without a management row, so it is picked up
                            // again on the next difference run. The loop continues with the next
                            // document.
                            _exceptionDocumentList.Add(documentNumber);
                            Log.Logger.GetInstance().Application(CommonConstants.EnumLogType.ERROR, "", "DbFindFx2AllManager", "DiffRegistDocument2Fx2AllDatabase"
                                , documentNumber, "未登録ドキュメントの検索集約データベースの処理", "処理失敗/スキップ", e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ドキュメントを検索集約のテーブルに登録
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="langCode">言語コード</param>
        public void RegisterDocumentFx2Data(string documentNumber, string langCode)
        {
            // Each Register… call builds its own lists and runs its own
            // ExecuteNoneQueryWithTransaction. If a later table throws, writes from the earlier
            // calls are not undone here.
            RegisterTblAllText(documentNumber, langCode);
            RegisterTblAllCode(documentNumber, langCode);
            RegisterTblAllCmd(documentNumber, langCode);
            RegisterTblDocManagement(documentNumber);
        }

        /// <summary>
        /// 全文テキストのテーブルに登録
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="langCode">言語コード</param>
        private void RegisterTblAllText(string documentNumber, string langCode)
        {
            // Fresh lists, so only this document's TBL_TITLE rows are executed in this call.
            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();
            // 「TBL_TITLE」テーブルから全てのレコードを取得
            GetInsertTextSqls(documentNumber, ref sqlList, ref parametersList, langCode);
            // 検索集約データベースに登録
            ExecuteNoneQueryWithTransaction(sqlList, parametersList);
        }

        /// <summary>
        /// 検索帳票のSQLパラメータ情報を取得
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        private void GetInsertTextSqls(string documentNumber, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, string langCode)
        {
            // 「TBL_TITLE」テーブルから全てのレコードを取得
            string sql = "select * from TBL_TITLE ORDER BY TTL_ID";
            DatabaseManager databaseManager = new DatabaseManager("");
            // Rows are queued in TTL_ID order, one insert per row.
            List<Dictionary<string, object>> list_row = databaseManager.DbSelect(sql, null, "", documentNumber, DbType.FINDFX2, CommonConstants.DocumentDBAccessMode.Auto);
            // A null or empty result is an error, unlike the TBL_FIND and TBL_INDICES sources. In
            // the migration path the exception skips the document, and in the difference path its
            // caller catches and logs it.
            if (list_row == null || list_row.Count == 0)
            {
                throw (new Exception("FX-2.msqlにTBL_TITLEデータなし"));
            }
            foreach (Dictionary<string, object> tblTextRowData in list_row)
            {
                CreateInsertTextSql(documentNumber, tblTextRowData, ref sqlList, ref parametersList, langCode);
            }
        }

        /// <summary>
        /// 全コードナビテーブルに登録
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="langCode">言語コード</param>
        private void RegisterTblAllCode(string documentNumber, string langCode)
        {
            // Fresh lists, so only this document's qualifying TBL_FIND rows are executed in this
            // call.
            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();
            //「TBL_FIND」テーブルから全てのレコードを取得
            GetInsertCodeSqls(documentNumber, ref sqlList, ref parametersList, langCode);
            // 検索集約データベースに登録
            ExecuteNoneQueryWithTransaction(sqlList, parametersList);
        }

        /// <summary>
        /// コードナビテーブル/コードリストテーブルの値と作成SQLを取得
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        private void GetInsertCodeSqls(string documentNumber, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, string langCode)
        {
            // 「TBL_FIND」テーブルから全てのレコードを取得
            string sql = "select * from TBL_FIND ORDER BY FND_ID";
            DatabaseManager databaseManager = new DatabaseManager("");
            // Rows whose FND_FILTER or FND_FLCODE text is empty are dropped before building. If
            // none remain, nothing is queued and no error is raised.
            List<Dictionary<string, object>> list_row = databaseManager.DbSelect(sql, null, "", documentNumber, DbType.FINDFX2, CommonConstants.DocumentDBAccessMode.Auto).FindAll(row =>
            {
                return row["FND_FILTER"].ToString() != "" && row["FND_FLCODE"].ToString() != "";
            });
            foreach (Dictionary<string, object> tblCodeRowData in list_row)
            {
                // The target table name is passed in, and only TBL_ALLCODE is used here.
                CreateInsertCodeSql(documentNumber, "TBL_ALLCODE", tblCodeRowData, ref sqlList, ref parametersList, langCode);
            }
        }

        /// <summary>
        /// 全ディレクトリマイマニテーブルに登録
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="langCode">言語コード</param>
        private void RegisterTblAllCmd(string documentNumber, string langCode)
        {
            // Fresh lists, so only this document's selected TBL_INDICES rows are executed in this
            // call.
            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();
            //「TBL_INDICES」テーブルから全てのレコードを取得
            GetInsertDmdSqls(documentNumber, ref sqlList, ref parametersList, langCode);
            // 検索集約データベースに登録
            ExecuteNoneQueryWithTransaction(sqlList, parametersList);
        }

        /// <summary>
        /// ディレクトリマイマニテーブル/ディレクトリマイマニリストテーブルの値と作成SQLを取得
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        private void GetInsertDmdSqls(string documentNumber, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, string langCode)
        {
            // 「TBL_INDICES」テーブルから全てのレコードを取得
            string sql = "select * from TBL_INDICES where IND_LEVEL=2 AND (IND_FILTER=2 OR IND_FILTER=3 OR IND_FILTER = 4) ORDER BY IND_ID";
            DatabaseManager databaseManager = new DatabaseManager("");

            // Only level-2 rows with IND_FILTER 2, 3 or 4 are copied, and they are read through
            // DbType.TOCS rather than FINDFX2. An empty result queues nothing and is not an error.
            List<Dictionary<string, object>> list_row = databaseManager.DbSelect(sql, null, "", documentNumber, DbType.TOCS, CommonConstants.DocumentDBAccessMode.Auto);
            foreach (Dictionary<string, object> tblCmdRowData in list_row)
            {
                CreateInsertCmdSql(documentNumber, tblCmdRowData, ref sqlList, ref parametersList, langCode);
            }
        }

        /// <summary>
        /// 文書管理テーブルに登録
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        private void RegisterTblDocManagement(string documentNumber)
        {
            // A single insert runs on its own here, after the three data tables in
            // RegisterDocumentFx2Data.
            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();
            //「INSERT」処理SQLを作成
            CreateInsertDocManagementSql(documentNumber, ref sqlList, ref parametersList);
            // 検索集約データベースに登録
            ExecuteNoneQueryWithTransaction(sqlList, parametersList);
        }

        /// <summary>
        /// 全文テキストテーブルに登録するインサートSQLを作成
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="tblTextRowData">1行のデータ情報</param>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        public void CreateInsertTextSql(string documentNumber, Dictionary<string, object> tblTextRowData, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, string langCode)
        {
            //SQL作成
            StringBuilder insertSql = new StringBuilder();
            // The SQL text is the same for every row, and only the parameter dictionary changes.
            // The column order matches TBL_ALLTEXT as created in Ini.
            insertSql.Append("insert into TBL_ALLTEXT ");
            insertSql.Append("(TTL_ID ,TTL_MANMODEL ,TTL_KIND ,TTL_PRIDS ,TTL_FILTER ,TTL_LDR ,TTL_HDNAVID ,TTL_TXNAVID ,TTL_LNNAVIID ,TTL_VWHEAD ,TTL_HEAD ,TTL_TEXT ,TTL_OMDOCS ,TTL_LANGCODE) ");
            insertSql.Append("values(@id ,@model ,@kind ,@prids ,@filter ,@ldr ,@hdnavId ,@txnavId ,@lnnavId ,@vmhead ,@head ,@text ,@omdocs ,@langcode); ");
            string sql = insertSql.ToString();
            sqlList.Add(sql);

            //パラメータ値
            Dictionary<string, object> parameterValus = new Dictionary<string, object>();
            // @id is null rather than the source TTL_ID, so source row ids are not copied into the
            // aggregate table.
            parameterValus.Add("@id", null);
            parameterValus.Add("@model", documentNumber);
            // Convert.ToInt32 throws on values that are not numeric. That fails the whole document
            // in either registration path.
            parameterValus.Add("@kind", Convert.ToInt32(tblTextRowData["TTL_KIND"]));
            parameterValus.Add("@prids", tblTextRowData["TTL_PRIDS"].ToString());
            parameterValus.Add("@filter", Convert.ToInt32(tblTextRowData["TTL_FILTER"]));
            parameterValus.Add("@ldr", Convert.ToInt32(tblTextRowData["TTL_LDR"]));
            parameterValus.Add("@hdnavId", tblTextRowData["TTL_HDNAVID"].ToString());
            parameterValus.Add("@txnavId", tblTextRowData["TTL_TXNAVID"].ToString());
            parameterValus.Add("@lnnavId", tblTextRowData["TTL_LNNAVIID"].ToString());
            parameterValus.Add("@vmhead", tblTextRowData["TTL_VWHEAD"].ToString());
            parameterValus.Add("@head", tblTextRowData["TTL_HEAD"].ToString());
            parameterValus.Add("@text", tblTextRowData["TTL_TEXT"].ToString());
            parameterValus.Add("@omdocs", tblTextRowData["TTL_OMDOCS"].ToString());
            // The language code comes from the caller, which converts it from the manual row's
            // MAN_LANGID, not from the source row.
            parameterValus.Add("@langcode", langCode);
            parametersList.Add(parameterValus);
        }

        /// <summary>
        /// 全コードナビテーブル/全コードリストテーブルに登録するインサートSQLを作成
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="tblCodeRowData">1行のデータ情報</param>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        public void CreateInsertCodeSql(string documentNumber, string tableName, Dictionary<string, object> tblCodeRowData, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, string langCode)
        {
            //SQL作成
            StringBuilder insertSql = new StringBuilder();
            // tableName is concatenated straight into the SQL text rather than bound as a
            // parameter.
            insertSql.Append("insert into " + tableName + " ");
            insertSql.Append("(FND_ID ,FND_MANMODEL ,FND_NAVID ,FND_HTML ,FND_HEAD ,FND_FILTER ,FND_LDR ,FND_FLCODE ,FND_FLTYPE ,FND_TEXT, FND_VWCODE,FND_OMDOCS,FND_LANGCODE) ");
            insertSql.Append("values(@id ,@model ,@naviId ,@html ,@head ,@filter ,@ldr ,@flcode ,@fltype ,@text,@vmcode,@omdocs,@langcode); ");
            string sql = insertSql.ToString();
            sqlList.Add(sql);

            //パラメータ値
            Dictionary<string, object> parameterValus = new Dictionary<string, object>();
            // As in the text insert, the source FND_ID is not copied.
            parameterValus.Add("@id", null);
            parameterValus.Add("@model", documentNumber);
            parameterValus.Add("@naviId", tblCodeRowData["FND_NAVID"].ToString());
            parameterValus.Add("@html", tblCodeRowData["FND_HTML"].ToString());
            parameterValus.Add("@head", tblCodeRowData["FND_HEAD"].ToString());
            parameterValus.Add("@filter", Convert.ToInt32(tblCodeRowData["FND_FILTER"]));
            parameterValus.Add("@ldr", Convert.ToInt32(tblCodeRowData["FND_LDR"]));
            parameterValus.Add("@flcode", tblCodeRowData["FND_FLCODE"].ToString());
            parameterValus.Add("@fltype", tblCodeRowData["FND_FLTYPE"].ToString());
            // Decodes five HTML entities in FND_TEXT only. &nbsp; becomes an ordinary space, and
            // any other entity is left as it is.
            string findText = tblCodeRowData["FND_TEXT"].ToString();
            findText = findText.Replace("&quot;", "\"");
            findText = findText.Replace("&lt;", "<");
            findText = findText.Replace("&gt;", ">");
            findText = findText.Replace("&nbsp;", " ");
            // &amp; is replaced last so that escaped entities decode only one level. For example,
            // "&amp;lt;" does not match "&lt;" in the earlier step and ends up as the literal text
            // "&lt;", not "<".
            findText = findText.Replace("&amp;", "&");
            parameterValus.Add("@text", findText);
            // The @vmcode parameter carries the FND_VWCODE column.
            parameterValus.Add("@vmcode", tblCodeRowData["FND_VWCODE"].ToString());
            parameterValus.Add("@omdocs", tblCodeRowData["FND_OMDOCS"].ToString());
            parameterValus.Add("@langcode", langCode);
            parametersList.Add(parameterValus);
        }

        /// <summary>
        ///全ディレクトリマイマニテーブル/全ディレクトリマイマニリストテーブルに登録するインサートSQLを作成
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <param name="tblCmdRowData">1行のデータ情報</param>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        public void CreateInsertCmdSql(string documentNumber, Dictionary<string, object> tblCmdRowData, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, string langCode)
        {
            //SQL作成
            StringBuilder insertSql = new StringBuilder();
            // The column order matches TBL_ALLCMD as created in Ini.
            insertSql.Append("insert into TBL_ALLCMD ");
            insertSql.Append("(IND_ID ,IND_MANMODEL ,IND_LEVEL, IND_FILTER ,IND_TEXT ,IND_FINDS ,IND_NAVID ,IND_TITLE ,IND_SHOW ,IND_DOC ,IND_LANGCODE) ");
            insertSql.Append("values(@id ,@model ,@level ,@filter ,@text ,@finds ,@navid,@title ,@show ,@doc,@langcode); ");
            string sql = insertSql.ToString();
            sqlList.Add(sql);

            //パラメータ値
            Dictionary<string, object> parameterValus = new Dictionary<string, object>();
            parameterValus.Add("@id", null);
            parameterValus.Add("@model", documentNumber);
            // When called from GetInsertDmdSqls, the query guarantees @level is 2 and @filter is
            // 2, 3 or 4. Both values are still copied from the row rather than fixed.
            parameterValus.Add("@level", Convert.ToInt32(tblCmdRowData["IND_LEVEL"]));
            parameterValus.Add("@filter", Convert.ToInt32(tblCmdRowData["IND_FILTER"]));
            parameterValus.Add("@text", tblCmdRowData["IND_TEXT"].ToString());
            parameterValus.Add("@finds", tblCmdRowData["IND_FINDS"].ToString());
            parameterValus.Add("@navid", tblCmdRowData["IND_NAVID"].ToString());
            parameterValus.Add("@title", tblCmdRowData["IND_TITLE"].ToString());
            parameterValus.Add("@show", tblCmdRowData["IND_SHOW"].ToString());
            parameterValus.Add("@doc", tblCmdRowData["IND_DOC"].ToString());
            parameterValus.Add("@langcode", langCode);
            parametersList.Add(parameterValus);
        }

        /// <summary>
        /// 検索集約データベース登録文書番号管理テーブルに登録するインサートSQLを作成
        /// </summary>
        /// <param name="sqlList">SQL文リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        public void CreateInsertDocManagementSql(string documentNumber, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            //SQL作成
            StringBuilder insertSql = new StringBuilder();
            // One row per document. DMG_ID is left to the database, and only the document number
            // is stored.
            insertSql.Append("insert into TBL_DOCMANAGE ");
            insertSql.Append("(DMG_ID ,DMG_MANMODEL ) ");
            insertSql.Append("values(@id ,@model ); ");
            string sql = insertSql.ToString();
            sqlList.Add(sql);

            //パラメータ値
            Dictionary<string, object> parameterValus = new Dictionary<string, object>();
            // As in the other builders, @id is null.
            parameterValus.Add("@id", null);
            parameterValus.Add("@model", documentNumber);
            parametersList.Add(parameterValus);
        }

        /// <summary>
        /// ドキュメント番号指定で検索集約データベースのDELETE処理を行う
        /// </summary>
        /// <param name="documentNumber">文書番号</param>
        /// <returns></returns>
        public bool DeleteDocumentFx2Data(string documentNumber)
        {
            // Deletes one document's rows from each aggregate table by its MANMODEL column, all in
            // one call. The same dictionary object is supplied for every statement.
            List<string> sqlList = new List<string>();
            sqlList.Add("delete from TBL_ALLCODE where FND_MANMODEL = @DocNumber;");
            sqlList.Add("delete from TBL_ALLTEXT where TTL_MANMODEL = @DocNumber;");
            sqlList.Add("delete from TBL_ALLCMD where IND_MANMODEL = @DocNumber;");
            sqlList.Add("delete from TBL_DOCMANAGE where DMG_MANMODEL = @DocNumber;");

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@DocNumber", documentNumber);
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();
            parametersList.Add(param);
            parametersList.Add(param);
            parametersList.Add(param);
            parametersList.Add(param);
            parametersList.Add(param);

            // Any failure comes out of here as an exception, so the true return value only means
            // the delete did not throw.
            ExecuteNoneQueryWithTransaction(sqlList, parametersList);
            // VACUUM 処理の実行
            DbVacuum();
            return true;
        }

        /// <summary>
        /// Empties all four tables in one call, with null in place of parameters and no VACUUM
        /// afterwards.
        /// </summary>
        public void DeleteAllDocumentFx2Data()
        {
            List<string> sqlList = new List<string>();
            sqlList.Add("delete from TBL_ALLCODE;");
            sqlList.Add("delete from TBL_ALLTEXT;");
            sqlList.Add("delete from TBL_ALLCMD;");
            sqlList.Add("delete from TBL_DOCMANAGE;");

            List<Dictionary<string, object>> parametersLists = new List<Dictionary<string, object>>();
            parametersLists.Add(null);
            parametersLists.Add(null);
            parametersLists.Add(null);
            parametersLists.Add(null);
            parametersLists.Add(null);

            ExecuteNoneQueryWithTransaction(sqlList, parametersLists);
        }

        /// <summary>
        ///検索集約データベースの操作（登録/更新/削除）
        /// </summary>
        /// <param name="sqlList">SQL文字リスト</param>
        /// <param name="parametersList">SQLパラメータリスト</param>
        public void ExecuteNoneQueryWithTransaction(List<string> sqlList, List<Dictionary<string, object>> parametersList)
        {
            // Every write in this class goes through here with _dbFilePath. Any failure is
            // rethrown as a plain Exception carrying only the original message, so callers never
            // see the original exception type.
            DatabaseManager databaseManager = new DatabaseManager("");
            String dbPath = _dbFilePath;
            try
            {
                databaseManager.ExecuteNoneQueryWithTransaction(dbPath, sqlList, parametersList);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// SQLiteのVACUUM処理
        /// </summary>
        public bool DbVacuum()
        {
            //VACUUM処理　クエリ文作成
            string sqlVacuum = "VACUUM";
            // Passes the single VACUUM statement to an overload that takes one SQL string and null
            // parameters. Any failure returns false instead of throwing.
            DatabaseManager databaseManager = new DatabaseManager("");
            String dbPath = _dbFilePath;
            try
            {
                //VACUUM処理
                databaseManager.ExecuteNoneQueryWithTransaction(dbPath, sqlVacuum, null);
            }
            catch (Exception) { return false; }
            return true;
        }
    }
}
