using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Advanced DormeRo server settings (tab 27): the server's URL and site name, how often a
    /// failed statistics upload is tried again, and which SSL errors the kiosk ignores (the bits
    /// FormServerTest reads).
    /// </summary>
    internal class FormAdvServer : SettingsDialog
    {
        internal FormAdvServer()
            : base((ushort)kw_tabs.advanced_server_settings, "Advanced Server Settings")
        {
            AddRow("txtServer_URL", "Server URL:", new TextBox());
            AddRow("txtSite_Name", "Site name:", new TextBox());
            AddNumber("numStats_Retries", "Upload retries:", 0, 100);
            BitFieldCheckGroup bfcSSL = AddRow("bfcSSL_Ignore", "Ignore SSL errors:", new BitFieldCheckGroup() { Height = 75 });
            bfcSSL.ItemList = new string[] { "Name mismatch", "Expired certificate", "(unused)", "Untrusted root" };
        } // end constructor
    } // end class FormAdvServer
} // end namespace KW_ConfigTools
