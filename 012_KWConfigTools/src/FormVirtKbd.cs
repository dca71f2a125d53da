using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// The on-screen keyboard's domain list (Interface\VirtualKeyboardAccess, tab 29). Each
    /// domain is added and edited in FormVirtKbdAddEdit, which reads KeyboardList and
    /// SelectedIndex; OK writes the list back to the settings table.
    /// </summary>
    internal class FormVirtKbd : SettingsDialog
    {
        private ListView lvDomains;
        private Button btnAdd, btnEdit, btnDelete, btnUp, btnDown, btnSort;
        /// <summary>
        /// This is internal because FormVirtKbdAddEdit adds to and edits this list directly. The
        /// list is written to the table only when the dialog's settings are saved.
        /// </summary>
        internal VirtualKeyboardAccessList KeyboardList = new VirtualKeyboardAccessList();

        internal FormVirtKbd()
            : base((ushort)kw_tabs.virtual_keyboard, "Virtual Keyboard")
        {
            // MultiSelect is off, so SelectedIndex sees at most one item. HideSelection is off, so
            // the selection stays visible while a button has focus.
            lvDomains = AddWide("lvDomains", string.Empty, new ListView() { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Height = 180 });
            lvDomains.Width = 330;
            lvDomains.Columns.Add("Domain", 150);
            lvDomains.Columns.Add("Description", 170);
            lvDomains.SelectedIndexChanged += new EventHandler(lvDomains_SelectedIndexChanged);
            lvDomains.DoubleClick += new EventHandler(btnEdit_Click);
            btnAdd = AddButton("btnAdd", "Add...", 0, btnAdd_Click);
            btnEdit = AddButton("btnEdit", "Edit...", 1, btnEdit_Click);
            btnDelete = AddButton("btnDelete", "Delete", 2, btnDelete_Click);
            btnUp = AddButton("btnUp", "Up", 3, btnMove_Click);
            btnDown = AddButton("btnDown", "Down", 4, btnMove_Click);
            btnSort = AddButton("btnSort", "Sort", 5, btnSort_Click);
        } // end constructor

        private Button AddButton(string Name, string Text, int Row, EventHandler Click)
        {
            Button btn = new Button() { Name = Name, Text = Text };
            // The buttons stand 8 px right of the list, one every 29 px, like the main window's
            // buttons.
            btn.SetBounds(lvDomains.Right + 8, lvDomains.Top + Row * 29, 75, 23);
            btn.Click += Click;
            Controls.Add(btn);
            return btn;
        } // end AddButton

        /// <summary>
        /// Index of the selected domain, or -1.
        /// </summary>
        internal int SelectedIndex
        {
            get { return (lvDomains.SelectedIndices.Count < 1) ? -1 : lvDomains.SelectedIndices[0]; }
        }

        protected override void PopulateSettings()
        {
            base.PopulateSettings();
            // The list is loaded after the base settings. Selecting index 0 selects nothing when
            // the list is empty.
            KeyboardList.Load_From_Table(ref SubMain.Settings);
            RefreshList(0);
        } // end PopulateSettings

        protected override string SaveSettings()
        {
            string errs = base.SaveSettings();
            // The domain list is written and the config marked dirty only when the base save
            // reported no errors.
            if (errs.Length == 0)
            {
                KeyboardList.Save_To_Table(ref SubMain.Settings);
                SubMain.Dirty_Config = true;
            }
            return errs;
        } // end SaveSettings

        private void RefreshList(int Selected)
        {
            lvDomains.Items.Clear();
            for (int i = 0; i < KeyboardList.Domains.Count; i++)
                lvDomains.Items.Add(new ListViewItem(new string[] { KeyboardList.Domains[i].Name, KeyboardList.Domains[i].EntryDescription }));
            if (Selected >= 0 && Selected < lvDomains.Items.Count)
                lvDomains.Items[Selected].Selected = true;
            // This is called directly so the buttons are updated even when nothing is selected,
            // for example on an empty list where no selection event fires.
            lvDomains_SelectedIndexChanged(null, EventArgs.Empty);
        } // end RefreshList

        private void lvDomains_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnEdit.Enabled = btnDelete.Enabled = (SelectedIndex >= 0);
            btnUp.Enabled = (SelectedIndex > 0);
            btnDown.Enabled = (SelectedIndex >= 0 && SelectedIndex < lvDomains.Items.Count - 1);
        } // end lvDomains_SelectedIndexChanged

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (FormVirtKbdAddEdit frmAdd = new FormVirtKbdAddEdit(this, true))
            {
                if (frmAdd.ShowDialog(this) == DialogResult.OK)
                    RefreshList(KeyboardList.Domains.Count - 1);
            }
        } // end btnAdd_Click

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (SelectedIndex < 0)
                return;
            // The index is kept before the dialog because RefreshList rebuilds the items
            // afterwards.
            int selected = SelectedIndex;
            using (FormVirtKbdAddEdit frmEdit = new FormVirtKbdAddEdit(this, false))
            {
                if (frmEdit.ShowDialog(this) == DialogResult.OK)
                    RefreshList(selected);
            }
        } // end btnEdit_Click

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectedIndex < 0)
                return;
            int selected = SelectedIndex;
            KeyboardList.Domains.RemoveAt(selected);
            // Deleting index 2 of 3 selects the new last row, index 1. Deleting the only domain
            // passes -1, so nothing is selected.
            RefreshList(Math.Min(selected, KeyboardList.Domains.Count - 1));
        } // end btnDelete_Click

        private void btnMove_Click(object sender, EventArgs e)
        {
            int selected = SelectedIndex;
            // Up is -1 and Down is +1. Up on row 0 gives -1 and Down on the last row gives Count,
            // and both return below without moving anything.
            int other = selected + ((sender == btnUp) ? -1 : 1);
            if (selected < 0 || other < 0 || other >= KeyboardList.Domains.Count)
                return;
            KeyboardList.Domains.Swap(selected, other);
            RefreshList(other);
        } // end btnMove_Click

        private void btnSort_Click(object sender, EventArgs e)
        {
            // The order is whatever Domains.Sort defines, and the first row is selected
            // afterwards.
            KeyboardList.Domains.Sort();
            RefreshList(0);
        } // end btnSort_Click
    } // end class FormVirtKbd
} // end namespace KW_ConfigTools
