/*
 * Wraps user32 and shell32 calls for the Windows taskbar. ShowTaskbar finds the taskbar window by
 * class name and makes it topmost and visible without moving or resizing it. GetTaskbarStatus asks
 * the shell for the app-bar state flags.
 */
using System;
using System.Runtime.InteropServices;

namespace IxleRio.Module.WinAPI
{
    public class WindowHelper
	{
		private const int WM_MOUSEMOVE = 0x0200;

		private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
		private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
		private const uint SWP_NOSIZE = 0x0001;
		private const uint SWP_NOMOVE = 0x0002;
		private const uint SWP_SHOWWINDOW = 0x0040;
		private const uint ABM_GETSTATE = 0x00000004;

		[DllImport("user32.dll")]
		private static extern IntPtr FindWindow(string lpClassName, string? lpWindowName);

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		private static extern UIntPtr SHAppBarMessage(uint dwMessage, ref AppBarData pData);


		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct AppBarData
		{
			public uint cbSize;
			public IntPtr hWnd;
			public uint uCallbackMessage;
			public uint uEdge;
			public System.Drawing.Rectangle rc;
			public int lParam;
		}



		public static void ShowTaskbar()
		{
			// タスクバーのハンドルを取得
			IntPtr taskbarHandle = FindWindow("Shell_TrayWnd", null);

			// A zero handle means no window with that class exists, so nothing is changed.
			if (taskbarHandle != IntPtr.Zero)
			{
				// タスクバーを前面に表示
				SetWindowPos(taskbarHandle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_SHOWWINDOW);
			}
		}

		public static uint GetTaskbarStatus()
		{
			// タスクバーのハンドルを取得
			var appBarData = new AppBarData { hWnd = FindWindow("System_TrayWnd", null) };
			// cbSize must hold the marshalled size of the structure before the call, because the
			// shell uses it to check the structure.
			appBarData.cbSize = (uint)Marshal.SizeOf(appBarData);

			// ABM_GETSTATE returns a bitmask of the auto-hide and always-on-top flags, narrowed
			// here from UIntPtr.
			return (uint)SHAppBarMessage(ABM_GETSTATE, ref appBarData);
		}

	}
}
