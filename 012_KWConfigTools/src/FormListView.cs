using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Edits one configuration list (attract screens, custom timeouts, ...) in a CtrlListView.
    /// The list is read from the settings table on load and written back on OK; Cancel leaves
    /// the table as it was.
    /// </summary>
    internal class FormListView : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CtrlListView clvList;
        private Button btnOK;
        private Button btnCancel;

        internal FormListView(KWListType ListType)
        {
            InitializeComponent();
            // clvList exists only after InitializeComponent, and ListType must be set before Load,
            // which picks the title and the list from it.
            clvList.ListType = ListType;
        } // end constructor

        private void FormListView_Load(object sender, EventArgs e)
        {
            // A list type without a case here leaves the title as it was.
            switch (clvList.ListType)
            {
                case KWListType.AttractScreens: Text = "Attract Screens"; break;
                case KWListType.CustomTimeouts: Text = "Custom Timeouts"; break;
                case KWListType.SessionEndDevices: Text = "Session End Devices"; break;
                case KWListType.SecondaryMonitors: Text = "Secondary Monitors"; break;
                case KWListType.PhoneNumbers: Text = "Phone Numbers"; break;
                case KWListType.MonitoredDevices: Text = "Monitored Devices"; break;
                case KWListType.InputDevices: Text = "Input Devices"; break;
                case KWListType.OutputDevices: Text = "Output Devices"; break;
                case KWListType.DialogBlocking: Text = "Dialog Blocking"; break;
                case KWListType.DotNetAssemblies: Text = ".NET Add-ins"; break;
                case KWListType.WMIHeartbeatItems: Text = "WMI Heartbeat Items"; break;
                case KWListType.SIPCodecs: Text = "SIP Codecs"; break;
                case KWListType.EventLogEntryFilters: Text = "Event Log Filters"; break;
            } // end switch
            clvList.LoadList();
        } // end FormListView_Load

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An unchanged list is not written back and leaves SubMain.Dirty_Config as it stood.
            if (clvList.IsDirty)
            {
                clvList.SaveList();
                clvList.IsDirty = false;
                // Tells the main window the configuration changed and needs saving.
                SubMain.Dirty_Config = true;
            }
            DialogResult = DialogResult.OK;
            Close();
        } // end btnOK_Click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Never calls SaveList, so edits made in clvList are dropped; Escape reaches here
            // through CancelButton.
            DialogResult = DialogResult.Cancel;
            Close();
        } // end btnCancel_Click

        #region Windows Form Designer generated code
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
            this.clvList = new KW_ConfigTools.CtrlListView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clvList
            // 
            this.clvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clvList.Location = new System.Drawing.Point(6, 6);
            this.clvList.Name = "clvList";
            this.clvList.Size = new System.Drawing.Size(560, 260);
            this.clvList.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(410, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(491, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormListView
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(572, 301);
            this.Controls.Add(this.clvList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "FormListView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormListView_Load);
            this.ResumeLayout(false);
        }
        #endregion
    } // end class FormListView
} // end namespace KW_ConfigTools
