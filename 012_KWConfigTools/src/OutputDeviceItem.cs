/*
 * Holds the settings of one output device and, when built, fills them from default values in a
 * settings table. The constructor selects KwSettings rows under the 'Output' key for the Output1
 * enabled, COM port, name, type and subtype value names, skipping deprecated rows. A default is
 * applied only when exactly one row matches; otherwise the field initialiser stays, giving type 1,
 * subtype 0, disabled, port 1 and an empty name. The parameterless constructor reads from
 * SubMain.Settings.
 */
using System;

namespace KW_ConfigTools
{
    // Output device config item
    //

    internal class OutputDeviceItem
    {
        // Device Type
        private int prv_DeviceType = 1;

        internal int Type
        {
            get
            {
                return prv_DeviceType;
            }
            set
            {
                prv_DeviceType = value;
            }
        }

        // Device SubType
        private int prv_DeviceSubType = 0;

        internal int SubType
        {
            get
            {
                return prv_DeviceSubType;
            }
            set
            {
                prv_DeviceSubType = value;
            }
        }

        // Device Enabled
        private int prv_DeviceEnabled = 0;

        /// <summary>
        /// Stored as an int; the setter writes only 1 or 0, and the getter is true only for exactly
        /// 1.
        /// </summary>
        internal bool Enabled
        {
            get
            {
                return prv_DeviceEnabled == 1;
            }
            set
            {
                prv_DeviceEnabled = value == true ? 1 : 0;
            }
        }

        // Device COM Port
        private int prv_DeviceComPort = 1;

        internal int ComPort
        {
            get
            {
                return prv_DeviceComPort;
            }
            set
            {
                prv_DeviceComPort = value;
            }
        }

        // Device Name
        private string prv_DeviceName = string.Empty;

        internal string DeviceName
        {
            get
            {
                return prv_DeviceName;
            }
            set
            {
                prv_DeviceName = value;
            }
        }


        // Constructer
        //
        internal OutputDeviceItem() : this(ref SubMain.Settings) { }

        /// <summary>
        /// The (1).ToString() term always produces 1, so every query here targets the Output1 value
        /// names.
        /// </summary>
        internal OutputDeviceItem(ref Settings_Table_Functions settings_tbl)
        {

            ///////////////////////
            // Set Enabled
            ///////////////////////

            System.Data.DataRow[] rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (1).ToString() + " Device Enabled' AND is_depricated = false");
            // Zero or several matching rows leave the field at its initialiser value.
            if (rows.GetLength(0) == 1)
            {
                // Only the exact string "1" enables the device; "0", "true" or an empty value
                // leave it disabled.
                Enabled = (rows[0]["default_value"].ToString() == "1" ? true : false);
            }

            ///////////////////////
            // Set Com Port
            ///////////////////////

            rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (1).ToString() + " Device Com Port' AND is_depricated = false");
            if (rows.GetLength(0) == 1)
            {
                // Parsed with SubMain.NumberFormat; a default that is not a whole number throws
                // out of the constructor and the item is not built.
                ComPort = Convert.ToInt32(rows[0]["default_value"], SubMain.NumberFormat);
            }

            ///////////////////////
            // Set Name
            ///////////////////////

            rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (1).ToString() + " Device Name' AND is_depricated = false");
            if (rows.GetLength(0) == 1)
            {
                // A DBNull default becomes an empty string through ToString.
                DeviceName = rows[0]["default_value"].ToString();
            }

            ///////////////////////
            // Set Type
            ///////////////////////

            rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (1).ToString() + " Device Type' AND is_depricated = false");
            if (rows.GetLength(0) == 1)
            {
                Type = Convert.ToInt32(rows[0]["default_value"], SubMain.NumberFormat);
            }

            ///////////////////////
            // Set SubType
            ///////////////////////

            rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (1).ToString() + " Device SubType' AND is_depricated = false");
            if (rows.GetLength(0) == 1)
            {
                SubType = Convert.ToInt32(rows[0]["default_value"], SubMain.NumberFormat);
            }

        }
    }
}
