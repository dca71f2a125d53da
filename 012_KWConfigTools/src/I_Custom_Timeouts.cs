using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing custom timeout items.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Custom_Timeouts"/>.
    /// </remarks>
    internal interface I_Custom_Timeouts
    {
        /// <summary>
        /// Returns bool so a caller can tell whether the page entry was accepted.
        /// </summary>
        bool Add(string Page, int Page_Timeout_Sec);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        /// <summary>
        /// Index is zero-based; Swap changes which entry sits at each index.
        /// </summary>
        CustomTimeoutItem Item(int Index);
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
        /// <summary>
        /// Swap exchanges two positions to reorder entries.
        /// </summary>
        void Swap(int Index_1, int Index_2);
    }
}
