using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using CS_Utility_Lib;
using DormeRo;
using System.Security.AccessControl;
using System.Security.Principal;

namespace KW_ConfigTools
{
    /// <summary>
    /// Because every member is an explicit interface implementation, callers must hold an interface
    /// reference to reach anything, which is why Clone and the collection methods cast this to
    /// I_Secondary_Monitors first. All views share ItemsArray, so an instance is used through one
    /// view only: each view casts the stored entries to its own item type when reading, and an
    /// entry of another type throws InvalidCastException.
    /// </summary>
    internal class Generic_Lists: I_Custom_Timeouts, I_Session_End_Devices, I_Attract_Screens, I_Secondary_Monitors, I_Secondary_Monitors_Collection, I_Phone_Numbers, I_Device_Monitoring, I_Input_Devices, I_Output_Devices, I_Dialog_Blocking, I_WMIHeartbeatItems, I_DotNetAssemblies
	{
		/// <summary>
		/// Untyped store behind every interface view. Positions here are 0-based while the table
		/// names are 1-based, so position 0 is saved as 'Custom URL 1', 'Page 1', 'Phone Number 1'
		/// and so on, and position 4 as the names ending in 5.
		/// </summary>
		private ArrayList ItemsArray;
        /// <summary>
        /// 1-based number of the secondary monitor this instance stands for. It is spliced into key
        /// paths, so a value of 3 makes every page query target 'Secondary Monitors\Secondary
        /// Monitor 3' and its '\URLs' subkey. The I_Secondary_Monitors setter rejects values below
        /// 1.
        /// </summary>
        private int __MonitorPosition;
        /// <summary>
        /// Value kept for the monitor's 'Page Delay' row. It starts at 15, is replaced by
        /// Load_From_Settings_Table and is written back unchanged by Save_To_Table.
        /// </summary>
        private int __PageDelay;

        /// <summary>
        /// Creates an empty list with monitor position 1 and page delay 15, so a fresh instance
        /// used as I_Secondary_Monitors reads and writes 'Secondary Monitor 1' until
        /// MonitorPosition is changed. The same defaults apply whichever interface the instance is
        /// later used through.
        /// </summary>
        internal Generic_Lists() : base()
		{
			ItemsArray = new ArrayList();
            if(this != null)
            {
                __MonitorPosition = 1;
                __PageDelay = 15;
            }
		}

        /// <summary>
        /// Runs only when the garbage collector finalizes the object and just drops the list
        /// reference; the object owns no other resources in the shown code.
        /// </summary>
        ~Generic_Lists()
		{
			ItemsArray = null;
		}
		
		/// <summary>
		/// Used by the views whose Clear empties the list outright; the input and output views keep
		/// their fixed slot count and refill the slots with blank items instead.
		/// </summary>
		private void common_Clear()
		{
			ItemsArray.Clear();
		}
		
		/// <summary>
		/// Raw entry count, which includes any null entries; the save loops skip nulls but still
		/// count them in the stored total.
		/// </summary>
		private int common_Count
		{
			get
			{
				return ItemsArray.Count;
			}
		}
		
		/// <summary>
		/// Removes by position and shifts every later entry down one place, so those entries also
		/// take lower numbers in the table on the next save. An index outside 0..Count-1 throws
		/// ArgumentOutOfRangeException from the ArrayList.
		/// </summary>
		private void common_Remove(int Index)
		{
			ItemsArray.RemoveAt(Index);
		}
		
		/// <summary>
		/// Both entries are read before either slot is written, so an out-of-range index throws
		/// ArgumentOutOfRangeException with the list unchanged. Equal indexes leave the list as it
		/// was.
		/// </summary>
		private void common_Swap(int Index_1, int Index_2)
		{
			object loTemp_1 = null;
			object loTemp_2 = null;
			
			loTemp_1 = ItemsArray[Index_1];
			loTemp_2 = ItemsArray[Index_2];
			ItemsArray[Index_1] = loTemp_2;
            ItemsArray[Index_2] = loTemp_1;
			
			loTemp_1 = null;
			loTemp_2 = null;
		}

		#region I_Custom_Timeouts

		/// <summary>
		/// Removes every numbered 'Custom Timeout N' and 'Custom URL N' row under 'Screen
		/// Saver\Custom Timeout' and resets 'Custom Count' to 0. Only rows whose is_depricated flag
		/// is false are touched. The count row must match exactly once; otherwise KWConfigException
		/// is thrown after the deletions have been made but before they are committed.
		/// </summary>
		private static void I_Custom_Timeouts_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name LIKE 'Custom Timeout %' AND is_depricated = false");
            // DataRow.Delete removes a row that was added since the last commit at once and only
            // marks an unchanged row as Deleted; the AcceptChanges at the end removes the marked
            // rows for good. DataTable.Select skips Deleted rows, so later queries in the same
            // call no longer see them.
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // The space before the % means only numbered names such as 'Custom URL 1' or 'Custom
            // URL 12' match; a bare 'Custom URL' would not.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name LIKE 'Custom URL %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            /// Set Count to 0
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name = 'Custom Count' AND is_depricated = false");
            // The same exactly-one rule on the count row is enforced by the load and save methods
            // of this list, so a table with no count row or a duplicate one fails in all three.
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Custom_Timeouts_Clear_From_Table(Screen Saver\\Custom Timeout): not one 'Custom Count' entry");
            }
            // AcceptChanges also sets every row of KwSettings back to Unchanged, so any later code
            // that looks for edited rows through RowState or GetChanges will not see these changes
            // or any earlier uncommitted ones.
            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
		}
		
		/// <summary>
		/// Appends a new item holding the page and its timeout. ArrayList.Add returns the new
		/// 0-based index, which is never negative, so the method returns true whenever it returns
		/// at all; a failure would surface as an exception instead.
		/// </summary>
		bool I_Custom_Timeouts.Add(string Page, int Page_Timeout)
		{
			CustomTimeoutItem x = null;
			int y = -1;
			
			x = new CustomTimeoutItem();
			
			x.Page = Page;
			x.Page_Timeout = Page_Timeout;
			y = ItemsArray.Add(x);
			
			x = null;
			
			return (y >= 0);
		}
		
		/// <summary>
		/// Empties only the in-memory list; the table rows stay until Clear_From_Table or
		/// Save_To_Table runs.
		/// </summary>
		void I_Custom_Timeouts.Clear()
		{
			common_Clear();
		}
		
		/// <summary>
		/// Instance entry point for the static clear routine so it can be reached through the
		/// interface.
		/// </summary>
		void I_Custom_Timeouts.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
			I_Custom_Timeouts_Clear_From_Table(ref settings_tbl);
		}
		
		/// <summary>
		/// Length of the list, which Save_To_Table writes as 'Custom Count'.
		/// </summary>
		int I_Custom_Timeouts.Count
		{
			get
			{
				return common_Count;
			}
		}
		
		/// <summary>
		/// Returns the stored item itself, so edits made to it show up in the list and in the next
		/// save. A bad index throws ArgumentOutOfRangeException.
		/// </summary>
		CustomTimeoutItem I_Custom_Timeouts.Item(int Index)
		{
			return (CustomTimeoutItem)(ItemsArray[Index]);
		}
		
		/// <summary>
		/// Reads 'Custom Count' and then, for each N from 1 to that count, the 'Custom URL N' and
		/// 'Custom Timeout N' rows. A missing or duplicated numbered row leaves that field at the
		/// new item's default, but the item is still added, so the number of items added always
		/// equals the count. Items are appended to whatever the list already holds; this method
		/// does not clear it first.
		/// </summary>
		void I_Custom_Timeouts.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			CustomTimeoutItem Item;
			int TO_Count = 0;
			int TO_Counter = 0;
			
			Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name = 'Custom Count' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                // Convert.ToInt32 with SubMain.NumberFormat parses the stored value with that
                // format provider; text that is not a whole number throws FormatException and
                // stops the load before any item is added.
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Screen Saver\\Custom Timeout): not one 'Custom Count' entry");
            }
			
			// Example: a count of 2 looks up 'Custom URL 1', 'Custom Timeout 1', 'Custom URL 2'
			// and 'Custom Timeout 2'. A count of 0 or a negative count adds nothing.
			for(TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
			{
				Item = new CustomTimeoutItem();
				
				// The parentheses around TO_Counter + 1 make the addition numeric before it is
				// joined to the text: for TO_Counter 0 the name becomes 'Custom URL 1', whereas
				// without them it would become 'Custom URL 01'.
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name = 'Custom URL " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					Item.Page = Rows[0]["current_value"].ToString();
				}
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name = 'Custom Timeout " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					// The timeout is parsed with SubMain.NumberFormat; a non-numeric value throws
					// FormatException.
					Item.Page_Timeout = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
				}
				
				// Added even when neither row was found, which keeps later items at their own
				// positions.
				ItemsArray.Add(Item);
			}
		}
		
		/// <summary>
		/// Later items move down one place, so on the next save they are renumbered without gaps.
		/// </summary>
		void I_Custom_Timeouts.Remove(int Index)
		{
			common_Remove(Index);
		}
		
		/// <summary>
		/// Rebuilds this list's rows from scratch: the clear step deletes the old numbered rows and
		/// commits, the count row then receives the list length, and add_row inserts a URL row and
		/// a timeout row per item, numbered from 1. Because the old rows are gone first, shrinking
		/// the list from 5 entries to 3 leaves no stale 'Custom URL 4' or 'Custom URL 5' rows
		/// behind.
		/// </summary>
		void I_Custom_Timeouts.Save_To_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			byte ReqConfigVer;
			int TO_Count = 0;
			int TO_Counter = 0;
			CustomTimeoutItem Item;
			
			// Passed unchanged to every add_row call in this method.
			ReqConfigVer = 6;
			
			// Must run before the count lookup and the inserts; otherwise add_row would insert
			// rows next to old rows of the same name.
			I_Custom_Timeouts_Clear_From_Table(ref settings_tbl);
			// Read after the clear, which touches only table rows, so it is the in-memory list
			// length.
			TO_Count = common_Count;
			
			// Found again after the clear, where its value was set to 0; it now receives the real
			// length.
			Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Custom Timeout' AND registry_value_name = 'Custom Count' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = TO_Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(Screen Saver\\Custom Timeout): not one 'Custom Count' entry");
            }
			
			for(TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
			{
				Item = (CustomTimeoutItem)(ItemsArray[TO_Counter]);
				// A null entry writes no rows, yet it is still counted in 'Custom Count' and keeps
				// its number, so the next load would create an item with default values at that
				// position.
				if(Item != null)
				{
					// The URL is written with the 'string' type tag and the timeout with 'dword';
					// the tab and XML-group enum values place both rows in the custom-timeout
					// group.
					settings_tbl.add_row("Screen Saver\\Custom Timeout", "Custom URL " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Screen_Saver_Custom_Timeout, kw_xml_group.Screen_Saver_Custom_Timeout, string.Empty, string.Empty, Item.Page);
					settings_tbl.add_row("Screen Saver\\Custom Timeout", "Custom Timeout " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_Custom_Timeout, kw_xml_group.Screen_Saver_Custom_Timeout, string.Empty, string.Empty, Item.Page_Timeout);
				}
			}
		}
		
		/// <summary>
		/// Exchanges two entries, so on the next save each takes the other's number.
		/// </summary>
		void I_Custom_Timeouts.Swap(int Index_1, int Index_2)
		{
			common_Swap(Index_1, Index_2);
		}

		#endregion
		#region I_Session_End_Devices

		/// <summary>
		/// Same clear pattern as the custom timeouts, applied to three numbered names per device
		/// under 'Screen Saver\Session Devices' (name, port and type), with 'Session Device Count'
		/// reset to 0 and KWConfigException if that row is not present exactly once.
		/// </summary>
		private static void I_Session_End_Devices_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name LIKE 'Session Device Name %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // Each pattern ends in a space before the %, so 'Session Device Port %' matches only
            // numbered port rows and never the count row.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name LIKE 'Session Device Port %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name LIKE 'Session Device Type %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            /// Set Count to 0
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Count' AND is_depricated = false");
            // Checked only after all numbered rows are deleted; a failure here leaves those
            // deletions uncommitted in the table.
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Session_End_Devices_Clear_From_Table(Screen Saver\\Session Devices): not one 'Session Device Count' entry");
            }
            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
		}
		
		/// <summary>
		/// Stores the three values as given; no range check is made on the type or the COM port.
		/// </summary>
		bool I_Session_End_Devices.Add(int Device_Type, string Device_Name, int Device_COM_Port)
		{
			SessionEndDeviceItem x = null;
			int y = -1;
			
			x = new SessionEndDeviceItem();
			
			x.Device_Type = Device_Type;
			x.Device_Name = Device_Name;
			x.Device_COM_Port = Device_COM_Port;
			y = ItemsArray.Add(x);
			
			x = null;
			
			return (y >= 0);
		}
		
		/// <summary>
		/// Clears the list only; table rows stay until the next clear or save on the table.
		/// </summary>
		void I_Session_End_Devices.Clear()
		{
			common_Clear();
		}
		
		void I_Session_End_Devices.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
			I_Session_End_Devices_Clear_From_Table(ref settings_tbl);
		}
		
		/// <summary>
		/// Number of devices, written as 'Session Device Count' on save.
		/// </summary>
		int I_Session_End_Devices.Count
		{
			get
			{
				return common_Count;
			}
		}
		
		/// <summary>
		/// Returns the stored item, not a copy.
		/// </summary>
		SessionEndDeviceItem I_Session_End_Devices.Item(int Index)
		{
			return (SessionEndDeviceItem)(ItemsArray[Index]);
		}
		
		/// <summary>
		/// Builds one item per number from 1 to 'Session Device Count', reading 'Session Device
		/// Name N', 'Session Device Port N' and 'Session Device Type N'. Missing rows leave the
		/// item's defaults; a port or type that does not parse as an integer throws
		/// FormatException. Items are appended to the existing list.
		/// </summary>
		void I_Session_End_Devices.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			SessionEndDeviceItem Item;
			int TO_Count = 0;
			int TO_Counter = 0;
			
			Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Count' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Screen Saver\\Session Devices): not one 'Session Device Count' entry");
            }
			
			for(TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
			{
				Item = new SessionEndDeviceItem();
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Name " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					Item.Device_Name = Rows[0]["current_value"].ToString();
				}
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Port " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					// The port row is written with the 'string' tag on save, so it is converted
					// back to a number here.
					Item.Device_COM_Port = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
				}
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Type " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					Item.Device_Type = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
				}
				
				ItemsArray.Add(Item);
			}
		}
		
		/// <summary>
		/// Later devices shift down one place and are renumbered on the next save.
		/// </summary>
		void I_Session_End_Devices.Remove(int Index)
		{
			common_Remove(Index);
		}
		
		/// <summary>
		/// Writes the count and then three rows per non-null device. The port is tagged 'string'
		/// and the type 'dword', and the name is written as text.
		/// </summary>
		void I_Session_End_Devices.Save_To_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			byte ReqConfigVer;
			int TO_Count = 0;
			int TO_Counter = 0;
			SessionEndDeviceItem Item;
			
			ReqConfigVer = 6;
			
			// Clearing first removes every numbered row, so devices that were removed from the
			// list leave no rows behind.
			I_Session_End_Devices_Clear_From_Table(ref settings_tbl);
			TO_Count = common_Count;
			
			Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\Session Devices' AND registry_value_name = 'Session Device Count' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = TO_Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(Screen Saver\\Session Devices): not one 'Session Device Count' entry");
            }
			
			// Example: two devices produce 'Session Device Name 1', 'Session Device Port 1',
			// 'Session Device Type 1' and the same three names ending in 2, with the count set to
			// 2.
			for(TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
			{
				Item = (SessionEndDeviceItem)(ItemsArray[TO_Counter]);
				if(Item != null)
				{
					settings_tbl.add_row("Screen Saver\\Session Devices", "Session Device Name " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Screen_Saver_Session_Devices, kw_xml_group.Screen_Saver_Session_Devices, string.Empty, string.Empty, Item.Device_Name);
					settings_tbl.add_row("Screen Saver\\Session Devices", "Session Device Port " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Screen_Saver_Session_Devices, kw_xml_group.Screen_Saver_Session_Devices, string.Empty, string.Empty, Item.Device_COM_Port);
					settings_tbl.add_row("Screen Saver\\Session Devices", "Session Device Type " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_Session_Devices, kw_xml_group.Screen_Saver_Session_Devices, string.Empty, string.Empty, Item.Device_Type);
				}
			}
		}

		#endregion
		#region I_Attract_Screens
		
		/// <summary>
		/// The numbered rows live under 'Screen Saver\URLs' but the count 'Number Screen Saver
		/// Pages' sits one level up under 'Screen Saver', so this clear works on two key paths. The
		/// count row must be present exactly once or KWConfigException is thrown.
		/// </summary>
		private static void I_Attract_Screens_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\URLs' AND registry_value_name LIKE 'Screen Server Page %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // Matches the per-page action rows, which Add fills from Attract_Action.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\URLs' AND registry_value_name LIKE 'Start Page Override %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // Matches the per-page time rows, which Add fills from Attract_Timeout_Sec.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\URLs' AND registry_value_name LIKE 'Page Time on Screen %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            /// Set Count to 0
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver' AND registry_value_name = 'Number Screen Saver Pages' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Attract_Screens_Clear_From_Table(Screen Saver): not one 'Number Screen Saver Pages' entry");
            }
            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
		}
		
		/// <summary>
		/// Attract_URL is saved as 'Screen Server Page N', Attract_Action as 'Start Page Override
		/// N' and Attract_Timeout_Sec as 'Page Time on Screen N'. No value is checked.
		/// </summary>
		bool I_Attract_Screens.Add(string Attract_URL, int Attract_Action, int Attract_Timeout_Sec)
		{
			AttractScreenItem x = null;
			int y = -1;
			
			x = new AttractScreenItem();
			
			x.Attract_URL = Attract_URL;
			x.Attract_Action = Attract_Action;
			x.Attract_Timeout_Sec = Attract_Timeout_Sec;
			y = ItemsArray.Add(x);
			
			x = null;
			
			return (y >= 0);
		}
		
		/// <summary>
		/// Empties the list only.
		/// </summary>
		void I_Attract_Screens.Clear()
		{
			common_Clear();
		}
		
		void I_Attract_Screens.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
			I_Attract_Screens_Clear_From_Table(ref settings_tbl);
		}
		
		/// <summary>
		/// Number of pages, saved as 'Number Screen Saver Pages'.
		/// </summary>
		int I_Attract_Screens.Count
		{
			get
			{
				return common_Count;
			}
		}
		
		/// <summary>
		/// Returns the stored item, so edits reach the next save.
		/// </summary>
		AttractScreenItem I_Attract_Screens.Item(int Index)
		{
			return (AttractScreenItem)(ItemsArray[Index]);
		}
		
		/// <summary>
		/// Reads 'Number Screen Saver Pages' from 'Screen Saver' and then three rows per page from
		/// 'Screen Saver\URLs'. The count must be present exactly once or KWConfigException is
		/// thrown; numbered rows that are missing leave defaults. Pages are appended, not merged
		/// with existing entries.
		/// </summary>
		void I_Attract_Screens.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			AttractScreenItem Item;
			int TO_Count = 0;
			int TO_Counter = 0;
			
			Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver' AND registry_value_name = 'Number Screen Saver Pages' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                // A count that does not parse as an integer throws FormatException before any page
                // is read.
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Screen Saver): not one 'Number Screen Saver Pages' entry");
            }
			
			for(TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
			{
				Item = new AttractScreenItem();
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\URLs' AND registry_value_name = 'Screen Server Page " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					Item.Attract_URL = Rows[0]["current_value"].ToString();
				}
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\URLs' AND registry_value_name = 'Start Page Override " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					// The action value is read as an integer with SubMain.NumberFormat.
					Item.Attract_Action = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
				}
				
				Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver\\URLs' AND registry_value_name = 'Page Time on Screen " + (TO_Counter + 1) + "' AND is_depricated = false");
				if(Rows.GetLength(0) == 1)
				{
					// Seconds on screen, parsed the same way.
					Item.Attract_Timeout_Sec = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
				}
				
				ItemsArray.Add(Item);
			}
		}
		
		/// <summary>
		/// Later pages move up by one and are renumbered on the next save.
		/// </summary>
		void I_Attract_Screens.Remove(int Index)
		{
			common_Remove(Index);
		}
		
		/// <summary>
		/// Clears the old page rows, writes the count under 'Screen Saver' and then adds three rows
		/// per non-null page under 'Screen Saver\URLs': the URL tagged 'string' and the action and
		/// time tagged 'dword'.
		/// </summary>
		void I_Attract_Screens.Save_To_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			byte ReqConfigVer;
			int TO_Count = 0;
			int TO_Counter = 0;
			AttractScreenItem Item;
			
			// Passed unchanged to each add_row call here.
			ReqConfigVer = 6;
			
			I_Attract_Screens_Clear_From_Table(ref settings_tbl);
			TO_Count = common_Count;
			
			Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Screen Saver' AND registry_value_name = 'Number Screen Saver Pages' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = TO_Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(Screen Saver): not one 'Number Screen Saver Pages' entry");
            }

            // Example: with three pages the loop writes 'Screen Server Page 1' to 'Screen Server
            // Page 3' plus the matching override and time rows, and the count row holds 3.
            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = (AttractScreenItem)(ItemsArray[TO_Counter]);
                if (Item != null)
                {
                    settings_tbl.add_row("Screen Saver\\URLs", "Screen Server Page " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Screen_Saver_URLs, kw_xml_group.Screen_Saver_URLs, string.Empty, string.Empty, Item.Attract_URL);
                    settings_tbl.add_row("Screen Saver\\URLs", "Start Page Override " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_URLs, kw_xml_group.Screen_Saver_URLs, string.Empty, string.Empty, Item.Attract_Action);
                    settings_tbl.add_row("Screen Saver\\URLs", "Page Time on Screen " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_URLs, kw_xml_group.Screen_Saver_URLs, string.Empty, string.Empty, Item.Attract_Timeout_Sec);
                }
            }
		}
		
		/// <summary>
		/// Exchanges two pages, so they trade numbers on save.
		/// </summary>
		void I_Attract_Screens.Swap(int Index_1, int Index_2)
		{
			common_Swap(Index_1, Index_2);
		}

		#endregion
		#region I_Secondary_Monitors

        /// <summary>
        /// Clears the page rows of the monitor at the given position without touching this
        /// instance: a throwaway Generic_Lists is pointed at that position and its instance clear
        /// runs. A position below 1 throws ArgumentOutOfRangeException from the MonitorPosition
        /// setter before any row is deleted.
        /// </summary>
        private static void I_Secondary_Monitors_Clear_From_Table(ref Settings_Table_Functions settings_tbl, int MonitorPosition)
        {
            I_Secondary_Monitors mon = new Generic_Lists();
            mon.MonitorPosition = MonitorPosition;
            mon.Clear_From_Table(ref settings_tbl);
            mon.Clear();
            mon = null;
        }

		/// <summary>
		/// Deletes 'Page N' and 'OverrideSec N' under this monitor's '\URLs' subkey and also
		/// deletes its 'Number Pages' row outright, where the other lists set their count to 0;
		/// Save_To_Table creates that row again when it is missing. 'Page Delay' is kept. No row
		/// has to exist, so this clear never throws because of a missing count.
		/// </summary>
		private void I_Secondary_Monitors_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "\\URLs' AND registry_value_name LIKE 'Page %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // The space before % keeps this to numbered rows such as 'OverrideSec 1'.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "\\URLs' AND registry_value_name LIKE 'OverrideSec %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // Set Count to 0
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "' AND registry_value_name = 'Number Pages' AND is_depricated = false");
            // Every matching 'Number Pages' row is deleted, however many there are.
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }

            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
        }

        /// <summary>
        /// CustomInterval is saved as 'OverrideSec N' next to the 'Page N' URL row.
        /// </summary>
        bool I_Secondary_Monitors.Add(string Secondary_URL, int CustomInterval)
        {
            SecondaryMonitorItem x = null;
            int y = -1;

            x = new SecondaryMonitorItem();

            x.Secondary_URL = Secondary_URL;
            x.CustomInterval = CustomInterval;
            y = ItemsArray.Add(x);

            x = null;

            return (y >= 0);
        }

        /// <summary>
        /// Empties the page list; MonitorPosition and PageDelay keep their values.
        /// </summary>
        void I_Secondary_Monitors.Clear()
        {
            common_Clear();
        }

        /// <summary>
        /// Clears rows at this instance's own MonitorPosition.
        /// </summary>
        void I_Secondary_Monitors.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_Secondary_Monitors_Clear_From_Table(ref settings_tbl);
        }

        /// <summary>
        /// Clears rows of another monitor by position, through the static helper.
        /// </summary>
        void I_Secondary_Monitors.Clear_From_Table(ref Settings_Table_Functions settings_tbl, int MonitorPosition)
        {
            I_Secondary_Monitors_Clear_From_Table(ref settings_tbl, MonitorPosition);
        }
		
		/// <summary>
		/// Number of pages, saved as 'Number Pages'.
		/// </summary>
		int I_Secondary_Monitors.Count
		{
			get
			{
				return common_Count;
			}
		}

        /// <summary>
        /// Changing the position only redirects later loads, saves and clears to another 'Secondary
        /// Monitor N' key; rows already written under the old number stay. Zero or a negative value
        /// throws ArgumentOutOfRangeException and keeps the old position.
        /// </summary>
        int I_Secondary_Monitors.MonitorPosition
        {
            get
            {
                return __MonitorPosition;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("MonitorPosition", value, "MonitorPosition must be 1 or greater");
                }
                __MonitorPosition = value;
            }
        }
        /// <summary>
        /// No range check is made here; any int is stored and written to 'Page Delay' as it is.
        /// </summary>
        int I_Secondary_Monitors.PageDelay
        {
            get
            {
                return __PageDelay;
            }
            set
            {
                __PageDelay = value;
            }
        }

        /// <summary>
        /// Returns the stored page item, not a copy.
        /// </summary>
        SecondaryMonitorItem I_Secondary_Monitors.Item(int Index)
		{
			return (SecondaryMonitorItem)(ItemsArray[Index]);
		}
		
		/// <summary>
		/// Requires exactly one 'Number Pages' and one 'Page Delay' row under this monitor's key,
		/// or throws KWConfigException; the delay replaces __PageDelay before any page is read.
		/// Each page is then read from 'Page N' and 'OverrideSec N' under the '\URLs' subkey and
		/// appended to the list.
		/// </summary>
		void I_Secondary_Monitors.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
		{
            DataRow[] Rows;
            SecondaryMonitorItem Item;
            int TO_Count = 0;
            int TO_Counter = 0;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "' AND registry_value_name = 'Number Pages' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "): not one 'Number Pages' entry");
            }

            // Read after the count check, so a missing count throws before the stored delay is
            // changed.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "' AND registry_value_name = 'Page Delay' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                __PageDelay = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "): not one 'Page Delay' entry");
            }
            
            // Example: position 2 with 'Number Pages' 2 reads 'Page 1', 'OverrideSec 1', 'Page 2'
            // and 'OverrideSec 2' under 'Secondary Monitors\Secondary Monitor 2\URLs'.
            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = new SecondaryMonitorItem();

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "\\URLs' AND registry_value_name = 'Page " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Secondary_URL = Rows[0]["current_value"].ToString();
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "\\URLs' AND registry_value_name = 'OverrideSec " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // The override is converted from its text with Convert.ToInt32(string), which
                    // uses the current culture and not SubMain.NumberFormat; a non-integer throws
                    // FormatException.
                    Item.CustomInterval = Convert.ToInt32(Rows[0]["current_value"].ToString());
                }
                
                ItemsArray.Add(Item);
            }
		}
		
		/// <summary>
		/// Later pages move down one place and take lower numbers on save.
		/// </summary>
		void I_Secondary_Monitors.Remove(int Index)
		{
			common_Remove(Index);
		}
		
		/// <summary>
		/// Clears this monitor's page rows, sets or creates 'Number Pages' and 'Page Delay', and
		/// appends two rows per page under the '\URLs' subkey. The count row is created here when
		/// missing because the clear step deletes it.
		/// </summary>
		void I_Secondary_Monitors.Save_To_Table(ref Settings_Table_Functions settings_tbl)
		{
            DataRow[] Rows;
            byte ReqConfigVer;
            int TO_Count = 0;
            int TO_Counter = 0;
            SecondaryMonitorItem Item;
            // Page key for this monitor, for example 'Secondary Monitors\Secondary Monitor 2\URLs'
            // at position 2.
            string CurrentMonitor = "Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "\\URLs";
            
            // Passed to the page rows; the count and delay rows created below pass 4 directly.
            ReqConfigVer = 4;
			
            I_Secondary_Monitors_Clear_From_Table(ref settings_tbl);
            TO_Count = common_Count;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "' AND registry_value_name = 'Number Pages' AND is_depricated = false");
            // After the clear no 'Number Pages' row is left, so this branch normally runs: add_row
            // creates the row with 0 and the returned row then receives the real count. If several
            // rows match instead, each one is set.
            if (Rows.Length < 1)
            {
                DataRow Row = settings_tbl.add_row("Secondary Monitors\\Secondary Monitor " + __MonitorPosition, "Number Pages", "dword", false, 4, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, 0);
                Row[settings_tbl.current_value] = TO_Count;
            }
            else
            {
                foreach (DataRow Row in Rows)
                {
                    Row[settings_tbl.current_value] = TO_Count;
                }
            }

            // 'Page Delay' survives the clear, so the existing row is normally updated; add_row,
            // with three extra numeric arguments, runs only when the row is missing.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + __MonitorPosition + "' AND registry_value_name = 'Page Delay' AND is_depricated = false");
            if (Rows.Length < 1)
            {
                DataRow Row = settings_tbl.add_row("Secondary Monitors\\Secondary Monitor " + __MonitorPosition, "Page Delay", "dword", false, 4, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, -10, 28800, 15);
                Row[settings_tbl.current_value] = __PageDelay;
            }
            else
            {
                foreach(DataRow Row in Rows)
                {
                    Row[settings_tbl.current_value] = __PageDelay;
                }
            }

            // Example: three pages at position 2 give 'Page 1' to 'Page 3' and 'OverrideSec 1' to
            // 'OverrideSec 3' under 'Secondary Monitors\Secondary Monitor 2\URLs', with 'Number
            // Pages' set to 3. Null pages write nothing but still count.
            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = (SecondaryMonitorItem)(ItemsArray[TO_Counter]);
                if (Item != null)
                {
                    settings_tbl.add_row(CurrentMonitor, "Page " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, Item.Secondary_URL);
                    settings_tbl.add_row(CurrentMonitor, "OverrideSec " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, Item.CustomInterval);
                }
            }
		}
		
		/// <summary>
		/// Exchanges two pages, which trade 'Page N' numbers on the next save.
		/// </summary>
		void I_Secondary_Monitors.Swap(int Index_1, int Index_2)
		{
			common_Swap(Index_1, Index_2);
		}

        /// <summary>
        /// Builds a separate Generic_Lists with the same position, delay and pages. Each page
        /// becomes a new SecondaryMonitorItem through Add, so editing the clone's pages leaves this
        /// instance's pages alone. The casts to I_Secondary_Monitors are needed because the members
        /// are only reachable through the interface.
        /// </summary>
        I_Secondary_Monitors I_Secondary_Monitors.Clone()
        {
            I_Secondary_Monitors ReturnObject = new Generic_Lists();
            ReturnObject.MonitorPosition = ((I_Secondary_Monitors)this).MonitorPosition;
            ReturnObject.PageDelay = ((I_Secondary_Monitors)this).PageDelay;
            for (int x = 0; x < ((I_Secondary_Monitors)this).Count; x++)
            {
                ReturnObject.Add(((I_Secondary_Monitors)this).Item(x).Secondary_URL, ((I_Secondary_Monitors)this).Item(x).CustomInterval);
            }
            return ReturnObject;
        }
		
		#endregion
        #region I_Secondary_Monitors_Collection

        /// <summary>
        /// Sets 'Number Secondary Monitors' to 0, throwing KWConfigException unless exactly one row
        /// matches, and then clears each held monitor's page rows at that monitor's own
        /// MonitorPosition. Rows of monitor numbers beyond the held list are not touched, for
        /// example 'Secondary Monitor 4' when only three monitors are held.
        /// </summary>
        private void I_Secondary_Monitors_Collection_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // Set Count to 0
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors' AND registry_value_name = 'Number Secondary Monitors' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Secondary_Monitors_Collection_Clear_From_Table(Secondary Monitors): not one 'Number Secondary Monitors' entry");
            }
            // Each entry must be an I_Secondary_Monitors or the cast throws InvalidCastException.
            // Every monitor's clear commits with AcceptChanges on its own, and a final commit
            // follows.
            for (int x = ItemsArray.Count - 1; x >= 0; x--)
            {
                ((I_Secondary_Monitors)ItemsArray[x]).Clear_From_Table(ref settings_tbl);
            }
            /* Commit table Update and Deletion */
            settings_tbl.KwSettings.AcceptChanges();
        }

        /// <summary>
        /// The setter stores the monitor without renumbering it, so its MonitorPosition keeps its
        /// earlier value until Save_To_Table renumbers all monitors.
        /// </summary>
        I_Secondary_Monitors I_Secondary_Monitors_Collection.this[int index]
        {
            get
            {
                return (I_Secondary_Monitors)ItemsArray[index];
            }
            set
            {
                ItemsArray[index] = value;
            }
        }

        /// <summary>
        /// Appends the monitor and stamps its MonitorPosition with the new 1-based index, so adding
        /// to a list of two sets position 3. The object passed in is stored and changed, not a
        /// copy. A null argument is appended and then throws NullReferenceException when its
        /// position is set.
        /// </summary>
        bool I_Secondary_Monitors_Collection.Add(I_Secondary_Monitors SecondaryMonitors)
        {
            int y = -1;

            y = ItemsArray.Add(SecondaryMonitors);

            if (y >= 0)
            {
                (ItemsArray[y] as I_Secondary_Monitors).MonitorPosition = y + 1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the monitor list; no table rows change.
        /// </summary>
        void I_Secondary_Monitors_Collection.Clear()
        {
            common_Clear();
        }

        void I_Secondary_Monitors_Collection.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_Secondary_Monitors_Collection_Clear_From_Table(ref settings_tbl);
        }

        /// <summary>
        /// Number of monitors, saved as 'Number Secondary Monitors'.
        /// </summary>
        int I_Secondary_Monitors_Collection.Count
        {
            get
            {
                return common_Count;
            }
        }
        
        /// <summary>
        /// Reads 'Number Secondary Monitors' and builds one Generic_Lists per monitor number, each
        /// loading its own pages from 'Secondary Monitor N'. A monitor missing its 'Number Pages'
        /// or 'Page Delay' row throws KWConfigException and ends the load, leaving the earlier
        /// monitors already added. Monitors are appended; the list is not cleared first.
        /// </summary>
        void I_Secondary_Monitors_Collection.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            I_Secondary_Monitors Item;
            int TO_Count = 0;
            int TO_Counter = 0;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors' AND registry_value_name = 'Number Secondary Monitors' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Secondary Monitors): not one 'Number Secondary Monitors' entry");
            }

            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                // The finally only drops the local reference; an exception from a monitor's load
                // still reaches the caller.
                try
                {
                    Item = new Generic_Lists();
                    // The position must be set before loading because the load queries use it in
                    // every key path.
                    Item.MonitorPosition = TO_Counter + 1;
                    Item.Load_From_Settings_Table(ref settings_tbl);

                    ((I_Secondary_Monitors_Collection)this).Add(Item);
                }
                finally
                {
                    Item = null;
                }
            }
        }

        /// <summary>
        /// Removes one monitor and renumbers every remaining one to its new index + 1; removing
        /// index 0 from three monitors turns positions 2 and 3 into 1 and 2. The table rows are
        /// moved only by the next save.
        /// </summary>
        void I_Secondary_Monitors_Collection.Remove(int Index)
        {
            common_Remove(Index);
            for (int x = 0; x < ItemsArray.Count; x++)
            {
                ((I_Secondary_Monitors)ItemsArray[x]).MonitorPosition = x + 1;
            }
        }

        /// <summary>
        /// Order matters here: old rows are cleared at the monitors' current positions, the
        /// top-level count is written, each 'Secondary Monitor N' gets 'Number Pages' and 'Page
        /// Delay' rows if they are missing, and then every monitor is renumbered to its index + 1
        /// and saves itself. Renumbering before each monitor's save makes the saved keys run from 1
        /// to the count with no gaps.
        /// </summary>
        void I_Secondary_Monitors_Collection.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            byte ReqConfigVer;
            int TO_Count = 0;
            int TO_Counter = 0;

            // Used only for the placeholder rows created in this method; each monitor's own
            // Save_To_Table passes its own value.
            ReqConfigVer = 4;

            I_Secondary_Monitors_Collection_Clear_From_Table(ref settings_tbl);
            TO_Count = common_Count;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors' AND registry_value_name = 'Number Secondary Monitors' AND is_depricated = false");
            if (Rows.GetLength(0) != 1)
            {
                throw new KWConfigException("Save_To_Table(Secondary Monitors): not one 'Number Secondary Monitors' entry");
            }
            // The count is written before the per-monitor loop so it reflects the list even if a
            // monitor's save throws later.
            Rows[0]["current_value"] = TO_Count;

            // Verify Page Delay Exists in Settings Table, Create If Not
            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                // For each position, 'Number Pages' is created with 0 when absent and 'Page Delay'
                // with the three extra numeric arguments, so both rows exist when the monitors
                // save.
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + (TO_Counter + 1).ToString() + "' AND registry_value_name = 'Number Pages' AND is_depricated = false");
                if (Rows.GetLength(0) < 1)
                {
                    settings_tbl.add_row("Secondary Monitors\\Secondary Monitor " + (TO_Counter + 1).ToString(), "Number Pages", "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, 0);
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Secondary Monitors\\Secondary Monitor " + (TO_Counter + 1).ToString() + "' AND registry_value_name = 'Page Delay' AND is_depricated = false");
                if (Rows.GetLength(0) < 1)
                {
                    settings_tbl.add_row("Secondary Monitors\\Secondary Monitor " + (TO_Counter + 1).ToString(), "Page Delay", "dword", false, ReqConfigVer, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, -10, 28800, 15);
                }
            }

            // Positions are reset here as well because the indexer setter can store a monitor
            // whose position does not match its index.
            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                ((I_Secondary_Monitors)ItemsArray[TO_Counter]).MonitorPosition = TO_Counter + 1;
                ((I_Secondary_Monitors)ItemsArray[TO_Counter]).Save_To_Table(ref settings_tbl);
            }
        }

        /// <summary>
        /// Swaps two monitors and gives each its new 1-based position; their rows move only on the
        /// next save.
        /// </summary>
        void I_Secondary_Monitors_Collection.Swap(int Index_1, int Index_2)
        {
            common_Swap(Index_1, Index_2);
            ((I_Secondary_Monitors)ItemsArray[Index_1]).MonitorPosition = Index_1 + 1;
            ((I_Secondary_Monitors)ItemsArray[Index_2]).MonitorPosition = Index_2 + 1;
        }
        #endregion
        #region I_Phone_Numbers
        /// <summary>
        /// Each phone field lives under its own key ('Communications\Phone Names', '\Phone
        /// Numbers', '\Phone URLs' and '\Phone DialPads'), while the count 'Number of Phone
        /// Numbers' sits under 'Communications' and must be present exactly once.
        /// </summary>
        private static void I_Phone_Numbers_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone Names' AND registry_value_name LIKE 'Phone Number Name %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // The key path keeps this pattern from matching the 'Phone Number Name N' and 'Phone
            // Number URL N' rows, which live under other keys.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone Numbers' AND registry_value_name LIKE 'Phone Number %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone URLs' AND registry_value_name LIKE 'Phone Number URL %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone DialPads' AND registry_value_name LIKE 'Phone DialPad %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            /// Set Count to 0
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications' AND registry_value_name = 'Number of Phone Numbers' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Phone_Numbers_Clear_From_Table(Communications): not one 'Number of Phone Numbers' entry");
            }
            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
        }

        /// <summary>
        /// Stores the four values as given; Show_Dialpad is later saved as dword 1 or 0.
        /// </summary>
        bool I_Phone_Numbers.Add(string Phone_Number, string Phone_Name, string Phone_URL, bool Show_Dialpad)
        {
            PhoneNumberItem x = null;
            int y = -1;

            x = new PhoneNumberItem();

            x.Phone_Number = Phone_Number;
            x.Phone_Name = Phone_Name;
            x.Phone_URL = Phone_URL;
            x.ShowDialpad = Show_Dialpad;
            y = ItemsArray.Add(x);

            x = null;

            return (y >= 0);
        }

        /// <summary>
        /// Empties the list only.
        /// </summary>
        void I_Phone_Numbers.Clear()
        {
            common_Clear();
        }

        void I_Phone_Numbers.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_Phone_Numbers_Clear_From_Table(ref settings_tbl);
        }

        /// <summary>
        /// Number of phone entries, saved as 'Number of Phone Numbers'.
        /// </summary>
        int I_Phone_Numbers.Count
        {
            get
            {
                return common_Count;
            }
        }

        /// <summary>
        /// Returns the stored entry, not a copy.
        /// </summary>
        PhoneNumberItem I_Phone_Numbers.Item(int Index)
        {
            return (PhoneNumberItem)(ItemsArray[Index]);
        }

        /// <summary>
        /// Reads the count from 'Communications' and then, per number N, the name, number, URL and
        /// dialpad rows from their four keys. Missing rows leave defaults and the entry is still
        /// added; entries are appended to the existing list.
        /// </summary>
        void I_Phone_Numbers.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            PhoneNumberItem Item;
            int TO_Count = 0;
            int TO_Counter = 0;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications' AND registry_value_name = 'Number of Phone Numbers' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Communications): not one 'Number of Phone Numbers' entry");
            }

            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = new PhoneNumberItem();

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone Names' AND registry_value_name = 'Phone Number Name " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Phone_Name = Rows[0]["current_value"].ToString();
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone Numbers' AND registry_value_name = 'Phone Number " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Phone_Number = Rows[0]["current_value"].ToString();
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone URLs' AND registry_value_name = 'Phone Number URL " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Phone_URL = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications\\Phone DialPads' AND registry_value_name = 'Phone DialPad " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Any stored integer above 0 reads as true, so 2 also shows the dialpad, while
                    // 0 or a negative value reads as false. This conversion uses the current
                    // culture rather than SubMain.NumberFormat.
                    Item.ShowDialpad = (Convert.ToInt32(Rows[0]["current_value"]) > 0);
                }
                ItemsArray.Add(Item);
            }
        }

        /// <summary>
        /// Later entries move down one place and are renumbered on save.
        /// </summary>
        void I_Phone_Numbers.Remove(int Index)
        {
            common_Remove(Index);
        }

        /// <summary>
        /// Clears the old phone rows, writes the count and adds four rows per non-null entry across
        /// the four keys, numbered from 1; the dialpad flag is written as dword 1 or 0.
        /// </summary>
        void I_Phone_Numbers.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            byte ReqConfigVer;
            int TO_Count = 0;
            int TO_Counter = 0;
            PhoneNumberItem Item;

            ReqConfigVer = 4;

            I_Phone_Numbers_Clear_From_Table(ref settings_tbl);
            TO_Count = common_Count;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Communications' AND registry_value_name = 'Number of Phone Numbers' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = TO_Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(Communications): not one 'Number of Phone Numbers' entry");
            }

            // Example: two entries write 'Phone Number Name 1' and 'Phone Number Name 2' under
            // 'Communications\Phone Names' and the matching number, URL and dialpad rows under
            // their own keys.
            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = (PhoneNumberItem)(ItemsArray[TO_Counter]);
                if (Item != null)
                {
                    settings_tbl.add_row("Communications\\Phone Names", "Phone Number Name " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Communications_Phone_Numbers, kw_xml_group.Communications_Phone_Numbers, string.Empty, string.Empty, Item.Phone_Name);
                    settings_tbl.add_row("Communications\\Phone Numbers", "Phone Number " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Communications_Phone_Numbers, kw_xml_group.Communications_Phone_Numbers, string.Empty, string.Empty, Item.Phone_Number);
                    settings_tbl.add_row("Communications\\Phone URLs", "Phone Number URL " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Communications_Phone_Numbers, kw_xml_group.Communications_Phone_Numbers, string.Empty, string.Empty, Item.Phone_URL);
                    settings_tbl.add_row("Communications\\Phone DialPads", "Phone DialPad " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Communications_Phone_Numbers, kw_xml_group.Communications_Phone_Numbers, string.Empty, string.Empty, (Item.ShowDialpad ? 1 : 0));
                }
            }
        }
        #endregion
        #region I_Device_Monitoring

        /// <summary>
        /// Deletes six numbered per-device fields and every limit row, and resets 'Device Count' to
        /// 0. Limit rows are matched by pattern: 'Device Limit%' combined with '% Low %' or '% High
        /// %' picks names such as 'Device Limit2 Low 1', and 'Device Limit Count%' picks the
        /// per-device limit counts.
        /// </summary>
        private static void I_Device_Monitoring_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Type %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // The space before % keeps the sub type pattern to numbered rows.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device SubType %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Name %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Com Port %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Interval %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Queue Age %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            /// Set Count to 0
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Count' AND is_depricated = false");
            // The count check comes before the limit deletes, so when it throws the field rows are
            // already deleted, uncommitted, and the limit rows are still there.
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Device_Monitoring_Clear_From_Table(Data Transfer\\Monitoring\\Devices): not one 'Device Count' entry");
            }
            // A limit count row such as 'Device Limit Count1' has no ' Low ' or ' High ' in its
            // name, so only the third query below removes it.
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Limit%' AND registry_value_name LIKE '% Low %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Limit%' AND registry_value_name LIKE '% High %' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name LIKE 'Device Limit Count%' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
        }

        /// <summary>
        /// Returns the new 0-based index. This overload keeps the item's COM port even when
        /// Device_USB is true; Save_To_Table sets it to 0 at that point.
        /// </summary>
        int I_Device_Monitoring.Add(DeviceMonitoringItem item)
        {
            return ItemsArray.Add(item);
        }

        /// <summary>
        /// A USB device is stored with COM port 0, which is also how Load_From_Settings_Table
        /// recognises USB: Device_USB true with port 5 is stored as port 0 and loads back as USB.
        /// </summary>
        bool I_Device_Monitoring.Add(int Device_Type, int Device_Sub_Type, string Device, string Device_Name, int Device_COM_Port, bool Device_USB, int Device_Poll_Sec, int Device_Queue_Age)
        {
            DeviceMonitoringItem x = null;
            int y = -1;

            x = new DeviceMonitoringItem();

            x.Device_Type = Device_Type;
            x.Device_Sub_Type = Device_Sub_Type;
            x.Device = Device;
            x.Device_Name = Device_Name;
            x.Device_COM_Port = Device_COM_Port;
            x.Device_USB = Device_USB;
            x.Device_Poll_Sec = Device_Poll_Sec;
            x.Device_Queue_Age = Device_Queue_Age;

            if (Device_USB)
                x.Device_COM_Port = 0;

            y = ItemsArray.Add(x);

            x = null;

            return (y >= 0);
        }

        /// <summary>
        /// Empties the device list only.
        /// </summary>
        void I_Device_Monitoring.Clear()
        {
            common_Clear();
        }

        void I_Device_Monitoring.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_Device_Monitoring_Clear_From_Table(ref settings_tbl);
        }

        /// <summary>
        /// Number of devices, saved as 'Device Count'.
        /// </summary>
        int I_Device_Monitoring.Count
        {
            get
            {
                return common_Count;
            }
        }

        /// <summary>
        /// Returns the stored item, so changes to its Limits list reach the next save.
        /// </summary>
        DeviceMonitoringItem I_Device_Monitoring.Item(int Index)
        {
            return (DeviceMonitoringItem)(ItemsArray[Index]);
        }

        /// <summary>
        /// For each device number N, reads the type, sub type, name, COM port, poll interval and
        /// queue age, derives the USB flag and display name, adjusts the sub type for one device
        /// type and then reads that device's limits. 'Device Count' must match exactly once or
        /// KWConfigException is thrown. Devices are appended without clearing the list.
        /// </summary>
        void I_Device_Monitoring.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            DeviceMonitoringItem Item;
            int TO_Count = 0;
            int TO_Counter = 0;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Count' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_Settings_Table(Data Transfer\\Monitoring\\Devices): not one 'Device Count' entry");
            }

            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = new DeviceMonitoringItem();

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Type " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Device_Type = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device SubType " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Device_Sub_Type = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Name " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Device_Name = Rows[0]["current_value"].ToString();
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Com Port " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Device_COM_Port = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Interval " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Device_Poll_Sec = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Queue Age " + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Device_Queue_Age = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }

                // Port 0 is the USB marker. When 'Com Port N' is missing, the flag follows
                // whatever port the new item starts with.
                Item.Device_USB = Item.Device_COM_Port == 0;

                // Types that are not defined in MonitoredDevices get the name 'Unknown'; for
                // defined types, Enum.Parse of the number's text and GetStringValue give the
                // display string.
                if (Enum.IsDefined(typeof(MonitoredDevices), Item.Device_Type))
                {
                    Item.Device = ((MonitoredDevices)Enum.Parse(typeof(MonitoredDevices), Item.Device_Type.ToString())).GetStringValue();
                }
                else
                {
                    Item.Device = "Unknown";
                }

                // For the one device type in this switch, the stored sub type is inverted on load:
                // 0 becomes 1 and any other value becomes 0. Save_To_Table applies the reverse (1
                // becomes 0, anything else 1), so stored 0 and 1 round-trip unchanged while a
                // stored 5 loads as 0 and is saved back as 1.
                switch(Item.Device_Type)
                {
                    case (int)MonitoredDevices.US_Micro_Products_8XXX:
                        Item.Device_Sub_Type = Item.Device_Sub_Type == 0 ? 1 : 0;
                        break;
                }
                int Device_Limit_Count_TO_Counter;
                int Device_Limit_Count;
                DeviceMonitoringItemLimit Limit;
                string Val;
                Device_Limit_Count = 0;
                // The limit count name has no space before the device number: device 3 uses
                // 'Device Limit Count3'. A missing row means no limits, and two or more matches
                // throw KWConfigException.
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Limit Count" + (TO_Counter + 1) + "' AND is_depricated = false");
                if (Rows.Length == 1)
                {
                    Device_Limit_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                else if (Rows.Length == 0)
                {
                    Device_Limit_Count = 0;
                }
                else
                {
                    throw new KWConfigException("Load_Settings_Table(Data Transfer\\Monitoring\\Devices): not one 'Device Limit Count" + (TO_Counter + 1) + "' entry");
                }
                for (Device_Limit_Count_TO_Counter = 0; Device_Limit_Count_TO_Counter < Device_Limit_Count; Device_Limit_Count_TO_Counter++)
                {
                    Limit = new DeviceMonitoringItemLimit();
                    Val = null;
                    // Example: the second limit of device 3 is read from 'Device Limit2 Low 3' and
                    // 'Device Limit2 High 3'.
                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Limit" + (Device_Limit_Count_TO_Counter + 1) + " Low " + (TO_Counter + 1) + "' AND is_depricated = false");
                    if (Rows.GetLength(0) == 1)
                    {
                        Val = Convert.ToString(Rows[0]["current_value"]);
                        // An empty stored bound becomes decimal.MinValue, which Save_To_Table
                        // writes back as an empty string, so an unset bound survives a load and
                        // save.
                        if (string.IsNullOrEmpty(Val))
                        {
                            Val = decimal.MinValue.ToString();
                        }
                        // When the row is missing, Limit.Min keeps the new limit's default instead
                        // of decimal.MinValue.
                        Limit.Min = Convert.ToDecimal(Val, SubMain.NumberFormat);
                    }
                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Limit" + (Device_Limit_Count_TO_Counter + 1) + " High " + (TO_Counter + 1) + "' AND is_depricated = false");
                    if (Rows.GetLength(0) == 1)
                    {
                        Val = Convert.ToString(Rows[0]["current_value"]);
                        if (string.IsNullOrEmpty(Val))
                        {
                            Val = decimal.MinValue.ToString();
                        }
                        Limit.Max = Convert.ToDecimal(Val, SubMain.NumberFormat);
                    }
                    // Limits are added in number order, so their positions in Limits match the
                    // numbers they are saved under.
                    Item.Limits.Add(Limit);
                }
                ItemsArray.Add(Item);
            }
        }

        /// <summary>
        /// Later devices move down one place; their limit rows are renumbered on save.
        /// </summary>
        void I_Device_Monitoring.Remove(int Index)
        {
            common_Remove(Index);
        }

        /// <summary>
        /// Clears all device and limit rows, writes the count and then, per non-null device, its
        /// type, name, COM port, poll interval, queue age, sub type, limit count and one Low/High
        /// pair per limit. The name and 'Device Interval N' rows carry the 'string' tag and the
        /// rest 'dword', apart from the limit bounds, which are stored as text.
        /// </summary>
        void I_Device_Monitoring.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            byte ReqConfigVer;
            int TO_Count = 0;
            int TO_Counter = 0;

            ReqConfigVer = 4;

            I_Device_Monitoring_Clear_From_Table(ref settings_tbl);
            TO_Count = common_Count;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\Devices' AND registry_value_name = 'Device Count' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = TO_Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(Data Transfer\\Monitoring\\Devices): not one 'Device Count' entry");
            }

            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                DeviceMonitoringItem Item = (DeviceMonitoringItem)(ItemsArray[TO_Counter]);
                if (Item != null)
                {
                    // Keeps the USB marker in step with the load rule that port 0 means USB; this
                    // also changes the held item itself.
                    if (Item.Device_USB)
                        Item.Device_COM_Port = 0;

                    settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Type " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Device_Type);
                    settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Name " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Device_Name);
                    settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Com Port " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Device_COM_Port);
                    settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Interval " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Device_Poll_Sec);
                    settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Queue Age " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Device_Queue_Age);
                    // Reverses the sub type inversion done by Load_From_Settings_Table for the one
                    // device type named in the case.
                    switch (Item.Device_Type)
                    {
                        case (int)MonitoredDevices.US_Micro_Products_8XXX:
                            settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device SubType " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, (Item.Device_Sub_Type == 1 ? 0 : 1));
                            break;
                        default:
                            settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device SubType " + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Device_Sub_Type);
                            break;
                    }
                    // Written even when a device has no limits, so the next load reads 0 instead
                    // of treating the row as missing.
                    settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Limit Count" + (TO_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.Limits.Count);
                    for (int LimitsCount = 0; LimitsCount < Item.Limits.Count; LimitsCount++)
                    {
                        // A bound equal to decimal.MinValue is written as an empty string; any
                        // other value uses decimal.ToString() with the current culture.
                        settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Limit" + (LimitsCount + 1) + " Low " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, (Item.Limits[LimitsCount].Min == decimal.MinValue ? string.Empty : Item.Limits[LimitsCount].Min.ToString()));
                        settings_tbl.add_row("Data Transfer\\Monitoring\\Devices", "Device Limit" + (LimitsCount + 1) + " High " + (TO_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, (Item.Limits[LimitsCount].Max == decimal.MinValue ? string.Empty : Item.Limits[LimitsCount].Max.ToString()));
                    }
                }
            }
        }
        #endregion
        #region I_Input_Devices

        /// <summary>
        /// Forces the list to exactly 16 slots, removing entries from the end or appending blank
        /// InputDeviceItem objects: 3 entries become 16 with 13 blanks, and 20 become 16 by
        /// dropping the last 4. Add, Clear, Load, Save and Swap call this first, so indexes 0 to 15
        /// are valid after any of them.
        /// </summary>
        private void I_Input_Devices_Size_ArrayList()
        {
            while (ItemsArray.Count != 16)
            {
                if (ItemsArray.Count > 16)
                {
                    ItemsArray.RemoveAt((ItemsArray.Count - 1));
                }
                else if (ItemsArray.Count < 16)
                {
                    ItemsArray.Add(new InputDeviceItem());
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Resets all 16 input slots in the table by writing the values of one InputDeviceItem,
        /// built through its settings-table constructor, into every slot rather than deleting rows.
        /// Plain 'Input' rows are written only when exactly one matches; the add-in and scan rows
        /// fetched through the settings_tbl indexer are written without a count check, and each
        /// slot's Input_ACL clears its own rows.
        /// </summary>
        private static void I_Input_Devices_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // The Index of this item is the device ID.
            InputDeviceItem item = null;
            DataRow[] SettingRows = null;

            item = new InputDeviceItem(ref settings_tbl);

            // Saving Input Devices.
            for (int x = 0; x < 16; x++)
            {
                // Slot names: index 0 has no number ('Input Device Enabled'), and later slots use
                // index + 1, so index 1 is 'Input2 Device Enabled' and index 15 is 'Input16 Device
                // Enabled'.
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Device Enabled' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Enabled.
                    SettingRows[0]["current_value"] = (item.Enabled ? 1 : 0);
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Device Com Port' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Com Port.
                    SettingRows[0]["current_value"] = item.ComPort;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Device Name' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Name.
                    SettingRows[0]["current_value"] = item.DeviceName;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Device Type' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Type.
                    SettingRows[0]["current_value"] = item.Type;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Device SubType' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device SubType.
                    SettingRows[0]["current_value"] = item.SubType;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Navigate Page' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Page.
                    SettingRows[0]["current_value"] = item.DataSendUrl;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Navigate Target' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Target.
                    SettingRows[0]["current_value"] = item.DataSendUrlTarget;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " AppLog Group Name' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports AppLog Grouname + # Target.
                    SettingRows[0]["current_value"] = item.AppLogGroupName;
                }

                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Navigate Post Data' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Post Data.
                    SettingRows[0]["current_value"] = item.DataSendType;
                }
                // The field count is reset to 0 for every slot, whatever the item's type.
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? string.Empty : System.Convert.ToString(x + 1)) + " Field Count' AND is_depricated = false");
                if (SettingRows.Length == 1)
                {
                    // Verify Config File Supports Field Count.
                    SettingRows[0]["current_value"] = 0;
                }
                // Fields 1 to 8 are emptied for every slot; Save_To_Table fills them again only
                // for the DriverLicenseOCR type.
                for (int FieldCount = 1; FieldCount <= 8; FieldCount++)
                {
                    SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? string.Empty : System.Convert.ToString(x + 1)) + " Field" + FieldCount.ToString() + "' AND is_depricated = false");
                    if (SettingRows.Length == 1)
                    {
                        // Verify Config File Supports Field \d+.
                        SettingRows[0]["current_value"] = String.Empty;
                    }
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " File Path' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # File Path.
                    SettingRows[0]["current_value"] = item.InputFilePath;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " File Template' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # File Template.
                    SettingRows[0]["current_value"] = item.InputFileTemplate;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video Bit Rate' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Bit Rate.
                    SettingRows[0]["current_value"] = item.VideoBitRate;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video Width' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Width.
                    SettingRows[0]["current_value"] = item.VideoWidth;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video Height' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Height.
                    SettingRows[0]["current_value"] = item.VideoHeight;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video Frame Interval' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Frame Interval.
                    SettingRows[0]["current_value"] = item.VideoFrameInterval;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video Brightness' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Brightness.
                    SettingRows[0]["current_value"] = item.VideoBrightness;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video Audio Device' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Audio Device Name.
                    SettingRows[0]["current_value"] = item.VideoAudioDevice;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Video SubType' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video SubType.
                    SettingRows[0]["current_value"] = item.VideoSubType;
                }

                // Bitmap Setting Values.
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Bitmap Format' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Bitmap Format.
                    SettingRows[0]["current_value"] = item.ImageFormat;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Jpeg Quality' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Jpeg Quality.
                    SettingRows[0]["current_value"] = item.JpegQuality;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Image Width' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Image Width.
                    SettingRows[0]["current_value"] = item.ImageWidth;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (x == 0 ? String.Empty : Convert.ToString(x + 1)) + " Image Height' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Image Height.
                    SettingRows[0]["current_value"] = item.ImageHeight;
                }

                #region Additional Device Attributes
                // The add-in rows always carry index + 1, even for slot 0: index 0 maps to 'Card
                // Number Field1' while its 'Input' rows carry no number.
                string TOnum = Convert.ToString(x + 1);
                DataRow Row = null;
                // Unlike the Select lookups above, the row returned by the settings_tbl indexer is
                // written without checking a match count first.
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Number Field" + TOnum];
                Row[settings_tbl.current_value] = item.CardNumberField;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Type Mode" + TOnum];
                Row[settings_tbl.current_value] = item.CardTypeMode;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "DDL Card Type" + TOnum];
                Row[settings_tbl.current_value] = item.DDLCardType;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Enable CC Form Parse" + TOnum];
                Row[settings_tbl.current_value] = (item.EnabledCCFormParse ? 1 : 0);
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Date Mode" + TOnum];
                Row[settings_tbl.current_value] = item.ExpDateMode;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Month" + TOnum];
                Row[settings_tbl.current_value] = item.ExpDDLMonth;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Year" + TOnum];
                Row[settings_tbl.current_value] = item.ExpDDLYear;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Field" + TOnum];
                Row[settings_tbl.current_value] = item.ExpField;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Sep" + TOnum];
                Row[settings_tbl.current_value] = item.ExpSep;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Name Field" + TOnum];
                Row[settings_tbl.current_value] = item.CCNameField;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "No Fire OnChange" + TOnum];
                Row[settings_tbl.current_value] = (item.CCParseNoFireOnChange ? 1 : 0);
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Post Parse Nav" + TOnum];
                Row[settings_tbl.current_value] = item.CCPostParseNav;
                // The scan, Technik and bill acceptor rows follow the 'Input' naming, so slot 0
                // has no number here, unlike TOnum.
                string TOField = x == 0 ? string.Empty : System.Convert.ToString(x + 1);
                Row = settings_tbl["Input", "Input" + TOField + " Scan Intent"];
                Row[settings_tbl.current_value] = item.ScanIntent;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Width"];
                Row[settings_tbl.current_value] = item.ScanWidth;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Height"];
                Row[settings_tbl.current_value] = item.ScanHeight;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Resolution"];
                Row[settings_tbl.current_value] = item.ScanResolution;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Brightness"];
                Row[settings_tbl.current_value] = item.ScanBrightness;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Contrast"];
                Row[settings_tbl.current_value] = item.ScanContrast;
                Row = settings_tbl["Input", "Input" + TOField + " Technik Columns"];
                Row[settings_tbl.current_value] = item.TechnikColumns;
                Row = settings_tbl["Input", "Input" + TOField + " Technik BillValue"];
                Row[settings_tbl.current_value] = item.TechnikBillValue;
                Row = settings_tbl["Input", "Input" + TOField + " BillAcceptor Escrow"];
                Row[settings_tbl.current_value] = (item.BillAcceptorEscrow ? 1 : 0);

                // The access-control list is addressed by device ID, which is set to the 1-based
                // slot number before its rows are cleared.
                item.Input_ACL.SetDeviceID(x + 1);
                item.Input_ACL.ClearFromTable(settings_tbl);
                #endregion
            }
            item = null;
            // Finish Settings.
            settings_tbl.KwSettings.AcceptChanges();
        }

        /// <summary>
        /// Puts the item into the first disabled slot and returns true; when all 16 slots are
        /// enabled the item is not stored and false is returned. Example: slots 0 and 1 enabled and
        /// slot 2 disabled sends the item to index 2, saved under 'Input3'. The new item's own
        /// Enabled flag is not checked, so a disabled item fills a slot the next Add will reuse.
        /// </summary>
        bool I_Input_Devices.Add(InputDeviceItem add_item)
        {
            int x;
            int RetVal = -1;

            I_Input_Devices_Size_ArrayList();

            for (x = 0; x < ItemsArray.Count; x++)
            {
                if (!(ItemsArray[x] as InputDeviceItem).Enabled)
                {
                    ItemsArray[x] = null;
                    ItemsArray[x] = add_item;
                    RetVal = x;
                    break;
                }
            }

            return (RetVal != -1);
		}
		
		/// <summary>
		/// Keeps 16 slots but replaces each with a blank InputDeviceItem, so Count is still 16
		/// afterwards.
		/// </summary>
		void I_Input_Devices.Clear()
		{
			I_Input_Devices_Size_ArrayList();
			
			for (int x = 0; x < ItemsArray.Count; x++)
			{
                ItemsArray[x] = new InputDeviceItem();
			}
		}
		
		/// <summary>
		/// Instance entry point for the static routine that resets all 16 slots in the table.
		/// </summary>
		void I_Input_Devices.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
			I_Input_Devices_Clear_From_Table(ref settings_tbl);
		}
		
		/// <summary>
		/// Returns the slot count, normally 16 after any sizing call, not the number of enabled
		/// devices; ActiveCount gives that.
		/// </summary>
		int I_Input_Devices.Count
		{
			get
			{
				return common_Count;
			}
		}

        /// <summary>
        /// Counts slots whose Enabled flag is set. A slot holding null or a non-InputDeviceItem
        /// throws NullReferenceException, since the as-cast yields null.
        /// </summary>
        int I_Input_Devices.ActiveCount
        {
            get
            {
                int RetVal = 0;
                for (int x = 0; x < ItemsArray.Count; x++)
                {
                    if ((ItemsArray[x] as InputDeviceItem).Enabled)
                    {
                        RetVal++;
                    }
                }

                return RetVal;
            }
        }

        /// <summary>
        /// The setter can place an item, or null, in any existing slot without the sizing step; an
        /// index outside the current list throws.
        /// </summary>
        InputDeviceItem I_Input_Devices.this[int Index]
		{
			get
			{
                return (InputDeviceItem)ItemsArray[Index];
            }
            set
            {
                ItemsArray[Index] = value;
            }
		}
		
		/// <summary>
		/// Rebuilds all 16 slots from the table, replacing each slot with a freshly loaded item.
		/// Plain 'Input' values are read only when exactly one row matches, leaving the item's
		/// defaults otherwise. The add-in and scan values come through the settings_tbl indexer and
		/// are cast straight to string or int, so those rows must exist and hold exactly those
		/// types or the load throws.
		/// </summary>
		void I_Input_Devices.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			InputDeviceItem Item;
			int TO_Count = 0;
			
			I_Input_Devices_Size_ArrayList();

            for (TO_Count = 0; TO_Count < ItemsArray.Count; TO_Count++)
            {
                Item = new InputDeviceItem();

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Enabled' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Enabled.
                    Item.Enabled = (Rows[0]["current_value"].ToString() == "1");
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Com Port' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Com Port.
                    Item.ComPort = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Name' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Name.
                    Item.DeviceName = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Type' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Type.
                    Item.Type = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device SubType' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device SubType.
                    Item.SubType = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Navigate Page' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Page.
                    Item.DataSendUrl = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Navigate Target' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Target.
                    Item.DataSendUrlTarget = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " AppLog Group Name' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports AppLog Grouname + # Target.
                    Item.AppLogGroupName = Rows[0]["current_value"].ToString();
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Navigate Post Data' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Post Data.
                    Item.DataSendType = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " File Path' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # File Path.
                    Item.InputFilePath = System.Convert.ToString(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " File Template' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # File Template.
                    Item.InputFileTemplate = System.Convert.ToString(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Bit Rate' AND is_depricated = false");
                // The video values are parsed with Convert.ToInt32 without a format provider, that
                // is, with the current culture.
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Bit Rate.
                    Item.VideoBitRate = System.Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Width' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Width.
                    Item.VideoWidth = System.Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Height' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Height.
                    Item.VideoHeight = System.Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Frame Interval' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Frame Interval.
                    Item.VideoFrameInterval = System.Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Brightness' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Brightness.
                    Item.VideoBrightness = System.Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Audio Device' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Audio Device Name.
                    Item.VideoAudioDevice = System.Convert.ToString(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video SubType' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video SubType.
                    Item.VideoSubType = System.Convert.ToString(Rows[0]["current_value"]);
                }

                // Bitmap Setting Values.
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Bitmap Format' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Bitmap Format.
                    Item.ImageFormat = Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Jpeg Quality' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Jpeg Quality.
                    Item.JpegQuality = Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Image Width' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Image Width.
                    Item.ImageWidth = Convert.ToInt32(Rows[0]["current_value"]);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Image Height' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Image Height.
                    Item.ImageHeight = Convert.ToInt32(Rows[0]["current_value"]);
                }

                #region Additional Device Attributes
                string TOnum = Convert.ToString(TO_Count + 1);
                DataRow Row = null;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Number Field" + TOnum];
                // A direct cast: a DBNull or non-string value throws InvalidCastException.
                Item.CardNumberField = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Type Mode" + TOnum];
                Item.CardTypeMode = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "DDL Card Type" + TOnum];
                Item.DDLCardType = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Enable CC Form Parse" + TOnum];
                // A stored integer above 0 reads as true.
                Item.EnabledCCFormParse = ((int)Row[settings_tbl.current_value] > 0);
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Date Mode" + TOnum];
                Item.ExpDateMode = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Month" + TOnum];
                Item.ExpDDLMonth = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Year" + TOnum];
                Item.ExpDDLYear = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Field" + TOnum];
                Item.ExpField = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Sep" + TOnum];
                Item.ExpSep = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Name Field" + TOnum];
                Item.CCNameField = (string)Row[settings_tbl.current_value];
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "No Fire OnChange" + TOnum];
                Item.CCParseNoFireOnChange = ((int)Row[settings_tbl.current_value] > 0);
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Post Parse Nav" + TOnum];
                Item.CCPostParseNav = (string)Row[settings_tbl.current_value];
                // Same slot-0 rule as the 'Input' rows: index 0 gets no number.
                string TOField = TO_Count == 0 ? string.Empty : System.Convert.ToString(TO_Count + 1);
                Row = settings_tbl["Input", "Input" + TOField + " Scan Intent"];
                Item.ScanIntent = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Scan Width"];
                Item.ScanWidth = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Scan Height"];
                Item.ScanHeight = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Scan Resolution"];
                Item.ScanResolution = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Scan Brightness"];
                Item.ScanBrightness = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Scan Contrast"];
                Item.ScanContrast = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Technik Columns"];
                Item.TechnikColumns = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " Technik BillValue"];
                Item.TechnikBillValue = (int)Row[settings_tbl.current_value];
                Row = settings_tbl["Input", "Input" + TOField + " BillAcceptor Escrow"];
                Item.BillAcceptorEscrow = ((int)Row[settings_tbl.current_value] > 0);

                // The ACL rows are loaded for device ID index + 1, matching Save_To_Table.
                Item.Input_ACL.SetDeviceID(TO_Count + 1);
                Item.Input_ACL.LoadFromTable(settings_tbl);
                #endregion
                // Replacing the slot rather than appending keeps the list at 16 entries.
                ItemsArray[TO_Count] = Item;
            }
            Item = null;
        }

        /// <summary>
        /// Empties a slot by putting a blank item there, so later slots keep their indexes and
        /// therefore their 'InputN' names; nothing shifts, unlike common_Remove.
        /// </summary>
        void I_Input_Devices.Remove(int Index)
		{
			ItemsArray[Index] = new InputDeviceItem();
		}

        /// <summary>
        /// Writes each of the 16 slots into existing rows only; no rows are added or deleted, so a
        /// plain 'Input' field whose row is absent is skipped for that slot. A null slot throws
        /// NullReferenceException on its first field.
        /// </summary>
        void I_Input_Devices.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            int TO_Count = 0;

            I_Input_Devices_Size_ArrayList();

            // Saving Input Devices.
            for (TO_Count = 0; TO_Count < ItemsArray.Count; TO_Count++)
            {
                InputDeviceItem Item = (InputDeviceItem)(ItemsArray[TO_Count]);

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Enabled' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Enabled.
                    Rows[0]["current_value"] = (Item.Enabled ? 1 : 0);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Com Port' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Com Port.
                    Rows[0]["current_value"] = Item.ComPort;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Name' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Name.
                    Rows[0]["current_value"] = Item.DeviceName;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device Type' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device Type.
                    Rows[0]["current_value"] = Item.Type;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Device SubType' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Device SubType.
                    Rows[0]["current_value"] = Item.SubType;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Navigate Page' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Page.
                    Rows[0]["current_value"] = Item.DataSendUrl;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Navigate Target' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Target.
                    Rows[0]["current_value"] = Item.DataSendUrlTarget;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " AppLog Group Name' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports AppLog Grouname + # Target.
                    Rows[0]["current_value"] = Item.AppLogGroupName;
                }

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Navigate Post Data' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports NavigatePage + # Post Data.
                    Rows[0]["current_value"] = Item.DataSendType;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " File Path' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # File Path.
                    Rows[0]["current_value"] = Item.InputFilePath;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " File Template' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # File Template.
                    Rows[0]["current_value"] = Item.InputFileTemplate;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Bit Rate' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Bit Rate.
                    Rows[0]["current_value"] = Item.VideoBitRate;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Width' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Width.
                    Rows[0]["current_value"] = Item.VideoWidth;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Height' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Height.
                    Rows[0]["current_value"] = Item.VideoHeight;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Frame Interval' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Frame Interval.
                    Rows[0]["current_value"] = Item.VideoFrameInterval;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Brightness' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video Brightness.
                    Rows[0]["current_value"] = Item.VideoBrightness;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video Audio Device' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Audio Device Name.
                    Rows[0]["current_value"] = Item.VideoAudioDevice;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Video SubType' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Video SubType.
                    Rows[0]["current_value"] = Item.VideoSubType;
                }

                // Bitmap Format Settings.
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Bitmap Format' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Bitmap Format.
                    Rows[0]["current_value"] = Item.ImageFormat;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Jpeg Quality' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Jpeg Quality.
                    Rows[0]["current_value"] = Item.JpegQuality;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Image Width' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Image Width.
                    Rows[0]["current_value"] = Item.ImageWidth;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? String.Empty : Convert.ToString(TO_Count + 1)) + " Image Height' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Input + # Image Height.
                    Rows[0]["current_value"] = Item.ImageHeight;
                }

                #region Additional Device Attributes
                // As in the other input methods, add-in names always end in index + 1, so slot 0
                // writes 'Card Number Field1'.
                string TOnum = Convert.ToString(TO_Count + 1);
                DataRow Row = null;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Number Field" + TOnum];
                Row[settings_tbl.current_value] = Item.CardNumberField;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Card Type Mode" + TOnum];
                Row[settings_tbl.current_value] = Item.CardTypeMode;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "DDL Card Type" + TOnum];
                Row[settings_tbl.current_value] = Item.DDLCardType;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Enable CC Form Parse" + TOnum];
                Row[settings_tbl.current_value] = (Item.EnabledCCFormParse ? 1 : 0);
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Date Mode" + TOnum];
                Row[settings_tbl.current_value] = Item.ExpDateMode;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Month" + TOnum];
                Row[settings_tbl.current_value] = Item.ExpDDLMonth;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp DDL Year" + TOnum];
                Row[settings_tbl.current_value] = Item.ExpDDLYear;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Field" + TOnum];
                Row[settings_tbl.current_value] = Item.ExpField;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Exp Sep" + TOnum];
                Row[settings_tbl.current_value] = Item.ExpSep;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Name Field" + TOnum];
                Row[settings_tbl.current_value] = Item.CCNameField;
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "No Fire OnChange" + TOnum];
                Row[settings_tbl.current_value] = (Item.CCParseNoFireOnChange ? 1 : 0);
                Row = settings_tbl["AddIn\\DordaVel\\Input Devices", "Post Parse Nav" + TOnum];
                Row[settings_tbl.current_value] = Item.CCPostParseNav;
                string TOField = TO_Count == 0 ? string.Empty : System.Convert.ToString(TO_Count + 1);
                Row = settings_tbl["Input", "Input" + TOField + " Scan Intent"];
                Row[settings_tbl.current_value] = Item.ScanIntent;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Width"];
                Row[settings_tbl.current_value] = Item.ScanWidth;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Height"];
                Row[settings_tbl.current_value] = Item.ScanHeight;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Resolution"];
                Row[settings_tbl.current_value] = Item.ScanResolution;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Brightness"];
                Row[settings_tbl.current_value] = Item.ScanBrightness;
                Row = settings_tbl["Input", "Input" + TOField + " Scan Contrast"];
                Row[settings_tbl.current_value] = Item.ScanContrast;
                Row = settings_tbl["Input", "Input" + TOField + " Technik Columns"];
                Row[settings_tbl.current_value] = Item.TechnikColumns;
                Row = settings_tbl["Input", "Input" + TOField + " Technik BillValue"];
                Row[settings_tbl.current_value] = Item.TechnikBillValue;
                Row = settings_tbl["Input", "Input" + TOField + " BillAcceptor Escrow"];
                Row[settings_tbl.current_value] = (Item.BillAcceptorEscrow ? 1 : 0);
                // Field count and names depend on the device type: a DriverLicenseOCR device gets
                // 8 fields named Name, Address, City, State, Zip, DOB, Expires and LicenseMain,
                // and any other type gets 0 and empty field names.
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? string.Empty : System.Convert.ToString(TO_Count + 1)) + " Field Count' AND is_depricated = false");
                if (Rows.Length == 1)
                {
                    // Verify Config File Supports Input + # Field Count.
                    switch (Item.Type)
                    {
                        case (int)InputDevices.DriverLicenseOCR:
                            Rows[0]["current_value"] = 8;
                            break;
                        default:
                            Rows[0]["current_value"] = 0;
                            break;
                    }
                }
                // Fields are numbered 1 to 8 with no space, for example 'Input2 Field3' for index
                // 1.
                for (int FieldCount = 1; FieldCount <= 8; FieldCount++)
                {
                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Input' AND registry_value_name = 'Input" + (TO_Count == 0 ? string.Empty : System.Convert.ToString(TO_Count + 1)) + " Field" + FieldCount.ToString() + "' AND is_depricated = false");
                    if (Rows.Length == 1)
                    {
                        // Verify Config File Supports Input + # Field \d+.
                        switch (Item.Type)
                        {
                            case (int)InputDevices.DriverLicenseOCR:
                                switch(FieldCount)
                                {
                                    case 1:
                                        Rows[0]["current_value"] = "Name";
                                        break;
                                    case 2:
                                        Rows[0]["current_value"] = "Address";
                                        break;
                                    case 3:
                                        Rows[0]["current_value"] = "City";
                                        break;
                                    case 4:
                                        Rows[0]["current_value"] = "State";
                                        break;
                                    case 5:
                                        Rows[0]["current_value"] = "Zip";
                                        break;
                                    case 6:
                                        Rows[0]["current_value"] = "DOB";
                                        break;
                                    case 7:
                                        Rows[0]["current_value"] = "Expires";
                                        break;
                                    case 8:
                                        Rows[0]["current_value"] = "LicenseMain";
                                        break;
                                    default:
                                        Rows[0]["current_value"] = string.Empty;
                                        break;
                                }
                                break;
                            default:
                                Rows[0]["current_value"] = string.Empty;
                                break;
                        }
                    }
                }

                // The ACL rows are saved for device ID index + 1, the same ID used by the load.
                Item.Input_ACL.SetDeviceID(TO_Count + 1);
                Item.Input_ACL.SaveToTable(settings_tbl);
                #endregion

                Item = null;
            }
        }

		/// <summary>
		/// Exchanges two slots after sizing to 16, so on save each device takes the other's
		/// 'InputN' names and ACL device ID; indexes 0 to 15 are valid.
		/// </summary>
		void I_Input_Devices.Swap(int Index1, int Index2)
		{
			InputDeviceItem lo_TP = null;
			I_Input_Devices_Size_ArrayList();
			
			lo_TP = (InputDeviceItem)(ItemsArray[Index1]);
			ItemsArray[Index1] = (InputDeviceItem)(ItemsArray[Index2]);
			ItemsArray[Index2] = lo_TP;
			
			lo_TP = null;
        }
        #endregion
        #region I_Output_Devices

        /// <summary>
        /// Same sizing as the input list, but to 8 slots of OutputDeviceItem: 3 entries become 8
        /// with 5 blanks.
        /// </summary>
        private void I_Output_Devices_Size_ArrayList()
        {
            while (ItemsArray.Count != 8)
            {
                if (ItemsArray.Count > 8)
                {
                    ItemsArray.RemoveAt((ItemsArray.Count - 1));
                }
                else if (ItemsArray.Count < 8)
                {
                    ItemsArray.Add(new OutputDeviceItem());
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the values of one OutputDeviceItem, built through its settings-table constructor,
        /// into the five rows of each of the 8 output slots; a row is written only when exactly one
        /// matches. Every output slot carries its number, from 'Output1' to 'Output8', unlike the
        /// input slots.
        /// </summary>
        private static void I_Output_Devices_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // The Index of this item is the device ID.
            OutputDeviceItem item = null;
            DataRow[] SettingRows = null;

            item = new OutputDeviceItem(ref settings_tbl);

            // Saving Output Devices.
            for (int x = 1; x <= 8; x++)
            {
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + x + " Device Enabled' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Enabled.
                    SettingRows[0]["current_value"] = (item.Enabled ? 1 : 0);
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + x + " Device Com Port' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Com Port.
                    SettingRows[0]["current_value"] = item.ComPort;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + x + " Device Name' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Name.
                    SettingRows[0]["current_value"] = item.DeviceName;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + x + " Device Type' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Type.
                    SettingRows[0]["current_value"] = item.Type;
                }
                SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + x + " Device SubType' AND is_depricated = false");
                if (SettingRows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device SubType.
                    SettingRows[0]["current_value"] = item.SubType;
                }
            }

            // Finish Settings.
            item = null;
            settings_tbl.KwSettings.AcceptChanges();
        }


        /// <summary>
        /// Fills the first disabled slot and returns true; with all 8 slots enabled the item is not
        /// stored and false is returned.
        /// </summary>
        bool I_Output_Devices.Add(OutputDeviceItem add_item)
        {
            int x;
            int RetVal = -1;

            I_Output_Devices_Size_ArrayList();

            for(x = 0; x < ItemsArray.Count; x++)
            {
                if(!(ItemsArray[x] as OutputDeviceItem).Enabled)
                {
                    ItemsArray[x] = null;
                    ItemsArray[x] = add_item;
                    RetVal = x;
                    break;
                }
            }

            return (RetVal != -1);
		}
		
		/// <summary>
		/// Keeps 8 slots but makes each one blank.
		/// </summary>
		void I_Output_Devices.Clear()
		{
			I_Output_Devices_Size_ArrayList();
			
			for (int x = 0; x < ItemsArray.Count; x++)
			{
                ItemsArray[x] = new OutputDeviceItem();
			}
		}
		
		void I_Output_Devices.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
		{
			I_Output_Devices_Clear_From_Table(ref settings_tbl);
		}
		
		/// <summary>
		/// Slot count, normally 8, not the enabled count.
		/// </summary>
		int I_Output_Devices.Count
		{
			get
			{
				return common_Count;
			}
        }

        /// <summary>
        /// Counts enabled slots; a null slot throws NullReferenceException through the as-cast.
        /// </summary>
        int I_Output_Devices.ActiveCount
        {
            get
            {
                int RetVal = 0;
                for (int x = 0; x < ItemsArray.Count; x++)
                {
                    if ((ItemsArray[x] as OutputDeviceItem).Enabled)
                    {
                        RetVal++;
                    }
                }

                return RetVal;
            }
        }

        /// <summary>
        /// The setter stores without sizing; an index outside the current list throws.
        /// </summary>
        OutputDeviceItem I_Output_Devices.this[int Index]
		{
			get
			{
                return (OutputDeviceItem)ItemsArray[Index];
            }
            set
            {
                ItemsArray[Index] = value;
            }
		}
		
		/// <summary>
		/// Rebuilds all 8 slots from the 'Output' rows. Each value is read only when exactly one
		/// row matches, so missing rows leave the new item's defaults, and each slot is replaced
		/// rather than appended.
		/// </summary>
		void I_Output_Devices.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
		{
			DataRow[] Rows;
			OutputDeviceItem Item;
			int TO_Count = 0;
			
			I_Output_Devices_Size_ArrayList();

            for (TO_Count = 0; TO_Count < ItemsArray.Count; TO_Count++)
            {
                Item = new OutputDeviceItem();

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Enabled' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Enabled.
                    Item.Enabled = (Rows[0]["current_value"].ToString() == "1");
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Com Port' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Com Port.
                    Item.ComPort = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Name' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Name.
                    Item.DeviceName = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Type' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Type.
                    Item.Type = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device SubType' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device SubType.
                    Item.SubType = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                ItemsArray[TO_Count] = Item;
            }
            Item = null;
        }
		
		/// <summary>
		/// Blanks the slot in place; later slots keep their 'OutputN' numbers.
		/// </summary>
		void I_Output_Devices.Remove(int Index)
		{
			ItemsArray[Index] = new OutputDeviceItem();
        }

        /// <summary>
        /// Overwrites the five existing rows of each of the 8 slots; absent rows are skipped and
        /// nothing is added or deleted.
        /// </summary>
        void I_Output_Devices.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            int TO_Count = 0;

            I_Output_Devices_Size_ArrayList();

            // Saving Output Devices.
            for (TO_Count = 0; TO_Count < ItemsArray.Count; TO_Count++)
            {
                OutputDeviceItem Item = (OutputDeviceItem)(ItemsArray[TO_Count]);

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Enabled' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Enabled.
                    Rows[0]["current_value"] = (Item.Enabled ? 1 : 0);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Com Port' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Com Port.
                    Rows[0]["current_value"] = Item.ComPort;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Name' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Name.
                    Rows[0]["current_value"] = Item.DeviceName;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device Type' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device Type.
                    Rows[0]["current_value"] = Item.Type;
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Output' AND registry_value_name = 'Output" + (TO_Count + 1) + " Device SubType' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Verify Config File Supports Output + # Device SubType.
                    Rows[0]["current_value"] = Item.SubType;
                }
            }
        }

        /// <summary>
        /// Exchanges two slots after sizing to 8; they swap 'OutputN' numbers on the next save.
        /// </summary>
        void I_Output_Devices.Swap(int Index1, int Index2)
        {
            OutputDeviceItem Item = null;
            I_Output_Devices_Size_ArrayList();

            Item = (OutputDeviceItem)ItemsArray[Index1];
            ItemsArray[Index1] = (OutputDeviceItem)ItemsArray[Index2];
            ItemsArray[Index2] = Item;

            Item = null;
        }
        #endregion
        #region I_WmiHeartbeatItems

        /// <summary>
        /// Returns the new 0-based index; the item is saved as 'WMI Class N' and 'WMI Property N'
        /// with N equal to that index + 1.
        /// </summary>
        int I_WMIHeartbeatItems.Add(string ClassInstance, string PropertyName)
        {
            return ItemsArray.Add(new WMIItem(ClassInstance, PropertyName));
        }
        /// <summary>
        /// Stores the given item itself and returns its index.
        /// </summary>
        int I_WMIHeartbeatItems.Add(WMIItem Item)
        {
            return ItemsArray.Add(Item);
        }
        void I_WMIHeartbeatItems.Clear()
        {
            common_Clear();
        }
        /// <summary>
        /// Deletes the numbered class and property rows under 'Data Transfer\Monitoring\WMI', then
        /// requires exactly one 'WMI Count' row and sets it to 0. When that row is missing or
        /// duplicated, KWConfigException is thrown with the deletions made but not committed by
        /// this method.
        /// </summary>
        private void I_WMIHeartbeatItems_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {

            // Delete Old Indexes
            foreach (DataRow Row in settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name LIKE 'WMI Class %' AND is_depricated = false"))
            {
                Row.Delete();
            }
            foreach (DataRow Row in settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name LIKE 'WMI Property %' AND is_depricated = false"))
            {
                Row.Delete();
            }
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name = 'WMI Count' AND is_depricated = false");
            if (Rows.Length != 1)
            {
                throw new KWConfigException(" I_WMIHeartbeatItems.Clear_From_Table(): not one 'WMI Count' entry");
            }
            Rows[0]["current_value"] = 0;

            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
        }
        void I_WMIHeartbeatItems.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_WMIHeartbeatItems_Clear_From_Table(ref settings_tbl);
        }
        /// <summary>
        /// Number of items, saved as 'WMI Count'.
        /// </summary>
        int I_WMIHeartbeatItems.Count
        {
            get
            {
                return common_Count;
            }
        }
        /// <summary>
        /// The setter replaces an item in place without any check.
        /// </summary>
        WMIItem I_WMIHeartbeatItems.this[int index]
        {
            get
            {
                return (WMIItem)ItemsArray[index];
            }
            set
            {
                ItemsArray[index] = value;
            }
        }
        /// <summary>
        /// Starts from an empty list, unlike the loaders that append, then reads 'WMI Count' and
        /// the numbered class and property rows. Missing numbered rows leave the item's defaults.
        /// </summary>
        void I_WMIHeartbeatItems.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
        {
            common_Clear();

            int Count = 0;
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name = 'WMI Count' AND is_depricated = false");
            if (Rows.Length != 1)
            {
                throw new KWConfigException("I_WMIHeartbeatItems.Load_From_Settings_Table: not one 'WMI Count' entry");
            }
            Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            for (int x = 0; x < Count; x++)
            {
                WMIItem Item = new WMIItem();
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name = 'WMI Class " + (x + 1) + "' AND is_depricated = false");
                if (Rows.Length == 1)
                {
                    Item.ClassInstance = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name = 'WMI Property " + (x + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.PropertyName = Rows[0]["current_value"].ToString();
                }
                ItemsArray.Add(Item);
            }
        }
        /// <summary>
        /// Later items move down one place and are renumbered on save.
        /// </summary>
        void I_WMIHeartbeatItems.RemoveAt(int index)
        {
            common_Remove(index);
        }
        /// <summary>
        /// Reads the same numbered layout straight from
        /// HKEY_LOCAL_MACHINE\SOFTWARE\&lt;RegLocation&gt;\Data Transfer\Monitoring\WMI; with
        /// RegLocation 'A\B' the key is 'SOFTWARE\A\B\Data Transfer\Monitoring\WMI'. If OpenRegKey
        /// returns null the list stays empty. A missing 'WMI Count' reads as 0, and missing class
        /// or property values as empty strings.
        /// </summary>
        void I_WMIHeartbeatItems.Load_From_Registry(string RegLocation)
        {
            common_Clear();
            RegistryKey rootKey = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, "SOFTWARE\\" + RegLocation + "\\Data Transfer\\Monitoring\\WMI", false, false);
            if (rootKey == null)
            {
                return;
            }
            int Count = Convert.ToInt32(rootKey.GetValue("WMI Count", 0));
            for (int x = 0; x < Count; x++)
            {
                ItemsArray.Add(new WMIItem(Convert.ToString(rootKey.GetValue("WMI Class " + (x + 1).ToString(), string.Empty)), Convert.ToString(rootKey.GetValue("WMI Property " + (x + 1).ToString(), string.Empty))));
            }
        }
        /// <summary>
        /// Clears the old rows, writes the count and adds a class row and a property row per item,
        /// both tagged 'string'. There is no null check on items here, so a null entry throws
        /// NullReferenceException when its class is read.
        /// </summary>
        void I_WMIHeartbeatItems.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            byte ReqConfigVer;
            int Count = 0;

            ReqConfigVer = 4;

            // Delete Old Stuff First.
            I_WMIHeartbeatItems_Clear_From_Table(ref settings_tbl);
            Count = common_Count;
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Data Transfer\\Monitoring\\WMI' AND registry_value_name = 'WMI Count' AND is_depricated = false");
            if (Rows.Length != 1)
            {
                throw new KWConfigException("I_WMIHeartbeatItems.Save_To_Table(): not one 'WMI Count' entry");
            }
            Rows[0]["current_value"] = Count;
            for (int x = 0; x < Count; x++)
            {
                WMIItem Item = (WMIItem)ItemsArray[x];
                settings_tbl.add_row("Data Transfer\\Monitoring\\WMI", "WMI Class " + (x + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.ClassInstance);
                settings_tbl.add_row("Data Transfer\\Monitoring\\WMI", "WMI Property " + (x + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.Data_Transfer_Monitoring_Devices, string.Empty, string.Empty, Item.PropertyName);
            }
        }

        #endregion
        #region I_Dialog_Blocking

        /// <summary>
        /// Matches every key path that starts with 'Security\Dialog', so every 'Security\DialogN'
        /// key loses its rule and child rows whatever N is. 'DialogCount' under 'Security' is then
        /// set to 0, with KWConfigException if it is not present exactly once.
        /// </summary>
        private void I_Dialog_Blocking_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            // Delete Old Indexes
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'Class' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'Title' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'CloseId' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'Block' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'AlertFlag' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'AlertText' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'Description' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name = 'ChildCount' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            // Child names have no space before their number, such as 'ChildClass1', so the
            // patterns end in % directly.
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name LIKE 'ChildClass%' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name LIKE 'ChildTitle%' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name LIKE 'ChildId%' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path LIKE 'Security\\Dialog%' AND registry_value_name LIKE 'Description%' AND is_depricated = false");
            for (int x = 0; x < Rows.GetLength(0); x++)
            {
                Rows[x].Delete();
            }
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'DialogCount' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                Rows[0]["current_value"] = 0;
            }
            else
            {
                throw new KWConfigException("I_Dialog_Blocking_Clear_From_Table(Security): not one 'DialogCount' entry");
            }
            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
        }

        /// <summary>
        /// Appends the given rule object itself; the result is true unless Add throws.
        /// </summary>
        bool I_Dialog_Blocking.Add(DialogBlockingItem add_item)
        {
            int RetVal = -1;

            RetVal = ItemsArray.Add(add_item);

            return RetVal >= 0;
        }

        /// <summary>
        /// Empties the rule list only.
        /// </summary>
        void I_Dialog_Blocking.Clear()
        {
            common_Clear();
        }

        void I_Dialog_Blocking.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_Dialog_Blocking_Clear_From_Table(ref settings_tbl);
        }

        /// <summary>
        /// Number of rules, saved as 'DialogCount'.
        /// </summary>
        int I_Dialog_Blocking.Count
        {
            get
            {
                return common_Count;
            }
        }
        

        /// <summary>
        /// The setter replaces a rule in place without any check.
        /// </summary>
        DialogBlockingItem I_Dialog_Blocking.this[int index]
        {
            get
            {
                return (DialogBlockingItem)ItemsArray[index];
            }
            set
            {
                ItemsArray[index] = value;
            }
        }

        /// <summary>
        /// Reads each rule N from key 'Security\DialogN' (no space) and its children from names
        /// ChildClassM, ChildTitleM, ChildIdM and DescriptionM under the same key. 'DialogCount'
        /// must match exactly once or KWConfigException reports how many rows were found. Rules are
        /// appended to the existing list.
        /// </summary>
        void I_Dialog_Blocking.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            DialogBlockingItem Item = null;
            DialogBlockingChildItem child = null;
            int TO_Count = 0;
            int TO_Counter = 0;
            int TO_Children = 0;
            int TO_ChildCounter = 0;

            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'DialogCount' AND is_depricated = false");
            if (Rows.GetLength(0) == 1)
            {
                TO_Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            }
            else
            {
                throw new KWConfigException("Load_From_Settings_Table(Security): not one 'DialogCount' entry.\r\nFound " + Rows.GetLength(0) + " Entries.");
            }

            for (TO_Counter = 0; TO_Counter < TO_Count; TO_Counter++)
            {
                Item = new DialogBlockingItem();

                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'Class' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Class = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'Title' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Title = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'CloseId' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.Id = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'Block' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    // Block and AlertFlag are true only for a stored 1; a stored 2 reads as false.
                    Item.Block = (Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat) == 1);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'AlertFlag' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.AlertFlag = (Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat) == 1);
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'AlertText' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.AlertText = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'Description' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.DBDesc = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'ChildCount' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    TO_Children = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                }
                // ChildCount carries a format flag: values of 1000 or more mark a non-legacy rule
                // whose real child count is the value minus 1000, and smaller values mark a legacy
                // rule with that many children. Example: 1003 loads as 3 children with LegacyMode
                // false, while 3 loads as 3 children with LegacyMode true.
                if (TO_Children < 1000)
                {
                    Item.LegacyMode = true;
                }
                else
                {
                    Item.LegacyMode = false;
                    TO_Children -= 1000;
                }
                for (TO_ChildCounter = 0; TO_ChildCounter < TO_Children; TO_ChildCounter++)
                {
                    child = new DialogBlockingChildItem();

                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'ChildClass" + (TO_ChildCounter + 1) + "' AND is_depricated = false");
                    if (Rows.GetLength(0) == 1)
                    {
                        child.Class = Rows[0]["current_value"].ToString();
                    }
                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'ChildTitle" + (TO_ChildCounter + 1) + "' AND is_depricated = false");
                    if (Rows.GetLength(0) == 1)
                    {
                        child.Title = Rows[0]["current_value"].ToString();
                    }
                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'ChildId" + (TO_ChildCounter + 1) + "' AND is_depricated = false");
                    if (Rows.GetLength(0) == 1)
                    {
                        child.Id = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
                    }
                    Rows = settings_tbl.KwSettings.Select("registry_key_path = 'Security\\Dialog" + (TO_Counter + 1) + "' AND registry_value_name = 'Description" + (TO_ChildCounter + 1) + "' AND is_depricated = false");
                    if (Rows.GetLength(0) == 1)
                    {
                        child.DBDesc = Rows[0]["current_value"].ToString();
                    }
                    // Children are added in number order, so Children[0] came from the rows ending
                    // in 1.
                    Item.Children.Add(child);
                    child = null;
                }
                ItemsArray.Add(Item);
                Item = null;
            }
        }

        /// <summary>
        /// Later rules move down one place and get lower 'Security\DialogN' numbers on save.
        /// </summary>
        void I_Dialog_Blocking.Remove(int Index)
        {
            common_Remove(Index);
        }

        /// <summary>
        /// Clears every 'Security\Dialog...' row, writes 'DialogCount' and adds one
        /// 'Security\DialogN' key per non-null rule with its fields and children, numbered from 1.
        /// ChildCount is written with the 1000 offset for non-legacy rules so
        /// Load_From_Settings_Table can read the flag back.
        /// </summary>
        void I_Dialog_Blocking.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] SettingRows;
            byte ReqConfigVer;
            int DB_Count = 0;
            int TO_Counter = 0;
            int Child_Counter = 0;
            DialogBlockingItem Item = null;

            ReqConfigVer = 6;

            I_Dialog_Blocking_Clear_From_Table(ref settings_tbl);
            DB_Count = common_Count;

            SettingRows = settings_tbl.KwSettings.Select("registry_key_path = 'Security' AND registry_value_name = 'DialogCount' AND is_depricated = false");

            if (SettingRows.GetLength(0) == 1)
            {
                SettingRows[0]["current_value"] = DB_Count;
            }
            else
            {
                throw new KWConfigException("Save_To_Table(Security): not one 'DialogCount' entry.\r\nFound " + SettingRows.GetLength(0) + " Entries.");
            }

            for (TO_Counter = 0; TO_Counter < DB_Count; TO_Counter++)
            {
                Item = (DialogBlockingItem)ItemsArray[TO_Counter];
                if (Item != null)
                {
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "Class", "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Class);
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "Title", "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Title);
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "CloseId", "dword", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Id);
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "Block", "dword", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, (Item.Block ? 1 : 0));
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "AlertFlag", "dword", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, (Item.AlertFlag ? 1 : 0));
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "AlertText", "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.AlertText);
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "Description", "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.DBDesc);
                    int Child_Count = Item.Children.Count;
                    // Example: a non-legacy rule with 2 children saves ChildCount 1002, and a
                    // legacy rule with 2 children saves 2.
                    settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "ChildCount", "dword", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, (Item.LegacyMode ? Child_Count : (Child_Count + 1000)));
                    for (Child_Counter = 0; Child_Counter < Child_Count; Child_Counter++)
                    {
                        settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "ChildClass" + (Child_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Children[Child_Counter].Class);
                        settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "ChildTitle" + (Child_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Children[Child_Counter].Title);
                        settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "ChildId" + (Child_Counter + 1), "dword", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Children[Child_Counter].Id);
                        settings_tbl.add_row("Security\\Dialog" + (TO_Counter + 1), "Description" + (Child_Counter + 1), "string", false, ReqConfigVer, kw_tabs.Security_Dialog_Blocking, kw_xml_group.Security_Dialog_Blocking, string.Empty, string.Empty, Item.Children[Child_Counter].DBDesc);
                    }
                    Item = null;
                }
            }
        }

        /// <summary>
        /// Both entries are cast to DialogBlockingItem before any slot is written, so an entry of
        /// another type throws InvalidCastException with the list unchanged.
        /// </summary>
        void I_Dialog_Blocking.Swap(int Index1, int Index2)
        {
            DialogBlockingItem lo_TP = null;

            lo_TP = (DialogBlockingItem)(ItemsArray[Index1]);
            ItemsArray[Index1] = (DialogBlockingItem)(ItemsArray[Index2]);
            ItemsArray[Index2] = lo_TP;

            lo_TP = null;
        }

        /// <summary>
        /// Same search with exact matching turned on.
        /// </summary>
        int I_Dialog_Blocking.IndexOf(DialogBlockingItem Item)
        {
            return ((I_Dialog_Blocking)this).IndexOf(Item, true);
        }
        /// <summary>
        /// Returns the first position whose entry the given item Equals under the ExactMatch rule,
        /// or -1 when none match. A null Item throws NullReferenceException because Equals is
        /// called on it.
        /// </summary>
        int I_Dialog_Blocking.IndexOf(DialogBlockingItem Item, bool ExactMatch)
        {
            for (int x = 0; x < ItemsArray.Count; x++)
            {
                if(Item.Equals((DialogBlockingItem)ItemsArray[x], ExactMatch))
                {
                    return x;
                }
            }
            return -1;
        }

        /// <summary>
        /// Asks each rule in list order to upgrade itself; the table changes only on the next save,
        /// which writes ChildCount from each rule's LegacyMode.
        /// </summary>
        void I_Dialog_Blocking.UpgradeFromLegacy()
        {
            for (int x = 0; x < ItemsArray.Count; x++)
            {
                (ItemsArray[x] as DialogBlockingItem).UpgradeFromLegacy();
            }
        }

        #endregion
        #region I_DotNetAssemblies

        /// <summary>
        /// Returns the new 0-based index; the entry is saved as 'AssemblyPathN' and 'ClassNameN'
        /// with N equal to that index + 1 and no space.
        /// </summary>
        int I_DotNetAssemblies.Add(string AssemblyPath, string ClassName)
        {
            return ItemsArray.Add(new DotNetAssemblyItem(AssemblyPath, ClassName));
        }
        /// <summary>
        /// Stores the given item itself.
        /// </summary>
        int I_DotNetAssemblies.Add(DotNetAssemblyItem DNAItem)
        {
            return ItemsArray.Add(DNAItem);
        }
        void I_DotNetAssemblies.Clear()
        {
            common_Clear();
        }
        /// <summary>
        /// Deletes every 'AssemblyPath...' and 'ClassName...' row under 'ClrObject', then requires
        /// exactly one 'Count' row there and sets it to 0, throwing KWConfigException otherwise.
        /// </summary>
        private void I_DotNetAssemblies_Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {

            // Delete Old Indexes
            foreach (DataRow Row in settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name LIKE 'AssemblyPath%' AND is_depricated = false"))
            {
                Row.Delete();
            }
            foreach (DataRow Row in settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name LIKE 'ClassName%' AND is_depricated = false"))
            {
                Row.Delete();
            }
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name = 'Count' AND is_depricated = false");
            if (Rows.Length != 1)
            {
                throw new KWConfigException("I_DotNetAssemblies.Clear_From_Table(): not one 'Count' entry");
            }
            Rows[0]["current_value"] = 0;

            settings_tbl.KwSettings.AcceptChanges(); // Commit table Update and Deletion
        }
        void I_DotNetAssemblies.Clear_From_Table(ref Settings_Table_Functions settings_tbl)
        {
            I_DotNetAssemblies_Clear_From_Table(ref settings_tbl);
        }
        /// <summary>
        /// Number of entries, saved as 'Count' under 'ClrObject'.
        /// </summary>
        int I_DotNetAssemblies.Count
        {
            get
            {
                return common_Count;
            }
        }
        /// <summary>
        /// The setter replaces an entry in place without any check.
        /// </summary>
        DotNetAssemblyItem I_DotNetAssemblies.this[int index]
        {
            get
            {
                return (DotNetAssemblyItem)ItemsArray[index];
            }
            set
            {
                ItemsArray[index] = value;
            }
        }
        /// <summary>
        /// Starts from an empty list, reads 'Count' and then 'AssemblyPathN' and 'ClassNameN' for N
        /// from 1; missing rows leave the item's defaults.
        /// </summary>
        void I_DotNetAssemblies.Load_From_Settings_Table(ref Settings_Table_Functions settings_tbl)
        {
            common_Clear();

            int Count = 0;
            DataRow[] Rows = settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name = 'Count' AND is_depricated = false");
            if (Rows.Length != 1)
            {
                throw new KWConfigException("I_DotNetAssemblies.Load_From_Settings_Table: not one 'Count' entry");
            }
            Count = Convert.ToInt32(Rows[0]["current_value"], SubMain.NumberFormat);
            for (int x = 0; x < Count; x++)
            {
                DotNetAssemblyItem Item = new DotNetAssemblyItem();
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name = 'AssemblyPath" + (x + 1) + "' AND is_depricated = false");
                if (Rows.Length == 1)
                {
                    Item.AssemblyPath = Rows[0]["current_value"].ToString();
                }
                Rows = settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name = 'ClassName" + (x + 1) + "' AND is_depricated = false");
                if (Rows.GetLength(0) == 1)
                {
                    Item.ClassName = Rows[0]["current_value"].ToString();
                }
                ItemsArray.Add(Item);
            }
        }
        /// <summary>
        /// Later entries move down one place and are renumbered on save.
        /// </summary>
        void I_DotNetAssemblies.RemoveAt(int index)
        {
            common_Remove(index);
        }
        /// <summary>
        /// Reads the same layout from HKEY_LOCAL_MACHINE\SOFTWARE\&lt;RegLocation&gt;\ClrObject. If
        /// OpenRegKey returns null the list stays empty; a missing 'Count' reads as 0, and missing
        /// path or class values as empty strings.
        /// </summary>
        void I_DotNetAssemblies.Load_From_Registry(string RegLocation)
        {
            common_Clear();
            RegistryKey rootKey = RegistryUtils.OpenRegKey(RegistryHive.LocalMachine, @"SOFTWARE\" + RegLocation + @"\ClrObject", false, false);
            if (rootKey == null)
            {
                return;
            }
            int Count = Convert.ToInt32(rootKey.GetValue("Count", 0));
            for (int x = 0; x < Count; x++)
            {
                ItemsArray.Add(new DotNetAssemblyItem(Convert.ToString(rootKey.GetValue("AssemblyPath" + (x + 1).ToString(), string.Empty)), Convert.ToString(rootKey.GetValue("ClassName" + (x + 1).ToString(), string.Empty))));
            }
        }
        /// <summary>
        /// Clears the old rows, writes 'Count' and adds a path row and a class-name row per entry,
        /// both tagged 'string'. The rows carry the Data_Transfer_Monitoring_Devices tab value with
        /// the CLR_Object XML group. A null entry throws NullReferenceException here, since there
        /// is no null check.
        /// </summary>
        void I_DotNetAssemblies.Save_To_Table(ref Settings_Table_Functions settings_tbl)
        {
            DataRow[] Rows;
            byte ReqConfigVer;
            int Count = 0;
            ReqConfigVer = 6;
            // Delete Old Stuff First.
            I_DotNetAssemblies_Clear_From_Table(ref settings_tbl);
            Count = common_Count;
            Rows = settings_tbl.KwSettings.Select("registry_key_path = 'ClrObject' AND registry_value_name = 'Count' AND is_depricated = false");
            if (Rows.Length != 1)
            {
                throw new KWConfigException("I_DotNetAssemblies.Save_To_Table(): not one 'Count' entry");
            }
            Rows[0]["current_value"] = Count;
            for (int x = 0; x < Count; x++)
            {
                DotNetAssemblyItem Item = (DotNetAssemblyItem)ItemsArray[x];
                settings_tbl.add_row("ClrObject", "AssemblyPath" + (x + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.CLR_Object, string.Empty, string.Empty, Item.AssemblyPath);
                settings_tbl.add_row("ClrObject", "ClassName" + (x + 1), "string", false, ReqConfigVer, kw_tabs.Data_Transfer_Monitoring_Devices, kw_xml_group.CLR_Object, string.Empty, string.Empty, Item.ClassName);
            }
        }

        #endregion
    }
}
