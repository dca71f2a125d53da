using System.Windows.Forms;

namespace System_Reporting_Tool
{
    /// <summary>
    /// The tool's main window. Nothing in the sources says what the tool reports, so it holds no
    /// report.
    /// </summary>
    public class FormMain : Form
    {
        public FormMain()
        {
            this.Text = "System Reporting Tool";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
