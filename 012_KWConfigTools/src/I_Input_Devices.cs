using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing input device monitoring items.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Input_Devices"/>.
    /// </remarks>
    internal interface I_Input_Devices
    {
        bool Add(InputDeviceItem add_item);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        /// <summary>
        /// ActiveCount is kept apart from Count, so some stored items are not counted as active.
        /// </summary>
        int ActiveCount
        {
            get;
        }

        InputDeviceItem this[int Index]
        { get; set; }

        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
        /// <summary>
        /// Swap exchanges two positions to reorder devices.
        /// </summary>
        void Swap(int Index1, int Index2);
    }
}
