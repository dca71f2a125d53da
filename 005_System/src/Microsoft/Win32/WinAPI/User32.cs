using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Microsoft.Win32.WinAPI
{
	/// <summary>
	/// user32 calls used by DordaVel and EZWndProc. The bool argument of RegisterWindowMessage and
	/// PostMessage says whether a failure throws a Win32Exception; with false the caller gets the
	/// failure value (0 / false) back.
	/// </summary>
	public class User32
	{
		public delegate IntPtr Win32WndProc(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern uint RegisterWindowMessageNative(string lpString);

		[DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
		private static extern bool PostMessageNative(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SetWindowLong", SetLastError = true)]
		private static extern IntPtr SetWindowLong32(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		[DllImport("user32.dll", EntryPoint = "SetWindowLong", SetLastError = true)]
		private static extern IntPtr SetWindowLong32(IntPtr hWnd, int nIndex, Win32WndProc dwNewLong);

		[DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", SetLastError = true)]
		private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		[DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", SetLastError = true)]
		private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, Win32WndProc dwNewLong);

		[DllImport("user32.dll")]
		public static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		public static uint RegisterWindowMessage(string lpString, bool throwOnError)
		{
			uint msg = RegisterWindowMessageNative(lpString);
			if (msg == 0 && throwOnError)
				throw new Win32Exception(Marshal.GetLastWin32Error());
			return msg;
		}

		public static bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, bool throwOnError)
		{
			bool posted = PostMessageNative(hWnd, Msg, wParam, lParam);
			if (!posted && throwOnError)
				throw new Win32Exception(Marshal.GetLastWin32Error());
			return posted;
		}

		/// <summary>
		/// SetWindowLongPtr in a 64-bit process, SetWindowLong in a 32-bit one (where user32 has
		/// no SetWindowLongPtr export). Returns the previous value.
		/// </summary>
		public static IntPtr SetWindowLongAuto(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
		{
			return IntPtr.Size == 8 ? SetWindowLongPtr64(hWnd, nIndex, dwNewLong) : SetWindowLong32(hWnd, nIndex, dwNewLong);
		}

		public static IntPtr SetWindowLongAuto(IntPtr hWnd, int nIndex, Win32WndProc dwNewLong)
		{
			return IntPtr.Size == 8 ? SetWindowLongPtr64(hWnd, nIndex, dwNewLong) : SetWindowLong32(hWnd, nIndex, dwNewLong);
		}
	}

	public class Constants
	{
		/// <summary>
		/// Indexes for Get/SetWindowLong(Ptr).
		/// </summary>
		public class GWL_Constants
		{
			public const int GWLP_WNDPROC = -4;
		}
	}
}
