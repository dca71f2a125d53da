/*
 * Bridges native callbacks to managed handlers: each internal Do method copies native strings,
 * string arrays and pointers into a new event-args object, raises one static event, and then
 * passes back what the handlers set, through an out-pointer or the return value. Each event keeps
 * its handlers in a private static multicast field that the add and remove accessors update under
 * a lock. Each raise helper reads that field once and invokes it only when it is not null, so
 * raising an event with no handlers does nothing. All handlers of one event share the same args
 * object and run in the order they were added, so the last value written decides the result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Dormero
{
	public unsafe class Events
	{
		/// <summary>
		/// Handler list behind OnStartupEvent; it is null until the first add and becomes null
		/// again when Delegate.Remove takes out the last handler.
		/// </summary>
		private static OnStartupDelegate onStartup;

		private static OnShutdownDelegate onShutdown;

		private static OnStartSessionDelegate onStartSession;

		private static OnStartSession2Delegate onStartSession2;

		private static OnEndSessionDelegate onEndSession;

		private static OnPageLogDelegate onPageLog;

		private static OnPageErrorDelegate onPageError;

		private static OnScriptErrorDelegate onScriptError;

		private static OnInstallUpdateDelegate onInstallUpdate;

		private static OnInputDeviceDelegate onInputDevice;

		private static OnInputDeviceDelegate2 onInputDevice2;

		private static OnInputDeviceDelegate3 onInputDevice3;

		private static OnPhoneDialerDelegate onPhoneDialer;

		private static OnPhoneDtmfRecvDelegate onPhoneDtmfRecv;

		private static OnVolumeButtonDelegate onVolumeButton;

		private static OnCreateBrowserDelegate onCreateBrowser;

		private static OnBeforeCreateBrowserDelegate onBeforeCreateBrowser;

		private static OnDestroyBrowserDelegate onDestroyBrowser;

		private static OnACLDelegate onACL;

		private static OnPinPadDelegate onPinPad;

		private static OnPinPadResultDelegate onPinPadResult;

		private static OnToolbarButtonPressDelegate onToolbarButtonPress;

		public static event OnStartupDelegate OnStartupEvent
		{
			// Synchronized on a static accessor locks the Events type, so two threads adding or
			// removing at once cannot overwrite each other's Combine or Remove result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onStartup = (OnStartupDelegate)Delegate.Combine(onStartup, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onStartup = (OnStartupDelegate)Delegate.Remove(onStartup, value);
			}
		}

		protected static void raise_OnStartupEvent()
		{
			// The handler list is read once into a local, so a remove on another thread between
			// the null check and the call cannot leave a null to invoke.
			OnStartupDelegate onStartupDelegate = onStartup;
			if (onStartupDelegate != null)
			{
				onStartupDelegate();
			}
		}

		public static event OnShutdownDelegate OnShutdownEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onShutdown = (OnShutdownDelegate)Delegate.Combine(onShutdown, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onShutdown = (OnShutdownDelegate)Delegate.Remove(onShutdown, value);
			}
		}

		protected static void raise_OnShutdownEvent()
		{
			OnShutdownDelegate onShutdownDelegate = onShutdown;
			if (onShutdownDelegate != null)
			{
				onShutdownDelegate();
			}
		}

		public static event OnStartSessionDelegate OnStartSessionEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onStartSession = (OnStartSessionDelegate)Delegate.Combine(onStartSession, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onStartSession = (OnStartSessionDelegate)Delegate.Remove(onStartSession, value);
			}
		}

		protected static void raise_OnStartSessionEvent()
		{
			OnStartSessionDelegate onStartSessionDelegate = onStartSession;
			if (onStartSessionDelegate != null)
			{
				onStartSessionDelegate();
			}
		}

		/// <summary>
		/// Unlike OnStartSessionEvent, this event passes its handlers the session GUID text.
		/// </summary>
		public static event OnStartSession2Delegate OnStartSession2Event
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onStartSession2 = (OnStartSession2Delegate)Delegate.Combine(onStartSession2, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onStartSession2 = (OnStartSession2Delegate)Delegate.Remove(onStartSession2, value);
			}
		}

		protected static void raise_OnStartSession2Event(StartSession2Args args)
		{
			OnStartSession2Delegate onStartSession2Delegate = onStartSession2;
			if (onStartSession2Delegate != null)
			{
				onStartSession2Delegate(args);
			}
		}

		public static event OnEndSessionDelegate OnEndSessionEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onEndSession = (OnEndSessionDelegate)Delegate.Combine(onEndSession, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onEndSession = (OnEndSessionDelegate)Delegate.Remove(onEndSession, value);
			}
		}

		protected static void raise_OnEndSessionEvent()
		{
			OnEndSessionDelegate onEndSessionDelegate = onEndSession;
			if (onEndSessionDelegate != null)
			{
				onEndSessionDelegate();
			}
		}

		public static event OnPageLogDelegate OnPageLogEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onPageLog = (OnPageLogDelegate)Delegate.Combine(onPageLog, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onPageLog = (OnPageLogDelegate)Delegate.Remove(onPageLog, value);
			}
		}

		protected static void raise_OnPageLogEvent(PageLogEventArgs args)
		{
			OnPageLogDelegate onPageLogDelegate = onPageLog;
			if (onPageLogDelegate != null)
			{
				onPageLogDelegate(args);
			}
		}

		public static event OnPageErrorDelegate OnPageErrorEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onPageError = (OnPageErrorDelegate)Delegate.Combine(onPageError, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onPageError = (OnPageErrorDelegate)Delegate.Remove(onPageError, value);
			}
		}

		protected static void raise_OnPageErrorEvent(PageErrorEventArgs args)
		{
			OnPageErrorDelegate onPageErrorDelegate = onPageError;
			if (onPageErrorDelegate != null)
			{
				onPageErrorDelegate(args);
			}
		}

		public static event OnScriptErrorDelegate OnScriptErrorEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onScriptError = (OnScriptErrorDelegate)Delegate.Combine(onScriptError, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onScriptError = (OnScriptErrorDelegate)Delegate.Remove(onScriptError, value);
			}
		}

		protected static void raise_OnScriptErrorEvent(ScriptErrorEventArgs args)
		{
			OnScriptErrorDelegate onScriptErrorDelegate = onScriptError;
			if (onScriptErrorDelegate != null)
			{
				onScriptErrorDelegate(args);
			}
		}

		public static event OnInstallUpdateDelegate OnInstallUpdateEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onInstallUpdate = (OnInstallUpdateDelegate)Delegate.Combine(onInstallUpdate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onInstallUpdate = (OnInstallUpdateDelegate)Delegate.Remove(onInstallUpdate, value);
			}
		}

		protected static void raise_OnInstallUpdateEvent()
		{
			OnInstallUpdateDelegate onInstallUpdateDelegate = onInstallUpdate;
			if (onInstallUpdateDelegate != null)
			{
				onInstallUpdateDelegate();
			}
		}

		public static event OnInputDeviceDelegate OnInputDeviceEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onInputDevice = (OnInputDeviceDelegate)Delegate.Combine(onInputDevice, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onInputDevice = (OnInputDeviceDelegate)Delegate.Remove(onInputDevice, value);
			}
		}

		protected static void raise_OnInputDeviceEvent(InputDeviceEventArgs args)
		{
			OnInputDeviceDelegate onInputDeviceDelegate = onInputDevice;
			if (onInputDeviceDelegate != null)
			{
				onInputDeviceDelegate(args);
			}
		}

		public static event OnInputDeviceDelegate2 OnInputDeviceEvent2
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onInputDevice2 = (OnInputDeviceDelegate2)Delegate.Combine(onInputDevice2, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onInputDevice2 = (OnInputDeviceDelegate2)Delegate.Remove(onInputDevice2, value);
			}
		}

		protected static void raise_OnInputDeviceEvent2(InputDeviceEventArgs2 args)
		{
			OnInputDeviceDelegate2 onInputDeviceDelegate = onInputDevice2;
			if (onInputDeviceDelegate != null)
			{
				onInputDeviceDelegate(args);
			}
		}

		public static event OnInputDeviceDelegate3 OnInputDeviceEvent3
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onInputDevice3 = (OnInputDeviceDelegate3)Delegate.Combine(onInputDevice3, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onInputDevice3 = (OnInputDeviceDelegate3)Delegate.Remove(onInputDevice3, value);
			}
		}

		protected static void raise_OnInputDeviceEvent3(InputDeviceEventArgs3 args)
		{
			OnInputDeviceDelegate3 onInputDeviceDelegate = onInputDevice3;
			if (onInputDeviceDelegate != null)
			{
				onInputDeviceDelegate(args);
			}
		}

		public static event OnPhoneDialerDelegate OnPhoneDialerEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onPhoneDialer = (OnPhoneDialerDelegate)Delegate.Combine(onPhoneDialer, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onPhoneDialer = (OnPhoneDialerDelegate)Delegate.Remove(onPhoneDialer, value);
			}
		}

		protected static void raise_OnPhoneDialerEvent(PhoneDialerEventArgs args)
		{
			OnPhoneDialerDelegate onPhoneDialerDelegate = onPhoneDialer;
			if (onPhoneDialerDelegate != null)
			{
				onPhoneDialerDelegate(args);
			}
		}

		public static event OnPhoneDtmfRecvDelegate OnPhoneDtmfRecvEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onPhoneDtmfRecv = (OnPhoneDtmfRecvDelegate)Delegate.Combine(onPhoneDtmfRecv, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onPhoneDtmfRecv = (OnPhoneDtmfRecvDelegate)Delegate.Remove(onPhoneDtmfRecv, value);
			}
		}

		/// <summary>
		/// The MarshalAs matches the delegate's, so the digit stays a 16-bit unsigned value.
		/// </summary>
		protected static void raise_OnPhoneDtmfRecvEvent([MarshalAs(UnmanagedType.U2)] char cDigit)
		{
			OnPhoneDtmfRecvDelegate onPhoneDtmfRecvDelegate = onPhoneDtmfRecv;
			if (onPhoneDtmfRecvDelegate != null)
			{
				onPhoneDtmfRecvDelegate(cDigit);
			}
		}

		public static event OnVolumeButtonDelegate OnVolumeButtonEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onVolumeButton = (OnVolumeButtonDelegate)Delegate.Combine(onVolumeButton, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onVolumeButton = (OnVolumeButtonDelegate)Delegate.Remove(onVolumeButton, value);
			}
		}

		protected static void raise_OnVolumeButtonEvent(VolumeButtonEventArgs args)
		{
			OnVolumeButtonDelegate onVolumeButtonDelegate = onVolumeButton;
			if (onVolumeButtonDelegate != null)
			{
				onVolumeButtonDelegate(args);
			}
		}

		public static event OnCreateBrowserDelegate OnCreateBrowserEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onCreateBrowser = (OnCreateBrowserDelegate)Delegate.Combine(onCreateBrowser, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onCreateBrowser = (OnCreateBrowserDelegate)Delegate.Remove(onCreateBrowser, value);
			}
		}

		protected static void raise_OnCreateBrowserEvent(CreateBrowserEventArgs args)
		{
			OnCreateBrowserDelegate onCreateBrowserDelegate = onCreateBrowser;
			if (onCreateBrowserDelegate != null)
			{
				onCreateBrowserDelegate(args);
			}
		}

		public static event OnBeforeCreateBrowserDelegate OnBeforeCreateBrowserEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onBeforeCreateBrowser = (OnBeforeCreateBrowserDelegate)Delegate.Combine(onBeforeCreateBrowser, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onBeforeCreateBrowser = (OnBeforeCreateBrowserDelegate)Delegate.Remove(onBeforeCreateBrowser, value);
			}
		}

		protected static void raise_OnBeforeCreateBrowserEvent(BeforeCreateBrowserEventArgs args)
		{
			OnBeforeCreateBrowserDelegate onBeforeCreateBrowserDelegate = onBeforeCreateBrowser;
			if (onBeforeCreateBrowserDelegate != null)
			{
				onBeforeCreateBrowserDelegate(args);
			}
		}

		public static event OnDestroyBrowserDelegate OnDestroyBrowserEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onDestroyBrowser = (OnDestroyBrowserDelegate)Delegate.Combine(onDestroyBrowser, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onDestroyBrowser = (OnDestroyBrowserDelegate)Delegate.Remove(onDestroyBrowser, value);
			}
		}

		protected static void raise_OnDestroyBrowserEvent(DestroyBrowserEventArgs args)
		{
			OnDestroyBrowserDelegate onDestroyBrowserDelegate = onDestroyBrowser;
			if (onDestroyBrowserDelegate != null)
			{
				onDestroyBrowserDelegate(args);
			}
		}

		public static event OnACLDelegate OnACLEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onACL = (OnACLDelegate)Delegate.Combine(onACL, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onACL = (OnACLDelegate)Delegate.Remove(onACL, value);
			}
		}

		protected static void raise_OnACLEvent(ACLEventArgs args)
		{
			OnACLDelegate onACLDelegate = onACL;
			if (onACLDelegate != null)
			{
				onACLDelegate(args);
			}
		}

		/// <summary>
		/// Handlers of this event work on one shared bool rather than an args object, and
		/// DoPinPadEvent returns whatever is left in it.
		/// </summary>
		public static event OnPinPadDelegate OnPinPadEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onPinPad = (OnPinPadDelegate)Delegate.Combine(onPinPad, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onPinPad = (OnPinPadDelegate)Delegate.Remove(onPinPad, value);
			}
		}

		protected static void raise_OnPinPadEvent(ref bool cancel)
		{
			OnPinPadDelegate onPinPadDelegate = onPinPad;
			if (onPinPadDelegate != null)
			{
				onPinPadDelegate(ref cancel);
			}
		}

		public static event OnPinPadResultDelegate OnPinPadResultEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onPinPadResult = (OnPinPadResultDelegate)Delegate.Combine(onPinPadResult, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onPinPadResult = (OnPinPadResultDelegate)Delegate.Remove(onPinPadResult, value);
			}
		}

		protected static void raise_OnPinPadResultEvent(PinPadResultEventArgs args)
		{
			OnPinPadResultDelegate onPinPadResultDelegate = onPinPadResult;
			if (onPinPadResultDelegate != null)
			{
				onPinPadResultDelegate(args);
			}
		}

		public static event OnToolbarButtonPressDelegate OnToolbarButtonPressEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onToolbarButtonPress = (OnToolbarButtonPressDelegate)Delegate.Combine(onToolbarButtonPress, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onToolbarButtonPress = (OnToolbarButtonPressDelegate)Delegate.Remove(onToolbarButtonPress, value);
			}
		}

		protected static void raise_OnToolbarButtonPressEvent(ToolbarButtonPressEventArgs args)
		{
			OnToolbarButtonPressDelegate onToolbarButtonPressDelegate = onToolbarButtonPress;
			if (onToolbarButtonPressDelegate != null)
			{
				onToolbarButtonPressDelegate(args);
			}
		}

		internal static void DoStartupEvent()
		{
			raise_OnStartupEvent();
		}

		internal static void DoShutdownEvent()
		{
			raise_OnShutdownEvent();
		}

		internal static void DoStartSessionEvent()
		{
			raise_OnStartSessionEvent();
		}

		internal static void DoStartSession2Event(char* szGuid)
		{
			// The GUID is copied into a managed string before the raise, so handlers never read
			// the native buffer.
			StartSession2Args args = null;
			args = new StartSession2Args();
			args.hpStringGuid = new string(szGuid);
			raise_OnStartSession2Event(args);
		}

		internal static void DoEndSessionEvent()
		{
			raise_OnEndSessionEvent();
		}

		/// <summary>
		/// Both text pointers must be non-null and null-terminated; the two counts are passed on
		/// unchanged.
		/// </summary>
		internal static void DoPageLogEvent(char* szPage, char* szUrl, int cSecDuration, int cPrintCount)
		{
			PageLogEventArgs args = null;
			args = new PageLogEventArgs();
			args.hpStringPage = new string(szPage);
			args.hpStringUrl = new string(szUrl);
			args.cSecDuration = cSecDuration;
			args.cPrintCount = cPrintCount;
			raise_OnPageLogEvent(args);
		}

		internal static void DoPageErrorEvent(char* szUrl, char* szFrame, int lStatusCode)
		{
			PageErrorEventArgs args = null;
			args = new PageErrorEventArgs();
			args.hpStringUrl = new string(szUrl);
			args.hpStringFrame = new string(szFrame);
			args.lStatusCode = lStatusCode;
			raise_OnPageErrorEvent(args);
		}

		/// <summary>
		/// The error text pointers are read up to their first null character; any length stored
		/// before them is not used.
		/// </summary>
		internal static void DoScriptErrorEvent(int lErrorLine, int lErrorCharacter, int lErrorCode, char* bstrErrorMessage, char* bstrErrorURL)
		{
			ScriptErrorEventArgs args = null;
			args = new ScriptErrorEventArgs();
			args.lErrorLine = lErrorLine;
			args.lErrorCharacter = lErrorCharacter;
			args.lErrorCode = lErrorCode;
			args.hpErrorMessage = new string(bstrErrorMessage);
			args.hpErrorURL = new string(bstrErrorURL);
			raise_OnScriptErrorEvent(args);
		}

		internal static void DoInstallUpdateEvent()
		{
			raise_OnInstallUpdateEvent();
		}

		/// <summary>
		/// rgszData holds cData null-terminated strings. pfCancelNavigate receives 1 when a handler
		/// set fCancelNavigate, otherwise 0.
		/// </summary>
		internal static void DoInputDeviceEvent(int iDevice, int hBrowser, char* szURL, char** rgszData, int cData, int* pfCancelNavigate)
		{
			InputDeviceEventArgs args = null;
			args = new InputDeviceEventArgs();
			args.iDevice = iDevice;
			args.hBrowser = hBrowser;
			args.hpStringURL = new string(szURL);
			// Strings reads exactly cData entries, so a cData of 0 gives handlers an empty array
			// rather than null.
			args.hpData = Strings(rgszData, cData);
			// The flag starts false, so with no handler attached the native side receives 0 and
			// navigation goes ahead.
			args.fCancelNavigate = false;
			raise_OnInputDeviceEvent(args);
			*pfCancelNavigate = (args.fCancelNavigate ? 1 : 0);
		}

		/// <summary>
		/// As DoInputDeviceEvent, with cFields name and value pairs in rgszNames and rgszValues.
		/// </summary>
		internal static void DoInputDeviceEvent2(int iDevice, int hBrowser, char* szURL, char** rgszData, int cData, char** rgszNames, char** rgszValues, int cFields, int* pfCancelNavigate)
		{
			InputDeviceEventArgs2 args = null;
			args = new InputDeviceEventArgs2();
			// The shared fill sets fCancelNavigate to false as well, so handlers start from the
			// same state as in DoInputDeviceEvent.
			FillInputDeviceArgs2(args, iDevice, hBrowser, szURL, rgszData, cData, rgszNames, rgszValues, cFields);
			raise_OnInputDeviceEvent2(args);
			*pfCancelNavigate = (args.fCancelNavigate ? 1 : 0);
		}

		/// <summary>
		/// As DoInputDeviceEvent2, with the page's document. No reference is added to it.
		/// </summary>
		internal static void DoInputDeviceEvent3(int iDevice, int hBrowser, char* szURL, char** rgszData, int cData, char** rgszNames, char** rgszValues, int cFields, void* pIHtmlDocument2, int* pfCancelNavigate)
		{
			InputDeviceEventArgs3 args = null;
			args = new InputDeviceEventArgs3();
			FillInputDeviceArgs2(args, iDevice, hBrowser, szURL, rgszData, cData, rgszNames, rgszValues, cFields);
			// Handlers receive only the raw document address; turning it into a usable COM object
			// is left to them.
			args.pIHtmlDocument2 = new IntPtr(pIHtmlDocument2);
			raise_OnInputDeviceEvent3(args);
			*pfCancelNavigate = (args.fCancelNavigate ? 1 : 0);
		}

		/// <summary>
		/// Takes the base args type so that DoInputDeviceEvent3 can fill its InputDeviceEventArgs3
		/// with the same code. Names and values are paired by index: with cFields 2, rgszNames[0]
		/// and rgszValues[0] fill hpFields[0], and rgszNames[1] and rgszValues[1] fill hpFields[1].
		/// </summary>
		private static void FillInputDeviceArgs2(InputDeviceEventArgs2 args, int iDevice, int hBrowser, char* szURL, char** rgszData, int cData, char** rgszNames, char** rgszValues, int cFields)
		{
			args.iDevice = iDevice;
			args.hBrowser = hBrowser;
			args.hpStringURL = new string(szURL);
			args.hpData = Strings(rgszData, cData);
			// The array holds structs, so writing through hpFields[i] changes the element in place
			// rather than a copy.
			args.hpFields = new InputDeviceField[cFields];
			for (int i = 0; i < cFields; i++)
			{
				args.hpFields[i].hpStringName = new string(rgszNames[i]);
				args.hpFields[i].hpStringValue = new string(rgszValues[i]);
			}
			args.fCancelNavigate = false;
		}

		/// <summary>
		/// Copies c native null-terminated strings into a new managed array, keeping their order; a
		/// c of 0 gives an empty array, and a negative c makes the allocation throw
		/// OverflowException.
		/// </summary>
		private static string[] Strings(char** rgsz, int c)
		{
			string[] hpStrings = new string[c];
			for (int i = 0; i < c; i++)
			{
				hpStrings[i] = new string(rgsz[i]);
			}
			return hpStrings;
		}

		/// <summary>
		/// Returns the handlers' decision as its ACLDecision number; Default (0) when none decided.
		/// </summary>
		internal static int DoACLEvent(int tACL, char* szURL)
		{
			ACLEventArgs args = null;
			args = new ACLEventArgs();
			// The cast does no range check, so a number outside ACLType reaches handlers as an
			// unnamed enum value.
			args.tACL = (ACLType)tACL;
			args.hpStringURL = new string(szURL);
			args.tDecision = ACLDecision.Default;
			raise_OnACLEvent(args);
			// For example, if the last handler to act sets Block, the native caller receives 2.
			return (int)args.tDecision;
		}

		internal static void DoPhoneDialerEvent(char* szName, char* szPhoneNumber, int fDialPad, int* pfEventHandled)
		{
			// bEventHandled is compared with this true flag, so the native side receives 1 only
			// when a handler set it to true.
			bool flag = true;
			PhoneDialerEventArgs args = null;
			args = new PhoneDialerEventArgs();
			args.hpStringName = new string(szName);
			args.hpStringPhoneNumber = new string(szPhoneNumber);
			// Any nonzero fDialPad counts as true, for example 1 or -1.
			args.bDialPad = ((fDialPad != 0) ? true : false);
			args.bEventHandled = false;
			raise_OnPhoneDialerEvent(args);
			*pfEventHandled = ((args.bEventHandled == flag) ? 1 : 0);
		}

		internal static void DoPhoneDtmfRecvEvent([MarshalAs(UnmanagedType.U2)] char cDigit)
		{
			raise_OnPhoneDtmfRecvEvent(cDigit);
		}

		internal static void DoVolumeButtonEvent(char* szName, int fUp, int* pfEventHandled)
		{
			// Handled is reported back the same way as in DoPhoneDialerEvent: 1 only if a handler
			// set bEventHandled to true.
			bool flag = true;
			VolumeButtonEventArgs args = null;
			args = new VolumeButtonEventArgs();
			args.hpStringName = new string(szName);
			// Any nonzero fUp becomes true.
			args.bUp = ((fUp != 0) ? true : false);
			args.bEventHandled = false;
			raise_OnVolumeButtonEvent(args);
			*pfEventHandled = ((args.bEventHandled == flag) ? 1 : 0);
		}

		internal static void DoCreateBrowserEvent(IWebBrowser2* pIWebBrowser2, int wBrowserType, int iBrowser, int fIsTab)
		{
			CreateBrowserEventArgs args = null;
			args = new CreateBrowserEventArgs();
			args.pIWebBrowser2 = new IntPtr((void*)pIWebBrowser2);
			args.wBrowserType = (BrowserType)wBrowserType;
			// The native index counts from zero and handlers see it counted from one: iBrowser 0
			// becomes iBrowserNumber 1.
			args.iBrowserNumber = iBrowser + 1;
			// Any nonzero fIsTab becomes true.
			args.fIsTab = fIsTab != 0;
			raise_OnCreateBrowserEvent(args);
		}

		/// <summary>
		/// pfCancelNavigate receives 1 when a handler refused the navigation or new window.
		/// </summary>
		internal static void DoBeforeCreateBrowserEvent(IWebBrowser2* pIWebBrowser2, uint uiFlags, char* szURLContext, char* szURL, int fIsTab, int* pfCancelNavigate)
		{
			BeforeCreateBrowserEventArgs args = null;
			args = new BeforeCreateBrowserEventArgs();
			args.pIWebBrowser2 = new IntPtr((void*)pIWebBrowser2);
			// The flags are passed on as raw bits; nothing here interprets them.
			args.uiFlags = uiFlags;
			args.hpStringURLContext = new string(szURLContext);
			args.hpStringURL = new string(szURL);
			args.fIsTab = fIsTab != 0;
			args.fCancelNavigate = false;
			raise_OnBeforeCreateBrowserEvent(args);
			*pfCancelNavigate = (args.fCancelNavigate ? 1 : 0);
		}

		internal static void DoDestroyBrowserEvent(IWebBrowser2* pIWebBrowser2)
		{
			DestroyBrowserEventArgs args = null;
			args = new DestroyBrowserEventArgs();
			// Handlers get only the raw interface address; no reference is added to it here.
			args.pIWebBrowser2 = new IntPtr((void*)pIWebBrowser2);
			raise_OnDestroyBrowserEvent(args);
		}

		/// <summary>
		/// The result is marshalled as a single byte for the native caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool DoPinPadEvent()
		{
			bool result = false;
			bool cancel = false;
			raise_OnPinPadEvent(ref cancel);
			// Returns true only when a handler set cancel; with no handler attached it returns
			// false.
			result = cancel;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool DoPinPadResultEvent([MarshalAs(UnmanagedType.U1)] bool valid, char* pw)
		{
			PinPadResultEventArgs args = null;
			args = new PinPadResultEventArgs();
			args.valid = valid;
			// The entered text is copied into a managed string, so handlers never hold the native
			// buffer.
			args.pinEntered = new string(pw);
			raise_OnPinPadResultEvent(args);
			// Handlers may overwrite valid, and their value, not the one passed in, goes back to
			// the native caller.
			return args.valid;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool DoToolbarButtonPressEvent(CKioControl* pControl)
		{
			ToolbarButtonPressEventArgs args = null;
			args = new ToolbarButtonPressEventArgs();
			args.handled = false;
			// Every field below is read at a fixed byte offset inside the native control, so these
			// offsets must change together with that native layout. The button type is the int at
			// offset 4.
			args.type = (ToolbarButtonType)(*(int*)((byte*)pControl + 4));
			// The runtime id is the int at offset 44.
			args.runtimeId = *(int*)((byte*)pControl + 44);
			// The toolbar name comes from a pointer stored at offset 48, with 128 added before it
			// is passed to Module1.GetString.
			args.toolbarName = new string(Module1.GetString(*(int*)((byte*)pControl + 48) + 128));
			// id and desc come from the CStringW values at offsets 12 and 8.
			args.id = new string(Module1.GetString((ATL.CStringW*)((byte*)pControl + 12)));
			args.desc = new string(Module1.GetString((ATL.CStringW*)((byte*)pControl + 8)));
			// X and Y are the ints at offsets 16 and 20; width and height subtract them from the
			// ints at offsets 24 and 28, so 10 at offset 16 and 110 at offset 24 give a Width of
			// 100.
			args.bounds.X = *(int*)((byte*)pControl + 16);
			args.bounds.Y = *(int*)((byte*)pControl + 20);
			args.bounds.Width = *(int*)((byte*)pControl + 24) - args.bounds.X;
			args.bounds.Height = *(int*)((byte*)pControl + 28) - args.bounds.Y;
			// Only a CustomLink button has a url read from offset 204; for every other type the url
			// stays unset.
			if (*(int*)((byte*)pControl + 4) == (int)ToolbarButtonType.CustomLink)
			{
				args.url = new string(Module1.GetString((ATL.CStringW*)((byte*)pControl + 204)));
			}
			raise_OnToolbarButtonPressEvent(args);
			// Returns true only if some handler set handled; with no handler attached it returns
			// false.
			return args.handled;
		}
	}
}
