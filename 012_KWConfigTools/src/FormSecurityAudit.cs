/*
 * Shows the result of SecurityAudit.PerformAudit as an HTML report in an embedded browser, with a
 * context menu to print, preview or save it. While the form is open it overwrites the current
 * user's browser page-setup registry values with its own header, footer and margins. It remembers
 * the old values on load and puts them back on close. Report elements marked with custom
 * attributes get click handlers that either block the click or open a help page. On its first
 * close the form also records in the settings store that the audit has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
    class FormSecurityAudit : Form
    {
        /// <summary>
        /// Null until Load runs the audit; the readers substitute an empty collection so a report
        /// can still be produced.
        /// </summary>
        private SecurityAuditItemCollection secaudititems;
        private EZMessageFilter emf;
        /// <summary>
        /// The page-setup values found before this form changed them. Null means the value was
        /// absent, and RestorePageSetup then deletes it instead of writing it back.
        /// </summary>
        private string StoredHeader, StoredFooter, StoredTop, StoredBottom, StoredLeft, StoredRight;
        /// <summary>
        /// Set when the page-setup key did not exist before Load, so RestorePageSetup removes the
        /// whole key rather than restoring values.
        /// </summary>
        private bool DelPageSetupKey;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser wbMain;
        private System.Windows.Forms.ContextMenuStrip cmMainMenu;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        
        internal FormSecurityAudit()
        {
            InitializeComponent();
            this.secaudititems = null;
            // The filter is only created and wired here. It is registered on Load and removed on
            // FormClosing, so it acts only while the form is open.
            this.emf = new EZMessageFilter();
            this.emf.MessageReceived += new EZMessageFilter.MessageReceivedDel(emf_MessageReceived);
        }

        /// <summary>
        /// Marks F5 and N key-down messages as handled. Only the key code is checked, so N is
        /// caught with or without modifier keys. Because the filter is added to the application's
        /// message loop, it sees these keys for that whole loop, not just this form.
        /// </summary>
        private void emf_MessageReceived(EZMessageFilter sender, MessageReceivedEventArgs e)
        {
            if (e.ReceivedMessage.Msg == (int)WinASE.Win32.WM.KEYDOWN) // KEYDOWN
            {
                if (e.ReceivedMessage.WParam.ToInt32() == (int)Keys.F5) // F5 press
                {
                    e.Handled = true;
                    return;
                }

                if ((Keys)e.ReceivedMessage.WParam.ToInt32() == Keys.N)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void FormSecurityAudit_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.AddMessageFilter(this.emf);
            // The stored values must be read before SetCustomPageSetup overwrites them, or the
            // close step would put back the report's own settings.
            this.GetStoredPageSetup();
            this.SetCustomPageSetup();
            // The form's first display waits for the audit call to return.
            this.secaudititems = SecurityAudit.PerformAudit();
            this.WriteHTML();
        }

        private void FormSecurityAudit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the two Load steps: the filter stops catching keys and the user's page setup
            // is put back.
            System.Windows.Forms.Application.RemoveMessageFilter(this.emf);
            this.RestorePageSetup();
            DataRow security_audit = SubMain.Settings["ConfigTool", "SecurityAuditHasRun", false];
            if (security_audit == null) { return; }
            // The flag is written only once. If the row is missing, or it already holds a value
            // above zero, nothing is saved.
            if (Convert.ToInt32(security_audit[SubMain.Settings.current_value]) > 0) { return; }
            security_audit[SubMain.Settings.current_value] = 1;
            SubMain.Settings.Save_Settings(true, SubMain.reg_location, kw_tabs.config_prefs.ToString());
        }

        private void WriteHTML()
        {
            HtmlDocument doc = this.wbMain.Document;
            // A browser with no document engine (Mono's) shows nothing; the report can still be
            // saved as HTML.
            if (doc == null) { return; }
            if (this.secaudititems == null) { this.secaudititems = new SecurityAuditItemCollection(); }
            doc.Write(this.secaudititems.ToHtml());
            // Element attributes decide the handler. An element carrying both attributes gets only
            // the swallow handler, because the checks are exclusive.
            foreach (HtmlElement el in doc.All)
            {
                if (!string.IsNullOrEmpty(el.GetAttribute("swallowclickevent")))
                {
                    el.Click += new HtmlElementEventHandler(ctrlSwallow_Click);
                }
                else if (!string.IsNullOrEmpty(el.GetAttribute("helpurl")))
                {
                    el.Click += new HtmlElementEventHandler(ctrlHelp_Click);
                }
            }
        }

        /// <summary>
        /// Cancels the default action and stops bubbling only when the attribute parses as true.
        /// The text "false" lets the click through, and text that is not a boolean makes
        /// Convert.ToBoolean throw a FormatException.
        /// </summary>
        private void ctrlSwallow_Click(object sender, HtmlElementEventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(HtmlElement)) { return; }

            HtmlElement ctrl = (HtmlElement)sender;
            if (string.IsNullOrEmpty(ctrl.GetAttribute("swallowclickevent"))) { return; }

            bool SwallowClick = Convert.ToBoolean(ctrl.GetAttribute("swallowclickevent"));
            if (!SwallowClick) { return; }

            e.ReturnValue = false;
            e.BubbleEvent = false;
        }

        /// <summary>
        /// An absolute value, such as an http address, is opened by the shell through
        /// Process.Start. A relative value, such as a page name, goes to the program's help-page
        /// helper. Either way the click's default action and bubbling are cancelled.
        /// </summary>
        private void ctrlHelp_Click(object sender, HtmlElementEventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(HtmlElement)) { return; }

            HtmlElement ctrl = (HtmlElement)sender;
            if (string.IsNullOrEmpty(ctrl.GetAttribute("helpurl"))) { return; }

            Uri NewWindowUri;
            if (Uri.TryCreate(ctrl.GetAttribute("helpurl"), UriKind.Absolute, out NewWindowUri) == true)
            {
                System.Diagnostics.Process.Start(NewWindowUri.ToString());
            }
            else
            {
                this.NavigateHelp(ctrl.GetAttribute("helpurl"));
            }

            e.ReturnValue = false;
            e.BubbleEvent = false;
        }

        private void NavigateHelp(string HelpURL)
        {
            FormMain.HelpPageHelper.TryOpenHelpPage(HelpURL);
        }

        /// <summary>
        /// Saves a fresh rendering of the audit items, not the browser's current document, so it
        /// works even when the browser shows nothing.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.AddExtension = true;
                sfd.AutoUpgradeEnabled = true;
                sfd.CheckPathExists = true;
                sfd.CreatePrompt = false;
                sfd.DefaultExt = ".html";
                sfd.DereferenceLinks = true;
                sfd.Filter = "HTML Files (*.htm, *.html)|*.htm;*.html";
                sfd.FilterIndex = 0;
                // An existing file is replaced without a prompt, since File.WriteAllText
                // overwrites it.
                sfd.OverwritePrompt = false;
                sfd.ShowHelp = false;
                sfd.ValidateNames = true;

                if (sfd.ShowDialog(this) != DialogResult.OK) { return; }

                if (this.secaudititems == null) { this.secaudititems = new SecurityAuditItemCollection(); }
                string html = this.secaudititems.ToHtml();
                // These replacements hide the sub-heading span and the link-style anchors in the
                // saved file by inserting display:none. They match exact markup text, so any
                // change in ToHtml's output makes them do nothing.
                html = html.Replace("<span id=\"spanSubHead\"", "<span id=\"spanSubHead\" style=\"display:none;\"");
                html = html.Replace("<a class=\"o\" href=\"#\" style=\"\"", "<a class=\"o\" href=\"#\" style=\"display:none;\"");
                // Written with Encoding.Default, so the file's bytes depend on the machine's
                // default encoding.
                File.WriteAllText(sfd.FileName, html, System.Text.Encoding.Default);
            }
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wbMain.ShowPrintPreviewDialog();
        }

        private void printToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.wbMain.ShowPrintDialog();
        }

        /// <summary>
        /// Reads the six page-setup values, first creating the key when it is missing and noting
        /// that in DelPageSetupKey. Any failure is swallowed and leaves the remaining fields null.
        /// </summary>
        private void GetStoredPageSetup()
        {
            try
            {
                Microsoft.Win32.RegistryKey pagesetup_key = CS_Utility_Lib.RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentUser, "Software\\Microsoft\\Internet Explorer\\PageSetup", true, false);
                if (pagesetup_key == null)
                {
                    this.DelPageSetupKey = true;
                    pagesetup_key = CS_Utility_Lib.RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.CurrentUser, "Software\\Microsoft\\Internet Explorer\\PageSetup", false);
                }

                object val = null;

                val = pagesetup_key.GetValue("footer", null);
                this.StoredFooter = (val == null) ? (null) : (val.ToString());

                val = pagesetup_key.GetValue("header", null);
                this.StoredHeader = (val == null) ? (null) : (val.ToString());

                val = pagesetup_key.GetValue("margin_top");
                this.StoredTop = (val == null) ? (null) : (val.ToString());
                
                val = pagesetup_key.GetValue("margin_bottom");
                this.StoredBottom = (val == null) ? (null) : (val.ToString());

                val = pagesetup_key.GetValue("margin_left");
                this.StoredLeft = (val == null) ? (null) : (val.ToString());

                val = pagesetup_key.GetValue("margin_right");
                this.StoredRight = (val == null) ? (null) : (val.ToString());

                pagesetup_key.Close();
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Writes the report's print layout. The footer carries the machine name and the time this
        /// runs during Load. The header uses the browser's page codes, so &amp;p and &amp;P print
        /// the current page and page count: page two of a three-page report shows "Page 2 of 3".
        /// All four margins become 0.75, stored as strings.
        /// </summary>
        private void SetCustomPageSetup()
        {
            try
            {
                Microsoft.Win32.RegistryKey pagesetup_key = CS_Utility_Lib.RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.CurrentUser, "Software\\Microsoft\\Internet Explorer\\PageSetup", false);
                if (pagesetup_key == null) { return; }

                pagesetup_key.SetValue("footer", "Machine Name: " + Environment.MachineName + "&b" + System.DateTime.Now.ToString());
                pagesetup_key.SetValue("header", "&w&bPage &p of &P");
                pagesetup_key.SetValue("margin_top", "0.750000");
                pagesetup_key.SetValue("margin_bottom", "0.750000");
                pagesetup_key.SetValue("margin_left", "0.750000");
                pagesetup_key.SetValue("margin_right", "0.750000");
                pagesetup_key.Close();
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Reverses SetCustomPageSetup. If this form created the key, it deletes the whole key tree
        /// from the HKCU root. Otherwise each value is written back or, when it had been absent,
        /// deleted, with DeleteValue told not to fail on a missing value. Errors are swallowed, so
        /// a registry failure does not stop the form from closing.
        /// </summary>
        private void RestorePageSetup()
        {
            try
            {
                if (this.DelPageSetupKey)
                {
                    CS_Utility_Lib.RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentUser, string.Empty, true, false).DeleteSubKeyTree("Software\\Microsoft\\Internet Explorer\\PageSetup");
                    return;
                }

                Microsoft.Win32.RegistryKey pagesetup_key = CS_Utility_Lib.RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentUser, "Software\\Microsoft\\Internet Explorer\\PageSetup", true, false);
                if (pagesetup_key == null) { return; }

                if (this.StoredFooter == null)
                {
                    pagesetup_key.DeleteValue("footer", false);
                }
                else
                {
                    pagesetup_key.SetValue("footer", this.StoredFooter);
                }

                if (this.StoredHeader == null)
                {
                    pagesetup_key.DeleteValue("header", false);
                }
                else
                {
                    pagesetup_key.SetValue("header", this.StoredHeader);
                }

                if (this.StoredTop == null)
                {
                    pagesetup_key.DeleteValue("margin_top", false);
                }
                else
                {
                    pagesetup_key.SetValue("margin_top", this.StoredTop);
                }

                if (this.StoredBottom == null)
                {
                    pagesetup_key.DeleteValue("margin_bottom", false);
                }
                else
                {
                    pagesetup_key.SetValue("margin_bottom", this.StoredBottom);
                }

                if (this.StoredLeft == null)
                {
                    pagesetup_key.DeleteValue("margin_left", false);
                }
                else
                {
                    pagesetup_key.SetValue("margin_left", this.StoredLeft);
                }

                if (this.StoredRight == null)
                {
                    pagesetup_key.DeleteValue("margin_right", false);
                }
                else
                {
                    pagesetup_key.SetValue("margin_right", this.StoredRight);
                }

                pagesetup_key.Close();
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        #region Generated Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The browser has navigation, drag-and-drop and its own right-click menu turned off. So
        /// cmMainMenu replaces the browser's menu, and the control cannot leave the written report
        /// by navigating.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wbMain = new System.Windows.Forms.WebBrowser();
            this.cmMainMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbMain
            // 
            this.wbMain.AllowNavigation = false;
            this.wbMain.AllowWebBrowserDrop = false;
            this.wbMain.ContextMenuStrip = this.cmMainMenu;
            this.wbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbMain.IsWebBrowserContextMenuEnabled = false;
            this.wbMain.Location = new System.Drawing.Point(0, 0);
            this.wbMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbMain.Name = "wbMain";
            this.wbMain.ScriptErrorsSuppressed = true;
            this.wbMain.Size = new System.Drawing.Size(680, 458);
            this.wbMain.TabIndex = 0;
            this.wbMain.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // cmMainMenu
            // 
            this.cmMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.cmMainMenu.Name = "cmMainMenu";
            this.cmMainMenu.Size = new System.Drawing.Size(137, 48);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem1});
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.printToolStripMenuItem.Text = "Print";
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview...";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem1
            // 
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.printToolStripMenuItem1.Text = "Print...";
            this.printToolStripMenuItem1.Click += new System.EventHandler(this.printToolStripMenuItem1_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // FormSecurityAudit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(680, 458);
            this.Controls.Add(this.wbMain);
            this.MinimizeBox = false;
            this.Name = "FormSecurityAudit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration Audit";
            this.Load += new System.EventHandler(this.FormSecurityAudit_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSecurityAudit_FormClosing);
            this.cmMainMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
