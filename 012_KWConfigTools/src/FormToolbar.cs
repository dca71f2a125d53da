/*
 * A modal dialog for user-interface settings: context-menu item toggles and captions, plus cursor
 * hiding. Values are loaded and saved through SubMain.Settings for the user_interface tab. The
 * dialog can also launch an external Designer.exe to edit the toolbar. While the designer runs, OK
 * and Cancel are disabled and a 15-second timer watches whether it is responding. When the
 * designer exits, its Exited handler restores the buttons and records an exit code of 1 in
 * GuiDesDirty, which OK later uses to decide whether to save the swap table. User-initiated
 * closing is refused until OK or Cancel sets allowClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    internal class FormToolbar : Form
    {
        /// <summary>
        /// Quoted help file path with a leading space, so it can be appended directly to the
        /// designer command line.
        /// </summary>
        string helpPath;
        /// <summary>
        /// Full path of Designer.exe, or empty when neither lookup location contains it.
        /// </summary>
        string desPath;
        /// <summary>
        /// Set when the designer exits with code 1; OK then saves the GUI swap table and marks the
        /// configuration dirty.
        /// </summary>
        bool GuiDesDirty = false;
        /// <summary>
        /// Guards against re-entry into the timer handler while its message box is open and the
        /// timer keeps ticking.
        /// </summary>
        bool GuiDesCheckRunning = false;
        /// <summary>
        /// Remembers a non-responding result from the previous tick, so the prompt appears only
        /// after two consecutive non-responding checks.
        /// </summary>
        bool GuiDesNotResponding = false;
        /// <summary>
        /// Running designer process, or null when none; the Exited handler clears it.
        /// </summary>
        Process prvGUIDesigner = null;
        private Panel pnlAdvanced;
        private Button btnGUICtrl;
        private System.Windows.Forms.Timer tmrDesignerCheck;
        private Button btnAdvCancel;
        private Button btnAdvOK;
        private CheckBox chkAdvCM;
        private GroupBox grpAdvCM;
        private Label lblAdvCM4;
        private Label lblAdvCM3;
        private TextBox txtAdvCMBack;
        private Label lblAdvCMBack;
        private CheckBox chkAdvCMBack;
        private Label lblAdvCM2;
        private Label lblAdvCM1;
        private TextBox txtAdvCMForward;
        private Label lblAdvCMForward;
        private CheckBox chkAdvCMForward;
        private Label lblAdvCMExit;
        private CheckBox chkAdvCMExit;
        private TextBox txtAdvCMLogoff;
        private Label lblAdvCMLogoff;
        private CheckBox chkAdvCMLogoff;
        private TextBox txtAdvCMRefresh;
        private Label lblAdvCMRefresh;
        private CheckBox chkAdvCMRefresh;
        private TextBox txtAdvCMPrint;
        private Label lblAdvCMPrint;
        private CheckBox chkAdvCMPrint;
        private TextBox txtAdvCMHome;
        private Label lblAdvCMHome;
        private CheckBox chkAdvCMHome;
        private TextBox txtAdvCMExit;
        private ContextMenu contextHelp;
        private MenuItem contextHelp_Help;
        private CheckBox chkHideCursor;
        private GroupBox grpMiscUISettings;
        private Label lblHideCursor;
        private TextBox txtAdvCMStop;
        private Label lblAdvCMStop;
        private CheckBox chkAdvCMStop;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set only by the OK and Cancel paths; FormClosing consults it.
        /// </summary>
        private bool allowClose = false;

        internal FormToolbar()
        {
            InitializeComponent();
            contextHelp.MenuItems.Clear();
            // Replaces the $text$ placeholder in the designer-set title with the display name.
            this.Text = Text.Replace("$text$", SubMain.Display_Name);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// grpAdvCM starts hidden with Tag "true", so the first grpCM_VisibleChanged call sees a
        /// mismatch and collapses the layout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolbar));
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.chkAdvCM = new System.Windows.Forms.CheckBox();
            this.grpAdvCM = new System.Windows.Forms.GroupBox();
            this.txtAdvCMStop = new System.Windows.Forms.TextBox();
            this.lblAdvCMStop = new System.Windows.Forms.Label();
            this.chkAdvCMStop = new System.Windows.Forms.CheckBox();
            this.txtAdvCMExit = new System.Windows.Forms.TextBox();
            this.lblAdvCMExit = new System.Windows.Forms.Label();
            this.chkAdvCMExit = new System.Windows.Forms.CheckBox();
            this.txtAdvCMLogoff = new System.Windows.Forms.TextBox();
            this.lblAdvCMLogoff = new System.Windows.Forms.Label();
            this.chkAdvCMLogoff = new System.Windows.Forms.CheckBox();
            this.txtAdvCMRefresh = new System.Windows.Forms.TextBox();
            this.lblAdvCM4 = new System.Windows.Forms.Label();
            this.lblAdvCMRefresh = new System.Windows.Forms.Label();
            this.lblAdvCM3 = new System.Windows.Forms.Label();
            this.chkAdvCMRefresh = new System.Windows.Forms.CheckBox();
            this.txtAdvCMPrint = new System.Windows.Forms.TextBox();
            this.lblAdvCMPrint = new System.Windows.Forms.Label();
            this.chkAdvCMPrint = new System.Windows.Forms.CheckBox();
            this.txtAdvCMHome = new System.Windows.Forms.TextBox();
            this.lblAdvCMHome = new System.Windows.Forms.Label();
            this.chkAdvCMHome = new System.Windows.Forms.CheckBox();
            this.txtAdvCMBack = new System.Windows.Forms.TextBox();
            this.lblAdvCMBack = new System.Windows.Forms.Label();
            this.chkAdvCMBack = new System.Windows.Forms.CheckBox();
            this.txtAdvCMForward = new System.Windows.Forms.TextBox();
            this.lblAdvCM2 = new System.Windows.Forms.Label();
            this.lblAdvCMForward = new System.Windows.Forms.Label();
            this.lblAdvCM1 = new System.Windows.Forms.Label();
            this.chkAdvCMForward = new System.Windows.Forms.CheckBox();
            this.btnGUICtrl = new System.Windows.Forms.Button();
            this.contextHelp = new System.Windows.Forms.ContextMenu();
            this.contextHelp_Help = new System.Windows.Forms.MenuItem();
            this.btnAdvCancel = new System.Windows.Forms.Button();
            this.btnAdvOK = new System.Windows.Forms.Button();
            this.tmrDesignerCheck = new System.Windows.Forms.Timer(this.components);
            this.chkHideCursor = new System.Windows.Forms.CheckBox();
            this.grpMiscUISettings = new System.Windows.Forms.GroupBox();
            this.lblHideCursor = new System.Windows.Forms.Label();
            this.pnlAdvanced.SuspendLayout();
            this.grpAdvCM.SuspendLayout();
            this.grpMiscUISettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this.chkAdvCM);
            this.pnlAdvanced.Controls.Add(this.grpAdvCM);
            this.pnlAdvanced.Controls.Add(this.btnGUICtrl);
            this.pnlAdvanced.Controls.Add(this.btnAdvCancel);
            this.pnlAdvanced.Controls.Add(this.btnAdvOK);
            this.pnlAdvanced.Location = new System.Drawing.Point(0, 61);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(392, 224);
            this.pnlAdvanced.TabIndex = 0;
            // 
            // chkAdvCM
            // 
            this.chkAdvCM.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.chkAdvCM.Location = new System.Drawing.Point(16, 6);
            this.chkAdvCM.Name = "chkAdvCM";
            this.chkAdvCM.Size = new System.Drawing.Size(149, 16);
            this.chkAdvCM.TabIndex = 0;
            this.chkAdvCM.Text = "Enable Context Menu";
            this.chkAdvCM.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // grpAdvCM
            // 
            this.grpAdvCM.Controls.Add(this.txtAdvCMStop);
            this.grpAdvCM.Controls.Add(this.lblAdvCMStop);
            this.grpAdvCM.Controls.Add(this.chkAdvCMStop);
            this.grpAdvCM.Controls.Add(this.txtAdvCMExit);
            this.grpAdvCM.Controls.Add(this.lblAdvCMExit);
            this.grpAdvCM.Controls.Add(this.chkAdvCMExit);
            this.grpAdvCM.Controls.Add(this.txtAdvCMLogoff);
            this.grpAdvCM.Controls.Add(this.lblAdvCMLogoff);
            this.grpAdvCM.Controls.Add(this.chkAdvCMLogoff);
            this.grpAdvCM.Controls.Add(this.txtAdvCMRefresh);
            this.grpAdvCM.Controls.Add(this.lblAdvCM4);
            this.grpAdvCM.Controls.Add(this.lblAdvCMRefresh);
            this.grpAdvCM.Controls.Add(this.lblAdvCM3);
            this.grpAdvCM.Controls.Add(this.chkAdvCMRefresh);
            this.grpAdvCM.Controls.Add(this.txtAdvCMPrint);
            this.grpAdvCM.Controls.Add(this.lblAdvCMPrint);
            this.grpAdvCM.Controls.Add(this.chkAdvCMPrint);
            this.grpAdvCM.Controls.Add(this.txtAdvCMHome);
            this.grpAdvCM.Controls.Add(this.lblAdvCMHome);
            this.grpAdvCM.Controls.Add(this.chkAdvCMHome);
            this.grpAdvCM.Controls.Add(this.txtAdvCMBack);
            this.grpAdvCM.Controls.Add(this.lblAdvCMBack);
            this.grpAdvCM.Controls.Add(this.chkAdvCMBack);
            this.grpAdvCM.Controls.Add(this.txtAdvCMForward);
            this.grpAdvCM.Controls.Add(this.lblAdvCM2);
            this.grpAdvCM.Controls.Add(this.lblAdvCMForward);
            this.grpAdvCM.Controls.Add(this.lblAdvCM1);
            this.grpAdvCM.Controls.Add(this.chkAdvCMForward);
            this.grpAdvCM.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAdvCM.Location = new System.Drawing.Point(8, 8);
            this.grpAdvCM.Name = "grpAdvCM";
            this.grpAdvCM.Size = new System.Drawing.Size(376, 128);
            this.grpAdvCM.TabIndex = 1;
            this.grpAdvCM.TabStop = false;
            this.grpAdvCM.Tag = "true";
            this.grpAdvCM.Text = "Context Menu";
            this.grpAdvCM.Visible = false;
            this.grpAdvCM.VisibleChanged += new System.EventHandler(this.grpCM_VisibleChanged);
            // 
            // txtAdvCMStop
            // 
            this.txtAdvCMStop.Enabled = false;
            this.txtAdvCMStop.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMStop.Location = new System.Drawing.Point(288, 104);
            this.txtAdvCMStop.Name = "txtAdvCMStop";
            this.txtAdvCMStop.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMStop.TabIndex = 25;
            this.txtAdvCMStop.Text = "Stop";
            // 
            // lblAdvCMStop
            // 
            this.lblAdvCMStop.AutoSize = true;
            this.lblAdvCMStop.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMStop.Location = new System.Drawing.Point(212, 106);
            this.lblAdvCMStop.Name = "lblAdvCMStop";
            this.lblAdvCMStop.Size = new System.Drawing.Size(32, 14);
            this.lblAdvCMStop.TabIndex = 26;
            this.lblAdvCMStop.Text = "Stop";
            this.lblAdvCMStop.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAdvCMStop
            // 
            this.chkAdvCMStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMStop.Location = new System.Drawing.Point(256, 106);
            this.chkAdvCMStop.Name = "chkAdvCMStop";
            this.chkAdvCMStop.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMStop.TabIndex = 24;
            this.chkAdvCMStop.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMExit
            // 
            this.txtAdvCMExit.Enabled = false;
            this.txtAdvCMExit.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMExit.Location = new System.Drawing.Point(288, 80);
            this.txtAdvCMExit.Name = "txtAdvCMExit";
            this.txtAdvCMExit.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMExit.TabIndex = 13;
            this.txtAdvCMExit.Text = "Exit";
            // 
            // lblAdvCMExit
            // 
            this.lblAdvCMExit.AutoSize = true;
            this.lblAdvCMExit.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMExit.Location = new System.Drawing.Point(218, 82);
            this.lblAdvCMExit.Name = "lblAdvCMExit";
            this.lblAdvCMExit.Size = new System.Drawing.Size(26, 14);
            this.lblAdvCMExit.TabIndex = 23;
            this.lblAdvCMExit.Text = "Exit";
            this.lblAdvCMExit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAdvCMExit
            // 
            this.chkAdvCMExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMExit.Location = new System.Drawing.Point(256, 82);
            this.chkAdvCMExit.Name = "chkAdvCMExit";
            this.chkAdvCMExit.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMExit.TabIndex = 12;
            this.chkAdvCMExit.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMLogoff
            // 
            this.txtAdvCMLogoff.Enabled = false;
            this.txtAdvCMLogoff.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMLogoff.Location = new System.Drawing.Point(288, 32);
            this.txtAdvCMLogoff.Name = "txtAdvCMLogoff";
            this.txtAdvCMLogoff.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMLogoff.TabIndex = 9;
            this.txtAdvCMLogoff.Text = "Log Off";
            // 
            // lblAdvCMLogoff
            // 
            this.lblAdvCMLogoff.AutoSize = true;
            this.lblAdvCMLogoff.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMLogoff.Location = new System.Drawing.Point(204, 34);
            this.lblAdvCMLogoff.Name = "lblAdvCMLogoff";
            this.lblAdvCMLogoff.Size = new System.Drawing.Size(43, 14);
            this.lblAdvCMLogoff.TabIndex = 20;
            this.lblAdvCMLogoff.Text = "Logoff";
            this.lblAdvCMLogoff.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAdvCMLogoff
            // 
            this.chkAdvCMLogoff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMLogoff.Location = new System.Drawing.Point(256, 34);
            this.chkAdvCMLogoff.Name = "chkAdvCMLogoff";
            this.chkAdvCMLogoff.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMLogoff.TabIndex = 8;
            this.chkAdvCMLogoff.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMRefresh
            // 
            this.txtAdvCMRefresh.Enabled = false;
            this.txtAdvCMRefresh.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMRefresh.Location = new System.Drawing.Point(288, 56);
            this.txtAdvCMRefresh.Name = "txtAdvCMRefresh";
            this.txtAdvCMRefresh.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMRefresh.TabIndex = 11;
            this.txtAdvCMRefresh.Text = "Refresh";
            // 
            // lblAdvCM4
            // 
            this.lblAdvCM4.AutoSize = true;
            this.lblAdvCM4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCM4.Location = new System.Drawing.Point(288, 16);
            this.lblAdvCM4.Name = "lblAdvCM4";
            this.lblAdvCM4.Size = new System.Drawing.Size(31, 14);
            this.lblAdvCM4.TabIndex = 17;
            this.lblAdvCM4.Text = "Text";
            // 
            // lblAdvCMRefresh
            // 
            this.lblAdvCMRefresh.AutoSize = true;
            this.lblAdvCMRefresh.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMRefresh.Location = new System.Drawing.Point(197, 58);
            this.lblAdvCMRefresh.Name = "lblAdvCMRefresh";
            this.lblAdvCMRefresh.Size = new System.Drawing.Size(51, 14);
            this.lblAdvCMRefresh.TabIndex = 16;
            this.lblAdvCMRefresh.Text = "Refresh";
            this.lblAdvCMRefresh.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAdvCM3
            // 
            this.lblAdvCM3.AutoSize = true;
            this.lblAdvCM3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCM3.Location = new System.Drawing.Point(240, 16);
            this.lblAdvCM3.Name = "lblAdvCM3";
            this.lblAdvCM3.Size = new System.Drawing.Size(43, 14);
            this.lblAdvCM3.TabIndex = 15;
            this.lblAdvCM3.Text = "Enable";
            // 
            // chkAdvCMRefresh
            // 
            this.chkAdvCMRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMRefresh.Location = new System.Drawing.Point(256, 58);
            this.chkAdvCMRefresh.Name = "chkAdvCMRefresh";
            this.chkAdvCMRefresh.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMRefresh.TabIndex = 10;
            this.chkAdvCMRefresh.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMPrint
            // 
            this.txtAdvCMPrint.Enabled = false;
            this.txtAdvCMPrint.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMPrint.Location = new System.Drawing.Point(104, 104);
            this.txtAdvCMPrint.Name = "txtAdvCMPrint";
            this.txtAdvCMPrint.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMPrint.TabIndex = 7;
            this.txtAdvCMPrint.Text = "Print";
            // 
            // lblAdvCMPrint
            // 
            this.lblAdvCMPrint.AutoSize = true;
            this.lblAdvCMPrint.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMPrint.Location = new System.Drawing.Point(26, 106);
            this.lblAdvCMPrint.Name = "lblAdvCMPrint";
            this.lblAdvCMPrint.Size = new System.Drawing.Size(33, 14);
            this.lblAdvCMPrint.TabIndex = 12;
            this.lblAdvCMPrint.Text = "Print";
            this.lblAdvCMPrint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAdvCMPrint
            // 
            this.chkAdvCMPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMPrint.Location = new System.Drawing.Point(66, 106);
            this.chkAdvCMPrint.Name = "chkAdvCMPrint";
            this.chkAdvCMPrint.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMPrint.TabIndex = 6;
            this.chkAdvCMPrint.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMHome
            // 
            this.txtAdvCMHome.Enabled = false;
            this.txtAdvCMHome.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMHome.Location = new System.Drawing.Point(104, 80);
            this.txtAdvCMHome.Name = "txtAdvCMHome";
            this.txtAdvCMHome.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMHome.TabIndex = 5;
            this.txtAdvCMHome.Text = "Home";
            // 
            // lblAdvCMHome
            // 
            this.lblAdvCMHome.AutoSize = true;
            this.lblAdvCMHome.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMHome.Location = new System.Drawing.Point(22, 82);
            this.lblAdvCMHome.Name = "lblAdvCMHome";
            this.lblAdvCMHome.Size = new System.Drawing.Size(39, 14);
            this.lblAdvCMHome.TabIndex = 9;
            this.lblAdvCMHome.Text = "Home";
            this.lblAdvCMHome.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAdvCMHome
            // 
            this.chkAdvCMHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMHome.Location = new System.Drawing.Point(66, 82);
            this.chkAdvCMHome.Name = "chkAdvCMHome";
            this.chkAdvCMHome.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMHome.TabIndex = 4;
            this.chkAdvCMHome.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMBack
            // 
            this.txtAdvCMBack.Enabled = false;
            this.txtAdvCMBack.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMBack.Location = new System.Drawing.Point(104, 32);
            this.txtAdvCMBack.Name = "txtAdvCMBack";
            this.txtAdvCMBack.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMBack.TabIndex = 1;
            this.txtAdvCMBack.Text = "Back";
            // 
            // lblAdvCMBack
            // 
            this.lblAdvCMBack.AutoSize = true;
            this.lblAdvCMBack.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMBack.Location = new System.Drawing.Point(24, 34);
            this.lblAdvCMBack.Name = "lblAdvCMBack";
            this.lblAdvCMBack.Size = new System.Drawing.Size(33, 14);
            this.lblAdvCMBack.TabIndex = 6;
            this.lblAdvCMBack.Text = "Back";
            this.lblAdvCMBack.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAdvCMBack
            // 
            this.chkAdvCMBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMBack.Location = new System.Drawing.Point(66, 34);
            this.chkAdvCMBack.Name = "chkAdvCMBack";
            this.chkAdvCMBack.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMBack.TabIndex = 0;
            this.chkAdvCMBack.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // txtAdvCMForward
            // 
            this.txtAdvCMForward.Enabled = false;
            this.txtAdvCMForward.Font = new System.Drawing.Font("Arial", 8F);
            this.txtAdvCMForward.Location = new System.Drawing.Point(104, 56);
            this.txtAdvCMForward.Name = "txtAdvCMForward";
            this.txtAdvCMForward.Size = new System.Drawing.Size(80, 20);
            this.txtAdvCMForward.TabIndex = 3;
            this.txtAdvCMForward.Text = "Forward";
            // 
            // lblAdvCM2
            // 
            this.lblAdvCM2.AutoSize = true;
            this.lblAdvCM2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCM2.Location = new System.Drawing.Point(104, 16);
            this.lblAdvCM2.Name = "lblAdvCM2";
            this.lblAdvCM2.Size = new System.Drawing.Size(31, 14);
            this.lblAdvCM2.TabIndex = 3;
            this.lblAdvCM2.Text = "Text";
            // 
            // lblAdvCMForward
            // 
            this.lblAdvCMForward.AutoSize = true;
            this.lblAdvCMForward.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCMForward.Location = new System.Drawing.Point(8, 58);
            this.lblAdvCMForward.Name = "lblAdvCMForward";
            this.lblAdvCMForward.Size = new System.Drawing.Size(53, 14);
            this.lblAdvCMForward.TabIndex = 2;
            this.lblAdvCMForward.Text = "Forward";
            this.lblAdvCMForward.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAdvCM1
            // 
            this.lblAdvCM1.AutoSize = true;
            this.lblAdvCM1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdvCM1.Location = new System.Drawing.Point(56, 16);
            this.lblAdvCM1.Name = "lblAdvCM1";
            this.lblAdvCM1.Size = new System.Drawing.Size(43, 14);
            this.lblAdvCM1.TabIndex = 1;
            this.lblAdvCM1.Text = "Enable";
            // 
            // chkAdvCMForward
            // 
            this.chkAdvCMForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkAdvCMForward.Location = new System.Drawing.Point(66, 58);
            this.chkAdvCMForward.Name = "chkAdvCMForward";
            this.chkAdvCMForward.Size = new System.Drawing.Size(16, 16);
            this.chkAdvCMForward.TabIndex = 2;
            this.chkAdvCMForward.CheckedChanged += new System.EventHandler(this.chkCM_CheckedChanged);
            // 
            // btnGUICtrl
            // 
            this.btnGUICtrl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGUICtrl.ContextMenu = this.contextHelp;
            this.btnGUICtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGUICtrl.Image = ((System.Drawing.Image)(resources.GetObject("btnGUICtrl.Image")));
            this.btnGUICtrl.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnGUICtrl.Location = new System.Drawing.Point(104, 143);
            this.btnGUICtrl.Name = "btnGUICtrl";
            this.btnGUICtrl.Size = new System.Drawing.Size(184, 40);
            this.btnGUICtrl.TabIndex = 2;
            this.btnGUICtrl.Text = "Edit Toolbar";
            this.btnGUICtrl.Click += new System.EventHandler(this.btnGUICtrl_Click);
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
            this.contextHelp_Help.Click += new System.EventHandler(this.contextHelp_Help_Click);
            // 
            // btnAdvCancel
            // 
            this.btnAdvCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAdvCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdvCancel.Location = new System.Drawing.Point(200, 188);
            this.btnAdvCancel.Name = "btnAdvCancel";
            this.btnAdvCancel.Size = new System.Drawing.Size(75, 23);
            this.btnAdvCancel.TabIndex = 4;
            this.btnAdvCancel.Text = "Cancel";
            this.btnAdvCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdvOK
            // 
            this.btnAdvOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAdvOK.Location = new System.Drawing.Point(120, 188);
            this.btnAdvOK.Name = "btnAdvOK";
            this.btnAdvOK.Size = new System.Drawing.Size(75, 23);
            this.btnAdvOK.TabIndex = 3;
            this.btnAdvOK.Text = "OK";
            this.btnAdvOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tmrDesignerCheck
            // 
            this.tmrDesignerCheck.Interval = 15000;
            this.tmrDesignerCheck.Tick += new System.EventHandler(this.tmrDesignerCheck_Tick);
            // 
            // chkHideCursor
            // 
            this.chkHideCursor.AutoSize = true;
            this.chkHideCursor.Font = new System.Drawing.Font("Arial", 9F);
            this.chkHideCursor.Location = new System.Drawing.Point(8, 14);
            this.chkHideCursor.Name = "chkHideCursor";
            this.chkHideCursor.Size = new System.Drawing.Size(194, 19);
            this.chkHideCursor.TabIndex = 2;
            this.chkHideCursor.Text = "Always Hide the Mouse Cursor";
            // 
            // grpMiscUISettings
            // 
            this.grpMiscUISettings.Controls.Add(this.chkHideCursor);
            this.grpMiscUISettings.Controls.Add(this.lblHideCursor);
            this.grpMiscUISettings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.grpMiscUISettings.Location = new System.Drawing.Point(8, 2);
            this.grpMiscUISettings.Name = "grpMiscUISettings";
            this.grpMiscUISettings.Size = new System.Drawing.Size(376, 61);
            this.grpMiscUISettings.TabIndex = 3;
            this.grpMiscUISettings.TabStop = false;
            this.grpMiscUISettings.Text = "Miscellaneous UI Settings";
            // 
            // lblHideCursor
            // 
            this.lblHideCursor.AutoSize = true;
            this.lblHideCursor.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lblHideCursor.ForeColor = System.Drawing.Color.Red;
            this.lblHideCursor.Location = new System.Drawing.Point(7, 32);
            this.lblHideCursor.Name = "lblHideCursor";
            this.lblHideCursor.Size = new System.Drawing.Size(201, 24);
            this.lblHideCursor.TabIndex = 3;
            this.lblHideCursor.Text = "This feature should only be used with either\r\na touch screen or the Alt+F4 exit f" +
    "eature.";
            // 
            // FormToolbar
            // 
            this.AcceptButton = this.btnAdvOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnAdvCancel;
            this.ClientSize = new System.Drawing.Size(392, 279);
            this.ContextMenu = this.contextHelp;
            this.ControlBox = false;
            this.Controls.Add(this.grpMiscUISettings);
            this.Controls.Add(this.pnlAdvanced);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormToolbar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$text$ User Interface";
            this.Load += new System.EventHandler(this.FormToolbar_Load);
            this.Closed += new System.EventHandler(this.FormToolbar_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormToolbar_FormClosing);
            this.pnlAdvanced.ResumeLayout(false);
            this.grpAdvCM.ResumeLayout(false);
            this.grpAdvCM.PerformLayout();
            this.grpMiscUISettings.ResumeLayout(false);
            this.grpMiscUISettings.PerformLayout();
            this.ResumeLayout(false);

        }

        private void FormToolbar_Load(object sender, EventArgs e)
        {
            allowClose = false;
            // Looks in the startup folder first, then the install path; if neither has the file,
            // the button is greyed and a click reports the error.
            desPath = Application.StartupPath + "\\Designer.exe";
            if (!File.Exists(desPath))
            {
                desPath = SubMain.install_path + "\\Designer.exe";
                if (!File.Exists(desPath))
                {
                    btnGUICtrl.Text = "Designer Not Found";
                    btnGUICtrl.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
                    desPath = string.Empty;
                }
            }
            helpPath = " \"" + SubMain.HelpFilePath + "\"";

            // Collapses the hidden group before Populate_Form_Data runs, so a later check of
            // chkAdvCM can grow it back through the same handler.
            grpCM_VisibleChanged(grpAdvCM, null);
            SubMain.Settings.Populate_Form_Data((int)kw_tabs.user_interface, null);
        }

        private void FormToolbar_Closed(object sender, EventArgs e)
        {
            // Runs after every close, whether through OK or Cancel.
            SubMain.GuiSwapInfo.ClearGuiSwap();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Waits, polling every 100 ms, until the designer's Exited handler clears
            // prvGUIDesigner.
            while (prvGUIDesigner != null)
                Thread.Sleep(100);
            allowClose = true;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            while (prvGUIDesigner != null)
                Thread.Sleep(100);

            // An empty string means every field is valid; otherwise it lists the invalid items,
            // and the form stays open.
            string settings = SubMain.Settings.Save_Form_Data((int)kw_tabs.user_interface, null);
            if (settings == string.Empty)
            {
                if (GuiDesDirty)
                {
                    SubMain.GuiSwapInfo.SaveToTable();
                    SubMain.Dirty_Config = true;
                }
            }
            else
            {
                MessageBox.Show("The following items have invalid settings:\r\n" + settings, "Errors on Form", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            allowClose = true;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Toggles between two actions: a running designer is killed, and the Exited handler then
        /// resets the UI; otherwise a new designer is started.
        /// </summary>
        private void btnGUICtrl_Click(object sender, EventArgs e)
        {
            if (prvGUIDesigner != null && !prvGUIDesigner.HasExited)
                prvGUIDesigner.Kill();
            else
            {
                if (desPath == null || desPath == string.Empty || !File.Exists(desPath))
                {
                    MessageBox.Show(this, "Could not find the Toolbar Designer.\r\nPlease make sure that " + SubMain.Display_Name + " is properly installed.", "Designer Not Found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Sets up the swap data only once per dialog session; Closed clears it.
                if (!SubMain.GuiSwapInfo.SwapSet)
                    SubMain.GuiSwapInfo.SetGuiSwap();

                prvGUIDesigner = Process.Start(desPath, "\"DormeRo\\GuiSwap\"" + (helpPath == null ? string.Empty : helpPath));
                // Without EnableRaisingEvents the Exited event would never fire, and the buttons
                // would stay disabled.
                prvGUIDesigner.EnableRaisingEvents = true;
                prvGUIDesigner.Exited += prvGUIDesigner_Exited;
                btnGUICtrl.Text = "      Stop Editing Toolbar";
                // Keeps the dialog open while the designer is using the swap data.
                btnAdvOK.Enabled = false;
                btnAdvCancel.Enabled = false;
                tmrDesignerCheck.Start();
            }
        }

        private void prvGUIDesigner_Exited(object sender, EventArgs e)
        {
            tmrDesignerCheck.Stop();
            // Other exit codes leave GuiDesDirty unchanged, so a change recorded by an earlier
            // session still gets saved.
            if (prvGUIDesigner != null && prvGUIDesigner.ExitCode == 1)
                GuiDesDirty = true;
            // Process.Exited can arrive on a thread-pool thread, so each control update goes
            // through SafeInvokeHelper by member name.
            SafeInvokeHelper.Invoke(btnGUICtrl, "set_Text", new object[] { "Edit Toolbar" });
            SafeInvokeHelper.Invoke(btnAdvOK, "set_Enabled", new object[] { true });
            SafeInvokeHelper.Invoke(btnAdvCancel, "set_Enabled", new object[] { true });
            SafeInvokeHelper.Invoke(SubMain.Main_Form, "Activate", null);
            Application.DoEvents();
            SafeInvokeHelper.Invoke(SubMain.Main_Form, "Refresh", null);
            Application.DoEvents();
            SafeInvokeHelper.Invoke(SubMain.Main_Form.frmToolbar, "Activate", null);
            Application.DoEvents();
            SafeInvokeHelper.Invoke(SubMain.Main_Form.frmToolbar, "Refresh", null);
            Application.DoEvents();

            // Cleared last, which releases the wait loops in OK and Cancel.
            prvGUIDesigner = null;
        }

        /// <summary>
        /// Sequence example: a tick at 15 s finds the designer not responding and sets the flag; if
        /// the tick at 30 s still finds it not responding, the user is prompted; a recovery in
        /// between clears the flag.
        /// </summary>
        private void tmrDesignerCheck_Tick(object sender, EventArgs e)
        {
            if (GuiDesCheckRunning) return;

            while (true)
            {
                GuiDesCheckRunning = true;
                if (prvGUIDesigner == null || prvGUIDesigner.HasExited)
                {
                    tmrDesignerCheck.Stop();
                    GuiDesCheckRunning = false;
                    break;
                }
                else
                {
                    if (!prvGUIDesigner.Responding && !GuiDesNotResponding)
                        GuiDesNotResponding = true;
                    else if (prvGUIDesigner.Responding && GuiDesNotResponding)
                        GuiDesNotResponding = false;
                    else if (GuiDesNotResponding)
                    {
                        // Ignore resets the two-tick count. Retry waits 2 s and loops back for an
                        // immediate recheck. Abort kills the process, and the Exited handler does
                        // the cleanup.
                        switch (MessageBox.Show(this, "The toolbar designer is not responding.\r\nWhat would you like to do?", "Designer Not Responding", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation))
                        {
                            case System.Windows.Forms.DialogResult.Ignore:
                                GuiDesNotResponding = false;
                                break;
                            case System.Windows.Forms.DialogResult.Retry:
                                Thread.Sleep(2000);
                                continue;
                            case System.Windows.Forms.DialogResult.Abort:
                                prvGUIDesigner.Kill();
                                break;
                        }
                    }
                }
                GuiDesCheckRunning = false;
                break;
            }
        }

        /// <summary>
        /// The master checkbox shows or hides the whole group; each item checkbox enables the
        /// caption text box beside it.
        /// </summary>
        private void chkCM_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == chkAdvCM)
                grpAdvCM.Visible = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMBack)
                txtAdvCMBack.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMExit)
                txtAdvCMExit.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMForward)
                txtAdvCMForward.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMHome)
                txtAdvCMHome.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMLogoff)
                txtAdvCMLogoff.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMPrint)
                txtAdvCMPrint.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMRefresh)
                txtAdvCMRefresh.Enabled = ((CheckBox)sender).Checked;
            else if (sender == chkAdvCMStop)
                txtAdvCMStop.Enabled = ((CheckBox)sender).Checked;
        }

        private void grpCM_VisibleChanged(object sender, EventArgs e)
        {
            // Tag holds the visibility last applied to the layout, so repeated VisibleChanged
            // events (for example, from parent visibility changes) do not resize twice.
            if (grpAdvCM.Visible == Convert.ToBoolean(grpAdvCM.Tag))
                return;

            chkAdvCM.Checked = grpAdvCM.Visible;
            // Hiding shrinks the panel by 115 px and the client height from 279 to 164; showing
            // adds the 115 px back.
            pnlAdvanced.Size = new Size(pnlAdvanced.Size.Width, !grpAdvCM.Visible ? pnlAdvanced.Size.Height - 115 : pnlAdvanced.Size.Height + 115);
            ClientSize = new Size(ClientSize.Width, !grpAdvCM.Visible ? ClientSize.Height - 115 : ClientSize.Height + 115);
            grpAdvCM.Tag = grpAdvCM.Visible;
        }

        private void contextHelp_Help_Click(object sender, EventArgs e)
        {
            // Picks the help anchor by the control the menu was opened on: the Edit Toolbar
            // section for btnGUICtrl, and the User Interface section otherwise.
            string c = contextHelp_Help.GetContextMenu().SourceControl.Name;
            if (c != null && c == "btnGUICtrl")
                FormMain.HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html#EditToolbar");
            else
                FormMain.HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html#UserInterface");
        }

        private void FormToolbar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are blocked; closes for other reasons, such as
            // application exit or Windows shutdown, pass through.
            if (e.CloseReason == CloseReason.UserClosing && !allowClose)
                e.Cancel = true;
        }
    }
}
