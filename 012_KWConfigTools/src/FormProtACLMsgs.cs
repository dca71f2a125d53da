/*
 * Dialog for editing the protocol ACL message settings: a checkbox that turns the
 * restricted-message text on or off, the message text, and a log-blocked checkbox. LoadMessages
 * and SaveMessages pass the protocol ACL messages tab id to SubMain.Settings, which fills the
 * controls or reads them back. On Load the form snapshots each control's value into its Tag. OK
 * closes and leaves the edits in the controls, while Cancel first restores the snapshot.
 */
using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    public partial class FormProtACLMsgs : Form
    {
        public FormProtACLMsgs()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // RevertSettings reads the Tag values stored in FormProtACLMsgs_Load, so it relies on
            // Load having run first.
            RevertSettings();               //  Revert back to the original settings
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        internal void LoadMessages()
        {
            SubMain.Settings.Populate_Form_Data((int)kw_tabs.protocol_ACL_msgs, null);
        }

        internal string SaveMessages()
        {
            return SubMain.Settings.Save_Form_Data((int)kw_tabs.protocol_ACL_msgs, null);
        }

        private void chkRestricted_Message_CheckedChanged(object sender, EventArgs e)
        {
            lblRestricted_Message.Enabled = txtRestricted_Message.Enabled = chkRestricted_Message.Checked;
        }

        private void FormProtACLMsgs_Load(object sender, EventArgs e)
        {
            //  Save for reverting back
            chkRestricted_Message.Tag = chkRestricted_Message.Checked;
            txtRestricted_Message.Tag = txtRestricted_Message.Text;
            chkLogBlocked.Tag = chkLogBlocked.Checked;

            // Called directly so the label and text box match the checkbox even when
            // CheckedChanged has not fired since the values were filled in.
            chkRestricted_Message_CheckedChanged(chkRestricted_Message, EventArgs.Empty);
        }

        private void RevertSettings()
        {
            // Setting Checked raises CheckedChanged when the value changes, which puts the label
            // and text box enabled state back in step.
            chkRestricted_Message.Checked = (bool)chkRestricted_Message.Tag;
            txtRestricted_Message.Text = (string)txtRestricted_Message.Tag;
            chkLogBlocked.Checked = (bool)chkLogBlocked.Tag;
        }
    }
}
