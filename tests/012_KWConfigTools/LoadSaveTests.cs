using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using KW_ConfigTools;
using Microsoft.Win32;
using Xunit;

namespace KioskSuite.Tests.KWConfigTools
{
    /// <summary>
    /// The start's jobs: load from and save to the registry and XML files, the main window's
    /// panels, and silent mode. SubMain's state is global, so these run with the other UI tests.
    /// </summary>
    [Collection("WinForms UI")]
    public class LoadSaveTests
    {
        /// <summary>
        /// All file tests write into this one temp folder. Each file is written whole, so a
        /// leftover from an earlier run is overwritten, not extended.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "kwct-loadsave");

        /// <summary>
        /// Replaces SubMain's global table and clears the main window, so no value or form from an
        /// earlier test carries over. Every test reads through SubMain.Settings, so this must run
        /// before any load.
        /// </summary>
        static Settings_Table_Functions FreshTable()
        {
            SubMain.silent = true;
            SubMain.Main_Form = null;
            SubMain.Settings = new Settings_Table_Functions();
            SubMain.Settings.init();
            return SubMain.Settings;
        }

        /// <summary>
        /// The two-argument indexer throws KWConfigException for an unknown row. A misspelt key
        /// therefore fails the test instead of reading null.
        /// </summary>
        static string Current(string key, string name)
        {
            return SubMain.Settings[key, name][SubMain.Settings.current_value].ToString();
        }

        static string XmlFile(string name, string body)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            // A file whose root is not this config element is refused as non-DormeRo XML (see the
            // silent-mode test).
            File.WriteAllText(path, "<?xml version=\"1.0\"?><config type=\"DormeRo\" version=\"7.6.0\">" + body + "</config>");
            return path;
        }

        static string Setting(string key, string name, string type, string value)
        {
            // The parts are joined without escaping, so a value must not contain '<' or '&'.
            return "<setting is64bit=\"False\"><key-path>" + key + "</key-path><value-name>" + name + "</value-name><value-type>" + type + "</value-type><value>" + value + "</value></setting>";
        }

        /// <summary>Runs the script on an STA thread with the main window shown.</summary>
        static void WithMainWindow(Action<FormMain> script)
        {
            // An exception on the UI thread would not fail the test by itself. It is kept here and
            // rethrown after Join, with the caught one as inner exception.
            Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    FreshTable();
                    using (var main = new FormMain())
                    {
                        // Set before Show so that code reaching the window through SubMain finds
                        // this one. The finally block clears it again, along with settings_loaded.
                        SubMain.Main_Form = main;
                        main.Show();
                        // Lets the window's pending messages run before the script touches its
                        // controls.
                        Application.DoEvents();
                        script(main);
                    }
                }
                catch (Exception ex) { error = ex; }
                finally { SubMain.Main_Form = null; SubMain.settings_loaded = false; }
            });
            // WinForms controls need a single-threaded apartment, and a test thread is not
            // guaranteed to be one.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (error != null) throw new Exception("UI thread failed", error);
        }

        [Fact]
        public void RegistryLoadFillsPanelAndSavedChangeSurvivesReload()
        {
            // Each test uses its own tree under HKLM\SOFTWARE, so registry state never crosses
            // tests.
            const string loc = "DormeRo-h6-reg";
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + loc))
                k.SetValue("Start Page", "http://kiosk.test/start");
            WithMainWindow(main =>
            {
                SubMain.reg_location = loc;
                // The first argument true selects the registry; the XML tests pass false with a
                // file path.
                main.LoadSettings(true, loc);
                Assert.Equal("http://kiosk.test/start", main.txtStart_Page_URL.Text);
                Assert.Equal(loc, SubMain.ConfigLocation);

                main.ShowPanel(2);
                main.chkActivateInactivity.Checked = true;
                main.numInactivityTimer.Value = 240;
                // Edits on the shown panel are copied into the table here. Save_Settings then
                // writes the table, not the controls.
                Assert.True(main.SaveCurrentPanel());
                SubMain.Settings.Save_Settings(true, loc, null);
            });
            // The timer is written as a dword, so the registry returns the int 240, not a string.
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + loc + "\\Screen Saver"))
                Assert.Equal(240, k.GetValue("Wait Time"));
            // A fresh table proves both values came back from the registry: the ticked box reads
            // as "1" and the timer as "240".
            FreshTable();
            SubMain.Settings.Load_Settings(true, loc, true, null);
            Assert.Equal("1", Current("Screen Saver", "Activate Screen Saver"));
            Assert.Equal("240", Current("Screen Saver", "Wait Time"));
        }

        [Fact]
        public void SwitchingPanelsKeepsEditsAndRefusesInvalidOnes()
        {
            WithMainWindow(main =>
            {
                main.LoadSettings(true, null);
                main.txtStart_Page_URL.Text = "http://edited/";
                // Selecting another tab saves the current panel first. The table holds the edited
                // URL once the browser panel shows, and going back to Items[0] shows it again.
                main.TabList.Items[4].Selected = true;
                Assert.Equal((ushort)kw_tabs.browser, main.CurrPanel);
                Assert.Equal("http://edited/", Current("", "Start Page"));
                main.TabList.Items[0].Selected = true;
                Assert.Equal("http://edited/", main.txtStart_Page_URL.Text);

                // A new passcode that the confirmation does not match keeps the user on the panel.
                SubMain.silent = true;
                // The passcode fields sit on the general panel. A mismatch makes the switch to
                // Items[1] fail, so CurrPanel stays general.
                main.txtNew_Passcode.Text = "1111";
                main.txtConfirm_Passcode.Text = "2222";
                main.TabList.Items[1].Selected = true;
                Assert.Equal((ushort)kw_tabs.general, main.CurrPanel);
            });
        }

        [Fact]
        public void ChangedPasscodeIsSavedAndNotAskedForAgain()
        {
            const string loc = "DormeRo-h16-pass";
            WithMainWindow(main =>
            {
                SubMain.reg_location = loc;
                main.LoadSettings(true, null);
                // Changing the passcode takes the current one plus a new one typed twice.
                main.txtCurrent_Passcode.Text = "3523";
                main.txtNew_Passcode.Text = main.txtConfirm_Passcode.Text = "8642";
                ToolUi.Menu(main, "Save to Registry").PerformClick();
                // After the first save the passcode fields no longer block. Items[1] now opens
                // kbd_printing, and the second save is not refused.
                main.TabList.Items[1].Selected = true;
                Assert.Equal((ushort)kw_tabs.kbd_printing, main.CurrPanel);
                ToolUi.Menu(main, "Save to Registry").PerformClick();
                ToolUi.Menu(main, "Exit").PerformClick();
                // Exit disposes the window while the using block still holds it.
                Assert.True(main.IsDisposed);
            });
            FreshTable();
            SubMain.Settings.Load_Settings(true, loc, true, null);
            Assert.Equal("Exit passcode has been changed.", SecurityAudit.PerformAudit().First(i => i.Summary.StartsWith("Exit passcode")).Summary);
        }

        [Fact]
        public void XmlSaveWritesCheckedGroupsAndLoadsBack()
        {
            FreshTable();
            // Starts from defaults, so only the three values below differ.
            SubMain.Settings.Reset_Settings_Table();
            SubMain.Settings["", "Start Page"][SubMain.Settings.current_value] = "http://xml.test/";
            SubMain.Settings["Data Transfer\\Statistics", "kiosk_name"][SubMain.Settings.current_value] = "K7";
            // Print Settings at 0 leaves that group out of the file, so no Modal Print Alert
            // setting is written.
            SubMain.Settings["ConfigTool\\XML", "Print Settings"][SubMain.Settings.current_value] = 0;
            string path = Path.Combine(Dir, "saved.xml");
            Directory.CreateDirectory(Dir);
            SubMain.Settings.Save_Settings(false, path, null);

            var doc = new XmlDocument();
            doc.Load(path);
            Assert.Equal("7.6.0", doc.DocumentElement.GetAttribute("version"));
            // A braced, uppercase GUID of 36 characters is stamped on the root.
            Assert.Matches("^\\{[0-9A-F-]{36}\\}$", doc.DocumentElement.GetAttribute("guid"));
            Assert.NotNull(doc.SelectSingleNode("/config/setting[value-name='Start Page' and value='http://xml.test/']"));
            // The tool's own settings go out as ct_setting with the full HKLM key path.
            Assert.NotNull(doc.SelectSingleNode("/config/ct_setting[key-path='HKLM\\SOFTWARE\\DormeRo\\ConfigTool\\XML']"));
            Assert.Null(doc.SelectSingleNode("/config/setting[value-name='Modal Print Alert']"));

            FreshTable();
            SubMain.Settings.Load_Settings(false, path, true, null);
            Assert.Equal("http://xml.test/", Current("", "Start Page"));
            Assert.Equal("K7", Current("Data Transfer\\Statistics", "kiosk_name"));
            // Loading a file makes its path the ConfigLocation, as a registry load does with the
            // tree name.
            Assert.Equal(path, SubMain.ConfigLocation);
        }

        [Fact]
        public void XmlWithOutOfRangeOrNonNumericValueIsReportedNotLoaded()
        {
            // The comment node ahead of the settings must be skipped. Wait Time 5 is under its
            // minimum of 10 and Page Delay "abc" is not a number, so both keep their defaults of
            // 300 and 30. Only Activate Screen Saver loads.
            string path = XmlFile("bad.xml", "<!-- a comment first -->" +
                Setting("Screen Saver", "Wait Time", "dword", "5") +
                Setting("Screen Saver", "Page Delay", "dword", "abc") +
                Setting("Screen Saver", "Activate Screen Saver", "dword", "1"));
            FreshTable();
            SubMain.Settings.Load_Settings(false, path, true, null);
            Assert.Equal("300", Current("Screen Saver", "Wait Time"));
            Assert.Equal("30", Current("Screen Saver", "Page Delay"));
            Assert.Equal("1", Current("Screen Saver", "Activate Screen Saver"));
            // The out-of-bounds value is reported in the Application event log.
            var entries = new EventLog("Application").Entries.Cast<EventLogEntry>().Select(e => e.Message);
            Assert.Contains(entries, m => m.Contains("Screen Saver\\Wait Time was out of bounds."));
        }

        static int RunSilent(string xml, string loc)
        {
            // Silent mode is a whole run of the tool, so it starts as a separate mono process and
            // its exit code is the result. Paths are quoted in case they hold spaces.
            var psi = new ProcessStartInfo("mono", "\"" + typeof(SubMain).Assembly.Location + "\" /silent \"/xml=" + xml + "\" /reg=" + loc) { UseShellExecute = false };
            // Without DISPLAY no window can open, so the run passes only if silent mode needs
            // none.
            psi.EnvironmentVariables.Remove("DISPLAY");
            using (var p = Process.Start(psi))
            {
                // Two minutes at most, so a hung run fails instead of blocking the suite.
                Assert.True(p.WaitForExit(120000));
                return p.ExitCode;
            }
        }

        [Fact]
        public void SilentModeSavesTheXmlToTheRegistryWithoutAWindow()
        {
            const string loc = "DormeRo-h6-silent";
            // The key path is given in full HKLM form, yet the value lands under the tree named by
            // /reg.
            string path = XmlFile("silent.xml", Setting("HKLM\\SOFTWARE\\DormeRo\\", "Start Page", "string", "http://silent.test/"));
            // the tool's own settings (passcode protection, multi-settings mode, XML groups) stay
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DormeRo\\ConfigTool"))
            {
                // The tool's own settings are preset to non-default values to show that the import
                // leaves them as they are.
                k.SetValue("Use_Config_Password", 1);
                k.SetValue("Config_Password", passcode.HashPassword("4711"));
                k.SetValue("Multi_Settings_Mode", 1);
                k.CreateSubKey("XML").SetValue("Popups", 0);
            }
            try
            {
                Assert.Equal(0, RunSilent(path, loc));
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + loc))
                    Assert.Equal("http://silent.test/", k.GetValue("Start Page"));
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DormeRo\\ConfigTool"))
                {
                    Assert.Equal(1, k.GetValue("Use_Config_Password"));
                    Assert.Equal(passcode.HashPassword("4711"), k.GetValue("Config_Password"));
                    Assert.Equal(1, k.GetValue("Multi_Settings_Mode"));
                    Assert.Equal(0, k.OpenSubKey("XML").GetValue("Popups"));
                }
            }
            finally
            {
                // Restores the flags so later tests do not run under passcode protection or
                // multi-settings mode.
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DormeRo\\ConfigTool"))
                {
                    k.SetValue("Use_Config_Password", 0);
                    k.SetValue("Multi_Settings_Mode", 0);
                    k.CreateSubKey("XML").SetValue("Popups", 1);
                }
            }

            // a well-formed file that is not a settings file is refused and nothing is saved
            File.WriteAllText(Path.Combine(Dir, "catalog.xml"), "<catalog/>");
            // A well-formed file with another root gives exit code 1 and a log entry, and the
            // Start Page saved above stays.
            Assert.Equal(1, RunSilent(Path.Combine(Dir, "catalog.xml"), loc));
            var entries = new EventLog("Application").Entries.Cast<EventLogEntry>().Select(e => e.Message);
            Assert.Contains(entries, m => m.Contains("Error: non-DormeRo XML."));
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + loc))
                Assert.Equal("http://silent.test/", k.GetValue("Start Page"));
            Assert.Equal(1, RunSilent(Path.Combine(Dir, "missing.xml"), loc));
        }

        [Fact]
        public void MultiSettingsModeLoadsAndSavesThePickedTree()
        {
            // CreateSubKey returns an open key. It is disposed at once because only the tree's
            // existence matters.
            Registry.LocalMachine.CreateSubKey("SOFTWARE\\DormeRo").Dispose();  // the default tree
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DormeRo-picked"))
                k.SetValue("Start Page", "http://picked.test/");
            ToolUi.Run(main =>
            {
                // Multi-settings mode is set in the table and applied through ReadConfigPrefs. The
                // finally block turns multi_mode off again for later tests.
                SubMain.Settings["ConfigTool", "Multi_Settings_Mode"][SubMain.Settings.current_value] = 1;
                SubMain.ReadConfigPrefs();
                try
                {
                    // the window's panel counts as changed: continue loading
                    ToolUi.Modal<FormSelectRegistry>(() => ToolUi.Answer(() => ToolUi.Menu(main, "Load from Registry").PerformClick(), "Yes"), f =>
                    {
                        ComboBox trees = (ComboBox)ToolUi.Find(f, "comboSelect_Registry");
                        trees.SelectedIndex = trees.FindStringExact("DormeRo-picked");
                        ((Button)ToolUi.Find(f, "btnLoad_Registry")).PerformClick();
                    });
                    Assert.Equal("http://picked.test/", main.txtStart_Page_URL.Text);

                    main.txtStart_Page_URL.Text = "http://saved.test/";
                    // the loaded tree is offered first; the save reports success
                    ToolUi.Answer(() => ToolUi.Modal<FormSaveRegistry>(() => ToolUi.Menu(main, "Save to Registry").PerformClick(), f =>
                    {
                        // The comparison ignores case.
                        Assert.Equal("DormeRo-picked", ((ComboBox)ToolUi.Find(f, "comboSelect_Old_Registry")).Text, true);
                        ((Button)ToolUi.Find(f, "btnOK")).PerformClick();
                    }), "OK");
                    // read through the path the tool wrote (Mono keeps a key's values per spelling of its path)
                    Assert.Equal("DormeRo-picked", SubMain.reg_location, true);
                    // The trailing backslash spells the path as the tool wrote it.
                    using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + SubMain.reg_location + "\\"))
                        Assert.Equal("http://saved.test/", k.GetValue("Start Page"));
                }
                finally { SubMain.multi_mode = 0; }
            });
        }
    }
}
