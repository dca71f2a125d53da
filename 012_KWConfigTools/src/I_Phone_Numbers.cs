using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing phone numbers to allow dialing.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Phone_Numbers"/>.
    /// </remarks>
    internal interface I_Phone_Numbers
    {
        /// <summary>
        /// ShowDialpad is stored for each number, not as one global setting.
        /// </summary>
        bool Add(string Phone_Number, string Phone_Name, string Phone_URL, bool ShowDialpad);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        /// <summary>
        /// Index is zero-based; there is no Swap, so entries keep the order they were added.
        /// </summary>
        PhoneNumberItem Item(int Index);
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
    }
}
