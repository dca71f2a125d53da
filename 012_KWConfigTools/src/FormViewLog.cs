/*
 * A fixed tool-window form shows one event log entry picked by its owner form: the entry's type
 * with a matching icon, its source, time and message. On load it casts Owner to FormEventLog and
 * reads the entry at the owner's CurrentEvent index from the owner's KWEvents entries. The Prev
 * and Next links ask the owner to move that index and then redraw, so the owner holds all position
 * state. A button copies the shown entry to the clipboard as tab-aligned text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceProcess;

namespace KW_ConfigTools {
    /// <summary>
    /// Displays detailed information about a single Event Log entry.
    /// </summary>
    internal class FormViewLog : System.Windows.Forms.Form {
        /// <summary>
        /// Set only in Load; every display and copy reaches the current entry through it, so it is
        /// null before Load runs.
        /// </summary>
        private FormEventLog intOwner;

        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label lblType;
        /// <summary>
        /// The three icons sit at the same point, (80, 8), so Display_Event shows at most one of
        /// them at a time.
        /// </summary>
        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.PictureBox imgWarn;
        private System.Windows.Forms.PictureBox imgErr;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblType_Name;
        private System.Windows.Forms.LinkLabel linkPrev;
        private System.Windows.Forms.LinkLabel linkNext;
        private System.Windows.Forms.LinkLabel linkClose;
        private System.Windows.Forms.Button btnCopyToCB;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        //-------------------------------------------------------------------------
        internal FormViewLog() {
            // Init components
            InitializeComponent();
        }
        //-------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //-------------------------------------------------------------------------
        #region Windows Form Designer generated code
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViewLog));
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.imgWarn = new System.Windows.Forms.PictureBox();
            this.imgErr = new System.Windows.Forms.PictureBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblType_Name = new System.Windows.Forms.Label();
            this.linkPrev = new System.Windows.Forms.LinkLabel();
            this.linkNext = new System.Windows.Forms.LinkLabel();
            this.linkClose = new System.Windows.Forms.LinkLabel();
            this.btnCopyToCB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWarn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgErr)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(8, 80);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessage.Size = new System.Drawing.Size(376, 184);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.TabStop = false;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.Location = new System.Drawing.Point(8, 8);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(69, 15);
            this.lblType.TabIndex = 1;
            this.lblType.Text = "Event Type:";
            // 
            // imgInfo
            // 
            this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
            this.imgInfo.Location = new System.Drawing.Point(80, 8);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(16, 16);
            this.imgInfo.TabIndex = 2;
            this.imgInfo.TabStop = false;
            this.imgInfo.Visible = false;
            // 
            // imgWarn
            // 
            this.imgWarn.Image = ((System.Drawing.Image)(resources.GetObject("imgWarn.Image")));
            this.imgWarn.Location = new System.Drawing.Point(80, 8);
            this.imgWarn.Name = "imgWarn";
            this.imgWarn.Size = new System.Drawing.Size(16, 16);
            this.imgWarn.TabIndex = 3;
            this.imgWarn.TabStop = false;
            this.imgWarn.Visible = false;
            // 
            // imgErr
            // 
            this.imgErr.Image = ((System.Drawing.Image)(resources.GetObject("imgErr.Image")));
            this.imgErr.Location = new System.Drawing.Point(80, 8);
            this.imgErr.Name = "imgErr";
            this.imgErr.Size = new System.Drawing.Size(16, 16);
            this.imgErr.TabIndex = 4;
            this.imgErr.TabStop = false;
            this.imgErr.Visible = false;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSource.Location = new System.Drawing.Point(8, 32);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(82, 15);
            this.lblSource.TabIndex = 5;
            this.lblSource.Text = "Event Source:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(8, 56);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(77, 15);
            this.lblTime.TabIndex = 6;
            this.lblTime.Text = "Time Stamp:";
            // 
            // lblType_Name
            // 
            this.lblType_Name.AutoSize = true;
            this.lblType_Name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType_Name.Location = new System.Drawing.Point(96, 8);
            this.lblType_Name.Name = "lblType_Name";
            this.lblType_Name.Size = new System.Drawing.Size(75, 15);
            this.lblType_Name.TabIndex = 7;
            this.lblType_Name.Text = "<event type>";
            // 
            // linkPrev
            // 
            this.linkPrev.AutoSize = true;
            this.linkPrev.Location = new System.Drawing.Point(8, 272);
            this.linkPrev.Name = "linkPrev";
            this.linkPrev.Size = new System.Drawing.Size(65, 13);
            this.linkPrev.TabIndex = 8;
            this.linkPrev.TabStop = true;
            this.linkPrev.Text = "<-- Prev Log";
            this.linkPrev.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrev_LinkClicked);
            // 
            // linkNext
            // 
            this.linkNext.AutoSize = true;
            this.linkNext.Location = new System.Drawing.Point(312, 272);
            this.linkNext.Name = "linkNext";
            this.linkNext.Size = new System.Drawing.Size(65, 13);
            this.linkNext.TabIndex = 9;
            this.linkNext.TabStop = true;
            this.linkNext.Text = "Next Log -->";
            this.linkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNext_LinkClicked);
            // 
            // linkClose
            // 
            this.linkClose.AutoSize = true;
            this.linkClose.Location = new System.Drawing.Point(176, 272);
            this.linkClose.Name = "linkClose";
            this.linkClose.Size = new System.Drawing.Size(33, 13);
            this.linkClose.TabIndex = 10;
            this.linkClose.TabStop = true;
            this.linkClose.Text = "Close";
            this.linkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClose_LinkClicked);
            // 
            // btnCopyToCB
            // 
            this.btnCopyToCB.Location = new System.Drawing.Point(288, 24);
            this.btnCopyToCB.Name = "btnCopyToCB";
            this.btnCopyToCB.Size = new System.Drawing.Size(88, 40);
            this.btnCopyToCB.TabIndex = 11;
            this.btnCopyToCB.Text = "Copy Event To Clipboard";
            this.btnCopyToCB.Click += new System.EventHandler(this.btnCopyToCB_Click);
            // 
            // FormViewLog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.linkClose;
            this.ClientSize = new System.Drawing.Size(390, 298);
            this.Controls.Add(this.btnCopyToCB);
            this.Controls.Add(this.linkClose);
            this.Controls.Add(this.linkNext);
            this.Controls.Add(this.linkPrev);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.imgErr);
            this.Controls.Add(this.imgWarn);
            this.Controls.Add(this.imgInfo);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblType_Name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormViewLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormViewLog";
            this.Load += new System.EventHandler(this.FormViewLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWarn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgErr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //-------------------------------------------------------------------------
        private void FormViewLog_Load(object sender, System.EventArgs e) {
            // A different owner type throws InvalidCastException here; a null Owner leaves
            // intOwner null, and Display_Event then throws NullReferenceException.
            intOwner = (FormEventLog)Owner;
            Display_Event();
        }
        //-------------------------------------------------------------------------
        private void linkClose_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            Close();
        }
        //-------------------------------------------------------------------------
        private void Display_Event() {
            // Display the current event
            System.Diagnostics.EventLogEntry curEntry;
            // The index is not range-checked here, so the owner's next_event and prev_event must
            // keep CurrentEvent inside Entries.
            curEntry = intOwner.KWEvents.Entries[intOwner.CurrentEvent];
            lblSource.Text = "Event Source: " + curEntry.Source;
            lblTime.Text = "Time Stamp: " + curEntry.TimeGenerated.ToString();
            txtMessage.Text = curEntry.Message;
            // convert any LFs to CRLFs or the text box will scroll to the bottom
            txtMessage.Text = txtMessage.Text.Replace("\r\n", "\n");
            // Pairs are collapsed before lone CRs become LFs, so a CRLF is not turned into two
            // line breaks.
            txtMessage.Text = txtMessage.Text.Replace("\r", "\n");
            // Every break is now a lone LF and becomes CRLF; for example "a\r\nb\rc\n" becomes
            // "a\nb\nc\n" and then "a\r\nb\r\nc\r\n".
            txtMessage.Text = txtMessage.Text.Replace("\n", "\r\n");
            // display the correct message type
            if (curEntry.EntryType == System.Diagnostics.EventLogEntryType.Information) {
                // Informational message
                lblType_Name.Text = "Information";
                imgInfo.Visible = true;
                imgWarn.Visible = false;
                imgErr.Visible = false;
            }
            // These are separate checks on one value. An entry of any other type matches none of
            // them, so the type text and icon from the previous display stay as they were.
            if (curEntry.EntryType == System.Diagnostics.EventLogEntryType.Warning) {
                // Warning message
                lblType_Name.Text = "Warning";
                imgInfo.Visible = false;
                imgWarn.Visible = true;
                imgErr.Visible = false;
            }
            if (curEntry.EntryType == System.Diagnostics.EventLogEntryType.Error) {
                // Error message
                lblType_Name.Text = "Error";
                imgInfo.Visible = false;
                imgWarn.Visible = false;
                imgErr.Visible = true;
            }
        }
        //-------------------------------------------------------------------------
        private void linkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Display next event
            intOwner.next_event();
            // The owner moves CurrentEvent first, and Display_Event then rereads it; the two calls
            // must stay in this order.
            Display_Event();
        }
        //-------------------------------------------------------------------------
        private void linkPrev_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Display previous event
            intOwner.prev_event();
            Display_Event();
        }
        //-------------------------------------------------------------------------
        /// <summary>
        /// Copy current event to clipboard.
        /// </summary>
        private void WriteEventToClipboard(System.Diagnostics.EventLogEntry eleEvent) {
            // The text is built by plain concatenation, with each field on its own CRLF-separated
            // line and a tab after the label.
            string sbTemp = string.Empty;
            sbTemp += "Event Type:\t" + eleEvent.EntryType.ToString();
            sbTemp += "\r\nEvent Source:\t" + eleEvent.Source;
            // A category number of 0 is written as "None", and the Category text is not read.
            sbTemp += "\r\nEvent Category:\t" + (eleEvent.CategoryNumber == 0 ? "None" : eleEvent.Category);
            sbTemp += "\r\nEvent ID:\t" + eleEvent.EventID.ToString();
            sbTemp += "\r\nDate:\t\t" + eleEvent.TimeGenerated.ToShortDateString();
            sbTemp += "\r\nTime:\t\t" + eleEvent.TimeGenerated.TimeOfDay.ToString();
            // A null or empty user name is written as "N/A".
            sbTemp += "\r\nUser:\t\t" + (eleEvent.UserName == null || eleEvent.UserName.Length == 0 ? "N/A" : eleEvent.UserName);
            sbTemp += "\r\nComputer:\t" + eleEvent.MachineName;
            sbTemp += "\r\nDescription:\r\n" + eleEvent.Message;
            // Passing true keeps the text on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(sbTemp, true);
        }
        //-------------------------------------------------------------------------
        private void btnCopyToCB_Click(object sender, System.EventArgs e) {
            // This copies the entry at the owner's current index, which is the one Display_Event
            // last showed.
            WriteEventToClipboard(intOwner.KWEvents.Entries[intOwner.CurrentEvent]);
        }
        //-------------------------------------------------------------------------
    }
}
