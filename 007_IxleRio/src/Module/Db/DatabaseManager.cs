/*
 * Wraps System.Data.SQLite access to the application's index, document, history, news and
 * full-text databases. Many calls resolve a database file from a document number, a DbType and an
 * access mode through SetdbFilePath, which stores the result in path fields that the open methods
 * then read. DbSelect and DbUpdate share one connection and a set of counters held in fields; they
 * open it through OpenDbReadMode or OpenDbWriteMode and release it with DbClose. Nested work, such
 * as the file-name lookup inside path resolution, reuses that same state. The
 * ExecuteNoneQueryWithTransaction, ExecuteReader, GetData and InsertGetRowid methods take an
 * explicit file path and open a short-lived connection for each call, leaving the shared
 * connection and counters untouched.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// GetInstance hands out one shared instance, but the constructor is public, so separate
    /// instances can also be created, each with its own root path, connection and counters.
    /// </summary>
    public class DatabaseManager
    {
        /// <summary>
        /// Created on the first GetInstance call with an empty root path.
        /// </summary>
        private static DatabaseManager s_databaseManager;
        /// <summary>
        /// The connection used by DbSelect and DbUpdate. Each successful open replaces it with a
        /// new object, and DbClose sets it to null once the counters reach zero. The Connection
        /// property returns this same object.
        /// </summary>
        public SQLiteConnection _connection;

        /// <summary>
        /// Written by SetdbFilePath and read by the open methods and DbFileExists. A nested name
        /// lookup inside SetdbFilePath can overwrite it before the outer call assigns its final
        /// value.
        /// </summary>
        private string _connectionDbFilePath;
        /// <summary>
        /// Folder of the resolved file. When asked to, OpenDbWriteMode searches this folder for
        /// journal side files to delete.
        /// </summary>
        private string _connectionDbFolderPath;

        /// <summary>
        /// Keeps the last journal mode chosen by OpenDbWriteMode, so a journalMode outside 0 to 2
        /// reuses whatever mode an earlier call set.
        /// </summary>
        SQLiteJournalModeEnum _journal = SQLiteJournalModeEnum.Delete;

        /// <summary>
        /// Connection state that DbSelect and DbUpdate pass by reference into the open and close
        /// methods. _writeCount counts opens of either kind. DbClose closes the connection only
        /// when this count and _readCount have both dropped to zero.
        /// </summary>
        private bool _isConnect = false;
        private bool _isWrite = false;
        private int _writeCount = 0;
        private int _readCount = 0;

        /// <summary>
        /// Row id of the last insert, captured by DbUpdate before it closes the connection; it
        /// stays 0 until DbUpdate has run.
        /// </summary>
        private int _lastId = 0;
        /// <summary>
        /// Used only when the access mode is SelectRootPath, both for document folders and for the
        /// index folder.
        /// </summary>
        private string _RootPath = "";

        /// <summary>
        /// Creates the instance on the first call; later calls return the same object.
        /// </summary>
        public static DatabaseManager GetInstance()
        {
            if (s_databaseManager == null)
            {
                s_databaseManager = new DatabaseManager();
            }

            return s_databaseManager;
        }

        public SQLiteConnection Connection
        {
            get
            {
                return _connection;
            }
        }

        public int LastId
        {
            get
            {
                return _lastId;
            }
        }

        public DatabaseManager(string rootPath = "")
        {
            _RootPath = rootPath;
        }

        /// <summary>
        /// Opens the shared connection for writing. The path is resolved first so the journal
        /// cleanup has a folder to search. If a write connection is already counted as open, it is
        /// closed and false is returned without opening a new one. On success, writeCount goes up
        /// by one and both flags are set. Failures to resolve the path, delete a file or open the
        /// connection propagate to the caller.
        /// </summary>
        public bool OpenDbWriteMode(ref bool isConnect, ref bool isWrite, ref int writeCount, bool isDeleteJournal, int journalMode, string documentNo = "", string dbFileName = "", DbType dbType = DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            try
            {
                SetdbFilePath(documentNo, dbFileName, dbType, getPathMode);

                // Only a connection from an earlier OpenDbWriteMode call whose count has not yet
                // dropped to zero passes this check.
                if (CheckDbOpen(isConnect, isWrite, writeCount))
                {
                    // 既に接続されている場合は閉じる
                    DbClose(ref writeCount, ref writeCount, ref isConnect, ref isWrite);
                    return false;
                }


                // Before opening, removes leftover journal, shared-memory and write-ahead files in
                // the database folder that match these extensions, so the new connection starts
                // without them. File.Delete throws if another process still has one of them open.
                if (isDeleteJournal == true)
                {
                    // journalフォルダを削除しておく
                    String[] journalFileNames = Directory.GetFiles(_connectionDbFolderPath, "*.msql-journal");
                    String[] shmFileNames = Directory.GetFiles(_connectionDbFolderPath, "*.msql-shm");
                    String[] walFileNames = Directory.GetFiles(_connectionDbFolderPath, "*.msql-wal");

                    for (int fileNumber = 0; fileNumber < journalFileNames.Count(); fileNumber++)
                    {
                        File.Delete(journalFileNames[fileNumber]);
                    }

                    for (int fileNumber = 0; fileNumber < shmFileNames.Count(); fileNumber++)
                    {
                        File.Delete(shmFileNames[fileNumber]);
                    }

                    for (int fileNumber = 0; fileNumber < walFileNames.Count(); fileNumber++)
                    {
                        File.Delete(walFileNames[fileNumber]);
                    }
                }

                // Maps 0, 1 and 2 to the Delete, Memory and Wal journal modes. DbUpdate always
                // passes 0, so its connections use Delete mode. In Wal mode SQLite keeps a side
                // file named after the database plus -wal, which the cleanup pattern above
                // matches.
                if (journalMode == 0)
                {
                    _journal = SQLiteJournalModeEnum.Delete;
                }
                else if (journalMode == 1)
                {
                    _journal = SQLiteJournalModeEnum.Memory;
                }
                else if (journalMode == 2)
                {
                    _journal = SQLiteJournalModeEnum.Wal;
                }

                // The file path is used here as it stands, while the read path passes it through
                // ConvertUncPath first.
                var connectionStringBuilder = new SQLiteConnectionStringBuilder()
                {
                    DataSource = _connectionDbFilePath,
                    JournalMode = _journal,
                };

                _connection = new SQLiteConnection(connectionStringBuilder.ToString());
                _connection.Open();

                // SQLite接続
                writeCount++;
                // Only this method sets isWrite, which CheckDbOpen needs in order to see the
                // connection as an open write connection.
                isConnect = true;
                isWrite = true;

                return true;
            }
            catch (Exception)
            {
                // データベースファイルに接続できない、接続に失敗した場合
                throw;
            }
        }

        /// <summary>
        /// データベースに接続する
        /// DBファイル名が指定されている場合はそれを使う。
        /// 指定がない場合はDbTypeを使って名前を決める。
        /// </summary>
        /// <param name="isConnect"></param>
        /// <param name="isWrite"></param>
        /// <param name="writeCount"></param>
        /// <param name="documentNo"></param>
        /// <param name="dbFileName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public bool OpenDbReadMode(ref bool isConnect, ref bool isWrite, ref int writeCount, string documentNo = "", string dbFileName = "", DbType dbType = DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Opens the shared connection for reading after resolving the path. If a connection is
            // already open with a positive writeCount, it is kept: the count goes up and false is
            // returned, telling the caller that no new connection was made. A connection whose
            // count is zero is closed first. A missing file returns false, and a file that cannot
            // be opened for reading throws.
            try
            {
                SetdbFilePath(documentNo, dbFileName, dbType, getPathMode);

                if (CheckDbOpen(isConnect, isWrite, writeCount))
                {
                    writeCount++;
                    return false;
                }

                if (isConnect == true && writeCount > 0)
                {
                    // 読み込みモードで接続する場合は
                    // すでに接続されておりかつ、
                    // 書き込みモードで接続されていない場合は
                    // 読み込みモードでの接続を行わない。
                    writeCount++;
                    return false;
                }
                else if (isConnect == true)
                {
                    // 接続を閉じる
                    DbClose(ref writeCount, ref writeCount, ref isConnect, ref isWrite);
                }

                // Checked before the probe below, so a missing file gives false instead of an
                // exception.
                if (!File.Exists(_connectionDbFilePath))
                {
                    return false;
                }

                // Opens the file with read access and full sharing, then closes it at once, to
                // confirm it can be read before SQLite opens it. An access or lock error is thrown
                // to the caller.
                FileStream fs = null;
                try
                {
                    fs = new FileStream(_connectionDbFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }

                #region マニュアルデータを読み込む

                // データベースファイルを開く
                var connectionStringBuilder = new SQLiteConnectionStringBuilder()
                {
                    DataSource = IxleRioUtility.ConvertUncPath(_connectionDbFilePath),
                    JournalMode = SQLiteJournalModeEnum.Delete
                };

                // The data source passes through ConvertUncPath, and the journal mode is fixed at
                // Delete no matter which mode the last write connection used.
                _connection = new SQLiteConnection(connectionStringBuilder.ToString());
                _connection.Open();

                #endregion

                // SQLite接続
                writeCount++;
                // isWrite is left unchanged, so CheckDbOpen does not treat this read connection as
                // a write connection, while writeCount still counts it for DbClose.
                isConnect = true;

                return true;
            }
            catch (Exception ex)
            {
                // データベースファイルに接続できない、接続に失敗した場合
                throw ex;
            }
        }

        /// <summary>
        /// Fills _connectionDbFilePath and _connectionDbFolderPath. With a document number, the
        /// folder is the contents folder for the manual data type and access mode plus the
        /// document's folder name, and the file name is looked up when it is not given. Without a
        /// document number, HISTORY, FINDALL, NEWS and FINDALLFX2 map to fixed files, and every
        /// other type maps to the index file in the folder that the access mode selects.
        /// </summary>
        private void SetdbFilePath(string documentNo, string dbFileName, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            try
            {

                if (!string.IsNullOrWhiteSpace(documentNo))
                {
                    string manualFolder = IxleRioUtility.GetSydalixFolderName(documentNo, "");

                    // DBファイル名は、指定がない場合は取得する
                    if (string.IsNullOrWhiteSpace(dbFileName))
                    {
                        // GetDbFileName queries the index database through DbSelect, which calls
                        // this method again and overwrites both path fields; that is why they are
                        // assigned below, only after this call returns. A null name makes
                        // Path.Combine throw ArgumentNullException, which is rethrown. An empty
                        // name leaves the path equal to the folder, which File.Exists reports as
                        // missing.
                        dbFileName = GetDbFileName(documentNo, dbType, getPathMode);
                    }

                    CommonConstants.eManualDataType manualDataType = CommonConstants.eManualDataType.eManual;
                    // Only FINDFX2 reads from the Finds data folder; every other type uses the
                    // eManual folder.
                    if (dbType == DbType.FINDFX2)
                    {
                        manualDataType = CommonConstants.eManualDataType.Finds;
                    }

                    switch (getPathMode)
                    {
                        case CommonConstants.DocumentDBAccessMode.Auto:
                            {
                                // ビューワ環境ファイルから取得する(共有用)

                                var settingData = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                                // The shared folder is chosen only when sharing is enabled and
                                // documents are shared; any other combination falls back to the
                                // local folder.
                                bool isShare = settingData.ShareSetting.IsShare;
                                bool isShareDocument = settingData.ShareSetting.ShareData.IsShareDocument;

                                if (isShare && isShareDocument)
                                {
                                    _connectionDbFolderPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.SharePath), manualFolder);
                                }
                                else
                                {
                                    _connectionDbFolderPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.LocalPath), manualFolder);
                                }
                            }
                            break;

                        case CommonConstants.DocumentDBAccessMode.LocalPath:
                            _connectionDbFolderPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.LocalPath), manualFolder);
                            break;
                        case CommonConstants.DocumentDBAccessMode.ShareLocalPath:
                            _connectionDbFolderPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.ShareLocalPath), manualFolder);
                            break;
                        case CommonConstants.DocumentDBAccessMode.SharePath:
                            _connectionDbFolderPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.SharePath), manualFolder);
                            break;

                        case CommonConstants.DocumentDBAccessMode.SelectRootPath:
                            // Builds the folder from the root path given to the constructor rather
                            // than from an access mode.
                            _connectionDbFolderPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, _RootPath), manualFolder);
                            break;
                    }

                    // データベースファイルパスを作成
                    _connectionDbFilePath = Path.Combine(_connectionDbFolderPath, dbFileName);
                }
                else
                {
                    // These types have fixed file locations. Their folder is taken from the file
                    // path, so OpenDbWriteMode still has a folder for journal cleanup.
                    if (dbType == DbType.HISTORY)
                    {
                        // 履歴データベースファイル
                        _connectionDbFilePath = IxleRioUtility.GetEmahistoryFilePath();
                        _connectionDbFolderPath = Path.GetDirectoryName(_connectionDbFilePath);
                    }
                    else if (dbType == DbType.FINDALL)
                    {
                        // 全文検索データベースファイル
                        _connectionDbFilePath = IxleRioUtility.GetSydalixFindAllDbFilePath();
                        _connectionDbFolderPath = Path.GetDirectoryName(_connectionDbFilePath);
                    }
                    else if (dbType == DbType.NEWS)
                    {
                        // NEWSファイル
                        _connectionDbFilePath = IxleRioUtility.GetSydalixNewsFilePath();
                        _connectionDbFolderPath = Path.GetDirectoryName(_connectionDbFilePath);
                    }
                    else if (dbType == DbType.FINDALLFX2)
                    {
                        // 全文検索データベースファイル
                        _connectionDbFilePath = IxleRioUtility.GetSydalixFx2AllDbFilePath();
                        _connectionDbFolderPath = Path.GetDirectoryName(_connectionDbFilePath);
                    }
                    else
                    {
                        // マニュアルインデックスデータベースファイル
                        switch (getPathMode)
                        {
                            // In this branch Auto is passed on as AutoPath and left to
                            // SelectDatabaseFolderPath, instead of choosing between share and
                            // local from the viewer settings as the document branch does.
                            case CommonConstants.DocumentDBAccessMode.Auto:
                                // Viewer環境ファイル選択ファイルへのパスを取得する。
                                _connectionDbFolderPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.AutoPath, "");
                                break;

                            case CommonConstants.DocumentDBAccessMode.LocalPath:
                                _connectionDbFolderPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.LocalPath, "");
                                break;
                            case CommonConstants.DocumentDBAccessMode.ShareLocalPath:
                                _connectionDbFolderPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.ShareLocalPath, "");
                                break;
                            case CommonConstants.DocumentDBAccessMode.SharePath:
                                _connectionDbFolderPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.SharePath, "");
                                break;

                            case CommonConstants.DocumentDBAccessMode.SelectRootPath:
                                _connectionDbFolderPath = IxleRioUtility.GetDatabaseFolderPath(_RootPath);
                                break;
                        }

                        // データベースファイルパスを作成
                        _connectionDbFilePath = Path.Combine(_connectionDbFolderPath, CommonConstants.EmaindexFileName);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resolves the path with an empty file name, so for a document number the name comes from
        /// GetDbFileName, then reports whether that file exists. As a side effect it changes the
        /// shared path fields, and any exception from the name or folder resolution reaches the
        /// caller.
        /// </summary>
        public bool DbFileExists(string documentNo, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            SetdbFilePath(documentNo, "", dbType, getPathMode);
            return File.Exists(_connectionDbFilePath);
        }

        /// <summary>
        /// A read connection with a positive count still returns false here, because only
        /// OpenDbWriteMode sets isWrite.
        /// </summary>
        public bool CheckDbOpen(bool isConnect, bool isWrite, int writeCount)
        {
            if (isConnect && isWrite && writeCount > 0)
            {
                // データベースオープン中
                return true;
            }
            else
            {
                // データベース未オープン
                return false;
            }
        }

        /// <summary>
        /// A reference-counted close: each call lowers each positive count by one and closes only
        /// when both reach zero. For example, with writeCount 2 and readCount 0, the first call
        /// leaves 1 and returns false, and the second call closes and returns true. False can also
        /// mean that nothing was open, or that an exception occurred and was swallowed here.
        /// </summary>
        public bool DbClose(ref int writeCount, ref int readCount, ref bool isConnect, ref bool isWrite)
        {
            try
            {
                if (writeCount <= 0 && readCount <= 0)
                {
                    // ライトカウントが 0 以下の時はオープンしていない
                    return false;
                }

                if (writeCount > 0)
                {
                    writeCount--;
                }

                if (readCount > 0)
                {
                    readCount--;
                }

                if (writeCount > 0 || readCount > 0)
                {
                    // まだ使用中のためクローズしない
                    return false;
                }

                // Both branches reset the flags and counts, so the caller's state ends up closed
                // even when no connection object exists.
                if (_connection != null)
                {
                    _connection.Close();
                    isConnect = false;
                    isWrite = false;
                    writeCount = 0;
                    readCount = 0;
                    _connection.Dispose();
                    _connection = null;
                }
                else
                {
                    isConnect = false;
                    isWrite = false;
                    writeCount = 0;
                    readCount = 0;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Creates an empty SQLite file at the given path and reports any failure as false instead
        /// of throwing.
        /// </summary>
        public bool CreateDb(string dbFilePath)
        {
            try
            {
                // Sqlite の新規ファイルを作成
                SQLiteConnection.CreateFile(dbFilePath);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// テーブル作成
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columns">横の一行の項目名をKey、DBのデータ型をValueにしたDictionary オブジェクト</param>
        /// <returns></returns>
        public bool CreateTable(string dbFilePath, string tableName, Dictionary<string, string> columns, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Works directly on the file at dbFilePath through short-lived connections, creating
            // the file when it is absent. The table is added only if sqlite_master lists no table
            // of that name. Returns true only when the table was created; an existing table, a
            // failed check or any exception gives false.
            bool reValue;
            if (string.IsNullOrWhiteSpace(tableName))
            {
                return false;
            }

            if (columns == null)
            {
                return false;
            }

            // データベースが存在しない場合は新規作成する
            if (!File.Exists(dbFilePath))
            {
                this.CreateDb(dbFilePath);
            }

            // テーブルがあるか調べるsql
            string hasTableSql = "SELECT COUNT(*) AS HasTable FROM sqlite_master WHERE TYPE='table' AND name=@TableName";
            // The name is matched exactly against sqlite_master, so a name that differs only in
            // case counts as absent. The create statement then fails because SQLite table names
            // ignore case, and the catch returns false.
            Dictionary<string, object> hasTableParameters = new Dictionary<string, object>();
            hasTableParameters.Add("@TableName", tableName);

            // Joins each column as its name, a space and its type, separated by commas, in the
            // dictionary's enumeration order. For example, ID INTEGER and NAME TEXT give create
            // table T (ID INTEGER,NAME TEXT).
            StringBuilder columnsStr = new StringBuilder();

            if (columns != null)
            {
                if (columns.Count > 0)
                {
                    int index = 0;
                    foreach (KeyValuePair<string, string> column in columns)
                    {
                        columnsStr.Append(column.Key + " " + column.Value);
                        if (++index < columns.Count)
                        {
                            columnsStr.Append(",");
                        }
                    }
                }
            }

            // テーブル作成SQL
            string createTableSql = string.Format("create table {0} ({1})", tableName, columnsStr);
            try
            {
                // The existence check and the create use separate connections to the same file,
                // through GetData and ExecuteNoneQueryWithTransaction.
                DataTable selectRes = GetData(dbFilePath, hasTableSql, hasTableParameters);

                if (selectRes.Rows.Count > 0)
                {
                    // COUNT(*) always yields one row, so HasTable is 0 when the table is absent
                    // and 1 when it exists.
                    if (Convert.ToInt32(selectRes.Rows[0]["HasTable"]) == 0)
                    {
                        // テーブルがなかったら追加する
                        if (this.ExecuteNoneQueryWithTransaction(dbFilePath, createTableSql))
                        {
                            reValue = true;
                        }
                        else
                        {
                            reValue = false;
                        }
                    }
                    else
                    {
                        // テーブルがあったら何もしない
                        reValue = false;
                    }
                }
                else
                {
                    reValue = false;
                }
            }
            catch (Exception)
            {
                // エラーが出たら何もしない
                reValue = false;
            }

            return reValue;
        }

        public bool CreateTable(string tableName, Dictionary<string, string> columns = null, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Follows the same flow for the index database chosen by getPathMode. The existence
            // check runs through DbSelect on the shared connection, and the create runs through a
            // separate connection to the index file path. When columns is null or empty, the
            // statement has an empty column list, which SQLite rejects, so the call returns false.
            bool reValue;
            if (string.IsNullOrWhiteSpace(tableName))
            {
                return false;
            }

            // テーブルがあるか調べるsql
            string hasTableSql = "SELECT COUNT(*) AS HasTable FROM sqlite_master WHERE TYPE='table' AND name=@TableName";
            Dictionary<string, object> hasTableParameters = new Dictionary<string, object>();
            hasTableParameters.Add("@TableName", tableName);

            StringBuilder columnsStr = new StringBuilder();

            if (columns != null)
            {
                if (columns.Count > 0)
                {
                    int index = 0;
                    foreach (KeyValuePair<string, string> column in columns)
                    {
                        columnsStr.Append(column.Key + " " + column.Value);
                        if (++index < columns.Count)
                        {
                            columnsStr.Append(",");
                        }
                    }
                }
            }

            // テーブル作成SQL
            string createTableSql = string.Format("create table {0} ({1})", tableName, columnsStr);

            try
            {
                // DbSelect returns an empty list on any open or query failure, and that empty list
                // leads to false below.
                List<Dictionary<string, object>> selectRes = DbSelect(hasTableSql, hasTableParameters, "", "", DbType.ENA_INDEX, getPathMode);

                if (selectRes.Count > 0)
                {
                    if (Convert.ToInt32(selectRes[0]["HasTable"]) == 0)
                    {
                        // The file for the create is resolved on its own here, independent of the
                        // path fields that DbSelect used for the check.
                        string indexPath = "";
                        // テーブルがなかったら追加する
                        // ファイルパス情報の作成
                        if (getPathMode == CommonConstants.DocumentDBAccessMode.SelectRootPath)
                        {
                            // SelectRootPath uses the constructor's root path; every other mode is
                            // converted to a data access mode first.
                            indexPath = IxleRioUtility.GetEmaindexFilePath(_RootPath, true);
                        }
                        else
                        {
                            indexPath = IxleRioUtility.GetEmaindexFilePath(IxleRioUtility.DocumentDBAccessModeToDataAccessMode(getPathMode), true);

                        }
                        if (this.ExecuteNoneQueryWithTransaction(indexPath, createTableSql))
                        {
                            reValue = true;
                        }
                        else
                        {
                            reValue = false;
                        }
                    }
                    else
                    {
                        // テーブルがあったら何もしない
                        reValue = false;
                    }
                }
                else
                {
                    reValue = false;
                }
            }
            catch (Exception)
            {
                // エラーが出たら何もしない
                reValue = false;
            }

            return reValue;
        }

        public bool AddColumn<T>(string tableName, string columnName, string dataType, T defaultValue, bool isNotNull = false, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Adds a column to a table in the index database unless a column with that name
            // already exists. A null defaultValue throws from ToString before the try block, and a
            // default whose text is empty leaves out the DEFAULT clause. Returns true only when
            // the ALTER statement ran.
            bool reValue = false;

            if (string.IsNullOrWhiteSpace(tableName))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(columnName))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(dataType))
            {
                return false;
            }

            string notnulword = isNotNull ? "NOT NULL" : string.Empty;
            // defaultValue を ToString() して DEFAULT 句を作成する（デフォルト値をシングルクオートで囲わない）
            string defaultWord = !string.IsNullOrEmpty(defaultValue.ToString()) ? string.Format("DEFAULT {0}", defaultValue) : string.Empty;

            // For example, table T, column FLAG, type INTEGER, default 0 and isNotNull true give
            // ALTER TABLE T ADD COLUMN FLAG INTEGER NOT NULL DEFAULT 0, with spaces doubled
            // wherever a clause is empty.
            string alertSql = "ALTER TABLE " + tableName + " ADD COLUMN " + columnName + " " + dataType + " " + notnulword + " " + defaultWord;
            // table_info returns one row per existing column, with the column's name in the name
            // field.
            string hasColumnSql = "PRAGMA table_info (" + tableName + ")";

            try
            {
                List<Dictionary<string, object>> results = DbSelect(hasColumnSql, null, "", "", DbType.ENA_INDEX, getPathMode);

                foreach (Dictionary<string, object> row in results)
                {
                    // The comparison is case-sensitive. A name that differs only in case gets past
                    // this check, SQLite then rejects the duplicate column, and the catch below
                    // returns false.
                    if (row["name"].ToString() == columnName)
                    {
                        // 指定したカラム名がテーブルにすでに存在する場合はfalseを返す
                        return false;
                    }
                }

                string indexPath = "";
                // カラムを追加する
                // ファイルパス情報の作成
                if (getPathMode == CommonConstants.DocumentDBAccessMode.SelectRootPath)
                {
                    indexPath = IxleRioUtility.GetEmaindexFilePath(_RootPath, true);
                }
                else
                {
                    indexPath = IxleRioUtility.GetEmaindexFilePath(IxleRioUtility.DocumentDBAccessModeToDataAccessMode(getPathMode), true);

                }
                if (this.ExecuteNoneQueryWithTransaction(indexPath, alertSql))
                {
                    // SQLの実行に成功したらtrueを返す
                    reValue = true;
                }
            }
            catch (Exception)
            {
                // エラーが出たら何もしない
                reValue = false;
            }

            return reValue;
        }

        public List<Dictionary<string, object>> DbSelect(string sqlCommand, Dictionary<string, object> parameters, string dbFileName = "", string documentNo = "", DbType dbType = DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Runs a query through the shared connection on the database resolved from the
            // arguments. Each row comes back as a dictionary from column name to value, with SQL
            // NULL read as DBNull. An empty list can mean no rows, a connection that was not
            // opened, or a failed query. After any query attempt, the connection count is released
            // in the finally block.
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();

            // ヘルプ文書の場合はローカルファイルから検索する
            if (InstanceCommonModule.HelpDocumentStructEditor.Exists(documentNo))
            {
                // Help documents override the requested mode, so their data always comes from the
                // local path.
                getPathMode = CommonConstants.DocumentDBAccessMode.LocalPath;   // ローカルファイルから検索する
            }

            bool isOpenDb;
            try
            {
                // A missing file makes OpenDbReadMode return false, and errors while resolving or
                // opening are caught here; both cases end in an empty result instead of an
                // exception.
                isOpenDb = OpenDbReadMode(ref _isConnect, ref _isWrite, ref _writeCount, documentNo, dbFileName, dbType, getPathMode);
            }
            catch (Exception)
            {
                isOpenDb = false;
            }

            if (!isOpenDb)
            {
                rows = new List<Dictionary<string, object>>();
            }
            else
            {
                try
                {
                    using (var cmd = this._connection.CreateCommand())
                    {
                        // SQLコマンド
                        cmd.CommandText = sqlCommand;

                        // パラメータ付きのｓｑｌコマンドの場合はセットする
                        if (parameters != null)
                        {
                            foreach (var param in parameters)
                            {
                                // Entries with a blank key are skipped rather than added as
                                // unnamed parameters.
                                if (!string.IsNullOrWhiteSpace(param.Key))
                                {
                                    // パラメータを追加
                                    cmd.Parameters.Add(new SQLiteParameter(param.Key, param.Value));
                                }
                            }
                        }

                        cmd.Prepare();
                        // データの取得
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Column names come from the reader's name-value view. A result
                                // with two columns of the same name makes this loop throw, and the
                                // catch then returns an empty list.
                                string[] keys = reader.GetValues().AllKeys;
                                Dictionary<string, object> row = new Dictionary<string, object>();

                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    row.Add(keys[i], reader[i]);
                                }

                                rows.Add(row);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    rows = new List<Dictionary<string, object>>();
                }
                finally
                {
                    // Undoes the count added by OpenDbReadMode and closes the connection when
                    // nothing else holds it.
                    DbClose(ref _writeCount, ref _readCount, ref _isConnect, ref _isWrite);
                }
            }

            return rows;
        }
        /// <summary>
        /// INDEX DB.選択
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="parameters"></param>
        /// <param name="dbFileName"></param>
        /// <param name="documentNo"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> DbSelect(string sqlCommand, Dictionary<string, object> parameters, string dbFileName, string documentNo = "")
        {
            // Targets the index type and the Auto mode with an explicit file name; a non-blank
            // documentNo still decides the folder.
            return this.DbSelect(sqlCommand, parameters, dbFileName, documentNo, DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);
        }

        /// <summary>
        /// DOCUMENT DB.選択
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="parameters"></param>
        /// <param name="documentNo"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> DbSelect(string sqlCommand, Dictionary<string, object> parameters, string documentNo, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // The file is resolved from documentNo and dbType, with its name taken from
            // GetDbFileName.
            return DbSelect(sqlCommand, parameters, string.Empty, documentNo, dbType, getPathMode);
        }

        /// <summary>
        /// ENA_INDEX.検索実行
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> IndexDbSelect(string sqlCommand, Dictionary<string, object> parameters, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // The empty document number sends SetdbFilePath down its no-document branch, which for
            // this type points at the index file of the chosen access mode.
            return DbSelect(sqlCommand, parameters, string.Empty, string.Empty, DbType.ENA_INDEX, getPathMode);
        }

        public List<DocumentEntity> DocumentDbSelect(string sqlCommand, Dictionary<string, object> parameters, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            List<DocumentEntity> entityList = new List<DocumentEntity>();

            // Wraps each result row in a DocumentEntity, so an empty query result gives an empty
            // list.
            foreach (var obj in DbSelect(sqlCommand, parameters, string.Empty, string.Empty, DbType.ENA_INDEX, getPathMode))
            {
                entityList.Add(new DocumentEntity(obj));
            }

            return entityList;
        }

        public List<CategoryEntity> CategoryDbSelect(string sqlCommand, Dictionary<string, object> parameters, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            DbDocumentManageInsert dbDocInsert = new DbDocumentManageInsert();
            List<CategoryEntity> entityList = new List<CategoryEntity>();
            // The category names are loaded once before the query, and the same dictionary is
            // passed to every CategoryEntity.
            Dictionary<int, string> categoryNames = dbDocInsert.GetCategoryNames();

            foreach (var obj in DbSelect(sqlCommand, parameters, string.Empty, string.Empty, DbType.ENA_INDEX, getPathMode))
            {
                entityList.Add(new CategoryEntity(obj, categoryNames));
            }

            return entityList;
        }

        public List<ProjectSeriesEntity> ProjectSeriesDbSelect(string sqlCommand, Dictionary<string, object> parameters, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            DbDocumentManageInsert dbDocInsert = new DbDocumentManageInsert();
            List<ProjectSeriesEntity> entityList = new List<ProjectSeriesEntity>();
            dbDocInsert.GetCategoryNames();

            // Wraps each result row in a ProjectSeriesEntity.
            foreach (var obj in DbSelect(sqlCommand, parameters, string.Empty, string.Empty, DbType.ENA_INDEX, getPathMode))
            {
                entityList.Add(new ProjectSeriesEntity(obj));
            }

            return entityList;
        }

        public bool DbUpdate(string sqlCommand, Dictionary<string, object> parameters, string dbFileName = "", string documentNo = "", DbType dbType = DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Runs one non-query statement in a transaction on the shared write connection, then
            // closes it. A -1 result from ExecuteNonQuery rolls back and gives false; any other
            // count, including 0, commits. An exception rolls back, closes and is rethrown. After
            // success the insert row id is stored in LastId, and a DbClose that leaves the
            // connection open turns the result to false.
            bool reValue = false;

            try
            {
                // Passes isDeleteJournal false and journalMode 0, so side files are kept and the
                // connection uses Delete journal mode. The loop ends only with a true return or an
                // exception.
                while (!OpenDbWriteMode(ref _isConnect, ref _isWrite, ref _writeCount, false, 0, documentNo, dbFileName, dbType, getPathMode))
                {
                    // 既存の接続を閉じた後に再度接続する
                }
            }
            catch (Exception)
            {
                throw;
            }

            SQLiteTransaction tran = null;

            try
            {
                // The transaction is begun on the shared connection, and the command below is
                // created from that same connection.
                tran = this._connection.BeginTransaction();
                using (var cmd = this._connection.CreateCommand())
                {
                    // SQLコマンド
                    cmd.CommandText = sqlCommand;

                    // パラメータ付きのｓｑｌコマンドの場合はセットする
                    if (parameters != null)
                    {
                        foreach (var param in parameters)
                        {
                            if (!string.IsNullOrWhiteSpace(param.Key))
                            {
                                // パラメータを追加
                                var dbParam = new SQLiteParameter(param.Key, param.Value);
                                cmd.Parameters.Add(dbParam);
                            }
                        }
                    }
                    cmd.Prepare();

                    // データの更新
                    if (cmd.ExecuteNonQuery() == -1)
                    {
                        tran.Rollback();
                        reValue = false;
                    }
                    else
                    {
                        tran.Commit();
                        reValue = true;
                    }
                }
            }
            catch (Exception)
            {
                tran.Rollback();
                DbClose(ref _writeCount, ref _readCount, ref _isConnect, ref _isWrite);
                throw;
            }

            // Read before DbClose, because the connection field is null once the close completes.
            // The connection is newly opened for this call, so a statement that inserts nothing
            // leaves the value at 0.
            _lastId = (int)_connection.LastInsertRowId;
            if (!DbClose(ref _writeCount, ref _readCount, ref _isConnect, ref _isWrite))
            {
                reValue = false;
            }

            return reValue;
        }

        /// <summary>
        /// Targets the index type and the Auto mode with an explicit file name.
        /// </summary>
        public bool DbUpdate(string sqlCommand, Dictionary<string, object> parameters, string dbFileName, string documentNo = "")
        {
            return DbUpdate(sqlCommand, parameters, dbFileName, documentNo, DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.Auto);
        }

        public bool DbUpdate(string sqlCommand, Dictionary<string, object> parameters, string documentNo, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            try
            {
                // The target is resolved from documentNo and dbType, and exceptions pass through
                // unchanged.
                return DbUpdate(sqlCommand, parameters, string.Empty, documentNo, dbType, getPathMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool IndexDbUpdate(string sqlCommand, Dictionary<string, object> parameters, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            try
            {
                // Updates the index file of the chosen access mode.
                return DbUpdate(sqlCommand, parameters, string.Empty, string.Empty, DbType.ENA_INDEX, getPathMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// データベースファイル名を取得する
        /// </summary>
        /// <param name="docNumber">ドキュメント番号</param>
        /// <param name="dbType">データベースタイプ</param>
        /// <returns>データベースファイル名</returns>
        public string GetDbFileName(string docNumber, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // Builds the database file name from the document's TBL_MANUAL row: MAN_MODEL and
            // MAN_VER joined by an underscore, plus a suffix for the type. For example, model ABC
            // and version 01 with FIND give ABC_01-F.msql. No matching row gives an empty string,
            // while an unsupported type or any exception, including a null docNumber, gives null.
            string dbFileName = string.Empty;

            try
            {
                string sql = @"SELECT * FROM TBL_MANUAL WHERE MAN_MODEL = @MODEL";

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("@MODEL", docNumber.ToUpper());

                // Goes through DbSelect on the shared connection, which also resets the shared
                // path fields to the index file.
                List<Dictionary<string, object>> dbResult = this.IndexDbSelect(sql, parameters, getPathMode);

                if (dbResult.Count > 0)
                {
                    Dictionary<string, object> item = dbResult[0];
                    // A NULL MAN_MODEL or MAN_VER fails the string cast, and the catch then
                    // returns null.
                    string model = (string)item["MAN_MODEL"];
                    string ver = (string)item["MAN_VER"];

                    switch (dbType)
                    {
                        case DbType.FIND:
                            dbFileName = model + "_" + ver + "-F.msql";
                            break;

                        case DbType.TOCS:
                            dbFileName = model + "_" + ver + "-T.msql";
                            break;

                        case DbType.CONTENTS:
                            dbFileName = model + "_" + ver + "-C.msql";
                            break;
                        case DbType.FINDFX2:
                            dbFileName = model + "_" + ver + "-FX2.msql";
                            break;
                        default:
                            dbFileName = null;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                dbFileName = null;
            }

            return dbFileName;
        }

        /// <summary>
        /// データベースファイルパスをドキュメント番号からを取得する
        /// </summary>
        /// <param name="documentNo">ドキュメント番号</param>
        /// <param name="dbType">データベースタイプ</param>
        /// <returns>データベースファイルパス</returns>
        public string GetDbFilePath(string documentNo, DbType dbType, CommonConstants.DocumentDBAccessMode getPathMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // ドキュメント番号からDBファイル名を取ってくる
            string dbFileName = GetDbFileName(documentNo, dbType, getPathMode);

            // Returns an empty string before any folder is resolved when the name lookup finds
            // nothing or fails.
            if (string.IsNullOrEmpty(dbFileName)) return "";

            // Uses the same folder rules as the document branch of SetdbFilePath, but returns the
            // result instead of storing it. The path fields change only through the name lookup
            // above.
            string dbFolder = "";
            CommonConstants.eManualDataType manualDataType = CommonConstants.eManualDataType.eManual;
            if (dbType == DbType.FINDFX2)
            {
                manualDataType = CommonConstants.eManualDataType.Finds;
            }
            string manualFolder = IxleRioUtility.GetSydalixFolderName(documentNo, "");


            switch (getPathMode)
            {
                case CommonConstants.DocumentDBAccessMode.Auto:
                    {
                        // ビューワ環境ファイルから取得する(共有用)

                        var settingData = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                        bool isShare = settingData.ShareSetting.IsShare;
                        bool isShareDocument = settingData.ShareSetting.ShareData.IsShareDocument;

                        if (isShare && isShareDocument)
                        {
                            dbFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.SharePath), manualFolder);
                        }
                        else
                        {
                            dbFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.LocalPath), manualFolder);
                        }

                    }
                    break;
                case CommonConstants.DocumentDBAccessMode.LocalPath:
                    dbFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.LocalPath), manualFolder);
                    break;
                case CommonConstants.DocumentDBAccessMode.ShareLocalPath:
                    dbFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.ShareLocalPath), manualFolder);
                    break;

                case CommonConstants.DocumentDBAccessMode.SharePath:
                    dbFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, CommonConstants.DataAccessMode.SharePath), manualFolder);
                    break;
                case CommonConstants.DocumentDBAccessMode.SelectRootPath:
                    dbFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(manualDataType, _RootPath), manualFolder);
                    break;
            }


            // フォルダ名とDBファイル名を連結する
            dbFolder = Path.Combine(dbFolder, dbFileName);

            return dbFolder;
        }

        /// <summary>
        /// Reads the row id from the shared connection, which is null once DbClose has completed,
        /// so this works only while that connection is held. DbUpdate keeps the value in LastId
        /// before closing.
        /// </summary>
        public int LastRowId()
        {
            return (int)_connection.LastInsertRowId;
        }

        /// <summary>
        /// SQLiteDatabiseの代わりのメソッド。
        /// InsertとupdeteのみTransactionを使う。
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool ExecuteNoneQueryWithTransaction(string connectString, string sql, Dictionary<string, object> parameters = null)
        {
            // Opens a connection of its own, with the argument used as the SQLite data source, so
            // it is a file path rather than a full connection string; the shared connection and
            // counters are not touched. The statement runs in a transaction that commits and
            // returns true. On failure it rolls back and rethrows, so false is never returned.
            bool reValue;
            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;", connectString)))
            {
                conn.Open();

                SQLiteTransaction tran = conn.BeginTransaction();
                try
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        // Enlists the command explicitly in the transaction begun above, so the
                        // statement runs inside it.
                        cmd.Transaction = tran;

                        cmd.CommandText = sql;

                        // パラメータ付きのｓｑｌコマンドの場合はセットする
                        if (parameters != null)
                        {
                            foreach (var param in parameters)
                            {
                                if (!string.IsNullOrWhiteSpace(param.Key))
                                {
                                    // パラメータを追加
                                    cmd.Parameters.Add(new SQLiteParameter(param.Key, param.Value));
                                }
                            }
                        }

                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }

                    tran.Commit();
                    reValue = true;
                }
                catch (Exception)
                {
                    tran.Rollback();
                    throw;
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Dispose();
                    }
                }
            }

            return reValue;
        }

        /// <summary>
        /// SQLiteDatabiseの代わりのメソッド。
        /// InsertとupdeteのみTransactionを使う。
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool ExecuteNoneQueryWithTransaction(string connectString, List<string> sqlList, List<Dictionary<string, object>> parametersList)
        {
            // Runs every statement in sqlList on one command within a single transaction, using
            // the parameter dictionary at the same index. When parametersList is not null, it must
            // have an entry for each statement, or indexing throws. An exception stops the loop
            // and leaves the transaction uncommitted, and disposing the connection discards it.
            // Returns true once all statements have committed.
            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;", connectString)))
            {
                conn.Open();

                SQLiteTransaction tran = conn.BeginTransaction();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = tran;

                    int index = 0;
                    foreach (string sql in sqlList)
                    {
                        cmd.CommandText = sql;
                        if (parametersList != null)
                        {
                            Dictionary<string, object> parameters = parametersList[index];

                            // パラメータ付きのｓｑｌコマンドの場合はセットする
                            if (parameters != null)
                            {
                                foreach (var param in parameters)
                                {
                                    if (!string.IsNullOrWhiteSpace(param.Key))
                                    {
                                        // パラメータを追加
                                        cmd.Parameters.Add(new SQLiteParameter(param.Key, param.Value));
                                    }
                                }
                            }
                        }

                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        index++;
                    }

                    tran.Commit();
                }
            }

            return true;
        }

        /// <summary>
        /// SQLを実行し、結果を行ごとの配列で取得する
        /// </summary>
        /// <param name="connectString"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public List<Object[]> ExecuteReader(string connectString, string sql, Dictionary<string, object> parameters = null)
        {
            // Returns each row as an object array in column order, without column names. The
            // connection is opened and closed within the call.
            List<Object[]> returnValue = new List<Object[]>();
            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;", connectString)))
            {
                conn.Open();

                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;

                    // パラメータ付きのｓｑｌコマンドの場合はセットする
                    if (parameters != null)
                    {
                        foreach (var param in parameters)
                        {
                            if (!string.IsNullOrWhiteSpace(param.Key))
                            {
                                // パラメータを追加
                                cmd.Parameters.Add(new SQLiteParameter(param.Key, param.Value));
                            }
                        }
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Object[] rows = Enumerable.Range(0, reader.FieldCount).Select(i => reader[i]).ToArray();
                            returnValue.Add(rows);
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// DataTableの取得に使用
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetData(string connectString, string sql, Dictionary<string, object> parameters = null)
        {
            // Fills a DataTable through SQLiteDataAdapter on a connection of its own. The
            // path-based CreateTable uses it for the existence check and reads HasTable by column
            // name.
            DataTable table = new DataTable();

            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;", connectString)))
            {
                conn.Open();

                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;

                    // パラメータ付きのｓｑｌコマンドの場合はセットする
                    if (parameters != null)
                    {
                        foreach (var param in parameters)
                        {
                            if (!string.IsNullOrWhiteSpace(param.Key))
                            {
                                // パラメータを追加
                                cmd.Parameters.Add(new SQLiteParameter(param.Key, param.Value));
                            }
                        }
                    }

                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Db接続文字列にINSERT文を実施する
        /// </summary>
        /// <param name="connectString"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable InsertGetRowid(string connectString, string sql, Dictionary<string, object> parameters = null)
        {
            // Runs an insert, then select last_insert_rowid() on the same command, connection and
            // transaction, so the returned one-row, one-column table holds the id of this insert.
            // On any failure the error is logged, the transaction is rolled back and the table is
            // returned, empty when the insert itself failed.
            DataTable table = new DataTable();

            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;", connectString)))
            {
                conn.Open();
                SQLiteTransaction tran = conn.BeginTransaction();
                try
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = tran;

                        cmd.CommandText = sql;

                        // パラメータ付きのｓｑｌコマンドの場合はセットする
                        if (parameters != null)
                        {
                            foreach (var param in parameters)
                            {
                                if (!string.IsNullOrWhiteSpace(param.Key))
                                {
                                    // パラメータを追加
                                    cmd.Parameters.Add(new SQLiteParameter(param.Key, param.Value));
                                }
                            }
                        }

                        cmd.ExecuteNonQuery();

                        // The id is read on the same connection because last_insert_rowid is
                        // tracked per connection.
                        cmd.CommandText = "select last_insert_rowid()";
                        SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                        adapter.Fill(table);

                        cmd.Dispose();

                    }
                    tran.Commit();
                    return table;
                }
                catch (Exception ex)
                {
                    // Logs the data source path, the SQL text, and the exception's type name and
                    // message before rolling back.
                    IxleRioUtility.WriteApplicationErrorLog("接続文字列に対してSQLコマンドを実行するメソッド(接続文字列：{0} / SQLコマンド：{1})を実行。 → {2}：{3}", connectString, sql, ex.GetType().Name, ex.Message);
                    Console.WriteLine("DatabaseManager.InsertGetRowid: {0}", ex.Message);
                    tran.Rollback();
                    return table;
                }
            }
        }
    }
}
