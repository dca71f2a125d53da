namespace KW_ConfigTools
{
    /// <summary>
    /// Tab numbers of the popup settings dialog and of the tab settings form it holds.
    /// </summary>
    internal class FormSettings
    {
        internal const ushort ePopup_Settings = (ushort)kw_tabs.popups;
        internal const ushort eTabSettings = (ushort)kw_tabs.tabs;
    }
}
