/*
 * Subclasses a native window: enabling swaps the window's WNDPROC for a delegate that sends each
 * message through PreFilterMessage. PreFilterMessage raises MessageReceived, then either returns
 * the handler's result or passes the message, possibly edited, to the saved original procedure.
 * Disabling, Dispose and the finalizer all put the saved procedure back. Exceptions thrown while
 * handling a message go to WndProcOnError, and the message is then forwarded unchanged.
 */
using System;
using Microsoft.Win32.WinAPI;

namespace CS_Utility_Lib
{
    internal class EZWndProc : IDisposable
    {
        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds a pointer to it;
        /// a collected delegate would leave the window calling into freed code.
        /// </summary>
        User32.Win32WndProc _newWndProc;
        /// <summary>
        /// _oldWndProc doubles as the enabled flag: zero means the window is not currently
        /// subclassed.
        /// </summary>
        IntPtr _oldWndProc, _hWnd;

        public event WindowMessageReceivedDel MessageReceived;
        public event WndProcOnErrorDel WndProcOnError;

        public bool Enabled
        {
            get
            {
                return (_oldWndProc != IntPtr.Zero);
            }
            set
            {
                if (value)
                {
                    // check and set the new WNDPROC using SetWindowLongPtr
                    if (_oldWndProc == IntPtr.Zero)
                        _oldWndProc = User32.SetWindowLongAuto(_hWnd, Constants.GWL_Constants.GWLP_WNDPROC, _newWndProc);
                }
                else
                {
                    if (_oldWndProc != IntPtr.Zero)
                    {
                        // Restores the saved procedure before clearing the field, so a later
                        // enable captures whatever procedure the window has at that moment.
                        User32.SetWindowLongAuto(_hWnd, Constants.GWL_Constants.GWLP_WNDPROC, _oldWndProc);
                        _oldWndProc = IntPtr.Zero;
                    }
                }
            }
        }

        public EZWndProc(IntPtr hWnd)
            : this(hWnd, false) { /* use the other constructor */ }

        public EZWndProc(IntPtr hWnd, bool StartEnabled)
        {
            // our new WNDPROC will call PreFilterMessage
            _newWndProc = new User32.Win32WndProc(PreFilterMessage);

            // set our hWnd and clear our original WNDPROC
            _hWnd = hWnd;
            _oldWndProc = IntPtr.Zero;

            this.Enabled = StartEnabled;
        }

        ~EZWndProc()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            this.Enabled = false;
        }

        private IntPtr PreFilterMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                // Zero means the hook has been removed, so there is no original procedure to
                // forward to.
                if (_oldWndProc == IntPtr.Zero)
                    return IntPtr.Zero;

                var e = new WindowMessageReceivedEventArgs(hWnd, Msg, wParam, lParam);
                if (MessageReceived != null)
                    MessageReceived(this, e);

                if(e.Handled)
                    return e.HResult;

                // Forwards e's fields rather than the raw arguments, so handlers can rewrite the
                // message before the original procedure sees it.
                return User32.CallWindowProc(_oldWndProc, e.HWnd, e.Msg, e.WParam, e.LParam);
            }
            catch (Exception ex)
            {
                try
                {
                    if (WndProcOnError != null)
                        WndProcOnError(this, ex);
                }
                catch (Exception) { }

                // Forwards the untouched arguments; the inner catch drops exceptions from the
                // error handler itself so they cannot throw past this point.
                return User32.CallWindowProc(_oldWndProc, hWnd, Msg, wParam, lParam);
            }
        }

        public delegate void WindowMessageReceivedDel(EZWndProc sender, WindowMessageReceivedEventArgs e);
        public delegate void WndProcOnErrorDel(EZWndProc sender, Exception e);
    }
}
