/*
 * Saves the list-entry dialog's controls either into a new entry appended to one of the owner
 * control's lists or into the owner's currently selected entry; ListType picks the kind of entry
 * and IsEdit picks add versus edit. Several list types check their input first (regex patterns,
 * COM port text, block message text, Yes/No prompts) and return early, which leaves the dialog
 * open and the owner unchanged. Every branch that completes falls through to a shared tail that
 * marks the owner dirty and closes the form. For two input device types, the handler then compares
 * a version stored in the local machine registry and may offer to download and run an installer.
 * The remaining handlers switch timeout and port fields on or off, keeping a timeout value in the
 * control's Tag so it can be put back.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Form for adding URLs to a specific list
    /// </summary>
    internal partial class FormListAdd : Form
    {
        /// <summary>
        /// Click event for the OK button.  Checks for duplicate entries.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each case either writes to _Owner and breaks to the shared dirty-and-close tail, or
            // returns early with the form still open. An unrecognised ListType throws instead.
            switch (ListType)
            {
                case KWListType.AttractScreens:
                    // In edit mode the values go through the owner's Selected_* properties, which
                    // act on whatever entry the owner has selected. In add mode a fresh entry is
                    // appended instead.
                    if (IsEdit)
                    {
                        _Owner.Selected_Attract_URL = txtAttractURL.Text;
                        _Owner.Selected_Attract_Action = comboAttractAction.SelectedIndex;
                        // Convert.ToInt32 on the NumericUpDown's decimal rounds to the nearest
                        // integer, with midpoints going to even, so 7.5 gives 8 and 6.5 gives 6.
                        // The plain (int) casts used elsewhere in this method truncate, so 7.5
                        // gives 7.
                        _Owner.Selected_Attract_Timeout = Convert.ToInt32(numAttractTimeout.Value, SubMain.NumberFormat);
                    }
                    else
                    {
                        // The arguments to Add are the URL, the action index and the timeout, in
                        // that order.
                        _Owner.AttractList.Add(txtAttractURL.Text, comboAttractAction.SelectedIndex, Convert.ToInt32(numAttractTimeout.Value, SubMain.NumberFormat));
                    }
                    break;
                case KWListType.CustomTimeouts:
                    if (IsEdit)
                    {
                        _Owner.Selected_CT_URL = txtCustomTimeout_URL.Text;
                        _Owner.Selected_CT_Timeout = Convert.ToInt32(numCustomTimeout_Timeout.Value, SubMain.NumberFormat);
                    }
                    else
                    {
                        _Owner.CustomTimeoutList.Add(txtCustomTimeout_URL.Text, Convert.ToInt32(numCustomTimeout_Timeout.Value, SubMain.NumberFormat));
                    }
                    break;
                case KWListType.MonitoredDevices:
                    if (IsEdit)
                    {
                        _Owner.Selected_RM_Dev = comboRMDev_Type.Text;
                        // The unboxing cast needs SelectedValue to hold a boxed int. Both the
                        // combo's display text and its value are stored.
                        _Owner.Selected_RM_DevType = (int)comboRMDev_Type.SelectedValue;
                        _Owner.Selected_RM_Name = comboRMDev_Name.Text;
                        _Owner.Selected_RM_SubType = (int)numRMDev_SubType.Value;
                        _Owner.Selected_RM_USB = chkRMUSB_Dev.Checked;
                        _Owner.Selected_RM_COM = (int)numRMPort.Value;
                        _Owner.Selected_RM_Poll = (int)numRMPoll.Value;
                        // The queue age is written directly on Selected_RM_Item rather than
                        // through a Selected_* property.
                        _Owner.Selected_RM_Item.Device_Queue_Age = (int)numRMQueueLimit.Value;
                        // The switch tests the device type just written above, so a type change
                        // made in this dialog also rebuilds the limits.
                        switch (_Owner.Selected_RM_DevType)
                        {
                            // Limits are cleared and refilled in a fixed order: index 0 holds the
                            // humidity min/max and index 1 holds the temperature min/max.
                            case (int)MonitoredDevices.WatchportH:
                                _Owner.Selected_RM_Item.Limits.Clear();
                                _Owner.Selected_RM_Item.Limits.Add(new DeviceMonitoringItemLimit(numMDWPHHumidityMin.Value, numMDWPHHumidityMax.Value));
                                _Owner.Selected_RM_Item.Limits.Add(new DeviceMonitoringItemLimit(numMDWPHTempMin.Value, numMDWPHTempMax.Value));
                                break;
                            case (int)MonitoredDevices.MEIBillAcceptorSerial:
                                // An existing single limit is kept as it is. Any other count is
                                // replaced with one placeholder 70..85 pair, so an item switched
                                // over from WatchportH with two limits ends up with exactly one.
                                if (_Owner.Selected_RM_Item.Limits.Count != 1)
                                {
                                    _Owner.Selected_RM_Item.Limits.Clear();
                                    _Owner.Selected_RM_Item.Limits.Add(new DeviceMonitoringItemLimit(70, 85)); // This setting doesn't mean anything, but we do need to have a value
                                }
                                break;
                            // Other device types keep whatever limits the selected item already
                            // had.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Add mode builds the item from the same controls as the edit branch and
                        // appends it once its limits are set.
                        DeviceMonitoringItem newNfoItem = new DeviceMonitoringItem();
                        newNfoItem.Device_Type = (int)comboRMDev_Type.SelectedValue;
                        newNfoItem.Device_Sub_Type = (int)numRMDev_SubType.Value;
                        newNfoItem.Device = comboRMDev_Type.Text;
                        newNfoItem.Device_Name = comboRMDev_Name.Text;
                        newNfoItem.Device_COM_Port = (int)numRMPort.Value;
                        newNfoItem.Device_USB = chkRMUSB_Dev.Checked;
                        newNfoItem.Device_Poll_Sec = (int)numRMPoll.Value;
                        newNfoItem.Device_Queue_Age = (int)numRMQueueLimit.Value;
                        switch (newNfoItem.Device_Type)
                        {
                            case (int)MonitoredDevices.WatchportH:
                                newNfoItem.Limits.Clear();
                                newNfoItem.Limits.Add(new DeviceMonitoringItemLimit(numMDWPHHumidityMin.Value, numMDWPHHumidityMax.Value));
                                newNfoItem.Limits.Add(new DeviceMonitoringItemLimit(numMDWPHTempMin.Value, numMDWPHTempMax.Value));
                                break;
                            case (int)MonitoredDevices.MEIBillAcceptorSerial:
                                // Clearing the freshly built item makes sure it ends up with
                                // exactly the one placeholder limit.
                                newNfoItem.Limits.Clear();
                                newNfoItem.Limits.Add(new DeviceMonitoringItemLimit(70, 85)); // This setting doesn't mean anything, but we do need to have a value
                                break;
                            default:
                                break;
                        }
                        _Owner.MonitoredDevList.Add(newNfoItem);
                    }
                    break;
                case KWListType.PhoneNumbers:
                    if (IsEdit)
                    {
                        _Owner.Selected_PN_Name = txtPNName.Text;
                        _Owner.Selected_PN_Title = txtPNTitle.Text;
                        _Owner.Selected_PN_Number = txtPNNum.Text;
                        _Owner.Selected_PN_ShowDialpad = chkPNShowDialpad.Checked;
                    }
                    else
                    {
                        // The argument order is number, name, title, dialpad flag, which differs
                        // from the order the edit branch assigns them.
                        _Owner.PhoneNumList.Add(txtPNNum.Text, txtPNName.Text, txtPNTitle.Text, chkPNShowDialpad.Checked);
                    }
                    break;
                case KWListType.SIPCodecs:
                    if (IsEdit)
                    {
                        // For SIP codecs only the combo text is stored; no other validation runs.
                        _Owner.SelectedSipCodec = cmbSCName.Text;
                    }
                    else
                    {
                        _Owner.SipCodecList.Add(cmbSCName.Text);
                    }
                    break;
                case KWListType.EventLogEntryFilters:
                    // An empty source filter skips the check. A non-empty one is compiled once
                    // only as a test; the Regex constructor throws on a bad pattern, and the catch
                    // warns and returns without saving.
                    if (!string.IsNullOrEmpty(txtELF_Src.Text))
                    {
                        try
                        {
                            new Regex(txtELF_Src.Text);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(this, "The source filter is not a valid regular express.", "Invalid Regex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    if (!string.IsNullOrEmpty(txtELF_Msg.Text))
                    {
                        try
                        {
                            new Regex(txtELF_Msg.Text);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(this, "The message filter is not a valid regular express.", "Invalid Regex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    if (IsEdit)
                    {
                        // SelectedValue is unboxed to int first and then cast to the enum, so the
                        // combo must hold int values.
                        _Owner.SelectedEventLogFilterEntry.TypeFilter = (EventLogFilterEntry.EventLogFilterTypes)(int)ddlELF_Type.SelectedValue;
                        _Owner.SelectedEventLogFilterEntry.SourceFilter = txtELF_Src.Text;
                        _Owner.SelectedEventLogFilterEntry.MessageFilter = txtELF_Msg.Text;
                    }
                    else
                    {
                        // The constructor takes the filter type as a plain int, not as the enum.
                        _Owner.EventLogFilterList.Add(new EventLogFilterEntry((int)ddlELF_Type.SelectedValue, txtELF_Src.Text, txtELF_Msg.Text));
                    }
                    break;
                case KWListType.SecondaryMonitors:
                    // The entry is built from the Clone() result of the list view's URL list, and
                    // the page delay is then set on that result.
                    I_Secondary_Monitors secMon = clvSMLUrlList.SecMonURLList.Clone();

                    // Set the page locking/delay
                    if (ddlSMLLockStep.SelectedValue != null && (int)ddlSMLLockStep.SelectedValue < 0)
                    {
                        secMon.PageDelay = (int)ddlSMLLockStep.SelectedValue;
                    }
                    else
                    {
                        secMon.PageDelay = (int)numSMLPageDelay.Value;
                    }

                    // Add to the main control's list
                    if (IsEdit)
                    {
                        // Edit mode replaces the owner's selected monitor with the newly built
                        // object rather than changing its fields.
                        _Owner.SelectedSecondaryMonitor = secMon;
                    }
                    else
                    {
                        _Owner.SecondaryMonitorCollection.Add(secMon);
                    }
                    break;
                case KWListType.SecondMonitorURL:
                    if (IsEdit)
                    {
                        _Owner.Selected_SM_URL = txtSecondMonURL.Text;
                        // This conversion passes no format provider, unlike the attract and custom
                        // timeout branches, but it rounds the same way.
                        _Owner.Selected_SM_CustomInterval = Convert.ToInt32(numSecondMonCustomTO.Value);
                    }
                    else
                    {
                        _Owner.SecondMonList.Add(txtSecondMonURL.Text, Convert.ToInt32(numSecondMonCustomTO.Value));
                    }
                    break;
                case KWListType.SessionEndDevices:
                    if (IsEdit)
                    {
                        // The stored type is the combo index plus one, so index 0 saves type 1 and
                        // an empty selection (index -1) saves 0.
                        _Owner.Selected_SE_Type = comboSEDev_Type.SelectedIndex + 1;
                        _Owner.Selected_SE_Name = comboSEDev_Name.Text;
                        _Owner.Selected_SE_Port = (int)numSEPort.Value;
                    }
                    else
                    {
                        _Owner.SessionEndDevList.Add(comboSEDev_Type.SelectedIndex + 1, comboSEDev_Name.Text, (int)numSEPort.Value);
                    }
                    break;
                case KWListType.InputDevices:
                    // The prompt appears only when the data combo is enabled and set to the GET
                    // option. Any answer other than Yes returns before any field is written.
                    if (comboInput_Nav_Data.Enabled && comboInput_Nav_Data.SelectedIndex == (int)InputData.Navigate_Page_via_GET)
                    {
                        DialogResult result = MessageBox.Show(this, "'Navigate Page Data via Get' has been selected.\r\nThis means that input data will be part of your URL history.\r\nThis could potentially be insecure.\r\n\r\nDo you want to continue anyway?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        if (result != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    // An enabled but empty navigate URL only asks for confirmation; answering Yes
                    // saves the empty URL.
                    if (txtInput_Nav.Enabled && string.IsNullOrEmpty(txtInput_Nav.Text))
                    {
                        DialogResult result = MessageBox.Show(this, "The 'Input Navigate URL' is empty.\r\nDo you want to continue anyway?", "Empty URL", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    InputDeviceItem newInItem;
                    if (IsEdit)
                    {
                        // In edit mode the fields below are assigned straight onto the owner's
                        // selected device, so no separate write-back step is needed.
                        newInItem = _Owner.SelectedInputDevice;
                    }
                    else
                    {
                        newInItem = new InputDeviceItem();
                    }
                    // Warns and returns if the COM port box does not hold an integer, before
                    // any field of the item is changed.
                    int comPort;
                    // NumberStyles.Integer accepts leading and trailing whitespace and a leading
                    // sign, so " -3 " parses as -3 and "3.0" is rejected.
                    if (!int.TryParse(txtInput_Device_COM.Text, NumberStyles.Integer, SubMain.NumberFormat, out comPort))
                    {
                        MessageBox.Show(this, "The COM port must be a whole number.", "Invalid COM Port", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInput_Device_COM.Focus();
                        return;
                    }
                    newInItem.ComPort = comPort;
                    newInItem.DataSendType = comboInput_Nav_Data.SelectedIndex;
                    newInItem.DataSendUrl = txtInput_Nav.Text;
                    newInItem.DataSendUrlTarget = comboInput_Nav_Target.Text;
                    newInItem.DeviceName = comboInput_Profile.Text;
                    // Enabled is set to true on every save, in both add and edit mode.
                    newInItem.Enabled = true;
                    newInItem.Input_ACL = InputACL;
                    // Both SubType and Type unbox the combos' SelectedValue, so each combo must
                    // hold int values.
                    newInItem.SubType = (int)comboInput_Device_SubType.SelectedValue;
                    newInItem.Type = (int)comboInput_Device_Type.SelectedValue;
                    newInItem.InputFilePath = txtIDDSFilePath.Text;
                    newInItem.InputFileTemplate = txtIDDSFileTemplate.Text;
                    newInItem.VideoBitRate = Convert.ToInt32(numIDDSVideoBitrate.Value);
                    newInItem.VideoWidth = Convert.ToInt32(numIDDSVideoWidth.Value);
                    newInItem.VideoHeight = Convert.ToInt32(numIDDSVideoHeight.Value);
                    newInItem.VideoBrightness = Convert.ToInt32(numIDDSBrightness.Value);
                    // The audio device name is read from one of two different combos depending on
                    // the type. Every other type clears it to an empty string.
                    switch ((InputDevices)newInItem.Type)
                    {
                        case InputDevices.DirectShow:
                            newInItem.VideoAudioDevice = cmbIDDSAudioDev.Text;
                            break;
                        case InputDevices.DirectShowTV:
                            newInItem.VideoAudioDevice = cmbIDDSTVAudioOut.Text;
                            break;
                        default:
                            newInItem.VideoAudioDevice = string.Empty;
                            break;
                    }
                    newInItem.VideoSubType = txtIDDSVideoST.Text;
                    // ImageFormat is stored as the dropdown index plus one, the same offset scheme
                    // used for session-end devices.
                    newInItem.ImageFormat = ddlIDDSImgFormat.SelectedIndex + 1;
                    newInItem.JpegQuality = trkIDDSJpgQuality.Value;
                    newInItem.ImageWidth = Convert.ToInt32(numIDDSImgWidth.Value);
                    newInItem.ImageHeight = Convert.ToInt32(numIDDSImgHeight.Value);
                    newInItem.ScanIntent = ddlIDWiaIntent.SelectedIndex;
                    newInItem.ScanWidth = (int)numIDWiaWidth.Value;
                    newInItem.ScanHeight = (int)numIDWiaHeight.Value;
                    newInItem.ScanResolution = (int)numIDWiaRes.Value;
                    newInItem.ScanBrightness = (int)numIDWiaBrightness.Value;
                    newInItem.ScanContrast = (int)numIDWiaContrast.Value;
                    // The card parsing settings are copied from the separate frmCCParseToForm
                    // form's properties, not from controls on this form.
                    newInItem.CardNumberField = frmCCParseToForm.Card_Number_Field;
                    newInItem.CardTypeMode = frmCCParseToForm.Card_Type_Mode;
                    newInItem.DDLCardType = frmCCParseToForm.DDL_Card_Type;
                    newInItem.EnabledCCFormParse = frmCCParseToForm.Enable_CC_Form_Parse;
                    newInItem.ExpDateMode = frmCCParseToForm.Exp_Date_Mode;
                    newInItem.ExpDDLMonth = frmCCParseToForm.Exp_DDL_Month;
                    newInItem.ExpDDLYear = frmCCParseToForm.Exp_DDL_Year;
                    newInItem.ExpField = frmCCParseToForm.Exp_Field;
                    newInItem.ExpSep = frmCCParseToForm.Exp_Sep;
                    newInItem.CCNameField = frmCCParseToForm.Name_Field;
                    newInItem.CCPostParseNav = frmCCParseToForm.Post_Parse_Nav;
                    newInItem.TechnikColumns = (int)numID_Technik_ColCount.Value;
                    newInItem.TechnikBillValue = (int)numID_Technik_BillVal.Value;
                    newInItem.BillAcceptorEscrow = chkID_BillAcceptorEscrow.Checked;
                    // Add the new entry
                    if (!IsEdit)
                    {
                        _Owner.InputDevList.Add(newInItem);
                    }
                    // The dependency check runs after the item is saved, so declining or
                    // cancelling the download still leaves the device in the list.
                    if ((int)InputDevices.DriverLicenseOCR == newInItem.Type)
                    {
                        // A false result covers a missing key, a missing value, an unparseable
                        // value or a version mismatch.
                        if (IsSupportDependencyUpToDate(SupportFilesDependencyType.ScanShell) == false)
                        {
                            IDDownloadDeviceInstaller(FormDownloadFile.FileDownloadType.TOCRInstaller);
                        }
                    }
                    // The ChipDNA check follows the same pattern as the OCR check, using its own
                    // registry key and installer.
                    if ((int)InputDevices.ChipDNA_Device == newInItem.Type)
                    {
                        if (IsSupportDependencyUpToDate(SupportFilesDependencyType.ChipDNA) == false)
                        {
                            IDDownloadDeviceInstaller(FormDownloadFile.FileDownloadType.ChipDNAInstaller);
                        }
                    }
                    break;
                case KWListType.OutputDevices:
                    OutputDeviceItem newOutItem;
                    if (IsEdit)
                    {
                        newOutItem = _Owner.SelectedOutputDevice;
                    }
                    else
                    {
                        newOutItem = new OutputDeviceItem();
                    }
                    int outComPort;
                    // The COM port is parsed before any field is written, so an invalid port
                    // leaves an edited item unchanged.
                    if (!int.TryParse(txtODCOMPort.Text, NumberStyles.Integer, SubMain.NumberFormat, out outComPort))
                    {
                        MessageBox.Show(this, "The COM port must be a whole number.", "Invalid COM Port", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtODCOMPort.Focus();
                        return;
                    }
                    newOutItem.ComPort = outComPort;
                    newOutItem.DeviceName = cmbODName.Text;
                    newOutItem.Enabled = true;
                    // Both SubType and Type unbox SelectedValue, so each dropdown must hold int
                    // values.
                    newOutItem.SubType = (int)ddlODSubType.SelectedValue;
                    newOutItem.Type = (int)ddlODType.SelectedValue;
                    // Add the new entry
                    if (!IsEdit)
                    {
                        _Owner.OutputDevList.Add(newOutItem);
                    }
                    break;
                case KWListType.DialogBlocking:
                    // The bare catch treats any exception from the Regex constructor as an invalid
                    // title. This message box is shown without an owner window.
                    try
                    {
                        new Regex(txtDBTitle.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Your window title is not a valid regular expression.\r\nYou must correct this before saving.", "Invalid Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtDBTitle.Focus();
                        return;
                    }
                    // Empty message text is rejected only when both Block and the block message
                    // box are checked.
                    if (chkDBBlock.Checked == true && chkDBBlockMessage.Checked == true && txtDBBlockMessage.Text.Length <= 0)
                    {
                        MessageBox.Show("You have a blocked message enabled with no message text.\r\nYou must correct this before saving.", "Invalid Block Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtDBBlockMessage.Focus();
                        return;
                    }
                    DialogBlockingItem dbI;
                    if (IsEdit)
                    {
                        dbI = _Owner.SelectedDialogItem;
                    }
                    else
                    {
                        dbI = new DialogBlockingItem();
                    }
                    dbI.AlertFlag = chkDBBlockMessage.Checked;
                    dbI.AlertText = txtDBBlockMessage.Text;
                    dbI.Block = chkDBBlock.Checked;

                    // If this method is called from the custom dialog blocking list dialog, then it needs to be updated.
                    clvDBChildren.SaveList();

                    // Children is read after SaveList, and in edit mode the Clone() result
                    // replaces the item's previous children collection.
                    dbI.Children = clvDBChildren.DialogOwner.Children.Clone();

                    dbI.Class = txtDBClass.Text;
                    dbI.DBDesc = txtDBDesc.Text;
                    // The (int) cast truncates the decimal ID.
                    dbI.Id = (int)numDBID.Value;
                    dbI.Title = txtDBTitle.Text;
                    // Add the new entry
                    if (!IsEdit)
                    {
                        _Owner.DialogBlockingList.Add(dbI);
                    }
                    break;
                case KWListType.DialogBlockingChildren:
                    try
                    {
                        // Control text gets the same test compile and early return as the dialog
                        // title above.
                        new Regex(txtDBCTitle.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Your control text is not a valid regular expression.\r\nYou must correct this before saving.", "Invalid Text", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtDBCTitle.Focus();
                        return;
                    }
                    DialogBlockingChildItem dbCI;
                    if (IsEdit)
                    {
                        dbCI = _Owner.SelectedDialogChild;
                    }
                    else
                    {
                        dbCI = new DialogBlockingChildItem();
                    }
                    dbCI.Class = txtDBCClass.Text;
                    dbCI.DBDesc = txtDBCDesc.Text;
                    // The (int) cast truncates the decimal ID.
                    dbCI.Id = (int)numDBCId.Value;
                    dbCI.Title = txtDBCTitle.Text;
                    // Add the new entry
                    if (!IsEdit)
                    {
                        _Owner.DialogChildrenList.Add(dbCI);
                    }
                    break;
                case KWListType.DotNetAssemblies:
                    DotNetAssemblyItem dotNetAssembly;
                    if (IsEdit)
                    {
                        dotNetAssembly = _Owner.SelectedAssemblyItem;
                    }
                    else
                    {
                        dotNetAssembly = new DotNetAssemblyItem();
                    }

                    // The path and class name are stored as entered; no existence check is made
                    // here.
                    dotNetAssembly.AssemblyPath = txtDNAPath.Text;
                    dotNetAssembly.ClassName = cmbDNAClass.Text;
                    // Add the new entry
                    if (!IsEdit)
                    {
                        _Owner.DotNetAssemblyList.Add(dotNetAssembly);
                    }
                    break;
                case KWListType.WMIHeartbeatItems:
                    WMIItem wmiHB;
                    if (IsEdit)
                    {
                        wmiHB = _Owner.SelectedWMIHBItem;
                    }
                    else
                    {
                        wmiHB = new WMIItem();
                    }

                    // The class instance and property name are stored as typed, with no
                    // validation.
                    wmiHB.ClassInstance = txtWMIHBClass.Text;
                    wmiHB.PropertyName = txtWMIHBProperty.Text;
                    // Add the new entry
                    if (!IsEdit)
                    {
                        _Owner.WMIHeartbeatItemList.Add(wmiHB);
                    }
                    break;
                default:
                    // Throwing here skips the dirty flag and Close, so nothing is saved for an
                    // unknown type.
                    throw new KWConfigException("Unknown List type \"" + ListType.ToString() + "\" specified in FormListAdd.btnOK_Click().");
            }
            // Close to tell the calling form to load in new list
            _Owner.IsDirty = true; // Ensure the save button is enabled on the main control
            // Every early return above skips this call, which keeps the form open so the user can
            // correct the input.
            Close();
        }

        private bool IsSupportDependencyUpToDate(SupportFilesDependencyType sfdt)
        {
            string regKey = string.Empty;
            string regValue = string.Empty;
            // The 0.0.0 default stays in place only when the switch matches no known type.
            Version dependencyVersion = new Version(0, 0, 0);

            switch (sfdt)
            {
                case SupportFilesDependencyType.ScanShell:
                    regKey = "SOFTWARE\\BRIRONO\\ScanShell Support Files";
                    regValue = "ScanShell-Classic-Support-Version";
                    dependencyVersion = SCANSHELL_REQUIRED_VERSION;
                    break;
                case SupportFilesDependencyType.ChipDNA:
                    regKey = "SOFTWARE\\BRIRONO\\ChipDNA Support Files";
                    regValue = "ChipDNA-Support-Version";
                    dependencyVersion = CHIPDNA_REQUIRED_VERSION;
                    break;
                default:
                    break;
            }

            string appSupportVerRegString = string.Empty;

            // A null key is taken to mean the support files are not installed.
            using (Microsoft.Win32.RegistryKey appSupportKey = CS_Utility_Lib.RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, regKey, false, false))
            {
                if (appSupportKey == null)
                {
                    return false;
                }

                // GetValue's default of string.Empty turns a missing value into an empty string,
                // which the next check rejects.
                appSupportVerRegString = appSupportKey.GetValue(regValue, string.Empty).ToString();
            }

            if (string.IsNullOrEmpty(appSupportVerRegString))
            {
                return false;
            }

            // The new Version() is overwritten by TryParse's out argument either way.
            Version appSupportVer = new Version();
            // Version.TryParse needs two to four numeric parts, so a bare "5" fails and counts as
            // out of date.
            if (Version.TryParse(appSupportVerRegString, out appSupportVer) == false)
            {
                return false;
            }

            // The minor number is compared only when the major numbers match.
            if (appSupportVer.Major == dependencyVersion.Major)
            {
                return appSupportVer.Minor == dependencyVersion.Minor;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a type-specific prompt, asks Yes/No, shows FormDownloadFile modally and, on OK,
        /// starts the downloaded file. An unknown type throws before any prompt appears. Declining
        /// or cancelling returns quietly, and the caller's save still goes ahead.
        /// </summary>
        private void IDDownloadDeviceInstaller(FormDownloadFile.FileDownloadType dlType)
        {
            string messageText;

            switch (dlType)
            {
                case FormDownloadFile.FileDownloadType.TOCRInstaller:
                    messageText = "You have selected the 'Driver's License OCR' device,\r\nbut do not appear to have the module installed.\r\n\r\nWould you like to download and install\r\nthe module now?";
                    break;
                case FormDownloadFile.FileDownloadType.ChipDNAInstaller:
                    messageText = "You have selected the 'ChipDNA Device' device,\r\nbut do not appear to have the module installed.\r\n\r\nWould you like to download and install\r\nthe module now?";
                    break;
                default:
                    throw new KWConfigException("Unknown file download type specified.");
            }

            if (DialogResult.Yes != MessageBox.Show(this, messageText, "Warning: Download Support Package?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
            {
                return;
            }

            using (FormDownloadFile formDnldFile = new FormDownloadFile(dlType))
            {
                DialogResult fileDnldResult = formDnldFile.ShowDialog(this);
                if (fileDnldResult != DialogResult.OK)
                {
                    return;
                }

                // This runs inside the using block so DestinationFilePath is read before the
                // download form is disposed.
                System.Diagnostics.Process.Start(formDnldFile.DestinationFilePath);
            }
        }

        private void chkSecondMonUseCustomTO_CheckedChanged(object sender, EventArgs e)
        {
            // The label and box are enabled only when the checkbox itself is enabled and
            // unchecked.
            lblSecondMonCustomTO.Enabled = !chkSecondMonUseCustomTO.Checked && chkSecondMonUseCustomTO.Enabled;
            numSecondMonCustomTO.Enabled = lblSecondMonCustomTO.Enabled;

            // When checked, the current value is kept in Tag and Value is set to 0, which the OK
            // handler then saves as the custom interval. This needs 0 to lie within the control's
            // Minimum..Maximum range, because NumericUpDown.Value throws outside it.
            if (chkSecondMonUseCustomTO.Checked)
            {
                numSecondMonCustomTO.Tag = numSecondMonCustomTO.Value;
                numSecondMonCustomTO.Value = 0;
            }
            else
            {
                // Convert.ToDecimal(null) returns 0, so unchecking before any value was kept in
                // Tag restores 0.
                numSecondMonCustomTO.Value = Convert.ToDecimal(numSecondMonCustomTO.Tag, SubMain.NumberFormat);
            }
        }

        /// <summary>
        /// Toggles the Timeout value depending on whether the checkbox is checked or not
        /// </summary>
        private void chkAttractDefaultTimeout_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the second-monitor handler, this one does not consider whether the checkbox
            // is enabled.
            lblAttractTimeout.Enabled = !chkAttractDefaultTimeout.Checked;
            numAttractTimeout.Enabled = lblAttractTimeout.Enabled;
            if (chkAttractDefaultTimeout.Checked)
            {
                // The value is kept in Tag and zeroed the same way, so the OK handler saves a
                // timeout of 0 while the default is in use.
                numAttractTimeout.Tag = numAttractTimeout.Value;
                numAttractTimeout.Value = 0;
            }
            else
            {
                numAttractTimeout.Value = Convert.ToDecimal(numAttractTimeout.Tag, SubMain.NumberFormat);
            }
        }

        /// <summary>
        /// Determines whether or not to disable the port range for the utilities interface.
        /// </summary>
        private void comboSEDev_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0, which is saved as type 1, disables the port field. Every other index
            // enables it.
            if (comboSEDev_Type.SelectedIndex == 0)
            {
                lblSEPort.Enabled = false;
                numSEPort.Enabled = false;
            }
            else
            {
                lblSEPort.Enabled = true;
                numSEPort.Enabled = true;
            }
        }

        /// <summary>
        /// Determines whether or not to disable the port range for the monitor device interface.
        /// </summary>
        private void chkRMUSB_Dev_CheckedChanged(object sender, EventArgs e)
        {
            // A disabled port box still keeps its value, and the monitored-device save reads it
            // regardless of the USB setting.
            lblRMPort.Enabled = !chkRMUSB_Dev.Checked;
            numRMPort.Enabled = !chkRMUSB_Dev.Checked;
        }
    }
}
