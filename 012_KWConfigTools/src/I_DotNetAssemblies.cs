using Microsoft.Win32;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing DotNetAssemblyItem items.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.DotNetAssemblies"/>.
    /// </remarks>
    internal interface I_DotNetAssemblies
    {
        
        /// <summary>
        /// Returns an int rather than a bool; the interface itself does not state what the number
        /// means.
        /// </summary>
        int Add(string AssemblyPath, string ClassName);
        int Add(DotNetAssemblyItem DNAItem);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);
        int Count
        {
            get;
        }
        DotNetAssemblyItem this[int index]
        { get; set; }

        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        /// <summary>
        /// Reads directly from a registry location instead of a settings table.
        /// </summary>
        void Load_From_Registry(string RegLocation);
        /// <summary>
        /// Named RemoveAt, not Remove as in the other lists; callers must use this name.
        /// </summary>
        void RemoveAt(int index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
    }
}
