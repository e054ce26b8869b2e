/*
 * Wraps the user32 FindWindow function through P/Invoke. The private constructor means the class
 * is used only through static members, and GetFindWindowHandle simply passes its arguments on to
 * FindWindow.
 */
using System;
using System.Runtime.InteropServices;

namespace SyriRiaStoredDocument.Win32Api
{
    public class WindowHandle
    {
        /// <summary>
        /// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error after
        /// a zero result.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);



        private WindowHandle()
        {
        }


        public static IntPtr GetFindWindowHandle(string lpClassName, string lpWindowName)
        {
            return FindWindow(lpClassName, lpWindowName);
        }

    }
}
