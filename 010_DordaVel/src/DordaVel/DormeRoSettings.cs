/*
 * Keeps a table of registry-backed settings and moves their values between that table and the
 * registry. Each row holds a hive, key path, value name, kind, optional numeric bounds, default,
 * current value and load-error text. Init must run first, since it creates the table that the
 * indexers, Count, LoadSettings and SaveChanges all use. LoadSettings fills the current values;
 * SaveChanges writes back only rows whose state differs from the last accepted one. Setting is a
 * thin view over one row, so assigning its CurrentValue changes the table and marks that row as
 * modified.
 */
using System;
using System.Data;
using Microsoft.Win32;
using Dormero;

namespace DordaVel
{
    internal class SettingsCollection
    {
        /// <summary>
        /// Hive stored with each row. NONE means the path is relative to the add-in root key chosen
        /// in Init rather than a machine hive. These numbers are what the Select filter in the
        /// three-argument indexer compares against.
        /// </summary>
        public enum RegistryHives
        {
            NONE = 0,
            HKEY_CLASSES_ROOT = 1,
            HKEY_CURRENT_USER = 2,
            HKEY_LOCAL_MACHINE = 3,
            HKEY_USERS = 4,
            HKEY_CURRENT_CONFIG = 5
        }

        /// <summary>
        /// Base path under which the LocalMachine rows in PopulateTable place their License,
        /// ConfigTool and Screen Saver keys.
        /// </summary>
        internal const string KWRootKey = @"SOFTWARE\DormeRo";

        /// <summary>
        /// Null until Init runs; Count and every indexer dereference it, so calling them earlier
        /// throws.
        /// </summary>
        private DataTable _settings_table;
        /// <summary>
        /// Base key for NONE-hive rows in LoadSettings and SaveChanges; it is set only by Init.
        /// </summary>
        private RegistryKey _root_key;

        // Private column indexes
        private int Col_Hive;
        private int Col_KeyName;
        private int Col_ValueName;
        private int Col_ValueKind;
        private int Col_MinValue;
        private int Col_MaxValue;
        private int Col_DefaultValue;
        private int Col_CurrentValue;
        private int Col_LoadErrorMessage;

        // Public Properties
        public Setting this[int index]
        {
            // Wraps the row at that position in a new Setting. An index outside 0..Count-1 throws
            // from the Rows collection rather than returning null.
            get { return new Setting(this, _settings_table.Rows[index]); }
        }

        public Setting this[string Key, string Val]
        {
            // The two-argument form looks only among NONE-hive rows, that is, those kept under the
            // add-in root key.
            get { return this[RegistryHives.NONE, Key, Val]; }         
        }

        public Setting this[RegistryHives Hive, string Key, string Val]
        {
            get
            {
                Setting s = null;
                try
                {
                    // Builds a DataTable filter over the three primary-key columns. Single quotes
                    // in key and value names are doubled so the expression stays valid, e.g. a key
                    // A'B becomes 'A''B'. A null Key or Val throws on ToString; the catch below
                    // logs that and the getter returns null.
                    DataRow[] Rows = _settings_table.Select("Hive = " + ((int)Hive).ToString() +
                        " AND KeyName = '" + Key.ToString().Replace("'", "''") + "' AND ValueName = '" + Val.ToString().Replace("'", "''") + "'");
                    // Because the three columns form the primary key, at most one row can match.
                    // No match gives null, so callers must check the result before using it.
                    if (Rows == null || Rows.Length != 1)
                        return null;
                    else
                        return new Setting(this, Rows[0]);

                }
                catch (Exception ex)
                {
                    Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, "An error occurred while retrieving '" +
                        Hive.ToString() + "\\" + Key + "\\" + Val + "' from the settings table.\r\n\r\nDetails:\r\n\r\n" + 
                        ex.ToString());
                }
                // Reached only after an exception, so s is still null here.
                return s;
            }
        }

        public int Count
        {
            get { return _settings_table.Rows.Count; }
        }

        // Constructor
        public SettingsCollection()
        {
            // Table and root key stay null until Init builds them.
            _settings_table = null;
            _root_key = null;
        }

        // Add setting methods  (For use in PopulateTable)
        public void AddStringSetting(RegistryHives RegHive, string RegKey, string RegValue, string DefaultVal, string ErrMsg)
        {
            // String settings carry no bounds, so neither LoadSettings nor SaveChanges
            // range-checks them.
            AddSetting(RegHive, RegKey, RegValue, RegistryValueKind.String, null, null, DefaultVal, ErrMsg);
        }

        public void AddDwordSetting(RegistryHives RegHive, string RegKey, string RegValue, int MinVal, int MaxVal, int DefaultVal, string ErrMsg)
        {
            // The bounds are stored boxed and read back through Convert.ToInt64. A stored value
            // outside MinVal..MaxVal falls back to DefaultVal on load and is refused on save.
            AddSetting(RegHive, RegKey, RegValue, RegistryValueKind.DWord, MinVal, MaxVal, DefaultVal, ErrMsg);
        }

        public void AddBinarySetting(RegistryHives RegHive, string RegKey, string RegValue, byte[] DefaultVal, string ErrMsg)
        {
            // Binary settings have no bounds; the default byte array goes into the row as given.
            AddSetting(RegHive, RegKey, RegValue, RegistryValueKind.Binary, null, null, DefaultVal, ErrMsg);
        }

        /// <summary>
        /// Appends one row, so it must run after Init has created the columns, because the Col_
        /// indexes are only valid from then on.
        /// </summary>
        private void AddSetting(RegistryHives RegHive, string RegKey, string RegValue, RegistryValueKind RegValueKind,
            object MinVal, object MaxVal, object DefaultVal, string ErrMsg)
        {
            DataRow NewSetting = _settings_table.NewRow();
            NewSetting[Col_Hive] = RegHive;
            NewSetting[Col_KeyName] = RegKey;
            NewSetting[Col_ValueName] = RegValue;
            NewSetting[Col_ValueKind] = RegValueKind;
            NewSetting[Col_MinValue] = MinVal;
            NewSetting[Col_MaxValue] = MaxVal;
            NewSetting[Col_DefaultValue] = DefaultVal;
            // The current value starts as the default, so a setting whose key or value is missing
            // from the registry keeps the default after LoadSettings.
            NewSetting[Col_CurrentValue] = DefaultVal;
            NewSetting[Col_LoadErrorMessage] = ErrMsg;
            
            // A second row with the same hive, key and value name violates the primary key set in
            // Init and throws, so each triple in PopulateTable must be unique.
            _settings_table.Rows.Add(NewSetting);
        }

        // Table init
        public void Init()
        {
            // When the host gives no add-in key, NONE-hive rows are resolved directly under
            // LocalMachine instead.
            RegistryKey AddinKey = Callbacks.AddinRegistryKey("DordaVel"); // CALLBACK
            if (AddinKey == null)
                AddinKey = Microsoft.Win32.Registry.LocalMachine;
            _root_key = AddinKey;

            _settings_table = new DataTable("Settings");

            // Each Col_ field records the ordinal its column received, so row access in AddSetting
            // stays correct if the column order here changes.
            DataColumn Column = null;
            Column = _settings_table.Columns.Add("Hive", typeof(RegistryHives));
            Col_Hive = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("KeyName", typeof(string));
            Col_KeyName = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("ValueName", typeof(string));
            Col_ValueName = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("ValueKind", typeof(RegistryValueKind));
            Col_ValueKind = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("MinValue", typeof(object));
            Col_MinValue = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("MaxValue", typeof(object));
            Col_MaxValue = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("DefaultValue", typeof(object));
            Col_DefaultValue = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("CurrentValue", typeof(object));
            Col_CurrentValue = Column.Ordinal;
            Column = null;
            Column = _settings_table.Columns.Add("LoadErrorMessage", typeof(string));
            Col_LoadErrorMessage = Column.Ordinal;
            Column = null;

            // Hive, key and value name together identify a setting. This makes the indexer's match
            // unique and makes duplicate inserts fail.
            _settings_table.PrimaryKey = new DataColumn[3] { 
                _settings_table.Columns[Col_Hive], 
                _settings_table.Columns[Col_KeyName], 
                _settings_table.Columns[Col_ValueName] 
            };

            PopulateTable();
            // Marks the fresh rows Unchanged. Without this every row would stay Added,
            // Setting.Modified would report all of them, and SaveChanges would write every default
            // to the registry.
            _settings_table.AcceptChanges();
        }

        // Called from Init to add a list of settings to the collection
        private void PopulateTable()
        {
            RegistryHives Hive;

            string KeyBase = string.Empty;
            string KeyName = string.Empty;
            Hive = RegistryHives.NONE;
            KeyBase = @"Input Devices";
            KeyName = KeyBase;
            // Sixteen numbered copies of each value are created, e.g. Name Field1 through Name
            // Field16. That gives 12 values times 16 slots, 192 rows, under this key.
            for (int i = 1; i <= 16; i++)
            {
                AddDwordSetting(Hive, KeyName, "Enable CC Form Parse" + i.ToString(), 0, 1, 0, null);
                AddStringSetting(Hive, KeyName, "Name Field" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "Card Number Field" + i.ToString(), null, null);
                AddDwordSetting(Hive, KeyName, "Exp Date Mode" + i.ToString(), 0, 5, 0, null);
                AddStringSetting(Hive, KeyName, "Exp DDL Month" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "Exp DDL Year" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "Exp Field" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "Exp Sep" + i.ToString(), null, null);
                AddDwordSetting(Hive, KeyName, "Card Type Mode" + i.ToString(), 0, 4, 0, null);
                AddStringSetting(Hive, KeyName, "DDL Card Type" + i.ToString(), null, null);
                AddDwordSetting(Hive, KeyName, "No Fire OnChange" + i.ToString(), 0, 1, 0, null);
                AddStringSetting(Hive, KeyName, "Post Parse Nav" + i.ToString(), null, null);
            }

            Hive = RegistryHives.NONE;
            KeyBase = @"Input Devices";
            KeyName = @"Input Devices\DL Parse To Form";
            // Same slot numbering, with nine values per slot, giving 144 rows. The No Fire
            // OnChange names repeat those above but sit under a different key, so the primary key
            // still accepts them.
            for (int i = 1; i <= 16; i++)
            {
                AddDwordSetting(Hive, KeyName, "DL Parse Mode" + i.ToString(), 0, 1, 0, null);
                AddDwordSetting(Hive, KeyName, "No Fire OnChange" + i.ToString(), 0, 1, 0, null);
                AddDwordSetting(Hive, KeyName, "Min OCR Quality" + i.ToString(), 0, 100, 100, null);
                AddStringSetting(Hive, KeyName, "Name1Field" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "Name2Field" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "AddressField" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "CityField" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "StateField" + i.ToString(), null, null);
                AddStringSetting(Hive, KeyName, "ZipCodeField" + i.ToString(), null, null);
            }

            Hive = RegistryHives.NONE;
            KeyBase = KeyName = "VoIP";
            // The only row with a load-error message. A stored Provider Type outside 0..2 is
            // replaced by 0 and this text is written to the event log.
            AddDwordSetting(Hive, KeyBase, "Provider Type", 0, 2, 0, @"Invalid VoIP Provider Type specified.  VoIP support is disabled.");

            Hive = RegistryHives.NONE;
            KeyBase = KeyName = "TimeLimitedSession";
            AddStringSetting(Hive, KeyBase, "TimeExpiredUrl", null, null);
            // Zero is both the default and the lower bound; TimeLimitedSession reads zero as
            // manual timer mode.
            AddDwordSetting(Hive, KeyBase, "MaxSessionLength", 0, Int32.MaxValue, 0, null);
            AddStringSetting(Hive, KeyBase, "FontName", "Arial", null);
            AddDwordSetting(Hive, KeyBase, "FontSize", 1, 100, 12, null);
            AddDwordSetting(Hive, KeyBase, "FontBold", 0, 1, 0, null);
            AddStringSetting(Hive, KeyBase, "FontColor", "#000000", null);
            AddStringSetting(Hive, KeyBase, "BackColor", "#FFFFFF", null);
            // An empty default means TimeLimitedSession has no toolbar controls to draw the
            // countdown into.
            AddStringSetting(Hive, KeyBase, "ToolbarControlNames", string.Empty, null);
            // Width and height must be at least 1; they size the bitmap TimeLimitedSession draws
            // on.
            AddDwordSetting(Hive, KeyBase, "ToolbarControlWidth", 1, Int32.MaxValue, 40, null);
            AddDwordSetting(Hive, KeyBase, "ToolbarControlHeight", 1, Int32.MaxValue, 40, null);

            Hive = RegistryHives.NONE;
            KeyBase = KeyName = "Screen Saver";
            AddDwordSetting(Hive, KeyBase, "No Clear Flash Cookies", 0, 1, 0, null);            

            Hive = RegistryHives.HKEY_LOCAL_MACHINE;
            
            // From here on, paths are absolute under HKEY_LOCAL_MACHINE, not relative to the
            // add-in root key.
            Hive = RegistryHives.HKEY_LOCAL_MACHINE;
            KeyBase = KWRootKey; // "SOFTWARE\\DormeRo"
            KeyName = KWRootKey + @"\License";
            AddStringSetting(Hive, KeyName, "Company Name", null, null);
            AddStringSetting(Hive, KeyName, "License", null, null);
            AddDwordSetting(Hive, KeyName, "Model", 1, 3, 1, null);
            // The default is the machine name as read when Init runs.
            AddStringSetting(Hive, KeyName, "System_ID", Environment.MachineName, null);
            AddStringSetting(Hive, KeyName, "Transaction_Number", null, null);
            // Type holds a KWLicenseTypes number (LicenseServer is 5), Type_cfg the LicenseTypes
            // number GetNewKWLicense was given (FullKWK is 6).
            AddDwordSetting(Hive, KeyName, "Type", 0, 5, 0, null);
            AddDwordSetting(Hive, KeyName, "Type_cfg", 0, 6, 0, null);
            AddDwordSetting(Hive, KeyName, "User Count", 0, Int32.MaxValue, 0, null);

            KeyName = KWRootKey + @"\ConfigTool";
            AddStringSetting(Hive, KeyName, "ELicURL", @"https://licensing.vendor.example/Licensing/license.aspx", null);
            // The lower bound equals the default, so a stored 3 loads as 6, and so does a stored
            // 121.
            AddDwordSetting(Hive, KeyName, "Max Temp License Months", 6, 120, 6, null);

            KeyName = KWRootKey + @"\Screen Saver";
            AddDwordSetting(Hive, KeyName, "Clear Cache Cookies", 0, 1, 0, null);
        }

        /// <summary>
        /// Reads each row's value from the registry into CurrentValue, one row at a time. A failure
        /// on one row is logged and leaves that row's previous value, so the remaining rows still
        /// load.
        /// </summary>
        public void LoadSettings()
        {
            for (int i = 0; i < Count; i++)
            {
                Setting s = this[i];
                if (s == null)
                    continue;

                try
                {
                    RegistryKey BaseKey = null;
                    // Maps the stored hive to a base key, with NONE using the root key from Init.
                    // SaveChanges repeats the same mapping.
                    switch (s.Hive)
                    {
                        case RegistryHives.HKEY_CLASSES_ROOT:
                            BaseKey = Registry.ClassesRoot;
                            break;
                        case RegistryHives.HKEY_CURRENT_CONFIG:
                            BaseKey = Registry.CurrentConfig;
                            break;
                        case RegistryHives.HKEY_CURRENT_USER:
                            BaseKey = Registry.CurrentUser;
                            break;
                        case RegistryHives.HKEY_LOCAL_MACHINE:
                            BaseKey = Registry.LocalMachine;
                            break;
                        case RegistryHives.HKEY_USERS:
                            BaseKey = Registry.Users;
                            break;
                        case RegistryHives.NONE:
                            BaseKey = _root_key;
                            break;
                    }
                    if (BaseKey == null)
                        continue;

                    // OpenSubKey opens read-only and returns null when the path does not exist. In
                    // that case the row keeps its current value, which is the default after Init.
                    if (!string.IsNullOrEmpty(s.KeyName))
                        BaseKey = BaseKey.OpenSubKey(s.KeyName);

                    if (BaseKey == null)
                        continue;

                    object CurrentValue = null;
                    // With no value name, a string setting reads the key's default value, while
                    // other kinds never touch the registry and take the setting default. GetValue
                    // returns the supplied default when the value is absent.
                    if (string.IsNullOrEmpty(s.ValueName) && s.ValueKind == RegistryValueKind.String)
                        CurrentValue = BaseKey.GetValue(string.Empty, s.DefaultValue);
                    else if (string.IsNullOrEmpty(s.ValueName) && s.ValueKind != RegistryValueKind.String)
                        CurrentValue = s.DefaultValue;
                    else
                        CurrentValue = BaseKey.GetValue(s.ValueName, s.DefaultValue);

                    // Only numeric kinds are bounds-checked. Convert.ToInt64 turns null into 0 and
                    // throws on non-numeric text, which the catch below logs.
                    switch (s.ValueKind)
                    {
                        case RegistryValueKind.DWord:
                        case RegistryValueKind.QWord:
                            long val = 0L;
                            long max = 0L;
                            long min = 0L;
                            val = Convert.ToInt64(CurrentValue);
                            // When a row has no bound, that side is open over the full long range.
                            max = Int64.MaxValue;
                            min = Int64.MinValue;
                            if (s.MaxValue != null && s.MaxValue != DBNull.Value)
                                max = Convert.ToInt64(s.MaxValue);
                            if (s.MinValue != null && s.MinValue != DBNull.Value)
                                min = Convert.ToInt64(s.MinValue);
                            // Example: Exp Date Mode3 stored as 7 with bounds 0..5 gives val 7 >
                            // max 5, so CurrentValue becomes the default 0.
                            if (val < min || val > max)
                            {
                                CurrentValue = s.DefaultValue;
                                if (!string.IsNullOrEmpty(s.LoadErrorMessage))
                                    Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, s.LoadErrorMessage);
                            }
                            break;
                    }

                    // Assigning CurrentValue marks the row modified; the AcceptChanges after the
                    // loop resets that.
                    s.CurrentValue = CurrentValue;
                }
                catch (Exception ex)
                {
                    Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, "Failure while loading setting '" +
                        s.Hive.ToString() + "\\" + s.KeyName.ToString() + "\\" + s.ValueName.ToString() +
                        "'.\r\n\r\nDetails:\r\n\r\n" + ex.ToString());
                }
            }

            // Loaded values become the baseline, so Modified stays false for every row until a
            // caller assigns a new CurrentValue.
            _settings_table.AcceptChanges();
        }

        /// <summary>
        /// Writes rows whose state is not Unchanged, accepting each one only after its write
        /// succeeds. Rows whose write throws are logged and left modified, so a later call tries
        /// them again. Out-of-range numbers are rolled back instead of written.
        /// </summary>
        public void SaveChanges()
        {
            Setting s;
            for (int i = 0; i < Count; i++)
            {
                s = null;
                try
                {
                    s = this[i];
                    if (s == null)
                        continue;

                    if (!s.Modified)
                        continue;
                }
                catch (Exception ex)
                {
                    Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, "Error while saving unknown setting.\r\n\r\nDetails:\r\n\r\n" + 
                        ex.ToString());
                    continue;
                }

                try
                {
                    RegistryKey BaseKey = null;
                    switch (s.Hive)
                    {
                        case RegistryHives.HKEY_CLASSES_ROOT:
                            BaseKey = Registry.ClassesRoot;
                            break;
                        case RegistryHives.HKEY_CURRENT_CONFIG:
                            BaseKey = Registry.CurrentConfig;
                            break;
                        case RegistryHives.HKEY_CURRENT_USER:
                            BaseKey = Registry.CurrentUser;
                            break;
                        case RegistryHives.HKEY_LOCAL_MACHINE:
                            BaseKey = Registry.LocalMachine;
                            break;
                        case RegistryHives.HKEY_USERS:
                            BaseKey = Registry.Users;
                            break;
                        case RegistryHives.NONE:
                            BaseKey = _root_key;
                            break;
                    }
                    if (BaseKey == null)
                        continue;

                    // CreateSubKey opens the key for writing and creates any missing part of the
                    // path, unlike the read-only open in LoadSettings.
                    if (!string.IsNullOrEmpty(s.KeyName))
                        BaseKey = BaseKey.CreateSubKey(s.KeyName);
                    
                    if (BaseKey == null)
                        continue;


                    // Range checking
                    switch (s.ValueKind)
                    {
                        case RegistryValueKind.DWord:
                        case RegistryValueKind.QWord:
                            long val = 0L;
                            long max = 0L;
                            long min = 0L;
                            
                            // A null current value is checked as 0.
                            val = 0L;
                            if (s.CurrentValue != null && s.CurrentValue != DBNull.Value)
                                val = Convert.ToInt64(s.CurrentValue);
                            
                            max = 0L;
                            min = 0L;
                            // DWord rows without bounds are limited to the int range, and QWord
                            // rows to the long range. Bounds stored in the row replace these.
                            if (s.ValueKind == RegistryValueKind.DWord)
                            {
                                max = Int32.MaxValue;
                                min = Int32.MinValue;
                            }
                            else
                            {
                                max = Int64.MaxValue;
                                min = Int64.MinValue;
                            }

                            if (s.MaxValue != null && s.MaxValue != DBNull.Value)
                                max = Convert.ToInt64(s.MaxValue);
                            if (s.MinValue != null && s.MinValue != DBNull.Value)
                                min = Convert.ToInt64(s.MinValue);
                            if (val < min || val > max)
                            {
                                // Rolls the row back to its last accepted values, so the
                                // out-of-range number is dropped and the row counts as unchanged.
                                // The continue skips the write for this row only.
                                _settings_table.Rows[i].RejectChanges();
                                Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, "Failed to save .");
                                continue;
                            }
                            break;
                    }

                    // Writes the value with the row's kind. The row is accepted only after this
                    // succeeds, so a write that throws leaves it modified.
                    BaseKey.SetValue(s.ValueName, s.CurrentValue, s.ValueKind);
                    _settings_table.Rows[i].AcceptChanges();
                }
                catch (Exception ex)
                {
                    if (s == null)
                        Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, "Error while saving unknown setting.\r\n\r\nDetails:\r\n\r\n" + 
                            ex.ToString());
                    else
                        Dormero.Callbacks.EventLog(EventLogType.ERROR_ADDIN_WARNING, "Error while saving '" +
                            s.Hive.ToString() + "\\" + s.KeyName + "\\" + s.ValueName + "'.\r\n\r\nDetails:\r\n\r\n" + 
                            ex.ToString());
                }
            }
        }

    }

    /// <summary>
    /// Lightweight view over one settings row. Getters read by column name and map empty or
    /// mistyped cells to null, an empty string, NONE or Unknown rather than throwing.
    /// </summary>
    internal class Setting
    {
        private DataRow _row;
        private SettingsCollection _owner;
        
        internal Setting(SettingsCollection owner, DataRow row)
        {
            _row = row;
            _owner = owner;
        }

        // Properties
        public SettingsCollection.RegistryHives Hive
        {
            get
            {
                // Accepts either the enum or a plain int in the cell. Anything else, or an empty
                // cell, reads as NONE, which LoadSettings and SaveChanges resolve to the add-in
                // root key.
                if (_row["Hive"] == null || _row["Hive"] == DBNull.Value ||
                    (_row["Hive"].GetType() != typeof(SettingsCollection.RegistryHives) &&
                     _row["Hive"].GetType() != typeof(int)))
                {
                    return SettingsCollection.RegistryHives.NONE;
                }

                return (SettingsCollection.RegistryHives)_row["Hive"];
            }
        }

        public string KeyName
        {
            get
            {
                if (_row["KeyName"] == null || _row["KeyName"] == DBNull.Value ||
                    _row["KeyName"].GetType() != typeof(string))
                {
                    return string.Empty;
                }

                return (string)_row["KeyName"];
            }
        }

        public string ValueName
        {
            get
            {
                if (_row["ValueName"] == null || _row["ValueName"] == DBNull.Value ||
                    _row["ValueName"].GetType() != typeof(string))
                {
                    return string.Empty;
                }

                return (string)_row["ValueName"];
            }
        }

        public RegistryValueKind ValueKind
        {
            get
            {
                if (_row["ValueKind"] == null || _row["ValueKind"] == DBNull.Value ||
                    (_row["ValueKind"].GetType() != typeof(Microsoft.Win32.RegistryValueKind) &&
                     _row["ValueKind"].GetType() != typeof(int)))
                {
                    // Unknown matches none of the numeric cases, so such rows skip the range
                    // checks in LoadSettings and SaveChanges.
                    return Microsoft.Win32.RegistryValueKind.Unknown;
                }

                return (Microsoft.Win32.RegistryValueKind)_row["ValueKind"];
            }
        }
        
        public object MinValue
        {
            get
            {
                if (_row["MinValue"] == null || _row["MinValue"] == DBNull.Value)
                    return null;

                return _row["MinValue"];
            }
        }

        public object MaxValue
        {
            get
            {
                if (_row["MaxValue"] == null || _row["MaxValue"] == DBNull.Value)
                    return null;

                return _row["MaxValue"];
            }
        }

        public object DefaultValue
        {
            get
            {
                if (_row["DefaultValue"] == null || _row["DefaultValue"] == DBNull.Value)
                    return null;

                return _row["DefaultValue"];
            }
        }

        public object CurrentValue
        {
            get
            {
                if (_row["CurrentValue"] == null || _row["CurrentValue"] == DBNull.Value)
                    return null;

                return _row["CurrentValue"];
            }
            set
            {
                // Writes straight into the row, which keeps it marked modified until AcceptChanges
                // or RejectChanges runs.
                _row["CurrentValue"] = value;
            }
        }

        public string LoadErrorMessage
        {
            get
            {
                if (_row["LoadErrorMessage"] == null || _row["LoadErrorMessage"] == DBNull.Value ||
                    _row["LoadErrorMessage"].GetType() != typeof(string))
                {
                    return string.Empty;
                }

                return (string)_row["LoadErrorMessage"];
            }
        }

        public bool Modified
        {
            // Any state other than Unchanged counts, so Added and Deleted rows also report true.
            get { return !(_row.RowState == DataRowState.Unchanged); }
        }
    }

}
