/*
 * Wraps the user32 and kernel32 calls used to find a CAD session's window and to share input with
 * that window's thread. GetMgProcessInfo runs EnumWindows, lets the GetWindows callback record the
 * first match in static fields, and then copies those fields to its out parameters. The attach,
 * detach, existence and activation helpers each turn a Win32 zero result into false.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Informatix.MgFuncs
{
	internal class Win32API
	{
		/// <summary>
		/// Set by the EnumWindows callback and cleared before each enumeration in GetMgProcessInfo.
		/// </summary>
		private static IntPtr s_gdsWindowHandle;
		private static int s_gdsThreadId;

		delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);

		[DllImport("user32.dll", EntryPoint = "EnumWindows")]
		private static extern int EnumWindows(EnumWindowsProc lpEnumFunc, int lParam);

		[DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
		private static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

		[DllImport("user32.dll", EntryPoint = "GetWindowTextA")]
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

		[DllImport("user32.dll", EntryPoint = "GetClassNameA")]
		private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
		private static extern int GetCurrentThreadId();

		[DllImport("user32.dll", EntryPoint = "AttachThreadInput")]
		private static extern int AttachThreadInput(int idAttach, int idAttachTo, bool fAttach);

		[DllImport("user32.dll", EntryPoint = "IsWindow")]
		private static extern int IsWindow(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern int SetForegroundWindow(IntPtr hWnd);

		public static bool GetMgProcessInfo(out IntPtr mgHWnd, out int mgTId, int mgSessionID)
		{
			EnumWindowsProc windows = new EnumWindowsProc(GetWindows);

			s_gdsWindowHandle = IntPtr.Zero;
			s_gdsThreadId = 0;
			// The session ID is passed as the callback's lParam. EnumWindows returns only after
			// the callback returns false or every top-level window has been visited, so the fields
			// are final here.
			EnumWindows(windows, mgSessionID);

			// A zero in either field means no window matched, and both out values are then zeroed.
			if (s_gdsWindowHandle == IntPtr.Zero || s_gdsThreadId == 0)
			{
				mgHWnd = new IntPtr();
				mgTId = 0;
				return false;
			}

			mgHWnd = s_gdsWindowHandle;
			mgTId = s_gdsThreadId;

			return true;
		}

		public static bool AttachMgProcess(int mgTId)
		{
			int curThreadID = GetCurrentThreadId();
			// Both attach and detach use the calling thread's ID, so detaching must run on the
			// same thread that attached.
			int num = AttachThreadInput(curThreadID, mgTId, true);
			if (num == 0)
			{
				return false;
			}
			return true;
		}

		public static bool IsExistMgWindow(IntPtr mgHWnd)
		{
			int num = IsWindow(mgHWnd);
			if (num == 0)
			{
				return false;
			}
			return true;
		}

		public static bool DetachMgProcess(int mgTId)
		{
			int curThreadID = GetCurrentThreadId();
			int num = AttachThreadInput(curThreadID, mgTId, false);
			if (num == 0)
			{
				return false;
			}
			return true;
		}

		public static bool ActiveMgWindow(IntPtr mgHWnd)
		{
			int num = IsWindow(mgHWnd);
			if (num == 0)
			{
				return false;
			}
			num = SetForegroundWindow(mgHWnd);
			if (num == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The session ID in lParam is compared with each window's process ID. A window qualifies
		/// when its text is non-empty and starts with the checked prefix, and its class name can be
		/// read; the class name itself is not compared. Returning false stops the enumeration, so
		/// among several matching windows the first one listed wins.
		/// </summary>
		private static bool GetWindows(IntPtr hWnd, int lParam)
		{
			int retNum = -1;
			int windowProcessId = 0;
			int windowThreadId = 0;
			StringBuilder windowText = null;    // ウィンドウのテキストを格納する変数
			StringBuilder windowClassName = null;   // ウィンドウクラスの名前

			//プロセスが生存しているウィンドウのプロセスIDを取得
			windowThreadId = GetWindowThreadProcessId(hWnd, ref windowProcessId);

			// プロセスの特定
			if (windowProcessId.Equals(lParam))
			{

				//ウィンドウテキストを取得
				windowText = new StringBuilder(256);
				// Titles longer than 255 characters are cut to fit the buffer, which does not
				// affect the prefix test.
				retNum = GetWindowText(hWnd, windowText, 256);
				if (retNum != 0)
				{
					//ウィンドウクラス名を取得
					windowClassName = new StringBuilder(256);
					retNum = GetClassName(hWnd, windowClassName, 256);
					if (retNum != 0)
					{
						// Mgウインドウの特定
						// タイトルが"MicroGDS"で始まるウインドウが見つかると中断
						string bufWinText = windowText.ToString();
						if (bufWinText.StartsWith("MicroGDS"))
						{
							s_gdsWindowHandle = hWnd;
							s_gdsThreadId = windowThreadId;
							return false;
						}
					}
				}
			}
			return true;
		}
	}
}
