using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Advanced DormeRo server settings (tab 27): how often a failed statistics upload is tried
    /// again.
    /// </summary>
    internal class FormAdvServer : SettingsDialog
    {
        internal FormAdvServer()
            : base((ushort)kw_tabs.advanced_server_settings, "Advanced Server Settings")
        {
            AddNumber("numStats_Retries", "Upload retries:", 0, 100);
        } // end constructor
    } // end class FormAdvServer
} // end namespace KW_ConfigTools
