namespace KW_ConfigTools
{
    /// <summary>
    /// Option dialogs by the tab number of their settings.
    /// </summary>
    internal enum frmOptTabs : ushort
    {
        Dialog = (ushort)kw_tabs.dialog_settings
    }
}
