/*
 * Finds and starts the mvdatsrv data server. It checks for a running process by name or through a
 * named mutex, starts the executable from a fixed path, and looks up the server's window by class
 * name so a message can be sent to it. Program calls these methods in order: check, start if
 * needed, then find the window.
 */
using SyriRiaStoredDocument.Win32Api;
using System;
using System.Diagnostics;
using System.Threading;

namespace SyriRiaStoredDocument
{
    public class MvdatsrvExeController
    {
        /// <summary>
        /// exeファイルパス
        /// </summary>
        private string _exeFilePath = @"C:\ProgramData\ELVIVIA\e-Manual Viewer\mvdatsrv.exe";


        private string _windowHandleClassName = "TMtcMVDataServer000";

        private string _windowMessageTypeName = "WM_MVDATSRV_EXECUTE";


        public MvdatsrvExeController()
        {
        }

        /// <summary>
        /// Returns true when at least one process named "mvdatsrv" is running; the name is matched
        /// without the .exe extension.
        /// </summary>
        public bool IsExited()
        {
            Process[] processes =
                System.Diagnostics.Process.GetProcessesByName("mvdatsrv");

            if (processes.Length == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a mutex named after the server's window class. createdNew is false when a mutex
        /// with that name already exists, and that makes the result true. The handle is closed
        /// before returning.
        /// </summary>
        public bool IsExitedMutex()
        {
            bool createdNew = false;

            string mutexName = _windowHandleClassName; // mutexの名前

            Mutex mutex = new Mutex(true, mutexName, out createdNew);

            bool result = false;

            if (!createdNew)
            {
                //マルチスタートだったら
                result = true;
            }


            mutex.Close();

            return result;

        }

        public void Execute()
        {
            // Starts the executable from its fixed path and does not wait for it to create a
            // window.
            System.Diagnostics.Process.Start(_exeFilePath);
        }

        /// <summary>
        /// e-Manual VIewer Webセッション用ウィンドウ ハンドルを取得する
        /// </summary>
        /// <returns>e-Manual VIewer Webセッション用ウィンドウ ハンドル</returns>
        public IntPtr GetMvdatsrvWindowHandle()
        {
            // A null window name matches any title, so only the class name decides the match. The
            // result is zero when no such window exists.
            return WindowHandle.FindWindow(_windowHandleClassName, null);
        }

        public IntPtr GetMvdatsrvWindowHandleFromProcessname()
        {
            Process[] processes = System.Diagnostics.Process.GetProcessesByName("mvdatsrv");

            // Returns a handle only when exactly one matching process is running; with zero or
            // several it returns zero.
            if (processes.Length == 1)
            {
                return processes[0].MainWindowHandle;
                
            }

            return new IntPtr(0);
        }


        public string GetWindowMessageTypename()
        {
            return _windowMessageTypeName;
        }
    }
}
