using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// External programs (tab 17): mailto: links, and right and left click blocking in
    /// applications shown inside the browser. The right click bits are those SecurityAudit reads:
    /// 1 all applications, 2 Flash Player, 4 Adobe Reader.
    /// </summary>
    internal class FormExtApps : SettingsDialog
    {
        internal FormExtApps()
            : base((ushort)kw_tabs.external_apps, "$text$ External Programs")
        {
            AddCheck("chkEnable_Mailto", "Open mailto: links in the mail program");
            AddCheck("chkMailto_Message", "Display Mailto: Disabled Message");
            AddRow("txtMailto_Message", "Mailto: Disabled Message:", new TextBox());
            BitFieldCheckGroup bfcRight = AddRow("bfcSwallow_Right_Click", "Block right clicks in:", new BitFieldCheckGroup() { Height = 90 });
            bfcRight.ItemList = new string[] { "(unused)", "All Applications", "Flash Player", "(unused)", "Adobe Reader" };
            AddCheck("chkBlock_OWA_Left_Clicks", "Block left clicks in Outlook Web Access");
            AddCheck("chkBlock_Reader_Left_Clicks", "Block left clicks in Adobe Reader");
        } // end constructor
    } // end class FormExtApps
} // end namespace KW_ConfigTools
