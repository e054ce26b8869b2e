/*
 * Buffers log entries in a bounded queue and appends them in batches to per-process, per-day text
 * files. A single lazily created Logger computes a dated folder under a root directory, then picks
 * the current file name and sequence number by scanning that folder. The Operation, Application,
 * Sql and Http methods wrap their arguments in an ILoggerItem whose GetLogLine renders one
 * tab-separated line. WriteLog flushes the queue once enough items are waiting, or at once for
 * ERROR entries, and moves to a new sequence-numbered file once the current one reaches the size
 * limit. Old dated folders can be zipped and deleted, zip files older than the retention period
 * removed, and Dispose flushes what is left before releasing the instance.
 */
using System;
using CommonConstants = IxleRio.Module.Common.CommonConstants;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.Common;

namespace IxleRio.Module.Log
{

    /// <summary>
    /// Call SetLogDirectory or ResetLogDirectory before logging to change where files go. Both
    /// recompute the dated folder and file names through ini.
    /// </summary>
    public class Logger
    {
        private static Logger s_logger = null;

        /// <summary>
        /// Sequence suffix of the current log file. It is rebuilt by ini from existing files and
        /// incremented on rotation.
        /// </summary>
        private int                 _logSequeNumber              = 0;
        private int                 _emergencyLogSequeNumber     = 0;
        private bool                _isWriting                   = false;
        /// <summary>
        /// Queue capacity. Once 1000 items are waiting, TryAdd with a -1 timeout blocks the caller
        /// until a flush takes items out.
        /// </summary>
        private const int           MAX_QUE                      = 1000;
        private BlockingCollection<ILoggerItem> _queLogItem      = null;
        /// <summary>
        /// Rotation threshold of 512,000 bytes, compared against the current file size before each
        /// flush.
        /// </summary>
        private int                 _limitFileSize               =  512 * 1000;
        /// <summary>
        /// Pause in milliseconds between failed write attempts in WritingLog.
        /// </summary>
        private int                 _waitTime_ms                 = 10;

        /// <summary>
        /// Age in whole days after which DeleteLogZipFile removes a zip file.
        /// </summary>
        private int _deleteLogFileDateInterval                   = 30;
        private string _logRootDirctoryPath = "";
        private string _logFolderName = "";
        private string _logDateDirctoryPath = "";
        private string _logFilePath = "";
        private string _emergencyLogFilePath = "";
        private string _logFileName = "";
        private string _emergencyLogFileName = "";
        /// <summary>
        /// Number of queued items that triggers a non-forced flush.
        /// </summary>
        private int _limitWritingCount = 200;

        /// <summary>
        /// ResetLogDirectory already calls ini; the second ini recomputes the same paths and keeps
        /// the queue through its null check.
        /// </summary>
        private Logger()
        {
            ResetLogDirectory();
            ini();
        }

        public static Logger GetInstance()
        {
            if ( null == s_logger )
            {
                s_logger = new Logger();
            }
            return s_logger;
        }



        /// <summary>
        /// デバックTrace出力有無のプロパティ
        /// </summary>
        public bool IsDebugPrint { get; set; }



        /// <summary>
        /// The order matters: the dated folder must exist before GetLogFileName and
        /// GetEmergencyLogFileName call GetFiles on it, and the file names must exist before their
        /// sequence numbers are parsed.
        /// </summary>
        private void ini()
        {

            _logFolderName = IxleRio.Module.Common.CommonConstants.LogFolderName + DateTime.Now.ToString("yyyyMMdd");
            _logDateDirctoryPath = System.IO.Path.Combine(_logRootDirctoryPath, _logFolderName);
            if ( !System.IO.Directory.Exists(_logDateDirctoryPath) )
            {
                System.IO.Directory.CreateDirectory(_logDateDirctoryPath);
            }

            _logFileName = GetLogFileName();
            _emergencyLogFileName = GetEmergencyLogFileName();

            // Overwrites the count-based value that GetLogFileName stored with the number parsed
            // from the chosen name. For example, three matching files ending _000, _001 and _002
            // give a count of 3, but if _002 is the name picked, the value becomes 2.
            _logSequeNumber = GetSequeNumber(_logFileName);
            _emergencyLogSequeNumber = GetSequeNumber(_emergencyLogFileName);
            _logFilePath = System.IO.Path.Combine(_logDateDirctoryPath, _logFileName);
            // The emergency file lives in the application base directory, while its name is
            // searched for in the dated log folder.
            _emergencyLogFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _emergencyLogFileName);


            if ( _queLogItem == null )
            {
                // Created only once, so items still queued when the directory changes are written
                // to the new location.
                _queLogItem = new BlockingCollection<ILoggerItem>(MAX_QUE);
            }
        }












        /// <summary>
        /// Items already queued are written to files under the new root at the next flush.
        /// </summary>
        public void SetLogDirectory(string directoryPath)
        {
            _logRootDirctoryPath = directoryPath;
            ini();
        }

        public void ResetLogDirectory()
        {
            _logRootDirctoryPath = Path.Combine(IxleRioUtility.GetLocalUserFolderPath(), IxleRio.Module.Common.CommonConstants.LogsFolderName);
            ini();

        }


        /// <summary>
        /// ERROR entries force an immediate flush, and the other types wait for the queue
        /// threshold. The Application, Sql and Http methods below follow the same rule.
        /// </summary>
        public void Operation(IxleRio.Module.Common.CommonConstants.EnumLogType logType, string messageCode, string functionName, string operationDetails, string note = "", Exception ex = null)
        {
            ILoggerItem loggerItem = new LoggerItemOperation(logType, messageCode, functionName, operationDetails, note, ex);
            WriteLog(loggerItem, (logType == IxleRio.Module.Common.CommonConstants.EnumLogType.ERROR));
        }

        public void Application(IxleRio.Module.Common.CommonConstants.EnumLogType logType, string messageCode, string className, string methodName, string parameter, string processingDetail, string note = "", Exception ex = null)
        {
            ILoggerItem loggerItem = new LoggerItemApplication(logType, messageCode, className, methodName, parameter, processingDetail, note, ex);
            WriteLog(loggerItem, (logType == IxleRio.Module.Common.CommonConstants.EnumLogType.ERROR));
        }

        public void Sql(IxleRio.Module.Common.CommonConstants.EnumLogType logType, string className, string methodName, string sql, string note = "", Exception ex = null)
        {
            ILoggerItem loggerItem = new LoggerItemSql(logType, className, methodName, sql, note, ex);
            WriteLog(loggerItem, (logType == IxleRio.Module.Common.CommonConstants.EnumLogType.ERROR));
        }


        /// <summary>
        /// HTTP通信に関するログを記録する
        /// </summary>
        public void Http(IxleRio.Module.Common.CommonConstants.EnumLogType logType, IxleRio.Module.Common.CommonConstants.EnumHttpHost httpHost, IxleRio.Module.Common.CommonConstants.EnumHttpSendType httpSendType, string httpStatusCode, string url, string note = "", Exception ex = null)
        {
            ILoggerItem loggerItem = new LoggerItemHttp(logType, httpHost, httpSendType, httpStatusCode, url, note, ex);
            WriteLog(loggerItem, (logType == IxleRio.Module.Common.CommonConstants.EnumLogType.ERROR));
        }



        /// <summary>
        /// Non-forced calls return after queuing while another flush is running or while fewer than
        /// 200 items wait. For example, the 199th queued INFO item stays in the queue, and the
        /// 200th triggers a flush.
        /// </summary>
        private void WriteLog(ILoggerItem logItem, bool isForce = false)
        {
            if ( logItem == null )
            {
                return;
            }
            _queLogItem.TryAdd(logItem, -1);
            if ( false == isForce )
            {
                if ( _isWriting )
                {
                    return;
                }
                else if ( _queLogItem.Count < _limitWritingCount )
                {
                    return;
                }
            }

            _isWriting = true;
            // Snapshot of the queue length. Items added during the drain beyond this count wait
            // for a later flush.
            int loopCount = _queLogItem.Count;

            try
            {
                // Rotation is checked once, before the batch is written, so one batch can push a
                // file past the limit. For example, a 511,000-byte file plus a 5,000-byte batch
                // reaches 516,000 bytes, and the next flush moves to the next sequence number.
                if ( GetFileSize(_logFilePath) >= _limitFileSize )
                {
                    _logSequeNumber = _logSequeNumber + 1;
                    // The new name uses the current date but stays inside the dated folder
                    // computed by the last ini.
                    _logFileName = CreateLogFileName(DateTime.Now, _logSequeNumber);
                    _logFilePath = System.IO.Path.Combine(_logDateDirctoryPath, _logFileName);
                }

                StringBuilder sb = new StringBuilder();
                for ( int i = 0; i < loopCount; i++ )
                {
                    if ( _queLogItem.Count == 0 )
                    {
                        break;
                    }

                    ILoggerItem item = null;
                    // Waits at most 10 ms for an item. A null result is skipped, and the loop
                    // still counts it as an iteration.
                    _queLogItem.TryTake(out item, 10);
                    if ( item != null )
                    {
                        sb.AppendLine(item.GetLogLine());
                    }

                }

                string logText = sb.ToString();
                // WritingLog is not awaited. After a failed first attempt it returns here while
                // its retries continue in the background.
                WritingLog(_logFilePath, logText);

            }
            catch ( Exception )
            {

            }
            finally
            {
                // Clearing the flag lets the next threshold-reaching call start a new flush.
                _isWriting = false;
            }
        }




        /// <summary>
        /// Appends UTF-8 text without a BOM, making up to 10 attempts with a _waitTime_ms pause
        /// after each failure. If all 10 fail, the text is dropped.
        /// </summary>
        private async void WritingLog(string logFilePath, string logText)
        {
            const int MAX_COUNT_WRITTINGLOG = 10;
            int currentLoopCountOfWrittingLog = 1;
            while ( currentLoopCountOfWrittingLog <= MAX_COUNT_WRITTINGLOG )
            {
                try
                {
                    const bool BOM_FLAG = false;
                    Encoding utf8Encoding = new UTF8Encoding(BOM_FLAG);
                    bool isAddMode = true;
                    using ( var sw = new StreamWriter(logFilePath, isAddMode, utf8Encoding) )
                    {
                        sw.Write(logText);
                        // Leaving the loop from inside the using block still disposes the writer,
                        // which flushes the text to disk.
                        break;
                    }
                }
                catch ( Exception )
                {
                    await Task.Delay(_waitTime_ms);
                }
                currentLoopCountOfWrittingLog++;
            }
        }




        /// <summary>
        /// Counts files in the dated folder whose names start with "log", the process name and
        /// today's date, followed by an underscore. It returns a fresh sequence-0 name when there
        /// are none, or otherwise the name of the last entry GetFiles returns.
        /// </summary>
        public string GetLogFileName()
        {

            System.IO.DirectoryInfo logDateDi = new System.IO.DirectoryInfo(_logDateDirctoryPath);
            string findLogFileName = "log" + System.Diagnostics.Process.GetCurrentProcess().ProcessName + DateTime.Now.ToString("yyyyMMdd");
            System.IO.FileInfo[] logFileInfo = logDateDi.GetFiles(findLogFileName + "_*");

            _logSequeNumber = logFileInfo.Length;

            string result = "";

            if ( logFileInfo.Length == 0 )
            {
                result = CreateLogFileName(DateTime.Now, _logSequeNumber);
            }
            else
            {
                result = logFileInfo[logFileInfo.Length - 1].Name;
            }

            return result;
        }


        /// <summary>
        /// Same scan for names starting with "emergencylog" and today's date. When nothing matches,
        /// the name comes from CreateLogFileName with sequence 0.
        /// </summary>
        public string GetEmergencyLogFileName()
        {
            System.IO.DirectoryInfo logDateDi = new System.IO.DirectoryInfo(_logDateDirctoryPath);
            string findLogFileName = "emergencylog" + DateTime.Now.ToString("yyyyMMdd");
            System.IO.FileInfo[] logFileInfo = logDateDi.GetFiles(findLogFileName + "_*");

            _emergencyLogSequeNumber = logFileInfo.Length;

            string result = "";

            if ( logFileInfo.Length == 0 )
            {
                result = CreateLogFileName(DateTime.Now, _emergencyLogSequeNumber);
            }
            else
            {
                result = logFileInfo[logFileInfo.Length - 1].Name;
            }

            return result;
        }




        /// <summary>
        /// Produces "log" + process name + yyyyMMdd + "_" + sequence + ".log". The "000" format
        /// pads to at least three digits, so 7 becomes "007" and 1000 stays "1000".
        /// </summary>
        private string CreateLogFileName(DateTime dt, int sequeNumber)
        {
            string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            string logFileName = "log" + processName + dt.ToString("yyyyMMdd") + "_" + sequeNumber.ToString("000") + ".log";
            return logFileName;
        }


        /// <summary>
        /// Takes the segment after the last underscore once ".log" has been removed. For example,
        /// "_012.log" gives "012", TrimStart gives "12", and the result is 12.
        /// </summary>
        private int GetSequeNumber(string logFileName)
        {
            int logSequeNumber = 0;

            string[] fileInfo = logFileName.Replace(".log", "").Split('_');

            // "000" is handled separately because trimming every zero would leave an empty string,
            // and int.Parse throws on that.
            if ( fileInfo[fileInfo.Length - 1] == "000" )
            {
                logSequeNumber = 0;
            }
            else
            {
                logSequeNumber = int.Parse(fileInfo[fileInfo.Length - 1].TrimStart('0'));
            }
            return logSequeNumber;
        }


        /// <summary>
        /// A missing file counts as size 0, so a new path never triggers rotation before its first
        /// write.
        /// </summary>
        private int GetFileSize(string logFilePath)
        {
            if ( false == System.IO.File.Exists(logFilePath) )
            {
                return 0;
            }

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(logFilePath);
            return (int)fileInfo.Length;
        }


        /// <summary>
        /// ログフォルダを圧縮する
        /// </summary>
        public void CreateZipForLogFolder()
        {
            DirectoryInfo logRootFolder = new DirectoryInfo(_logRootDirctoryPath);
            foreach ( var logFolder in logRootFolder.GetDirectories() )
            {
                if ( logFolder.Name == _logFolderName )
                {
                    continue;
                }

                CreateZipForLogFolder(logFolder);
                logFolder.Delete(true);
            }
        }

        /// <summary>
        /// The zip is written to the root next to the folders and is named after the folder, for
        /// example a folder X becomes X.zip.
        /// </summary>
        private void CreateZipForLogFolder(DirectoryInfo di)
        {
            //作成するログのZIPファイル名
            string zipFileName = di.Name + ".zip";

            //ログのZIPファイル作成先のパス
            string zipFilePath = Path.Combine(_logRootDirctoryPath, zipFileName);

            // ZipFile.CreateFromDirectory throws if the destination already exists, so an older
            // zip of the same folder is removed first.
            if ( File.Exists(zipFilePath) )
            {
                File.Delete(zipFilePath);
            }

            ZipFile.CreateFromDirectory(di.FullName, zipFilePath);
        }


        /// <summary>
        /// ログ用ZIPファイルを削除する
        /// </summary>
        public void DeleteLogZipFile()
        {
            DirectoryInfo di = new DirectoryInfo(_logRootDirctoryPath);
            // CreationTime minus now is negative for past files, so Math.Abs is used and ts.Days
            // truncates. A zip 31 days old is deleted, while one 30 days and 20 hours old is kept.
            foreach ( var fi in di.GetFiles("*.zip") )
            {
                TimeSpan ts = fi.CreationTime.Subtract(System.DateTime.Now);
                if ( Math.Abs(ts.Days) > _deleteLogFileDateInterval )
                {
                    fi.Delete();
                }
            }
        }

        /// <summary>
        /// Creates the root if needed and zips the current dated folder without deleting it, so
        /// that day's logs are also available as an archive. It then opens the root folder through
        /// Process.Start.
        /// </summary>
        public void OpenLogDirectory()
        {
            if ( Directory.Exists(_logRootDirctoryPath) == false )
            {
                //フォルダ作成失敗時は何も行わない
                if ( OperateFolder.CreateFolder(_logRootDirctoryPath, false) == false )
                {
                    return;
                }
            }

            DirectoryInfo logRootFolder = new DirectoryInfo(_logRootDirctoryPath);
            foreach ( var logFolder in logRootFolder.GetDirectories() )
            {
                if ( logFolder.Name == _logFolderName )
                {
                    // The live folder is only copied into a zip here. Unlike the public
                    // CreateZipForLogFolder, it is not deleted.
                    CreateZipForLogFolder(logFolder);
                    break;
                }
            }

            Process.Start(_logRootDirctoryPath);

            return;
        }


        /// <summary>
        /// Drains the queue and writes it the same way a flush does, then clears the shared
        /// instance so the next GetInstance builds a new Logger.
        /// </summary>
        public void Dispose()
        {
            // Set before draining so that non-forced WriteLog calls during the drain only queue
            // their items.
            _isWriting = true;
            try
            {
                int loopCount = _queLogItem.Count;

                StringBuilder sb = new StringBuilder();
                for ( int i = 0; i < loopCount; i++ )
                {
                    if ( _queLogItem.Count == 0 )
                    {
                        break;
                    }

                    ILoggerItem item = null;
                    _queLogItem.TryTake(out item, 10);
                    if ( item != null )
                    {
                        sb.AppendLine(item.GetLogLine());
                    }

                }


                string logText = sb.ToString();




                if ( GetFileSize(_logFilePath) >= _limitFileSize )
                {
                    _logSequeNumber = _logSequeNumber + 1;
                    _logFileName = CreateLogFileName(DateTime.Now, _logSequeNumber);
                    _logFilePath = System.IO.Path.Combine(_logDateDirctoryPath, _logFileName);
                }


                WritingLog(_logFilePath, logText);

            }
            catch ( Exception )
            {

            }
            finally
            {
                // _isWriting remains true, so later non-ERROR calls on this instance only queue
                // their items.
                _isWriting = true;
            }

            // Only the static reference is cleared. Code that kept its own reference to this
            // instance can still use it.
            s_logger = null;
        }




    }

    /// <summary>
    /// Entry for user operations. The timestamp is taken when the item is created, not when it is
    /// written, so queued lines keep their original order and time.
    /// </summary>
    public class LoggerItemOperation : ILoggerItem
    {
        private CommonConstants.EnumLogCategory _category = CommonConstants.EnumLogCategory.Operation;
        private CommonConstants.EnumLogType _type;
        private DateTime _timeStamp = DateTime.Now;
        private Exception _ex;
        private string _messageCode = "";
        private string _functionName = "";
        private string _operationDetail = "";
        private string _note = "";
        private string _exceptionMessage = "";
        private string _exceptionStackTrace = "";

        public LoggerItemOperation(CommonConstants.EnumLogType logType, string messageCode, string functionName, string operationDetail, string note = "", Exception ex = null)
        {
            _type = logType;
            _messageCode = messageCode;

            _functionName = functionName;
            _operationDetail = operationDetail;
            _note = note;
            _ex = ex;
            // The exception's message and stack trace are copied at construction. Without an
            // exception, both columns stay empty so the column count does not change.
            if ( _ex != null )
            {
                _exceptionMessage = ex.Message;
                _exceptionStackTrace = ex.StackTrace;
            }
        }

        public string GetLogLine()
        {
            // Columns: timestamp with milliseconds, category, type, message code, function,
            // operation detail, note, exception message and stack trace.
            string[] arrTemp = new string[] { _timeStamp.ToString("yyyy/MM/dd HH:mm:ss fff") , _category.ToString()
                    , _type.ToString(), _messageCode, _functionName, _operationDetail, _note, _exceptionMessage, _exceptionStackTrace};

            string result = String.Join("\t", arrTemp);

            return result;
        }



    }



    /// <summary>
    /// Entry for application processing. Its columns are the same as the operation entry, with
    /// class, method, parameter and processing detail in place of function and operation detail.
    /// </summary>
    public class LoggerItemApplication : ILoggerItem
    {
        private CommonConstants.EnumLogCategory _category = CommonConstants.EnumLogCategory.Application;
        private CommonConstants.EnumLogType _type;
        private DateTime _timeStamp = DateTime.Now;
        private string _messageCode = "";
        private Exception _ex;
        private string _className = "";
        private string _methodName = "";
        private string _parameter = "";
        private string _prcessingDetail = "";
        private string _note = "";
        private string _exceptionMessage = "";
        private string _exceptionStackTrace = "";


        public LoggerItemApplication(CommonConstants.EnumLogType logType, string messageCode, string className, string methodName, string parameter, string prcessingDetail, string note = "", Exception ex = null)
        {
            _type = logType;
            _messageCode = messageCode;
            _className = className;
            _methodName = methodName;
            _parameter = parameter;
            _prcessingDetail = prcessingDetail;
            _note = note;
            _ex = ex;
            if ( _ex != null )
            {
                _exceptionMessage = ex.Message;
                _exceptionStackTrace = ex.StackTrace;
            }
        }

        public string GetLogLine()
        {
            // Eleven tab-separated columns, in the order the fields are listed.
            string[] arrTemp = new string[] { _timeStamp.ToString("yyyy/MM/dd HH:mm:ss fff") , _category.ToString(), _type.ToString(),
                      _messageCode, _className, _methodName, _parameter, _prcessingDetail, _note, _exceptionMessage, _exceptionStackTrace};

            string result = String.Join("\t", arrTemp);

            return result;
        }

    }






    /// <summary>
    /// Entry for SQL statements. Unlike the other entry types it has no message code column, so the
    /// class name follows the type directly.
    /// </summary>
    public class LoggerItemSql : ILoggerItem
    {
        private CommonConstants.EnumLogCategory _category = CommonConstants.EnumLogCategory.Sql;
        private CommonConstants.EnumLogType _type;
        private DateTime _timeStamp = DateTime.Now;
        private Exception _ex;
        private string _className = "";
        private string _methodName = "";
        private string _sql = "";
        private string _note = "";
        private string _exceptionMessage = "";
        private string _exceptionStackTrace = "";

        public LoggerItemSql(CommonConstants.EnumLogType logType, string className, string methodName, string sql, string note = "", Exception ex = null)
        {
            _type = logType;
            _className = className;
            _methodName = methodName;
            _sql = sql;
            _note = note;
            _ex = ex;
            if ( _ex != null )
            {
                _exceptionMessage = ex.Message;
                _exceptionStackTrace = ex.StackTrace;
            }
        }

        public string GetLogLine()
        {
            // Nine columns: timestamp, category, type, class, method, SQL text, note, exception
            // message and stack trace.
            string[] arrTemp = new string[] { _timeStamp.ToString("yyyy/MM/dd HH:mm:ss fff") , _category.ToString(), _type.ToString(), _className, _methodName, _sql, _note, _exceptionMessage, _exceptionStackTrace};

            string result = String.Join("\t", arrTemp);

            return result;
        }
    }






    /// <summary>
    /// HTTP通信について記録する
    /// </summary>
    public class LoggerItemHttp : ILoggerItem
    {
        /// <summary>
        /// Fields here have no underscore prefix, so the constructor uses this. to tell them apart
        /// from parameters with the same names.
        /// </summary>
        private CommonConstants.EnumLogCategory category = CommonConstants.EnumLogCategory.Http;
        private CommonConstants.EnumLogType type;
        private CommonConstants.EnumHttpHost httpHost;
        private CommonConstants.EnumHttpSendType httpSendType;
        private string httpStatusCode = "";
        private DateTime timeStamp = DateTime.Now;
        private Exception ex;
        private string url = "";
        private string note = "";
        private string exceptionMessage = "";
        private string exceptionStackTrace = "";

        public LoggerItemHttp(CommonConstants.EnumLogType logType, CommonConstants.EnumHttpHost httpHost, CommonConstants.EnumHttpSendType httpSendType, string httpStatusCode, string url, string note = "", Exception ex = null)
        {

            this.type = logType;
            this.httpHost = httpHost;
            this.httpSendType = httpSendType;
            this.httpStatusCode = httpStatusCode;
            this.url = url;
            this.note = note;

            this.ex = ex;
            if ( this.ex != null )
            {
                this.exceptionMessage = ex.Message;
                this.exceptionStackTrace = ex.StackTrace;
            }
        }

        public string GetLogLine()
        {
            // The host and send type are written as enum names, while the status code and URL are
            // written exactly as passed in.
            string[] arrTemp = new string[] { this.timeStamp.ToString("yyyy/MM/dd HH:mm:ss fff")
                , this.category.ToString()
                , this.type.ToString()
                , this.httpHost.ToString()
                , this.httpSendType.ToString()
                , this.httpStatusCode
                , this.url
                , this.note
                , this.exceptionMessage
                , this.exceptionStackTrace
            };

            string result = String.Join("\t", arrTemp);
            return result;
        }
    }


}
