/*
 * Event handlers for the device form's controls. Choosing an input or output device type rebuilds
 * its subtype list, resets and then adjusts which controls are enabled or visible, and refills the
 * profile list. Hidden value labels mirror each combo's selection as text, and their TextChanged
 * handlers parse that text back into the combo, so code that sets a label selects the matching
 * item. Other handlers keep duplicated fields in step across panels, list the usable classes in a
 * chosen addin assembly, build the secondary-monitor lock-step list and open modal child dialogs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace KW_ConfigTools
{
	internal partial class FormListAdd: Form
	{
		public static readonly Version SCANSHELL_REQUIRED_VERSION = new Version(2, 0);

		public static readonly Version CHIPDNA_REQUIRED_VERSION = new Version(2, 1);

		/// <summary>
		/// Kinds of list passed to Populate_Profile_List; the type handlers pass Emtpy first and
		/// then, for some devices, a device-specific kind.
		/// </summary>
		private enum ProfileListType
		{
			OPOSBarcode = 0,
			MagtekMSR = 1,
			RDMCheckReader = 2,
			OPOSMSR = 3,
			SmartCardReader = 4,
			PrinterNames = 5,
			Emtpy = 6,
			DirectShow = 7,
			DirectShowTV = 8,
			Disabled = 9
		}

		internal enum SCARD_RESULT
		{
			SUCCESS = 0
		}

		/// <summary>
		/// Backed by uint so a value can be passed where an unsigned 32-bit scope is expected.
		/// </summary>
		internal enum SCARD_SCOPE : uint
		{
			USER = 0,
			TERMINAL = 1,
			SYSTEM = 2
		}

		private enum SupportFilesDependencyType
		{
			ScanShell = 0,
			ChipDNA = 1
		}

		/// <summary>
		/// Every shared control is first reset to its default state and only then adjusted per
		/// device, so switching away from a device that disabled something does not leave it
		/// disabled for the next device.
		/// </summary>
		private void comboInput_Device_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboInput_Device_Type.SelectedValue == null)
			{
				return;
			}
			// SelectedValue holds a boxed int, so it is unboxed to int before the cast to the
			// enum.
			InputDevices dev = (InputDevices)((int)comboInput_Device_Type.SelectedValue);
			Populate_Input_Device_SubType_List(dev);
			// Mirrors the value into the label; that label's TextChanged handler writes the same
			// number back to the combo, so the selection does not move.
			lblInput_Device_Type_Val.Text = comboInput_Device_Type.SelectedValue.ToString();
			lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = true);
			btnCCParseToForm.Enabled = (btnCCParseToForm.Visible = true);
			chkID_BillAcceptorEscrow.Enabled = (chkID_BillAcceptorEscrow.Visible = false);
			lblInput_Nav_Data.Enabled = (comboInput_Nav_Data.Enabled = true);
			lblInput_Nav_Target.Enabled = (comboInput_Nav_Target.Enabled = true);
			lblInput_Nav.Enabled = (txtInput_Nav.Enabled = true);
			btnInput_Access.Enabled = true;
			// Clears the profile list so devices that never fill one, such as the Semtek USB HID
			// reader, show an empty list rather than the last device's profiles.
			Populate_Profile_List(ProfileListType.Emtpy);
			ResizeInputDisplay(dev);
			switch (dev)
			{
			case InputDevices.OPOS_Barcode_Scanner:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnCCParseToForm.Enabled = false;
				Populate_Profile_List(ProfileListType.OPOSBarcode);
				break;
			case InputDevices.Magtek_Intellistripe_Reader:
				Populate_Profile_List(ProfileListType.MagtekMSR);
				break;
			case InputDevices.Semtek_USB_HID_Card_Reader:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				break;
			case InputDevices.RDM_Check_Reader:
				btnCCParseToForm.Enabled = false;
				Populate_Profile_List(ProfileListType.RDMCheckReader);
				break;
			case InputDevices.Symbol_SNAPI_Barcode_Scanner:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnCCParseToForm.Enabled = false;
				break;
			case InputDevices.OPOS_Mag_Stripe_Reader:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				Populate_Profile_List(ProfileListType.OPOSMSR);
				break;
			case InputDevices.Magtek_HIDMSR:
			case InputDevices.IDTech_HIDMSR:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				break;
			case InputDevices.MEIBillAcceptorSerial:
			case InputDevices.CCNet_Bill_Validator:
				// Bill acceptors swap the parse button for the escrow checkbox and turn off access
				// and navigation controls.
				btnCCParseToForm.Enabled = (btnCCParseToForm.Visible = false);
				chkID_BillAcceptorEscrow.Enabled = (chkID_BillAcceptorEscrow.Visible = true);
				btnInput_Access.Enabled = false;
				lblInput_Nav_Target.Enabled = (comboInput_Nav_Target.Enabled = false);
				lblInput_Nav_Data.Enabled = (comboInput_Nav_Data.Enabled = false);
				break;
			case InputDevices.WIADevice:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnCCParseToForm.Enabled = false;
				break;
			case InputDevices.SCM_Contactless_Reader:
				btnCCParseToForm.Enabled = (btnCCParseToForm.Visible = false);
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnInput_Access.Enabled = false;
				lblInput_Nav_Target.Enabled = (comboInput_Nav_Target.Enabled = false);
				lblInput_Nav_Data.Enabled = (comboInput_Nav_Data.Enabled = false);
				Populate_Profile_List(ProfileListType.SmartCardReader);
				break;
			case InputDevices.FEIG_OBID_Classic_Pro:
			case InputDevices.Artema_Modular_Card_Reader:
				btnCCParseToForm.Enabled = (btnCCParseToForm.Visible = false);
				btnInput_Access.Enabled = false;
				lblInput_Nav_Target.Enabled = (comboInput_Nav_Target.Enabled = false);
				lblInput_Nav_Data.Enabled = (comboInput_Nav_Data.Enabled = false);
				break;
			case InputDevices.DirectShow:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnCCParseToForm.Enabled = false;
				Populate_Profile_List(ProfileListType.DirectShow);
				break;
			case InputDevices.DirectShowTV:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnCCParseToForm.Enabled = false;
				btnInput_Access.Enabled = false;
				lblInput_Nav_Target.Enabled = (comboInput_Nav_Target.Enabled = false);
				lblInput_Nav_Data.Enabled = (comboInput_Nav_Data.Enabled = false);
				Populate_Profile_List(ProfileListType.DirectShowTV);
				break;
			case InputDevices.ChipDNA_Device:
				btnCCParseToForm.Enabled = (btnCCParseToForm.Visible = false);
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnInput_Access.Enabled = false;
				lblInput_Nav_Target.Enabled = (comboInput_Nav_Target.Enabled = false);
				lblInput_Nav_Data.Enabled = (comboInput_Nav_Data.Enabled = false);
				break;
			case InputDevices.DriverLicenseOCR:
				lblInput_Device_COM.Enabled = (txtInput_Device_COM.Enabled = false);
				btnCCParseToForm.Enabled = false;
				break;
			case InputDevices.Symbol_SSI_Barcode_Scanner:
			case InputDevices.RF_IDeas_Proximity_Card_Reader:
			case InputDevices.TechnikDispenser:
			case InputDevices.Denso_2D_Barcode:
			case InputDevices.Magtek_Serial_Check_Reader:
			case InputDevices.WH_EMP_800_Coin_Acceptor:
			case InputDevices.CodeCorp_Barcode_Reader:
				btnCCParseToForm.Enabled = (btnCCParseToForm.Visible = false);
				break;
			// These devices keep every default set above.
			case InputDevices.ID_Tech_Card_Reader:
			case InputDevices.Semtek_Serial_Card_Reader:
			case InputDevices.Omron_MSR_Serial:
				break;
			default:
				// Thrown after the defaults are applied, so the controls stay in their reset
				// state.
				throw new KWConfigException("Unknown input device selected.");
			}
			// Re-runs the navigation data handler so controls that depend on it follow the enabled
			// state just set.
			comboInput_Nav_Data_SelectedIndexChanged(comboInput_Nav_Data, EventArgs.Empty);
		}

		private void ddlODType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ddlODType.SelectedValue == null)
			{
				return;
			}
			OutputDevices dev = (OutputDevices)((int)ddlODType.SelectedValue);
			Populate_Output_Device_SubType_List(dev);
			lblODType_Val.Text = ddlODType.SelectedValue.ToString();
			// As with input devices, the profile list is emptied before the printer types refill
			// it with printer names.
			Populate_Profile_List(ProfileListType.Emtpy);
			switch (dev)
			{
			case OutputDevices.HengstlerC56:
				txtODCOMPort.Enabled = (lblODCOMPort.Enabled = false);
				Populate_Profile_List(ProfileListType.PrinterNames);
				break;
			case OutputDevices.RawWindowsPrinter:
				txtODCOMPort.Enabled = (lblODCOMPort.Enabled = false);
				ddlODSubType.Visible = true;
				Populate_Profile_List(ProfileListType.PrinterNames);
				break;
			case OutputDevices.BocaLemurUSB:
			case OutputDevices.ZebraZXPSeries8:
				txtODCOMPort.Enabled = (lblODCOMPort.Enabled = false);
				break;
			default:
				// Every output type not listed above has its COM port field enabled.
				txtODCOMPort.Enabled = (lblODCOMPort.Enabled = true);
				break;
			}
		}

		private void lblInput_Device_Type_Val_TextChanged(object sender, EventArgs e)
		{
			// Non-numeric label text makes Convert.ToInt32 throw a FormatException.
			comboInput_Device_Type.SelectedValue = Convert.ToInt32(lblInput_Device_Type_Val.Text, SubMain.NumberFormat);
		}

		private void lblODType_Val_TextChanged(object sender, EventArgs e)
		{
			ddlODType.SelectedValue = Convert.ToInt32(lblODType_Val.Text, SubMain.NumberFormat);
		}

		private void comboInput_Device_SubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty selection is stored as "-1", which the label handler writes back as a value
			// that matches no item.
			lblInput_Device_SubType_Val.Text = ((comboInput_Device_SubType.SelectedValue == null) ? "-1" : comboInput_Device_SubType.SelectedValue.ToString());
			// Changing the subtype of a DirectShowTV device rebuilds the DirectShowTV profile
			// list, since the profiles depend on the chosen subtype.
			if (comboInput_Device_Type.SelectedValue != null && (int)comboInput_Device_Type.SelectedValue == (int)InputDevices.DirectShowTV)
			{
				Populate_Profile_List(ProfileListType.DirectShowTV);
			}
		}

		private void ddlODSubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			lblODSubType_Val.Text = ((ddlODSubType.SelectedValue == null) ? "-1" : ddlODSubType.SelectedValue.ToString());
			OutputDevices type = (OutputDevices)((int)ddlODType.SelectedValue);
			if (type != OutputDevices.CashDispenser)
			{
				return;
			}
			// Only for a cash dispenser: subtype "2" makes CompareTo return 0, so the COM port is
			// disabled; any other subtype text enables it.
			txtODCOMPort.Enabled = (lblODCOMPort.Enabled = (lblODSubType_Val.Text.CompareTo("2") != 0));
		}

		private void lblInput_Device_SubType_Val_TextChanged(object sender, EventArgs e)
		{
			comboInput_Device_SubType.SelectedValue = Convert.ToInt32(lblInput_Device_SubType_Val.Text, SubMain.NumberFormat);
		}

		private void lblODSubType_Val_TextChanged(object sender, EventArgs e)
		{
			ddlODSubType.SelectedValue = Convert.ToInt32(lblODSubType_Val.Text, SubMain.NumberFormat);
		}

		private void btnInput_Access_Click(object sender, EventArgs e)
		{
			using (FormACLView formACLView = new FormACLView(InputACL))
			{
				formACLView.ShowDialog(this);
			}
		}

		private void chkDB_CheckedChanged(object sender, EventArgs e)
		{
			// Compares the exact type, so only plain CheckBox senders are handled.
			if (sender.GetType() != typeof(CheckBox))
			{
				return;
			}
			if (sender == chkDBBlock || sender == chkDBBlockMessage)
			{
				// The ID field follows the block box, and the message text needs both boxes
				// checked; for example, block on with message off enables the message checkbox but
				// leaves its text box disabled.
				lblDBID.Enabled = (numDBID.Enabled = chkDBBlock.Checked);
				chkDBBlockMessage.Enabled = chkDBBlock.Checked;
				lblDBBlockMessage.Enabled = (txtDBBlockMessage.Enabled = chkDBBlock.Checked && chkDBBlockMessage.Checked);
			}
		}

		private void ddlRM_SubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The numeric field stores the subtype as the list index; its own handler below maps
			// it back.
			numRMDev_SubType.Value = ddlRM_SubType.SelectedIndex;
		}

		private void numRMDev_SubType_ValueChanged(object sender, EventArgs e)
		{
			// The count check keeps a numeric value past the last item from setting an
			// out-of-range index.
			if (ddlRM_SubType.Items.Count > (int)numRMDev_SubType.Value)
			{
				ddlRM_SubType.SelectedIndex = (int)numRMDev_SubType.Value;
			}
		}

		private void btnDNAPath_Click(object sender, EventArgs e)
		{
			// Tag serves as a confirmation flag: reset to false here and set true only by FileOk,
			// so the path box changes only when the user accepts a file.
			ofdFilePicker.Tag = false;
			if (File.Exists(txtDNAPath.Text))
			{
				ofdFilePicker.FileName = txtDNAPath.Text;
			}
			else
			{
				ofdFilePicker.FileName = string.Empty;
			}
			ofdFilePicker.ShowDialog();
			if (ofdFilePicker.Tag is bool && (bool)ofdFilePicker.Tag)
			{
				txtDNAPath.Text = ofdFilePicker.FileName;
			}
		}

		private void ofdFilePicker_FileOk(object sender, CancelEventArgs e)
		{
			ofdFilePicker.Tag = true;
		}

		private void txtDNAPath_TextChanged(object sender, EventArgs e)
		{
			// The typed class name is saved because clearing the items can change the combo's
			// text; it is restored only after a successful load, not on the early return or in the
			// outer catch.
			string classText = cmbDNAClass.Text;
			cmbDNAClass.AutoCompleteCustomSource.Clear();
			cmbDNAClass.Items.Clear();
			if (!File.Exists(txtDNAPath.Text))
			{
				return;
			}
			try
			{
				// If GetTypes cannot load every type it throws, and the outer catch logs it,
				// leaving the class list empty.
				Assembly assembly = Assembly.LoadFrom(txtDNAPath.Text);
				Type[] types = assembly.GetTypes();
				for (int i = 0; i < types.Length; i++)
				{
					Type t = types[i];
					try
					{
						// Only public types with a public parameterless constructor are offered,
						// since only those can be created without arguments.
						if (!t.IsPublic)
						{
							continue;
						}
						ConstructorInfo[] constructors = t.GetConstructors();
						if (constructors.Length < 1)
						{
							continue;
						}
						bool hasEmptyCtor = false;
						ConstructorInfo[] array = constructors;
						foreach (ConstructorInfo ctor in array)
						{
							if (ctor.IsPublic && ctor.GetParameters().Length == 0)
							{
								hasEmptyCtor = true;
								break;
							}
						}
						if (!hasEmptyCtor)
						{
							continue;
						}
						cmbDNAClass.AutoCompleteCustomSource.Add(t.ToString());
						cmbDNAClass.Items.Add(t.ToString());
					}
					catch (Exception lex)
					{
						// A failure on one type is logged and the loop moves on to the next type.
						SubMain.LogErrorFormat("Failed to load type {0} from addin dll at {1}.\r\n\r\nDetails:\r\n{2}", t.FullName, txtDNAPath.Text, lex);
					}
				}
				// Suggestions are switched on only when at least one class was found; otherwise
				// autocomplete is turned off.
				if (cmbDNAClass.AutoCompleteCustomSource.Count > 0)
				{
					cmbDNAClass.AutoCompleteSource = AutoCompleteSource.CustomSource;
					cmbDNAClass.AutoCompleteMode = AutoCompleteMode.Suggest;
				}
				else
				{
					cmbDNAClass.AutoCompleteSource = AutoCompleteSource.None;
					cmbDNAClass.AutoCompleteMode = AutoCompleteMode.None;
				}
				cmbDNAClass.Text = classText;
			}
			catch (Exception lex2)
			{
				SubMain.LogErrorFormat("Failed to load type list from addin dll.\r\n\r\nDetails:\r\n{0}", lex2);
			}
		}

		private void txtIDFilePath_TextChanged(object sender, EventArgs e)
		{
			// Copies the shared file path into both the txtIDDSFilePath and txtIDWiaFilePath boxes
			// so all three panels hold the same path.
			if (sender == null || sender.GetType() != typeof(TextBox))
			{
				return;
			}
			txtIDDSFilePath.Text = ((TextBox)sender).Text;
			txtIDWiaFilePath.Text = ((TextBox)sender).Text;
		}

		private void txtIDFileTemplate_TextChanged(object sender, EventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(TextBox))
			{
				return;
			}
			txtIDDSFileTemplate.Text = ((TextBox)sender).Text;
			txtIDWiaFileTemplate.Text = ((TextBox)sender).Text;
		}

		private void trkIDJpgQuality_ValueChanged(object sender, EventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(TrackBar))
			{
				return;
			}
			// TrackBar.Value throws if the value lies outside the target's range, so both targets
			// need ranges that hold the source value.
			trkIDDSJpgQuality.Value = ((TrackBar)sender).Value;
			trkIDWiaJpgQuality.Value = ((TrackBar)sender).Value;
		}

		private void ddlIDImgFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(ComboBox))
			{
				return;
			}
			ddlIDDSImgFormat.SelectedIndex = ((ComboBox)sender).SelectedIndex;
			ddlIDWiaImgFormat.SelectedIndex = ((ComboBox)sender).SelectedIndex;
		}

		private void ResizeMDDisplay(MonitoredDevices dev)
		{
			// The WatchportH layout uses the panel's width and the bottom edge of the WatchportH
			// panel; any other device uses the panel's current size.
			Size pnlSize = new Size(pnlMonitoredDevs.Width, pnlMDWatchportH.Bottom);
			Size defaultSize = pnlMonitoredDevs.Size;
			pnlMDWatchportH.Visible = dev == MonitoredDevices.WatchportH;
			Size oldClientSize = base.ClientSize;
			Size newClientSize = Size.Empty;
			newClientSize = ((dev != MonitoredDevices.WatchportH) ? defaultSize : pnlSize);
			base.ClientSize = newClientSize;
			// Shifts the window by half the size change to keep it centred; for example, a height
			// going from 400 to 500 moves Top by -50.
			base.Left += (oldClientSize.Width - newClientSize.Width) / 2;
			base.Top += (oldClientSize.Height - newClientSize.Height) / 2;
		}

		private void BindSecMonList()
		{
			// Builds a two-column table with "None" as value 0; each other monitor gets the
			// negative of its position, so any lock-step choice is below zero.
			DataTable dt = new DataTable("Secondary Monitor List");
			dt.Columns.Add("Name", typeof(string));
			dt.Columns.Add("Value", typeof(int));
			dt.Rows.Add("None", 0);
			for (int i = 0; i < _Owner.SecondaryMonitorCollection.Count; i++)
			{
				// When editing, the monitor being edited is left out so it cannot lock-step with
				// itself.
				if (IsEdit && _Owner.SecondaryMonitorCollection[i].MonitorPosition == _Owner.SelectedSecondaryMonitor.MonitorPosition)
				{
					continue;
				}
				// Only monitors with a page delay of zero or more are offered.
				if (_Owner.SecondaryMonitorCollection[i].PageDelay >= 0)
				{
					DataRow dr = dt.NewRow();
					dr["Name"] = _Owner.SecondaryMonitorCollection[i].MonitorPosition.ToString();
					dr["Value"] = -1 * _Owner.SecondaryMonitorCollection[i].MonitorPosition;
					dt.Rows.Add(dr);
					dr = null;
				}
			}
			// Sorting by value descending puts None (0) first, then positions in ascending order;
			// positions 1 and 3 give None 0, "1" -1, "3" -3.
			dt.DefaultView.Sort = "Value DESC";
			ddlSMLLockStep.DisplayMember = "Name";
			ddlSMLLockStep.ValueMember = "Value";
			ddlSMLLockStep.DataSource = dt.DefaultView;
		}

		private void ddlSMLLockStep_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ddlSMLLockStep.SelectedValue == null)
			{
				// An empty selection is forced back to None, which raises this handler again with
				// value 0.
				ddlSMLLockStep.SelectedValue = 0;
				return;
			}
			// The page delay applies only when None is chosen; any lock-step choice has a negative
			// value and disables it.
			lblSMLPageDelay.Enabled = ((int)ddlSMLLockStep.SelectedValue >= 0);
			numSMLPageDelay.Enabled = ((int)ddlSMLLockStep.SelectedValue >= 0);
		}

		private void btnDNAConfig_Click(object sender, EventArgs e)
		{
			// A temporary item built from the current path and class name supplies the addin's
			// configuration control; if there is none, no dialog opens.
			DotNetAssemblyItem dn = new DotNetAssemblyItem();
			dn.AssemblyPath = txtDNAPath.Text;
			dn.ClassName = cmbDNAClass.Text;
			if (dn.ConfigControl == null)
			{
				return;
			}
			using (FormAddinConfig frmDNAConfig = new FormAddinConfig(dn.ConfigControl))
			{
				frmDNAConfig.ShowDialog(this);
			}
		}

		private void btnCCParseToForm_Click(object sender, EventArgs e)
		{
			// The parse dialog is a form field shown modally and is not disposed here, so the same
			// instance is reused on every click.
			frmCCParseToForm.ShowDialog(this);
		}
	}
}
