/*
 * Builds one dialog with OK and Cancel buttons and many option panels that overlap and all start
 * hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.IO;
using AForge.Video.DirectShow;

namespace KW_ConfigTools
{
	internal partial class FormListAdd : System.Windows.Forms.Form
	{
        /// <summary>
        /// Layout stays suspended until every property is set, and the numeric controls check their
        /// values against their ranges only at EndInit.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListAdd));
            this.pnlAttract = new System.Windows.Forms.Panel();
            this.chkAttractDefaultTimeout = new System.Windows.Forms.CheckBox();
            this.numAttractTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblAttractTimeout = new System.Windows.Forms.Label();
            this.comboAttractAction = new System.Windows.Forms.ComboBox();
            this.lblAttractAction = new System.Windows.Forms.Label();
            this.txtAttractURL = new System.Windows.Forms.TextBox();
            this.lblAttractURL = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlCustomTimeouts = new System.Windows.Forms.Panel();
            this.numCustomTimeout_Timeout = new System.Windows.Forms.NumericUpDown();
            this.lblCustomTimeout_Timeout = new System.Windows.Forms.Label();
            this.txtCustomTimeout_URL = new System.Windows.Forms.TextBox();
            this.lblCustomTimeout_URL = new System.Windows.Forms.Label();
            this.pnlSessionEnd = new System.Windows.Forms.Panel();
            this.numSEPort = new System.Windows.Forms.NumericUpDown();
            this.lblSEPort = new System.Windows.Forms.Label();
            this.comboSEDev_Name = new System.Windows.Forms.ComboBox();
            this.lblSEDev_Name = new System.Windows.Forms.Label();
            this.comboSEDev_Type = new System.Windows.Forms.ComboBox();
            this.lblSEDev_Type = new System.Windows.Forms.Label();
            this.pnlSecondMon = new System.Windows.Forms.Panel();
            this.txtSecondMonURL = new System.Windows.Forms.TextBox();
            this.lblSecondMonURL = new System.Windows.Forms.Label();
            this.pnlPhone = new System.Windows.Forms.Panel();
            this.chkPNShowDialpad = new System.Windows.Forms.CheckBox();
            this.txtPNNum = new System.Windows.Forms.TextBox();
            this.lblPNNum = new System.Windows.Forms.Label();
            this.txtPNTitle = new System.Windows.Forms.TextBox();
            this.lblPNTitle = new System.Windows.Forms.Label();
            this.txtPNName = new System.Windows.Forms.TextBox();
            this.lblPNName = new System.Windows.Forms.Label();
            this.pnlMonitoredDevs = new System.Windows.Forms.Panel();
            this.numRMQueueLimit = new System.Windows.Forms.NumericUpDown();
            this.lblRMQueueLimit = new System.Windows.Forms.Label();
            this.ddlRM_SubType = new System.Windows.Forms.ComboBox();
            this.numRMDev_SubType = new System.Windows.Forms.NumericUpDown();
            this.numRMPoll = new System.Windows.Forms.NumericUpDown();
            this.lblRMPoll = new System.Windows.Forms.Label();
            this.chkRMUSB_Dev = new System.Windows.Forms.CheckBox();
            this.numRMPort = new System.Windows.Forms.NumericUpDown();
            this.lblRMPort = new System.Windows.Forms.Label();
            this.comboRMDev_Name = new System.Windows.Forms.ComboBox();
            this.lblRMDev_Name = new System.Windows.Forms.Label();
            this.comboRMDev_Type = new System.Windows.Forms.ComboBox();
            this.lblRMDev_Type = new System.Windows.Forms.Label();
            this.pnlInputDevs = new System.Windows.Forms.Panel();
            this.chkID_BillAcceptorEscrow = new System.Windows.Forms.CheckBox();
            this.btnCCParseToForm = new System.Windows.Forms.Button();
            this.lblInput_Device_SubType_Val = new System.Windows.Forms.Label();
            this.comboInput_Device_SubType = new System.Windows.Forms.ComboBox();
            this.comboInput_Nav_Target = new System.Windows.Forms.ComboBox();
            this.lblInput_Nav_Target = new System.Windows.Forms.Label();
            this.comboInput_Nav_Data = new System.Windows.Forms.ComboBox();
            this.btnInput_Access = new System.Windows.Forms.Button();
            this.txtInput_Nav = new System.Windows.Forms.TextBox();
            this.lblInput_Nav = new System.Windows.Forms.Label();
            this.comboInput_Profile = new System.Windows.Forms.ComboBox();
            this.lblInput_Profile = new System.Windows.Forms.Label();
            this.txtInput_Device_COM = new System.Windows.Forms.TextBox();
            this.lblInput_Device_COM = new System.Windows.Forms.Label();
            this.lblInput_Device_Type_Val = new System.Windows.Forms.Label();
            this.comboInput_Device_Type = new System.Windows.Forms.ComboBox();
            this.lblInput_Device_Type = new System.Windows.Forms.Label();
            this.lblInput_Nav_Data = new System.Windows.Forms.Label();
            this.numID_Technik_ColCount = new System.Windows.Forms.NumericUpDown();
            this.lblID_Technik_ColCount = new System.Windows.Forms.Label();
            this.pnlDialogBlocking = new System.Windows.Forms.Panel();
            this.txtDBDesc = new System.Windows.Forms.TextBox();
            this.lblDBDesc = new System.Windows.Forms.Label();
            this.txtDBTitle = new System.Windows.Forms.TextBox();
            this.lblDBTitle = new System.Windows.Forms.Label();
            this.txtDBBlockMessage = new System.Windows.Forms.TextBox();
            this.lblDBBlockMessage = new System.Windows.Forms.Label();
            this.chkDBBlockMessage = new System.Windows.Forms.CheckBox();
            this.numDBID = new System.Windows.Forms.NumericUpDown();
            this.lblDBID = new System.Windows.Forms.Label();
            this.chkDBBlock = new System.Windows.Forms.CheckBox();
            this.txtDBClass = new System.Windows.Forms.TextBox();
            this.lblDBClass = new System.Windows.Forms.Label();
            this.pnlDialogChild = new System.Windows.Forms.Panel();
            this.txtDBCDesc = new System.Windows.Forms.TextBox();
            this.lblDBCDesc = new System.Windows.Forms.Label();
            this.txtDBCTitle = new System.Windows.Forms.TextBox();
            this.lblDBCTitle = new System.Windows.Forms.Label();
            this.numDBCId = new System.Windows.Forms.NumericUpDown();
            this.lblDBCId = new System.Windows.Forms.Label();
            this.txtDBCClass = new System.Windows.Forms.TextBox();
            this.lblDBCClass = new System.Windows.Forms.Label();
            this.pnlDotNetAssm = new System.Windows.Forms.Panel();
            this.cmbDNAClass = new System.Windows.Forms.ComboBox();
            this.btnDNAConfig = new System.Windows.Forms.Button();
            this.btnDNAPath = new System.Windows.Forms.Button();
            this.txtDNAPath = new System.Windows.Forms.TextBox();
            this.lblDNAClass = new System.Windows.Forms.Label();
            this.lblDNAPath = new System.Windows.Forms.Label();
            this.ofdFilePicker = new System.Windows.Forms.OpenFileDialog();
            this.pnlWMIHB = new System.Windows.Forms.Panel();
            this.lblWMIHBProperty = new System.Windows.Forms.Label();
            this.txtWMIHBProperty = new System.Windows.Forms.TextBox();
            this.txtWMIHBClass = new System.Windows.Forms.TextBox();
            this.lblWMIHBClass = new System.Windows.Forms.Label();
            this.pnlInputDevsDS = new System.Windows.Forms.Panel();
            this.grpIDDSImage = new System.Windows.Forms.GroupBox();
            this.numIDDSImgHeight = new System.Windows.Forms.NumericUpDown();
            this.lblIDDSImgHeight = new System.Windows.Forms.Label();
            this.numIDDSImgWidth = new System.Windows.Forms.NumericUpDown();
            this.lblIDDSImgWidth = new System.Windows.Forms.Label();
            this.trkIDDSJpgQuality = new System.Windows.Forms.TrackBar();
            this.lblIDDSJpgQuality = new System.Windows.Forms.Label();
            this.ddlIDDSImgFormat = new System.Windows.Forms.ComboBox();
            this.lblIDDSImgFormat = new System.Windows.Forms.Label();
            this.grpIDDSVideo = new System.Windows.Forms.GroupBox();
            this.txtIDDSVideoST = new System.Windows.Forms.TextBox();
            this.lblIDDSVideoST = new System.Windows.Forms.Label();
            this.cmbIDDSAudioDev = new System.Windows.Forms.ComboBox();
            this.lblIDDSAudioDev = new System.Windows.Forms.Label();
            this.numIDDSBrightness = new System.Windows.Forms.NumericUpDown();
            this.lblIDDSBrightness = new System.Windows.Forms.Label();
            this.numIDDSVideoHeight = new System.Windows.Forms.NumericUpDown();
            this.lblIDDSVideoHeight = new System.Windows.Forms.Label();
            this.numIDDSVideoWidth = new System.Windows.Forms.NumericUpDown();
            this.lblIDDSVideoWidth = new System.Windows.Forms.Label();
            this.numIDDSVideoBitrate = new System.Windows.Forms.NumericUpDown();
            this.lblIDDSVideoBitrate = new System.Windows.Forms.Label();
            this.txtIDDSFileTemplate = new System.Windows.Forms.TextBox();
            this.lblIDDSFileTemplate = new System.Windows.Forms.Label();
            this.txtIDDSFilePath = new System.Windows.Forms.TextBox();
            this.lblIDDSFilePath = new System.Windows.Forms.Label();
            this.pnlInputDevsWIA = new System.Windows.Forms.Panel();
            this.numIDWiaWidth = new System.Windows.Forms.NumericUpDown();
            this.lblIDWiaWidth = new System.Windows.Forms.Label();
            this.numIDWiaHeight = new System.Windows.Forms.NumericUpDown();
            this.lblIDWiaHeight = new System.Windows.Forms.Label();
            this.numIDWiaRes = new System.Windows.Forms.NumericUpDown();
            this.lblIDWiaRes = new System.Windows.Forms.Label();
            this.numIDWiaContrast = new System.Windows.Forms.NumericUpDown();
            this.lblIDWiaContrast = new System.Windows.Forms.Label();
            this.numIDWiaBrightness = new System.Windows.Forms.NumericUpDown();
            this.lblIDWiaBrightness = new System.Windows.Forms.Label();
            this.ddlIDWiaIntent = new System.Windows.Forms.ComboBox();
            this.lblIDWiaIntent = new System.Windows.Forms.Label();
            this.trkIDWiaJpgQuality = new System.Windows.Forms.TrackBar();
            this.lblIDWiaJpgQuality = new System.Windows.Forms.Label();
            this.ddlIDWiaImgFormat = new System.Windows.Forms.ComboBox();
            this.lblIDWiaImgFormat = new System.Windows.Forms.Label();
            this.txtIDWiaFileTemplate = new System.Windows.Forms.TextBox();
            this.lblIDWiaFileTemplate = new System.Windows.Forms.Label();
            this.txtIDWiaFilePath = new System.Windows.Forms.TextBox();
            this.lblIDWiaFilePath = new System.Windows.Forms.Label();
            this.pnlMDWatchportH = new System.Windows.Forms.Panel();
            this.grpMDWatchportH = new System.Windows.Forms.GroupBox();
            this.numMDWPHTempMax = new System.Windows.Forms.NumericUpDown();
            this.lblMDWPHTempMax = new System.Windows.Forms.Label();
            this.numMDWPHTempMin = new System.Windows.Forms.NumericUpDown();
            this.lblMDWPHTempMin = new System.Windows.Forms.Label();
            this.numMDWPHHumidityMax = new System.Windows.Forms.NumericUpDown();
            this.lblMDWPHHumidityMax = new System.Windows.Forms.Label();
            this.numMDWPHHumidityMin = new System.Windows.Forms.NumericUpDown();
            this.lblMDWPHHumidityMin = new System.Windows.Forms.Label();
            this.pnlMonList = new System.Windows.Forms.Panel();
            this.ddlSMLLockStep = new System.Windows.Forms.ComboBox();
            this.numSMLPageDelay = new System.Windows.Forms.NumericUpDown();
            this.lblSMLPageDelay = new System.Windows.Forms.Label();
            this.lblSMLLockStep = new System.Windows.Forms.Label();
            this.clvDBChildren = new KW_ConfigTools.CtrlListView();
            this.clvSMLUrlList = new KW_ConfigTools.CtrlListView();
            this.pnlInputDevsTechnik = new System.Windows.Forms.Panel();
            this.numID_Technik_BillVal = new System.Windows.Forms.NumericUpDown();
            this.lblID_Technik_BillVal = new System.Windows.Forms.Label();
            this.pnlOutputDevs = new System.Windows.Forms.Panel();
            this.lblODSubType_Val = new System.Windows.Forms.Label();
            this.ddlODSubType = new System.Windows.Forms.ComboBox();
            this.cmbODName = new System.Windows.Forms.ComboBox();
            this.lblODName = new System.Windows.Forms.Label();
            this.txtODCOMPort = new System.Windows.Forms.TextBox();
            this.lblODCOMPort = new System.Windows.Forms.Label();
            this.lblODType_Val = new System.Windows.Forms.Label();
            this.ddlODType = new System.Windows.Forms.ComboBox();
            this.lblODType = new System.Windows.Forms.Label();
            this.pnlSipCodec = new System.Windows.Forms.Panel();
            this.cmbSCName = new System.Windows.Forms.ComboBox();
            this.lblSCName = new System.Windows.Forms.Label();
            this.pnlEventLogFilter = new System.Windows.Forms.Panel();
            this.lblELF_Type = new System.Windows.Forms.Label();
            this.lblELF_Src = new System.Windows.Forms.Label();
            this.lblELF_Msg = new System.Windows.Forms.Label();
            this.txtELF_Src = new System.Windows.Forms.TextBox();
            this.ddlELF_Type = new System.Windows.Forms.ComboBox();
            this.txtELF_Msg = new System.Windows.Forms.TextBox();
            this.pnlIDDSTV = new System.Windows.Forms.Panel();
            this.lblIDDSTVAudioOut = new System.Windows.Forms.Label();
            this.cmbIDDSTVAudioOut = new System.Windows.Forms.ComboBox();
            this.chkSecondMonUseCustomTO = new System.Windows.Forms.CheckBox();
            this.numSecondMonCustomTO = new System.Windows.Forms.NumericUpDown();
            this.lblSecondMonCustomTO = new System.Windows.Forms.Label();
            this.pnlAttract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAttractTimeout)).BeginInit();
            this.pnlCustomTimeouts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCustomTimeout_Timeout)).BeginInit();
            this.pnlSessionEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSEPort)).BeginInit();
            this.pnlSecondMon.SuspendLayout();
            this.pnlPhone.SuspendLayout();
            this.pnlMonitoredDevs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRMQueueLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRMDev_SubType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRMPoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRMPort)).BeginInit();
            this.pnlInputDevs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numID_Technik_ColCount)).BeginInit();
            this.pnlDialogBlocking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDBID)).BeginInit();
            this.pnlDialogChild.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDBCId)).BeginInit();
            this.pnlDotNetAssm.SuspendLayout();
            this.pnlWMIHB.SuspendLayout();
            this.pnlInputDevsDS.SuspendLayout();
            this.grpIDDSImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSImgHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSImgWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkIDDSJpgQuality)).BeginInit();
            this.grpIDDSVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSVideoHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSVideoWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSVideoBitrate)).BeginInit();
            this.pnlInputDevsWIA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkIDWiaJpgQuality)).BeginInit();
            this.pnlMDWatchportH.SuspendLayout();
            this.grpMDWatchportH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHTempMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHTempMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHHumidityMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHHumidityMin)).BeginInit();
            this.pnlMonList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSMLPageDelay)).BeginInit();
            this.pnlInputDevsTechnik.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numID_Technik_BillVal)).BeginInit();
            this.pnlOutputDevs.SuspendLayout();
            this.pnlSipCodec.SuspendLayout();
            this.pnlEventLogFilter.SuspendLayout();
            this.pnlIDDSTV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecondMonCustomTO)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAttract
            // 
            this.pnlAttract.Controls.Add(this.chkAttractDefaultTimeout);
            this.pnlAttract.Controls.Add(this.numAttractTimeout);
            this.pnlAttract.Controls.Add(this.lblAttractTimeout);
            this.pnlAttract.Controls.Add(this.comboAttractAction);
            this.pnlAttract.Controls.Add(this.lblAttractAction);
            this.pnlAttract.Controls.Add(this.txtAttractURL);
            this.pnlAttract.Controls.Add(this.lblAttractURL);
            this.pnlAttract.Location = new System.Drawing.Point(0, 0);
            this.pnlAttract.Name = "pnlAttract";
            this.pnlAttract.Size = new System.Drawing.Size(520, 72);
            this.pnlAttract.TabIndex = 0;
            this.pnlAttract.Visible = false;
            // 
            // chkAttractDefaultTimeout
            // 
            this.chkAttractDefaultTimeout.Checked = true;
            this.chkAttractDefaultTimeout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAttractDefaultTimeout.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkAttractDefaultTimeout.Location = new System.Drawing.Point(256, 32);
            this.chkAttractDefaultTimeout.Name = "chkAttractDefaultTimeout";
            this.chkAttractDefaultTimeout.Size = new System.Drawing.Size(104, 32);
            this.chkAttractDefaultTimeout.TabIndex = 2;
            this.chkAttractDefaultTimeout.Text = "Use Default Timeout";
            this.chkAttractDefaultTimeout.CheckedChanged += new System.EventHandler(this.chkAttractDefaultTimeout_CheckedChanged);
            // 
            // numAttractTimeout
            // 
            this.numAttractTimeout.Enabled = false;
            this.numAttractTimeout.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numAttractTimeout.Location = new System.Drawing.Point(456, 32);
            this.numAttractTimeout.Maximum = new decimal(new int[] {
            28800,
            0,
            0,
            0});
            this.numAttractTimeout.Name = "numAttractTimeout";
            this.numAttractTimeout.Size = new System.Drawing.Size(56, 20);
            this.numAttractTimeout.TabIndex = 3;
            this.numAttractTimeout.Tag = "15";
            // 
            // lblAttractTimeout
            // 
            this.lblAttractTimeout.AutoSize = true;
            this.lblAttractTimeout.Enabled = false;
            this.lblAttractTimeout.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblAttractTimeout.Location = new System.Drawing.Point(368, 32);
            this.lblAttractTimeout.Name = "lblAttractTimeout";
            this.lblAttractTimeout.Size = new System.Drawing.Size(92, 16);
            this.lblAttractTimeout.TabIndex = 4;
            this.lblAttractTimeout.Text = "Page Timeout:";
            // 
            // comboAttractAction
            // 
            this.comboAttractAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAttractAction.Items.AddRange(new object[] {
            "Return to Start Page",
            "Stay on this Page",
            "Ignore"});
            this.comboAttractAction.Location = new System.Drawing.Point(83, 32);
            this.comboAttractAction.Name = "comboAttractAction";
            this.comboAttractAction.Size = new System.Drawing.Size(157, 21);
            this.comboAttractAction.TabIndex = 1;
            // 
            // lblAttractAction
            // 
            this.lblAttractAction.AutoSize = true;
            this.lblAttractAction.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblAttractAction.Location = new System.Drawing.Point(8, 32);
            this.lblAttractAction.Name = "lblAttractAction";
            this.lblAttractAction.Size = new System.Drawing.Size(80, 16);
            this.lblAttractAction.TabIndex = 2;
            this.lblAttractAction.Text = "User Action:";
            // 
            // txtAttractURL
            // 
            this.txtAttractURL.Location = new System.Drawing.Point(128, 8);
            this.txtAttractURL.Name = "txtAttractURL";
            this.txtAttractURL.Size = new System.Drawing.Size(384, 20);
            this.txtAttractURL.TabIndex = 0;
            // 
            // lblAttractURL
            // 
            this.lblAttractURL.AutoSize = true;
            this.lblAttractURL.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblAttractURL.Location = new System.Drawing.Point(8, 8);
            this.lblAttractURL.Name = "lblAttractURL";
            this.lblAttractURL.Size = new System.Drawing.Size(125, 16);
            this.lblAttractURL.TabIndex = 0;
            this.lblAttractURL.Text = "Attract Screen URL:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(478, 394);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 9998;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(534, 394);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 23);
            this.btnCancel.TabIndex = 9999;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlCustomTimeouts
            // 
            this.pnlCustomTimeouts.Controls.Add(this.numCustomTimeout_Timeout);
            this.pnlCustomTimeouts.Controls.Add(this.lblCustomTimeout_Timeout);
            this.pnlCustomTimeouts.Controls.Add(this.txtCustomTimeout_URL);
            this.pnlCustomTimeouts.Controls.Add(this.lblCustomTimeout_URL);
            this.pnlCustomTimeouts.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomTimeouts.Name = "pnlCustomTimeouts";
            this.pnlCustomTimeouts.Size = new System.Drawing.Size(520, 64);
            this.pnlCustomTimeouts.TabIndex = 0;
            this.pnlCustomTimeouts.Visible = false;
            // 
            // numCustomTimeout_Timeout
            // 
            this.numCustomTimeout_Timeout.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numCustomTimeout_Timeout.Location = new System.Drawing.Point(96, 32);
            this.numCustomTimeout_Timeout.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numCustomTimeout_Timeout.Name = "numCustomTimeout_Timeout";
            this.numCustomTimeout_Timeout.Size = new System.Drawing.Size(56, 20);
            this.numCustomTimeout_Timeout.TabIndex = 2;
            this.numCustomTimeout_Timeout.Tag = "";
            // 
            // lblCustomTimeout_Timeout
            // 
            this.lblCustomTimeout_Timeout.AutoSize = true;
            this.lblCustomTimeout_Timeout.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblCustomTimeout_Timeout.Location = new System.Drawing.Point(8, 32);
            this.lblCustomTimeout_Timeout.Name = "lblCustomTimeout_Timeout";
            this.lblCustomTimeout_Timeout.Size = new System.Drawing.Size(92, 16);
            this.lblCustomTimeout_Timeout.TabIndex = 6;
            this.lblCustomTimeout_Timeout.Text = "Page Timeout:";
            // 
            // txtCustomTimeout_URL
            // 
            this.txtCustomTimeout_URL.Location = new System.Drawing.Point(40, 8);
            this.txtCustomTimeout_URL.Name = "txtCustomTimeout_URL";
            this.txtCustomTimeout_URL.Size = new System.Drawing.Size(472, 20);
            this.txtCustomTimeout_URL.TabIndex = 1;
            // 
            // lblCustomTimeout_URL
            // 
            this.lblCustomTimeout_URL.AutoSize = true;
            this.lblCustomTimeout_URL.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblCustomTimeout_URL.Location = new System.Drawing.Point(8, 8);
            this.lblCustomTimeout_URL.Name = "lblCustomTimeout_URL";
            this.lblCustomTimeout_URL.Size = new System.Drawing.Size(37, 16);
            this.lblCustomTimeout_URL.TabIndex = 2;
            this.lblCustomTimeout_URL.Text = "URL:";
            // 
            // pnlSessionEnd
            // 
            this.pnlSessionEnd.Controls.Add(this.numSEPort);
            this.pnlSessionEnd.Controls.Add(this.lblSEPort);
            this.pnlSessionEnd.Controls.Add(this.comboSEDev_Name);
            this.pnlSessionEnd.Controls.Add(this.lblSEDev_Name);
            this.pnlSessionEnd.Controls.Add(this.comboSEDev_Type);
            this.pnlSessionEnd.Controls.Add(this.lblSEDev_Type);
            this.pnlSessionEnd.Location = new System.Drawing.Point(0, 0);
            this.pnlSessionEnd.Name = "pnlSessionEnd";
            this.pnlSessionEnd.Size = new System.Drawing.Size(520, 64);
            this.pnlSessionEnd.TabIndex = 0;
            this.pnlSessionEnd.Visible = false;
            // 
            // numSEPort
            // 
            this.numSEPort.Enabled = false;
            this.numSEPort.Location = new System.Drawing.Point(420, 8);
            this.numSEPort.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numSEPort.Name = "numSEPort";
            this.numSEPort.Size = new System.Drawing.Size(56, 20);
            this.numSEPort.TabIndex = 2;
            this.numSEPort.Tag = "";
            this.numSEPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblSEPort
            // 
            this.lblSEPort.AutoSize = true;
            this.lblSEPort.Enabled = false;
            this.lblSEPort.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSEPort.Location = new System.Drawing.Point(312, 8);
            this.lblSEPort.Name = "lblSEPort";
            this.lblSEPort.Size = new System.Drawing.Size(112, 16);
            this.lblSEPort.TabIndex = 8;
            this.lblSEPort.Text = "Device COM Port:";
            // 
            // comboSEDev_Name
            // 
            this.comboSEDev_Name.Location = new System.Drawing.Point(90, 32);
            this.comboSEDev_Name.Name = "comboSEDev_Name";
            this.comboSEDev_Name.Size = new System.Drawing.Size(270, 21);
            this.comboSEDev_Name.TabIndex = 3;
            // 
            // lblSEDev_Name
            // 
            this.lblSEDev_Name.AutoSize = true;
            this.lblSEDev_Name.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSEDev_Name.Location = new System.Drawing.Point(8, 32);
            this.lblSEDev_Name.Name = "lblSEDev_Name";
            this.lblSEDev_Name.Size = new System.Drawing.Size(88, 16);
            this.lblSEDev_Name.TabIndex = 6;
            this.lblSEDev_Name.Text = "Device Name:";
            // 
            // comboSEDev_Type
            // 
            this.comboSEDev_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSEDev_Type.Items.AddRange(new object[] {
            "Custom KPM216N200 (USB)",
            "Custom KPM216N200 (Serial)"});
            this.comboSEDev_Type.Location = new System.Drawing.Point(90, 8);
            this.comboSEDev_Type.Name = "comboSEDev_Type";
            this.comboSEDev_Type.Size = new System.Drawing.Size(214, 21);
            this.comboSEDev_Type.TabIndex = 1;
            this.comboSEDev_Type.SelectedIndexChanged += new System.EventHandler(this.comboSEDev_Type_SelectedIndexChanged);
            // 
            // lblSEDev_Type
            // 
            this.lblSEDev_Type.AutoSize = true;
            this.lblSEDev_Type.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSEDev_Type.Location = new System.Drawing.Point(12, 8);
            this.lblSEDev_Type.Name = "lblSEDev_Type";
            this.lblSEDev_Type.Size = new System.Drawing.Size(82, 16);
            this.lblSEDev_Type.TabIndex = 4;
            this.lblSEDev_Type.Text = "Device Type:";
            // 
            // pnlSecondMon
            // 
            this.pnlSecondMon.Controls.Add(this.chkSecondMonUseCustomTO);
            this.pnlSecondMon.Controls.Add(this.numSecondMonCustomTO);
            this.pnlSecondMon.Controls.Add(this.lblSecondMonCustomTO);
            this.pnlSecondMon.Controls.Add(this.txtSecondMonURL);
            this.pnlSecondMon.Controls.Add(this.lblSecondMonURL);
            this.pnlSecondMon.Location = new System.Drawing.Point(0, 0);
            this.pnlSecondMon.Name = "pnlSecondMon";
            this.pnlSecondMon.Size = new System.Drawing.Size(520, 64);
            this.pnlSecondMon.TabIndex = 0;
            this.pnlSecondMon.Visible = false;
            // 
            // txtSecondMonURL
            // 
            this.txtSecondMonURL.Location = new System.Drawing.Point(50, 8);
            this.txtSecondMonURL.Name = "txtSecondMonURL";
            this.txtSecondMonURL.Size = new System.Drawing.Size(462, 20);
            this.txtSecondMonURL.TabIndex = 1;
            // 
            // lblSecondMonURL
            // 
            this.lblSecondMonURL.AutoSize = true;
            this.lblSecondMonURL.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSecondMonURL.Location = new System.Drawing.Point(8, 10);
            this.lblSecondMonURL.Name = "lblSecondMonURL";
            this.lblSecondMonURL.Size = new System.Drawing.Size(37, 16);
            this.lblSecondMonURL.TabIndex = 2;
            this.lblSecondMonURL.Text = "URL:";
            // 
            // pnlPhone
            // 
            this.pnlPhone.Controls.Add(this.chkPNShowDialpad);
            this.pnlPhone.Controls.Add(this.txtPNNum);
            this.pnlPhone.Controls.Add(this.lblPNNum);
            this.pnlPhone.Controls.Add(this.txtPNTitle);
            this.pnlPhone.Controls.Add(this.lblPNTitle);
            this.pnlPhone.Controls.Add(this.txtPNName);
            this.pnlPhone.Controls.Add(this.lblPNName);
            this.pnlPhone.Location = new System.Drawing.Point(0, 0);
            this.pnlPhone.Name = "pnlPhone";
            this.pnlPhone.Size = new System.Drawing.Size(520, 101);
            this.pnlPhone.TabIndex = 0;
            this.pnlPhone.Visible = false;
            // 
            // chkPNShowDialpad
            // 
            this.chkPNShowDialpad.AutoSize = true;
            this.chkPNShowDialpad.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkPNShowDialpad.Location = new System.Drawing.Point(11, 74);
            this.chkPNShowDialpad.Name = "chkPNShowDialpad";
            this.chkPNShowDialpad.Size = new System.Drawing.Size(106, 20);
            this.chkPNShowDialpad.TabIndex = 7;
            this.chkPNShowDialpad.Text = "Show Dialpad";
            // 
            // txtPNNum
            // 
            this.txtPNNum.Location = new System.Drawing.Point(102, 52);
            this.txtPNNum.Name = "txtPNNum";
            this.txtPNNum.Size = new System.Drawing.Size(410, 20);
            this.txtPNNum.TabIndex = 2;
            // 
            // lblPNNum
            // 
            this.lblPNNum.AutoSize = true;
            this.lblPNNum.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblPNNum.Location = new System.Drawing.Point(8, 54);
            this.lblPNNum.Name = "lblPNNum";
            this.lblPNNum.Size = new System.Drawing.Size(98, 16);
            this.lblPNNum.TabIndex = 6;
            this.lblPNNum.Text = "Phone Number:";
            // 
            // txtPNTitle
            // 
            this.txtPNTitle.Location = new System.Drawing.Point(74, 30);
            this.txtPNTitle.Name = "txtPNTitle";
            this.txtPNTitle.Size = new System.Drawing.Size(438, 20);
            this.txtPNTitle.TabIndex = 1;
            // 
            // lblPNTitle
            // 
            this.lblPNTitle.AutoSize = true;
            this.lblPNTitle.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblPNTitle.Location = new System.Drawing.Point(8, 32);
            this.lblPNTitle.Name = "lblPNTitle";
            this.lblPNTitle.Size = new System.Drawing.Size(70, 16);
            this.lblPNTitle.TabIndex = 4;
            this.lblPNTitle.Text = "Page Title:";
            // 
            // txtPNName
            // 
            this.txtPNName.Location = new System.Drawing.Point(50, 8);
            this.txtPNName.Name = "txtPNName";
            this.txtPNName.Size = new System.Drawing.Size(462, 20);
            this.txtPNName.TabIndex = 0;
            // 
            // lblPNName
            // 
            this.lblPNName.AutoSize = true;
            this.lblPNName.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblPNName.Location = new System.Drawing.Point(8, 10);
            this.lblPNName.Name = "lblPNName";
            this.lblPNName.Size = new System.Drawing.Size(46, 16);
            this.lblPNName.TabIndex = 2;
            this.lblPNName.Text = "Name:";
            // 
            // pnlMonitoredDevs
            // 
            this.pnlMonitoredDevs.Controls.Add(this.numRMQueueLimit);
            this.pnlMonitoredDevs.Controls.Add(this.lblRMQueueLimit);
            this.pnlMonitoredDevs.Controls.Add(this.ddlRM_SubType);
            this.pnlMonitoredDevs.Controls.Add(this.numRMDev_SubType);
            this.pnlMonitoredDevs.Controls.Add(this.numRMPoll);
            this.pnlMonitoredDevs.Controls.Add(this.lblRMPoll);
            this.pnlMonitoredDevs.Controls.Add(this.chkRMUSB_Dev);
            this.pnlMonitoredDevs.Controls.Add(this.numRMPort);
            this.pnlMonitoredDevs.Controls.Add(this.lblRMPort);
            this.pnlMonitoredDevs.Controls.Add(this.comboRMDev_Name);
            this.pnlMonitoredDevs.Controls.Add(this.lblRMDev_Name);
            this.pnlMonitoredDevs.Controls.Add(this.comboRMDev_Type);
            this.pnlMonitoredDevs.Controls.Add(this.lblRMDev_Type);
            this.pnlMonitoredDevs.Location = new System.Drawing.Point(0, 0);
            this.pnlMonitoredDevs.Name = "pnlMonitoredDevs";
            this.pnlMonitoredDevs.Size = new System.Drawing.Size(478, 113);
            this.pnlMonitoredDevs.TabIndex = 10000;
            this.pnlMonitoredDevs.Visible = false;
            // 
            // numRMQueueLimit
            // 
            this.numRMQueueLimit.Location = new System.Drawing.Point(416, 64);
            this.numRMQueueLimit.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numRMQueueLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRMQueueLimit.Name = "numRMQueueLimit";
            this.numRMQueueLimit.Size = new System.Drawing.Size(56, 20);
            this.numRMQueueLimit.TabIndex = 21;
            this.numRMQueueLimit.Tag = "";
            this.numRMQueueLimit.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // lblRMQueueLimit
            // 
            this.lblRMQueueLimit.AutoSize = true;
            this.lblRMQueueLimit.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRMQueueLimit.Location = new System.Drawing.Point(284, 64);
            this.lblRMQueueLimit.Name = "lblRMQueueLimit";
            this.lblRMQueueLimit.Size = new System.Drawing.Size(136, 16);
            this.lblRMQueueLimit.TabIndex = 22;
            this.lblRMQueueLimit.Text = "Print Time Limit (sec):";
            // 
            // ddlRM_SubType
            // 
            this.ddlRM_SubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRM_SubType.Location = new System.Drawing.Point(310, 8);
            this.ddlRM_SubType.Name = "ddlRM_SubType";
            this.ddlRM_SubType.Size = new System.Drawing.Size(162, 21);
            this.ddlRM_SubType.TabIndex = 20;
            this.ddlRM_SubType.SelectedIndexChanged += new System.EventHandler(this.ddlRM_SubType_SelectedIndexChanged);
            // 
            // numRMDev_SubType
            // 
            this.numRMDev_SubType.Location = new System.Drawing.Point(310, 9);
            this.numRMDev_SubType.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numRMDev_SubType.Name = "numRMDev_SubType";
            this.numRMDev_SubType.Size = new System.Drawing.Size(56, 20);
            this.numRMDev_SubType.TabIndex = 19;
            this.numRMDev_SubType.Tag = "";
            this.numRMDev_SubType.ValueChanged += new System.EventHandler(this.numRMDev_SubType_ValueChanged);
            // 
            // numRMPoll
            // 
            this.numRMPoll.Location = new System.Drawing.Point(426, 34);
            this.numRMPoll.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numRMPoll.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRMPoll.Name = "numRMPoll";
            this.numRMPoll.Size = new System.Drawing.Size(46, 20);
            this.numRMPoll.TabIndex = 17;
            this.numRMPoll.Tag = "";
            this.numRMPoll.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblRMPoll
            // 
            this.lblRMPoll.AutoSize = true;
            this.lblRMPoll.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRMPoll.Location = new System.Drawing.Point(368, 34);
            this.lblRMPoll.Name = "lblRMPoll";
            this.lblRMPoll.Size = new System.Drawing.Size(63, 16);
            this.lblRMPoll.TabIndex = 18;
            this.lblRMPoll.Text = "Poll(sec):";
            // 
            // chkRMUSB_Dev
            // 
            this.chkRMUSB_Dev.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkRMUSB_Dev.Location = new System.Drawing.Point(8, 60);
            this.chkRMUSB_Dev.Name = "chkRMUSB_Dev";
            this.chkRMUSB_Dev.Size = new System.Drawing.Size(96, 24);
            this.chkRMUSB_Dev.TabIndex = 15;
            this.chkRMUSB_Dev.Text = "USB Device";
            this.chkRMUSB_Dev.CheckedChanged += new System.EventHandler(this.chkRMUSB_Dev_CheckedChanged);
            // 
            // numRMPort
            // 
            this.numRMPort.Location = new System.Drawing.Point(224, 64);
            this.numRMPort.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numRMPort.Name = "numRMPort";
            this.numRMPort.Size = new System.Drawing.Size(56, 20);
            this.numRMPort.TabIndex = 10;
            this.numRMPort.Tag = "";
            this.numRMPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRMPort
            // 
            this.lblRMPort.AutoSize = true;
            this.lblRMPort.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRMPort.Location = new System.Drawing.Point(112, 64);
            this.lblRMPort.Name = "lblRMPort";
            this.lblRMPort.Size = new System.Drawing.Size(112, 16);
            this.lblRMPort.TabIndex = 14;
            this.lblRMPort.Text = "Device COM Port:";
            // 
            // comboRMDev_Name
            // 
            this.comboRMDev_Name.Location = new System.Drawing.Point(90, 32);
            this.comboRMDev_Name.Name = "comboRMDev_Name";
            this.comboRMDev_Name.Size = new System.Drawing.Size(270, 21);
            this.comboRMDev_Name.TabIndex = 11;
            // 
            // lblRMDev_Name
            // 
            this.lblRMDev_Name.AutoSize = true;
            this.lblRMDev_Name.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRMDev_Name.Location = new System.Drawing.Point(8, 32);
            this.lblRMDev_Name.Name = "lblRMDev_Name";
            this.lblRMDev_Name.Size = new System.Drawing.Size(88, 16);
            this.lblRMDev_Name.TabIndex = 13;
            this.lblRMDev_Name.Text = "Device Name:";
            // 
            // comboRMDev_Type
            // 
            this.comboRMDev_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRMDev_Type.Location = new System.Drawing.Point(90, 8);
            this.comboRMDev_Type.Name = "comboRMDev_Type";
            this.comboRMDev_Type.Size = new System.Drawing.Size(214, 21);
            this.comboRMDev_Type.TabIndex = 9;
            this.comboRMDev_Type.SelectedIndexChanged += new System.EventHandler(this.comboRMDev_Type_SelectedIndexChanged);
            // 
            // lblRMDev_Type
            // 
            this.lblRMDev_Type.AutoSize = true;
            this.lblRMDev_Type.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblRMDev_Type.Location = new System.Drawing.Point(14, 8);
            this.lblRMDev_Type.Name = "lblRMDev_Type";
            this.lblRMDev_Type.Size = new System.Drawing.Size(82, 16);
            this.lblRMDev_Type.TabIndex = 12;
            this.lblRMDev_Type.Text = "Device Type:";
            // 
            // pnlInputDevs
            // 
            this.pnlInputDevs.Controls.Add(this.chkID_BillAcceptorEscrow);
            this.pnlInputDevs.Controls.Add(this.btnCCParseToForm);
            this.pnlInputDevs.Controls.Add(this.lblInput_Device_SubType_Val);
            this.pnlInputDevs.Controls.Add(this.comboInput_Device_SubType);
            this.pnlInputDevs.Controls.Add(this.comboInput_Nav_Target);
            this.pnlInputDevs.Controls.Add(this.lblInput_Nav_Target);
            this.pnlInputDevs.Controls.Add(this.comboInput_Nav_Data);
            this.pnlInputDevs.Controls.Add(this.btnInput_Access);
            this.pnlInputDevs.Controls.Add(this.txtInput_Nav);
            this.pnlInputDevs.Controls.Add(this.lblInput_Nav);
            this.pnlInputDevs.Controls.Add(this.comboInput_Profile);
            this.pnlInputDevs.Controls.Add(this.lblInput_Profile);
            this.pnlInputDevs.Controls.Add(this.txtInput_Device_COM);
            this.pnlInputDevs.Controls.Add(this.lblInput_Device_COM);
            this.pnlInputDevs.Controls.Add(this.lblInput_Device_Type_Val);
            this.pnlInputDevs.Controls.Add(this.comboInput_Device_Type);
            this.pnlInputDevs.Controls.Add(this.lblInput_Device_Type);
            this.pnlInputDevs.Controls.Add(this.lblInput_Nav_Data);
            this.pnlInputDevs.Location = new System.Drawing.Point(0, 0);
            this.pnlInputDevs.Name = "pnlInputDevs";
            this.pnlInputDevs.Size = new System.Drawing.Size(586, 112);
            this.pnlInputDevs.TabIndex = 10001;
            this.pnlInputDevs.Visible = false;
            // 
            // chkID_BillAcceptorEscrow
            // 
            this.chkID_BillAcceptorEscrow.AutoSize = true;
            this.chkID_BillAcceptorEscrow.Location = new System.Drawing.Point(398, 81);
            this.chkID_BillAcceptorEscrow.Name = "chkID_BillAcceptorEscrow";
            this.chkID_BillAcceptorEscrow.Size = new System.Drawing.Size(127, 17);
            this.chkID_BillAcceptorEscrow.TabIndex = 37;
            this.chkID_BillAcceptorEscrow.Text = "Enable Escrow Mode";
            this.chkID_BillAcceptorEscrow.UseVisualStyleBackColor = true;
            this.chkID_BillAcceptorEscrow.Visible = false;
            // 
            // btnCCParseToForm
            // 
            this.btnCCParseToForm.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnCCParseToForm.Location = new System.Drawing.Point(397, 77);
            this.btnCCParseToForm.Name = "btnCCParseToForm";
            this.btnCCParseToForm.Size = new System.Drawing.Size(179, 24);
            this.btnCCParseToForm.TabIndex = 36;
            this.btnCCParseToForm.Text = "Credit Card Form Parse...";
            this.btnCCParseToForm.Click += new System.EventHandler(this.btnCCParseToForm_Click);
            // 
            // lblInput_Device_SubType_Val
            // 
            this.lblInput_Device_SubType_Val.Location = new System.Drawing.Point(468, 5);
            this.lblInput_Device_SubType_Val.Name = "lblInput_Device_SubType_Val";
            this.lblInput_Device_SubType_Val.Size = new System.Drawing.Size(8, 16);
            this.lblInput_Device_SubType_Val.TabIndex = 35;
            this.lblInput_Device_SubType_Val.Text = "0";
            this.lblInput_Device_SubType_Val.Visible = false;
            this.lblInput_Device_SubType_Val.TextChanged += new System.EventHandler(this.lblInput_Device_SubType_Val_TextChanged);
            // 
            // comboInput_Device_SubType
            // 
            this.comboInput_Device_SubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInput_Device_SubType.Items.AddRange(new object[] {
            "Symbol SSI Barcode Scanner",
            "OPOS Barcode Scanner",
            "Magtek Intellistripe Reader",
            "ID Tech Card Reader",
            "RF IDeas Proximity Card Reader",
            "Semtek Serial Card Reader",
            "Semtek USB HID Card Reader"});
            this.comboInput_Device_SubType.Location = new System.Drawing.Point(356, 5);
            this.comboInput_Device_SubType.Name = "comboInput_Device_SubType";
            this.comboInput_Device_SubType.Size = new System.Drawing.Size(112, 21);
            this.comboInput_Device_SubType.TabIndex = 21;
            this.comboInput_Device_SubType.Visible = false;
            this.comboInput_Device_SubType.SelectedIndexChanged += new System.EventHandler(this.comboInput_Device_SubType_SelectedIndexChanged);
            // 
            // comboInput_Nav_Target
            // 
            this.comboInput_Nav_Target.Items.AddRange(new object[] {
            "_TOP",
            "_BLANK"});
            this.comboInput_Nav_Target.Location = new System.Drawing.Point(274, 77);
            this.comboInput_Nav_Target.Name = "comboInput_Nav_Target";
            this.comboInput_Nav_Target.Size = new System.Drawing.Size(114, 21);
            this.comboInput_Nav_Target.TabIndex = 28;
            // 
            // lblInput_Nav_Target
            // 
            this.lblInput_Nav_Target.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInput_Nav_Target.Location = new System.Drawing.Point(148, 77);
            this.lblInput_Nav_Target.Name = "lblInput_Nav_Target";
            this.lblInput_Nav_Target.Size = new System.Drawing.Size(134, 24);
            this.lblInput_Nav_Target.TabIndex = 34;
            this.lblInput_Nav_Target.Text = "Navigate URL Target:";
            this.lblInput_Nav_Target.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboInput_Nav_Data
            // 
            this.comboInput_Nav_Data.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInput_Nav_Data.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.comboInput_Nav_Data.Items.AddRange(new object[] {
            "Get",
            "Post",
            "JavaScript"});
            this.comboInput_Nav_Data.Location = new System.Drawing.Point(480, 26);
            this.comboInput_Nav_Data.Name = "comboInput_Nav_Data";
            this.comboInput_Nav_Data.Size = new System.Drawing.Size(98, 23);
            this.comboInput_Nav_Data.TabIndex = 25;
            this.comboInput_Nav_Data.SelectedIndexChanged += new System.EventHandler(this.comboInput_Nav_Data_SelectedIndexChanged);
            // 
            // btnInput_Access
            // 
            this.btnInput_Access.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnInput_Access.Location = new System.Drawing.Point(28, 81);
            this.btnInput_Access.Name = "btnInput_Access";
            this.btnInput_Access.Size = new System.Drawing.Size(104, 24);
            this.btnInput_Access.TabIndex = 27;
            this.btnInput_Access.Text = "Input Access...";
            this.btnInput_Access.Click += new System.EventHandler(this.btnInput_Access_Click);
            // 
            // txtInput_Nav
            // 
            this.txtInput_Nav.Location = new System.Drawing.Point(274, 53);
            this.txtInput_Nav.Name = "txtInput_Nav";
            this.txtInput_Nav.Size = new System.Drawing.Size(304, 20);
            this.txtInput_Nav.TabIndex = 26;
            // 
            // lblInput_Nav
            // 
            this.lblInput_Nav.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInput_Nav.Location = new System.Drawing.Point(156, 53);
            this.lblInput_Nav.Name = "lblInput_Nav";
            this.lblInput_Nav.Size = new System.Drawing.Size(125, 24);
            this.lblInput_Nav.TabIndex = 33;
            this.lblInput_Nav.Text = "Input Navigate URL:";
            this.lblInput_Nav.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboInput_Profile
            // 
            this.comboInput_Profile.Location = new System.Drawing.Point(86, 29);
            this.comboInput_Profile.Name = "comboInput_Profile";
            this.comboInput_Profile.Size = new System.Drawing.Size(268, 21);
            this.comboInput_Profile.TabIndex = 22;
            // 
            // lblInput_Profile
            // 
            this.lblInput_Profile.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInput_Profile.Location = new System.Drawing.Point(4, 29);
            this.lblInput_Profile.Name = "lblInput_Profile";
            this.lblInput_Profile.Size = new System.Drawing.Size(88, 24);
            this.lblInput_Profile.TabIndex = 32;
            this.lblInput_Profile.Text = "Profile Name:";
            this.lblInput_Profile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtInput_Device_COM
            // 
            this.txtInput_Device_COM.Location = new System.Drawing.Point(112, 53);
            this.txtInput_Device_COM.Name = "txtInput_Device_COM";
            this.txtInput_Device_COM.Size = new System.Drawing.Size(40, 20);
            this.txtInput_Device_COM.TabIndex = 23;
            // 
            // lblInput_Device_COM
            // 
            this.lblInput_Device_COM.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInput_Device_COM.Location = new System.Drawing.Point(4, 53);
            this.lblInput_Device_COM.Name = "lblInput_Device_COM";
            this.lblInput_Device_COM.Size = new System.Drawing.Size(120, 24);
            this.lblInput_Device_COM.TabIndex = 31;
            this.lblInput_Device_COM.Text = "Device COM Port:";
            this.lblInput_Device_COM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInput_Device_Type_Val
            // 
            this.lblInput_Device_Type_Val.Location = new System.Drawing.Point(356, 5);
            this.lblInput_Device_Type_Val.Name = "lblInput_Device_Type_Val";
            this.lblInput_Device_Type_Val.Size = new System.Drawing.Size(8, 16);
            this.lblInput_Device_Type_Val.TabIndex = 30;
            this.lblInput_Device_Type_Val.Text = "1";
            this.lblInput_Device_Type_Val.Visible = false;
            this.lblInput_Device_Type_Val.TextChanged += new System.EventHandler(this.lblInput_Device_Type_Val_TextChanged);
            // 
            // comboInput_Device_Type
            // 
            this.comboInput_Device_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInput_Device_Type.Location = new System.Drawing.Point(86, 5);
            this.comboInput_Device_Type.Name = "comboInput_Device_Type";
            this.comboInput_Device_Type.Size = new System.Drawing.Size(268, 21);
            this.comboInput_Device_Type.TabIndex = 20;
            this.comboInput_Device_Type.SelectedIndexChanged += new System.EventHandler(this.comboInput_Device_Type_SelectedIndexChanged);
            // 
            // lblInput_Device_Type
            // 
            this.lblInput_Device_Type.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInput_Device_Type.Location = new System.Drawing.Point(8, 5);
            this.lblInput_Device_Type.Name = "lblInput_Device_Type";
            this.lblInput_Device_Type.Size = new System.Drawing.Size(88, 24);
            this.lblInput_Device_Type.TabIndex = 29;
            this.lblInput_Device_Type.Text = "Input Device:";
            this.lblInput_Device_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInput_Nav_Data
            // 
            this.lblInput_Nav_Data.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInput_Nav_Data.Location = new System.Drawing.Point(388, 28);
            this.lblInput_Nav_Data.Name = "lblInput_Nav_Data";
            this.lblInput_Nav_Data.Size = new System.Drawing.Size(152, 24);
            this.lblInput_Nav_Data.TabIndex = 24;
            this.lblInput_Nav_Data.Text = "Send Data via:";
            this.lblInput_Nav_Data.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numID_Technik_ColCount
            // 
            this.numID_Technik_ColCount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numID_Technik_ColCount.Location = new System.Drawing.Point(97, 2);
            this.numID_Technik_ColCount.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numID_Technik_ColCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numID_Technik_ColCount.Name = "numID_Technik_ColCount";
            this.numID_Technik_ColCount.Size = new System.Drawing.Size(35, 20);
            this.numID_Technik_ColCount.TabIndex = 39;
            this.numID_Technik_ColCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblID_Technik_ColCount
            // 
            this.lblID_Technik_ColCount.AutoSize = true;
            this.lblID_Technik_ColCount.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblID_Technik_ColCount.Location = new System.Drawing.Point(3, 4);
            this.lblID_Technik_ColCount.Name = "lblID_Technik_ColCount";
            this.lblID_Technik_ColCount.Size = new System.Drawing.Size(94, 16);
            this.lblID_Technik_ColCount.TabIndex = 37;
            this.lblID_Technik_ColCount.Text = "Column Count:";
            this.lblID_Technik_ColCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDialogBlocking
            // 
            this.pnlDialogBlocking.Controls.Add(this.txtDBDesc);
            this.pnlDialogBlocking.Controls.Add(this.lblDBDesc);
            this.pnlDialogBlocking.Controls.Add(this.txtDBTitle);
            this.pnlDialogBlocking.Controls.Add(this.lblDBTitle);
            this.pnlDialogBlocking.Controls.Add(this.txtDBBlockMessage);
            this.pnlDialogBlocking.Controls.Add(this.lblDBBlockMessage);
            this.pnlDialogBlocking.Controls.Add(this.chkDBBlockMessage);
            this.pnlDialogBlocking.Controls.Add(this.numDBID);
            this.pnlDialogBlocking.Controls.Add(this.lblDBID);
            this.pnlDialogBlocking.Controls.Add(this.chkDBBlock);
            this.pnlDialogBlocking.Controls.Add(this.txtDBClass);
            this.pnlDialogBlocking.Controls.Add(this.lblDBClass);
            this.pnlDialogBlocking.Controls.Add(this.clvDBChildren);
            this.pnlDialogBlocking.Location = new System.Drawing.Point(0, 0);
            this.pnlDialogBlocking.Name = "pnlDialogBlocking";
            this.pnlDialogBlocking.Size = new System.Drawing.Size(586, 313);
            this.pnlDialogBlocking.TabIndex = 0;
            this.pnlDialogBlocking.Visible = false;
            // 
            // txtDBDesc
            // 
            this.txtDBDesc.Location = new System.Drawing.Point(107, 5);
            this.txtDBDesc.Name = "txtDBDesc";
            this.txtDBDesc.Size = new System.Drawing.Size(469, 20);
            this.txtDBDesc.TabIndex = 0;
            // 
            // lblDBDesc
            // 
            this.lblDBDesc.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBDesc.Location = new System.Drawing.Point(3, 2);
            this.lblDBDesc.Name = "lblDBDesc";
            this.lblDBDesc.Size = new System.Drawing.Size(112, 24);
            this.lblDBDesc.TabIndex = 42;
            this.lblDBDesc.Text = "Rule Description:";
            this.lblDBDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDBTitle
            // 
            this.txtDBTitle.Location = new System.Drawing.Point(286, 28);
            this.txtDBTitle.Multiline = true;
            this.txtDBTitle.Name = "txtDBTitle";
            this.txtDBTitle.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDBTitle.Size = new System.Drawing.Size(291, 45);
            this.txtDBTitle.TabIndex = 2;
            // 
            // lblDBTitle
            // 
            this.lblDBTitle.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBTitle.Location = new System.Drawing.Point(203, 32);
            this.lblDBTitle.Name = "lblDBTitle";
            this.lblDBTitle.Size = new System.Drawing.Size(85, 41);
            this.lblDBTitle.TabIndex = 32;
            this.lblDBTitle.Text = "Window Title (Regex):";
            // 
            // txtDBBlockMessage
            // 
            this.txtDBBlockMessage.Enabled = false;
            this.txtDBBlockMessage.Location = new System.Drawing.Point(334, 266);
            this.txtDBBlockMessage.Multiline = true;
            this.txtDBBlockMessage.Name = "txtDBBlockMessage";
            this.txtDBBlockMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDBBlockMessage.Size = new System.Drawing.Size(242, 43);
            this.txtDBBlockMessage.TabIndex = 7;
            this.txtDBBlockMessage.Text = "A window has been blocked.";
            // 
            // lblDBBlockMessage
            // 
            this.lblDBBlockMessage.Enabled = false;
            this.lblDBBlockMessage.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBBlockMessage.Location = new System.Drawing.Point(191, 264);
            this.lblDBBlockMessage.Name = "lblDBBlockMessage";
            this.lblDBBlockMessage.Size = new System.Drawing.Size(145, 24);
            this.lblDBBlockMessage.TabIndex = 40;
            this.lblDBBlockMessage.Text = "Blocked Message Text:";
            this.lblDBBlockMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDBBlockMessage
            // 
            this.chkDBBlockMessage.Enabled = false;
            this.chkDBBlockMessage.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkDBBlockMessage.Location = new System.Drawing.Point(6, 264);
            this.chkDBBlockMessage.Name = "chkDBBlockMessage";
            this.chkDBBlockMessage.Size = new System.Drawing.Size(190, 24);
            this.chkDBBlockMessage.TabIndex = 6;
            this.chkDBBlockMessage.Text = "Display Blocked Message";
            this.chkDBBlockMessage.CheckedChanged += new System.EventHandler(this.chkDB_CheckedChanged);
            // 
            // numDBID
            // 
            this.numDBID.Enabled = false;
            this.numDBID.Hexadecimal = true;
            this.numDBID.Location = new System.Drawing.Point(215, 237);
            this.numDBID.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numDBID.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numDBID.Name = "numDBID";
            this.numDBID.Size = new System.Drawing.Size(101, 20);
            this.numDBID.TabIndex = 5;
            this.numDBID.Tag = "";
            // 
            // lblDBID
            // 
            this.lblDBID.Enabled = false;
            this.lblDBID.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBID.Location = new System.Drawing.Point(121, 234);
            this.lblDBID.Name = "lblDBID";
            this.lblDBID.Size = new System.Drawing.Size(103, 24);
            this.lblDBID.TabIndex = 34;
            this.lblDBID.Text = "Close ID (Hex):";
            this.lblDBID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDBBlock
            // 
            this.chkDBBlock.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkDBBlock.Location = new System.Drawing.Point(6, 234);
            this.chkDBBlock.Name = "chkDBBlock";
            this.chkDBBlock.Size = new System.Drawing.Size(109, 24);
            this.chkDBBlock.TabIndex = 4;
            this.chkDBBlock.Text = "Block Dialog";
            this.chkDBBlock.CheckedChanged += new System.EventHandler(this.chkDB_CheckedChanged);
            // 
            // txtDBClass
            // 
            this.txtDBClass.Location = new System.Drawing.Point(95, 32);
            this.txtDBClass.Name = "txtDBClass";
            this.txtDBClass.Size = new System.Drawing.Size(102, 20);
            this.txtDBClass.TabIndex = 1;
            // 
            // lblDBClass
            // 
            this.lblDBClass.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBClass.Location = new System.Drawing.Point(3, 28);
            this.lblDBClass.Name = "lblDBClass";
            this.lblDBClass.Size = new System.Drawing.Size(100, 24);
            this.lblDBClass.TabIndex = 30;
            this.lblDBClass.Text = "Window Class:";
            this.lblDBClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clvDBChildren
            // 
            this.clvDBChildren.ListType = KW_ConfigTools.KWListType.DialogBlockingChildren;
            this.clvDBChildren.Location = new System.Drawing.Point(7, 58);
            this.clvDBChildren.MaximumSize = new System.Drawing.Size(658, 493);
            this.clvDBChildren.MinimumSize = new System.Drawing.Size(453, 145);
            this.clvDBChildren.Name = "clvDBChildren";
            this.clvDBChildren.Size = new System.Drawing.Size(570, 173);
            this.clvDBChildren.TabIndex = 3;
            // 
            // pnlDialogChild
            // 
            this.pnlDialogChild.Controls.Add(this.txtDBCDesc);
            this.pnlDialogChild.Controls.Add(this.lblDBCDesc);
            this.pnlDialogChild.Controls.Add(this.txtDBCTitle);
            this.pnlDialogChild.Controls.Add(this.lblDBCTitle);
            this.pnlDialogChild.Controls.Add(this.numDBCId);
            this.pnlDialogChild.Controls.Add(this.lblDBCId);
            this.pnlDialogChild.Controls.Add(this.txtDBCClass);
            this.pnlDialogChild.Controls.Add(this.lblDBCClass);
            this.pnlDialogChild.Location = new System.Drawing.Point(0, 0);
            this.pnlDialogChild.Name = "pnlDialogChild";
            this.pnlDialogChild.Size = new System.Drawing.Size(586, 84);
            this.pnlDialogChild.TabIndex = 0;
            this.pnlDialogChild.Visible = false;
            // 
            // txtDBCDesc
            // 
            this.txtDBCDesc.Location = new System.Drawing.Point(122, 4);
            this.txtDBCDesc.Name = "txtDBCDesc";
            this.txtDBCDesc.Size = new System.Drawing.Size(454, 20);
            this.txtDBCDesc.TabIndex = 0;
            // 
            // lblDBCDesc
            // 
            this.lblDBCDesc.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBCDesc.Location = new System.Drawing.Point(4, 3);
            this.lblDBCDesc.Name = "lblDBCDesc";
            this.lblDBCDesc.Size = new System.Drawing.Size(128, 24);
            this.lblDBCDesc.TabIndex = 36;
            this.lblDBCDesc.Text = "Control Description:";
            this.lblDBCDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDBCTitle
            // 
            this.txtDBCTitle.Location = new System.Drawing.Point(286, 27);
            this.txtDBCTitle.Multiline = true;
            this.txtDBCTitle.Name = "txtDBCTitle";
            this.txtDBCTitle.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDBCTitle.Size = new System.Drawing.Size(291, 45);
            this.txtDBCTitle.TabIndex = 2;
            // 
            // lblDBCTitle
            // 
            this.lblDBCTitle.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBCTitle.Location = new System.Drawing.Point(203, 31);
            this.lblDBCTitle.Name = "lblDBCTitle";
            this.lblDBCTitle.Size = new System.Drawing.Size(85, 41);
            this.lblDBCTitle.TabIndex = 32;
            this.lblDBCTitle.Text = "Control Text (Regex):";
            // 
            // numDBCId
            // 
            this.numDBCId.Hexadecimal = true;
            this.numDBCId.Location = new System.Drawing.Point(105, 58);
            this.numDBCId.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numDBCId.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numDBCId.Name = "numDBCId";
            this.numDBCId.Size = new System.Drawing.Size(98, 20);
            this.numDBCId.TabIndex = 3;
            this.numDBCId.Tag = "";
            // 
            // lblDBCId
            // 
            this.lblDBCId.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBCId.Location = new System.Drawing.Point(2, 55);
            this.lblDBCId.Name = "lblDBCId";
            this.lblDBCId.Size = new System.Drawing.Size(107, 24);
            this.lblDBCId.TabIndex = 34;
            this.lblDBCId.Text = "Control ID (Hex):";
            this.lblDBCId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDBCClass
            // 
            this.txtDBCClass.Location = new System.Drawing.Point(95, 31);
            this.txtDBCClass.Name = "txtDBCClass";
            this.txtDBCClass.Size = new System.Drawing.Size(102, 20);
            this.txtDBCClass.TabIndex = 1;
            // 
            // lblDBCClass
            // 
            this.lblDBCClass.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDBCClass.Location = new System.Drawing.Point(3, 27);
            this.lblDBCClass.Name = "lblDBCClass";
            this.lblDBCClass.Size = new System.Drawing.Size(100, 24);
            this.lblDBCClass.TabIndex = 30;
            this.lblDBCClass.Text = "Control Class:";
            this.lblDBCClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDotNetAssm
            // 
            this.pnlDotNetAssm.Controls.Add(this.cmbDNAClass);
            this.pnlDotNetAssm.Controls.Add(this.btnDNAConfig);
            this.pnlDotNetAssm.Controls.Add(this.btnDNAPath);
            this.pnlDotNetAssm.Controls.Add(this.txtDNAPath);
            this.pnlDotNetAssm.Controls.Add(this.lblDNAClass);
            this.pnlDotNetAssm.Controls.Add(this.lblDNAPath);
            this.pnlDotNetAssm.Location = new System.Drawing.Point(0, 0);
            this.pnlDotNetAssm.Name = "pnlDotNetAssm";
            this.pnlDotNetAssm.Size = new System.Drawing.Size(576, 79);
            this.pnlDotNetAssm.TabIndex = 10002;
            this.pnlDotNetAssm.Visible = false;
            // 
            // cmbDNAClass
            // 
            this.cmbDNAClass.FormattingEnabled = true;
            this.cmbDNAClass.Location = new System.Drawing.Point(105, 26);
            this.cmbDNAClass.Name = "cmbDNAClass";
            this.cmbDNAClass.Size = new System.Drawing.Size(441, 21);
            this.cmbDNAClass.TabIndex = 2;
            // 
            // btnDNAConfig
            // 
            this.btnDNAConfig.Location = new System.Drawing.Point(6, 50);
            this.btnDNAConfig.Name = "btnDNAConfig";
            this.btnDNAConfig.Size = new System.Drawing.Size(72, 23);
            this.btnDNAConfig.TabIndex = 9999;
            this.btnDNAConfig.Text = "Configure...";
            this.btnDNAConfig.Click += new System.EventHandler(this.btnDNAConfig_Click);
            // 
            // btnDNAPath
            // 
            this.btnDNAPath.Location = new System.Drawing.Point(549, 2);
            this.btnDNAPath.Name = "btnDNAPath";
            this.btnDNAPath.Size = new System.Drawing.Size(24, 21);
            this.btnDNAPath.TabIndex = 1;
            this.btnDNAPath.Text = "...";
            this.btnDNAPath.UseVisualStyleBackColor = true;
            this.btnDNAPath.Click += new System.EventHandler(this.btnDNAPath_Click);
            // 
            // txtDNAPath
            // 
            this.txtDNAPath.Location = new System.Drawing.Point(105, 2);
            this.txtDNAPath.Name = "txtDNAPath";
            this.txtDNAPath.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDNAPath.Size = new System.Drawing.Size(441, 20);
            this.txtDNAPath.TabIndex = 0;
            this.txtDNAPath.TextChanged += new System.EventHandler(this.txtDNAPath_TextChanged);
            // 
            // lblDNAClass
            // 
            this.lblDNAClass.AutoSize = true;
            this.lblDNAClass.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDNAClass.Location = new System.Drawing.Point(20, 28);
            this.lblDNAClass.Name = "lblDNAClass";
            this.lblDNAClass.Size = new System.Drawing.Size(83, 16);
            this.lblDNAClass.TabIndex = 42;
            this.lblDNAClass.Text = "Class Name:";
            this.lblDNAClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDNAPath
            // 
            this.lblDNAPath.AutoSize = true;
            this.lblDNAPath.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblDNAPath.Location = new System.Drawing.Point(2, 4);
            this.lblDNAPath.Name = "lblDNAPath";
            this.lblDNAPath.Size = new System.Drawing.Size(101, 16);
            this.lblDNAPath.TabIndex = 41;
            this.lblDNAPath.Text = "Assembly Path:";
            this.lblDNAPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ofdFilePicker
            // 
            this.ofdFilePicker.DefaultExt = "dll";
            this.ofdFilePicker.Filter = "All Files (*.*)|*.*";
            this.ofdFilePicker.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdFilePicker_FileOk);
            // 
            // pnlWMIHB
            // 
            this.pnlWMIHB.Controls.Add(this.lblWMIHBProperty);
            this.pnlWMIHB.Controls.Add(this.txtWMIHBProperty);
            this.pnlWMIHB.Controls.Add(this.txtWMIHBClass);
            this.pnlWMIHB.Controls.Add(this.lblWMIHBClass);
            this.pnlWMIHB.Location = new System.Drawing.Point(0, 0);
            this.pnlWMIHB.Name = "pnlWMIHB";
            this.pnlWMIHB.Size = new System.Drawing.Size(491, 61);
            this.pnlWMIHB.TabIndex = 0;
            this.pnlWMIHB.Visible = false;
            // 
            // lblWMIHBProperty
            // 
            this.lblWMIHBProperty.AutoSize = true;
            this.lblWMIHBProperty.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblWMIHBProperty.Location = new System.Drawing.Point(8, 35);
            this.lblWMIHBProperty.Name = "lblWMIHBProperty";
            this.lblWMIHBProperty.Size = new System.Drawing.Size(130, 16);
            this.lblWMIHBProperty.TabIndex = 6;
            this.lblWMIHBProperty.Text = "WMI Property Name:";
            // 
            // txtWMIHBProperty
            // 
            this.txtWMIHBProperty.Location = new System.Drawing.Point(143, 33);
            this.txtWMIHBProperty.Name = "txtWMIHBProperty";
            this.txtWMIHBProperty.Size = new System.Drawing.Size(340, 20);
            this.txtWMIHBProperty.TabIndex = 5;
            // 
            // txtWMIHBClass
            // 
            this.txtWMIHBClass.Location = new System.Drawing.Point(143, 8);
            this.txtWMIHBClass.Name = "txtWMIHBClass";
            this.txtWMIHBClass.Size = new System.Drawing.Size(340, 20);
            this.txtWMIHBClass.TabIndex = 3;
            // 
            // lblWMIHBClass
            // 
            this.lblWMIHBClass.AutoSize = true;
            this.lblWMIHBClass.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblWMIHBClass.Location = new System.Drawing.Point(8, 10);
            this.lblWMIHBClass.Name = "lblWMIHBClass";
            this.lblWMIHBClass.Size = new System.Drawing.Size(129, 16);
            this.lblWMIHBClass.TabIndex = 4;
            this.lblWMIHBClass.Text = "WMI Class/Instance:";
            // 
            // pnlInputDevsDS
            // 
            this.pnlInputDevsDS.Controls.Add(this.grpIDDSImage);
            this.pnlInputDevsDS.Controls.Add(this.grpIDDSVideo);
            this.pnlInputDevsDS.Controls.Add(this.txtIDDSFileTemplate);
            this.pnlInputDevsDS.Controls.Add(this.lblIDDSFileTemplate);
            this.pnlInputDevsDS.Controls.Add(this.txtIDDSFilePath);
            this.pnlInputDevsDS.Controls.Add(this.lblIDDSFilePath);
            this.pnlInputDevsDS.Location = new System.Drawing.Point(0, 112);
            this.pnlInputDevsDS.Name = "pnlInputDevsDS";
            this.pnlInputDevsDS.Size = new System.Drawing.Size(586, 276);
            this.pnlInputDevsDS.TabIndex = 36;
            this.pnlInputDevsDS.Visible = false;
            // 
            // grpIDDSImage
            // 
            this.grpIDDSImage.Controls.Add(this.numIDDSImgHeight);
            this.grpIDDSImage.Controls.Add(this.lblIDDSImgHeight);
            this.grpIDDSImage.Controls.Add(this.numIDDSImgWidth);
            this.grpIDDSImage.Controls.Add(this.lblIDDSImgWidth);
            this.grpIDDSImage.Controls.Add(this.trkIDDSJpgQuality);
            this.grpIDDSImage.Controls.Add(this.lblIDDSJpgQuality);
            this.grpIDDSImage.Controls.Add(this.ddlIDDSImgFormat);
            this.grpIDDSImage.Controls.Add(this.lblIDDSImgFormat);
            this.grpIDDSImage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpIDDSImage.Location = new System.Drawing.Point(8, 165);
            this.grpIDDSImage.Name = "grpIDDSImage";
            this.grpIDDSImage.Size = new System.Drawing.Size(571, 73);
            this.grpIDDSImage.TabIndex = 35;
            this.grpIDDSImage.TabStop = false;
            this.grpIDDSImage.Text = "Image Settings";
            // 
            // numIDDSImgHeight
            // 
            this.numIDDSImgHeight.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDDSImgHeight.Location = new System.Drawing.Point(316, 47);
            this.numIDDSImgHeight.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDDSImgHeight.Name = "numIDDSImgHeight";
            this.numIDDSImgHeight.Size = new System.Drawing.Size(80, 20);
            this.numIDDSImgHeight.TabIndex = 40;
            // 
            // lblIDDSImgHeight
            // 
            this.lblIDDSImgHeight.AutoSize = true;
            this.lblIDDSImgHeight.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSImgHeight.Location = new System.Drawing.Point(204, 49);
            this.lblIDDSImgHeight.Name = "lblIDDSImgHeight";
            this.lblIDDSImgHeight.Size = new System.Drawing.Size(114, 16);
            this.lblIDDSImgHeight.TabIndex = 39;
            this.lblIDDSImgHeight.Text = "Image Height (px):";
            this.lblIDDSImgHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDDSImgWidth
            // 
            this.numIDDSImgWidth.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDDSImgWidth.Location = new System.Drawing.Point(115, 47);
            this.numIDDSImgWidth.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDDSImgWidth.Name = "numIDDSImgWidth";
            this.numIDDSImgWidth.Size = new System.Drawing.Size(80, 20);
            this.numIDDSImgWidth.TabIndex = 38;
            // 
            // lblIDDSImgWidth
            // 
            this.lblIDDSImgWidth.AutoSize = true;
            this.lblIDDSImgWidth.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSImgWidth.Location = new System.Drawing.Point(6, 49);
            this.lblIDDSImgWidth.Name = "lblIDDSImgWidth";
            this.lblIDDSImgWidth.Size = new System.Drawing.Size(111, 16);
            this.lblIDDSImgWidth.TabIndex = 37;
            this.lblIDDSImgWidth.Text = "Image Width (px):";
            this.lblIDDSImgWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trkIDDSJpgQuality
            // 
            this.trkIDDSJpgQuality.AutoSize = false;
            this.trkIDDSJpgQuality.Location = new System.Drawing.Point(266, 11);
            this.trkIDDSJpgQuality.Maximum = 100;
            this.trkIDDSJpgQuality.Name = "trkIDDSJpgQuality";
            this.trkIDDSJpgQuality.Size = new System.Drawing.Size(141, 34);
            this.trkIDDSJpgQuality.TabIndex = 33;
            this.trkIDDSJpgQuality.TickFrequency = 10;
            this.trkIDDSJpgQuality.ValueChanged += new System.EventHandler(this.trkIDJpgQuality_ValueChanged);
            // 
            // lblIDDSJpgQuality
            // 
            this.lblIDDSJpgQuality.AutoSize = true;
            this.lblIDDSJpgQuality.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSJpgQuality.Location = new System.Drawing.Point(178, 16);
            this.lblIDDSJpgQuality.Name = "lblIDDSJpgQuality";
            this.lblIDDSJpgQuality.Size = new System.Drawing.Size(91, 16);
            this.lblIDDSJpgQuality.TabIndex = 34;
            this.lblIDDSJpgQuality.Text = "JPEG Quality:";
            this.lblIDDSJpgQuality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ddlIDDSImgFormat
            // 
            this.ddlIDDSImgFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlIDDSImgFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ddlIDDSImgFormat.Items.AddRange(new object[] {
            "BMP",
            "GIF",
            "JPG"});
            this.ddlIDDSImgFormat.Location = new System.Drawing.Point(97, 13);
            this.ddlIDDSImgFormat.Name = "ddlIDDSImgFormat";
            this.ddlIDDSImgFormat.Size = new System.Drawing.Size(68, 21);
            this.ddlIDDSImgFormat.TabIndex = 29;
            this.ddlIDDSImgFormat.SelectedIndexChanged += new System.EventHandler(this.ddlIDImgFormat_SelectedIndexChanged);
            // 
            // lblIDDSImgFormat
            // 
            this.lblIDDSImgFormat.AutoSize = true;
            this.lblIDDSImgFormat.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSImgFormat.Location = new System.Drawing.Point(6, 16);
            this.lblIDDSImgFormat.Name = "lblIDDSImgFormat";
            this.lblIDDSImgFormat.Size = new System.Drawing.Size(92, 16);
            this.lblIDDSImgFormat.TabIndex = 32;
            this.lblIDDSImgFormat.Text = "Image Format:";
            this.lblIDDSImgFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpIDDSVideo
            // 
            this.grpIDDSVideo.Controls.Add(this.txtIDDSVideoST);
            this.grpIDDSVideo.Controls.Add(this.lblIDDSVideoST);
            this.grpIDDSVideo.Controls.Add(this.cmbIDDSAudioDev);
            this.grpIDDSVideo.Controls.Add(this.lblIDDSAudioDev);
            this.grpIDDSVideo.Controls.Add(this.numIDDSBrightness);
            this.grpIDDSVideo.Controls.Add(this.lblIDDSBrightness);
            this.grpIDDSVideo.Controls.Add(this.numIDDSVideoHeight);
            this.grpIDDSVideo.Controls.Add(this.lblIDDSVideoHeight);
            this.grpIDDSVideo.Controls.Add(this.numIDDSVideoWidth);
            this.grpIDDSVideo.Controls.Add(this.lblIDDSVideoWidth);
            this.grpIDDSVideo.Controls.Add(this.numIDDSVideoBitrate);
            this.grpIDDSVideo.Controls.Add(this.lblIDDSVideoBitrate);
            this.grpIDDSVideo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpIDDSVideo.Location = new System.Drawing.Point(8, 51);
            this.grpIDDSVideo.Name = "grpIDDSVideo";
            this.grpIDDSVideo.Size = new System.Drawing.Size(571, 113);
            this.grpIDDSVideo.TabIndex = 34;
            this.grpIDDSVideo.TabStop = false;
            this.grpIDDSVideo.Text = "Video Settings";
            // 
            // txtIDDSVideoST
            // 
            this.txtIDDSVideoST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtIDDSVideoST.Location = new System.Drawing.Point(110, 84);
            this.txtIDDSVideoST.Name = "txtIDDSVideoST";
            this.txtIDDSVideoST.Size = new System.Drawing.Size(455, 20);
            this.txtIDDSVideoST.TabIndex = 42;
            // 
            // lblIDDSVideoST
            // 
            this.lblIDDSVideoST.AutoSize = true;
            this.lblIDDSVideoST.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSVideoST.Location = new System.Drawing.Point(7, 86);
            this.lblIDDSVideoST.Name = "lblIDDSVideoST";
            this.lblIDDSVideoST.Size = new System.Drawing.Size(104, 16);
            this.lblIDDSVideoST.TabIndex = 41;
            this.lblIDDSVideoST.Text = "Video Sub Type:";
            this.lblIDDSVideoST.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbIDDSAudioDev
            // 
            this.cmbIDDSAudioDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbIDDSAudioDev.Location = new System.Drawing.Point(131, 60);
            this.cmbIDDSAudioDev.Name = "cmbIDDSAudioDev";
            this.cmbIDDSAudioDev.Size = new System.Drawing.Size(434, 21);
            this.cmbIDDSAudioDev.TabIndex = 40;
            // 
            // lblIDDSAudioDev
            // 
            this.lblIDDSAudioDev.AutoSize = true;
            this.lblIDDSAudioDev.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSAudioDev.Location = new System.Drawing.Point(7, 62);
            this.lblIDDSAudioDev.Name = "lblIDDSAudioDev";
            this.lblIDDSAudioDev.Size = new System.Drawing.Size(125, 16);
            this.lblIDDSAudioDev.TabIndex = 39;
            this.lblIDDSAudioDev.Text = "Audio Device Name:";
            this.lblIDDSAudioDev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDDSBrightness
            // 
            this.numIDDSBrightness.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDDSBrightness.Location = new System.Drawing.Point(277, 14);
            this.numIDDSBrightness.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDDSBrightness.Name = "numIDDSBrightness";
            this.numIDDSBrightness.Size = new System.Drawing.Size(80, 20);
            this.numIDDSBrightness.TabIndex = 38;
            // 
            // lblIDDSBrightness
            // 
            this.lblIDDSBrightness.AutoSize = true;
            this.lblIDDSBrightness.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSBrightness.Location = new System.Drawing.Point(205, 16);
            this.lblIDDSBrightness.Name = "lblIDDSBrightness";
            this.lblIDDSBrightness.Size = new System.Drawing.Size(74, 16);
            this.lblIDDSBrightness.TabIndex = 37;
            this.lblIDDSBrightness.Text = "Brightness:";
            this.lblIDDSBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDDSVideoHeight
            // 
            this.numIDDSVideoHeight.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDDSVideoHeight.Location = new System.Drawing.Point(315, 36);
            this.numIDDSVideoHeight.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDDSVideoHeight.Name = "numIDDSVideoHeight";
            this.numIDDSVideoHeight.Size = new System.Drawing.Size(80, 20);
            this.numIDDSVideoHeight.TabIndex = 36;
            // 
            // lblIDDSVideoHeight
            // 
            this.lblIDDSVideoHeight.AutoSize = true;
            this.lblIDDSVideoHeight.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSVideoHeight.Location = new System.Drawing.Point(205, 38);
            this.lblIDDSVideoHeight.Name = "lblIDDSVideoHeight";
            this.lblIDDSVideoHeight.Size = new System.Drawing.Size(112, 16);
            this.lblIDDSVideoHeight.TabIndex = 35;
            this.lblIDDSVideoHeight.Text = "Video Height (px):";
            this.lblIDDSVideoHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDDSVideoWidth
            // 
            this.numIDDSVideoWidth.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDDSVideoWidth.Location = new System.Drawing.Point(115, 36);
            this.numIDDSVideoWidth.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDDSVideoWidth.Name = "numIDDSVideoWidth";
            this.numIDDSVideoWidth.Size = new System.Drawing.Size(80, 20);
            this.numIDDSVideoWidth.TabIndex = 34;
            // 
            // lblIDDSVideoWidth
            // 
            this.lblIDDSVideoWidth.AutoSize = true;
            this.lblIDDSVideoWidth.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSVideoWidth.Location = new System.Drawing.Point(7, 38);
            this.lblIDDSVideoWidth.Name = "lblIDDSVideoWidth";
            this.lblIDDSVideoWidth.Size = new System.Drawing.Size(109, 16);
            this.lblIDDSVideoWidth.TabIndex = 33;
            this.lblIDDSVideoWidth.Text = "Video Width (px):";
            this.lblIDDSVideoWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDDSVideoBitrate
            // 
            this.numIDDSVideoBitrate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDDSVideoBitrate.Location = new System.Drawing.Point(97, 14);
            this.numIDDSVideoBitrate.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDDSVideoBitrate.Name = "numIDDSVideoBitrate";
            this.numIDDSVideoBitrate.Size = new System.Drawing.Size(98, 20);
            this.numIDDSVideoBitrate.TabIndex = 32;
            this.numIDDSVideoBitrate.ThousandsSeparator = true;
            this.numIDDSVideoBitrate.Value = new decimal(new int[] {
            256000,
            0,
            0,
            0});
            // 
            // lblIDDSVideoBitrate
            // 
            this.lblIDDSVideoBitrate.AutoSize = true;
            this.lblIDDSVideoBitrate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSVideoBitrate.Location = new System.Drawing.Point(6, 16);
            this.lblIDDSVideoBitrate.Name = "lblIDDSVideoBitrate";
            this.lblIDDSVideoBitrate.Size = new System.Drawing.Size(92, 16);
            this.lblIDDSVideoBitrate.TabIndex = 31;
            this.lblIDDSVideoBitrate.Text = "Bit Rate (bps):";
            this.lblIDDSVideoBitrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIDDSFileTemplate
            // 
            this.txtIDDSFileTemplate.Location = new System.Drawing.Point(131, 25);
            this.txtIDDSFileTemplate.Name = "txtIDDSFileTemplate";
            this.txtIDDSFileTemplate.Size = new System.Drawing.Size(447, 20);
            this.txtIDDSFileTemplate.TabIndex = 33;
            this.txtIDDSFileTemplate.TextChanged += new System.EventHandler(this.txtIDFileTemplate_TextChanged);
            // 
            // lblIDDSFileTemplate
            // 
            this.lblIDDSFileTemplate.AutoSize = true;
            this.lblIDDSFileTemplate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSFileTemplate.Location = new System.Drawing.Point(3, 27);
            this.lblIDDSFileTemplate.Name = "lblIDDSFileTemplate";
            this.lblIDDSFileTemplate.Size = new System.Drawing.Size(128, 16);
            this.lblIDDSFileTemplate.TabIndex = 32;
            this.lblIDDSFileTemplate.Text = "File Name Template:";
            this.lblIDDSFileTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIDDSFilePath
            // 
            this.txtIDDSFilePath.Location = new System.Drawing.Point(96, 2);
            this.txtIDDSFilePath.Name = "txtIDDSFilePath";
            this.txtIDDSFilePath.Size = new System.Drawing.Size(482, 20);
            this.txtIDDSFilePath.TabIndex = 31;
            this.txtIDDSFilePath.TextChanged += new System.EventHandler(this.txtIDFilePath_TextChanged);
            // 
            // lblIDDSFilePath
            // 
            this.lblIDDSFilePath.AutoSize = true;
            this.lblIDDSFilePath.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSFilePath.Location = new System.Drawing.Point(3, 4);
            this.lblIDDSFilePath.Name = "lblIDDSFilePath";
            this.lblIDDSFilePath.Size = new System.Drawing.Size(96, 16);
            this.lblIDDSFilePath.TabIndex = 30;
            this.lblIDDSFilePath.Text = "Input Directory:";
            this.lblIDDSFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlInputDevsWIA
            // 
            this.pnlInputDevsWIA.Controls.Add(this.numIDWiaWidth);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaWidth);
            this.pnlInputDevsWIA.Controls.Add(this.numIDWiaHeight);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaHeight);
            this.pnlInputDevsWIA.Controls.Add(this.numIDWiaRes);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaRes);
            this.pnlInputDevsWIA.Controls.Add(this.numIDWiaContrast);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaContrast);
            this.pnlInputDevsWIA.Controls.Add(this.numIDWiaBrightness);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaBrightness);
            this.pnlInputDevsWIA.Controls.Add(this.ddlIDWiaIntent);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaIntent);
            this.pnlInputDevsWIA.Controls.Add(this.trkIDWiaJpgQuality);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaJpgQuality);
            this.pnlInputDevsWIA.Controls.Add(this.ddlIDWiaImgFormat);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaImgFormat);
            this.pnlInputDevsWIA.Controls.Add(this.txtIDWiaFileTemplate);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaFileTemplate);
            this.pnlInputDevsWIA.Controls.Add(this.txtIDWiaFilePath);
            this.pnlInputDevsWIA.Controls.Add(this.lblIDWiaFilePath);
            this.pnlInputDevsWIA.Location = new System.Drawing.Point(0, 0);
            this.pnlInputDevsWIA.Name = "pnlInputDevsWIA";
            this.pnlInputDevsWIA.Size = new System.Drawing.Size(586, 131);
            this.pnlInputDevsWIA.TabIndex = 10003;
            this.pnlInputDevsWIA.Visible = false;
            // 
            // numIDWiaWidth
            // 
            this.numIDWiaWidth.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDWiaWidth.Location = new System.Drawing.Point(51, 103);
            this.numIDWiaWidth.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDWiaWidth.Name = "numIDWiaWidth";
            this.numIDWiaWidth.Size = new System.Drawing.Size(80, 20);
            this.numIDWiaWidth.TabIndex = 53;
            // 
            // lblIDWiaWidth
            // 
            this.lblIDWiaWidth.AutoSize = true;
            this.lblIDWiaWidth.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaWidth.Location = new System.Drawing.Point(5, 105);
            this.lblIDWiaWidth.Name = "lblIDWiaWidth";
            this.lblIDWiaWidth.Size = new System.Drawing.Size(46, 16);
            this.lblIDWiaWidth.TabIndex = 52;
            this.lblIDWiaWidth.Text = "Width:";
            this.lblIDWiaWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDWiaHeight
            // 
            this.numIDWiaHeight.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDWiaHeight.Location = new System.Drawing.Point(189, 103);
            this.numIDWiaHeight.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDWiaHeight.Name = "numIDWiaHeight";
            this.numIDWiaHeight.Size = new System.Drawing.Size(80, 20);
            this.numIDWiaHeight.TabIndex = 51;
            // 
            // lblIDWiaHeight
            // 
            this.lblIDWiaHeight.AutoSize = true;
            this.lblIDWiaHeight.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaHeight.Location = new System.Drawing.Point(140, 105);
            this.lblIDWiaHeight.Name = "lblIDWiaHeight";
            this.lblIDWiaHeight.Size = new System.Drawing.Size(49, 16);
            this.lblIDWiaHeight.TabIndex = 50;
            this.lblIDWiaHeight.Text = "Height:";
            this.lblIDWiaHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDWiaRes
            // 
            this.numIDWiaRes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDWiaRes.Location = new System.Drawing.Point(404, 80);
            this.numIDWiaRes.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numIDWiaRes.Name = "numIDWiaRes";
            this.numIDWiaRes.Size = new System.Drawing.Size(80, 20);
            this.numIDWiaRes.TabIndex = 49;
            // 
            // lblIDWiaRes
            // 
            this.lblIDWiaRes.AutoSize = true;
            this.lblIDWiaRes.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaRes.Location = new System.Drawing.Point(331, 82);
            this.lblIDWiaRes.Name = "lblIDWiaRes";
            this.lblIDWiaRes.Size = new System.Drawing.Size(73, 16);
            this.lblIDWiaRes.TabIndex = 48;
            this.lblIDWiaRes.Text = "Resolution:";
            this.lblIDWiaRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDWiaContrast
            // 
            this.numIDWiaContrast.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDWiaContrast.Location = new System.Drawing.Point(236, 80);
            this.numIDWiaContrast.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numIDWiaContrast.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numIDWiaContrast.Name = "numIDWiaContrast";
            this.numIDWiaContrast.Size = new System.Drawing.Size(80, 20);
            this.numIDWiaContrast.TabIndex = 47;
            // 
            // lblIDWiaContrast
            // 
            this.lblIDWiaContrast.AutoSize = true;
            this.lblIDWiaContrast.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaContrast.Location = new System.Drawing.Point(175, 82);
            this.lblIDWiaContrast.Name = "lblIDWiaContrast";
            this.lblIDWiaContrast.Size = new System.Drawing.Size(61, 16);
            this.lblIDWiaContrast.TabIndex = 46;
            this.lblIDWiaContrast.Text = "Contrast:";
            this.lblIDWiaContrast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIDWiaBrightness
            // 
            this.numIDWiaBrightness.AutoSize = true;
            this.numIDWiaBrightness.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numIDWiaBrightness.Location = new System.Drawing.Point(77, 80);
            this.numIDWiaBrightness.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numIDWiaBrightness.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numIDWiaBrightness.Name = "numIDWiaBrightness";
            this.numIDWiaBrightness.Size = new System.Drawing.Size(80, 20);
            this.numIDWiaBrightness.TabIndex = 45;
            // 
            // lblIDWiaBrightness
            // 
            this.lblIDWiaBrightness.AutoSize = true;
            this.lblIDWiaBrightness.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaBrightness.Location = new System.Drawing.Point(5, 82);
            this.lblIDWiaBrightness.Name = "lblIDWiaBrightness";
            this.lblIDWiaBrightness.Size = new System.Drawing.Size(74, 16);
            this.lblIDWiaBrightness.TabIndex = 44;
            this.lblIDWiaBrightness.Text = "Brightness:";
            this.lblIDWiaBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ddlIDWiaIntent
            // 
            this.ddlIDWiaIntent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlIDWiaIntent.Items.AddRange(new object[] {
            "Unknown",
            "Color",
            "Grayscale",
            "Text"});
            this.ddlIDWiaIntent.Location = new System.Drawing.Point(82, 50);
            this.ddlIDWiaIntent.Name = "ddlIDWiaIntent";
            this.ddlIDWiaIntent.Size = new System.Drawing.Size(98, 21);
            this.ddlIDWiaIntent.TabIndex = 42;
            // 
            // lblIDWiaIntent
            // 
            this.lblIDWiaIntent.AutoSize = true;
            this.lblIDWiaIntent.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaIntent.Location = new System.Drawing.Point(4, 52);
            this.lblIDWiaIntent.Name = "lblIDWiaIntent";
            this.lblIDWiaIntent.Size = new System.Drawing.Size(78, 16);
            this.lblIDWiaIntent.TabIndex = 43;
            this.lblIDWiaIntent.Text = "Scan Intent:";
            this.lblIDWiaIntent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trkIDWiaJpgQuality
            // 
            this.trkIDWiaJpgQuality.AutoSize = false;
            this.trkIDWiaJpgQuality.Location = new System.Drawing.Point(438, 47);
            this.trkIDWiaJpgQuality.Maximum = 100;
            this.trkIDWiaJpgQuality.Name = "trkIDWiaJpgQuality";
            this.trkIDWiaJpgQuality.Size = new System.Drawing.Size(141, 31);
            this.trkIDWiaJpgQuality.TabIndex = 40;
            this.trkIDWiaJpgQuality.TickFrequency = 10;
            this.trkIDWiaJpgQuality.ValueChanged += new System.EventHandler(this.trkIDJpgQuality_ValueChanged);
            // 
            // lblIDWiaJpgQuality
            // 
            this.lblIDWiaJpgQuality.AutoSize = true;
            this.lblIDWiaJpgQuality.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaJpgQuality.Location = new System.Drawing.Point(350, 52);
            this.lblIDWiaJpgQuality.Name = "lblIDWiaJpgQuality";
            this.lblIDWiaJpgQuality.Size = new System.Drawing.Size(91, 16);
            this.lblIDWiaJpgQuality.TabIndex = 41;
            this.lblIDWiaJpgQuality.Text = "JPEG Quality:";
            this.lblIDWiaJpgQuality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ddlIDWiaImgFormat
            // 
            this.ddlIDWiaImgFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlIDWiaImgFormat.Items.AddRange(new object[] {
            "BMP",
            "GIF",
            "JPG"});
            this.ddlIDWiaImgFormat.Location = new System.Drawing.Point(275, 50);
            this.ddlIDWiaImgFormat.Name = "ddlIDWiaImgFormat";
            this.ddlIDWiaImgFormat.Size = new System.Drawing.Size(68, 21);
            this.ddlIDWiaImgFormat.TabIndex = 38;
            this.ddlIDWiaImgFormat.SelectedIndexChanged += new System.EventHandler(this.ddlIDImgFormat_SelectedIndexChanged);
            // 
            // lblIDWiaImgFormat
            // 
            this.lblIDWiaImgFormat.AutoSize = true;
            this.lblIDWiaImgFormat.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaImgFormat.Location = new System.Drawing.Point(184, 52);
            this.lblIDWiaImgFormat.Name = "lblIDWiaImgFormat";
            this.lblIDWiaImgFormat.Size = new System.Drawing.Size(92, 16);
            this.lblIDWiaImgFormat.TabIndex = 39;
            this.lblIDWiaImgFormat.Text = "Image Format:";
            this.lblIDWiaImgFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIDWiaFileTemplate
            // 
            this.txtIDWiaFileTemplate.Location = new System.Drawing.Point(131, 25);
            this.txtIDWiaFileTemplate.Name = "txtIDWiaFileTemplate";
            this.txtIDWiaFileTemplate.Size = new System.Drawing.Size(447, 20);
            this.txtIDWiaFileTemplate.TabIndex = 37;
            this.txtIDWiaFileTemplate.TextChanged += new System.EventHandler(this.txtIDFileTemplate_TextChanged);
            // 
            // lblIDWiaFileTemplate
            // 
            this.lblIDWiaFileTemplate.AutoSize = true;
            this.lblIDWiaFileTemplate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaFileTemplate.Location = new System.Drawing.Point(3, 27);
            this.lblIDWiaFileTemplate.Name = "lblIDWiaFileTemplate";
            this.lblIDWiaFileTemplate.Size = new System.Drawing.Size(128, 16);
            this.lblIDWiaFileTemplate.TabIndex = 36;
            this.lblIDWiaFileTemplate.Text = "File Name Template:";
            this.lblIDWiaFileTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIDWiaFilePath
            // 
            this.txtIDWiaFilePath.Location = new System.Drawing.Point(96, 2);
            this.txtIDWiaFilePath.Name = "txtIDWiaFilePath";
            this.txtIDWiaFilePath.Size = new System.Drawing.Size(482, 20);
            this.txtIDWiaFilePath.TabIndex = 35;
            this.txtIDWiaFilePath.TextChanged += new System.EventHandler(this.txtIDFilePath_TextChanged);
            // 
            // lblIDWiaFilePath
            // 
            this.lblIDWiaFilePath.AutoSize = true;
            this.lblIDWiaFilePath.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDWiaFilePath.Location = new System.Drawing.Point(3, 4);
            this.lblIDWiaFilePath.Name = "lblIDWiaFilePath";
            this.lblIDWiaFilePath.Size = new System.Drawing.Size(96, 16);
            this.lblIDWiaFilePath.TabIndex = 34;
            this.lblIDWiaFilePath.Text = "Input Directory:";
            this.lblIDWiaFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMDWatchportH
            // 
            this.pnlMDWatchportH.Controls.Add(this.grpMDWatchportH);
            this.pnlMDWatchportH.Location = new System.Drawing.Point(0, 90);
            this.pnlMDWatchportH.Name = "pnlMDWatchportH";
            this.pnlMDWatchportH.Size = new System.Drawing.Size(478, 96);
            this.pnlMDWatchportH.TabIndex = 10004;
            this.pnlMDWatchportH.Visible = false;
            // 
            // grpMDWatchportH
            // 
            this.grpMDWatchportH.Controls.Add(this.numMDWPHTempMax);
            this.grpMDWatchportH.Controls.Add(this.lblMDWPHTempMax);
            this.grpMDWatchportH.Controls.Add(this.numMDWPHTempMin);
            this.grpMDWatchportH.Controls.Add(this.lblMDWPHTempMin);
            this.grpMDWatchportH.Controls.Add(this.numMDWPHHumidityMax);
            this.grpMDWatchportH.Controls.Add(this.lblMDWPHHumidityMax);
            this.grpMDWatchportH.Controls.Add(this.numMDWPHHumidityMin);
            this.grpMDWatchportH.Controls.Add(this.lblMDWPHHumidityMin);
            this.grpMDWatchportH.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpMDWatchportH.Location = new System.Drawing.Point(8, 0);
            this.grpMDWatchportH.Name = "grpMDWatchportH";
            this.grpMDWatchportH.Size = new System.Drawing.Size(464, 62);
            this.grpMDWatchportH.TabIndex = 0;
            this.grpMDWatchportH.TabStop = false;
            this.grpMDWatchportH.Text = "Watchport/H Settings";
            // 
            // numMDWPHTempMax
            // 
            this.numMDWPHTempMax.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numMDWPHTempMax.Location = new System.Drawing.Point(367, 37);
            this.numMDWPHTempMax.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numMDWPHTempMax.Name = "numMDWPHTempMax";
            this.numMDWPHTempMax.Size = new System.Drawing.Size(80, 20);
            this.numMDWPHTempMax.TabIndex = 42;
            // 
            // lblMDWPHTempMax
            // 
            this.lblMDWPHTempMax.AutoSize = true;
            this.lblMDWPHTempMax.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblMDWPHTempMax.Location = new System.Drawing.Point(229, 39);
            this.lblMDWPHTempMax.Name = "lblMDWPHTempMax";
            this.lblMDWPHTempMax.Size = new System.Drawing.Size(138, 16);
            this.lblMDWPHTempMax.TabIndex = 41;
            this.lblMDWPHTempMax.Text = "Temperature Max (°F):";
            this.lblMDWPHTempMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numMDWPHTempMin
            // 
            this.numMDWPHTempMin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numMDWPHTempMin.Location = new System.Drawing.Point(367, 15);
            this.numMDWPHTempMin.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numMDWPHTempMin.Name = "numMDWPHTempMin";
            this.numMDWPHTempMin.Size = new System.Drawing.Size(80, 20);
            this.numMDWPHTempMin.TabIndex = 40;
            // 
            // lblMDWPHTempMin
            // 
            this.lblMDWPHTempMin.AutoSize = true;
            this.lblMDWPHTempMin.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblMDWPHTempMin.Location = new System.Drawing.Point(233, 17);
            this.lblMDWPHTempMin.Name = "lblMDWPHTempMin";
            this.lblMDWPHTempMin.Size = new System.Drawing.Size(134, 16);
            this.lblMDWPHTempMin.TabIndex = 39;
            this.lblMDWPHTempMin.Text = "Temperature Min (°F):";
            this.lblMDWPHTempMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numMDWPHHumidityMax
            // 
            this.numMDWPHHumidityMax.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numMDWPHHumidityMax.Location = new System.Drawing.Point(124, 37);
            this.numMDWPHHumidityMax.Name = "numMDWPHHumidityMax";
            this.numMDWPHHumidityMax.Size = new System.Drawing.Size(80, 20);
            this.numMDWPHHumidityMax.TabIndex = 38;
            // 
            // lblMDWPHHumidityMax
            // 
            this.lblMDWPHHumidityMax.AutoSize = true;
            this.lblMDWPHHumidityMax.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblMDWPHHumidityMax.Location = new System.Drawing.Point(8, 39);
            this.lblMDWPHHumidityMax.Name = "lblMDWPHHumidityMax";
            this.lblMDWPHHumidityMax.Size = new System.Drawing.Size(116, 16);
            this.lblMDWPHHumidityMax.TabIndex = 37;
            this.lblMDWPHHumidityMax.Text = "Humidity Max (%):";
            this.lblMDWPHHumidityMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numMDWPHHumidityMin
            // 
            this.numMDWPHHumidityMin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numMDWPHHumidityMin.Location = new System.Drawing.Point(124, 15);
            this.numMDWPHHumidityMin.Name = "numMDWPHHumidityMin";
            this.numMDWPHHumidityMin.Size = new System.Drawing.Size(80, 20);
            this.numMDWPHHumidityMin.TabIndex = 36;
            // 
            // lblMDWPHHumidityMin
            // 
            this.lblMDWPHHumidityMin.AutoSize = true;
            this.lblMDWPHHumidityMin.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblMDWPHHumidityMin.Location = new System.Drawing.Point(12, 17);
            this.lblMDWPHHumidityMin.Name = "lblMDWPHHumidityMin";
            this.lblMDWPHHumidityMin.Size = new System.Drawing.Size(112, 16);
            this.lblMDWPHHumidityMin.TabIndex = 35;
            this.lblMDWPHHumidityMin.Text = "Humidity Min (%):";
            this.lblMDWPHHumidityMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMonList
            // 
            this.pnlMonList.Controls.Add(this.ddlSMLLockStep);
            this.pnlMonList.Controls.Add(this.numSMLPageDelay);
            this.pnlMonList.Controls.Add(this.lblSMLPageDelay);
            this.pnlMonList.Controls.Add(this.lblSMLLockStep);
            this.pnlMonList.Controls.Add(this.clvSMLUrlList);
            this.pnlMonList.Location = new System.Drawing.Point(0, 0);
            this.pnlMonList.Name = "pnlMonList";
            this.pnlMonList.Size = new System.Drawing.Size(516, 271);
            this.pnlMonList.TabIndex = 10005;
            this.pnlMonList.Visible = false;
            // 
            // ddlSMLLockStep
            // 
            this.ddlSMLLockStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSMLLockStep.Font = new System.Drawing.Font("Arial", 9F);
            this.ddlSMLLockStep.FormattingEnabled = true;
            this.ddlSMLLockStep.Location = new System.Drawing.Point(105, 2);
            this.ddlSMLLockStep.Name = "ddlSMLLockStep";
            this.ddlSMLLockStep.Size = new System.Drawing.Size(65, 23);
            this.ddlSMLLockStep.TabIndex = 43;
            this.ddlSMLLockStep.SelectedIndexChanged += new System.EventHandler(this.ddlSMLLockStep_SelectedIndexChanged);
            // 
            // numSMLPageDelay
            // 
            this.numSMLPageDelay.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numSMLPageDelay.Location = new System.Drawing.Point(348, 3);
            this.numSMLPageDelay.Maximum = new decimal(new int[] {
            28800,
            0,
            0,
            0});
            this.numSMLPageDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSMLPageDelay.Name = "numSMLPageDelay";
            this.numSMLPageDelay.Size = new System.Drawing.Size(80, 20);
            this.numSMLPageDelay.TabIndex = 41;
            this.numSMLPageDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // lblSMLPageDelay
            // 
            this.lblSMLPageDelay.AutoSize = true;
            this.lblSMLPageDelay.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSMLPageDelay.Location = new System.Drawing.Point(176, 5);
            this.lblSMLPageDelay.Name = "lblSMLPageDelay";
            this.lblSMLPageDelay.Size = new System.Drawing.Size(171, 16);
            this.lblSMLPageDelay.TabIndex = 42;
            this.lblSMLPageDelay.Text = "Screen Change Delay (sec):";
            this.lblSMLPageDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSMLLockStep
            // 
            this.lblSMLLockStep.AutoSize = true;
            this.lblSMLLockStep.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSMLLockStep.Location = new System.Drawing.Point(5, 5);
            this.lblSMLLockStep.Name = "lblSMLLockStep";
            this.lblSMLLockStep.Size = new System.Drawing.Size(100, 16);
            this.lblSMLLockStep.TabIndex = 40;
            this.lblSMLLockStep.Text = "Lock to Screen:";
            this.lblSMLLockStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clvSMLUrlList
            // 
            this.clvSMLUrlList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clvSMLUrlList.ListType = KW_ConfigTools.KWListType.SecondMonitorURL;
            this.clvSMLUrlList.Location = new System.Drawing.Point(6, 28);
            this.clvSMLUrlList.MaximumSize = new System.Drawing.Size(658, 493);
            this.clvSMLUrlList.MinimumSize = new System.Drawing.Size(453, 145);
            this.clvSMLUrlList.Name = "clvSMLUrlList";
            this.clvSMLUrlList.Size = new System.Drawing.Size(504, 239);
            this.clvSMLUrlList.TabIndex = 0;
            // 
            // pnlInputDevsTechnik
            // 
            this.pnlInputDevsTechnik.Controls.Add(this.numID_Technik_BillVal);
            this.pnlInputDevsTechnik.Controls.Add(this.lblID_Technik_BillVal);
            this.pnlInputDevsTechnik.Controls.Add(this.numID_Technik_ColCount);
            this.pnlInputDevsTechnik.Controls.Add(this.lblID_Technik_ColCount);
            this.pnlInputDevsTechnik.Location = new System.Drawing.Point(0, 112);
            this.pnlInputDevsTechnik.Name = "pnlInputDevsTechnik";
            this.pnlInputDevsTechnik.Size = new System.Drawing.Size(586, 24);
            this.pnlInputDevsTechnik.TabIndex = 10006;
            this.pnlInputDevsTechnik.Visible = false;
            // 
            // numID_Technik_BillVal
            // 
            this.numID_Technik_BillVal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numID_Technik_BillVal.Location = new System.Drawing.Point(213, 2);
            this.numID_Technik_BillVal.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numID_Technik_BillVal.Name = "numID_Technik_BillVal";
            this.numID_Technik_BillVal.Size = new System.Drawing.Size(80, 20);
            this.numID_Technik_BillVal.TabIndex = 41;
            // 
            // lblID_Technik_BillVal
            // 
            this.lblID_Technik_BillVal.AutoSize = true;
            this.lblID_Technik_BillVal.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblID_Technik_BillVal.Location = new System.Drawing.Point(146, 4);
            this.lblID_Technik_BillVal.Name = "lblID_Technik_BillVal";
            this.lblID_Technik_BillVal.Size = new System.Drawing.Size(67, 16);
            this.lblID_Technik_BillVal.TabIndex = 40;
            this.lblID_Technik_BillVal.Text = "Bill Value:";
            this.lblID_Technik_BillVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlOutputDevs
            // 
            this.pnlOutputDevs.Controls.Add(this.lblODSubType_Val);
            this.pnlOutputDevs.Controls.Add(this.ddlODSubType);
            this.pnlOutputDevs.Controls.Add(this.cmbODName);
            this.pnlOutputDevs.Controls.Add(this.lblODName);
            this.pnlOutputDevs.Controls.Add(this.txtODCOMPort);
            this.pnlOutputDevs.Controls.Add(this.lblODCOMPort);
            this.pnlOutputDevs.Controls.Add(this.lblODType_Val);
            this.pnlOutputDevs.Controls.Add(this.ddlODType);
            this.pnlOutputDevs.Controls.Add(this.lblODType);
            this.pnlOutputDevs.Location = new System.Drawing.Point(3, 154);
            this.pnlOutputDevs.Name = "pnlOutputDevs";
            this.pnlOutputDevs.Size = new System.Drawing.Size(475, 82);
            this.pnlOutputDevs.TabIndex = 10007;
            this.pnlOutputDevs.Visible = false;
            // 
            // lblODSubType_Val
            // 
            this.lblODSubType_Val.Location = new System.Drawing.Point(468, 5);
            this.lblODSubType_Val.Name = "lblODSubType_Val";
            this.lblODSubType_Val.Size = new System.Drawing.Size(8, 16);
            this.lblODSubType_Val.TabIndex = 35;
            this.lblODSubType_Val.Text = "0";
            this.lblODSubType_Val.Visible = false;
            this.lblODSubType_Val.TextChanged += new System.EventHandler(this.lblODSubType_Val_TextChanged);
            // 
            // ddlODSubType
            // 
            this.ddlODSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlODSubType.Items.AddRange(new object[] {
            "Symbol SSI Barcode Scanner",
            "OPOS Barcode Scanner",
            "Magtek Intellistripe Reader",
            "ID Tech Card Reader",
            "RF IDeas Proximity Card Reader",
            "Semtek Serial Card Reader",
            "Semtek USB HID Card Reader"});
            this.ddlODSubType.Location = new System.Drawing.Point(356, 5);
            this.ddlODSubType.Name = "ddlODSubType";
            this.ddlODSubType.Size = new System.Drawing.Size(112, 21);
            this.ddlODSubType.TabIndex = 21;
            this.ddlODSubType.Visible = false;
            this.ddlODSubType.SelectedIndexChanged += new System.EventHandler(this.ddlODSubType_SelectedIndexChanged);
            // 
            // cmbODName
            // 
            this.cmbODName.Location = new System.Drawing.Point(99, 29);
            this.cmbODName.Name = "cmbODName";
            this.cmbODName.Size = new System.Drawing.Size(255, 21);
            this.cmbODName.TabIndex = 22;
            // 
            // lblODName
            // 
            this.lblODName.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblODName.Location = new System.Drawing.Point(8, 29);
            this.lblODName.Name = "lblODName";
            this.lblODName.Size = new System.Drawing.Size(93, 24);
            this.lblODName.TabIndex = 32;
            this.lblODName.Text = "Device Name:";
            this.lblODName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtODCOMPort
            // 
            this.txtODCOMPort.Location = new System.Drawing.Point(428, 28);
            this.txtODCOMPort.Name = "txtODCOMPort";
            this.txtODCOMPort.Size = new System.Drawing.Size(40, 20);
            this.txtODCOMPort.TabIndex = 23;
            // 
            // lblODCOMPort
            // 
            this.lblODCOMPort.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblODCOMPort.Location = new System.Drawing.Point(356, 26);
            this.lblODCOMPort.Name = "lblODCOMPort";
            this.lblODCOMPort.Size = new System.Drawing.Size(72, 24);
            this.lblODCOMPort.TabIndex = 31;
            this.lblODCOMPort.Text = "COM Port:";
            this.lblODCOMPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblODType_Val
            // 
            this.lblODType_Val.Location = new System.Drawing.Point(356, 5);
            this.lblODType_Val.Name = "lblODType_Val";
            this.lblODType_Val.Size = new System.Drawing.Size(8, 16);
            this.lblODType_Val.TabIndex = 30;
            this.lblODType_Val.Text = "1";
            this.lblODType_Val.Visible = false;
            this.lblODType_Val.TextChanged += new System.EventHandler(this.lblODType_Val_TextChanged);
            // 
            // ddlODType
            // 
            this.ddlODType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlODType.Location = new System.Drawing.Point(99, 5);
            this.ddlODType.Name = "ddlODType";
            this.ddlODType.Size = new System.Drawing.Size(255, 21);
            this.ddlODType.TabIndex = 20;
            this.ddlODType.SelectedIndexChanged += new System.EventHandler(this.ddlODType_SelectedIndexChanged);
            // 
            // lblODType
            // 
            this.lblODType.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblODType.Location = new System.Drawing.Point(8, 5);
            this.lblODType.Name = "lblODType";
            this.lblODType.Size = new System.Drawing.Size(98, 24);
            this.lblODType.TabIndex = 29;
            this.lblODType.Text = "Output Device:";
            this.lblODType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSipCodec
            // 
            this.pnlSipCodec.Controls.Add(this.lblSCName);
            this.pnlSipCodec.Controls.Add(this.cmbSCName);
            this.pnlSipCodec.Location = new System.Drawing.Point(-4, 316);
            this.pnlSipCodec.Name = "pnlSipCodec";
            this.pnlSipCodec.Size = new System.Drawing.Size(361, 34);
            this.pnlSipCodec.TabIndex = 10008;
            this.pnlSipCodec.Visible = false;
            // 
            // cmbSCName
            // 
            this.cmbSCName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSCName.FormattingEnabled = true;
            this.cmbSCName.Location = new System.Drawing.Point(99, 7);
            this.cmbSCName.Name = "cmbSCName";
            this.cmbSCName.Size = new System.Drawing.Size(121, 21);
            this.cmbSCName.TabIndex = 0;
            // 
            // lblSCName
            // 
            this.lblSCName.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSCName.Location = new System.Drawing.Point(8, 5);
            this.lblSCName.Name = "lblSCName";
            this.lblSCName.Size = new System.Drawing.Size(91, 24);
            this.lblSCName.TabIndex = 30;
            this.lblSCName.Text = "Codec Name:";
            this.lblSCName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlEventLogFilter
            // 
            this.pnlEventLogFilter.Controls.Add(this.txtELF_Msg);
            this.pnlEventLogFilter.Controls.Add(this.ddlELF_Type);
            this.pnlEventLogFilter.Controls.Add(this.txtELF_Src);
            this.pnlEventLogFilter.Controls.Add(this.lblELF_Msg);
            this.pnlEventLogFilter.Controls.Add(this.lblELF_Src);
            this.pnlEventLogFilter.Controls.Add(this.lblELF_Type);
            this.pnlEventLogFilter.Location = new System.Drawing.Point(10, 213);
            this.pnlEventLogFilter.Name = "pnlEventLogFilter";
            this.pnlEventLogFilter.Size = new System.Drawing.Size(475, 172);
            this.pnlEventLogFilter.TabIndex = 10009;
            this.pnlEventLogFilter.Visible = false;
            // 
            // lblELF_Type
            // 
            this.lblELF_Type.AutoSize = true;
            this.lblELF_Type.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblELF_Type.Location = new System.Drawing.Point(3, 4);
            this.lblELF_Type.Name = "lblELF_Type";
            this.lblELF_Type.Size = new System.Drawing.Size(97, 16);
            this.lblELF_Type.TabIndex = 30;
            this.lblELF_Type.Text = "Log Type Filter:";
            this.lblELF_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblELF_Src
            // 
            this.lblELF_Src.AutoSize = true;
            this.lblELF_Src.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblELF_Src.Location = new System.Drawing.Point(3, 53);
            this.lblELF_Src.Name = "lblELF_Src";
            this.lblELF_Src.Size = new System.Drawing.Size(127, 16);
            this.lblELF_Src.TabIndex = 31;
            this.lblELF_Src.Text = "Source Filter Regex:";
            this.lblELF_Src.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblELF_Msg
            // 
            this.lblELF_Msg.AutoSize = true;
            this.lblELF_Msg.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblELF_Msg.Location = new System.Drawing.Point(3, 98);
            this.lblELF_Msg.Name = "lblELF_Msg";
            this.lblELF_Msg.Size = new System.Drawing.Size(139, 16);
            this.lblELF_Msg.TabIndex = 32;
            this.lblELF_Msg.Text = "Message Filter Regex:";
            this.lblELF_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtELF_Src
            // 
            this.txtELF_Src.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtELF_Src.Location = new System.Drawing.Point(3, 72);
            this.txtELF_Src.Name = "txtELF_Src";
            this.txtELF_Src.Size = new System.Drawing.Size(434, 20);
            this.txtELF_Src.TabIndex = 41;
            // 
            // ddlELF_Type
            // 
            this.ddlELF_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlELF_Type.FormattingEnabled = true;
            this.ddlELF_Type.Location = new System.Drawing.Point(3, 23);
            this.ddlELF_Type.Name = "ddlELF_Type";
            this.ddlELF_Type.Size = new System.Drawing.Size(121, 21);
            this.ddlELF_Type.TabIndex = 42;
            // 
            // txtELF_Msg
            // 
            this.txtELF_Msg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtELF_Msg.Location = new System.Drawing.Point(3, 118);
            this.txtELF_Msg.Name = "txtELF_Msg";
            this.txtELF_Msg.Size = new System.Drawing.Size(434, 20);
            this.txtELF_Msg.TabIndex = 43;
            // 
            // pnlIDDSTV
            // 
            this.pnlIDDSTV.Controls.Add(this.cmbIDDSTVAudioOut);
            this.pnlIDDSTV.Controls.Add(this.lblIDDSTVAudioOut);
            this.pnlIDDSTV.Location = new System.Drawing.Point(0, 112);
            this.pnlIDDSTV.Name = "pnlIDDSTV";
            this.pnlIDDSTV.Size = new System.Drawing.Size(586, 24);
            this.pnlIDDSTV.TabIndex = 10010;
            this.pnlIDDSTV.Visible = false;
            // 
            // lblIDDSTVAudioOut
            // 
            this.lblIDDSTVAudioOut.AutoSize = true;
            this.lblIDDSTVAudioOut.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblIDDSTVAudioOut.Location = new System.Drawing.Point(3, 4);
            this.lblIDDSTVAudioOut.Name = "lblIDDSTVAudioOut";
            this.lblIDDSTVAudioOut.Size = new System.Drawing.Size(112, 16);
            this.lblIDDSTVAudioOut.TabIndex = 37;
            this.lblIDDSTVAudioOut.Text = "Audio Out Device:";
            this.lblIDDSTVAudioOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbIDDSTVAudioOut
            // 
            this.cmbIDDSTVAudioOut.Location = new System.Drawing.Point(115, 2);
            this.cmbIDDSTVAudioOut.Name = "cmbIDDSTVAudioOut";
            this.cmbIDDSTVAudioOut.Size = new System.Drawing.Size(268, 21);
            this.cmbIDDSTVAudioOut.TabIndex = 38;
            // 
            // chkSecondMonUseCustomTO
            // 
            this.chkSecondMonUseCustomTO.Checked = true;
            this.chkSecondMonUseCustomTO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSecondMonUseCustomTO.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkSecondMonUseCustomTO.Location = new System.Drawing.Point(8, 31);
            this.chkSecondMonUseCustomTO.Name = "chkSecondMonUseCustomTO";
            this.chkSecondMonUseCustomTO.Size = new System.Drawing.Size(162, 26);
            this.chkSecondMonUseCustomTO.TabIndex = 2;
            this.chkSecondMonUseCustomTO.Text = "Use Default Timeout";
            this.chkSecondMonUseCustomTO.CheckedChanged += new System.EventHandler(this.chkSecondMonUseCustomTO_CheckedChanged);
            // 
            // numSecondMonCustomTO
            // 
            this.numSecondMonCustomTO.Enabled = false;
            this.numSecondMonCustomTO.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numSecondMonCustomTO.Location = new System.Drawing.Point(286, 34);
            this.numSecondMonCustomTO.Maximum = new decimal(new int[] {
            28800,
            0,
            0,
            0});
            this.numSecondMonCustomTO.Name = "numSecondMonCustomTO";
            this.numSecondMonCustomTO.Size = new System.Drawing.Size(79, 20);
            this.numSecondMonCustomTO.TabIndex = 3;
            this.numSecondMonCustomTO.Tag = "15";
            // 
            // lblSecondMonCustomTO
            // 
            this.lblSecondMonCustomTO.AutoSize = true;
            this.lblSecondMonCustomTO.Enabled = false;
            this.lblSecondMonCustomTO.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblSecondMonCustomTO.Location = new System.Drawing.Point(174, 36);
            this.lblSecondMonCustomTO.Name = "lblSecondMonCustomTO";
            this.lblSecondMonCustomTO.Size = new System.Drawing.Size(107, 16);
            this.lblSecondMonCustomTO.TabIndex = 7;
            this.lblSecondMonCustomTO.Text = "Custom Timeout:";
            // 
            // FormListAdd
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 420);
            this.Controls.Add(this.pnlIDDSTV);
            this.Controls.Add(this.pnlEventLogFilter);
            this.Controls.Add(this.pnlSipCodec);
            this.Controls.Add(this.pnlOutputDevs);
            this.Controls.Add(this.pnlInputDevsTechnik);
            this.Controls.Add(this.pnlInputDevs);
            this.Controls.Add(this.pnlDotNetAssm);
            this.Controls.Add(this.pnlInputDevsWIA);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlInputDevsDS);
            this.Controls.Add(this.pnlWMIHB);
            this.Controls.Add(this.pnlPhone);
            this.Controls.Add(this.pnlDialogChild);
            this.Controls.Add(this.pnlDialogBlocking);
            this.Controls.Add(this.pnlSecondMon);
            this.Controls.Add(this.pnlSessionEnd);
            this.Controls.Add(this.pnlCustomTimeouts);
            this.Controls.Add(this.pnlAttract);
            this.Controls.Add(this.pnlMonList);
            this.Controls.Add(this.pnlMDWatchportH);
            this.Controls.Add(this.pnlMonitoredDevs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormListAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$text$";
            this.Load += new System.EventHandler(this.FormListAdd_Load);
            this.pnlAttract.ResumeLayout(false);
            this.pnlAttract.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAttractTimeout)).EndInit();
            this.pnlCustomTimeouts.ResumeLayout(false);
            this.pnlCustomTimeouts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCustomTimeout_Timeout)).EndInit();
            this.pnlSessionEnd.ResumeLayout(false);
            this.pnlSessionEnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSEPort)).EndInit();
            this.pnlSecondMon.ResumeLayout(false);
            this.pnlSecondMon.PerformLayout();
            this.pnlPhone.ResumeLayout(false);
            this.pnlPhone.PerformLayout();
            this.pnlMonitoredDevs.ResumeLayout(false);
            this.pnlMonitoredDevs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRMQueueLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRMDev_SubType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRMPoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRMPort)).EndInit();
            this.pnlInputDevs.ResumeLayout(false);
            this.pnlInputDevs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numID_Technik_ColCount)).EndInit();
            this.pnlDialogBlocking.ResumeLayout(false);
            this.pnlDialogBlocking.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDBID)).EndInit();
            this.pnlDialogChild.ResumeLayout(false);
            this.pnlDialogChild.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDBCId)).EndInit();
            this.pnlDotNetAssm.ResumeLayout(false);
            this.pnlDotNetAssm.PerformLayout();
            this.pnlWMIHB.ResumeLayout(false);
            this.pnlWMIHB.PerformLayout();
            this.pnlInputDevsDS.ResumeLayout(false);
            this.pnlInputDevsDS.PerformLayout();
            this.grpIDDSImage.ResumeLayout(false);
            this.grpIDDSImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSImgHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSImgWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkIDDSJpgQuality)).EndInit();
            this.grpIDDSVideo.ResumeLayout(false);
            this.grpIDDSVideo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSVideoHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSVideoWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDDSVideoBitrate)).EndInit();
            this.pnlInputDevsWIA.ResumeLayout(false);
            this.pnlInputDevsWIA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDWiaBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkIDWiaJpgQuality)).EndInit();
            this.pnlMDWatchportH.ResumeLayout(false);
            this.grpMDWatchportH.ResumeLayout(false);
            this.grpMDWatchportH.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHTempMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHTempMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHHumidityMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMDWPHHumidityMin)).EndInit();
            this.pnlMonList.ResumeLayout(false);
            this.pnlMonList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSMLPageDelay)).EndInit();
            this.pnlInputDevsTechnik.ResumeLayout(false);
            this.pnlInputDevsTechnik.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numID_Technik_BillVal)).EndInit();
            this.pnlOutputDevs.ResumeLayout(false);
            this.pnlOutputDevs.PerformLayout();
            this.pnlSipCodec.ResumeLayout(false);
            this.pnlEventLogFilter.ResumeLayout(false);
            this.pnlEventLogFilter.PerformLayout();
            this.pnlIDDSTV.ResumeLayout(false);
            this.pnlIDDSTV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecondMonCustomTO)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
