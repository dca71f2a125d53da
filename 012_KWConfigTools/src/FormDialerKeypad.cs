/*
 * Dialog that edits the dialpad's path, size, position and opacity. On load the controls are
 * filled from SubMain.Settings under the frmDialerKeypad id, and OK writes them back through
 * Save_Form_Data. The hidden opacity label and the trackbar update each other, with trackbar 255
 * shown as "0".
 */
using System;
using System.Windows.Forms;

namespace KW_ConfigTools {
	public partial class FormDialerKeypad : Form {
		public FormDialerKeypad() {
			InitializeComponent();
		}

		private void tbOpacity_ValueChanged(object sender, EventArgs e) {
			// Skipped while settings are being populated, so loading the form does not rewrite the
			// label.
			if (SubMain.Settings.IsPopulating)
				return;

			lblOpacity_val.Text = tbOpacity.Value == 255 ? "0" : tbOpacity.Value.ToString();
		}

		private void btnVirtKBPrev_Click(object sender, EventArgs e) {
			string path = !String.IsNullOrEmpty(txtVirtKBPath.Text) ? txtVirtKBPath.Text : "res://" + SubMain.install_path + "\\" + "DormeRo" + ".exe//220";
			using(FormVirtKBPrev form = new FormVirtKBPrev(path, (int)numVirtKBWidth.Value, (int)numVirtKBHeight.Value, true, false)) {
				// Scales the trackbar to a 0–1 fraction, e.g. 128/255 ≈ 0.5.
				form.Opacity = tbOpacity.Value / (double)tbOpacity.Maximum;
				form.ShowDialog(this);
				// Copies the preview's final size back, so resizing the preview changes the stored
				// width and height.
				numVirtKBWidth.Value = form.Size.Width;
				numVirtKBHeight.Value = form.Size.Height;
			}
		}

		private void lblOpacity_val_TextChanged(object sender, EventArgs e) {
			if (!CS_Utility_Lib.Utils.IsNumeric(lblOpacity_val.Text))
				lblOpacity_val.Text = "0";

			// "0" or less becomes 255, as does anything above 255, e.g. "300" → 255.
			short opacity = Convert.ToInt16(lblOpacity_val.Text);
			if (opacity <= 0)
				opacity = 255;
			else if (opacity > 255)
				opacity = 255;
			tbOpacity.Value = opacity;
		}

		private void button2_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void button1_Click(object sender, EventArgs e) {
			string val = SubMain.Settings.Save_Form_Data((int)SrcDest.CtrlNames.frmDialerKeypad);
			if (!string.IsNullOrEmpty(val)) {
				MessageBox.Show("The following items have invalid settings:\r\n" + val, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void FormDialerKeypad_Load(object sender, EventArgs e) {
			SubMain.Settings.Populate_Form_Data((int)SrcDest.CtrlNames.frmDialerKeypad);
		}

		private void comboVirtKBPos_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 5 is "Custom" in the list, the only choice that enables the X and Y fields.
			lblVirtKBX.Enabled = lblVirtKBY.Enabled = numVirtKBX.Enabled = numVirtKBY.Enabled = (comboVirtKBPos.SelectedIndex == 5);
		}
	}
}
