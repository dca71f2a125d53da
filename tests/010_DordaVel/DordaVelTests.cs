using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Dormero;
using Xunit;

namespace KioskSuite.Tests.DordaVel
{
	/// <summary>
	/// DordaVel run in the host stand-in (DormeroHost.exe, beside the tests) with its settings
	/// seeded in a private Mono registry: each test is one host process fed host commands.
	/// </summary>
	public class DordaVelTests : IDisposable
	{
		const string Session = "addin/dordavel/timelimitedsession", Cards = "addin/dordavel/input devices";
		/// <summary>
		/// A track 1 swipe: name as surname/first name, then expiry as YYMM (2512).
		/// </summary>
		const string Track1 = "%B4111111111111111^DOE/JOHN^2512101000?";

		// The test folder (the assemblies may run from a shadow copy)
		static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
		readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dordavel-" + Guid.NewGuid().ToString("N"))).FullName;

		public void Dispose() => Directory.Delete(dir, true);

		/// <summary>Seeds keys (path under HKLM\SOFTWARE\DormeRo, values "name|int|1" or "name|string|text")
		/// with the add-on of the given class listed first, runs the commands, returns what the host printed.</summary>
		string Run(Dictionary<string, string[]> keys, string[] commands, Type addin = null)
		{
			addin = addin ?? typeof(global::DordaVel.DordaVel);
			// Replaces any clrobject key passed in, so exactly one add-on, this class, is loaded.
			keys["clrobject"] = new[] { "Count|int|1", "AssemblyPath1|string|" + Path.Combine(bin, Path.GetFileName(addin.Assembly.Location)), "ClassName1|string|" + addin.FullName };
			foreach (var key in keys)
			{
				string path = Directory.CreateDirectory(Path.Combine(dir, "reg/LocalMachine/software/dormero", key.Key)).FullName;
				// Values are split on '|' and written without XML escaping, so a value must hold
				// neither '|' nor '<' or '&'.
				File.WriteAllLines(Path.Combine(path, "values.xml"), new[] { "<values>" }.Concat(key.Value.Select(v => v.Split('|'))
					.Select(v => "<value name=\"" + v[0] + "\" type=\"" + v[1] + "\">" + v[2] + "</value>")).Concat(new[] { "</values>" }));
			}
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "DormeroHost.exe") + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
			};
			// Registry and config folders are private to the test; the Flash cookie test relies on
			// cfg as the config home.
			info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "reg");
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(dir, "cfg");
			// Lets Windows-style paths in the add-on resolve on a case-sensitive file system.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var host = Process.Start(info))
			{
				host.StandardInput.Write(string.Join("\n", commands));
				// Closing standard input ends the host's command loop, so the process can exit.
				host.StandardInput.Close();
				string output = host.StandardOutput.ReadToEnd();
				Assert.True(host.WaitForExit(60000));
				return output;
			}
		}

		/// <summary>
		/// A toolbar timer control named Main:Timer, 80 by 24, with the given session values added.
		/// </summary>
		static Dictionary<string, string[]> Timer(params string[] session) => new Dictionary<string, string[]>
		{
			[Session] = new[] { "ToolbarControlNames|string|Main:Timer", "ToolbarControlWidth|int|80", "ToolbarControlHeight|int|24" }.Concat(session).ToArray(),
		};

		/// <summary>
		/// Output from the first echo of the command on; a missing command gives IndexOf -1 and
		/// Substring throws.
		/// </summary>
		static string After(string output, string command) => output.Substring(output.IndexOf("> " + command));

		[Fact]
		public void Startup_ReadsSettings()
		{
			var keys = Timer();
			keys["addin/dordavel/voip"] = new[] { "Provider Type|int|7" };
			string output = Run(keys, new[] { "startup" });
			Assert.Contains("ToolbarControlSetBitmap Main:Timer 80x24", output);
			// Provider type 7 is rejected at startup.
			Assert.Contains("Invalid VoIP Provider Type specified.", output);
		}

		[Theory]
		[InlineData("", "host: EndSession")]
		[InlineData("https://kiosk.example/time-is-up", "host: Navigate https://kiosk.example/time-is-up ")]
		public void Session_CountsDownOnToolbar_ThenExpires(string url, string expiry)
		{
			// A two-second session with two ticks: time runs out on the second tick.
			string output = Run(Timer("MaxSessionLength|int|2", "TimeExpiredUrl|string|" + url),
				new[] { "startup", "png " + dir, "session", "tick", "tick" });
			// Nothing expires before the ticks; an empty URL ends the session, any other URL is
			// navigated to.
			Assert.DoesNotContain(expiry, output.Substring(0, output.IndexOf("> tick")));
			Assert.Contains(expiry, After(output, "tick"));
			// Each countdown bitmap is saved as a PNG in the test folder.
			Assert.True(Directory.GetFiles(dir, "*-Main-Timer.png").Length >= 3);
		}

		[Fact]
		public void EndSession_ClearsFlashCookies()
		{
			string flash = Directory.CreateDirectory(Path.Combine(dir, "cfg/Macromedia/Flash Player/site")).FullName;
			File.WriteAllText(Path.Combine(flash, "a.sol"), "x");
			// Clear Cache Cookies makes the end of a session empty the Flash Player folder,
			// subfolders included.
			Run(new Dictionary<string, string[]> { ["screen saver"] = new[] { "Clear Cache Cookies|int|1" } }, new[] { "startup", "session", "end" });
			Assert.Empty(Directory.GetFileSystemEntries(Path.GetDirectoryName(flash)));
		}

		[Fact]
		public void Shutdown_StopsTheTimer()
		{
			// The tick after shutdown must reach no timer.
			string output = Run(Timer("MaxSessionLength|int|5"), new[] { "startup", "session", "tick", "shutdown", "tick 5" });
			Assert.Contains("ToolbarControlSetBitmap", After(output, "tick"));
			Assert.DoesNotContain("host:", After(output, "shutdown"));
		}

		[Fact]
		public void CardSwipe_FillsTheFields_ThenNavigates()
		{
			var keys = new Dictionary<string, string[]>
			{
				[Cards] = new[] { "Enable CC Form Parse1|int|1", "Name Field1|string|holder", "Card Number Field1|string|ccnum",
					"Card Type Mode1|int|1", "DDL Card Type1|string|type", "Post Parse Nav1|string|https://kiosk.example/pay" },
			};
			// Only slot 1 is configured; the same swipe on device 2 is left alone, and the third
			// input carries track 2 and then a quoted track 1.
			string output = Run(keys, new[] { "startup", "input 1 https://kiosk.example/form " + Track1, "input 2 https://kiosk.example/form " + Track1,
				"input 1 u ;4111111111111111=2512101? \"%B4111111111111111^DOE/JOHN A^2512101000?\"" });
			string first = After(output, "input 1").Substring(0, After(output, "input 1").IndexOf("> input 2"));
			// The name is turned into first name then surname, and Card Type Mode 1 fills the type
			// from the card number.
			Assert.Contains("f('holder','JOHN DOE');f('ccnum','4111111111111111');f('type','Visa');})(document)", first);
			Assert.Contains("if(e.fireEvent)e.fireEvent('onchange')", first);
			Assert.Contains("host: Navigate https://kiosk.example/pay ", first);
			// After the fields are filled the device's own navigation is cancelled, and Post Parse
			// Nav navigates instead.
			Assert.Contains("input device 1: navigation cancelled", first);
			Assert.Contains("input device 2: navigation goes on", output);
			// A middle name stays after the first name.
			Assert.Contains("f('holder','JOHN A DOE');f('ccnum','4111111111111111');", After(output, "input 1 u"));
		}

		[Fact]
		public void LicenceScan_FillsTheFields_AboveMinQuality()
		{
			var keys = new Dictionary<string, string[]>
			{
				[Cards + "/dl parse to form"] = new[] { "DL Parse Mode3|int|1", "Min OCR Quality3|int|80", "No Fire OnChange3|int|1",
					"Name1Field3|string|first", "ZipCodeField3|string|zip" },
			};
			// Quality 80 equals the minimum and is accepted; 79 is refused, so the limit is
			// inclusive.
			string output = Run(keys, new[] { "startup", "input 3 u Name1=JOHN ZipCode=12345 Quality=80", "input 3 u Name1=JANE Quality=79" });
			// With No Fire OnChange the script only sets the value and raises no change event.
			Assert.Contains("e.value=v;}f('first','JOHN');f('zip','12345');})(document)", output);
			Assert.Contains("input device 3: navigation cancelled", output);
			Assert.DoesNotContain("f('first','JANE')", output);
		}

		[Fact]
		public void LicenceChecks_Refuse()
		{
			var keys = new Dictionary<string, string[]>
			{
				["license"] = new[] { "License|string|ABCD-2345", "Type|int|5", "Model|int|1", "User Count|int|1" },
			};
			// LicenceCaller is loaded in place of DordaVel to make the licence calls when a
			// session starts.
			string output = Run(keys, new[] { "startup", "session" }, typeof(LicenceCaller));
			Assert.Contains("ValidateLicenseCode False: DormeroLib stand-in: no licence", output);
			Assert.Contains("EventLog Error: DordaVel.GetNewKWLicense Failed: DormeroLib stand-in: no licence", output);
			Assert.Contains("GetNewKWLicense False", output);
		}

		// The rules under the jobs

		/// <summary>Expiry modes 1-5 on slots 1-5 and an out-of-range mode 7 (back to 0, Disabled) on slot 6.</summary>
		[Fact]
		public void ExpiryFormats_OfTheParseModes()
		{
			var values = new List<string>();
			for (int n = 1; n <= 6; n++)
				values.AddRange(new[] { "Enable CC Form Parse" + n + "|int|1", "Exp Date Mode" + n + "|int|" + (n == 6 ? 7 : n),
					"Exp DDL Month" + n + "|string|m", "Exp DDL Year" + n + "|string|y", "Exp Field" + n + "|string|e", "Exp Sep" + n + "|string|-" });
			var track = "%B4111111111111111^DOE/JOHN^2503101000?";
			string output = Run(new Dictionary<string, string[]> { [Cards] = values.ToArray() },
				new[] { "startup" }.Concat(Enumerable.Range(1, 6).Select(n => "input " + n + " u " + track)).ToArray());
			// Each capture is the run of f(...) calls inside one fill script.
			var fills = Regex.Matches(output, @"\}((f\('[^']*','[^']*'\);)+)\}\)\(document\)").Cast<Match>().Select(m => m.Groups[1].Value);
			// Modes 1-4: two-digit or plain month with four- or two-digit year; mode 5: one field
			// "03-25" with the separator escaped; slot 6 (mode 7) fills nothing, so only five
			// matches.
			Assert.Equal(new[] { "f('m','03');f('y','2025');", "f('m','03');f('y','25');", "f('m','3');f('y','2025');",
				"f('m','3');f('y','25');", "f('e','03\\u002d25');" }, fills.ToArray());
		}

		/// <summary>Hours, minutes and seconds of the time left, two digits each; whole days are not shown.</summary>
		[Fact]
		public void CountdownText_DropsWholeDays()
		{
			// 90061 s = 1 day + 3661 s; the day is dropped, leaving 01:01:01.
			Run(Timer("MaxSessionLength|int|90061"), new[] { "startup", "png " + dir, "session" });
			// The first file by name is the bitmap drawn when the session starts.
			using (var saved = new Bitmap(Directory.GetFiles(dir, "*-Main-Timer.png").OrderBy(f => f).First()))
			using (var expected = new Bitmap(80, 24))
			using (var gfx = Graphics.FromImage(expected))
			using (var font = new Font("Arial", 12f, FontStyle.Regular))
			{
				SizeF size = gfx.MeasureString("01:01:01", font);
				gfx.Clear(Color.White);
				// The text is centred on the 80 x 24 bitmap, at (40, 12).
				gfx.DrawString("01:01:01", font, Brushes.Black, new PointF(40f - size.Width / 2f, 12f - size.Height / 2f));
				// Pixels are compared exactly, so the expected drawing must match the host's font,
				// size and layout.
				for (int x = 0; x < 80; x++)
					for (int y = 0; y < 24; y++)
						Assert.Equal(expected.GetPixel(x, y).ToArgb(), saved.GetPixel(x, y).ToArgb());
			}
		}
	}

	/// <summary>An add-on (loaded by the host stand-in) that calls DordaVel's licence functions when a
	/// session starts, as a page or another add-on does.</summary>
	public class LicenceCaller
	{
		readonly global::DordaVel.DordaVel dordavel = new global::DordaVel.DordaVel();
		/// <summary>
		/// The delegate is kept in a field as well as in the event.
		/// </summary>
		readonly OnStartSessionDelegate onSession;

		public LicenceCaller()
		{
			onSession = () =>
			{
				Console.WriteLine("ValidateLicenseCode " + dordavel.ValidateLicenseCode() + ": " + dordavel.GetLastLicenseValidateError());
				Console.WriteLine("GetNewKWLicense " + dordavel.GetNewKWLicense("1", "2", 1, 6, 0, 0, 0, 0));
			};
			// Subscribing in the constructor makes the calls run from the first session the host
			// starts.
			Events.OnStartSessionEvent += onSession;
		}
	}
}
