using System;
using System.Data;
using System.IO;

namespace KW_ConfigTools
{
	/// <summary>
	/// The settings table: one row per registry value the tool edits, with where it is stored,
	/// which tab and XML group it belongs to, the control that shows it, and its default and
	/// current values. init() fills it from Settings.xml, shipped beside the program.
	/// </summary>
	internal class Settings_Table
	{
		#region Column names
		internal string registry_key_path = "registry_key_path";
		internal string registry_value_name = "registry_value_name";
		internal string registry_value_type = "registry_value_type";
		internal string fixed_location = "fixed_location";
		internal string prod_type = "prod_type";
		internal string tab_location = "tab_location";
		internal string xml_group = "xml_group";
		internal string form_control = "form_control";
		internal string control_type = "control_type";
		internal string default_value = "default_value";
		internal string current_value = "current_value";
		internal string min_value = "min_value";
		internal string max_value = "max_value";
		internal string is_depricated = "is_depricated";
		internal string SuperSecretSetting = "SuperSecretSetting";
		internal string is_64bit = "is_64bit";
		internal string is_exeWritable = "is_exeWritable";
		#endregion

		/// <summary>
		/// The stored exit passcode when none is set: the old (encrypted number) and the new
		/// (hashed) form of the default passcode.
		/// </summary>
		internal string DefaultPasscodeOld = passcode.crypt_passcode(3523).ToString();
		internal string DefaultPasscodeNew = passcode.HashPassword("3523");

		internal DataTable KwSettings { get; set; }

		/// <summary>
		/// Reads Settings.xml (DataTable XML with its schema) into a new table. Attributes a row
		/// leaves out take the schema's default, dword values become numbers (0 when left out),
		/// string values an empty string, and each row's current value starts as its default.
		/// </summary>
		internal void init()
		{
			DataTable table = new DataTable();
			table.ReadXml(Path.Combine(Path.GetDirectoryName(typeof(Settings_Table).Assembly.Location), "Settings.xml"));
			foreach (DataRow row in table.Rows)
			{
				foreach (DataColumn col in table.Columns)
				{
					if (row.IsNull(col) && col.DefaultValue != DBNull.Value)
						row[col] = col.DefaultValue;
				}
				if (string.Compare(row[registry_value_type].ToString(), "dword", true) == 0)
					row[default_value] = row.IsNull(default_value) ? 0 : Convert.ToInt32(row[default_value], SubMain.NumberFormat);
				else if (row.IsNull(default_value))
					row[default_value] = string.Empty;
				row[current_value] = row[default_value];
			}
			table.AcceptChanges();
			// A live index on key path and value name, which the table's many selects by them use;
			// without it each select over the whole table is rebuilt and a load takes minutes.
			table.DefaultView.Sort = registry_key_path + ", " + registry_value_name;
			KwSettings = table;
		}

		/// <summary>
		/// The row of a registry key path and value name; throws when there is none.
		/// </summary>
		internal DataRow this[string key, string name]
		{
			get { return this[key, name, true]; }
		}

		/// <summary>
		/// The row of a registry key path and value name, or null when there is none and
		/// throwIfMissing is false.
		/// </summary>
		internal DataRow this[string key, string name, bool throwIfMissing]
		{
			get
			{
				DataRow[] rows = KwSettings.Select("registry_key_path = '" + key.Replace("'", "''") + "' AND registry_value_name = '" + name.Replace("'", "''") + "'");
				if (rows.Length > 0)
					return rows[0];
				if (throwIfMissing)
					throw new KWConfigException("The settings table has no row for '" + key + "\\" + name + "'.");
				return null;
			}
		}

		#region add_row
		internal DataRow add_row(string key, string name, string type, bool fixedLocation, long prodType, kw_tabs tab, kw_xml_group group, string formControl, string controlType, object value)
		{
			return add_row(key, name, type, fixedLocation, prodType, tab, group, formControl, controlType, value, false, false, false, true);
		}

		internal DataRow add_row(string key, string name, string type, bool fixedLocation, long prodType, kw_tabs tab, kw_xml_group group, string formControl, string controlType, object value, bool isDepricated)
		{
			return add_row(key, name, type, fixedLocation, prodType, tab, group, formControl, controlType, value, isDepricated, false, false, true);
		}

		internal DataRow add_row(string key, string name, string type, bool fixedLocation, long prodType, kw_tabs tab, kw_xml_group group, string formControl, string controlType, object value, bool isDepricated, bool superSecret)
		{
			return add_row(key, name, type, fixedLocation, prodType, tab, group, formControl, controlType, value, isDepricated, superSecret, false, true);
		}

		internal DataRow add_row(string key, string name, string type, bool fixedLocation, long prodType, kw_tabs tab, kw_xml_group group, string formControl, string controlType, object value, bool isDepricated, bool superSecret, bool is64bit, bool exeWritable)
		{
			DataRow row = KwSettings.NewRow();
			row[registry_key_path] = key;
			row[registry_value_name] = name;
			row[registry_value_type] = type;
			row[fixed_location] = fixedLocation;
			row[prod_type] = prodType;
			row[tab_location] = (ushort)tab;
			row[xml_group] = (ushort)group;
			row[form_control] = formControl;
			row[control_type] = controlType;
			row[default_value] = value;
			row[current_value] = value;
			row[is_depricated] = isDepricated;
			row[SuperSecretSetting] = superSecret;
			row[is_64bit] = is64bit;
			row[is_exeWritable] = exeWritable;
			KwSettings.Rows.Add(row);
			return row;
		}

		internal DataRow add_row(string key, string name, string type, bool fixedLocation, long prodType, kw_tabs tab, kw_xml_group group, string formControl, string controlType, int minValue, int maxValue, int value)
		{
			return add_row(key, name, type, fixedLocation, prodType, tab, group, formControl, controlType, minValue, maxValue, value, false, false);
		}

		internal DataRow add_row(string key, string name, string type, bool fixedLocation, long prodType, kw_tabs tab, kw_xml_group group, string formControl, string controlType, int minValue, int maxValue, int value, bool isDepricated, bool superSecret)
		{
			DataRow row = add_row(key, name, type, fixedLocation, prodType, tab, group, formControl, controlType, value, isDepricated, superSecret, false, true);
			row[min_value] = minValue;
			row[max_value] = maxValue;
			return row;
		}
		#endregion
	}
}
