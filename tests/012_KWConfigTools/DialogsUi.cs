using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using KW_ConfigTools;
using Microsoft.Win32;
using Xunit;

namespace KioskSuite.Tests.KWConfigTools
{
    /// <summary>
    /// Runs the configuration tool's main window on an STA thread with a fresh settings table,
    /// and drives the modal dialogs it opens.
    /// </summary>
    static class ToolUi
    {
        internal const string Location = "DormeRo-uitest";

        internal static void Run(Action<FormMain> script)
        {
            Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    // Mono's WindowsFormsSynchronizationContext (which every new control installs)
                    // posts to one static control made on the first UI thread of the process; each
                    // test has its own UI thread, so point it here, as in the tool it is its only one.
                    RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
                    var invoker = new Control();
                    invoker.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, invoker);
                    SubMain.Settings = new Settings_Table_Functions();
                    SubMain.Settings.init();
                    SubMain.reg_location = Location;
                    SubMain.silent = false;
                    SubMain.settings_loaded = true;
                    // closing the window neither asks nor saves
                    SubMain.Settings["ConfigTool", "Save_Exit_Message"][SubMain.Settings.current_value] = 0;
                    SubMain.Settings["ConfigTool", "Default_Save"][SubMain.Settings.current_value] = 0;
                    var main = new FormMain();
                    SubMain.Main_Form = main;
                    main.Shown += (s, e) =>
                    {
                        try { script(main); }
                        catch (Exception ex) { error = ex; }
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main).Reverse().ToList()) f.Close();
                        SubMain.Dirty_Config = false;
                        SubMain.settings_loaded = false;
                        main.Close();
                    };
                    Application.Run(main);
                }
                catch (Exception ex) { error = error ?? ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(120000), "the main window did not close");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Calls open (which shows a modal dialog) and drives the first visible T that appears;
        /// drive must close it. Returns the dialog.
        /// </summary>
        internal static T Modal<T>(Action open, Action<T> drive, Func<T, bool> match = null) where T : Form
        {
            T found = null, seen = null;
            Exception error = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible && x.Created && (match == null || match(x)));
                // one more idle pass after it shows, so its controls can take clicks
                if (f == null || found != null || f != seen) { seen = f; return; }
                found = f;
                Application.Idle -= idle;
                try { drive(f); }
                catch (Exception ex) { error = ex; if (!f.IsDisposed) f.Close(); }
            };
            Application.Idle += idle;
            try { open(); }
            finally { Application.Idle -= idle; }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(found != null, typeof(T).Name + " did not open");
            return found;
        }

        /// <summary>
        /// Answers the next message box with the button of this text and returns "caption: text".
        /// </summary>
        internal static string Answer(Action open, string button)
        {
            string shown = null;
            Modal<Form>(open, f =>
            {
                Assert.Equal("MessageBoxForm", f.GetType().Name);
                shown = f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                f.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), button);
            }, f => f.GetType().Name == "MessageBoxForm");
            return shown;
        }

        /// <summary>
        /// Shows the panel that holds the control (as choosing it in the tab list does) and clicks it.
        /// </summary>
        internal static void Click(FormMain main, Control ctrl)
        {
            ShowPanelOf(main, ctrl);
            ((Button)ctrl).PerformClick();
        }

        internal static void ShowPanelOf(FormMain main, Control ctrl)
        {
            Control panel = ctrl;
            while (panel.Parent != main) panel = panel.Parent;
            Panel[] panels = { main.pnlGeneral, main.pnlKey_Print, main.pnlAttract, main.pnlDevices, main.pnlBrowser, main.pnlPhone, main.pnlServer, main.pnlSecurity };
            main.TabList.Items[Array.IndexOf(panels, panel)].Selected = true;
        }

        /// <summary>
        /// The main menu item with this text (without its access key).
        /// </summary>
        internal static MenuItem Menu(FormMain main, string text)
        {
            return main.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).First(m => m.Text.Replace("&", "") == text);
        }

        internal static System.Collections.Generic.IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button) yield return (Button)c;
                foreach (Button b in Buttons(c)) yield return b;
            }
        }

        /// <summary>
        /// Pumps the window's messages until cond holds (at most 20 s).
        /// </summary>
        internal static void WaitFor(Func<bool> cond)
        {
            for (int i = 0; i < 400 && !cond(); i++) { Application.DoEvents(); Thread.Sleep(50); }
            Assert.True(cond(), "timed out");
        }

        internal static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Saves the whole table to the test's registry tree and reads one value back.
        /// </summary>
        internal static object SavedValue(string key, string name)
        {
            SubMain.silent = true;
            try { SubMain.Settings.Save_Settings(true, Location, null); }
            finally { SubMain.silent = false; }
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key.StartsWith("HKLM\\") ? key.Substring(5) : "SOFTWARE\\" + Location + "\\" + key))
                return k == null ? null : k.GetValue(name);
        }
    }
}
