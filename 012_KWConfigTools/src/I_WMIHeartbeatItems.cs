/*
 * Indexed list of WMIItem entries, added either whole or from a class instance and property name,
 * filled from a settings table or a registry location, and written back through Save_To_Table.
 */
using Microsoft.Win32;

namespace KW_ConfigTools
{
    internal interface I_WMIHeartbeatItems
    {
        
        int Add(string ClassInstance, string PropertyName);
        int Add(WMIItem Item);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);
        int Count
        {
            get;
        }
        WMIItem this[int index]
        { get; set; }
 
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Load_From_Registry(string RegLocation);
        void RemoveAt(int index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
    }
}
