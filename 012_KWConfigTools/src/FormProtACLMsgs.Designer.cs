namespace KW_ConfigTools
{
    partial class FormProtACLMsgs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtRestricted_Message = new System.Windows.Forms.TextBox();
            this.lblRestricted_Message = new System.Windows.Forms.Label();
            this.chkRestricted_Message = new System.Windows.Forms.CheckBox();
            this.chkLogBlocked = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(252, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(333, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtRestricted_Message
            // 
            this.txtRestricted_Message.Enabled = false;
            this.txtRestricted_Message.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtRestricted_Message.Location = new System.Drawing.Point(5, 41);
            this.txtRestricted_Message.Multiline = true;
            this.txtRestricted_Message.Name = "txtRestricted_Message";
            this.txtRestricted_Message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRestricted_Message.Size = new System.Drawing.Size(401, 70);
            this.txtRestricted_Message.TabIndex = 19;
            // 
            // lblRestricted_Message
            // 
            this.lblRestricted_Message.AutoSize = true;
            this.lblRestricted_Message.Enabled = false;
            this.lblRestricted_Message.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRestricted_Message.Location = new System.Drawing.Point(2, 21);
            this.lblRestricted_Message.Name = "lblRestricted_Message";
            this.lblRestricted_Message.Size = new System.Drawing.Size(180, 16);
            this.lblRestricted_Message.TabIndex = 18;
            this.lblRestricted_Message.Text = "Protocol Restricted Message:";
            this.lblRestricted_Message.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // chkRestricted_Message
            // 
            this.chkRestricted_Message.AutoSize = true;
            this.chkRestricted_Message.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkRestricted_Message.Location = new System.Drawing.Point(5, 1);
            this.chkRestricted_Message.Name = "chkRestricted_Message";
            this.chkRestricted_Message.Size = new System.Drawing.Size(242, 20);
            this.chkRestricted_Message.TabIndex = 17;
            this.chkRestricted_Message.Text = "Display Protocol Restricted Message";
            this.chkRestricted_Message.CheckedChanged += new System.EventHandler(this.chkRestricted_Message_CheckedChanged);
            // 
            // chkLogBlocked
            // 
            this.chkLogBlocked.AutoSize = true;
            this.chkLogBlocked.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkLogBlocked.Location = new System.Drawing.Point(5, 117);
            this.chkLogBlocked.Name = "chkLogBlocked";
            this.chkLogBlocked.Size = new System.Drawing.Size(158, 20);
            this.chkLogBlocked.TabIndex = 20;
            this.chkLogBlocked.Text = "Log Blocked Protocols";
            // 
            // FormProtACLMsgs
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(411, 142);
            this.ControlBox = false;
            this.Controls.Add(this.chkLogBlocked);
            this.Controls.Add(this.txtRestricted_Message);
            this.Controls.Add(this.lblRestricted_Message);
            this.Controls.Add(this.chkRestricted_Message);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormProtACLMsgs";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "URL Protocol ACL Messages";
            this.Load += new System.EventHandler(this.FormProtACLMsgs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtRestricted_Message;
        private System.Windows.Forms.Label lblRestricted_Message;
        private System.Windows.Forms.CheckBox chkRestricted_Message;
        private System.Windows.Forms.CheckBox chkLogBlocked;
    }
}
