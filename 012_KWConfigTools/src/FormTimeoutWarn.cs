/*
 * A modal settings dialog for session timeout and warning options. On load it calls
 * SubMain.Settings.Populate_Form_Data for the timeout_warning tab, then reads the hidden
 * lblTimeoutReset_Val label to set the reset-mode combo. Each combo or counter change enables or
 * disables the controls that depend on it. OK passes the same tab id to Save_Form_Data and closes
 * only when the returned list of invalid items is empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KW_ConfigTools {
   // Form to modify the Timeout/Warning settings for the user session.
   internal class FormTimeoutWarn : System.Windows.Forms.Form {
      // Controls.
      private System.Windows.Forms.Label lblTimeoutReset;
      private System.Windows.Forms.ComboBox comboTimeoutReset;
      private System.Windows.Forms.GroupBox grpTimeoutDialog;
      private System.Windows.Forms.Label lblCaption;
      private System.Windows.Forms.TextBox txtCaption;
      private System.Windows.Forms.Label lblMessage;
      private System.Windows.Forms.Label lblNumButtons;
      private System.Windows.Forms.NumericUpDown numNumButtons;
      private System.Windows.Forms.Label lblBtn1Text;
      private System.Windows.Forms.Label lblBtn2Text;
      private System.Windows.Forms.TextBox txtBtn1Text;
      private System.Windows.Forms.TextBox txtBtn2Text;
      private System.Windows.Forms.Label lblDiagSeconds;
      private System.Windows.Forms.NumericUpDown numDiagSeconds;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOK;
      private System.Windows.Forms.GroupBox grpExtraWarning;
      private System.Windows.Forms.Label lblWarningType;
      private System.Windows.Forms.ComboBox comboWarningType;
      private System.Windows.Forms.NumericUpDown numBeepSeconds;
      private System.Windows.Forms.Label lblBeepSeconds;
      /// <summary>
      /// Hidden mirror of comboTimeoutReset holding its index plus one as text, e.g. index 2
      /// becomes "3"; the load handler subtracts one to get back the index.
      /// </summary>
      private System.Windows.Forms.Label lblTimeoutReset_Val;
      private System.Windows.Forms.TextBox txtMessage;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Only builds the controls; the title and stored values are applied later, in the Load
      /// handler.
      /// </summary>
      internal FormTimeoutWarn() {
         InitializeComponent();
      }

      /// <summary>
      /// InitializeComponent never assigns components, so it stays null here and the null check is
      /// what skips the call.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose (disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTimeoutWarn));
         this.lblTimeoutReset = new System.Windows.Forms.Label();
         this.comboTimeoutReset = new System.Windows.Forms.ComboBox();
         this.grpTimeoutDialog = new System.Windows.Forms.GroupBox();
         this.numDiagSeconds = new System.Windows.Forms.NumericUpDown();
         this.lblDiagSeconds = new System.Windows.Forms.Label();
         this.txtBtn2Text = new System.Windows.Forms.TextBox();
         this.txtBtn1Text = new System.Windows.Forms.TextBox();
         this.lblBtn2Text = new System.Windows.Forms.Label();
         this.lblBtn1Text = new System.Windows.Forms.Label();
         this.numNumButtons = new System.Windows.Forms.NumericUpDown();
         this.lblNumButtons = new System.Windows.Forms.Label();
         this.txtMessage = new System.Windows.Forms.TextBox();
         this.lblMessage = new System.Windows.Forms.Label();
         this.txtCaption = new System.Windows.Forms.TextBox();
         this.lblCaption = new System.Windows.Forms.Label();
         this.btnCancel = new System.Windows.Forms.Button();
         this.btnOK = new System.Windows.Forms.Button();
         this.grpExtraWarning = new System.Windows.Forms.GroupBox();
         this.comboWarningType = new System.Windows.Forms.ComboBox();
         this.numBeepSeconds = new System.Windows.Forms.NumericUpDown();
         this.lblBeepSeconds = new System.Windows.Forms.Label();
         this.lblWarningType = new System.Windows.Forms.Label();
         this.lblTimeoutReset_Val = new System.Windows.Forms.Label();
         this.grpTimeoutDialog.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numDiagSeconds)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numNumButtons)).BeginInit();
         this.grpExtraWarning.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numBeepSeconds)).BeginInit();
         this.SuspendLayout();
         // 
         // lblTimeoutReset
         // 
         this.lblTimeoutReset.AutoSize = true;
         this.lblTimeoutReset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblTimeoutReset.Location = new System.Drawing.Point(8, 8);
         this.lblTimeoutReset.Name = "lblTimeoutReset";
         this.lblTimeoutReset.Size = new System.Drawing.Size(229, 16);
         this.lblTimeoutReset.TabIndex = 0;
         this.lblTimeoutReset.Text = "User session timeout can be reset by:";
         this.lblTimeoutReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // comboTimeoutReset
         // 
         this.comboTimeoutReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboTimeoutReset.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.comboTimeoutReset.Items.AddRange(new object[] {
                                                               "User Input Event",
                                                               "Dialog Box Buttons",
                                                               "User Input Event or Dialog"});
         this.comboTimeoutReset.Location = new System.Drawing.Point(232, 8);
         this.comboTimeoutReset.Name = "comboTimeoutReset";
         this.comboTimeoutReset.Size = new System.Drawing.Size(208, 22);
         this.comboTimeoutReset.TabIndex = 1;
         this.comboTimeoutReset.SelectedIndexChanged += new System.EventHandler(this.comboTimeoutReset_SelectedIndexChanged);
         // 
         // grpTimeoutDialog
         // 
         this.grpTimeoutDialog.Controls.Add(this.numDiagSeconds);
         this.grpTimeoutDialog.Controls.Add(this.lblDiagSeconds);
         this.grpTimeoutDialog.Controls.Add(this.txtBtn2Text);
         this.grpTimeoutDialog.Controls.Add(this.txtBtn1Text);
         this.grpTimeoutDialog.Controls.Add(this.lblBtn2Text);
         this.grpTimeoutDialog.Controls.Add(this.lblBtn1Text);
         this.grpTimeoutDialog.Controls.Add(this.numNumButtons);
         this.grpTimeoutDialog.Controls.Add(this.lblNumButtons);
         this.grpTimeoutDialog.Controls.Add(this.txtMessage);
         this.grpTimeoutDialog.Controls.Add(this.lblMessage);
         this.grpTimeoutDialog.Controls.Add(this.txtCaption);
         this.grpTimeoutDialog.Controls.Add(this.lblCaption);
         this.grpTimeoutDialog.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.grpTimeoutDialog.Location = new System.Drawing.Point(8, 32);
         this.grpTimeoutDialog.Name = "grpTimeoutDialog";
         this.grpTimeoutDialog.Size = new System.Drawing.Size(584, 176);
         this.grpTimeoutDialog.TabIndex = 2;
         this.grpTimeoutDialog.TabStop = false;
         this.grpTimeoutDialog.Text = "Dialog Box Options";
         // 
         // numDiagSeconds
         // 
         this.numDiagSeconds.Location = new System.Drawing.Point(312, 144);
         this.numDiagSeconds.Maximum = new System.Decimal(new int[] {
                                                                       60,
                                                                       0,
                                                                       0,
                                                                       0});
         this.numDiagSeconds.Minimum = new System.Decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
         this.numDiagSeconds.Name = "numDiagSeconds";
         this.numDiagSeconds.Size = new System.Drawing.Size(48, 21);
         this.numDiagSeconds.TabIndex = 11;
         this.numDiagSeconds.Value = new System.Decimal(new int[] {
                                                                     10,
                                                                     0,
                                                                     0,
                                                                     0});
         // 
         // lblDiagSeconds
         // 
         this.lblDiagSeconds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblDiagSeconds.Location = new System.Drawing.Point(8, 144);
         this.lblDiagSeconds.Name = "lblDiagSeconds";
         this.lblDiagSeconds.Size = new System.Drawing.Size(320, 23);
         this.lblDiagSeconds.TabIndex = 10;
         this.lblDiagSeconds.Text = "Number of seconds before timeout to display dialog:";
         this.lblDiagSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtBtn2Text
         // 
         this.txtBtn2Text.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtBtn2Text.Location = new System.Drawing.Point(472, 112);
         this.txtBtn2Text.Name = "txtBtn2Text";
         this.txtBtn2Text.Size = new System.Drawing.Size(104, 22);
         this.txtBtn2Text.TabIndex = 9;
         this.txtBtn2Text.Text = "No";
         // 
         // txtBtn1Text
         // 
         this.txtBtn1Text.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtBtn1Text.Location = new System.Drawing.Point(272, 112);
         this.txtBtn1Text.Name = "txtBtn1Text";
         this.txtBtn1Text.Size = new System.Drawing.Size(104, 22);
         this.txtBtn1Text.TabIndex = 8;
         this.txtBtn1Text.Text = "Yes";
         // 
         // lblBtn2Text
         // 
         this.lblBtn2Text.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblBtn2Text.Location = new System.Drawing.Point(384, 112);
         this.lblBtn2Text.Name = "lblBtn2Text";
         this.lblBtn2Text.Size = new System.Drawing.Size(88, 23);
         this.lblBtn2Text.TabIndex = 7;
         this.lblBtn2Text.Text = "Button 2 Text:";
         this.lblBtn2Text.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblBtn1Text
         // 
         this.lblBtn1Text.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblBtn1Text.Location = new System.Drawing.Point(184, 112);
         this.lblBtn1Text.Name = "lblBtn1Text";
         this.lblBtn1Text.Size = new System.Drawing.Size(88, 23);
         this.lblBtn1Text.TabIndex = 6;
         this.lblBtn1Text.Text = "Button 1 Text:";
         this.lblBtn1Text.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // numNumButtons
         // 
         this.numNumButtons.Location = new System.Drawing.Point(124, 112);
         this.numNumButtons.Maximum = new System.Decimal(new int[] {
                                                                      2,
                                                                      0,
                                                                      0,
                                                                      0});
         this.numNumButtons.Name = "numNumButtons";
         this.numNumButtons.Size = new System.Drawing.Size(40, 21);
         this.numNumButtons.TabIndex = 5;
         this.numNumButtons.ValueChanged += new System.EventHandler(this.numNumButtons_ValueChanged);
         // 
         // lblNumButtons
         // 
         this.lblNumButtons.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblNumButtons.Location = new System.Drawing.Point(8, 112);
         this.lblNumButtons.Name = "lblNumButtons";
         this.lblNumButtons.Size = new System.Drawing.Size(120, 23);
         this.lblNumButtons.TabIndex = 4;
         this.lblNumButtons.Text = "Number of Buttons:";
         this.lblNumButtons.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtMessage
         // 
         this.txtMessage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtMessage.Location = new System.Drawing.Point(72, 40);
         this.txtMessage.Multiline = true;
         this.txtMessage.Name = "txtMessage";
         this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.txtMessage.Size = new System.Drawing.Size(368, 64);
         this.txtMessage.TabIndex = 3;
         this.txtMessage.Text = "The kiosk will soon reset itself.\r\nDo you wish to continue?";
         // 
         // lblMessage
         // 
         this.lblMessage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblMessage.Location = new System.Drawing.Point(8, 40);
         this.lblMessage.Name = "lblMessage";
         this.lblMessage.Size = new System.Drawing.Size(64, 18);
         this.lblMessage.TabIndex = 2;
         this.lblMessage.Text = "Message:";
         this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txtCaption
         // 
         this.txtCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.txtCaption.Location = new System.Drawing.Point(72, 16);
         this.txtCaption.Name = "txtCaption";
         this.txtCaption.Size = new System.Drawing.Size(222, 22);
         this.txtCaption.TabIndex = 1;
         this.txtCaption.Text = "Alert";
         // 
         // lblCaption
         // 
         this.lblCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblCaption.Location = new System.Drawing.Point(16, 16);
         this.lblCaption.Name = "lblCaption";
         this.lblCaption.Size = new System.Drawing.Size(56, 23);
         this.lblCaption.TabIndex = 0;
         this.lblCaption.Text = "Caption:";
         this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Location = new System.Drawing.Point(544, 296);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(48, 23);
         this.btnCancel.TabIndex = 9;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // btnOK
         // 
         this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOK.Location = new System.Drawing.Point(488, 296);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(48, 23);
         this.btnOK.TabIndex = 8;
         this.btnOK.Text = "OK";
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // grpExtraWarning
         // 
         this.grpExtraWarning.Controls.Add(this.comboWarningType);
         this.grpExtraWarning.Controls.Add(this.numBeepSeconds);
         this.grpExtraWarning.Controls.Add(this.lblBeepSeconds);
         this.grpExtraWarning.Controls.Add(this.lblWarningType);
         this.grpExtraWarning.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.grpExtraWarning.Location = new System.Drawing.Point(8, 216);
         this.grpExtraWarning.Name = "grpExtraWarning";
         this.grpExtraWarning.Size = new System.Drawing.Size(584, 72);
         this.grpExtraWarning.TabIndex = 10;
         this.grpExtraWarning.TabStop = false;
         this.grpExtraWarning.Text = "Additional Warning";
         // 
         // comboWarningType
         // 
         this.comboWarningType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboWarningType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.comboWarningType.Items.AddRange(new object[] {
                                                              "None",
                                                              "Beep Each Second"});
         this.comboWarningType.Location = new System.Drawing.Point(96, 16);
         this.comboWarningType.Name = "comboWarningType";
         this.comboWarningType.Size = new System.Drawing.Size(128, 22);
         this.comboWarningType.TabIndex = 13;
         this.comboWarningType.SelectedIndexChanged += new System.EventHandler(this.comboWarningType_SelectedIndexChanged);
         // 
         // numBeepSeconds
         // 
         this.numBeepSeconds.Location = new System.Drawing.Point(306, 40);
         this.numBeepSeconds.Maximum = new System.Decimal(new int[] {
                                                                       60,
                                                                       0,
                                                                       0,
                                                                       0});
         this.numBeepSeconds.Minimum = new System.Decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
         this.numBeepSeconds.Name = "numBeepSeconds";
         this.numBeepSeconds.Size = new System.Drawing.Size(46, 21);
         this.numBeepSeconds.TabIndex = 12;
         this.numBeepSeconds.Value = new System.Decimal(new int[] {
                                                                     5,
                                                                     0,
                                                                     0,
                                                                     0});
         // 
         // lblBeepSeconds
         // 
         this.lblBeepSeconds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblBeepSeconds.Location = new System.Drawing.Point(8, 40);
         this.lblBeepSeconds.Name = "lblBeepSeconds";
         this.lblBeepSeconds.Size = new System.Drawing.Size(312, 23);
         this.lblBeepSeconds.TabIndex = 11;
         this.lblBeepSeconds.Text = "Number of seconds before timeout to start warning:";
         this.lblBeepSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblWarningType
         // 
         this.lblWarningType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblWarningType.Location = new System.Drawing.Point(8, 16);
         this.lblWarningType.Name = "lblWarningType";
         this.lblWarningType.Size = new System.Drawing.Size(96, 23);
         this.lblWarningType.TabIndex = 5;
         this.lblWarningType.Text = "Warning Type:";
         this.lblWarningType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblTimeoutReset_Val
         // 
         this.lblTimeoutReset_Val.Location = new System.Drawing.Point(440, 8);
         this.lblTimeoutReset_Val.Name = "lblTimeoutReset_Val";
         this.lblTimeoutReset_Val.Size = new System.Drawing.Size(8, 16);
         this.lblTimeoutReset_Val.TabIndex = 11;
         this.lblTimeoutReset_Val.Text = "0";
         this.lblTimeoutReset_Val.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         this.lblTimeoutReset_Val.Visible = false;
         // 
         // FormTimeoutWarn
         // 
         this.AcceptButton = this.btnOK;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.CancelButton = this.btnCancel;
         this.ClientSize = new System.Drawing.Size(598, 322);
         this.Controls.Add(this.lblTimeoutReset_Val);
         this.Controls.Add(this.grpExtraWarning);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.grpTimeoutDialog);
         this.Controls.Add(this.comboTimeoutReset);
         this.Controls.Add(this.lblTimeoutReset);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormTimeoutWarn";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "$text$ Timeout/Warning";
         this.Load += new System.EventHandler(this.FormTimeoutWarn_Load);
         this.grpTimeoutDialog.ResumeLayout(false);
         this.grpTimeoutDialog.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numDiagSeconds)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numNumButtons)).EndInit();
         this.grpExtraWarning.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.numBeepSeconds)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      // Toggles whether options are enabled depending on selection.
      // If only a user input event resets the timeout, the dialog options are disabled.
      // Otherwise, the dialog options are enabled.
      private void comboTimeoutReset_SelectedIndexChanged(object sender, System.EventArgs e) {
         // SelectedIndex is -1 while nothing is selected, which falls to the default branch below.
         int selIndex = comboTimeoutReset.SelectedIndex;
         switch (selIndex) {
            case 0: // User Input Event
               // Disabling the group box also disables every control inside it, whatever their own
               // Enabled values.
               grpTimeoutDialog.Enabled = false;
               break;
            case 1: // Dialog Box Buttons
            case 2: // User Input Event or Dialog
               // Refresh the Number of Buttons component.
               numNumButtons.Enabled = true;
               lblNumButtons.Enabled = true;
               // Re-runs the button-count logic so the two button text fields match the current
               // count; that handler ignores both arguments.
               numNumButtons_ValueChanged(comboTimeoutReset, null);
               grpTimeoutDialog.Enabled = true;
               break;
            default:
               // Selecting index 0 raises this event again and runs case 0, so the group ends up
               // disabled and the mirror label reads "1".
               comboTimeoutReset.SelectedIndex = 0;
               break;
         }
         // Make a copy of the selection so we can view it from the outside.
         lblTimeoutReset_Val.Text = (comboTimeoutReset.SelectedIndex + 1).ToString();
      }

      // Handles the change from 0 buttons to 1 or 2 buttons.
      private void numNumButtons_ValueChanged(object sender, System.EventArgs e) {
         // The decimal Value is truncated to int; with Maximum 2 and the default Minimum of 0,
         // only 0, 1 or 2 normally reach this switch.
         switch ((int) numNumButtons.Value) {
            case 0:
               lblBtn1Text.Enabled = false;
               txtBtn1Text.Enabled = false;
               lblBtn2Text.Enabled = false;
               txtBtn2Text.Enabled = false;
               break;
            case 1:
               lblBtn1Text.Enabled = true;
               txtBtn1Text.Enabled = true;
               lblBtn2Text.Enabled = false;
               txtBtn2Text.Enabled = false;
               break;
            case 2:
               lblBtn1Text.Enabled = true;
               txtBtn1Text.Enabled = true;
               lblBtn2Text.Enabled = true;
               txtBtn2Text.Enabled = true;
               break;
            default:
               // Setting Value raises ValueChanged again, which then disables both button text
               // fields through case 0.
               numNumButtons.Value = 0;
               break;
         }
      }

      // Toggles whether extra warning options are enabled.
      // If NONE, then time to start warning goes disabled.
      // Otherwise, the numeric control is enabled.
      private void comboWarningType_SelectedIndexChanged(object sender, System.EventArgs e) {
         // Index 0 is "None" and index 1 is "Beep Each Second"; -1, meaning no selection, is sent
         // to the default branch.
         switch (comboWarningType.SelectedIndex) {
            case 0:
               lblBeepSeconds.Enabled = false;
               numBeepSeconds.Enabled = false;
               break;
            case 1:
               lblBeepSeconds.Enabled = true;
               numBeepSeconds.Enabled = true;
               break;
            default:
               // Setting the index raises this event again, so the beep-seconds controls end up
               // disabled.
               comboWarningType.SelectedIndex = 0;
               break;
         }
      }

      private void FormTimeoutWarn_Load(object sender, System.EventArgs e) {
         // I have to do this here since the Designer doesn't allow me to change a shared string after the string was defined.
         this.Text = this.Text.Replace("$text$", SubMain.Display_Name);
         // Restore settings.
         SubMain.Settings.Populate_Form_Data((int)kw_tabs.timeout_warning, null);
         // Converts the 1-based label text to a combo index, e.g. "2" selects "Dialog Box
         // Buttons"; this also runs the selection handler, which enables the matching controls.
         comboTimeoutReset.SelectedIndex = Convert.ToInt32(lblTimeoutReset_Val.Text, SubMain.NumberFormat) - 1;
      }

      private void btnOK_Click(object sender, System.EventArgs e) {
         // The returned string names the controls with invalid values; an empty string means all
         // are valid.
         string InvalidControls = SubMain.Settings.Save_Form_Data((int)kw_tabs.timeout_warning, null);
         if (InvalidControls == string.Empty) {
            // No invalid controls.
            this.Close();
         } else {
            // Let them know.
            MessageBox.Show("The following items have invalid settings:\r\n" + InvalidControls, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
      }

      private void btnCancel_Click(object sender, System.EventArgs e) {
         // Escape also comes here, since this button is the form's CancelButton; nothing is saved
         // on this path.
         this.Close();
      }
   }
}
