// Stand-in for the native kiosk host program (a C++ program, not in this repository). It loads the
// add-ons listed under HKLM\SOFTWARE\DormeRo\ClrObject (Count, AssemblyPath<n>, ClassName<n>),
// creates them, raises the host's events through Dormero.Events.Do* as its commands say, and
// prints what the add-ons ask of the host (Callbacks.host.cs). Commands, one per argument, or one
// per line on stdin when there are no arguments; a word in double quotes may hold spaces:
//   startup | session | end | shutdown       the host's events
//   tick [n]                                 every running timer fires, n times (default 1)
//   wait <ms>                                timers fire in real time meanwhile
//   png <folder>                             save toolbar bitmaps as PNG files there
//   input <device> <url> [data|name=value]...   an input-device event (all three versions)
//   pagelog <page> <url> <seconds> <prints> | pageerror <url> <frame> <status> | installupdate
//   scripterror <line> <char> <code> <message> <url>
//   acl <type> <url>                         prints the decision
//   dialer <name> <number> <dialpad 0|1> | volume <name> <up 0|1>   print whether handled
//   dtmf <digit>
//   createbrowser <type> <n> <tab 0|1> | destroybrowser <n>   browser number n (1 is the first)
//   beforecreatebrowser <n> <flags> <context url> <url> <tab 0|1>   prints whether cancelled
//   pinpad                                   prints whether cancelled
//   pinpadresult <valid 0|1> <pin>           prints the verdict
//   toolbar <type> <runtime id> <toolbar> <id> <desc> <left> <top> <right> <bottom> [url]
//                                            a button press; prints whether handled
// A malformed or unknown command prints its usage line, and the host goes on with the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Dormero;
using Microsoft.Win32;

internal static unsafe class Program
{
	/// <summary>Each command's usage line.</summary>
	private static readonly string[] Usages =
	{
		"startup", "session", "end", "shutdown", "tick [n]", "wait <ms>", "png <folder>",
		"input <device> <url> [data|name=value]...", "pagelog <page> <url> <seconds> <prints>",
		"pageerror <url> <frame> <status>", "scripterror <line> <char> <code> <message> <url>",
		"installupdate", "acl <type> <url>", "dialer <name> <number> <dialpad 0|1>", "dtmf <digit>",
		"volume <name> <up 0|1>", "createbrowser <type> <n> <tab 0|1>",
		"beforecreatebrowser <n> <flags> <context url> <url> <tab 0|1>", "destroybrowser <n>", "pinpad",
		"pinpadresult <valid 0|1> <pin>", "toolbar <type> <runtime id> <toolbar> <id> <desc> <left> <top> <right> <bottom> [url]",
	};

	/// <summary>The address of browser number n's IWebBrowser2.</summary>
	private static readonly Dictionary<int, int> browsers = new Dictionary<int, int>();

	private static int Main(string[] args)
	{
		Clrv clrv = Load();
		Console.WriteLine(clrv.hprghpLcs.Length + " add-on(s) loaded");
		IEnumerable<string> commands = args.Length > 0 ? args : Console.In.ReadToEnd().Split('\n');
		foreach (string command in commands)
		{
			string[] w = Words(command);
			if (w.Length == 0)
				continue;
			Console.WriteLine("> " + command.Trim());
			try
			{
				if (w[0] == "wait")
					Thread.Sleep(Int(w, 1));
				else
					lock (Callbacks.HostLock)
						Run(w);
			}
			catch (UsageException)
			{
				string usage = Array.Find(Usages, u => u.Split(' ')[0] == w[0]);
				Console.WriteLine(usage != null ? "usage: " + usage : "unknown command " + w[0] + "; commands: " + string.Join(" ", Array.ConvertAll(Usages, u => u.Split(' ')[0])));
			}
		}
		return 0;
	}

	private static Clrv Load()
	{
		List<Lsm> lsm = new List<Lsm>();
		List<Lcs> lcs = new List<Lcs>();
		using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DormeRo\ClrObject"))
		{
			int count = key == null ? 0 : Convert.ToInt32(key.GetValue("Count", 0));
			for (int n = 1; n <= count; n++)
			{
				string path = Convert.ToString(key.GetValue("AssemblyPath" + n));
				string name = Convert.ToString(key.GetValue("ClassName" + n));
				try
				{
					Assembly assembly = Assembly.LoadFrom(path);
					lsm.Add(new Lsm { hpStringDll = path, hpAssembly = assembly });
					lcs.Add(new Lcs { hpStringObject = name, hpObject = Activator.CreateInstance(assembly.GetType(name, true)) });
					Console.WriteLine("loaded " + name + " from " + path);
				}
				catch (Exception e)
				{
					Console.WriteLine("add-on " + n + " (" + path + ", " + name + ") not loaded: " + (e.InnerException ?? e).Message);
				}
			}
		}
		return new Clrv { hprghpLsm = lsm.ToArray(), hprghpLcs = lcs.ToArray() };
	}

	private static void Run(string[] w)
	{
		int handled, cancel;
		switch (w[0])
		{
			case "startup":
				Events.DoStartupEvent();
				break;
			case "session":
				Events.DoStartSessionEvent();
				fixed (char* guid = Guid.NewGuid().ToString("B"))
					Events.DoStartSession2Event(guid);
				break;
			case "end":
				Events.DoEndSessionEvent();
				break;
			case "shutdown":
				Events.DoShutdownEvent();
				break;
			case "tick":
				for (int i = w.Length > 1 ? Int(w, 1) : 1; i > 0; i--)
					Callbacks.FireTimers();
				break;
			case "png":
				Callbacks.BitmapFolder = Directory.CreateDirectory(Word(w, 1)).FullName;
				break;
			case "input":
				Input(Int(w, 1), Word(w, 2), w);
				break;
			case "pagelog":
				fixed (char* page = Word(w, 1), url = Word(w, 2))
					Events.DoPageLogEvent(page, url, Int(w, 3), Int(w, 4));
				break;
			case "pageerror":
				fixed (char* url = Word(w, 1), frame = Word(w, 2))
					Events.DoPageErrorEvent(url, frame, Int(w, 3));
				break;
			case "scripterror":
				fixed (char* message = Word(w, 4), url = Word(w, 5))
					Events.DoScriptErrorEvent(Int(w, 1), Int(w, 2), Int(w, 3), message, url);
				break;
			case "installupdate":
				Events.DoInstallUpdateEvent();
				break;
			case "acl":
				fixed (char* url = Word(w, 2))
					Console.WriteLine("acl: " + (ACLDecision)Events.DoACLEvent(Enum<ACLType>(w, 1), url));
				break;
			case "dialer":
				fixed (char* name = Word(w, 1), number = Word(w, 2))
					Events.DoPhoneDialerEvent(name, number, Int(w, 3), &handled);
				Console.WriteLine("phone dialer: " + (handled != 0 ? "handled" : "not handled"));
				break;
			case "dtmf":
				if (Word(w, 1).Length != 1)
					throw new UsageException();
				Events.DoPhoneDtmfRecvEvent(w[1][0]);
				break;
			case "volume":
				fixed (char* name = Word(w, 1))
					Events.DoVolumeButtonEvent(name, Int(w, 2), &handled);
				Console.WriteLine("volume button: " + (handled != 0 ? "handled" : "not handled"));
				break;
			case "createbrowser":
				Events.DoCreateBrowserEvent(Browser(Int(w, 2)), Enum<BrowserType>(w, 1), Int(w, 2) - 1, Int(w, 3));
				break;
			case "beforecreatebrowser":
				fixed (char* context = Word(w, 3), url = Word(w, 4))
					Events.DoBeforeCreateBrowserEvent(Browser(Int(w, 1)), (uint)Int(w, 2), context, url, Int(w, 5), &cancel);
				Console.WriteLine("before create browser: " + (cancel != 0 ? "navigation cancelled" : "navigation goes on"));
				break;
			case "destroybrowser":
				Events.DoDestroyBrowserEvent(Browser(Int(w, 1)));
				break;
			case "pinpad":
				Console.WriteLine("pin pad: " + (Events.DoPinPadEvent() ? "cancelled" : "not cancelled"));
				break;
			case "pinpadresult":
				fixed (char* pin = Word(w, 2))
					Console.WriteLine("pin pad result: " + (Events.DoPinPadResultEvent(Int(w, 1) != 0, pin) ? "valid" : "not valid"));
				break;
			case "toolbar":
				Console.WriteLine("toolbar button: " + (Events.DoToolbarButtonPressEvent(Control(w)) ? "handled" : "not handled"));
				break;
			default:
				throw new UsageException();
		}
	}

	/// <summary>A toolbar button of the toolbar command's words, in the host's memory.</summary>
	private static CKioControl* Control(string[] w)
	{
		CKioControl* control = (CKioControl*)NativeHeap.Ptr(NativeHeap.Alloc(sizeof(CKioControl)));
		control->type = Enum<ToolbarButtonType>(w, 1);
		control->runtimeId = Int(w, 2);
		control->pToolbar = NativeHeap.Alloc(132);
		((ATL.CStringW*)NativeHeap.Ptr(control->pToolbar + 128))->m_pszData = NativeHeap.NewString(Word(w, 3));
		control->id.m_pszData = NativeHeap.NewString(Word(w, 4));
		control->desc.m_pszData = NativeHeap.NewString(Word(w, 5));
		control->left = Int(w, 6);
		control->top = Int(w, 7);
		control->right = Int(w, 8);
		control->bottom = Int(w, 9);
		control->url.m_pszData = w.Length > 10 ? NativeHeap.NewString(w[10]) : 0;
		return control;
	}

	/// <summary>Browser number n's IWebBrowser2: the same address while the host runs.</summary>
	private static IWebBrowser2* Browser(int n)
	{
		int address;
		if (!browsers.TryGetValue(n, out address))
			browsers[n] = address = NativeHeap.Alloc(4);
		return (IWebBrowser2*)NativeHeap.Ptr(address);
	}

	/// <summary>The words of a command; a word in double quotes may hold spaces.</summary>
	private static string[] Words(string command)
	{
		MatchCollection m = Regex.Matches(command, @"(?:""[^""]*""|[^\s""])+");
		string[] w = new string[m.Count];
		for (int i = 0; i < w.Length; i++)
			w[i] = m[i].Value.Replace("\"", "");
		return w;
	}

	/// <summary>A missing or malformed word: the command's usage line is printed.</summary>
	private class UsageException : Exception
	{
	}

	private static string Word(string[] w, int i)
	{
		if (i >= w.Length)
			throw new UsageException();
		return w[i];
	}

	private static int Int(string[] w, int i)
	{
		int value;
		if (!int.TryParse(Word(w, i), out value))
			throw new UsageException();
		return value;
	}

	/// <summary>A value of enum T, by name or number.</summary>
	private static int Enum<T>(string[] w, int i) where T : struct
	{
		T value;
		if (!System.Enum.TryParse(Word(w, i), true, out value))
			throw new UsageException();
		return Convert.ToInt32(value);
	}

	/// <summary>A word is a field where the text before its '=' is a plain name (letters, digits, '_'), else raw data.</summary>
	private static void Input(int device, string url, string[] w)
	{
		List<string> data = new List<string>(), names = new List<string>(), values = new List<string>();
		for (int i = 3; i < w.Length; i++)
		{
			int eq = w[i].IndexOf('=');
			if (!Regex.IsMatch(w[i], @"^\w+="))
				data.Add(w[i]);
			else
			{
				names.Add(w[i].Substring(0, eq));
				values.Add(w[i].Substring(eq + 1));
			}
		}
		char** d = Strings(data), n = Strings(names), v = Strings(values);
		int cancel1, cancel2, cancel3;
		fixed (char* szUrl = url)
		{
			Events.DoInputDeviceEvent(device, 0, szUrl, d, data.Count, &cancel1);
			Events.DoInputDeviceEvent2(device, 0, szUrl, d, data.Count, n, v, names.Count, &cancel2);
			Events.DoInputDeviceEvent3(device, 0, szUrl, d, data.Count, n, v, names.Count, null, &cancel3);
		}
		Console.WriteLine("input device " + device + ((cancel1 | cancel2 | cancel3) != 0 ? ": navigation cancelled" : ": navigation goes on"));
	}

	/// <summary>Native copies, kept for the host's short life.</summary>
	private static char** Strings(List<string> list)
	{
		IntPtr* a = (IntPtr*)Marshal.AllocHGlobal(IntPtr.Size * (list.Count + 1));
		for (int i = 0; i < list.Count; i++)
			a[i] = Marshal.StringToHGlobalUni(list[i]);
		return (char**)a;
	}
}
