/*
 * Resolves the name of the process that owns a window handle through the user32
 * GetWindowThreadProcessId call, returning null when either the handle or the process cannot be
 * resolved.
 */
using System;
using System.Runtime.InteropServices;

namespace IxleRio.Module.ProcessControl
{
    public class ProcessHelper
    {
        /// <summary>
        /// Returns the owning thread id, or 0 on failure, and writes the process id to the out
        /// parameter.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// ウィンドウハンドルからプロセス名を取得
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        public static string GetProcessNameFromWindowHandle(IntPtr hWnd)
        {
            uint processId;

            // A zero return means no owning thread was found, so there is no process id to look
            // up.
            if(GetWindowThreadProcessId(hWnd, out processId) == 0)
            {
                return null;
            }

            // GetProcessById throws when no process with that id is running, and that case also
            // gives null.
            try
            {
                return System.Diagnostics.Process.GetProcessById((int)processId).ProcessName;
            }
            catch
            {
                return null;
            }
        }
    }
}
