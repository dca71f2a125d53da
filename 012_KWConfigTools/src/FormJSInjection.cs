/*
 * Dialog for three script snippets: load fills them from SubMain.Settings under the frmJSInjection
 * id. OK saves and closes only when no error text is returned, otherwise it lists the errors.
 * Cancel closes without saving.
 */
using System;
using System.Windows.Forms;

namespace KW_ConfigTools {
	internal partial class FormJSInjection : Form {
		public FormJSInjection() {
			InitializeComponent();
		}

		private void FormJSInjection_Load(object sender, EventArgs e) {
			SubMain.Settings.Populate_Form_Data((int)SrcDest.CtrlNames.frmJSInjection);
		}

		private void btnOK_Click(object sender, EventArgs e) {
			string val = SubMain.Settings.Save_Form_Data((int)SrcDest.CtrlNames.frmJSInjection);
			if (!String.IsNullOrEmpty(val)) {
				MessageBox.Show("The following items have invalid settings:\r\n" + val, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			} else
				Close();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Close();
		}
	}
}
