namespace KW_ConfigTools
{
    partial class FormKWLicense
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
            this.grpLicense = new System.Windows.Forms.GroupBox();
            this.grpLicSvr = new System.Windows.Forms.GroupBox();
            this.txtLicSvrUrl = new System.Windows.Forms.TextBox();
            this.lblLicSvrUrl = new System.Windows.Forms.Label();
            this.txtLicSvrPass = new System.Windows.Forms.TextBox();
            this.comboLicSvr_Kiosk_Level = new System.Windows.Forms.ComboBox();
            this.lblLicSvr_Kiosk_Level = new System.Windows.Forms.Label();
            this.lblLicSvrPass = new System.Windows.Forms.Label();
            this.numModel = new System.Windows.Forms.NumericUpDown();
            this.numLicenseType = new System.Windows.Forms.NumericUpDown();
            this.txtSystem_Code = new System.Windows.Forms.TextBox();
            this.linkClose = new System.Windows.Forms.LinkLabel();
            this.btnSave_License = new System.Windows.Forms.Button();
            this.lblLicense_Type = new System.Windows.Forms.Label();
            this.grpElectronic_License = new System.Windows.Forms.GroupBox();
            this.lblExpDate = new System.Windows.Forms.Label();
            this.dtpExpDate = new System.Windows.Forms.DateTimePicker();
            this.lblSystem_ID = new System.Windows.Forms.Label();
            this.txtSystem_ID = new System.Windows.Forms.TextBox();
            this.grpLicense_Proxy = new System.Windows.Forms.GroupBox();
            this.comboLicense_Proxy = new System.Windows.Forms.ComboBox();
            this.txtLicense_Proxy_Password = new System.Windows.Forms.TextBox();
            this.lblLicense_Proxy_Password = new System.Windows.Forms.Label();
            this.txtLicense_Proxy_User = new System.Windows.Forms.TextBox();
            this.lblLicense_Proxy_User = new System.Windows.Forms.Label();
            this.txtLicense_Proxy_Port = new System.Windows.Forms.TextBox();
            this.lblLicense_Proxy_Port = new System.Windows.Forms.Label();
            this.txtLicense_Proxy_Server = new System.Windows.Forms.TextBox();
            this.lblLicense_Proxy_Server = new System.Windows.Forms.Label();
            this.lblLicense_Proxy = new System.Windows.Forms.Label();
            this.btnGet_E_License = new System.Windows.Forms.Button();
            this.txtAuth_Code = new System.Windows.Forms.TextBox();
            this.txtTransaction_Number = new System.Windows.Forms.TextBox();
            this.lblAuth_Code = new System.Windows.Forms.Label();
            this.lblTransaction_Number = new System.Windows.Forms.Label();
            this.lblSystem_Code = new System.Windows.Forms.Label();
            this.lblLicense_Key = new System.Windows.Forms.Label();
            this.comboLicense_Type = new System.Windows.Forms.ComboBox();
            this.grpSingle_Lic = new System.Windows.Forms.GroupBox();
            this.txtComp_Name_2 = new System.Windows.Forms.TextBox();
            this.lblComp_Name_2 = new System.Windows.Forms.Label();
            this.txtSingle_Lic_Key = new System.Windows.Forms.TextBox();
            this.comboSingle_Kiosk_Level = new System.Windows.Forms.ComboBox();
            this.lblSingle_Kiosk_Level = new System.Windows.Forms.Label();
            this.lblSingle_Lic_Key = new System.Windows.Forms.Label();
            this.grpVolume_Lic = new System.Windows.Forms.GroupBox();
            this.numUser_Count = new System.Windows.Forms.NumericUpDown();
            this.lblUser_Count = new System.Windows.Forms.Label();
            this.comboVol_Kiosk_Level = new System.Windows.Forms.ComboBox();
            this.lblVol_Kiosk_Level = new System.Windows.Forms.Label();
            this.txtVol_Lic_Key = new System.Windows.Forms.TextBox();
            this.lblVol_Lic_Key = new System.Windows.Forms.Label();
            this.txtComp_Name = new System.Windows.Forms.TextBox();
            this.lblComp_Name = new System.Windows.Forms.Label();
            this.btnKWLSClientCert = new System.Windows.Forms.Button();
            this.grpLicense.SuspendLayout();
            this.grpLicSvr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicenseType)).BeginInit();
            this.grpElectronic_License.SuspendLayout();
            this.grpLicense_Proxy.SuspendLayout();
            this.grpSingle_Lic.SuspendLayout();
            this.grpVolume_Lic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUser_Count)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLicense
            // 
            this.grpLicense.BackColor = System.Drawing.SystemColors.Control;
            this.grpLicense.Controls.Add(this.grpLicSvr);
            this.grpLicense.Controls.Add(this.numModel);
            this.grpLicense.Controls.Add(this.numLicenseType);
            this.grpLicense.Controls.Add(this.txtSystem_Code);
            this.grpLicense.Controls.Add(this.linkClose);
            this.grpLicense.Controls.Add(this.btnSave_License);
            this.grpLicense.Controls.Add(this.lblLicense_Type);
            this.grpLicense.Controls.Add(this.grpElectronic_License);
            this.grpLicense.Controls.Add(this.lblSystem_Code);
            this.grpLicense.Controls.Add(this.lblLicense_Key);
            this.grpLicense.Controls.Add(this.comboLicense_Type);
            this.grpLicense.Controls.Add(this.grpSingle_Lic);
            this.grpLicense.Controls.Add(this.grpVolume_Lic);
            this.grpLicense.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLicense.Location = new System.Drawing.Point(0, 0);
            this.grpLicense.Name = "grpLicense";
            this.grpLicense.Size = new System.Drawing.Size(604, 438);
            this.grpLicense.TabIndex = 2;
            this.grpLicense.TabStop = false;
            this.grpLicense.Text = "License";
            // 
            // grpLicSvr
            // 
            this.grpLicSvr.Controls.Add(this.btnKWLSClientCert);
            this.grpLicSvr.Controls.Add(this.txtLicSvrUrl);
            this.grpLicSvr.Controls.Add(this.lblLicSvrUrl);
            this.grpLicSvr.Controls.Add(this.txtLicSvrPass);
            this.grpLicSvr.Controls.Add(this.comboLicSvr_Kiosk_Level);
            this.grpLicSvr.Controls.Add(this.lblLicSvr_Kiosk_Level);
            this.grpLicSvr.Controls.Add(this.lblLicSvrPass);
            this.grpLicSvr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpLicSvr.Location = new System.Drawing.Point(8, 64);
            this.grpLicSvr.Name = "grpLicSvr";
            this.grpLicSvr.Size = new System.Drawing.Size(588, 120);
            this.grpLicSvr.TabIndex = 8;
            this.grpLicSvr.TabStop = false;
            this.grpLicSvr.Text = "License Server Information";
            this.grpLicSvr.Visible = false;
            // 
            // txtLicSvrUrl
            // 
            this.txtLicSvrUrl.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtLicSvrUrl.Location = new System.Drawing.Point(108, 30);
            this.txtLicSvrUrl.Name = "txtLicSvrUrl";
            this.txtLicSvrUrl.Size = new System.Drawing.Size(412, 22);
            this.txtLicSvrUrl.TabIndex = 8;
            // 
            // lblLicSvrUrl
            // 
            this.lblLicSvrUrl.AutoSize = true;
            this.lblLicSvrUrl.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicSvrUrl.Location = new System.Drawing.Point(41, 33);
            this.lblLicSvrUrl.Name = "lblLicSvrUrl";
            this.lblLicSvrUrl.Size = new System.Drawing.Size(68, 16);
            this.lblLicSvrUrl.TabIndex = 9;
            this.lblLicSvrUrl.Text = "Server Url:";
            this.lblLicSvrUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLicSvrPass
            // 
            this.txtLicSvrPass.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtLicSvrPass.Location = new System.Drawing.Point(108, 56);
            this.txtLicSvrPass.Name = "txtLicSvrPass";
            this.txtLicSvrPass.PasswordChar = '*';
            this.txtLicSvrPass.Size = new System.Drawing.Size(135, 22);
            this.txtLicSvrPass.TabIndex = 1;
            // 
            // comboLicSvr_Kiosk_Level
            // 
            this.comboLicSvr_Kiosk_Level.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLicSvr_Kiosk_Level.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.comboLicSvr_Kiosk_Level.Items.AddRange(new object[] {
            "<select a model>",
            "Basic",
            "Remote Monitoring",
            "Full"});
            this.comboLicSvr_Kiosk_Level.Location = new System.Drawing.Point(108, 86);
            this.comboLicSvr_Kiosk_Level.Name = "comboLicSvr_Kiosk_Level";
            this.comboLicSvr_Kiosk_Level.Size = new System.Drawing.Size(135, 22);
            this.comboLicSvr_Kiosk_Level.TabIndex = 2;
            this.comboLicSvr_Kiosk_Level.Visible = false;
            this.comboLicSvr_Kiosk_Level.SelectedIndexChanged += new System.EventHandler(this.combo_Kiosk_Level_SelectedIndexChanged);
            // 
            // lblLicSvr_Kiosk_Level
            // 
            this.lblLicSvr_Kiosk_Level.AutoSize = true;
            this.lblLicSvr_Kiosk_Level.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicSvr_Kiosk_Level.Location = new System.Drawing.Point(8, 89);
            this.lblLicSvr_Kiosk_Level.Name = "lblLicSvr_Kiosk_Level";
            this.lblLicSvr_Kiosk_Level.Size = new System.Drawing.Size(101, 16);
            this.lblLicSvr_Kiosk_Level.TabIndex = 7;
            this.lblLicSvr_Kiosk_Level.Text = "DormeRo Model:";
            this.lblLicSvr_Kiosk_Level.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLicSvr_Kiosk_Level.Visible = false;
            // 
            // lblLicSvrPass
            // 
            this.lblLicSvrPass.AutoSize = true;
            this.lblLicSvrPass.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicSvrPass.Location = new System.Drawing.Point(40, 59);
            this.lblLicSvrPass.Name = "lblLicSvrPass";
            this.lblLicSvrPass.Size = new System.Drawing.Size(69, 16);
            this.lblLicSvrPass.TabIndex = 5;
            this.lblLicSvrPass.Text = "Password:";
            this.lblLicSvrPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numModel
            // 
            this.numModel.Font = new System.Drawing.Font("Arial", 8F);
            this.numModel.Location = new System.Drawing.Point(534, 31);
            this.numModel.Name = "numModel";
            this.numModel.Size = new System.Drawing.Size(38, 20);
            this.numModel.TabIndex = 7;
            this.numModel.Visible = false;
            this.numModel.ValueChanged += new System.EventHandler(this.numModel_ValueChanged);
            // 
            // numLicenseType
            // 
            this.numLicenseType.Font = new System.Drawing.Font("Arial", 8F);
            this.numLicenseType.Location = new System.Drawing.Point(490, 31);
            this.numLicenseType.Name = "numLicenseType";
            this.numLicenseType.Size = new System.Drawing.Size(38, 20);
            this.numLicenseType.TabIndex = 6;
            this.numLicenseType.Visible = false;
            // 
            // txtSystem_Code
            // 
            this.txtSystem_Code.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtSystem_Code.Location = new System.Drawing.Point(297, 28);
            this.txtSystem_Code.Name = "txtSystem_Code";
            this.txtSystem_Code.ReadOnly = true;
            this.txtSystem_Code.Size = new System.Drawing.Size(135, 22);
            this.txtSystem_Code.TabIndex = 0;
            this.txtSystem_Code.TabStop = false;
            this.txtSystem_Code.Text = "<system code>";
            // 
            // linkClose
            // 
            this.linkClose.AutoSize = true;
            this.linkClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.linkClose.Location = new System.Drawing.Point(254, 416);
            this.linkClose.Name = "linkClose";
            this.linkClose.Size = new System.Drawing.Size(94, 13);
            this.linkClose.TabIndex = 5;
            this.linkClose.TabStop = true;
            this.linkClose.Text = "Close this Window";
            this.linkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClose_LinkClicked);
            // 
            // btnSave_License
            // 
            this.btnSave_License.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSave_License.Location = new System.Drawing.Point(238, 188);
            this.btnSave_License.Name = "btnSave_License";
            this.btnSave_License.Size = new System.Drawing.Size(128, 22);
            this.btnSave_License.TabIndex = 2;
            this.btnSave_License.Text = "Verify and Save";
            this.btnSave_License.Click += new System.EventHandler(this.btnSave_License_Click);
            // 
            // lblLicense_Type
            // 
            this.lblLicense_Type.AutoSize = true;
            this.lblLicense_Type.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblLicense_Type.Location = new System.Drawing.Point(8, 32);
            this.lblLicense_Type.Name = "lblLicense_Type";
            this.lblLicense_Type.Size = new System.Drawing.Size(84, 15);
            this.lblLicense_Type.TabIndex = 1;
            this.lblLicense_Type.Text = "License Type:";
            this.lblLicense_Type.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // grpElectronic_License
            // 
            this.grpElectronic_License.Controls.Add(this.lblExpDate);
            this.grpElectronic_License.Controls.Add(this.dtpExpDate);
            this.grpElectronic_License.Controls.Add(this.lblSystem_ID);
            this.grpElectronic_License.Controls.Add(this.txtSystem_ID);
            this.grpElectronic_License.Controls.Add(this.grpLicense_Proxy);
            this.grpElectronic_License.Controls.Add(this.btnGet_E_License);
            this.grpElectronic_License.Controls.Add(this.txtAuth_Code);
            this.grpElectronic_License.Controls.Add(this.txtTransaction_Number);
            this.grpElectronic_License.Controls.Add(this.lblAuth_Code);
            this.grpElectronic_License.Controls.Add(this.lblTransaction_Number);
            this.grpElectronic_License.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpElectronic_License.Location = new System.Drawing.Point(8, 208);
            this.grpElectronic_License.Name = "grpElectronic_License";
            this.grpElectronic_License.Size = new System.Drawing.Size(588, 205);
            this.grpElectronic_License.TabIndex = 3;
            this.grpElectronic_License.TabStop = false;
            this.grpElectronic_License.Text = "Electronic Licensing";
            this.grpElectronic_License.Visible = false;
            // 
            // lblExpDate
            // 
            this.lblExpDate.AutoSize = true;
            this.lblExpDate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblExpDate.Location = new System.Drawing.Point(31, 116);
            this.lblExpDate.Name = "lblExpDate";
            this.lblExpDate.Size = new System.Drawing.Size(101, 16);
            this.lblExpDate.TabIndex = 17;
            this.lblExpDate.Text = "Expiration Date:";
            this.lblExpDate.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // dtpExpDate
            // 
            this.dtpExpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpExpDate.Location = new System.Drawing.Point(138, 116);
            this.dtpExpDate.Name = "dtpExpDate";
            this.dtpExpDate.Size = new System.Drawing.Size(136, 21);
            this.dtpExpDate.TabIndex = 16;
            this.dtpExpDate.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // lblSystem_ID
            // 
            this.lblSystem_ID.AutoSize = true;
            this.lblSystem_ID.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSystem_ID.Location = new System.Drawing.Point(59, 88);
            this.lblSystem_ID.Name = "lblSystem_ID";
            this.lblSystem_ID.Size = new System.Drawing.Size(73, 16);
            this.lblSystem_ID.TabIndex = 15;
            this.lblSystem_ID.Text = "System ID:";
            this.lblSystem_ID.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtSystem_ID
            // 
            this.txtSystem_ID.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtSystem_ID.Location = new System.Drawing.Point(138, 88);
            this.txtSystem_ID.Name = "txtSystem_ID";
            this.txtSystem_ID.Size = new System.Drawing.Size(135, 22);
            this.txtSystem_ID.TabIndex = 2;
            // 
            // grpLicense_Proxy
            // 
            this.grpLicense_Proxy.Controls.Add(this.comboLicense_Proxy);
            this.grpLicense_Proxy.Controls.Add(this.txtLicense_Proxy_Password);
            this.grpLicense_Proxy.Controls.Add(this.lblLicense_Proxy_Password);
            this.grpLicense_Proxy.Controls.Add(this.txtLicense_Proxy_User);
            this.grpLicense_Proxy.Controls.Add(this.lblLicense_Proxy_User);
            this.grpLicense_Proxy.Controls.Add(this.txtLicense_Proxy_Port);
            this.grpLicense_Proxy.Controls.Add(this.lblLicense_Proxy_Port);
            this.grpLicense_Proxy.Controls.Add(this.txtLicense_Proxy_Server);
            this.grpLicense_Proxy.Controls.Add(this.lblLicense_Proxy_Server);
            this.grpLicense_Proxy.Controls.Add(this.lblLicense_Proxy);
            this.grpLicense_Proxy.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.grpLicense_Proxy.Location = new System.Drawing.Point(280, 16);
            this.grpLicense_Proxy.Name = "grpLicense_Proxy";
            this.grpLicense_Proxy.Size = new System.Drawing.Size(296, 181);
            this.grpLicense_Proxy.TabIndex = 4;
            this.grpLicense_Proxy.TabStop = false;
            this.grpLicense_Proxy.Text = "Connection Settings";
            // 
            // comboLicense_Proxy
            // 
            this.comboLicense_Proxy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLicense_Proxy.Items.AddRange(new object[] {
            "No Proxy Settings Needed",
            "Use Internet Explorer Settings",
            "Use Custom Proxy Settings"});
            this.comboLicense_Proxy.Location = new System.Drawing.Point(94, 22);
            this.comboLicense_Proxy.Name = "comboLicense_Proxy";
            this.comboLicense_Proxy.Size = new System.Drawing.Size(194, 22);
            this.comboLicense_Proxy.TabIndex = 0;
            this.comboLicense_Proxy.SelectedIndexChanged += new System.EventHandler(this.comboLicense_Proxy_SelectedIndexChanged);
            // 
            // txtLicense_Proxy_Password
            // 
            this.txtLicense_Proxy_Password.Enabled = false;
            this.txtLicense_Proxy_Password.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtLicense_Proxy_Password.Location = new System.Drawing.Point(94, 152);
            this.txtLicense_Proxy_Password.Name = "txtLicense_Proxy_Password";
            this.txtLicense_Proxy_Password.Size = new System.Drawing.Size(122, 22);
            this.txtLicense_Proxy_Password.TabIndex = 4;
            // 
            // lblLicense_Proxy_Password
            // 
            this.lblLicense_Proxy_Password.AutoSize = true;
            this.lblLicense_Proxy_Password.Enabled = false;
            this.lblLicense_Proxy_Password.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicense_Proxy_Password.Location = new System.Drawing.Point(27, 152);
            this.lblLicense_Proxy_Password.Name = "lblLicense_Proxy_Password";
            this.lblLicense_Proxy_Password.Size = new System.Drawing.Size(69, 16);
            this.lblLicense_Proxy_Password.TabIndex = 15;
            this.lblLicense_Proxy_Password.Text = "Password:";
            this.lblLicense_Proxy_Password.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtLicense_Proxy_User
            // 
            this.txtLicense_Proxy_User.Enabled = false;
            this.txtLicense_Proxy_User.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtLicense_Proxy_User.Location = new System.Drawing.Point(94, 120);
            this.txtLicense_Proxy_User.Name = "txtLicense_Proxy_User";
            this.txtLicense_Proxy_User.Size = new System.Drawing.Size(122, 22);
            this.txtLicense_Proxy_User.TabIndex = 3;
            // 
            // lblLicense_Proxy_User
            // 
            this.lblLicense_Proxy_User.AutoSize = true;
            this.lblLicense_Proxy_User.Enabled = false;
            this.lblLicense_Proxy_User.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicense_Proxy_User.Location = new System.Drawing.Point(19, 120);
            this.lblLicense_Proxy_User.Name = "lblLicense_Proxy_User";
            this.lblLicense_Proxy_User.Size = new System.Drawing.Size(77, 16);
            this.lblLicense_Proxy_User.TabIndex = 13;
            this.lblLicense_Proxy_User.Text = "Proxy User:";
            this.lblLicense_Proxy_User.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtLicense_Proxy_Port
            // 
            this.txtLicense_Proxy_Port.Enabled = false;
            this.txtLicense_Proxy_Port.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtLicense_Proxy_Port.Location = new System.Drawing.Point(94, 88);
            this.txtLicense_Proxy_Port.Name = "txtLicense_Proxy_Port";
            this.txtLicense_Proxy_Port.Size = new System.Drawing.Size(50, 22);
            this.txtLicense_Proxy_Port.TabIndex = 2;
            // 
            // lblLicense_Proxy_Port
            // 
            this.lblLicense_Proxy_Port.AutoSize = true;
            this.lblLicense_Proxy_Port.Enabled = false;
            this.lblLicense_Proxy_Port.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicense_Proxy_Port.Location = new System.Drawing.Point(18, 88);
            this.lblLicense_Proxy_Port.Name = "lblLicense_Proxy_Port";
            this.lblLicense_Proxy_Port.Size = new System.Drawing.Size(76, 16);
            this.lblLicense_Proxy_Port.TabIndex = 11;
            this.lblLicense_Proxy_Port.Text = "Server Port:";
            this.lblLicense_Proxy_Port.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtLicense_Proxy_Server
            // 
            this.txtLicense_Proxy_Server.Enabled = false;
            this.txtLicense_Proxy_Server.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtLicense_Proxy_Server.Location = new System.Drawing.Point(94, 56);
            this.txtLicense_Proxy_Server.Name = "txtLicense_Proxy_Server";
            this.txtLicense_Proxy_Server.Size = new System.Drawing.Size(194, 22);
            this.txtLicense_Proxy_Server.TabIndex = 1;
            // 
            // lblLicense_Proxy_Server
            // 
            this.lblLicense_Proxy_Server.AutoSize = true;
            this.lblLicense_Proxy_Server.Enabled = false;
            this.lblLicense_Proxy_Server.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicense_Proxy_Server.Location = new System.Drawing.Point(8, 56);
            this.lblLicense_Proxy_Server.Name = "lblLicense_Proxy_Server";
            this.lblLicense_Proxy_Server.Size = new System.Drawing.Size(86, 16);
            this.lblLicense_Proxy_Server.TabIndex = 5;
            this.lblLicense_Proxy_Server.Text = "Proxy Server:";
            this.lblLicense_Proxy_Server.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblLicense_Proxy
            // 
            this.lblLicense_Proxy.AutoSize = true;
            this.lblLicense_Proxy.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblLicense_Proxy.Location = new System.Drawing.Point(8, 24);
            this.lblLicense_Proxy.Name = "lblLicense_Proxy";
            this.lblLicense_Proxy.Size = new System.Drawing.Size(88, 16);
            this.lblLicense_Proxy.TabIndex = 4;
            this.lblLicense_Proxy.Text = "Proxy Option:";
            this.lblLicense_Proxy.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // btnGet_E_License
            // 
            this.btnGet_E_License.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnGet_E_License.Location = new System.Drawing.Point(64, 143);
            this.btnGet_E_License.Name = "btnGet_E_License";
            this.btnGet_E_License.Size = new System.Drawing.Size(152, 24);
            this.btnGet_E_License.TabIndex = 3;
            this.btnGet_E_License.Text = "Get Electronic License";
            this.btnGet_E_License.Click += new System.EventHandler(this.btnGet_E_License_Click);
            // 
            // txtAuth_Code
            // 
            this.txtAuth_Code.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtAuth_Code.Location = new System.Drawing.Point(138, 56);
            this.txtAuth_Code.Name = "txtAuth_Code";
            this.txtAuth_Code.Size = new System.Drawing.Size(135, 22);
            this.txtAuth_Code.TabIndex = 1;
            // 
            // txtTransaction_Number
            // 
            this.txtTransaction_Number.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtTransaction_Number.Location = new System.Drawing.Point(138, 24);
            this.txtTransaction_Number.Name = "txtTransaction_Number";
            this.txtTransaction_Number.Size = new System.Drawing.Size(135, 22);
            this.txtTransaction_Number.TabIndex = 0;
            // 
            // lblAuth_Code
            // 
            this.lblAuth_Code.AutoSize = true;
            this.lblAuth_Code.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblAuth_Code.Location = new System.Drawing.Point(10, 56);
            this.lblAuth_Code.Name = "lblAuth_Code";
            this.lblAuth_Code.Size = new System.Drawing.Size(122, 16);
            this.lblAuth_Code.TabIndex = 5;
            this.lblAuth_Code.Text = "Authorization Code:";
            this.lblAuth_Code.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblTransaction_Number
            // 
            this.lblTransaction_Number.AutoSize = true;
            this.lblTransaction_Number.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblTransaction_Number.Location = new System.Drawing.Point(4, 24);
            this.lblTransaction_Number.Name = "lblTransaction_Number";
            this.lblTransaction_Number.Size = new System.Drawing.Size(128, 16);
            this.lblTransaction_Number.TabIndex = 4;
            this.lblTransaction_Number.Text = "Transaction Number:";
            this.lblTransaction_Number.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblSystem_Code
            // 
            this.lblSystem_Code.AutoSize = true;
            this.lblSystem_Code.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblSystem_Code.Location = new System.Drawing.Point(206, 32);
            this.lblSystem_Code.Name = "lblSystem_Code";
            this.lblSystem_Code.Size = new System.Drawing.Size(85, 15);
            this.lblSystem_Code.TabIndex = 3;
            this.lblSystem_Code.Text = "System Code:";
            this.lblSystem_Code.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblLicense_Key
            // 
            this.lblLicense_Key.BackColor = System.Drawing.Color.DarkRed;
            this.lblLicense_Key.Font = new System.Drawing.Font("Arial", 9F);
            this.lblLicense_Key.Location = new System.Drawing.Point(578, 32);
            this.lblLicense_Key.Name = "lblLicense_Key";
            this.lblLicense_Key.Size = new System.Drawing.Size(18, 19);
            this.lblLicense_Key.TabIndex = 3;
            this.lblLicense_Key.Visible = false;
            this.lblLicense_Key.TextChanged += new System.EventHandler(this.lblLicense_Key_TextChanged);
            // 
            // comboLicense_Type
            // 
            this.comboLicense_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLicense_Type.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.comboLicense_Type.Location = new System.Drawing.Point(102, 28);
            this.comboLicense_Type.Name = "comboLicense_Type";
            this.comboLicense_Type.Size = new System.Drawing.Size(98, 22);
            this.comboLicense_Type.TabIndex = 0;
            this.comboLicense_Type.SelectedIndexChanged += new System.EventHandler(this.comboLicense_Type_SelectedIndexChanged);
            // 
            // grpSingle_Lic
            // 
            this.grpSingle_Lic.Controls.Add(this.txtComp_Name_2);
            this.grpSingle_Lic.Controls.Add(this.lblComp_Name_2);
            this.grpSingle_Lic.Controls.Add(this.txtSingle_Lic_Key);
            this.grpSingle_Lic.Controls.Add(this.comboSingle_Kiosk_Level);
            this.grpSingle_Lic.Controls.Add(this.lblSingle_Kiosk_Level);
            this.grpSingle_Lic.Controls.Add(this.lblSingle_Lic_Key);
            this.grpSingle_Lic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpSingle_Lic.Location = new System.Drawing.Point(8, 64);
            this.grpSingle_Lic.Name = "grpSingle_Lic";
            this.grpSingle_Lic.Size = new System.Drawing.Size(588, 120);
            this.grpSingle_Lic.TabIndex = 1;
            this.grpSingle_Lic.TabStop = false;
            this.grpSingle_Lic.Text = "Single User License Information";
            this.grpSingle_Lic.Visible = false;
            // 
            // txtComp_Name_2
            // 
            this.txtComp_Name_2.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtComp_Name_2.Location = new System.Drawing.Point(108, 30);
            this.txtComp_Name_2.Name = "txtComp_Name_2";
            this.txtComp_Name_2.Size = new System.Drawing.Size(316, 22);
            this.txtComp_Name_2.TabIndex = 8;
            this.txtComp_Name_2.TextChanged += new System.EventHandler(this.txtComp_Name_2_TextChanged);
            // 
            // lblComp_Name_2
            // 
            this.lblComp_Name_2.AutoSize = true;
            this.lblComp_Name_2.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblComp_Name_2.Location = new System.Drawing.Point(5, 30);
            this.lblComp_Name_2.Name = "lblComp_Name_2";
            this.lblComp_Name_2.Size = new System.Drawing.Size(105, 16);
            this.lblComp_Name_2.TabIndex = 9;
            this.lblComp_Name_2.Text = "Company Name:";
            this.lblComp_Name_2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtSingle_Lic_Key
            // 
            this.txtSingle_Lic_Key.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtSingle_Lic_Key.Location = new System.Drawing.Point(108, 56);
            this.txtSingle_Lic_Key.Name = "txtSingle_Lic_Key";
            this.txtSingle_Lic_Key.Size = new System.Drawing.Size(135, 22);
            this.txtSingle_Lic_Key.TabIndex = 1;
            this.txtSingle_Lic_Key.TextChanged += new System.EventHandler(this.txtSingle_Lic_Key_TextChanged);
            // 
            // comboSingle_Kiosk_Level
            // 
            this.comboSingle_Kiosk_Level.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSingle_Kiosk_Level.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.comboSingle_Kiosk_Level.Items.AddRange(new object[] {
            "<select a model>",
            "Basic",
            "Remote Monitoring",
            "Full"});
            this.comboSingle_Kiosk_Level.Location = new System.Drawing.Point(108, 86);
            this.comboSingle_Kiosk_Level.Name = "comboSingle_Kiosk_Level";
            this.comboSingle_Kiosk_Level.Size = new System.Drawing.Size(135, 22);
            this.comboSingle_Kiosk_Level.TabIndex = 2;
            this.comboSingle_Kiosk_Level.Visible = false;
            this.comboSingle_Kiosk_Level.SelectedIndexChanged += new System.EventHandler(this.combo_Kiosk_Level_SelectedIndexChanged);
            // 
            // lblSingle_Kiosk_Level
            // 
            this.lblSingle_Kiosk_Level.AutoSize = true;
            this.lblSingle_Kiosk_Level.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSingle_Kiosk_Level.Location = new System.Drawing.Point(8, 88);
            this.lblSingle_Kiosk_Level.Name = "lblSingle_Kiosk_Level";
            this.lblSingle_Kiosk_Level.Size = new System.Drawing.Size(101, 16);
            this.lblSingle_Kiosk_Level.TabIndex = 7;
            this.lblSingle_Kiosk_Level.Text = "DormeRo Model:";
            this.lblSingle_Kiosk_Level.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblSingle_Kiosk_Level.Visible = false;
            // 
            // lblSingle_Lic_Key
            // 
            this.lblSingle_Lic_Key.AutoSize = true;
            this.lblSingle_Lic_Key.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSingle_Lic_Key.Location = new System.Drawing.Point(26, 56);
            this.lblSingle_Lic_Key.Name = "lblSingle_Lic_Key";
            this.lblSingle_Lic_Key.Size = new System.Drawing.Size(84, 16);
            this.lblSingle_Lic_Key.TabIndex = 5;
            this.lblSingle_Lic_Key.Text = "License Key:";
            this.lblSingle_Lic_Key.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // grpVolume_Lic
            // 
            this.grpVolume_Lic.Controls.Add(this.numUser_Count);
            this.grpVolume_Lic.Controls.Add(this.lblUser_Count);
            this.grpVolume_Lic.Controls.Add(this.comboVol_Kiosk_Level);
            this.grpVolume_Lic.Controls.Add(this.lblVol_Kiosk_Level);
            this.grpVolume_Lic.Controls.Add(this.txtVol_Lic_Key);
            this.grpVolume_Lic.Controls.Add(this.lblVol_Lic_Key);
            this.grpVolume_Lic.Controls.Add(this.txtComp_Name);
            this.grpVolume_Lic.Controls.Add(this.lblComp_Name);
            this.grpVolume_Lic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpVolume_Lic.Location = new System.Drawing.Point(8, 64);
            this.grpVolume_Lic.Name = "grpVolume_Lic";
            this.grpVolume_Lic.Size = new System.Drawing.Size(588, 120);
            this.grpVolume_Lic.TabIndex = 1;
            this.grpVolume_Lic.TabStop = false;
            this.grpVolume_Lic.Text = "Volume License Information";
            this.grpVolume_Lic.Visible = false;
            // 
            // numUser_Count
            // 
            this.numUser_Count.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUser_Count.Location = new System.Drawing.Point(468, 24);
            this.numUser_Count.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numUser_Count.Name = "numUser_Count";
            this.numUser_Count.Size = new System.Drawing.Size(52, 21);
            this.numUser_Count.TabIndex = 1;
            // 
            // lblUser_Count
            // 
            this.lblUser_Count.AutoSize = true;
            this.lblUser_Count.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblUser_Count.Location = new System.Drawing.Point(392, 24);
            this.lblUser_Count.Name = "lblUser_Count";
            this.lblUser_Count.Size = new System.Drawing.Size(77, 16);
            this.lblUser_Count.TabIndex = 8;
            this.lblUser_Count.Text = "User Count:";
            this.lblUser_Count.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboVol_Kiosk_Level
            // 
            this.comboVol_Kiosk_Level.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVol_Kiosk_Level.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.comboVol_Kiosk_Level.Items.AddRange(new object[] {
            "<select a model>",
            "Basic",
            "Remote Monitoring",
            "Full"});
            this.comboVol_Kiosk_Level.Location = new System.Drawing.Point(113, 86);
            this.comboVol_Kiosk_Level.Name = "comboVol_Kiosk_Level";
            this.comboVol_Kiosk_Level.Size = new System.Drawing.Size(135, 22);
            this.comboVol_Kiosk_Level.TabIndex = 3;
            this.comboVol_Kiosk_Level.Visible = false;
            this.comboVol_Kiosk_Level.SelectedIndexChanged += new System.EventHandler(this.combo_Kiosk_Level_SelectedIndexChanged);
            // 
            // lblVol_Kiosk_Level
            // 
            this.lblVol_Kiosk_Level.AutoSize = true;
            this.lblVol_Kiosk_Level.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVol_Kiosk_Level.Location = new System.Drawing.Point(13, 88);
            this.lblVol_Kiosk_Level.Name = "lblVol_Kiosk_Level";
            this.lblVol_Kiosk_Level.Size = new System.Drawing.Size(101, 16);
            this.lblVol_Kiosk_Level.TabIndex = 6;
            this.lblVol_Kiosk_Level.Text = "DormeRo Model:";
            this.lblVol_Kiosk_Level.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblVol_Kiosk_Level.Visible = false;
            // 
            // txtVol_Lic_Key
            // 
            this.txtVol_Lic_Key.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtVol_Lic_Key.Location = new System.Drawing.Point(113, 56);
            this.txtVol_Lic_Key.Name = "txtVol_Lic_Key";
            this.txtVol_Lic_Key.Size = new System.Drawing.Size(463, 22);
            this.txtVol_Lic_Key.TabIndex = 2;
            this.txtVol_Lic_Key.TextChanged += new System.EventHandler(this.txtVol_Lic_Key_TextChanged);
            // 
            // lblVol_Lic_Key
            // 
            this.lblVol_Lic_Key.AutoSize = true;
            this.lblVol_Lic_Key.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVol_Lic_Key.Location = new System.Drawing.Point(31, 56);
            this.lblVol_Lic_Key.Name = "lblVol_Lic_Key";
            this.lblVol_Lic_Key.Size = new System.Drawing.Size(84, 16);
            this.lblVol_Lic_Key.TabIndex = 4;
            this.lblVol_Lic_Key.Text = "License Key:";
            this.lblVol_Lic_Key.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtComp_Name
            // 
            this.txtComp_Name.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtComp_Name.Location = new System.Drawing.Point(113, 24);
            this.txtComp_Name.Name = "txtComp_Name";
            this.txtComp_Name.Size = new System.Drawing.Size(271, 22);
            this.txtComp_Name.TabIndex = 0;
            this.txtComp_Name.TextChanged += new System.EventHandler(this.txtComp_Name_TextChanged);
            // 
            // lblComp_Name
            // 
            this.lblComp_Name.AutoSize = true;
            this.lblComp_Name.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblComp_Name.Location = new System.Drawing.Point(8, 24);
            this.lblComp_Name.Name = "lblComp_Name";
            this.lblComp_Name.Size = new System.Drawing.Size(105, 16);
            this.lblComp_Name.TabIndex = 2;
            this.lblComp_Name.Text = "Company Name:";
            this.lblComp_Name.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // btnKWLSClientCert
            // 
            this.btnKWLSClientCert.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnKWLSClientCert.Location = new System.Drawing.Point(249, 55);
            this.btnKWLSClientCert.Name = "btnKWLSClientCert";
            this.btnKWLSClientCert.Size = new System.Drawing.Size(220, 24);
            this.btnKWLSClientCert.TabIndex = 10;
            this.btnKWLSClientCert.Text = "Select Client Certificate...";
            this.btnKWLSClientCert.Click += new System.EventHandler(this.btnKWLSClientCert_Click);
            // 
            // FormKWLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(602, 434);
            this.Controls.Add(this.grpLicense);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormKWLicense";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit $text$ License";
            this.Load += new System.EventHandler(this.FormKWLicense_Load);
            this.grpLicense.ResumeLayout(false);
            this.grpLicense.PerformLayout();
            this.grpLicSvr.ResumeLayout(false);
            this.grpLicSvr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLicenseType)).EndInit();
            this.grpElectronic_License.ResumeLayout(false);
            this.grpElectronic_License.PerformLayout();
            this.grpLicense_Proxy.ResumeLayout(false);
            this.grpLicense_Proxy.PerformLayout();
            this.grpSingle_Lic.ResumeLayout(false);
            this.grpSingle_Lic.PerformLayout();
            this.grpVolume_Lic.ResumeLayout(false);
            this.grpVolume_Lic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUser_Count)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpLicense;
        private System.Windows.Forms.LinkLabel linkClose;
        private System.Windows.Forms.Button btnSave_License;
        private System.Windows.Forms.GroupBox grpSingle_Lic;
        private System.Windows.Forms.TextBox txtSystem_Code;
        private System.Windows.Forms.TextBox txtSingle_Lic_Key;
        private System.Windows.Forms.ComboBox comboSingle_Kiosk_Level;
        private System.Windows.Forms.Label lblSingle_Kiosk_Level;
        private System.Windows.Forms.Label lblSingle_Lic_Key;
        private System.Windows.Forms.Label lblSystem_Code;
        private System.Windows.Forms.Label lblLicense_Type;
        private System.Windows.Forms.GroupBox grpVolume_Lic;
        private System.Windows.Forms.NumericUpDown numUser_Count;
        private System.Windows.Forms.Label lblUser_Count;
        private System.Windows.Forms.ComboBox comboVol_Kiosk_Level;
        private System.Windows.Forms.Label lblVol_Kiosk_Level;
        private System.Windows.Forms.TextBox txtVol_Lic_Key;
        private System.Windows.Forms.Label lblVol_Lic_Key;
        private System.Windows.Forms.TextBox txtComp_Name;
        private System.Windows.Forms.Label lblComp_Name;
        private System.Windows.Forms.GroupBox grpElectronic_License;
        private System.Windows.Forms.Label lblExpDate;
        private System.Windows.Forms.DateTimePicker dtpExpDate;
        private System.Windows.Forms.Label lblSystem_ID;
        private System.Windows.Forms.TextBox txtSystem_ID;
        private System.Windows.Forms.GroupBox grpLicense_Proxy;
        private System.Windows.Forms.ComboBox comboLicense_Proxy;
        private System.Windows.Forms.TextBox txtLicense_Proxy_Password;
        private System.Windows.Forms.Label lblLicense_Proxy_Password;
        private System.Windows.Forms.TextBox txtLicense_Proxy_User;
        private System.Windows.Forms.Label lblLicense_Proxy_User;
        private System.Windows.Forms.TextBox txtLicense_Proxy_Port;
        private System.Windows.Forms.Label lblLicense_Proxy_Port;
        private System.Windows.Forms.TextBox txtLicense_Proxy_Server;
        private System.Windows.Forms.Label lblLicense_Proxy_Server;
        private System.Windows.Forms.Label lblLicense_Proxy;
        private System.Windows.Forms.Button btnGet_E_License;
        private System.Windows.Forms.TextBox txtAuth_Code;
        private System.Windows.Forms.TextBox txtTransaction_Number;
        private System.Windows.Forms.Label lblAuth_Code;
        private System.Windows.Forms.Label lblTransaction_Number;
        private System.Windows.Forms.Label lblLicense_Key;
        private System.Windows.Forms.ComboBox comboLicense_Type;
        private System.Windows.Forms.NumericUpDown numLicenseType;
        private System.Windows.Forms.NumericUpDown numModel;
        private System.Windows.Forms.TextBox txtComp_Name_2;
        private System.Windows.Forms.Label lblComp_Name_2;
        private System.Windows.Forms.GroupBox grpLicSvr;
        private System.Windows.Forms.TextBox txtLicSvrUrl;
        private System.Windows.Forms.Label lblLicSvrUrl;
        private System.Windows.Forms.TextBox txtLicSvrPass;
        private System.Windows.Forms.ComboBox comboLicSvr_Kiosk_Level;
        private System.Windows.Forms.Label lblLicSvr_Kiosk_Level;
        private System.Windows.Forms.Label lblLicSvrPass;
        private System.Windows.Forms.Button btnKWLSClientCert;
    }
}
