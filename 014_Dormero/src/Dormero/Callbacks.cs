/*
 * Convenience overloads on the partial Callbacks class fill in default arguments and forward to
 * fuller overloads of the same name, and the rest of the namespace is plain classes of public
 * fields that carry event data. The main path runs from the post-argument Navigate, which turns
 * name/value pairs into a UTF-8 form body, to the Navigate overload that takes raw bytes and a
 * trailing string. CaptureVideo chains from three arguments to four to five, adding a false
 * preview flag and then an empty string. Several event classes carry caller-set flags such as
 * fCancelNavigate, bEventHandled, tDecision or handled, which start as false or default until
 * something assigns them.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.VisualC;

namespace Dormero
{
	public partial class Callbacks
	{
		#region Methods

		public static void Navigate(
									string hpStringUrl,
									string hpStringTarget,
									[MarshalAs(UnmanagedType.U1)] bool fNoHistory,
									HttpDataArg[] hpPostArgs,
									[MarshalAs(UnmanagedType.U1)] bool fEscapePostData)
		{
			// If there were any post arguments build the post string.
			string hpStringPost = string.Empty;

			// A null array and an empty array both produce an empty body, which still goes to the
			// byte overload as a zero-length array rather than null.
			if (hpPostArgs != null)
			{
				foreach (HttpDataArg arg in hpPostArgs)
				{
					string value;
					string name;

					// With escaping on, names and values are percent-encoded separately, so "x y"
					// becomes "x%20y", while the "=" and "&" added below stay literal. Without it,
					// a value containing "&" or "=" splits the pairs.
					if (fEscapePostData)
					{
						value = Uri.EscapeDataString(arg.value);
					}
					else
					{
						value = arg.value;
					}

					if (fEscapePostData)
					{
						name = Uri.EscapeDataString(arg.name);
					}
					else
					{
						name = arg.name;
					}

					// Pairs (a,"1") and (b,"x y") with escaping build "a=1&b=x%20y&", and the
					// trailing "&" is removed below.
					hpStringPost += name + "=" + value + "&";
				}

				// The body is empty only when the array had no elements, and in that case Remove
				// at index -1 would throw.
				if (hpStringPost.Length != 0)
				{
					hpStringPost = hpStringPost.Remove(hpStringPost.Length - 1, 1);
				}
			}

			byte[] hpPostData = System.Text.Encoding.UTF8.GetBytes(hpStringPost);

			// This passes an empty string as the last argument, and the byte[] type picks the
			// raw-data overload rather than this one.
			Navigate(hpStringUrl, hpStringTarget, fNoHistory, hpPostData, string.Empty);
		}

		public static void Navigate(
									string hpStringUrl)
		{
			// Uses an empty target and no history. The post data is null here, unlike the empty
			// array sent by the overload above, and the string last argument again selects the
			// raw-data overload.
			Navigate(hpStringUrl, string.Empty, true, null, string.Empty);
		}

		#endregion

		/// <summary>
		/// Forwards to the host with an empty trailing string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool CaptureVideo(
										int iInputDevice,
										string hpStringFile,
										uint uSeconds,
										[MarshalAs(UnmanagedType.U1)] bool fPreviewEnabled)
		{
			bool fRet = CaptureVideo(iInputDevice, hpStringFile, uSeconds, fPreviewEnabled, string.Empty);
			return fRet;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool CaptureVideo(
										int iInputDevice,
										string hpStringFile,
										uint uSeconds)
		{
			// Turns preview off, then goes through the four-argument overload, which adds the
			// empty trailing string.
			bool fRet = CaptureVideo(iInputDevice, hpStringFile, uSeconds, false);
			return fRet;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ReadScan(
									int iInputDevice,
									string hpStringFile)
		{
			bool fRet = false;
			return fRet;
		}

		public static int OpenModelessDialog(
												uint cx,
												uint cy,
												WindowPos iPos,
												string hpStringTitle,
												uint uAlpha,
												string hpStringUrl)
		{
			// The cast keeps the numeric value of iPos, so each WindowPos member maps to the
			// WindowPos2 member with the same underlying number. The two extra arguments are fixed
			// at 0.
			int fRet = OpenModelessDialog2(cx, cy, (WindowPos2)iPos, 0, 0, hpStringTitle, uAlpha, hpStringUrl);
			return fRet;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool AppLog(
									string groupName,
									string msg)
		{
			bool fRet = false;
			return fRet;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool AppLogData(
										string name,
										string val)
		{
			bool fRet = false;
			return fRet;
		}
	}

	public class MonitoredDeviceStatus
	{
		public uint uGrbit;
		public uint uExtra;
	}

	public class MonitoredDeviceStatus2
	{
		public uint uGrbit;
		public uint uExtra;
		/// <summary>
		/// Adds a value array to the same two fields as MonitoredDeviceStatus. The two classes
		/// share no base type, so one cannot stand in for the other.
		/// </summary>
		public MonitoredDeviceValue[] hpValues;
	}

	public class StartSession2Args : EventArgs
	{
		public string hpStringGuid;
	}

	public class PageLogEventArgs : EventArgs
	{
		public string hpStringPage;
		public string hpStringUrl;
		public int cSecDuration;
		public int cPrintCount;
	}

	public class PageErrorEventArgs : EventArgs
	{
		public string hpStringUrl;
		public string hpStringFrame;
		public int lStatusCode;
	}

	public class ScriptErrorEventArgs : EventArgs
	{
		public int lErrorLine;
		public int lErrorCharacter;
		public int lErrorCode;
		public string hpErrorMessage;
		public string hpErrorURL;
	}

	public class InputDeviceEventArgs : EventArgs
	{
		public int iDevice;
		public int hBrowser;			/* Indicates where the input device event occurred. */
		public string hpStringURL;
		public string[] hpData;
		public bool fCancelNavigate;
	}

	public class InputDeviceEventArgs2 : EventArgs
	{
		public int iDevice;
		public int hBrowser;			/* Indicates where the input device event occurred. */
		public string hpStringURL;
		public string[] hpData;
		public InputDeviceField[] hpFields;
		public bool fCancelNavigate;
	}

	/// <summary>
	/// Inherits every field of InputDeviceEventArgs2, so code expecting that type also accepts this
	/// one along with the extra pointer.
	/// </summary>
	public class InputDeviceEventArgs3 : InputDeviceEventArgs2
	{
		public IntPtr pIHtmlDocument2;
	}

	public class PhoneDialerEventArgs : EventArgs
	{
		public string hpStringName;
		public string hpStringPhoneNumber;
		public bool bDialPad;
		public bool bEventHandled;
	}
	
	public class VolumeButtonEventArgs : EventArgs
	{
		public string hpStringName;
		public bool bUp;
		public bool bEventHandled;
	}

	/// <summary>
	/// Has no members, so only its presence on a target can carry meaning.
	/// </summary>
	public class RequireACLAttribute :Attribute
	{
	}

	public class CreateBrowserEventArgs : EventArgs
	{
		public IntPtr pIWebBrowser2;
		public BrowserType wBrowserType;
		public int iBrowserNumber;
		public bool fIsTab;				/* is a Tab (or a window) */
	}

	public class BeforeCreateBrowserEventArgs : EventArgs
	{
		public IntPtr pIWebBrowser2;
		public uint uiFlags;			/* URLFLAG_Xxx, as in BeforeNavigate2 */
		public string hpStringURLContext;
		public string hpStringURL;
		public bool fIsTab;
		public bool fCancelNavigate;	/* OUT: refuse the navigation or the new window */
	}

	public class DestroyBrowserEventArgs : EventArgs
	{
		public IntPtr pIWebBrowser2;
	}

	/// <summary>
	/// Like PinPadResultEventArgs and ToolbarButtonPressEventArgs, this class does not derive from
	/// EventArgs.
	/// </summary>
	public class ACLEventArgs
	{
		public ACLType tACL;			/* The type of ACL we are requesting permission for. */
		public string hpStringURL;		/* For Navigate, the URL accessed. For Printing, Saving, and MsgBox, the URL of the page; otherwise, NULL. */
		public ACLDecision tDecision;	/* OUT: Used by ACL Event 			*/
		public object hpUserData;
	}

	public class PinPadResultEventArgs
	{
		public bool valid;
		public string pinEntered;
	}

	//
	// Toolbar
	//

	public class ToolbarButtonPressEventArgs
	{
		public ToolbarButtonType type;

		public int runtimeId;
		public string toolbarName;
		public string id;
		public string desc;
		public string url;
	
		public System.Drawing.Rectangle bounds;

		/// <summary>
		/// Starts false, and with bounds it is the only field here that is not a reference or an
		/// enum.
		/// </summary>
		public bool handled;
	}
}
