/*
 * Keeps a helper process alive while a named global atom exists and a given process is still
 * running. Main reads the /procid= and /procname= arguments, checks for the atom named by the id
 * followed by the name, starts a 1-second and a 30-second timer, then sleeps in a loop until
 * ShouldQuit is set. The short timer ends the loop once the atom is gone. The long timer ends it,
 * after deleting the atom, once no process matches both the id and the name.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using CS_Utility_Lib;
using Win32 = CS_Utility_Lib.Win32;

namespace KW_Sec_User
{
    public class SubMain
    {
		/// <summary>
		/// Starts true, so Main exits unless a procid argument with a value clears it; the timer
		/// callbacks set it to end the wait loop.
		/// </summary>
		private static bool ShouldQuit = true;
		private static int ConfigProcID = 0;
		private static string ConfigProcName = string.Empty;

		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				Utils.LogEvent("Sec_User", "Starting sec_user.exe\r\n" + Environment.CommandLine, 0);
				if (args.Length <= 0)
				{
					Utils.LogEvent("Sec_User", "sec_user.exe is exiting:\r\nno args\r\n" + Environment.CommandLine, 0);
					return;
				}
				for (int i = 0; i < args.Length; i++)
				{
					// Read command-line arguments.
					string arg = args[i];
					// Only the text before the first '=' is matched, case-insensitively, so
					// "/ProcID=1234" matches "/procid" with value "1234"; other arguments are
					// ignored, and a non-numeric id throws into the catch below.
					switch (arg.Split(new char[] {'='})[0].ToLower())
					{
						case "/procid" :
						case "-procid" :
							if (args[i].Split(new char[]{'='}).Length > 1)
							{
								ShouldQuit = false;
								ConfigProcID = Convert.ToInt32(args[i].Split(new char[] {'='})[1]);
							}
							break;

						case "/procname" :
						case "-procname" :
							if (args[i].Split(new char[]{'='}).Length > 1)
								ConfigProcName = args[i].Split(new char[] {'='})[1].Trim(new char[]{'"'});
							break;
					}
				}

				if (ShouldQuit || ConfigProcName == string.Empty)
				{
					Utils.LogEvent("Sec_User", "sec_user.exe is exiting:\r\nno procID and/or procName\r\n" + Environment.CommandLine, 0);
					return;
				}

				// The atom name is the id followed directly by the name, e.g. 1234 and "app" give
				// "1234app".
				if (Win32.Kernel32.GlobalFindAtom(ConfigProcID.ToString() + ConfigProcName) == 0)
				{
					Utils.LogEvent("Sec_User", "Global Atom could not be found.  Exiting.", 0);
					ShouldQuit = true;
				}
				else
				{
					System.Timers.Timer shortTimer = new System.Timers.Timer(1000);
					shortTimer.Elapsed += new System.Timers.ElapsedEventHandler(shortTimer_Elapsed);

					System.Timers.Timer longTimer = new System.Timers.Timer(30000);
					longTimer.Elapsed += new System.Timers.ElapsedEventHandler(longTimer_Elapsed);

					shortTimer.Start();
					longTimer.Start();
				}

				// Skipped when the atom was missing, since ShouldQuit is already true; the timer
				// callbacks set the flag that ends this loop.
				while (!ShouldQuit)
				{
					Thread.Sleep(1000);
				}
			}
			catch (Exception ex)
			{
				Utils.LogEvent("Sec_User", "Handled exception in sec_user.exe\r\n" + Environment.CommandLine + "\r\n" + ex.ToString(), 2);
			}
		}


		private static void shortTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				// Stopping the timer during the check and restarting it afterwards keeps a slow
				// callback from overlapping the next tick.
				if (sender.GetType() == typeof(System.Timers.Timer))
					(sender as System.Timers.Timer).Stop();

				if (Win32.Kernel32.GlobalFindAtom(ConfigProcID.ToString() + ConfigProcName) == 0)
				{
					Utils.LogEvent("Sec_User", "Global Atom could not be found.  Exiting.", 0);
					ShouldQuit = true;
				}

				if (sender.GetType() == typeof(System.Timers.Timer))
					(sender as System.Timers.Timer).Start();
			}
			catch (Exception ex)
			{
				Utils.LogEvent("Sec_User", "Handled exception in sec_user.exe\r\n" + Environment.CommandLine + "\r\n" + ex.ToString(), 2);
				ShouldQuit = true;
			}
		}

		private static void longTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				if (sender.GetType() == typeof(System.Timers.Timer))
					(sender as System.Timers.Timer).Stop();

				Process[] processes = Process.GetProcesses();
				for (int i=0;i<processes.Length;i++)
				{
					// Both id and name must match, so a reused id under another name counts as the
					// process having exited.
					if (processes[i].Id == ConfigProcID)
						if (processes[i].ProcessName.Trim(new char[]{'"'}) == ConfigProcName)
						{
							// The timer is restarted only when the process is found; otherwise it
							// stays stopped.
							if (sender.GetType() == typeof(System.Timers.Timer))
								(sender as System.Timers.Timer).Start();
							return;
						}
				}

				if (Win32.Kernel32.GlobalFindAtom(ConfigProcID.ToString() + ConfigProcName) != 0)
					Win32.Kernel32.GlobalDeleteAtom(Win32.Kernel32.GlobalFindAtom(ConfigProcID.ToString() + ConfigProcName));
				Utils.LogEvent("Sec_User", "sec_user.exe is exiting:\r\nparent process exited.\r\n" + Environment.CommandLine, 0);
				ShouldQuit = true;
			}
			catch (Exception ex)
			{
				Utils.LogEvent("Sec_User", "Handled exception in sec_user.exe\r\n" + Environment.CommandLine + "\r\n" + ex.ToString(), 2);
				ShouldQuit = true;
			}
		}
    }
}
