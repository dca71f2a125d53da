using System;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// The time-limited session of the DordaVel add-in (AddIn\DordaVel\TimeLimitedSession, tab
    /// 33): session length, the page shown when it runs out, and the countdown shown on the
    /// toolbar controls, which Preview shows as FormTLSPreview.
    /// </summary>
    internal class FormTLSessionUI : SettingsDialog
    {
        private NumericUpDown numFontSize, numControlWidth, numControlHeight;
        private TextBox txtFontName, txtFontColor, txtBackColor;
        private CheckBox chkFontBold;

        internal FormTLSessionUI()
            : base((ushort)kw_tabs.time_limited_session_ui, "Time Limited Sessions")
        {
            // The label defines 0 as "started by page", so 0 must stay allowed as the minimum.
            AddNumber("numMaxSessionLength", "Session length (seconds, 0 = started by page):", 0, int.MaxValue);
            AddRow("txtTimeExpiredUrl", "Page when the time runs out:", new TextBox());
            AddRow("txtToolbarControlNames", "Toolbar controls (; separated):", new TextBox());
            // Width and height start at 1, so the preview never builds a zero-sized control.
            numControlWidth = AddNumber("numToolbarControlWidth", "Control width:", 1, 2000);
            numControlHeight = AddNumber("numToolbarControlHeight", "Control height:", 1, 2000);
            txtFontName = AddRow("txtFontName", "Font:", new TextBox());
            numFontSize = AddNumber("numFontSize", "Font size:", 1, 100);
            chkFontBold = AddCheck("chkFontBold", "Bold");
            txtFontColor = AddRow("txtFontColor", "Font color (#RRGGBB):", new TextBox());
            txtBackColor = AddRow("txtBackColor", "Back color (#RRGGBB):", new TextBox());
            AddWide("btnPreview", "Preview...", new Button() { Width = 90 }).Click += new EventHandler(btnPreview_Click);
        } // end constructor

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // ColorTranslator.FromHtml throws on text it cannot read as a color. The catch turns
            // that, or a bad font argument, into a warning instead of an unhandled exception.
            try
            {
                Font font = new Font(txtFontName.Text, (float)numFontSize.Value, chkFontBold.Checked ? FontStyle.Bold : FontStyle.Regular);
                using (FormTLSPreview frmPreview = new FormTLSPreview((int)numControlWidth.Value, (int)numControlHeight.Value, font,
                    ColorTranslator.FromHtml(txtFontColor.Text), ColorTranslator.FromHtml(txtBackColor.Text)))
                {
                    frmPreview.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The font or a color is not valid.\r\n" + ex.Message, "Preview", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        } // end btnPreview_Click
    } // end class FormTLSessionUI
} // end namespace KW_ConfigTools
