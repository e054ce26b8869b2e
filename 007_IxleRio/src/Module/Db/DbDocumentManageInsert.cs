/*
 * Writes document index records into the index database through DatabaseManager: manuals, masters,
 * series, categories, joins, illustrations, related-document links, category names and the version
 * row. Every method that touches the database creates its own DatabaseManager, resolves the
 * database path with IxleRioUtility.GetEmaindexFilePath when no path is passed, and runs a
 * statement that is mostly parameterized. New keys are read from the first cell of the table that
 * InsertGetRowid returns. Most insert methods share one set of return codes: -1 for missing input,
 * -2 when an exception is caught and logged, 0 when no key came back, and otherwise the new key.
 * The only instance state is the viewer version and the reserved values that InsertDbVersion
 * writes into TBL_VERSION, so their setters must be called before it. InitializeSydalixIndexDb
 * uses InsertDbVersion as a gate and applies its column and table additions only when the version
 * row is created or raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;

using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.XML;
using IxleRio.Module.Db;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// Apart from the TBL_VERSION values below, the class holds no state, so one instance can serve
    /// many inserts. A new instance starts with viewer version 0, reserved integers of 0 and
    /// reserved strings of "0".
    /// </summary>
    public class DbDocumentManageInsert
    {
        private const int ConstReserverInt = 0;
        /// <summary>
        /// Passed to DatabaseManager's constructor by several methods; it is the same empty value
        /// that the other methods pass as string.Empty.
        /// </summary>
        private const string ConstReserverStr = "";
        /// <summary>
        /// Set by InsertDbVersion just before it writes a version row, and read back only through
        /// GetViewerVersion.
        /// </summary>
        private int _viewerVersion = 0;
        /// <summary>
        /// The reserved integers are written into VER_RSVI1 to VER_RSVI4 only when InsertDbVersion
        /// creates the first TBL_VERSION row. An update leaves those columns as they are, so these
        /// values must be set before that first call.
        /// </summary>
        private int _reserverInt1 = 0;
        private int _reserverInt2 = 0;
        private int _reserverInt3 = 0;
        private int _reserverInt4 = 0;
        /// <summary>
        /// The reserved strings start as "0", not as empty strings. If a caller later sets null, it
        /// is stored as an empty string because InsertDbVersion applies ?? string.Empty.
        /// </summary>
        private string _reserverStr1 = "0";
        private string _reserverStr2 = "0";

        /// <summary>
        /// Applies the schema additions tied to database version 5. They run only when
        /// InsertDbVersion(5, ...) returns true. That happens when TBL_VERSION was empty and the
        /// insert reported success, or when the stored VERSION is below 5 and the update reported
        /// success. Example: stored 4 → updated to 5 → columns and table are added; on the next
        /// call the stored value is 5, so the whole block is skipped.
        /// </summary>
        public void InitializeSydalixIndexDb()
        {
            DatabaseManager databaseManager = new DatabaseManager(ConstReserverStr);

            // The second argument becomes VER_VIEW in the row that is written or updated; on any
            // false result, including an exception inside InsertDbVersion, nothing below runs.
            if (InsertDbVersion(5, 20000000, CommonConstants.DataAccessMode.AutoPath) == true)
            {
                // Each AddColumn call passes the column's SQL type and a default value: 0 or 1 for
                // the INTEGER columns and an empty string for MAN_CHANGECODE. The console line is
                // written only when the call returns true, so a false result produces no output.
                string tableName = "TBL_MANUAL";
                if (databaseManager.AddColumn<int>(tableName, "MAN_MOVIE", "INTEGER", 0, true) == true)
                {
                    Console.WriteLine("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_MOVIE");
                }
                if (databaseManager.AddColumn<string>(tableName, "MAN_CHANGECODE", "TEXT", string.Empty, false) == true)
                {
                    Console.WriteLine("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_CHANGECODE");
                }
                // MAN_VISIBLED is the only INTEGER column here that is added with a default of 1
                // instead of 0.
                if (databaseManager.AddColumn<int>(tableName, "MAN_VISIBLED", "INTEGER", 1, true) == true)
                {
                    Console.WriteLine("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_VISIBLED");
                }
                if (databaseManager.AddColumn<int>(tableName, "MAN_DISCONTINUED", "INTEGER", 0, true) == true)
                {
                    Console.WriteLine("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_DISCONTINUED");
                }
                if (databaseManager.AddColumn<int>(tableName, "MAN_PRINT", "INTEGER", 0, true) == true)
                {
                    Console.WriteLine("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_PRINT");
                }

                //Version5.0 ref-22-0023 TBL_RELATED table update
                Dictionary<string, string> columns = new Dictionary<string, string>();
                // The map is handed to CreateTable as column name → SQL type. Because RTD_ID is an
                // INTEGER PRIMARY KEY, the inserts below can pass NULL for it and get a generated
                // key back.
                columns.Add("RTD_ID", "INTEGER PRIMARY KEY");
                columns.Add("RTD_MASMODEL", "TEXT");
                columns.Add("RTD_LANGID", "INTEGER");
                columns.Add("RTD_MANMODEL", "TEXT");

                if(databaseManager.CreateTable("TBL_RELATED", columns) == true)
                {
                    // string.Join over the dictionary prints each KeyValuePair, e.g. "[RTD_ID,
                    // INTEGER PRIMARY KEY],[RTD_MASMODEL, TEXT],...".
                    Console.WriteLine("DbDocumentManageInsert.InitializeSydalixIndexDb.CreateTable([{0}]({1}))", "TBL_RELATED", string.Join(",", columns));
                }
            }
        }

        /// <summary>
        /// マニュアルテーブルを登録
        /// </summary>
        /// <param name="documentInfo">マニュアル情報</param>
        /// <returns>挿入キー</returns>
        public int InsertDocument(DocumentEntity documentInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool isHelpDocument = false)
        {
            // Return codes: -1 for a null entity, -3 when a TBL_MANUAL row with the same MAN_MODEL
            // already exists, -2 for any exception (logged to the console), 0 when the insert
            // returned no row, and otherwise the new row id.
            int retValue = 0;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            if (null == documentInfo)
            {
                return -1;
            }

            try
            {
                // Duplicates are detected by MAN_MODEL alone. SELECT * is used only to count
                // matches, so no other column decides whether a manual is new.
                query.Append("SELECT * FROM TBL_MANUAL ");
                query.Append("WHERE MAN_MODEL = @ManualModel");
                parameter.Add("@ManualModel", documentInfo.ManualModel);

                // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    // The resolved path is stored back into the argument so that the duplicate
                    // check and the insert both use the same database file.
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }
                dt = dbManager.GetData(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count != 0)
                {
                    // This return is inside the try and comes before any insert, so an existing
                    // model never gets a second row.
                    return -3;
                }

                // VALUES has no column list, so TBL_MANUAL must have exactly these 33 columns in
                // this order, including the five at the end that InitializeSydalixIndexDb adds. If
                // the count differs, the statement throws and the method returns -2.
                query.Clear();
                query.Append("INSERT INTO TBL_MANUAL VALUES");
                query.Append("(");
                // Passing NULL for the INTEGER PRIMARY KEY lets the database generate the id that
                // InsertGetRowid hands back.
                query.Append("NULL,");                              //ID INTEGER PRIMARY KEY
                query.Append("@ManualStat,");                       //,MAN_STATUS INTEGER
                query.Append("@ManualFPath,");                      //,MAN_FPATH TEXT
                query.Append("@ManualFTimex,");                     //,MAN_FTIMEX TEXT
                query.Append("@ManualUpdate,");                     //,MAN_UPDATE INTEGER
                query.Append("@ManualNmb,");                        //,MAN_NMB TEXT
                query.Append("@ManualModel,");                      //,MAN_MODEL TEXT
                query.Append("@ManualVer,");                        //,MAN_VER TEXT
                query.Append("@ManualDisplay,");                    //,MAN_DISPLAY INTEGER
                query.Append("@ManualLang,");                       //,MAN_LANG TEXT
                query.Append("@ManualLangId,");                     //,MAN_LANGID INTEGER
                query.Append("@ManualTitle,");                      //,MAN_TITLE TEXT
                query.Append("@ManualBook,");                       //,MAN_BOOK TEXT
                query.Append("@ManualHnmb,");                       //,MAN_HNMB TEXT
                query.Append("@ManualMaked,");                      //,MAN_MAKED INTEGER
                query.Append("@ManualGener,");                      //,MAN_GENER INTEGER
                query.Append("@ManualAuther,");                     //,MAN_AUTHER INTEGER
                query.Append("@ManualDoccl,");                      //,MAN_DOCCL INTEGER
                query.Append("@ManualMedia,");                      //,MAN_MEDIA INTEGER
                query.Append("@ManualIssueY,");                     //,MAN_ISSUEY INTEGER
                query.Append("@ManualIssueM,");                     //,MAN_ISSUEM INTEGER
                query.Append("@ManualAttVer,");                     //,MAN_ATTVER TEXT 
                query.Append("@MAN_RSVI1,");                        //,MAN_RSVI1 INTEGER
                query.Append("@MAN_RSVI2,");                        //,MAN_RSVI2 INTEGER
                query.Append("@MAN_RSVI3,");                        //,MAN_RSVI3 INTEGER
                query.Append("@MAN_RSVS1,");                        //,MAN_RSVS1 TEXT
                query.Append("@MAN_RSVS2,");                        //,MAN_RSVS2 TEXT
                query.Append("@MAN_RSVS3,");                        //,MAN_RSVS3 TEXT
                query.Append("@ManualMovie,");                      //,MAN_MOVIE INTEGER
                query.Append("@ManualChangeCode,");                 //,MAN_CHANGECODE TEXT
                query.Append("@ManualVisibled,");                   //,MAN_VISIBLED INTEGER
                query.Append("@ManualDiscontinued,");               //MAN_DISCONTINUED INTEGER
                query.Append("@ManualPrint");                       //,MAN_PRINT INTEGER
                query.Append(")");

                // The map must be cleared before reuse: Dictionary.Add throws on a repeated key,
                // and @ManualModel was already added for the SELECT.
                parameter.Clear();
                parameter.Add("@ManualStat", documentInfo.ManualStat);
                parameter.Add("@ManualFPath", documentInfo.ManualFPath);
                parameter.Add("@ManualFTimex", documentInfo.ManualFTimex);
                parameter.Add("@ManualUpdate", documentInfo.ManualUpdate);
                parameter.Add("@ManualNmb", documentInfo.ManualNmb);
                parameter.Add("@ManualModel", documentInfo.ManualModel);
                parameter.Add("@ManualVer", documentInfo.ManualVer);
                parameter.Add("@ManualDisplay", documentInfo.ManualDisplay);
                parameter.Add("@ManualLang", documentInfo.ManualLang);
                parameter.Add("@ManualLangId", documentInfo.ManualLangId);
                parameter.Add("@ManualTitle", documentInfo.ManualTitle);
                parameter.Add("@ManualBook", documentInfo.ManualBook);
                parameter.Add("@ManualHnmb", documentInfo.ManualHnmb);
                parameter.Add("@ManualMaked", documentInfo.ManualMaked);
                parameter.Add("@ManualGener", documentInfo.ManualGener);
                parameter.Add("@ManualAuther", documentInfo.ManualAuther);
                // For help documents MAN_DOCCL is set to 100 regardless of ManualDoccl.
                // InsertSelectSeries and InsertCategory apply the same override to their DOCCL
                // columns; InsertJoin and InsertIllusts do not.
                if (isHelpDocument)
                {
                    parameter.Add("@ManualDoccl", 100);
                }
                else
                {
                    parameter.Add("@ManualDoccl", documentInfo.ManualDoccl);
                }
                parameter.Add("@ManualMedia", documentInfo.ManualMedia);
                parameter.Add("@ManualIssueY", documentInfo.ManualIssueY);
                parameter.Add("@ManualIssueM", documentInfo.ManualIssueM);
                parameter.Add("@ManualAttVer", documentInfo.ManualAttVer);
                // The reserved integer columns are always 0 and RSVS2 and RSVS3 are always empty,
                // while RSVS1 stores DocumentSize.
                parameter.Add("@MAN_RSVI1", 0);
                parameter.Add("@MAN_RSVI2", 0);
                parameter.Add("@MAN_RSVI3", 0);
                parameter.Add("@MAN_RSVS1", documentInfo.DocumentSize);
                parameter.Add("@MAN_RSVS2", "");
                parameter.Add("@MAN_RSVS3", "");
                parameter.Add("@ManualMovie", documentInfo.ManualMovie);
                parameter.Add("@ManualChangeCode", documentInfo.ManualChangeCode);
                parameter.Add("@ManualVisibled", documentInfo.ManualVisibled);
                parameter.Add("@ManualDiscontinued", documentInfo.ManualDiscontinued);
                parameter.Add("@ManualPrint", documentInfo.ManualPrint);
                // The first cell of the returned table holds the new key. int.Parse on its text
                // throws for an empty, non-numeric or over-large value (for example one above
                // 2147483647), and the catch then turns that into -2.
                dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count > 0)
                {
                    retValue = int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                // Failures are only written to the console, so the caller sees nothing but -2.
                Console.WriteLine("DbDocumentManageInsert.InsertDocument: {0}", e.ToString());
                retValue = -2;
            }

            return (retValue);
        }

        /// <summary>
        /// TBL_VERSIONテーブルを登録
        /// </summary>
        /// <param name="dbVersion">DBのバージョン</param>
        /// <param name="viewerVersion">ビュワーのバージョン</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool InsertDbVersion(int dbVersion, int viewerVersion, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Returns true only when the insert or update reports success. It returns false when
            // the stored VERSION is equal or higher, when the write reports failure, or on any
            // exception.
            bool retValue = false;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            // Computed once as a Unix time in seconds, as set by the TimeScale argument, and
            // written to VER_UPDATE by both the insert and the update.
            long unixTimestamp = IxleRioUtility.ToUnixTime(DateTime.Now, CommonConstants.TimeScale.Seconds);
            try
            {
                // Only Rows[0] is read later, so any further rows in TBL_VERSION have no effect on
                // the decision.
                query.AppendLine("SELECT * FROM TBL_VERSION");
                dt = dbManager.GetData(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString());
                if (dt.Rows.Count == 0)
                {
                    // The table is empty, so the first version row is written. Its four reserved
                    // integers and two reserved strings come from this instance's fields.
                    SetViewerVersion(viewerVersion);
                    query.Clear();
                    query.Append("INSERT INTO TBL_VERSION VALUES(");
                    // The integers are formatted straight into the SQL text; as ints they can only
                    // produce digits and a minus sign. The two strings are passed as parameters
                    // instead.
                    query.Append(string.Format("{0},", dbVersion));//VERSION          INTEGER
                    query.Append(string.Format("{0},", unixTimestamp));//VER_UPDATE       INTEGER
                    query.Append(string.Format("{0},", viewerVersion));//VER_VIEW         INTEGER
                    query.Append(string.Format("{0},", GetReserverInt1()));//VER_RSVI1         INTEGER
                    query.Append(string.Format("{0},", GetReserverInt2()));//VER_RSVI2         INTEGER
                    query.Append(string.Format("{0},", GetReserverInt3()));//VER_RSVI3         INTEGER
                    query.Append(string.Format("{0},", GetReserverInt4()));//VER_RSVI4         INTEGER
                    query.Append("@ReserverStr1," );//VER_RSVS1         TEXT
                    query.Append("@ReserverStr2)" );//VER_RSVS2         TEXT
                    parameter.Add("@ReserverStr1", GetReserverStr1() ?? string.Empty);
                    parameter.Add("@ReserverStr2", GetReserverStr2() ?? string.Empty);

                    retValue = dbManager.ExecuteNoneQueryWithTransaction(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString(), parameter);
                }
                else
                {
                    // Columns are read by position: 0 is VERSION and 2 is VER_VIEW, matching the
                    // order of the INSERT above. A NULL or non-numeric cell makes int.Parse throw,
                    // and the method returns false through the catch.
                    int dbData = int.Parse(dt.Rows[0][0].ToString());
                    int viewerData = int.Parse(dt.Rows[0][2].ToString());
                    // Only a strictly higher dbVersion is written. Example: stored 5 and requested
                    // 5 → false with no write; requested 6 → update.
                    if (dbVersion <= dbData)
                    {
                        retValue = false;
                    }
                    else
                    {
                        SetViewerVersion(viewerVersion);
                        query.Clear();
                        // The row is found by its old VER_VIEW value, so any other row with that
                        // value is changed too. The update does not touch the reserved columns.
                        query.Append(string.Format("UPDATE TBL_VERSION SET VERSION={0}, VER_UPDATE={1}, VER_VIEW={2} WHERE VER_VIEW={3}",
                            dbVersion, unixTimestamp, viewerVersion, viewerData));

                        // null is passed as the parameter map because every value is already in
                        // the SQL text.
                        retValue = dbManager.ExecuteNoneQueryWithTransaction(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString(), null);
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception returns false, the same result as "no upgrade", so callers such as
                // InitializeSydalixIndexDb also skip their schema work on errors.
                Console.WriteLine("DbDocumentManageInsert.InsertDbVersion: {0}", e.ToString());
                return (false);
            }

            return (retValue);
        }

        /// <summary>
        /// TBL_MASTERテーブルを登録
        /// </summary>
        /// <param name="master">マスターの情報</param>
        /// <returns>挿入キー</returns>
        public int InsertMastaDocument(MasterDocumentEntity master, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Returns -1 for null and -2 on an exception. If another row has the same MAS_MODEL it
            // returns that row's id; otherwise it returns the new row id, or 0 if none came back.
            // Repeated calls with the same model therefore reuse one row instead of inserting
            // again.
            int retValue = 0;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            if (null == master)
            {
                return -1;
            }

            try
            {
                query.Append("SELECT MAS_ID FROM TBL_MASTER");

                // 追加するマスター(＝引数)はまだ、TBL_MASTERに登録されていない想定なので、本来の人に伝えたい文書番号が
                // get Idの部分でかぶることはない。なので処理追加
                query.Append(" WHERE ((MAS_ID <> @MasterId)");
                // Excluding the row whose MAS_ID equals master.MasterId and sorting ascending
                // gives the smallest other matching id. Example: rows 3 and 7 both have model M1;
                // MasterId 0 → 3, MasterId 3 → 7.
                query.Append(" AND (MAS_MODEL = @DocumentNoModel))");
                query.Append(" ORDER BY MAS_ID ASC");
                parameter.Add("@MasterId", master.MasterId);
                parameter.Add("@DocumentNoModel", master.DocumentNoModel);

                // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }
                dt = dbManager.GetData(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count > 0)
                {
                    // An existing row takes priority: nothing is inserted and its id is returned.
                    retValue = int.Parse(dt.Rows[0][0].ToString());
                }
                else
                {
                    // Only the model, master number and creation time come from the entity.
                    // MasterId is not written, because the key is generated from the NULL below.
                    query.Clear();
                    query.Append("INSERT INTO TBL_MASTER VALUES");
                    query.Append("(");
                    query.Append("NULL,");                              //ID INTEGER PRIMARY KEY
                    query.Append("@DocumentNoModel,");                  //,MAS_MODEL TEXT 
                    query.Append("@DocumentNoMaster,");                 //,MAS_MASTER TEXT 
                    query.Append("@MakedTimeUnix,");                    //,MAS_MAKED INTEGER
                    query.Append("@RSVI,");                             //,MAS_RSVI INTEGER
                    query.Append("@RSVS");                              //,MAS_RSVS TEXT 
                    query.Append(")");

                    // The map is cleared because @DocumentNoModel was already added for the
                    // SELECT, and adding it again would throw.
                    parameter.Clear();
                    parameter.Add("@DocumentNoModel", master.DocumentNoModel);
                    parameter.Add("@DocumentNoMaster", master.DocumentNoMaster);
                    parameter.Add("@MakedTimeUnix", master.MakedTimeUnix);
                    parameter.Add("@RSVI", 0);
                    parameter.Add("@RSVS", "");
                    dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);
                    if (dt.Rows.Count > 0)
                    {
                        retValue = int.Parse(dt.Rows[0][0].ToString());
                    }
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertMastaDocument: {0}", e.ToString());
                retValue = -2;
            }

            return (retValue);
        }

        /// <summary>
        /// TBL_NAMESに列挙カテゴリ名称を挿入する。
        /// </summary>
        /// <param name="categoryName">挿入するカテゴリ</param>
        /// <returns>挿入キー</returns>
        public int InsertCatgoryName(string categoryName, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Returns -1 for a null, empty or whitespace name and the new NAM_ID on success, or 0
            // if no row came back. It returns -2 both when GetCategoryId finds the name (id > 0)
            // and when an exception occurs, so a caller cannot tell a duplicate from an error.
            DatabaseManager dbManager = new DatabaseManager(ConstReserverStr);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(categoryName))
            {
                return -1;
            }

            // 挿入するカテゴリ名が既に存在している場合もエラー
            if (GetCategoryId(categoryName, dataAccessMode) > 0)
            {
                return -2;
            }

            try
            {
                // The row is written as (NULL, name): the id is generated and the name is stored
                // exactly as given, without trimming.
                query.Append("INSERT INTO TBL_NAMES VALUES(");
                query.Append("NULL,");
                query.Append("@CategoryName)");
                parameter.Add("@CategoryName", categoryName);
                dt = dbManager.InsertGetRowid(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString(), parameter);

                if (dt.Rows.Count > 0)
                {
                    return int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertCatgoryName: {0}", e.ToString());
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// すべてのカテゴリ名称を取得する。
        /// </summary>
        /// <returns>カテゴリIDとカテゴリ名称の辞書</returns>
        public Dictionary<int, string> GetCategoryNames()
        {
            // Reads all category rows through DbSelect with DbType.ENA_INDEX and
            // DocumentDBAccessMode.Auto, instead of the explicit file path the other methods use.
            // Returns an empty dictionary when there are no rows or the query throws.
            string query;
            DatabaseManager dbManager = new DatabaseManager(ConstReserverStr);
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
            Dictionary<int, string> categoryNames = new Dictionary<int, string>();

            try
            {
                query = "SELECT NAM_ID, NAM_NAME FROM TBL_NAMES";

                result = dbManager.DbSelect(query, parameter, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);
                foreach (Dictionary<string, object> item in result)
                {
                    // Dictionary.Add throws on a repeated NAM_ID. The catch then logs through
                    // WriteSqlErrorLog and returns the entries added up to that point.
                    categoryNames.Add(Convert.ToInt32(item["NAM_ID"]), item["NAM_NAME"].ToString());
                }
            }
            catch (System.Exception e)
            {
                IxleRioUtility.WriteSqlErrorLog("{0} : {1}", e.GetType().Name, e.Message);
            }

            return categoryNames;
        }

        /// <summary>
        /// 指定したカテゴリ名称が存在するか取得する。
        /// </summary>
        /// <param name="categoryName">カテゴリ名称</param>
        /// <returns></returns>
        public int GetCategoryId(string  categoryName, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Returns the NAM_ID of the first row whose NAM_NAME matches, 0 when none matches, -1
            // for a null, empty or whitespace name, and -2 on an exception.
            DatabaseManager dbManager = new DatabaseManager(ConstReserverStr);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(categoryName))
            {
                return -1;
            }

            // Each listed character gets a '$' prefix, the ESCAPE character declared in the query,
            // so LIKE treats % and _ as literal text. With no wildcard left, the pattern must
            // match the whole name. '$' is doubled first; doing it later would also double the '$'
            // signs added by the other replacements. Example: "50%_a$b" becomes "50$%$_a$$b".
            StringBuilder Keyword = new StringBuilder(categoryName);
            Keyword.Replace("$", "$$");
            Keyword.Replace("%", "$%");
            Keyword.Replace("_", "$_");
            //--2019/04
            Keyword.Replace("”", "$”");
            Keyword.Replace("’", "$’");
            Keyword.Replace("-", "$-");
            Keyword.Replace(",", "$,");
            Keyword.Replace("&", "$&");
            Keyword.Replace("+", "$+");
            Keyword.Replace("/", "$/");
            Keyword.Replace("|", "$|"); 

            Keyword.Replace(":", "$:");
            Keyword.Replace(";", "$;");
            Keyword.Replace("<", "$<");
            Keyword.Replace(">", "$>");
            Keyword.Replace("=", "$=");
            Keyword.Replace("*", "$*");
            Keyword.Replace("?", "$?");

            try
            {
                query.Append("SELECT NAM_ID, NAM_NAME FROM TBL_NAMES ");
                // Matching follows the database's LIKE comparison rules rather than plain
                // equality.
                query.Append("WHERE (NAM_NAME LIKE @Keyword ESCAPE '$')");
                parameter.Add("@Keyword", Keyword.ToString());
                dt = dbManager.GetData(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString(), parameter);

                if (dt.Rows.Count > 0)
                {
                    // When several rows match, only the first row returned is used.
                    return int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.GetCategoryId: {0}", e.ToString());
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// 指定したカテゴリIDの名称が存在するか取得する。
        /// </summary>
        /// <param name="categoryNameId">カテゴリID</param>
        /// <returns></returns>
        public string GetCategoryName(int categoryNameId, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Returns NAM_NAME for the given NAM_ID. It returns an empty string when the id is 0
            // or negative, when no row matches, or when the query throws; callers cannot tell
            // these cases apart.
            DatabaseManager dbManager = new DatabaseManager(ConstReserverStr);
            DataTable dt;
            StringBuilder query = new StringBuilder();

            if (categoryNameId <= 0)
            {
                return string.Empty;
            }

            try
            {
                query.Append("SELECT NAM_ID, NAM_NAME FROM TBL_NAMES ");
                // The id is formatted into the SQL text; since it is an int above zero, this can
                // only add digits.
                query.Append(string.Format("WHERE NAM_ID = {0}", categoryNameId));

                dt = dbManager.GetData(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString());

                if (dt.Rows.Count > 0)
                {
                    // Column 1 is NAM_NAME, following the order of the SELECT list.
                    return dt.Rows[0][1].ToString();
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.GetCategoryName: {0}", e.ToString());
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// TBL_SERIESテーブルを登録
        /// </summary>
        /// <param name="projectSeries">TBL_SERIESテーブルの情報</param>
        /// <returns>挿入キー</returns>
        public int InsertSelectSeries(ProjectSeriesEntity projectSeries, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool isHelpDocument = false)
        {            
            // Returns -1 for null, -2 on an exception, and otherwise the new row id, or 0 if none
            // came back. There is no duplicate check, so every call adds a row.
            int retValue = 0;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            string projectSeriesNames;

            if (null == projectSeries)
            {
                return -1;
            }

            // Series names that are not blank are wrapped in a tab at each end before they go into
            // SER_RSVS1. Example: "X" is stored as "\tX\t", while a null, empty or whitespace-only
            // value is stored as an empty string.
            projectSeriesNames = "";
            if (!string.IsNullOrWhiteSpace(projectSeries.SeriesNames))
            {
                projectSeriesNames = "\t" + projectSeries.SeriesNames + "\t";
            }

            try
            {
                query.Append("INSERT INTO TBL_SERIES VALUES");
                query.Append("(");
                query.Append("NULL,");                              //ID INTEGER PRIMARY KEY
                query.Append("@SeriesLangId,");                     //,SER_LANGID INTEGER  
                query.Append("@SeriesManId,");                      //,SER_MANID INTEGER  
                query.Append("@SeriesAuther,");                     //,SER_AUTHER INTEGER
                query.Append("@SeriesDoccl,");                      //,SER_DOCCL INTEGER
                query.Append("@SeriesMedia,");                      //,SER_MEDIA INTEGER 
                query.Append("@SeriesType,");                       //,SER_TYPE INTEGER  
                query.Append("@projectSeriesNames,");               //SER_RSVS1 TEXT 
                query.Append("@RSVI,");                             //,SER_RSVI INTEGER 
                query.Append("@RSVS");                              //,SER_RSVS TEXT 
                query.Append(")");

                parameter.Clear();
                parameter.Add("@SeriesLangId", projectSeries.SeriesLangId);
                parameter.Add("@SeriesManId", projectSeries.SeriesManId);
                parameter.Add("@SeriesAuther", projectSeries.SeriesAuther);
                // Same help-document override as InsertDocument: the DOCCL value becomes 100.
                if (isHelpDocument)
                {
                    parameter.Add("@SeriesDoccl", 100);
                }
                else
                {
                    parameter.Add("@SeriesDoccl", projectSeries.SeriesDoccl);
                }
                
                parameter.Add("@SeriesMedia", projectSeries.SeriesMedia);
                parameter.Add("@SeriesType", projectSeries.SeriesType);
                parameter.Add("@projectSeriesNames", projectSeriesNames);
                parameter.Add("@RSVI", 0);
                parameter.Add("@RSVS", "");
                // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }
                dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count > 0)
                {
                    retValue = int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertSelectSeries: {0}", e.ToString());
                retValue = -2;
            }
            return retValue;
        }

        /// <summary>
        /// TBL_CATEGORYテーブルを登録
        /// </summary>
        /// <param name="category">TBL_CATEGORYテーブルの情報</param>
        /// <returns>挿入キー</returns>
        public int InsertCategory(CategoryEntity category, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool isHelpDocument = false)
        {
            // Same pattern as InsertSelectSeries: -1 for null, -2 on an exception, otherwise the
            // new id or 0. There is no duplicate check, and the help-document flag forces
            // CAT_DOCCL to 100.
            int retValue = 0;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            if (null == category)
            {
                return -1;
            }

            try
            {
                // The sixteen positional values must match TBL_CATEGORY's column count and order,
                // because no column list is given.
                query.Append("INSERT INTO TBL_CATEGORY VALUES");
                query.Append("(");
                query.Append("NULL,");                              //ID INTEGER PRIMARY KEY
                query.Append("@CategoryLangId,");                   //,CAT_LANGID INTEGER  
                query.Append("@CategoryManId,");                    //,CAT_MANID INTEGER  
                query.Append("@CategoryAuther,");                   //,CAT_AUTHER INTEGER
                query.Append("@CategoryDoccl,");                    //,CAT_DOCCL INTEGER
                query.Append("@CategoryMedia,");                    //,CAT_MEDIA INTEGER 
                query.Append("@CategoryPrdId,");                    //,CAT_PRDID INTEGER  
                query.Append("@CategorySerId,");                    //,CAT_SERID INTEGER  
                query.Append("@CategoryUntId,");                    //,CAT_UNTID INTEGER  
                query.Append("@CategoryMdlId,");                    //,CAT_MDLID INTEGER 
                query.Append("@CategoryIssueY,");                   //,CAT_ISSUEY INTEGER  
                query.Append("@CategoryIssueM,");                   //,CAT_ISSUEM INTEGER  
                query.Append("@CategoryTpIdx,");                    //,CAT_TPIDX INTEGER 
                query.Append("@CategoryType,");                     //,CAT_TYPE INTEGER 
                query.Append("@RSVI,");                             //,CAT_RSVI INTEGER 
                query.Append("@RSVS");                              //,CAT_RSVS TEXT 
                query.Append(")");

                parameter.Clear();
                parameter.Add("@CategoryLangId", category.CategoryLangId);
                parameter.Add("@CategoryManId", category.CategoryManId);
                parameter.Add("@CategoryAuther", category.CategoryAuther);
                if (isHelpDocument)
                {
                    parameter.Add("@CategoryDoccl", 100);
                }
                else
                {
                    parameter.Add("@CategoryDoccl", category.CategoryDoccl);
                }
                
                parameter.Add("@CategoryMedia", category.CategoryMedia);
                parameter.Add("@CategoryPrdId", category.CategoryPrdId);
                parameter.Add("@CategorySerId", category.CategorySerId);
                parameter.Add("@CategoryUntId", category.CategoryUntId);
                parameter.Add("@CategoryMdlId", category.CategoryMdlId);
                parameter.Add("@CategoryIssueY", category.CategoryIssueY);
                parameter.Add("@CategoryIssueM", category.CategoryIssueM);
                parameter.Add("@CategoryTpIdx", category.CategoryTpIdx);
                parameter.Add("@CategoryType", category.CategoryType);
                parameter.Add("@RSVI", 0);
                parameter.Add("@RSVS", "");
                // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }
                dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count > 0)
                {
                    retValue = int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertCategory: {0}", e.ToString());
                retValue = -2;
            }
            return retValue;
        }

        /// <summary>
        /// TBL_JOINSテーブルを登録
        /// </summary>
        /// <param name="join">TBL_JOINSテーブルの情報</param>
        /// <returns>挿入キー</returns>
        public int InsertJoin(JoinEntity join, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Same return codes as InsertCategory. Every JIN value comes straight from the entity
            // with no help-document override, and the reserved pair is fixed at 0 and an empty
            // string.
            int retValue = 0;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            if (null == join)
            {
                return -1;
            }

            try
            {
                // Fifteen positional values for TBL_JOINS, in column order, with no column list.
                query.Append("INSERT INTO TBL_JOINS VALUES");
                query.Append("(");
                query.Append("NULL,");                              //ID  INTEGER PRIMARY KEY  
                query.Append("@JinLangId,");                        //,JIN_LANGID  INTEGER   
                query.Append("@JinManId,");                         //,JIN_MANID  INTEGER 
                query.Append("@JinAuther,");                        //,JIN_AUTHER  INTEGER 
                query.Append("@JinDoccl,");                         //,JIN_DOCCL  INTEGER
                query.Append("@JinMedia,");                         //,JIN_MEDIA  INTEGER
                query.Append("@JinPrdId,");                         //,JIN_PRDID  INTEGER
                query.Append("@JinSerId,");                         //,JIN_SERID  INTEGER
                query.Append("@JinUntId,");                         //,JIN_UNTID  INTEGER
                query.Append("@JinMdlId,");                         //,JIN_MDLID  INTEGER
                query.Append("@JinGroup,");                         //,JIN_GROUP  INTEGER
                query.Append("@JinOrder,");                         //,JIN_ORDER  INTEGER
                query.Append("@JinTypes,");                         //,JIN_TYPES  INTEGER
                query.Append("@RSVI,");                             //,JIN_RSVI INTEGER 
                query.Append("@RSVS");                              //,JIN_RSVS TEXT 
                query.Append(")");

                parameter.Clear();
                parameter.Add("@JinLangId", join.JinLangId);
                parameter.Add("@JinManId", join.JinManId);
                parameter.Add("@JinAuther", join.JinAuther);
                parameter.Add("@JinDoccl", join.JinDoccl);
                parameter.Add("@JinMedia", join.JinMedia);
                parameter.Add("@JinPrdId", join.JinPrdId);
                parameter.Add("@JinSerId", join.JinSerId);
                parameter.Add("@JinUntId", join.JinUntId);
                parameter.Add("@JinMdlId", join.JinMdlId);
                parameter.Add("@JinGroup", join.JinGroup);
                parameter.Add("@JinOrder", join.JinOrder);
                parameter.Add("@JinTypes", join.JinTypes);
                parameter.Add("@RSVI", 0);
                parameter.Add("@RSVS", "");
                // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }
                dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count > 0)
                {
                    retValue = int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertJoin: {0}", e.ToString());
                retValue = -2;
            }
            return retValue;
        }

        /// <summary>
        /// TBL_ILLUSTSテーブルを登録
        /// </summary>
        /// <param name="illsutToc">TBL_ILLUSTSテーブルの情報</param>
        /// <returns>挿入キー</returns>
        public int InsertIllusts(IllsutTocEntity illsutToc, string emaindexFilePath = "",
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Same return codes and pattern as InsertJoin, writing nine positional values to
            // TBL_ILLUSTS.
            int retValue = 0;
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            if (null == illsutToc)
            {
                return -1;
            }

            try
            {
                query.Append("INSERT INTO TBL_ILLUSTS VALUES");
                query.Append("(");
                query.Append("NULL,");                              //ID  INTEGER PRIMARY KEY 
                query.Append("@IlsLangId,");                        //,ILS_LANGID  INTEGER  
                query.Append("@IlsManId,");                         //,ILS_MANID  INTEGER 
                query.Append("@IlsAuther,");                        //,ILS_AUTHER  INTEGER 
                query.Append("@IlsDoccl,");                         //,ILS_DOCCL  INTEGER
                query.Append("@IlsMedia,");                         //,ILS_MEDIA  INTEGER
                query.Append("@IlsType,");                          //,ILS_TYPE  INTEGER
                query.Append("@RSVI,");                             //,ILS_RSVI INTEGER 
                query.Append("@RSVS");                              //,ILS_RSVS TEXT 
                query.Append(")");

                parameter.Clear();
                parameter.Add("@IlsLangId", illsutToc.IlsLangId);
                parameter.Add("@IlsManId", illsutToc.IlsManId);
                parameter.Add("@IlsAuther", illsutToc.IlsAuther);
                parameter.Add("@IlsDoccl", illsutToc.IlsDoccl);
                parameter.Add("@IlsMedia", illsutToc.IlsMedia);
                parameter.Add("@IlsType", illsutToc.IlsType);
                parameter.Add("@RSVI", 0);
                parameter.Add("@RSVS", "");
                // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
                if (string.IsNullOrEmpty(emaindexFilePath))
                {
                    emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                }
                dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);
                if (dt.Rows.Count > 0)
                {
                    retValue = int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertIllusts: {0}", e.ToString());
                retValue = -2;
            }
            return retValue;
        }

        /// <summary>
        /// TBL_RELATEDテーブルにレコードを挿入する。
        /// </summary>
        /// <param name="relatedDocument">レコードを作成する情報</param>
        /// <returns>引数で指定した情報から作成したレコードの挿入キー</returns>
        public int InsertRelatedDocument(RelatedEntity relatedDocument, string emaindexFilePath = "", 
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Inserts a TBL_RELATED row only when no row exists for the same master model and
            // language. If one exists, the call goes to
            // DbDocumentManageUpdate.UpdateRelatedDocument and that result is returned unchanged.
            // Returns -1 for null input or a blank master or manual model, -2 when the insert
            // throws, and 0 if no key came back.
            DatabaseManager dbManager = new DatabaseManager(string.Empty);
            DbDocumentManageUpdate dbDocumentManageUpdate = new DbDocumentManageUpdate();
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            if (null == relatedDocument)
            {
                return -1;
            }
            if (string.IsNullOrWhiteSpace(relatedDocument.RelatedMasterModel))
            {
                return -1;
            }
            if (string.IsNullOrWhiteSpace(relatedDocument.RelatedManualModel))
            {
                return -1;
            }
            //20211105 v8.2.0 ref-22-0023 add start
            query.Append("SELECT RTD_ID FROM TBL_RELATED");
            query.Append(" WHERE RTD_MASMODEL = @MASMODEL");
            query.Append(" AND RTD_LANGID = @LANGID");
            parameter.Add("@MASMODEL", relatedDocument.RelatedMasterModel);
            parameter.Add("@LANGID", relatedDocument.RelatedLangId);
            // @RTDMODEL is added now so that the same map can serve the INSERT below, since the
            // map is not cleared between the two statements.
            parameter.Add("@RTDMODEL", relatedDocument.RelatedManualModel);

            // emaindexFilePath引数が空白の場合はCommonUtilityから取得する。
            if (string.IsNullOrEmpty(emaindexFilePath))
            {
                emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
            }
            // This lookup runs outside the try block, so an exception from GetData reaches the
            // caller instead of becoming -2.
            dt = dbManager.GetData(emaindexFilePath, query.ToString(), parameter);
            if (dt.Rows.Count > 0)
            {
                return dbDocumentManageUpdate.UpdateRelatedDocument(relatedDocument, emaindexFilePath, dataAccessMode);
            }
            //20211105 v8.2.0 ref-22-0023 add end
            try
            {
                query.Clear();
                query.Append("INSERT INTO TBL_RELATED VALUES");
                // The values map by position to RTD_ID, RTD_MASMODEL, RTD_LANGID and RTD_MANMODEL,
                // the order in which InitializeSydalixIndexDb creates the table.
                query.Append("(NULL, @MASMODEL, @LANGID, @RTDMODEL)");
                dt = dbManager.InsertGetRowid(emaindexFilePath, query.ToString(), parameter);

                if (dt.Rows.Count > 0)
                {
                    return int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertRelatedDocument: {0}", e.ToString());
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Dbに関連文書情報を登録する
        /// </summary>
        /// <param name="dbInfoStruct">登録する関連文書情報</param>
        /// <returns>挿入キー</returns>
        public int InsertTblRelated(XML.XMLStruct.DbInfoStruct dbInfoStruct, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Inserts one TBL_RELATED row for each entry in TableRelated.Docoument, all using the
            // struct's DocumentNumber as the master model. Returns the key of the last row
            // inserted, or 0 for an empty list. Unlike InsertRelatedDocument there is no existence
            // check, so calling it again adds the rows again. A failure at any entry stops the
            // loop and returns -2; this method does not remove rows inserted in earlier
            // iterations.
            StringBuilder Query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            int retValue = 0;
            try
            {
                // A null TableRelated or a null list throws inside the try and so also returns -2.
                for (int i = 0; i < dbInfoStruct.TableRelated.Docoument.Count; i++)
                {
                    Query.Clear();
                    // Unlike the other inserts here, this statement names its target columns, so
                    // it does not depend on the table's full column order.
                    Query.Append("INSERT INTO TBL_RELATED(RTD_ID,RTD_MASMODEL, RTD_LANGID, RTD_MANMODEL)");
                    Query.Append(" VALUES(@RTDID, @MASMODEL, @LANGID, @MANMODEL)");                    

                    parameter.Clear();
                    // A null @RTDID in the INTEGER PRIMARY KEY column has the same effect as the
                    // literal NULL used elsewhere: the key is generated.
                    parameter.Add("@RTDID", null);
                    parameter.Add("@MASMODEL", dbInfoStruct.DocumentNumber);
                    parameter.Add("@LANGID", dbInfoStruct.TableRelated.Docoument[i].LangId);
                    parameter.Add("@MANMODEL", dbInfoStruct.TableRelated.Docoument[i].ManModel);
                    // Each entry gets a new DatabaseManager and a fresh path lookup. Only the
                    // builder and parameter map are reused across iterations, and both are cleared
                    // first.
                    DatabaseManager dbManager = new DatabaseManager(string.Empty);
                    DataTable dt = dbManager.InsertGetRowid(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), Query.ToString(), parameter);
                    if (dt.Rows.Count > 0)
                    {
                        retValue = int.Parse(dt.Rows[0][0].ToString());
                    }
                }

            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.InsertRelatedDocument: {0}", e.ToString());
                return -2;
            }
            return retValue;

        }

        /// <summary>
        /// データベースに登録するビュワーバージョンを設定する。
        /// </summary>
        /// <param name="value">ビュワーバージョン</param>
        public void SetViewerVersion(int value)
        {
            // InsertDbVersion calls this before each write. Setting it directly does not change
            // what InsertDbVersion stores, because that method writes its viewerVersion argument.
            _viewerVersion = value;
        }

        /// <summary>
        /// データベースに登録するビュワーバージョンを取得する。
        /// </summary>
        /// <returns>ビュワーバージョン</returns>
        public int GetViewerVersion()
        {
            return _viewerVersion;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI1列に登録される値
        /// </summary>
        /// <param name="value">VER_RSVI1に登録する値</param>
        public void SetReserverInt1(int value)
        {
            // Takes effect only on the next InsertDbVersion call that finds TBL_VERSION empty.
            _reserverInt1 = value;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI1列に登録される値
        /// </summary>
        /// <returns>VER_RSVI1に登録されている値</returns>
        public int GetReserverInt1()
        {
            // Read by InsertDbVersion when it builds the first version row.
            return _reserverInt1;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI2列に登録される値
        /// </summary>
        /// <param name="value">VER_RSVI2に登録する値</param>
        public void SetReserverInt2(int value)
        {
            // Like SetReserverInt1, this is used only when the first version row is created.
            _reserverInt2 = value;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI2列に登録される値
        /// </summary>
        /// <returns>VER_RSVI2に登録されている値</returns>
        public int GetReserverInt2()
        {
            return _reserverInt2;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI3列に登録される値
        /// </summary>
        /// <param name="value">VER_RSVI3に登録する値</param>
        public void SetReserverInt3(int value)
        {
            // Like SetReserverInt1, this is used only when the first version row is created.
            _reserverInt3 = value;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI3列に登録される値
        /// </summary>
        /// <returns>VER_RSVI3に登録されている値</returns>
        public int GetReserverInt3()
        {
            return _reserverInt3;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI4列に登録される値
        /// </summary>
        /// <param name="value">VER_RSVI4に登録する値</param>
        public void SetReserverInt4(int value)
        {
            // Like SetReserverInt1, this is used only when the first version row is created.
            _reserverInt4 = value;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVI4列に登録される値
        /// </summary>
        /// <returns>VER_RSVI4に登録されている値</returns>
        public int GetReserverInt4()
        {
            return _reserverInt4;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVS1列に登録される値
        /// </summary>
        /// <param name="value">VER_RSVS1に登録する値</param>
        public void SetReserverStr1(string value)
        {
            // null is accepted here; InsertDbVersion stores it as an empty string. The value is
            // used only when the first version row is created.
            _reserverStr1 = value;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVS1列に登録される値
        /// </summary>
        /// <returns>VER_RSVS1に登録されている値</returns>
        public string GetReserverStr1()
        {
            return _reserverStr1;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVS2列に登録される値
        /// </summary>
        /// <param name="value">VER_RSVS2に登録する値</param>
        public void SetReserverStr2(string value)
        {
            // Same rules as SetReserverStr1, for VER_RSVS2.
            _reserverStr2 = value;
        }

        /// <summary>
        /// TBL_VERSIONテーブルのVER_RSVS2列に登録される値
        /// </summary>
        /// <returns>VER_RSVS2に登録されている値</returns>
        public string GetReserverStr2()
        {
            return _reserverStr2;
        }

        /// <summary>
        /// TBL_MANUALテーブルからマニュアルモデル番号を取得する。
        /// </summary>
        /// <param name="documentNo">マニュアルID</param>
        /// <returns>マニュアルモデル番号</returns>
        public string GetManualModel(string documentNo, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Looks up MAN_MODEL by MAN_ID. Returns an empty string when documentNo is empty, when
            // no row matches, or when the query throws; the exception is only logged.
            DatabaseManager dbManager = new DatabaseManager(ConstReserverStr);
            DataTable dt;
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> parameter = new Dictionary<string, object>();

            // Only the exact empty string returns early. null passes this test and is bound as an
            // empty string below, so the query still runs.
            if (documentNo == string.Empty)
            {
                return string.Empty;
            }

            try
            {
                query.Append("SELECT MAN_ID, MAN_MODEL FROM TBL_MANUAL ");
                query.Append("WHERE MAN_ID = @DocumentNo");
                parameter.Add("@DocumentNo", documentNo ?? string.Empty);

                dt = dbManager.GetData(IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), query.ToString(), parameter);

                if (dt.Rows.Count > 0)
                {
                    // The value is read by column name, while the other lookups here read by
                    // position.
                    return dt.Rows[0]["MAN_MODEL"].ToString();
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("DbDocumentManageInsert.GetManualModel: {0}", e.ToString());
            }

            return string.Empty;
        }
    }
}
