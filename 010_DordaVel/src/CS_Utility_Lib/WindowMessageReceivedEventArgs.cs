/*
 * Carries one window message's handle, id and two parameters to event handlers, and lets a handler
 * mark it Handled and set a result in HResult.
 */
using System;

namespace CS_Utility_Lib
{
	#region WindowMessageReceivedEventArgs
	public class WindowMessageReceivedEventArgs : EventArgs
	{
		private IntPtr _hWnd;
		private int _Msg;
		private IntPtr _wParam;
		private IntPtr _lParam;
		private bool _handled;
		private IntPtr _returnvalue;

		public IntPtr HWnd { get { return _hWnd; } set { _hWnd = value; } }
		public int Msg { get { return _Msg; } set { _Msg = value; } }
		public IntPtr WParam { get { return _wParam; } set { _wParam = value; } }
		public IntPtr LParam { get { return _lParam; } set { _lParam = value; } }
		public bool Handled { get { return _handled; } set { _handled = value; } }
		/// <summary>
		/// HResult reads and writes _returnvalue, the result a handler sets for the message.
		/// </summary>
		public IntPtr HResult { get { return _returnvalue; } set { _returnvalue = value; } }

		/// <summary>
		/// Each message starts unhandled with a zero result.
		/// </summary>
		public WindowMessageReceivedEventArgs(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam) : base()
		{
			_hWnd = hwnd;
			_Msg = msg;
			_wParam = wparam;
			_lParam = lparam;
			_returnvalue = (IntPtr)0;
			_handled = false;
		}
	}
	#endregion
}
