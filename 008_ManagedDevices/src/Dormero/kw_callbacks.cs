using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Dormero
{
	/// <summary>DotNET supported callback interfaces. </summary>
	public partial class Callbacks
	{
		/// <summary>Navigate the controlling DormeRo Browser to a new URL</summary>
		/// <param name="hpStringUrl">URL to navigate to</param>
		/// <param name="hpStringTarget">target, specify null for default, "_self", "_Blank" or a frame name</param>
		/// <param name="fNoHistory">true to navigate without adding new item to history</param>
		/// <param name="hpPostArgs">HttpDataArgs</param>
		/// <param name="fEscapePostData">if true, escape the data - not supported in all browser versions</param>
		public static void Navigate(string hpStringUrl, string hpStringTarget, [MarshalAs(UnmanagedType.U1)] bool fNoHistory, HttpDataArg[] hpPostArgs, [MarshalAs(UnmanagedType.U1)] bool fEscapePostData)
		{
			// With null arguments the post data stays empty and is sent as a zero-length UTF-8
			// byte array rather than null.
			string hpStringPostData = string.Empty;

			if(hpPostArgs != null)
			{
				foreach(HttpDataArg arg in hpPostArgs)
				{
					string value;
					string name;

					// Escaping is applied to both name and value or to neither. Without it, a name
					// or value that contains '&' or '=' will split into extra fields.
					if(fEscapePostData)
						value = Uri.EscapeDataString(arg.value);
					else
						value = arg.value;

					if(fEscapePostData)
						name = Uri.EscapeDataString(arg.name);
					else
						name = arg.name;

					// Each pair gets a trailing '&', and the last one is removed afterwards. For
					// example, a=1 and b=2 build "a=1&b=2&", which becomes "a=1&b=2".
					hpStringPostData += name + "=" + value + "&";
				}

				// An empty argument array leaves the string empty, so nothing is removed.
				if(hpStringPostData.Length > 0)
					hpStringPostData = hpStringPostData.Remove(hpStringPostData.Length - 1, 1);
			}
			
			// Post data is always sent as UTF-8 bytes to the byte-array overload, together with an
			// empty trailing string.
			byte[] hpBytePostData = System.Text.Encoding.UTF8.GetBytes(hpStringPostData);
			Callbacks.Navigate(hpStringUrl, hpStringTarget, fNoHistory, hpBytePostData, string.Empty);
		}


		/// <summary>Navigate the controlling DormeRo Browser to a new URL</summary>
		/// <param name="hpStringUrl">URL to navigate to</param>
		public static void Navigate(string hpStringUrl)
		{
			// Passes an empty target, no post data and no history entry. This differs from the
			// longer overload, where the caller chooses the history behaviour.
			Callbacks.Navigate(hpStringUrl, string.Empty, true, (byte[])null, string.Empty);
		}

		/// <summary>Capture a video clip with a USB web camera</summary>
		/// <param name="hpStringFile">file name to save the movie clip to</param>
		/// <param name="uSeconds">number of seconds in clip - limit of 120 seconds</param>
		/// <param name="fPreviewEnabled">true to display a preview window</param>
		/// <returns>true if successful</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		static public bool CaptureVideo(int iInputDevice,
			string hpStringFile,
			uint uSeconds,
			[MarshalAs(UnmanagedType.U1)] bool fPreviewEnabled)
		{
			// Forwards with an empty trailing string as the final argument.
			return Callbacks.CaptureVideo(iInputDevice, hpStringFile, uSeconds, fPreviewEnabled, string.Empty);
		}

		/// <summary>Capture a video clip with a USB web camera</summary>
		/// <param name="hpStringFile">file name to save the movie clip to</param>
		/// <param name="uSeconds">number of seconds in clip - limit of 120 seconds</param>
		/// <returns>true if successful</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		static public bool CaptureVideo(int iInputDevice, string hpStringFile, uint uSeconds)
		{
			// Preview is off by default.
			return Callbacks.CaptureVideo(iInputDevice, hpStringFile, uSeconds, false);
		}

		/// <summary>Create a modeless dialog (has a caption and taskbar icon, so use OpenModelessURL instead if it doesn't need one)</summary>
		/// <param name="cx">width of dialog in pixels</param>
		/// <param name="cy">height of dialog in pixels</param>
		/// <param name="iPos">position to open on screen</param>
		/// <param name="hpStringTitle">window title to show</param>
		/// <param name="uAlpha">alpha value 255 - opaque, 0 - transparent</param>
		/// <param name="hpStringUrl">URL to navigate to</param>
		/// <returns>window handle (HWND) cast to an int, or zero if failed</returns>
		public static int OpenModelessDialog(uint cx, uint cy, WindowPos iPos, string hpStringTitle, uint uAlpha, string hpStringUrl)
		{
			// The position value is cast straight to WindowPos2, so the two enums must keep
			// matching numeric values. The two zero arguments are passed unchanged.
			return Callbacks.OpenModelessDialog2(cx, cy, (WindowPos2)iPos, 0, 0, hpStringTitle, uAlpha, hpStringUrl);
		}
	}

	/// <summary>Monitored Device Status</summary>
	public class MonitoredDeviceStatus
	{
		/// <summary>
		/// A status word whose meaning the callers define, paired with an extra value.
		/// </summary>
		public uint uGrbit;
		public uint uExtra;
	}

	/// <summary>Monitored Device Status 2</summary>
	public class MonitoredDeviceStatus2
	{
		public uint uGrbit;
		public uint uExtra;
		/// <summary>
		/// Carries per-value detail in addition to the fields of MonitoredDeviceStatus.
		/// </summary>
		public MonitoredDeviceValue[] hpValues;
	}

	/// <summary>Event args for StartSession2</summary>
	public class StartSession2Args : EventArgs
	{
		public string hpStringGuid;
	}

	/// <summary>Page Log Event Args</summary>
	public class PageLogEventArgs : EventArgs
	{
		public string hpStringPage;
		public string hpStringUrl;
		/// <summary>
		/// Duration of the page log entry, in seconds, as the name shows.
		/// </summary>
		public int cSecDuration;
		public int cPrintCount;
	}

	/// <summary>Page Error Event Args</summary>
	public class PageErrorEventArgs : EventArgs
	{
		public string hpStringUrl;
		public string hpStringFrame;
		/// <summary>
		/// Status code reported for the failed page.
		/// </summary>
		public int lStatusCode;
	}

	/// <summary>Script Error Event Args</summary>
	public class ScriptErrorEventArgs : EventArgs
	{
		public int lErrorLine;
		public int lErrorCharacter;
		public int lErrorCode;
		public string hpErrorMessage;
		public string hpErrorURL;
	}

	/// <summary>Input Device Event Args</summary>
	public class InputDeviceEventArgs : EventArgs
	{
		public int iDevice;
		public int hBrowser;
		public string hpStringURL;
		/// <summary>
		/// Raw data strings from the input device. The Args2 type adds structured fields beside
		/// them.
		/// </summary>
		public string[] hpData;
		/// <summary>
		/// When set by a handler, this stops the pending navigation.
		/// </summary>
		public bool fCancelNavigate;
	}

	/// <summary>Input Device Event Args2</summary>
	public class InputDeviceEventArgs2 : EventArgs
	{
		public int iDevice;
		public int hBrowser;
		public string hpStringURL;
		public string[] hpData;
		public InputDeviceField[] hpFields;
		public bool fCancelNavigate;
	}

	/// <summary>Input Device Event Args3</summary>
	public class InputDeviceEventArgs3 : InputDeviceEventArgs2
	{
		/// <summary>
		/// Raw COM interface pointer for the page document. Its reference counting is handled by
		/// the code that raises the event.
		/// </summary>
		public IntPtr pIHtmlDocument2;
	}

	/// <summary>Phone Dialer Event Args</summary>
	public class PhoneDialerEventArgs : EventArgs
	{
		public string hpStringName;
		public string hpStringPhoneNumber;
		public bool bDialPad;
		/// <summary>
		/// When set by a handler, this marks the dial request as already dealt with.
		/// </summary>
		public bool bEventHandled;
	}

	/// <summary>Volume Button Event Args</summary>
	public class VolumeButtonEventArgs : EventArgs
	{
		public string hpStringName;
		public bool bUp;
		/// <summary>
		/// When set by a handler, this marks the button press as already dealt with.
		/// </summary>
		public bool bEventHandled;
	}

	/// <summary>Required Access Control List attribute</summary>
	public class RequireACLAttribute : Attribute
	{ }


	/// <summary>Event args for CreateBrowser event</summary>
	public class CreateBrowserEventArgs : EventArgs
	{
		/// <summary>WebBrowser2 object interface pointer</summary>
		public System.IntPtr pIWebBrowser2;
		/// <summary>Browser Type: SubFrame, Popup, or BrowserControl</summary>
		public BrowserType wBrowserType;
		/// <summary>Number that will be represent this instance of object in config XML (of 100 instances max). Disappears when object is destroyed.</summary>
		public int iBrowserNumber;
		/// <summary>is a Tab (or a window)</summary>
		public bool fIsTab;
	}

	/// <summary>Event args for BeforeCreateBrowser event</summary>
	public class BeforeCreateBrowserEventArgs : EventArgs
	{
		/// <summary>WebBrowser2 object interface pointer</summary>
		public System.IntPtr pIWebBrowser2;
		/// <summary>URLFLAG_Xxx (same as BHO BeforeNavigate2*)</summary>
		public uint uiFlags;
		/// <summary>URL Context of WebBrower2 object</summary>
		public string hpStringURLContext;
		/// <summary>URL to navigate to</summary>
		public string hpStringURL;
		/// <summary>is a Tab (or a window)</summary>
		public bool fIsTab;
		/// <summary>(out) if true, refuse to navigate to this HTML page, or refuse to open this URL to another browser window</summary>
		public bool fCancelNavigate;
	}

	/// <summary>Event args for DestroyBrowser</summary>
	public class DestroyBrowserEventArgs : EventArgs
	{
		/// <summary>WebBrowser2 object interface pointer</summary>
		public System.IntPtr pIWebBrowser2;

	}


	// ACL (Access Control List)
	/// <summary>Event Args for ACL query</summary>
	public class ACLEventArgs
	{
		/// <summary>ACL type (read, write, query)</summary>
		public ACLType tACL;
		/// <summary>URL</summary>
		public string hpStringURL;
		/// <summary>Return ACL decision (allow or deny)</summary>
		public ACLDecision tDecision;
		/// <summary>user data (IUnknown - but need a class for DotNET)</summary>
		public object hpUserData;

	}

	/// <summary>Params for Custom Toolbar button press</summary>
	public class ToolbarButtonPressEventArgs
	{
		/// <summary>Button Type (IDC_UPARROW or IDC_DOWNARROW)</summary>
		public ToolbarButtonType type;

		/// <summary>Unique Id Number assigned to the button at creation time
		/// Save if you use multiple similar toolbars with event dispatching based on Id
		///</summary>
		public int runtimeId;

		/// <summary>Clean toolbar name (but section name may have an index attached)</summary>
		public string toolbarName;

		/// <summary>Id attribute of the button</summary>
		public string id;

		/// <summary>Description attribute (Tool Tip)</summary>
		public string desc;

		/// <summary>Command attribute</summary>
		public string url;

		/// <summary>Bounds of the button</summary>
		public System.Drawing.Rectangle bounds;

		/// <summary>(default - True)  if True, DormeRo doesn't further processs the event. Set to False to clear and continue processing further ToolbarButtonPress events.</summary>
		public bool handled;
	}
}
