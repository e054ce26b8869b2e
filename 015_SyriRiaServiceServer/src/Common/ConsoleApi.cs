/*
 * Declares the Windows console control event codes, a callback delegate that receives one, and a
 * kernel32 import that adds or removes such a callback.
 */
using System.Runtime.InteropServices;

namespace SyriRiaServiceServer.Common
{
    /// <summary>
    /// コンソールのウィンドウを閉じたときにイベントを受け取るクラス
    /// </summary>
    public sealed class ConsoleApi
    {
        public enum CtrlTypes : uint
        {
            CTRL_C_EVENT = 0,
            CTRL_BREAK_EVENT,
            CTRL_CLOSE_EVENT,
            /// <summary>
            /// Values 3 and 4 are skipped, so LOGOFF is 5 and SHUTDOWN follows as 6.
            /// </summary>
            CTRL_LOGOFF_EVENT = 5,
            CTRL_SHUTDOWN_EVENT
        };

        public delegate bool ConsoleCtrlDelegate(CtrlTypes CtrlType);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetConsoleCtrlHandler(ConsoleCtrlDelegate handlerRoutine, bool add);

    }
}
