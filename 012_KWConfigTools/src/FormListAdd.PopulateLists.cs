/*
 * Fills and reconfigures the drop-downs of the add/edit list form. Its sources are enum-based
 * device type lists, per-type sub-type lists, registry profile keys, installed printers, smart
 * card readers, DirectShow filters and a fixed SIP codec list. Type lists are bound as sorted
 * DataTable copies whose DeviceID column becomes SelectedValue, and the monitored-type handler
 * casts that value back to the enum to show, hide and enable the matching controls. Several
 * builders check the owner form's existing devices and codecs together with IsEdit, so an entry
 * already used elsewhere is hidden while the entry being edited stays available.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Win32;
using System.Text;
using AForge.Video.DirectShow;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Net.NetworkInformation;

using CS_Utility_Lib;
using System.Drawing.Printing;

namespace KW_ConfigTools {
    internal partial class FormListAdd : Form {

        /// <summary>
        /// Runs whenever a monitored device type is picked. Each case chooses which sub-type
        /// control is visible (the string drop-down or the numeric box) and refills the drop-down.
        /// It also enables or disables the queue-limit, USB and port inputs, resizes the form
        /// through ResizeMDDisplay and resets the device name. Only the input/output case puts
        /// entries into the name list.
        /// </summary>
        private void comboRMDev_Type_SelectedIndexChanged(object sender, EventArgs e) {
            // Cleared first so that names added for the input/output type do not linger after
            // switching to another type.
            comboRMDev_Name.Items.Clear();

            // SelectedValue comes from the DeviceID column of the table bound in
            // Populate_Monitored_Device_List, so it holds a boxed int that is unboxed as int and
            // then converted to the enum.
            MonitoredDevices MonDevice = (MonitoredDevices)(int)comboRMDev_Type.SelectedValue;
            switch (MonDevice) {
                // Shows the string drop-down rather than the numeric box and offers the two
                // paper-sensor choices. USB and port inputs stay enabled while the queue limit is
                // disabled.
                case MonitoredDevices.Custom_Printers_Raw:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = true;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "No Low Paper Sensor",
                        "Low Paper Sensor",
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.Custom_Printers_Raw);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Types with a single "Normal" sub-type still put that item into the hidden
                // drop-down, so the SelectedIndex = 0 after the switch has something to select.
                case MonitoredDevices.Swecoin_Printers:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.Swecoin_Printers);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Same layout and sensor choices as the raw variant of this printer type.
                case MonitoredDevices.Custom_Printers_Windows:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = true;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "No Low Paper Sensor",
                        "Low Paper Sensor",
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.Custom_Printers_Windows);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                case MonitoredDevices.Epson_432_raw:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.Epson_432_raw);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                case MonitoredDevices.Epson_432_Windows:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.Epson_432_Windows);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                case MonitoredDevices.Practical_Automation_Windows:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.Practical_Automation_Windows);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                case MonitoredDevices.WatchportH:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.WatchportH);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // The only case that shows the numeric sub-type box instead of the drop-down. The
                // box is reset to 0 after the switch.
                case MonitoredDevices.dotNet_Monitored_Device:
                    numRMDev_SubType.Visible = true;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.dotNet_Monitored_Device);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                case MonitoredDevices.US_Micro_Products_8XXX:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.US_Micro_Products_8XXX);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Shows the drop-down, where the sub-type picks one of the two listed reading
                // units.
                case MonitoredDevices.IceQube:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = true;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Thermistor Units",
                        "Degrees C"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = true;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.IceQube);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Only this type enables the queue-limit inputs, and it disables the USB and port
                // inputs.
                case MonitoredDevices.Print_Queue:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = true;
                    numRMQueueLimit.Enabled = true;
                    chkRMUSB_Dev.Enabled = false;
                    lblRMPort.Enabled = false;
                    numRMPort.Enabled = false;
                    ResizeMDDisplay(MonitoredDevices.Print_Queue);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                case MonitoredDevices.PJL_Printer:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = false;
                    lblRMPort.Enabled = false;
                    numRMPort.Enabled = false;
                    ResizeMDDisplay(MonitoredDevices.Print_Queue);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Puts a fixed text into the name box and locks it, so this type cannot be given a
                // different name. USB and port are disabled as well.
                case MonitoredDevices.MemoryLeakDetect:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = false;
                    lblRMPort.Enabled = false;
                    numRMPort.Enabled = false;
                    ResizeMDDisplay(MonitoredDevices.MemoryLeakDetect);
                    comboRMDev_Name.Text = "DormeRo Memory Usage";
                    comboRMDev_Name.Enabled = false;
                    break;

                // Keeps the port inputs but disables the USB checkbox, leaving its checked state
                // as it was.
                case MonitoredDevices.MEIBillAcceptorSerial:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = false;
                    lblRMPort.Enabled = true;
                    numRMPort.Enabled = true;
                    ResizeMDDisplay(MonitoredDevices.MEIBillAcceptorSerial);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Forces the USB checkbox on and locks it, so this type is recorded as a USB
                // device with the port disabled.
                case MonitoredDevices.NII_NP_3512:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = false;
                    chkRMUSB_Dev.Checked = true;
                    lblRMPort.Enabled = false;
                    numRMPort.Enabled = false;
                    ResizeMDDisplay(MonitoredDevices.NII_NP_3512);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;
                    break;

                // Forces USB off and locks both the USB and port inputs. The name combo instead
                // offers the names of devices already configured in the settings.
                case MonitoredDevices.Input_Output_Device:
                    numRMDev_SubType.Visible = false;
                    ddlRM_SubType.Visible = false;
                    ddlRM_SubType.Items.Clear();
                    ddlRM_SubType.Items.AddRange(new string[] {
                        "Normal"
                    });
                    lblRMQueueLimit.Enabled = false;
                    numRMQueueLimit.Enabled = false;
                    chkRMUSB_Dev.Enabled = false;
                    chkRMUSB_Dev.Checked = false;
                    lblRMPort.Enabled = false;
                    numRMPort.Enabled = false;
                    ResizeMDDisplay(MonitoredDevices.Input_Output_Device);
                    comboRMDev_Name.Text = string.Empty;
                    comboRMDev_Name.Enabled = true;

                    // Loads the input devices from the settings table. Only enabled devices with a
                    // non-empty name are offered, and the Contains check skips a name already
                    // listed.
                    I_Input_Devices InList = new Generic_Lists();
                    InList.Load_From_Settings_Table(ref SubMain.Settings);
                    for (int i = 0; i < InList.Count; i++) {
                        if (InList[i].Enabled
                            && !string.IsNullOrEmpty(InList[i].DeviceName)
                            && !(comboRMDev_Name.Items.Contains(InList[i].DeviceName))) {
                            comboRMDev_Name.Items.Add(InList[i].DeviceName);
                        }
                    }

                    // Same filter for output devices. Because the Contains check also sees names
                    // added from the input list, a name used by both an input and an output device
                    // appears once.
                    I_Output_Devices OutList = new Generic_Lists();
                    OutList.Load_From_Settings_Table(ref SubMain.Settings);
                    for (int i = 0; i < OutList.Count; i++) {
                        if (OutList[i].Enabled
                            && !string.IsNullOrEmpty(OutList[i].DeviceName)
                            && !(comboRMDev_Name.Items.Contains(OutList[i].DeviceName))) {
                            comboRMDev_Name.Items.Add(OutList[i].DeviceName);
                        }
                    }

                    break;

                default:
                    // Any enum value without a case here raises this exception, so a new monitored
                    // type needs its own case.
                    throw new KWConfigException("Unknown monitored device selected.");
            }
            // Every case above leaves at least one item in the drop-down, so index 0 exists.
            // Resetting both sub-type controls means a type change never carries the previous
            // sub-type over.
            ddlRM_SubType.SelectedIndex = 0;
            numRMDev_SubType.Value = 0;
        }

        /// <summary>
        /// Returns the smart card reader names using a two-call pattern: first ask for the required
        /// length with a null buffer, then call again with a buffer of that size. A non-zero result
        /// from any call, or any other exception, is logged as a warning and yields an empty array
        /// instead of an exception. The context is released in finally whenever one was obtained.
        /// </summary>
        internal static string[] ListSmartCardReaders() {
            char[] delimiter = new char[] { '\0' };
            IntPtr hContext = IntPtr.Zero;
            try {
                //Retrieves a handle of a communication context to the smart card subsystem.
                SCARD_RESULT result = SCardEstablishContext(
                    SCARD_SCOPE.USER,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    out hContext);
                // A non-zero result is wrapped in a Win32Exception carrying that code, so the
                // catch block logs the system message for it.
                if (result != 0) {
                    throw new Win32Exception((int)result);
                }

                // Starting at zero with a null buffer makes the call only report, through the ref
                // argument, how large the reader list is.
                uint pcchReaders = 0;
                result = SCardListReaders(
                    hContext,
                    null,
                    null,
                    ref pcchReaders);
                if (result != 0) {
                    throw new Win32Exception((int)result);
                }

                // Two bytes per character, matching the Encoding.Unicode decode below.
                byte[] mszReaders = new byte[pcchReaders * 2];
                result = SCardListReaders(
                    hContext,
                    null,
                    mszReaders,
                    ref pcchReaders);
                if (result != 0) {
                    throw new Win32Exception((int)result);
                }

                // The buffer holds names separated by NUL characters, ended by an extra NUL.
                // Splitting on NUL with RemoveEmptyEntries drops the empty pieces, so the text A,
                // NUL, B, NUL, NUL gives the two names A and B.
                string szReaders = Encoding.Unicode.GetString(mszReaders);
                return (pcchReaders > 0) ? szReaders.Split(delimiter, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            } catch (Exception ex) {
                // The exception is logged and swallowed, so callers receive an empty list rather
                // than an error.
                SubMain.LogWarnFormat("Failed to get list of smartcard readers.\r\n\r\n{0}", new object[] { ex.ToString() });
                return new string[0];
            } finally {
                //Releases a communication context to the smart card subsystem
                if (hContext != IntPtr.Zero) {
                    // Only released when establishing the context produced a handle; a zero handle
                    // means there is nothing to release.
                    SCardReleaseContext(hContext);
                }
            }
        }

        /// <summary>
        /// Refills the profile, output-name and audio drop-downs for the given source. Every call
        /// first clears them and re-enables the profile and output-name pairs, so the Disabled case
        /// lasts only until the next call. Any exception is written to the event log as a warning,
        /// and the lists keep whatever was added before the failure.
        /// </summary>
        private void Populate_Profile_List(ProfileListType ProfileType) {
            try {
                comboInput_Profile.Items.Clear();
                cmbODName.Items.Clear();
                cmbIDDSAudioDev.Items.Clear();
                cmbIDDSTVAudioOut.Items.Clear();
                lblInput_Profile.Enabled = comboInput_Profile.Enabled = true;
                lblODName.Enabled = cmbODName.Enabled = true;
                switch (ProfileType) {
                    case ProfileListType.OPOSBarcode:
                        // Each subkey name under the OPOS scanner service key becomes a profile
                        // choice. When the key cannot be opened, the null result leaves the list
                        // empty.
                        RegistryKey OPOSBarcodeKey = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\OLEforRetail\\ServiceOPOS\\Scanner", false, false);
                        if (OPOSBarcodeKey != null) {
                            string[] BarcodeKeyList = OPOSBarcodeKey.GetSubKeyNames();
                            foreach (string keyname in BarcodeKeyList) {
                                comboInput_Profile.Items.Add(keyname);
                            }
                        }
                        break;

                    case ProfileListType.OPOSMSR:
                        // Same as the scanner case, reading the subkeys of the OPOS MSR service
                        // key.
                        RegistryKey OPOSMSRKey = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\OLEforRetail\\ServiceOPOS\\MSR", false, false);
                        if (OPOSMSRKey != null) {
                            string[] MSRKeyList = OPOSMSRKey.GetSubKeyNames();
                            foreach (string keyname in MSRKeyList) {
                                comboInput_Profile.Items.Add(keyname);
                            }
                        }
                        break;

                    case ProfileListType.SmartCardReader:
                        // Failures while enumerating readers come back as an empty array, so this
                        // case just adds nothing.
                        String[] readers = ListSmartCardReaders();
                        foreach (String readerName in readers) {
                            comboInput_Profile.Items.Add(readerName);
                        }
                        break;

                    case ProfileListType.Disabled:
                        lblInput_Profile.Enabled = comboInput_Profile.Enabled = false;
                        lblODName.Enabled = cmbODName.Enabled = false;
                        break;

                    case ProfileListType.PrinterNames:
                        // Installed printer names fill both the profile list and the output-device
                        // name list.
                        foreach (String printerName in PrinterSettings.InstalledPrinters) {
                            comboInput_Profile.Items.Add(printerName);
                            cmbODName.Items.Add(printerName);
                        }
                        break;

                    case ProfileListType.DirectShow:
                        // Video input filters become profile choices, and audio input filters fill
                        // the separate audio device list.
                        FilterInfoCollection cameras = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                        foreach (FilterInfo cameraInfo in cameras) {
                            comboInput_Profile.Items.Add(cameraInfo.Name);
                        }
                        FilterInfoCollection mics = new FilterInfoCollection(FilterCategory.AudioInputDevice);
                        foreach (FilterInfo cameraInfo in mics) {
                            cmbIDDSAudioDev.Items.Add(cameraInfo.Name);
                        }
                        break;

                    case ProfileListType.DirectShowTV:
                        // Relies on the sub-type combo already being populated. With sub-type
                        // value 1, the names come from the filter category identified by the GUID
                        // below; any other value, or no selection, lists video input devices. Both
                        // branches use TunerNameInUse to hide names already taken by another
                        // enabled TV device.
                        if (comboInput_Device_SubType.SelectedValue != null && (int)comboInput_Device_SubType.SelectedValue == 1) {
                            FilterInfoCollection tuners = new FilterInfoCollection(new Guid("71985F48-1CA1-11d3-9CC8-00C04F7971E0"));
                            foreach (FilterInfo tunerInfo in tuners) {
                                if (!TunerNameInUse(tunerInfo.Name)) {
                                    comboInput_Profile.Items.Add(tunerInfo.Name);
                                }
                            }
                        } else {
                            FilterInfoCollection captureDev = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                            foreach (FilterInfo tunerInfo in captureDev) {
                                if (!TunerNameInUse(tunerInfo.Name)) {
                                    comboInput_Profile.Items.Add(tunerInfo.Name);
                                }
                            }
                        }
                        // Audio output choices come from the category given by this GUID and are
                        // not checked for prior use.
                        FilterInfoCollection audioOuts = new FilterInfoCollection(new Guid("E0F158E1-CB04-11D0-BD4E-00A0C911CE86"));
                        foreach (FilterInfo audioInfo in audioOuts) {
                            cmbIDDSTVAudioOut.Items.Add(audioInfo.Name);
                        }
                        break;
                }
            } catch (Exception ex) {
                // Logged as a warning with the profile type in the message rather than rethrown,
                // so a failing enumeration does not stop the form from opening.
                Utils.LogEvent("DormeRo Config Tool", "Failure in FormListAdd.Populate_Profile_List(" + ProfileType.ToString() + ").\r\n" + ex.Message, EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Returns true when another enabled TV-type input device already uses this name, compared
        /// case-insensitively. In edit mode the device being edited is excluded. Example: with an
        /// enabled TV device named "Tuner A", "tuner a" returns true in add mode, and false in edit
        /// mode when that device is the selected one.
        /// </summary>
        private bool TunerNameInUse(string tunername) {
            for (int i = 0; i < _Owner.InputDevList.Count; i++) {
                if (_Owner.InputDevList[i].Enabled && _Owner.InputDevList[i].Type == (int)InputDevices.DirectShowTV) {
                    if (string.Compare(tunername, _Owner.InputDevList[i].DeviceName, true) == 0) {
                        if (!IsEdit || _Owner.InputDevList[i] != _Owner.SelectedInputDevice) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Binds the monitored type combo to a table with one row per MonitoredDevices value.
        /// DeviceID holds the numeric value, DeviceName the enum name, and DisplayName the text
        /// attached through StringEnum.
        /// </summary>
        private void Populate_Monitored_Device_List() {
            DataTable oDataTable = new DataTable("Monitored Device List");
            oDataTable.Columns.Add("DeviceID", typeof(int));
            oDataTable.Columns.Add("DeviceName", typeof(string));
            oDataTable.Columns.Add("DisplayName", typeof(string));

            int[] arrEnumValues = (int[])(Enum.GetValues(typeof(MonitoredDevices)));

            foreach (int enumValue in arrEnumValues) {
                // One type is listed only when the SubMain switch is on or when the device being
                // edited already has that type, so an existing entry still shows its own type.
                if (enumValue != (int)MonitoredDevices.IceQube || SubMain.EnableIceQube || (IsEdit && _Owner.Selected_RM_DevType == enumValue)) {
                    DataRow oDataRow = oDataTable.NewRow();
                    oDataRow["DeviceID"] = enumValue;
                    string strName = Enum.GetName(typeof(MonitoredDevices), enumValue);
                    oDataRow["DeviceName"] = strName;
                    string strDisplayName = StringEnum.GetStringValue((Enum)Enum.Parse(typeof(MonitoredDevices), enumValue.ToString()));
                    oDataRow["DisplayName"] = strDisplayName;
                    oDataTable.Rows.Add(oDataRow);
                }
            }

            // The view is sorted by display text, and ToTable copies the rows in that order, so
            // the combo lists types alphabetically rather than by enum value.
            comboRMDev_Type.ValueMember = "DeviceID";
            comboRMDev_Type.DisplayMember = "DisplayName";
            oDataTable.DefaultView.Sort = "DisplayName ASC";
            comboRMDev_Type.DataSource = oDataTable.DefaultView.ToTable();
        }

        /// <summary>
        /// Builds the input type list, leaving out any type already used by another enabled device.
        /// Every type except DirectShowTV can therefore be added only once, while DirectShowTV
        /// stays offered so several TV devices are possible. In edit mode the current device's own
        /// type is kept.
        /// </summary>
        private void Populate_Input_Device_List() {

            DataTable oDataTable = new DataTable("Input Device List");
            oDataTable.Columns.Add("DeviceID", typeof(int));
            oDataTable.Columns.Add("DeviceName", typeof(string));
            oDataTable.Columns.Add("DisplayName", typeof(string));

            int[] arrEnumValues = (int[])(Enum.GetValues(typeof(InputDevices)));

            foreach (int enumValue in arrEnumValues) {
                bool addinDev = true;
                // In add mode the short-circuit keeps SelectedInputDevice from being read. In edit
                // mode the type of the device being edited skips the check and stays listed.
                if (!IsEdit || _Owner.SelectedInputDevice.Type != enumValue) {
                    if (enumValue == (int)InputDevices.DirectShowTV) {
                        addinDev = true;
                    }
                    else {
                        for (int i = 0; i < _Owner.InputDevList.Count; i++) {
                            if (_Owner.InputDevList[i].Enabled && _Owner.InputDevList[i].Type == enumValue) {
                                // The device being edited does not count as a conflict for its own
                                // type.
                                if (!IsEdit || _Owner.InputDevList[i] != _Owner.SelectedInputDevice) {
                                    addinDev = false;
                                }
                            }
                        }
                    }
                }
                if (addinDev) {
                    DataRow oDataRow = oDataTable.NewRow();
                    oDataRow["DeviceID"] = enumValue;
                    string strName = Enum.GetName(typeof(InputDevices), enumValue);
                    oDataRow["DeviceName"] = strName;
                    string strDisplayName = StringEnum.GetStringValue((Enum)Enum.Parse(typeof(InputDevices), enumValue.ToString()));
                    oDataRow["DisplayName"] = strDisplayName;
                    oDataTable.Rows.Add(oDataRow);
                }
            }

            comboInput_Device_Type.ValueMember = "DeviceID";
            comboInput_Device_Type.DisplayMember = "DisplayName";
            oDataTable.DefaultView.Sort = "DisplayName ASC";
            comboInput_Device_Type.DataSource = oDataTable.DefaultView.ToTable();

        }

        /// <summary>
        /// Lists every output device type with no filtering against existing devices, sorted by
        /// display text like the other type lists.
        /// </summary>
        private void Populate_Output_Device_List() {

            DataTable oDataTable = new DataTable("Output Device List");
            oDataTable.Columns.Add("DeviceID", typeof(int));
            oDataTable.Columns.Add("DeviceName", typeof(string));
            oDataTable.Columns.Add("DisplayName", typeof(string));

            int[] arrEnumValues = (int[])(Enum.GetValues(typeof(OutputDevices)));

            foreach (int enumValue in arrEnumValues) {
                DataRow oDataRow = oDataTable.NewRow();
                oDataRow["DeviceID"] = enumValue;
                string strName = Enum.GetName(typeof(OutputDevices), enumValue);
                oDataRow["DeviceName"] = strName;
                string strDisplayName = StringEnum.GetStringValue((Enum)Enum.Parse(typeof(OutputDevices), enumValue.ToString()));
                oDataRow["DisplayName"] = strDisplayName;
                oDataTable.Rows.Add(oDataRow);
            }

            ddlODType.ValueMember = "DeviceID";
            ddlODType.DisplayMember = "DisplayName";
            oDataTable.DefaultView.Sort = "DisplayName ASC";
            ddlODType.DataSource = oDataTable.DefaultView.ToTable();

        }

        /// <summary>
        /// Fills the event log filter type drop-down from the filter-type enum through Utils, then
        /// sets its selected value to -1.
        /// </summary>
        private void PopulateEventLogTypeFilterList() {
            Utils.PopulateDropDownFromEnum(ddlELF_Type, typeof(EventLogFilterEntry.EventLogFilterTypes));
            ddlELF_Type.SelectedValue = -1;
        }

        /// <summary>
        /// Offers the fixed codec names that are not yet in the owner's list, compared
        /// case-insensitively; in edit mode the codec being edited stays available. If none remain,
        /// the user is told and the form cancels itself through the Cancel button. Example: with
        /// PCMA and GSM already listed, adding offers PCMU, G729, G723.1 and ILBC, with PCMU
        /// selected.
        /// </summary>
        private void PopulateSipCodecList() {
            string[] supportedCodecs = new string[] { "PCMA", "PCMU", "G729", "G723.1", "GSM", "ILBC" };
            bool validCodec;
            foreach (string supportedCodec in supportedCodecs) {
                validCodec = true;
                foreach (SipCodecItem sci in _Owner.SipCodecList) {
                    // The explicit string conversion of each SipCodecItem gives the name compared
                    // here.
                    if (string.Compare(supportedCodec, (string)sci, true) == 0) {
                        validCodec = false;
                        break;
                    }
                }
                if (IsEdit && string.Compare(supportedCodec, (string)_Owner.SelectedSipCodec, true) == 0) {
                    // always include this, because it's the currently selected item
                    validCodec = true;
                }
                if (validCodec) {
                    cmbSCName.Items.Add(supportedCodec);
                }
            }
            if (cmbSCName.Items.Count > 0) {
                cmbSCName.SelectedIndex = 0;
            }
            else {
                // Runs while the form is being populated, so the form closes through its normal
                // cancel path before the user can edit anything.
                MessageBox.Show(this, "There are no more available codecs to add.", "No More Codecs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Binds the input sub-type combo to the sub-types declared for the device type through
        /// DeviceSubTypeAttribute, showing Name and using Value as SelectedValue. A type with none
        /// gets a single "Normal" entry of value 0. The combo is shown only with more than one
        /// choice, so a single sub-type is selected without being displayed.
        /// </summary>
        private void Populate_Input_Device_SubType_List(InputDevices dev) {
            // clear in case a data source has been set
            comboInput_Device_SubType.DataSource = null;
            comboInput_Device_SubType.Items.Clear();
            comboInput_Device_SubType.DisplayMember = "Name";
            comboInput_Device_SubType.ValueMember = "Value";
            DeviceSubTypeAttribute[] InputSubTypeList = DeviceSubTypeAttribute.GetSubTypes(dev);
            if (InputSubTypeList == null || InputSubTypeList.Length < 1) {
                InputSubTypeList = new DeviceSubTypeAttribute[] { new DeviceSubTypeAttribute("Normal", 0) };
            }
            // Index 0 is valid because the list holds at least one entry by this point.
            comboInput_Device_SubType.DataSource = InputSubTypeList;
            comboInput_Device_SubType.SelectedIndex = 0;
            comboInput_Device_SubType.Visible = (InputSubTypeList.Length > 1);
        }

        /// <summary>
        /// Output counterpart of the input sub-type builder. It uses the same fallback to a single
        /// Normal entry of value 0 and shows the combo only when there is more than one choice.
        /// </summary>
        private void Populate_Output_Device_SubType_List(OutputDevices dev) {
            // clear in case a data source has been set
            ddlODSubType.DataSource = null;
            ddlODSubType.Items.Clear();
            ddlODSubType.DisplayMember = "Name";
            ddlODSubType.ValueMember = "Value";
            DeviceSubTypeAttribute[] OutputSubTypeList = DeviceSubTypeAttribute.GetSubTypes(dev);
            if (OutputSubTypeList == null || OutputSubTypeList.Length < 1) {
                OutputSubTypeList = new DeviceSubTypeAttribute[] { new DeviceSubTypeAttribute("Normal", 0) };
            }
            ddlODSubType.DataSource = OutputSubTypeList;
            ddlODSubType.SelectedIndex = 0;
            ddlODSubType.Visible = (OutputSubTypeList.Length > 1);
        }

        /// <summary>
        /// Shows only the option panel belonging to the chosen input type (DirectShow, TV, WIA or
        /// dispenser; no panel for other types). It then sets the client area to that type's stored
        /// size.
        /// </summary>
        private void ResizeInputDisplay(InputDevices dev) {
            if (dev == InputDevices.DirectShow) {
                pnlInputDevsDS.Visible = true;
            }
            else {
                pnlInputDevsDS.Visible = false;
            }
            if (dev == InputDevices.DirectShowTV) {
                pnlIDDSTV.Visible = true;
            }
            else {
                pnlIDDSTV.Visible = false;
            }
            if (dev == InputDevices.WIADevice) {
                pnlInputDevsWIA.Visible = true;
            }
            else {
                pnlInputDevsWIA.Visible = false;
            }
            if (dev == InputDevices.TechnikDispenser) {
                pnlInputDevsTechnik.Visible = true;
            }
            else {
                pnlInputDevsTechnik.Visible = false;
            }

            Size oldsize = this.ClientSize;
            Size newsize = Size.Empty;
            if (dev == InputDevices.DirectShow) {
                newsize = inputsizeds;
            }
            else if (dev == InputDevices.DirectShowTV) {
                newsize = inputsizedstv;
            }
            else if (dev == InputDevices.WIADevice) {
                newsize = inputsizewia;
            }
            else if (dev == InputDevices.TechnikDispenser) {
                newsize = inputsizetechnik;
            }
            else {
                newsize = inputsizestd;
            }
            this.ClientSize = newsize;
            // Shifting by half the size change keeps the form centred where it was: going from 400
            // to 500 wide moves Left by -50, and shrinking moves it right by the same rule.
            this.Left += (oldsize.Width - newsize.Width) / 2;
            this.Top += (oldsize.Height - newsize.Height) / 2;
        }

        /// <summary>
        /// The nav text box and its label are usable only while the nav data combo is enabled and
        /// its entry at index 2 is not selected.
        /// </summary>
        private void comboInput_Nav_Data_SelectedIndexChanged(object sender, EventArgs e) {
            lblInput_Nav.Enabled = txtInput_Nav.Enabled = comboInput_Nav_Data.Enabled && (comboInput_Nav_Data.SelectedIndex != 2);
        }
    }
}
