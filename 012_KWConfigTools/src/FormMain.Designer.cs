namespace KW_ConfigTools
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuLoad_Registry = new System.Windows.Forms.MenuItem();
            this.menuLoad_XML = new System.Windows.Forms.MenuItem();
            this.menuSave_Registry = new System.Windows.Forms.MenuItem();
            this.menuSave_XML = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuTools = new System.Windows.Forms.MenuItem();
            this.menuConfig_Prefs = new System.Windows.Forms.MenuItem();
            this.menuSecurity_Audit = new System.Windows.Forms.MenuItem();
            this.menuEvent_Log = new System.Windows.Forms.MenuItem();
            this.menuHelp_Desk = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuUser_Guide = new System.Windows.Forms.MenuItem();
            this.menuLicense = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.contextHelp = new System.Windows.Forms.ContextMenu();
            this.contextHelp_Help = new System.Windows.Forms.MenuItem();
            this.TabList = new System.Windows.Forms.ListView();
            this.lblLic_State = new System.Windows.Forms.Label();
            this.pnlServiceRestart = new System.Windows.Forms.Panel();
            this.lblServiceRestart = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.lblStart_Page_URL = new System.Windows.Forms.Label();
            this.txtStart_Page_URL = new System.Windows.Forms.TextBox();
            this.grpXML_Config = new System.Windows.Forms.GroupBox();
            this.chkUse_XML_Config = new System.Windows.Forms.CheckBox();
            this.lblXML_Config_Path = new System.Windows.Forms.Label();
            this.txtXML_Config_Path = new System.Windows.Forms.TextBox();
            this.lblExitMode = new System.Windows.Forms.Label();
            this.comboExitMode = new System.Windows.Forms.ComboBox();
            this.lblKey_Exit = new System.Windows.Forms.Label();
            this.lblMouse_Exit = new System.Windows.Forms.Label();
            this.chkStart_on_Boot = new System.Windows.Forms.CheckBox();
            this.lblStart_on_Boot = new System.Windows.Forms.Label();
            this.grpPasscode = new System.Windows.Forms.GroupBox();
            this.lblCurrent_Passcode = new System.Windows.Forms.Label();
            this.txtCurrent_Passcode = new System.Windows.Forms.TextBox();
            this.lblNew_Passcode = new System.Windows.Forms.Label();
            this.txtNew_Passcode = new System.Windows.Forms.TextBox();
            this.lblConfirm_Passcode = new System.Windows.Forms.Label();
            this.txtConfirm_Passcode = new System.Windows.Forms.TextBox();
            this.lblHidden_Passcode = new System.Windows.Forms.Label();
            this.lblHidden_Passcode2 = new System.Windows.Forms.Label();
            this.grpAutologon = new System.Windows.Forms.GroupBox();
            this.chkAutologon_at_Boot = new System.Windows.Forms.CheckBox();
            this.lblAutologon_User = new System.Windows.Forms.Label();
            this.txtAutologon_User = new System.Windows.Forms.TextBox();
            this.lblAutologon_Domain = new System.Windows.Forms.Label();
            this.txtAutologon_Domain = new System.Windows.Forms.TextBox();
            this.lblAutologon_Password = new System.Windows.Forms.Label();
            this.txtAutologon_Password = new System.Windows.Forms.TextBox();
            this.lblAutologon_Confirm = new System.Windows.Forms.Label();
            this.txtAutologon_Confirm = new System.Windows.Forms.TextBox();
            this.btnBrowsing_Access = new System.Windows.Forms.Button();
            this.btnLic_Popup = new System.Windows.Forms.Button();
            this.pnlKey_Print = new System.Windows.Forms.Panel();
            this.grpKeyboard = new System.Windows.Forms.GroupBox();
            this.chkKey_CtrlAltDel = new System.Windows.Forms.CheckBox();
            this.kbdHook = new KW_ConfigTools.KWKbdHook();
            this.grpPrinting = new System.Windows.Forms.GroupBox();
            this.chkPostPrintDialog = new System.Windows.Forms.CheckBox();
            this.txtPostPrintDialog = new System.Windows.Forms.TextBox();
            this.chkModalPrintAlert = new System.Windows.Forms.CheckBox();
            this.txtModalPrintAlert = new System.Windows.Forms.TextBox();
            this.chkCustomPrintTemp = new System.Windows.Forms.CheckBox();
            this.txtCustomPrintTemp = new System.Windows.Forms.TextBox();
            this.chkDisableJSPrint = new System.Windows.Forms.CheckBox();
            this.chkDisableJSPrintDlg = new System.Windows.Forms.CheckBox();
            this.chkJSPrintMessage = new System.Windows.Forms.CheckBox();
            this.txtJSPrintMessage = new System.Windows.Forms.TextBox();
            this.pnlAttract = new System.Windows.Forms.Panel();
            this.grpInactivity = new System.Windows.Forms.GroupBox();
            this.chkActivateInactivity = new System.Windows.Forms.CheckBox();
            this.lblInactivityTimer = new System.Windows.Forms.Label();
            this.numInactivityTimer = new System.Windows.Forms.NumericUpDown();
            this.btnCustomTimeouts = new System.Windows.Forms.Button();
            this.btnTimeout_Warning = new System.Windows.Forms.Button();
            this.grpAttract = new System.Windows.Forms.GroupBox();
            this.btnEditAttractScreens = new System.Windows.Forms.Button();
            this.lblPage_Delay = new System.Windows.Forms.Label();
            this.numPage_Delay = new System.Windows.Forms.NumericUpDown();
            this.grpSession_End = new System.Windows.Forms.GroupBox();
            this.chkClearCache = new System.Windows.Forms.CheckBox();
            this.chkNoClearMedia = new System.Windows.Forms.CheckBox();
            this.chkOnlyClearHTTPS = new System.Windows.Forms.CheckBox();
            this.chkSessionEndURL = new System.Windows.Forms.CheckBox();
            this.btnSession_End_Dev = new System.Windows.Forms.Button();
            this.grpSessionEndURL = new System.Windows.Forms.GroupBox();
            this.txtSessionEndURL = new System.Windows.Forms.TextBox();
            this.chkClearIECache = new System.Windows.Forms.CheckBox();
            this.lblClearIECache = new System.Windows.Forms.Label();
            this.grpSecondary_Monitors = new System.Windows.Forms.GroupBox();
            this.chkActivateSecondMon = new System.Windows.Forms.CheckBox();
            this.btnSecondMonURLs = new System.Windows.Forms.Button();
            this.pnlDevices = new System.Windows.Forms.Panel();
            this.lblInput_Devices = new System.Windows.Forms.Label();
            this.clvInputDevices = new KW_ConfigTools.CtrlListView();
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.grpBrowser_Interface_Settings = new System.Windows.Forms.GroupBox();
            this.btnUser_Interface = new System.Windows.Forms.Button();
            this.btnPopup_Settings = new System.Windows.Forms.Button();
            this.btnError_Handling = new System.Windows.Forms.Button();
            this.btnExternal_Apps = new System.Windows.Forms.Button();
            this.grpRestriction_Messages = new System.Windows.Forms.GroupBox();
            this.chkDisable_File_Downloads = new System.Windows.Forms.CheckBox();
            this.chkDownload_Restricted_Message = new System.Windows.Forms.CheckBox();
            this.txtDownload_Restricted_Message = new System.Windows.Forms.TextBox();
            this.pnlPhone = new System.Windows.Forms.Panel();
            this.lblCom_Port = new System.Windows.Forms.Label();
            this.numCom_Port = new System.Windows.Forms.NumericUpDown();
            this.btnPhoneNumbers = new System.Windows.Forms.Button();
            this.btnDialerMsgs = new System.Windows.Forms.Button();
            this.btnDialpad = new System.Windows.Forms.Button();
            this.pnlServer = new System.Windows.Forms.Panel();
            this.grpServer_Connection = new System.Windows.Forms.GroupBox();
            this.lblConnType = new System.Windows.Forms.Label();
            this.comboConnType = new System.Windows.Forms.ComboBox();
            this.btnTestServer = new System.Windows.Forms.Button();
            this.lblServerConnName = new System.Windows.Forms.Label();
            this.txtServerConnName = new System.Windows.Forms.TextBox();
            this.lblKiosk_Name = new System.Windows.Forms.Label();
            this.txtKiosk_Name = new System.Windows.Forms.TextBox();
            this.lblUnit_Name = new System.Windows.Forms.Label();
            this.txtUnit_Name = new System.Windows.Forms.TextBox();
            this.grpSchedules = new System.Windows.Forms.GroupBox();
            this.btnStatsSchedule = new System.Windows.Forms.Button();
            this.btnUpdateSchedule = new System.Windows.Forms.Button();
            this.btnAuditSchedule = new System.Windows.Forms.Button();
            this.btnShutdownSchedule = new System.Windows.Forms.Button();
            this.btnServerCmdSchedule = new System.Windows.Forms.Button();
            this.btnAdvServer = new System.Windows.Forms.Button();
            this.btnClickOnce = new System.Windows.Forms.Button();
            this.grpHeartbeat = new System.Windows.Forms.GroupBox();
            this.chkHeartbeat = new System.Windows.Forms.CheckBox();
            this.lblHBInterval = new System.Windows.Forms.Label();
            this.numHBInterval = new System.Windows.Forms.NumericUpDown();
            this.btnWMIHB = new System.Windows.Forms.Button();
            this.chkDevMon = new System.Windows.Forms.CheckBox();
            this.btnDevMon = new System.Windows.Forms.Button();
            this.grpEventMonitor = new System.Windows.Forms.GroupBox();
            this.lblUE_Types = new System.Windows.Forms.Label();
            this.chkUEErrors = new System.Windows.Forms.CheckBox();
            this.chkUEWarn = new System.Windows.Forms.CheckBox();
            this.chkUEInfo = new System.Windows.Forms.CheckBox();
            this.lblUE_Type = new System.Windows.Forms.Label();
            this.lblUE_Logs = new System.Windows.Forms.Label();
            this.chkUEKW = new System.Windows.Forms.CheckBox();
            this.chkUEApp = new System.Windows.Forms.CheckBox();
            this.chkUESec = new System.Windows.Forms.CheckBox();
            this.chkUESys = new System.Windows.Forms.CheckBox();
            this.lblUE_Val = new System.Windows.Forms.Label();
            this.lblME_Logs = new System.Windows.Forms.Label();
            this.chkMEKW = new System.Windows.Forms.CheckBox();
            this.chkMEApp = new System.Windows.Forms.CheckBox();
            this.chkMESec = new System.Windows.Forms.CheckBox();
            this.chkMESys = new System.Windows.Forms.CheckBox();
            this.lblME_Val = new System.Windows.Forms.Label();
            this.pnlSecurity = new System.Windows.Forms.Panel();
            this.lblDialog_Blocking = new System.Windows.Forms.Label();
            this.clvDialogBlocking = new KW_ConfigTools.CtrlListView();
            this.btnDialogSettings = new System.Windows.Forms.Button();
            this.btnUser_Security = new System.Windows.Forms.Button();
            this.btnTLSession = new System.Windows.Forms.Button();
            this.btnSecDevTimeout = new System.Windows.Forms.Button();
            this.btnVirtKbd = new System.Windows.Forms.Button();
            this.btnJSInjection = new System.Windows.Forms.Button();
            this.btnDisplaySchedule = new System.Windows.Forms.Button();
            this.btnWatchdogSvc = new System.Windows.Forms.Button();
            this.grpSystem = new System.Windows.Forms.GroupBox();
            this.chkDisableCDAutorun = new System.Windows.Forms.CheckBox();
            this.lblDisableCDAutorun = new System.Windows.Forms.Label();
            this.chkDisableUSBStorage = new System.Windows.Forms.CheckBox();
            this.lblDisableUSBStorage = new System.Windows.Forms.Label();
            this.chkDisableMessenger = new System.Windows.Forms.CheckBox();
            this.lblDisableMessenger = new System.Windows.Forms.Label();
            this.chkDisableAdminMenu = new System.Windows.Forms.CheckBox();
            this.lblDisableAdminMenu = new System.Windows.Forms.Label();
            this.grpSoftware_Watchdog = new System.Windows.Forms.GroupBox();
            this.chkSWD_Hang = new System.Windows.Forms.CheckBox();
            this.lblSWD_Timer = new System.Windows.Forms.Label();
            this.numSWD_Timer = new System.Windows.Forms.NumericUpDown();
            this.lblSWD_Timer_Val = new System.Windows.Forms.Label();
            this.grpHardware_Watchdog_Box = new System.Windows.Forms.GroupBox();
            this.chkHardware_Watchdog = new System.Windows.Forms.CheckBox();
            this.grpHardware_Watchdog = new System.Windows.Forms.GroupBox();
            this.lblHWD_Device = new System.Windows.Forms.Label();
            this.comboHWD_Device = new System.Windows.Forms.ComboBox();
            this.lblHWD_Device_Val = new System.Windows.Forms.Label();
            this.btnEE = new System.Windows.Forms.Button();
            this.pnlGeneral.SuspendLayout();
            this.pnlKey_Print.SuspendLayout();
            this.pnlAttract.SuspendLayout();
            this.pnlDevices.SuspendLayout();
            this.pnlBrowser.SuspendLayout();
            this.pnlPhone.SuspendLayout();
            this.pnlServer.SuspendLayout();
            this.pnlSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuFile, this.menuTools, this.menuHelp });
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.Text = "&File";
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuLoad_Registry, this.menuLoad_XML, new System.Windows.Forms.MenuItem("-"), this.menuSave_Registry, this.menuSave_XML, new System.Windows.Forms.MenuItem("-"), this.menuExit });
            this.menuLoad_Registry.Index = 0;
            this.menuLoad_Registry.Text = "Load from &Registry";
            this.menuLoad_XML.Index = 1;
            this.menuLoad_XML.Text = "Load from &XML File...";
            this.menuSave_Registry.Index = 3;
            this.menuSave_Registry.Text = "&Save to Registry";
            this.menuSave_XML.Index = 4;
            this.menuSave_XML.Text = "Save to XML &File...";
            this.menuExit.Index = 6;
            this.menuExit.Text = "E&xit";
            // 
            // menuTools
            // 
            this.menuTools.Index = 1;
            this.menuTools.Text = "&Tools";
            this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuConfig_Prefs, this.menuSecurity_Audit, this.menuEvent_Log, this.menuHelp_Desk });
            this.menuConfig_Prefs.Index = 0;
            this.menuConfig_Prefs.Text = "&Configuration Preferences...";
            this.menuSecurity_Audit.Index = 1;
            this.menuSecurity_Audit.Text = "Security &Audit...";
            this.menuEvent_Log.Index = 2;
            this.menuEvent_Log.Text = "&Event Log...";
            this.menuHelp_Desk.Index = 3;
            this.menuHelp_Desk.Text = "&Help Desk Tool...";
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 2;
            this.menuHelp.Text = "&Help";
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuUser_Guide, this.menuLicense, this.menuAbout });
            this.menuUser_Guide.Index = 0;
            this.menuUser_Guide.Text = "&User Guide";
            this.menuUser_Guide.Click += new System.EventHandler(this.menuUser_Guide_Click);
            this.menuLicense.Index = 1;
            this.menuLicense.Text = "&License...";
            this.menuAbout.Index = 2;
            this.menuAbout.Text = "&About...";
            // 
            // contextHelp
            // 
            this.contextHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.contextHelp_Help });
            this.contextHelp_Help.Index = 0;
            this.contextHelp_Help.Text = "&Help";
            this.contextHelp_Help.Click += new System.EventHandler(this.contextHelp_Help_Click);
            // 
            // TabList
            // 
            this.TabList.HideSelection = false;
            this.TabList.MultiSelect = false;
            this.TabList.View = System.Windows.Forms.View.List;
            this.TabList.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.TabList.Items.AddRange(new System.Windows.Forms.ListViewItem[] { new System.Windows.Forms.ListViewItem("General"), new System.Windows.Forms.ListViewItem("Keyboard/Printing"), new System.Windows.Forms.ListViewItem("Attract/Inactivity"), new System.Windows.Forms.ListViewItem("External Devices"), new System.Windows.Forms.ListViewItem("Browser"), new System.Windows.Forms.ListViewItem("Phone"), new System.Windows.Forms.ListViewItem("Server"), new System.Windows.Forms.ListViewItem("Security") });
            this.TabList.Location = new System.Drawing.Point(8, 8);
            this.TabList.Size = new System.Drawing.Size(154, 516);
            this.lblLic_State.Location = new System.Drawing.Point(8, 530);
            this.lblLic_State.Size = new System.Drawing.Size(154, 38);
            this.lblLic_State.Name = "lblLic_State";
            this.TabList.ContextMenu = this.contextHelp;
            this.TabList.Name = "TabList";
            this.TabList.TabIndex = 0;
            // 
            // pnlServiceRestart
            // 
            this.pnlServiceRestart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlServiceRestart.Controls.Add(this.lblServiceRestart);
            this.pnlServiceRestart.Location = new System.Drawing.Point(260, 240);
            this.pnlServiceRestart.Size = new System.Drawing.Size(400, 60);
            this.pnlServiceRestart.Visible = false;
            this.pnlServiceRestart.Name = "pnlServiceRestart";
            this.lblServiceRestart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServiceRestart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblServiceRestart.Text = "Restarting the service, please wait...";
            this.lblServiceRestart.Name = "lblServiceRestart";
            // 
            // openFileDialog1, saveFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
            this.openFileDialog1.Title = "Load Settings from an XML File";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
            this.saveFileDialog1.Title = "Save Settings to an XML File";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // lblStart_Page_URL
            // 
            this.lblStart_Page_URL.Location = new System.Drawing.Point(6, 9);
            this.lblStart_Page_URL.Size = new System.Drawing.Size(110, 21);
            this.lblStart_Page_URL.Text = "Start Page URL:";
            this.lblStart_Page_URL.AutoSize = false;
            this.lblStart_Page_URL.Name = "lblStart_Page_URL";
            this.lblStart_Page_URL.TabIndex = 0;
            // 
            // txtStart_Page_URL
            // 
            this.txtStart_Page_URL.Location = new System.Drawing.Point(122, 6);
            this.txtStart_Page_URL.Size = new System.Drawing.Size(420, 21);
            this.txtStart_Page_URL.Tag = "";
            this.txtStart_Page_URL.Name = "txtStart_Page_URL";
            this.txtStart_Page_URL.TabIndex = 1;
            // 
            // chkUse_XML_Config
            // 
            this.chkUse_XML_Config.Location = new System.Drawing.Point(8, 21);
            this.chkUse_XML_Config.Size = new System.Drawing.Size(200, 21);
            this.chkUse_XML_Config.Text = "Use XML Configuration";
            this.chkUse_XML_Config.Name = "chkUse_XML_Config";
            this.chkUse_XML_Config.TabIndex = 2;
            // 
            // lblXML_Config_Path
            // 
            this.lblXML_Config_Path.Location = new System.Drawing.Point(8, 48);
            this.lblXML_Config_Path.Size = new System.Drawing.Size(120, 21);
            this.lblXML_Config_Path.Text = "XML File URL/Path:";
            this.lblXML_Config_Path.AutoSize = false;
            this.lblXML_Config_Path.Name = "lblXML_Config_Path";
            this.lblXML_Config_Path.TabIndex = 3;
            // 
            // txtXML_Config_Path
            // 
            this.txtXML_Config_Path.Location = new System.Drawing.Point(134, 45);
            this.txtXML_Config_Path.Size = new System.Drawing.Size(400, 21);
            this.txtXML_Config_Path.Tag = "";
            this.txtXML_Config_Path.Name = "txtXML_Config_Path";
            this.txtXML_Config_Path.TabIndex = 4;
            // 
            // grpXML_Config
            // 
            this.grpXML_Config.Controls.Add(this.chkUse_XML_Config);
            this.grpXML_Config.Controls.Add(this.lblXML_Config_Path);
            this.grpXML_Config.Controls.Add(this.txtXML_Config_Path);
            this.grpXML_Config.Location = new System.Drawing.Point(6, 33);
            this.grpXML_Config.Size = new System.Drawing.Size(560, 76);
            this.grpXML_Config.Text = "XML Configuration";
            this.grpXML_Config.Name = "grpXML_Config";
            this.grpXML_Config.TabIndex = 5;
            // 
            // lblExitMode
            // 
            this.lblExitMode.Location = new System.Drawing.Point(6, 116);
            this.lblExitMode.Size = new System.Drawing.Size(110, 21);
            this.lblExitMode.Text = "Exit Mode:";
            this.lblExitMode.AutoSize = false;
            this.lblExitMode.Name = "lblExitMode";
            this.lblExitMode.TabIndex = 6;
            // 
            // comboExitMode
            // 
            this.comboExitMode.Location = new System.Drawing.Point(122, 113);
            this.comboExitMode.Size = new System.Drawing.Size(200, 21);
            this.comboExitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExitMode.Items.AddRange(new object[] { "No Exit", "Keyboard and Mouse", "Mouse Only" });
            this.comboExitMode.Name = "comboExitMode";
            this.comboExitMode.TabIndex = 7;
            this.comboExitMode.SelectedIndexChanged += new System.EventHandler(this.comboExitMode_SelectedIndexChanged);
            // 
            // lblKey_Exit
            // 
            this.lblKey_Exit.Location = new System.Drawing.Point(328, 113);
            this.lblKey_Exit.Size = new System.Drawing.Size(1, 1);
            this.lblKey_Exit.Visible = false;
            this.lblKey_Exit.Text = "<val>";
            this.lblKey_Exit.Name = "lblKey_Exit";
            this.lblKey_Exit.TabIndex = 8;
            this.lblKey_Exit.TextChanged += new System.EventHandler(this.ExitMode_Changed);
            // 
            // lblMouse_Exit
            // 
            this.lblMouse_Exit.Location = new System.Drawing.Point(328, 113);
            this.lblMouse_Exit.Size = new System.Drawing.Size(1, 1);
            this.lblMouse_Exit.Visible = false;
            this.lblMouse_Exit.Text = "<val>";
            this.lblMouse_Exit.Name = "lblMouse_Exit";
            this.lblMouse_Exit.TabIndex = 9;
            this.lblMouse_Exit.TextChanged += new System.EventHandler(this.ExitMode_Changed);
            // 
            // chkStart_on_Boot
            // 
            this.chkStart_on_Boot.Location = new System.Drawing.Point(328, 116);
            this.chkStart_on_Boot.Size = new System.Drawing.Size(120, 21);
            this.chkStart_on_Boot.Text = "Start on Boot";
            this.chkStart_on_Boot.Name = "chkStart_on_Boot";
            this.chkStart_on_Boot.TabIndex = 10;
            this.chkStart_on_Boot.CheckedChanged += new System.EventHandler(this.chkStart_on_Boot_CheckedChanged);
            // 
            // lblStart_on_Boot
            // 
            this.lblStart_on_Boot.Location = new System.Drawing.Point(454, 113);
            this.lblStart_on_Boot.Size = new System.Drawing.Size(1, 1);
            this.lblStart_on_Boot.Visible = false;
            this.lblStart_on_Boot.Text = "<val>";
            this.lblStart_on_Boot.Name = "lblStart_on_Boot";
            this.lblStart_on_Boot.TabIndex = 11;
            this.lblStart_on_Boot.TextChanged += new System.EventHandler(this.lblStart_on_Boot_TextChanged);
            // 
            // lblCurrent_Passcode
            // 
            this.lblCurrent_Passcode.Location = new System.Drawing.Point(8, 21);
            this.lblCurrent_Passcode.Size = new System.Drawing.Size(70, 21);
            this.lblCurrent_Passcode.Text = "Current:";
            this.lblCurrent_Passcode.AutoSize = false;
            this.lblCurrent_Passcode.Name = "lblCurrent_Passcode";
            this.lblCurrent_Passcode.TabIndex = 12;
            // 
            // txtCurrent_Passcode
            // 
            this.txtCurrent_Passcode.Location = new System.Drawing.Point(84, 18);
            this.txtCurrent_Passcode.Size = new System.Drawing.Size(180, 21);
            this.txtCurrent_Passcode.Tag = "";
            this.txtCurrent_Passcode.PasswordChar = '*';
            this.txtCurrent_Passcode.Name = "txtCurrent_Passcode";
            this.txtCurrent_Passcode.TabIndex = 13;
            // 
            // lblNew_Passcode
            // 
            this.lblNew_Passcode.Location = new System.Drawing.Point(8, 48);
            this.lblNew_Passcode.Size = new System.Drawing.Size(70, 21);
            this.lblNew_Passcode.Text = "New:";
            this.lblNew_Passcode.AutoSize = false;
            this.lblNew_Passcode.Name = "lblNew_Passcode";
            this.lblNew_Passcode.TabIndex = 14;
            // 
            // txtNew_Passcode
            // 
            this.txtNew_Passcode.Location = new System.Drawing.Point(84, 45);
            this.txtNew_Passcode.Size = new System.Drawing.Size(180, 21);
            this.txtNew_Passcode.Tag = "";
            this.txtNew_Passcode.PasswordChar = '*';
            this.txtNew_Passcode.Name = "txtNew_Passcode";
            this.txtNew_Passcode.TabIndex = 15;
            // 
            // lblConfirm_Passcode
            // 
            this.lblConfirm_Passcode.Location = new System.Drawing.Point(8, 75);
            this.lblConfirm_Passcode.Size = new System.Drawing.Size(70, 21);
            this.lblConfirm_Passcode.Text = "Confirm:";
            this.lblConfirm_Passcode.AutoSize = false;
            this.lblConfirm_Passcode.Name = "lblConfirm_Passcode";
            this.lblConfirm_Passcode.TabIndex = 16;
            // 
            // txtConfirm_Passcode
            // 
            this.txtConfirm_Passcode.Location = new System.Drawing.Point(84, 72);
            this.txtConfirm_Passcode.Size = new System.Drawing.Size(180, 21);
            this.txtConfirm_Passcode.Tag = "";
            this.txtConfirm_Passcode.PasswordChar = '*';
            this.txtConfirm_Passcode.Name = "txtConfirm_Passcode";
            this.txtConfirm_Passcode.TabIndex = 17;
            // 
            // lblHidden_Passcode
            // 
            this.lblHidden_Passcode.Location = new System.Drawing.Point(8, 99);
            this.lblHidden_Passcode.Size = new System.Drawing.Size(1, 1);
            this.lblHidden_Passcode.Visible = false;
            this.lblHidden_Passcode.Text = "<val>";
            this.lblHidden_Passcode.Name = "lblHidden_Passcode";
            this.lblHidden_Passcode.TabIndex = 18;
            // 
            // lblHidden_Passcode2
            // 
            this.lblHidden_Passcode2.Location = new System.Drawing.Point(8, 99);
            this.lblHidden_Passcode2.Size = new System.Drawing.Size(1, 1);
            this.lblHidden_Passcode2.Visible = false;
            this.lblHidden_Passcode2.Text = "<val>";
            this.lblHidden_Passcode2.Name = "lblHidden_Passcode2";
            this.lblHidden_Passcode2.TabIndex = 19;
            // 
            // grpPasscode
            // 
            this.grpPasscode.Controls.Add(this.lblCurrent_Passcode);
            this.grpPasscode.Controls.Add(this.txtCurrent_Passcode);
            this.grpPasscode.Controls.Add(this.lblNew_Passcode);
            this.grpPasscode.Controls.Add(this.txtNew_Passcode);
            this.grpPasscode.Controls.Add(this.lblConfirm_Passcode);
            this.grpPasscode.Controls.Add(this.txtConfirm_Passcode);
            this.grpPasscode.Controls.Add(this.lblHidden_Passcode);
            this.grpPasscode.Controls.Add(this.lblHidden_Passcode2);
            this.grpPasscode.Location = new System.Drawing.Point(6, 140);
            this.grpPasscode.Size = new System.Drawing.Size(275, 130);
            this.grpPasscode.Text = "Exit Passcode";
            this.grpPasscode.Name = "grpPasscode";
            this.grpPasscode.TabIndex = 20;
            // 
            // chkAutologon_at_Boot
            // 
            this.chkAutologon_at_Boot.Location = new System.Drawing.Point(8, 21);
            this.chkAutologon_at_Boot.Size = new System.Drawing.Size(200, 21);
            this.chkAutologon_at_Boot.Text = "Autologon at Boot";
            this.chkAutologon_at_Boot.Name = "chkAutologon_at_Boot";
            this.chkAutologon_at_Boot.TabIndex = 21;
            // 
            // lblAutologon_User
            // 
            this.lblAutologon_User.Location = new System.Drawing.Point(8, 48);
            this.lblAutologon_User.Size = new System.Drawing.Size(70, 21);
            this.lblAutologon_User.Text = "User:";
            this.lblAutologon_User.AutoSize = false;
            this.lblAutologon_User.Name = "lblAutologon_User";
            this.lblAutologon_User.TabIndex = 22;
            // 
            // txtAutologon_User
            // 
            this.txtAutologon_User.Location = new System.Drawing.Point(84, 45);
            this.txtAutologon_User.Size = new System.Drawing.Size(185, 21);
            this.txtAutologon_User.Tag = "";
            this.txtAutologon_User.Name = "txtAutologon_User";
            this.txtAutologon_User.TabIndex = 23;
            // 
            // lblAutologon_Domain
            // 
            this.lblAutologon_Domain.Location = new System.Drawing.Point(8, 75);
            this.lblAutologon_Domain.Size = new System.Drawing.Size(70, 21);
            this.lblAutologon_Domain.Text = "Domain:";
            this.lblAutologon_Domain.AutoSize = false;
            this.lblAutologon_Domain.Name = "lblAutologon_Domain";
            this.lblAutologon_Domain.TabIndex = 24;
            // 
            // txtAutologon_Domain
            // 
            this.txtAutologon_Domain.Location = new System.Drawing.Point(84, 72);
            this.txtAutologon_Domain.Size = new System.Drawing.Size(185, 21);
            this.txtAutologon_Domain.Tag = "";
            this.txtAutologon_Domain.Name = "txtAutologon_Domain";
            this.txtAutologon_Domain.TabIndex = 25;
            // 
            // lblAutologon_Password
            // 
            this.lblAutologon_Password.Location = new System.Drawing.Point(8, 102);
            this.lblAutologon_Password.Size = new System.Drawing.Size(70, 21);
            this.lblAutologon_Password.Text = "Password:";
            this.lblAutologon_Password.AutoSize = false;
            this.lblAutologon_Password.Name = "lblAutologon_Password";
            this.lblAutologon_Password.TabIndex = 26;
            // 
            // txtAutologon_Password
            // 
            this.txtAutologon_Password.Location = new System.Drawing.Point(84, 99);
            this.txtAutologon_Password.Size = new System.Drawing.Size(185, 21);
            this.txtAutologon_Password.Tag = "";
            this.txtAutologon_Password.PasswordChar = '*';
            this.txtAutologon_Password.Name = "txtAutologon_Password";
            this.txtAutologon_Password.TabIndex = 27;
            // 
            // lblAutologon_Confirm
            // 
            this.lblAutologon_Confirm.Location = new System.Drawing.Point(8, 129);
            this.lblAutologon_Confirm.Size = new System.Drawing.Size(70, 21);
            this.lblAutologon_Confirm.Text = "Confirm:";
            this.lblAutologon_Confirm.AutoSize = false;
            this.lblAutologon_Confirm.Name = "lblAutologon_Confirm";
            this.lblAutologon_Confirm.TabIndex = 28;
            // 
            // txtAutologon_Confirm
            // 
            this.txtAutologon_Confirm.Location = new System.Drawing.Point(84, 126);
            this.txtAutologon_Confirm.Size = new System.Drawing.Size(185, 21);
            this.txtAutologon_Confirm.Tag = "";
            this.txtAutologon_Confirm.PasswordChar = '*';
            this.txtAutologon_Confirm.Name = "txtAutologon_Confirm";
            this.txtAutologon_Confirm.TabIndex = 29;
            // 
            // grpAutologon
            // 
            this.grpAutologon.Controls.Add(this.chkAutologon_at_Boot);
            this.grpAutologon.Controls.Add(this.lblAutologon_User);
            this.grpAutologon.Controls.Add(this.txtAutologon_User);
            this.grpAutologon.Controls.Add(this.lblAutologon_Domain);
            this.grpAutologon.Controls.Add(this.txtAutologon_Domain);
            this.grpAutologon.Controls.Add(this.lblAutologon_Password);
            this.grpAutologon.Controls.Add(this.txtAutologon_Password);
            this.grpAutologon.Controls.Add(this.lblAutologon_Confirm);
            this.grpAutologon.Controls.Add(this.txtAutologon_Confirm);
            this.grpAutologon.Location = new System.Drawing.Point(287, 140);
            this.grpAutologon.Size = new System.Drawing.Size(279, 157);
            this.grpAutologon.Text = "Autologon";
            this.grpAutologon.Name = "grpAutologon";
            this.grpAutologon.TabIndex = 30;
            // 
            // btnBrowsing_Access
            // 
            this.btnBrowsing_Access.Location = new System.Drawing.Point(6, 301);
            this.btnBrowsing_Access.Size = new System.Drawing.Size(150, 23);
            this.btnBrowsing_Access.Text = "Browsing Access...";
            this.btnBrowsing_Access.Name = "btnBrowsing_Access";
            this.btnBrowsing_Access.TabIndex = 31;
            // 
            // btnLic_Popup
            // 
            this.btnLic_Popup.Location = new System.Drawing.Point(162, 301);
            this.btnLic_Popup.Size = new System.Drawing.Size(150, 23);
            this.btnLic_Popup.Text = "License...";
            this.btnLic_Popup.Name = "btnLic_Popup";
            this.btnLic_Popup.TabIndex = 32;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.lblStart_Page_URL);
            this.pnlGeneral.Controls.Add(this.txtStart_Page_URL);
            this.pnlGeneral.Controls.Add(this.grpXML_Config);
            this.pnlGeneral.Controls.Add(this.lblExitMode);
            this.pnlGeneral.Controls.Add(this.comboExitMode);
            this.pnlGeneral.Controls.Add(this.lblKey_Exit);
            this.pnlGeneral.Controls.Add(this.lblMouse_Exit);
            this.pnlGeneral.Controls.Add(this.chkStart_on_Boot);
            this.pnlGeneral.Controls.Add(this.lblStart_on_Boot);
            this.pnlGeneral.Controls.Add(this.grpPasscode);
            this.pnlGeneral.Controls.Add(this.grpAutologon);
            this.pnlGeneral.Controls.Add(this.btnBrowsing_Access);
            this.pnlGeneral.Controls.Add(this.btnLic_Popup);
            this.pnlGeneral.Location = new System.Drawing.Point(170, 8);
            this.pnlGeneral.Size = new System.Drawing.Size(580, 560);
            this.pnlGeneral.AutoScroll = true;
            this.pnlGeneral.ContextMenu = this.contextHelp;
            this.pnlGeneral.Visible = true;
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.TabIndex = 1;
            // 
            // chkKey_CtrlAltDel
            // 
            this.chkKey_CtrlAltDel.Location = new System.Drawing.Point(8, 21);
            this.chkKey_CtrlAltDel.Size = new System.Drawing.Size(260, 21);
            this.chkKey_CtrlAltDel.Text = "Block Control + Alt + Delete";
            this.chkKey_CtrlAltDel.Name = "chkKey_CtrlAltDel";
            this.chkKey_CtrlAltDel.TabIndex = 33;
            // 
            // kbdHook
            // 
            this.kbdHook.Location = new System.Drawing.Point(8, 45);
            this.kbdHook.Size = new System.Drawing.Size(544, 163);
            this.kbdHook.Name = "kbdHook";
            this.kbdHook.TabIndex = 34;
            // 
            // grpKeyboard
            // 
            this.grpKeyboard.Controls.Add(this.chkKey_CtrlAltDel);
            this.grpKeyboard.Controls.Add(this.kbdHook);
            this.grpKeyboard.Location = new System.Drawing.Point(6, 6);
            this.grpKeyboard.Size = new System.Drawing.Size(560, 218);
            this.grpKeyboard.Text = "Keyboard";
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TabIndex = 35;
            // 
            // chkPostPrintDialog
            // 
            this.chkPostPrintDialog.Location = new System.Drawing.Point(8, 21);
            this.chkPostPrintDialog.Size = new System.Drawing.Size(190, 21);
            this.chkPostPrintDialog.Text = "Post Print Dialog:";
            this.chkPostPrintDialog.Name = "chkPostPrintDialog";
            this.chkPostPrintDialog.TabIndex = 36;
            this.chkPostPrintDialog.CheckedChanged += new System.EventHandler(this.chkPostPrintDialog_CheckedChanged);
            // 
            // txtPostPrintDialog
            // 
            this.txtPostPrintDialog.Location = new System.Drawing.Point(204, 18);
            this.txtPostPrintDialog.Size = new System.Drawing.Size(340, 21);
            this.txtPostPrintDialog.Tag = "";
            this.txtPostPrintDialog.Enabled = false;
            this.txtPostPrintDialog.Name = "txtPostPrintDialog";
            this.txtPostPrintDialog.TabIndex = 37;
            this.txtPostPrintDialog.TextChanged += new System.EventHandler(this.txtPostPrintDialog_TextChanged);
            // 
            // chkModalPrintAlert
            // 
            this.chkModalPrintAlert.Location = new System.Drawing.Point(8, 48);
            this.chkModalPrintAlert.Size = new System.Drawing.Size(190, 21);
            this.chkModalPrintAlert.Text = "Display Modal Print Alert:";
            this.chkModalPrintAlert.Name = "chkModalPrintAlert";
            this.chkModalPrintAlert.TabIndex = 38;
            this.chkModalPrintAlert.CheckedChanged += new System.EventHandler(this.chkModalPrintAlert_CheckedChanged);
            // 
            // txtModalPrintAlert
            // 
            this.txtModalPrintAlert.Location = new System.Drawing.Point(204, 45);
            this.txtModalPrintAlert.Size = new System.Drawing.Size(340, 21);
            this.txtModalPrintAlert.Tag = "";
            this.txtModalPrintAlert.Enabled = false;
            this.txtModalPrintAlert.Name = "txtModalPrintAlert";
            this.txtModalPrintAlert.TabIndex = 39;
            // 
            // chkCustomPrintTemp
            // 
            this.chkCustomPrintTemp.Location = new System.Drawing.Point(8, 75);
            this.chkCustomPrintTemp.Size = new System.Drawing.Size(190, 21);
            this.chkCustomPrintTemp.Text = "Use Custom Print Template:";
            this.chkCustomPrintTemp.Name = "chkCustomPrintTemp";
            this.chkCustomPrintTemp.TabIndex = 40;
            this.chkCustomPrintTemp.CheckedChanged += new System.EventHandler(this.chkCustomPrintTemp_CheckedChanged);
            // 
            // txtCustomPrintTemp
            // 
            this.txtCustomPrintTemp.Location = new System.Drawing.Point(204, 72);
            this.txtCustomPrintTemp.Size = new System.Drawing.Size(340, 21);
            this.txtCustomPrintTemp.Tag = "";
            this.txtCustomPrintTemp.Enabled = false;
            this.txtCustomPrintTemp.Name = "txtCustomPrintTemp";
            this.txtCustomPrintTemp.TabIndex = 41;
            // 
            // chkDisableJSPrint
            // 
            this.chkDisableJSPrint.Location = new System.Drawing.Point(8, 102);
            this.chkDisableJSPrint.Size = new System.Drawing.Size(260, 21);
            this.chkDisableJSPrint.Text = "Disable JavaScript Printing";
            this.chkDisableJSPrint.Name = "chkDisableJSPrint";
            this.chkDisableJSPrint.TabIndex = 42;
            this.chkDisableJSPrint.CheckedChanged += new System.EventHandler(this.chkDisableJSPrint_CheckedChanged);
            // 
            // chkDisableJSPrintDlg
            // 
            this.chkDisableJSPrintDlg.Location = new System.Drawing.Point(274, 102);
            this.chkDisableJSPrintDlg.Size = new System.Drawing.Size(260, 21);
            this.chkDisableJSPrintDlg.Text = "Disable JavaScript Print Dialog";
            this.chkDisableJSPrintDlg.Name = "chkDisableJSPrintDlg";
            this.chkDisableJSPrintDlg.TabIndex = 43;
            // 
            // chkJSPrintMessage
            // 
            this.chkJSPrintMessage.Location = new System.Drawing.Point(8, 129);
            this.chkJSPrintMessage.Size = new System.Drawing.Size(190, 21);
            this.chkJSPrintMessage.Text = "JavaScript Print Message:";
            this.chkJSPrintMessage.Enabled = false;
            this.chkJSPrintMessage.Name = "chkJSPrintMessage";
            this.chkJSPrintMessage.TabIndex = 44;
            this.chkJSPrintMessage.CheckedChanged += new System.EventHandler(this.chkJSPrintMessage_CheckedChanged);
            // 
            // txtJSPrintMessage
            // 
            this.txtJSPrintMessage.Location = new System.Drawing.Point(204, 126);
            this.txtJSPrintMessage.Size = new System.Drawing.Size(340, 21);
            this.txtJSPrintMessage.Tag = "";
            this.txtJSPrintMessage.Enabled = false;
            this.txtJSPrintMessage.Name = "txtJSPrintMessage";
            this.txtJSPrintMessage.TabIndex = 45;
            this.txtJSPrintMessage.TextChanged += new System.EventHandler(this.txtJSPrintMessage_TextChanged);
            // 
            // grpPrinting
            // 
            this.grpPrinting.Controls.Add(this.chkPostPrintDialog);
            this.grpPrinting.Controls.Add(this.txtPostPrintDialog);
            this.grpPrinting.Controls.Add(this.chkModalPrintAlert);
            this.grpPrinting.Controls.Add(this.txtModalPrintAlert);
            this.grpPrinting.Controls.Add(this.chkCustomPrintTemp);
            this.grpPrinting.Controls.Add(this.txtCustomPrintTemp);
            this.grpPrinting.Controls.Add(this.chkDisableJSPrint);
            this.grpPrinting.Controls.Add(this.chkDisableJSPrintDlg);
            this.grpPrinting.Controls.Add(this.chkJSPrintMessage);
            this.grpPrinting.Controls.Add(this.txtJSPrintMessage);
            this.grpPrinting.Location = new System.Drawing.Point(6, 228);
            this.grpPrinting.Size = new System.Drawing.Size(560, 157);
            this.grpPrinting.Text = "Printing";
            this.grpPrinting.Name = "grpPrinting";
            this.grpPrinting.TabIndex = 46;
            // 
            // pnlKey_Print
            // 
            this.pnlKey_Print.Controls.Add(this.grpKeyboard);
            this.pnlKey_Print.Controls.Add(this.grpPrinting);
            this.pnlKey_Print.Location = new System.Drawing.Point(170, 8);
            this.pnlKey_Print.Size = new System.Drawing.Size(580, 560);
            this.pnlKey_Print.AutoScroll = true;
            this.pnlKey_Print.ContextMenu = this.contextHelp;
            this.pnlKey_Print.Visible = false;
            this.pnlKey_Print.Name = "pnlKey_Print";
            this.pnlKey_Print.TabIndex = 2;
            // 
            // chkActivateInactivity
            // 
            this.chkActivateInactivity.Location = new System.Drawing.Point(8, 21);
            this.chkActivateInactivity.Size = new System.Drawing.Size(200, 21);
            this.chkActivateInactivity.Text = "Activate Inactivity Timer";
            this.chkActivateInactivity.Name = "chkActivateInactivity";
            this.chkActivateInactivity.TabIndex = 47;
            this.chkActivateInactivity.CheckedChanged += new System.EventHandler(this.chkActivateInactivity_CheckedChanged);
            // 
            // lblInactivityTimer
            // 
            this.lblInactivityTimer.Location = new System.Drawing.Point(214, 21);
            this.lblInactivityTimer.Size = new System.Drawing.Size(170, 21);
            this.lblInactivityTimer.Text = "Inactivity Timer (seconds):";
            this.lblInactivityTimer.AutoSize = false;
            this.lblInactivityTimer.Enabled = false;
            this.lblInactivityTimer.Name = "lblInactivityTimer";
            this.lblInactivityTimer.TabIndex = 48;
            // 
            // numInactivityTimer
            // 
            this.numInactivityTimer.Location = new System.Drawing.Point(390, 18);
            this.numInactivityTimer.Size = new System.Drawing.Size(80, 21);
            this.numInactivityTimer.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numInactivityTimer.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numInactivityTimer.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numInactivityTimer.Enabled = false;
            this.numInactivityTimer.Name = "numInactivityTimer";
            this.numInactivityTimer.TabIndex = 49;
            // 
            // btnCustomTimeouts
            // 
            this.btnCustomTimeouts.Location = new System.Drawing.Point(8, 45);
            this.btnCustomTimeouts.Size = new System.Drawing.Size(150, 23);
            this.btnCustomTimeouts.Text = "Custom Timeouts...";
            this.btnCustomTimeouts.Enabled = false;
            this.btnCustomTimeouts.Name = "btnCustomTimeouts";
            this.btnCustomTimeouts.TabIndex = 50;
            this.btnCustomTimeouts.Click += new System.EventHandler(this.btnCustomTimeouts_Click);
            // 
            // btnTimeout_Warning
            // 
            this.btnTimeout_Warning.Location = new System.Drawing.Point(164, 45);
            this.btnTimeout_Warning.Size = new System.Drawing.Size(150, 23);
            this.btnTimeout_Warning.Text = "Timeout Warning...";
            this.btnTimeout_Warning.Enabled = false;
            this.btnTimeout_Warning.Name = "btnTimeout_Warning";
            this.btnTimeout_Warning.TabIndex = 51;
            this.btnTimeout_Warning.Click += new System.EventHandler(this.btnTimeout_Warning_Click);
            // 
            // grpInactivity
            // 
            this.grpInactivity.Controls.Add(this.chkActivateInactivity);
            this.grpInactivity.Controls.Add(this.lblInactivityTimer);
            this.grpInactivity.Controls.Add(this.numInactivityTimer);
            this.grpInactivity.Controls.Add(this.btnCustomTimeouts);
            this.grpInactivity.Controls.Add(this.btnTimeout_Warning);
            this.grpInactivity.Location = new System.Drawing.Point(6, 6);
            this.grpInactivity.Size = new System.Drawing.Size(560, 78);
            this.grpInactivity.Text = "Inactivity";
            this.grpInactivity.Name = "grpInactivity";
            this.grpInactivity.TabIndex = 52;
            // 
            // btnEditAttractScreens
            // 
            this.btnEditAttractScreens.Location = new System.Drawing.Point(8, 18);
            this.btnEditAttractScreens.Size = new System.Drawing.Size(150, 23);
            this.btnEditAttractScreens.Text = "Attract Screens...";
            this.btnEditAttractScreens.Name = "btnEditAttractScreens";
            this.btnEditAttractScreens.TabIndex = 53;
            this.btnEditAttractScreens.Click += new System.EventHandler(this.btnEditAttractScreens_Click);
            // 
            // lblPage_Delay
            // 
            this.lblPage_Delay.Location = new System.Drawing.Point(164, 21);
            this.lblPage_Delay.Size = new System.Drawing.Size(140, 21);
            this.lblPage_Delay.Text = "Page Delay (seconds):";
            this.lblPage_Delay.AutoSize = false;
            this.lblPage_Delay.Name = "lblPage_Delay";
            this.lblPage_Delay.TabIndex = 54;
            // 
            // numPage_Delay
            // 
            this.numPage_Delay.Location = new System.Drawing.Point(310, 18);
            this.numPage_Delay.Size = new System.Drawing.Size(80, 21);
            this.numPage_Delay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPage_Delay.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numPage_Delay.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPage_Delay.Name = "numPage_Delay";
            this.numPage_Delay.TabIndex = 55;
            // 
            // grpAttract
            // 
            this.grpAttract.Controls.Add(this.btnEditAttractScreens);
            this.grpAttract.Controls.Add(this.lblPage_Delay);
            this.grpAttract.Controls.Add(this.numPage_Delay);
            this.grpAttract.Location = new System.Drawing.Point(6, 88);
            this.grpAttract.Size = new System.Drawing.Size(560, 51);
            this.grpAttract.Text = "Attract Screens";
            this.grpAttract.Name = "grpAttract";
            this.grpAttract.TabIndex = 56;
            // 
            // chkClearCache
            // 
            this.chkClearCache.Location = new System.Drawing.Point(8, 21);
            this.chkClearCache.Size = new System.Drawing.Size(220, 21);
            this.chkClearCache.Text = "Clear Cache at Session End";
            this.chkClearCache.Name = "chkClearCache";
            this.chkClearCache.TabIndex = 57;
            this.chkClearCache.CheckedChanged += new System.EventHandler(this.chkClearCache_CheckedChanged);
            // 
            // chkNoClearMedia
            // 
            this.chkNoClearMedia.Location = new System.Drawing.Point(234, 21);
            this.chkNoClearMedia.Size = new System.Drawing.Size(150, 21);
            this.chkNoClearMedia.Text = "Keep Media Files";
            this.chkNoClearMedia.Name = "chkNoClearMedia";
            this.chkNoClearMedia.TabIndex = 58;
            // 
            // chkOnlyClearHTTPS
            // 
            this.chkOnlyClearHTTPS.Location = new System.Drawing.Point(390, 21);
            this.chkOnlyClearHTTPS.Size = new System.Drawing.Size(150, 21);
            this.chkOnlyClearHTTPS.Text = "Only Clear HTTPS";
            this.chkOnlyClearHTTPS.Name = "chkOnlyClearHTTPS";
            this.chkOnlyClearHTTPS.TabIndex = 59;
            // 
            // chkSessionEndURL
            // 
            this.chkSessionEndURL.Location = new System.Drawing.Point(8, 48);
            this.chkSessionEndURL.Size = new System.Drawing.Size(220, 21);
            this.chkSessionEndURL.Text = "Navigate at Session End";
            this.chkSessionEndURL.Name = "chkSessionEndURL";
            this.chkSessionEndURL.TabIndex = 60;
            this.chkSessionEndURL.CheckedChanged += new System.EventHandler(this.chkSessionEndURL_CheckedChanged);
            // 
            // btnSession_End_Dev
            // 
            this.btnSession_End_Dev.Location = new System.Drawing.Point(234, 45);
            this.btnSession_End_Dev.Size = new System.Drawing.Size(150, 23);
            this.btnSession_End_Dev.Text = "Session End Devices...";
            this.btnSession_End_Dev.Name = "btnSession_End_Dev";
            this.btnSession_End_Dev.TabIndex = 61;
            this.btnSession_End_Dev.Click += new System.EventHandler(this.btnSession_End_Dev_Click);
            // 
            // txtSessionEndURL
            // 
            this.txtSessionEndURL.Location = new System.Drawing.Point(8, 18);
            this.txtSessionEndURL.Size = new System.Drawing.Size(520, 21);
            this.txtSessionEndURL.Tag = "";
            this.txtSessionEndURL.Name = "txtSessionEndURL";
            this.txtSessionEndURL.TabIndex = 62;
            // 
            // grpSessionEndURL
            // 
            this.grpSessionEndURL.Controls.Add(this.txtSessionEndURL);
            this.grpSessionEndURL.Location = new System.Drawing.Point(8, 74);
            this.grpSessionEndURL.Size = new System.Drawing.Size(540, 49);
            this.grpSessionEndURL.Text = "Session End URL";
            this.grpSessionEndURL.Enabled = false;
            this.grpSessionEndURL.Name = "grpSessionEndURL";
            this.grpSessionEndURL.TabIndex = 63;
            // 
            // chkClearIECache
            // 
            this.chkClearIECache.Location = new System.Drawing.Point(8, 130);
            this.chkClearIECache.Size = new System.Drawing.Size(360, 21);
            this.chkClearIECache.Text = "Clear the Internet Cache when the Browser Closes";
            this.chkClearIECache.Name = "chkClearIECache";
            this.chkClearIECache.TabIndex = 64;
            this.chkClearIECache.CheckedChanged += new System.EventHandler(this.chkClearIECache_CheckedChanged);
            // 
            // lblClearIECache
            // 
            this.lblClearIECache.Location = new System.Drawing.Point(374, 127);
            this.lblClearIECache.Size = new System.Drawing.Size(1, 1);
            this.lblClearIECache.Visible = false;
            this.lblClearIECache.Text = "<val>";
            this.lblClearIECache.Name = "lblClearIECache";
            this.lblClearIECache.TabIndex = 65;
            this.lblClearIECache.TextChanged += new System.EventHandler(this.lblClearIECache_TextChanged);
            // 
            // grpSession_End
            // 
            this.grpSession_End.Controls.Add(this.chkClearCache);
            this.grpSession_End.Controls.Add(this.chkNoClearMedia);
            this.grpSession_End.Controls.Add(this.chkOnlyClearHTTPS);
            this.grpSession_End.Controls.Add(this.chkSessionEndURL);
            this.grpSession_End.Controls.Add(this.btnSession_End_Dev);
            this.grpSession_End.Controls.Add(this.grpSessionEndURL);
            this.grpSession_End.Controls.Add(this.chkClearIECache);
            this.grpSession_End.Controls.Add(this.lblClearIECache);
            this.grpSession_End.Location = new System.Drawing.Point(6, 143);
            this.grpSession_End.Size = new System.Drawing.Size(560, 158);
            this.grpSession_End.Text = "Session End";
            this.grpSession_End.Name = "grpSession_End";
            this.grpSession_End.TabIndex = 66;
            // 
            // chkActivateSecondMon
            // 
            this.chkActivateSecondMon.Location = new System.Drawing.Point(8, 21);
            this.chkActivateSecondMon.Size = new System.Drawing.Size(220, 21);
            this.chkActivateSecondMon.Text = "Activate Secondary Monitors";
            this.chkActivateSecondMon.Name = "chkActivateSecondMon";
            this.chkActivateSecondMon.TabIndex = 67;
            this.chkActivateSecondMon.CheckedChanged += new System.EventHandler(this.chkActivateSecondMon_CheckedChanged);
            // 
            // btnSecondMonURLs
            // 
            this.btnSecondMonURLs.Location = new System.Drawing.Point(234, 18);
            this.btnSecondMonURLs.Size = new System.Drawing.Size(150, 23);
            this.btnSecondMonURLs.Text = "Secondary Monitors...";
            this.btnSecondMonURLs.Enabled = false;
            this.btnSecondMonURLs.Name = "btnSecondMonURLs";
            this.btnSecondMonURLs.TabIndex = 68;
            // 
            // grpSecondary_Monitors
            // 
            this.grpSecondary_Monitors.Controls.Add(this.chkActivateSecondMon);
            this.grpSecondary_Monitors.Controls.Add(this.btnSecondMonURLs);
            this.grpSecondary_Monitors.Location = new System.Drawing.Point(6, 305);
            this.grpSecondary_Monitors.Size = new System.Drawing.Size(560, 51);
            this.grpSecondary_Monitors.Text = "Secondary Monitors";
            this.grpSecondary_Monitors.Name = "grpSecondary_Monitors";
            this.grpSecondary_Monitors.TabIndex = 69;
            // 
            // pnlAttract
            // 
            this.pnlAttract.Controls.Add(this.grpInactivity);
            this.pnlAttract.Controls.Add(this.grpAttract);
            this.pnlAttract.Controls.Add(this.grpSession_End);
            this.pnlAttract.Controls.Add(this.grpSecondary_Monitors);
            this.pnlAttract.Location = new System.Drawing.Point(170, 8);
            this.pnlAttract.Size = new System.Drawing.Size(580, 560);
            this.pnlAttract.AutoScroll = true;
            this.pnlAttract.ContextMenu = this.contextHelp;
            this.pnlAttract.Visible = false;
            this.pnlAttract.Name = "pnlAttract";
            this.pnlAttract.TabIndex = 3;
            // 
            // lblInput_Devices
            // 
            this.lblInput_Devices.Location = new System.Drawing.Point(6, 9);
            this.lblInput_Devices.Size = new System.Drawing.Size(200, 21);
            this.lblInput_Devices.Text = "Input Devices:";
            this.lblInput_Devices.AutoSize = false;
            this.lblInput_Devices.Name = "lblInput_Devices";
            this.lblInput_Devices.TabIndex = 70;
            // 
            // clvInputDevices
            // 
            this.clvInputDevices.Location = new System.Drawing.Point(6, 33);
            this.clvInputDevices.Size = new System.Drawing.Size(560, 380);
            this.clvInputDevices.ListType = KW_ConfigTools.KWListType.InputDevices;
            this.clvInputDevices.Name = "clvInputDevices";
            this.clvInputDevices.TabIndex = 71;
            // 
            // pnlDevices
            // 
            this.pnlDevices.Controls.Add(this.lblInput_Devices);
            this.pnlDevices.Controls.Add(this.clvInputDevices);
            this.pnlDevices.Location = new System.Drawing.Point(170, 8);
            this.pnlDevices.Size = new System.Drawing.Size(580, 560);
            this.pnlDevices.AutoScroll = true;
            this.pnlDevices.ContextMenu = this.contextHelp;
            this.pnlDevices.Visible = false;
            this.pnlDevices.Name = "pnlDevices";
            this.pnlDevices.TabIndex = 4;
            // 
            // btnUser_Interface
            // 
            this.btnUser_Interface.Location = new System.Drawing.Point(8, 18);
            this.btnUser_Interface.Size = new System.Drawing.Size(130, 23);
            this.btnUser_Interface.Text = "User Interface...";
            this.btnUser_Interface.Name = "btnUser_Interface";
            this.btnUser_Interface.TabIndex = 72;
            this.btnUser_Interface.Click += new System.EventHandler(this.btnUser_Interface_Click);
            // 
            // btnPopup_Settings
            // 
            this.btnPopup_Settings.Location = new System.Drawing.Point(144, 18);
            this.btnPopup_Settings.Size = new System.Drawing.Size(130, 23);
            this.btnPopup_Settings.Text = "Popup Settings...";
            this.btnPopup_Settings.Name = "btnPopup_Settings";
            this.btnPopup_Settings.TabIndex = 73;
            // 
            // btnError_Handling
            // 
            this.btnError_Handling.Location = new System.Drawing.Point(280, 18);
            this.btnError_Handling.Size = new System.Drawing.Size(130, 23);
            this.btnError_Handling.Text = "Error Handling...";
            this.btnError_Handling.Name = "btnError_Handling";
            this.btnError_Handling.TabIndex = 74;
            this.btnError_Handling.Click += new System.EventHandler(this.btnError_Handling_Click);
            // 
            // btnExternal_Apps
            // 
            this.btnExternal_Apps.Location = new System.Drawing.Point(416, 18);
            this.btnExternal_Apps.Size = new System.Drawing.Size(130, 23);
            this.btnExternal_Apps.Text = "External Programs...";
            this.btnExternal_Apps.Name = "btnExternal_Apps";
            this.btnExternal_Apps.TabIndex = 75;
            this.btnExternal_Apps.Click += new System.EventHandler(this.btnExternal_Apps_Click);
            // 
            // grpBrowser_Interface_Settings
            // 
            this.grpBrowser_Interface_Settings.Controls.Add(this.btnUser_Interface);
            this.grpBrowser_Interface_Settings.Controls.Add(this.btnPopup_Settings);
            this.grpBrowser_Interface_Settings.Controls.Add(this.btnError_Handling);
            this.grpBrowser_Interface_Settings.Controls.Add(this.btnExternal_Apps);
            this.grpBrowser_Interface_Settings.Location = new System.Drawing.Point(6, 6);
            this.grpBrowser_Interface_Settings.Size = new System.Drawing.Size(560, 51);
            this.grpBrowser_Interface_Settings.Text = "Browser Interface";
            this.grpBrowser_Interface_Settings.Name = "grpBrowser_Interface_Settings";
            this.grpBrowser_Interface_Settings.TabIndex = 76;
            // 
            // chkDisable_File_Downloads
            // 
            this.chkDisable_File_Downloads.Location = new System.Drawing.Point(8, 21);
            this.chkDisable_File_Downloads.Size = new System.Drawing.Size(220, 21);
            this.chkDisable_File_Downloads.Text = "Disable File Downloads";
            this.chkDisable_File_Downloads.Name = "chkDisable_File_Downloads";
            this.chkDisable_File_Downloads.TabIndex = 77;
            // 
            // chkDownload_Restricted_Message
            // 
            this.chkDownload_Restricted_Message.Location = new System.Drawing.Point(8, 48);
            this.chkDownload_Restricted_Message.Size = new System.Drawing.Size(260, 21);
            this.chkDownload_Restricted_Message.Text = "Display Download Restricted Message:";
            this.chkDownload_Restricted_Message.Name = "chkDownload_Restricted_Message";
            this.chkDownload_Restricted_Message.TabIndex = 78;
            // 
            // txtDownload_Restricted_Message
            // 
            this.txtDownload_Restricted_Message.Location = new System.Drawing.Point(8, 72);
            this.txtDownload_Restricted_Message.Size = new System.Drawing.Size(530, 21);
            this.txtDownload_Restricted_Message.Tag = "";
            this.txtDownload_Restricted_Message.Name = "txtDownload_Restricted_Message";
            this.txtDownload_Restricted_Message.TabIndex = 79;
            // 
            // grpRestriction_Messages
            // 
            this.grpRestriction_Messages.Controls.Add(this.chkDisable_File_Downloads);
            this.grpRestriction_Messages.Controls.Add(this.chkDownload_Restricted_Message);
            this.grpRestriction_Messages.Controls.Add(this.txtDownload_Restricted_Message);
            this.grpRestriction_Messages.Location = new System.Drawing.Point(6, 61);
            this.grpRestriction_Messages.Size = new System.Drawing.Size(560, 103);
            this.grpRestriction_Messages.Text = "Restriction Messages";
            this.grpRestriction_Messages.Name = "grpRestriction_Messages";
            this.grpRestriction_Messages.TabIndex = 80;
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.Controls.Add(this.grpBrowser_Interface_Settings);
            this.pnlBrowser.Controls.Add(this.grpRestriction_Messages);
            this.pnlBrowser.Location = new System.Drawing.Point(170, 8);
            this.pnlBrowser.Size = new System.Drawing.Size(580, 560);
            this.pnlBrowser.AutoScroll = true;
            this.pnlBrowser.ContextMenu = this.contextHelp;
            this.pnlBrowser.Visible = false;
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.TabIndex = 5;
            // 
            // lblCom_Port
            // 
            this.lblCom_Port.Location = new System.Drawing.Point(6, 9);
            this.lblCom_Port.Size = new System.Drawing.Size(120, 21);
            this.lblCom_Port.Text = "Modem COM Port:";
            this.lblCom_Port.AutoSize = false;
            this.lblCom_Port.Name = "lblCom_Port";
            this.lblCom_Port.TabIndex = 81;
            // 
            // numCom_Port
            // 
            this.numCom_Port.Location = new System.Drawing.Point(132, 6);
            this.numCom_Port.Size = new System.Drawing.Size(60, 21);
            this.numCom_Port.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCom_Port.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numCom_Port.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCom_Port.Name = "numCom_Port";
            this.numCom_Port.TabIndex = 82;
            // 
            // btnPhoneNumbers
            // 
            this.btnPhoneNumbers.Location = new System.Drawing.Point(6, 33);
            this.btnPhoneNumbers.Size = new System.Drawing.Size(150, 23);
            this.btnPhoneNumbers.Text = "Phone Numbers...";
            this.btnPhoneNumbers.Name = "btnPhoneNumbers";
            this.btnPhoneNumbers.TabIndex = 83;
            // 
            // btnDialerMsgs
            // 
            this.btnDialerMsgs.Location = new System.Drawing.Point(162, 33);
            this.btnDialerMsgs.Size = new System.Drawing.Size(150, 23);
            this.btnDialerMsgs.Text = "Dialer Messages...";
            this.btnDialerMsgs.Name = "btnDialerMsgs";
            this.btnDialerMsgs.TabIndex = 84;
            // 
            // btnDialpad
            // 
            this.btnDialpad.Location = new System.Drawing.Point(318, 33);
            this.btnDialpad.Size = new System.Drawing.Size(150, 23);
            this.btnDialpad.Text = "Dialer Keypad...";
            this.btnDialpad.Name = "btnDialpad";
            this.btnDialpad.TabIndex = 85;
            // 
            // pnlPhone
            // 
            this.pnlPhone.Controls.Add(this.lblCom_Port);
            this.pnlPhone.Controls.Add(this.numCom_Port);
            this.pnlPhone.Controls.Add(this.btnPhoneNumbers);
            this.pnlPhone.Controls.Add(this.btnDialerMsgs);
            this.pnlPhone.Controls.Add(this.btnDialpad);
            this.pnlPhone.Location = new System.Drawing.Point(170, 8);
            this.pnlPhone.Size = new System.Drawing.Size(580, 560);
            this.pnlPhone.AutoScroll = true;
            this.pnlPhone.ContextMenu = this.contextHelp;
            this.pnlPhone.Visible = false;
            this.pnlPhone.Name = "pnlPhone";
            this.pnlPhone.TabIndex = 6;
            // 
            // lblConnType
            // 
            this.lblConnType.Location = new System.Drawing.Point(8, 21);
            this.lblConnType.Size = new System.Drawing.Size(110, 21);
            this.lblConnType.Text = "Connection Type:";
            this.lblConnType.AutoSize = false;
            this.lblConnType.Name = "lblConnType";
            this.lblConnType.TabIndex = 86;
            // 
            // comboConnType
            // 
            this.comboConnType.Location = new System.Drawing.Point(124, 18);
            this.comboConnType.Size = new System.Drawing.Size(180, 21);
            this.comboConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboConnType.Items.AddRange(new object[] { "None", "DormeRo Server", "Named Connection" });
            this.comboConnType.Name = "comboConnType";
            this.comboConnType.TabIndex = 87;
            this.comboConnType.SelectedIndexChanged += new System.EventHandler(this.comboConnType_SelectedIndexChanged);
            // 
            // btnTestServer
            // 
            this.btnTestServer.Location = new System.Drawing.Point(310, 18);
            this.btnTestServer.Size = new System.Drawing.Size(120, 23);
            this.btnTestServer.Text = "Test Server...";
            this.btnTestServer.Enabled = false;
            this.btnTestServer.Name = "btnTestServer";
            this.btnTestServer.TabIndex = 88;
            // 
            // lblServerConnName
            // 
            this.lblServerConnName.Location = new System.Drawing.Point(8, 50);
            this.lblServerConnName.Size = new System.Drawing.Size(110, 21);
            this.lblServerConnName.Text = "Connection Name:";
            this.lblServerConnName.AutoSize = false;
            this.lblServerConnName.Enabled = false;
            this.lblServerConnName.Name = "lblServerConnName";
            this.lblServerConnName.TabIndex = 89;
            // 
            // txtServerConnName
            // 
            this.txtServerConnName.Location = new System.Drawing.Point(124, 47);
            this.txtServerConnName.Size = new System.Drawing.Size(300, 21);
            this.txtServerConnName.Tag = "";
            this.txtServerConnName.Enabled = false;
            this.txtServerConnName.Name = "txtServerConnName";
            this.txtServerConnName.TabIndex = 90;
            // 
            // lblKiosk_Name
            // 
            this.lblKiosk_Name.Location = new System.Drawing.Point(8, 77);
            this.lblKiosk_Name.Size = new System.Drawing.Size(110, 21);
            this.lblKiosk_Name.Text = "Kiosk Name:";
            this.lblKiosk_Name.AutoSize = false;
            this.lblKiosk_Name.Name = "lblKiosk_Name";
            this.lblKiosk_Name.TabIndex = 91;
            // 
            // txtKiosk_Name
            // 
            this.txtKiosk_Name.Location = new System.Drawing.Point(124, 74);
            this.txtKiosk_Name.Size = new System.Drawing.Size(160, 21);
            this.txtKiosk_Name.Tag = "";
            this.txtKiosk_Name.Name = "txtKiosk_Name";
            this.txtKiosk_Name.TabIndex = 92;
            // 
            // lblUnit_Name
            // 
            this.lblUnit_Name.Location = new System.Drawing.Point(290, 77);
            this.lblUnit_Name.Size = new System.Drawing.Size(80, 21);
            this.lblUnit_Name.Text = "Unit Name:";
            this.lblUnit_Name.AutoSize = false;
            this.lblUnit_Name.Name = "lblUnit_Name";
            this.lblUnit_Name.TabIndex = 93;
            // 
            // txtUnit_Name
            // 
            this.txtUnit_Name.Location = new System.Drawing.Point(376, 74);
            this.txtUnit_Name.Size = new System.Drawing.Size(160, 21);
            this.txtUnit_Name.Tag = "";
            this.txtUnit_Name.Name = "txtUnit_Name";
            this.txtUnit_Name.TabIndex = 94;
            // 
            // grpServer_Connection
            // 
            this.grpServer_Connection.Controls.Add(this.lblConnType);
            this.grpServer_Connection.Controls.Add(this.comboConnType);
            this.grpServer_Connection.Controls.Add(this.btnTestServer);
            this.grpServer_Connection.Controls.Add(this.lblServerConnName);
            this.grpServer_Connection.Controls.Add(this.txtServerConnName);
            this.grpServer_Connection.Controls.Add(this.lblKiosk_Name);
            this.grpServer_Connection.Controls.Add(this.txtKiosk_Name);
            this.grpServer_Connection.Controls.Add(this.lblUnit_Name);
            this.grpServer_Connection.Controls.Add(this.txtUnit_Name);
            this.grpServer_Connection.Location = new System.Drawing.Point(6, 6);
            this.grpServer_Connection.Size = new System.Drawing.Size(560, 105);
            this.grpServer_Connection.Text = "Server Connection";
            this.grpServer_Connection.Name = "grpServer_Connection";
            this.grpServer_Connection.TabIndex = 95;
            // 
            // btnStatsSchedule
            // 
            this.btnStatsSchedule.Location = new System.Drawing.Point(8, 18);
            this.btnStatsSchedule.Size = new System.Drawing.Size(130, 23);
            this.btnStatsSchedule.Text = "Statistics...";
            this.btnStatsSchedule.Name = "btnStatsSchedule";
            this.btnStatsSchedule.TabIndex = 96;
            // 
            // btnUpdateSchedule
            // 
            this.btnUpdateSchedule.Location = new System.Drawing.Point(144, 18);
            this.btnUpdateSchedule.Size = new System.Drawing.Size(130, 23);
            this.btnUpdateSchedule.Text = "Content Update...";
            this.btnUpdateSchedule.Name = "btnUpdateSchedule";
            this.btnUpdateSchedule.TabIndex = 97;
            // 
            // btnAuditSchedule
            // 
            this.btnAuditSchedule.Location = new System.Drawing.Point(280, 18);
            this.btnAuditSchedule.Size = new System.Drawing.Size(130, 23);
            this.btnAuditSchedule.Text = "File Audit...";
            this.btnAuditSchedule.Name = "btnAuditSchedule";
            this.btnAuditSchedule.TabIndex = 98;
            // 
            // btnShutdownSchedule
            // 
            this.btnShutdownSchedule.Location = new System.Drawing.Point(416, 18);
            this.btnShutdownSchedule.Size = new System.Drawing.Size(130, 23);
            this.btnShutdownSchedule.Text = "Shutdown...";
            this.btnShutdownSchedule.Name = "btnShutdownSchedule";
            this.btnShutdownSchedule.TabIndex = 99;
            // 
            // btnServerCmdSchedule
            // 
            this.btnServerCmdSchedule.Location = new System.Drawing.Point(8, 47);
            this.btnServerCmdSchedule.Size = new System.Drawing.Size(130, 23);
            this.btnServerCmdSchedule.Text = "Server Commands...";
            this.btnServerCmdSchedule.Name = "btnServerCmdSchedule";
            this.btnServerCmdSchedule.TabIndex = 100;
            // 
            // btnAdvServer
            // 
            this.btnAdvServer.Location = new System.Drawing.Point(144, 47);
            this.btnAdvServer.Size = new System.Drawing.Size(130, 23);
            this.btnAdvServer.Text = "Advanced...";
            this.btnAdvServer.Name = "btnAdvServer";
            this.btnAdvServer.TabIndex = 101;
            // 
            // btnClickOnce
            // 
            this.btnClickOnce.Location = new System.Drawing.Point(280, 47);
            this.btnClickOnce.Size = new System.Drawing.Size(130, 23);
            this.btnClickOnce.Text = "ClickOnce...";
            this.btnClickOnce.Name = "btnClickOnce";
            this.btnClickOnce.TabIndex = 102;
            // 
            // grpSchedules
            // 
            this.grpSchedules.Controls.Add(this.btnStatsSchedule);
            this.grpSchedules.Controls.Add(this.btnUpdateSchedule);
            this.grpSchedules.Controls.Add(this.btnAuditSchedule);
            this.grpSchedules.Controls.Add(this.btnShutdownSchedule);
            this.grpSchedules.Controls.Add(this.btnServerCmdSchedule);
            this.grpSchedules.Controls.Add(this.btnAdvServer);
            this.grpSchedules.Controls.Add(this.btnClickOnce);
            this.grpSchedules.Location = new System.Drawing.Point(6, 115);
            this.grpSchedules.Size = new System.Drawing.Size(560, 80);
            this.grpSchedules.Text = "Schedules";
            this.grpSchedules.Name = "grpSchedules";
            this.grpSchedules.TabIndex = 103;
            // 
            // chkHeartbeat
            // 
            this.chkHeartbeat.Location = new System.Drawing.Point(8, 21);
            this.chkHeartbeat.Size = new System.Drawing.Size(130, 21);
            this.chkHeartbeat.Text = "Send Heartbeat";
            this.chkHeartbeat.Name = "chkHeartbeat";
            this.chkHeartbeat.TabIndex = 104;
            this.chkHeartbeat.CheckedChanged += new System.EventHandler(this.chkHeartbeat_CheckedChanged);
            // 
            // lblHBInterval
            // 
            this.lblHBInterval.Location = new System.Drawing.Point(144, 21);
            this.lblHBInterval.Size = new System.Drawing.Size(120, 21);
            this.lblHBInterval.Text = "Interval (minutes):";
            this.lblHBInterval.AutoSize = false;
            this.lblHBInterval.Enabled = false;
            this.lblHBInterval.Name = "lblHBInterval";
            this.lblHBInterval.TabIndex = 105;
            // 
            // numHBInterval
            // 
            this.numHBInterval.Location = new System.Drawing.Point(270, 18);
            this.numHBInterval.Size = new System.Drawing.Size(70, 21);
            this.numHBInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHBInterval.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.numHBInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHBInterval.Enabled = false;
            this.numHBInterval.Name = "numHBInterval";
            this.numHBInterval.TabIndex = 106;
            // 
            // btnWMIHB
            // 
            this.btnWMIHB.Location = new System.Drawing.Point(346, 18);
            this.btnWMIHB.Size = new System.Drawing.Size(110, 23);
            this.btnWMIHB.Text = "WMI Items...";
            this.btnWMIHB.Enabled = false;
            this.btnWMIHB.Name = "btnWMIHB";
            this.btnWMIHB.TabIndex = 107;
            // 
            // chkDevMon
            // 
            this.chkDevMon.Location = new System.Drawing.Point(8, 50);
            this.chkDevMon.Size = new System.Drawing.Size(130, 21);
            this.chkDevMon.Text = "Monitor Devices";
            this.chkDevMon.Enabled = false;
            this.chkDevMon.Name = "chkDevMon";
            this.chkDevMon.TabIndex = 108;
            this.chkDevMon.CheckedChanged += new System.EventHandler(this.chkDevMon_CheckedChanged);
            // 
            // btnDevMon
            // 
            this.btnDevMon.Location = new System.Drawing.Point(144, 47);
            this.btnDevMon.Size = new System.Drawing.Size(110, 23);
            this.btnDevMon.Text = "Devices...";
            this.btnDevMon.Enabled = false;
            this.btnDevMon.Name = "btnDevMon";
            this.btnDevMon.TabIndex = 109;
            // 
            // lblUE_Types
            // 
            this.lblUE_Types.Location = new System.Drawing.Point(8, 21);
            this.lblUE_Types.Size = new System.Drawing.Size(90, 21);
            this.lblUE_Types.Text = "Upload:";
            this.lblUE_Types.AutoSize = false;
            this.lblUE_Types.Name = "lblUE_Types";
            this.lblUE_Types.TabIndex = 110;
            // 
            // chkUEErrors
            // 
            this.chkUEErrors.Location = new System.Drawing.Point(104, 21);
            this.chkUEErrors.Size = new System.Drawing.Size(80, 21);
            this.chkUEErrors.Text = "Errors";
            this.chkUEErrors.Name = "chkUEErrors";
            this.chkUEErrors.TabIndex = 111;
            this.chkUEErrors.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkUEWarn
            // 
            this.chkUEWarn.Location = new System.Drawing.Point(190, 21);
            this.chkUEWarn.Size = new System.Drawing.Size(90, 21);
            this.chkUEWarn.Text = "Warnings";
            this.chkUEWarn.Name = "chkUEWarn";
            this.chkUEWarn.TabIndex = 112;
            this.chkUEWarn.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkUEInfo
            // 
            this.chkUEInfo.Location = new System.Drawing.Point(286, 21);
            this.chkUEInfo.Size = new System.Drawing.Size(100, 21);
            this.chkUEInfo.Text = "Information";
            this.chkUEInfo.Name = "chkUEInfo";
            this.chkUEInfo.TabIndex = 113;
            this.chkUEInfo.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // lblUE_Type
            // 
            this.lblUE_Type.Location = new System.Drawing.Point(392, 18);
            this.lblUE_Type.Size = new System.Drawing.Size(1, 1);
            this.lblUE_Type.Visible = false;
            this.lblUE_Type.Text = "<val>";
            this.lblUE_Type.Name = "lblUE_Type";
            this.lblUE_Type.TabIndex = 114;
            this.lblUE_Type.TextChanged += new System.EventHandler(this.Event_Mon_Label_Changed);
            // 
            // lblUE_Logs
            // 
            this.lblUE_Logs.Location = new System.Drawing.Point(8, 48);
            this.lblUE_Logs.Size = new System.Drawing.Size(90, 21);
            this.lblUE_Logs.Text = "From logs:";
            this.lblUE_Logs.AutoSize = false;
            this.lblUE_Logs.Name = "lblUE_Logs";
            this.lblUE_Logs.TabIndex = 115;
            // 
            // chkUEKW
            // 
            this.chkUEKW.Location = new System.Drawing.Point(104, 48);
            this.chkUEKW.Size = new System.Drawing.Size(80, 21);
            this.chkUEKW.Text = "DormeRo";
            this.chkUEKW.Name = "chkUEKW";
            this.chkUEKW.TabIndex = 116;
            this.chkUEKW.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkUEApp
            // 
            this.chkUEApp.Location = new System.Drawing.Point(190, 48);
            this.chkUEApp.Size = new System.Drawing.Size(90, 21);
            this.chkUEApp.Text = "Application";
            this.chkUEApp.Name = "chkUEApp";
            this.chkUEApp.TabIndex = 117;
            this.chkUEApp.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkUESec
            // 
            this.chkUESec.Location = new System.Drawing.Point(286, 48);
            this.chkUESec.Size = new System.Drawing.Size(100, 21);
            this.chkUESec.Text = "Security";
            this.chkUESec.Name = "chkUESec";
            this.chkUESec.TabIndex = 118;
            this.chkUESec.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkUESys
            // 
            this.chkUESys.Location = new System.Drawing.Point(392, 48);
            this.chkUESys.Size = new System.Drawing.Size(80, 21);
            this.chkUESys.Text = "System";
            this.chkUESys.Name = "chkUESys";
            this.chkUESys.TabIndex = 119;
            this.chkUESys.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // lblUE_Val
            // 
            this.lblUE_Val.Location = new System.Drawing.Point(478, 45);
            this.lblUE_Val.Size = new System.Drawing.Size(1, 1);
            this.lblUE_Val.Visible = false;
            this.lblUE_Val.Text = "<val>";
            this.lblUE_Val.Name = "lblUE_Val";
            this.lblUE_Val.TabIndex = 120;
            this.lblUE_Val.TextChanged += new System.EventHandler(this.Event_Mon_Label_Changed);
            // 
            // lblME_Logs
            // 
            this.lblME_Logs.Location = new System.Drawing.Point(8, 75);
            this.lblME_Logs.Size = new System.Drawing.Size(90, 21);
            this.lblME_Logs.Text = "Monitor logs:";
            this.lblME_Logs.AutoSize = false;
            this.lblME_Logs.Name = "lblME_Logs";
            this.lblME_Logs.TabIndex = 121;
            // 
            // chkMEKW
            // 
            this.chkMEKW.Location = new System.Drawing.Point(104, 75);
            this.chkMEKW.Size = new System.Drawing.Size(80, 21);
            this.chkMEKW.Text = "DormeRo";
            this.chkMEKW.Name = "chkMEKW";
            this.chkMEKW.TabIndex = 122;
            this.chkMEKW.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkMEApp
            // 
            this.chkMEApp.Location = new System.Drawing.Point(190, 75);
            this.chkMEApp.Size = new System.Drawing.Size(90, 21);
            this.chkMEApp.Text = "Application";
            this.chkMEApp.Name = "chkMEApp";
            this.chkMEApp.TabIndex = 123;
            this.chkMEApp.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkMESec
            // 
            this.chkMESec.Location = new System.Drawing.Point(286, 75);
            this.chkMESec.Size = new System.Drawing.Size(100, 21);
            this.chkMESec.Text = "Security";
            this.chkMESec.Name = "chkMESec";
            this.chkMESec.TabIndex = 124;
            this.chkMESec.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // chkMESys
            // 
            this.chkMESys.Location = new System.Drawing.Point(392, 75);
            this.chkMESys.Size = new System.Drawing.Size(80, 21);
            this.chkMESys.Text = "System";
            this.chkMESys.Name = "chkMESys";
            this.chkMESys.TabIndex = 125;
            this.chkMESys.CheckedChanged += new System.EventHandler(this.Event_Mon_Check_Changed);
            // 
            // lblME_Val
            // 
            this.lblME_Val.Location = new System.Drawing.Point(478, 72);
            this.lblME_Val.Size = new System.Drawing.Size(1, 1);
            this.lblME_Val.Visible = false;
            this.lblME_Val.Text = "<val>";
            this.lblME_Val.Name = "lblME_Val";
            this.lblME_Val.TabIndex = 126;
            this.lblME_Val.TextChanged += new System.EventHandler(this.Event_Mon_Label_Changed);
            // 
            // grpEventMonitor
            // 
            this.grpEventMonitor.Controls.Add(this.lblUE_Types);
            this.grpEventMonitor.Controls.Add(this.chkUEErrors);
            this.grpEventMonitor.Controls.Add(this.chkUEWarn);
            this.grpEventMonitor.Controls.Add(this.chkUEInfo);
            this.grpEventMonitor.Controls.Add(this.lblUE_Type);
            this.grpEventMonitor.Controls.Add(this.lblUE_Logs);
            this.grpEventMonitor.Controls.Add(this.chkUEKW);
            this.grpEventMonitor.Controls.Add(this.chkUEApp);
            this.grpEventMonitor.Controls.Add(this.chkUESec);
            this.grpEventMonitor.Controls.Add(this.chkUESys);
            this.grpEventMonitor.Controls.Add(this.lblUE_Val);
            this.grpEventMonitor.Controls.Add(this.lblME_Logs);
            this.grpEventMonitor.Controls.Add(this.chkMEKW);
            this.grpEventMonitor.Controls.Add(this.chkMEApp);
            this.grpEventMonitor.Controls.Add(this.chkMESec);
            this.grpEventMonitor.Controls.Add(this.chkMESys);
            this.grpEventMonitor.Controls.Add(this.lblME_Val);
            this.grpEventMonitor.Location = new System.Drawing.Point(8, 76);
            this.grpEventMonitor.Size = new System.Drawing.Size(540, 103);
            this.grpEventMonitor.Text = "Event Log Monitoring";
            this.grpEventMonitor.Enabled = false;
            this.grpEventMonitor.Name = "grpEventMonitor";
            this.grpEventMonitor.TabIndex = 127;
            // 
            // grpHeartbeat
            // 
            this.grpHeartbeat.Controls.Add(this.chkHeartbeat);
            this.grpHeartbeat.Controls.Add(this.lblHBInterval);
            this.grpHeartbeat.Controls.Add(this.numHBInterval);
            this.grpHeartbeat.Controls.Add(this.btnWMIHB);
            this.grpHeartbeat.Controls.Add(this.chkDevMon);
            this.grpHeartbeat.Controls.Add(this.btnDevMon);
            this.grpHeartbeat.Controls.Add(this.grpEventMonitor);
            this.grpHeartbeat.Location = new System.Drawing.Point(6, 199);
            this.grpHeartbeat.Size = new System.Drawing.Size(560, 187);
            this.grpHeartbeat.Text = "Remote Monitoring";
            this.grpHeartbeat.Name = "grpHeartbeat";
            this.grpHeartbeat.TabIndex = 128;
            // 
            // pnlServer
            // 
            this.pnlServer.Controls.Add(this.grpServer_Connection);
            this.pnlServer.Controls.Add(this.grpSchedules);
            this.pnlServer.Controls.Add(this.grpHeartbeat);
            this.pnlServer.Location = new System.Drawing.Point(170, 8);
            this.pnlServer.Size = new System.Drawing.Size(580, 560);
            this.pnlServer.AutoScroll = true;
            this.pnlServer.ContextMenu = this.contextHelp;
            this.pnlServer.Visible = false;
            this.pnlServer.Name = "pnlServer";
            this.pnlServer.TabIndex = 7;
            // 
            // lblDialog_Blocking
            // 
            this.lblDialog_Blocking.Location = new System.Drawing.Point(6, 9);
            this.lblDialog_Blocking.Size = new System.Drawing.Size(200, 21);
            this.lblDialog_Blocking.Text = "Dialog Blocking:";
            this.lblDialog_Blocking.AutoSize = false;
            this.lblDialog_Blocking.Name = "lblDialog_Blocking";
            this.lblDialog_Blocking.TabIndex = 129;
            // 
            // clvDialogBlocking
            // 
            this.clvDialogBlocking.Location = new System.Drawing.Point(6, 33);
            this.clvDialogBlocking.Size = new System.Drawing.Size(560, 130);
            this.clvDialogBlocking.ListType = KW_ConfigTools.KWListType.DialogBlocking;
            this.clvDialogBlocking.Name = "clvDialogBlocking";
            this.clvDialogBlocking.TabIndex = 130;
            // 
            // btnDialogSettings
            // 
            this.btnDialogSettings.Location = new System.Drawing.Point(6, 169);
            this.btnDialogSettings.Size = new System.Drawing.Size(135, 23);
            this.btnDialogSettings.Text = "Dialog Settings...";
            this.btnDialogSettings.Name = "btnDialogSettings";
            this.btnDialogSettings.TabIndex = 131;
            this.btnDialogSettings.Click += new System.EventHandler(this.btnDialogSettings_Click);
            // 
            // btnUser_Security
            // 
            this.btnUser_Security.Location = new System.Drawing.Point(147, 169);
            this.btnUser_Security.Size = new System.Drawing.Size(135, 23);
            this.btnUser_Security.Text = "User/File Security...";
            this.btnUser_Security.Name = "btnUser_Security";
            this.btnUser_Security.TabIndex = 132;
            this.btnUser_Security.Click += new System.EventHandler(this.btnUser_Security_Click);
            // 
            // btnTLSession
            // 
            this.btnTLSession.Location = new System.Drawing.Point(288, 169);
            this.btnTLSession.Size = new System.Drawing.Size(135, 23);
            this.btnTLSession.Text = "Time Limited Sessions...";
            this.btnTLSession.Name = "btnTLSession";
            this.btnTLSession.TabIndex = 133;
            // 
            // btnSecDevTimeout
            // 
            this.btnSecDevTimeout.Location = new System.Drawing.Point(429, 169);
            this.btnSecDevTimeout.Size = new System.Drawing.Size(135, 23);
            this.btnSecDevTimeout.Text = "Device Timeout...";
            this.btnSecDevTimeout.Name = "btnSecDevTimeout";
            this.btnSecDevTimeout.TabIndex = 134;
            // 
            // btnVirtKbd
            // 
            this.btnVirtKbd.Location = new System.Drawing.Point(6, 198);
            this.btnVirtKbd.Size = new System.Drawing.Size(135, 23);
            this.btnVirtKbd.Text = "Virtual Keyboard...";
            this.btnVirtKbd.Name = "btnVirtKbd";
            this.btnVirtKbd.TabIndex = 135;
            // 
            // btnJSInjection
            // 
            this.btnJSInjection.Location = new System.Drawing.Point(147, 198);
            this.btnJSInjection.Size = new System.Drawing.Size(135, 23);
            this.btnJSInjection.Text = "JavaScript Injection...";
            this.btnJSInjection.Name = "btnJSInjection";
            this.btnJSInjection.TabIndex = 136;
            // 
            // btnDisplaySchedule
            // 
            this.btnDisplaySchedule.Location = new System.Drawing.Point(288, 198);
            this.btnDisplaySchedule.Size = new System.Drawing.Size(135, 23);
            this.btnDisplaySchedule.Text = "Display Schedule...";
            this.btnDisplaySchedule.Name = "btnDisplaySchedule";
            this.btnDisplaySchedule.TabIndex = 137;
            // 
            // btnWatchdogSvc
            // 
            this.btnWatchdogSvc.Location = new System.Drawing.Point(429, 198);
            this.btnWatchdogSvc.Size = new System.Drawing.Size(135, 23);
            this.btnWatchdogSvc.Text = "Watchdog Service...";
            this.btnWatchdogSvc.Name = "btnWatchdogSvc";
            this.btnWatchdogSvc.TabIndex = 138;
            this.btnWatchdogSvc.Click += new System.EventHandler(this.btnWatchdogSvc_Click);
            // 
            // chkDisableCDAutorun
            // 
            this.chkDisableCDAutorun.Location = new System.Drawing.Point(8, 21);
            this.chkDisableCDAutorun.Size = new System.Drawing.Size(180, 21);
            this.chkDisableCDAutorun.Text = "Disable CD Autorun";
            this.chkDisableCDAutorun.Name = "chkDisableCDAutorun";
            this.chkDisableCDAutorun.TabIndex = 139;
            this.chkDisableCDAutorun.CheckedChanged += new System.EventHandler(this.chkDisableCDAutorun_CheckedChanged);
            // 
            // lblDisableCDAutorun
            // 
            this.lblDisableCDAutorun.Location = new System.Drawing.Point(194, 18);
            this.lblDisableCDAutorun.Size = new System.Drawing.Size(1, 1);
            this.lblDisableCDAutorun.Visible = false;
            this.lblDisableCDAutorun.Text = "<val>";
            this.lblDisableCDAutorun.Name = "lblDisableCDAutorun";
            this.lblDisableCDAutorun.TabIndex = 140;
            this.lblDisableCDAutorun.TextChanged += new System.EventHandler(this.lblDisableCDAutorun_TextChanged);
            // 
            // chkDisableUSBStorage
            // 
            this.chkDisableUSBStorage.Location = new System.Drawing.Point(194, 21);
            this.chkDisableUSBStorage.Size = new System.Drawing.Size(180, 21);
            this.chkDisableUSBStorage.Text = "Disable USB Storage";
            this.chkDisableUSBStorage.Name = "chkDisableUSBStorage";
            this.chkDisableUSBStorage.TabIndex = 141;
            this.chkDisableUSBStorage.CheckedChanged += new System.EventHandler(this.chkDisableUSBStorage_CheckedChanged);
            // 
            // lblDisableUSBStorage
            // 
            this.lblDisableUSBStorage.Location = new System.Drawing.Point(380, 18);
            this.lblDisableUSBStorage.Size = new System.Drawing.Size(1, 1);
            this.lblDisableUSBStorage.Visible = false;
            this.lblDisableUSBStorage.Text = "<val>";
            this.lblDisableUSBStorage.Name = "lblDisableUSBStorage";
            this.lblDisableUSBStorage.TabIndex = 142;
            this.lblDisableUSBStorage.TextChanged += new System.EventHandler(this.lblDisableUSBStorage_TextChanged);
            // 
            // chkDisableMessenger
            // 
            this.chkDisableMessenger.Location = new System.Drawing.Point(8, 48);
            this.chkDisableMessenger.Size = new System.Drawing.Size(180, 21);
            this.chkDisableMessenger.Text = "Disable Messenger Service";
            this.chkDisableMessenger.Name = "chkDisableMessenger";
            this.chkDisableMessenger.TabIndex = 143;
            this.chkDisableMessenger.CheckedChanged += new System.EventHandler(this.chkDisableMessenger_CheckedChanged);
            // 
            // lblDisableMessenger
            // 
            this.lblDisableMessenger.Location = new System.Drawing.Point(194, 45);
            this.lblDisableMessenger.Size = new System.Drawing.Size(1, 1);
            this.lblDisableMessenger.Visible = false;
            this.lblDisableMessenger.Text = "<val>";
            this.lblDisableMessenger.Name = "lblDisableMessenger";
            this.lblDisableMessenger.TabIndex = 144;
            this.lblDisableMessenger.TextChanged += new System.EventHandler(this.lblDisableMessenger_TextChanged);
            // 
            // chkDisableAdminMenu
            // 
            this.chkDisableAdminMenu.Location = new System.Drawing.Point(194, 48);
            this.chkDisableAdminMenu.Size = new System.Drawing.Size(180, 21);
            this.chkDisableAdminMenu.Text = "Hide Administrative Tools";
            this.chkDisableAdminMenu.Name = "chkDisableAdminMenu";
            this.chkDisableAdminMenu.TabIndex = 145;
            this.chkDisableAdminMenu.CheckedChanged += new System.EventHandler(this.chkDisableAdminMenu_CheckedChanged);
            // 
            // lblDisableAdminMenu
            // 
            this.lblDisableAdminMenu.Location = new System.Drawing.Point(380, 45);
            this.lblDisableAdminMenu.Size = new System.Drawing.Size(1, 1);
            this.lblDisableAdminMenu.Visible = false;
            this.lblDisableAdminMenu.Text = "<val>";
            this.lblDisableAdminMenu.Name = "lblDisableAdminMenu";
            this.lblDisableAdminMenu.TabIndex = 146;
            this.lblDisableAdminMenu.TextChanged += new System.EventHandler(this.lblDisableAdminMenu_TextChanged);
            // 
            // grpSystem
            // 
            this.grpSystem.Controls.Add(this.chkDisableCDAutorun);
            this.grpSystem.Controls.Add(this.lblDisableCDAutorun);
            this.grpSystem.Controls.Add(this.chkDisableUSBStorage);
            this.grpSystem.Controls.Add(this.lblDisableUSBStorage);
            this.grpSystem.Controls.Add(this.chkDisableMessenger);
            this.grpSystem.Controls.Add(this.lblDisableMessenger);
            this.grpSystem.Controls.Add(this.chkDisableAdminMenu);
            this.grpSystem.Controls.Add(this.lblDisableAdminMenu);
            this.grpSystem.Location = new System.Drawing.Point(6, 227);
            this.grpSystem.Size = new System.Drawing.Size(560, 76);
            this.grpSystem.Text = "System";
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.TabIndex = 147;
            // 
            // chkSWD_Hang
            // 
            this.chkSWD_Hang.Location = new System.Drawing.Point(8, 21);
            this.chkSWD_Hang.Size = new System.Drawing.Size(250, 21);
            this.chkSWD_Hang.Text = "Restart DormeRo when it hangs";
            this.chkSWD_Hang.Name = "chkSWD_Hang";
            this.chkSWD_Hang.TabIndex = 148;
            this.chkSWD_Hang.CheckedChanged += new System.EventHandler(this.chkSWD_Hang_CheckedChanged);
            // 
            // lblSWD_Timer
            // 
            this.lblSWD_Timer.Location = new System.Drawing.Point(8, 48);
            this.lblSWD_Timer.Size = new System.Drawing.Size(120, 21);
            this.lblSWD_Timer.Text = "Timeout (seconds):";
            this.lblSWD_Timer.AutoSize = false;
            this.lblSWD_Timer.Enabled = false;
            this.lblSWD_Timer.Name = "lblSWD_Timer";
            this.lblSWD_Timer.TabIndex = 149;
            // 
            // numSWD_Timer
            // 
            this.numSWD_Timer.Location = new System.Drawing.Point(134, 45);
            this.numSWD_Timer.Size = new System.Drawing.Size(80, 21);
            this.numSWD_Timer.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numSWD_Timer.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numSWD_Timer.Value = new decimal(new int[] { 180, 0, 0, 0 });
            this.numSWD_Timer.Enabled = false;
            this.numSWD_Timer.Name = "numSWD_Timer";
            this.numSWD_Timer.TabIndex = 150;
            this.numSWD_Timer.ValueChanged += new System.EventHandler(this.numSWD_Timer_ValueChanged);
            // 
            // lblSWD_Timer_Val
            // 
            this.lblSWD_Timer_Val.Location = new System.Drawing.Point(220, 45);
            this.lblSWD_Timer_Val.Size = new System.Drawing.Size(1, 1);
            this.lblSWD_Timer_Val.Visible = false;
            this.lblSWD_Timer_Val.Text = "<val>";
            this.lblSWD_Timer_Val.Name = "lblSWD_Timer_Val";
            this.lblSWD_Timer_Val.TabIndex = 151;
            this.lblSWD_Timer_Val.TextChanged += new System.EventHandler(this.lblSWD_Timer_Val_TextChanged);
            // 
            // grpSoftware_Watchdog
            // 
            this.grpSoftware_Watchdog.Controls.Add(this.chkSWD_Hang);
            this.grpSoftware_Watchdog.Controls.Add(this.lblSWD_Timer);
            this.grpSoftware_Watchdog.Controls.Add(this.numSWD_Timer);
            this.grpSoftware_Watchdog.Controls.Add(this.lblSWD_Timer_Val);
            this.grpSoftware_Watchdog.Location = new System.Drawing.Point(6, 307);
            this.grpSoftware_Watchdog.Size = new System.Drawing.Size(275, 76);
            this.grpSoftware_Watchdog.Text = "Software Watchdog";
            this.grpSoftware_Watchdog.Name = "grpSoftware_Watchdog";
            this.grpSoftware_Watchdog.TabIndex = 152;
            // 
            // chkHardware_Watchdog
            // 
            this.chkHardware_Watchdog.Location = new System.Drawing.Point(8, 21);
            this.chkHardware_Watchdog.Size = new System.Drawing.Size(250, 21);
            this.chkHardware_Watchdog.Text = "Use a Hardware Watchdog";
            this.chkHardware_Watchdog.Name = "chkHardware_Watchdog";
            this.chkHardware_Watchdog.TabIndex = 153;
            this.chkHardware_Watchdog.CheckedChanged += new System.EventHandler(this.chkHardware_Watchdog_CheckedChanged);
            // 
            // lblHWD_Device
            // 
            this.lblHWD_Device.Location = new System.Drawing.Point(8, 21);
            this.lblHWD_Device.Size = new System.Drawing.Size(55, 21);
            this.lblHWD_Device.Text = "Device:";
            this.lblHWD_Device.AutoSize = false;
            this.lblHWD_Device.Name = "lblHWD_Device";
            this.lblHWD_Device.TabIndex = 154;
            // 
            // comboHWD_Device
            // 
            this.comboHWD_Device.Location = new System.Drawing.Point(69, 18);
            this.comboHWD_Device.Size = new System.Drawing.Size(170, 21);
            this.comboHWD_Device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHWD_Device.Items.AddRange(new object[] { "USB Watchdog", "PCI Watchdog" });
            this.comboHWD_Device.Name = "comboHWD_Device";
            this.comboHWD_Device.TabIndex = 155;
            this.comboHWD_Device.SelectedIndexChanged += new System.EventHandler(this.comboHWD_Device_SelectedIndexChanged);
            // 
            // lblHWD_Device_Val
            // 
            this.lblHWD_Device_Val.Location = new System.Drawing.Point(245, 18);
            this.lblHWD_Device_Val.Size = new System.Drawing.Size(1, 1);
            this.lblHWD_Device_Val.Visible = false;
            this.lblHWD_Device_Val.Text = "<val>";
            this.lblHWD_Device_Val.Name = "lblHWD_Device_Val";
            this.lblHWD_Device_Val.TabIndex = 156;
            this.lblHWD_Device_Val.TextChanged += new System.EventHandler(this.lblHWD_Device_Val_TextChanged);
            // 
            // grpHardware_Watchdog
            // 
            this.grpHardware_Watchdog.Controls.Add(this.lblHWD_Device);
            this.grpHardware_Watchdog.Controls.Add(this.comboHWD_Device);
            this.grpHardware_Watchdog.Controls.Add(this.lblHWD_Device_Val);
            this.grpHardware_Watchdog.Location = new System.Drawing.Point(8, 45);
            this.grpHardware_Watchdog.Size = new System.Drawing.Size(262, 49);
            this.grpHardware_Watchdog.Text = "";
            this.grpHardware_Watchdog.Enabled = false;
            this.grpHardware_Watchdog.Name = "grpHardware_Watchdog";
            this.grpHardware_Watchdog.TabIndex = 157;
            // 
            // grpHardware_Watchdog_Box
            // 
            this.grpHardware_Watchdog_Box.Controls.Add(this.chkHardware_Watchdog);
            this.grpHardware_Watchdog_Box.Controls.Add(this.grpHardware_Watchdog);
            this.grpHardware_Watchdog_Box.Location = new System.Drawing.Point(287, 307);
            this.grpHardware_Watchdog_Box.Size = new System.Drawing.Size(279, 102);
            this.grpHardware_Watchdog_Box.Text = "Hardware Watchdog";
            this.grpHardware_Watchdog_Box.Name = "grpHardware_Watchdog_Box";
            this.grpHardware_Watchdog_Box.TabIndex = 158;
            // 
            // btnEE
            // 
            this.btnEE.Location = new System.Drawing.Point(6, 413);
            this.btnEE.Size = new System.Drawing.Size(12, 23);
            this.btnEE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEE.FlatAppearance.BorderSize = 0;
            this.btnEE.Name = "btnEE";
            this.btnEE.TabIndex = 159;
            this.btnEE.Click += new System.EventHandler(this.btnEE_Click);
            // 
            // pnlSecurity
            // 
            this.pnlSecurity.Controls.Add(this.lblDialog_Blocking);
            this.pnlSecurity.Controls.Add(this.clvDialogBlocking);
            this.pnlSecurity.Controls.Add(this.btnDialogSettings);
            this.pnlSecurity.Controls.Add(this.btnUser_Security);
            this.pnlSecurity.Controls.Add(this.btnTLSession);
            this.pnlSecurity.Controls.Add(this.btnSecDevTimeout);
            this.pnlSecurity.Controls.Add(this.btnVirtKbd);
            this.pnlSecurity.Controls.Add(this.btnJSInjection);
            this.pnlSecurity.Controls.Add(this.btnDisplaySchedule);
            this.pnlSecurity.Controls.Add(this.btnWatchdogSvc);
            this.pnlSecurity.Controls.Add(this.grpSystem);
            this.pnlSecurity.Controls.Add(this.grpSoftware_Watchdog);
            this.pnlSecurity.Controls.Add(this.grpHardware_Watchdog_Box);
            this.pnlSecurity.Controls.Add(this.btnEE);
            this.pnlSecurity.Location = new System.Drawing.Point(170, 8);
            this.pnlSecurity.Size = new System.Drawing.Size(580, 560);
            this.pnlSecurity.AutoScroll = true;
            this.pnlSecurity.ContextMenu = this.contextHelp;
            this.pnlSecurity.Visible = false;
            this.pnlSecurity.Name = "pnlSecurity";
            this.pnlSecurity.TabIndex = 8;
            // 
            // FormMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(758, 576);
            this.Controls.Add(this.pnlServiceRestart);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.pnlKey_Print);
            this.Controls.Add(this.pnlAttract);
            this.Controls.Add(this.pnlDevices);
            this.Controls.Add(this.pnlBrowser);
            this.Controls.Add(this.pnlPhone);
            this.Controls.Add(this.pnlServer);
            this.Controls.Add(this.pnlSecurity);
            this.Controls.Add(this.TabList);
            this.Controls.Add(this.lblLic_State);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DormeRo Configuration Tool";
            this.pnlGeneral.ResumeLayout(false);
            this.pnlKey_Print.ResumeLayout(false);
            this.pnlAttract.ResumeLayout(false);
            this.pnlDevices.ResumeLayout(false);
            this.pnlBrowser.ResumeLayout(false);
            this.pnlPhone.ResumeLayout(false);
            this.pnlServer.ResumeLayout(false);
            this.pnlSecurity.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuLoad_Registry;
        private System.Windows.Forms.MenuItem menuLoad_XML;
        private System.Windows.Forms.MenuItem menuSave_Registry;
        private System.Windows.Forms.MenuItem menuSave_XML;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.MenuItem menuTools;
        private System.Windows.Forms.MenuItem menuConfig_Prefs;
        private System.Windows.Forms.MenuItem menuSecurity_Audit;
        private System.Windows.Forms.MenuItem menuEvent_Log;
        private System.Windows.Forms.MenuItem menuHelp_Desk;
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuUser_Guide;
        private System.Windows.Forms.MenuItem menuLicense;
        private System.Windows.Forms.MenuItem menuAbout;
        private System.Windows.Forms.ContextMenu contextHelp;
        private System.Windows.Forms.MenuItem contextHelp_Help;
        internal System.Windows.Forms.ListView TabList;
        private System.Windows.Forms.Label lblLic_State;
        internal System.Windows.Forms.Panel pnlServiceRestart;
        private System.Windows.Forms.Label lblServiceRestart;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal System.Windows.Forms.SaveFileDialog saveFileDialog1;
        internal System.Windows.Forms.Panel pnlGeneral;
        internal System.Windows.Forms.Label lblStart_Page_URL;
        internal System.Windows.Forms.TextBox txtStart_Page_URL;
        internal System.Windows.Forms.GroupBox grpXML_Config;
        internal System.Windows.Forms.CheckBox chkUse_XML_Config;
        internal System.Windows.Forms.Label lblXML_Config_Path;
        internal System.Windows.Forms.TextBox txtXML_Config_Path;
        internal System.Windows.Forms.Label lblExitMode;
        internal System.Windows.Forms.ComboBox comboExitMode;
        internal System.Windows.Forms.Label lblKey_Exit;
        internal System.Windows.Forms.Label lblMouse_Exit;
        internal System.Windows.Forms.CheckBox chkStart_on_Boot;
        internal System.Windows.Forms.Label lblStart_on_Boot;
        internal System.Windows.Forms.GroupBox grpPasscode;
        internal System.Windows.Forms.Label lblCurrent_Passcode;
        internal System.Windows.Forms.TextBox txtCurrent_Passcode;
        internal System.Windows.Forms.Label lblNew_Passcode;
        internal System.Windows.Forms.TextBox txtNew_Passcode;
        internal System.Windows.Forms.Label lblConfirm_Passcode;
        internal System.Windows.Forms.TextBox txtConfirm_Passcode;
        internal System.Windows.Forms.Label lblHidden_Passcode;
        internal System.Windows.Forms.Label lblHidden_Passcode2;
        internal System.Windows.Forms.GroupBox grpAutologon;
        internal System.Windows.Forms.CheckBox chkAutologon_at_Boot;
        internal System.Windows.Forms.Label lblAutologon_User;
        internal System.Windows.Forms.TextBox txtAutologon_User;
        internal System.Windows.Forms.Label lblAutologon_Domain;
        internal System.Windows.Forms.TextBox txtAutologon_Domain;
        internal System.Windows.Forms.Label lblAutologon_Password;
        internal System.Windows.Forms.TextBox txtAutologon_Password;
        internal System.Windows.Forms.Label lblAutologon_Confirm;
        internal System.Windows.Forms.TextBox txtAutologon_Confirm;
        internal System.Windows.Forms.Button btnBrowsing_Access;
        internal System.Windows.Forms.Button btnLic_Popup;
        internal System.Windows.Forms.Panel pnlKey_Print;
        internal System.Windows.Forms.GroupBox grpKeyboard;
        internal System.Windows.Forms.CheckBox chkKey_CtrlAltDel;
        internal KW_ConfigTools.KWKbdHook kbdHook;
        internal System.Windows.Forms.GroupBox grpPrinting;
        internal System.Windows.Forms.CheckBox chkPostPrintDialog;
        internal System.Windows.Forms.TextBox txtPostPrintDialog;
        internal System.Windows.Forms.CheckBox chkModalPrintAlert;
        internal System.Windows.Forms.TextBox txtModalPrintAlert;
        internal System.Windows.Forms.CheckBox chkCustomPrintTemp;
        internal System.Windows.Forms.TextBox txtCustomPrintTemp;
        internal System.Windows.Forms.CheckBox chkDisableJSPrint;
        internal System.Windows.Forms.CheckBox chkDisableJSPrintDlg;
        internal System.Windows.Forms.CheckBox chkJSPrintMessage;
        internal System.Windows.Forms.TextBox txtJSPrintMessage;
        internal System.Windows.Forms.Panel pnlAttract;
        internal System.Windows.Forms.GroupBox grpInactivity;
        internal System.Windows.Forms.CheckBox chkActivateInactivity;
        internal System.Windows.Forms.Label lblInactivityTimer;
        internal System.Windows.Forms.NumericUpDown numInactivityTimer;
        internal System.Windows.Forms.Button btnCustomTimeouts;
        internal System.Windows.Forms.Button btnTimeout_Warning;
        internal System.Windows.Forms.GroupBox grpAttract;
        internal System.Windows.Forms.Button btnEditAttractScreens;
        internal System.Windows.Forms.Label lblPage_Delay;
        internal System.Windows.Forms.NumericUpDown numPage_Delay;
        internal System.Windows.Forms.GroupBox grpSession_End;
        internal System.Windows.Forms.CheckBox chkClearCache;
        internal System.Windows.Forms.CheckBox chkNoClearMedia;
        internal System.Windows.Forms.CheckBox chkOnlyClearHTTPS;
        internal System.Windows.Forms.CheckBox chkSessionEndURL;
        internal System.Windows.Forms.Button btnSession_End_Dev;
        internal System.Windows.Forms.GroupBox grpSessionEndURL;
        internal System.Windows.Forms.TextBox txtSessionEndURL;
        internal System.Windows.Forms.CheckBox chkClearIECache;
        internal System.Windows.Forms.Label lblClearIECache;
        internal System.Windows.Forms.GroupBox grpSecondary_Monitors;
        internal System.Windows.Forms.CheckBox chkActivateSecondMon;
        internal System.Windows.Forms.Button btnSecondMonURLs;
        internal System.Windows.Forms.Panel pnlDevices;
        internal System.Windows.Forms.Label lblInput_Devices;
        internal KW_ConfigTools.CtrlListView clvInputDevices;
        internal System.Windows.Forms.Panel pnlBrowser;
        internal System.Windows.Forms.GroupBox grpBrowser_Interface_Settings;
        internal System.Windows.Forms.Button btnUser_Interface;
        internal System.Windows.Forms.Button btnPopup_Settings;
        internal System.Windows.Forms.Button btnError_Handling;
        internal System.Windows.Forms.Button btnExternal_Apps;
        internal System.Windows.Forms.GroupBox grpRestriction_Messages;
        internal System.Windows.Forms.CheckBox chkDisable_File_Downloads;
        internal System.Windows.Forms.CheckBox chkDownload_Restricted_Message;
        internal System.Windows.Forms.TextBox txtDownload_Restricted_Message;
        internal System.Windows.Forms.Panel pnlPhone;
        internal System.Windows.Forms.Label lblCom_Port;
        internal System.Windows.Forms.NumericUpDown numCom_Port;
        internal System.Windows.Forms.Button btnPhoneNumbers;
        internal System.Windows.Forms.Button btnDialerMsgs;
        internal System.Windows.Forms.Button btnDialpad;
        internal System.Windows.Forms.Panel pnlServer;
        internal System.Windows.Forms.GroupBox grpServer_Connection;
        internal System.Windows.Forms.Label lblConnType;
        internal System.Windows.Forms.ComboBox comboConnType;
        internal System.Windows.Forms.Button btnTestServer;
        internal System.Windows.Forms.Label lblServerConnName;
        internal System.Windows.Forms.TextBox txtServerConnName;
        internal System.Windows.Forms.Label lblKiosk_Name;
        internal System.Windows.Forms.TextBox txtKiosk_Name;
        internal System.Windows.Forms.Label lblUnit_Name;
        internal System.Windows.Forms.TextBox txtUnit_Name;
        internal System.Windows.Forms.GroupBox grpSchedules;
        internal System.Windows.Forms.Button btnStatsSchedule;
        internal System.Windows.Forms.Button btnUpdateSchedule;
        internal System.Windows.Forms.Button btnAuditSchedule;
        internal System.Windows.Forms.Button btnShutdownSchedule;
        internal System.Windows.Forms.Button btnServerCmdSchedule;
        internal System.Windows.Forms.Button btnAdvServer;
        internal System.Windows.Forms.Button btnClickOnce;
        internal System.Windows.Forms.GroupBox grpHeartbeat;
        internal System.Windows.Forms.CheckBox chkHeartbeat;
        internal System.Windows.Forms.Label lblHBInterval;
        internal System.Windows.Forms.NumericUpDown numHBInterval;
        internal System.Windows.Forms.Button btnWMIHB;
        internal System.Windows.Forms.CheckBox chkDevMon;
        internal System.Windows.Forms.Button btnDevMon;
        internal System.Windows.Forms.GroupBox grpEventMonitor;
        internal System.Windows.Forms.Label lblUE_Types;
        internal System.Windows.Forms.CheckBox chkUEErrors;
        internal System.Windows.Forms.CheckBox chkUEWarn;
        internal System.Windows.Forms.CheckBox chkUEInfo;
        internal System.Windows.Forms.Label lblUE_Type;
        internal System.Windows.Forms.Label lblUE_Logs;
        internal System.Windows.Forms.CheckBox chkUEKW;
        internal System.Windows.Forms.CheckBox chkUEApp;
        internal System.Windows.Forms.CheckBox chkUESec;
        internal System.Windows.Forms.CheckBox chkUESys;
        internal System.Windows.Forms.Label lblUE_Val;
        internal System.Windows.Forms.Label lblME_Logs;
        internal System.Windows.Forms.CheckBox chkMEKW;
        internal System.Windows.Forms.CheckBox chkMEApp;
        internal System.Windows.Forms.CheckBox chkMESec;
        internal System.Windows.Forms.CheckBox chkMESys;
        internal System.Windows.Forms.Label lblME_Val;
        internal System.Windows.Forms.Panel pnlSecurity;
        internal System.Windows.Forms.Label lblDialog_Blocking;
        internal KW_ConfigTools.CtrlListView clvDialogBlocking;
        internal System.Windows.Forms.Button btnDialogSettings;
        internal System.Windows.Forms.Button btnUser_Security;
        internal System.Windows.Forms.Button btnTLSession;
        internal System.Windows.Forms.Button btnSecDevTimeout;
        internal System.Windows.Forms.Button btnVirtKbd;
        internal System.Windows.Forms.Button btnJSInjection;
        internal System.Windows.Forms.Button btnDisplaySchedule;
        internal System.Windows.Forms.Button btnWatchdogSvc;
        internal System.Windows.Forms.GroupBox grpSystem;
        internal System.Windows.Forms.CheckBox chkDisableCDAutorun;
        internal System.Windows.Forms.Label lblDisableCDAutorun;
        internal System.Windows.Forms.CheckBox chkDisableUSBStorage;
        internal System.Windows.Forms.Label lblDisableUSBStorage;
        internal System.Windows.Forms.CheckBox chkDisableMessenger;
        internal System.Windows.Forms.Label lblDisableMessenger;
        internal System.Windows.Forms.CheckBox chkDisableAdminMenu;
        internal System.Windows.Forms.Label lblDisableAdminMenu;
        internal System.Windows.Forms.GroupBox grpSoftware_Watchdog;
        internal System.Windows.Forms.CheckBox chkSWD_Hang;
        internal System.Windows.Forms.Label lblSWD_Timer;
        internal System.Windows.Forms.NumericUpDown numSWD_Timer;
        internal System.Windows.Forms.Label lblSWD_Timer_Val;
        internal System.Windows.Forms.GroupBox grpHardware_Watchdog_Box;
        internal System.Windows.Forms.CheckBox chkHardware_Watchdog;
        internal System.Windows.Forms.GroupBox grpHardware_Watchdog;
        internal System.Windows.Forms.Label lblHWD_Device;
        internal System.Windows.Forms.ComboBox comboHWD_Device;
        internal System.Windows.Forms.Label lblHWD_Device_Val;
        internal System.Windows.Forms.Button btnEE;

        // The dialogs the main window opens; the settings table fills and reads the open one.
        internal FormKWLicense frmLicense;
        internal FormPopupSettings frmPopup_Settings;
        internal FormConfigPrefs frmConfig_Prefs;
        internal FormTLSessionUI frmTLSessionUI;
        internal FormDialerMsgs frmDialerMsgs;
        internal FormDialerKeypad frmDialpad;
        internal FormSecDevTimeoutWarn frmSecDevTimeoutWarn;
        internal FormJSInjection frmJSInject;
        internal FormServerSched frmServSched;
        internal FormServerSched frmSrvrCmd;
        internal FormAdvServer frmAdvServer;
        internal FormACLView frmACLView;
        internal FormVirtKbd frmVirtKbd;
        internal FormScheduleOnOff frmDisplaySchedule;
        internal FormClickOnceConfig frmClickOnceConfig;
        internal FormToolbar frmToolbar;
        internal FormErrors frmErrors;
        internal FormExtApps frmExtApps;
        internal FormTimeoutWarn frmTimeoutWarn;
        internal FormDialogSettings frmDialogSettings;
        internal FormUserSec frmUserSec;
        internal FormListView frmListView;
        internal System.ServiceProcess.FormServiceControl frmWatchdogCtrl;
        private bool openFileDialog1_ok;
        private bool saveFileDialog1_ok;
    }
}
