using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing attract screen items.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Attract_Screens"/>.
    /// </remarks>
    internal interface I_Attract_Screens
    {
        /// <summary>
        /// Returns bool so a caller can tell whether the item was accepted.
        /// </summary>
        bool Add(string Attract_URL, int Attract_Action, int Attract_Timeout_Sec);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        /// <summary>
        /// Index is zero-based; order matters because Swap reorders screens.
        /// </summary>
        AttractScreenItem Item(int Index);
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
        /// <summary>
        /// Swap exchanges two positions, used to move an entry up or down in the list.
        /// </summary>
        void Swap(int Index_1, int Index_2);
    }
}
