using System;
using System.Net;
using System.IO;
using System.Security;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Data;
using System.Reflection;
using System.ServiceProcess;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using Microsoft.Win32;
using CS_Utility_Lib;
using CS_Utility_Lib.EZCrypto;
using BRIRONO.DormeRo.Licensing; 
namespace KW_ConfigTools
{
	/// <summary>
	/// Extends Settings_Table, whose KwSettings table, add_row, the this[path, name] row indexer
	/// and column-name members such as current_value and default_value are used throughout; every
	/// loop over rows passes each row's prod_type through Valid_Product before reading or writing
	/// it.
	/// </summary>
	internal class Settings_Table_Functions : Settings_Table
	{
		/// <summary>
		/// Backing field for IsPopulating; Populate_Form_Data sets it at its start and clears it at
		/// its end, so anything reading IsPopulating sees true while controls are being filled from
		/// the table.
		/// </summary>
		private bool is_populating = false;
		/// <summary>
		/// Cleared at the start of every Load_Settings and set only by UpgradeOldSettings when it
		/// rebuilds the dialog blocking list; when it is set, Load_Settings does not clear
		/// SubMain.Dirty_Config, so the converted values still count as unsaved after the load.
		/// </summary>
		private bool OldSettingsUpgradeHappened = false;
		/// <summary>
		/// Read-only view of is_populating for callers outside this class.
		/// </summary>
		internal bool IsPopulating
		{
			get
			{
				return is_populating;
			}
		}

		/// <summary>
		/// Only Stats exists; Load_DB_DSN throws for any other value, then catches, logs it and
		/// returns null.
		/// </summary>
		private enum DBType { Stats };

		/// <summary>
		/// Splits a dotted version string, such as the config root's version attribute, into
		/// numeric parts; any missing or non-numeric part reads as 0, e.g. "4.1" gives Major 4,
		/// Minor 1, Rev 0, and "4.x.2" gives Minor 0 but Rev 2.
		/// </summary>
		private class XML_Version
		{
			internal string Version;

			/// <summary>
			/// Starts with an empty version, so Major, Minor and Rev all read 0 until Version is
			/// assigned.
			/// </summary>
			internal XML_Version()
			{
				this.Version = string.Empty;
			}
			/// <summary>
			/// Stores the text as given; parsing happens on every property read, so a later change
			/// to Version shows up in the next read.
			/// </summary>
			internal XML_Version(string version)
			{
				this.Version = version;
			}

			/// <summary>
			/// First dotted part; the string is split again on every read, nothing is cached.
			/// </summary>
			internal int Major
			{
				get 
				{
					// Null or empty text returns 0 before Split is called, so Split never sees
					// null.
					if (Version == null || Version.Length == 0)
						return 0;

					string[] split_version = Version.Split('.');
					if (split_version.Length < 1)
						return 0;

					// The part is converted only when Utils.IsNumeric accepts it, so text such as
					// "v4" yields 0 instead of a FormatException from Convert.ToInt32.
					if(Utils.IsNumeric(split_version[0]))
						return Convert.ToInt32(split_version[0]);
					else
						return 0;
					}
			}
			/// <summary>
			/// Second dotted part; a one-part string such as "4" has fewer than two parts and
			/// yields 0.
			/// </summary>
			internal int Minor
			{
				get
				{
					if (Version == null || Version.Length == 0)
						return 0;

					string[] split_version = Version.Split('.');
					if (split_version.Length < 2)
						return 0;

					if (Utils.IsNumeric(split_version[1]))
						return Convert.ToInt32(split_version[1]);
					else
						return 0;
                }
			}
            /// <summary>
            /// Third dotted part, with the same fallbacks: "4.1" has only two parts, so Rev is 0.
            /// </summary>
            internal int Rev
			{
				get
				{
					if (Version == null || Version.Length == 0)
						return 0;

					string[] split_version = Version.Split('.');
					if (split_version.Length < 3)
						return 0;

					if (Utils.IsNumeric(split_version[2]))
						return Convert.ToInt32(split_version[2]);
					else
						return 0;
                }
            }
		}

		/// <summary>
        /// Loads settings from registry or from an xml file and populates the settings table
		/// </summary>
		/// <param name="reg_load">bool : load from the registry?</param>
		/// <param name="location">string : registry location or path of the xml file</param>
        /// <param name="setting_type">string : type of setting tab calling this function (tab name), or NULL for ALL tabs</param>
        internal void Load_Settings(bool reg_load, string location, bool clear_then_load, string setting_type)
        {
            // Every failure below lands in one of the catch blocks, each of which calls
            // Reset_Settings_Table, so a load that throws ends with default values rather than
            // with whatever rows had been filled before the error.
            try
            {
                // The wait cursor is set only when interactive and a main form exists; the success
                // path and every catch restore the default cursor under a similar check.
                if (!SubMain.silent && SubMain.Main_Form != null)
                    SubMain.Main_Form.Cursor = Cursors.WaitCursor;

                // SubMain.IsXMLLoad mirrors the source of this load: true for an XML file, false
                // for the registry.
                if ( ! reg_load)
                   SubMain.IsXMLLoad = true;
                else
                    SubMain.IsXMLLoad = false;

                // Both flags start false for each load; the XML path may set RemoveDesignerOnSave
                // again when it meets old toolbar settings, and UpgradeOldSettings may set
                // OldSettingsUpgradeHappened.
                SubMain.RemoveDesignerOnSave = false;
	            OldSettingsUpgradeHappened = false;

                // Filled by the XML path with settings that neither the table nor any XML
                // validator recognised; the registry path hands back an empty list.
                ArrayList not_loaded_from_xml;
                // a refused XML file leaves the defaults
                bool loaded = this.Load_Settings_Table(reg_load, location, clear_then_load, setting_type, out not_loaded_from_xml) == 0;
                // Tab code 9 makes Validate_Settings_Table run its whole-table pass plus every
                // per-tab rule; out-of-range or non-numeric values are reset to their defaults in
                // place, and the returned text lists each problem on its own line.
                string invalid_settings = this.Validate_Settings_Table(9);

                // A null setting_type means a full load; the add-on events and add-on settings are
                // handled only then, never for the single-tab loads made for config prefs, XML
                // save or licensing.
                if (setting_type == null)
                {
                    AddonConfig.Events.OnBeforeSettingsLoad(location, !reg_load);

                    // Registry loads read the add-on values under HKLM\SOFTWARE\<location>; XML
                    // loads pass the unrecognised settings collected from the file to
                    // LoadAddonXMLSettings, which copies each value onto the matching add-on
                    // definition.
                    if (reg_load)
                        LoadSaveAddonRegSettings(
                            RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location, false, false), 
                            false);
                    else
                        LoadAddonXMLSettings((KW_ConfigTools.AddonConfig.AddonSetting[])not_loaded_from_xml.ToArray(typeof(KW_ConfigTools.AddonConfig.AddonSetting)));

                    AddonConfig.Events.OnAfterSettingsLoad(location, !reg_load);

                }
                // The invalid-settings message appears only for full interactive loads;
                // Validate_Settings_Table has already written the same text to the event log.
                if (setting_type == null && !SubMain.silent && invalid_settings.Length > 0)
                    MessageBox.Show("The following settings were invalid:\r\n" + invalid_settings, "Invalid Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// Commits the loaded and corrected values as the table's baseline, so a later
				// RejectChanges in Save_Form_Data rolls back to exactly this state.
				KwSettings.AcceptChanges();
				
	            // A fresh load normally counts as clean; after an old-settings upgrade
	            // Dirty_Config keeps the true value UpgradeOldSettings gave it.
	            if (!OldSettingsUpgradeHappened)
		            SubMain.Dirty_Config = false;

                // A refused XML file passes an empty location, so the title bar names no file.
                SubMain.titlebartext(reg_load, loaded ? location : string.Empty);
                if (!SubMain.silent && SubMain.Main_Form != null)
                    SubMain.Main_Form.Cursor = Cursors.Default;
            }
            catch (XmlException err)
            {
                // Malformed XML: the table goes back to defaults first, then the error is logged
                // and, if interactive, reported.
                Reset_Settings_Table();
                Utils.LogEvent("DormeRo Config Tool", err.ToString(), EventLogEntryType.Error);
                if (!SubMain.silent)
                {
                    MessageBox.Show("There was an error loading your xml file.\r\nPlease make sure it is a valid xml settings file.\r\nThe default settings have been loaded.", "XML Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (SubMain.Main_Form != null)
                        SubMain.Main_Form.Cursor = Cursors.Default;
                }
            }
            catch (FileNotFoundException err)
            {
                // Raised by XmlDocument.Load when the path does not exist; handled the same way as
                // malformed XML.
                Reset_Settings_Table();
                Utils.LogEvent("DormeRo Config Tool", err.ToString(), EventLogEntryType.Error);
                if (!SubMain.silent)
                {
                    MessageBox.Show("The XML File you were trying to load does not exist.\r\nPlease make sure the file path was correct.\r\nThe default settings have been loaded.", "XML Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (SubMain.Main_Form != null)
                        SubMain.Main_Form.Cursor = Cursors.Default;
                }
            }
            catch (KW_ConfigTools.AddonConfig.AddinException err)
            {
                // Thrown from the add-on events or the add-on settings handling; the message shown
                // includes the exception's own text.
                Reset_Settings_Table();
                Utils.LogEvent("DormeRo Config Tool", err.ToString(), EventLogEntryType.Error);
                if (!SubMain.silent)
                {
                    MessageBox.Show("Error during settings load.\r\n\r\n" + err.Message + "\r\n\r\nDefault settings have been loaded.", "Addin Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (SubMain.Main_Form != null)
                        SubMain.Main_Form.Cursor = Cursors.Default;
                }
            }
            catch (Exception err)
            {
                // Any other failure, such as a failed single-row assertion or a FormatException
                // from an unparseable value, is logged first and then the table is reset.
                Utils.LogEvent("DormeRo Config Tool", err.ToString(), EventLogEntryType.Error);
                Reset_Settings_Table();
                if (!SubMain.silent)
                {
                    MessageBox.Show(err.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (SubMain.Main_Form != null)
                        SubMain.Main_Form.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Loads settings from a registry location into the instance KwSettings datatable
        /// </summary>
        /// <param name="reg_load">bool : load from the registry?</param>
        /// <param name="location">string : registry location</param>
        /// <param name="setting_type">string : type of setting tab calling this function (tab name), or NULL for ALL tabs</param>
        private int Load_Settings_Table(bool reg_load, string location, bool clear_then_load, string setting_type, out ArrayList not_loaded_from_xml)
        {
            // Always assigned, even on the registry path, because Load_Settings converts it to an
            // array after every full load.
            not_loaded_from_xml = new ArrayList();
            // Single-element array handed to UpgradeOldSettings; element 0 becomes true when the
            // XML carries the Security DialogCount row, which marks the newer dialog blocking
            // format and makes the upgrade skip its conversion step.
            bool[] NewSettingsInXML = new bool[1];
            int val_int;
            string sql_proc, reg_val_name, reg_val_type, reg_val_value;
            string subkeyName;
            // Null when an element has no is64bit attribute; the add_row calls below turn null
            // into false.
            Nullable<bool> reg_val_is64bit = null;
            bool is_exeWritable;
            XmlElement root;
            XmlNode subnode, child_node;
            DataRow[] rows;
            int i;
            // Placement values reported by an IXmlSettingValidator2 or set by the hard-coded key
            // checks, used only for settings that have no row in the table yet.
            kw_tabs tab_location = kw_tabs.no_tab;
            var xml_group = kw_xml_group.non_xml;
            byte item_depth = 0;
            bool is_known_setting = false;
            RegistryKey my_key;
            string[] key_path;

            // XML branch: each element under the root describes one registry value through its
            // key-path, value-name, value-type and value children.
            if ( ! reg_load) //load settings from XML
            {
                string dot_net_password = null;
                string dot_net_password2 = null;
                string Database_path_in = string.Empty;
                string stats_path_in = string.Empty;
                string resolved_stats_path = string.Empty;
                XML_Version xml_version = new XML_Version();
                DialogResult result = DialogResult.Ignore;


                // With clear_then_load false the XML values overlay whatever the table already
                // holds; only the values named in the file change.
                if (clear_then_load) Reset_Settings_Table();
                XmlDocument xmldoc = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external DTDs or entities
                // referenced by the file.
                xmldoc.XmlResolver = null;
                xmldoc.PreserveWhitespace = false;
                // Accepts a local path or a URL; a missing file raises FileNotFoundException and
                // bad markup raises XmlException, both handled in Load_Settings.
                xmldoc.Load(location);

                root = xmldoc.DocumentElement;
                // The root element must be named config and carry a type attribute equal to the
                // product name; otherwise the method reports, logs and returns 1 before touching
                // any row.
                if (root.Name.ToString() == "config")
                {
                    if (root.HasAttributes)
                    {
                        // Captured from the root's version attribute; Save_Settings_Table writes
                        // that attribute as three parts of VersionInfo.KW_Version joined by dots.
                        xml_version.Version = root.GetAttribute("version");
                        sql_proc = root.GetAttribute("type");
                        if (sql_proc == "DormeRo")
                        {
                            // Only direct children of the root are read; each element is one
                            // setting, and nodes nested below its own children are ignored.
                            for (subnode = xmldoc.DocumentElement.FirstChild; subnode != null; subnode = subnode.NextSibling)
                            {
                                // Skips whitespace, comments and other non-element nodes,
                                // including the whitespace nodes Save_Settings_Table writes
                                // between elements.
                                if (!(subnode is XmlElement)) continue;
                                child_node = subnode.FirstChild;

                                // Per-element fields are reset so a child missing from one element
                                // cannot inherit the previous element's text.
                                subkeyName = string.Empty;
                                reg_val_name = string.Empty;
                                reg_val_type = string.Empty;
                                reg_val_value = string.Empty;
                                reg_val_is64bit = null;

                                // new style registry blocks - support for 32/64 bit reg redirection
                                is_exeWritable = subnode.Name == "setting";
                                // Convert.ToBoolean accepts True or False in any letter case; any
                                // other non-empty text throws FormatException, which ends the load
                                // in Load_Settings' general catch and resets to defaults.
                                if (subnode.Attributes.Count > 0 && subnode.Attributes["is64bit"] != null && (!(string.IsNullOrEmpty(subnode.Attributes["is64bit"].Value))))
                                    reg_val_is64bit = Convert.ToBoolean(subnode.Attributes["is64bit"].Value);

                                // Child order does not matter; unknown child names are ignored,
                                // and a repeated child overwrites the earlier one's text.
                                while (child_node != null)
                                {
                                    switch (child_node.Name)
                                    {
                                        case "key-path":
                                        {
                                            if (child_node.InnerText != null)
                                                subkeyName = child_node.InnerText.ToString();
                                            break;
                                        }
                                        case "value-name":
                                        {
                                            if (child_node.InnerText != null)
                                                reg_val_name = child_node.InnerText.ToString();
                                            break;
                                        }
                                        case "value-type":
                                        {
                                            if (child_node.InnerText != null)
                                                reg_val_type = child_node.InnerText.ToString();
                                            break;
                                        }
                                        case "value":
                                        {
                                            if (child_node.InnerText != null)
                                                reg_val_value = child_node.InnerText.ToString();
                                            break;
                                        }
                                    }
                                    child_node = child_node.NextSibling;
                                }
                                // Elements without a value name or a value type are skipped
                                // entirely; an empty value is allowed and stored as empty.
                                if (reg_val_name.Length != 0 && reg_val_type.Length != 0)
                                {
                                    // The statistics database path and DSN are remembered here and
                                    // still matched normally below; after the loop they decide the
                                    // Database file row when the file gave no explicit path.
                                    if (subkeyName == "Data Transfer\\Statistics")
                                    {
                                        if (reg_val_name == "stats_path" && reg_val_type == "string")
                                            stats_path_in = reg_val_value;
                                        if (reg_val_name == "Database file" && reg_val_type == "string")
                                            Database_path_in = reg_val_value;
                                    }
                                    else if (String.Compare("Security", subkeyName, true) == 0)
                                    {
                                        string val = reg_val_name.ToLower();
                                        switch(val)
                                        {
                                            case "password": dot_net_password = reg_val_value; break;
                                            // An empty Password2 counts as absent, so it does not
                                            // cause Password to be blanked.
                                            case "password2": dot_net_password2 = string.IsNullOrEmpty(reg_val_value) ? null : reg_val_value; break;
                                        }
                                    }
                                    // QuickFix: resolve mismatch between regkey naming convention established here and naming convention enforced by ct and kwaddons
                                    subkeyName = subkeyName.Replace("HKLM\\SOFTWARE\\DormeRo\\", string.Empty);
                                    // find corresponding entry in settings table for saving
                                    rows = this.KwSettings.Select(
                                        "registry_key_path='" + subkeyName.Replace("'", "''") + 
                                        "' AND registry_value_name='" + reg_val_name.Replace("'", "''") +
                                        "' AND registry_value_type='" + reg_val_type.Replace("'", "''") + "'");

                                    // No row matched, so the setting is new to this table; the
                                    // validators and the hard-coded key list below decide whether
                                    // it becomes a row or an add-on setting.
                                    if (rows.GetLength(0) == 0)
                                    {
                                        // NOT a known setting, check addin validator
                                        is_known_setting = false;
                                        // The first validator that recognises the setting wins;
                                        // IXmlSettingValidator2 also supplies tab, XML group and
                                        // depth, while the older interface leaves the placement
                                        // values from earlier elements in place.
                                        foreach (IXmlSettingValidator val in SubMain.xmlSettingsValidators)
                                        {
                                            RegistryValueKind reg_type = RegistryValueKind.Unknown;
                                            // Only string and dword map to a RegistryValueKind;
                                            // any other type text reaches the validators as
                                            // Unknown.
                                            switch (reg_val_type.ToLower())
                                            {
                                                        case "string": { reg_type = RegistryValueKind.String; break; }
                                                        case "dword": { reg_type = RegistryValueKind.DWord; break; }
                                            }
                                            if (val is IXmlSettingValidator2)
                                                is_known_setting = (val as IXmlSettingValidator2).GetSettingInfo(
                                                     subkeyName,
                                                     reg_val_name,
                                                     reg_type,
                                                     out tab_location, out xml_group, out item_depth);
                                            else is_known_setting = val.IsSettingValid(subkeyName, reg_val_name, reg_type);
                                            if (is_known_setting) break;
                                        }

                                        // patchwork unknown setting exceptions for old kwconfig verions
                                        if (
                                            subkeyName == "Interface\\VirtualKeyboardAccess" ||
                                            subkeyName == "Interface\\VirtualKeyboardAccess\\Pages" 
                                            )
                                        {
                                            tab_location = kw_tabs.virtual_keyboard;
                                            xml_group = kw_xml_group.virtual_keyboard;
                                            item_depth = 6;
                                            is_known_setting = true;
                                        }
                                        if (subkeyName == "Screen Saver\\URLs")
                                        {
                                            tab_location = kw_tabs.attract_screens;
                                            xml_group = kw_xml_group.attract_screens;
                                            item_depth = 6;
                                            is_known_setting = true;
                                        }
                                        // The count value is excluded here; only the numbered URL
                                        // and timeout values become new rows.
                                        if (subkeyName == "Screen Saver\\Custom Timeout" && reg_val_name != "Custom Count")
                                        {
                                            tab_location = kw_tabs.custom_timeouts;
                                            xml_group = kw_xml_group.inactivity_settings;
                                            item_depth = 6;
                                            is_known_setting = true;
                                        }
                                        // Same rule for session devices: every value except the
                                        // count becomes a row.
                                        if (subkeyName == "Screen Saver\\Session Devices" && reg_val_name != "Session Device Count")
                                        {
                                            tab_location = kw_tabs.session_end_devices;
                                            xml_group = kw_xml_group.inactivity_settings;
                                            item_depth = 6;
                                            is_known_setting = true;
                                        }
                                        // StartsWith also covers each numbered Security\DialogN
                                        // key written for the dialog blocking list.
                                        if (subkeyName.StartsWith("Security\\Dialog"))
                                        {
                                            tab_location = kw_tabs.security;
                                            xml_group = kw_xml_group.dialog_blocking;
                                            item_depth = 6;
                                            is_known_setting = true;
                                        }
                                        // Every key starting with ClrObject is accepted as a .NET
                                        // assembly entry with no tab.
                                        if (subkeyName.StartsWith("ClrObject"))
                                        {
                                            tab_location = kw_tabs.no_tab;
                                            xml_group = kw_xml_group.dot_net_assemblies;
                                            item_depth = 6;
                                            is_known_setting = true;
                                        }
                                        // Designer keys use depth 7 rather than the 6 used by the
                                        // other hard-coded list keys.
                                        if (subkeyName == "Designer" || subkeyName.StartsWith("Designer\\"))
                                        {
                                            tab_location = kw_tabs.user_interface;
                                            xml_group = kw_xml_group.user_interface;
                                            item_depth = 7;
                                            is_known_setting = true;
                                        }
                                        // Per-monitor keys are accepted only for their URLs subkey
                                        // or the Number Pages and Page Delay values, which
                                        // Load_Secondary_Monitors also creates on registry loads.
                                        if (subkeyName.StartsWith("Secondary Monitors\\Secondary Monitor "))
                                        {
                                            if (subkeyName.EndsWith("\\URLs") || reg_val_name == "Number Pages" || reg_val_name == "Page Delay")
                                            {
                                                tab_location = kw_tabs.secondary_monitor_urls;
                                                xml_group = kw_xml_group.secondary_monitors;
                                                item_depth = 4;
                                                is_known_setting = true;
                                            }
                                        }
                                        if (subkeyName == "Communications\\Phone Names" || subkeyName == "Communications\\Phone Numbers" || subkeyName == "Communications\\Phone URLs")
                                        {
                                            tab_location = kw_tabs.phone;
                                            xml_group = kw_xml_group.phone_general;
                                            item_depth = 4;
                                            is_known_setting = true;
                                        }
                                        // Device Count and Device Monitoring Enabled are excluded,
                                        // so only the per-device numbered values become rows.
                                        if (subkeyName == "Data Transfer\\Monitoring\\Devices" && reg_val_name != "Device Count" && reg_val_name != "Device Monitoring Enabled" )
                                        {
                                            tab_location = kw_tabs.no_tab;
                                            xml_group = kw_xml_group.remote_monitoring;
                                            item_depth = 4;
                                            is_known_setting = true;
                                        }
                                        // Any key under the WMI monitoring path is accepted with
                                        // no tab, like the device entries.
                                        if (subkeyName.StartsWith("Data Transfer\\Monitoring\\WMI"))
                                        {
                                            tab_location = kw_tabs.no_tab;
                                            xml_group = kw_xml_group.remote_monitoring;
                                            item_depth = 4;
                                            is_known_setting = true;
                                        }


                                        // A recognised setting becomes a new table row with the
                                        // placement found above; a key under Service also requests
                                        // a service restart at the next registry save.
                                        if (is_known_setting)
                                        {
                                            if (subkeyName == "Service" || subkeyName.StartsWith("Service\\")) { SubMain.RestartService = true; }

                                            // Toolbar access list rows differ from the general
                                            // case only in passing true for the two flags that
                                            // follow the value.
                                            if (subkeyName == "Interface\\ToolbarAccessList" || subkeyName == "Interface\\ToolbarAccessList\\Pages")
                                            {
                                                if (String.Compare("dword", reg_val_type, true) == 0)
                                                {
                                                    // dword values go through int.Parse, so non-numeric
                                                    // text throws FormatException and the whole load
                                                    // falls back to defaults.
                                                    this.add_row(subkeyName, reg_val_name, reg_val_type.ToLower(), false, item_depth, tab_location, xml_group, string.Empty, string.Empty, int.Parse(reg_val_value), true, true, Convert.ToBoolean(reg_val_is64bit == null ? false : reg_val_is64bit), is_exeWritable);
                                                }
                                                else
                                                {
                                                    this.add_row(subkeyName, reg_val_name, reg_val_type.ToLower(), false, item_depth, tab_location, xml_group, string.Empty, string.Empty, reg_val_value, true, true, Convert.ToBoolean(reg_val_is64bit == null ? false : reg_val_is64bit), is_exeWritable);
                                                }
                                            }
                                            else
                                            {
                                                // The general case compares the type without case;
                                                // any type other than dword is stored as text.
                                                if (String.Compare("dword", reg_val_type, true) == 0)
                                                {
                                                    this.add_row(subkeyName, reg_val_name, reg_val_type.ToLower(), false, item_depth, tab_location, xml_group, string.Empty, string.Empty, int.Parse(reg_val_value), false, false, Convert.ToBoolean(reg_val_is64bit == null ? false : reg_val_is64bit), is_exeWritable);
                                                }
                                                else
                                                {
                                                    this.add_row(subkeyName, reg_val_name, reg_val_type.ToLower(), false, item_depth, tab_location, xml_group, string.Empty, string.Empty, reg_val_value, false, false, Convert.ToBoolean(reg_val_is64bit == null ? false : reg_val_is64bit), is_exeWritable);
                                                }
                                            }

                                        }
                                        else
                                        {
                                            var regpath = subkeyName;
                                            var regname = reg_val_name;
                                            // StringEnum.Parse maps the type text, ignoring case,
                                            // onto RegistryValueTypes; only DWordType values are
                                            // converted to int, all others keep the raw text.
                                            var regtype = (KW_ConfigTools.AddonConfig.RegistryValueTypes)StringEnum.Parse(typeof(KW_ConfigTools.AddonConfig.RegistryValueTypes), reg_val_type, true);
                                            var reghive = KW_ConfigTools.AddonConfig.RegistryHives.NONE;
                                            object regvaldef = reg_val_value;
                                            switch (regtype)
                                            {
                                                case KW_ConfigTools.AddonConfig.RegistryValueTypes.DWordType:
                                                    regvaldef = int.Parse(reg_val_value);
                                                    break;
                                            }
                                            // A leading hive abbreviation is mapped to a hive and
                                            // removed, e.g. HKCU\Software\Foo gives
                                            // HKEY_CURRENT_USER and Software\Foo through
                                            // Substring(5); the HKU\ prefix is one character
                                            // shorter, hence Substring(4).
                                            var regpath_upper = regpath.ToUpper();
                                            if (regpath_upper.StartsWith("HKCR\\"))
                                            {
                                                reghive = KW_ConfigTools.AddonConfig.RegistryHives.HKEY_CLASSES_ROOT;
                                                regpath = regpath.Substring(5);
                                            }
                                            else if (regpath_upper.StartsWith("HKCC\\"))
                                            {
                                                reghive = KW_ConfigTools.AddonConfig.RegistryHives.HKEY_CURRENT_CONFIG;
                                                regpath = regpath.Substring(5);
                                            }
                                            else if (regpath_upper.StartsWith("HKCU\\"))
                                            {
                                                reghive = KW_ConfigTools.AddonConfig.RegistryHives.HKEY_CURRENT_USER;
                                                regpath = regpath.Substring(5);
                                            }
                                            else if (regpath_upper.StartsWith("HKLM\\"))
                                            {
                                                reghive = KW_ConfigTools.AddonConfig.RegistryHives.HKEY_LOCAL_MACHINE;
                                                regpath = regpath.Substring(5);
                                            }
                                            else if (regpath_upper.StartsWith("HKU\\"))
                                            {
                                                reghive = KW_ConfigTools.AddonConfig.RegistryHives.HKEY_USERS;
                                                regpath = regpath.Substring(4);
                                            }
                                            else
                                            {
                                                // Paths without a hive prefix keep their text and
                                                // the NONE hive, which LoadSaveAddonRegSettings
                                                // treats as relative to the location key.
                                                reghive = KW_ConfigTools.AddonConfig.RegistryHives.NONE;
                                            }
                                            // Collected for Load_Settings, which passes the whole
                                            // list to LoadAddonXMLSettings after the table has
                                            // been loaded.
                                            not_loaded_from_xml.Add(new KW_ConfigTools.AddonConfig.AddonSetting(
                                                reghive,
                                                regpath,
                                                regname,
                                                regtype,
                                                regvaldef));
                                        }
                                    }
                                    // Matched rows, normally one, receive the XML value; rows for
                                    // other product levels are left unchanged.
                                    for (i = 0; i < (rows.GetLength(0)); i++)
                                    {
                                        if (Valid_Product(long.Parse(rows[i]["prod_type"].ToString())))
                                        {
                                            // Any non-deprecated Service row named in the file
                                            // requests a restart, even if its value equals the one
                                            // already held.
                                            if (rows[i]["registry_key_path"].ToString() == "Service" || rows[i]["registry_key_path"].ToString().StartsWith("Service\\"))
                                            {
                                                if (rows[i]["is_depricated"].ToString().ToLower() == "false")
                                                {
                                                    SubMain.RestartService = true;
                                                }
                                            }
                                            // A deprecated Interface row means the file uses the
                                            // old toolbar format; result None triggers the toolbar
                                            // question after the loop.
                                            if (rows[i]["registry_key_path"].ToString().StartsWith("Interface") && rows[i]["is_depricated"].ToString().ToLower() == "true")
                                            {
                                                result = DialogResult.None;
                                            }
                                            // The presence of Security DialogCount marks a file
                                            // written with the newer dialog blocking format.
                                            if (rows[i]["registry_key_path"].ToString() == "Security" && rows[i]["registry_value_name"].ToString() == "DialogCount")
                                            {
                                                NewSettingsInXML[0] = true;
                                            }
                                            // Only string and dword rows are updated; rows of any
                                            // other type keep their current value.
                                            switch (reg_val_type.ToLower())
                                            {
                                                case "string": rows[i]["current_value"] = reg_val_value; break;
                                                // A non-numeric dword falls back to the row's
                                                // default instead of failing, e.g. "abc" for a row
                                                // whose default is 30 stores 30.
                                                case "dword":
                                                    if (Utils.IsNumeric(reg_val_value))
                                                        val_int = Convert.ToInt32(reg_val_value, SubMain.NumberFormat);
                                                    else
                                                        val_int = Convert.ToInt32(rows[i]["default_value"], SubMain.NumberFormat);
                                                    rows[i]["current_value"] = val_int;
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            // After all elements: when the file gave no Database file value, the
                            // stats_path DSN is resolved into a path; if that yields nothing, the
                            // row keeps its current value.
                            if (Database_path_in.Length == 0)
                            {
                                if (stats_path_in.Length != 0)
                                {
                                    resolved_stats_path = Utils.ResolveDSN(stats_path_in);
                                    if (resolved_stats_path != null && resolved_stats_path.Length != 0)
                                        Database_path_in = resolved_stats_path;
                                }

                                // Exactly one Database file row must exist; any other count
                                // throws, and Load_Settings resets to defaults.
                                rows = this.KwSettings.Select("registry_key_path = 'Data Transfer\\Statistics' AND registry_value_name = 'Database file'");
                                if (rows.Length != 1)
                                    throw new KWConfigException("Assert Failed in Settings_Functions.Load_Settings_Table()!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_key_path = 'Data Transfer\\Statistics' AND registry_value_name = 'Database file'\r\nNumber of rows returned:\r\n" + rows.Length.ToString());
                                if (Database_path_in.Length != 0) 
                                    rows[0]["current_value"] = Database_path_in;
                            }
                        }
                        else
                        {
                            // The file belongs to another product type; no rows have been changed,
                            // except by the earlier reset when clear_then_load was set.
                            if(!SubMain.silent)
                                MessageBox.Show("This XML file is for " + sql_proc + ".");
                            Utils.LogEvent("DormeRo Config Tool", "This XML file is for " + sql_proc + ".", EventLogEntryType.Error);
                            return 1;
                        }
                    }
                    else
                    {
                        // A config root without attributes cannot pass the type check, so the file
                        // is refused.
                        if (!SubMain.silent)
                            MessageBox.Show("Error: config node has no attributes.");
                        Utils.LogEvent("DormeRo Config Tool", "Error: config node has no attributes.", EventLogEntryType.Error);
                        return 1;
                    }
                }
                else
                {
                    // The root element is not named config, so the file is refused.
                    if (!SubMain.silent)
                        MessageBox.Show("Error: non-DormeRo XML.");
                    Utils.LogEvent("DormeRo Config Tool", "Error: non-DormeRo XML.", EventLogEntryType.Error);
                    return 1;
                }

                #region DesignerStuff!!!!
                // Old toolbar format detected: if the table already holds Designer rows the user
                // chooses; in silent mode no dialog is shown and result stays None, which keeps
                // the existing Designer rows.
                if (result == DialogResult.None)
                {
                    rows = KwSettings.Select("registry_key_path ='Designer' OR registry_key_path LIKE 'Designer\\*'");
                    if (rows.Length > 0)
                    {
                        if (!SubMain.silent)
                            result = MessageBox.Show("Your XML file has toolbar settings using an old toolbar format.\r\nYou currently have settings using the new format in your configuration.\r\nWould you like your old settings to overwrite the existing settings?\r\nClick Yes to overwrite or no to keep the existing settings.", "Old Toolbar Settings!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            // Yes discards the current designer settings from the table and
                            // schedules removal of the Designer registry key at the next full
                            // registry save.
                            SubMain.GuiSwapInfo.ClearFromTable();
                            SubMain.RemoveDesignerOnSave = true;
                        }
                    }
                    else
                    {
                        // No new-format rows exist, so the old format is used without asking and
                        // the Designer key is removed on save.
                        SubMain.RemoveDesignerOnSave = true;
                    }
                }
                #endregion
				// Runs with XMLLoad true and no registry location; when the file lacked
				// DialogCount it converts the old dialog flags into blocking list entries.
				UpgradeOldSettings(true, NewSettingsInXML, null);

                // Handle .Net Password Clean Up
                if (dot_net_password2 != null)
                    this["Security", "Password"][current_value] = string.Empty;
                else if (dot_net_password != null)
                    this["Security", "Password2"][current_value] = string.Empty;
                return 0;
            }
            else //load settings from registry
            {
                // Registry branch: clear_then_load resets to defaults first; without it, values
                // missing from the registry still fall back to their defaults below.
                if (clear_then_load) Reset_Settings_Table();

                #region Settings Setup
                // Three tabs can be loaded on their own; any other setting_type, including null,
                // loads every row and clears RestartService.
                if (setting_type == kw_tabs.config_prefs.ToString())
                    rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "'"); //Configuration Prefs
                else if (setting_type == kw_tabs.xml_save.ToString())
                    rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.xml_save) + "'"); // XML Save tab
                else if (setting_type == kw_tabs.licensing.ToString())
                    rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.licensing) + "'"); //Licensing Tab
                else
                {
                    SubMain.RestartService = false;
                    rows = this.KwSettings.Select();
                }
                #endregion

                for (i = 0; i < (rows.Length); i++)
                {
                    my_key = null; 
                    key_path = null;
                    if (Valid_Product(long.Parse(rows[i]["prod_type"].ToString())))
                    {
                        // Splitting on backslashes exposes a hive prefix in the first part, e.g.
                        // HKLM\SYSTEM\X gives HKLM, and Remove(0, 5) leaves SYSTEM\X for
                        // OpenRegKey.
                        key_path = rows[i]["registry_key_path"].ToString().Split('\\');
                        if (key_path[0].ToLower() == "HKCR".ToLower())
                        {
                            // The row's is_64bit column chooses the registry view used to open its
                            // key.
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.ClassesRoot, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1), false,(bool)rows[i]["is_64bit"]);
                        }
                        else if (key_path[0].ToLower() == "HKCU".ToLower())
                        {
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentUser, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1), false,(bool)rows[i]["is_64bit"]);
                        }
                        else if (key_path[0].ToLower() == "HKLM".ToLower())
                        {
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1), false,(bool)rows[i]["is_64bit"]);
                        }
                        else if (key_path[0].ToLower() == "HKU".ToLower())
                        {
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.Users, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1), false,(bool)rows[i]["is_64bit"]);
                        }
                        else if (key_path[0].ToLower() == "HKCC".ToLower())
                        {
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentConfig, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1), false,(bool)rows[i]["is_64bit"]);
                        }
                        else if (rows[i]["fixed_location"].ToString().ToLower() == false.ToString().ToLower())
                        {
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\" + rows[i]["registry_key_path"].ToString(), false,(bool)rows[i]["is_64bit"]);
                        }
                        else if (rows[i]["fixed_location"].ToString().ToLower() == true.ToString().ToLower())
                        {
                            my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\DormeRo\\" + rows[i]["registry_key_path"].ToString(), false,(bool)rows[i]["is_64bit"]);
                        }
                        // A missing key means every value in it takes its default; a present key
                        // with a missing value gets the default through GetValue's second
                        // argument.
                        if (my_key != null)
                        {
                            // Strings are read as stored; dword defaults go through int.Parse so
                            // the fallback is an int like a real DWORD, and rows of other types
                            // are not read.
                            if (rows[i]["registry_value_type"].ToString().ToLower() == "string")
                                rows[i]["current_value"] = my_key.GetValue(rows[i]["registry_value_name"].ToString(), rows[i]["default_value"].ToString());
                            else if (rows[i]["registry_value_type"].ToString().ToLower() == "dword")
                                rows[i]["current_value"] = my_key.GetValue(rows[i]["registry_value_name"].ToString(), int.Parse(rows[i]["default_value"].ToString()));
                        }
                        else
                        {
                            rows[i]["current_value"] = rows[i]["default_value"];
                        }
                    }
                }


                // Full loads also fill the list-style settings from numbered registry values; each
                // loader reads a count that the row loop above has just loaded, and
                // UpgradeOldSettings comes last because it works on the dialog list
                // Load_DialogBlockingList built.
                if (setting_type == null)
                {
                    Load_ACL_Entries(location);
                    SubMain.GuiSwapInfo.LoadFromRegistry(location);
                    Load_Attract_Screens(location);
                    Load_Custom_Timeouts(location);
                    Load_DialogBlockingList(location);
					VirtualKeyboardAccessList.PopulateTableFromRegistry(location);
                    Load_DotNetAssemblies(location);
                    Load_Session_End_Devices(location);
                    Load_Secondary_Monitors(location);
                    Load_Phone_Numbers(location);
                    Load_Device_Monitoring(location);
                    Load_DB_DSN(DBType.Stats);
                    LoadWMIBHItems(location);
                    LoadNewGenericLists(location);
					UpgradeOldSettings(false, NewSettingsInXML, location);
                }
                
                return 0;
            }

        }

        /// <summary>
        /// Saves the settings table to the registry or an XML file; false when a setting failed to save.
        /// </summary>
        internal bool Save_Settings(bool reg_save, string location, string setting_type)
        {
            // Stays false when the table save fails or throws before the assignment below.
            bool saved = false;
            try
            {
                if (!SubMain.silent && SubMain.Main_Form != null)
                    SubMain.Main_Form.Cursor = Cursors.WaitCursor;

                // SubMain.IsXMLLoad is set to match the save target, as in Load_Settings.
                if (!reg_save)
                    SubMain.IsXMLLoad = true;
                else
                    SubMain.IsXMLLoad = false;

                // The add-on before and after events fire only for full saves, when setting_type
                // is null.
                if (setting_type == null)
                {
                    AddonConfig.Events.OnBeforeSettingsSave(location, !reg_save);
                }
                

                // saved takes the result of the comparison, so it is true only when
                // Save_Settings_Table returned 0, meaning no setting failed.
                if (saved = this.Save_Settings_Table(reg_save, location, setting_type) == 0)
                {
                    if (setting_type == null)
                    {
                        // Add-on values are written under HKLM\SOFTWARE\<location> through a
                        // writable key; XML saves already include them through the add-on group in
                        // Save_Settings_Table.
                        if (reg_save)
                            LoadSaveAddonRegSettings(
                            RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location, true, false), 
                            true);

                        AddonConfig.Events.OnAfterSettingsSave(location, !reg_save);
                    }


                    #region success messages
                    // Success messages show only for full interactive saves.
                    if (!SubMain.silent && setting_type == null)
                    {
                        if (reg_save)
                        {
                            MessageBox.Show(SubMain.Display_Name + " settings were saved successfully.", "Save Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
                        else
                        {
                            // The help page is registered only while the message box is open, so
                            // its help button opens the section about the saved file; it is
                            // cleared right after.
                            Guid hp = FormMain.HelpPageHelper.SetHelpPage("configfilemenu.html#savefile");
                            MessageBox.Show(SubMain.Display_Name + " settings were saved successfully.\r\n\r\nClick the help button below to learn how to properly use this file.",
                                "Save Successful", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0, true);
							FormMain.HelpPageHelper.ClearHelpPage(hp);
                        }
                    }
                    #endregion
                }
                // Partial saves of the config prefs, XML save, licensing, external devices and
                // designer groups leave the dirty flag and title untouched; any other save clears
                // Dirty_Config and names the target, whether or not the table save returned 0.
                if (setting_type != kw_tabs.config_prefs.ToString() &&
                    setting_type != kw_tabs.xml_save.ToString() &&
                    setting_type != kw_tabs.licensing.ToString() &&
                    setting_type != kw_tabs.external_devices.ToString() &&
                    setting_type != "StupidDesignerCrap"
                    )
                {
                    SubMain.Dirty_Config = false;
                    SubMain.titlebartext(reg_save, location);
                }

                if (!SubMain.silent && SubMain.Main_Form != null)
                    SubMain.Main_Form.Cursor = Cursors.Default;
            }
            catch (Exception err)
            {
                Utils.LogEvent("DormeRo Config Tool", err.ToString(), EventLogEntryType.Error);
                if (!SubMain.silent)
                {
                    MessageBox.Show(err.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (SubMain.Main_Form != null)
                        SubMain.Main_Form.Cursor = Cursors.Default;
                }
            }
            return saved;
        }

        /// <summary>
        /// Every ACL object from GetAllACLs reads its values from HKLM\SOFTWARE\&lt;regLoc&gt; and
        /// then writes them into this table; the key is opened read-only and disposed once all
        /// objects are done.
        /// </summary>
        private void Load_ACL_Entries(string regLoc)
        {
            using (var regKey = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + regLoc, false, false))
            {
                var acls = this.GetAllACLs();
                foreach (var acl in acls)
                {
                    acl.LoadFromRegistry(regKey);
                    acl.SaveToTable(this);
                }
            }
        }


        /// <summary>
        /// Each ACL object removes its own rows from the table; Reset_Settings_Table calls this
        /// before clearing the other lists.
        /// </summary>
        private void Clear_ACL_Entries()
        {
            var acls = this.GetAllACLs();
            foreach (var acl in acls)
            {
                acl.ClearFromTable(this);
            }
        }


        /// <summary>
        /// Saves settings from the settings table to XML or registry.
        /// </summary>
        /// <param name="reg_save">bool : true if save to registry, false to save to xml</param>
        /// <param name="location">string : registry location or xml file path</param>
        /// <param name="setting_type">string : type of setting tab calling this function (tab name), or "ALL" for ALL tabs</param>
        private int Save_Settings_Table(bool reg_save, string location, string setting_type)
        {
            // Count of settings that failed to save; the registry branch returns it, and
            // Save_Settings treats any non-zero result as a failed save.
            int error = 0;
            string failed_settings = string.Empty;
            DataRow[] rows = null;
            DataRow[] updateRows = null;
            #region save settings to XML
            // XML branch: builds a config document driven by the rows of the XML save tab.
            if ( ! reg_save)
            {
                XmlNode newnode;
                XmlElement newelem;
                String xml_version;
                var doc = new System.Xml.XmlDocument();
                // PreserveWhitespace keeps the whitespace nodes added by hand, which give the file
                // its line breaks and indentation.
                doc.PreserveWhitespace = true;
                newnode = doc.CreateXmlDeclaration("1.0", String.Empty, String.Empty);
                doc.AppendChild(newnode);
                newnode = doc.CreateWhitespace("\r\n");
                doc.AppendChild(newnode);
                newelem = doc.CreateElement("config");
                newelem.SetAttribute("type", "DormeRo");
                // The version attribute is three parts of VersionInfo.KW_Version joined by dots,
                // the form XML_Version parses on load.
                xml_version = VersionInfo.KW_Version[0].ToString() +
                    '.' +
                    VersionInfo.KW_Version[1].ToString() +
                    '.' +
                    VersionInfo.KW_Version[2].ToString();
                newelem.SetAttribute("version", xml_version);
                // A fresh random GUID in braces and upper case is added unless SubMain.NoXMLGuid
                // is set.
                if (!SubMain.NoXMLGuid)
					newelem.SetAttribute("guid", '{' + Guid.NewGuid().ToString().ToUpper() + '}');
                doc.AppendChild(newelem);
                newnode = doc.CreateWhitespace("\r\n");
                // This newline becomes the config element's first child; add_xml_setting_node
                // inserts ct_setting elements right after it.
                newelem.AppendChild(newnode);
                // Each non-deprecated row of the XML save tab acts as a switch for one xml_group;
                // the loop writes the switch itself and, when its value is "1", every row of that
                // group.
                rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.xml_save) + "' AND is_depricated = false"); //XML Save tab
                // If not saving designer toolbar items, generate placeholders instead
	            DataRow[] desRows = KwSettings.Select("registry_key_path = 'Designer' OR registry_key_path LIKE 'Designer\\*'");
                for (int i = 0; i < (rows.Length); i++)
                {
                    if (Valid_Product(long.Parse(rows[i]["prod_type"].ToString())))
                    {
                        // The switch row is always written with the fixed product prefix, which
                        // Load_Settings_Table strips again on load.
                        this.add_xml_setting_node(ref doc, ref newelem, "HKLM\\SOFTWARE\\DormeRo\\" + rows[i]["registry_key_path"].ToString(), rows[i]["registry_value_name"].ToString(), rows[i]["registry_value_type"].ToString(), rows[i]["current_value"].ToString(), Convert.ToBoolean(rows[i]["is_64bit"]), Convert.ToBoolean(rows[i]["is_exeWritable"]));
                        //Add other settings dependent on this setting.
                        if (rows[i]["current_value"].ToString() == "1")
                        {
                            // Deprecated Interface rows, the old toolbar format, are included only
                            // when the Designer key is being removed or no Designer rows exist.
                            if (SubMain.RemoveDesignerOnSave
								|| desRows.Length == 0)
                            {
                                updateRows = KwSettings.Select("xml_group = '" + rows[i]["xml_group"].ToString() + "'" +
                                                              " AND ((is_depricated = false) OR " + 
                                                             "(registry_key_path = 'Interface' OR registry_key_path LIKE 'Interface\\*'))");
                            }
                            else // (don't do backwards compatibility for toolbars and virtual kbd) 
                            {
                                updateRows = KwSettings.Select("xml_group = '" + rows[i]["xml_group"].ToString() + "'" +
                                    " AND is_depricated = false");
                            }
                        }
                    }
                    // updateRows is non-null only when this switch was valid and set; it is
                    // cleared after use so the next switch starts fresh.
                    if (updateRows != null)
                    {
                        for (int j = 0; j < (updateRows.Length); j++)
                        {
                            if (Valid_Product(long.Parse(updateRows[j]["prod_type"].ToString())))
                            {
                                // Rows flagged SuperSecretSetting are written only when their
                                // current value differs from the default.
                                if ((updateRows[j]["SuperSecretSetting"] == null || 
                                    !Convert.ToBoolean(updateRows[j]["SuperSecretSetting"])) ||
                                    (String.Compare(updateRows[j]["current_value"].ToString(), updateRows[j]["default_value"].ToString())) != 0)
                                {
                                    // This is a horrible hack to get the run on boot setting removed from the xml file
                                    if (updateRows[j] != rows[i])
                                    {
                                        // The autostart Run value is left out when empty or the
                                        // literal <val>, so the file carries no empty Run entry.
                                        if ((String.Compare(updateRows[j]["registry_key_path"].ToString(), @"HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true) != 0) ||
                                            (String.Compare(updateRows[j]["registry_value_name"].ToString(), "DormeRo", true) != 0) ||
                                            (updateRows[j]["current_value"].ToString() != "" && updateRows[j]["current_value"].ToString() != "<val>")
                                       )
                                        {
                                            // Non-fixed rows keep their relative path; on load
                                            // they match table rows directly.
                                            if (!Convert.ToBoolean(updateRows[j]["fixed_location"]))
                                            {
                                                this.add_xml_setting_node(ref doc, ref newelem, updateRows[j]["registry_key_path"].ToString(), updateRows[j]["registry_value_name"].ToString(), updateRows[j]["registry_value_type"].ToString(), updateRows[j]["current_value"].ToString(), Convert.ToBoolean(updateRows[j]["is_64bit"]), Convert.ToBoolean(updateRows[j]["is_exeWritable"]));
                                            }
                                            else if (Convert.ToBoolean(updateRows[j]["fixed_location"]))
                                            {
                                            // Fixed rows with an explicit hive prefix are written
                                            // as stored; others get the product root prefix like
                                            // the switch rows.
                                            if (updateRows[j]["registry_key_path"].ToString().StartsWith("HKCR")
                                                || updateRows[j]["registry_key_path"].ToString().StartsWith("HKCU")
                                                || updateRows[j]["registry_key_path"].ToString().StartsWith("HKLM")
                                                || updateRows[j]["registry_key_path"].ToString().StartsWith("HKU")
                                                || updateRows[j]["registry_key_path"].ToString().StartsWith("HKCC"))
                                                {
                                                    this.add_xml_setting_node(ref doc, ref newelem, updateRows[j]["registry_key_path"].ToString(), updateRows[j]["registry_value_name"].ToString(), updateRows[j]["registry_value_type"].ToString(), updateRows[j]["current_value"].ToString(), Convert.ToBoolean(updateRows[j]["is_64bit"]), Convert.ToBoolean(updateRows[j]["is_exeWritable"]));
                                                }
                                                else
                                                {
                                                this.add_xml_setting_node(ref doc, ref newelem, "HKLM\\SOFTWARE\\DormeRo\\" + updateRows[j]["registry_key_path"].ToString(), updateRows[j]["registry_value_name"].ToString(), updateRows[j]["registry_value_type"].ToString(), updateRows[j]["current_value"].ToString(), Convert.ToBoolean(updateRows[j]["is_64bit"]), Convert.ToBoolean(updateRows[j]["is_exeWritable"]));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        updateRows = null;
                    }
                    // The group numbered 38 is the add-on switch; when enabled, every add-on
                    // setting not marked DoNotSave is written as well.
                    if (Convert.ToInt32(rows[i]["xml_group"]) == 38) //xml_group 38 -> Addons
                        if (Convert.ToInt32(rows[i]["current_value"]) >= 1) //addon enabled
                        {
                            var asms = AddonConfig.UtilityFunctions.GetAssemblyList();
                            for (int j = 0; j < asms.Count; j++)
                            {
                                if (asms[j].ConfigControl != null)
                                {
                                    var setdefs = AddonConfig.Methods.GetSettings(asms[j].ConfigControl.SettingsKey);
                                    if (setdefs != null)
                                    {
                                        foreach (var sdef in setdefs)
                                        {
                                            if (!sdef.DoNotSave)
                                            {
                                                var p = sdef.RegistryKeyPath;
                                                var n = sdef.RegistryValueName;
                                                var t = sdef.RegistryValueType.GetStringValue();
                                                var v = sdef.CurrentValue.ToString();
                                                var b = sdef.RegistryKey64Bit;
                                                var e = sdef.RegistryKeyExeWritable;
                                                // For a hive other than NONE a leading backslash is
                                                // ensured, so the hive's string value and the path
                                                // join with a separator; the hive's string value is
                                                // then prefixed in every case.
                                                if (sdef.RegistryHive != KW_ConfigTools.AddonConfig.RegistryHives.NONE
                                                    && !p.StartsWith(@"\"))
                                                    p = @"\" + p;
                                                p = sdef.RegistryHive.GetStringValue() + p;
                                                add_xml_setting_node(ref doc, ref newelem, p, n, t, v, b, e);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                }
                // Written only after every node is built; IO errors propagate to Save_Settings,
                // which logs and reports them.
                doc.Save(location);
                return 0;
            }
            else
            #endregion
            #region save settings to registry
            {
                // The restart request is captured before the row selection below can clear it, so
                // a Service change made in the form before this save still restarts the service.
                bool previousRestartService = SubMain.RestartService;
                #region Load correct settings
				// Partial saves write one tab's non-deprecated rows; licensing leaves out the
				// Shamir value, and the designer group also writes deprecated Designer and
				// Interface rows.
				if (setting_type == kw_tabs.config_prefs.ToString())
					rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND is_depricated = false"); //Configuration Prefs
				else if (setting_type == kw_tabs.xml_save.ToString())
					rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.xml_save) + "' AND is_depricated = false"); // XML Save Config
				else if (setting_type == kw_tabs.licensing.ToString())
					rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.licensing) + "' AND registry_value_name <> 'Shamir' AND is_depricated = false"); //Licensing Tab
				else if (setting_type == kw_tabs.external_devices.ToString())
					rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.external_devices) + "' AND is_depricated = false"); //External Devices Tab
                else if(setting_type == "StupidDesignerCrap")
                    rows = this.KwSettings.Select("registry_key_path = 'Designer' OR registry_key_path LIKE 'Designer\\*' OR registry_key_path = 'Interface' OR registry_key_path LIKE 'Interface\\*'");
                else
                {
                    // Full save: RestartService is cleared here, and nothing in the row loop below
                    // sets it again.
                    SubMain.RestartService = false;
                    if (SubMain.RemoveDesignerOnSave)
                    {
                        #region clear toolbar settings
                        try
                        {
                            // The Designer subtree is deleted only when it exists; a failure
                            // counts as one failed setting instead of stopping the save.
                            if (RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine,
                                "SOFTWARE\\" + location + "\\Designer", false, false) != null)
                            using (var regKey = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine,
                                    "", true, false))
                            {
                                if (regKey != null) regKey.DeleteSubKeyTree("SOFTWARE\\" + location + "\\Designer");
                            }
                        }
                        catch
                        {
                            error++;
                            failed_settings += "Remove Designer Settings\r\n";
                        }
                        #endregion
                        // Full saves write every tab except licensing; deprecated Interface rows
                        // are included only while the Designer key is being replaced.
                        rows = this.KwSettings.Select("tab_location <> '" + ((ushort)kw_tabs.licensing) + "' AND " +
                                                    "((is_depricated = false) OR " + 
                                                    "(registry_key_path = 'Interface' OR registry_key_path LIKE 'Interface\\*'))"); 
                    }
                    else
                    {
                        rows = this.KwSettings.Select("tab_location <> '" + ((ushort)kw_tabs.licensing) + "' AND is_depricated = false"); //Save all settings but Licensing Tab
                    }
                }
                #endregion
                for (int i = 0; i < (rows.Length); i++)
                {
                    RegistryKey my_key = null;
                    string[] key_path = null;
                    if (Valid_Product(long.Parse(rows[i]["prod_type"].ToString())))
                    {

                        // Same SuperSecretSetting rule as the XML branch: such rows are not
                        // written while at their default.
                        if (rows[i]["SuperSecretSetting"] == null || !Convert.ToBoolean(rows[i]["SuperSecretSetting"]) || (String.Compare(rows[i]["current_value"].ToString(), rows[i]["default_value"].ToString())) != 0)
                        {
                            // Remote_Config_Guid with an empty key path is blanked and committed
                            // before being written.
                            if ( rows[i]["registry_key_path"].ToString()  == string.Empty &&
                                 rows[i]["registry_value_name"].ToString() == "Remote_Config_Guid" )
                            {
                                rows[i]["current_value"] = string.Empty;
                                KwSettings.AcceptChanges();
                            }
                            // Each row has its own try, so one failing value is logged and listed
                            // while the remaining rows still save.
                            try
                            {
                                key_path = rows[i]["registry_key_path"].ToString().Split('\\');
                                // The hive root is opened writable first; only if that succeeds is
                                // the subkey created or opened through CreateRegKey.
                                if (key_path[0].ToLower() == "HKCR".ToLower()) //FIRST CHECK IF REGISTRY KEY STARTS WITH HK**
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.ClassesRoot, "", true,(bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.ClassesRoot, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1),(bool)rows[i]["is_64bit"]);
                                }
                                else if (key_path[0].ToLower() == "HKCU".ToLower())
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentUser, "", true,(bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.CurrentUser, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1),(bool)rows[i]["is_64bit"]);
                                }
                                else if (key_path[0].ToLower() == "HKLM".ToLower())
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "", true,(bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.LocalMachine, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1),(bool)rows[i]["is_64bit"]);
                                }
                                else if (key_path[0].ToLower() == "HKU".ToLower())
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.Users, "", true,(bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.Users, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1),(bool)rows[i]["is_64bit"]);
                                }
                                else if (key_path[0].ToLower() == "HKCC".ToLower())
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.CurrentConfig, "", true,(bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.CurrentConfig, rows[i]["registry_key_path"].ToString().Remove(0, key_path[0].Length + 1),(bool)rows[i]["is_64bit"]);
                                }
                                else if (rows[i]["fixed_location"].ToString().ToLower() == "false") //if NOT in the fixed location ("SOFTWARE\DormeRo\")
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "", true, (bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\" + rows[i]["registry_key_path"].ToString(),(bool)rows[i]["is_64bit"]);
                                }
                                else if (rows[i]["fixed_location"].ToString().ToLower() == "true") //if in the fixed location ("SOFTWARE\DormeRo\")
                                {
                                    my_key = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "", true, (bool)rows[i]["is_64bit"]);
                                    if (my_key != null) my_key = RegistryUtils.CreateRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\DormeRo\\" + rows[i]["registry_key_path"].ToString(),(bool)rows[i]["is_64bit"]);
                                }
                                if (my_key != null)
                                {
                                    // The UsbStor Start value goes through SetUSBStorValue instead
                                    // of a direct write; a current value of 4 means deny and
                                    // anything else allow, matching the 4 and 3 that method
                                    // writes.
                                    if (String.Compare(rows[i]["registry_key_path"].ToString(), @"HKLM\SYSTEM\CurrentControlSet\Services\UsbStor", true) == 0 &&
                                        String.Compare(rows[i]["registry_value_name"].ToString(), @"Start", true) == 0)
                                    {
                                        SetUSBStorValue(Convert.ToInt32(rows[i]["current_value"]) == 4);
                                    }
                                    else
                                    {
                                        // The autostart Run value is deleted when empty or the
                                        // literal <val>, and continue skips the write; otherwise a
                                        // shortcut in the system directory must exist.
                                        if (String.Compare(my_key.Name, @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true) == 0 &&
                                            String.Compare(rows[i]["registry_value_name"].ToString(), @"DormeRo", true) == 0)
                                        {
                                            if (rows[i]["current_value"].ToString().Length == 0 || rows[i]["current_value"].ToString() == "<val>")
                                            {
                                                my_key.DeleteValue(rows[i]["registry_value_name"].ToString(), false);
                                                continue;
                                            }
                                            else
                                            {
                                                string regLinkValue;
                                                regLinkValue = @"Boot_KWK.lnk";
                                                regLinkValue = Environment.SystemDirectory + @"\" + regLinkValue;
                                                // The shortcut is created once through the Windows
                                                // Script Host shell object, pointing at the install
                                                // path; if creation fails, the exception thrown here
                                                // makes the catch below count the row as failed.
                                                if (!File.Exists(regLinkValue))
                                                {
                                                    try
                                                    {
                                                        IWshRuntimeLibrary.IWshShortcut objMyShortcut;
                                                        objMyShortcut = (IWshRuntimeLibrary.IWshShortcut)((new IWshRuntimeLibrary.WshShellClass()).CreateShortcut(regLinkValue));
                                                        objMyShortcut.TargetPath = SubMain.install_path + @"\DormeRo.exe";
                                                        objMyShortcut.Description = "Shortcut to " + SubMain.Display_Name;
                                                        objMyShortcut.Save();
                                                    }
                                                    catch (Exception err)
                                                    {
                                                        Utils.LogEvent("DormeRo Config Tool", "Creating Start on Boot Shortcut failed with the following error:" + Environment.NewLine + err.Message, EventLogEntryType.Error);
                                                        throw new KWConfigException("Start on Boot shortcut does not exist.  Disabling Start on Boot");
                                                    }
                                                }
                                            }
                                        }


                                        // Values are written from current_value; dword text goes
                                        // through int.Parse, and rows of other types are not
                                        // written.
                                        if (rows[i]["registry_value_type"].ToString().ToLower() == "string")
                                            my_key.SetValue(rows[i]["registry_value_name"].ToString(), rows[i]["current_value"].ToString());
                                        else if (rows[i]["registry_value_type"].ToString().ToLower() == "dword")
                                            my_key.SetValue(rows[i]["registry_value_name"].ToString(), int.Parse(rows[i]["current_value"].ToString()));
                                    }
                                }
                            }
                            catch (Exception err)
                            {
                                Utils.LogEvent("DormeRo Config Tool", "Failed to save setting:" + Environment.NewLine + rows[i]["registry_value_name"].ToString() + Environment.NewLine + err.ToString(), EventLogEntryType.Warning);
                                error++;
                                // Failed value names are listed one per line for the final
                                // warning.
                                failed_settings = failed_settings + rows[i]["registry_value_name"].ToString() + "\r\n";
                            }
                        }
                    }
                }
                #region Restart the Service if settings require it
                // The restart happens only when a Service setting changed before this save and the
                // tool runs as administrator.
                if (previousRestartService && SubMain.IsAdmin)
                {
                    ServiceControllerEx ctr = null;
                    Control srvSpinnyControl = null;
                    try
                    {
                        ctr = new ServiceControllerEx("DormeRo"); //connect to service

                        // A disabled service, or a manual one that is currently stopped, is left
                        // alone.
                        if ( ! ( ctr.StartType == ServiceStartType.Disabled || 
                            ( ctr.StartType == ServiceStartType.Manual && ctr.Status == ServiceControllerStatus.Stopped)) )
                        {
                            // Shows the restart panel and pumps messages so it paints before the
                            // blocking waits.
                            if (!(SubMain.silent || SubMain.Main_Form == null))
                            {
                                SubMain.Main_Form.pnlServiceRestart.Visible = true;
                                SubMain.Main_Form.pnlServiceRestart.BringToFront();
                                Application.DoEvents();
                            }
                            // Stop is requested only when not already stopped or stopping; each
                            // Refresh updates Status before the next check.
                            if (ctr.Status != ServiceControllerStatus.Stopped &&
                                ctr.Status != ServiceControllerStatus.StopPending )
                                ctr.Stop(); //stop service
                            ctr.Refresh();
                            // Waits up to one minute for each transition; WaitForStatus throws on
                            // timeout, which the catch below logs.
                            if ( ctr.Status == ServiceControllerStatus.StopPending )
                                ctr.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1)); // wait for it to stop
                            ctr.Refresh();
                            // Start is requested only when the service is neither running nor
                            // starting.
                            if (ctr.Status != ServiceControllerStatus.Running &&
                                ctr.Status != ServiceControllerStatus.StartPending)
                                ctr.Start(); // start service
                            ctr.Refresh();
                            if (ctr.Status == ServiceControllerStatus.StartPending)
                                ctr.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1)); // wait for start
                            ctr.Refresh();
                            // The watchdog controls are enabled only when the service ended up
                            // running.
                            if (!(SubMain.silent || SubMain.Main_Form == null))
                            {
                                SubMain.Main_Form.pnlServiceRestart.Visible = false;
                                srvSpinnyControl = Utils.FindControl("grpSoftware_Watchdog", SubMain.Main_Form);
                                if (srvSpinnyControl != null)
                                    srvSpinnyControl.Enabled = ctr.Status == ServiceControllerStatus.Running;
                                srvSpinnyControl = Utils.FindControl("grpHardware_Watchdog", SubMain.Main_Form);
                                if (srvSpinnyControl != null)
                                    srvSpinnyControl.Enabled = ctr.Status == ServiceControllerStatus.Running;
                                srvSpinnyControl = Utils.FindControl("chkHardware_Watchdog", SubMain.Main_Form);
                                if (srvSpinnyControl != null)
                                    srvSpinnyControl.Enabled = ctr.Status == ServiceControllerStatus.Running;

                                Application.DoEvents();
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        Utils.LogEvent("DormeRo Config Tool", "Failure to restart the DormeRo system service." + Environment.NewLine + "Details:" + Environment.NewLine + err.ToString(), EventLogEntryType.Warning);
                    }
                    finally
                    {
                        if (ctr != null)
                        {
                            try { ctr.Close(); }
                            catch { }
                            try { ctr.Dispose(); }
                            catch { }
                            ctr = null;
                        }
                        if (srvSpinnyControl != null)
                        {
                            srvSpinnyControl = null;
                        }
                        if (!(SubMain.silent || SubMain.Main_Form == null))
                        {
                            try
                            {
                                SubMain.Main_Form.pnlServiceRestart.Visible = false;
                                System.Windows.Forms.Application.DoEvents();
                            }
                            catch { }
                        }
                            
                    }
                }
				#endregion
                // Returns the number of failed values; the message and the log entry list their
                // names.
                if (error > 0)
                {
                    if (!SubMain.silent)
                        MessageBox.Show("The following settings failed to save:\r\n" + failed_settings, "Error Saving Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utils.LogEvent("DormeRo Config Tool", "The following settings failed to save:\r\n" + failed_settings, EventLogEntryType.Warning);
                    return error;
                }
                else
                {
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Loads all setting data from the data table into the form, using the form control tag and type.
        /// </summary>
        /// <param name="tab_location">ushort : tab that the settings are on</param>
        internal void Populate_Form_Data(ushort tab_location, Control ctrlToPopulate = null)
        {
            DataRow[] rows;
            Component myComp;
            Control CurrentPanel=null;
            // Set before the panel lookup and cleared only after the last row.
            is_populating = true;
            int i;
            string ctrlType = string.Empty;
            CheckBox checkbox;
            TextBox textbox;
            RadioButton radio;
            ComboBox combo;
            NumericUpDown numcntl;
            Label lbl;



            // Maps the tab code to its container: some by name among the main form's direct
            // children through FindPanel, others through form fields.
            switch ((kw_tabs)tab_location)
            {
                case kw_tabs.display_info:
                    {
                        CurrentPanel = FindPanel("pnlGeneral", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.browser:
                    {
                        CurrentPanel = FindPanel("pnlBrowser", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.licensing:
                    {
                        CurrentPanel = SubMain.Main_Form.frmLicense;
                        break;
                    }
                case kw_tabs.popup_settings:
                    {
                        CurrentPanel = SubMain.Main_Form.frmPopup_Settings;
                        break;
                    }
                case kw_tabs.config_prefs:
                    {
                        CurrentPanel = SubMain.Main_Form.frmConfig_Prefs;
                        break;
                    }
                case kw_tabs.error_handling:
                    {
                        CurrentPanel = SubMain.Main_Form.frmErrors;
                        break;
                    }
                case kw_tabs.external_apps:
                    {
                        CurrentPanel = SubMain.Main_Form.frmExtApps;
                        break;
                    }
                case kw_tabs.button_functions:
                    {
                        CurrentPanel = FindPanel("pnlKey_Print", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.attract_inactivity:
                    {
                        CurrentPanel = FindPanel("pnlAttract", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.security:
                    {
                        CurrentPanel = FindPanel("pnlSecurity", SubMain.Main_Form);
                        // The security and external devices tabs also reload their list views from
                        // the table.
                        CtrlListView secDbList = (CtrlListView)Utils.FindControl("clvDialogBlocking", CurrentPanel);
                        secDbList.LoadList();
                        break;
                    }
                case kw_tabs.advanced_security:
                    {
                        CurrentPanel = SubMain.Main_Form.frmTLSessionUI;
                        break;
                    }
                case kw_tabs.external_devices:
                    {
                        CurrentPanel = FindPanel("pnlDevices", SubMain.Main_Form);
                        CtrlListView inputlist = (CtrlListView)Utils.FindControl("clvInputDevices", CurrentPanel);
                        inputlist.LoadList();
                        break;
                    }
                case kw_tabs.phone:
                    {
                        CurrentPanel = FindPanel("pnlPhone", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.dialer_filter:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDialerMsgs;
                        break;
                    }
                case kw_tabs.data_transfer:
                    {
                        CurrentPanel = FindPanel("pnlServer", SubMain.Main_Form);
                        break;
                    }

                case kw_tabs.dialer_filter_pad:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDialpad;
                        break;
                    }
                case kw_tabs.device_timeout_warn:
                    {
                        CurrentPanel = SubMain.Main_Form.frmSecDevTimeoutWarn;
                        break;
                    }
                case kw_tabs.virtual_kbd_valid_msgs:
                    {
                        CurrentPanel = SubMain.Main_Form.frmJSInject;
                        break;
                    }
                case kw_tabs.inactivity_timeout_warn:
                    {
                        CurrentPanel = SubMain.Main_Form.frmTimeoutWarn;
                        break;
                    }
                case kw_tabs.dialog_settings:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDialogSettings;
                        break;
                    }
                // Four tab codes share one schedule panel.
                case kw_tabs.services_advanced:
                case kw_tabs.watchdog_service:
                case kw_tabs.system_inventory:
                case kw_tabs.wmiservice:
                    {
                        CurrentPanel = SubMain.Main_Form.frmServSched;
                        break;
                    }
                case kw_tabs.custom_app_launch:
                    {
                        CurrentPanel = SubMain.Main_Form.frmSrvrCmd;
                        break;
                    }
                case kw_tabs.user_interface:
                    {
                        CurrentPanel = SubMain.Main_Form.frmToolbar;
                        break;
                    }
                case kw_tabs.acl_main:
                    {
                        CurrentPanel = SubMain.Main_Form.frmAdvServer;
                        break;
                    }
                case kw_tabs.acl_msgs:
                    {
                        CurrentPanel = SubMain.Main_Form.frmACLView.frmACLMsgs;
                        break;
                    }
                case kw_tabs.virtual_keyboard:
                    {
                        CurrentPanel = SubMain.Main_Form.frmVirtKbd;
                        break;
                    }
                case kw_tabs.display_schedule:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDisplaySchedule;
                        break;
                    }
                case kw_tabs.click_once_cfg_tab:
                    {
                        CurrentPanel = SubMain.Main_Form.frmClickOnceConfig;
                        break;
                    }
                case kw_tabs.acl_msgs2:
                    {
                        CurrentPanel = SubMain.Main_Form.frmACLView.frmACLMsgs2;
                        break;
                    }

                // Unknown tab codes are allowed only when the caller supplies the control to fill.
                default:
                    {
                        if (ctrlToPopulate == null)
                            throw new KWConfigException(tab_location.ToString() + " is not a valid tab in KW_ConfigTools.Populate_Form_Data().");
                        break;
                    }
            }
            // A supplied control replaces the panel found above.
            if (ctrlToPopulate != null)
                CurrentPanel = ctrlToPopulate;


            // Only rows bound to a control are handled; tab_location is matched as text.
            rows = this.KwSettings.Select("tab_location = '" + tab_location + "' AND form_control <> ''");
            if (rows.GetLength(0) > 0)
            {
                for (i = 0; i < (rows.GetLength(0)); i++)
                {
                    if (Valid_Product(Convert.ToInt64(rows[i]["prod_type"], SubMain.NumberFormat)))
                    {
                        // Radio rows name a group; appending _<current value> selects one button,
                        // e.g. radMode with value 2 looks up radMode_2. The RadioButton case
                        // removes the suffix again.
                        if (rows[i]["control_type"].ToString() == "System.Windows.Forms.RadioButton")
                        {
                            rows[i]["form_control"] = rows[i]["form_control"].ToString() + '_' + rows[i]["current_value"].ToString();
                        }
                        ctrlType = rows[i]["control_type"].ToString();
                        // A ColorDialog is a component, not a child control, so it is looked up by
                        // reflection as a field or property of the panel.
                        if (ctrlType == typeof(ColorDialog).FullName)
                        {
                            myComp = GetPropOrFieldValue<ColorDialog>(rows[i]["form_control"].ToString(), CurrentPanel);
                        } else
                            myComp = Utils.FindControl(rows[i]["form_control"].ToString(), CurrentPanel);


                        // The found control is used only when its name equals the row's
                        // form_control ignoring case; rows whose control is missing are skipped.
                        if ((myComp is ColorDialog) || (myComp is Control && rows[i]["form_control"].ToString().ToLower() == ((Control)myComp).Name.ToLower()))
                        {
                            switch (ctrlType)
                            {
                                #region Normal Text
                                case "System.Windows.Forms.TextBox":
                                    {
                                        textbox = (TextBox)myComp;
                                        // An empty current value shows the default; Tag keeps the
                                        // shown text as the baseline compared on save.
                                        if (rows[i]["current_value"].ToString().Length == 0)
                                        {
                                            textbox.Tag = rows[i]["default_value"].ToString();
                                            textbox.Text = rows[i]["default_value"].ToString();
                                            break;
                                        }
                                        else
                                        {
                                            textbox.Tag = rows[i]["current_value"].ToString();
                                            textbox.Text = rows[i]["current_value"].ToString();
                                            break;
                                        }
                                    }
                                #endregion
                                #region Encrypted Text Color Function!
                                // Stored as Base64: the decoded bytes pass through
                                // LicenseServerLib.D and are read as UTF-8; any failure, including
                                // a null or non-Base64 value, shows the default instead.
                                case "System.Windows.Forms.TextBox_KWLSEnc":
                                    {
                                        textbox = (TextBox)myComp;
                                        string tmpStr;
                                        try
                                        {
                                            tmpStr = rows[i]["current_value"] as string;
                                            byte[] bytes = Convert.FromBase64String(tmpStr);
                                            LicenseServerLib.D(ref bytes);
                                            tmpStr = System.Text.Encoding.UTF8.GetString(bytes);
                                        } catch(Exception)
                                        {
                                            tmpStr = rows[i]["default_value"].ToString();
                                        }
                                        // Tag keeps the decoded text, so Save_Form_Data encodes
                                        // again only when the user changed it.
                                        textbox.Tag = tmpStr;
                                        textbox.Text = tmpStr;
                                        break;
                                    }
                                #endregion
                                #region Normal MaskedText
                                // Shows the current value with no fallback to the default.
                                case "System.Windows.Forms.MaskedTextBox":
                                    {
                                        ((MaskedTextBox)myComp).Text = rows[i]["current_value"].ToString();
                                        break;
                                    }
                                #endregion
                                #region CheckBox
                                case "System.Windows.Forms.CheckBox":
                                    {
                                        checkbox = (CheckBox)myComp;
                                        // Only 1 checks the box; any other number unchecks it, and
                                        // non-numeric text throws.
                                        if (int.Parse(rows[i]["current_value"].ToString()) == 1)
                                            checkbox.Checked = true;
                                        else
                                            checkbox.Checked = false;
                                        break;
                                    }
                                #endregion
                                #region CheckBox Inverse Function
                                case "System.Windows.Forms.CheckBox_Inv":
                                    {
                                        checkbox = (CheckBox)myComp;
                                        // Inverted mapping: 1 unchecks and any other number
                                        // checks.
                                        if (int.Parse(rows[i]["current_value"].ToString()) == 1)
                                            checkbox.Checked = false;
                                        else
                                            checkbox.Checked = true;
                                        break;
                                    }
                                #endregion
                                #region CheckBox only show when set function
                                case "System.Windows.Forms.CheckBox_ShowOnlyWhenSet":
                                    {
                                        checkbox = (CheckBox)myComp;
                                        checkbox.Checked = Convert.ToBoolean(int.Parse(rows[i]["current_value"].ToString()));
                                        // The box becomes visible when set and is never hidden
                                        // here, so an unset box keeps the visibility it already
                                        // had.
                                        checkbox.Visible |= checkbox.Checked;
                                        break;
                                    }
                                #endregion
                                #region Radio Button (new method as of version 4.1)
                                case "System.Windows.Forms.RadioButton":
                                    {
                                        radio = (RadioButton)myComp;
                                        // The button found through the suffixed name is checked;
                                        // the group's other buttons are not touched here.
                                        radio.Checked = true;
                                        //uber Hack - this needs to be changed at sometime.  For right now this will work.
                                        rows[i]["form_control"] = rows[i]["form_control"].ToString().Remove(rows[i]["form_control"].ToString().LastIndexOf('_'), rows[i]["form_control"].ToString().Length - rows[i]["form_control"].ToString().LastIndexOf('_'));
                                        break;
                                    }
                                #endregion
                                #region ComboBox
                                case "System.Windows.Forms.ComboBox":
                                    {
                                        combo = (ComboBox)myComp;
                                        // DropDownList uses the value as an index; DropDown uses
                                        // it as text; the Simple style is left unchanged.
                                        switch (combo.DropDownStyle)
                                        {
                                            case ComboBoxStyle.DropDownList: 
                                                combo.SelectedIndex = int.Parse(rows[i]["current_value"].ToString());
                                            break;
                                            case ComboBoxStyle.DropDown: 
                                                combo.Text = rows[i]["current_value"].ToString(); 
                                            break;
                                        }
                                        break;
                                    }
                                #endregion
                                case "System.Windows.Forms.ComboBox_ByVal":
                                case "System.Windows.Forms.ComboBox_ByVal_DefBack":
                                    {
                                        combo = (ComboBox)myComp;
                                        switch(combo.DropDownStyle)
                                        {
                                            case ComboBoxStyle.DropDownList:
                                                // Selects by SelectedValue; when the value is not in
                                                // the list SelectedValue stays null, and the DefBack
                                                // variant then tries the default.
                                                combo.SelectedValue = rows[i]["current_value"];
                                                if (ctrlType == "System.Windows.Forms.ComboBox_ByVal_DefBack"
                                                    && combo.SelectedValue == null)
                                                    combo.SelectedValue = rows[i]["default_value"];
                                            break;
                                            case ComboBoxStyle.DropDown:
                                                combo.Text = rows[i]["current_value"].ToString();
                                            break;
                                        }
                                        break;
                                    }
                                case "System.Windows.Forms.NumericUpDown":
                                    {
                                        numcntl = (NumericUpDown)myComp;
                                        // The control's range is widened only as far as the row's
                                        // bounds allow, e.g. control Maximum 100, row max_value
                                        // 500 and value 300 set Maximum to 500 before Value is
                                        // assigned; missing bounds leave int.MaxValue and
                                        // int.MinValue as the limits.
                                        int val = int.Parse(rows[i]["current_value"].ToString());
                                        int maxVal = int.MaxValue;
                                        int minVal = int.MinValue;
                                        if (rows[i]["max_value"] != null && rows[i]["max_value"] != DBNull.Value)
                                            maxVal = Convert.ToInt32(rows[i]["max_value"]);
                                        if (rows[i]["min_value"] != null && rows[i]["min_value"] != DBNull.Value)
                                            minVal = Convert.ToInt32(rows[i]["min_value"]);
                                        if(val > Convert.ToInt32(numcntl.Maximum) && numcntl.Maximum < maxVal)
                                            numcntl.Maximum = maxVal;
                                        if(val < Convert.ToInt32(numcntl.Minimum) && numcntl.Minimum > minVal)
                                            numcntl.Minimum = minVal;
                                        // A value beyond even the widened range makes this
                                        // assignment throw ArgumentOutOfRangeException.
                                        numcntl.Value = val;
                                        numcntl.Text = numcntl.Value.ToString();
                                        break;
                                    }
                                case "System.Windows.Forms.Label":
                                    {
                                        lbl = (Label)myComp;
                                        lbl.Text = rows[i]["current_value"].ToString();
                                        break;
                                    }
                                case "KW_ConfigTools.KWKbdHook":
                                    {
                                        // The keyboard hook control keeps one flag per registry
                                        // value name; 1 sets it, any other number clears it.
                                        if (int.Parse(rows[i]["current_value"].ToString()) == 1)
                                            ((KWKbdHook)myComp)[rows[i]["registry_value_name"].ToString()] = true;
                                        else
                                            ((KWKbdHook)myComp)[rows[i]["registry_value_name"].ToString()] = false;
                                        break;
                                    }
                                case "KW_ConfigTools.KWKbdHook_Inv":
                                    {
                                        // Inverted: 0 sets the flag.
                                        if (int.Parse(rows[i]["current_value"].ToString()) == 0)
                                            ((KWKbdHook)myComp)[rows[i]["registry_value_name"].ToString()] = true;
                                        else
                                            ((KWKbdHook)myComp)[rows[i]["registry_value_name"].ToString()] = false;
                                        break;
                                    }
                                // Each CtrlSecDevice property has its own row, and the
                                // control_type suffix names which property the row fills.
                                case "KW_ConfigTools.CtrlSecDevice_Enabled":
                                    if (int.Parse(rows[i]["current_value"].ToString()) == 1)
                                        ((CtrlSecDevice)myComp).DeviceEnabled = true;
                                    else
                                        ((CtrlSecDevice)myComp).DeviceEnabled = false;
                                    break;
                                case "KW_ConfigTools.CtrlSecDevice_Name":
                                    ((CtrlSecDevice)myComp).DeviceName = rows[i]["current_value"].ToString();
                                    break;
                                case "KW_ConfigTools.CtrlSecDevice_Port":
                                    ((CtrlSecDevice)myComp).COMPort = int.Parse(rows[i]["current_value"].ToString());
                                    break;
                                case "KW_ConfigTools.CtrlSecDevice_Type":
                                    ((CtrlSecDevice)myComp).DeviceID = int.Parse(rows[i]["current_value"].ToString());
                                    break;
                                case "KW_ConfigTools.CtrlSecDevice_Sensitivity":
                                    ((CtrlSecDevice)myComp).DeviceSensitivity = int.Parse(rows[i]["current_value"].ToString());
                                    break;
                                case "KW_ConfigTools.CtrlSecDevice_DeviceSubType":
                                    ((CtrlSecDevice)myComp).DeviceSubType = int.Parse(rows[i]["current_value"].ToString());
                                    break;
                                // The whole bit field is stored as one long.
                                case "System.BitFieldCheckGroup":
                                    ((BitFieldCheckGroup)myComp).BitFieldValue = long.Parse(rows[i]["current_value"].ToString());
                                    break;
                                // Only the hour changes; the picker's date, minute and second are
                                // kept, so an hour outside 0 to 23 makes the DateTime constructor
                                // throw.
                                case "System.Windows.Forms.DateTimePicker.H24":
                                    {
                                        var dt = ((DateTimePicker)myComp).Value;
                                        int setVal = Convert.ToInt32(rows[i]["current_value"]);
                                        dt = new DateTime(dt.Year, dt.Month, dt.Day, setVal, dt.Minute, dt.Second);
                                        ((DateTimePicker)myComp).Value = dt;
                                        break;
                                    }
                                // Minute counterpart of the H24 case.
                                case "System.Windows.Forms.DateTimePicker.M24":
                                    {
                                        var dt = ((DateTimePicker)myComp).Value;
                                        int setVal = Convert.ToInt32(rows[i]["current_value"]);
                                        dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, setVal, dt.Second);
                                        ((DateTimePicker)myComp).Value = dt;
                                        break;
                                    }
                                case "System.Windows.Forms.TrackBar":
                                    {
                                        ((TrackBar)myComp).Value = int.Parse(rows[i]["current_value"].ToString());
                                    }
                                    break;
                                case "System.Windows.Forms.ColorDialog":
                                    {
                                        // Stored as a Win32 colour integer and converted with
                                        // ColorTranslator.FromWin32.
                                        var intColor = Convert.ToInt32(rows[i]["current_value"]);
                                        var dlg = myComp as ColorDialog;
                                        dlg.Color = ColorTranslator.FromWin32(intColor);
                                        break;
                                    }
                                // Unknown control_type text stops population with an exception
                                // naming the type.
                                default:
                                    {
                                        throw new KWConfigException(ctrlType + " is not a valid control type in KW_ConfigTools.Populate_Form_Data().");
                                    }
                            }
                        }
                    }
                }
            }
            is_populating = false;
        }

		internal void Reset_Settings_Table()
		{
			//clear database
			this.KwSettings.AcceptChanges();
			// Licensing, config prefs and XML save rows keep their values across a reset; every
			// other row returns to its default, after the AcceptChanges above has committed any
			// pending edits.
			DataRow[] rows = this.KwSettings.Select("tab_location <> '" + ((ushort)kw_tabs.licensing) + "' AND " +
														 "tab_location <> '" + ((ushort)kw_tabs.config_prefs) + "' AND " +
														 "tab_location <> '" + ((ushort)kw_tabs.xml_save) + "'");
			for (int i = 0; i < rows.Length; ++i)
			{
				rows[i]["current_value"] = rows[i]["default_value"];
			}

			// List-style settings are removed from the table: first the ACL entries, then each
			// Generic_Lists view clears its own rows through the interface it is reached by.
			this.Clear_ACL_Entries();
			// A local variable is needed because Clear_From_Table takes the table by ref.
			Settings_Table_Functions myTable = this;
			I_Attract_Screens oAS = new Generic_Lists();
			oAS.Clear_From_Table(ref myTable);
			oAS = null;
			I_Custom_Timeouts oCT = new Generic_Lists();
			oCT.Clear_From_Table(ref myTable);
			oCT = null;
			I_Dialog_Blocking dlgBlock = new Generic_Lists();
			dlgBlock.Clear_From_Table(ref myTable);
			dlgBlock = null;
            I_Secondary_Monitors secMon = new Generic_Lists();
            secMon.Clear_From_Table(ref myTable);
            secMon = null;
            I_Phone_Numbers phoneNum = new Generic_Lists();
            phoneNum.Clear_From_Table(ref myTable);
            phoneNum = null;
            I_Device_Monitoring dm = new Generic_Lists();
            dm.Clear_From_Table(ref myTable);
            dm = null;
            I_Input_Devices inpDevs = new Generic_Lists();
            inpDevs.Clear_From_Table(ref myTable);
            inpDevs = null;
            I_Session_End_Devices sessDevs = new Generic_Lists();
            sessDevs.Clear_From_Table(ref myTable);
            sessDevs = null;
            
            // The default dialog blocking list is reloaded from the embedded resource, so a reset
            // ends with the default list rather than an empty one, unless the resource fails to
            // load.
            LoadDefaultDialogBlockingList();
			// Designer rows are removed through GuiSwapInfo.
			SubMain.GuiSwapInfo.ClearFromTable();
            myTable = null;
			
            // Commits the defaults as the new baseline.
            KwSettings.AcceptChanges();

	        // A reset counts as clean, shows no file in the title and cancels any pending Designer
	        // removal.
	        SubMain.Dirty_Config = false;
	        SubMain.titlebartext(false,string.Empty);
	        SubMain.RemoveDesignerOnSave = false;
		}

        /// <summary>
        /// Saves the form data into the settings datatable.  Also validates form data.
        /// </summary>
        /// <param name="tab_location">ushort : tab that settings are on</param>
        internal string Save_Form_Data(ushort tab_location, Control ctrlToSave = null)
        {
            // Changes tracks the current row; Dirty becomes true once any row or list view
            // changed.
            bool Changes = false;
            bool Dirty = false;
            DataRow[] rows;
            Component myComp=null;
            Control CurrentPanel=null;
            CheckBox checkbox;
            TextBox textbox;
            RadioButton radio;
            ComboBox combo;
            NumericUpDown numcntl;
            Label lbl; 
            CtrlListView SecDevList= null;
            CtrlListView InputDevList = null;
            string failed_settings = string.Empty;
            string ctrlType = string.Empty;
            int j;
            string tempEncString;
            long tempVal;
            // Same tab-to-container mapping as Populate_Form_Data; the two switches must name the
            // same container for each tab.
            switch ((kw_tabs)tab_location)
            {
                case kw_tabs.display_info:
                    {
                        CurrentPanel = FindPanel("pnlGeneral", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.browser:
                    {
                        CurrentPanel = FindPanel("pnlBrowser", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.licensing:
                    {
                        CurrentPanel = SubMain.Main_Form.frmLicense;
                        break;
                    }
                case kw_tabs.popup_settings:
                    {
                        CurrentPanel = SubMain.Main_Form.frmPopup_Settings;
                        break;
                    }
                case kw_tabs.config_prefs:
                    {
                        CurrentPanel = SubMain.Main_Form.frmConfig_Prefs;
                        break;
                    }
                case kw_tabs.error_handling:
                    {
                        CurrentPanel = SubMain.Main_Form.frmErrors;
                        break;
                    }
                case kw_tabs.external_apps:
                    {
                        CurrentPanel = SubMain.Main_Form.frmExtApps;
                        break;
                    }
                case kw_tabs.button_functions:
                    {
                        CurrentPanel = FindPanel("pnlKey_Print", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.attract_inactivity:
                    {
                        CurrentPanel = FindPanel("pnlAttract", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.security:
                    {
                        CurrentPanel = FindPanel("pnlSecurity", SubMain.Main_Form);
                        SecDevList = (CtrlListView)Utils.FindControl("clvDialogBlocking", CurrentPanel);
                        // Dirty list views are saved into the table before the rows are read.
                        if ( SecDevList.IsDirty ) {
                            Dirty = true;
                            SecDevList.SaveList();
                        }
                        break;
                    }
                case kw_tabs.advanced_security:
                    {
                        CurrentPanel = SubMain.Main_Form.frmTLSessionUI;
                        break;
                    }
                case kw_tabs.external_devices:
                    {
                        CurrentPanel = FindPanel("pnlDevices", SubMain.Main_Form);
                        InputDevList = (CtrlListView)Utils.FindControl("clvInputDevices", CurrentPanel);
                        if ( InputDevList.IsDirty ) {
                            Dirty = true;
                            InputDevList.SaveList();
                        }
                        break;
                    }
                case kw_tabs.phone:
                    {
                        CurrentPanel = FindPanel("pnlPhone", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.dialer_filter:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDialerMsgs;
                        break;
                    }
                case kw_tabs.data_transfer:
                    {
                        CurrentPanel = FindPanel("pnlServer", SubMain.Main_Form);
                        break;
                    }
                case kw_tabs.dialer_filter_pad:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDialpad;
                        break;
                    }
                case kw_tabs.device_timeout_warn:
                    {
                        CurrentPanel = SubMain.Main_Form.frmSecDevTimeoutWarn;
                        break;
                    }
                case kw_tabs.virtual_kbd_valid_msgs:
                    {
                        CurrentPanel = SubMain.Main_Form.frmJSInject;
                        break;
                    }
                case kw_tabs.inactivity_timeout_warn:
                    {
                        CurrentPanel = SubMain.Main_Form.frmTimeoutWarn;
                        break;
                    }
                case kw_tabs.dialog_settings:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDialogSettings;
                        break;
                    }
                case kw_tabs.watchdog_service:
                case kw_tabs.system_inventory:
                case kw_tabs.services_advanced:
                case kw_tabs.wmiservice:
                    {
                        CurrentPanel = SubMain.Main_Form.frmServSched;
                        break;
                    }
                case kw_tabs.custom_app_launch:
                    {
                        CurrentPanel = SubMain.Main_Form.frmSrvrCmd;
                        break;
                    }
                case kw_tabs.user_interface:
                    {
                        CurrentPanel = SubMain.Main_Form.frmToolbar;
                        break;
                    }
                case kw_tabs.acl_main:
                    {
                        CurrentPanel = SubMain.Main_Form.frmAdvServer;
                        break;
                    }
                case kw_tabs.acl_msgs:
                    {
                        CurrentPanel = SubMain.Main_Form.frmACLView.frmACLMsgs;
                        break;
                    }
                case kw_tabs.virtual_keyboard:
                    {
                        CurrentPanel = SubMain.Main_Form.frmVirtKbd;
                        break;
                    }
                case kw_tabs.display_schedule:
                    {
                        CurrentPanel = SubMain.Main_Form.frmDisplaySchedule;
                        break;
                    }
                case kw_tabs.click_once_cfg_tab:
                    {
                        CurrentPanel = SubMain.Main_Form.frmClickOnceConfig;
                        break;
                    }
                case kw_tabs.acl_msgs2:
                    {
                        CurrentPanel = SubMain.Main_Form.frmACLView.frmACLMsgs2;
                        break;
                    }

                default:
                    {
                        if (ctrlToSave == null)
                            throw new KWConfigException(tab_location.ToString() + " is not a valid tab in KW_ConfigTools.Save_Form_Data().");
                        break;
                    }
            }
            if (ctrlToSave != null)
                CurrentPanel = ctrlToSave;

            // Form validation runs first because it can change hidden labels, such as the new
            // passcode hash, which the row loop below then copies into the table.
            failed_settings = Validate_Form_Settings(tab_location, CurrentPanel);
            rows = this.KwSettings.Select("tab_location = '" + tab_location + "' AND form_control <> ''");
            if (rows.GetLength(0) > 0)
            {
                for (int i = 0; i < (rows.GetLength(0)); i++)
                {
                    Changes = false;
                    if (Valid_Product(Convert.ToInt64(rows[i]["prod_type"], SubMain.NumberFormat)))
                    {
                        myComp = null;
                        ctrlType = rows[i]["control_type"].ToString();
                        // Radio groups are probed suffix by suffix from min_value to max_value
                        // until a checked button is found, e.g. min 0 and max 2 with radMode_1
                        // checked stops with form_control radMode_1.
                        if (ctrlType == "System.Windows.Forms.RadioButton")
                        {
                            for (j = int.Parse(rows[i]["min_value"].ToString()); j <= int.Parse(rows[i]["max_value"].ToString()); j++)
                            {
                                rows[i]["form_control"] = rows[i]["form_control"].ToString() + '_' + j.ToString();
                                myComp = Utils.FindControl(rows[i]["form_control"].ToString(), CurrentPanel);
                                radio = (RadioButton)myComp;
                                if (radio.Checked)
                                {
                                    break;
                                }
                                //uber Hack - this needs to be changed at sometime.  For right now this will work.
                                rows[i]["form_control"] = rows[i]["form_control"].ToString().Remove(rows[i]["form_control"].ToString().LastIndexOf('_'), rows[i]["form_control"].ToString().Length - rows[i]["form_control"].ToString().LastIndexOf('_'));
                            }
                        } else
                        if (ctrlType == typeof(ColorDialog).FullName)
                        {
                            myComp = GetPropOrFieldValue<ColorDialog>(rows[i]["form_control"].ToString(), CurrentPanel);
                        }
                        else
                            myComp = Utils.FindControl(rows[i]["form_control"].ToString(), CurrentPanel);
                        // A missing control leaves the row as it was.
                        if (myComp != null)
                        {
                            // If no radio button was checked, the loop has removed the last
                            // suffix, so the group name no longer matches the last button found
                            // and the row is skipped.
                            if ((myComp is ColorDialog) || (myComp is Control && rows[i]["form_control"].ToString().ToLower() == ((Control)myComp).Name.ToLower()))
                            {
                                switch (ctrlType)
                                {
                                    #region Normal Text
                                    case "System.Windows.Forms.TextBox":
                                        {
                                            textbox = (TextBox)myComp;
                                            // Any difference from the stored text counts as a
                                            // change; the new text is stored either way.
                                            if (textbox.Text != rows[i]["current_value"].ToString())
                                                Changes = true;
                                            rows[i]["current_value"] = textbox.Text;
                                            break;
                                        }
                                        #endregion
                                    #region Special Encrypted Function!
                                    case "System.Windows.Forms.TextBox_KWLSEnc":
                                        {
                                            textbox = (TextBox)myComp;
                                            // Compared with the decoded text Populate_Form_Data
                                            // put in Tag; only changed text is encoded (UTF-8,
                                            // LicenseServerLib.E, Base64), so an untouched value
                                            // keeps its stored form.
                                            if (textbox.Text != (textbox.Tag as string))
                                            {
                                                Changes = true;
                                                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(textbox.Text);
                                                LicenseServerLib.E(ref bytes);
                                                tempEncString = Convert.ToBase64String(bytes);
                                                rows[i]["current_value"] = tempEncString;
                                            }
                                            break;
                                        }
                                    #endregion
                                    #region Normal MaskedText
                                    case "System.Windows.Forms.MaskedTextBox":
                                        {
                                            if (((MaskedTextBox)myComp).Text != rows[i]["current_value"].ToString())
                                                Changes = true;
                                            rows[i]["current_value"] = ((MaskedTextBox)myComp).Text;
                                            break;
                                        }
                                        #endregion
                                    #region CheckBox
                                    case "System.Windows.Forms.CheckBox":
                                        {
                                            checkbox = (CheckBox)myComp;
                                            // Checked stores 1, unchecked 0; a change is flagged
                                            // only when the stored number differs.
                                            if (checkbox.Checked == true)
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 1)
                                                    Changes = true;
                                                rows[i]["current_value"] = 1;
                                            }
                                            else
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 0)
                                                    Changes = true;
                                                rows[i]["current_value"] = 0;
                                            }
                                            break;
                                        }
                                        #endregion
                                    #region CheckBox Inverse Function
                                    case "System.Windows.Forms.CheckBox_Inv":
                                        {
                                            checkbox = (CheckBox)myComp;
                                            // Inverted: checked stores 0, unchecked 1.
                                            if (checkbox.Checked == true)
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 0)
                                                    Changes = true;
                                                rows[i]["current_value"] = 0;
                                            }
                                            else
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 1)
                                                    Changes = true;
                                                rows[i]["current_value"] = 1;
                                            }
                                            break;
                                        }
                                        #endregion
                                    #region CheckBox only show when set function
                                    case "System.Windows.Forms.CheckBox_ShowOnlyWhenSet":
                                        {
                                            checkbox = (CheckBox)myComp;
                                            if ( checkbox.Checked != Convert.ToBoolean(int.Parse(rows[i]["current_value"].ToString())) )
                                                Changes = true;
                                            // Stores 1 or 0 from Checked.
                                            rows[i]["current_value"] = Convert.ToInt32(checkbox.Checked);
                                            break;
                                        }
                                        #endregion
                                    #region Radio Button (new method as of version 4.1)
                                    case "System.Windows.Forms.RadioButton":
                                        {
                                            // The stored value is the number after the last
                                            // underscore, e.g. radMode_1 stores 1; the suffix is
                                            // then removed again.
                                            tempVal = long.Parse((rows[i]["form_control"].ToString().Substring(rows[i]["form_control"].ToString().LastIndexOf('_') + 1)));
                                            if (long.Parse(rows[i]["current_value"].ToString()) != tempVal)
                                                Changes = true;
                                            rows[i]["current_value"] = tempVal;
                                            //uber Hack - this needs to be changed at sometime.  For right now this will work.
                                            rows[i]["form_control"] = rows[i]["form_control"].ToString().Remove(rows[i]["form_control"].ToString().LastIndexOf('_'), rows[i]["form_control"].ToString().Length - rows[i]["form_control"].ToString().LastIndexOf('_'));
                                            break;
                                        }
                                        #endregion
                                    #region ComboBox
                                    case "System.Windows.Forms.ComboBox":
                                        {
                                            combo = (ComboBox)myComp;
                                            switch (combo.DropDownStyle)
                                            {
                                                case ComboBoxStyle.DropDownList: 
                                                    // DropDownList stores the selected index; DropDown
                                                    // stores the typed text.
                                                    if (int.Parse(rows[i]["current_value"].ToString()) != combo.SelectedIndex)
                                                        Changes = true;
                                                    rows[i]["current_value"] = combo.SelectedIndex;
                                                break;
                                                case ComboBoxStyle.DropDown:
                                                    if (rows[i]["current_value"].ToString() != combo.Text)
                                                        Changes = true;
                                                    rows[i]["current_value"] = combo.Text;
                                                break;
                                            }
                                            break;
                                        }
                                        #endregion
                                    case "System.Windows.Forms.ComboBox_ByVal":
                                    case "System.Windows.Forms.ComboBox_ByVal_DefBack":
                                        {
                                            combo = (ComboBox)myComp;
                                            switch(combo.DropDownStyle)
                                            {
                                                case ComboBoxStyle.DropDownList:
                                                    // By-value lists compare and store SelectedValue, so
                                                    // a selection is needed for ToString to succeed.
                                                    if (rows[i]["current_value"].ToString() != combo.SelectedValue.ToString())
                                                        Changes = true;
                                                    rows[i]["current_value"] = combo.SelectedValue;
                                                break;
                                                case ComboBoxStyle.DropDown:
                                                    if (rows[i]["current_value"].ToString() != combo.Text)
                                                        Changes = true;
                                                    rows[i]["current_value"] = combo.Text;
                                                break;
                                            }
                                            break;
                                        }
                                    #region NumericUpDown
                                    case "System.Windows.Forms.NumericUpDown":
                                        {
                                            numcntl = (NumericUpDown)myComp;
                                            int num;

                                            num = int.Parse(rows[i]["current_value"].ToString());
                                            decimal dec = numcntl.Value;
                                            // Compares the stored integer with the decimal Value;
                                            // the decimal itself is stored.
                                            if (num != dec)
                                                Changes = true;
                                            rows[i]["current_value"] = numcntl.Value;
                                            break;
                                        }
                                        #endregion
                                    #region Label (special named label!)
                                    case "System.Windows.Forms.Label":
                                        {
                                            // Labels hold values set by code, such as the hidden
                                            // passcode hashes written by Validate_Form_Settings.
                                            lbl = (Label)myComp;
                                            if (rows[i]["current_value"].ToString() != lbl.Text)
                                                Changes = true;
                                            rows[i]["current_value"] = lbl.Text;
                                            break;
                                        }
                                        #endregion
                                    case "KW_ConfigTools.KWKbdHook":
                                        {
                                            // The hook flag for this value name stores 1 when set.
                                            if (((KWKbdHook)myComp)[rows[i]["registry_value_name"].ToString()])
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 1)
                                                    Changes = true;
                                                rows[i]["current_value"] = 1;
                                            }
                                            else
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 0)
                                                    Changes = true;
                                                rows[i]["current_value"] = 0;
                                            }
                                        }
                                        break;
                                    case "KW_ConfigTools.KWKbdHook_Inv":
                                        {
                                            // Inverted: an unset flag stores 1.
                                            if (!((KWKbdHook)myComp)[rows[i]["registry_value_name"].ToString()])
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 1)
                                                    Changes = true;
                                                rows[i]["current_value"] = 1;
                                            }
                                            else
                                            {
                                                if (int.Parse(rows[i]["current_value"].ToString()) != 0)
                                                    Changes = true;
                                                rows[i]["current_value"] = 0;
                                            }
                                        }
                                        break;
                                    case "KW_ConfigTools.CtrlSecDevice_Enabled":
                                        if (((CtrlSecDevice)myComp).DeviceEnabled)
                                        {
                                            if (int.Parse(rows[i]["current_value"].ToString()) != 1)
                                                Changes = true;
                                            rows[i]["current_value"] = 1;
                                        }
                                        else
                                        {
                                            if (int.Parse(rows[i]["current_value"].ToString()) != 0)
                                                Changes = true;
                                            rows[i]["current_value"] = 0;
                                        }
                                        break;
                                    case "KW_ConfigTools.CtrlSecDevice_Name":
                                        if (rows[i]["current_value"].ToString() != ((CtrlSecDevice)myComp).DeviceName)
                                            Changes = true;
                                        rows[i]["current_value"] = ((CtrlSecDevice)myComp).DeviceName;
                                        break;
                                    case "KW_ConfigTools.CtrlSecDevice_Port":
                                        // The port is compared and stored as text.
                                        if (rows[i]["current_value"].ToString() != ((CtrlSecDevice)myComp).COMPort.ToString())
                                            Changes = true;
                                        rows[i]["current_value"] = ((CtrlSecDevice)myComp).COMPort.ToString();
                                        break;
                                    case "KW_ConfigTools.CtrlSecDevice_Type":
                                        if (int.Parse(rows[i]["current_value"].ToString()) != ((CtrlSecDevice)myComp).DeviceID)
                                            Changes = true;
                                        rows[i]["current_value"] = ((CtrlSecDevice)myComp).DeviceID;
                                        break;
                                    case "KW_ConfigTools.CtrlSecDevice_Sensitivity":
                                        if (int.Parse(rows[i]["current_value"].ToString()) != ((CtrlSecDevice)myComp).DeviceSensitivity)
                                            Changes = true;
                                        rows[i]["current_value"] = ((CtrlSecDevice)myComp).DeviceSensitivity;
                                        break;
                                    case "KW_ConfigTools.CtrlSecDevice_DeviceSubType":
                                        if (int.Parse(rows[i]["current_value"].ToString()) != ((CtrlSecDevice)myComp).DeviceSubType)
                                            Changes = true;
                                        rows[i]["current_value"] = ((CtrlSecDevice)myComp).DeviceSubType;
                                        break;
                                    case "System.BitFieldCheckGroup":
                                        if (long.Parse(rows[i]["current_value"].ToString()) != ((BitFieldCheckGroup)myComp).BitFieldValue)
                                            Changes = true;
                                        rows[i]["current_value"] = ((BitFieldCheckGroup)myComp).BitFieldValue;
                                        break;
                                    case "System.Windows.Forms.DateTimePicker.H24":
                                        // Only the picker's hour is stored; the M24 case below
                                        // stores the minute.
                                        var dtPic = ((DateTimePicker)myComp).Value;
                                        var iSetValH = Convert.ToInt32(rows[i]["current_value"]);
                                        if (iSetValH != dtPic.Hour) Changes = true;
                                        rows[i]["current_value"] = dtPic.Hour;
                                        break;
                                    case "System.Windows.Forms.DateTimePicker.M24":
                                        dtPic = ((DateTimePicker)myComp).Value;
                                        var iSetValM = Convert.ToInt32(rows[i]["current_value"]);
                                        if (iSetValM != dtPic.Minute) Changes = true;
                                        rows[i]["current_value"] = dtPic.Minute;
                                        break;
                                    case "System.Windows.Forms.TrackBar":
                                        {
                                            if (int.Parse(rows[i]["current_value"].ToString()) != ((TrackBar)myComp).Value)
                                                Changes = true;
                                            rows[i]["current_value"] = ((TrackBar)myComp).Value;
                                        }
                                        break;
                                    case "System.Windows.Forms.ColorDialog":
                                        {
                                            // The colour is stored as a Win32 integer, the same
                                            // form Populate_Form_Data reads.
                                            var intColor = ColorTranslator.ToWin32((myComp as ColorDialog).Color);
                                            if (intColor != Convert.ToInt32(rows[i]["current_value"]))
                                                Changes = true;
                                            rows[i]["current_value"] = intColor;
                                            break;
                                        }
                                    // Unknown control types abort the save with an exception.
                                    default:
                                        {
                                            throw new KWConfigException(ctrlType + " is not a valid control type in KW_ConfigTools.Save_Form_Data().");
                                        }
                                }
                            }
                        }
                        if (Changes)
                            Dirty = true;

                        // A changed row under a key path starting with Service requests a service
                        // restart on the next registry save.
                        if (rows[i]["registry_key_path"].ToString().StartsWith("Service"))
                            if (Changes)
                                SubMain.RestartService = true;
                    }
                }
            }

            // Table rules for this tab run after the copy, so they see the new values.
            failed_settings += Validate_Settings_Table(tab_location);
            // All or nothing: with no failures every pending change is committed; any failure
            // rejects every pending change in the table since the last AcceptChanges, not only
            // this tab's.
            if (failed_settings.Length == 0)
            {
                this.KwSettings.AcceptChanges();
                // These three tabs are saved on their own and do not mark the main configuration
                // dirty.
                if (tab_location == (ushort)kw_tabs.config_prefs ||
                   tab_location == (ushort)kw_tabs.xml_save ||
                   tab_location == (ushort)kw_tabs.licensing)
                {
                    Dirty = false;
                }
                // List view dirty flags are cleared only after a successful commit.
                if (tab_location == (ushort)kw_tabs.security && SecDevList != null)
                    SecDevList.IsDirty = false;
                if (tab_location == (ushort)kw_tabs.external_devices && InputDevList != null)
                    InputDevList.IsDirty = false;
                if (Dirty)
	                SubMain.Dirty_Config = true;
            }
            else
                this.KwSettings.RejectChanges();
            // Empty text means the tab was stored; otherwise each failure is a line starting with
            // a line break.
            return failed_settings;
        }

		/// <summary>
		/// Returns the panel that has the specified name from the specified control.
		/// </summary>
		/// <param name="PanelName">string : name of panel to search for</param>
		/// <param name="CurrentControl">Control : control to search through</param>
        internal Control FindPanel(string PanelName, Control CurrentControl, bool use_tags)
		{
            // An empty name returns null without searching.
            if (PanelName.Length == 0)
                return null;

			// Only direct children are searched, not nested controls; the first match wins.
			foreach (Control panel in CurrentControl.Controls)
			{
                if (!use_tags)
                {
                    if (panel.Name == PanelName)
                        return panel;
                }
                else
                {
                    // Tag mode compares the Tag's string form and skips children without a Tag.
                    if (use_tags && panel.Tag != null && panel.Tag.ToString() == PanelName)
                        return panel;
                }
			}
			return null;
		}

        /// <summary>
        /// Name-based search used by the form data methods.
        /// </summary>
        private Control FindPanel(string PanelName, Control CurrentControl)
        {
            return FindPanel(PanelName, CurrentControl, false);
        }

        /// <summary>
        /// Reads a field or property of exactly type T named name from owner, public or not;
        /// returns null when nothing matches.
        /// </summary>
        private T GetPropOrFieldValue<T>(string name, object owner) where T : class
        {
            var t = owner.GetType();

            // name is passed as the filter criteria and compared case-sensitively in the lambda.
            var membs = t.FindMembers(
                MemberTypes.Field | MemberTypes.Property,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                (mi, objs) => {
                    if (mi.Name != objs as string) return false;

                    if (mi.MemberType == MemberTypes.Field) {
                        var fi = mi as FieldInfo;
                        return fi.FieldType == typeof(T);
                    }
                    if (mi.MemberType == MemberTypes.Property) {
                        var pi = mi as PropertyInfo;

                        // Write-only and indexed properties are rejected, since they cannot be
                        // read without arguments.
                        if ( ! pi.CanRead ) return false;
                        if (pi.GetIndexParameters() != null &&
                            pi.GetIndexParameters().Length > 0
                            ) return false;

                        return pi.PropertyType == typeof(T);
                    }
                    return false;
                },
                name
                );

            if (membs == null || membs.Length == 0) return null;

            // A single match is read directly.
            if (membs.Length == 1) {
                if (membs[0].MemberType == MemberTypes.Field)
                    return (membs[0] as FieldInfo).GetValue(owner) as T;
                else if (membs[0].MemberType == MemberTypes.Property)
                    return (membs[0] as PropertyInfo).GetValue(owner, null) as T;
            }

            // With several matches a property with a public getter is preferred, then a public
            // field, then any field.
            MemberInfo mo = membs.FirstOrDefault(mi => mi.MemberType == MemberTypes.Property &&
                                                       (mi as PropertyInfo).GetGetMethod() != null);
            if (mo != null) return (mo as PropertyInfo).GetValue(owner, null) as T;

            mo = membs.FirstOrDefault(mi => mi.MemberType == MemberTypes.Field && (mi as FieldInfo).IsPublic);
            if (mo != null) return (mo as FieldInfo).GetValue(owner) as T;

            mo = membs.FirstOrDefault(mi => mi.MemberType == MemberTypes.Field);
            if (mo != null) return (mo as FieldInfo).GetValue(owner) as T;

            return null;

        }

        /// <summary>
        /// Checks to see if the value passed in is valid based on the current DormeRo Product level.
        /// </summary>
        /// <param name="Setting_Level">long : current product level</param>
        /// <returns>bool : true if the setting IS valid for the current product level otherwise false</returns>
        private	bool Valid_Product(long Setting_Level)
		{
			// The mask is 4, so only that bit of the row's prod_type matters, e.g. 6 (binary 110)
			// is valid and 3 (binary 011) is not.
			long Level_Mask = (1 * 4);
			Level_Mask = Setting_Level & Level_Mask;
			if (Level_Mask != 0) 
				return true;	
			else 
				return false;
		}

        /// <summary>
        /// Validation function, strictly for specific form controls.
        /// </summary>
        /// <returns>string : failed settings</returns>
        private	string Validate_Form_Settings(ushort tab_location, Control TabCtrl)
        {
            TextBox textbox;
            CheckBox checkbox;
            Label label;
			string failed_settings = string.Empty;
			string pass1;
			string pass2;
			string pass3;
			string pass4;
			string pass5;
			int cryptPW;
			string cryptedpw;
			string newhashedpw;
			bool is_admin_edit;

            // General tab: a new passcode is accepted only after the current one is verified
            // against the values held in two hidden labels.
            if ( tab_location == (ushort)kw_tabs.display_info ) //General
			{
				// pass1 is the newer hashed value and pass2 the older form; pass3 to pass5 are the
				// current, new and confirm entries.
				pass1 = (Utils.FindControl("lblHidden_Passcode2", TabCtrl) as Label).Text;
				pass2 = (Utils.FindControl("lblHidden_Passcode", TabCtrl) as Label).Text;
				pass3 = (Utils.FindControl("txtCurrent_Passcode", TabCtrl) as TextBox).Text;
				pass4 = (Utils.FindControl("txtNew_Passcode", TabCtrl) as TextBox).Text;
				pass5 = (Utils.FindControl("txtConfirm_Passcode", TabCtrl) as TextBox).Text;
				
				// Nothing is checked when no new passcode was typed.
				if (pass4.Length > 0)
				{
					// New and confirm entries are compared with case.
					if(String.Compare(pass4, pass5, false) != 0)
					{
						failed_settings = failed_settings + "\r\nNew Passcode does not match Confirm Passcode.";
					}
					else
					{
						cryptPW = 0;
						// The old scheme applies when no newer hash is stored and the current
						// entry is numeric: the number goes through passcode.crypt_passcode and is
						// compared with pass2; otherwise the entry is hashed and compared with
						// pass1.
						is_admin_edit = pass1.Length == 0 && int.TryParse(pass3, out cryptPW);
						if(is_admin_edit)
						{
							cryptedpw = passcode.crypt_passcode(cryptPW).ToString();
						}
						else
						{
							cryptedpw = passcode.HashPassword(pass3);
						}
						// Empty hidden labels fall back to the class's default passcode values.
						if (pass2.Length < 1) pass2 = DefaultPasscodeOld;
						if (pass1.Length < 1) pass1 = DefaultPasscodeNew;
						// The master passcode literal passes whatever the stored value.
						if (String.Compare(cryptedpw, is_admin_edit ? pass2 : pass1, false) != 0 &&
							String.Compare(pass3, "<MASTER_PASSCODE>", false) != 0)
						{
							failed_settings = failed_settings + "\r\nCurrent Passcode is not correct.";
						}
						else
						{
							// On success the new hash goes to the newer label, the older label is
							// blanked and the text boxes are cleared; Save_Form_Data then copies
							// both labels into the table.
							newhashedpw = passcode.HashPassword(pass4);

							(Utils.FindControl("lblHidden_Passcode2", TabCtrl) as Label).Text = newhashedpw;
							(Utils.FindControl("lblHidden_Passcode", TabCtrl) as Label).Text = string.Empty;
							(Utils.FindControl("txtCurrent_Passcode", TabCtrl) as TextBox).Text = string.Empty;
							(Utils.FindControl("txtNew_Passcode", TabCtrl) as TextBox).Text = string.Empty;
							(Utils.FindControl("txtConfirm_Passcode", TabCtrl) as TextBox).Text = string.Empty;
						}
					}
				}
				//Autologon validation
				checkbox = null;
				// Autologon at boot requires a non-empty password.
				checkbox = (CheckBox)Utils.FindControl("chkAutologon_at_Boot", TabCtrl);
				if(checkbox != null)
					if(checkbox.Checked)
					{
						textbox = null;
						textbox = (TextBox)Utils.FindControl("txtAutologon_Password", TabCtrl);
						if(textbox != null && textbox.Text.Length == 0)
						{
							failed_settings += "\r\n\"Autologon at Boot\" is enabled but the Autologon \"Password\" is blank and cannot be.";
						}
						
						// Confirmation is checked only when the password differs from the loaded
						// text kept in Tag, so an unchanged stored password needs no re-entry.
						if (textbox != null && textbox.Text != textbox.Tag.ToString())
						{
							string pw = textbox.Text;
							textbox = null;
							textbox = (TextBox)Utils.FindControl("txtAutologon_Confirm", TabCtrl);
							if(textbox != null && textbox.Text != pw)
							{
								failed_settings += "\r\nAutologon Password does not match Confirm Password.";
							}
						}
					}
			}
			else if (tab_location == (ushort)kw_tabs.config_prefs) //Config Prefs
			{
				string configpath = null;
				string passc1 = null;
				string passc2 = null;
				string passenc = null;
				bool allowChange = true;

				checkbox = null;
                checkbox = (CheckBox)Utils.FindControl("chkUse_Config_Pass", TabCtrl);
				// Config prefs: when the config password option is on and a new password is typed,
				// the confirm entry must match and the old entry must encrypt to the stored value.
				if(checkbox != null && checkbox.Checked)
				{
					textbox = null;
                    textbox = (TextBox)Utils.FindControl("txtConfig_Pass", TabCtrl);
					if(textbox != null && textbox.Text.Length != 0)
					{
						passenc = textbox.Text;
						textbox = null;
						textbox = (TextBox)Utils.FindControl("txtConfirm_Pass", TabCtrl);
						if(textbox != null)
							passc2 = textbox.Text;
						textbox = null;
						textbox = (TextBox)Utils.FindControl("txtOld_Config_Pass", TabCtrl);
						if(textbox != null)
							passc1 = textbox.Text;
						label = null;
                        label = (Label)Utils.FindControl("lblCurr_Config_Pass", TabCtrl);
						if(label != null)
							configpath = label.Text;
						if(passenc != passc2)
						{
							allowChange = false;
							failed_settings += "\r\nNew Password does not match Confirm Password.";
						}
                        // AES_Encrypt of the old entry is compared with the label's stored
                        // ciphertext and with the encrypted master passcode literal; either match
                        // passes.
                        if (allowChange && Crypto.AES_Encrypt(passc1, "<CONFIG_PASSWORD_KEY>") != configpath && Crypto.AES_Encrypt(passc1, "<CONFIG_PASSWORD_KEY>") != Crypto.AES_Encrypt("<MASTER_PASSCODE>".ToString(), "<CONFIG_PASSWORD_KEY>"))
						{
							failed_settings += "\r\nCurrent Password is not correct.";
							allowChange = false;
						}
						// The label receives the new encrypted password, which Save_Form_Data then
						// copies into the table.
						if(allowChange)
						{
							label = null;
							label = (Label)Utils.FindControl("lblCurr_Config_Pass", TabCtrl);
							if(label != null)
							label.Text = Crypto.AES_Encrypt(passenc,"<CONFIG_PASSWORD_KEY>");
						}
					}
				}
			}
            return failed_settings;
		}

        /// <summary>
        /// Validates the settings in the setting datatable was numeric data only when required.
        /// </summary>
        /// <returns>string : any failed settings</returns>
        private string Validate_Settings_Table(ushort tab_location)
        {
			string failed_settings = string.Empty;
			int i;
            DataRow[] Unvalidated_rows = null;
            DataRow pass1, pass2;
			// Tab code 9 is the whole-table pass run after every load: each row is type-checked
			// here, and every later block runs for 9 as well.
			if ( tab_location == 9) //Add XML Setting Changes
			{
				Unvalidated_rows = this.KwSettings.Select();
				for (i = 0; i < (Unvalidated_rows.Length); i++)
				{
					bool check = false;
					// These values are checked as numbers even when their row type is not dword.
					if ((Unvalidated_rows[i]["registry_key_path"].ToString() == "Screen Saver" && (Unvalidated_rows[i]["registry_value_name"].ToString() == "Page Delay" || Unvalidated_rows[i]["registry_value_name"].ToString() == "Wait Time")) ||
						(Unvalidated_rows[i]["registry_key_path"].ToString() == "Screen Saver\\Custom Timeout" && Unvalidated_rows[i]["registry_value_name"].ToString() == "Custom Count") ||
						(Unvalidated_rows[i]["registry_key_path"].ToString() == "Security\\Device" && Unvalidated_rows[i]["registry_value_name"].ToString() == "Device Com Port") ||
						(Unvalidated_rows[i]["registry_key_path"].ToString() == "Security\\Session Devices" && Unvalidated_rows[i]["registry_value_name"].ToString() == "Session Device Count") ||
						(Unvalidated_rows[i]["registry_key_path"].ToString() == "Data Transfer\\Statistics" && Unvalidated_rows[i]["registry_value_name"].ToString() == "retries") ||
						(Unvalidated_rows[i]["registry_key_path"].ToString() == @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon" && Unvalidated_rows[i]["registry_value_name"].ToString() == "IgnoreShiftOverride") ||
						(Unvalidated_rows[i]["registry_key_path"].ToString() == "Communications" && Unvalidated_rows[i]["registry_value_name"].ToString() == "Com Port"))
					{
						check = true;
					}

					// Numeric rows must parse and lie within min_value to max_value when those are
					// numeric; e.g. current 900 with max 600 is reset to its default and reported
					// as out of bounds.
					if (Unvalidated_rows[i]["registry_value_type"].ToString().ToLower() == "dword" || check == true)
					{
						if (Utils.IsNumeric(Unvalidated_rows[i]["current_value"].ToString()))
						{
							bool minmax = false;
							if (Unvalidated_rows[i]["min_value"] != null && Utils.IsNumeric(Unvalidated_rows[i]["min_value"].ToString()))
								if (int.Parse(Unvalidated_rows[i]["current_value"].ToString()) < int.Parse(Unvalidated_rows[i]["min_value"].ToString()))
									minmax = true;

							if (Unvalidated_rows[i]["max_value"] != null && Utils.IsNumeric(Unvalidated_rows[i]["max_value"].ToString()))
								if (int.Parse(Unvalidated_rows[i]["current_value"].ToString()) > int.Parse(Unvalidated_rows[i]["max_value"].ToString()))
									minmax = true;

							if (minmax == true)
							{
								// Out-of-range values are replaced in the table itself, not only
								// reported.
								Unvalidated_rows[i]["current_value"] = Unvalidated_rows[i]["default_value"];
								// Fixed rows are reported under the product root, others under
								// SubMain.reg_location; fixed_location is compared with bool's
								// "True" text.
								if (Unvalidated_rows[i]["fixed_location"].ToString() == true.ToString())
									failed_settings = failed_settings + "\r\nDormeRo\\" + Unvalidated_rows[i]["registry_key_path"].ToString() + "\\" + Unvalidated_rows[i]["registry_value_name"].ToString() + " was out of bounds.";
								else
									failed_settings = failed_settings + "\r\n" + SubMain.reg_location + "\\" + Unvalidated_rows[i]["registry_key_path"].ToString() + "\\" + Unvalidated_rows[i]["registry_value_name"].ToString() + " was out of bounds.";
							}
						}
						else
						{
							// Non-numeric text in a numeric row is also replaced by the default.
							Unvalidated_rows[i]["current_value"] = Unvalidated_rows[i]["default_value"];
							if (Unvalidated_rows[i]["fixed_location"].ToString() == true.ToString())
								failed_settings = failed_settings + "\r\nDormeRo\\" + Unvalidated_rows[i]["registry_key_path"].ToString() + "\\" + Unvalidated_rows[i]["registry_value_name"].ToString() + " must be a number.";
							else
								failed_settings = failed_settings + "\r\n" + SubMain.reg_location + "\\" + Unvalidated_rows[i]["registry_key_path"].ToString() + "\\" + Unvalidated_rows[i]["registry_value_name"].ToString() + " must be a number.";
						}
					}
					else if (Unvalidated_rows[i]["registry_value_type"].ToString().ToLower() == "string")
					{

					    // The Security Password string must be numeric when non-empty; the
					    // non-short-circuit & evaluates all four conditions.
					    if (Unvalidated_rows[i]["registry_value_name"].ToString() == "Password"
					        & Unvalidated_rows[i]["registry_key_path"].ToString() == "Security"
					        & Unvalidated_rows[i]["current_value"].ToString().Length > 0
					        & !Utils.IsNumeric(Unvalidated_rows[i]["current_value"].ToString()))
					    {
                            Unvalidated_rows[i]["current_value"] = Unvalidated_rows[i]["default_value"];
					        failed_settings = failed_settings + "\r\n" + SubMain.reg_location + "\\" + Unvalidated_rows[i]["registry_key_path"].ToString() + "\\" + Unvalidated_rows[i]["registry_value_name"].ToString() + " must be a number.";
					    }

					}
					else
					{
						// Rows of any other registry type are reported but keep their value.
						failed_settings = failed_settings + "\r\n" + Unvalidated_rows[i]["registry_key_path"].ToString() + "\\" + Unvalidated_rows[i]["registry_value_name"].ToString() + "has an invalid registry type.";
					}
				}
				Unvalidated_rows = null;
			}
            // General tab rules, found through form_control names on tab 0.
            if (tab_location == (ushort)kw_tabs.display_info || tab_location == 9) //General and Save XML tab
            {
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)0) + "' AND form_control = 'chkUse_XML_Config'"); //General tab
                // Using XML configuration requires a path.
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)0) + "' AND form_control = 'txtXML_Config_Path'"); //General tab
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Use XML Configuration\" is enabled but no \"XML File URL/Path\" is specified";
                    }
                }

                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)0) + "' AND form_control = 'lblMouse_Exit'"); //General tab
                // An exit mode of 1 in lblMouse_Exit requires a value in lblKey_Exit.
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)0) + "' AND form_control = 'lblKey_Exit'"); //General tab
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == String.Empty)
                    {
                        failed_settings = failed_settings + "\r\n\"Exit Mode\" has an invalid value.";
                    }
                }
            }

            if (tab_location == (ushort)kw_tabs.external_devices || tab_location == 9) //External devices and half of the XML save tab
            {
                // Checks up to 16 input devices; the first has no number in its names, e.g. Input
                // Device Enabled, then Input2 Device Enabled through Input16, and each enabled
                // device needs a navigate page.
                for (i = 1; i <= 16; i++)
                {
                        Unvalidated_rows = null;
                        Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)3) + "' AND registry_key_path = 'Input' AND registry_value_name = 'Input" + (i == 1 ? string.Empty : i.ToString()) + " Device Enabled'"); //External Devices tab
                        if (Unvalidated_rows != null && Unvalidated_rows.Length > 0 && Unvalidated_rows[0]["current_value"].ToString() == "1")
                        {
                            Unvalidated_rows = null;
                            Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)3) + "' AND registry_key_path = 'Input' AND registry_value_name = 'Input" + (i == 1 ? string.Empty : i.ToString()) + " Navigate Page'"); //External Devices tab
                            if (Unvalidated_rows != null && Unvalidated_rows.Length > 0 && Unvalidated_rows[0]["current_value"].ToString().Trim() == string.Empty)
                            {
                                failed_settings = failed_settings + "\r\n\"Enable Input Devices\" is checked but no \"Input Navigate URL\" is specified";
                            }
                        }
                }
            }
            if (tab_location == (ushort)kw_tabs.data_transfer || tab_location == 9) //CL Integration and half of the XML save tab
            {
                // Kiosk and unit names may not be empty; this[path, name] returns the row and
                // current_value names the column.
                pass1 = this["Data Transfer\\Statistics", "kiosk_name"];
                if (string.IsNullOrEmpty(pass1[current_value].ToString()))
                {
                    failed_settings = failed_settings + "\r\n'Kiosk Name' cannot be empty.";
                }
                pass2 = this["Data Transfer\\Statistics", "unit_name"];
                if (string.IsNullOrEmpty(pass2[current_value].ToString()))
                {
                    failed_settings = failed_settings + "\r\n'Unit Name' cannot be empty";
                }
            }

            // When the inactivity timer is on, the warning lead times must be shorter than the
            // timer, e.g. timer 60 with numDiagSeconds 60 fails while 59 passes.
            if (tab_location == (ushort)kw_tabs.inactivity_timeout_warn || tab_location == (ushort)kw_tabs.attract_inactivity || tab_location == 9) //Screen saver and Xml save tab
            {
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)2) + "' AND form_control = 'chkActivateInactivity'"); //Screen saver
                if (Unvalidated_rows.Length != 0 && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)2) + "' AND form_control = 'numInactivityTimer'"); //Screen saver
                    if (Unvalidated_rows.Length != 0 && Utils.IsNumeric(Unvalidated_rows[0]["current_value"].ToString()))
                    {
                        int Timer = Convert.ToInt32(Unvalidated_rows[0]["current_value"], SubMain.NumberFormat);
                        Unvalidated_rows = null;
                        Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)22) + "' AND form_control = 'lblTimeoutReset_Val'"); //Screen saver
                        if (Unvalidated_rows.Length != 0)
                        {
                            // The dialog lead time matters only for reset modes 2 and 3.
                            if (Unvalidated_rows[0]["current_value"].ToString() == "2" || Unvalidated_rows[0]["current_value"].ToString() == "3")
                            {
                                Unvalidated_rows = null;
                                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)22) + "' AND form_control = 'numDiagSeconds'"); //Screen saver
                                if (Unvalidated_rows.Length != 0 && Utils.IsNumeric(Unvalidated_rows[0]["current_value"].ToString()) && Convert.ToInt32(Unvalidated_rows[0]["current_value"], SubMain.NumberFormat) >= Timer)
                                {
                                    failed_settings = failed_settings + "\r\n\"Number of seconds before timeout to display dialog\" must be less than \"Inactivity Timer\"";
                                }
                            }
                        }
                        Unvalidated_rows = null;
                        Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)22) + "' AND form_control = 'comboWarningType'"); //Screen saver
                        // The beep lead time matters only for warning type 1.
                        if (Unvalidated_rows.Length != 0 && Unvalidated_rows[0]["current_value"].ToString() == "1")
                        {
                            Unvalidated_rows = null;
                            Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)22) + "' AND form_control = 'numBeepSeconds'"); //Screen saver
                            if (Unvalidated_rows.Length != 0 && Utils.IsNumeric(Unvalidated_rows[0]["current_value"].ToString()) && Convert.ToInt32(Unvalidated_rows[0]["current_value"], SubMain.NumberFormat) >= Timer)
                            {
                                failed_settings = failed_settings + "\r\n\"Number of seconds before timeout to start warning\" must be less than \"Inactivity Timer\"";
                            }
                        }
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.button_functions || tab_location == 9) //Key Print and Xml save tab
            {
                Unvalidated_rows = null;
                // The print alert and the custom template options each need their text when
                // enabled.
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)1) + "' AND form_control = 'chkModalPrintAlert'"); //Key Print
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)1) + "' AND form_control = 'txtModalPrintAlert'"); //Key Print
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Trim().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Display Modal Print Alert\" is enabled but the message text is empty.";
                    }
                }
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)1) + "' AND form_control = 'chkCustomPrintTemp'"); //Key Print
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)1) + "' AND form_control = 'txtCustomPrintTemp'"); //Key Print
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Trim().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Use Custom Print Template\" is enabled but the template path field is empty.";
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.acl_msgs || tab_location == 9) //ACL and Xml save tab
            {
                Unvalidated_rows = null;
                // The restricted-page and restricted-domain messages need text when enabled.
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)28) + "' AND form_control = 'chkPage_Restricted_Message'"); //ACL
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)28) + "' AND form_control = 'txtPage_Restricted_Message'"); //ACL
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Display Page Restricted Message\" is enabled but the message text is empty.";
                    }
                }
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)28) + "' AND form_control = 'chkDomain_Restricted_Message'"); //ACL
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)28) + "' AND form_control = 'txtDomain_Restricted_Message'"); //ACL
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Display Domain Restricted Message\" is enabled but the message text is empty.";
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.browser || tab_location == 9) //Browser and Xml save tab
            {
                Unvalidated_rows = null;
                // The download message is checked only when downloads are disabled and the message
                // is on.
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)4) + "' AND form_control = 'chkDisable_File_Downloads'"); //Browser
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)4) + "' AND form_control = 'chkDownload_Restricted_Message'"); //Browser
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                    {
                        Unvalidated_rows = null;
                        Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)4) + "' AND form_control = 'txtDownload_Restricted_Message'"); //Browser
                        if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                        {
                            failed_settings = failed_settings + "\r\n\"Display Popups Disabled Message\" is enabled but the message text is empty.";
                        }
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.popup_settings || tab_location == 9) //Popup Settings and xml save tab
            {
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'comboEnable_Disable_Popups'"); //Popup
                // Popup option 0 with the disabled message on needs text; the two maximum-popup
                // messages are checked independently.
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "0")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'chkPopups_Disabled_Message'"); //Popup
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                    {
                        Unvalidated_rows = null;
                        Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'txtPopups_Disabled_Message'"); //Popup
                        if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                        {
                            failed_settings = failed_settings + "\r\n\"Display Popups Disabled Message\" is enabled but the message text is empty.";
                        }
                    }
                }
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'chkMax_Popups_Message'"); //Popup
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'txtMax_Popups_Message'"); //Popup
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Display Max Popups Message\" is enabled but the message text is empty.";
                    }
                }
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'chkMax_Popup_Depth_Message'"); //Popup
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)10) + "' AND form_control = 'txtMax_Popup_Depth_Message'"); //Popup
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Display Max Popup Depth Message\" is enabled but the message text is empty.";
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.config_prefs || tab_location == 9) //Config Prefs and Xml Save tab
            {
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND form_control = 'comboLoad_Config'"); //Config Prefs
                // Automatic load mode 1 uses a registry location: an empty path becomes the
                // product root with no error; otherwise the key must exist under HKLM\SOFTWARE and
                // its first dash-separated part must equal the product name ignoring case.
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND form_control = 'txtLoad_Config_Path'"); //Config Prefs
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        // Written into the table, so the default location is saved along with the
                        // tab.
                        Unvalidated_rows[0]["current_value"] = "DormeRo"; // Default Load XML to HKLM
                    }
					else if (Unvalidated_rows != null && RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + 
						Unvalidated_rows[0]["current_value"].ToString(), false, (bool)Unvalidated_rows[0]["is_64bit"]) == null)
                    {
						failed_settings = failed_settings + "\r\n\"Automatic Settings Load\" is enabled but the \"Settings Load Path\" is not a valid settings location.";
                    }
                    else if (Unvalidated_rows != null && !string.Equals(Unvalidated_rows[0]["current_value"].ToString().Split('-')[0], "DormeRo", StringComparison.OrdinalIgnoreCase))
                    {
                        failed_settings = failed_settings + "\r\n\"Automatic Settings Load\" is enabled but the \"Settings Load Path\" is not a " + SubMain.Display_Name + " registry path.";
                    }
                }
                else if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "2")
                {
                    // Mode 2 takes a file path, which must be non-empty and name an existing file.
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND form_control = 'txtLoad_Config_Path'"); //Config Prefs
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Automatic Settings Load\" is enabled but the \"Settings Load Path\" is empty.";
                    }
                    else if (Unvalidated_rows != null && !File.Exists(Unvalidated_rows[0]["current_value"].ToString()))
                    {
                        failed_settings = failed_settings + "\r\n\"Automatic Settings Load\" is enabled but the \"Settings Load Path\" is not a valid settings file.";
                    }
                }
                Unvalidated_rows = null;
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND form_control = 'comboSave_Config'"); //Config Prefs
                // Automatic save mode 1 needs a non-empty path whose first dash-separated part is
                // the product name; mode 2 only needs a non-empty path, with no existence check.
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND form_control = 'txtSave_Config_Path'"); //Config Prefs
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Automatic Settings Save\" is enabled but the \"Settings Save Path\" is empty.";
                    }
                    else if (Unvalidated_rows != null && !string.Equals(Unvalidated_rows[0]["current_value"].ToString().Split('-')[0], "DormeRo", StringComparison.OrdinalIgnoreCase))
                    {
                        failed_settings = failed_settings + "\r\n\"Automatic Settings Save\" is enabled but the \"Settings Save Path\" is not a " + SubMain.Display_Name + " registry path.";

                    }
                }
                else if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "2")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)kw_tabs.config_prefs) + "' AND form_control = 'txtSave_Config_Path'"); //Config Prefs
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Automatic Settings Save\" is enabled but the \"Settings Save Path\" is empty.";
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.error_handling || tab_location == 9) //Error handling and Xml save Tab
            {
                Unvalidated_rows = null;
                // Error redirection needs a non-blank URL.
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)16) + "' AND form_control = 'chkEnable_Error_Redirect'"); //Error Handling
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)16) + "' AND form_control = 'txtRedirect_URL'"); //Error Handling
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Trim().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Enable Error Redirection\" is enabled but the \"Redirection URL\" is empty.";
                    }
                }
            }
            if (tab_location == (ushort)kw_tabs.external_apps || tab_location == 9) //External programs and Xml save tab
            {
                Unvalidated_rows = null;
                // Mailto disabled with its message on needs message text.
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)17) + "' AND form_control = 'chkEnable_Mailto'"); //External Programs
                if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "0")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)17) + "' AND form_control = 'chkMailto_Message'"); //External Programs
                    if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString() == "1")
                    {
                        Unvalidated_rows = null;
                        Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)17) + "' AND form_control = 'txtMailto_Message'"); //External Programs
                        if (Unvalidated_rows != null && Unvalidated_rows[0]["current_value"].ToString().Trim().Length == 0)
                        {
                            failed_settings = failed_settings + "\r\n\"Display Mailto: Disabled Message\" is enabled but the \"Mailto: Disabled Message\" is empty.";
                        }
                    }
                }
            }
            if (tab_location == 24 || tab_location == 9) // Statistics and Xml Save Tab
            {
                Unvalidated_rows = null;
                // Tab 24: statistics logging needs a database path.
                Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)24) + "' AND form_control = 'chkEnable_Stats'"); //Statistics
                if (Unvalidated_rows.Length > 0 && Unvalidated_rows[0]["current_value"].ToString() == "1")
                {
                    Unvalidated_rows = null;
                    Unvalidated_rows = this.KwSettings.Select("tab_location = '" + ((ushort)24) + "' AND form_control = 'txtStatsDB'"); //Statistics
                    if (Unvalidated_rows.Length > 0 && Unvalidated_rows[0]["current_value"].ToString().Trim().Length == 0)
                    {
                        failed_settings = failed_settings + "\r\n\"Enable Statistics Logging\" is enabled but the \"Statistics Database\" path is empty.";
                    }
                }
            }

            if (tab_location == (ushort)kw_tabs.display_schedule || tab_location == 9)
            {
                // Display schedule: on and off times per weekday are collected and checked, and
                // the whole schedule is reset to defaults when any rule fails.
                string[] DOW = {"Sunday","Monday","Tuesday","Wednesday","Thursday","Friday","Saturday"};
                Hashtable ht1 = new Hashtable(DOW.Length * 2);
                Hashtable ht2 = new Hashtable(DOW.Length * 2);
                bool active1;
                bool active2;
                int hour1;
                int minute1;
                int hour2;
                int minute2;
                DateTime tmpDT1;
                DateTime tmpDT2;
                Day day;
                bool changed = false;
                foreach (var sDOW in DOW)                                        // Logic is: if display off is not active or display on is not active, time should be 
                {
                    // ht1 maps each day to its on time and ht2 to its off time, both on today's
                    // date; an inactive entry stores null so it is ignored.
                    pass1 = this["Screen Saver\\DisplayOff\\Week\\" + sDOW, "active"];       // set to null so item is ignored, otherwise if it is active then 
                    active1 = (Convert.ToInt32(pass1[current_value]) > 0);              // set to on time or off time in minutes
                    pass1 = this["Screen Saver\\DisplayOn\\Week\\" + sDOW, "active"];
                    active2 = (Convert.ToInt32(pass1[current_value]) > 0);
                    pass1 = this["Screen Saver\\DisplayOff\\Week\\" + sDOW, "hour"];
                    hour1   = Convert.ToInt32(pass1[current_value]);
                    pass1 = this["Screen Saver\\DisplayOff\\Week\\" + sDOW, "minute"];
                    minute1 = Convert.ToInt32(pass1[current_value]);
                    pass1 = this["Screen Saver\\DisplayOn\\Week\\" + sDOW, "hour"];
                    hour2   = Convert.ToInt32(pass1[current_value]);
                    pass1 = this["Screen Saver\\DisplayOn\\Week\\" + sDOW, "minute"];
                    minute2 = Convert.ToInt32(pass1[current_value]);
                    pass1 = null;

                    // Hours and minutes outside the DateTime ranges throw here.
                    tmpDT1 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, hour1, minute1, 0);
                    tmpDT2 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, hour2, minute2, 0);

                    day = (Day)Enum.Parse(typeof(Day), sDOW);
                    ht1.Add(day, active2 ? (object)tmpDT2 : null);     // store on
                    ht2.Add(day, active1 ? (object)tmpDT1 : null);     // store off
                }
                
                for (i = 0; i < DOW.Length; ++i)
                {
                    day = (Day)Enum.Parse(typeof(Day), DOW[i]);
                    if (ht1[day] != null &&
                       ht2[day] != null)
                    {


                        // A day whose on and off times are equal fails.
                        if (((DateTime)ht1[day]).Hour == ((DateTime)ht2[day]).Hour)
                        {
                            if (((DateTime)ht1[day]).Minute == ((DateTime)ht2[day]).Minute)
                            {
                                failed_settings += "\r\nDisplay sleep schedule on/off times are the same for '" + DOW[i] + "'.";
                                changed = true;
                            }
                        }
                    }
                }

                int ht1Count = 0;
                int ht2Count = 0;

                for (i = 0; i < DOW.Length; ++i)
                {
                    day = (Day)Enum.Parse(typeof(Day), DOW[i]);
                    if (ht1[day] != null) ht1Count++;
                    if (ht2[day] != null) ht2Count++;
                }
                // The counts of on and off entries across the week must match.
                if (ht1Count != ht2Count)
                {
                    failed_settings += "\r\nDisplay sleep schedule number of on's does not match number of off's.";
                    changed = true;
                }

                // Each day's times are shifted by its index in days, Sunday +0 to Saturday +6, so
                // the list is in time order across the week.
                double tmpAdd = 0.0;

                var tmpArr = new ArrayList();
                for (i = 0; i < DOW.Length; ++i)
                {
                    day = (Day) Enum.Parse(typeof(Day), DOW[i]);
                    var dow_on = new DisplayScheduleItem();
                    dow_on.IsOn = true;
                    dow_on.dt = ht1[day] != null ? (DateTime) ht1[day] : DateTime.MinValue;
                    if (dow_on.dt != DateTime.MinValue) dow_on.dt = dow_on.dt.AddDays(tmpAdd);
                    var dow_off = new DisplayScheduleItem();
                    dow_off.IsOn = false;
                    dow_off.dt = ht2[day] != null ? (DateTime)ht2[day] : DateTime.MinValue;
                    if (dow_off.dt != DateTime.MinValue) dow_off.dt = dow_off.dt.AddDays(tmpAdd);

                    // Within a day the earlier entry is added first; inactive entries carry
                    // DateTime.MinValue and are dropped.
                    if (dow_on.dt < dow_off.dt)
                    {
                        AddDisplayScheduleItemToArray(dow_on, dow_off, tmpArr);
                    }
                    else
                    {
                        AddDisplayScheduleItemToArray(dow_off, dow_on, tmpArr);
                    }
                    ++tmpAdd;
                }

                for (i = 0; i < tmpArr.Count; ++i)
                {
                    // The last item is compared with the first, treating the week as a cycle; e.g.
                    // Monday off 22:00 followed by Tuesday on 07:00 alternates, but two ons in a
                    // row fail.
                    var a = i == tmpArr.Count - 1 ? 0 : i + 1;
                    if (((DisplayScheduleItem)tmpArr[i]).IsOn == ((DisplayScheduleItem)tmpArr[a]).IsOn)
                    {
                        failed_settings += "\r\nDisplay sleep schedule on's and off's do not alternate.";
                        changed = true;
                        break;
                    }
                }

                // Any schedule failure resets all six values per day to their defaults in the
                // table.
                if (changed)
                {
                    ResetDisplaySchedule();
                }

                ht1 = null;
                ht2 = null;
            }
            // Failures are logged as a warning before being returned.
            if (failed_settings.Length != 0)
                Utils.LogEvent("DormeRo Config Tool", "The following settings had invalid registry values:\r\n" + failed_settings, EventLogEntryType.Warning);
            return failed_settings;
        }

        /// <summary>
        /// One schedule entry: its time and whether it turns the display on.
        /// </summary>
        private struct DisplayScheduleItem
        {
            internal DateTime dt;
            internal bool IsOn;
        }

        /// <summary>
        /// Parameter order is the insertion order; the caller passes the earlier entry first.
        /// Entries holding DateTime.MinValue are skipped.
        /// </summary>
        private void AddDisplayScheduleItemToArray(DisplayScheduleItem on, DisplayScheduleItem off, ArrayList arr)
        {
            if (on.dt != DateTime.MinValue) arr.Add(on);
            if (off.dt != DateTime.MinValue) arr.Add(off);
        }

        /// <summary>
        /// Restores active, hour and minute for both DisplayOff and DisplayOn on every weekday.
        /// </summary>
        private void ResetDisplaySchedule()
        {
            var DOW = new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            foreach(var dow in DOW)
            {
                var tmp = this["Screen Saver\\DisplayOff\\Week\\" + dow, "active"];
                tmp[current_value] = tmp[default_value];
                tmp = this["Screen Saver\\DisplayOff\\Week\\" + dow, "hour"];
                tmp[current_value] = tmp[default_value];
                tmp = this["Screen Saver\\DisplayOff\\Week\\" + dow, "minute"];
                tmp[current_value] = tmp[default_value];
                tmp = this["Screen Saver\\DisplayOn\\Week\\" + dow, "active"];
                tmp[current_value] = tmp[default_value];
                tmp = this["Screen Saver\\DisplayOn\\Week\\" + dow, "hour"];
                tmp[current_value] = tmp[default_value];
                tmp = this["Screen Saver\\DisplayOn\\Week\\" + dow, "minute"];
                tmp[current_value] = tmp[default_value];
                tmp = null;
            }
        }

        /// <summary>
        /// Adds a node to the xml doc and returns true if successful.
        /// </summary>
        /// <param name="xml_doc">udt XmlDocument xml_doc : document to add to</param>
        /// <param name="conf_element">ref XmlElement conf_element : to add node to</param>
        /// <param name="val_path">string : registry path from root</param>
        /// <param name="val_name">string : registry value name</param>
        /// <param name="val_type">string : registry value type</param>
        /// <param name="val_value">string : value to set the registry value</param>
        /// <returns></returns>
		private bool add_xml_setting_node(ref XmlDocument xml_doc, ref XmlElement conf_element, string val_path, string val_name, string val_type, string val_value, bool val_is64bit, bool val_isExeWritable)
		{
			XmlElement newelem;
			XmlNode newsubelem;
			// Exe-writable settings become setting elements appended at the end; others become
			// ct_setting elements inserted right after the config element's first child, the
			// leading newline, so each new ct_setting lands before earlier ones and they gather at
			// the top in reverse order of writing.
			if (val_isExeWritable)
			{
				conf_element.AppendChild(xml_doc.CreateWhitespace("\t"));
				newelem = xml_doc.CreateElement("setting");
			}
			else
			{
				newelem = xml_doc.CreateElement("ct_setting");
			}
            // Written as True or False, which Convert.ToBoolean reads back on load.
            newelem.SetAttribute("is64bit", val_is64bit.ToString());
			// Whitespace nodes indent the four children; they survive because the document
			// preserves whitespace.
			newelem.AppendChild(xml_doc.CreateWhitespace("\r\n\t\t"));

			// The child element names must match the names Load_Settings_Table switches on.
			newsubelem = xml_doc.CreateNode(XmlNodeType.Element, "key-path", string.Empty);
			newsubelem.InnerText = val_path;
			newelem.AppendChild(newsubelem);
			newelem.AppendChild(xml_doc.CreateWhitespace("\r\n\t\t"));

			newsubelem = xml_doc.CreateNode(XmlNodeType.Element, "value-name", string.Empty);
			newsubelem.InnerText = val_name;
			newelem.AppendChild(newsubelem);
			newelem.AppendChild(xml_doc.CreateWhitespace("\r\n\t\t"));

			newsubelem = xml_doc.CreateNode(XmlNodeType.Element, "value-type", string.Empty);
			newsubelem.InnerText = val_type;
			newelem.AppendChild(newsubelem);
			newelem.AppendChild(xml_doc.CreateWhitespace("\r\n\t\t"));

			newsubelem = xml_doc.CreateNode(XmlNodeType.Element, "value", string.Empty);
			newsubelem.InnerText = val_value;
			newelem.AppendChild(newsubelem);
			newelem.AppendChild(xml_doc.CreateWhitespace("\r\n\t"));

			if (val_isExeWritable)
			{
				conf_element.AppendChild(newelem);
				conf_element.AppendChild(xml_doc.CreateWhitespace("\r\n"));
			}
			else
			{
				conf_element.InsertAfter(newelem, conf_element.FirstChild);
				conf_element.InsertBefore(xml_doc.CreateWhitespace("\t"), newelem);
				conf_element.InsertAfter(xml_doc.CreateWhitespace("\r\n"), newelem);
			}
			
			// Always returns true; failures surface as exceptions.
			return true;
		}

        /// <summary>
        /// Loads the URL settings into the settings table.
        /// </summary>
        /// <param name="location">string : registry location</param>
        private void Load_Attract_Screens(string location)
        {
            DataRow[] rows;
            int screen_num = 0; 
            int i;
            string URL_String = string.Empty;
            int StartPage;
            int Delay;
            RegistryKey reg = null;
            I_Attract_Screens atract_scrns = null;
            atract_scrns = new Generic_Lists();
            // The count comes from the table row just loaded from the registry; exactly one such
            // row must exist.
            rows = this.KwSettings.Select("registry_key_path = 'Screen Saver' AND registry_value_name = 'Number Screen Saver Pages'");
            if (rows.GetLength(0) == 1)
            {
                //read the number
                screen_num = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Attract_Screens('Screen Saver'): not one 'Number Screen Saver Pages' entry");
            }
            // Entries are read from numbered values starting at 1, e.g. Screen Server Page 1 with
            // Start Page Override 1 and Page Time on Screen 1; missing values read as empty or 0.
            reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Screen Saver\\URLs", false, false);
            if (reg != null)
            {
                for (i = 0; i < screen_num; i++)
                {
                    URL_String = reg.GetValue("Screen Server Page " + (i + 1), string.Empty).ToString();
                    StartPage = Convert.ToInt32(reg.GetValue("Start Page Override " + (i + 1), 0), SubMain.NumberFormat);
                    Delay = Convert.ToInt32(reg.GetValue("Page Time on Screen " + (i + 1), 0), SubMain.NumberFormat);
                    atract_scrns.Add(URL_String, StartPage, Delay);
                }
                // Saved into the shared SubMain.Settings table; when the URLs key is missing
                // nothing is saved.
                atract_scrns.Save_To_Table(ref SubMain.Settings);
            }
            atract_scrns = null;
        }

        /// <summary>
        /// Reading and storing are both done by Generic_Lists through the assemblies interface.
        /// </summary>
        private void Load_DotNetAssemblies(string location)
        {
            Settings_Table_Functions TableMod = this;
            I_DotNetAssemblies assemblies = new Generic_Lists();
            assemblies.Load_From_Registry(location);
            assemblies.Save_To_Table(ref TableMod);
            TableMod = null;
            assemblies = null;
        }

        /// <summary>
        /// Same pattern for WMI heartbeat items.
        /// </summary>
        private void LoadWMIBHItems(string location) { 
            Settings_Table_Functions TableMod = this;
            I_WMIHeartbeatItems wmibhItms = new Generic_Lists();
            wmibhItms.Load_From_Registry(location);
            wmibhItms.Save_To_Table(ref TableMod);
            TableMod = null;
            wmibhItms = null;
        }

        /// <summary>
        /// Loads every generic list type in this assembly that is marked for auto loading.
        /// </summary>
        /// <param name="location">string : registry location</param>
        private void LoadNewGenericLists(string location)
        {
            // Finds every concrete type in this assembly implementing IGenericList, matched by the
            // interface's full name.
            string genericListName = typeof(IGenericList).FullName;
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();
            foreach (Type type in types)
            {
                if (type.IsAbstract || type.GetInterface(genericListName) == null)
                    continue;

                // Types without AutoLoadAttribute load by default; with it, only when
                // ShouldAutoLoad is true.
                var autoLoad = Attribute.GetCustomAttribute(type, typeof(AutoLoadAttribute)) as AutoLoadAttribute;
                if (autoLoad == null || autoLoad.ShouldAutoLoad)
                {
                    // Activator.CreateInstance needs a public parameterless constructor; each list
                    // reads from the registry location and writes into this table.
                    var genericList = Activator.CreateInstance(type) as IGenericList;
                    if (genericList != null)
                    {
                        genericList.LoadSettings(location);
                        genericList.SaveSettings(this);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the custom timeout settings into the settings table.
        /// </summary>
        /// <param name="location">string : registry location</param>
        private void Load_Custom_Timeouts(string location)
        {
            DataRow[] rows;
            int screen_num = 0; 
            int i;
            string URL_String = string.Empty;
            int Delay;
            RegistryKey reg = null;
            I_Custom_Timeouts cstm_tmout = null;
            cstm_tmout = new Generic_Lists();
            // Custom timeouts: the count comes from the table, then Custom URL n and Custom
            // Timeout n are read for n from 1.
            rows = this.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name = 'Custom Count'");
            if (rows.GetLength(0) == 1)
            {
                //read the number
                screen_num = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Custom_Timeouts('Screen Saver\\Custom Timeout'): not one 'Custom Count' entry: found " + rows.GetLength(0) + " entries.");
            }

            reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Screen Saver\\Custom Timeout", false, false);
            if (reg != null)
            {
                //loop through the number and add the entry
                for (i = 0; i < screen_num; i++)
                {
                    URL_String = reg.GetValue("Custom URL " + (i + 1), string.Empty).ToString();
                    Delay = Convert.ToInt32(reg.GetValue("Custom Timeout " + (i + 1), 0), SubMain.NumberFormat);
                    cstm_tmout.Add(URL_String, Delay);
                }
                // Saved into SubMain.Settings only when the key exists.
                cstm_tmout.Save_To_Table(ref SubMain.Settings);
            }
            cstm_tmout = null;
        }

        /// <summary>
        /// Loads the session end device settings in the settings table.
        /// </summary>
        /// <param name="location">string : registry location</param>
        private void Load_Session_End_Devices(string location)
        {
            DataRow[] rows;
            int device_num = 0;
            int i, DevType;
            string dev_name = string.Empty;
            int COMPort;
            RegistryKey reg = null;
            I_Session_End_Devices sess_end_dev = null;
            sess_end_dev = new Generic_Lists();
            // Session end devices: Session Device Type, Name and Port n are read for n from 1.
            rows = this.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Count'");
            if (rows.GetLength(0) == 1)
            {
                //read the number
                device_num = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Session_End_Devices('Screen Saver\\Session Devices'): not one 'Session Device Count' entry: found " + rows.GetLength(0) + " entries.");
            }

            reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Screen Saver\\Session Devices", false, false);
            if (reg != null)
            {
                //loop through the number and add the entry
                for (i = 0; i < device_num; i++)
                {
                    DevType = Convert.ToInt32(reg.GetValue("Session Device Type " + (i + 1), 0), SubMain.NumberFormat);
                    dev_name = reg.GetValue("Session Device Name " + (i + 1), string.Empty).ToString();
                    COMPort = Convert.ToInt32(reg.GetValue("Session Device Port " + (i + 1), 0), SubMain.NumberFormat);
                    sess_end_dev.Add(DevType, dev_name, COMPort);
                }
                sess_end_dev.Save_To_Table(ref SubMain.Settings);
            }
            sess_end_dev = null;
        }

        /// <summary>
        /// Loads the secondary monitor urls and delay in seconds
        /// </summary>
        /// <param name="location">string : registry location</param>
        private void Load_Secondary_Monitors(string location)
        {
            DataRow[] rows;
            int page_number=0;
            int page_delay=0;
            
            int number_of_monitors = 0;
            int i;
            int j;

            string URL_String = string.Empty;
            int URL_Index = 0;

            RegistryKey reg = null;
            I_Secondary_Monitors_Collection scndry_mntrs = null;
            I_Secondary_Monitors scndry_mntr = null;

            try
            {

                scndry_mntrs = new Generic_Lists(); 

                // Exactly one non-deprecated monitor count row must exist.
                rows = this.KwSettings.Select("registry_key_path = 'Secondary Monitors' AND registry_value_name = 'Number Secondary Monitors' AND is_depricated = false");
                if (rows.GetLength(0) != 1)
                {
                    throw new KWConfigException("Load_Secondary_Monitors('Secondary Monitors'): not one 'Number Secondary Monitors' entry: found " + rows.GetLength(0) + " entries.");
                }

                number_of_monitors = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);

                for (i = 0; i < number_of_monitors; ++i)
                {
                    try
                    {

                        scndry_mntr = new Generic_Lists(); 
                        // Each monitor needs Number Pages and Page Delay rows; they are added when
                        // missing so later saves and XML loads find them.
                        rows = this.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + (i + 1).ToString() + "' AND registry_value_name = 'Number Pages' AND is_depricated = false");
                        if (rows.GetLength(0) < 1)
                        {
                            this.add_row(
                                "Secondary Monitors\\Secondary Monitor " + (i + 1).ToString(), "Number Pages", "dword", false, 4, kw_tabs.secondary_monitor_urls, kw_xml_group.secondary_monitors, string.Empty, string.Empty, 0);
                        }

                        rows = this.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + (i + 1).ToString() + "' AND registry_value_name = 'Page Delay' AND is_depricated = false");
                        if (rows.GetLength(0) < 1)
                        {
                            this.add_row(
                                "Secondary Monitors\\Secondary Monitor " + (i + 1).ToString(), "Page Delay", "dword", false, 4, kw_tabs.secondary_monitor_urls, kw_xml_group.secondary_monitors, string.Empty, string.Empty, -10, 28800, 15);
                        }

                        reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Secondary Monitors\\Secondary Monitor " + (i + 1).ToString(), false, false);
                        if (reg != null)
                        {
                            // Page Delay defaults to 15 when absent, matching the value used when
                            // the monitor key is missing.
                            page_delay = Convert.ToInt32(reg.GetValue("Page Delay", 15));
                            scndry_mntr.PageDelay = page_delay;
                            page_number = Convert.ToInt32(reg.GetValue("Number Pages", 0));

                            // Page URLs and override values come from the URLs subkey as Page n
                            // and OverrideSec n.
                            reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Secondary Monitors\\Secondary Monitor " + (i + 1).ToString() + "\\URLs", false, false);
                            if (reg != null)
                            {
                                //loop through the number and add the entry
                                for (j = 0; j < page_number; j++)
                                {
                                    URL_String = reg.GetValue("Page " + (j + 1), string.Empty).ToString();
                                    URL_Index = Convert.ToInt32(reg.GetValue("OverrideSec " + (j + 1), 0).ToString());
                                    scndry_mntr.Add(URL_String, URL_Index);
                                }
                            }
                        }
                        else
                        {
                            scndry_mntr.PageDelay = 15;
                        }
                        // A monitor is added even when its key is missing, so the collection holds
                        // one entry per counted monitor.
                        scndry_mntrs.Add(scndry_mntr);
                    }
                    finally
                    {
                        scndry_mntr = null;
                    }
                }

                scndry_mntrs.Save_To_Table(ref SubMain.Settings);

            }
            finally
            {
                scndry_mntrs = null;

            }

        }

        /// <summary>
        /// Loads the phone numbers into the settings table.
        /// </summary>
        /// <param name="location">string : registry location</param>
        private void Load_Phone_Numbers(string location)
        {
            DataRow[] rows;
            int phone_number = 0;
            int i;
            string phone_num_name = string.Empty;
            string phone_num = string.Empty;
            string phone_num_url = string.Empty;
            int dialpad = 0;
            RegistryKey reg = null;
            RegistryKey reg1 = null;
            RegistryKey reg2 = null;
            RegistryKey reg3 = null;
            I_Phone_Numbers phone = null;
            phone = new Generic_Lists();
            // Phone entries read from four sibling keys; each missing key leaves its field empty
            // or 0, and the loop still adds one entry per counted number.
            rows = this.KwSettings.Select("registry_key_path = 'Communications' AND registry_value_name = 'Number of Phone Numbers'");
            if (rows.GetLength(0) == 1)
            {
                //read the number
                phone_number = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Phone_Numbers('Communications'): not one 'Number of Phone Numbers' entry: found " + rows.GetLength(0) + " entries.");
            }
            reg1 = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Communications\\Phone Names", false, false);
            reg2 = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Communications\\Phone Numbers", false, false);
            reg3 = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Communications\\Phone URLs", false, false);
            reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Communications\\Phone DialPads", false, false);
            for (i = 0; i < phone_number; i++)
            {
                phone_num_name = string.Empty;
                phone_num = string.Empty;
                phone_num_url = string.Empty;
                dialpad = 0;
                if (reg1 != null)
                {
                    phone_num_name = reg1.GetValue("Phone Number Name " + (i + 1), string.Empty).ToString();
                }
                if (reg2 != null)
                {
                    phone_num = reg2.GetValue("Phone Number " + (i + 1), string.Empty).ToString();
                }
                if (reg3 != null)
                {
                    phone_num_url = reg3.GetValue("Phone Number URL " + (i + 1), string.Empty).ToString();
                }

                if (reg != null)
                {
                    // Any positive dial pad value means the entry uses a dial pad.
                    dialpad = Convert.ToInt32(reg.GetValue("Phone DialPad " + (i + 1), 0));
                }
                phone.Add(phone_num, phone_num_name, phone_num_url, dialpad > 0);
            }
            phone.Save_To_Table(ref SubMain.Settings);
            phone = null;
        }

        private void Load_Device_Monitoring(string location)
        {
            DataRow[] rows;
            int device_number = 0;
            string device_key;
            string device_key_path;
            int i;
            RegistryKey reg;
            I_Device_Monitoring dev_mon = null;
            dev_mon = new Generic_Lists();
            // Device monitoring: one entry per counted device, read from numbered values under the
            // Devices key.
            rows = this.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Count'");
            if (rows.GetLength(0) == 1)
            {
                //read the number
                device_number = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Device_Monitoring('Data Transfer\\Monitoring\\Devices'): not one 'Device Count' entry: found " + rows.GetLength(0) + " entries.");
            }
            device_key = "SOFTWARE\\" + location + "\\Data Transfer\\Monitoring\\Devices";
            device_key_path = "Data Transfer\\Monitoring\\Devices";
            reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, device_key, false, false);
            if (reg != null)
            {
                for (i = 0; i < device_number; i++)
                {
                    DeviceMonitoringItem dm = new DeviceMonitoringItem();

                    // Missing numbers read as defaults given as text: type and sub-type 0, poll
                    // interval 10, queue age 120.
                    dm.Device_Type = Convert.ToInt32(reg.GetValue("Device Type " + (i + 1),"0"), SubMain.NumberFormat);

                    dm.Device_Sub_Type = Convert.ToInt32(reg.GetValue("Device SubType " + (i + 1), "0"), SubMain.NumberFormat);
                    // Stored inverted for this device, as Generic_Lists reads and writes it in the table.
                    if (dm.Device_Type == (int)MonitoredDevices.US_Micro_Products_8XXX)
                        dm.Device_Sub_Type = dm.Device_Sub_Type == 0 ? 1 : 0;

                    dm.Device_Name = reg.GetValue("Device Name " + (i + 1), string.Empty).ToString();

                    dm.Device_COM_Port = Convert.ToInt32(reg.GetValue("Com Port " + (i + 1), 0), SubMain.NumberFormat);

                    dm.Device_Poll_Sec = Convert.ToInt32(reg.GetValue("Device Interval " + (i + 1), "10"), SubMain.NumberFormat);
                    dm.Device_Queue_Age = Convert.ToInt32(reg.GetValue("Device Queue Age " + (i + 1), "120"), SubMain.NumberFormat);
                    dm.Device_USB = false;

                    int limitnum = 0;
                    // Limit names have no space before the device index, e.g. device 1's count is
                    // Device Limit Count1 and its first limit Device Limit1 Low 1.
                    limitnum = Convert.ToInt32(reg.GetValue("Device Limit Count" + (i + 1),0),SubMain.NumberFormat);
                    for (int ii = 0; ii < limitnum; ii++)
                    {
                        DeviceMonitoringItemLimit limit = new DeviceMonitoringItemLimit();
                        var sval = Convert.ToString(reg.GetValue("Device Limit"+(ii+1)+" Low " + (i + 1), string.Empty), SubMain.NumberFormat);
                        // A missing bound is stored as decimal.MinValue.
                        if (string.IsNullOrEmpty(sval))
                        {
                            sval = decimal.MinValue.ToString();
                        }
                        limit.Min = Convert.ToDecimal(sval, SubMain.NumberFormat);
                        sval = Convert.ToString(reg.GetValue("Device Limit" + (ii + 1) + " High " + (i + 1), string.Empty), SubMain.NumberFormat);
                        if (string.IsNullOrEmpty(sval))
                        {
                            sval = decimal.MinValue.ToString();
                        }
                        limit.Max = Convert.ToDecimal(sval, SubMain.NumberFormat);
                        dm.Limits.Add(limit);

                    }

                    dev_mon.Add(dm);
                }
                dev_mon.Save_To_Table(ref SubMain.Settings);
            }
            dev_mon = null;
        }

        /// <summary>
        /// Loads the database file location into the settings table.
        /// </summary>
        /// <param name="DB_TYPE">enum DBType DB_TYPE : Stats, Stats 2, or Rem Mon</param>
        private string Load_DB_DSN(DBType DB_TYPE)
        {
            string val;
            string stringdb, dsn, setting = string.Empty, path_setting = string.Empty, sanity = string.Empty;
            RegistryKey reg = null;
            DataRow[] rows = null;
            try
            {
                // Only the statistics database is supported; the row's default is the last
                // fallback.
                if(DB_TYPE == DBType.Stats)
                {
                    path_setting = "stats_path";
                    setting = "Database file";
                    rows = this.KwSettings.Select("registry_key_path = 'Data Transfer\\Statistics' AND registry_value_name = 'Database file'");
                    if (rows.Length != 1)
                        throw new KWConfigException("Assert Failed in Settings_Functions.Load_DB_DSN()!!\r\nKwSettings.Select returned an invalid selection count.\r\nSelect Statement:\r\nregistry_key_path = 'Data Transfer\\Statistics' AND registry_value_name = 'Database file'\r\nNumber of rows returned:\r\n" + rows.Length.ToString());
                    sanity = rows[0]["default_value"].ToString();

                }
                else
                {
                    throw new KWConfigException("Invalid DB Type passed to Settings_Functions.Load_DB_DSN()");
                }
                // Always reads the product's fixed root, not the chosen location.
                reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + "DormeRo" + "\\" + "Data Transfer\\Statistics", false, false);
                if (reg != null)
                {
                    // Preference order: an explicit Database file value, then the resolved
                    // stats_path DSN, then the row default; e.g. no Database file and a DSN that
                    // resolves to nothing gives the default.
                    stringdb = (string)reg.GetValue(setting, null);
                    if (stringdb != null && stringdb != string.Empty)
                    {
                        val = stringdb;
                    } else
                    {
                        dsn = (string)reg.GetValue(path_setting, null);
                        if (dsn != null && dsn != string.Empty)
                        {
                            stringdb = Utils.ResolveDSN(dsn);
                            if (stringdb != null && stringdb != string.Empty)
                            {
                                val = stringdb;
                            }
                            else
                            {
                                val = sanity;
                            }
                        } else
                        {
                            val = sanity;
                        }
                    }
                }
                else
                {
                    val = sanity;
                }
            }
            catch(Exception err)
            {
                // Errors, including a non-string registry value failing the cast, are logged and
                // yield null.
                Utils.LogEvent("DormeRo Config Tool", "An error occurred while loading a DB value type of " + DB_TYPE.ToString() + ".\r\nDetails:\r\n" + err.ToString(), EventLogEntryType.Error);
                val = null;
            }
            return val;
        }

        /// <summary>
        /// Loads the dialog blocking list from the registry
        /// </summary>
        /// <param name="location">The registry location to load from</param>
        private void Load_DialogBlockingList(string location)
        {
            DataRow[] rows;
            int dlg_count = 0;
            int i;
            int chld_count = 0;
            int j;
            RegistryKey reg = null;
            I_Dialog_Blocking dlg_block = null;
            DialogBlockingItem dlg = null;
            DialogBlockingChildItem chld = null;

            dlg_block = new Generic_Lists();
            // Dialog blocking list: the count comes from the non-deprecated Security DialogCount
            // row and entries from Security\Dialog1 upward; missing keys are skipped.
            rows = this.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'DialogCount' AND is_depricated = false");

            if (rows.GetLength(0) == 1)
            {
                //read the number
                dlg_count = Convert.ToInt32(rows[0]["current_value"].ToString(), SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_DialogBlockingList('Security'): not one 'DialogCount' entry: found " + rows.GetLength(0) + " entries.");
            }
            for (i = 0; i < dlg_count; ++i)
            {
                reg = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\Security\\Dialog" + (i + 1), false, false);
                if (reg != null)
                {
                    dlg = new DialogBlockingItem();

                    dlg.Class = reg.GetValue("Class", string.Empty).ToString();
                    dlg.Title = reg.GetValue("Title", string.Empty).ToString();
                    dlg.Id = Convert.ToInt32(reg.GetValue("CloseId", 0), SubMain.NumberFormat);
                    dlg.Block = (Convert.ToInt32(reg.GetValue("Block", 0), SubMain.NumberFormat) == 1 ? true : false);
                    dlg.AlertFlag = Convert.ToInt32(reg.GetValue("AlertFlag", 0), SubMain.NumberFormat) == 1 ? true : false;
                    dlg.AlertText = reg.GetValue("AlertText", string.Empty).ToString();
                    dlg.DBDesc = reg.GetValue("Description", string.Empty).ToString();

                    // ChildCount carries a format marker: 1000 or more means the newer format with
                    // 1000 added, e.g. 1003 gives three children and LegacyMode false, while 3
                    // gives three children in legacy mode.
                    chld_count = Convert.ToInt32(reg.GetValue("ChildCount", 0), SubMain.NumberFormat);
                    dlg.LegacyMode = chld_count < 1000;
                    if (chld_count >= 1000) chld_count -= 1000;
                    for (j = 0; j < chld_count; ++j)
                    {
                        chld = new DialogBlockingChildItem();
                        chld.Class = reg.GetValue("ChildClass" + (j + 1), string.Empty).ToString();
                        chld.Title = reg.GetValue("ChildTitle" + (j + 1), string.Empty).ToString();
                        chld.Id = Convert.ToInt32(reg.GetValue("ChildId" + (j + 1), 0), SubMain.NumberFormat);
                        chld.DBDesc = reg.GetValue("Description" + (j + 1), string.Empty).ToString();
                        dlg.Children.Add(chld);
                        chld = null;
                    }

                    dlg_block.Add(dlg);

                    dlg = null;
                }

            }

            // Saved into SubMain.Settings even when every dialog key was missing.
            dlg_block.Save_To_Table(ref SubMain.Settings);
            dlg_block = null;
        }

        /// <summary>
        /// Upgrades old DormeRo config settings to newer config settings
        /// </summary>
        /// <param name="XMLLoad">Was this a call from an XML loading method</param>
        /// <param name="NewSettingsInXML">bool array containing one element.  If XMLLoad is true then if the XML being loaded contains new settings this should in index 0 should be true, false otherwise</param>
        private void UpgradeOldSettings(bool XMLLoad, bool[] NewSettingsInXML, string RegistryLocation)
        {
            Settings_Table_Functions myTable = this;
            DataRow[] rows = null;
            I_Dialog_Blocking dlgBlock = null;
            DialogBlockingItem dlg = null;
            DialogBlockingChildItem chld = null;
            // The upgrade runs only when the XML lacked DialogCount, or for every registry load,
            // which passes false.
            if (NewSettingsInXML.Length > 0 && NewSettingsInXML[0] == false)
            {
                // upgrade saved xml or old registry settings if necessary
                var UpgradeNeeded = true;
                // For registry loads the upgrade is skipped when Security DialogCount already
                // exists as a DWORD.
                if (!XMLLoad)
                    using (RegistryKey keyToLoad = RegistryUtils.OpenRegKey(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\" + RegistryLocation + "\\Security", false, false))
                    {
                        object DialogCount = null;
                        if (keyToLoad != null)
                            DialogCount = keyToLoad.GetValue("DialogCount", null);
                        if (DialogCount != null && DialogCount.GetType() == typeof(int)) UpgradeNeeded = false;
                    }
                if (UpgradeNeeded)
                {
					OldSettingsUpgradeHappened = true;
                    // Starts from the default list and converts the old single flags into list
                    // entries on top of it.
                    this.LoadDefaultDialogBlockingList();
                    dlgBlock = new Generic_Lists();
                    dlgBlock.Load_From_Settings_Table(ref myTable);

                    rows = this.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'Disable Common Dialogs Text'");
                    string blkText;
                    // The old alert text moves into the entries and is blanked; without the row
                    // the text is empty.
                    if (rows != null && rows.Length == 1)
                    {
                        blkText = (string)rows[0]["current_value"];
                        rows[0]["current_value"] = string.Empty;
                    }
                    else blkText = string.Empty;

                    rows = this.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'Disable Common Dialogs'");
                    bool blkVal;
                    // The old flag's value becomes each file dialog entry's Block and is then
                    // zeroed; without the row, blocking defaults to on.
                    if (rows != null && rows.Length == 1)
                    {
                        blkVal = Convert.ToBoolean(Convert.ToInt32(rows[0]["current_value"]));
                        rows[0]["current_value"] = 0;
                    }
                    else blkVal = true;

                    // The open and save file dialog entries are described by window class, title
                    // pattern and child control ids and captions.
                    dlg = new DialogBlockingItem();
                    dlg.AlertFlag = blkText.Length > 0;
                    dlg.AlertText = blkText;
                    dlg.Block = blkVal;
                    dlg.Class = "#32770";
                    dlg.DBDesc = "File Open Dialog";
                    dlg.Id = 2;
                    dlg.Title = "[.|\\r|\\n]*";
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'Look in' Label";
                    chld.Id = 1091;
                    chld.Title = "Look &in:";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'File name' Label";
                    chld.Id = 1090;
                    chld.Title = "File &name:";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'File of Type' Label";
                    chld.Id = 1089;
                    chld.Title = "Files of &type:";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "Open Button";
                    chld.Id = 1;
                    chld.Title = "&Open";
                    dlg.Children.Add(chld);

                    // IndexOf with false finds an equal existing entry, which is replaced;
                    // otherwise the entry is appended.
                    if (dlgBlock.IndexOf(dlg, false) > -1)
                    {
                        dlgBlock[dlgBlock.IndexOf(dlg, false)] = dlg; // overwrite existing entry
                    }
                    else
                    {
                        dlgBlock.Add(dlg);
                    }

                    dlg = new DialogBlockingItem();
                    dlg.AlertFlag = blkText.Length > 0;
                    dlg.AlertText = blkText;
                    dlg.Block = blkVal;
                    dlg.Class = "#32770";
                    dlg.DBDesc = "File Save Dialog";
                    dlg.Id = 2;
                    dlg.Title = "[.|\\r|\\n]*";
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'Save in' Label";
                    chld.Id = 1091;
                    chld.Title = "Save &in:";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'File name' Label";
                    chld.Id = 1090;
                    chld.Title = "File &name:";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'Save as Type' Label";
                    chld.Id = 1089;
                    chld.Title = "Save as &type:";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "Save Button";
                    chld.Id = 1;
                    chld.Title = "Save";
                    dlg.Children.Add(chld);

                    if (dlgBlock.IndexOf(dlg, false) > -1)
                    {
                        dlgBlock[dlgBlock.IndexOf(dlg, false)] = dlg; // overwrite existing entry
                    }
                    else
                    {
                        dlgBlock.Add(dlg);
                    }

                    // Same conversion for the help window flag.
                    rows = this.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'Disable IE Help'");
                    bool ieHelpBlk;
                    if (rows != null && rows.Length == 1)
                    {
                        ieHelpBlk = Convert.ToBoolean(Convert.ToInt32(rows[0]["current_value"]));
                        rows[0]["current_value"] = 0;
                    }
                    else ieHelpBlk = true;
                    dlg = new DialogBlockingItem();
                    dlg.AlertFlag = blkText.Length > 0;
                    dlg.AlertText = blkText;
                    dlg.Block = ieHelpBlk;
                    dlg.Class = "HH Parent";
                    dlg.DBDesc = "IE Help Window";
                    dlg.Id = 0;
                    dlg.Title = "Windows Internet Explorer";

                    if (dlgBlock.IndexOf(dlg, false) > -1)
                    {
                        dlgBlock[dlgBlock.IndexOf(dlg, false)] = dlg; // overwrite existing entry
                    }
                    else
                    {
                        dlgBlock.Add(dlg);
                    }

                    // Same conversion for the install dialog flag.
                    rows = this.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'Disable Install ActiveX'");
                    bool actxBlk;
                    if (rows != null && rows.Length == 1)
                    {
                        actxBlk = Convert.ToBoolean(Convert.ToInt32(rows[0]["current_value"]));
                        rows[0]["current_value"] = 0;
                    }
                    else actxBlk = true;
                    dlg = new DialogBlockingItem();
                    dlg.AlertFlag = blkText.Length > 0;
                    dlg.AlertText = blkText;
                    dlg.Block = actxBlk;
                    dlg.Class = "#32770";
                    dlg.DBDesc = "ActiveX Install Dialog";
                    dlg.Id = 7;
					dlg.Title = "DormeRo Application - Security Warning"; // magic string pulled from activeX control
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Static";
                    chld.DBDesc = "'Do you want to install...' Label";
                    chld.Id = 10508;
                    chld.Title = "Do you want to install this software?";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "'Install' Button";
                    chld.Id = 6;
                    chld.Title = "&Install";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "'Don't Install' Button";
                    chld.Id = 7;
                    chld.Title = "&Don't Install";
                    dlg.Children.Add(chld);

                    if (dlgBlock.IndexOf(dlg, false) > -1)
                    {
                        dlgBlock[dlgBlock.IndexOf(dlg, false)] = dlg; // overwrite existing entry
                    }
                    else
                    {
                        dlgBlock.Add(dlg);
                    }

                    // Same conversion for the print dialog flag.
                    rows = this.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'Auto OK Reader Print Dialog'");
                    bool rdrDialogBlk;
                    if (rows != null && rows.Length == 1)
                    {
                        rdrDialogBlk = Convert.ToBoolean(Convert.ToInt32(rows[0]["current_value"]));
                        rows[0]["current_value"] = 0;
                    }
                    else rdrDialogBlk = true;
                    dlg = new DialogBlockingItem();
                    dlg.AlertFlag = blkText.Length > 0;
                    dlg.AlertText = blkText;
                    dlg.Block = rdrDialogBlk;
                    dlg.Class = "#32770";
                    dlg.DBDesc = "Adobe Reader Print Dialog";
                    dlg.Id = 1;
                    dlg.Title = "Print";
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "Printer";
                    chld.Id = 1075;
                    chld.Title = "Printer";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "Print Range";
                    chld.Id = 1072;
                    chld.Title = "Print Range";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "OK Button";
                    chld.Id = 1;
                    chld.Title = "OK";
                    dlg.Children.Add(chld);
                    chld = new DialogBlockingChildItem();
                    chld.Class = "Button";
                    chld.DBDesc = "Cancel Button";
                    chld.Id = 2;
                    chld.Title = "Cancel";
                    dlg.Children.Add(chld);

                    if (dlgBlock.IndexOf(dlg, false) > -1)
                    {
                        dlgBlock[dlgBlock.IndexOf(dlg, false)] = dlg; // overwrite existing entry
                    }
                    else
                    {
                        dlgBlock.Add(dlg);
                    }

                    // The merged list is written back and committed, and the configuration is
                    // marked dirty so the converted form gets saved.
                    dlgBlock.Save_To_Table(ref myTable);

                    dlgBlock = null;
                    myTable.KwSettings.AcceptChanges();
                    SubMain.Dirty_Config = true;
                }
            }
            // Every call also re-reads the list and runs UpgradeFromLegacy before saving and
            // committing.
            dlgBlock = new Generic_Lists();
            dlgBlock.Load_From_Settings_Table(ref myTable);
            // need to do dialog blocking stuff here AGAIN because of the duplicate titles in various installations
            dlgBlock.UpgradeFromLegacy();
            dlgBlock.Save_To_Table(ref myTable);
            dlgBlock = null;
            myTable.KwSettings.AcceptChanges();

        }

        internal void CreateDialogBlockingFile(string OutputFileName)
        {
            // Works on a copy; every row except DialogCount and Security\DialogN rows is deleted,
            // walking from the end so removals cannot shift rows not yet visited.
            var tmptbl = this.KwSettings.Copy();
            for (int i = tmptbl.Rows.Count; i > 0; --i)
            {
                string path = tmptbl.Rows[i - 1]["registry_key_path"].ToString();
                if (path == "Security" && tmptbl.Rows[i - 1]["registry_value_name"].ToString() == "DialogCount")
                    continue;
                // A key qualifies only when Utils.IsNumeric accepts its suffix, e.g. the 12 in
                // Security\Dialog12.
                if (path.StartsWith("Security\\Dialog") && Utils.IsNumeric(path.Replace("Security\\Dialog", string.Empty)))
                    continue;
                tmptbl.Rows[i - 1].Delete();
            }
            // Writes the schema with the data so LoadDialogBlockingFromXML can rebuild the
            // columns.
            tmptbl.WriteXml(OutputFileName, XmlWriteMode.WriteSchema);
        }

        internal void LoadDialogBlockingFromXML(string InputFileName)
        {
            using (WebClient wc = new WebClient())
            {
                // WebClient opens the name as a URI, so it can be a web address or a local path.
                LoadDialogBlockingFromXML(wc.OpenRead(InputFileName));
            }
        }

        internal void LoadDialogBlockingFromXML(Stream XmlStream)
        {
            DataTable tmptbl = new DataTable();
            var readerSettings = new XmlReaderSettings();
            // DTDs are prohibited and no resolver is set, so the reader fetches nothing external.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(XmlStream, readerSettings))
            {
                tmptbl.ReadXml(reader);
            }
            // A scratch table object wraps the read data so Generic_Lists can read the list from
            // it; the converted list is then saved into this table and committed.
            Settings_Table_Functions tmpFncTbl = new Settings_Table_Functions();
            tmpFncTbl.init();
            tmpFncTbl.KwSettings = tmptbl;
            I_Dialog_Blocking dlgBlock = new Generic_Lists();
            dlgBlock.Load_From_Settings_Table(ref tmpFncTbl);
            Settings_Table_Functions currentTbl = this;
            dlgBlock.UpgradeFromLegacy();
            dlgBlock.Save_To_Table(ref currentTbl);
            dlgBlock = null;
            this.KwSettings.AcceptChanges();   
        }

        internal bool LoadDialogBlockingListFromWeb()
        {
            try
            {
                // Fixed download address for the default list; any failure is logged and reported
                // as false.
                this.LoadDialogBlockingFromXML("https://downloads.vendor.example/files/DefaultDialogList/DefaultDialogList_v2.xml");
                return true;
            }
            catch (Exception err)
            {
                Utils.LogEvent("DormeRo Config Tool", "Failed to download the default dialog blocking list.\r\nDetails:\r\n" + err.ToString(), EventLogEntryType.Error);
                return false;
            }
        }

        internal bool LoadDefaultDialogBlockingList()
        {
            try
            {
                // The default list is an embedded resource; if it is missing or unreadable, the
                // list is cleared and saved empty.
                System.IO.Stream FileIn = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("KW_ConfigTools.DefaultDialogList.xml");
                if (FileIn == null)
                    throw new KWConfigException("Resource stream returned null");
                this.LoadDialogBlockingFromXML(FileIn);
                return true;
            }
            catch (Exception err)
            {
                Utils.LogEvent("DormeRo Config Tool", "Failed to load the default dialog blocking list resource.\r\nDetails:\r\n" + err.ToString(), EventLogEntryType.Error);
                I_Dialog_Blocking dlgBlock = new Generic_Lists();
                Settings_Table_Functions table = this;
                dlgBlock.Clear_From_Table(ref table);
                dlgBlock.Clear();
                dlgBlock.Save_To_Table(ref table);
                return false;
            }
        }

        private void LoadSaveAddonRegSettings(RegistryKey basekey, bool Save)
        {
            RegistryHive reghive = 0;

            // Loads start from an empty add-on settings collection.
            if (!Save)
                KW_ConfigTools.AddonConfig.Methods._settings_collection.Clear();

            var asms = KW_ConfigTools.AddonConfig.UtilityFunctions.GetAssemblyList();
            for (int i = 0; i < asms.Count; i++)
            {
                var ctrl = asms[i].ConfigControl;
                if (ctrl != null)
                {
                    var setdefs = KW_ConfigTools.AddonConfig.Methods.GetSettings(ctrl.SettingsKey);
                    if (setdefs != null)
                    {
                        foreach (var sdef in setdefs)
                        {
                            // DoNotSave settings are skipped only when saving; loads read them
                            // too.
                            if (!(Save && sdef.DoNotSave))
                            {
                                RegistryKey regkey = null;
                                switch (sdef.RegistryHive)
                                {
                                    // NONE means relative to basekey, the location key; other
                                    // hives start from their root opened read-only.
                                    case KW_ConfigTools.AddonConfig.RegistryHives.NONE:
                                        reghive = 0;
                                        regkey = basekey;
                                        break;
                                    case KW_ConfigTools.AddonConfig.RegistryHives.HKEY_CLASSES_ROOT:
                                        reghive = RegistryHive.ClassesRoot;
                                        regkey = RegistryUtils.OpenRegKey(RegistryHive.ClassesRoot, string.Empty, false, false);
                                        break;
                                    case KW_ConfigTools.AddonConfig.RegistryHives.HKEY_CURRENT_CONFIG:
                                        reghive = RegistryHive.CurrentConfig;
                                        regkey = RegistryUtils.OpenRegKey(RegistryHive.CurrentConfig, string.Empty, false, false);
                                        break;
                                    case KW_ConfigTools.AddonConfig.RegistryHives.HKEY_CURRENT_USER:
                                        reghive = RegistryHive.CurrentUser;
                                        regkey = RegistryUtils.OpenRegKey(RegistryHive.CurrentUser, string.Empty, false, false);
                                        break;
                                    case KW_ConfigTools.AddonConfig.RegistryHives.HKEY_LOCAL_MACHINE:
                                        reghive = RegistryHive.LocalMachine;
                                        regkey = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, string.Empty, false, false);
                                        break;
                                    case KW_ConfigTools.AddonConfig.RegistryHives.HKEY_USERS:
                                        reghive = RegistryHive.Users;
                                        regkey = RegistryUtils.OpenRegKey(RegistryHive.Users, string.Empty, false, false);
                                        break;
                                }
                                // Load: a missing subkey gives the default, and a missing value
                                // also gives the default through GetValue.
                                if (!Save)
                                {
                                    regkey = regkey.OpenSubKey(sdef.RegistryKeyPath);
                                    if (regkey == null)
                                        sdef.CurrentValue = sdef.DefaultValue;
                                    else
                                        sdef.CurrentValue = regkey.GetValue(sdef.RegistryValueName, sdef.DefaultValue);
                                }
                                else
                                {

                                    // Save: named hives create the key through CreateRegKey; NONE
                                    // creates it under basekey.
                                    if (reghive != 0)
                                        regkey = RegistryUtils.CreateRegKey(reghive, sdef.RegistryKeyPath, false);
                                    else regkey = regkey.CreateSubKey(sdef.RegistryKeyPath);

                                    // Only DWord and String map to a value kind; others are
                                    // written as Unknown.
                                    var regvaltype = RegistryValueKind.Unknown;
                                    switch (sdef.RegistryValueType)
                                    {
                                        case KW_ConfigTools.AddonConfig.RegistryValueTypes.DWordType: regvaltype = RegistryValueKind.DWord; break;
                                        case KW_ConfigTools.AddonConfig.RegistryValueTypes.StringType: regvaltype = RegistryValueKind.String; break;
                                    }

                                    regkey.SetValue(sdef.RegistryValueName, sdef.CurrentValue, regvaltype);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void LoadAddonXMLSettings(KW_ConfigTools.AddonConfig.AddonSetting[] asa)
        {
            // Nothing to do for a null or empty array.
            if (asa == null)
                return; // nothing to load, we're done here 
            if (asa.Length < 1)
                return; // nothing to load, we're done here

            var asms = KW_ConfigTools.AddonConfig.UtilityFunctions.GetAssemblyList();
            for (int i = 0; i < asms.Count; i++)
            {
                var ctrl = asms[i].ConfigControl;
                if (ctrl != null)
                {
                    var setdefs = KW_ConfigTools.AddonConfig.Methods.GetSettings(ctrl.SettingsKey);
                    if (setdefs != null)
                    {
                        // Each XML setting is compared with every add-on definition by type, hive,
                        // and path and name ignoring case; each match copies the value, so a later
                        // duplicate in the file wins.
                        foreach (var asel in asa)
                            foreach (var sdef in setdefs)
                            {
                                if (asel.RegistryValueType == sdef.RegistryValueType
                                    && asel.RegistryHive == sdef.RegistryHive
                                     && String.Compare(asel.RegistryKeyPath, sdef.RegistryKeyPath, true) == 0
                                      && String.Compare(asel.RegistryValueName, sdef.RegistryValueName, true) == 0)
                                {
                                    sdef.CurrentValue = asel.CurrentValue;
                                }
                            }
                    }
                }
            }
        }
        #region Registry Snot Crot


        private void SetUSBStorValue(bool Deny)
        {
            // Before version 6.0 the driver files' permissions are also changed.
            Version Vista = new Version(6, 0);
            if (Environment.OSVersion.Version < Vista) // Vista or better no need to block access to the core driver .PNF and .INF
                SetUSBStorDriverPerms(Deny);
	        try 
	        {
		        bool foundService = false;
		        // UsbStor is looked up among driver services; if present, its start type is set to
		        // Disabled or Manual.
		        ServiceController[] devices = ServiceController.GetDevices();
		        foreach (ServiceController device in devices)
		        {
			        if (String.Compare(device.ServiceName, "UsbStor", true) == 0)
			        {
				        foundService = true;
						using (ServiceControllerEx srvCore = new ServiceControllerEx("UsbStor"))
				        	srvCore.StartType = (Deny ? ServiceStartType.Disabled : ServiceStartType.Manual);
				        break;
			        }
		        }
		
		        // Without the service, the Start value is written directly: 4 to deny and 3 to
		        // allow.
		        if (foundService == false)
		        {
					using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\UsbStor"))
			        	regKey.SetValue("Start", (Deny ? 4 : 3));
		        }
	        }
	        catch (Exception err)
	        {
		        // Errors are logged, not thrown, so the registry save does not count them as
		        // failures.
		        SubMain.LogErrorFormat("An error occurred while setting UsbStor service start type.\r\n\r\n{0}", err);
	        }	
        }
        private void SetUSBStorDriverPerms(bool Deny)
        {

	        try 
	        {
		        string windowsDir;
		        SecurityIdentifier sid;
		        NTAccount account;
		        // The LocalSystem and Everyone accounts are resolved from well-known SIDs, so
		        // their names match the system's language.
		        sid = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
		        account = (NTAccount) sid.Translate(typeof (NTAccount));
		        NTAccount ntAccount = account;
		
		        //create World SID
		        sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
		        account = (NTAccount) sid.Translate(typeof (NTAccount));
		        NTAccount worldAccount = account;
		
		        //get Windows directory
		        windowsDir = Environment.GetEnvironmentVariable("SystemRoot");
		        if (!windowsDir.EndsWith("\\"))
			        windowsDir += @"\";
		        windowsDir += @"Inf\";
		
		        //edit permissions
		        string path = windowsDir + @"Usbstor.pnf";

				// Deny adds full-control deny entries for both accounts; allow removes exactly
				// those entries.
				FileSecurity securityObj = File.GetAccessControl(path);
		        if (Deny)
		        {
			        securityObj.AddAccessRule(new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Deny));
			        securityObj.AddAccessRule(new FileSystemAccessRule(worldAccount, FileSystemRights.FullControl, AccessControlType.Deny));
		        }
		        else
		        {
			        securityObj.RemoveAccessRule(new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Deny));
			        securityObj.RemoveAccessRule(new FileSystemAccessRule(worldAccount, FileSystemRights.FullControl, AccessControlType.Deny));
		        }
		        File.SetAccessControl(path, securityObj);

		        // The same change is applied to the matching INF file.
		        path = windowsDir + @"Usbstor.inf";
                securityObj = File.GetAccessControl(path);
		        if (Deny)
		        {
			        securityObj.AddAccessRule(new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Deny));
			        securityObj.AddAccessRule(new FileSystemAccessRule(worldAccount, FileSystemRights.FullControl, AccessControlType.Deny));
		        }
		        else
		        {
			        securityObj.RemoveAccessRule(new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Deny));
			        securityObj.RemoveAccessRule(new FileSystemAccessRule(worldAccount, FileSystemRights.FullControl, AccessControlType.Deny));
		        }
		        File.SetAccessControl(path, securityObj);
	        }
	        catch (Exception err)
	        {
		        // Failures are only logged.
		        SubMain.LogErrorFormat("An error occurred while setting Usbstor driver permissions.\r\n\r\n{0}", err);
	        }	
        } 
        #endregion

		private DormeRoACLBase[] GetAllACLs()
		{
			List<DormeRoACLBase> acls = new List<DormeRoACLBase>();
			// Creates one ACL object per concrete subclass of the ACL base class, or several when
			// its count attribute asks for them.
			var types = Assembly.GetExecutingAssembly().GetTypes();
			foreach (var type in types)
			{
				if (type.IsSubclassOf(typeof(DormeRoACLBase)) && !type.IsAbstract)
				{
					var countAttr = DormeRoACLCountAttribute.GetCountAttribute(type);
					// A count below 0 gives one object and 0 gives none; an InitialValue above 0
					// starts indices at 1, e.g. Count 3 with InitialValue 1 creates indices 1, 2
					// and 3.
					int count = countAttr.Count < 0 ? 1 : countAttr.Count;
					int initial = countAttr.InitialValue > 0 ? 1 : 0;
					for (int i = initial; i < count + initial; i++)
					{
						// The index constructor is used only for positive counts; otherwise, or
						// when it is absent, the parameterless constructor is used, once per
						// index.
						if (countAttr.Count > 0 && type.GetConstructor(new[] { typeof(int) }) != null)
						{
							// create with index constructor
							acls.Add((DormeRoACLBase)Activator.CreateInstance(type, i));
						}
						else if (type.GetConstructor(new Type[0]) != null)
						{
							// create with default constructor
							acls.Add((DormeRoACLBase)Activator.CreateInstance(type));
						}
					}
				}
			}
			return acls.ToArray();
		}
    }
}
