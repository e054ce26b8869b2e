/*
 * Starts the web server only when no other process holds the named mutex. Main first claims the
 * mutex through IsSingleProcess, then registers ControlHandler for console events, and only
 * afterwards hands control to HttpServerManager.InitializeServer. A second launch logs an info
 * message and exits with code 0 without touching the server. Ctrl+C and Ctrl+Break are logged and
 * reported as handled, while closing the console window stops the server before the process exits.
 */
using IxleRio.Module.Common;
using System;
using System.Reflection;
using System.Threading;
using SyriRiaServiceServer.Common;
using static SyriRiaServiceServer.Common.InstanceModule;

namespace SyriRiaServiceServer
{
    internal class Program
    {
        /// <summary>
        /// Holds the mutex created in IsSingleProcess; the static reference keeps the owned mutex
        /// alive for as long as the process runs.
        /// </summary>
        private static Mutex s_mutex = null;
        /// <summary>
        /// The delegate given to SetConsoleCtrlHandler is kept in a static field so it stays
        /// referenced while native code may still call it.
        /// </summary>
        private static ConsoleApi.ConsoleCtrlDelegate s_consoleCtrlDelegate = null;

        private static void Main(string[] args)
        {
            if (IsSingleProcess())
            {
                // The handler is registered before InitializeServer so that console events
                // arriving while the server runs reach ControlHandler.
                s_consoleCtrlDelegate = new ConsoleApi.ConsoleCtrlDelegate(ControlHandler);
                ConsoleApi.SetConsoleCtrlHandler(s_consoleCtrlDelegate, true);
                try
                {
                    HttpServerManager.InitializeServer();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                string message = string.Format("Webサーバは既に起動しているため，本プロセスを終了します。");
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, message, string.Empty, null);
                FinishWebServer();
            }
        }

        private static void FinishWebServer()
        {
            Environment.Exit(0);
        }

        private static bool IsSingleProcess()
        {
            bool result = false;
            // initiallyOwned is true, and bCreatedNew comes back false when another process
            // already created a mutex with this name, which marks this process as a duplicate.
            s_mutex = new Mutex(true, "SyriRiaServiceServer" , out bool bCreatedNew);
            if (!bCreatedNew)
            {
                string message = string.Format("Webサーバは既に起動しています。");
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, MethodBase.GetCurrentMethod().GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, message, string.Empty, null);
                // The duplicate process releases only its own handle here, since it never gained
                // ownership of the mutex; the caller then exits.
                s_mutex.Close();
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returning true tells the console the event was handled, so Ctrl+C and Ctrl+Break leave
        /// the server running; any other event type, such as logoff or shutdown, returns false.
        /// </summary>
        private static bool ControlHandler(ConsoleApi.CtrlTypes ctrlType)
        {
            bool result = false;
            string message;
            switch (ctrlType)
            {
                case ConsoleApi.CtrlTypes.CTRL_C_EVENT:
                    message = string.Format("WebサーバのコンソールでCtrl+Cが押されました");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, string.Empty, message, string.Empty, null);
                    Console.WriteLine(message);
                    result = true;
                    break;

                case ConsoleApi.CtrlTypes.CTRL_BREAK_EVENT:
                    message = string.Format("WebサーバのコンソールでCtrl+Breakが押されました");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, string.Empty, message, string.Empty, null);
                    Console.WriteLine(message);
                    result = true;
                    break;

                case ConsoleApi.CtrlTypes.CTRL_CLOSE_EVENT:
                    message = string.Format("Webサーバを終了しています...");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, string.Empty, message, string.Empty, null);
                    Console.WriteLine(message);
                    // The server is stopped before Environment.Exit so that it shuts down while
                    // the process is still alive.
                    HttpServerManager.FinishServer();
                    result = true;
                    Environment.Exit(0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Performs the same shutdown as a console close: it logs, stops the server and exits with
        /// code 0.
        /// </summary>
        private void ExecuteCancelKeyPressEvent(object sender, ConsoleCancelEventArgs e)
        {
            string message = string.Format("Webサーバの[Ctrl] ＋ [C]キー(または ctrl キーを押しながら Break キー)イベントの処理を実行します。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, string.Empty, message, string.Empty, null);
            HttpServerManager.FinishServer();
            Environment.Exit(0);
        }

        private void CancelKeyPressEventHandler(object sender, ConsoleCancelEventArgs e)
        {
            ExecuteCancelKeyPressEvent(sender, e);
        }
    }
}
