using System;
using System.Data;
using Microsoft.Win32;
using CS_Utility_Lib;

namespace KW_ConfigTools
{
	/// <summary>
	/// The toolbar settings the external Toolbar Designer edits. They are the table's rows under
	/// 'Designer'; while the designer runs they are copied to HKLM\SOFTWARE\DormeRo\GuiSwap, the
	/// key it is started on, and read back from there when its changes are kept.
	/// </summary>
	internal class GuiSwap
	{
		private const string SwapKey = "SOFTWARE\\DormeRo\\GuiSwap";
		private const string DesignerKey = "Designer";

		internal bool SwapSet { get; private set; }

		private static DataRow[] DesignerRows()
		{
			return SubMain.Settings.KwSettings.Select("registry_key_path = 'Designer' OR registry_key_path LIKE 'Designer\\*'");
		}

		/// <summary>
		/// Removes the toolbar rows from the settings table.
		/// </summary>
		internal void ClearFromTable()
		{
			foreach (DataRow row in DesignerRows())
				row.Delete();
			SubMain.Settings.KwSettings.AcceptChanges();
		}

		/// <summary>
		/// Replaces the toolbar rows with the values under HKLM\SOFTWARE\location\Designer.
		/// </summary>
		internal void LoadFromRegistry(string location)
		{
			ClearFromTable();
			using (RegistryKey key = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\" + location + "\\" + DesignerKey, false, false))
				AddRows(key, DesignerKey);
			SubMain.Settings.KwSettings.AcceptChanges();
		}

		/// <summary>
		/// Copies the toolbar rows to the designer's key, replacing what was there.
		/// </summary>
		internal void SetGuiSwap()
		{
			ClearGuiSwap();
			using (RegistryKey root = RegistryUtils.CreateRegKey(RegistryHive.LocalMachine, SwapKey, false))
			{
				foreach (DataRow row in DesignerRows())
				{
					string path = row[SubMain.Settings.registry_key_path].ToString().Substring(DesignerKey.Length).TrimStart('\\');
					RegistryKey key = path.Length == 0 ? root : root.CreateSubKey(path);
					if (row[SubMain.Settings.registry_value_type].ToString() == "dword")
						key.SetValue(row[SubMain.Settings.registry_value_name].ToString(), Convert.ToInt32(row[SubMain.Settings.current_value], SubMain.NumberFormat), RegistryValueKind.DWord);
					else
						key.SetValue(row[SubMain.Settings.registry_value_name].ToString(), row[SubMain.Settings.current_value].ToString());
					if (key != root)
						key.Close();
				}
			}
			SwapSet = true;
		}

		/// <summary>
		/// Deletes the designer's key.
		/// </summary>
		internal void ClearGuiSwap()
		{
			using (RegistryKey parent = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\DormeRo", true, false))
			{
				if (parent != null)
					parent.DeleteSubKeyTree("GuiSwap", false);
			}
			SwapSet = false;
		}

		/// <summary>
		/// Takes the designer's key back into the table as the toolbar rows.
		/// </summary>
		internal void SaveToTable()
		{
			ClearFromTable();
			using (RegistryKey key = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, SwapKey, false, false))
				AddRows(key, DesignerKey);
			SubMain.Settings.KwSettings.AcceptChanges();
		}

		private static void AddRows(RegistryKey key, string path)
		{
			if (key == null)
				return;
			foreach (string name in key.GetValueNames())
			{
				switch (key.GetValueKind(name))
				{
					case RegistryValueKind.DWord:
						SubMain.Settings.add_row(path, name, "dword", false, 7, kw_tabs.user_interface, kw_xml_group.user_interface, string.Empty, string.Empty, Convert.ToInt32(key.GetValue(name), SubMain.NumberFormat));
						break;
					case RegistryValueKind.String:
					case RegistryValueKind.ExpandString:
						SubMain.Settings.add_row(path, name, "string", false, 7, kw_tabs.user_interface, kw_xml_group.user_interface, string.Empty, string.Empty, key.GetValue(name).ToString());
						break;
				}
			}
			foreach (string sub in key.GetSubKeyNames())
			{
				using (RegistryKey subKey = key.OpenSubKey(sub))
					AddRows(subKey, path + "\\" + sub);
			}
		}
	}
}
