using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing Dialog Blocking items.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Dialog_Blocking"/>.
    /// </remarks>
    internal interface I_Dialog_Blocking
    {
        /// <summary>
        /// Returns bool so a caller can tell whether the item was accepted.
        /// </summary>
        bool Add(DialogBlockingItem add_item);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        DialogBlockingItem this[int Index] { get; set; }

        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
        void Swap(int Index1, int Index2);

        int IndexOf(DialogBlockingItem Item);
        /// <summary>
        /// ExactMatch chooses between strict and looser matching; the single-argument overload
        /// leaves that choice to the implementation.
        /// </summary>
        int IndexOf(DialogBlockingItem Item, bool ExactMatch);

        /// <summary>
        /// Converts settings held in an older layout into the current item form.
        /// </summary>
        void UpgradeFromLegacy();
    }
}
