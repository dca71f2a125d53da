using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CS_Utility_Lib
{
	/// <summary>
	/// Helpers shared by the configuration tool, KWSecUser and the time zone code.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Writes an entry to the event log under source (created in "Application" when missing).
		/// Callers log from their own catch blocks, so a failure to log is swallowed.
		/// </summary>
		public static void LogEvent(string source, string message, EventLogEntryType type)
		{
			try
			{
				if (!EventLog.SourceExists(source))
					EventLog.CreateEventSource(source, "Application");
				EventLog.WriteEntry(source, message, type);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// type: 0 information, 1 warning, 2 error.
		/// </summary>
		public static void LogEvent(string source, string message, int type)
		{
			switch (type)
			{
				case 1:
					LogEvent(source, message, EventLogEntryType.Warning);
					break;
				case 2:
					LogEvent(source, message, EventLogEntryType.Error);
					break;
				default:
					LogEvent(source, message, EventLogEntryType.Information);
					break;
			}
		}

		/// <summary>
		/// True when the text reads as a number (sign, decimal point and exponent allowed).
		/// </summary>
		public static bool IsNumeric(string value)
		{
			double d;
			return value != null && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		/// <summary>
		/// Searches parent's children, depth first, for a control of that name (ignoring case,
		/// as Control.Name lookups do). Returns null when there is none.
		/// </summary>
		public static Control FindControl(string name, Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
					return c;
				Control found = FindControl(name, c);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Returns the database file (DBQ) of an ODBC data source name, looking at the user's DSNs
		/// then the machine's, in the 32-bit registry view the Access driver uses; null when the
		/// DSN or its file is not there.
		/// </summary>
		public static string ResolveDSN(string dsn)
		{
			foreach (RegistryHive hive in new RegistryHive[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine })
			{
				using (RegistryKey key = RegistryUtils.OpenRegKey(hive, @"SOFTWARE\ODBC\ODBC.INI\" + dsn, false, false))
				{
					string file = key == null ? null : key.GetValue("DBQ") as string;
					if (!string.IsNullOrEmpty(file))
						return file;
				}
			}
			return null;
		}

		/// <summary>
		/// The installed font family of that name; otherwise the platform's own lookup, which
		/// throws ArgumentException for an unknown name on Windows and substitutes under Mono.
		/// </summary>
		public static FontFamily GetFontFamily(string name)
		{
			foreach (FontFamily family in FontFamily.Families)
			{
				if (string.Equals(family.Name, name, StringComparison.OrdinalIgnoreCase))
					return family;
			}
			return new FontFamily(name);
		}

		/// <summary>
		/// Fills the combo box with the members of an enum, in declaration order: the value is the
		/// member's int value, the text its StringValue or else its name.
		/// </summary>
		public static void PopulateDropDownFromEnum(ComboBox comboBox, Type enumType)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Value", typeof(int));
			table.Columns.Add("Text", typeof(string));
			foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				StringValueAttribute[] text = (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
				table.Rows.Add(Convert.ToInt32(field.GetValue(null)), text.Length > 0 ? text[0].Value : field.Name);
			}
			comboBox.DataSource = null;
			comboBox.ValueMember = "Value";
			comboBox.DisplayMember = "Text";
			comboBox.DataSource = table;
		}

		/// <summary>
		/// Copies a native structure's bytes (such as a registry blob) into a new instance of type.
		/// </summary>
		public static object ByteArrayToStruct(byte[] data, Type type)
		{
			if (data.Length < Marshal.SizeOf(type))
				throw new ArgumentException("The data is shorter than " + type.Name + ".", "data");
			GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
			try
			{
				return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
			}
			finally
			{
				handle.Free();
			}
		}
	}
}
