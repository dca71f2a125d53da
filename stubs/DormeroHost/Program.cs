// Stand-in for the native kiosk host program (a C++ program, not in this repository). It loads the
// add-ons listed under HKLM\SOFTWARE\DormeRo\ClrObject (Count, AssemblyPath<n>, ClassName<n>),
// creates them, raises the host's events through Dormero.Events.Do* as its commands say, and
// prints what the add-ons ask of the host (Callbacks.host.cs). Commands, one per argument, or one
// per line on stdin when there are no arguments:
//   startup | session | end | shutdown       the host's events
//   tick [n]                                 every running timer fires, n times (default 1)
//   wait <ms>                                timers fire in real time meanwhile
//   png <folder>                             save toolbar bitmaps as PNG files there
//   input <device> <url> [data|name=value]...   an input-device event (all three versions)
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Dormero;
using Microsoft.Win32;

internal static unsafe class Program
{
	private static int Main(string[] args)
	{
		Clrv clrv = Load();
		Console.WriteLine(clrv.hprghpLcs.Length + " add-on(s) loaded");
		IEnumerable<string> commands = args.Length > 0 ? args : Console.In.ReadToEnd().Split('\n');
		foreach (string command in commands)
		{
			string[] w = command.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			Console.WriteLine("> " + string.Join(" ", w));
			if (w[0] == "wait")
				Thread.Sleep(int.Parse(w[1]));
			else
				lock (Callbacks.HostLock)
					Run(w);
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
				for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0; i--)
					Callbacks.FireTimers();
				break;
			case "png":
				Callbacks.BitmapFolder = Directory.CreateDirectory(w[1]).FullName;
				break;
			case "input":
				Input(int.Parse(w[1]), w[2], w);
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	/// <summary>Words with '=' are fields (split at the first '='), the others raw data.</summary>
	private static void Input(int device, string url, string[] w)
	{
		List<string> data = new List<string>(), names = new List<string>(), values = new List<string>();
		for (int i = 3; i < w.Length; i++)
		{
			int eq = w[i].IndexOf('=');
			if (eq < 0)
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
