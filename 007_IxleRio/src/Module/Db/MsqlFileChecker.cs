using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// MSQLファイルチェッカー
    /// </summary>
    public class MsqlFileChecker
    {
        /// <summary>
        /// msqlファイル破損チェックの実行
        /// </summary>
        /// <param name="msqlFilePath"></param>
        /// <returns></returns>
        public MsqlFileCorruptedCheckResult CheckMsqlFileCorrupted(string msqlFilePath, bool isCorruptedFileDelete = false, bool isCorruptedFileBackup = false)
        {
            Common.IxleRioUtility.WriteApplicationLog($"★msqlファイル破損チェックの実行 : ファイル[{msqlFilePath}]");

            // Starts as NotCorruptedFile and is only overwritten by the first check that fails, so
            // the order of the checks decides which failure is reported.
            MsqlFileCorruptedCheckResult checkResult;

            // ファイルの存在チェック
            checkResult = MsqlFileCorruptedCheckResult.NotCorruptedFile;
            if (!File.Exists(msqlFilePath))
            {
                checkResult = MsqlFileCorruptedCheckResult.FileNotExist;
                Common.IxleRioUtility.WriteApplicationLog($"　→ Error：対象のmsqlファイルが存在しません。");
                return checkResult;
            }

            string wkErr;

            // ファイルの読み取りチェック
            if (!CanReadFile(msqlFilePath, out wkErr))
            {
                Common.IxleRioUtility.WriteApplicationLog($"　→ Error：対象のmsqlファイルが読み込めません。");
                checkResult = MsqlFileCorruptedCheckResult.CorruptedFile_ReadError;
                return checkResult;
            }

            // ファイル形式チェック
            if (!CanOpenSqliteDb(msqlFilePath, out wkErr))
            {
                Common.IxleRioUtility.WriteApplicationLog($"　→ Error：対象のmsqlファイルが形式として不正です。");
                checkResult = MsqlFileCorruptedCheckResult.CorruptedFile_InterpretationError;
                return checkResult;
            }

            // レコード破損チェック
            if (!CanReadAllTables(msqlFilePath, out wkErr))
            {
                Common.IxleRioUtility.WriteApplicationLog($"　→ Error：対象のmsqlファイルの一部レコードが破損しています。");
                checkResult = MsqlFileCorruptedCheckResult.CorruptedFile_RecordCorruptionError;
                return checkResult;
            }

            // index破損チェック
            if (!CheckIntegrity(msqlFilePath, out wkErr))
            {
                Common.IxleRioUtility.WriteApplicationLog($"　→ Error：対象のmsqlファイルのインデックスが破損しています。");
                checkResult = MsqlFileCorruptedCheckResult.CorruptedFile_IndexCorruptionError;
                return checkResult;
            }

            // ゼロデータチェック
            if (IsAllZeroData(msqlFilePath, out wkErr) || wkErr != null)
            {
                Common.IxleRioUtility.WriteApplicationLog($"　→ Error：対象のmsqlファイルのデータ定義ない空データです。");
                checkResult = MsqlFileCorruptedCheckResult.CorruptedFile_ALLZeroData;
                return checkResult;
            }

            return checkResult;
        }


        /// <summary>
        /// ファイル読み込みチェック
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CanReadFile(string filePath, out string error)
        {
            // Any exception, such as a lock conflict or missing permission, turns into false with
            // its message. The file is never read.
            try
            {
                if (!File.Exists(filePath))
                {
                    error = "ファイルが存在しません。";
                    return false;
                }

                // ファイルを開けるか確認
                using (var fs = new FileStream(filePath,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.ReadWrite))
                {
                }

                error = null;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// SQLite形式として開けるかチェック
        /// </summary>
        /// <param name="dbFilePath"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CanOpenSqliteDb(string dbFilePath, out string error)
        {
            try
            {
                // JournalMode Off stops SQLite from creating a journal file beside the database
                // while it is being checked. The path goes through ConvertUncPath unconditionally
                // here.
                var builder = new SQLiteConnectionStringBuilder
                {
                    DataSource = Common.IxleRioUtility.ConvertUncPath(dbFilePath),
                    JournalMode = SQLiteJournalModeEnum.Off
                };

                using (var conn = new SQLiteConnection(builder.ToString()))
                {
                    // Success only means the connection opened. Whether the content is valid is
                    // left to CanReadAllTables and CheckIntegrity.
                    conn.Open();
                }

                error = null;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 全テーブルの全カラムを実際に読めるか
        /// </summary>
        /// <param name="dbFilePath"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CanReadAllTables(string dbFilePath, out string error)
        {
            error = null;

            try
            {
                var builder = new SQLiteConnectionStringBuilder
                {
                    DataSource = Common.IxleRioUtility.ConvertUncPath(dbFilePath),
                    JournalMode = SQLiteJournalModeEnum.Off
                };

                using (var conn = new SQLiteConnection(builder.ToString()))
                {
                    conn.Open();

                    // テーブル一覧取得
                    var tables = new List<string>();

                    using (var cmd = conn.CreateCommand())
                    {
                        // Internal sqlite_ tables are skipped, so only the application's own
                        // tables are scanned. A file with no user tables passes this check.
                        cmd.CommandText = @"SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name;";

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tables.Add(reader["name"].ToString());
                            }
                        }
                    }

                    // 各テーブルの全データ読み込み
                    foreach (var table in tables)
                    {
                        try
                        {
                            using (var cmd = conn.CreateCommand())
                            {
                                // The table name is wrapped in double quotes so that names with
                                // spaces or reserved words still work as identifiers.
                                cmd.CommandText = $"SELECT * FROM \"{table}\";";

                                using (var reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // すべてのカラムを参照
                                        for (int i = 0; i < reader.FieldCount; i++)
                                        {
                                            // Each value is fetched and then discarded. Reading
                                            // every column forces SQLite to decode every row and
                                            // page, so damage surfaces here as an exception.
                                            reader.GetValue(i);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The first table that throws stops the scan, and error holds that
                            // exception's message.
                            error = ex.Message;
                            return false;
                        }
                    }
                }

                 return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// SQLite整合性チェック
        /// </summary>
        /// <param name="dbFilePath"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CheckIntegrity(string dbFilePath, out string error)
        {
            try
            {
                var builder = new SQLiteConnectionStringBuilder
                {
                    DataSource = Common.IxleRioUtility.ConvertUncPath(dbFilePath),
                    JournalMode = SQLiteJournalModeEnum.Off
                };

                using (var conn = new SQLiteConnection(builder.ToString()))
                {
                    conn.Open();

                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "PRAGMA integrity_check;";

                        using (var reader = cmd.ExecuteReader())
                        {
                            // integrity_check returns a single "ok" row when the file is sound,
                            // and otherwise one row per problem found. The first non-ok row
                            // becomes the error text.
                            while (reader.Read())
                            {
                                var result = reader[0].ToString();

                                // 正常時は "ok" が返る
                                if (result != "ok")
                                {
                                    error = result;
                                    return false;
                                }
                            }
                        }
                    }
                }

                error = null;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// ゼロデータ判定
        /// </summary>
        /// <param name="dbFilePath"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool IsAllZeroData(string dbFilePath, out string error)
        {
            // Stays false unless the counts below prove the schema is empty. An exception leaves
            // it false with error set, and the caller treats that case as a failure too.
            bool isDataNothing = false;
            error = null;

            try
            {
                // unc変換
                if (Common.InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.IsShare)
                {
                    dbFilePath = Common.IxleRioUtility.ConvertUncPath(dbFilePath);
                }

                var builder = new SQLiteConnectionStringBuilder
                {
                    DataSource = dbFilePath,
                    JournalMode = SQLiteJournalModeEnum.Off
                };

                using (var conn = new SQLiteConnection(builder.ToString()))
                {
                    conn.Open();

                    // テーブル・インデックス・ビュー・トリガー等の定義件数を取得
                    using (var cmd = conn.CreateCommand())
                    {
                        // One row is always returned. SUM over zero matching rows gives NULL, so a
                        // database with no user objects yields four NULLs, which the DBNull checks
                        // below map to 0.
                        cmd.CommandText = @"
                    SELECT
                        SUM(CASE WHEN type = 'table' THEN 1 ELSE 0 END) AS table_count,
                        SUM(CASE WHEN type = 'index' THEN 1 ELSE 0 END) AS index_count,
                        SUM(CASE WHEN type = 'view' THEN 1 ELSE 0 END) AS view_count,
                        SUM(CASE WHEN type = 'trigger' THEN 1 ELSE 0 END) AS trigger_count
                    FROM sqlite_master
                    WHERE name NOT LIKE 'sqlite_%';";

                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                int tableCount = reader["table_count"] == DBNull.Value ? 0 : Convert.ToInt32(reader["table_count"]);
                                int indexCount = reader["index_count"] == DBNull.Value ? 0 : Convert.ToInt32(reader["index_count"]);
                                int viewCount = reader["view_count"] == DBNull.Value ? 0 : Convert.ToInt32(reader["view_count"]);
                                int triggerCount = reader["trigger_count"] == DBNull.Value ? 0 : Convert.ToInt32(reader["trigger_count"]);

                                // すべて0ならデータ定義なし
                                if (tableCount == 0 && indexCount == 0 && viewCount == 0 && triggerCount == 0)
                                {
                                    isDataNothing = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            return isDataNothing;
        }
    }
}
