// Stand-in for the native kiosk host's half of Dormero.Callbacks, where every add-on call ends (the
// host is a C++ program, not in this repository; compiled into Dormero.dll). What needs a browser,
// a camera or a screen (navigation, dialogs, video, message boxes, toolbar images) is recorded in
// Requests and printed; toolbar bitmaps are saved as PNG files when BitmapFolder is set. Timers
// really fire, and EndSession really ends the session.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;

[assembly: InternalsVisibleTo("DormeroHost")]
[assembly: InternalsVisibleTo("KioskSuite.Tests")]

namespace Dormero
{
	public partial class Callbacks
	{
		/// <summary>Held while add-on code runs, so events and timer callbacks never overlap, as on the host's one UI thread.</summary>
		internal static readonly object HostLock = new object();

		/// <summary>What the add-ons asked of the host, one line each.</summary>
		internal static readonly List<string> Requests = new List<string>();

		internal static string BitmapFolder;

		private static readonly Dictionary<int, Tcb> timers = new Dictionary<int, Tcb>();

		private static readonly Dictionary<int, System.Threading.Timer> threadTimers = new Dictionary<int, System.Threading.Timer>();

		private static int lastTimer;

		private static int bitmaps;

		private static void Ask(string line)
		{
			lock (Requests)
				Requests.Add(line);
			Console.WriteLine("host: " + line);
		}

		public static void Navigate(
									string hpStringUrl,
									string hpStringTarget,
									[MarshalAs(UnmanagedType.U1)] bool fNoHistory,
									byte[] hpPostData,
									string hpStringHeaders)
		{
			Ask("Navigate " + hpStringUrl + " target=" + hpStringTarget + " noHistory=" + fNoHistory +
				" post=" + Encoding.UTF8.GetString(hpPostData ?? new byte[0]) + " headers=" + hpStringHeaders);
		}

		/// <summary>Returns the dialog's window handle; 0 (failed) here, as there is no browser to open it.</summary>
		public static int OpenModelessDialog2(uint cx, uint cy, WindowPos2 iPos, int x, int y, string hpStringTitle, uint uAlpha, string hpStringUrl)
		{
			Ask("OpenModelessDialog2 " + cx + "x" + cy + " " + iPos + " at " + x + "," + y + " title=" + hpStringTitle + " alpha=" + uAlpha + " url=" + hpStringUrl);
			return 0;
		}

		/// <summary>false: there is no camera.</summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool CaptureVideo(int iInputDevice, string hpStringFile, uint uSeconds, [MarshalAs(UnmanagedType.U1)] bool fPreviewEnabled, string hpStringWindowName)
		{
			Ask("CaptureVideo device=" + iInputDevice + " file=" + hpStringFile + " seconds=" + uSeconds + " preview=" + fPreviewEnabled + " window=" + hpStringWindowName);
			return false;
		}

		public static void EventLog(EventLogType type, string hpStringMessage)
		{
			Ask("EventLog " + type + ": " + hpStringMessage);
		}

		/// <summary>HKLM\SOFTWARE\DormeRo\AddIn\&lt;name&gt;, writable; null when it does not exist.</summary>
		public static RegistryKey AddinRegistryKey(string hpStringAddinName)
		{
			return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DormeRo\AddIn\" + hpStringAddinName, true);
		}

		public static void UserPresent([MarshalAs(UnmanagedType.U1)] bool fPresent)
		{
			Ask("UserPresent " + fPresent);
		}

		public static void MessageBox(string hpStringMessage)
		{
			Ask("MessageBox " + hpStringMessage);
		}

		/// <summary>Calls hpCallback(hpArg) every uMilliseconds until StopTimer; returns the timer's id, never 0.</summary>
		public static int StartTimer(uint uMilliseconds, TimerCallback hpCallback, object hpArg)
		{
			lock (timers)
			{
				Tcb tcb = new Tcb();
				tcb.idTimer = ++lastTimer;
				tcb.hpCallback = hpCallback;
				tcb.hpArg = hpArg;
				timers[tcb.idTimer] = tcb;
				threadTimers[tcb.idTimer] = new System.Threading.Timer(state => Fire((Tcb)state), tcb, uMilliseconds, uMilliseconds);
				return tcb.idTimer;
			}
		}

		public static void StopTimer(int idTimer)
		{
			lock (timers)
			{
				System.Threading.Timer timer;
				if (threadTimers.TryGetValue(idTimer, out timer))
					timer.Dispose();
				threadTimers.Remove(idTimer);
				timers.Remove(idTimer);
			}
		}

		/// <summary>Fires every running timer once, now (the host stand-in's "tick").</summary>
		internal static void FireTimers()
		{
			List<Tcb> running;
			lock (timers)
				running = new List<Tcb>(timers.Values);
			foreach (Tcb tcb in running)
				Fire(tcb);
		}

		private static void Fire(Tcb tcb)
		{
			lock (HostLock)
			{
				lock (timers)
				{
					if (!timers.ContainsKey(tcb.idTimer))
						return;
				}
				tcb.hpCallback(tcb.hpArg);
			}
		}

		/// <summary>Ends the user's session: the host raises the end-session event.</summary>
		public static void EndSession()
		{
			Ask("EndSession");
			lock (HostLock)
				Events.DoEndSessionEvent();
		}

		public static void ToolbarControlSetBitmap(string hpStringToolbar, string hpStringControl, Bitmap hpBitmap)
		{
			string file = string.Empty;
			if (BitmapFolder != null)
			{
				file = Path.Combine(BitmapFolder, Interlocked.Increment(ref bitmaps).ToString("D4") + "-" + hpStringToolbar + "-" + hpStringControl + ".png");
				hpBitmap.Save(file, ImageFormat.Png);
			}
			Ask("ToolbarControlSetBitmap " + hpStringToolbar + ":" + hpStringControl + " " + hpBitmap.Width + "x" + hpBitmap.Height + " " + file);
		}
	}
}
