/*
 * Runs a modal dialog for the popup/tab mode, the popup limits and the restriction messages,
 * backed by SubMain.Settings. On Load it fills its own controls and a single FormTabSettings
 * instance it keeps, then applies the mode-driven enabled states. The mode combo decides which
 * controls can be edited, and the Tab Settings button opens the kept instance as a nested dialog.
 * OK saves the tab settings first and the popup settings second, and closes only when neither save
 * reports invalid items. Otherwise it lists those items and leaves the dialog open.
 */
namespace KW_ConfigTools
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    /*************************************************************************************************/
    /// <summary>
    /// Form for Popup/Tab settings.
    /// </summary>
    /// 
    /**************************************************************************************************/
    internal class FormPopupSettings : System.Windows.Forms.Form
    {
        #region Custom Events, Member Variables

        // ======================================================================== 

        private System.Windows.Forms.GroupBox grpPopup_Settings;
        private System.Windows.Forms.Label lblMax_Popups;
        /// <summary>
        /// Designer sets Minimum to 1 and Value to 5; Maximum is left at the NumericUpDown default
        /// of 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numMax_Popups;
        private System.Windows.Forms.Label lblMax_Popup_Depth;
        /// <summary>
        /// Designer sets Minimum to 1 and Value to 10, with the default Maximum of 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numMax_Popup_Depth;
        private System.Windows.Forms.CheckBox chkDisable_Popup_Resizing;
        private System.Windows.Forms.GroupBox grpPopup_Restriction_Messages;
        private System.Windows.Forms.CheckBox chkPopups_Disabled_Message;
        private System.Windows.Forms.Label lblPopups_Disabled_Message;
        private System.Windows.Forms.TextBox txtPopups_Disabled_Message;
        private System.Windows.Forms.TextBox txtMax_Popups_Message;
        private System.Windows.Forms.Label lblMax_Popups_Message;
        private System.Windows.Forms.CheckBox chkMax_Popups_Message;
        private System.Windows.Forms.CheckBox chkMax_Popup_Depth_Message;
        private System.Windows.Forms.Label lblMax_Popup_Depth_Message;
        private System.Windows.Forms.TextBox txtMax_Popup_Depth_Message;
        private System.Windows.Forms.Button btnPopup_Settings_OK;
        private System.Windows.Forms.Button btnPopup_Settings_Cancel;
        /// <summary>
        /// Item order matters, because the mode handler reads only SelectedIndex: 0 is Disabled, 1
        /// is Popups Only, 2 is Tabs Only and 3 is Popups and Tabs.
        /// </summary>
        private System.Windows.Forms.ComboBox comboEnable_Disable_Popups;
        private System.Windows.Forms.Label lblEnable_Disable_Popups;
        /// <summary>
        /// Assigned as the form's ContextMenu by InitializeComponent, and its items are cleared
        /// again in FormPopupSettings_Load.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextHelp;
        private System.Windows.Forms.MenuItem contextHelp_Help;
        private System.Windows.Forms.CheckBox chkAllowPopUnders;
        private System.Windows.Forms.Button btnTabSettings;

        /// <summary>The Tab Settings form.</summary>
        private FormTabSettings frmTabSetts;

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.Container components;

        // ======================================================================== 
        #endregion Custom Events, Member Variables

        #region Constructor/Dispose


        /***********************************************************************************************/
        /// <summary>
        /// Form constructor.
        /// </summary>
        /// 
        /// <remarks>
        /// The InitializeComponent() call is required for Windows Forms designer support.
        /// </remarks>
        /// 
        /***********************************************************************************************/
        internal FormPopupSettings()
        {
            InitializeComponent();
            // Created once per dialog and reused by Load, OK and the Tab Settings button, so edits
            // made in the nested dialog stay in this instance until OK saves them.
            this.frmTabSetts = new FormTabSettings();
        }


        /***********************************************************************************************/
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        /***********************************************************************************************/
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                // InitializeComponent never assigns components, so it can remain null; this check
                // keeps Dispose from throwing.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #endregion Constructor/Dispose
        #region Windows Form Designer generated code


        /***********************************************************************************************/
        /// <summary>
        /// Load up form
        /// </summary>
        /// 
        /// <remarks>Required method for Designer support - do not modify the
        /// contents of this method with the code editor.</remarks>
        /// 
        /***********************************************************************************************/
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormPopupSettings ) );
            this.grpPopup_Settings = new System.Windows.Forms.GroupBox();
            this.btnTabSettings = new System.Windows.Forms.Button();
            this.chkAllowPopUnders = new System.Windows.Forms.CheckBox();
            this.lblEnable_Disable_Popups = new System.Windows.Forms.Label();
            this.comboEnable_Disable_Popups = new System.Windows.Forms.ComboBox();
            this.btnPopup_Settings_Cancel = new System.Windows.Forms.Button();
            this.btnPopup_Settings_OK = new System.Windows.Forms.Button();
            this.grpPopup_Restriction_Messages = new System.Windows.Forms.GroupBox();
            this.txtMax_Popup_Depth_Message = new System.Windows.Forms.TextBox();
            this.lblMax_Popup_Depth_Message = new System.Windows.Forms.Label();
            this.chkMax_Popup_Depth_Message = new System.Windows.Forms.CheckBox();
            this.txtMax_Popups_Message = new System.Windows.Forms.TextBox();
            this.lblMax_Popups_Message = new System.Windows.Forms.Label();
            this.chkMax_Popups_Message = new System.Windows.Forms.CheckBox();
            this.txtPopups_Disabled_Message = new System.Windows.Forms.TextBox();
            this.lblPopups_Disabled_Message = new System.Windows.Forms.Label();
            this.chkPopups_Disabled_Message = new System.Windows.Forms.CheckBox();
            this.chkDisable_Popup_Resizing = new System.Windows.Forms.CheckBox();
            this.numMax_Popup_Depth = new System.Windows.Forms.NumericUpDown();
            this.lblMax_Popup_Depth = new System.Windows.Forms.Label();
            this.numMax_Popups = new System.Windows.Forms.NumericUpDown();
            this.lblMax_Popups = new System.Windows.Forms.Label();
            this.contextHelp = new System.Windows.Forms.ContextMenu();
            this.contextHelp_Help = new System.Windows.Forms.MenuItem();
            this.grpPopup_Settings.SuspendLayout();
            this.grpPopup_Restriction_Messages.SuspendLayout();
            (( System.ComponentModel.ISupportInitialize )( this.numMax_Popup_Depth )).BeginInit();
            (( System.ComponentModel.ISupportInitialize )( this.numMax_Popups )).BeginInit();
            this.SuspendLayout();


            //==========================
            // grpPopup_Settings
            //==========================
            this.grpPopup_Settings.Controls.Add( this.btnTabSettings );
            this.grpPopup_Settings.Controls.Add( this.chkAllowPopUnders );
            this.grpPopup_Settings.Controls.Add( this.lblEnable_Disable_Popups );
            this.grpPopup_Settings.Controls.Add( this.comboEnable_Disable_Popups );
            this.grpPopup_Settings.Controls.Add( this.btnPopup_Settings_Cancel );
            this.grpPopup_Settings.Controls.Add( this.btnPopup_Settings_OK );
            this.grpPopup_Settings.Controls.Add( this.grpPopup_Restriction_Messages );
            this.grpPopup_Settings.Controls.Add( this.chkDisable_Popup_Resizing );
            this.grpPopup_Settings.Controls.Add( this.numMax_Popup_Depth );
            this.grpPopup_Settings.Controls.Add( this.lblMax_Popup_Depth );
            this.grpPopup_Settings.Controls.Add( this.numMax_Popups );
            this.grpPopup_Settings.Controls.Add( this.lblMax_Popups );
            this.grpPopup_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPopup_Settings.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold );
            this.grpPopup_Settings.Location = new System.Drawing.Point( 0, 0 );
            this.grpPopup_Settings.Name = "grpPopup_Settings";
            this.grpPopup_Settings.Size = new System.Drawing.Size( 656, 295 );
            this.grpPopup_Settings.TabIndex = 0;
            this.grpPopup_Settings.TabStop = false;
            this.grpPopup_Settings.Text = "Popup/Tab Settings";


            //==========================
            // btnTabSettings
            //==========================
            this.btnTabSettings.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.btnTabSettings.Location = new System.Drawing.Point( 325, 51 );
            this.btnTabSettings.Name = "btnTabSettings";
            this.btnTabSettings.Size = new System.Drawing.Size( 132, 25 );
            this.btnTabSettings.TabIndex = 12;
            this.btnTabSettings.Text = "Tab Settings...";
            this.btnTabSettings.Click += new System.EventHandler( this.btnTabSettings_Click );


            //==========================
            // chkAllowPopUnders
            //==========================
            this.chkAllowPopUnders.AutoSize = true;
            this.chkAllowPopUnders.Font = new System.Drawing.Font( "Arial", 9F );
            this.chkAllowPopUnders.Location = new System.Drawing.Point( 16, 57 );
            this.chkAllowPopUnders.Name = "chkAllowPopUnders";
            this.chkAllowPopUnders.Size = new System.Drawing.Size( 125, 19 );
            this.chkAllowPopUnders.TabIndex = 3;
            this.chkAllowPopUnders.Text = "Allow Pop-Unders";


            //==========================
            // lblEnable_Disable_Popups
            //==========================
            this.lblEnable_Disable_Popups.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.lblEnable_Disable_Popups.Location = new System.Drawing.Point( 2, 24 );
            this.lblEnable_Disable_Popups.Name = "lblEnable_Disable_Popups";
            this.lblEnable_Disable_Popups.Size = new System.Drawing.Size( 125, 23 );
            this.lblEnable_Disable_Popups.TabIndex = 11;
            this.lblEnable_Disable_Popups.Text = "Popup/Tab Mode: ";
            this.lblEnable_Disable_Popups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            //==========================
            // comboEnable_Disable_Popups
            //==========================
            this.comboEnable_Disable_Popups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEnable_Disable_Popups.Items.AddRange( new object[] { "Disabled", "Popups Only", "Tabs Only", "Popups and Tabs" } );
            this.comboEnable_Disable_Popups.Location = new System.Drawing.Point( 128, 24 );
            this.comboEnable_Disable_Popups.Name = "comboEnable_Disable_Popups";
            this.comboEnable_Disable_Popups.Size = new System.Drawing.Size( 130, 23 );
            this.comboEnable_Disable_Popups.TabIndex = 0;
            this.comboEnable_Disable_Popups.SelectedIndexChanged += new System.EventHandler( this.comboEnable_Disable_Popups_SelectedIndexChanged );


            //==========================
            // btnPopup_Settings_Cancel
            //==========================
            this.btnPopup_Settings_Cancel.Anchor = (( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ));
            this.btnPopup_Settings_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPopup_Settings_Cancel.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.btnPopup_Settings_Cancel.Location = new System.Drawing.Point( 566, 265 );
            this.btnPopup_Settings_Cancel.Name = "btnPopup_Settings_Cancel";
            this.btnPopup_Settings_Cancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnPopup_Settings_Cancel.TabIndex = 7;
            this.btnPopup_Settings_Cancel.Text = "Cancel";
            this.btnPopup_Settings_Cancel.Click += new System.EventHandler( this.btnPopup_Settings_Cancel_Click );


            //==========================
            // btnPopup_Settings_OK
            //==========================
            this.btnPopup_Settings_OK.Anchor = (( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ));
            this.btnPopup_Settings_OK.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.btnPopup_Settings_OK.Location = new System.Drawing.Point( 478, 265 );
            this.btnPopup_Settings_OK.Name = "btnPopup_Settings_OK";
            this.btnPopup_Settings_OK.Size = new System.Drawing.Size( 75, 23 );
            this.btnPopup_Settings_OK.TabIndex = 6;
            this.btnPopup_Settings_OK.Text = "OK";
            this.btnPopup_Settings_OK.Click += new System.EventHandler( this.btnPopup_Settings_OK_Click );


            //==========================
            // grpPopup_Restriction_Messages
            //==========================
            this.grpPopup_Restriction_Messages.Controls.Add( this.txtMax_Popup_Depth_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.lblMax_Popup_Depth_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.chkMax_Popup_Depth_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.txtMax_Popups_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.lblMax_Popups_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.chkMax_Popups_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.txtPopups_Disabled_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.lblPopups_Disabled_Message );
            this.grpPopup_Restriction_Messages.Controls.Add( this.chkPopups_Disabled_Message );
            this.grpPopup_Restriction_Messages.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Bold );
            this.grpPopup_Restriction_Messages.Location = new System.Drawing.Point( 16, 82 );
            this.grpPopup_Restriction_Messages.Name = "grpPopup_Restriction_Messages";
            this.grpPopup_Restriction_Messages.Size = new System.Drawing.Size( 624, 176 );
            this.grpPopup_Restriction_Messages.TabIndex = 5;
            this.grpPopup_Restriction_Messages.TabStop = false;
            this.grpPopup_Restriction_Messages.Text = "Popup/Tab Restriction Messages";


            //==========================
            // txtMax_Popup_Depth_Message
            //==========================
            this.txtMax_Popup_Depth_Message.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.txtMax_Popup_Depth_Message.Location = new System.Drawing.Point( 224, 144 );
            this.txtMax_Popup_Depth_Message.Multiline = true;
            this.txtMax_Popup_Depth_Message.Name = "txtMax_Popup_Depth_Message";
            this.txtMax_Popup_Depth_Message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMax_Popup_Depth_Message.Size = new System.Drawing.Size( 394, 24 );
            this.txtMax_Popup_Depth_Message.TabIndex = 5;


            //==========================
            // lblMax_Popup_Depth_Message
            //==========================
            this.lblMax_Popup_Depth_Message.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.lblMax_Popup_Depth_Message.Location = new System.Drawing.Point( 2, 144 );
            this.lblMax_Popup_Depth_Message.Name = "lblMax_Popup_Depth_Message";
            this.lblMax_Popup_Depth_Message.Size = new System.Drawing.Size( 216, 24 );
            this.lblMax_Popup_Depth_Message.TabIndex = 7;
            this.lblMax_Popup_Depth_Message.Text = "Max Popup/Tab Depth Message:";
            this.lblMax_Popup_Depth_Message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            //==========================
            // chkMax_Popup_Depth_Message
            //==========================
            this.chkMax_Popup_Depth_Message.Font = new System.Drawing.Font( "Arial", 9F );
            this.chkMax_Popup_Depth_Message.Location = new System.Drawing.Point( 8, 120 );
            this.chkMax_Popup_Depth_Message.Name = "chkMax_Popup_Depth_Message";
            this.chkMax_Popup_Depth_Message.Size = new System.Drawing.Size( 267, 24 );
            this.chkMax_Popup_Depth_Message.TabIndex = 4;
            this.chkMax_Popup_Depth_Message.Text = "Display Max Popup/Tab Depth Message";
            this.chkMax_Popup_Depth_Message.CheckedChanged += new System.EventHandler( this.chkMax_Popup_Depth_Message_CheckedChanged );


            //==========================
            // txtMax_Popups_Message
            //==========================
            this.txtMax_Popups_Message.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.txtMax_Popups_Message.Location = new System.Drawing.Point( 197, 96 );
            this.txtMax_Popups_Message.Multiline = true;
            this.txtMax_Popups_Message.Name = "txtMax_Popups_Message";
            this.txtMax_Popups_Message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMax_Popups_Message.Size = new System.Drawing.Size( 421, 24 );
            this.txtMax_Popups_Message.TabIndex = 3;


            //==========================
            // lblMax_Popups_Message
            //==========================
            this.lblMax_Popups_Message.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.lblMax_Popups_Message.Location = new System.Drawing.Point( 2, 96 );
            this.lblMax_Popups_Message.Name = "lblMax_Popups_Message";
            this.lblMax_Popups_Message.Size = new System.Drawing.Size( 189, 24 );
            this.lblMax_Popups_Message.TabIndex = 4;
            this.lblMax_Popups_Message.Text = "Max Popups/Tabs Message:";
            this.lblMax_Popups_Message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            //==========================
            // chkMax_Popups_Message
            //==========================
            this.chkMax_Popups_Message.Font = new System.Drawing.Font( "Arial", 9F );
            this.chkMax_Popups_Message.Location = new System.Drawing.Point( 8, 72 );
            this.chkMax_Popups_Message.Name = "chkMax_Popups_Message";
            this.chkMax_Popups_Message.Size = new System.Drawing.Size( 232, 24 );
            this.chkMax_Popups_Message.TabIndex = 2;
            this.chkMax_Popups_Message.Text = "Display Max Popups/Tabs Message";
            this.chkMax_Popups_Message.CheckedChanged += new System.EventHandler( this.chkMax_Popups_Message_CheckedChanged );


            //==========================
            // txtPopups_Disabled_Message
            //==========================
            this.txtPopups_Disabled_Message.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.txtPopups_Disabled_Message.Location = new System.Drawing.Point( 224, 48 );
            this.txtPopups_Disabled_Message.Multiline = true;
            this.txtPopups_Disabled_Message.Name = "txtPopups_Disabled_Message";
            this.txtPopups_Disabled_Message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPopups_Disabled_Message.Size = new System.Drawing.Size( 394, 24 );
            this.txtPopups_Disabled_Message.TabIndex = 1;


            //==========================
            // lblPopups_Disabled_Message
            //==========================
            this.lblPopups_Disabled_Message.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.lblPopups_Disabled_Message.Location = new System.Drawing.Point( 2, 48 );
            this.lblPopups_Disabled_Message.Name = "lblPopups_Disabled_Message";
            this.lblPopups_Disabled_Message.Size = new System.Drawing.Size( 216, 24 );
            this.lblPopups_Disabled_Message.TabIndex = 1;
            this.lblPopups_Disabled_Message.Text = "Popups/Tabs Disabled Message:";
            this.lblPopups_Disabled_Message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            //==========================
            // chkPopups_Disabled_Message
            //==========================
            this.chkPopups_Disabled_Message.Font = new System.Drawing.Font( "Arial", 9F );
            this.chkPopups_Disabled_Message.Location = new System.Drawing.Point( 8, 24 );
            this.chkPopups_Disabled_Message.Name = "chkPopups_Disabled_Message";
            this.chkPopups_Disabled_Message.Size = new System.Drawing.Size( 267, 24 );
            this.chkPopups_Disabled_Message.TabIndex = 0;
            this.chkPopups_Disabled_Message.Text = "Display Popups/Tabs Disabled Message";
            this.chkPopups_Disabled_Message.CheckedChanged += new System.EventHandler( this.chkPopups_Disabled_Message_CheckedChanged );


            //==========================
            // chkDisable_Popup_Resizing
            //==========================
            this.chkDisable_Popup_Resizing.Font = new System.Drawing.Font( "Arial", 9F );
            this.chkDisable_Popup_Resizing.Location = new System.Drawing.Point( 147, 54 );
            this.chkDisable_Popup_Resizing.Name = "chkDisable_Popup_Resizing";
            this.chkDisable_Popup_Resizing.Size = new System.Drawing.Size( 160, 24 );
            this.chkDisable_Popup_Resizing.TabIndex = 4;
            this.chkDisable_Popup_Resizing.Text = "Disable Popup Resizing";


            //==========================
            // numMax_Popup_Depth
            //==========================
            this.numMax_Popup_Depth.Location = new System.Drawing.Point( 591, 24 );
            this.numMax_Popup_Depth.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.numMax_Popup_Depth.Name = "numMax_Popup_Depth";
            this.numMax_Popup_Depth.Size = new System.Drawing.Size( 43, 21 );
            this.numMax_Popup_Depth.TabIndex = 2;
            this.numMax_Popup_Depth.Value = new decimal( new int[] { 10, 0, 0, 0 } );


            //==========================
            // lblMax_Popup_Depth
            //==========================
            this.lblMax_Popup_Depth.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.lblMax_Popup_Depth.Location = new System.Drawing.Point( 436, 24 );
            this.lblMax_Popup_Depth.Name = "lblMax_Popup_Depth";
            this.lblMax_Popup_Depth.Size = new System.Drawing.Size( 150, 24 );
            this.lblMax_Popup_Depth.TabIndex = 4;
            this.lblMax_Popup_Depth.Text = "Max Popup/Tab Depth:";
            this.lblMax_Popup_Depth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            //==========================
            // numMax_Popups
            //==========================
            this.numMax_Popups.Location = new System.Drawing.Point( 390, 24 );
            this.numMax_Popups.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.numMax_Popups.Name = "numMax_Popups";
            this.numMax_Popups.Size = new System.Drawing.Size( 43, 21 );
            this.numMax_Popups.TabIndex = 1;
            this.numMax_Popups.Value = new decimal( new int[] { 5, 0, 0, 0 } );


            //==========================
            // lblMax_Popups
            //==========================
            this.lblMax_Popups.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.lblMax_Popups.Location = new System.Drawing.Point( 260, 24 );
            this.lblMax_Popups.Name = "lblMax_Popups";
            this.lblMax_Popups.Size = new System.Drawing.Size( 123, 24 );
            this.lblMax_Popups.TabIndex = 2;
            this.lblMax_Popups.Text = "Max Popups/Tabs:";
            this.lblMax_Popups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            //==========================
            // contextHelp
            //==========================
            this.contextHelp.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] { this.contextHelp_Help } );


            //==========================
            // contextHelp_Help
            //==========================
            this.contextHelp_Help.Index = 0;
            this.contextHelp_Help.Text = "Help...";
            this.contextHelp_Help.Click += new System.EventHandler( this.contextHelp_Help_Click );


            //==========================
            // FormPopupSettings
            //==========================
            this.AcceptButton = this.btnPopup_Settings_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.CancelButton = this.btnPopup_Settings_Cancel;
            this.ClientSize = new System.Drawing.Size( 656, 295 );
            this.ContextMenu = this.contextHelp;
            this.Controls.Add( this.grpPopup_Settings );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = (( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ));
            this.Name = "FormPopupSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler( this.FormPopupSettings_Load );
            this.grpPopup_Settings.ResumeLayout( false );
            this.grpPopup_Settings.PerformLayout();
            this.grpPopup_Restriction_Messages.ResumeLayout( false );
            this.grpPopup_Restriction_Messages.PerformLayout();
            (( System.ComponentModel.ISupportInitialize )( this.numMax_Popup_Depth )).EndInit();
            (( System.ComponentModel.ISupportInitialize )( this.numMax_Popups )).EndInit();
            this.ResumeLayout( false );

        }
        #endregion Windows Form Designer generated code
        #region Event Handlers


        /***********************************************************************************************/
        /// <summary>
        /// Initializes the Popup settings form data.
        /// </summary>
        /// 
        /**************************************************************************************************/
        private void FormPopupSettings_Load( object sender, System.EventArgs e )
        {
            // Runs on the nested tab form before its settings are populated into it, while that
            // form has not yet been shown.
            this.frmTabSetts.CreateControl();

            // Popup settings are loaded with a null form argument, whereas the tab settings below
            // are handed the nested form instance.
            SubMain.Settings.Populate_Form_Data( FormSettings.ePopup_Settings, null );
            SubMain.Settings.Populate_Form_Data( FormSettings.eTabSettings, this.frmTabSetts );

            // Reapplies the enabled states for whatever mode the load selected; the handler
            // ignores its sender and args and reads only the combo's SelectedIndex, so nulls are
            // fine here.
            this.comboEnable_Disable_Popups_SelectedIndexChanged( null, null );

            // Empties the menu items that InitializeComponent added to the form's context menu.
            this.contextHelp.MenuItems.Clear();
        }


        /***********************************************************************************************/
        /// <summary>
        /// Closes the DialogBox.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void btnPopup_Settings_Cancel_Click( object sender, System.EventArgs e )
        {
            // The Cancel button is also the form's CancelButton with DialogResult.Cancel, so
            // Escape reaches the same close.
            this.Close();
        }


        /***********************************************************************************************/
        /// <summary>
        /// Saves the Popup Settings data to memory.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void btnPopup_Settings_OK_Click( object sender, System.EventArgs e )
        {
            // Both saves always run, so the popup save is attempted even when the tab save reports
            // bad items; each returns a string of invalid items.
            string sBadItems2 = SubMain.Settings.Save_Form_Data( FormSettings.eTabSettings, this.frmTabSetts );
            string sBadItems = SubMain.Settings.Save_Form_Data( FormSettings.ePopup_Settings, null );

            // An empty string from each save means valid; the dialog closes only when both are
            // empty.
            if( ( sBadItems == "" ) && ( sBadItems2 == "" ) )
            {
                this.Close();
            }
            else
            {
                // With tab items "A" and popup items "B", the text is the header, then "A", a line
                // break and "B"; when the tab string is empty, no extra break is added and the
                // popup items follow the header directly.
                MessageBox.Show( "The following items have invalid settings:\r\n" +
                                 ( sBadItems2 +
                                   ( sBadItems2.Length > 0 ? "\r\n" : "" ) ) + sBadItems, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }


        /***********************************************************************************************/
        /// <summary>
        /// Enables/Disables the Popups Disabled Message control depending on if the check box
        /// is checked.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void chkPopups_Disabled_Message_CheckedChanged( object sender, System.EventArgs e )
        {
            // Only the label and text box follow the box; the box's own Enabled state is set by
            // the mode handler.
            this.lblPopups_Disabled_Message.Enabled = this.chkPopups_Disabled_Message.Checked;
            this.txtPopups_Disabled_Message.Enabled = this.chkPopups_Disabled_Message.Checked;
        }


        /***********************************************************************************************/
        /// <summary>
        /// Enables/Disables the Max Popups Message control depending on if the check box
        /// is checked.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void chkMax_Popups_Message_CheckedChanged( object sender, System.EventArgs e )
        {
            // Mirrors the checkbox into the label and text box; the mode handler also reapplies
            // this when the mode is not Disabled.
            this.lblMax_Popups_Message.Enabled = this.chkMax_Popups_Message.Checked;
            this.txtMax_Popups_Message.Enabled = this.chkMax_Popups_Message.Checked;
        }


        /***********************************************************************************************/
        /// <summary>
        /// Enables/Disables the Max Popup Depth Message control depending on if the check box
        /// is checked.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void chkMax_Popup_Depth_Message_CheckedChanged( object sender, System.EventArgs e )
        {
            // Same pairing as the other message boxes, reapplied by the mode handler whenever
            // popups are not disabled.
            this.lblMax_Popup_Depth_Message.Enabled = this.chkMax_Popup_Depth_Message.Checked;
            this.txtMax_Popup_Depth_Message.Enabled = this.chkMax_Popup_Depth_Message.Checked;
        }


        /***********************************************************************************************/
        /// <summary>
        /// Enables/Disables the Popups disabled message depending on if the mode is disabled
        /// or enabled.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void comboEnable_Disable_Popups_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // True only for index 0, the Disabled mode.
            bool bPopupsOffMessageEnabled = ( 0 == this.comboEnable_Disable_Popups.SelectedIndex );
            // True for index 2 or 3, the two modes that include tabs; a SelectedIndex of -1 makes
            // both flags false, so it follows the popups-enabled branch with the tab button off.
            bool bTabsOnMessage = ( comboEnable_Disable_Popups.SelectedIndex > 1 );

            // In any non-Disabled mode, the two limit-message checkboxes can be edited, their
            // label and text follow their own Checked state, and the whole disabled-message group
            // is greyed regardless of its checkbox.
            if( !bPopupsOffMessageEnabled ) // popups enabled
            {
                this.chkMax_Popups_Message.Enabled = !bPopupsOffMessageEnabled;
                this.lblMax_Popups_Message.Enabled = this.chkMax_Popups_Message.Checked;
                this.txtMax_Popups_Message.Enabled = this.chkMax_Popups_Message.Checked;
                this.chkMax_Popup_Depth_Message.Enabled = !bPopupsOffMessageEnabled;
                this.lblMax_Popup_Depth_Message.Enabled = this.chkMax_Popup_Depth_Message.Checked;
                this.txtMax_Popup_Depth_Message.Enabled = this.chkMax_Popup_Depth_Message.Checked;

                this.chkPopups_Disabled_Message.Enabled = bPopupsOffMessageEnabled;
                this.lblPopups_Disabled_Message.Enabled = bPopupsOffMessageEnabled;
                this.txtPopups_Disabled_Message.Enabled = bPopupsOffMessageEnabled;
            }
            else // Popups are disabled
            {
                // In Disabled mode the limit-message controls are all greyed, while the
                // disabled-message label and text follow that checkbox's Checked state.
                this.chkMax_Popups_Message.Enabled = !bPopupsOffMessageEnabled;
                this.lblMax_Popups_Message.Enabled = !bPopupsOffMessageEnabled;
                this.txtMax_Popups_Message.Enabled = !bPopupsOffMessageEnabled;
                this.chkMax_Popup_Depth_Message.Enabled = !bPopupsOffMessageEnabled;
                this.lblMax_Popup_Depth_Message.Enabled = !bPopupsOffMessageEnabled;
                this.txtMax_Popup_Depth_Message.Enabled = !bPopupsOffMessageEnabled;

                this.chkPopups_Disabled_Message.Enabled = bPopupsOffMessageEnabled;
                this.lblPopups_Disabled_Message.Enabled = this.chkPopups_Disabled_Message.Checked;
                this.txtPopups_Disabled_Message.Enabled = this.chkPopups_Disabled_Message.Checked;
            }

            // These limit and behaviour controls depend only on the mode not being Disabled, so
            // Tabs Only (index 2) still enables them, along with the tab button.
            this.lblMax_Popups.Enabled = !bPopupsOffMessageEnabled;
            this.numMax_Popups.Enabled = !bPopupsOffMessageEnabled;
            this.lblMax_Popup_Depth.Enabled = !bPopupsOffMessageEnabled;
            this.numMax_Popup_Depth.Enabled = !bPopupsOffMessageEnabled;
            this.chkDisable_Popup_Resizing.Enabled = !bPopupsOffMessageEnabled;
            this.chkAllowPopUnders.Enabled = !bPopupsOffMessageEnabled;

            // The Tab Settings button is enabled only for index 2 or 3.
            this.btnTabSettings.Enabled = bTabsOnMessage;
        }


        /***********************************************************************************************/
        /// <summary>
        /// Popup Settings Help
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void contextHelp_Help_Click( object sender, System.EventArgs e )
        {
            // The section anchor selects the popup part of the browser tab help page; any failure
            // to open it is handled inside TryOpenHelpPage.
            FormMain.HelpPageHelper.TryOpenHelpPage( "ConfigBrowserTab.html#popupSettings" );
        }


        /***********************************************************************************************/
        /// <summary>
        /// Shows the Tabs settins dialog.
        /// </summary>
        /// 
        /***********************************************************************************************/
        private void btnTabSettings_Click( object sender, System.EventArgs e )
        {
            // The dialog result is not examined here; values edited in the kept instance are
            // written only when this form's OK runs Save_Form_Data on it.
            this.frmTabSetts.ShowDialog( this );
        }
        #endregion Event Handlers
    }
}
