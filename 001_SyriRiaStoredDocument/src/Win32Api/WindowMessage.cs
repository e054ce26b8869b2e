/*
 * Sends a notification to a window under a message ID registered by name. The name is first turned
 * into a message number that Windows hands out for the session, and that number is then sent
 * through the native SendNotifyMessage import.
 */
using System;
using System.Runtime.InteropServices;

namespace SyriRiaStoredDocument.Win32Api
{
    public class WindowMessage
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SendNotifyMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);



        /// <summary>
        /// The private constructor means the class is used only through its static members.
        /// </summary>
        private WindowMessage()
        {
        }


        /// <summary>
        /// メッセージ名を登録し、ウィンドウへ通知メッセージを送信する
        /// </summary>
        /// <param name="hWnd">送信先ウィンドウ ハンドル</param>
        /// <param name="messageName">ウィンドウメッセージ名</param>
        /// <param name="wParam">WParam情報</param>
        /// <param name="lParam">LParam情報</param>
        /// <returns>送信できた場合true</returns>
        public static bool SendNotifyMessage(IntPtr hWnd, string messageName, IntPtr wParam, IntPtr lParam)
        {
            uint msg = RegisterWindowMessage(messageName);

            // RegisterWindowMessage returns 0 when registration fails; nothing is sent in that
            // case, and false is returned. Any process that registers the same name gets the same
            // ID, which lets sender and receiver agree on the message.
            if (msg == 0)
            {
                return false;
            }

            return SendNotifyMessage(hWnd, msg, wParam, lParam);
        }

    }
}
