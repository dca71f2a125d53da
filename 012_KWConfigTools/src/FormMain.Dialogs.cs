using System;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Opens the setting dialogs and lists from the main window's buttons and Tools/Help menus.
    /// Each dialog is kept in its FormMain field while it is open, since the settings table fills
    /// and reads the dialog through that field.
    /// </summary>
    partial class FormMain : Form
    {
        /// <summary>
        /// Guards against wiring twice. A second pass would attach every handler again, so one
        /// click would open each dialog twice, and it would add the extra buttons and the security
        /// device control a second time.
        /// </summary>
        private bool dialogsWired;
        internal CtrlSecDevice ctrlSecDevice;

        #region Wiring
        /// <summary>
        /// Hooks the launchers up once, and adds the buttons of the lists and access lists that
        /// the panels have no button for, and the security device control.
        /// </summary>
        protected override void OnCreateControl()
        {
            // The base call comes first so the usual handle-created work is done before any
            // control is added.
            base.OnCreateControl();
            if (dialogsWired)
                return;
            dialogsWired = true;

            btnBrowsing_Access.Click += new EventHandler(btnBrowsing_Access_Click);
            // Rows are 29 px apart: a 23 px button plus a 6 px gap. Row 1 sits directly below
            // btnBrowsing_Access, and row 2 sits below that.
            AddButton(btnBrowsing_Access, 1, "btnScripting_Access", "Scripting Access...", btnScripting_Access_Click);
            AddButton(btnBrowsing_Access, 2, "btnProtocol_Access", "Protocol Access...", btnProtocol_Access_Click);
            // The license button and the Help license menu share one handler, so both open the
            // same dialog through the same field.
            btnLic_Popup.Click += new EventHandler(menuLicense_Click);
            btnPopup_Settings.Click += new EventHandler(btnPopup_Settings_Click);
            btnSecondMonURLs.Click += new EventHandler(btnSecondMonURLs_Click);
            btnPhoneNumbers.Click += new EventHandler(btnPhoneNumbers_Click);
            AddButton(btnPhoneNumbers, 3, "btnSIPCodecs", "SIP Codecs...", btnSIPCodecs_Click);
            btnDialerMsgs.Click += new EventHandler(btnDialerMsgs_Click);
            btnDialpad.Click += new EventHandler(btnDialpad_Click);
            btnTestServer.Click += new EventHandler(btnTestServer_Click);
            // All five schedule buttons share btnSchedule_Click, which tells them apart by sender.
            // A new schedule button also needs a branch there.
            btnStatsSchedule.Click += new EventHandler(btnSchedule_Click);
            btnUpdateSchedule.Click += new EventHandler(btnSchedule_Click);
            btnAuditSchedule.Click += new EventHandler(btnSchedule_Click);
            btnShutdownSchedule.Click += new EventHandler(btnSchedule_Click);
            btnServerCmdSchedule.Click += new EventHandler(btnSchedule_Click);
            btnAdvServer.Click += new EventHandler(btnAdvServer_Click);
            btnClickOnce.Click += new EventHandler(btnClickOnce_Click);
            btnWMIHB.Click += new EventHandler(btnWMIHB_Click);
            AddButton(btnWMIHB, 1, "btnEventFilters", "Event Filters...", btnEventFilters_Click);
            btnDevMon.Click += new EventHandler(btnDevMon_Click);
            btnTLSession.Click += new EventHandler(btnTLSession_Click);
            btnSecDevTimeout.Click += new EventHandler(btnSecDevTimeout_Click);
            btnVirtKbd.Click += new EventHandler(btnVirtKbd_Click);
            btnJSInjection.Click += new EventHandler(btnJSInjection_Click);
            btnDisplaySchedule.Click += new EventHandler(btnDisplaySchedule_Click);
            menuConfig_Prefs.Click += new EventHandler(menuConfig_Prefs_Click);
            menuSecurity_Audit.Click += new EventHandler(menuSecurity_Audit_Click);
            menuEvent_Log.Click += new EventHandler(menuEvent_Log_Click);
            menuHelp_Desk.Click += new EventHandler(menuHelp_Desk_Click);
            menuLicense.Click += new EventHandler(menuLicense_Click);
            menuAbout.Click += new EventHandler(menuAbout_Click);

            // the devices panel: the security device under the input list, and the other lists
            ctrlSecDevice = new CtrlSecDevice();
            ctrlSecDevice.Name = "ctrlSecDevice";
            // The security device control is placed 8 px below the input device list, in the same
            // panel.
            ctrlSecDevice.Location = new Point(clvInputDevices.Left, clvInputDevices.Bottom + 8);
            pnlDevices.Controls.Add(ctrlSecDevice);
            // With Below null, AddButton gives the button no parent and no location. The next two
            // lines place it by hand, and the Row argument is ignored.
            Button output = AddButton(null, 0, "btnOutput_Devices", "Output Devices...", btnOutput_Devices_Click);
            // The parent must be set before the next AddButton call. That call adds its button to
            // output.Parent.Controls, which would be null without this line.
            output.Parent = pnlDevices;
            output.Location = new Point(ctrlSecDevice.Right + 8, ctrlSecDevice.Top);
            AddButton(output, 1, "btnDotNet_Addins", ".NET Add-ins...", btnDotNet_Addins_Click);
        } // end OnCreateControl

        /// <summary>
        /// Adds a button Row rows below Below, in the same container.
        /// </summary>
        private Button AddButton(Control Below, int Row, string Name, string Text, EventHandler Click)
        {
            Button btn = new Button();
            btn.Name = Name;
            btn.Text = Text;
            btn.Size = new Size(130, 23);
            if (Below != null)
            {
                // Row 0 would place the new button exactly on top of Below.
                btn.Location = new Point(Below.Left, Below.Top + Row * 29);
                Below.Parent.Controls.Add(btn);
            }
            btn.Click += Click;
            return btn;
        } // end AddButton
        #endregion

        #region Access Lists
        private void btnBrowsing_Access_Click(object sender, EventArgs e)
        {
            ShowACL(new BrowserACL());
        } // end btnBrowsing_Access_Click

        private void btnScripting_Access_Click(object sender, EventArgs e)
        {
            ShowACL(new ScriptACL());
        } // end btnScripting_Access_Click

        private void btnProtocol_Access_Click(object sender, EventArgs e)
        {
            ShowACL(new ProtocolACL());
        } // end btnProtocol_Access_Click

        /// <summary>
        /// Edits an access list read from the settings table; a changed list is written back.
        /// </summary>
        private void ShowACL(DormeRoACLBase ACL)
        {
            ACL.LoadFromTable(SubMain.Settings);
            // The field is set while the dialog is open, so code reaching the access list view
            // through FormMain sees this dialog.
            frmACLView = new FormACLView(ACL);
            try
            {
                frmACLView.ShowDialog(this);
                // Nothing is written and the config is not marked dirty unless the list was
                // changed.
                if (frmACLView.ACL_Modified)
                {
                    ACL.SaveToTable(SubMain.Settings);
                    SubMain.Dirty_Config = true;
                }
            }
            finally
            {
                // This runs even if ShowDialog throws, so the field never keeps a disposed form.
                frmACLView.Dispose();
                frmACLView = null;
            }
        } // end ShowACL
        #endregion

        #region Lists
        private void ShowList(KWListType ListType)
        {
            frmListView = new FormListView(ListType);
            frmListView.ShowDialog(this);
            frmListView.Dispose();
        } // end ShowList

        private void btnSecondMonURLs_Click(object sender, EventArgs e) { ShowList(KWListType.SecondaryMonitors); }
        private void btnPhoneNumbers_Click(object sender, EventArgs e) { ShowList(KWListType.PhoneNumbers); }
        private void btnSIPCodecs_Click(object sender, EventArgs e) { ShowList(KWListType.SIPCodecs); }
        private void btnWMIHB_Click(object sender, EventArgs e) { ShowList(KWListType.WMIHeartbeatItems); }
        private void btnEventFilters_Click(object sender, EventArgs e) { ShowList(KWListType.EventLogEntryFilters); }
        private void btnDevMon_Click(object sender, EventArgs e) { ShowList(KWListType.MonitoredDevices); }
        private void btnOutput_Devices_Click(object sender, EventArgs e) { ShowList(KWListType.OutputDevices); }
        private void btnDotNet_Addins_Click(object sender, EventArgs e) { ShowList(KWListType.DotNetAssemblies); }
        #endregion

        #region Dialogs
        /// <summary>
        /// Shows a dialog kept in a FormMain field, then disposes it and clears the field.
        /// </summary>
        private void ShowDialogField<T>(ref T Field, T Dialog) where T : Form
        {
            // The field is set before ShowDialog because the settings table fills and reads the
            // dialog through it while it is open.
            Field = Dialog;
            try
            {
                Field.ShowDialog(this);
            }
            finally
            {
                // Dispose and clearing happen in finally, so an exception from the dialog still
                // leaves the field null.
                Field.Dispose();
                Field = null;
            }
        } // end ShowDialogField

        private void btnPopup_Settings_Click(object sender, EventArgs e) { ShowDialogField(ref frmPopup_Settings, new FormPopupSettings()); }
        private void btnDialerMsgs_Click(object sender, EventArgs e) { ShowDialogField(ref frmDialerMsgs, new FormDialerMsgs()); }
        private void btnDialpad_Click(object sender, EventArgs e) { ShowDialogField(ref frmDialpad, new FormDialerKeypad()); }
        private void btnAdvServer_Click(object sender, EventArgs e) { ShowDialogField(ref frmAdvServer, new FormAdvServer()); }
        private void btnClickOnce_Click(object sender, EventArgs e) { ShowDialogField(ref frmClickOnceConfig, new FormClickOnceConfig()); }
        private void btnTLSession_Click(object sender, EventArgs e) { ShowDialogField(ref frmTLSessionUI, new FormTLSessionUI()); }
        private void btnSecDevTimeout_Click(object sender, EventArgs e) { ShowDialogField(ref frmSecDevTimeoutWarn, new FormSecDevTimeoutWarn()); }
        private void btnVirtKbd_Click(object sender, EventArgs e) { ShowDialogField(ref frmVirtKbd, new FormVirtKbd()); }
        private void btnJSInjection_Click(object sender, EventArgs e) { ShowDialogField(ref frmJSInject, new FormJSInjection()); }
        private void btnDisplaySchedule_Click(object sender, EventArgs e) { ShowDialogField(ref frmDisplaySchedule, new FormScheduleOnOff()); }
        private void menuConfig_Prefs_Click(object sender, EventArgs e) { ShowDialogField(ref frmConfig_Prefs, new FormConfigPrefs()); }
        private void menuLicense_Click(object sender, EventArgs e) { ShowDialogField(ref frmLicense, new FormKWLicense()); }

        /// <summary>
        /// The server command schedule has its own field; the other four share frmServSched.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            if (sender == btnServerCmdSchedule)
                ShowDialogField(ref frmSrvrCmd, new FormServerSched(FormServerSched.ScheduleType.ServerCmd));
            else
                ShowDialogField(ref frmServSched, new FormServerSched((sender == btnStatsSchedule) ? FormServerSched.ScheduleType.StatsUpload :
                    (sender == btnUpdateSchedule) ? FormServerSched.ScheduleType.ContentUpdate :
                    (sender == btnAuditSchedule) ? FormServerSched.ScheduleType.FileAudit : FormServerSched.ScheduleType.Shutdown));
        } // end btnSchedule_Click

        /// <summary>
        /// Tests the DormeRo server the settings name with the kiosk and unit names shown.
        /// </summary>
        private void btnTestServer_Click(object sender, EventArgs e)
        {
            // All three server values come from the current value column. A value in SSL Ignore
            // Flags that is not a number makes Convert.ToInt64 throw before the dialog opens.
            Settings_Table_Functions st = SubMain.Settings;
            using (FormServerTest frmTest = new FormServerTest(st["Data Transfer", "Server URL"][st.current_value].ToString(),
                st["Data Transfer\\Statistics", "site_name"][st.current_value].ToString(), txtKiosk_Name.Text, txtUnit_Name.Text,
                new BitField(Convert.ToInt64(st["Data Transfer", "SSL Ignore Flags"][st.current_value], SubMain.NumberFormat)), null))
            {
                frmTest.ShowDialog(this);
            }
        } // end btnTestServer_Click

        private void menuSecurity_Audit_Click(object sender, EventArgs e)
        {
            using (FormSecurityAudit frmAudit = new FormSecurityAudit())
            {
                frmAudit.ShowDialog(this);
            }
        } // end menuSecurity_Audit_Click

        private void menuEvent_Log_Click(object sender, EventArgs e)
        {
            using (FormEventLog frmEventLog = new FormEventLog())
            {
                frmEventLog.ShowDialog(this);
            }
        } // end menuEvent_Log_Click

        private void menuHelp_Desk_Click(object sender, EventArgs e)
        {
            using (FormDownloadFile frmDownload = new FormDownloadFile(FormDownloadFile.FileDownloadType.HelpDesk))
            {
                // The downloaded file is opened only on an OK result. Cancel or failure leaves it
                // unopened.
                if (frmDownload.ShowDialog(this) == DialogResult.OK)
                    System.Diagnostics.Process.Start(frmDownload.DestinationFilePath);
            }
        } // end menuHelp_Desk_Click

        private void menuAbout_Click(object sender, EventArgs e)
        {
            using (FormAboutWindow frmAbout = new FormAboutWindow())
            {
                frmAbout.ShowDialog(this);
            }
        } // end menuAbout_Click
        #endregion
    } // end class FormMain
} // end namespace KW_ConfigTools
