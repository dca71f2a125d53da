/*
 * Declares the public types that handler code sees: enums whose numbers cross the native boundary
 * as plain ints, one delegate type for each event that Events raises, and small structs of named
 * string values carried in event arguments or device data.
 */
using System.Runtime.InteropServices;

namespace Dormero
{
	/// <summary>
	/// The first three members have the same numbers as in WindowPos, so a WindowPos value cast to
	/// WindowPos2 keeps its meaning.
	/// </summary>
	public enum WindowPos2
	{
		Center = 0,
		BottomCenter = 1,
		TopCenter = 2,
		LeftCenter = 3,
		RightCenter = 4,
		Custom = 5
	}

	public enum WindowPos
	{
		Center = 0,
		BottomCenter = 1,
		TopCenter = 2
	}

	public enum EventLogType
	{
		Informational = 0,
		Warning = 1,
		Error = 2,

		ERROR_ADDIN_WARNING = 3
	}

	/// <summary>
	/// Values are fixed by the native control's type field, and 3 (Print) is listed out of order.
	/// DoToolbarButtonPressEvent compares the type field with CustomLink.
	/// </summary>
	public enum ToolbarButtonType
	{
		Back = 0,
		Forward = 1,
		Home = 2,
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
		Print = 3
	}

	/// <summary>
	/// DoCreateBrowserEvent casts the native browser type int to this enum without a range check,
	/// so the numbers must match the native side's.
	/// </summary>
	public enum BrowserType
	{
		Main = 0,
		Popup = 1,
		SecondaryMonitor = 2
	}

	/// <summary>
	/// DoACLEvent casts the native ACL kind straight to this enum, so these numbers are fixed by
	/// the native caller.
	/// </summary>
	public enum ACLType
	{
		Browsing = 0,
		Scripting = 1,
		InputDevice = 2,
		Toolbar = 3
	}

	/// <summary>
	/// DoACLEvent hands the chosen member back to native code as its number, so Default (0) is also
	/// what it returns when no handler changes the decision.
	/// </summary>
	public enum ACLDecision
	{
		Default = 0,
		Allow = 1,
		Block = 2
	}

	public delegate void OnStartupDelegate();

	public delegate void OnShutdownDelegate();

	public delegate void OnStartSessionDelegate();

	public delegate void OnStartSession2Delegate(StartSession2Args hpArgs);

	public delegate void OnEndSessionDelegate();

	public delegate void OnPageLogDelegate(PageLogEventArgs hpArgs);

	public delegate void OnPageErrorDelegate(PageErrorEventArgs hpArgs);

	public delegate void OnScriptErrorDelegate(ScriptErrorEventArgs hpArgs);

	public delegate void OnInstallUpdateDelegate();

	public delegate void OnInputDeviceDelegate(InputDeviceEventArgs hpArgs);

	public delegate void OnInputDeviceDelegate2(InputDeviceEventArgs2 hpArgs);

	public delegate void OnInputDeviceDelegate3(InputDeviceEventArgs3 hpArgs);

	public delegate void OnPhoneDialerDelegate(PhoneDialerEventArgs hpArgs);

	/// <summary>
	/// The digit is marshalled as a 16-bit unsigned value when this delegate crosses into native
	/// code.
	/// </summary>
	public delegate void OnPhoneDtmfRecvDelegate([MarshalAs(UnmanagedType.U2)] char cDigit);

	public delegate void OnVolumeButtonDelegate(VolumeButtonEventArgs hpArgs);

	public delegate void OnBeforeCreateBrowserDelegate(BeforeCreateBrowserEventArgs hpArgs);

	public delegate void OnCreateBrowserDelegate(CreateBrowserEventArgs hpArgs);

	public delegate void OnDestroyBrowserDelegate(DestroyBrowserEventArgs hpArgs);

	public delegate void OnACLDelegate(ACLEventArgs hpArgs);

	/// <summary>
	/// Every handler gets the same flag by reference, so a later handler sees and can undo what an
	/// earlier one set.
	/// </summary>
	public delegate void OnPinPadDelegate(ref bool cancel);

	public delegate void OnPinPadResultDelegate(PinPadResultEventArgs result);

	public delegate void OnToolbarButtonPressDelegate(ToolbarButtonPressEventArgs args);

	/// <summary>
	/// Module1's Tcb keeps one of these callbacks together with its argument and a timer id.
	/// </summary>
	public delegate void TimerCallback(object hpArgument);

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

	public struct MonitoredDeviceValue
	{
		public string hpStringValue;

		public string hpStringName;

		public bool bOutOfRange;
	}

	public struct MonitoredDeviceLimits
	{
		public string hpStringLow;

		public string hpStringHigh;

		public string hpStringSlop;
	}
}
