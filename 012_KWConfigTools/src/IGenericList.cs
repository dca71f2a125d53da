/*
 * Contract for a list that saves, loads and clears its entries through a Settings_Table, or loads
 * them from a registry path.
 */
using Microsoft.Win32;

namespace KW_ConfigTools
{
    internal interface IGenericList
    {
        void SaveSettings(Settings_Table stbl);
        void LoadSettings(Settings_Table stbl);
        void LoadSettings(string regpath);
        void ClearSettings(Settings_Table stbl);
    }
}
