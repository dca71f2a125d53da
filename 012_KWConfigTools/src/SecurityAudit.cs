/*
 * Runs a fixed series of kiosk security checks and returns one SecurityAuditItem per check: 25
 * items when no exception escapes. Each check reads values through the SubMain.Settings indexer,
 * keyed by a section or registry path plus a value name, and reads the value from the
 * current_value column of the returned row. It then fills in a summary, a description, a help
 * anchor and an Information, Warning or Error level. Some checks depend on earlier ones: the
 * usable-autologon result feeds the start-on-boot and user shell items, and the inactivity result
 * feeds the session-end item. Two checks also query the live system: the user shell lookup through
 * FormUserSec and the watchdog service start type.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.DirectoryServices;
using CS_Utility_Lib;
using Microsoft.Win32;
using System.Web;
using System.ServiceProcess;

namespace KW_ConfigTools
{
    /// <summary>
    /// Holds no fields, so each call to PerformAudit reads the settings afresh and builds a new
    /// result. The report therefore reflects the settings as they stand at the moment of the call.
    /// </summary>
    static class SecurityAudit
    {
        /// <summary>
        /// Builds items in a fixed order: access lists, exit passcode, shutdown button, autologon,
        /// start on boot, user shell, keyboard, printing, inactivity, session end, downloads, error
        /// redirect, script alerts, right click, left click, watchdog, OS settings, USB and
        /// ClickOnce. Every Add call is unconditional. Only the watchdog lookup is wrapped in
        /// try/catch, so a failed conversion anywhere else propagates to the caller and no partial
        /// collection is returned.
        /// </summary>
        internal static SecurityAuditItemCollection PerformAudit()
        {
            // The collection is filled only by Add calls in source order, so the position of an
            // item in the result follows its position in this method.
            SecurityAuditItemCollection items = new SecurityAuditItemCollection();
            // Reused for every check. Each section assigns a fresh SecurityAuditItem before
            // setting its fields, so setting the variable to null after Add does not touch the
            // instance already stored in items.
            SecurityAuditItem item = null;
            // Holds whichever setting row was fetched last. Every read overwrites it, so each
            // check must fetch its own row immediately before reading current_value from it.
            DataRow row = null;

            #region access lists
            //Check protocol ACL
            ProtocolACL proto_acl = new ProtocolACL();
            // Only ListMode is inspected for the protocol list. Its entry count is never checked,
            // unlike the browser and script lists below.
            proto_acl.LoadFromTable(SubMain.Settings);
            item = new SecurityAuditItem();
            item.Description = "The protocol access list is used to limit the content that kiosk users have access to.  It can be used to prevent users from accessing inappropriate material.";
            item.HelpURL = "ConfigGeneralTab.html#protocolACL";
            // Disabled is rated Error here, a stricter level than the Warning the browser and
            // script lists get. Any other mode, including a revoke list with no entries, is rated
            // Information.
            if (proto_acl.ListMode == ACLModes.Disabled)
            {
                item.Summary = "Protocol access list is not enabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            else
            {
                item.Summary = "Protocol access list is enabled";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            items.Add(item);
            item = null;
            proto_acl = null;

            //Check browser ACL
            BrowserACL browser_acl = new BrowserACL();
            browser_acl.LoadFromTable(SubMain.Settings);
            item = new SecurityAuditItem();
            item.Description = "The browsing access list is used to limit the content that kiosk users have access to.  It can be used to prevent users from accessing inappropriate material.";
            item.HelpURL = "ConfigGeneralTab.html#browseAccess";
            // A disabled browsing list is only a Warning, one level below the protocol list's
            // Error.
            if (browser_acl.ListMode == ACLModes.Disabled)
            {
                item.Summary = "Browsing access list is not enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else if (browser_acl.ListMode == ACLModes.BlackList && browser_acl.Count < 1)
            {
                item.Summary = "Browsing access list is set to revoke list but has no entries.";
                item.AuditLevel = SecurityAuditLevel.Warning; 
            }
            else
            {
                item.Summary = "Browsing access list is enabled";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            items.Add(item);
            item = null;
            browser_acl = null;

            //Check script ACL
            ScriptACL script_acl = new ScriptACL();
            // Rated the same way as the browser list: disabled or an empty black list gives
            // Warning, and anything else gives Information.
            script_acl.LoadFromTable(SubMain.Settings);
            item = new SecurityAuditItem();
            item.Description = "The scripting access list is used to limit the content that has access to the " + SubMain.Display_Name + " scripting API.  This feature should be used if internal web browsing is available to prevent users from viewing pages that can be used to harm the kiosk.";
            item.HelpURL = "ConfigGeneralTab.html#scriptAccess";
            if (script_acl.ListMode == ACLModes.Disabled)
            {
                item.Summary = "Scripting access list is not enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else if (script_acl.ListMode == ACLModes.BlackList && script_acl.Count < 1)
            {
                item.Summary = "Scripting access list is set to revoke list but has no entries.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "Scripting access list is enabled";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            items.Add(item);
            item = null;
            script_acl = null;
            #endregion
            #region misc security

            item = new SecurityAuditItem();
            item.Description = "The exit passcode is used to exit the " + SubMain.Display_Name + " application.  The default passcode is commonly known and should be changed immediately if a secure kiosk environment is desired.";
            item.HelpURL = "ConfigGeneralTab.html#shutdown";
            // Two passcode settings are read. Password2 holds a hash that is compared against
            // passcode.HashPassword output, and Password holds a numeric value that is passed to
            // passcode.decrypt_passcode.
            row = SubMain.Settings["Security", "Password", false];
            // The as cast yields null when the stored value is not a string, for example DBNull.
            // The IsNullOrEmpty checks below then treat it as missing.
            string pass_id = row[SubMain.Settings.current_value] as string;
            row = SubMain.Settings["Security", "Password2", false];
            string pass_hash = row[SubMain.Settings.current_value] as string;
            // Starts false, so a non-default result needs one of the branches below to leave it
            // unset.
            bool is_default_pass = false;
            // Definite assignment holds: the last else-if is reached only when pass_id is
            // non-empty and TryParse succeeded, because the || stops early when the string is
            // empty.
            long encrypted_value;

            // Decision order: a non-empty hash decides alone and the Password value is ignored.
            // Without a hash, a missing or non-numeric Password counts as default. Otherwise the
            // decrypted number is compared. Example: Password2 empty and Password "abc" means
            // TryParse fails, is_default_pass becomes true, and the item is an Error.
            if (!string.IsNullOrEmpty(pass_hash))
            {
                // string.Compare here is case-sensitive, so the stored hash must match
                // HashPassword's output character for character for the passcode to count as the
                // default.
                is_default_pass = string.Compare(pass_hash, passcode.HashPassword("3523")) == 0 ? true : false;
            }
            else if (string.IsNullOrEmpty(pass_id) || !long.TryParse(pass_id, out encrypted_value))
            {
                // A missing or unparseable passcode is rated the same as the default, so an unset
                // passcode is never reported as changed.
                is_default_pass = true;
            }else if (passcode.decrypt_passcode(encrypted_value) == 3523)
            {
                is_default_pass = true;
            }

            // Only two outcomes exist: the default passcode is an Error and any other passcode is
            // Information.
            if (is_default_pass == true)
            {
                item.Summary = "Exit passcode set to default value.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            else
            {
                item.Summary = "Exit passcode has been changed.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            items.Add(item);
            item = null;

            // The setting is compared as text against "0", "1" and "3". Ignoring case has no
            // effect on digits.
            row = SubMain.Settings["Security", "ShutdownButtonType", false];
            item = new SecurityAuditItem();
            item.Description = "The keypad shutdown button is used to either logoff or shutdown the operating system without the need to exit the " + SubMain.Display_Name + " application.  This is not necessarily insecure, but it can allow users to disrupt the kiosk's functionality until an administrator can restart it.";
            item.HelpURL = "ConfigGeneralTab.html#shutdown";
            // row is checked for null before its value is read. A missing row, or any value other
            // than 0, 1 or 3 (for example "2"), is reported as not requiring a passcode and rated
            // Warning.
            if (row != null 
                && (string.Compare(row[SubMain.Settings.current_value].ToString(), "0", true) == 0
                || string.Compare(row[SubMain.Settings.current_value].ToString(), "1", true) == 0
                || string.Compare(row[SubMain.Settings.current_value].ToString(), "3", true) == 0))
            {
                item.Summary = "Keypad shutdown button requires a passcode.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Keypad shutdown button does not require a passcode.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;
            #endregion
            #region auto logon
            //AutoLogon
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "AutoAdminLogon", false];
            bool auto_logon_enabled = false;
            if (Utils.IsNumeric(row[SubMain.Settings.current_value].ToString()))
            {
                // Numeric text goes through Int32, so "1" gives true and "0" gives false. Any
                // nonzero number counts as enabled.
                auto_logon_enabled = Convert.ToBoolean(Convert.ToInt32(row[SubMain.Settings.current_value]));
            }
            else
            {
                // Convert.ToBoolean accepts "True" or "False" text in any case and throws
                // FormatException for other non-numeric text. That exception would leave this
                // method.
                auto_logon_enabled = Convert.ToBoolean(row[SubMain.Settings.current_value]);
            }

            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "DefaultUserName", false];
            // Convert.ToString returns an empty string for null or DBNull, so the IsNullOrEmpty
            // checks below treat a missing user name or password as absent.
            string default_user_name = Convert.ToString(row[SubMain.Settings.current_value]);
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "DefaultDomainName", false];
            // The domain name is not part of the autologon test. It is only passed on to the user
            // shell lookup.
            string default_domain_name = Convert.ToString(row[SubMain.Settings.current_value]);
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", "DefaultPassword", false];
            string default_password = Convert.ToString(row[SubMain.Settings.current_value]);

            item = new SecurityAuditItem();
            item.Summary = "Autologon is not enabled.";
            item.Description = "Autologon allows the operating system to automatically log on a specific user.  It is required if you want to have " + SubMain.Display_Name + " start when the kiosk boots.";
            item.HelpURL = "ConfigGeneralTab.html#AutoLogon";
            // Autologon counts as enabled only when the flag is on and both the user name and the
            // password are non-empty. Example: flag 1, user set, password empty gives Warning.
            if (auto_logon_enabled == true && !string.IsNullOrEmpty(default_user_name) && !string.IsNullOrEmpty(default_password))
            {
                item.Summary = "Autologon is enabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Autologon is not enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            // Rewrites auto_logon_enabled so that later checks see the combined condition, not
            // just the flag. With the flag on but no password, start on boot and user shell are
            // rated as if autologon were off.
            if (item.AuditLevel != SecurityAuditLevel.Information)
            {
                auto_logon_enabled = false;
            }
            items.Add(item);
            item = null;
            #endregion
            #region startup settings
            //Check startup settings
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", "DormeRo", false]; //startup key
            bool start_on_boot = false;
            if (row != null)
            {
                // An empty value counts as not set. A non-empty value counts as set unless it
                // equals the literal text compared here.
                start_on_boot = row["current_value"].ToString().Length == 0 ? false : row["current_value"].ToString() != "<val>";
            }

            //If setting the user shell and the user has low enough rights
            bool shell_exists = false;
            // The form is created only to call GetUserShell and is disposed straight after the
            // query.
            FormUserSec secForm = new FormUserSec();
            // Short-circuit: GetUserShell runs only when autologon is usable, and it receives the
            // autologon user, password and domain. A false return forces shell_exists to false
            // whatever the out parameter held, and so does skipping the call.
            if (auto_logon_enabled == false || secForm.GetUserShell(default_user_name, default_password, default_domain_name, out shell_exists) == false)
            {
                shell_exists = false;
            }

            secForm.Dispose();
            secForm = null;
            // A detected user shell counts as starting on boot. When a shell exists, the
            // start-on-boot item below always reaches its Information branch.
            if (shell_exists == true) { start_on_boot = true; }

            item = new SecurityAuditItem();
            item.Summary = "Start on boot not set.";
            item.Description = "Start on boot is used to automatically start " + SubMain.Display_Name + " when a user logs on to the kiosk's operating system.  This should be used in combination with the autologon feature to help ensure kiosk security.";
            item.HelpURL = "ConfigGeneralTab.html#SystemSettings";
            // Rating table: autologon without start on boot is an Error, neither is a Warning, and
            // start on boot set is Information whatever the autologon state.
            if (auto_logon_enabled == true && start_on_boot == false)
            {
                item.Summary = "Start on boot not set, but autologon is enabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            else if (auto_logon_enabled == false && start_on_boot == false)
            {
                item.Summary = "Start on boot not set.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "Start on boot is set.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            items.Add(item);
            item = null;

            item = new SecurityAuditItem();
            item.Description = "The user shell can be used to override the normal operating system shell (typically Windows Explorer).  This is much more secure than the standard start on boot feature (and is used as a replacement).  It should be used in combination with the autologon feature for significantly improved kiosk security.";
            item.HelpURL = "ConfigSecurityTab.html#userShell";
            // These branches need auto_logon_enabled and start_on_boot from the earlier steps. If
            // autologon is not usable and no shell exists, the item is a warning whatever
            // start_on_boot holds.
            if (auto_logon_enabled == true && start_on_boot == true && shell_exists == false)
            {
                item.Summary = "User shell is not set but start on boot is enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else if (auto_logon_enabled == true && start_on_boot == false && shell_exists == false)
            {
                item.Summary = "User shell is not enabled but autologon is enabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            else if (auto_logon_enabled == false && shell_exists == false)
            {
                item.Summary = "User shell is not enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "User shell is enabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            items.Add(item);
            item = null;
            #endregion
            #region keyboard keys
            //Check keyboard keys
            ArrayList key_boxes = new ArrayList();
            CheckBox key_box = null;

            //alt
            row = SubMain.Settings["Keyboard", "Alt", false];
            bool alt = false;
            // A missing row leaves the key unchecked. Convert.ToInt32 on text that is not a number
            // throws FormatException, which leaves this method. The same rule applies to every key
            // below.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { alt = true; }
            key_box = new CheckBox();
            key_box.Text = "Alt";
            key_box.Checked = alt;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //ctrl
            row = SubMain.Settings["Keyboard", "Ctrl", false];
            bool ctrl = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { ctrl = true; }
            key_box = new CheckBox();
            key_box.Text = "Control";
            key_box.Checked = ctrl;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //ctrl+alt+del
            row = SubMain.Settings["Keyboard", "CtrlAltDel", false];
            bool ctrl_alt_del = false;
            // Ctrl+Alt+Delete follows the same rule as the other keys. It has no extra weight in
            // the rating, so one unchecked key of any kind gives the same Warning.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { ctrl_alt_del = true; }
            key_box = new CheckBox();
            key_box.Text = "Control+Alt+Delete";
            key_box.Checked = ctrl_alt_del;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f1
            row = SubMain.Settings["Keyboard", "F1", false];
            bool f1 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f1 = true; }
            key_box = new CheckBox();
            key_box.Text = "F1";
            key_box.Checked = f1;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f2
            row = SubMain.Settings["Keyboard", "F2", false];
            bool f2 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f2 = true; }
            key_box = new CheckBox();
            key_box.Text = "F2";
            key_box.Checked = f2;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f3
            row = SubMain.Settings["Keyboard", "F3", false];
            bool f3 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f3 = true; }
            key_box = new CheckBox();
            key_box.Text = "F3";
            key_box.Checked = f3;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f4
            row = SubMain.Settings["Keyboard", "F4", false];
            bool f4 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f4 = true; }
            key_box = new CheckBox();
            key_box.Text = "F4";
            key_box.Checked = f4;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f5
            row = SubMain.Settings["Keyboard", "F5", false];
            bool f5 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f5 = true; }
            key_box = new CheckBox();
            key_box.Text = "F5";
            key_box.Checked = f5;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f6
            row = SubMain.Settings["Keyboard", "F6", false];
            bool f6 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f6 = true; }
            key_box = new CheckBox();
            key_box.Text = "F6";
            key_box.Checked = f6;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f7
            row = SubMain.Settings["Keyboard", "F7", false];
            bool f7 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f7 = true; }
            key_box = new CheckBox();
            key_box.Text = "F7";
            key_box.Checked = f7;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f8
            row = SubMain.Settings["Keyboard", "F8", false];
            bool f8 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f8 = true; }
            key_box = new CheckBox();
            key_box.Text = "F8";
            key_box.Checked = f8;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f9
            row = SubMain.Settings["Keyboard", "F9", false];
            bool f9 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f9 = true; }
            key_box = new CheckBox();
            key_box.Text = "F9";
            key_box.Checked = f9;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f10
            row = SubMain.Settings["Keyboard", "F10", false];
            bool f10 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f10 = true; }
            key_box = new CheckBox();
            key_box.Text = "F10";
            key_box.Checked = f10;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f11
            row = SubMain.Settings["Keyboard", "F11", false];
            bool f11 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f11 = true; }
            key_box = new CheckBox();
            key_box.Text = "F11";
            key_box.Checked = f11;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //f12
            row = SubMain.Settings["Keyboard", "F12", false];
            bool f12 = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { f12 = true; }
            key_box = new CheckBox();
            key_box.Text = "F12";
            key_box.Checked = f12;
            key_box.BackColor = Color.Transparent;
            // F1 to F12 are each read from their own value name, so blocking one function key says
            // nothing about the others.
            key_boxes.Add(key_box);

            //menu
            row = SubMain.Settings["Keyboard", "Menu", false];
            bool menu = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { menu = true; }
            key_box = new CheckBox();
            key_box.Text = "Menu";
            key_box.Checked = menu;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //media
            row = SubMain.Settings["Keyboard", "MediaKeys", false];
            bool media = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { media = true; }
            key_box = new CheckBox();
            key_box.Text = "Multimedia Keys";
            key_box.Checked = media;
            key_box.BackColor = Color.Transparent;
            // Only values above zero count as blocked. Zero or a negative number leaves the box
            // unchecked.
            key_boxes.Add(key_box);

            //pause
            row = SubMain.Settings["Keyboard", "Pause", false];
            bool pause = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { pause = true; }
            key_box = new CheckBox();
            key_box.Text = "Pause";
            key_box.Checked = pause;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //PrintSCR
            row = SubMain.Settings["Keyboard", "PrintSCR", false];
            bool printscr = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { printscr = true; }
            key_box = new CheckBox();
            key_box.Text = "Print Screen";
            key_box.Checked = printscr;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //special app keys
            row = SubMain.Settings["Keyboard", "AppKeys", false];
            bool special_app = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { special_app = true; }
            key_box = new CheckBox();
            key_box.Text = "Special App Keys";
            key_box.Checked = special_app;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //special browser keys
            row = SubMain.Settings["Keyboard", "BrowserKeys", false];
            bool special_browser = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { special_browser = true; }
            key_box = new CheckBox();
            key_box.Text = "Special Browser Keys";
            key_box.Checked = special_browser;
            key_box.BackColor = Color.Transparent;
            key_boxes.Add(key_box);

            //start (windows) key
            row = SubMain.Settings["Keyboard", "Start", false];
            bool start = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { start = true; }
            key_box = new CheckBox();
            key_box.Text = "Windows Key";
            key_box.Checked = start;
            key_box.BackColor = Color.Transparent;
            // The Windows key is the last box added, so it is shown last in the item's check box
            // list.
            key_boxes.Add(key_box);

            //add
            item = new SecurityAuditItem();
            // The summary is fixed text for this item. The level alone tells whether any key is
            // left unblocked.
            item.Summary = "Keyboard Key Blocking";
            item.Description = "Keyboard keys can potentially be very dangerous.  The best solution to protecting a kiosk from a keyboard attack is to use a specially designed kiosk keyboard that does not have most of the dangerous keys.  " + SubMain.Display_Name + " offers software based protection if special hardware is not available.  The keys listed below are keys that are known to be dangerous in most situations.  Keys that are checked are being properly blocked; keys that are not checked are not being blocked and should be seriously considered.";
            item.HelpURL = "ConfigKeyboardTab.html#keyboard";
            // Asks for the 22 boxes to be laid out in 3 columns. The right-click item below uses
            // the same setting for its 3 boxes.
            item.NumberOfCheckColumns = 3;
            // ArrayList.ToArray(Type) returns an Array, so the cast to CheckBox[] is needed. It
            // succeeds because only CheckBox objects were added.
            item.CheckBoxes = (CheckBox[])key_boxes.ToArray(typeof(CheckBox));

            // Stops at the first unchecked box and sets Warning. If every box is checked, the
            // level stays at whatever a new SecurityAuditItem holds, because it is never set here.
            foreach (CheckBox box in item.CheckBoxes)
            {
                if (box.Checked == false)
                {
                    item.AuditLevel = SecurityAuditLevel.Warning;
                    break;
                }
            }
            items.Add(item);
            item = null;
            #endregion
            #region printing
            //Check printing settings
            row = SubMain.Settings["Printing", "Disable JS Printing", false];
            bool no_print_js = false;
            // Each printing flag counts as set only when its row exists and its value is above
            // zero.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { no_print_js = true; }
            row = SubMain.Settings["Printing", "Disable Print Dialog", false];
            bool no_print_dialog = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { no_print_dialog = true; }

            item = new SecurityAuditItem();
            item.Description = "Printing can be potentially harmful to a kiosk if it is not properly managed.  First, the print dialog can be used to access the file system on the kiosk.  Second, a user can go to a web page that can be used to print a large number of pages which can impact usability for other users as well and is a waste of costly resources.";
            item.HelpURL = "ConfigKeyboardTab.html#printing";
            // Both protections on gives Information, exactly one on gives Warning, and neither
            // gives Error. The Warning wording names which of the two is still allowed.
            if (no_print_js == true && no_print_dialog == true)
            {
                item.Summary = "Print protection is enabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else if (no_print_js == true && no_print_dialog == false)
            {
                item.Summary = "JavaScript printing is disabled but the print dialog is allowed.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else if (no_print_js == false && no_print_dialog == true)
            {
                item.Summary = "The print dialog is being suppressed, but JavaScript printing is still allowed.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "The print dialog and JavaScript printing are both allowed.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            items.Add(item);
            item = null;
            #endregion
            #region inactivity/session end
            //Check inactivity timer and session end settings
            row = SubMain.Settings["Screen Saver", "Activate Screen Saver", false];
            bool saver = false;
            // The screen saver flag alone is not enough. It only counts when paired with a
            // positive wait time below.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { saver = true; }
            row = SubMain.Settings["Screen Saver", "Wait Time", false];
            // A missing wait time row counts as 0, which disables the inactivity timer for the
            // rating.
            int wait_time = row == null ? 0 : Convert.ToInt32(row[SubMain.Settings.current_value]);
            row = SubMain.Settings["Security\\Device", "Device Enabled", false];
            bool security_device_enabled = false;
            // The security device is the fallback that can mark the kiosk as protected without the
            // inactivity timer.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { security_device_enabled = true; }
            // True when the screen saver is active with a positive wait; otherwise the security
            // device flag decides. Example: saver on with wait 0 and device off gives false. Saver
            // off with device on gives true.
            bool safety_net = ((saver == true) && (wait_time > 0)) ? true : security_device_enabled;

            item = new SecurityAuditItem();
            item.Description = "The inactivity timer and security device settings can be used to secure the personal information of a kiosk user.  They force the kiosk to clear the browser history and perform specialized actions (if configured) when a user leaves the kiosk.";
            item.HelpURL = "ConfigAttractTab.html#inactivity";
            // When both the timer and the device are on, the summary names the device, because
            // that branch is tested first.
            if (safety_net == true)
            {
                item.AuditLevel = SecurityAuditLevel.Information;
                if (security_device_enabled == true)
                {
                    item.Summary = "Security device is enabled.";
                }
                else
                {
                    item.Summary = "Inactivity timer is enabled.";
                }
            }
            else
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
                item.Summary = "Inactivity timer and security device are disabled.";
            }
            items.Add(item);
            item = null;

            row = SubMain.Settings["Screen Saver", "Clear Cache Internet Res", false];
            bool clear_cache = false;
            // The cache and cookie flags are read separately, but the cookie flag can be
            // overridden below.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { clear_cache = true; }
            row = SubMain.Settings["Screen Saver", "Clear Cache Cookies", false];
            bool clear_cookies = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { clear_cookies = true; }
            row = SubMain.Settings["Printing", "End Session Delete Jobs", false];
            bool clear_print = false;
            // The print queue flag lives in the Printing section but is rated as part of the
            // session-end item.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { clear_print = true; }
            // Clearing the cache also counts as clearing cookies, so with the cache flag on,
            // cookies are reported as enabled even when their own setting is 0.
            if (clear_cache == true) { clear_cookies = true; }

            item = new SecurityAuditItem();
            item.Description = "Clearing the browser cache, browser cookies, and print queue are used to help maintain confidentiality of personal information that is entered into the kiosk by users.  These settings should be enabled in combination with an inactivity timer or security device to ensure user privacy.";
            item.HelpURL = "ConfigAttractTab.html#sessionEndBrowser";
            // The summary starts empty and is built by appending. Every sentence after the first
            // starts with two spaces to separate it from the one before.
            item.Summary = string.Empty;
            if (clear_cache == true)
            {
                item.Summary += "Clear cache is enabled.";
            }
            else
            {
                item.Summary += "Clear cache is disabled.";
            }
            if (clear_cookies == true)
            {
                item.Summary += "  Clear cookies is enabled.";
            }
            else
            {
                item.Summary += "  Clear cookies is disabled.";
            }
            if (clear_print == true)
            {
                item.Summary += "  Clear print queue is enabled.";
            }
            else
            {
                item.Summary += "  Clear print queue is disabled.";
            }
            // The missing inactivity safeguard is added to the summary text as well as lowering
            // the level.
            if (safety_net == false)
            {
                item.Summary += "  Inactivity timer and security device are disabled.";
            }
            // Information needs all four conditions: an inactivity timer or security device, plus
            // cache, cookie and print queue clearing. Any single gap gives Warning.
            if (safety_net == true && clear_cache == true && clear_cookies == true && clear_print == true)
            {
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;
            #endregion
            #region browser
            //Check browser settings
            row = SubMain.Settings["Security", "Disable File Download", false];
            bool disable_download = false;
            // A value above zero means downloads are blocked. A missing row counts as not blocked,
            // which is rated Error.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { disable_download = true; }

            item = new SecurityAuditItem();
            item.Description = "Blocking file downloads prevents kiosk users from downloading files through the " + SubMain.Display_Name + " web browser.  If file downloads are not blocked, then kiosk users will be able to download potentially harmful content and possibly hijack the kiosk.";
            item.HelpURL = "ConfigBrowserTab.html#browserInterface";
            if (disable_download == true)
            {
                item.Summary = "File downloads are being blocked.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "File downloads are not being blocked.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            items.Add(item);
            item = null;

            //Check error settings
            row = SubMain.Settings["Errors", "Error URL Flag", false];
            bool error_redirect = false;
            // A missing row counts as no error redirect and gives Warning.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { error_redirect = true; }

            item = new SecurityAuditItem();
            item.Description = "The error redirect setting allows the kiosk to show a customized and secure error screen when any kind of browsing error occurs.  This prevents users from being fully aware of any problems that a kiosk may encounter.";
            item.HelpURL = "ConfigBrowserTab.html#errorHandling";
            if (error_redirect == true)
            {
                item.Summary = "Error redirection is enabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Error redirection is disabled.";            
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;

            //script error alerts
            row = SubMain.Settings["Errors", "Disable Script Error Alerts", false];
            bool script_error = false;
            // The setting disables alerts, so a value above zero means the alerts are blocked and
            // is rated Information. Allowed alerts are an Error.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { script_error = true; }

            item = new SecurityAuditItem();
            item.Description = "Script error alerts are displayed by the browser when a JavaScript error is encountered.  These alerts are useful for debugging, but can be dangerous in a production environment.  It is highly recommended that they be blocked.";
            item.HelpURL = "ConfigBrowserTab.html#scriptErrorAlerts";
            if (script_error == true)
            {
                item.Summary = "Script error alerts are blocked.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Script error alerts are allowed.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            items.Add(item);
            item = null;
            #endregion
            #region right click
            //Check Right Click Settings
            row = SubMain.Settings["External Apps", "Swallow Right Click Apps", false];
            // A missing row counts as 0, so no blocking flags are set and the item reports that
            // right-click blocking is not enabled. The value is read as Int64 before it is passed
            // to BitField.
            long val = row == null ? 0 : Convert.ToInt64(row[SubMain.Settings.current_value]);
            // Flags are read back through the BitField indexer with 1, 2 and 4. Index 1 stands for
            // all applications, index 2 for the Flash Player box and index 4 for the Adobe Reader
            // box, as the box texts below show.
            BitField bf = new BitField(val);
            ArrayList checkbox_right_clicks = new ArrayList();
            CheckBox checkbox_right_cb_all = new CheckBox(); 
            checkbox_right_cb_all.Text = "All Applications";
            checkbox_right_cb_all.Checked = bf[1];
            checkbox_right_cb_all.BackColor = Color.Transparent;
            checkbox_right_clicks.Add(checkbox_right_cb_all);
            checkbox_right_cb_all = new CheckBox();
            checkbox_right_cb_all.Text = "Flash Player";
            // The all-applications flag also checks this box, so the display stays consistent when
            // only the global flag is set.
            checkbox_right_cb_all.Checked = (bf[2] || bf[1]);
            checkbox_right_cb_all.BackColor = Color.Transparent;
            checkbox_right_clicks.Add(checkbox_right_cb_all);
            checkbox_right_cb_all = new CheckBox();
            checkbox_right_cb_all.Text = "Adobe Reader";
            // Same rule as Flash Player: checked by its own flag or by the all-applications flag.
            checkbox_right_cb_all.Checked = (bf[4] || bf[1]);
            checkbox_right_cb_all.BackColor = Color.Transparent;
            checkbox_right_clicks.Add(checkbox_right_cb_all);

            item = new SecurityAuditItem();
            item.Description = SubMain.Display_Name + " has the ability to block some right click events in certain browser based applications.  This can be used to prevent users from performing dangerous tasks in the applications that can be blocked.  If any compatible applications are being used, then it is recommended that the \"block right click\" settings be enabled.";
            item.HelpURL = "ConfigBrowserTab.html#disableRightClicks";
            item.NumberOfCheckColumns = 3;
            item.CheckBoxes = (CheckBox[])checkbox_right_clicks.ToArray(typeof(CheckBox));
            // Evaluation order: the all-applications flag wins outright. Then both specific flags
            // together give Information, exactly one gives Warning, and neither gives Warning.
            if (bf[1])
            {
                item.Summary = "Right-Click blocking is enabled for all applications.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else if (bf[2] && bf[4])
            {
                item.Summary = "Right-Click blocking is enabled for Flash Player and for Adobe Reader.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else if (bf[2] && bf[4] == false)
            {
                item.Summary = "Right-Click blocking is enabled for Flash Player but not for Adobe Reader.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else if (bf[2] == false && bf[4])
            {
                item.Summary = "Right-Click blocking is enabled for Adobe Reader but not for Flash Player.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "Right-Click blocking is not enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;
            #endregion
            #region left click
            //Check Left Click Settings
            row = SubMain.Settings["External Apps", "Block OWA Left Clicks", false];
            bool block_left_owa = false;
            // Each left-click flag is counted only when its row exists and its value is above
            // zero.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { block_left_owa = true; }
            row = SubMain.Settings["External Apps", "Block Reader Left Clicks", false];
            bool block_left_reader = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { block_left_reader = true; }

            item = new SecurityAuditItem();
            item.Description = SubMain.Display_Name + " has the ability to block some left click events in certain browser based applications.  This can be used to prevent users from performing dangerous tasks in the applications that can be blocked.  If any compatible applications are being used, then it is recommended that the \"block left click\" settings be enabled.";
            item.HelpURL = "ConfigBrowserTab.html#disableLeftClicks";
            // Only both flags set gives Information. One flag or none gives Warning, and the
            // one-flag summaries name the application that is still unblocked.
            if (block_left_owa == true && block_left_reader == true)
            {
                item.Summary = "Left-Click blocking is fully configured.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else if (block_left_owa == true && block_left_reader == false)
            {
                item.Summary = "Left-Clicks are blocked in Outlook Web Access but not in Adobe Reader.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else if (block_left_owa == false && block_left_reader == true)
            {
                item.Summary = "Left-Clicks are blocked in Adobe Reader but not in Outlook Web Access.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "Left-Click blocking is disabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;
            #endregion
            #region watchdog service
            //Check service settings
            row = SubMain.Settings["Service", "Auto Restart", false];
            bool crash_detected = false;
            // Auto Restart is treated as crash detection and Heartbeat fail as hang detection in
            // the rating below.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { crash_detected = true; }
            row = SubMain.Settings["Service", "Heartbeat fail", false];
            bool hang_detected = false;
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { hang_detected = true; }

            ServiceControllerEx serviceController;
            bool service_installed;
            // The try covers only the service lookup. Any exception while opening or querying the
            // service is rated as not installed.
            try
            {
                serviceController = new ServiceControllerEx("DormeRo");
                // Installed means the start type is Automatic. A service that exists with a manual
                // or disabled start type is rated the same as a missing one.
                service_installed = (serviceController.StartType == ServiceStartType.Automatic);
                serviceController.Dispose();
                serviceController = null;
            }
            catch (Exception)
            {
                service_installed = false;
            }

            item = new SecurityAuditItem();
            item.Description = "The software watchdog is a system service that monitors the state of the " + SubMain.Display_Name + " application to ensure that it is always operational.  It is highly recommended that the service be enabled and fully configured on a production kiosk.";
            item.HelpURL = "ConfigSecurityTab.html#softwareWatchdog";
            // Rating table: a service that is not installed is an Error regardless of the flags.
            // With the service installed, both flags give Information, hang detection without
            // crash detection gives Error, crash detection without hang detection gives Warning,
            // and neither gives Error.
            if (service_installed == false)
            {
                item.Summary = "The watchdog service is disabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            else if (crash_detected == true && hang_detected == true)
            {
                item.Summary = "The watchdog service is fully enabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else if (crash_detected == false && hang_detected == true)
            {
                item.Summary = "The watchdog hang detection is enabled, but crash detection is disabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            else if (crash_detected == true && hang_detected == false)
            {
                item.Summary = "The watchdog crash detection is enabled, but hang detection is disabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            else
            {
                item.Summary = "The watchdog service is enabled, but crash detection and hang detection are disabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            items.Add(item);
            item = null;
            #endregion
            #region misc os settings
            //Check OS settings
            row = SubMain.Settings["HKLM\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced", "StartMenuAdminTools", false];
            bool start_menu_tools_disabled = false;
            // Any value other than "yes" (case-insensitive), including empty text, counts as
            // disabled. A missing row leaves the flag false, which gives Warning.
            if (row != null && Convert.ToString(row[SubMain.Settings.current_value]).ToLower() != "yes") { start_menu_tools_disabled = true; }

            item = new SecurityAuditItem();
            item.Description = "The start menu admin tools menu is used to access the operating system's administrator tools from the start menu.  This can be a security risk and should be disabled unless the menu item is needed.";
            item.HelpURL = "ConfigSecurityTab.html#miscSecurity";
            if (start_menu_tools_disabled == true)
            {
                item.Summary = "Start menu admin tools menu is disabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Start menu admin tools menu is enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;

            row = SubMain.Settings["HKLM\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Cache", "Persistent", false];
            bool persistent_disabled = false;
            // A value below 1 means persistence is off. A missing row leaves the flag false and
            // reports the cache as persistent.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) < 1) { persistent_disabled = true; }

            item = new SecurityAuditItem();
            item.Description = "Persistent internet cache is used to hold browser cache items even after the browser has been closed so that the are available when the browser is opened again.  The \"Empty Temporary Internet Files on Exit\" feature can be used to disable cache persistence.  This can help increase security by removing any leftover cache or cookie items when " + SubMain.Display_Name + " exits and the operating system is restarted.";
            item.HelpURL = "ConfigSecurityTab.html#miscSecurity";
            if (persistent_disabled == true)
            {
                item.Summary = "Persistent internet cache is disabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Persistent internet cache is enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;

            row = SubMain.Settings["HKLM\\SYSTEM\\CurrentControlSet\\Control\\CrashControl", "AutoReboot", false];
            bool restart_after_crash = false;
            // A value above zero enables reboot after crash. A missing row counts as disabled and
            // gives Warning.
            if (row != null && Convert.ToInt32(row[SubMain.Settings.current_value]) > 0) { restart_after_crash = true; }
            
            item = new SecurityAuditItem();
            item.Description = "If the operating system crashes for some reason (the infamous \"blue screen of death\") then the kiosk will be unusable until the machine is restarted.  The operating system is able to automate the restart process by enabling the \"Reboot After Crash\" feature.";
            item.HelpURL = "ConfigSecurityTab.html#miscSecurity";
            if (restart_after_crash == true)
            {
                item.Summary = "Reboot after crash is enabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Reboot after crash is disabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;

            row = SubMain.Settings["HKLM\\SYSTEM\\CurrentControlSet\\Services\\Messenger", "Start", false];
            // -1 marks a missing row. It matches neither 3 nor 4, so it is reported as enabled.
            int messenger_start = row == null ? -1 : Convert.ToInt32(row[SubMain.Settings.current_value]);

            item = new SecurityAuditItem();
            item.Description = "The messenger service allows remote computers to create a message dialog on the kiosk.  This service can leave the kiosk open to certain types of attacks if it is not properly configured in combination with a suitable firewall.  In most cases, the service is not necessary, so it can be safely disabled.";
            item.HelpURL = "ConfigSecurityTab.html#miscSecurity";
            // Windows service Start values 3 (manual) and 4 (disabled) both count as disabled
            // here. Automatic (2) and any other value give Warning.
            if (messenger_start == 3 || messenger_start == 4)
            {
                item.Summary = "Messenger service is disabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "Messenger service is enabled.";
                item.AuditLevel = SecurityAuditLevel.Warning;
            }
            items.Add(item);
            item = null;

            //Check CDRom Autorun
            row = SubMain.Settings["HKLM\\Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer", "NoDriveTypeAutoRun", false];
            // Bit 0x20 (32) in NoDriveTypeAutoRun covers CD-ROM drives, and a set bit means
            // autorun is off for them. Example: 0xB5 (181) & 32 gives 32, so autorun is disabled.
            // 0x91 (145) & 32 gives 0, so it is an Error. The value is parsed with
            // SubMain.NumberFormat.
            bool autorun = ((Convert.ToInt32(row[SubMain.Settings.current_value], SubMain.NumberFormat) & 32) == 32);

            item = new SecurityAuditItem();
            item.Description = "The operating system's CD-ROM autorun feature can be VERY dangerous in a kiosk environment.  It could allow an attacker to insert a CD that performs malicious tasks on the kiosk.  It is highly recommended that the autorun feature be disabled.";
            item.HelpURL = "ConfigSecurityTab.html#disableDevices";
            if (autorun == true)
            {
                item.Summary = "CD-ROM autorun is disabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "CD-ROM autorun is enabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            items.Add(item);
            item = null;

            //Check USB Flashdrive
            item = new SecurityAuditItem();
            item.Description = "The USB storage service can be VERY dangerous in a kiosk environment.  It could allow an attacker to attach a USB storage device that performs malicious tasks on the kiosk.  It is highly recommended that this service be disabled on a production kiosk.";
            // Despite its name, hasUSB true means USB storage is blocked. It selects the
            // Information branch below.
            bool hasUSB = false;
            // Version 6.0 or higher takes the removable-storage policy path. Anything older checks
            // the UsbStor service start type.
            bool Newer = Environment.OSVersion.Version >= new Version(6, 0);
            if (!Newer)
            {
                //98 - me - xp - 2000 - 2003
                row = SubMain.Settings["HKLM\\SYSTEM\\CurrentControlSet\\Services\\UsbStor", "Start"];
                //this reg value will tell if USB is enabled when disabled is 4 (start is service's start type, not device state)
                int usb = row == null ? -1 : Convert.ToInt32(row[SubMain.Settings.current_value]);
                // Only start type 4 counts as blocked. A missing row (-1) or any other start type
                // is reported as enabled and rated Error.
                hasUSB = usb == 4;
                item.HelpURL = "ConfigSecurityTab.html#disableDevices";
            }
            else
            {
                //vista or newer
                row = SubMain.Settings["HKLM\\SOFTWARE\\Policies\\Microsoft\\Windows\\RemovableStorageDevices\\{53f5630d-b6bf-11d0-94f2-00a0c91efb8b}", "Deny_Read", true];
                // Deny_Read under the device class key and Deny_All under the parent key are read
                // separately.
                int readCode = Convert.ToInt32(row[SubMain.Settings.current_value]);
                row = SubMain.Settings["HKLM\\SOFTWARE\\Policies\\Microsoft\\Windows\\RemovableStorageDevices", "Deny_All", true];
                int allCode = Convert.ToInt32(row[SubMain.Settings.current_value]);
                // Either policy value above zero counts as blocked. Example: Deny_Read 0 and
                // Deny_All 1 gives blocked.
                hasUSB = readCode > 0 || allCode > 0;
                // Unlike every other item, this HelpURL is a full web address rather than a local
                // help page anchor.
                item.HelpURL = "http://www.vendor-help.example/faqs.aspx?id=-2091192568";
            }

            if (hasUSB == true)
            {
                item.Summary = "USB storage service is disabled.";
                item.AuditLevel = SecurityAuditLevel.Information;
            }
            else
            {
                item.Summary = "USB storage service is enabled.";
                item.AuditLevel = SecurityAuditLevel.Error;
            }
            items.Add(item);
            item = null;

            //Check ClickOnce applications
            item = new SecurityAuditItem();
            item.Description = "Microsoft .NET ClickOnce can allow applications to install and execute from the internet if it is not configured properly.  It is recommended that ClickOnce be disabled in a kiosk deployment unless it is specifically needed.  Enabling a browsing access list can also help prevent ClickOnce from causing problems on a kiosk.";
            // Starts as Information with the all-disabled summary. Any zone below that is not
            // Disabled downgrades it to Warning.
            item.Summary = "All ClickOnce zones are disabled.";
            item.AuditLevel = SecurityAuditLevel.Information;
            item.HelpURL = "ConfigSecurityTab.html#clickOnce";

            // The capacity of 5 matches the five zones read below: local computer, local intranet,
            // internet, trusted sites and untrusted sites.
            List<CheckBox> ClickOnceCheckBoxes = new List<CheckBox>(5);

            //local computer
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\.NETFramework\\Security\\TrustManager\\PromptingLevel", "MyComputer"];
            // Enum.Parse accepts either a member name or a numeric string, case-sensitively. Text
            // that matches neither throws ArgumentException, which leaves this method.
            ClickOnceValues prompt = (ClickOnceValues)Enum.Parse(typeof(ClickOnceValues), row[SubMain.Settings.current_value].ToString());
            CheckBox check = new CheckBox();
            check.Text = "Local Computer";
            // A checked box means the zone's prompting level is Disabled. Any other level leaves
            // it unchecked.
            check.Checked = (prompt == ClickOnceValues.Disabled);
            check.BackColor = Color.Transparent;
            ClickOnceCheckBoxes.Add(check);
            // Every zone repeats this downgrade with the same summary, so several enabled zones
            // give the same result as one.
            if (prompt != ClickOnceValues.Disabled)
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
                item.Summary = "One or more ClickOnce zone is enabled.";
            }

            //local intranet
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\.NETFramework\\Security\\TrustManager\\PromptingLevel", "LocalIntranet"];
            prompt = (ClickOnceValues)Enum.Parse(typeof(ClickOnceValues), row[SubMain.Settings.current_value].ToString());
            check = new CheckBox();
            check.Text = "Local Intranet";
            check.Checked = (prompt == ClickOnceValues.Disabled);
            check.BackColor = Color.Transparent;
            ClickOnceCheckBoxes.Add(check);
            if (prompt != ClickOnceValues.Disabled)
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
                item.Summary = "One or more ClickOnce zone is enabled.";
            }

            //internet
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\.NETFramework\\Security\\TrustManager\\PromptingLevel", "Internet"];
            // The internet zone follows the same rule as the other zones. It is not rated more
            // severely here.
            prompt = (ClickOnceValues)Enum.Parse(typeof(ClickOnceValues), row[SubMain.Settings.current_value].ToString());
            check = new CheckBox();
            check.Text = "Internet";
            check.Checked = (prompt == ClickOnceValues.Disabled);
            check.BackColor = Color.Transparent;
            ClickOnceCheckBoxes.Add(check);
            if (prompt != ClickOnceValues.Disabled)
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
                item.Summary = "One or more ClickOnce zone is enabled.";
            }

            //trusted sites
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\.NETFramework\\Security\\TrustManager\\PromptingLevel", "TrustedSites"];
            prompt = (ClickOnceValues)Enum.Parse(typeof(ClickOnceValues), row[SubMain.Settings.current_value].ToString());
            check = new CheckBox();
            check.Text = "Trusted Sites";
            check.Checked = (prompt == ClickOnceValues.Disabled);
            check.BackColor = Color.Transparent;
            ClickOnceCheckBoxes.Add(check);
            if (prompt != ClickOnceValues.Disabled)
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
                item.Summary = "One or more ClickOnce zone is enabled.";
            }

            //untrusted sites
            row = SubMain.Settings["HKLM\\SOFTWARE\\Microsoft\\.NETFramework\\Security\\TrustManager\\PromptingLevel", "UntrustedSites"];
            prompt = (ClickOnceValues)Enum.Parse(typeof(ClickOnceValues), row[SubMain.Settings.current_value].ToString());
            check = new CheckBox();
            check.Text = "Untrusted Sites";
            check.Checked = (prompt == ClickOnceValues.Disabled);
            check.BackColor = Color.Transparent;
            ClickOnceCheckBoxes.Add(check);
            if (prompt != ClickOnceValues.Disabled)
            {
                item.AuditLevel = SecurityAuditLevel.Warning;
                item.Summary = "One or more ClickOnce zone is enabled.";
            }

            // No NumberOfCheckColumns is set for this item, unlike the keyboard and right-click
            // items, so the five boxes use whatever column count the item starts with.
            item.CheckBoxes = ClickOnceCheckBoxes.ToArray();
            items.Add(item);
            check = null;
            ClickOnceCheckBoxes = null;
            item = null;
            item = null;
            row = null;
            #endregion

            // Returns the items in the order they were added.
            return items;
        }
    }
}
