/*
 * Shows a fixed tool-window dialog for the config tool's own preferences: where settings load from
 * at start, where they save to on exit, multi-settings mode, the XML signature option and a
 * password. On load it fills the controls from SubMain.Settings through Populate_Form_Data and
 * then syncs which controls are enabled, while form_loading keeps the combo handlers from opening
 * dialogs. Picking an entry in either combo fills a read-only path box from a registry chooser
 * form, a file dialog or a fixed value. A cancelled file dialog puts back the stored default. OK
 * writes the controls back through Save_Form_Data and Save_Settings and refreshes
 * SubMain.multi_mode, and any validation error text keeps the dialog open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace KW_ConfigTools
{
internal class FormConfigPrefs : System.Windows.Forms.Form
{
    /// <summary>
    /// True from construction until the end of FormConfigPrefs_Load, so combo changes made by
    /// Populate_Form_Data only set values and do not open the registry or file dialogs.
    /// </summary>
    private bool form_loading = true;
    /// <summary>
    /// Set only by selectFile_FileOk. The load combo handler clears it before ShowDialog and reads
    /// it afterwards, because FileOk is raised only when the user confirms a file, not on cancel.
    /// </summary>
    private bool selectFile_ok;
    /// <summary>
    /// Same handshake as selectFile_ok, but for the save file dialog and the save combo.
    /// </summary>
    private bool saveFile_ok;
    /// <summary>
    /// Holds whichever registry chooser form a combo handler last opened modally.
    /// </summary>
    private System.Windows.Forms.Form Reg_Select;
    private System.Windows.Forms.Button btnConfig_Prefs_OK;
    private System.Windows.Forms.Button btnConfig_Prefs_Cancel;
    private System.Windows.Forms.CheckBox chkLoad_Settings_Message;
    private System.Windows.Forms.CheckBox chkSave_Exit_Message;
    private System.Windows.Forms.ComboBox comboLoad_Config;
    private System.Windows.Forms.Label lblLoad_Config;
    private System.Windows.Forms.Label lblSave_Config;
    private System.Windows.Forms.ComboBox comboSave_Config;
    private System.Windows.Forms.TextBox txtLoad_Config_Path;
    private System.Windows.Forms.Label lblLoad_Config_Path;
    private System.Windows.Forms.TextBox txtSave_Config_Path;
    private System.Windows.Forms.Label lblSave_Config_Path;
    private System.Windows.Forms.CheckBox chkMulti_Settings_Mode;
    internal System.Windows.Forms.OpenFileDialog selectFile;
    private System.Windows.Forms.SaveFileDialog saveFile;
    private System.Windows.Forms.CheckBox chkUse_Config_Pass;
    private System.Windows.Forms.TextBox txtConfig_Pass;
    private System.Windows.Forms.Label lblConfig_Pass;
    private System.Windows.Forms.Label lblConfirm_Pass;
    private System.Windows.Forms.TextBox txtConfirm_Pass;
    private System.Windows.Forms.Label lblCurr_Config_Pass;
    private System.Windows.Forms.Label lblOld_Config_Pass;
    private System.Windows.Forms.TextBox txtOld_Config_Pass;
    private System.Windows.Forms.Label lblDefault_Password;
    private System.Windows.Forms.ContextMenu contextHelp;
    private System.Windows.Forms.MenuItem contextHelp_Help;
    private System.Windows.Forms.CheckBox chkNoXMLGuid;

    /// <summary>
    /// Designer container, released in Dispose when it is not null.
    /// </summary>
    private System.ComponentModel.Container components = null;

    internal FormConfigPrefs()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }
        

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Child components are released only on an explicit Dispose call, not on the finalizer
        // path.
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigPrefs));
        this.btnConfig_Prefs_OK = new System.Windows.Forms.Button();
        this.btnConfig_Prefs_Cancel = new System.Windows.Forms.Button();
        this.chkLoad_Settings_Message = new System.Windows.Forms.CheckBox();
        this.chkSave_Exit_Message = new System.Windows.Forms.CheckBox();
        this.comboLoad_Config = new System.Windows.Forms.ComboBox();
        this.lblLoad_Config = new System.Windows.Forms.Label();
        this.lblSave_Config = new System.Windows.Forms.Label();
        this.comboSave_Config = new System.Windows.Forms.ComboBox();
        this.txtLoad_Config_Path = new System.Windows.Forms.TextBox();
        this.lblLoad_Config_Path = new System.Windows.Forms.Label();
        this.txtSave_Config_Path = new System.Windows.Forms.TextBox();
        this.lblSave_Config_Path = new System.Windows.Forms.Label();
        this.chkMulti_Settings_Mode = new System.Windows.Forms.CheckBox();
        this.selectFile = new System.Windows.Forms.OpenFileDialog();
        this.saveFile = new System.Windows.Forms.SaveFileDialog();
        this.chkUse_Config_Pass = new System.Windows.Forms.CheckBox();
        this.txtConfig_Pass = new System.Windows.Forms.TextBox();
        this.lblConfig_Pass = new System.Windows.Forms.Label();
        this.lblConfirm_Pass = new System.Windows.Forms.Label();
        this.txtConfirm_Pass = new System.Windows.Forms.TextBox();
        this.lblCurr_Config_Pass = new System.Windows.Forms.Label();
        this.lblOld_Config_Pass = new System.Windows.Forms.Label();
        this.txtOld_Config_Pass = new System.Windows.Forms.TextBox();
        this.lblDefault_Password = new System.Windows.Forms.Label();
        this.contextHelp = new System.Windows.Forms.ContextMenu();
        this.contextHelp_Help = new System.Windows.Forms.MenuItem();
        this.chkNoXMLGuid = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        //
        // btnConfig_Prefs_OK
        //
        this.btnConfig_Prefs_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnConfig_Prefs_OK.Location = new System.Drawing.Point(195, 365);
        this.btnConfig_Prefs_OK.Name = "btnConfig_Prefs_OK";
        this.btnConfig_Prefs_OK.Size = new System.Drawing.Size(75, 23);
        this.btnConfig_Prefs_OK.TabIndex = 10;
        this.btnConfig_Prefs_OK.Text = "OK";
        this.btnConfig_Prefs_OK.Click += new System.EventHandler (this.btnConfig_Prefs_OK_Click);
        //
        // btnConfig_Prefs_Cancel
        //
        this.btnConfig_Prefs_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnConfig_Prefs_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnConfig_Prefs_Cancel.Location = new System.Drawing.Point(283, 365);
        this.btnConfig_Prefs_Cancel.Name = "btnConfig_Prefs_Cancel";
        this.btnConfig_Prefs_Cancel.Size = new System.Drawing.Size(75, 23);
        this.btnConfig_Prefs_Cancel.TabIndex = 11;
        this.btnConfig_Prefs_Cancel.Text = "Cancel";
        this.btnConfig_Prefs_Cancel.Click += new System.EventHandler (this.btnConfig_Prefs_Cancel_Click);
        //
        // chkLoad_Settings_Message
        //
        this.chkLoad_Settings_Message.Font = new System.Drawing.Font("Arial", 9.75F);
        this.chkLoad_Settings_Message.Location = new System.Drawing.Point(24, 24);
        this.chkLoad_Settings_Message.Name = "chkLoad_Settings_Message";
        this.chkLoad_Settings_Message.Size = new System.Drawing.Size(264, 24);
        this.chkLoad_Settings_Message.TabIndex = 0;
        this.chkLoad_Settings_Message.Text = "Show \"Load Settings on Start\" Message";
        this.chkLoad_Settings_Message.CheckedChanged += new System.EventHandler (this.chkLoad_Settings_Message_CheckedChanged);
        //
        // chkSave_Exit_Message
        //
        this.chkSave_Exit_Message.Font = new System.Drawing.Font("Arial", 9.75F);
        this.chkSave_Exit_Message.Location = new System.Drawing.Point(24, 128);
        this.chkSave_Exit_Message.Name = "chkSave_Exit_Message";
        this.chkSave_Exit_Message.Size = new System.Drawing.Size(251, 24);
        this.chkSave_Exit_Message.TabIndex = 2;
        this.chkSave_Exit_Message.Text = "Show \"Save Before Exiting\" Message";
        this.chkSave_Exit_Message.CheckedChanged += new System.EventHandler (this.chkSave_Exit_Message_CheckedChanged);
        //
        // comboLoad_Config
        //
        this.comboLoad_Config.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboLoad_Config.Items.AddRange(new object[] {
            "Default Configuration",
            "Local Settings",
            "Settings File"});
        this.comboLoad_Config.Location = new System.Drawing.Point(232, 56);
        this.comboLoad_Config.Name = "comboLoad_Config";
        this.comboLoad_Config.Size = new System.Drawing.Size(128, 21);
        this.comboLoad_Config.TabIndex = 1;
        this.comboLoad_Config.SelectedIndexChanged += new System.EventHandler (this.comboLoad_Config_SelectedIndexChanged);
        //
        // lblLoad_Config
        //
        this.lblLoad_Config.AutoSize = true;
        this.lblLoad_Config.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblLoad_Config.Location = new System.Drawing.Point(24, 56);
        this.lblLoad_Config.Name = "lblLoad_Config";
        this.lblLoad_Config.Size = new System.Drawing.Size(209, 16);
        this.lblLoad_Config.TabIndex = 6;
        this.lblLoad_Config.Text = "Automatically Load Settings From:";
        this.lblLoad_Config.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        //
        // lblSave_Config
        //
        this.lblSave_Config.AutoSize = true;
        this.lblSave_Config.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblSave_Config.Location = new System.Drawing.Point(24, 160);
        this.lblSave_Config.Name = "lblSave_Config";
        this.lblSave_Config.Size = new System.Drawing.Size(193, 16);
        this.lblSave_Config.TabIndex = 8;
        this.lblSave_Config.Text = "Automatically Save Settings To:";
        this.lblSave_Config.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        //
        // comboSave_Config
        //
        this.comboSave_Config.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboSave_Config.Items.AddRange(new object[] {
            "(Don't Save)",
            "Local Settings",
            "Settings File"});
        this.comboSave_Config.Location = new System.Drawing.Point(232, 160);
        this.comboSave_Config.Name = "comboSave_Config";
        this.comboSave_Config.Size = new System.Drawing.Size(128, 21);
        this.comboSave_Config.TabIndex = 3;
        this.comboSave_Config.SelectedIndexChanged += new System.EventHandler (this.comboSave_Config_SelectedIndexChanged);
        //
        // txtLoad_Config_Path
        //
        this.txtLoad_Config_Path.Location = new System.Drawing.Point(144, 88);
        this.txtLoad_Config_Path.Name = "txtLoad_Config_Path";
        this.txtLoad_Config_Path.ReadOnly = true;
        this.txtLoad_Config_Path.Size = new System.Drawing.Size(216, 20);
        this.txtLoad_Config_Path.TabIndex = 9999;
        this.txtLoad_Config_Path.TabStop = false;
        //
        // lblLoad_Config_Path
        //
        this.lblLoad_Config_Path.AutoSize = true;
        this.lblLoad_Config_Path.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblLoad_Config_Path.Location = new System.Drawing.Point(24, 88);
        this.lblLoad_Config_Path.Name = "lblLoad_Config_Path";
        this.lblLoad_Config_Path.Size = new System.Drawing.Size(123, 16);
        this.lblLoad_Config_Path.TabIndex = 10;
        this.lblLoad_Config_Path.Text = "Settings Load Path:";
        this.lblLoad_Config_Path.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        //
        // txtSave_Config_Path
        //
        this.txtSave_Config_Path.Location = new System.Drawing.Point(144, 192);
        this.txtSave_Config_Path.Name = "txtSave_Config_Path";
        this.txtSave_Config_Path.ReadOnly = true;
        this.txtSave_Config_Path.Size = new System.Drawing.Size(216, 20);
        this.txtSave_Config_Path.TabIndex = 9999;
        this.txtSave_Config_Path.TabStop = false;
        //
        // lblSave_Config_Path
        //
        this.lblSave_Config_Path.AutoSize = true;
        this.lblSave_Config_Path.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblSave_Config_Path.Location = new System.Drawing.Point(24, 192);
        this.lblSave_Config_Path.Name = "lblSave_Config_Path";
        this.lblSave_Config_Path.Size = new System.Drawing.Size(123, 16);
        this.lblSave_Config_Path.TabIndex = 12;
        this.lblSave_Config_Path.Text = "Settings Save Path:";
        this.lblSave_Config_Path.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        // 
        // chkMulti_Settings_Mode
        // 
        this.chkMulti_Settings_Mode.Font = new System.Drawing.Font("Arial", 9.75F);
        this.chkMulti_Settings_Mode.Location = new System.Drawing.Point(27, 240);
        this.chkMulti_Settings_Mode.Name = "chkMulti_Settings_Mode";
        this.chkMulti_Settings_Mode.Size = new System.Drawing.Size(192, 24);
        this.chkMulti_Settings_Mode.TabIndex = 4;
        this.chkMulti_Settings_Mode.Text = "Enable Multi-Settings Mode";
        this.chkMulti_Settings_Mode.CheckedChanged += new System.EventHandler (this.chkMulti_Settings_Mode_CheckedChanged);
        // 
        // selectFile
        // 
        this.selectFile.DefaultExt = "xml";
        this.selectFile.Filter = "XML files (*.xml)|*.xml";
        this.selectFile.InitialDirectory = "C:\\";
        this.selectFile.Title = "Choose a Settings File";
        this.selectFile.FileOk += new System.ComponentModel.CancelEventHandler (this.selectFile_FileOk);
        // 
        // saveFile
        // 
        this.saveFile.DefaultExt = "xml";
        this.saveFile.Filter = "XML files (*.xml)|*.xml";
        this.saveFile.InitialDirectory = "C:\\";
        this.saveFile.Title = "Choose a Settings File";
        this.saveFile.FileOk += new System.ComponentModel.CancelEventHandler (this.saveFile_FileOk);
        // 
        // chkUse_Config_Pass
        // 
        this.chkUse_Config_Pass.Font = new System.Drawing.Font("Arial", 9.75F);
        this.chkUse_Config_Pass.Location = new System.Drawing.Point(27, 263);
        this.chkUse_Config_Pass.Name = "chkUse_Config_Pass";
        this.chkUse_Config_Pass.Size = new System.Drawing.Size(208, 24);
        this.chkUse_Config_Pass.TabIndex = 5;
        this.chkUse_Config_Pass.Text = "Password Protect Config Tool";
        this.chkUse_Config_Pass.CheckedChanged += new System.EventHandler (this.chkUse_Config_Pass_CheckedChanged);
        // 
        // txtConfig_Pass
        // 
        this.txtConfig_Pass.Enabled = false;
        this.txtConfig_Pass.Location = new System.Drawing.Point(125, 311);
        this.txtConfig_Pass.Name = "txtConfig_Pass";
        this.txtConfig_Pass.PasswordChar = '*';
        this.txtConfig_Pass.Size = new System.Drawing.Size(120, 20);
        this.txtConfig_Pass.TabIndex = 7;
        // 
        // lblConfig_Pass
        // 
        this.lblConfig_Pass.AutoSize = true;
        this.lblConfig_Pass.Enabled = false;
        this.lblConfig_Pass.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblConfig_Pass.Location = new System.Drawing.Point(27, 311);
        this.lblConfig_Pass.Name = "lblConfig_Pass";
        this.lblConfig_Pass.Size = new System.Drawing.Size(98, 16);
        this.lblConfig_Pass.TabIndex = 10002;
        this.lblConfig_Pass.Text = "New Password:";
        this.lblConfig_Pass.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        // 
        // lblConfirm_Pass
        // 
        this.lblConfirm_Pass.AutoSize = true;
        this.lblConfirm_Pass.Enabled = false;
        this.lblConfirm_Pass.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblConfirm_Pass.Location = new System.Drawing.Point(70, 335);
        this.lblConfirm_Pass.Name = "lblConfirm_Pass";
        this.lblConfirm_Pass.Size = new System.Drawing.Size(56, 16);
        this.lblConfirm_Pass.TabIndex = 10003;
        this.lblConfirm_Pass.Text = "Confirm:";
        this.lblConfirm_Pass.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        // 
        // txtConfirm_Pass
        // 
        this.txtConfirm_Pass.Enabled = false;
        this.txtConfirm_Pass.Location = new System.Drawing.Point(125, 335);
        this.txtConfirm_Pass.Name = "txtConfirm_Pass";
        this.txtConfirm_Pass.PasswordChar = '*';
        this.txtConfirm_Pass.Size = new System.Drawing.Size(120, 20);
        this.txtConfirm_Pass.TabIndex = 8;
        // 
        // lblCurr_Config_Pass
        // 
        this.lblCurr_Config_Pass.Location = new System.Drawing.Point(251, 311);
        this.lblCurr_Config_Pass.Name = "lblCurr_Config_Pass";
        this.lblCurr_Config_Pass.Size = new System.Drawing.Size(72, 16);
        this.lblCurr_Config_Pass.TabIndex = 10004;
        this.lblCurr_Config_Pass.Text = "<password>";
        this.lblCurr_Config_Pass.Visible = false;
        // 
        // lblOld_Config_Pass
        // 
        this.lblOld_Config_Pass.AutoSize = true;
        this.lblOld_Config_Pass.Enabled = false;
        this.lblOld_Config_Pass.Font = new System.Drawing.Font("Arial", 9.75F);
        this.lblOld_Config_Pass.Location = new System.Drawing.Point(33, 287);
        this.lblOld_Config_Pass.Name = "lblOld_Config_Pass";
        this.lblOld_Config_Pass.Size = new System.Drawing.Size(93, 16);
        this.lblOld_Config_Pass.TabIndex = 10005;
        this.lblOld_Config_Pass.Text = "Old Password:";
        this.lblOld_Config_Pass.TextAlign = System.Drawing.ContentAlignment.BottomRight;
        // 
        // txtOld_Config_Pass
        // 
        this.txtOld_Config_Pass.Enabled = false;
        this.txtOld_Config_Pass.Location = new System.Drawing.Point(125, 287);
        this.txtOld_Config_Pass.Name = "txtOld_Config_Pass";
        this.txtOld_Config_Pass.PasswordChar = '*';
        this.txtOld_Config_Pass.Size = new System.Drawing.Size(120, 20);
        this.txtOld_Config_Pass.TabIndex = 6;
        // 
        // lblDefault_Password
        // 
        this.lblDefault_Password.AutoSize = true;
        this.lblDefault_Password.Enabled = false;
        this.lblDefault_Password.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblDefault_Password.Location = new System.Drawing.Point(251, 287);
        this.lblDefault_Password.Name = "lblDefault_Password";
        this.lblDefault_Password.Size = new System.Drawing.Size(92, 16);
        this.lblDefault_Password.TabIndex = 10007;
        this.lblDefault_Password.Text = "(Default: 3523)";
        this.lblDefault_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // contextHelp
        // 
        this.contextHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.contextHelp_Help});
        // 
        // contextHelp_Help
        // 
        this.contextHelp_Help.Index = 0;
        this.contextHelp_Help.Text = "Help...";
        this.contextHelp_Help.Click += new System.EventHandler (this.contextHelp_Help_Click);
        //
        // chkNoXMLGuid
        //
        this.chkNoXMLGuid.Font = new System.Drawing.Font("Arial", 9.75F);
        this.chkNoXMLGuid.Location = new System.Drawing.Point(27, 218);
        this.chkNoXMLGuid.Name = "chkNoXMLGuid";
        this.chkNoXMLGuid.Size = new System.Drawing.Size(218, 24);
        this.chkNoXMLGuid.TabIndex = 4;
        this.chkNoXMLGuid.Text = "Disable Unique XML Signatures";
        this.chkNoXMLGuid.CheckedChanged += new System.EventHandler (this.chkMulti_Settings_Mode_CheckedChanged);
        // 
        // FormConfigPrefs
        // 
        this.AcceptButton = this.btnConfig_Prefs_OK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.btnConfig_Prefs_Cancel;
        this.ClientSize = new System.Drawing.Size(378, 392);
        this.ContextMenu = this.contextHelp;
        this.Controls.Add(this.lblDefault_Password);
        this.Controls.Add(this.txtOld_Config_Pass);
        this.Controls.Add(this.lblOld_Config_Pass);
        this.Controls.Add(this.txtConfirm_Pass);
        this.Controls.Add(this.lblConfirm_Pass);
        this.Controls.Add(this.lblConfig_Pass);
        this.Controls.Add(this.txtConfig_Pass);
        this.Controls.Add(this.txtSave_Config_Path);
        this.Controls.Add(this.lblSave_Config_Path);
        this.Controls.Add(this.txtLoad_Config_Path);
        this.Controls.Add(this.lblLoad_Config_Path);
        this.Controls.Add(this.lblSave_Config);
        this.Controls.Add(this.lblLoad_Config);
        this.Controls.Add(this.comboLoad_Config);
        this.Controls.Add(this.lblCurr_Config_Pass);
        this.Controls.Add(this.chkUse_Config_Pass);
        this.Controls.Add(this.chkNoXMLGuid);
        this.Controls.Add(this.chkMulti_Settings_Mode);
        this.Controls.Add(this.comboSave_Config);
        this.Controls.Add(this.chkSave_Exit_Message);
        this.Controls.Add(this.chkLoad_Settings_Message);
        this.Controls.Add(this.btnConfig_Prefs_Cancel);
        this.Controls.Add(this.btnConfig_Prefs_OK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "FormConfigPrefs";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Load += new System.EventHandler (this.FormConfigPrefs_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Save_Form_Data returns an empty string when every control on this tab holds a valid value.
    /// Otherwise it returns a list of the bad items, which is shown in a message box while the
    /// dialog stays open.
    /// </summary>
    private void btnConfig_Prefs_OK_Click(object sender, System.EventArgs e)
    {
        // Save form data & check
        string error_report = SubMain.Settings.Save_Form_Data((int)kw_tabs.config_prefs, null);
            
        if (error_report == "")
        {
            // Settings are written only after a clean validation, passing the tab's enum name as
            // text.
            SubMain.Settings.Save_Settings (true, SubMain.reg_location, kw_tabs.config_prefs.ToString());
                
            // Read & store settings
            DataRow[] dr;
            // Reads back the stored multi-settings value so that SubMain.multi_mode matches what
            // was just saved. Exactly one non-deprecated row must match, and zero or duplicate
            // rows raise KWConfigException.
            dr = SubMain.Settings.KwSettings.Select("registry_value_name = 'Multi_Settings_Mode' AND registry_key_path = 'ConfigTool' AND is_depricated = false");
            if (dr.Length == 1)
            {
                // int.Parse throws if the stored value is not an integer string; for example "1"
                // gives 1.
                SubMain.multi_mode = int.Parse (dr[0]["current_value"].ToString());
            }
            else
            {
                throw new KWConfigException("Assert Failed in FormConfigPrefs.cs!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_value_name = 'Multi_Settings_Mode' AND registry_key_path = 'ConfigTool'\r\nNumber of rows returned:\r\n" + dr.Length.ToString () );
            }
            // The form closes only here, so a validation error or a thrown exception leaves it
            // open.
            this.Close();
        }
        else
        {
            MessageBox.Show("The following items have invalid settings:\r\n" + 
                error_report, "Errors on Tab", 
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    /// <summary>
    /// Closes without saving. The button also carries DialogResult.Cancel and is the form's
    /// CancelButton, so Escape does the same.
    /// </summary>
    private void btnConfig_Prefs_Cancel_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// The automatic-load label, combo and path box are enabled only while the load message box is
    /// unchecked.
    /// </summary>
    private void chkLoad_Settings_Message_CheckedChanged(object sender, System.EventArgs e)
    {
        this.lblLoad_Config.Enabled = ! (this.chkLoad_Settings_Message.Checked);
        this.comboLoad_Config.Enabled = ! (this.chkLoad_Settings_Message.Checked);
        this.lblLoad_Config_Path.Enabled = ! (this.chkLoad_Settings_Message.Checked);
        this.txtLoad_Config_Path.Enabled = ! (this.chkLoad_Settings_Message.Checked);
    }
    
    /// <summary>
    /// Same rule for the save controls: they are enabled only while the exit message box is
    /// unchecked.
    /// </summary>
    private void chkSave_Exit_Message_CheckedChanged(object sender, System.EventArgs e)
    {
        this.lblSave_Config.Enabled = ! (this.chkSave_Exit_Message.Checked);
        this.comboSave_Config.Enabled = ! (this.chkSave_Exit_Message.Checked);
        this.lblSave_Config_Path.Enabled = ! (this.chkSave_Exit_Message.Checked);
        this.txtSave_Config_Path.Enabled = ! (this.chkSave_Exit_Message.Checked);
    }
    
    private void FormConfigPrefs_Load(object sender, System.EventArgs e)
    {
        // Removes the Help item added in InitializeComponent, so the form's context menu is empty
        // while it is shown.
        contextHelp.MenuItems.Clear();
        
        SubMain.Settings.Populate_Form_Data((int)kw_tabs.config_prefs, null);
            
        // These handlers are called directly because CheckedChanged fires only when a value
        // changes. A box left at its designer default by Populate_Form_Data would otherwise keep
        // enabled states that do not match it.
        chkLoad_Settings_Message_CheckedChanged(null, null);
        chkSave_Exit_Message_CheckedChanged(null, null);
        chkUse_Config_Pass_CheckedChanged(null, null);
            
        // From here on, combo changes count as user choices and may open dialogs.
        form_loading = false;
    }
    
    /// <summary>
    /// Acts only on user changes after load. Index 0 (Default Configuration) clears the path. Index
    /// 1 (Local Settings) runs the registry chooser and shows SubMain.default_load in
    /// multi-settings mode, and shows a fixed value otherwise. Index 2 (Settings File) opens the
    /// file dialog.
    /// </summary>
    private void comboLoad_Config_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (! form_loading)
        {
            switch (this.comboLoad_Config.SelectedIndex)
            {
                case 0:
                    this.txtLoad_Config_Path.Text = "";
                    break;
                case 1:
                    if (this.chkMulti_Settings_Mode.Checked)
                    {
                        this.Reg_Select = new FormSelectRegistry();
                        this.Reg_Select.ShowDialog (this);
                        this.txtLoad_Config_Path.Text = SubMain.default_load;
                    }
                    else
                    {
                        this.txtLoad_Config_Path.Text = "DormeRo";
                    }
                    break;
                case 2:
                    this.selectFile_ok = false;
                    // Seeding FileName with SubMain.last_xml_file opens the dialog at the last
                    // used file, and a confirmed choice becomes the new last_xml_file.
                    this.selectFile.FileName = SubMain.last_xml_file;
                    this.selectFile.ShowDialog (this);
                    if (selectFile_ok)
                    {
                        this.txtLoad_Config_Path.Text = this.selectFile.FileName;
                        SubMain.last_xml_file = this.selectFile.FileName;
                    }
                    else
                    {
                        // restore default value as cancel was pressed
                        DataRow[] dr;
                        // On cancel, the combo index and path are restored from the stored
                        // Default_Config and Default_Config_XMLPath rows. Each query must match
                        // exactly one row, or KWConfigException is thrown.
                        dr = SubMain.Settings.KwSettings.Select ("registry_value_name = 'Default_Config' AND registry_key_path = 'ConfigTool' AND is_depricated = false");
                        if (dr.Length == 1)
                        {
                            // Assigning a different index raises this handler again; for example,
                            // a stored 0 clears the path. The path is written after this, so the
                            // stored path replaces whatever that nested call set. If the stored
                            // index is already 2, no event fires.
                            this.comboLoad_Config.SelectedIndex = int.Parse (dr[0]["current_value"].ToString());
                        }
                        else
                        {
                            throw new KWConfigException("Assert Failed in FormConfigPrefs.cs!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_value_name = 'Default_Config' AND registry_key_path = 'ConfigTool'\r\nNumber of rows returned:\r\n" + dr.Length.ToString () );
                        }
                        dr = null;
                        dr = SubMain.Settings.KwSettings.Select("registry_value_name = 'Default_Config_XMLPath' AND registry_key_path = 'ConfigTool' AND is_depricated = false");
                        if (dr.Length == 1)
                        {
                            this.txtLoad_Config_Path.Text = dr[0]["current_value"].ToString();
                        }
                        else
                        {
                            throw new KWConfigException("Assert Failed in FormConfigPrefs.cs!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_value_name = 'Default_Config_XMLPath' AND registry_key_path = 'ConfigTool'\r\nNumber of rows returned:\r\n" + dr.Length.ToString () );
                        }
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Mirror of the load combo for the save target. Index 0 (Don't Save) clears the path, 1 uses
    /// FormSaveRegistry and SubMain.default_save, and 2 uses the save file dialog.
    /// </summary>
    private void comboSave_Config_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (! form_loading)
        {
            switch (this.comboSave_Config.SelectedIndex)
            {
                case 0:
                    this.txtSave_Config_Path.Text = "";
                    break;
                case 1:
                    if (this.chkMulti_Settings_Mode.Checked)
                    {
                        this.Reg_Select = new FormSaveRegistry();
                        this.Reg_Select.ShowDialog (this);
                        this.txtSave_Config_Path.Text = SubMain.default_save;
                    }
                    else
                    {
                        this.txtSave_Config_Path.Text = "DormeRo";
                    }
                    break;
                case 2:
                    this.saveFile_ok = false;
                    this.saveFile.FileName = SubMain.last_xml_file;
                    this.saveFile.ShowDialog (this);
                    if (saveFile_ok)
                    {
                        this.txtSave_Config_Path.Text = this.saveFile.FileName;
                        SubMain.last_xml_file = this.saveFile.FileName;
                    }
                    else
                    {
                        // restore default value as cancel was pressed
                        DataRow[] dr;
                        // Cancel restores from Default_Save and Default_Save_Path, with the same
                        // one-row rule and the same re-entry on an index change as the load combo.
                        dr = SubMain.Settings.KwSettings.Select("registry_value_name = 'Default_Save' AND registry_key_path = 'ConfigTool' AND is_depricated = false");
                        if (dr.Length == 1)
                        {
                            this.comboSave_Config.SelectedIndex = int.Parse (dr[0]["current_value"].ToString());
                        }
                        else
                        {
                            throw new KWConfigException("Assert Failed in FormConfigPrefs.cs!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_value_name = 'Default_Save' AND registry_key_path = 'ConfigTool'\r\nNumber of rows returned:\r\n" + dr.Length.ToString () );
                        }
                        dr = null;
                        dr = SubMain.Settings.KwSettings.Select("registry_value_name = 'Default_Save_Path' AND registry_key_path = 'ConfigTool' AND is_depricated = false");
                        if (dr.Length == 1)
                        {
                            this.txtSave_Config_Path.Text = dr[0]["current_value"].ToString();
                        }
                        else
                        {
                            throw new KWConfigException("Assert Failed in FormConfigPrefs.cs!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_value_name = 'Default_Save_Path' AND registry_key_path = 'ConfigTool'\r\nNumber of rows returned:\r\n" + dr.Length.ToString () );
                        }
                    }
                    break;
            }
        }     
    }
    
    /// <summary>
    /// Shared by chkMulti_Settings_Mode and chkNoXMLGuid. The sender test means only unchecking
    /// multi-settings mode has an effect, and it resets the load path only, not the save path.
    /// </summary>
    private void chkMulti_Settings_Mode_CheckedChanged(object sender, System.EventArgs e)
    {
        // If multi-settings mode was disabled, set the load path to "DormeRo".
        if (sender == this.chkMulti_Settings_Mode && ! this.chkMulti_Settings_Mode.Checked)
        {
            this.txtLoad_Config_Path.Text = "DormeRo";
        }
    }
    
    /// <summary>
    /// Enables the seven password labels and boxes together with the checkbox. Load calls it so
    /// their state matches the stored value; lblCurr_Config_Pass is not touched and stays hidden.
    /// </summary>
    private void chkUse_Config_Pass_CheckedChanged(object sender, System.EventArgs e)
    {
        // Enable the password control boxes
        this.lblDefault_Password.Enabled = this.chkUse_Config_Pass.Checked;
        this.lblOld_Config_Pass.Enabled = this.chkUse_Config_Pass.Checked;
        this.txtOld_Config_Pass.Enabled = this.chkUse_Config_Pass.Checked;
        this.lblConfig_Pass.Enabled = this.chkUse_Config_Pass.Checked;
        this.txtConfig_Pass.Enabled = this.chkUse_Config_Pass.Checked;
        this.lblConfirm_Pass.Enabled = this.chkUse_Config_Pass.Checked;
        this.txtConfirm_Pass.Enabled = this.chkUse_Config_Pass.Checked;
    }

    /// <summary>
    /// FileOk is raised only for a confirmed file, so this flag shows that the dialog was not
    /// cancelled.
    /// </summary>
    private void selectFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
        this.selectFile_ok = true;
    }

    private void saveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
        this.saveFile_ok = true;
    }

    /// <summary>
    /// Opens the help page at the preferences anchor through FormMain's help helper.
    /// </summary>
    private void contextHelp_Help_Click(object sender, System.EventArgs e)
    {
        FormMain.HelpPageHelper.TryOpenHelpPage("ConfigToolsMenu.html#configprefs");
    }
}
}
