using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing secondary monitor URLs and associated printing details.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Secondary_Monitors"/>.
    /// </remarks>
    internal interface I_Secondary_Monitors
    {
        /// <summary>
        /// Returns a separate list object; whether items are deep-copied depends on the
        /// implementation.
        /// </summary>
        I_Secondary_Monitors Clone();
        bool Add(string Secondary_URL, int CustomInterval);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);
        /// <summary>
        /// This overload takes a monitor position, so one monitor's entries can be cleared while
        /// the others stay.
        /// </summary>
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl, int MonitorPosition);

        int Count
        {
            get;
        }

        /// <summary>
        /// Selects which monitor this list belongs to; each collection entry holds one monitor's
        /// URLs.
        /// </summary>
        int MonitorPosition
        {
            get;
            set;
        }

        /// <summary>
        /// PageDelay is shared by the whole list, while CustomInterval is set for each URL.
        /// </summary>
        int PageDelay
        {
            get;
            set;
        }

        SecondaryMonitorItem Item(int Index);
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
        void Swap(int Index_1, int Index_2);
    }
}
