using System;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// A settings dialog of one tab: its controls are named after the form_control of the tab's
    /// rows, filled by Populate_Form_Data on load and written back by Save_Form_Data on OK (as
    /// FormErrors does). Rows are stacked from the top: a label on the left, the control on the
    /// right.
    /// </summary>
    internal class SettingsDialog : Form
    {
        protected ushort Tab;
        protected Button btnOK;
        protected Button btnCancel;
        private int nextTop = 8;

        internal SettingsDialog(ushort Tab, string Title)
        {
            this.Tab = Tab;
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetType().Name;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Title;
            this.Load += new EventHandler(this.SettingsDialog_Load);
        } // end constructor

        #region Layout
        /// <summary>
        /// Adds a labelled control on the next row.
        /// </summary>
        protected T AddRow<T>(string Name, string Label, T Ctrl) where T : Control
        {
            Label lbl = new Label();
            lbl.Name = "lbl" + Name.Substring(3);
            lbl.Text = Label;
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            lbl.SetBounds(8, nextTop, 170, 21);
            Ctrl.Name = Name;
            Ctrl.SetBounds(182, nextTop, Math.Max(Ctrl.Width, 240), Ctrl.Height);
            Controls.Add(lbl);
            Controls.Add(Ctrl);
            nextTop += Math.Max(Ctrl.Height, 21) + 6;
            return Ctrl;
        } // end AddRow

        /// <summary>
        /// Adds a check box or any other full-width control on the next row.
        /// </summary>
        protected T AddWide<T>(string Name, string Text, T Ctrl) where T : Control
        {
            Ctrl.Name = Name;
            Ctrl.Text = Text;
            Ctrl.SetBounds(8, nextTop, 414, Ctrl is CheckBox ? 21 : Ctrl.Height);
            Controls.Add(Ctrl);
            nextTop += Ctrl.Height + 6;
            return Ctrl;
        } // end AddWide

        protected CheckBox AddCheck(string Name, string Text)
        {
            return AddWide(Name, Text, new CheckBox());
        } // end AddCheck

        protected NumericUpDown AddNumber(string Name, string Label, int Min, int Max)
        {
            NumericUpDown num = new NumericUpDown();
            num.Minimum = Min;
            num.Maximum = Max;
            num.Width = 90;
            return AddRow(Name, Label, num);
        } // end AddNumber

        /// <summary>
        /// A drop-down list bound by value (ComboBox_ByVal) or by index.
        /// </summary>
        protected ComboBox AddCombo(string Name, string Label, object DataSource)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow(Name, Label, combo);
            combo.DisplayMember = "Name";
            combo.ValueMember = "Value";
            combo.DataSource = DataSource;
            return combo;
        } // end AddCombo
        #endregion

        #region Populate / Save
        protected virtual void PopulateSettings()
        {
            SubMain.Settings.Populate_Form_Data(Tab, this);
        } // end PopulateSettings

        /// <summary>
        /// Returns the invalid settings, or an empty string when all were saved.
        /// </summary>
        protected virtual string SaveSettings()
        {
            return SubMain.Settings.Save_Form_Data(Tab, this);
        } // end SaveSettings

        private void SettingsDialog_Load(object sender, EventArgs e)
        {
            if (!Controls.Contains(btnOK))
            {
                btnOK.SetBounds(266, nextTop + 4, 75, 23);
                btnCancel.SetBounds(347, nextTop + 4, 75, 23);
                Controls.Add(btnOK);
                Controls.Add(btnCancel);
                ClientSize = new Size(430, nextTop + 34);
                Text = Text.Replace("$text$", SubMain.Display_Name);
            }
            PopulateSettings();
        } // end SettingsDialog_Load

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            string errs = SaveSettings();
            if (errs.Length == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("The following items have invalid settings:\r\n" + errs, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        } // end btnOK_Click
        #endregion
    } // end class SettingsDialog
} // end namespace KW_ConfigTools
