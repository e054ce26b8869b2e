/*
 * Runs a local HTTP server on HttpListener that serves built-in viewer assets and document
 * contents. Start reads the host and port from the registry and tries ports upward from there,
 * wrapping back to the start of the range a limited number of times before rethrowing, and writes
 * the bound URI and port back to the registry. Each accepted request arrives in OnRequested, which
 * handles it under the shared lock and then re-arms the single pending accept, so requests are
 * processed one at a time. ProcessHttpRequest maps the URL to a file, picks embedded resources or
 * document storage, and writes the body; construction and Stop both clear cache files.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Text;
using IxleRio.Module.Common;
using IxleRio.Module.Registry;
using SyriRiaServiceServer.Common;
using Module = IxleRio.Module;

namespace SyriRiaServiceServer.ServiceServer
{
    /// <summary>
    /// State is per instance: the port and the restart counter are not reset by Start, and
    /// HttpServerManager creates a new instance for each start after FinishServer.
    /// </summary>
    public class HttpServer
    {
        #region 定数宣言

        const string ServerUriPrefix = "http://{0}:{1}/";
        /// <summary>
        /// Default host passed to RegistryManager.GetServerHost; as a loopback address it binds the
        /// listener to connections from this machine.
        /// </summary>
        const string ServerDefaultHostName = "127.0.0.1";

        /// <summary>
        /// Lower bound of the port search: the constructor's initial port, the default handed to
        /// the registry lookup, and the value the search wraps back to.
        /// </summary>
        const int PortStartRange = 55355;
        /// <summary>
        /// A failure at this port, or at any port outside 55355 to 65534, does not step to the next
        /// port but goes to the restart logic in Start's catch.
        /// </summary>
        const int PortEndRange = 65535;

        /// <summary>
        /// Compared with _currentSearchingPortLoopCount, which starts at 1, so the search wraps
        /// back to 55355 at most twice before Start rethrows.
        /// </summary>
        const int MaxSearchingForPortCount = 2;      // 割当可能なポート番号の探索を再開する最大ループ回数

        #endregion

        #region クラス変数

        /// <summary>
        /// Replaced with a new HttpListener on every attempt in Start; OnRequested and Stop act on
        /// whichever instance is current.
        /// </summary>
        HttpListener _listener;          // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Guards _listener across Start, OnRequested and Stop; a C# lock is reentrant, so Start's
        /// catch can call Stop on the same thread without blocking.
        /// </summary>
        readonly object _lockObj = new object();

        /// <summary>
        /// Port of the latest attempt; after a successful Start it is the bound port, and after a
        /// failure it keeps the last port tried.
        /// </summary>
        int _serverPort;

        /// <summary>
        /// Set before each attempt, so ServerUri reports the last URI tried even when starting
        /// failed; empty until Start's first attempt.
        /// </summary>
        string _serverUri = "";
        string _serverHostName = "";

        /// <summary>
        /// Counts passes over the port range in this instance; it grows on each wrap and is never
        /// reset, so a second Start on the same instance has fewer restarts left.
        /// </summary>
        int _currentSearchingPortLoopCount = 1;

        #endregion

        #region プロパティ
        /// <summary>
        /// Webサーバの起動先ホストに指定されているサーバURI or ホスト名 を取得する
        /// </summary>
        public string ServerUri
        {
            get
            {
                return _serverUri;
            }
        }

        /// <summary>
        /// Webサーバの起動先ホストに指定されているサーバ名 を取得する
        /// </summary>
        public string ServerHostName
        {
            get
            {
                return _serverHostName;
            }
        }

        /// <summary>
        /// Webサーバの起動先ホストに指定されているポート番号を取得する
        /// </summary>
        public int ServerPort
        {
            get
            {
                return _serverPort;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 変数初期化
        /// </summary>
        public HttpServer()
        {
            // Start replaces this with the registry value; it only matters for ServerPort read
            // before Start.
            _serverPort = PortStartRange;

            // Webサーバの起動前にサーバ起動中に作成したファイルが残っていたら削除する
            Module.Documents.DocumentManager.DeleteCashFile(true);
        }
        #endregion

        #region Webサーバ動作処理

        /// <summary>
        /// ポート番号はレジストリから取得した値を利用。
        /// HTTPリクエストを待つスレッドを開始する。
        /// </summary>
        public void Start()
        {
            var logMessage = string.Format("Webサーバを起動するメソッドを実行。");
            Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                    , "" // 操作者名(サーバは "")
                                                                    , GetType().Name                   // クラス名
                                                                    , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                    , _serverUri
                                                                    , logMessage);
            // Host and port come from the registry with the loopback default and the range start
            // passed in; this runs before the lock and before the support check.
            _serverHostName = RegistryManager.GetServerHost(ServerDefaultHostName);
            _serverPort = RegistryManager.GetServerPort(PortStartRange);

            // Webサーバの動作に関するクラス変数に触れるので，Lock をかける
            lock (_lockObj)
            {
                // On an unsupported OS Start logs and returns without throwing, so
                // HttpServerManager.StartServer completes as if the server had started.
                if (!HttpListener.IsSupported)
                {
                    var errorMessage = string.Format("使用中のOSはWebサーバをサポートしていないためWebサーバの起動を中止した");
                    Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR
                                                                            , "" // 操作者名(サーバは "")
                                                                            , GetType().Name                   // クラス名
                                                                            , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                            , ""
                                                                            , errorMessage);
                    return;
                }


                // Webサーバの探索に用いるポート番号の割当に失敗した際にポート番号を繰り上げるためにループさせている
                while (true)
                {
                    // Webサーバの起動を試行する
                    try
                    {
                        _serverUri = string.Format(ServerUriPrefix, _serverHostName, _serverPort);

                        // Created fresh on every pass, so each attempt starts from an unstarted
                        // listener.
                        _listener = new HttpListener();

                        if (_listener.IsListening)
                        {
                            logMessage = string.Format("Webサーバは {0} で既に起動済み。", _serverUri);
                            Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                                    , "" // 操作者名(サーバは "")
                                                                                    , GetType().Name                   // クラス名
                                                                                    , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                    , _serverUri
                                                                                    , logMessage);
                            return;
                        }
                        else
                        {
                            // Clearing first leaves exactly one prefix, the current URI, so the
                            // listener binds only the host and port being tried.
                            _listener.Prefixes.Clear();
                            _listener.Prefixes.Add(_serverUri);
                            // A port that is already taken makes Start throw, which sends control
                            // to the catch below and on to the next port.
                            _listener.Start();

                            // 起動成功で即，Webサーバの起動先のホストとポート番号を更新
                            RegistryManager.SetServerHost(_serverUri);
                            // The registry is written only after Start succeeded, so a failed
                            // attempt never overwrites the stored host and port, and the next
                            // Start reads this port first.
                            RegistryManager.SetServerPort(_serverPort);

                            // Arms the first asynchronous accept; OnRequested runs on a
                            // thread-pool thread when a request arrives and re-arms the next
                            // accept itself.
                            _listener.BeginGetContext(OnRequested, null);
                            logMessage = string.Format("Webサーバを {0} で起動成功。", _serverUri);
                            Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                                    , "" // 操作者名(サーバは "")
                                                                                    , GetType().Name                   // クラス名
                                                                                    , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                    , _serverUri
                                                                                    , logMessage);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        var errorMessage = $"Webサーバを起動するメソッドを実行。 → {ex.GetType().Name}：{ex.Message}";
                        Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR
                                                                                , "" // 操作者名(サーバは "")
                                                                                , GetType().Name                   // クラス名
                                                                                , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                , _serverUri
                                                                                , errorMessage);
                        // Stop closes the listener only if it is listening; either way it logs and
                        // deletes cache files, re-entering _lockObj on this thread.
                        Stop();

                        // Webサーバの起動に失敗したので，まだポート番号を探すループ内であればポート番号を 1 繰り上げたのをもって再試行
                        if (PortStartRange <= _serverPort && _serverPort < PortEndRange)
                        {
                            logMessage = string.Format($"ポート番号:{_serverPort}は使用されているため次のポート番号({_serverPort + 1})で割り当てを試みる");
                            Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                                    , "" // 操作者名(サーバは "")
                                                                                    , GetType().Name                   // クラス名
                                                                                    , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                    , _serverPort.ToString()
                                                                                    , logMessage);
                            // Steps to the next port and retries; e.g. if 55355 fails, 55356 is
                            // tried next, and so on up to 65535.
                            _serverPort += 1;
                            continue;
                        }

                        // インスタンスが使用するポートが見つからなかった
                        errorMessage = $"Webサーバを起動するメソッドを実行。 → 割当可能なポート番号の探索の最大値({_serverPort})に到達した。";
                        Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR
                                                                                , "" // 操作者名(サーバは "")
                                                                                , GetType().Name                   // クラス名
                                                                                , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                , _serverPort.ToString()
                                                                                , errorMessage);

                        
                        // With the counter starting at 1 and the limit 2, the first and second
                        // exhaustions wrap back to 55355 (count becomes 2, then 3) and the third
                        // rethrows; a registry port below 55355 counts as an exhaustion on its
                        // first failure.
                        if (_currentSearchingPortLoopCount <= MaxSearchingForPortCount)
                        {
                            // 全ループ回数が設定よりも小さく，割当可能なポート番号の探索を再開できる場合，同インスタンス内で再度初期値から探索を開始する
                            logMessage = string.Format($"割当可能なポート番号の探索の最大値({_serverPort.ToString()})に到達したため，最大探索ループ回数({MaxSearchingForPortCount.ToString()}回)に到達するまで初期値({PortStartRange.ToString()})からポート番号の探索を再開する。現在{_currentSearchingPortLoopCount.ToString()}回目。");
                            Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                                    , "" // 操作者名(サーバは "")
                                                                                    , GetType().Name                   // クラス名
                                                                                    , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                    , _serverPort.ToString()
                                                                                    , logMessage);
                            // Leaving the catch returns to the top of the while loop, so the next
                            // attempt uses 55355.
                            _serverPort = PortStartRange;
                            _currentSearchingPortLoopCount++;
                        }
                        else
                        {
                            // 割当可能なポート番号の探索を再開する最大ループ回数に到達したので，再開は諦める。Startメソッドはここで終了し，起動側へ例外をスローする
                            errorMessage = $"割当可能なポート番号の探索の最大値({_serverPort.ToString()})に到達し，最大探索ループ回数({MaxSearchingForPortCount.ToString()}回)に到達しました。Webサーバの起動処理を中断し，例外を throw します。";
                            Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR
                                                                                    , "" // 操作者名(サーバは "")
                                                                                    , GetType().Name                   // クラス名
                                                                                    , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                                    , _serverPort.ToString()
                                                                                    , errorMessage);
                            // Rethrows the exception of the last failed attempt with its stack
                            // trace intact; the lock statement releases _lockObj as Start exits.
                            throw ;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// HTTPリクエストを受け付けて，HTTPレスポンスを返す
        /// </summary>
        /// <param name="ar"></param>
        void OnRequested(IAsyncResult ar)
        {
            HttpListenerContext context = null;

            // マルチスレッド時のスレッド排他制御
            lock (_lockObj)
            {
                // Once Stop has run the listener no longer listens; returning here skips
                // EndGetContext and leaves no new accept pending, which ends the chain of
                // callbacks.
                if (!_listener.IsListening)
                {
                    return;
                }

                // Completes the accept begun by Start or by the re-arm at the end of this method.
                context = _listener.EndGetContext(ar);

                try
                {
                    var logMessage = $"URL {context.Request.Url} へのリクエストを受信";
                    // The receipt is logged with status 200 before any processing, whatever status
                    // the response finally gets.
                    Module.Common.InstanceCommonModule.Logger.Http(CommonConstants.EnumLogType.LOG
                                                                    , CommonConstants.EnumHttpHost.Server
                                                                    , CommonConstants.EnumHttpSendType.Request
                                                                    , "200"
                                                                    , context.Request.Url.ToString()
                                                                    , logMessage);

                    // False is logged as 404 below, but it also comes back for WebSocket requests
                    // and for URLs that cannot be mapped to a file.
                    if (ProcessHttpRequest(context))
                    {
                        logMessage = $"URL {context.Request.Url} へのリクエストが正常に処理できた";
                        Module.Common.InstanceCommonModule.Logger.Http(CommonConstants.EnumLogType.LOG
                                                                        , CommonConstants.EnumHttpHost.Server
                                                                        , CommonConstants.EnumHttpSendType.Request
                                                                        , "200"
                                                                        , context.Request.Url.ToString()
                                                                        , logMessage);
                    }
                    else
                    {
                        logMessage = $"URL {context.Request.Url} へリクエストされたファイルが見つからない";
                        Module.Common.InstanceCommonModule.Logger.Http(CommonConstants.EnumLogType.LOG
                                                                        , CommonConstants.EnumHttpHost.Server
                                                                        , CommonConstants.EnumHttpSendType.Request
                                                                        , "404"
                                                                        , context.Request.Url.ToString()
                                                                        , logMessage);
                    }
                }
                catch (Exception ex)
                {
                    // エラー内容を HTTPレスポンスで送信
                    ReturnInternalError(context.Response, ex);

                    // By now ReturnInternalError has either sent a 500 carrying the exception text
                    // or aborted the connection.
                    var logMessage = $"URL {context.Request.Url} へのリクエストを受信したが、Webサーバ内で起きたエラーによりリクエストは正常に処理できなかった";
                    Module.Common.InstanceCommonModule.Logger.Http(CommonConstants.EnumLogType.LOG
                                                                    , CommonConstants.EnumHttpHost.Server
                                                                    , CommonConstants.EnumHttpSendType.Response
                                                                    , "500"
                                                                    , context.Request.Url.ToString()
                                                                    , logMessage
                                                                    , ex);
                }

                // Re-arms only after the request is finished and still under the lock, so at most
                // one accept is outstanding and requests are served one after another; OnRequested
                // never reads the state argument.
                _listener.BeginGetContext(OnRequested, _listener);
            }
        }

        /// <summary>
        /// Writes and closes the response for one request; returns true when a body, possibly
        /// empty, was sent, and false for WebSocket requests, unmappable URLs and named files with
        /// no content.
        /// </summary>
        bool ProcessHttpRequest(HttpListenerContext context)
        {
            var bReturn = true;
            byte[] buff;

            HttpListenerRequest req = null;
            HttpListenerResponse res = null;

            Uri url = null;
            Stream outStm = null;

            // After CanConvertUrlToFilePath(url) returns true, the FileName, RelativePath,
            // DocNumber, ContentsPath and ContentType of this object are read below.
            ContentsFileInfo filInf = new ContentsFileInfo();

            req = context.Request;
            res = context.Response;

            // WebSocket requests return false at once, before any status, body or Close is applied
            // to the response.
            if (req.IsWebSocketRequest)
            {
                bReturn = false;
                return bReturn;
            }
            else
            {
                url = req.Url;
                outStm = res.OutputStream;

                // Default status; only the missing-file branch changes it, so an unmappable URL is
                // closed with 200 and no body.
                res.StatusCode = 200;

                if (filInf.CanConvertUrlToFilePath(url))
                {
                    // Matched on the bare file name only, so a listed name is served from embedded
                    // resources whatever folder the URL names.
                    if (IsBuiltInResorceFile(filInf.FileName))
                    {
                        // Resources\ 配下のファイルの場合，C#のビルドにより生成された埋め込みリソースを取得して返却する
                        buff = Module.Common.InstanceCommonModule.DocumentManager.GetContents(filInf.RelativePath);
                    }
                    else
                    {
                        var settings = Module.Common.InstanceCommonModule.ViewerSettingEditor.LoadSetting();
                        var mode = Module.Common.CommonConstants.DocumentDBAccessMode.LocalPath;
                        var issharesetting = settings.ShareSetting.IsShare;
                        var issharedata = settings.ShareSetting.ShareData.IsShareDocument;

                        // SharePath is chosen only when sharing and document sharing are both on;
                        // e.g. IsShare true with IsShareDocument false stays LocalPath.
                        if (issharesetting && issharedata)
                        {
                            mode = Module.Common.CommonConstants.DocumentDBAccessMode.SharePath;
                        }
                        else
                        {
                            mode = Module.Common.CommonConstants.DocumentDBAccessMode.LocalPath;
                        }

                        // Document content is looked up by document number and path within it
                        // under the chosen mode; a null result falls through to the branches
                        // below.
                        buff = Module.Common.InstanceCommonModule.DocumentManager.GetContents(filInf.DocNumber, filInf.ContentsPath, mode);

                    }

                    // A non-null buffer is written unchanged with the content type from filInf; an
                    // empty array also counts as found.
                    if (buff != null)
                    {
                        res.ContentType = filInf.ContentType;
                        outStm.Write(buff, 0, buff.Length);
                        bReturn = true;
                    }
                    else if (string.IsNullOrWhiteSpace(filInf.FileName))
                    {
                        // ファイル名が指定されていない場合
                        buff = Encoding.UTF8.GetBytes("");
                        // An empty or blank file name gets 200 with an empty text/html body and
                        // Content-Length 0, and counts as success.
                        res.ContentLength64 = buff.Length;
                        res.StatusCode = 200;
                        res.ContentType = "text/html";
                        outStm.Write(buff, 0, buff.Length);
                        bReturn = true;
                    }
                    else
                    {
                        // ファイル名付きリクエストだけど，中身が渡ってきていないよ！
                        bReturn = false;
                        // A named file with no content gets a 404 with a short text body, and the
                        // method returns false.
                        buff = Encoding.UTF8.GetBytes("404 FILE NOT FOUND");
                        res.ContentLength64 = buff.Length;
                        res.StatusCode = 404;
                        res.ContentType = "text/html";
                        outStm.Write(buff, 0, buff.Length);
                    }

                    // Close sends the response and ends the exchange for each of the three
                    // outcomes above.
                    res.Close();
                }
                else
                {
                    // 取得したリクエストからファイルパスに変換できなかった
                    bReturn = false;
                    // Logged as an application error with the raw URL; OnRequested then logs this
                    // request as 404 too.
                    Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR,
                                                                            "", // 操作者名(ビューワは "")
                                                                            GetType().Name,                    // クラス名
                                                                            MethodBase.GetCurrentMethod().Name,      // メソッド名
                                                                            url.ToString(),
                                                                            "リクエストURLのファイルパス変換およびファイル属性の取得に失敗");
                    res.Close();
                }
            }

            return bReturn;
        }
        
        /// <summary>
        /// ファイルが SyriRiaServiceServer.Resources 配下にある VIEWER のソースファイルかをチェック
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        static bool IsBuiltInResorceFile(string fileName)
        {
            // Exact, case-sensitive match against a fixed list of viewer asset names; any other
            // name, including null or one differing only in case, returns false.
            bool retVal;

            switch (fileName)
            {
                case "navigation.html":
                case "emanual.js":
                case "emanual.css":
                case "emanual_document_de.css":
                case "emanual_document_en.css":
                case "emanual_document_it.css":
                case "emanual_document_ja.css":
                case "emanual_document_ko.css":
                case "emanual_document_zh-cn.css":
                case "emanual_document_zh-tw.css":
                case "emanual_document_other.css":
                case "memo_arrow1.png":
                case "memo_arrow2.png":
                case "memo_style.css":
                case "memo_arrow1_Blue.png":
                case "memo_arrow1_Green.png":
                case "memo_arrow1_Orange.png":
                case "memo_arrow1_Purple.png":
                case "memo_arrow1_Red.png":
                case "memo_arrow1_Yellow.png":
                case "memo_arrow2_Blue.png":
                case "memo_arrow2_Green.png":
                case "memo_arrow2_Orange.png":
                case "memo_arrow2_Purple.png":
                case "memo_arrow2_Red.png":
                case "memo_arrow2_Yellow.png":
                case "memo_arrow1_Blue_highlight.png":
                case "memo_arrow1_Green_highlight.png":
                case "memo_arrow1_Orange_highlight.png":
                case "memo_arrow1_Purple_highlight.png":
                case "memo_arrow1_Red_highlight.png":
                case "memo_arrow1_Yellow_highlight.png":
                case "memo_arrow2_Blue_highlight.png":
                case "memo_arrow2_Green_highlight.png":
                case "memo_arrow2_Orange_highlight.png":
                case "memo_arrow2_Purple_highlight.png":
                case "memo_arrow2_Red_highlight.png":
                case "memo_arrow2_Yellow_highlight.png":
                case "memo_menu.png":
                case "memo_menu_Blue.png":
                case "memo_menu_Green.png":
                case "memo_menu_Orange.png":
                case "memo_menu_Purple.png":
                case "memo_menu_Red.png":
                case "memo_menu_Yellow.png":
                case "memo_window_size.png":
                case "memo_window_size_Blue.png":
                case "memo_window_size_Green.png":
                case "memo_window_size_Orange.png":
                case "memo_window_size_Purple.png":
                case "memo_window_size_Red.png":
                case "memo_window_size_Yellow.png":
                case "highlight.js":
                case "favicon.ico":
                case "jquery-3.7.1.min.js":
                    retVal = true;
                    break;
                default:
                    retVal = false;
                    break;
            }

            return retVal;
        }
        /// <summary>
        /// Sends a 500 with the exception's full ToString text as UTF-8 plain text; if writing or
        /// closing fails, Abort drops the connection and the failure is logged instead.
        /// </summary>
        static void ReturnInternalError(System.Net.HttpListenerResponse response, System.Exception cause)
        {
            response.StatusCode = 500;
            response.ContentType = "text/plain";
            try
            {
                // Disposing the StreamWriter flushes it and closes the response output stream
                // before Close finishes the response.
                using (System.IO.StreamWriter w = new System.IO.StreamWriter(response.OutputStream, System.Text.Encoding.UTF8))
                {
                    w.Write(cause.ToString());
                }
                response.Close();
            }
            catch (Exception ex)
            {
                response.Abort();
                Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                        , ""                        // 操作者名(ビューワは "")
                                                                        , System.Reflection.MethodBase.GetCurrentMethod().GetType().Name
                                                                        , System.Reflection.MethodBase.GetCurrentMethod().Name
                                                                        , cause.ToString()
                                                                        , "サーバエラーのレスポンス送信に失敗"
                                                                        , "例外発生"
                                                                            , ex);
            }
        }


        #endregion

        #region サーバ終了処理
        /// <summary>
        /// Webサーバの内容を終了する
        /// </summary>
        public void Stop()
        {
            string logMessage;
            // The check runs before taking the lock; a listener that is null, never started or
            // already stopped takes the else branch and is only logged.
            if (_listener != null && _listener.IsListening)
            {
                lock (_lockObj)
                {
                    // Stop ends accepting and Close releases the listener; OnRequested then sees
                    // IsListening false and stops re-arming.
                    _listener.Stop();
                    _listener.Close();

                    logMessage = string.Format("Webサーバ({0})を停止した", _serverUri);
                    Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                            , "" // 操作者名(サーバは "")
                                                                            , GetType().Name                   // クラス名
                                                                            , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                            , _serverUri
                                                                            , logMessage);
                }
            }
            else
            {
                logMessage = string.Format("Webサーバは既に停止済み");
                Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                        , "" // 操作者名(サーバは "")
                                                                        , GetType().Name                   // クラス名
                                                                        , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                        , _serverUri
                                                                        , logMessage);
            }

            // Webサーバの停止前に残っているファイルがあったら削除する
            Module.Documents.DocumentManager.DeleteCashFile(true);
        }
        #endregion
    }
}
