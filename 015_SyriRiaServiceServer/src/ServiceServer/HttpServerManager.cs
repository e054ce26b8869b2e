/*
 * Keeps one HttpServer behind a lazily created singleton and controls its lifetime.
 * InitializeServer logs, starts the server through StartServer and then blocks on
 * Console.ReadLine, so the calling thread waits while requests are served on callback threads.
 * StartServer builds and starts a server only when none exists, and FinishServer stops it and
 * drops the reference so the next StartServer creates a fresh one. Start failures are logged at
 * each level and rethrown to the caller.
 */
using System;
using IxleRio.Module.Registry;
using System.Net.Sockets;
using IxleRio.Module.Common;
using System.Reflection;
using IxleRio.Module.Documents;
using Module = IxleRio.Module;

namespace SyriRiaServiceServer.ServiceServer
{
    /// <summary>
    /// Web 応答のサーバの管理を行う
    /// </summary>
    public class HttpServerManager
    {
        #region クラス変数

        /// <summary>
        /// Created by the first GetInstance call and returned by every later one.
        /// </summary>
        private static HttpServerManager s_httpServerManager;           // インスタンスの参照先
        /// <summary>
        /// Null until StartServer and again after FinishServer; while it is set, StartServer does
        /// nothing.
        /// </summary>
        private HttpServer _server;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 利用時は GetInstance
        /// </summary>
        private HttpServerManager()
        {
        }
        /// <summary>
        /// シングルトン定義
        /// </summary>
        /// <returns>生成したインスタンスの参照を返す</returns>
        public static HttpServerManager GetInstance()
        {
            if (s_httpServerManager == null)
            {
                s_httpServerManager = new HttpServerManager();
            }
            return s_httpServerManager;
        }
        #endregion

        #region サーバ起動に関する処理

        /// <summary>
        /// Http 通信処理(例外のスローはサーバの起動に失敗した場合のみ) 
        /// </summary>
        public void InitializeServer()
        {
            try
            {
                var logMessage = $"Webサーバを初期化するメソッドを実行。";
                Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                        , "" // 操作者名(サーバは "")
                                                                        , GetType().Name                   // クラス名
                                                                        , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                        , ""
                                                                        , logMessage);

                // An exception from StartServer, which itself logs and rethrows, is logged again
                // here and rethrown, so ReadLine is reached only after a start that threw nothing.
                StartServer();
            }
            catch (Exception ex)
            {
                var errorMessage = $"Webサーバを初期化するメソッドを実行。 → {ex.GetType().Name}：{ex.Message}";
                Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR
                                                                        , "" // 操作者名(サーバは "")
                                                                        , GetType().Name                   // クラス名
                                                                        , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                        , ""
                                                                        , errorMessage);
                // 起動側でエラー処理する必要があるかもしれないのでスロ－する
                throw ex;
            }
            // 入力があるまでサーバを立ち上げたコンソール画面を表示し続ける
            Console.ReadLine();
        }
        /// <summary>
        /// 通信ポートの準備 ※ここまで完了しないと InitializeServer 呼び出し側の初期処理が完了しない
        /// 例外時は起動側でターミネートする必要あり
        /// </summary>
        public void StartServer()
        {
            try
            {
                var logMessage = $"Webサーバを起動するメソッドを実行。";
                Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG
                                                                        , "" // 操作者名(サーバは "")
                                                                        , GetType().Name                   // クラス名
                                                                        , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                        , ""
                                                                        , logMessage);
                // A second call while a server exists returns without starting anything, even if
                // that server's Start returned early on an unsupported OS.
                if (_server == null)
                {
                    // Constructing the server deletes leftover cache files before Start reads the
                    // registry and binds a port.
                    _server = new HttpServer();
                    _server.Start();
                }
            }
            catch (Exception ex)
            {
                var errorMessage = $"Webサーバを起動するメソッドを実行。 → {ex.GetType().Name}：{ex.Message}";
                Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR
                                                                        , "" // 操作者名(サーバは "")
                                                                        , GetType().Name                   // クラス名
                                                                        , MethodBase.GetCurrentMethod().Name      // メソッド名
                                                                        , ""
                                                                        , errorMessage);
                throw ex;
            }
        }
        /// <summary>
        /// 起動中のWebサーバを終了させる。
        /// </summary>
        public void FinishServer()
        {
            if (_server != null)
            {
                // Stop closes the listener if it is listening and deletes cache files; nulling the
                // field lets the next StartServer create a fresh instance with its own port-search
                // counters.
                _server.Stop();
                _server = null;
            }
        }

        #endregion
    }
}
