using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for tracking collections of secondary monitor URLs and associated printing details.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Secondary_Monitors_Collection"/>.
    /// </remarks>
    internal interface I_Secondary_Monitors_Collection
    {
        /// <summary>
        /// Each element is the URL list for one secondary monitor.
        /// </summary>
        I_Secondary_Monitors this[int index]
        { get; set; }

        /// <summary>
        /// Returns bool so a caller can tell whether the monitor list was accepted.
        /// </summary>
        bool Add(I_Secondary_Monitors SecondaryMonitors);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
        /// <summary>
        /// Swap exchanges two monitor lists in the collection.
        /// </summary>
        void Swap(int Index_1, int Index_2);
    }
}
