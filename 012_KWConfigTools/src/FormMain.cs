using System;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using CS_Utility_Lib;
using System.ServiceModel;
using System.Web;

namespace KW_ConfigTools
{
    partial class FormMain : Form
    {
        #region "Event Handlers"

        void menuUser_Guide_Click(object sender, EventArgs e)
        {
            // open the help file
            HelpPageHelper.TryOpenHelpPage();
        } // end menuUser_Guide_Click(*)

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            openFileDialog1_ok = true;
        } // end openFileDialog1_FileOk(*)

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            saveFileDialog1_ok = true;
        } // end saveFileDialog1_FileOk(*)

        private void contextHelp_Help_Click(object sender, EventArgs e)
        {
            // open help page

            string strControl = contextHelp_Help.GetContextMenu().SourceControl.Name;

            switch (strControl)
            {
                case "btnBrowsing_Access":
                    HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#browseAccess");
                    break;
                case "pnlGeneral":
                    HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html");
                    break;
                case "pnlBrowser":
                    HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html");
                    break;
                case "lblStart_Page_URL":
                    HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#startPage");
                    break;
                case "grpXML_Config":
                    HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html#XMLConfig");
                    break;
                case "TabList":
                    if (TabList.SelectedItems[0].Text == "General")
                        HelpPageHelper.TryOpenHelpPage("ConfigGeneralTab.html");
                    else if (TabList.SelectedItems[0].Text == "Browser")
                        HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html");
                    break;
                case "grpRestriction_Messages":
                    HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html#restrictionMessages");
                    break;
                case "grpBrowser_Interface_Settings":
                    HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html#browserInterface");
                    break;
                case "btnPopup_Settings":
                    HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html#popupSettings");
                    break;
                case "btnLic_Popup":
                    HelpPageHelper.TryOpenHelpPage("ConfigHelpMenu.html#license");
                    break;
                case "btnUser_Interface":
                    HelpPageHelper.TryOpenHelpPage("ConfigBrowserTab.html#UserInterface");
                    break;
                default:
                    HelpPageHelper.TryOpenHelpPage("ConfigQuickStart.html");
                    break;
            } // end switch (strControl)
        } // end contextHelp_Help_Click(*)

        private void btnUser_Interface_Click(object sender, EventArgs e)
        {
            // launch user interface form

            frmToolbar = new FormToolbar();
            frmToolbar.ShowDialog(this);
            frmToolbar.Dispose();
            frmToolbar = null;
        } // end btnUser_Interface_Click(*)

        private void btnError_Handling_Click(object sender, EventArgs e)
        {
            // launch error handling form

            frmErrors = new FormErrors();
            frmErrors.ShowDialog(this);
        } // end btnError_Handling_Click(*)

        private void btnExternal_Apps_Click(object sender, EventArgs e)
        {
            // launch external apps form

            frmExtApps = new FormExtApps();
            frmExtApps.ShowDialog(this);
        } // end btnExternal_Apps_Click(*)

        private void SetChecks(Control Ctrl, bool check)
        {
            // this sub, and the one below, checks and unchecks all controls on a form

            for (int i = 0; i < Ctrl.Controls.Count; i++)
            {
                // Matches the exact runtime type name, so a CheckBox subclass is not treated as a
                // checkbox; it is recursed into as a container instead.
                if (Ctrl.Controls[i].GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    // chkKey_CtrlAltDel can be checked by a bulk check but is never cleared by a
                    // bulk uncheck.
                    if (Ctrl.Controls[i].Name != "chkKey_CtrlAltDel" || check == true)
                    {
                        CheckBox CB = (CheckBox)Ctrl.Controls[i];
                        CB.Checked = check;
                    } // end if (chkKey_CtrlAltDel || check == true)
                }
                else
                {
                    // Any non-checkbox control is searched for nested checkboxes, so group boxes
                    // and panels at any depth are covered.
                    SetChecks(Ctrl.Controls[i], check);
                } // end if (checkbox) ... else ...
            } // end for (int i)
        } // end SetChecks(*)

        private void chkPostPrintDialog_CheckedChanged(object sender, EventArgs e)
        {
            // if the post print dialog is checked, enable the print dialog textbox, otherwise, disable it

            if (chkPostPrintDialog.Checked == true)
            {
                txtPostPrintDialog.Enabled = true;
                txtPostPrintDialog.Text = txtPostPrintDialog.Tag.ToString();
            }
            else
            {
                // The typed text is parked in Tag while the box is unchecked, so checking it again
                // restores the text. Tag must hold a non-null value before the first check, or the
                // ToString call on the restore path throws.
                txtPostPrintDialog.Tag = txtPostPrintDialog.Text;
                txtPostPrintDialog.Text = "";
                txtPostPrintDialog.Enabled = false;
            } // end if (chkPostPrintDialog.Checked == true) ... else ...
        } // end chkPostPrintDialog_CheckedChanged(*)

        private void chkModalPrintAlert_CheckedChanged(object sender, EventArgs e)
        {
            // if the modal print alert checkbox is checked, the textbox for the message is enabled, otherwise it is not
            txtModalPrintAlert.Enabled = chkModalPrintAlert.Checked;
        } // end chkModalPrintAlert_CheckedChanged(*)

        private void chkCustomPrintTemp_CheckedChanged(object sender, EventArgs e)
        {
            // if the use custom template checkbox is checked, the textbox for the custom template filename is enabled, otherwise it is not
            txtCustomPrintTemp.Enabled = chkCustomPrintTemp.Checked;
        } // end chkCustomPrintTemp_CheckedChanged(*)

        private void chkDisableJSPrint_CheckedChanged(object sender, EventArgs e)
        {
            // if the disable JS print checkbox is checked, the textbox for the prefunction alert message is enabled, otherwise it is not
            chkDisableJSPrintDlg.Enabled = !chkDisableJSPrint.Checked;
            chkJSPrintMessage.Enabled = chkDisableJSPrint.Checked;
            // The message box is usable only when JS print is disabled and a message is requested,
            // and this matches the rule in chkJSPrintMessage_CheckedChanged.
            txtJSPrintMessage.Enabled = chkDisableJSPrint.Checked && chkJSPrintMessage.Checked;
        } // end chkDisableJSPrint_CheckedChanged(*)

        private void chkJSPrintMessage_CheckedChanged(object sender, EventArgs e)
        {
            if (chkJSPrintMessage.Checked)
            {
                txtJSPrintMessage.Enabled = chkDisableJSPrint.Checked && chkJSPrintMessage.Checked;
                // Restores the text parked in Tag by the unchecked branch. As with the post-print
                // dialog box, Tag must not be null here.
                txtJSPrintMessage.Text = txtJSPrintMessage.Tag.ToString();
            }
            else
            {
                txtJSPrintMessage.Tag = txtJSPrintMessage.Text;
                txtJSPrintMessage.Text = "";
                txtJSPrintMessage.Enabled = chkDisableJSPrint.Checked && chkJSPrintMessage.Checked;
            } // end if (chkJSPrintMessage.Checked) ... else ....
        } // end chkJSPrintMessage_CheckedChanged(*)

        private void txtPostPrintDialog_TextChanged(object sender, EventArgs e)
        {
            // if the textbox isn't empty, make sure the checkbox is checked (only while the config is being populated)

            if (SubMain.Settings.IsPopulating == true)
            {
                // Blank or whitespace-only text loads as unchecked. Outside population the
                // checkbox drives the text, not the other way round.
                if (txtPostPrintDialog.Text.Trim() == "")
                    chkPostPrintDialog.Checked = false;
                else
                    chkPostPrintDialog.Checked = true;
            } // end if (isPopulating == true)
        } // end txtPostPrintDialog_TextChanged(*)

        private void txtJSPrintMessage_TextChanged(object sender, EventArgs e)
        {
            // if the textbox isn't empty, make sure the checkbox is checked (only while the config is being populated)

            if (SubMain.Settings.IsPopulating == true)
            {
                if (txtJSPrintMessage.Text.Trim() == "")
                    chkJSPrintMessage.Checked = false;
                else
                    chkJSPrintMessage.Checked = true;
            } // end if (isPopulating == true)
        } // end txtJSPrintMessage_TextChanged(*)

        void btnEditAttractScreens_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     launches a decendent form of the FormListView form with the
            ///     KWListType parameter set to KWListType.AttractScreens
            /// </summary>
            frmListView = new FormListView(KWListType.AttractScreens);
            frmListView.ShowDialog(this);
            frmListView.Dispose();
        } // end btnEditAttractScreens_Click(*)

        private void chkActivateInactivity_CheckedChanged(object sender, EventArgs e)
        {
            // enable/disable the timeout sting and text box accordingly

            lblInactivityTimer.Enabled = chkActivateInactivity.Checked;
            numInactivityTimer.Enabled = chkActivateInactivity.Checked;
            btnCustomTimeouts.Enabled = chkActivateInactivity.Checked;
            btnTimeout_Warning.Enabled = chkActivateInactivity.Checked;
        } // end chkActivateInactivity_CheckedChanged(*)

        private void chkClearCache_CheckedChanged(object sender, EventArgs e)
        {
            // enable/disable the no clear media checkbox accordingly

            chkNoClearMedia.Enabled = chkClearCache.Checked;
            chkOnlyClearHTTPS.Enabled = chkClearCache.Checked;
        } // end chkClearCache_CheckedChanged(*)

        void chkSessionEndURL_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enables/ disables the controls in the grpSessionEndURL group
            /// </summary>
            grpSessionEndURL.Enabled = chkSessionEndURL.Checked;
        } // end chkSessionEndURL_CheckedChanged(*)

        void chkActivateSecondMon_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enables/disables the btnSecondMonURLs control
            /// </summary>
            btnSecondMonURLs.Enabled = chkActivateSecondMon.Checked;
        } // end chkActivateSecondMon_CheckedChanged(*)

        void btnCustomTimeouts_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     launches a decendent form of the FormListView form with the
            ///     KWListType parameter set to KWListType.CustomTimeouts
            /// </summary>
            frmListView = new FormListView(KWListType.CustomTimeouts);
            frmListView.ShowDialog(this);
            frmListView.Dispose();
        } // end btnCustomTimeouts_Click(*)

        void btnEE_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     shifts the focus back to the tab control and simulates a press of the 
            ///     TAB key to get past any stuck down keys in the Windows API's eyes
            /// </summary>
            TabList.Focus();
            // The focus must be on the tab control before the TAB is sent, so the keystroke lands
            // there and not on the button.
            SendKeys.SendWait("\t");

            // launch the FormEE form
            FormEE frmEE = new FormEE();
            frmEE.ShowDialog(this);
            frmEE.Dispose();
        } // end btnEE_Click(*)

        void btnTimeout_Warning_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     launches the FormTimeoutWarn form
            /// </summary>
            frmTimeoutWarn = new FormTimeoutWarn();
            frmTimeoutWarn.ShowDialog(this);
            frmTimeoutWarn.Dispose();
        } // end btnTimeout_Warning_Click(*)

        void btnUser_Security_Click(object sender, EventArgs e)
        {
            // launch the user/file security form

            frmUserSec = new FormUserSec();
            frmUserSec.ShowDialog(this);
            frmUserSec.Dispose();
        } // end btnUser_Security_Click(*)

        void btnSession_End_Dev_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     launches a decendent form of the FormListView form with the
            ///     KWListType parameter set to KWListType.SessionEndDevices
            /// </summary>
            frmListView = new FormListView(KWListType.SessionEndDevices);
            frmListView.ShowDialog(this);
            frmListView.Dispose();
        } // end btnSession_End_Dev_Click(*)

        void btnDialogSettings_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     launches the FormDialogSettings form
            /// </summary>
            frmDialogSettings = new FormDialogSettings();
            frmDialogSettings.ShowDialog(this);
            frmDialogSettings.Dispose();
        } // end btnDialogSettings_Click

        private void btnWatchdogSvc_Click(object sender, EventArgs e)
        {
            /// <summary>
            ///     launches the FormServiceControl form looking for the service named "DormeRo"
            /// </summary>
            frmWatchdogCtrl = new System.ServiceProcess.FormServiceControl("DormeRo");
            frmWatchdogCtrl.ShowDialog(this);
            // The software watchdog settings are usable only while the service is running.
            // Hardware settings also need their own checkbox.
            grpSoftware_Watchdog.Enabled = frmWatchdogCtrl.IsRunning;
            if (frmWatchdogCtrl.IsRunning == false)
                grpHardware_Watchdog.Enabled = false;
            else
                grpHardware_Watchdog.Enabled = chkHardware_Watchdog.Checked;
            chkHardware_Watchdog.Enabled = frmWatchdogCtrl.IsRunning;

            frmWatchdogCtrl.Dispose();
            frmWatchdogCtrl = null;
        } // end btnWatchdogSvc_Click

        private void comboExitMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the two labels associated with the combobox selected item
            ///     when in non-population mode
            /// </summary>
            if (SubMain.Settings.IsPopulating == true)
                return;

            // The labels hold the stored exit values. Index 1 gives "AltF4" and mouse "1", index 2
            // gives "AltF4" and mouse "0", and any other index gives no key and mouse "0".
            // ExitMode_Changed maps them back only while populating.
            switch (comboExitMode.SelectedIndex)
            {
                case 1:         // both
                    lblKey_Exit.Text = "AltF4";
                    lblMouse_Exit.Text = "1";
                    break;
                case 2:         // mouse only
                    lblKey_Exit.Text = "AltF4";
                    lblMouse_Exit.Text = "0";
                    break;
                case 0:         // no exit
                default:
                    lblKey_Exit.Text = string.Empty;
                    lblMouse_Exit.Text = "0";
                    break;
            } // end switch
        } // end comboExitMode_SelectedIndexChanged

        private void ExitMode_Changed(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the selectedindex based on the value of the two labels
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
                return;

            // The key comparison ignores case. Any mouse value other than "0" counts as the mouse
            // exit being set.
            bool isAltF4 = lblKey_Exit.Text.ToLower() == "altf4";
            bool isClick = lblMouse_Exit.Text == "0";

            // A mouse value without AltF4 has no combo entry, so the final branch resets both
            // labels to the no-exit values.
            if (isClick == true && isAltF4 == false)
                comboExitMode.SelectedIndex = 0;
            else if (isClick == true && isAltF4 == true)
                comboExitMode.SelectedIndex = 2;
            else if (isClick == false && isAltF4 == true)
                comboExitMode.SelectedIndex = 1;
            else
            {
                // shouldn't reach here!
                lblKey_Exit.Text = string.Empty;
                lblMouse_Exit.Text = "0";
                comboExitMode.SelectedIndex = 0;
            } // end if...else if...      
        } // end ExitMode_Changed

        private void chkSWD_Hang_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enable/disable timeout section as needed
            /// </summary>
            lblSWD_Timer.Enabled = chkSWD_Hang.Checked;
            numSWD_Timer.Enabled = chkSWD_Hang.Checked;
            if (chkSWD_Hang.Checked == false)
                lblSWD_Timer_Val.Text = "0";
            else
            {
                // Turning the hang check on with a zero timeout would mean no timeout at all,
                // because the stored value "0" means off, so it falls back to 60.
                if (numSWD_Timer.Value == 0)
                    numSWD_Timer.Value = 60;
                // Assigning the NumericUpDown value can raise numSWD_Timer_ValueChanged, which
                // writes the same text to the label, so this line rewrites it consistently.
                lblSWD_Timer_Val.Text = numSWD_Timer.Value.ToString();
            } // end if...else
        } // end chkSWD_Hang_CheckedChanged

        private void chkHardware_Watchdog_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enable/disable hardware watchdog settings
            /// </summary>
            grpHardware_Watchdog.Enabled = chkHardware_Watchdog.Checked;
        } // end chkHardware_Watchdog_CheckedChanged

        private void lblSWD_Timer_Val_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the numSWD_Timer.Value property to the new string value,
            ///     using at least 180 seconds
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
                return;

            if (CS_Utility_Lib.Utils.IsNumeric(lblSWD_Timer_Val.Text) == true)
            {
                decimal dblSeconds = System.Convert.ToDecimal(lblSWD_Timer_Val.Text, SubMain.NumberFormat);

                // A stored value of 0 or less means the hang check is off. Positive values below
                // 180 are raised to 180, so a stored 60 shows as 180.
                if (dblSeconds > 0)
                {
                    chkSWD_Hang.Checked = true;
                    if (dblSeconds < 180)
                        dblSeconds = 180;
                    // The value must lie within numSWD_Timer's Minimum and Maximum, or the
                    // NumericUpDown throws.
                    numSWD_Timer.Value = dblSeconds;
                } // end if(seconds > 0)
                else
                {
                    chkSWD_Hang.Checked = false;
                    numSWD_Timer.Value = 180;
                } // end if ... else
            } // end if (IsNumerc)
            else
                lblSWD_Timer_Val.Text = "180";
        } // end lblSWD_Timer_Val_TextChanged

        private void numSWD_Timer_ValueChanged(object sender, EventArgs e)
        {
            lblSWD_Timer_Val.Text = numSWD_Timer.Value.ToString();
        } // end numSWD_Timer_ValueChanged

        private void lblHWD_Device_Val_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the combobox index based on the new string value
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
                return;

            if (CS_Utility_Lib.Utils.IsNumeric(lblHWD_Device_Val.Text) == true)
            {
                // The stored value is 1-based and the combo index is 0-based, so a stored 1
                // selects index 0. A stored 0 gives -1, which clears the selection.
                comboHWD_Device.SelectedIndex = System.Convert.ToInt32(
                    lblHWD_Device_Val.Text, SubMain.NumberFormat) - 1;
            } // end if (IsNumeric)
            else
                lblHWD_Device_Val.Text = "1";
        } // end lblHWD_Device_Val_TextChanged

        private void comboHWD_Device_SelectedIndexChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets a nonvisible (1-based) value of the selected index
            /// </summary>
            lblHWD_Device_Val.Text = (comboHWD_Device.SelectedIndex + 1).ToString();
        } // end comboHWD_Device_SelectedIndexChanged

        private void lblDisableCDAutorun_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the checkbox to match the 6th bit of the value when the textchanged event fires
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
                return;

            // Bit 0x20 (decimal 32) is the only bit mirrored into the checkbox, and other bits are
            // kept by the reverse handler. For example, 0x91 is 145, so the box is unchecked. The
            // text must be numeric, or the conversion throws.
            bool isChecked = (System.Convert.ToInt32(lblDisableCDAutorun.Text, SubMain.NumberFormat) & 32) == 32;
            chkDisableCDAutorun.Checked = isChecked;
        } // end lblDisableCDAutorun_TextChanged

        private void chkDisableCDAutorun_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     changes the 6th bit of the current string value to match the check box state
            /// </summary>
            int iBitVal = System.Convert.ToInt32(lblDisableCDAutorun.Text, SubMain.NumberFormat);
            if (chkDisableCDAutorun.Checked == true)
                iBitVal |= 0x20;       // if checked, turn the 6th bit on
            else
                iBitVal &= ~(0x20);    // if unchecked, turn off the 6th bit
            lblDisableCDAutorun.Text = iBitVal.ToString();
        } // end chkDisableCDAutorun_CheckedChanged

        private void lblDisableUSBStorage_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the checkbox state to checked if the value of the string yields the numeric value of "4"
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
                return;

            // Only the value 4 counts as disabled, and every other value loads as unchecked.
            switch (System.Convert.ToInt32(lblDisableUSBStorage.Text, SubMain.NumberFormat))
            {
                case 4:
                    chkDisableUSBStorage.Checked = true;
                    break;
                default:
                    chkDisableUSBStorage.Checked = false;
                    break;
            } // end switch("value")
        } // end lblDisableUSBStorage_TextChanged

        private void chkDisableUSBStorage_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the string value to "4" if the checkbox is checked, "2" if unchecked
            ///     while the string value is "4"
            /// </summary>
            if (chkDisableUSBStorage.Checked == true && lblDisableUSBStorage.Text != "4")
                lblDisableUSBStorage.Text = "4";
            else if (chkDisableUSBStorage.Checked == false && lblDisableUSBStorage.Text == "4")
                lblDisableUSBStorage.Text = "2";
        } // end chkDisableUSBStorage_CheckedChanged

        private void lblDisableAdminMenu_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the checkbox state based on the value of the string
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
            {
                return;
            } // end if (Not Populating)

            // The meaning is inverted: stored "Yes" leaves the checkbox unchecked, and any other
            // text checks it. The reverse handler writes "No" when checked.
            if (lblDisableAdminMenu.Text.Trim().ToLower() == "yes")
                chkDisableAdminMenu.Checked = false;
            else
                chkDisableAdminMenu.Checked = true;
        } // end lblDisableAdminMenu_TextChanged

        private void chkDisableAdminMenu_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the string value based on the checkbox's checked state
            /// </summary>
            if (chkDisableAdminMenu.Checked == true)
                lblDisableAdminMenu.Text = "No";
            else
                lblDisableAdminMenu.Text = "Yes";
        } // end chkDisableAdminMenu_CheckedChanged

        private void lblClearIECache_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the checkbox state based on the invert of the string numeric value (1 = false, 0 = true)
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
            {
                return;
            } // end if (Not Populating)

            // Any nonzero number counts as "retain" and unchecks the box. A stored 0 checks it.
            // The reverse handler writes only 0 or 1.
            bool retain = Convert.ToBoolean(Convert.ToInt32(lblClearIECache.Text, SubMain.NumberFormat));
            chkClearIECache.Checked = !retain;
        } // end lblClearIECache_TextChanged

        private void chkClearIECache_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the string numeric value based on the invert of the checkbox state
            /// </summary>
            int val = Convert.ToInt32(!chkClearIECache.Checked, SubMain.NumberFormat);
            lblClearIECache.Text = val.ToString();
        } // end chkClearIECache_CheckedChanged

        private void lblDisableMessenger_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the checkbox state based on the value of the string numeric value
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
            {
                return;
            }

            // Values 3 and 4 both count as disabled, but checking always writes 4 and unchecking
            // writes 2. A stored 3 is rewritten only when the box changes.
            switch (Convert.ToInt32(lblDisableMessenger.Text, SubMain.NumberFormat))
            {
                case 3: case 4:
                    chkDisableMessenger.Checked = true;
                    break;
                default:
                    chkDisableMessenger.Checked = false;
                    break;
            } // end switch("numeric value")
        } // end lblDisableMessenger_TextChanged

        private void chkDisableMessenger_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the string numeric value based on the checkbox state
            /// </summary>
            if (chkDisableMessenger.Checked == true)
                lblDisableMessenger.Text = "4";
            else
                lblDisableMessenger.Text = "2";
        } // end chkDisableMessenger_CheckedChanged

        private void lblStart_on_Boot_TextChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     set the checked state based on the label text; only while the config is being populated
            /// </summary>
            if (SubMain.Settings.IsPopulating == false)
            {
                return;
            } // end if(Not Populating)

            // Empty text or the literal "<val>" means not set, and any other text, such as a
            // shortcut name, counts as enabled.
            if (lblStart_on_Boot.Text.Length == 0 || lblStart_on_Boot.Text == "<val>")
                chkStart_on_Boot.Checked = false;
            else
                chkStart_on_Boot.Checked = true;
        } // end lblStart_on_Boot_TextChanged

        private void chkStart_on_Boot_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the label text based on the checked state and, unless the config is being populated,
            ///     warns that shell mode is preferred
            /// </summary>
            if (chkStart_on_Boot.Checked == true)
                lblStart_on_Boot.Text = "Boot_KWK.lnk";
            else
                lblStart_on_Boot.Text = string.Empty;

            // The label is updated before this early return, so population and silent mode still
            // keep the stored value in step. Only the warning is skipped.
            if (SubMain.Settings.IsPopulating == true)
                return;

            if (chkStart_on_Boot.Checked == false)
                return;

            if (SubMain.silent == true)
                return;

            // The help page is registered only while the message box is open, and the finally
            // block clears it even if showing the box throws.
            Guid guid = HelpPageHelper.SetHelpPage("bestpractices.html#startOnBoot");

            DialogResult userInput;
            try
            {
                // The Help button is offered only when the help file exists. The default button is
                // No, so Enter keeps the current choice.
                if (File.Exists(SubMain.HelpFilePath) == true)
                    userInput = MessageBox.Show(string.Format("The 'Start on Boot' option is not recommended.\r\nShell mode is the preferred method for starting {0} at boot time.\r\nWould you like to try to enable shell mode now?\r\n\r\nClick 'Yes' to switch to shell mode.\r\nClick 'No' to continue using 'Start on Boot'.\r\nClick 'Cancel' to disable 'Start on Boot'.\r\nClick 'Help' to read more.",
                                            SubMain.Display_Name), "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, 0, true);
                else
                    userInput = MessageBox.Show(string.Format("The 'Start on Boot' option is not recommended.\r\nShell mode is the preferred method for starting {0} at boot time.\r\nWould you like to try to enable shell mode now?\r\n\r\nClick 'Yes' to switch to shell mode.\r\nClick 'No' to continue using 'Start on Boot'.\r\nClick 'Cancel' to disable 'Start on Boot'.",
                                        SubMain.Display_Name), "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, 0, false);
            } // end try
            finally
            {
                HelpPageHelper.ClearHelpPage(guid);
            }

            switch (userInput)
            {
                case DialogResult.Yes:
                    // switch to shell mode
                    chkStart_on_Boot.Checked = false;
                    frmUserSec = new FormUserSec();
                    using (frmUserSec)
                    {
                        frmUserSec.ShowDialog(this);
                    } // end using
                    break;
                case DialogResult.Cancel:
                    // disable start on boot
                    chkStart_on_Boot.Checked = false;
                    break;
                case DialogResult.No:
                default:
                    // continue using start on boot
                    break;
            } // end switch
        } // end chkStart_on_Boot_CheckedChanged(*)

        private void chkHeartbeat_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enables and disables the associated heartbeat controls
            /// </summary>
            lblHBInterval.Enabled = chkHeartbeat.Checked;
            numHBInterval.Enabled = chkHeartbeat.Checked;
            grpEventMonitor.Enabled = chkHeartbeat.Checked;
            chkDevMon.Enabled = chkHeartbeat.Checked;
            // The device monitor button needs both the heartbeat and the device monitor checkbox,
            // and chkDevMon_CheckedChanged keeps the same rule.
            btnDevMon.Enabled = chkHeartbeat.Checked && chkDevMon.Checked;
            btnWMIHB.Enabled = chkHeartbeat.Checked;
        } // end chkHeartbeat_CheckedChanged

        private void chkDevMon_CheckedChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enables and disables the associated btnDevMon control
            /// </summary>
            btnDevMon.Enabled = chkHeartbeat.Checked && chkDevMon.Checked;
        } // end chkDevMon_CheckedChanged

        private void comboConnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            /// <summary>
            ///     enables/disables the associated controls
            /// </summary>
            lblServerConnName.Enabled = txtServerConnName.Enabled = (comboConnType.SelectedIndex == 2);
            btnTestServer.Enabled = (comboConnType.SelectedIndex == 1);
        } // end comboConnType_SelectedIndexChanged

        private void Event_Mon_Check_Changed(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the index flag labels based on the check status
            /// </summary>

            if (CS_Utility_Lib.Utils.IsNumeric(lblUE_Type.Text) == false)
                lblUE_Type.Text = "0";

            switch ((sender as Control).Name)
            {
                case "chkUEErrors":
                    if (chkUEErrors.Checked == true)
                    {
                        // Bits 1, 2 and 4 of lblUE_Type map to errors, warnings and info. Checking
                        // ORs a bit in. Unchecking XORs it out only when it is set, so the XOR
                        // never turns a bit on. For example, 5 with warnings checked becomes 7.
                        lblUE_Type.Text = (long.Parse(lblUE_Type.Text, SubMain.NumberFormat) | Convert.ToInt64(1)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Type.Text, SubMain.NumberFormat) & 1) == 1)
                        lblUE_Type.Text = (long.Parse(lblUE_Type.Text, SubMain.NumberFormat) ^ 1).ToString();
                    break;
                case "chkUEWarn":
                    if (chkUEWarn.Checked == true)
                    {
                        lblUE_Type.Text = (long.Parse(lblUE_Type.Text, SubMain.NumberFormat) | Convert.ToInt64(2)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Type.Text, SubMain.NumberFormat) & 2) == 2)
                        lblUE_Type.Text = (long.Parse(lblUE_Type.Text, SubMain.NumberFormat) ^ 2).ToString();
                    break;
                case "chkUEInfo":
                    if (chkUEInfo.Checked == true)
                    {
                        lblUE_Type.Text = (long.Parse(lblUE_Type.Text, SubMain.NumberFormat) | Convert.ToInt64(4)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Type.Text, SubMain.NumberFormat) & 4) == 4)
                        lblUE_Type.Text = (long.Parse(lblUE_Type.Text, SubMain.NumberFormat) ^ 4).ToString();
                    break;
                case "chkUEKW":
                    if (chkUEKW.Checked == true)
                    {
                        // lblUE_Val and lblME_Val each use bits 1, 2, 4 and 8 for the TELRINIA,
                        // App, Sec and Sys boxes, and they follow the same set and clear rule.
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(1)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Val.Text, SubMain.NumberFormat) & 1) == 1)
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) ^ 1).ToString();
                    break;
                case "chkUEApp":
                    if (chkUEApp.Checked == true)
                    {
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(2)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Val.Text, SubMain.NumberFormat) & 2) == 2)
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) ^ 2).ToString();
                    break;
                case "chkUESec":
                    if (chkUESec.Checked == true)
                    {
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(4)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Val.Text, SubMain.NumberFormat) & 4) == 4)
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) ^ 4).ToString();
                    break;
                case "chkUESys":
                    if (chkUESys.Checked == true)
                    {
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(8)).ToString();
                    } // end if
                    else if ((long.Parse(lblUE_Val.Text, SubMain.NumberFormat) & 8) == 8)
                        lblUE_Val.Text = (long.Parse(lblUE_Val.Text, SubMain.NumberFormat) ^ 8).ToString();
                    break;
                case "chkMEKW":
                    if (chkMEKW.Checked == true)
                    {
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(1)).ToString();
                    } // end if
                    else if ((long.Parse(lblME_Val.Text, SubMain.NumberFormat) & 1) == 1)
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) ^ 1).ToString();
                    break;
                case "chkMEApp":
                    if (chkMEApp.Checked == true)
                    {
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(2)).ToString();
                    } // end if
                    else if ((long.Parse(lblME_Val.Text, SubMain.NumberFormat) & 2) == 2)
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) ^ 2).ToString();
                    break;
                case "chkMESec":
                    if (chkMESec.Checked == true)
                    {
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(4)).ToString();
                    } // end if
                    else if ((long.Parse(lblME_Val.Text, SubMain.NumberFormat) & 4) == 4)
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) ^ 4).ToString();
                    break;
                case "chkMESys":
                    if (chkMESys.Checked == true)
                    {
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) | Convert.ToInt64(8)).ToString();
                    } // end if
                    else if ((long.Parse(lblME_Val.Text, SubMain.NumberFormat) & 8) == 8)
                        lblME_Val.Text = (long.Parse(lblME_Val.Text, SubMain.NumberFormat) ^ 8).ToString();
                    break;
            } // end switch
        } // end Event_Mon_Check_Changed

        private void Event_Mon_Label_Changed(object sender, EventArgs e)
        {
            /// <summary>
            ///     sets the checkbox states based on the index value labels
            /// </summary>

            if (SubMain.Settings.IsPopulating == false)
                return;

            // This runs only while populating, so setting the checkboxes here can rewrite the
            // labels via Event_Mon_Check_Changed, but only with the same bits.
            long lngVal;

            switch ((sender as Control).Name)
            {
                case "lblUE_Type":

                    if (CS_Utility_Lib.Utils.IsNumeric(lblUE_Type.Text) == false)
                        lblUE_Type.Text = "0";

                    lngVal = Convert.ToInt64(lblUE_Type.Text, SubMain.NumberFormat);

                    if ((lngVal & 1) == 1)
                        chkUEErrors.Checked = true;
                    else
                        chkUEErrors.Checked = false;

                    if ((lngVal & 2) == 2)
                        chkUEWarn.Checked = true;
                    else
                        chkUEWarn.Checked = false;

                    if ((lngVal & 4) == 4)
                        chkUEInfo.Checked = true;
                    else
                        chkUEInfo.Checked = false;
                    break;
                case "lblUE_Val":

                    // Unlike lblUE_Type, non-numeric value labels are left as they are and the
                    // checkboxes stay unchanged.
                    if (CS_Utility_Lib.Utils.IsNumeric(lblUE_Val.Text) == false)
                        return;

                    lngVal = Convert.ToInt64(lblUE_Val.Text, SubMain.NumberFormat);

                    if ((lngVal & 1) == 1)
                        chkUEKW.Checked = true;
                    else
                        chkUEKW.Checked = false;

                    if ((lngVal & 2) == 2)
                        chkUEApp.Checked = true;
                    else
                        chkUEApp.Checked = false;

                    if ((lngVal & 4) == 4)
                        chkUESec.Checked = true;
                    else
                        chkUESec.Checked = false;

                    if ((lngVal & 8) == 8)
                        chkUESys.Checked = true;
                    else
                        chkUESys.Checked = false;
                    break;
                case "lblME_Val":

                    if (CS_Utility_Lib.Utils.IsNumeric(lblME_Val.Text) == false)
                        return;

                    lngVal = Convert.ToInt64(lblME_Val.Text, SubMain.NumberFormat);

                    if ((lngVal & 1) == 1)
                        chkMEKW.Checked = true;
                    else
                        chkMEKW.Checked = false;

                    if ((lngVal & 2) == 2)
                        chkMEApp.Checked = true;
                    else
                        chkMEApp.Checked = false;

                    if ((lngVal & 4) == 4)
                        chkMESec.Checked = true;
                    else
                        chkMESec.Checked = false;

                    if ((lngVal & 8) == 8)
                        chkMESys.Checked = true;
                    else
                        chkMESys.Checked = false;
                    break;
            } // end switch
        } // end Event_Mon_Label_Changed

        #endregion "End Event Handlers"
    } // end class FormMain
} // end namespace KW_ConfigTools
