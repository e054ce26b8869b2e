/*
 * Keeps a separate SQLite file with one flattened table, TBL_FINDALL, that holds the TBL_FIND rows
 * of many documents, each row tagged with its document number in FNA_MANMODEL. Building an
 * instance makes the file and table if the file is missing. MigrationAllDocumentToFindALL empties
 * the table, then copies each document listed in TBL_MANUAL, with one batch of inserts per
 * document. RegistDocument, UpdateDocument and DeleteDocument handle single documents.
 * CanFindAllDb checks the copy against TBL_MANUAL by comparing document counts. Both the count and
 * the migration honour an optional exclusion list, and the write methods turn exceptions into a
 * false result.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxleRio.Module.Common;
using System.Data;

namespace IxleRio.Module.Db
{
    public class DbFindAllManager
    {
        /// <summary>
        /// File path resolved once in Ini; every write method passes it to DatabaseManager.
        /// </summary>
        private string _dbFilePath = "";
        /// <summary>
        /// Only refreshed by CheckCanFindAllDb, which runs in CanFindAllDb and at the end of
        /// migration.
        /// </summary>
        private bool _canFindAllDb;
        /// <summary>
        /// MAN_MODEL values skipped by migration and left out of both counts; null means nothing is
        /// excluded. RegistDocument and UpdateDocument do not consult it.
        /// </summary>
        private List<string> _exclusionDocumentNoList;

        /// <summary>
        /// No exclusion list, so _exclusionDocumentNoList stays null and every document counts.
        /// </summary>
        public DbFindAllManager()
        {
            Ini();
        }
        public DbFindAllManager(List<string> exclusionDocumentNoList)
        {
            _exclusionDocumentNoList = exclusionDocumentNoList;
            Ini();
        }


        /// <summary>
        /// The file and table are created only when the file is absent; an existing file is used as
        /// it is.
        /// </summary>
        private void Ini()
        {
            _dbFilePath = IxleRioUtility.GetSydalixFindAllDbFilePath();

            if (!File.Exists(_dbFilePath))
            {
                DatabaseManager dm = new DatabaseManager("");
                dm.CreateDb(_dbFilePath);
                var columns = CrateTableColumns();
                dm.CreateTable(_dbFilePath, "TBL_FINDALL", columns, DbType.FINDALL, CommonConstants.DocumentDBAccessMode.Auto);
            }
        }
        /// <summary>
        /// Compares counts, not names: TBL_MANUAL holding A,B,C and TBL_FINDALL holding A,B,D still
        /// gives true (3 == 3). A document with no TBL_FIND rows gets no TBL_FINDALL rows, so it
        /// makes the counts differ and gives false.
        /// </summary>
        private void CheckCanFindAllDb()
        {
            var sydalix = GetTblManualDocumentNumberList();
            var findAll = GetRegistDocumentNumberList();

            _canFindAllDb = sydalix.Count == findAll.Count;
        }
        /// <summary>
        /// Wraps the path in double quotes, so p becomes "p".
        /// </summary>
        public string GetConnectionString()
        {
            return "\"" + _dbFilePath + "\"";
        }
        /// <summary>
        /// Recomputed on every call, which runs two selects each time.
        /// </summary>
        public bool CanFindAllDb()
        {
            CheckCanFindAllDb();
            return _canFindAllDb;
        }
        /// <summary>
        /// The order is clear, vacuum, then rebuild in MAN_ID order. The return value is true
        /// whether or not each delete or insert succeeded, so callers check consistency with
        /// CanFindAllDb, which this method refreshes at the end.
        /// </summary>
        public bool MigrationAllDocumentToFindALL()
        {
            DeleteAll();
            DbVacuum();
            var sql = @"select * from TBL_MANUAL order by MAN_ID;";

            DatabaseManager manager = new DatabaseManager("");
            // TBL_MANUAL is read through DbType.ENA_INDEX, not from the FINDALL file.
            var r = manager.DbSelect(sql, null, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);
            var c = 1;
            foreach (var row in r)
            {
                var sydalix = row["MAN_MODEL"].ToString();
                // List.Contains compares the strings exactly, so the match is case-sensitive.
                if (_exclusionDocumentNoList != null && _exclusionDocumentNoList.Contains(sydalix))
                {
                    continue;
                }

                InsertDataFromFindMsql(sydalix);

                c++;
            }

            CheckCanFindAllDb();
            return true;
        }

        /// <summary>
        /// Existing rows are not removed first, so registering the same document twice stores its
        /// rows twice; UpdateDocument deletes before it inserts.
        /// </summary>
        public bool RegistDocument(string documentNumber)
        {
            return InsertDataFromFindMsql(documentNumber);
        }
        /// <summary>
        /// An INTEGER PRIMARY KEY column is SQLite's rowid, so inserting null into FNA_ID lets
        /// SQLite assign the next id.
        /// </summary>
        private Dictionary<string, string> CrateTableColumns()
        {
            return new Dictionary<string, string>()
            {
                {"FNA_ID" ,"INTEGER PRIMARY KEY"}, //-- ID
                {"FNA_MANMODEL" ,"TEXT"}, //-- モデル
                {"FNA_NAVID" ,"TEXT"}, //-- NAVIID
                {"FNA_HTML" ,"TEXT"}, //-- HTML
                {"FNA_HEAD" ,"TEXT"}, //-- 見出し
                {"FNA_FILTER" ,"INTEGER"}, //-- フィルターの有無
                {"FNA_LDR" ,"INTEGER"}, //-- LDRの有無
                {"FNA_FLCODE" ,"TEXT"}, //-- フィルターコード
                {"FNA_FLTYPE" ,"TEXT"}, //-- フィルタータイプ
                {"FNA_TEXT" ,"TEXT"}, //-- 本文
            };
        }
        private List<string> GetRegistDocumentNumberList()
        {
            // distinct makes a document with many rows count once.
            var sql = @"select distinct FNA_MANMODEL from TBL_FINDALL order by FNA_MANMODEL;";

            DatabaseManager manager = new DatabaseManager("");
            var data = manager.DbSelect(sql, null, "", "", DbType.FINDALL, CommonConstants.DocumentDBAccessMode.Auto);
            List<string> reList = new List<string>();
            foreach (var row in data)
            {
                var docu = row["FNA_MANMODEL"].ToString();
                if (_exclusionDocumentNoList!= null && _exclusionDocumentNoList.Contains(docu))
                {
                    continue;
                }
                reList.Add(docu);

            }

            return reList;
        }
        /// <summary>
        /// This query has no distinct, so a MAN_MODEL listed twice counts twice here but once on
        /// the TBL_FINDALL side.
        /// </summary>
        private List<string> GetTblManualDocumentNumberList()
        {
            var sql = @"select MAN_MODEL from TBL_MANUAL order by MAN_MODEL;";

            DatabaseManager manager = new DatabaseManager("");
            var data = manager.DbSelect(sql, null, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);
            List<string> reList = new List<string>();
            foreach (var row in data)
            {
                var docu = row["MAN_MODEL"].ToString();
                if (_exclusionDocumentNoList != null && _exclusionDocumentNoList.Contains(docu))
                {
                    continue;
                }
                reList.Add(docu);
            }

            return reList;

        }


        /// <summary>
        /// The SQL has no WHERE clause; documentNumber goes to DbSelect along with DbType.FIND, and
        /// every row returned is stored under that number.
        /// </summary>
        private bool InsertDataFromFindMsql(string documentNumber)
        {
            var sql = @"select * from TBL_FIND order by FND_ID;";

            DatabaseManager manager = new DatabaseManager("");

            var data = manager.DbSelect(sql, null, "", documentNumber, DbType.FIND, CommonConstants.DocumentDBAccessMode.Auto);

            bool r = InsertData(documentNumber, data);

            return r;

        }

        /// <summary>
        /// Builds parallel lists, where sqlList[i] pairs with parametersList[i], and sends them to
        /// InsertDataList in one call. An empty input produces empty lists.
        /// </summary>
        public bool InsertData(string documentNumber, List<Dictionary<string, object>> tblFindTableData)
        {
            var sqlList = new List<string>();
            var parametersList = new List<Dictionary<string, object>>();

            foreach (var rowData in tblFindTableData)
            {
                CreateInsertSql(documentNumber, rowData, ref sqlList, ref parametersList);
            }

            return InsertDataList(sqlList, parametersList);
        }

        public string CreateInsertSql(string documentNumber, Dictionary<string, object> tblFindRowData)
        {
            var sb = new StringBuilder();
            sb.Append("insert into TBL_FINDALL ");
            sb.Append("(FNA_ID ,FNA_MANMODEL ,FNA_NAVID ,FNA_HTML ,FNA_HEAD ,FNA_FILTER ,FNA_LDR ,FNA_FLCODE ,FNA_FLTYPE ,FNA_TEXT) ");
            sb.Append("values(@id ,@model ,@naviId ,@html ,@head ,@filter ,@ldr ,@flcode ,@fltype ,@text);");

            var sql = sb.ToString();

            var values = new Dictionary<string, string>()
            {
                {"@id", "null"},
                {"@model", "\'" + EscapeSqlText(documentNumber) + "\'"},
                {"@naviId", "\'" + EscapeSqlText(tblFindRowData["FND_NAVID"].ToString()) + "\'"},
                {"@html", "\'" + EscapeSqlText(tblFindRowData["FND_HTML"].ToString()) + "\'"},
                {"@head", "\'" + EscapeSqlText(tblFindRowData["FND_HEAD"].ToString()) + "\'"},
                {"@filter", Convert.ToInt32(tblFindRowData["FND_FILTER"]).ToString()},
                {"@ldr", Convert.ToInt32(tblFindRowData["FND_LDR"]).ToString()},
                {"@flcode", "\'" + EscapeSqlText(tblFindRowData["FND_FLCODE"].ToString()) + "\'"},
                {"@fltype", "\'" + EscapeSqlText(tblFindRowData["FND_FLTYPE"].ToString()) + "\'"},
                {"@text", "\'" + EscapeSqlText(tblFindRowData["FND_TEXT"].ToString()) + "\'"},
            };

            // Regex.Replace scans only the template, so an @word inside a substituted value is
            // never replaced again. Each token must be a key in values.
            return System.Text.RegularExpressions.Regex.Replace(sql, @"@\w+", m => values[m.Value]);

        }

        /// <summary>
        /// A null becomes an empty string, so the column stores '' rather than NULL.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Appends one entry to each list. It is called once per row by InsertData(string, List) to
        /// build a batch.
        /// </summary>
        public void CreateInsertSql(string documentNumber, Dictionary<string, object> tblFindRowData
            , ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            var sb = new StringBuilder();
            sb.Append("insert into TBL_FINDALL ");
            sb.Append("(FNA_ID ,FNA_MANMODEL ,FNA_NAVID ,FNA_HTML ,FNA_HEAD ,FNA_FILTER ,FNA_LDR ,FNA_FLCODE ,FNA_FLTYPE ,FNA_TEXT) ");
            sb.Append("values(@id ,@model ,@naviId ,@html ,@head ,@filter ,@ldr ,@flcode ,@fltype ,@text);");

            var sql = sb.ToString();
            sqlList.Add(sql);

            var parameters = new Dictionary<string, object>();

            // A null id lets SQLite assign FNA_ID.
            parameters.Add("@id", null);
            parameters.Add("@model", documentNumber);
            parameters.Add("@naviId", tblFindRowData["FND_NAVID"].ToString());
            parameters.Add("@html", tblFindRowData["FND_HTML"].ToString());
            parameters.Add("@head", tblFindRowData["FND_HEAD"].ToString());
            parameters.Add("@filter", Convert.ToInt32(tblFindRowData["FND_FILTER"]));
            parameters.Add("@ldr", (Convert.ToInt32(tblFindRowData["FND_LDR"])));
            parameters.Add("@flcode", tblFindRowData["FND_FLCODE"].ToString());
            parameters.Add("@fltype", tblFindRowData["FND_FLTYPE"].ToString());
            // Decodes five HTML entities and leaves any others, such as &#39;, unchanged. &amp; is
            // decoded last, so "&amp;lt;" becomes "&lt;" rather than "<".
            var t = tblFindRowData["FND_TEXT"].ToString();
            t = t.Replace("&quot;", "\"");
            t= t.Replace("&lt;", "<");
            t = t.Replace("&gt;", ">");
            t= t.Replace("&nbsp;", " ");
            t = t.Replace("&amp;", "&");

            parameters.Add("@text", t);
            parametersList.Add(parameters);
        }

        /// <summary>
        /// A single-row insert through its own call. FND_TEXT is stored as it is, without the
        /// entity decoding done in the batch path.
        /// </summary>
        public bool InsertData(string documentNumber, Dictionary<string, object> tblFindRowData)
        {
            var sb = new StringBuilder();
            sb.Append("insert into TBL_FINDALL ");
            sb.Append("(FNA_ID ,FNA_MANMODEL ,FNA_NAVID ,FNA_HTML ,FNA_HEAD ,FNA_FILTER ,FNA_LDR ,FNA_FLCODE ,FNA_FLTYPE ,FNA_TEXT) ");
            sb.Append("values(@id ,@model ,@naviId ,@html ,@head ,@filter ,@ldr ,@flcode ,@fltype ,@text);");

            var sql = sb.ToString();
            var parameters = new Dictionary<string, object>();

            parameters.Add("@id", null);
            parameters.Add("@model", documentNumber);
            parameters.Add("@naviId", tblFindRowData["FND_NAVID"].ToString());
            parameters.Add("@html", tblFindRowData["FND_HTML"].ToString());
            parameters.Add("@head", tblFindRowData["FND_HEAD"].ToString());
            parameters.Add("@filter", Convert.ToInt32(tblFindRowData["FND_FILTER"]));
            parameters.Add("@ldr", (Convert.ToInt32(tblFindRowData["FND_LDR"])));
            parameters.Add("@flcode", tblFindRowData["FND_FLCODE"].ToString());
            parameters.Add("@fltype", tblFindRowData["FND_FLTYPE"].ToString());
            parameters.Add("@text", tblFindRowData["FND_TEXT"].ToString());

            DatabaseManager manager = new DatabaseManager("");
            var dbFilePath = _dbFilePath;

            try
            {
                manager.ExecuteNoneQueryWithTransaction(dbFilePath, sql, parameters);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs SQL supplied by the caller, such as the output of CreateInsertSql, with no
        /// parameters.
        /// </summary>
        public bool InsertData(string insertSql)
        {
            DatabaseManager manager = new DatabaseManager("");
            var dbFilePath = _dbFilePath;

            try
            {
                manager.ExecuteNoneQueryWithTransaction(dbFilePath, insertSql, (Dictionary<string, object>)null);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The whole batch goes through one ExecuteNoneQueryWithTransaction call; any exception it
        /// throws is reported as false.
        /// </summary>
        public bool InsertDataList(List<string> sqlList, List<Dictionary<string, object>> parametersList)
        {
            DatabaseManager manager = new DatabaseManager("");
            var dbFilePath = _dbFilePath;

            try
            {
                manager.ExecuteNoneQueryWithTransaction(dbFilePath, sqlList, parametersList);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Delete, then reinsert. Neither result is checked, so the insert still runs after a
        /// failed delete and the method returns true.
        /// </summary>
        public bool UpdateDocument(string document)
        {
            DeleteDocument(document);
            InsertDataFromFindMsql(document);

            return true;
        }


        /// <summary>
        /// Removes the rows; the file and table remain for later inserts.
        /// </summary>
        public bool DeleteAll()
        {
            var sql = @"delete from TBL_FINDALL;";

            DatabaseManager manager = new DatabaseManager("");
            var dbFilePath = _dbFilePath;

            try
            {
                manager.ExecuteNoneQueryWithTransaction(dbFilePath, sql, (Dictionary<string, object>)null);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        public bool DeleteDocument(string documentNumber)
        {
            // The document number is bound as a parameter and matched exactly against
            // FNA_MANMODEL.
            var sql = @"delete from TBL_FINDALL where FNA_MANMODEL = @DocNumber;";

            var parameters = new Dictionary<string, object>();

            parameters.Add("@DocNumber", documentNumber);

            DatabaseManager manager = new DatabaseManager("");
            var dbFilePath = _dbFilePath;

            try
            {
                manager.ExecuteNoneQueryWithTransaction(dbFilePath, sql, parameters);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// SQLite VACUUM rebuilds the file to reclaim the space left by deletes such as DeleteAll.
        /// </summary>
        public bool DbVacuum()
        {
            var sql = @"vacuum;";

            DatabaseManager manager = new DatabaseManager("");
            var dbFilePath = _dbFilePath;

            try
            {
                manager.ExecuteNoneQueryWithTransaction(dbFilePath, sql, (Dictionary<string, object>)null);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
    }
}
