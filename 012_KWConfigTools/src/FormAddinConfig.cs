using System;
using System.Windows.Forms;
using KW_ConfigTools.AddonConfig;

namespace KW_ConfigTools
{
    /// <summary>
    /// Shows an add-in's configuration control: PopulateFields on load, AcceptChanges on OK (the
    /// dialog stays open while it refuses), CancelChanges on Cancel.
    /// </summary>
    internal class FormAddinConfig : Form
    {
        private ConfigurationControlBase ctrlConfig;
        private Button btnOK;
        private Button btnCancel;

        internal FormAddinConfig(ConfigurationControlBase ConfigControl)
        {
            ctrlConfig = ConfigControl;
            ctrlConfig.Location = new System.Drawing.Point(4, 4);
            btnOK = new Button() { Name = "btnOK", Text = "OK" };
            btnCancel = new Button() { Name = "btnCancel", Text = "Cancel" };
            // The buttons are right-aligned under the control; 156 is two 75-pixel buttons and a
            // 6-pixel gap.
            btnOK.SetBounds(ctrlConfig.Right - 156, ctrlConfig.Bottom + 6, 75, 23);
            btnCancel.SetBounds(ctrlConfig.Right - 75, ctrlConfig.Bottom + 6, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { ctrlConfig, btnOK, btnCancel });
            // This leaves a 4-pixel margin to the right, matching the control's left offset, and 6
            // pixels under the buttons.
            ClientSize = new System.Drawing.Size(ctrlConfig.Right + 4, btnOK.Bottom + 6);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The caption comes from the add-in control's own Text.
            Text = ctrlConfig.Text;
            Load += new EventHandler(FormAddinConfig_Load);
        } // end constructor

        private void FormAddinConfig_Load(object sender, EventArgs e)
        {
            ctrlConfig.PopulateFields();
        } // end FormAddinConfig_Load

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool dirty;
            // A refusal keeps the dialog open so the entries can be corrected.
            if (!ctrlConfig.AcceptChanges(out dirty))
                return;
            // The flag is only ever set here, never cleared, so changes made earlier stay marked
            // for saving.
            if (dirty)
                SubMain.Dirty_Config = true;
            DialogResult = DialogResult.OK;
            Close();
        } // end btnOK_Click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ctrlConfig.CancelChanges();
            DialogResult = DialogResult.Cancel;
            Close();
        } // end btnCancel_Click
    } // end class FormAddinConfig
} // end namespace KW_ConfigTools
