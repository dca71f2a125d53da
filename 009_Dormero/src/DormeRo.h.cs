/*
 * Declares the shared enums, plain data structs and callback delegate signatures used elsewhere;
 * none of it holds logic or state. Every enum is backed by int with explicit values, so a value
 * can be cast to and from its number without depending on member order. The InteropServices import
 * is needed only for the MarshalAs attribute on the DTMF digit callback.
 */
using System.Runtime.InteropServices;

namespace Dormero
{
    /// <summary>
    /// Default is zero, so an ACLDecision field that is never assigned reads as Default rather than
    /// Allow or Block.
    /// </summary>
    public enum ACLDecision : int
    {
        Default = 0,
        Allow = 1,
        Block = 2,
    }

    public enum ACLType : int
    {
        Browsing = 0,
        Scripting = 1,
        InputDevice = 2,
        Toolbar = 3,
    }

    public enum BrowserType : int
    {
        Main = 0,
        Popup = 1,
        SecondaryMonitor = 2,
    }

    public enum EventLogType : int
    {
        Informational = 0,
        Warning = 1,
        Error = 2,
    }

    /// <summary>
    /// As a struct it is copied on assignment, and a default instance has both strings null.
    /// </summary>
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

    /// <summary>
    /// All three limits are strings, so comparing them numerically means parsing them first.
    /// </summary>
    public struct MonitoredDeviceLimits
    {
        public string hpStringLow;
        public string hpStringHigh;
        public string hpStringSlop;
    }

    /// <summary>
    /// bOutOfRange is stored beside the value; nothing here computes it from the limits, so whoever
    /// fills the struct must set it.
    /// </summary>
    public struct MonitoredDeviceValue
    {
        public string hpStringValue;
        public string hpStringName;
        public bool bOutOfRange;
    }

    public delegate void OnACLDelegate(ACLEventArgs hpArgs);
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
    /// MarshalAs U2 makes the digit cross to unmanaged code as a 2-byte unsigned value, the same
    /// width as a UTF-16 char.
    /// </summary>
    public delegate void OnPhoneDtmfRecvDelegate([MarshalAs(UnmanagedType.U2)] char cDigit);
    /// <summary>
    /// Because cancel is passed by ref, a value the handler assigns is seen by the caller after the
    /// call returns.
    /// </summary>
    public delegate void OnPinPadDelegate(ref bool cancel);
    public delegate void OnPinPadResultDelegate(PinPadResultEventArgs result);
    public delegate void OnScriptErrorDelegate(ScriptErrorEventArgs hpArgs);
    public delegate void OnShutdownDelegate();
    public delegate void OnStartSession2Delegate(StartSession2Args hpArgs);
    public delegate void OnStartSessionDelegate();
    public delegate void OnStartupDelegate();
    public delegate void OnToolbarButtonPressDelegate(ToolbarButtonPressEventArgs args);
    public delegate void OnVolumeButtonDelegate(VolumeButtonEventArgs hpArgs);
    public delegate void TimerCallback(object hpArgument);

    public enum ToolbarButtonType : int
    {
        Back = 0,
        Forward = 1,
        Home = 2,
        Print = 3,
        Logoff = 4,
        Busy = 5,
        Refresh = 6,
        AddressBar = 7,
        ScrollDown = 8,
        ScrollUp = 9,
        ScrollRight = 10,
        ScrollLeft = 11,
        CustomLink = 12,
        Exit = 13,
        Label = 14,
        Picture = 15,
        Stop = 16,
        PhoneDialer = 17,
        VolumeUp = 18,
        VolumeDown = 19,
        PhoneStatus = 20,
        VirtualKeyboard = 21,
        SecurityStatus = 22,
    }

    public enum WindowPos : int
    {
        Center = 0,
        BottomCenter = 1,
        TopCenter = 2,
    }

    /// <summary>
    /// The first three members keep the numbers used in WindowPos, so a WindowPos value cast to
    /// WindowPos2 keeps its meaning; LeftCenter, RightCenter and Custom exist only here.
    /// </summary>
    public enum WindowPos2 : int
    {
        Center = 0,
        BottomCenter = 1,
        TopCenter = 2,
        LeftCenter = 3,
        RightCenter = 4,
        Custom = 5,
    }
}
