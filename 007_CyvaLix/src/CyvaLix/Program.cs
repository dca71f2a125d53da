/*
 * Reads command-line switches into static flags, opens writable registry keys for printers,
 * drivers and the monitor, and then either shows FormMain or, with the silent switch, drives that
 * same form without showing it. The keys must be opened before FormMain is built, because its
 * constructor reads them to fill the tree and the debug checkbox. In silent mode SetDebug and
 * SetPrinter change the form's controls, and then btnApply_Click writes their state to the
 * registry. Unhandled exceptions are reported and end the process with exit code 1.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CyvaLix
{
    internal static class Program
    {
        static bool silent = false;
        static bool restartspooler = false;
        static bool printerisdriver = false;
        static string printer = null;
        static bool enabledriver = false;
        static bool enabledebug = false;
        static FormMain frmMain;

        internal static RegistryKey PrintersKey;
        internal static RegistryKey DriversKey;
        internal static RegistryKey MonitorKey;

        internal const string DormeRoMonitorName = "Dormero Language Monitor";

        [STAThread]
        static void Main(string[] Args)
        {
            //Handle Exceptions
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            string Arg;
            int index;
            string val;
            foreach (string s in Args)
            {
                // Arg is the text before the first '=' in lower case, while val keeps its case;
                // for example "/Printer=HP 1" gives Arg "/printer" and val "HP 1". "printer=" with
                // nothing after it leaves val null.
                Arg = s.Split('=')[0].ToLower();
                index = s.IndexOf('=');
                val = null;
                if (index != -1 && s.Length > index + 1)
                {
                    val = s.Substring(index + 1);
                }
                    
                // One leading '/' or '-' is removed, so "-silent", "/silent" and a bare "silent"
                // all match. Unknown switches fall through the switch and are ignored.
                if (Arg.StartsWith("/") || Arg.StartsWith("-"))
                { Arg = Arg.Length > 1 ? Arg.Substring(1) : string.Empty; }

                switch (Arg)
                {
                    case "silent":
                        silent = true;
                        break;
                    case "restartspooler":
                        restartspooler = true;
                        break;
                    case "printerisdriver":
                        printerisdriver = true;
                        break;
                    case "printer":
                        printer = val;
                        break;
                    case "enabledriver":
                        enabledriver = true;
                        break;
                    case "enabledebug":
                        enabledebug = true;
                        break;
                }
            }

            PrintersKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\Printers", true);

            // IntPtr.Size is 4 in a 32-bit process, which selects the x86 environment subkey; any
            // other size selects the x64 one.
            DriversKey = Registry.LocalMachine.OpenSubKey(
                @"SYSTEM\CurrentControlSet\Control\Print\Environments\" +
                (IntPtr.Size == 4 ? "Windows NT x86" : "Windows x64") +
                @"\Drivers\Version-3",
                true);


            MonitorKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\Monitors\Dormero Language Monitor", true);

            // This throws before any UI is created, so the unhandled-exception handler reports it.
            if (MonitorKey == null)
            { throw new Exception("The 'DormeRo Language Monitor' does not appear to be installed."); }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form is created in both modes, since its constructor builds the tree and
            // checkbox state that the silent path edits.
            frmMain = new FormMain();
            if (!silent)
                Application.Run(frmMain);
            else
            {
                SetDebug();
                SetPrinter();
                // The restartspooler bool is passed as sender. False skips both the restart and
                // the prompt, and true restarts the spooler without asking.
                frmMain.btnApply_Click(restartspooler, EventArgs.Empty);
            }

            Environment.Exit(0);
        }

        private static void SetDebug()
        {
            // The search includes child controls because the checkbox sits inside pnlMain rather
            // than directly on the form.
            CheckBox chkenabledebug = (CheckBox)frmMain.Controls.Find("chkEnableDebug", true)[0];
            chkenabledebug.Checked = enabledebug;
        }

        private static void SetPrinter()
        {
            if (printer == null)
                return;
            TreeView tvprinters = (TreeView)frmMain.Controls.Find("tvPrinterList", true)[0];
            // The first matching node ends the search, and no match at all throws. Setting a
            // printer node's check fires AfterCheck, which copies the state to its driver node,
            // and checking a driver node cascades to its printers.
            foreach (TreeNode tnodriver in tvprinters.Nodes[0].Nodes)
            {
                if (printerisdriver)
                {
                    if (tnodriver.Text == printer)
                    {
                       tnodriver.Checked = enabledriver;
                        return;
                    }
                }
                else
                {
                    foreach (TreeNode tnodriverprinter in tnodriver.Nodes)
                    {
                        if (tnodriverprinter.Text == printer)
                        {
                            tnodriverprinter.Checked = enabledriver;
                            return;
                        }
                    }
                }
            }
            throw new Exception("Could not find specified printer or driver '" + printer + "'");
        }

        #region Exception/Error Handling Methods

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        { HandleException((Exception)e.ExceptionObject); }

        /// <summary>
        /// Main exception handler for the application
        /// </summary>
        private static void HandleException(Exception ex)
        {
                string ExceptionMessage = "An unhandled error occurred.\r\n\r\nDetails:\r\n\r\n" + ex.Message;
            // Silent runs write to the console instead of opening a dialog.
            if (silent)
                Console.Write(ExceptionMessage + "\r\n");
            else
                MessageBox.Show(ExceptionMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            Environment.Exit(1);
        }

        #endregion
    }
}
