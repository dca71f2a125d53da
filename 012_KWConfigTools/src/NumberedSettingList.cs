using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
    /// <summary>
    /// A list kept as a 'Count' value and numbered values ("&lt;name&gt; 1", ...) under one key.
    /// Settings_Table_Functions.LoadNewGenericLists creates each IGenericList, loads it from the
    /// registry and saves it into the settings table; CtrlListView edits it.
    /// </summary>
    internal abstract class NumberedSettingList<T> : List<T>, IGenericList
    {
        protected abstract string KeyPath { get; }
        protected abstract string[] ValueNames { get; }
        protected abstract object[] ToValues(T Item);
        protected abstract T FromValues(object[] Values);

        public void LoadSettings(Settings_Table stbl)
        {
            Clear();
            int count = Convert.ToInt32(stbl[KeyPath, "Count"][stbl.current_value], SubMain.NumberFormat);
            for (int i = 1; i <= count; i++)
            {
                object[] values = new object[ValueNames.Length];
                for (int j = 0; j < values.Length; j++)
                {
                    DataRow row = stbl[KeyPath, ValueNames[j] + " " + i, false];
                    values[j] = (row == null) ? null : row[stbl.current_value];
                }
                Add(FromValues(values));
            }
        } // end LoadSettings(Settings_Table)

        /// <summary>
        /// Reads HKLM\SOFTWARE\&lt;regpath&gt;\&lt;KeyPath&gt;; a missing key leaves the list empty.
        /// </summary>
        public void LoadSettings(string regpath)
        {
            Clear();
            using (RegistryKey key = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\" + regpath + "\\" + KeyPath, false, false))
            {
                if (key == null)
                    return;
                int count = Convert.ToInt32(key.GetValue("Count", 0), SubMain.NumberFormat);
                for (int i = 1; i <= count; i++)
                {
                    object[] values = new object[ValueNames.Length];
                    for (int j = 0; j < values.Length; j++)
                        values[j] = key.GetValue(ValueNames[j] + " " + i, null);
                    Add(FromValues(values));
                }
            }
        } // end LoadSettings(string)

        /// <summary>
        /// Deletes the numbered rows and sets 'Count' to 0.
        /// </summary>
        public void ClearSettings(Settings_Table stbl)
        {
            foreach (string name in ValueNames)
            {
                foreach (DataRow row in stbl.KwSettings.Select("registry_key_path = '" + KeyPath + "' AND registry_value_name LIKE '" + name + " %'"))
                    row.Delete();
            }
            stbl[KeyPath, "Count"][stbl.current_value] = 0;
            stbl.KwSettings.AcceptChanges();
        } // end ClearSettings

        /// <summary>
        /// Writes 'Count' and one numbered row per value, on the tab and XML group of 'Count'.
        /// </summary>
        public void SaveSettings(Settings_Table stbl)
        {
            ClearSettings(stbl);
            DataRow count = stbl[KeyPath, "Count"];
            count[stbl.current_value] = Count;
            for (int i = 0; i < Count; i++)
            {
                object[] values = ToValues(this[i]);
                for (int j = 0; j < values.Length; j++)
                {
                    stbl.add_row(KeyPath, ValueNames[j] + " " + (i + 1), (values[j] is int) ? "dword" : "string", false, Convert.ToInt64(count["prod_type"]),
                        (kw_tabs)Convert.ToUInt16(count["tab_location"]), (kw_xml_group)Convert.ToUInt16(count["xml_group"]), string.Empty, string.Empty, values[j]);
                }
            }
            stbl.KwSettings.AcceptChanges();
        } // end SaveSettings
    } // end class NumberedSettingList

    /// <summary>
    /// The SIP codecs the VoIP provider offers, in order of preference.
    /// </summary>
    internal class SipCodecList : NumberedSettingList<SipCodecItem>
    {
        protected override string KeyPath { get { return "AddIn\\DordaVel\\VoIP\\SIP Codecs"; } }
        protected override string[] ValueNames { get { return new string[] { "Codec" }; } }
        protected override object[] ToValues(SipCodecItem Item) { return new object[] { (string)Item }; }
        protected override SipCodecItem FromValues(object[] Values) { return Convert.ToString(Values[0]); }
    } // end class SipCodecList

    /// <summary>
    /// The event log filters of the kiosk's event monitoring.
    /// </summary>
    internal class EventLogFilterList : NumberedSettingList<EventLogFilterEntry>
    {
        protected override string KeyPath { get { return "Data Transfer\\Monitoring\\Event Filters"; } }
        protected override string[] ValueNames { get { return new string[] { "Type", "Source", "Message" }; } }
        protected override object[] ToValues(EventLogFilterEntry Item) { return new object[] { (int)Item.TypeFilter, Item.SourceFilter, Item.MessageFilter }; }

        protected override EventLogFilterEntry FromValues(object[] Values)
        {
            return new EventLogFilterEntry(Convert.ToInt32(Values[0] ?? -1, SubMain.NumberFormat), Convert.ToString(Values[1]), Convert.ToString(Values[2]));
        }
    } // end class EventLogFilterList
} // end namespace KW_ConfigTools
