/*
 * Upgrades the Emaindex document database in place, guarded by a backup. InitializeSydalixIndexDb
 * backs up the file, writes or updates the TBL_VERSION row through InsertDbVersion, adds five
 * columns to TBL_MANUAL, and creates TBL_RELATED. The first step that fails restores the backup
 * and stops; after full success the backup is deleted. A whitespace-only or empty rootPath selects
 * the automatic database location; any other value targets that root. The reserve fields hold the
 * extra values written into a newly inserted version row, so their setters must be called before
 * InsertDbVersion to take effect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Iinitialize {
    public class SydalixIndexInitializer {
        
        /// <summary>
        /// Set by InsertDbVersion just before it writes; nothing else in this class reads it except
        /// the getter.
        /// </summary>
        private int _viewerVersion = 0;
        
        /// <summary>
        /// This and the next three ints, plus the two strings below, fill the RSVI1–RSVI4 and
        /// RSVS1–RSVS2 parameters, but only when a new row is inserted; updates leave those columns
        /// alone.
        /// </summary>
        private int _reserverInt1 = 0;
        
        private int _reserverInt2 = 0;
        
        private int _reserverInt3 = 0;
        
        private int _reserverInt4 = 0;
        
        /// <summary>
        /// The string reserve values start as "0", not empty.
        /// </summary>
        private string _reserverStr1 = "0";
        
        private string _reserverStr2 = "0";
        
        public void SetViewerVersion(int value) {
            this._viewerVersion = value;
        }
        
        public int GetViewerVersion() {
            return this._viewerVersion;
        }
        
        public void SetReserverInt1(int value) {
            this._reserverInt1 = value;
        }
        
        public int GetReserverInt1() {
            return this._reserverInt1;
        }
        
        public void SetReserverInt2(int value) {
            this._reserverInt2 = value;
        }
        
        public int GetReserverInt2() {
            return this._reserverInt2;
        }
        
        public void SetReserverInt3(int value) {
            this._reserverInt3 = value;
        }
        
        public int GetReserverInt3() {
            return this._reserverInt3;
        }
        
        public void SetReserverInt4(int value) {
            this._reserverInt4 = value;
        }
        
        public int GetReserverInt4() {
            return this._reserverInt4;
        }
        
        public void SetReserverStr1(string value) {
            this._reserverStr1 = value;
        }
        
        public string GetReserverStr1() {
            return this._reserverStr1;
        }
        
        public void SetReserverStr2(string value) {
            this._reserverStr2 = value;
        }
        
        public string GetReserverStr2() {
            return this._reserverStr2;
        }
        
        /// <summary>
        /// Returns false when the backup fails or any later step fails; returns true only when
        /// every step succeeds.
        /// </summary>
        public bool InitializeSydalixIndexDb(string rootPath = "") {
            
            var result = true;
            
            IxleRioUtility.WriteApplicationLog("現在使用しているe-Manual Viewerが使用できる形でドキュメントの情報を管理するDB(Emaindex.msql)を初期化します。");
            
            CommonConstants.DocumentDBAccessMode dataAccessMode;
            
            DatabaseManager dbManager;
            
            SydalixIndexBackup sydalixIndexBackup;
            
            // Two different enums are chosen together: DocumentDBAccessMode for the
            // DatabaseManager calls, and DataAccessMode for locating the backup.
            if (!string.IsNullOrWhiteSpace(rootPath)) {
                dataAccessMode = CommonConstants.DocumentDBAccessMode.SelectRootPath;
                
                dbManager = new DatabaseManager(rootPath);
                
                sydalixIndexBackup = new SydalixIndexBackup(CommonConstants.DataAccessMode.SelectRootPath, rootPath);
            }
            else {
                dataAccessMode = CommonConstants.DocumentDBAccessMode.Auto;
                
                dbManager = new DatabaseManager("");
                
                sydalixIndexBackup = new SydalixIndexBackup(CommonConstants.DataAccessMode.AutoPath, rootPath);
            }
            
            // The backup is taken before any change, so a later failure can restore the file as it
            // was.
            sydalixIndexBackup.BackupEmaindex();
            
            switch (sydalixIndexBackup.BackupResult) {
                // If the backup fails, nothing is changed and no rollback is needed; control falls
                // through to the single result log with false.
                case SydalixIndexBackup.backupResult.Failure:
                    result = false;
                    
                    break;
                case SydalixIndexBackup.backupResult.Success:
                    
                    // InsertDbVersion builds its own DatabaseManager from the same rootPath, so it
                    // writes to the same database file as the steps below.
                    if (this.InsertDbVersion(dbVersion: 5, viewerVersion: 20000000, rootPath: rootPath)) {
                        string tableName = "TBL_MANUAL";
                        
                        // The columns are added one at a time in this order; the first one that
                        // fails triggers a rollback, so none of the later ones are tried.
                        if (dbManager.AddColumn(tableName, "MAN_MOVIE", "INTEGER", 0, true, dataAccessMode)) {
                            IxleRioUtility.WriteApplicationLog("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_MOVIE");
                        }
                        else {
                            // The early return skips the final log call, because
                            // InitializeErrorHandling has already logged the failure; this keeps
                            // it to one result entry.
                            InitializeErrorHandling(ref result, sydalixIndexBackup);
                            return result;
                        }
                        
                        if (dbManager.AddColumn(tableName, "MAN_CHANGECODE", "TEXT", "0", true, dataAccessMode)) {
                            IxleRioUtility.WriteApplicationLog("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_CHANGECODE");
                        }
                        else {
                            InitializeErrorHandling(ref result, sydalixIndexBackup);
                            return result;
                        }
                        
                        if (dbManager.AddColumn(tableName, "MAN_VISIBLED", "INTEGER", 1, true, dataAccessMode)) {
                            IxleRioUtility.WriteApplicationLog("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_VISIBLED");
                        }
                        else {
                            InitializeErrorHandling(ref result, sydalixIndexBackup);
                            return result;
                        }
                        
                        if (dbManager.AddColumn(tableName, "MAN_DISCONTINUED", "INTEGER", 0, true, dataAccessMode)) {
                            IxleRioUtility.WriteApplicationLog("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_DISCONTINUED");
                        }
                        else {
                            InitializeErrorHandling(ref result, sydalixIndexBackup);
                            return result;
                        }
                        
                        if (dbManager.AddColumn(tableName, "MAN_PRINT", "INTEGER", 0, true, dataAccessMode)) {
                            IxleRioUtility.WriteApplicationLog("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", tableName, "MAN_PRINT");
                        }
                        else {
                            InitializeErrorHandling(ref result, sydalixIndexBackup);
                            return result;
                        }
                        
                        // Column name maps to its type text; RTD_ID carries the primary-key clause
                        // inside the type string.
                        Dictionary<string, string> column = new Dictionary<string, string>();
                        
                        column.Add("RTD_ID", "INTEGER PRIMARY KEY");
                        
                        column.Add("RTD_MASMODEL", "TEXT");
                        
                        column.Add("RTD_LANGID", "INTEGER");
                        
                        column.Add("RTD_MANMODEL", "TEXT");
                        
                        if (dbManager.CreateTable("TBL_RELATED", column, dataAccessMode)) {
                            // Joining the dictionary lists its pairs in the form "[RTD_ID, INTEGER
                            // PRIMARY KEY],[RTD_MASMODEL, TEXT],…", because each pair prints as a
                            // bracketed key and value.
                            IxleRioUtility.WriteApplicationLog("DbDocumentManageInsert.InitializeSydalixIndexDb.AddColumn([{0}].{1})", "TBL_RELATED", string.Join(",", column));
                        }
                        else {
                            InitializeErrorHandling(ref result, sydalixIndexBackup);
                            return result;
                        }
                    }
                    else {
                        // A failed version write is treated like a failed schema step: the backup
                        // is restored and false is returned.
                        InitializeErrorHandling(ref result, sydalixIndexBackup);
                        return result;
                    }
                    
                    // Reached only when every step succeeded, so the backup is no longer needed.
                    sydalixIndexBackup.DeleteBackupEmaindex();
                    
                    break;
            }
            
            // Reached after full success or after a failed backup; every early return has logged
            // already.
            this.SetInitializeSydalixIndexDbResultLog(result);
            
            return result;
        }
        
        private void SetInitializeSydalixIndexDbResultLog(bool result) {
            string logMsg = "";
            
            if (result) {
                logMsg = "現在使用しているe-Manual Viewerが使用できる形でドキュメントの情報を管理するDB(Emaindex.msql)を初期化しました。";
            }
            else {
                logMsg = "現在使用しているe-Manual Viewerが使用できる形でドキュメントの情報を管理するDB(Emaindex.msql)を初期化を試みましたが失敗しました。";
            }
            
            IxleRioUtility.WriteApplicationLog(logMsg);
        }
        
        /// <summary>
        /// Taking result by ref lets the caller return the false value directly after the rollback.
        /// </summary>
        private void InitializeErrorHandling(ref bool result, SydalixIndexBackup sydalixIndexBackup) {
            result = false;
            
            sydalixIndexBackup.RollbackEmaindex();
            
            this.SetInitializeSydalixIndexDbResultLog(result);
        }
        
        /// <summary>
        /// Reads TBL_VERSION; an empty table gets a new nine-value row, otherwise the existing row
        /// is updated when the requested dbVersion is not lower than the stored one. Returns false
        /// when the stored version is higher, or when any exception occurs.
        /// </summary>
        public bool InsertDbVersion(int dbVersion, int viewerVersion, string rootPath = "") {
            DatabaseManager dbMgr;
            
            string tableFilePath = "";
            
            if (!string.IsNullOrWhiteSpace(rootPath)) {
                dbMgr = new DatabaseManager(rootPath);
                
                // The table file path follows the same rule as the constructor choice: a given
                // root, or the automatic location.
                tableFilePath = IxleRioUtility.GetEmaindexFilePath(rootPath, true);
            }
            else {
                dbMgr = new DatabaseManager();
                
                tableFilePath = IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.AutoPath, true);
            }
            
            bool result = false;
            
            System.Data.DataTable resultTable;
            
            StringBuilder sql = new StringBuilder();
            
            Dictionary<string, object> sqlParameter = new Dictionary<string, object>();
            
            // One Unix timestamp in seconds is computed up front and used by whichever statement
            // runs.
            var time = IxleRioUtility.ToUnixTime(System.DateTime.Now, IxleRio.Module.Common.CommonConstants.TimeScale.Seconds);
            try {
                sql.AppendLine("SELECT * FROM TBL_VERSION");
                
                resultTable = dbMgr.GetData(tableFilePath, sql.ToString());
                
                if (resultTable.Rows.Count == 0) {
                    // もし、データが存在しない場合は、新規にデータを登録する
                    this.SetViewerVersion(viewerVersion);
                    
                    sql.Clear();
                    
                    // SQLを作成する
                    sql.Append("INSERT INTO TBL_VERSION VALUES");
                    
                    sql.Append("(");
                    
                    sql.Append("@dbVersion,");
                    
                    sql.Append("@changeUpdate,");
                    
                    sql.Append("@viewerVersion,");
                    
                    sql.Append("@RSVI1,");
                    
                    sql.Append("@RSVI2,");
                    
                    sql.Append("@RSVI3,");
                    
                    sql.Append("@RSVI4,");
                    
                    sql.Append("@RSVS1,");
                    
                    sql.Append("@RSVS2");
                    
                    sql.Append(")");
                    
                    sqlParameter.Clear();
                    
                    sqlParameter.Add("@dbVersion", dbVersion);
                    
                    sqlParameter.Add("@changeUpdate", time);
                    
                    sqlParameter.Add("@viewerVersion", viewerVersion);
                    
                    sqlParameter.Add("@RSVI1", this.GetReserverInt1());
                    
                    sqlParameter.Add("@RSVI2", this.GetReserverInt2());
                    
                    sqlParameter.Add("@RSVI3", this.GetReserverInt3());
                    
                    sqlParameter.Add("@RSVI4", this.GetReserverInt4());
                    
                    sqlParameter.Add("@RSVS1", this.GetReserverStr1());
                    
                    sqlParameter.Add("@RSVS2", this.GetReserverStr2());
                    
                    result = dbMgr.ExecuteNoneQueryWithTransaction(tableFilePath, sql.ToString(), sqlParameter);
                }
                else {
                    // もし、データが存在する場合は、データを更新する
                    int currentDbVersion = int.Parse(resultTable.Rows[0][0].ToString());
                    
                    int currentVievwerVersion = int.Parse(resultTable.Rows[0][2].ToString());
                    
                    // An equal version still updates, so rerunning with 5 over a stored 5
                    // refreshes the time and the viewer version. A stored 6 leaves the row
                    // unchanged and result stays false.
                    if (dbVersion >= currentDbVersion) {
                        this.SetViewerVersion(viewerVersion);
                        
                        sql.Clear();
                        
                        sql.Append("UPDATE TBL_VERSION SET ");
                        
                        sql.Append("VERSION = @dbVersion,");
                        
                        sql.Append("VER_UPDATE = @changeUpdate,");
                        
                        sql.Append("VER_VIEW = @viewerVersion ");
                        
                        // Matching on the viewer version just read limits the update to rows that
                        // still hold that value.
                        sql.Append("WHERE (VER_VIEW = @oldViewerVersion)");
                        
                        sqlParameter.Clear();
                        
                        sqlParameter.Add("@dbVersion", dbVersion);
                        
                        sqlParameter.Add("@changeUpdate", time);
                        
                        sqlParameter.Add("@viewerVersion", viewerVersion);
                        
                        sqlParameter.Add("@oldViewerVersion", currentVievwerVersion);
                        
                        result = dbMgr.ExecuteNoneQueryWithTransaction(tableFilePath, sql.ToString(), sqlParameter);
                    }
                }
            }
            catch (Exception ex) {
                // The exception is written to the console and not rethrown; result keeps whatever
                // it held, which is false unless the write had already returned.
                Console.WriteLine("DbDocumentManageInsert.InsertDbVersion: {0}", ex.ToString());
            }
            
            return result;
        }
    }
}
