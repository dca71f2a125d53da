using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Renames the selected domain of FormACLView and sets how its pages are restricted; OK hands
    /// both to the owner through SelectedNodeName and Page_ACL_Type.
    /// </summary>
    internal class FormACLDomain : Form
    {
        private TextBox txtDomain;
        private ComboBox comboPageMode;
        private Button btnOK;
        private Button btnCancel;

        internal FormACLDomain(string Domain, int PageMode)
        {
            Controls.Add(new Label() { Text = "Domain:", Left = 8, Top = 11, Width = 90 });
            txtDomain = new TextBox() { Name = "txtDomain", Text = Domain, Left = 100, Top = 8, Width = 240 };
            Controls.Add(new Label() { Text = "Pages:", Left = 8, Top = 40, Width = 90 });
            comboPageMode = new ComboBox() { Name = "comboPageMode", DropDownStyle = ComboBoxStyle.DropDownList, Left = 100, Top = 37, Width = 240 };
            // the modes a domain keeps, at their ACLModes number less one (WhiteList 1, BlackList 2)
            comboPageMode.Items.AddRange(new object[] { "Allow Listed Pages", "Revoke Listed Pages" });
            comboPageMode.SelectedIndex = PageMode == (int)ACLModes.BlackList ? 1 : 0;
            btnOK = new Button() { Name = "btnOK", Text = "OK", Left = 184, Top = 70 };
            btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 265, Top = 70 };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { txtDomain, comboPageMode, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(348, 102);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Domain Properties";
        } // end constructor

        private void btnOK_Click(object sender, EventArgs e)
        {
            FormACLView owner = Owner as FormACLView;
            if (owner != null)
            {
                if (txtDomain.Text.Trim() != owner.SelectedNodeName)
                    owner.SelectedNodeName = txtDomain.Text.Trim();
                owner.Page_ACL_Type = (ACLModes)(comboPageMode.SelectedIndex + 1);
            }
            DialogResult = DialogResult.OK;
            Close();
        } // end btnOK_Click
    } // end class FormACLDomain
} // end namespace KW_ConfigTools
