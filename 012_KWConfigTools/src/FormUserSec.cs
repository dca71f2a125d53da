using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;

namespace KW_ConfigTools
{
    /// <summary>
    /// Sets or removes DormeRo as the Windows shell of a user (the user's Winlogon\Shell value),
    /// the "shell mode" that replaces start on boot. The user's profile is reached by logging on
    /// as that user; where that fails (wrong password, or no Windows logon on this machine) the
    /// dialog says so and nothing changes.
    /// </summary>
    internal class FormUserSec : SettingsDialog
    {
        private const string WinlogonKey = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon";
        private TextBox txtUser, txtPassword, txtDomain;
        private CheckBox chkUserShell;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct PROFILEINFO
        {
            public int dwSize;
            public int dwFlags;
            public string lpUserName;
            public string lpProfilePath;
            public string lpDefaultPath;
            public string lpServerName;
            public string lpPolicyPath;
            public IntPtr hProfile;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("userenv.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LoadUserProfile(IntPtr hToken, ref PROFILEINFO lpProfileInfo);

        [DllImport("userenv.dll", SetLastError = true)]
        private static extern bool UnloadUserProfile(IntPtr hToken, IntPtr hProfile);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);

        internal FormUserSec()
            : base((ushort)kw_tabs.no_tab, "User Shell")
        {
            txtUser = AddRow("txtUser", "User name:", new TextBox());
            txtPassword = AddRow("txtPassword", "Password:", new TextBox() { UseSystemPasswordChar = true });
            txtDomain = AddRow("txtDomain", "Domain:", new TextBox());
            chkUserShell = AddCheck("chkUserShell", "Start " + SubMain.Display_Name + " as this user's shell");
        } // end constructor

        private static string ShellPath
        {
            get { return SubMain.install_path + "\\DormeRo.exe"; }
        }

        /// <summary>
        /// The autologon user is offered first.
        /// </summary>
        protected override void PopulateSettings()
        {
            txtUser.Text = Convert.ToString(SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "DefaultUserName"][SubMain.Settings.current_value]);
            txtDomain.Text = Convert.ToString(SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "DefaultDomainName"][SubMain.Settings.current_value]);
            txtPassword.Text = Convert.ToString(SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "DefaultPassword"][SubMain.Settings.current_value]);
            bool shell;
            if (txtUser.Text.Length > 0 && GetUserShell(txtUser.Text, txtPassword.Text, txtDomain.Text, out shell))
                chkUserShell.Checked = shell;
        } // end PopulateSettings

        protected override string SaveSettings()
        {
            if (!UserShell(txtUser.Text, txtPassword.Text, txtDomain.Text, chkUserShell.Checked ? 1 : 0))
                return "\r\nThe shell of '" + txtUser.Text + "' could not be set: the user could not be logged on.";
            return string.Empty;
        } // end SaveSettings

        /// <summary>
        /// Tells whether the user's shell is DormeRo. Returns false when the user's profile could
        /// not be read.
        /// </summary>
        internal bool GetUserShell(string User, string Password, string Domain, out bool ShellExists)
        {
            ShellExists = false;
            if (!UserShell(User, Password, Domain, -1))
                return false;
            ShellExists = lastShell.EndsWith("DormeRo.exe", StringComparison.OrdinalIgnoreCase);
            return true;
        } // end GetUserShell

        private string lastShell = string.Empty;

        /// <summary>
        /// Logs on as the user and reads (Mode -1), removes (0) or sets (1) the Shell value in the
        /// user's own registry.
        /// </summary>
        private bool UserShell(string User, string Password, string Domain, int Mode)
        {
            IntPtr token = IntPtr.Zero;
            PROFILEINFO profile = new PROFILEINFO();
            profile.dwSize = Marshal.SizeOf(typeof(PROFILEINFO));
            profile.lpUserName = User;
            try
            {
                // LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT
                if (!LogonUser(User, string.IsNullOrEmpty(Domain) ? "." : Domain, Password, 2, 0, out token) || !LoadUserProfile(token, ref profile))
                    return false;
                string sid = new WindowsIdentity(token).User.Value;
                using (RegistryKey winlogon = Registry.Users.CreateSubKey(sid + "\\" + WinlogonKey))
                {
                    if (Mode == 1)
                        winlogon.SetValue("Shell", ShellPath);
                    else if (Mode == 0)
                        winlogon.DeleteValue("Shell", false);
                    lastShell = Convert.ToString(winlogon.GetValue("Shell", string.Empty));
                }
                return true;
            }
            catch (Exception ex)
            {
                CS_Utility_Lib.Utils.LogEvent("DormeRo Config Tool", "The user shell of '" + User + "' could not be reached.\r\n" + ex.Message, System.Diagnostics.EventLogEntryType.Warning);
                return false;
            }
            finally
            {
                try
                {
                    if (profile.hProfile != IntPtr.Zero)
                        UnloadUserProfile(token, profile.hProfile);
                    if (token != IntPtr.Zero)
                        CloseHandle(token);
                }
                catch (Exception) { }
            }
        } // end UserShell
    } // end class FormUserSec
} // end namespace KW_ConfigTools
