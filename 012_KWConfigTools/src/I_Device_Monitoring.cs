using System;

namespace KW_ConfigTools
{
    /// <summary>
    /// Class for storing device monitoring items.
    /// </summary>
    /// <remarks>
    /// NOTE: The highest supported "table version" of this interface is 1.1.
    /// SET_VERSION value of "2" starts defining new format.
    /// 
    /// Implementations of this interface include:  <see cref="KW_ConfigTools.Device_Monitoring"/>.
    /// </remarks>
    internal interface I_Device_Monitoring
    {
        /// <summary>
        /// This overload returns an int, unlike the field-by-field overload that returns bool.
        /// </summary>
        int Add(DeviceMonitoringItem item);
        /// <summary>
        /// Device_Type and Device_Sub_Type hold numeric enum and DeviceSubType values rather than
        /// names.
        /// </summary>
        bool Add(int Device_Type, int Device_Sub_Type, string Device, string Device_Name, int Device_COM_Port, bool Device_USB, int Device_Poll_Sec, int Device_Queue_Age);
        void Clear();
        void Clear_From_Table(ref Settings_Table_Functions settings_tbl);

        int Count
        {
            get;
        }

        DeviceMonitoringItem Item(int Index);
        /// <summary>
        /// Only table versions up to 1.1 are read; a SET_VERSION of 2 starts a different format.
        /// </summary>
        void Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl);
        void Remove(int Index);
        void Save_To_Table(ref Settings_Table_Functions settings_tbl);
    }
}
