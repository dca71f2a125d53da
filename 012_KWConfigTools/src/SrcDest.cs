namespace KW_ConfigTools
{
    /// <summary>
    /// Dialogs that populate and save their settings by their own tab number.
    /// </summary>
    internal class SrcDest
    {
        internal enum CtrlNames : ushort
        {
            frmDialerKeypad = (ushort)kw_tabs.phone_dialpad,
            frmJSInjection = (ushort)kw_tabs.js_injection
        }
    }
}
