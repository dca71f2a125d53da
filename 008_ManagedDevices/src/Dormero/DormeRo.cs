/*
 * Runs registered cleanup handlers when the application domain unloads or the process exits. It
 * also declares the data shapes of the Dormero layer: enums, name/value structs, callback delegate
 * signatures, window positions and plain holder classes. The cleanup part is one stack instance
 * built in the static constructor. AddHandler pushes handlers under a shared lock, and the unload
 * path later invokes them under that same lock, newest first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Web;
using System.Threading;
namespace ModuleSupport
{
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Shared by AddHandler and SingletonDomainUnload, so a push from another thread cannot
        /// change the stack while the unload walk is enumerating it.
        /// </summary>
        private static object @lock;
        [SecurityCritical]
        internal static ModuleUninitializer _ModuleUninitializer;
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            lock (@lock)
            {
                // Preparing the delegate in advance means it can run during unload or exit without
                // being compiled at that moment.
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Assigned before the singleton is created, so the lock already exists for any
            // AddHandler call on the new instance.
            @lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            // One handler is attached to both events, so a domain unload and a process exit each
            // start the walk; the stack is not cleared after a walk.
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (@lock)
            {
                // A Stack enumerates from top to bottom, so handlers run in reverse order of
                // registration: adding A then B runs B, then A.
                foreach (EventHandler current in this)
                {
                    current(source, arguments);
                }
            }
        }
    }
}
namespace Dormero
{
    public enum ACLDecision
    {
        Default,
        Allow,
        Block
    }
    public enum ACLType
    {
        Browsing,
        Scripting,
        InputDevice,
        Toolbar
    }
    public struct HttpDataArg
    {
        public string name;
        public string value;
    }
    public struct InputDeviceField
    {
        public string hpStringName;
        public string hpStringValue;
    }
    public struct MonitoredDeviceLimits
    {
        public string hpStringLow;
        public string hpStringHigh;
        public string hpStringSlop;
    }
    public struct MonitoredDeviceValue
    {
        public string hpStringValue;
        public string hpStringName;
        public bool bOutOfRange;
    }
    public delegate void OnACLDelegate(ACLEventArgs hpArgs);
    public delegate void OnBeforeCreateBrowserDelegate(BeforeCreateBrowserEventArgs hpArgs);
    public delegate void OnCreateBrowserDelegate(CreateBrowserEventArgs hpArgs);
    public delegate void OnDestroyBrowserDelegate(DestroyBrowserEventArgs hpArgs);
    public delegate void OnEndSessionDelegate();
    public delegate void OnInputDeviceDelegate(InputDeviceEventArgs hpArgs);
    public delegate void OnInputDeviceDelegate2(InputDeviceEventArgs2 hpArgs);
    public delegate void OnInputDeviceDelegate3(InputDeviceEventArgs3 hpArgs);
    public delegate void OnInstallUpdateDelegate();
    public delegate void OnPageErrorDelegate(PageErrorEventArgs hpArgs);
    public delegate void OnPageLogDelegate(PageLogEventArgs hpArgs);
    public delegate void OnPhoneDialerDelegate(PhoneDialerEventArgs hpArgs);
    /// <summary>
    /// The digit is marshalled as a 2-byte unsigned value when this delegate crosses to native
    /// code.
    /// </summary>
    public delegate void OnPhoneDtmfRecvDelegate([MarshalAs(UnmanagedType.U2)] char cDigit);
    public delegate void OnPinPadDelegate(ref bool cancel);
    public delegate void OnPinPadResultDelegate(PinPadResultEventArgs result);
    public delegate void OnScriptErrorDelegate(ScriptErrorEventArgs hpArgs);
    public delegate void OnShutdownDelegate();
    public delegate void OnStartSession2Delegate(StartSession2Args hpArgs);
    public delegate void OnStartSessionDelegate();
    public delegate void OnStartupDelegate();
    public delegate void OnToolbarButtonPressDelegate(ToolbarButtonPressEventArgs args);
    public delegate void OnVolumeButtonDelegate(VolumeButtonEventArgs hpArgs);
    /// <summary>
    /// Dormero's own callback type, taking a single object argument; it is distinct from
    /// System.Threading.TimerCallback, which is why Tcb names it with its namespace.
    /// </summary>
    public delegate void TimerCallback(object hpArgument);
    public enum WindowPos
    {
        Center,
        BottomCenter,
        TopCenter
    }
    public enum WindowPos2
    {
        Center,
        BottomCenter,
        TopCenter,
        LeftCenter,
        RightCenter,
        Custom
    }
}
internal class Lsm
{
    public string hpStringDll;
    public Assembly hpAssembly;
}
internal class Lcs
{
    public string hpStringObject;
    public object hpObject;
}
internal class Lmt
{
    public object hpObject;
    public MethodInfo hpMethodInfo;
}
/// <summary>
/// Keeps a timer id together with a callback and an object argument stored for it.
/// </summary>
internal class Tcb
{
    public int idTimer;
    public Dormero.TimerCallback hpCallback;
    public object hpArg;
}
/// <summary>
/// Groups arrays of the holder classes above with a Regex array and a string array, plus one Lcs
/// and one MethodInfo held outside the arrays.
/// </summary>
internal class Clrv
{
    public Lsm[] hprghpLsm;
    public Lcs[] hprghpLcs;
    public Lmt[] hprghpLmt;
    public Regex[] hprghpRegex;
    public string[] hprghpStringRegistry;
    public Tcb[] hprghpTcb;
    public Lcs hpLcsSecurityDevice;
    public MethodInfo hpMethodInfoSecurityDevice;
};
