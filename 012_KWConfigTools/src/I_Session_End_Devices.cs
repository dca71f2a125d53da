using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing session end receipt printing devices.
    /// </summary>
    /// <remarks>
    /// Implementations of this interface include: see <see cref="KW_ConfigTools.Session_End_Devices"/>.
    /// </remarks>
    internal interface I_Session_End_Devices
    {
        /// <summary>
        /// Device_Type is a numeric device code; the COM port applies to serial devices.
        /// </summary>
        bool Add(int Device_Type, string Device_Name, int Device_COM_Port);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        SessionEndDeviceItem Item(int Index);
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
    }
}
