/*
 * Sends Win32 window messages to other windows, including copies of this program found by process
 * lookup. Message IDs come from RegisterWindowMessage on the WM_Type member's name, so every
 * process that registers the same name gets the same ID. Most sends put the WPF main window handle
 * of this process in wParam so the receiver can reply, and that handle is zero when no WPF main
 * window can be found. String payloads go through WM_COPYDATA, which uses a block of unmanaged
 * memory that lives only for the length of the synchronous SendMessage call. GetInstance hands out
 * a single shared instance that is created lazily.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Interop;
using IxleRio.Module.ProcessControl;
using CommonConstants = IxleRio.Module.Common.CommonConstants;
using IxleRio.Module.Common;

namespace IxleRio.Module.IPC
{
    /// <summary>
    /// Windowメッセージを送信する
    /// </summary>
    public class WindowMessageSend
    {
        /// <summary>
        /// Lazily created shared instance returned by GetInstance.
        /// </summary>
        static WindowMessageSend wm = null;


        /// <summary>
        /// Standard Win32 ID of the message that copies a block of data into the receiving process.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Field layout matches the Win32 COPYDATASTRUCT. The IntPtr fields follow the process's
        /// pointer size, so the layout fits both 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public Int32 cbData;
            public IntPtr lpData;
        }

        //32bit、64bit共通の構造体定義
        public struct COPYDATASTRUCT2
        {
            public IntPtr dwData;
            public Int32 cbData;
            public IntPtr lpData;
        }



        /// <summary>
        /// Window用のメッセージを送信する。SendMessageAPI
        /// </summary>
        /// <param name="hWnd">ハンドル</param>
        /// <param name="wMsg">メッセージＩＤ</param>
        /// <param name="wParam">WParam情報１</param>
        /// <param name="lParam">Lparam情報２</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// SendMessageAPIではコピーデータ(WM_COPYDATA　0x004A)送信ができないので、Refで処理する
        /// </summary>
         [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// 非同期Windowメッセージ送信する
        /// </summary>
        /// <param name="hWnd">ハンドル</param>
        /// <param name="wMsg">メッセージＩＤ</param>
        /// <param name="wParam">WParam情報１</param>
        /// <param name="lParam">Lparam情報２</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// WindowメッセージIDを生成する
        /// </summary>
        /// <param name="lpString">メッセージ文字列</param>
        /// <returns>メッセージID</returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int RegisterWindowMessage(string lpString);



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WindowMessageSend()
        { }


        /// <summary>
        /// The instance is created on first use. The check and the assignment are not locked.
        /// </summary>
        public static WindowMessageSend GetInstance()
        {
            if ( null == wm )
            {
                wm = new WindowMessageSend();
            }
            return wm;
        }


        /// <summary>
        /// 送信メッセージIDを生成する
        /// </summary>
        /// <param name="wmType">メッセージ種類</param>
        /// <returns>送信コード</returns>
        private int CreateWindowMessageId(CommonConstants.WM_Type wmType)
        {
            // RegisterWindowMessage returns the same ID for the same string within a session, so
            // sender and receiver agree on the ID without sharing a constant.
            int wmId = RegisterWindowMessage(wmType.ToString());
            return wmId;
        }


        /// <summary>
        /// Viewer本体のウィンドウハンドルを取得する
        /// </summary>
        /// <returns>Viewer本体のウィンドウハンドル</returns>
        private IntPtr GetViewerWindowHndle()
        {

            Process process = Process.GetCurrentProcess();
            IntPtr viewHandle = IntPtr.Zero;	// ウィンドウのハンドルを保持する変数
            
            try
            {

                // Any failure, including a missing WPF application, is logged here and the method
                // returns IntPtr.Zero instead of throwing.
                viewHandle = GetMainWindowHandle();
            }
            catch (Exception ex)
            {
                //アプリケーションエラーログを出力する。
                IxleRioUtility.WriteApplicationErrorLog("Viewer本体のウィンドウハンドルを取得するメソッドを実行。 → {0}：{1}"
                    , new string[] { ex.GetType().Name, ex.Message }
                    );

            }
            return viewHandle;
        }

        /// <summary>
        /// WPFのメインウィンドウのハンドル（WPFを読み込めない環境では、読み込みの失敗を呼び出し元のcatchで受ける）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IntPtr GetMainWindowHandle()
        {
            // Throws when there is no WPF Application or it has no MainWindow yet, so the caller
            // falls back to a zero handle.
            if ((System.Windows.Application.Current == null) || (System.Windows.Application.Current.MainWindow == null))
            {
                throw new Exception("Windowが取得出来ない為、中断");
            }

            // WindowInteropHelper.Handle is zero until the window has an HWND, for example before
            // it is first shown.
            return new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;
        }


        /// <summary>
        /// Shortcut that sends the WM_SYRIRIA_RESULT message with the given response code.
        /// </summary>
        public int SendMessage(IntPtr targetHandle, int responseCode)
        {
            return SendMessage(targetHandle, CommonConstants.WM_Type.WM_SYRIRIA_RESULT, responseCode);
        }


        /// <summary>
        /// Returns whatever the target's window procedure returns for the registered message.
        /// </summary>
        public int SendMessage(IntPtr targetHandle, CommonConstants.WM_Type wmType, int responseCode)
        {
            int wmId = CreateWindowMessageId(wmType);
            IntPtr viewHandle = GetViewerWindowHndle();

            // wParam carries this process's main window handle and lParam carries the response
            // code as a pointer-sized integer.
            return SendMessage(targetHandle, wmId, viewHandle, new IntPtr(responseCode));
        }


        /// <summary>
        /// The caller supplies the sender handle instead of looking up the WPF main window.
        /// </summary>
        public int SendMessage(IntPtr targetHandle, IntPtr senderHandle, CommonConstants.WM_Type wmType)
        {
            int wmId = CreateWindowMessageId(wmType);
            IntPtr viewHandle = senderHandle;

            // The target's return value is discarded, and the method returns 1 whenever the call
            // completes.
            SendMessage(targetHandle, wmId, viewHandle, new IntPtr(1));
            return 1;

        }


        /// <summary>
        /// Broadcasts the registered message to the main windows of the other SyriRia processes and
        /// waits for each one to handle it.
        /// </summary>
        public int SendMessage(CommonConstants.WM_Type wmType)
        {
            int wmId = CreateWindowMessageId(wmType);
            IntPtr viewHandle = GetViewerWindowHndle();
            Process currentProcess = Process.GetCurrentProcess();
            ProcessControl.ProcessControl pc = new ProcessControl.ProcessControl();
            List<Process> tProcess = pc.GetProcess(CommonConstants.ProcessType.SyriRia);

            // A single match is treated as this process alone, and 0 is returned without sending
            // anything. Otherwise 1 is returned, even when the list is empty.
            if (tProcess.Count == 1)
                return 0;

            foreach (Process t in tProcess)
            {
                // Skipping the current process's Id keeps the message from being sent back to
                // itself.
                if(currentProcess.Id != t.Id )
                    SendMessage(t.MainWindowHandle, wmId, viewHandle, new IntPtr(1));

            }

            return 1;
        }


        /// <summary>
        /// Same selection as the broadcasting SendMessage, but PostMessage queues each message and
        /// returns without waiting for the receiver.
        /// </summary>
        public int PostMessage(CommonConstants.WM_Type wmType)
        {
            int wmId = CreateWindowMessageId(wmType);
            IntPtr viewHandle = GetViewerWindowHndle();
            Process currentProcess = Process.GetCurrentProcess();
            ProcessControl.ProcessControl pc = new ProcessControl.ProcessControl();
            List<Process> tProcess = pc.GetProcess(CommonConstants.ProcessType.SyriRia);

            if (tProcess.Count == 1)
                return 0;

            foreach (Process t in tProcess)
            {
                if (currentProcess.Id != t.Id)
                    PostMessage(t.MainWindowHandle, wmId, viewHandle, new IntPtr(1));

            }

            return 1;
        }


        public void SendMessageSydalixCammand(IntPtr targetHandle)
        {
        }

        /// <summary>
        /// wmType only feeds the ID registration. The message actually sent is WM_COPYDATA, with
        /// the string in lpData.
        /// </summary>
        public int SendMessageSydalixData(IntPtr targetHandle, CommonConstants.WM_Type wmType, string data)
        {

            int wmId = CreateWindowMessageId(wmType);
            IntPtr viewHandle = GetViewerWindowHndle();
            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds.dwData = new IntPtr(0);
            // UTF-16 bytes are sent without a terminating null, so cbData is the exact byte count;
            // for example, "AB" gives 4.
            byte[] bytedata = Encoding.Unicode.GetBytes(data);
            int size = bytedata.Length;

            cds.cbData = (Int32)size;
            // Unmanaged memory is used so the system can copy the bytes into the receiving process
            // while SendMessage runs.
            cds.lpData = Marshal.AllocCoTaskMem(size);
            try
            {
                Marshal.Copy(bytedata, 0, cds.lpData, size);

                // SendMessage blocks until the receiver has handled WM_COPYDATA, so the block can
                // be freed as soon as the call returns.
                return SendMessage(targetHandle, WM_COPYDATA, viewHandle, ref cds);
            }
            finally
            {
                // Runs on both success and exception, so the allocated block is not leaked.
                Marshal.FreeCoTaskMem(cds.lpData);
            }
        }


        /// <summary>
        /// Passes the caller's wParam and lParam unchanged, without adding this process's window
        /// handle.
        /// </summary>
        public int SendMessageToEngiTool(IntPtr targetHandle, CommonConstants.WM_Type wmType, int wParam, int lPram)
        {
            int wmId = CreateWindowMessageId(wmType);
            return SendMessage(targetHandle, wmId, new IntPtr(wParam), new IntPtr(lPram));
        }
    }

}
