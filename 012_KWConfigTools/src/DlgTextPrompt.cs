using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Asks for one line of text; Value holds it, DialogResult tells OK from Cancel.
    /// </summary>
    internal class DlgTextPrompt : Form
    {
        private Label lblPrompt;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Title becomes the caption and Prompt the label above the box.
        /// </summary>
        internal DlgTextPrompt(string Title, string Prompt)
        {
            lblPrompt = new Label() { Text = Prompt, Left = 8, Top = 8, Width = 330 };
            txtValue = new TextBox() { Name = "txtValue", Left = 8, Top = 30, Width = 330 };
            // On a modal dialog, a button's DialogResult closes the form when clicked, so neither
            // button needs a handler.
            btnOK = new Button() { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Left = 182, Top = 60 };
            btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 263, Top = 60 };
            Controls.AddRange(new Control[] { lblPrompt, txtValue, btnOK, btnCancel });
            // Enter accepts and Escape cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(346, 92);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Title;
        } // end constructor

        internal string Value
        {
            get { return txtValue.Text; }
            // Set before ShowDialog to prefill the box.
            set { txtValue.Text = value; }
        }
    } // end class DlgTextPrompt
} // end namespace KW_ConfigTools
