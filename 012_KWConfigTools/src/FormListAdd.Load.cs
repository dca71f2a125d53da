/*
 * Backs the load step of a dialog that adds or edits one entry of one of the owner form's lists.
 * It reads the list kind from the owner and, in one switch, picks the matching panel. In edit mode
 * it fills that panel's controls from the owner's Selected* values, and in add mode from defaults
 * or a newly built item. It then moves the panel to the top-left, sizes the client area around it
 * and shows it. Some kinds refuse a new entry past a fixed count and go through the Cancel button.
 * A kind with no case throws.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Printing;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Web;
using System.Windows.Forms;

namespace KW_ConfigTools {
	internal partial class FormListAdd : Form {

		/// <summary>
		/// Everything here depends on _Owner and IsEdit already being set. Each case sets the
		/// caption, fills its controls, then lays out its panel, so no two panels are arranged by
		/// the same case.
		/// </summary>
		private void FormListAdd_Load(object sender, EventArgs e) {
			// Any exception while reading the owner's list type closes the dialog and returns
			// before any control or panel is touched.
			try {
				ListType = _Owner.ListType;
			} catch (Exception) {
				Close();
				return;
			}

			// Shared loop counter for the tag-array setup in the input and output device cases.
			int i;
			switch (ListType) {
				case KWListType.AttractScreens:
					#region Attract
					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Attract Screen";

						// populate the controls
						txtAttractURL.Text = _Owner.Selected_Attract_URL;
						// The stored action is used directly as a combo index, so it must be a
						// valid item position or WinForms throws ArgumentOutOfRangeException.
						comboAttractAction.SelectedIndex = _Owner.Selected_Attract_Action;
						// The timeout goes through Convert.ToDecimal with SubMain.NumberFormat as
						// the format provider. NumericUpDown.Value throws if the result falls
						// outside the control's Minimum to Maximum.
						numAttractTimeout.Value = Convert.ToDecimal(_Owner.Selected_Attract_Timeout, SubMain.NumberFormat);
						// Only a positive stored timeout counts as custom. It is kept in Tag and
						// the default checkbox is cleared, while zero or less leaves the checkbox
						// in its designer state.
						if (numAttractTimeout.Value > 0) {
							numAttractTimeout.Tag = numAttractTimeout.Value;
							chkAttractDefaultTimeout.Checked = false;
						}
					} else {
						// we are adding a new item
						Text = "Add New Attract Screen";

						// reset the controls
						comboAttractAction.SelectedIndex = 0;
						// A new entry starts at 0 with the default-timeout box checked, the same
						// state an edited entry with timeout 0 would imply.
						numAttractTimeout.Value = 0;
						chkAttractDefaultTimeout.Checked = true;
					}

					pnlAttract.Location = new Point(0, 0);
					// The client area is the panel's size plus 18 pixels of extra height.
					ClientSize = new Size(pnlAttract.Size.Width, pnlAttract.Size.Height + 18);
					pnlAttract.Visible = true;
					#endregion Attract
					break;

				case KWListType.CustomTimeouts:
					#region CustomTimeouts
					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Custom Timeout";

						// populate the controls
						txtCustomTimeout_URL.Text = _Owner.Selected_CT_URL;
						// Converted the same way as the attract timeout, so the value must lie
						// within this control's range.
						numCustomTimeout_Timeout.Value = Convert.ToDecimal(_Owner.Selected_CT_Timeout, SubMain.NumberFormat);
					} else {
						// we are adding a new item
						Text = "Add New Custom Timeout";

						// reset the controls
						numCustomTimeout_Timeout.Value = 0;
					}

					pnlCustomTimeouts.Location = new Point(0, 0);
					ClientSize = new Size(pnlCustomTimeouts.Size.Width, pnlCustomTimeouts.Size.Height);
					pnlCustomTimeouts.Visible = true;
					#endregion CustomTimeouts
					break;

				case KWListType.MonitoredDevices:
					#region MonitoredDevices
					// Fill the list of installed printers.
					Populate_Monitored_Device_List();
					// Printer names are appended to the device-name combo after
					// Populate_Monitored_Device_List has run, so the user can pick an installed
					// printer or type any name.
					foreach (string printerName in PrinterSettings.InstalledPrinters) {
						comboRMDev_Name.Items.Add(printerName);
					}

					if (IsEdit) {
						// We are editing an existing item
						Text = "Edit Monitored Device";

						// Populate the controls
						comboRMDev_Type.SelectedValue = _Owner.Selected_RM_DevType;
						// The type handler is called by hand because SelectedIndexChanged fires
						// only when the index actually changes. Setting a value equal to the
						// current one would otherwise leave the dependent controls unrefreshed.
						comboRMDev_Type_SelectedIndexChanged(this, EventArgs.Empty);
						numRMDev_SubType.Value = _Owner.Selected_RM_SubType;
						// Same reason as for the type handler: ValueChanged is not raised when the
						// value is unchanged.
						numRMDev_SubType_ValueChanged(this, EventArgs.Empty);
						comboRMDev_Name.Text = _Owner.Selected_RM_Name;
						numRMPoll.Value = _Owner.Selected_RM_Poll;
						chkRMUSB_Dev.Checked = _Owner.Selected_RM_USB;
						numRMPort.Value = _Owner.Selected_RM_COM;
						numRMQueueLimit.Value = _Owner.Selected_RM_Item.Device_Queue_Age;
						
						/* Age monitor settings */
						switch (_Owner.Selected_RM_DevType) {
							case (int)MonitoredDevices.WatchportH:
								/* Humidity Max/Min */
								if (_Owner.Selected_RM_Item.Limits.Count > 0) {
									if (_Owner.Selected_RM_Item.Limits[0].Min < 0) {
										numMDWPHHumidityMin.Value = 0;
									} else if (_Owner.Selected_RM_Item.Limits[0].Min > 100) {
										numMDWPHHumidityMin.Value = 100;
									} else {
										numMDWPHHumidityMin.Value = _Owner.Selected_RM_Item.Limits[0].Min;
									}

									if (_Owner.Selected_RM_Item.Limits[0].Max < 0) {
										numMDWPHHumidityMax.Value = 0;
									} else if (_Owner.Selected_RM_Item.Limits[0].Max > 100) {
										numMDWPHHumidityMax.Value = 100;
									} else {
										numMDWPHHumidityMax.Value = _Owner.Selected_RM_Item.Limits[0].Max;
									}
								}

								/* Temperature Max/Min */
								if (_Owner.Selected_RM_Item.Limits.Count > 1) {
									if (_Owner.Selected_RM_Item.Limits[1].Min < numMDWPHTempMin.Minimum) {
										numMDWPHTempMin.Value = numMDWPHTempMin.Minimum;
									} else if (_Owner.Selected_RM_Item.Limits[1].Min > numMDWPHTempMin.Maximum) {
										numMDWPHTempMin.Value = numMDWPHTempMin.Maximum;
									} else {
										numMDWPHTempMin.Value = _Owner.Selected_RM_Item.Limits[1].Min;
									}
									if (_Owner.Selected_RM_Item.Limits[1].Max < numMDWPHTempMax.Minimum) {
										numMDWPHTempMax.Value = numMDWPHTempMax.Minimum;
									} else if (_Owner.Selected_RM_Item.Limits[1].Max > numMDWPHTempMax.Maximum) {
										numMDWPHTempMax.Value = numMDWPHTempMax.Maximum;
									} else {
										numMDWPHTempMax.Value = _Owner.Selected_RM_Item.Limits[1].Max;
									}
								}
								break;
							default:
								break;
						}
					} else {
						// Were adding a new item
						Text = "Add New Monitored Device";

						// Reset the controls
						comboRMDev_Type_SelectedIndexChanged(this, EventArgs.Empty);
						numRMDev_SubType_ValueChanged(this, EventArgs.Empty);
					}

					pnlMonitoredDevs.Location = new Point(0, 0);
					ClientSize = new Size(pnlMonitoredDevs.Size.Width, pnlMonitoredDevs.Size.Height);
					pnlMonitoredDevs.Visible = true;
					// This runs after both branches, so the layout follows the final type
					// selection, whether it came from the edited item or from the defaults.
					ResizeMDDisplay((MonitoredDevices)comboRMDev_Type.SelectedValue);
					#endregion MonitoredDevices
					break;

				case KWListType.PhoneNumbers:
					#region PhoneNumbers
					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Phone Number";

						// populate the controls
						txtPNName.Text = _Owner.Selected_PN_Name;
						txtPNTitle.Text = _Owner.Selected_PN_Title;
						txtPNNum.Text = _Owner.Selected_PN_Number;
						chkPNShowDialpad.Checked = _Owner.Selected_PN_ShowDialpad;
					} else {
						// we are adding a new item
						Text = "Add New Phone Number";
					}

					pnlPhone.Location = new Point(0, 0);
					ClientSize = new Size(pnlPhone.Size.Width, pnlPhone.Size.Height + 5);
					pnlPhone.Visible = true;
					#endregion PhoneNumbers
					break;

				case KWListType.SIPCodecs:
					#region SIPCodecs
					// The codec list must be filled before the lookup below, or FindString finds
					// nothing.
					PopulateSipCodecList();

					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit SIP Codec";
						// FindString returns the first item whose text begins with the codec name,
						// ignoring case, or -1 if none does. Setting -1 clears the selection,
						// which the null check below catches.
						cmbSCName.SelectedIndex = cmbSCName.FindString(_Owner.SelectedSipCodec.ToString());
						if (cmbSCName.SelectedItem == null) {
							MessageBox.Show(this, "The selected codec does not seem to be valid.", "Invalid Codec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							// The warning is followed by a click on the Cancel button, whose
							// handler btnCancel_Click calls Close.
							btnCancel.PerformClick();
						}

					} else {
						// we are adding a new item
						Text = "Add New SIP Codec";
					}

					pnlSipCodec.Location = new Point(0, 0);
					ClientSize = pnlSipCodec.Size;
					pnlSipCodec.Visible = true;
					#endregion SIPCodecs
					break;

				case KWListType.EventLogEntryFilters:
					#region EventLogEntryFilters
					PopulateEventLogTypeFilterList();

					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Event Filter";
						// The filter type enum is assigned as its int, so it is matched against
						// the combo's value member as an integer.
						ddlELF_Type.SelectedValue = (int)_Owner.SelectedEventLogFilterEntry.TypeFilter;
						txtELF_Src.Text = _Owner.SelectedEventLogFilterEntry.SourceFilter;
						txtELF_Msg.Text = _Owner.SelectedEventLogFilterEntry.MessageFilter;
					} else {
						// we are adding a new item
						Text = "Add New Event Filter";
					}

					pnlEventLogFilter.Location = new Point(0, 0);
					ClientSize = pnlEventLogFilter.Size;
					pnlEventLogFilter.Visible = true;
					#endregion EventLogEntryFilters
					break;

				case KWListType.SecondaryMonitors:
					#region SecondaryMonitors
					// The cap of 10 applies only when adding. Editing an existing monitor is
					// allowed even when 10 or more exist.
					if (!IsEdit && _Owner.SecondaryMonitorCollection.Count >= 10) {
						MessageBox.Show(this, "You already have the maximum number of monitors allowed (" + 10.ToString() + ")", "Too Many Monitors", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						btnCancel.PerformClick();
					}

					// The lock-step list is bound before any SelectedValue is assigned to it
					// below.
					BindSecMonList();

					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Secondary Monitor";
						// The delay box is given 15 first, so a lock-step entry still shows a
						// usable delay if the user switches to timed paging.
						numSMLPageDelay.Value = 15;

						// A PageDelay of zero or less is stored as the lock-step selection itself.
						// A positive delay selects item value 0 and goes into the number box. For
						// example, 30 gives ddl 0 and delay 30, while -1 gives ddl -1 and delay
						// 15.
						if (_Owner.SelectedSecondaryMonitor.PageDelay <= 0) {
							ddlSMLLockStep.SelectedValue = _Owner.SelectedSecondaryMonitor.PageDelay;
						} else {
							ddlSMLLockStep.SelectedValue = 0;
							numSMLPageDelay.Value = _Owner.SelectedSecondaryMonitor.PageDelay;
						}

						// The URL list control is handed the result of Clone() on the selected
						// monitor, cast to Generic_Lists, not the owner's instance.
						clvSMLUrlList.SecMonURLList = (Generic_Lists)_Owner.SelectedSecondaryMonitor.Clone();
					} else {
						// we are adding a new item
						Text = "Add New Secondary Monitor";

						// reset the controls
						ddlSMLLockStep.SelectedValue = 0;
						numSMLPageDelay.Value = 15;
						clvSMLUrlList.SecMonURLList = new Generic_Lists();
					}

					ClientSize = new Size(pnlMonList.Size.Width, pnlMonList.Size.Height + 25);
					pnlMonList.Location = new Point(0, 0);
					pnlMonList.Visible = true;
					#endregion SecondaryMonitors
					break;

				case KWListType.SecondMonitorURL:
					#region SecondaryMonitors
					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Secondary Monitor URL";

						// populate the controls
						txtSecondMonURL.Text = _Owner.Selected_SM_URL;
						// The stored interval is cast to decimal and must lie within the control's
						// range.
						numSecondMonCustomTO.Value = (decimal)_Owner.Selected_SM_CustomInterval;

						// A positive interval is remembered in Tag. For example, 20 gives value
						// 20, Tag 20, and the checkbox unchecked by the line after.
						if (numSecondMonCustomTO.Value > 0) {
							numSecondMonCustomTO.Tag = numSecondMonCustomTO.Value;
						}

						// The checkbox is checked exactly when the interval is zero or less, so
						// checked means no custom interval is stored.
						chkSecondMonUseCustomTO.Checked = _Owner.Selected_SM_CustomInterval <= 0;
					} else {
						// we are adding a new item
						Text = "Add New Secondary Monitor URL";

						// reset the controls
						txtSecondMonURL.Text = String.Empty;
						numSecondMonCustomTO.Value = 0;
						chkSecondMonUseCustomTO.Checked = true;
					}

					// When the owner reports lock mode, the checkbox cannot be changed in either
					// add or edit mode.
					chkSecondMonUseCustomTO.Enabled = !_Owner.Selected_SM_LockEnabled;

					// The custom interval is editable only if the checkbox is both unchecked and
					// enabled. In lock mode the label and box are disabled whatever the interval.
					lblSecondMonCustomTO.Enabled = numSecondMonCustomTO.Enabled = (!chkSecondMonUseCustomTO.Checked && chkSecondMonUseCustomTO.Enabled);

					ClientSize = new Size(pnlSecondMon.Size.Width, pnlSecondMon.Size.Height + 25);
					pnlSecondMon.Location = new Point(0, 0);
					pnlSecondMon.Visible = true;
					#endregion SecondaryMonitors
					break;

				case KWListType.SessionEndDevices:
					#region SessionEndDevices
					if (IsEdit) {
						// we are editing an existing item
						Text = "Edit Session End Device";

						// populate the controls
						comboSEDev_Type.SelectedIndex = _Owner.Selected_SE_Type - 1;
						comboSEDev_Name.Text = _Owner.Selected_SE_Name;
						numSEPort.Value = _Owner.Selected_SE_Port;
					} else {
						// we are adding a new item
						Text = "Add New Session End Device";

						// reset the controls
						comboSEDev_Type.SelectedIndex = 0;
						comboSEDev_Name.Text = String.Empty;
					}

					// Fill the list of installed printers.
					foreach (string printerName in PrinterSettings.InstalledPrinters) {
						comboSEDev_Name.Items.Add(printerName);
					}
					
					pnlSessionEnd.Location = new Point(0, 0);
					ClientSize = new Size(pnlSessionEnd.Size.Width, pnlSessionEnd.Size.Height);
					pnlSessionEnd.Visible = true;
					#endregion SessionEndDevices
					break;

				case KWListType.InputDevices:
					#region InputDevices
					// The cap of 16 is checked against ActiveCount and only when adding.
					if (!IsEdit && _Owner.InputDevList.ActiveCount >= 16) {
						MessageBox.Show(this, "You already have the maximum number of devices allowed (" + 16.ToString() + ")", "Too Many Devices", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						btnCancel.PerformClick();
					}

					pnlInputDevs.Location = new Point(0, 0);
					// The DS and WIA panels share one spot directly under the main input panel.
					// ClientSize starts at inputsizestd.
					pnlInputDevsDS.Location = new Point(0, pnlInputDevs.Height);
					pnlInputDevsWIA.Location = pnlInputDevsDS.Location;
					ClientSize = inputsizestd;
					pnlInputDevs.Visible = true;

					if (IsEdit) {
						Text = "Edit Input Device";
					} else {
						Text = "Add New Input Device";
					}

					// set up the tag indices of the sub devices (DS devices need system tags awkwardly)
					lblInput_Device_SubType_Val.Tag = new int[Enum.GetValues(typeof(InputDevices)).Length];
					for (i = 0; i < comboInput_Device_Type.Items.Count; i++) {
						((int[])lblInput_Device_SubType_Val.Tag)[i] = 0;
					}

					// The device lists must be filled before the SelectedValue assignments below
					// can match anything.
					Populate_Input_Device_List();

					InputDeviceItem tmpInputItem;
					if (!IsEdit) {
						// A new item is built from SubMain.Settings, passed by ref, so the
						// controls show its defaults. In edit mode the owner's selected item
						// itself is read.
						tmpInputItem = new InputDeviceItem(ref SubMain.Settings);
					} else {
						tmpInputItem = _Owner.SelectedInputDevice;
					}

					/* Setup our generic bits - barcode: */
					txtInput_Device_COM.Text = tmpInputItem.ComPort.ToString();
					comboInput_Nav_Data.SelectedIndex = tmpInputItem.DataSendType;
					txtInput_Nav.Text = tmpInputItem.DataSendUrl;
					comboInput_Nav_Target.Text = tmpInputItem.DataSendUrlTarget;
					comboInput_Profile.Text = tmpInputItem.DeviceName;

					// The dialog keeps a Clone() of the item's ACL in InputACL rather than the
					// item's own ACL object.
					InputACL = (InputACL)tmpInputItem.Input_ACL.Clone();

					// A type missing from the combo leaves SelectedIndex at -1. The first
					// available type is then chosen, and with no types left the dialog warns and
					// cancels.
					comboInput_Device_Type.SelectedValue = tmpInputItem.Type;
					if (comboInput_Device_Type.SelectedIndex == -1) {
						if (comboInput_Device_Type.Items.Count > 0) {
							comboInput_Device_Type.SelectedIndex = 0;
						} else {
							MessageBox.Show(this,
										   "There are no more available device types to add.",
										   "No More Devices",
										   MessageBoxButtons.OK,
										   MessageBoxIcon.Warning);
							btnCancel.PerformClick();
						}
					}
					// A subtype that matches nothing leaves SelectedValue null, and index 0 is
					// selected instead.
					comboInput_Device_SubType.SelectedValue = tmpInputItem.SubType;
					if (comboInput_Device_SubType.SelectedValue == null) {
						// this causes the same thing as the checks above, but at lower levels
						comboInput_Device_SubType.SelectedIndex = 0;
					}

					// DS stuff
					txtIDDSFilePath.Text = tmpInputItem.InputFilePath;
					txtIDDSFileTemplate.Text = tmpInputItem.InputFileTemplate;
					numIDDSVideoBitrate.Value = Convert.ToDecimal(tmpInputItem.VideoBitRate);
					numIDDSVideoWidth.Value = Convert.ToDecimal(tmpInputItem.VideoWidth);
					numIDDSVideoHeight.Value = Convert.ToDecimal(tmpInputItem.VideoHeight);
					numIDDSBrightness.Value = Convert.ToDecimal(tmpInputItem.VideoBrightness);
					// The chained assignment puts the same audio device text into both audio
					// combos.
					cmbIDDSAudioDev.Text = cmbIDDSTVAudioOut.Text = tmpInputItem.VideoAudioDevice;
					txtIDDSVideoST.Text = tmpInputItem.VideoSubType;

					// ImageFormat is 1-based against the 0-based dropdown, so format 1 selects
					// index 0.
					ddlIDDSImgFormat.SelectedIndex = (tmpInputItem.ImageFormat - 1);
					// A TrackBar throws if the value lies outside its Minimum to Maximum.
					trkIDDSJpgQuality.Value = tmpInputItem.JpegQuality;
					numIDDSImgWidth.Value = Convert.ToDecimal(tmpInputItem.ImageWidth);
					numIDDSImgHeight.Value = Convert.ToDecimal(tmpInputItem.ImageHeight);

					// WIA Stuff
					ddlIDWiaIntent.SelectedIndex = tmpInputItem.ScanIntent;
					numIDWiaWidth.Value = tmpInputItem.ScanWidth;
					numIDWiaHeight.Value = tmpInputItem.ScanHeight;
					numIDWiaRes.Value = tmpInputItem.ScanResolution;
					numIDWiaBrightness.Value = tmpInputItem.ScanBrightness;
					numIDWiaContrast.Value = tmpInputItem.ScanContrast;

					// now initialize the parse-to form with the current config
					frmCCParseToForm = new FormCCParseToForm(tmpInputItem);

					// technik
					numID_Technik_ColCount.Value = tmpInputItem.TechnikColumns;
					numID_Technik_BillVal.Value = tmpInputItem.TechnikBillValue;
					chkID_BillAcceptorEscrow.Checked = tmpInputItem.BillAcceptorEscrow;
					#endregion InputDevices
					break;

				case KWListType.OutputDevices:
					#region OutputDevices
					if (!IsEdit && _Owner.OutputDevList.ActiveCount >= 8) {
						MessageBox.Show(this, "You already have the maximum number of devices allowed (" + 8.ToString() + ")", "Too Many Devices", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						btnCancel.PerformClick();
					}

					pnlOutputDevs.Location = new Point(0, 0);
					ClientSize = pnlOutputDevs.Size;
					pnlOutputDevs.Visible = true;

					if (IsEdit) {
						Text = "Edit Output Device";
					} else {
						Text = "Add New Output Device";
					}

					// The same per-type tag array as for input devices, sized by the OutputDevices
					// enum.
					lblODSubType_Val.Tag = new int[Enum.GetValues(typeof(OutputDevices)).Length];
					for (i = 0; i < ddlODType.Items.Count; i++) {
						((int[])lblODSubType_Val.Tag)[i] = 0;
					}

					// The output device lists must be filled before Type and SubType can be
					// matched.
					Populate_Output_Device_List();

					OutputDeviceItem currentOutputDevice;
					if (!IsEdit) {
						currentOutputDevice = new OutputDeviceItem(ref SubMain.Settings);
					} else {
						currentOutputDevice = _Owner.SelectedOutputDevice;
					}

					// generic settings
					txtODCOMPort.Text = currentOutputDevice.ComPort.ToString();
					cmbODName.Text = currentOutputDevice.DeviceName;
					// This uses the same fallback as for input devices: the first type when the
					// stored one is absent, or a warning and cancel when the list is empty.
					ddlODType.SelectedValue = currentOutputDevice.Type;

					if (ddlODType.SelectedIndex == -1) {
						if (ddlODType.Items.Count > 0) {
							ddlODType.SelectedIndex = 0;
						} else {
							MessageBox.Show(this,
										   "There are no more available device types to add.",
										   "No More Devices",
										   MessageBoxButtons.OK,
										   MessageBoxIcon.Warning);
							btnCancel.PerformClick();
						}
					}
					// Unlike the input case, a subtype that matches nothing is left without a
					// fallback selection.
					ddlODSubType.SelectedValue = currentOutputDevice.SubType;
					#endregion OutputDevices
					break;

				case KWListType.DialogBlocking:
					#region DialogBlocking
					DialogBlockingItem currentDBI;
					if (IsEdit) {
						Text = "Edit Dialog";
						currentDBI = _Owner.SelectedDialogItem;
					} else {
						Text = "Add New Dialog";
						currentDBI = new DialogBlockingItem();
					}

					// generic settings
					txtDBDesc.Text = currentDBI.DBDesc;
					txtDBClass.Text = currentDBI.Class;
					txtDBTitle.Text = currentDBI.Title;
					// The children list receives a Clone() of the dialog item. LoadList must come
					// after DialogOwner is set, because it fills the list from that owner.
					clvDBChildren.DialogOwner = currentDBI.Clone();
					clvDBChildren.LoadList();
					chkDBBlock.Checked = currentDBI.Block;
					numDBID.Value = currentDBI.Id;
					chkDBBlockMessage.Checked = currentDBI.AlertFlag;
					txtDBBlockMessage.Text = currentDBI.AlertText;

					pnlDialogBlocking.Location = new Point(0, 0);
					ClientSize = new Size(pnlDialogBlocking.Size.Width, pnlDialogBlocking.Size.Height + 25);
					pnlDialogBlocking.Visible = true;
					#endregion DialogBlocking
					break;

				case KWListType.DialogBlockingChildren:
					#region DialogBlockingChildren
					DialogBlockingChildItem currentDBCI;
					if (IsEdit) {
						Text = "Edit Dialog Child";
						currentDBCI = _Owner.SelectedDialogChild;
					} else {
						Text = "Add New Dialog Child";
						currentDBCI = new DialogBlockingChildItem();
					}

					// generic settings
					txtDBCDesc.Text = currentDBCI.DBDesc;
					txtDBCClass.Text = currentDBCI.Class;
					txtDBCTitle.Text = currentDBCI.Title;
					numDBCId.Value = currentDBCI.Id;

					pnlDialogChild.Location = new Point(0, 0);
					// The child panel lays out like the dialog panel, but with 20 extra pixels
					// rather than 25.
					ClientSize = new Size(pnlDialogChild.Size.Width, pnlDialogChild.Size.Height + 20); // +20 is the title bar height
					pnlDialogChild.Visible = true;
					#endregion DialogBlockingChildren
					break;

				case KWListType.DotNetAssemblies:
					#region DotNetAssemblies
					DotNetAssemblyItem currentDNAI;
					if (IsEdit) {
						Text = "Edit Assembly Entry";
						currentDNAI = _Owner.SelectedAssemblyItem;
					} else {
						Text = "Add New Assembly Entry";
						currentDNAI = new DotNetAssemblyItem();
					}

					// generic settings
					cmbDNAClass.Text = currentDNAI.ClassName;
					txtDNAPath.Text = currentDNAI.AssemblyPath;

					pnlDotNetAssm.Location = new Point(0, 0);
					ClientSize = new Size(pnlDotNetAssm.Width, pnlDotNetAssm.Height);
					pnlDotNetAssm.Visible = true;
					// Focus goes to the path box so typing can start there.
					txtDNAPath.Focus();
					#endregion DotNetAssemblies
					break;

				case KWListType.WMIHeartbeatItems:
					#region WMIHeartbeatItems
					WMIItem currentItem;
					if (IsEdit) {
						Text = "Edit WMI Entry";
						currentItem = _Owner.SelectedWMIHBItem;
					} else {
						Text = "Add New WMI Entry";
						currentItem = new WMIItem();
					}

					// generic settings
					txtWMIHBClass.Text = currentItem.ClassInstance;
					txtWMIHBProperty.Text = currentItem.PropertyName;

					pnlWMIHB.Location = new Point(0, 0);
					ClientSize = new Size(pnlWMIHB.Width, pnlWMIHB.Height + 20);
					pnlWMIHB.Visible = true;
					// Focus goes to the class box so typing can start there.
					txtWMIHBClass.Focus();
					#endregion WMIHeartbeatItems
					break;

				// A list kind with no case raises KWConfigException naming the kind, instead of
				// opening an empty dialog.
				default:
					// We added a new control type, but didn't write it into the ddl section...
					throw new KWConfigException("Unknown List type \"" + ListType + "\" specified in FormListAdd_Load().");
			}
			// This runs after every case, so OK and Cancel stay above whichever panel was moved to
			// (0,0).
			btnOK.BringToFront();		// Incase the pnlInputDevs move above them.
			btnCancel.BringToFront();	// Incase the pnlInputDevs move above them.
		}

		/// <summary>
		/// This only closes the form and sets no DialogResult here. The Load checks above reach it
		/// through PerformClick.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			Close();
		}
	}
}
