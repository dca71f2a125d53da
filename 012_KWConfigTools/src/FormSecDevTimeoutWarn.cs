/*
 * Edits the idle-timeout warning settings in a small dialog. On load, the shared settings store
 * fills the controls for the security idle-time tab. OK writes the values back and closes only
 * when no validation errors come back. Cancel closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
    public class FormSecDevTimeoutWarn : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown numTimeoutWarningSec;
        private System.Windows.Forms.Label lblTimeoutWarningSec;
        private System.Windows.Forms.TextBox txtTimeoutWarningMsg;
        private System.Windows.Forms.Label lblTimeoutWarningMsg;
        private System.Windows.Forms.CheckBox chkTimeoutWarningEnabled;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        public FormSecDevTimeoutWarn()
        {
            InitializeComponent();
        }

        private void FormSecDevTimeoutWarn_Load(object sender, EventArgs e)
        {
            SubMain.Settings.Populate_Form_Data((int)kw_tabs.security_tb_idletime, null);
        }

        /// <summary>
        /// Only an exact empty string from Save_Form_Data counts as success. Any other result,
        /// including null, keeps the dialog open and lists the returned text so the user can
        /// correct it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string err_data = null;
            err_data = SubMain.Settings.Save_Form_Data((int)kw_tabs.security_tb_idletime, null);

            if (err_data == string.Empty)
            {
                Close();
                return;
            }

            MessageBox.Show("The following items have invalid settings:\r\n" + err_data, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void chkTimeoutWarningEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts all four controls disabled. If loading sets the box checked,
            // this event enables them; a box left unchecked fires no event, so they stay off.
            lblTimeoutWarningSec.Enabled = numTimeoutWarningSec.Enabled = lblTimeoutWarningMsg.Enabled = txtTimeoutWarningMsg.Enabled = chkTimeoutWarningEnabled.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.numTimeoutWarningSec = new System.Windows.Forms.NumericUpDown();
            this.lblTimeoutWarningSec = new System.Windows.Forms.Label();
            this.txtTimeoutWarningMsg = new System.Windows.Forms.TextBox();
            this.lblTimeoutWarningMsg = new System.Windows.Forms.Label();
            this.chkTimeoutWarningEnabled = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoutWarningSec)).BeginInit();
            this.SuspendLayout();
            // 
            // numTimeoutWarningSec
            // 
            this.numTimeoutWarningSec.AutoSize = true;
            this.numTimeoutWarningSec.Enabled = false;
            this.numTimeoutWarningSec.Location = new System.Drawing.Point(330, 33);
            this.numTimeoutWarningSec.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numTimeoutWarningSec.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTimeoutWarningSec.Name = "numTimeoutWarningSec";
            this.numTimeoutWarningSec.Size = new System.Drawing.Size(48, 20);
            this.numTimeoutWarningSec.TabIndex = 13;
            this.numTimeoutWarningSec.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblTimeoutWarningSec
            // 
            this.lblTimeoutWarningSec.AutoSize = true;
            this.lblTimeoutWarningSec.Enabled = false;
            this.lblTimeoutWarningSec.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblTimeoutWarningSec.Location = new System.Drawing.Point(12, 35);
            this.lblTimeoutWarningSec.Name = "lblTimeoutWarningSec";
            this.lblTimeoutWarningSec.Size = new System.Drawing.Size(308, 16);
            this.lblTimeoutWarningSec.TabIndex = 12;
            this.lblTimeoutWarningSec.Text = "Number of seconds before timeout to display dialog:";
            this.lblTimeoutWarningSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTimeoutWarningMsg
            // 
            this.txtTimeoutWarningMsg.AcceptsReturn = true;
            this.txtTimeoutWarningMsg.Enabled = false;
            this.txtTimeoutWarningMsg.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtTimeoutWarningMsg.Location = new System.Drawing.Point(83, 59);
            this.txtTimeoutWarningMsg.Multiline = true;
            this.txtTimeoutWarningMsg.Name = "txtTimeoutWarningMsg";
            this.txtTimeoutWarningMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTimeoutWarningMsg.Size = new System.Drawing.Size(368, 64);
            this.txtTimeoutWarningMsg.TabIndex = 15;
            this.txtTimeoutWarningMsg.Text = "Your session is about to end.\r\nIf you would like to continue,\r\nplease ensure that" +
                " you are located\r\ndirectly in front of the kiosk.";
            // 
            // lblTimeoutWarningMsg
            // 
            this.lblTimeoutWarningMsg.AutoSize = true;
            this.lblTimeoutWarningMsg.Enabled = false;
            this.lblTimeoutWarningMsg.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblTimeoutWarningMsg.Location = new System.Drawing.Point(12, 59);
            this.lblTimeoutWarningMsg.Name = "lblTimeoutWarningMsg";
            this.lblTimeoutWarningMsg.Size = new System.Drawing.Size(65, 16);
            this.lblTimeoutWarningMsg.TabIndex = 14;
            this.lblTimeoutWarningMsg.Text = "Message:";
            this.lblTimeoutWarningMsg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkTimeoutWarningEnabled
            // 
            this.chkTimeoutWarningEnabled.AutoSize = true;
            this.chkTimeoutWarningEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTimeoutWarningEnabled.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkTimeoutWarningEnabled.Location = new System.Drawing.Point(11, 12);
            this.chkTimeoutWarningEnabled.Name = "chkTimeoutWarningEnabled";
            this.chkTimeoutWarningEnabled.Size = new System.Drawing.Size(239, 20);
            this.chkTimeoutWarningEnabled.TabIndex = 16;
            this.chkTimeoutWarningEnabled.Text = "Show Dialog Before Ending Session:";
            this.chkTimeoutWarningEnabled.UseVisualStyleBackColor = true;
            this.chkTimeoutWarningEnabled.CheckedChanged += new System.EventHandler(this.chkTimeoutWarningEnabled_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(413, 130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(357, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormSecDevTimeoutWarn
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(468, 161);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkTimeoutWarningEnabled);
            this.Controls.Add(this.txtTimeoutWarningMsg);
            this.Controls.Add(this.lblTimeoutWarningMsg);
            this.Controls.Add(this.numTimeoutWarningSec);
            this.Controls.Add(this.lblTimeoutWarningSec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSecDevTimeoutWarn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Security Device Timeout Warning:";
            this.Load += new System.EventHandler(this.FormSecDevTimeoutWarn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoutWarningSec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
