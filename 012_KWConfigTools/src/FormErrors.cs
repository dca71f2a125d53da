/*
 * Modal dialog that edits the "errors" tab settings, which cover redirection on error and script
 * error handling. Load replaces the $text$ placeholder in the title and fills the controls through
 * SubMain.Settings.Populate_Form_Data. It then syncs which controls are enabled with the redirect
 * checkbox. OK saves through Save_Form_Data and closes only when no invalid items are reported,
 * and Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KW_ConfigTools
{
	/// <summary>
	/// Summary description for FormErrors.
	/// </summary>
	internal class FormErrors : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpRedirect;
		private System.Windows.Forms.CheckBox chkEnable_Error_Redirect;
		private System.Windows.Forms.CheckBox chkSend_Err_Params;
		private System.Windows.Forms.Label lblRedirect_URL;
		private System.Windows.Forms.TextBox txtRedirect_URL;
		private System.Windows.Forms.GroupBox grpScripting;
		private System.Windows.Forms.CheckBox chkLog_Script_Errors;
		private System.Windows.Forms.CheckBox chkDisable_Error_Alerts;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Starts disabled and is enabled together with the other redirect controls whenever
		/// chkEnable_Error_Redirect is checked.
		/// </summary>
		private System.Windows.Forms.CheckBox chkErrorFrameNav;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Form Constructor
		internal FormErrors()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Disposition
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrors));
			this.grpRedirect = new System.Windows.Forms.GroupBox();
			this.chkErrorFrameNav = new System.Windows.Forms.CheckBox();
			this.txtRedirect_URL = new System.Windows.Forms.TextBox();
			this.lblRedirect_URL = new System.Windows.Forms.Label();
			this.chkSend_Err_Params = new System.Windows.Forms.CheckBox();
			this.chkEnable_Error_Redirect = new System.Windows.Forms.CheckBox();
			this.grpScripting = new System.Windows.Forms.GroupBox();
			this.chkLog_Script_Errors = new System.Windows.Forms.CheckBox();
			this.chkDisable_Error_Alerts = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpRedirect.SuspendLayout();
			this.grpScripting.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRedirect
			// 
			this.grpRedirect.Controls.Add(this.chkErrorFrameNav);
			this.grpRedirect.Controls.Add(this.txtRedirect_URL);
			this.grpRedirect.Controls.Add(this.lblRedirect_URL);
			this.grpRedirect.Controls.Add(this.chkSend_Err_Params);
			this.grpRedirect.Controls.Add(this.chkEnable_Error_Redirect);
			this.grpRedirect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.grpRedirect.Location = new System.Drawing.Point(8, 8);
			this.grpRedirect.Name = "grpRedirect";
			this.grpRedirect.Size = new System.Drawing.Size(504, 96);
			this.grpRedirect.TabIndex = 0;
			this.grpRedirect.TabStop = false;
			this.grpRedirect.Text = "Redirection";
			// 
			// chkErrorFrameNav
			// 
			this.chkErrorFrameNav.Enabled = false;
			this.chkErrorFrameNav.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkErrorFrameNav.Location = new System.Drawing.Point(200, 40);
			this.chkErrorFrameNav.Name = "chkErrorFrameNav";
			this.chkErrorFrameNav.Size = new System.Drawing.Size(176, 24);
			this.chkErrorFrameNav.TabIndex = 3;
			this.chkErrorFrameNav.Text = "Enable Frame Navigation";
			// 
			// txtRedirect_URL
			// 
			this.txtRedirect_URL.Enabled = false;
			this.txtRedirect_URL.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtRedirect_URL.Location = new System.Drawing.Point(8, 64);
			this.txtRedirect_URL.Name = "txtRedirect_URL";
			this.txtRedirect_URL.Size = new System.Drawing.Size(488, 22);
			this.txtRedirect_URL.TabIndex = 4;
			// 
			// lblRedirect_URL
			// 
			this.lblRedirect_URL.AutoSize = true;
			this.lblRedirect_URL.Enabled = false;
			this.lblRedirect_URL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRedirect_URL.Location = new System.Drawing.Point(8, 40);
			this.lblRedirect_URL.Name = "lblRedirect_URL";
			this.lblRedirect_URL.Size = new System.Drawing.Size(106, 16);
			this.lblRedirect_URL.TabIndex = 3;
			this.lblRedirect_URL.Text = "Redirection URL:";
			this.lblRedirect_URL.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// chkSend_Err_Params
			// 
			this.chkSend_Err_Params.Enabled = false;
			this.chkSend_Err_Params.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkSend_Err_Params.Location = new System.Drawing.Point(200, 16);
			this.chkSend_Err_Params.Name = "chkSend_Err_Params";
			this.chkSend_Err_Params.Size = new System.Drawing.Size(208, 24);
			this.chkSend_Err_Params.TabIndex = 2;
			this.chkSend_Err_Params.Text = "Send Error Parameters to URL";
			// 
			// chkEnable_Error_Redirect
			// 
			this.chkEnable_Error_Redirect.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkEnable_Error_Redirect.Location = new System.Drawing.Point(8, 16);
			this.chkEnable_Error_Redirect.Name = "chkEnable_Error_Redirect";
			this.chkEnable_Error_Redirect.Size = new System.Drawing.Size(176, 24);
			this.chkEnable_Error_Redirect.TabIndex = 1;
			this.chkEnable_Error_Redirect.Text = "Enable Error Redirection";
			this.chkEnable_Error_Redirect.CheckedChanged += new System.EventHandler(this.chkEnable_Error_Redirect_CheckedChanged);
			// 
			// grpScripting
			// 
			this.grpScripting.Controls.Add(this.chkLog_Script_Errors);
			this.grpScripting.Controls.Add(this.chkDisable_Error_Alerts);
			this.grpScripting.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.grpScripting.Location = new System.Drawing.Point(9, 109);
			this.grpScripting.Name = "grpScripting";
			this.grpScripting.Size = new System.Drawing.Size(504, 43);
			this.grpScripting.TabIndex = 1;
			this.grpScripting.TabStop = false;
			this.grpScripting.Text = "Script Errors";
			// 
			// chkLog_Script_Errors
			// 
			this.chkLog_Script_Errors.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkLog_Script_Errors.Location = new System.Drawing.Point(216, 16);
			this.chkLog_Script_Errors.Name = "chkLog_Script_Errors";
			this.chkLog_Script_Errors.Size = new System.Drawing.Size(128, 24);
			this.chkLog_Script_Errors.TabIndex = 2;
			this.chkLog_Script_Errors.Text = "Log Script Errors";
			// 
			// chkDisable_Error_Alerts
			// 
			this.chkDisable_Error_Alerts.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkDisable_Error_Alerts.Location = new System.Drawing.Point(8, 16);
			this.chkDisable_Error_Alerts.Name = "chkDisable_Error_Alerts";
			this.chkDisable_Error_Alerts.Size = new System.Drawing.Size(184, 24);
			this.chkDisable_Error_Alerts.TabIndex = 1;
			this.chkDisable_Error_Alerts.Text = "Disable Script Error Alerts";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F);
			this.btnCancel.Location = new System.Drawing.Point(448, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F);
			this.btnOK.Location = new System.Drawing.Point(376, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormErrors
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(522, 194);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpScripting);
			this.Controls.Add(this.grpRedirect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormErrors";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$text$ Error Handling";
			this.Load += new System.EventHandler(this.FormErrors_Load);
			this.grpRedirect.ResumeLayout(false);
			this.grpRedirect.PerformLayout();
			this.grpScripting.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region Form Events
		private void FormErrors_Load(object sender, System.EventArgs e)
		{
			// localize name
			this.Text = this.Text.Replace("$text$", SubMain.Display_Name);

			// populate data
			SubMain.Settings.Populate_Form_Data((int)kw_tabs.errors, null);
			// CheckedChanged fires only when the value actually changes, so the handler is called
			// directly to sync the enabled states with whatever value was loaded; null arguments
			// are fine because the handler ignores them.
			chkEnable_Error_Redirect_CheckedChanged(null, null);
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// save changes
			string errs = SubMain.Settings.Save_Form_Data((int)kw_tabs.errors, null);
			// An empty string means every field was accepted; otherwise errs lists the bad items
			// and the dialog stays open so they can be corrected.
			if (errs == "") 
			{
				// close
				this.Close();
			}
			else 
			{
				// invalid settings (should never happen)
				MessageBox.Show("The following items have invalid settings:\r\n" + errs, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// btnCancel is also the form's CancelButton with DialogResult Cancel, so pressing Esc
		/// closes the dialog the same way, without saving.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// All four redirect controls follow the master checkbox; disabling them blocks editing but
		/// keeps their values, so Save_Form_Data still sees them.
		/// </summary>
		private void chkEnable_Error_Redirect_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkSend_Err_Params.Enabled = this.chkEnable_Error_Redirect.Checked;
			this.lblRedirect_URL.Enabled = this.chkEnable_Error_Redirect.Checked;
			this.txtRedirect_URL.Enabled = this.chkEnable_Error_Redirect.Checked;

			this.chkErrorFrameNav.Enabled = this.chkEnable_Error_Redirect.Checked;
		}
		#endregion
	}
}
