/*
 * Adds or edits one virtual keyboard domain entry in the owner form's KeyboardList. The
 * constructor fills the keyboard file list, and Load then either copies the entry at the owner's
 * SelectedIndex into the controls (edit) or sets defaults (add). Page edits stay in the list view
 * until OK, which writes every field back into that same entry object, or into a new one that it
 * appends. Position index 5 enables the custom X/Y fields, and index 6 disables the close box and
 * switches the preview into its docked mode.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace KW_ConfigTools {
	internal partial class FormVirtKbdAddEdit : Form {
		private FormVirtKbd _owner;
		private bool is_edit;

		/// <summary>
		/// Returns -1 when nothing is selected; the list view has MultiSelect off, so index 0 is
		/// the only selection.
		/// </summary>
		internal int SelectedIndex {
			get {
				if (lvVKAccess.SelectedIndices.Count < 1)
					return -1;

				return lvVKAccess.SelectedIndices[0];
			}
		}

		/// <summary>
		/// Given to the preview dialog, except when the position is index 6.
		/// </summary>
		internal double Preview_Opacity = 1.0;
		//=========================
		internal FormVirtKbdAddEdit(FormVirtKbd OwnerForm, bool CreateNew) {
			_owner = OwnerForm;

			is_edit = !CreateNew;

			InitializeComponent();

			this.Text = (CreateNew ? "Add" : "Edit") + " Virtual Keyboard";

			// Runs before Load, so Load can check the list for the default keyboard file.
			PopulateVirtKBList();
		}

		private void PopulateVirtKBList() {
			try {
				comboVirtKBPath.Items.Clear();
				comboVirtKBPath.Text = String.Empty;
				DirectoryInfo dir_info = new DirectoryInfo(SubMain.install_path + "\\virt_kbd");
				FileInfo[] fi_list = dir_info.GetFiles();
				foreach(FileInfo fi in fi_list) {
					// The extension comparison is exact, so a file ending in ".HTML" is not
					// listed.
					if(fi.Extension == ".html" || fi.Extension == ".htm") {
						comboVirtKBPath.Items.Add(fi.FullName);
					}
				}
			} catch(Exception ex) {
				// If the folder is missing or unreadable, a warning is logged and the list stays
				// empty.
				CS_Utility_Lib.Utils.LogEvent("DormeRo Config Tool", "Failure in FormMain.PopulateVirtKBList().\r\n" + ex.Message,
						System.Diagnostics.EventLogEntryType.Warning);
			}
		}

		private void btnOK_Click(object sender, EventArgs e) {
			// Set before Close so the caller sees OK.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;

			VirtualKeyboardDomainEntry item;

			if(is_edit) {
				// Updates the stored entry in place, relying on the owner's SelectedIndex being
				// unchanged since Load.
				item = _owner.KeyboardList.Domains[_owner.SelectedIndex];
			} else {
				item = new VirtualKeyboardDomainEntry();
			}

			item.Name = txtDomain.Text;
			item.VirtualKeyboardFormElement = txtVKElement.Text;
			item.VirtualKeyboardHeight = (int)numVirtKBHeight.Value;
			item.VirtualKeyboardPosition = comboVirtKBPos.SelectedIndex;
			item.VirtualKeyboardCustomX = (int)numVirtKBX.Value;
			item.VirtualKeyboardCustomY = (int)numVirtKBY.Value;
			item.VirtualKeyboardUrl = comboVirtKBPath.Text;
			item.VirtualKeyboardWidth = (int)numVirtKBWidth.Value;
			// The checkbox is stored as 1 or 0.
			item.VirtualKeyboardCloseBox = chkShowCloseBox.Checked ? 1 : 0;
			item.EntryDescription = txtVKDesc.Text;

			// Pages are rebuilt from column 1 in list order; the number column is not kept.
			item.Pages.Clear();
			for(int i = 0; i < lvVKAccess.Items.Count; i++) {
				item.Pages.Add(lvVKAccess.Items[i].SubItems[1].Text);
			}
			// ACLType is one-based: "Allow List" is stored as 1 and "Revoke List" as 2.
			item.Pages.ACLType = comboAccess_Type.SelectedIndex + 1;

			if(!is_edit) {
				_owner.KeyboardList.Domains.Add(item);
			}

			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void FormVirtKbdAddEdit_Load(object sender, EventArgs e) {
			if(is_edit) {
				VirtualKeyboardDomainEntry entry = _owner.KeyboardList.Domains[_owner.SelectedIndex];

				txtDomain.Text = entry.Name;
				numVirtKBHeight.Value = entry.VirtualKeyboardHeight;
				numVirtKBWidth.Value = entry.VirtualKeyboardWidth;
				comboVirtKBPath.Text = entry.VirtualKeyboardUrl;
				// Setting this raises SelectedIndexChanged, which enables or disables the X/Y and
				// close box controls.
				comboVirtKBPos.SelectedIndex = entry.VirtualKeyboardPosition;
				numVirtKBX.Value = entry.VirtualKeyboardCustomX;
				numVirtKBY.Value = entry.VirtualKeyboardCustomY;
				txtVKElement.Text = entry.VirtualKeyboardFormElement;
				// Any positive stored value counts as checked.
				chkShowCloseBox.Checked = (entry.VirtualKeyboardCloseBox > 0);
				txtVKDesc.Text = entry.EntryDescription;


				lvVKAccess.Items.Clear();

				for(int i = 0; i < entry.Pages.Count; i++) {
					ListViewItem item = new ListViewItem(new string[] {
						Convert.ToString(i + 1), entry.Pages[i].Url
					});

					// The tag holds the page's zero-based position in the entry.
					item.Tag = i;

					lvVKAccess.Items.Add(item);
				}
				comboAccess_Type.SelectedIndex = entry.Pages.ACLType - 1;
			} else {
				txtDomain.Text = String.Empty;
				// NumericUpDown throws if a value falls outside its 10–2050 range, so these
				// defaults must stay inside it.
				numVirtKBWidth.Value = 795;
				numVirtKBHeight.Value = 220;
				if(comboVirtKBPath.Items.Count > 0) {
					// Prefers color_keyboard.html when it is present and otherwise uses the first
					// listed file.
					if(comboVirtKBPath.Items.Contains(SubMain.install_path + "\\virt_kbd\\color_keyboard.html")) {
						comboVirtKBPath.Text = SubMain.install_path + "\\virt_kbd\\color_keyboard.html";
					} else {
						comboVirtKBPath.SelectedIndex = 0;
					}
				} else {
					comboVirtKBPath.Text = String.Empty;
				}
				// Index 6 is "Docked Bottom", which also disables the close box.
				comboVirtKBPos.SelectedIndex = 6;
				numVirtKBX.Value = 0;
				numVirtKBY.Value = 0;
				txtVKElement.Text = String.Empty;
				txtVKDesc.Text = String.Empty;

				lvVKAccess.Items.Clear();
				comboAccess_Type.SelectedIndex = 0;
			}

			// Called directly to set the button states for the first time; the handler does not
			// read its arguments.
			lvVKAccess_ItemSelectionChanged(lvVKAccess, null);
		}

		private void btnVirtKBPrev_Click(object sender, EventArgs e) {
			// After the preview closes, its window size becomes the stored width and height, so
			// resizing the preview changes the entry.
			using(FormVirtKBPrev dlg = new FormVirtKBPrev(comboVirtKBPath.Text, (int)numVirtKBWidth.Value, (int)numVirtKBHeight.Value, chkShowCloseBox.Checked, (comboVirtKBPos.SelectedIndex == 6))) {
				if(comboVirtKBPos.SelectedIndex != 6) {
					dlg.Opacity = Preview_Opacity;
				}
				dlg.ShowDialog(this);
				numVirtKBWidth.Value = dlg.Size.Width;
				numVirtKBHeight.Value = dlg.Size.Height;
			}
		}

		private void lvVKAccess_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
			btnAddPage.Enabled = true;
			// Edit and Delete need a selected row; Add is always enabled.
			btnDelPage.Enabled = lvVKAccess.SelectedItems.Count > 0;
			btnEditPage.Enabled = lvVKAccess.SelectedItems.Count > 0;
		}

		private void lvVKAccess_MouseDoubleClick(object sender, MouseEventArgs e) {
			if(e.Button != MouseButtons.Left) {
				return;
			}

			ListViewItem item = lvVKAccess.GetItemAt(e.Location.X, e.Location.Y);

			if(item == null) {
				return;
			}

			// Selects the clicked row so the edit handler acts on it.
			item.Selected = true;

			btnEditPage_Click(btnEditPage, EventArgs.Empty);
		}

		private void btnEditPage_Click(object sender, EventArgs e) {
			DlgTextPrompt dlg = new DlgTextPrompt("Edit Page", "Enter Page Name:");

			// Assumes a row is selected; both callers only reach this path with a selection.
			dlg.Value = lvVKAccess.Items[SelectedIndex].SubItems[1].Text;

			dlg.ShowDialog(this);

			if(dlg.DialogResult == DialogResult.OK) {
				lvVKAccess.Items[SelectedIndex].SubItems[1].Text = dlg.Value;
			}

			dlg.Dispose();
			dlg = null;
		}

		private void btnAddPage_Click(object sender, EventArgs e) {
			DlgTextPrompt dlg = new DlgTextPrompt("Add Page", "Enter Page Name:");
			dlg.Value = String.Empty;

			dlg.ShowDialog(this);

			if(dlg.DialogResult == DialogResult.OK) {
				// New rows are numbered count + 1: with 3 rows, the new one shows "4" and gets tag
				// 3.
				ListViewItem item = new ListViewItem(new string[] { Convert.ToString(lvVKAccess.Items.Count + 1), dlg.Value });
				item.Tag = lvVKAccess.Items.Count;

				lvVKAccess.Items.Add(item);
				item.Selected = true;
				item.Focused = true;
			}

			dlg.Dispose();
			dlg = null;
		}

		private void btnDelPage_Click(object sender, EventArgs e) {
			if(SelectedIndex == -1) {
				return;
			}

			int idx = SelectedIndex;

			lvVKAccess.Items.RemoveAt(idx);

			if(lvVKAccess.Items.Count < 1) {
				return;
			}

			// Keeps the selection at the same position, or on the new last row: removing index 2
			// of 3 rows selects index 1.
			if(idx < lvVKAccess.Items.Count) {
				lvVKAccess.Items[idx].Selected = true;
				lvVKAccess.Items[idx].Focused = true;
			} else {
				lvVKAccess.Items[idx - 1].Selected = true;
				lvVKAccess.Items[idx - 1].Focused = true;
			}

			// Renumbers the first column so it runs 1..n again after a removal.
			foreach(ListViewItem item in lvVKAccess.Items) {
				item.SubItems[0].Text = Convert.ToString(item.Index + 1);
			}
		}

		private void lvVKAccess_KeyDown(object sender, KeyEventArgs e) {
			// Space adds a page even when nothing is selected, while Return and Delete need a
			// selection.
			if(e.KeyCode == Keys.Space) {
				btnAddPage.PerformClick();
			}

			if(SelectedIndex == -1) {
				return;
			}

			if(e.KeyCode == Keys.Return) {
				btnEditPage.PerformClick();
				return;
			}

			if(e.KeyCode == Keys.Delete) {
				btnDelPage.PerformClick();
				return;
			}
		}

		private void comboVirtKBPos_SelectedIndexChanged(object sender, EventArgs e) {
			// Custom X/Y coordinates apply only to position index 5, "Custom".
			lblVirtKBX.Enabled = lblVirtKBY.Enabled = numVirtKBX.Enabled = numVirtKBY.Enabled = (comboVirtKBPos.SelectedIndex == 5);
			chkShowCloseBox.Enabled = !(comboVirtKBPos.SelectedIndex == 6);
		}
	}
}
