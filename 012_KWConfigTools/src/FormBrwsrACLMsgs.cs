using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// The messages shown when the browsing access list blocks a page or a domain (tab 28). The
    /// sibling of FormProtACLMsgs: FormACLView loads the messages when it opens and saves them on
    /// its own OK; Cancel here reloads what the table holds.
    /// </summary>
    internal class FormBrwsrACLMsgs : SettingsDialog
    {
        private CheckBox chkPage_Restricted_Message;
        private TextBox txtPage_Restricted_Message;
        private CheckBox chkDomain_Restricted_Message;
        private TextBox txtDomain_Restricted_Message;

        internal FormBrwsrACLMsgs()
            : base((ushort)kw_tabs.browsing_ACL_msgs, "Browsing ACL Messages")
        {
            chkPage_Restricted_Message = AddCheck("chkPage_Restricted_Message", "Display Page Restricted Message");
            txtPage_Restricted_Message = AddWide("txtPage_Restricted_Message", string.Empty, new TextBox() { Multiline = true, Height = 50 });
            chkDomain_Restricted_Message = AddCheck("chkDomain_Restricted_Message", "Display Domain Restricted Message");
            txtDomain_Restricted_Message = AddWide("txtDomain_Restricted_Message", string.Empty, new TextBox() { Multiline = true, Height = 50 });
            chkPage_Restricted_Message.CheckedChanged += new EventHandler(Restricted_Message_CheckedChanged);
            chkDomain_Restricted_Message.CheckedChanged += new EventHandler(Restricted_Message_CheckedChanged);
            btnCancel.Click += new EventHandler(btnCancel_Click);
        } // end constructor

        internal void LoadMessages()
        {
            SubMain.Settings.Populate_Form_Data(Tab, this);
            Restricted_Message_CheckedChanged(null, EventArgs.Empty);
        } // end LoadMessages

        internal string SaveMessages()
        {
            return SubMain.Settings.Save_Form_Data(Tab, this);
        } // end SaveMessages

        /// <summary>
        /// FormACLView loads the messages, so opening the dialog keeps what was typed before.
        /// </summary>
        protected override void PopulateSettings()
        {
        } // end PopulateSettings

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        } // end btnOK_Click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            LoadMessages();
        } // end btnCancel_Click

        private void Restricted_Message_CheckedChanged(object sender, EventArgs e)
        {
            txtPage_Restricted_Message.Enabled = chkPage_Restricted_Message.Checked;
            txtDomain_Restricted_Message.Enabled = chkDomain_Restricted_Message.Checked;
        } // end Restricted_Message_CheckedChanged
    } // end class FormBrwsrACLMsgs
} // end namespace KW_ConfigTools
