using System;
using System.Drawing;
using System.Windows.Forms;

namespace KW_ConfigTools
{
    /// <summary>
    /// Hosts one of the configuration lists (ListType) in a list view with add, edit, remove and
    /// move buttons. Entries are added and edited through FormListAdd, which reads and writes the
    /// Selected* values of this control. LoadList reads the list from SubMain.Settings and
    /// SaveList writes it back; the URL list of a secondary monitor and the children of a
    /// dialog blocking entry are edited in place (SecMonURLList, DialogOwner).
    /// </summary>
    internal class CtrlListView : UserControl
    {
        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private ListView lvList;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        #endregion

        #region Member Variables
        private KWListType _ListType = KWListType.AttractScreens;
        /// <summary>
        /// One Generic_Lists implements all the I_* list interfaces; the typed properties below are
        /// views of this one object, and only the one matching ListType holds meaningful data.
        /// LoadList replaces it with a fresh instance.
        /// </summary>
        private Generic_Lists _List = new Generic_Lists();
        private I_Secondary_Monitors _SecMonURLList = new Generic_Lists();
        private DialogBlockingItem _DialogOwner = new DialogBlockingItem();
        private SipCodecList _SipCodecs = new SipCodecList();
        private EventLogFilterList _EventLogFilters = new EventLogFilterList();
        /// <summary>
        /// Set by remove, move and FormListAdd; only LoadList clears it, and SaveList leaves it
        /// set.
        /// </summary>
        private bool _IsDirty = false;
        #endregion

        #region Constructor
        internal CtrlListView()
        {
            InitializeComponent();
        } // end constructor
        #endregion

        #region Properties
        internal KWListType ListType
        {
            get { return _ListType; }
            set
            {
                _ListType = value;
                // This rebuilds the columns and the Up/Down visibility but not the rows; LoadList
                // or RefreshList must follow.
                SetColumns();
            }
        }

        internal bool IsDirty
        {
            get { return _IsDirty; }
            set { _IsDirty = value; }
        }

        internal I_Attract_Screens AttractList { get { return _List; } }
        internal I_Custom_Timeouts CustomTimeoutList { get { return _List; } }
        internal I_Session_End_Devices SessionEndDevList { get { return _List; } }
        internal I_Secondary_Monitors_Collection SecondaryMonitorCollection { get { return _List; } }
        internal I_Phone_Numbers PhoneNumList { get { return _List; } }
        internal I_Device_Monitoring MonitoredDevList { get { return _List; } }
        internal I_Input_Devices InputDevList { get { return _List; } }
        internal I_Output_Devices OutputDevList { get { return _List; } }
        internal I_Dialog_Blocking DialogBlockingList { get { return _List; } }
        internal I_DotNetAssemblies DotNetAssemblyList { get { return _List; } }
        internal I_WMIHeartbeatItems WMIHeartbeatItemList { get { return _List; } }
        internal SipCodecList SipCodecList { get { return _SipCodecs; } }
        internal EventLogFilterList EventLogFilterList { get { return _EventLogFilters; } }

        /// <summary>
        /// The URL list of one secondary monitor (list type SecondMonitorURL).
        /// </summary>
        internal I_Secondary_Monitors SecMonURLList
        {
            get { return _SecMonURLList; }
            set
            {
                _SecMonURLList = value;
                // LoadList skips this list type, so the rows are redrawn here.
                RefreshList();
            }
        }

        internal I_Secondary_Monitors SecondMonList { get { return _SecMonURLList; } }

        /// <summary>
        /// The dialog blocking entry whose children are listed (list type DialogBlockingChildren).
        /// </summary>
        internal DialogBlockingItem DialogOwner
        {
            get { return _DialogOwner; }
            // Unlike SecMonURLList, this setter does not redraw; call RefreshList after setting
            // it.
            set { _DialogOwner = value; }
        }

        internal DialogBlockingChildren DialogChildrenList { get { return _DialogOwner.Children; } }

        /// <summary>
        /// Index of the selected entry in the list (for input and output devices: its slot).
        /// </summary>
        private int SelectedIndex
        {
            get
            {
                // -1 with no selection; the Selected_* accessors pass it on to the list unchecked,
                // so they need a selected row.
                if (lvList.SelectedItems.Count < 1)
                    return -1;
                // The Tag is the list index, not the row position; the two differ once an unused
                // device slot is hidden.
                return (int)lvList.SelectedItems[0].Tag;
            }
        }

        internal string Selected_Attract_URL
        {
            get { return AttractList.Item(SelectedIndex).Attract_URL; }
            set { AttractList.Item(SelectedIndex).Attract_URL = value; }
        }

        internal int Selected_Attract_Action
        {
            get { return AttractList.Item(SelectedIndex).Attract_Action; }
            set { AttractList.Item(SelectedIndex).Attract_Action = value; }
        }

        internal int Selected_Attract_Timeout
        {
            get { return AttractList.Item(SelectedIndex).Attract_Timeout_Sec; }
            set { AttractList.Item(SelectedIndex).Attract_Timeout_Sec = value; }
        }

        internal string Selected_CT_URL
        {
            get { return CustomTimeoutList.Item(SelectedIndex).Page; }
            set { CustomTimeoutList.Item(SelectedIndex).Page = value; }
        }

        internal int Selected_CT_Timeout
        {
            get { return CustomTimeoutList.Item(SelectedIndex).Page_Timeout; }
            set { CustomTimeoutList.Item(SelectedIndex).Page_Timeout = value; }
        }

        internal int Selected_SE_Type
        {
            get { return SessionEndDevList.Item(SelectedIndex).Device_Type; }
            set { SessionEndDevList.Item(SelectedIndex).Device_Type = value; }
        }

        internal string Selected_SE_Name
        {
            get { return SessionEndDevList.Item(SelectedIndex).Device_Name; }
            set { SessionEndDevList.Item(SelectedIndex).Device_Name = value; }
        }

        internal int Selected_SE_Port
        {
            get { return SessionEndDevList.Item(SelectedIndex).Device_COM_Port; }
            set { SessionEndDevList.Item(SelectedIndex).Device_COM_Port = value; }
        }

        /// <summary>
        /// Replacing a monitor keeps its position in the collection.
        /// </summary>
        internal I_Secondary_Monitors SelectedSecondaryMonitor
        {
            get { return SecondaryMonitorCollection[SelectedIndex]; }
            set
            {
                // The old entry's position is read before the slot is overwritten, so the new
                // monitor keeps it.
                value.MonitorPosition = SecondaryMonitorCollection[SelectedIndex].MonitorPosition;
                SecondaryMonitorCollection[SelectedIndex] = value;
            }
        }

        internal string Selected_SM_URL
        {
            get { return _SecMonURLList.Item(SelectedIndex).Secondary_URL; }
            set { _SecMonURLList.Item(SelectedIndex).Secondary_URL = value; }
        }

        internal int Selected_SM_CustomInterval
        {
            get { return _SecMonURLList.Item(SelectedIndex).CustomInterval; }
            set { _SecMonURLList.Item(SelectedIndex).CustomInterval = value; }
        }

        /// <summary>
        /// A negative page delay means the monitor follows another one in lock-step.
        /// </summary>
        internal bool Selected_SM_LockEnabled
        {
            // A null URL list counts as unlocked. RowText shows a delay of -2 as "Locked to 2".
            get { return _SecMonURLList != null && _SecMonURLList.PageDelay < 0; }
        }

        internal string Selected_PN_Name
        {
            get { return PhoneNumList.Item(SelectedIndex).Phone_Name; }
            set { PhoneNumList.Item(SelectedIndex).Phone_Name = value; }
        }

        internal string Selected_PN_Title
        {
            get { return PhoneNumList.Item(SelectedIndex).Phone_URL; }
            set { PhoneNumList.Item(SelectedIndex).Phone_URL = value; }
        }

        internal string Selected_PN_Number
        {
            get { return PhoneNumList.Item(SelectedIndex).Phone_Number; }
            set { PhoneNumList.Item(SelectedIndex).Phone_Number = value; }
        }

        internal bool Selected_PN_ShowDialpad
        {
            get { return PhoneNumList.Item(SelectedIndex).ShowDialpad; }
            set { PhoneNumList.Item(SelectedIndex).ShowDialpad = value; }
        }

        internal DeviceMonitoringItem Selected_RM_Item
        {
            // Every Selected_RM_* accessor looks the item up again through the current selection.
            get { return MonitoredDevList.Item(SelectedIndex); }
        }

        internal string Selected_RM_Dev
        {
            get { return Selected_RM_Item.Device; }
            set { Selected_RM_Item.Device = value; }
        }

        internal int Selected_RM_DevType
        {
            get { return Selected_RM_Item.Device_Type; }
            set { Selected_RM_Item.Device_Type = value; }
        }

        internal int Selected_RM_SubType
        {
            get { return Selected_RM_Item.Device_Sub_Type; }
            set { Selected_RM_Item.Device_Sub_Type = value; }
        }

        internal string Selected_RM_Name
        {
            get { return Selected_RM_Item.Device_Name; }
            set { Selected_RM_Item.Device_Name = value; }
        }

        internal int Selected_RM_COM
        {
            get { return Selected_RM_Item.Device_COM_Port; }
            set { Selected_RM_Item.Device_COM_Port = value; }
        }

        internal bool Selected_RM_USB
        {
            get { return Selected_RM_Item.Device_USB; }
            set { Selected_RM_Item.Device_USB = value; }
        }

        internal int Selected_RM_Poll
        {
            get { return Selected_RM_Item.Device_Poll_Sec; }
            set { Selected_RM_Item.Device_Poll_Sec = value; }
        }

        internal InputDeviceItem SelectedInputDevice { get { return InputDevList[SelectedIndex]; } }
        internal OutputDeviceItem SelectedOutputDevice { get { return OutputDevList[SelectedIndex]; } }
        internal DialogBlockingItem SelectedDialogItem { get { return DialogBlockingList[SelectedIndex]; } }
        internal DialogBlockingChildItem SelectedDialogChild { get { return DialogChildrenList[SelectedIndex]; } }
        internal DotNetAssemblyItem SelectedAssemblyItem { get { return DotNetAssemblyList[SelectedIndex]; } }
        internal WMIItem SelectedWMIHBItem { get { return WMIHeartbeatItemList[SelectedIndex]; } }
        internal EventLogFilterEntry SelectedEventLogFilterEntry { get { return _EventLogFilters[SelectedIndex]; } }

        internal SipCodecItem SelectedSipCodec
        {
            get { return _SipCodecs[SelectedIndex]; }
            set { _SipCodecs[SelectedIndex] = value; }
        }
        #endregion

        #region Load / Save
        /// <summary>
        /// Reads the list from the settings table and shows it. The URL list of a monitor and the
        /// children of a dialog entry are held by their owner and only shown again.
        /// </summary>
        internal void LoadList()
        {
            Settings_Table_Functions settings = SubMain.Settings;
            switch (_ListType)
            {
                // These lists belong to an owner handed in through SecMonURLList or DialogOwner;
                // there is nothing to read here.
                case KWListType.SecondMonitorURL:
                case KWListType.DialogBlockingChildren:
                    break;
                case KWListType.SIPCodecs:
                    _SipCodecs.LoadSettings(settings);
                    break;
                case KWListType.EventLogEntryFilters:
                    _EventLogFilters.LoadSettings(settings);
                    break;
                default:
                    // A fresh object, so entries from an earlier load or another list type don't
                    // carry over.
                    _List = new Generic_Lists();
                    switch (_ListType)
                    {
                        case KWListType.AttractScreens: AttractList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.CustomTimeouts: CustomTimeoutList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.SessionEndDevices: SessionEndDevList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.SecondaryMonitors: SecondaryMonitorCollection.Load_From_Settings_Table(ref settings); break;
                        case KWListType.PhoneNumbers: PhoneNumList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.MonitoredDevices: MonitoredDevList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.InputDevices: InputDevList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.OutputDevices: OutputDevList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.DialogBlocking: DialogBlockingList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.DotNetAssemblies: DotNetAssemblyList.Load_From_Settings_Table(ref settings); break;
                        case KWListType.WMIHeartbeatItems: WMIHeartbeatItemList.Load_From_Settings_Table(ref settings); break;
                    } // end switch
                    break;
            } // end switch
            _IsDirty = false;
            // Reselects by list index, so after a reload the entry at the old index stays selected
            // if it still exists.
            RefreshList();
        } // end LoadList

        /// <summary>
        /// Writes the list back to the settings table as its count and numbered rows.
        /// </summary>
        internal void SaveList()
        {
            Settings_Table_Functions settings = SubMain.Settings;
            switch (_ListType)
            {
                // Nothing is written for these; their entries live in the owner object.
                case KWListType.SecondMonitorURL:
                case KWListType.DialogBlockingChildren:
                    break;
                case KWListType.SIPCodecs:
                    _SipCodecs.SaveSettings(settings);
                    break;
                case KWListType.EventLogEntryFilters:
                    _EventLogFilters.SaveSettings(settings);
                    break;
                // These write from the shared _List; if LoadList has not run, that is the list
                // created with the control.
                case KWListType.AttractScreens: AttractList.Save_To_Table(ref settings); break;
                case KWListType.CustomTimeouts: CustomTimeoutList.Save_To_Table(ref settings); break;
                case KWListType.SessionEndDevices: SessionEndDevList.Save_To_Table(ref settings); break;
                case KWListType.SecondaryMonitors: SecondaryMonitorCollection.Save_To_Table(ref settings); break;
                case KWListType.PhoneNumbers: PhoneNumList.Save_To_Table(ref settings); break;
                case KWListType.MonitoredDevices: MonitoredDevList.Save_To_Table(ref settings); break;
                case KWListType.InputDevices: InputDevList.Save_To_Table(ref settings); break;
                case KWListType.OutputDevices: OutputDevList.Save_To_Table(ref settings); break;
                case KWListType.DialogBlocking: DialogBlockingList.Save_To_Table(ref settings); break;
                case KWListType.DotNetAssemblies: DotNetAssemblyList.Save_To_Table(ref settings); break;
                case KWListType.WMIHeartbeatItems: WMIHeartbeatItemList.Save_To_Table(ref settings); break;
            } // end switch
        } // end SaveList
        #endregion

        #region Display
        private void SetColumns()
        {
            string[] cols;
            switch (_ListType)
            {
                case KWListType.AttractScreens: cols = new string[] { "URL", "Action", "Timeout" }; break;
                case KWListType.CustomTimeouts: cols = new string[] { "URL", "Timeout" }; break;
                case KWListType.SessionEndDevices: cols = new string[] { "Type", "Name", "Port" }; break;
                case KWListType.SecondaryMonitors: cols = new string[] { "Monitor", "Page Delay", "URLs" }; break;
                case KWListType.SecondMonitorURL: cols = new string[] { "URL", "Interval" }; break;
                case KWListType.PhoneNumbers: cols = new string[] { "Name", "Number", "Title", "Dialpad" }; break;
                case KWListType.MonitoredDevices: cols = new string[] { "Device", "Name", "Port", "Poll" }; break;
                case KWListType.InputDevices: cols = new string[] { "Device", "Name", "Port", "URL" }; break;
                case KWListType.OutputDevices: cols = new string[] { "Device", "Name", "Port" }; break;
                case KWListType.DialogBlocking: cols = new string[] { "Description", "Class", "Title", "ID", "Block" }; break;
                case KWListType.DialogBlockingChildren: cols = new string[] { "Description", "Class", "Text", "ID" }; break;
                case KWListType.DotNetAssemblies: cols = new string[] { "Assembly", "Class" }; break;
                case KWListType.WMIHeartbeatItems: cols = new string[] { "Class Instance", "Property" }; break;
                case KWListType.SIPCodecs: cols = new string[] { "Codec" }; break;
                // EventLogEntryFilters and any type not named above fall here, matching the
                // defaults of ListCount and RowText.
                default: cols = new string[] { "Type", "Source", "Message" }; break;
            } // end switch
            lvList.Columns.Clear();
            foreach (string col in cols)
                lvList.Columns.Add(col, (lvList.Width - 4) / cols.Length);
            // Hidden, not only disabled, for lists with no user order.
            btnUp.Visible = btnDown.Visible = CanSwap;
        } // end SetColumns

        /// <summary>
        /// Lists that keep an order the user can change.
        /// </summary>
        private bool CanSwap
        {
            get
            {
                // Keep this in step with the Swap cases in MoveSelected: a type returning true
                // without one would be marked dirty without moving.
                switch (_ListType)
                {
                    case KWListType.AttractScreens:
                    case KWListType.CustomTimeouts:
                    case KWListType.SecondaryMonitors:
                    case KWListType.SecondMonitorURL:
                    case KWListType.InputDevices:
                    case KWListType.OutputDevices:
                    case KWListType.DialogBlocking:
                    case KWListType.DialogBlockingChildren:
                        return true;
                    default:
                        return false;
                }
            }
        } // end CanSwap

        /// <summary>
        /// Shows the entries; each row's Tag holds its index in the list.
        /// </summary>
        internal void RefreshList()
        {
            // Passing the current list index keeps the same entry selected across the rebuild.
            RefreshList(SelectedIndex);
        } // end RefreshList

        private void RefreshList(int selected)
        {
            lvList.BeginUpdate();
            lvList.Items.Clear();
            int count = ListCount;
            for (int i = 0; i < count; i++)
            {
                string[] cells = RowText(i);
                // Skipped rows keep their index in Tag, so later rows sit at a position lower than
                // their index: with slot 1 unused, slot 2 is row 1.
                if (cells == null)
                    continue;
                ListViewItem item = new ListViewItem(cells);
                item.Tag = i;
                item.Selected = (i == selected);
                lvList.Items.Add(item);
            }
            lvList.EndUpdate();
            // Buttons follow the rebuilt selection; Up and Down depend on the new row count.
            EnableButtons();
        } // end RefreshList(int)

        private int ListCount
        {
            get
            {
                switch (_ListType)
                {
                    case KWListType.AttractScreens: return AttractList.Count;
                    case KWListType.CustomTimeouts: return CustomTimeoutList.Count;
                    case KWListType.SessionEndDevices: return SessionEndDevList.Count;
                    case KWListType.SecondaryMonitors: return SecondaryMonitorCollection.Count;
                    // A null URL list or owner shows as empty instead of failing.
                    case KWListType.SecondMonitorURL: return (_SecMonURLList == null) ? 0 : _SecMonURLList.Count;
                    case KWListType.PhoneNumbers: return PhoneNumList.Count;
                    case KWListType.MonitoredDevices: return MonitoredDevList.Count;
                    case KWListType.InputDevices: return InputDevList.Count;
                    case KWListType.OutputDevices: return OutputDevList.Count;
                    case KWListType.DialogBlocking: return DialogBlockingList.Count;
                    case KWListType.DialogBlockingChildren: return (_DialogOwner == null) ? 0 : _DialogOwner.Children.Count;
                    case KWListType.DotNetAssemblies: return DotNetAssemblyList.Count;
                    case KWListType.WMIHeartbeatItems: return WMIHeartbeatItemList.Count;
                    case KWListType.SIPCodecs: return _SipCodecs.Count;
                    default: return _EventLogFilters.Count;
                }
            }
        } // end ListCount

        /// <summary>
        /// The cells of entry i, or null for an unused input or output device slot.
        /// </summary>
        private string[] RowText(int i)
        {
            switch (_ListType)
            {
                case KWListType.AttractScreens:
                    AttractScreenItem asi = AttractList.Item(i);
                    // The label index is clamped to 0..2, so an action of 5 shows "Ignore" and -1
                    // shows "Return to Start Page"; the stored value is unchanged.
                    return new string[] { asi.Attract_URL, new string[] { "Return to Start Page", "Stay on this Page", "Ignore" }[Math.Max(0, Math.Min(2, asi.Attract_Action))], asi.Attract_Timeout_Sec.ToString() };
                case KWListType.CustomTimeouts:
                    return new string[] { CustomTimeoutList.Item(i).Page, CustomTimeoutList.Item(i).Page_Timeout.ToString() };
                case KWListType.SessionEndDevices:
                    SessionEndDeviceItem sei = SessionEndDevList.Item(i);
                    // Only type 2 is labelled serial; every other value shows as USB.
                    return new string[] { (sei.Device_Type == 2) ? "Custom KPM216N200 (Serial)" : "Custom KPM216N200 (USB)", sei.Device_Name, sei.Device_COM_Port.ToString() };
                case KWListType.SecondaryMonitors:
                    I_Secondary_Monitors mon = SecondaryMonitorCollection[i];
                    return new string[] { mon.MonitorPosition.ToString(), (mon.PageDelay < 0) ? "Locked to " + (-mon.PageDelay) : mon.PageDelay.ToString(), mon.Count.ToString() };
                case KWListType.SecondMonitorURL:
                    SecondaryMonitorItem smi = _SecMonURLList.Item(i);
                    // Shown as "Default" when the interval is zero or negative.
                    return new string[] { smi.Secondary_URL, (smi.CustomInterval <= 0) ? "Default" : smi.CustomInterval.ToString() };
                case KWListType.PhoneNumbers:
                    PhoneNumberItem pni = PhoneNumList.Item(i);
                    return new string[] { pni.Phone_Name, pni.Phone_Number, pni.Phone_URL, pni.ShowDialpad ? "Yes" : "No" };
                case KWListType.MonitoredDevices:
                    DeviceMonitoringItem dmi = MonitoredDevList.Item(i);
                    // The USB flag wins over the port; otherwise the cell reads like "COM3".
                    return new string[] { dmi.Device, dmi.Device_Name, dmi.Device_USB ? "USB" : "COM" + dmi.Device_COM_Port, dmi.Device_Poll_Sec.ToString() };
                case KWListType.InputDevices:
                    InputDeviceItem idi = InputDevList[i];
                    // Disabled slots are not shown but keep their index, which is why rows carry
                    // the index in Tag.
                    if (!idi.Enabled)
                        return null;
                    return new string[] { EnumText(typeof(InputDevices), idi.Type), idi.DeviceName, idi.ComPort.ToString(), idi.DataSendUrl };
                case KWListType.OutputDevices:
                    OutputDeviceItem odi = OutputDevList[i];
                    if (!odi.Enabled)
                        return null;
                    return new string[] { EnumText(typeof(OutputDevices), odi.Type), odi.DeviceName, odi.ComPort.ToString() };
                case KWListType.DialogBlocking:
                    DialogBlockingItem dbi = DialogBlockingList[i];
                    return new string[] { dbi.DBDesc, dbi.Class, dbi.Title, dbi.Id.ToString(), dbi.Block ? "Yes" : "No" };
                case KWListType.DialogBlockingChildren:
                    DialogBlockingChildItem dci = _DialogOwner.Children[i];
                    return new string[] { dci.DBDesc, dci.Class, dci.Title, dci.Id.ToString() };
                case KWListType.DotNetAssemblies:
                    return new string[] { DotNetAssemblyList[i].AssemblyPath, DotNetAssemblyList[i].ClassName };
                case KWListType.WMIHeartbeatItems:
                    return new string[] { WMIHeartbeatItemList[i].ClassInstance, WMIHeartbeatItemList[i].PropertyName };
                case KWListType.SIPCodecs:
                    return new string[] { (string)_SipCodecs[i] };
                default:
                    EventLogFilterEntry elf = _EventLogFilters[i];
                    return new string[] { elf.TypeFilterName, elf.SourceFilter, elf.MessageFilter };
            }
        } // end RowText

        private static string EnumText(Type EnumType, int Value)
        {
            // Values outside the enum show as their number instead of failing the lookup.
            if (!Enum.IsDefined(EnumType, Value))
                return Value.ToString();
            string text = StringEnum.GetStringValue((Enum)Enum.ToObject(EnumType, Value));
            // Prefers the StringEnum text and falls back to the member name when that text is null
            // or empty.
            return string.IsNullOrEmpty(text) ? Enum.GetName(EnumType, Value) : text;
        } // end EnumText

        private void EnableButtons()
        {
            bool selected = (lvList.SelectedItems.Count > 0);
            btnEdit.Enabled = btnRemove.Enabled = selected;
            // Up and Down work on row positions, so they disable at the first and last shown row
            // even when hidden slots lie beyond. The && keeps SelectedIndices[0] from being read
            // with no selection.
            btnUp.Enabled = selected && lvList.SelectedIndices[0] > 0;
            btnDown.Enabled = selected && lvList.SelectedIndices[0] < lvList.Items.Count - 1;
        } // end EnableButtons
        #endregion

        #region Event Handlers
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ShowListAdd(false);
        } // end btnAdd_Click

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Double-click also lands here, so a click with nothing selected does nothing.
            if (SelectedIndex < 0)
                return;
            ShowListAdd(true);
        } // end btnEdit_Click

        /// <summary>
        /// FormListAdd writes the entry into this control's list and sets IsDirty on OK.
        /// </summary>
        private void ShowListAdd(bool Edit)
        {
            using (FormListAdd frmAdd = new FormListAdd(this))
            {
                frmAdd.IsEdit = Edit;
                // The dialog writes straight into this control's list; the rows are rebuilt
                // whether it was confirmed or cancelled.
                frmAdd.ShowDialog(this.FindForm());
            }
            RefreshList();
        } // end ShowListAdd

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0)
                return;
            switch (_ListType)
            {
                case KWListType.AttractScreens: AttractList.Remove(index); break;
                case KWListType.CustomTimeouts: CustomTimeoutList.Remove(index); break;
                case KWListType.SessionEndDevices: SessionEndDevList.Remove(index); break;
                case KWListType.SecondaryMonitors:
                    // Removing the second of three monitors leaves them numbered 1 and 2 after the
                    // loop below.
                    SecondaryMonitorCollection.Remove(index);
                    // positions follow the order of the collection
                    for (int i = 0; i < SecondaryMonitorCollection.Count; i++)
                        SecondaryMonitorCollection[i].MonitorPosition = i + 1;
                    break;
                case KWListType.SecondMonitorURL: _SecMonURLList.Remove(index); break;
                case KWListType.PhoneNumbers: PhoneNumList.Remove(index); break;
                case KWListType.MonitoredDevices: MonitoredDevList.Remove(index); break;
                case KWListType.InputDevices: InputDevList.Remove(index); break;
                case KWListType.OutputDevices: OutputDevList.Remove(index); break;
                case KWListType.DialogBlocking: DialogBlockingList.Remove(index); break;
                case KWListType.DialogBlockingChildren: _DialogOwner.Children.Remove(index); break;
                case KWListType.DotNetAssemblies: DotNetAssemblyList.RemoveAt(index); break;
                case KWListType.WMIHeartbeatItems: WMIHeartbeatItemList.RemoveAt(index); break;
                case KWListType.SIPCodecs: _SipCodecs.RemoveAt(index); break;
                case KWListType.EventLogEntryFilters: _EventLogFilters.RemoveAt(index); break;
            } // end switch
            _IsDirty = true;
            // The selection goes to whatever entry now holds the removed index, if any.
            RefreshList();
        } // end btnRemove_Click

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        } // end btnUp_Click

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        } // end btnDown_Click

        /// <summary>
        /// Swaps the selected entry with the one shown above (-1) or below (+1) it.
        /// </summary>
        private void MoveSelected(int Direction)
        {
            if (lvList.SelectedItems.Count < 1)
                return;
            // The neighbour is the next shown row, not the next index, so device lists skip hidden
            // slots: moving slot 2 up past an unused slot 1 swaps it with slot 0.
            int row = lvList.SelectedIndices[0] + Direction;
            if (row < 0 || row >= lvList.Items.Count)
                return;
            int index1 = SelectedIndex;
            int index2 = (int)lvList.Items[row].Tag;
            switch (_ListType)
            {
                case KWListType.AttractScreens: AttractList.Swap(index1, index2); break;
                case KWListType.CustomTimeouts: CustomTimeoutList.Swap(index1, index2); break;
                case KWListType.SecondaryMonitors:
                    SecondaryMonitorCollection.Swap(index1, index2);
                    // Positions are reassigned after the swap, 1-based, so each follows its new
                    // place; assigning them before Swap would leave them reversed.
                    SecondaryMonitorCollection[index1].MonitorPosition = index1 + 1;
                    SecondaryMonitorCollection[index2].MonitorPosition = index2 + 1;
                    break;
                case KWListType.SecondMonitorURL: _SecMonURLList.Swap(index1, index2); break;
                case KWListType.InputDevices: InputDevList.Swap(index1, index2); break;
                case KWListType.OutputDevices: OutputDevList.Swap(index1, index2); break;
                case KWListType.DialogBlocking: DialogBlockingList.Swap(index1, index2); break;
                case KWListType.DialogBlockingChildren: _DialogOwner.Children.Swap(index1, index2); break;
            } // end switch
            // Only CanSwap types get here, since Up and Down are hidden for the rest.
            _IsDirty = true;
            // the selection moves with the entry
            RefreshList(index2);
        } // end MoveSelected

        private void lvList_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        } // end lvList_SelectedIndexChanged

        private void lvList_DoubleClick(object sender, EventArgs e)
        {
            btnEdit_Click(sender, e);
        } // end lvList_DoubleClick
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvList = new System.Windows.Forms.ListView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvList
            // 
            this.lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvList.FullRowSelect = true;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(3, 3);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(364, 139);
            this.lvList.TabIndex = 0;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.SelectedIndexChanged += new System.EventHandler(this.lvList_SelectedIndexChanged);
            this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(373, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(373, 32);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(373, 61);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Location = new System.Drawing.Point(373, 90);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(36, 23);
            this.btnUp.TabIndex = 4;
            this.btnUp.Text = "Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(412, 90);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(36, 23);
            this.btnDown.TabIndex = 5;
            this.btnDown.Text = "Down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // CtrlListView
            // 
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Name = "CtrlListView";
            this.Size = new System.Drawing.Size(453, 145);
            this.ResumeLayout(false);
        }
        #endregion
    } // end class CtrlListView
} // end namespace KW_ConfigTools
