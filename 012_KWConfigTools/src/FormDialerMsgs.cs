using System;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// The phone dialer's number filter and the message shown for a number it refuses (tab 34).
    /// </summary>
    internal class FormDialerMsgs : SettingsDialog
    {
        internal FormDialerMsgs()
            : base((ushort)kw_tabs.dialer_messages, "Dialer Messages")
        {
            AddRow("txtDial_Filter", "Allowed numbers (regex):", new TextBox());
            AddRow("txtDial_Blocked_Message", "Blocked number message:", new TextBox() { Multiline = true, Height = 50 });
        } // end constructor
    } // end class FormDialerMsgs
} // end namespace KW_ConfigTools
