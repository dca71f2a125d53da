using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DormeRo.Licensing;

namespace KW_ConfigTools
{
    /// <summary>
    /// The main window: a list of eight setting panels, the File menu that loads and saves the
    /// settings (registry or XML file), and the help pages.
    /// </summary>
    partial class FormMain : Form
    {
        /// <summary>
        /// The tab (kw_tabs number) of each panel, in the order of TabList's items.
        /// </summary>
        private static readonly ushort[] PanelTabs = {
            (ushort)kw_tabs.general, (ushort)kw_tabs.kbd_printing, (ushort)kw_tabs.attract_inactivity, (ushort)kw_tabs.external_devices,
            (ushort)kw_tabs.browser, (ushort)kw_tabs.phone, (ushort)kw_tabs.dormero_server, (ushort)kw_tabs.security };

        /// <summary>
        /// The tab of the panel shown; the settings table fills and reads that panel.
        /// </summary>
        internal ushort CurrPanel = (ushort)kw_tabs.general;
        private bool switching_panel;

        internal FormMain()
        {
            InitializeComponent();
            Text = SubMain.Display_Name + " Configuration Tool";
            TabList.Items[0].Selected = true;
            TabList.SelectedIndexChanged += new EventHandler(TabList_SelectedIndexChanged);
            menuLoad_Registry.Click += new EventHandler(menuLoad_Registry_Click);
            menuLoad_XML.Click += new EventHandler(menuLoad_XML_Click);
            menuSave_Registry.Click += new EventHandler(menuSave_Registry_Click);
            menuSave_XML.Click += new EventHandler(menuSave_XML_Click);
            menuExit.Click += new EventHandler(menuExit_Click);
            FormClosing += new FormClosingEventHandler(FormMain_FormClosing);
            HelpRequested += new HelpEventHandler(FormMain_HelpRequested);
        }

        #region Panels
        private Panel[] Panels
        {
            get { return new Panel[] { pnlGeneral, pnlKey_Print, pnlAttract, pnlDevices, pnlBrowser, pnlPhone, pnlServer, pnlSecurity }; }
        }

        /// <summary>
        /// Keeps the edits of the panel left (an invalid one keeps the user there) and fills the
        /// panel entered from the settings table.
        /// </summary>
        private void TabList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (switching_panel || TabList.SelectedIndices.Count == 0)
                return;
            int index = TabList.SelectedIndices[0];
            if (PanelTabs[index] == CurrPanel)
                return;
            if (!SaveCurrentPanel())
            {
                SelectPanelItem(Array.IndexOf(PanelTabs, CurrPanel));
                return;
            }
            ShowPanel(index);
        }

        private void SelectPanelItem(int index)
        {
            switching_panel = true;
            TabList.Items[index].Selected = true;
            switching_panel = false;
        }

        internal void ShowPanel(int index)
        {
            Panel[] panels = Panels;
            for (int i = 0; i < panels.Length; i++)
                panels[i].Visible = i == index;
            SelectPanelItem(index);
            CurrPanel = PanelTabs[index];
            SubMain.Settings.Populate_Form_Data(CurrPanel, null);
        }

        /// <summary>
        /// Takes the shown panel's controls into the settings table; false (after telling the
        /// user) when some are invalid.
        /// </summary>
        internal bool SaveCurrentPanel()
        {
            if (!SubMain.settings_loaded)
                return true;
            string invalid = SubMain.Settings.Save_Form_Data(CurrPanel, null);
            if (invalid.Length == 0)
                return true;
            if (!SubMain.silent)
                MessageBox.Show(this, "The following items have invalid settings:\r\n" + invalid, "Errors on Tab", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        #endregion

        #region Load and save
        /// <summary>
        /// The first load after the splash: an XML file named on the command line, else what the
        /// configuration preferences ask for (a prompt, the registry, an XML file or the defaults).
        /// </summary>
        internal void LoadStartupSettings(string xml_path)
        {
            if (!string.IsNullOrEmpty(xml_path))
                LoadSettings(false, xml_path);
            else if (Convert.ToInt32(SubMain.Settings["ConfigTool", "Load_Settings_Message"][SubMain.Settings.current_value]) != 0)
            {
                if (MessageBox.Show("Would you like to load the current settings from the registry?\r\n\r\nClick 'No' to start with the default settings.", "Load Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    LoadSettings(true, SubMain.reg_location);
                else
                    LoadSettings(true, null);
            }
            else
            {
                switch (Convert.ToInt32(SubMain.Settings["ConfigTool", "Default_Config"][SubMain.Settings.current_value]))
                {
                    case 1:
                        // a tree given on the command line wins over the preference
                        if (SubMain.default_load.Length > 0 && !SubMain.reg_location_given)
                            SubMain.reg_location = SubMain.default_load;
                        LoadSettings(true, SubMain.reg_location);
                        break;
                    case 2:
                        LoadSettings(false, SubMain.default_load);
                        break;
                    default:
                        LoadSettings(true, null);
                        break;
                }
            }
            UpdateLicState();
        }

        /// <summary>
        /// Loads all settings from the registry location or XML file (a null location keeps the
        /// defaults) and shows them on the current panel.
        /// </summary>
        internal void LoadSettings(bool fromRegistry, string location)
        {
            if (location == null)
                SubMain.Settings.Reset_Settings_Table();
            else
            {
                SubMain.Settings.Load_Settings(fromRegistry, location, true, null);
                if (!fromRegistry)
                    SubMain.last_xml_file = location;
            }
            SubMain.settings_loaded = true;
            SubMain.Settings.Populate_Form_Data(CurrPanel, null);
        }

        private bool ContinueWithoutSaving()
        {
            if (!SubMain.Dirty_Config)
                return true;
            return MessageBox.Show(this, "Your configuration has changed.\r\nWould you like to continue loading\r\nthe new configuration anyway?", "Config Changed", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        private void menuLoad_Registry_Click(object sender, EventArgs e)
        {
            if (!SaveCurrentPanel() || !ContinueWithoutSaving())
                return;
            if (SubMain.multi_mode != 0)
            {
                using (FormSelectRegistry select = new FormSelectRegistry())
                {
                    select.ShowDialog(this);
                    if (select.Canceled)
                        return;
                }
            }
            LoadSettings(true, SubMain.reg_location);
        }

        private void menuLoad_XML_Click(object sender, EventArgs e)
        {
            if (!SaveCurrentPanel() || !ContinueWithoutSaving())
                return;
            openFileDialog1_ok = false;
            openFileDialog1.FileName = SubMain.last_xml_file;
            openFileDialog1.ShowDialog(this);
            if (openFileDialog1_ok)
                LoadSettings(false, openFileDialog1.FileName);
        }

        private void menuSave_Registry_Click(object sender, EventArgs e)
        {
            if (!SaveCurrentPanel())
                return;
            if (SubMain.multi_mode != 0)
            {
                using (FormSaveRegistry select = new FormSaveRegistry())
                {
                    select.ShowDialog(this);
                    if (select.Canceled)
                        return;
                }
            }
            SubMain.Settings.Save_Settings(true, SubMain.reg_location, null);
        }

        private void menuSave_XML_Click(object sender, EventArgs e)
        {
            if (!SaveCurrentPanel())
                return;
            SaveToXml();
        }

        /// <summary>
        /// Asks for the setting groups (FormXMLSelect), then the file, and writes the XML file.
        /// </summary>
        private bool SaveToXml()
        {
            using (FormXMLSelect select = new FormXMLSelect())
            {
                select.ShowDialog(this);
                if (select.Canceled)
                    return false;
            }
            saveFileDialog1_ok = false;
            saveFileDialog1.FileName = SubMain.last_xml_file;
            saveFileDialog1.ShowDialog(this);
            if (!saveFileDialog1_ok)
                return false;
            SubMain.Settings.Save_Settings(false, saveFileDialog1.FileName, null);
            SubMain.last_xml_file = saveFileDialog1.FileName;
            return true;
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Unsaved changes are saved as the configuration preferences say: after asking, or
        /// straight to the registry tree or XML file they name.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SaveCurrentPanel())
            {
                e.Cancel = true;
                return;
            }
            if (!SubMain.Dirty_Config)
                return;
            if (Convert.ToInt32(SubMain.Settings["ConfigTool", "Save_Exit_Message"][SubMain.Settings.current_value]) != 0)
            {
                DialogResult answer = MessageBox.Show(this, "Your configuration has changed.\r\nWould you like to save it to the registry before exiting?", "Save Settings", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                    e.Cancel = true;
                else if (answer == DialogResult.Yes)
                    SubMain.Settings.Save_Settings(true, SubMain.reg_location, null);
                return;
            }
            switch (Convert.ToInt32(SubMain.Settings["ConfigTool", "Default_Save"][SubMain.Settings.current_value]))
            {
                case 1:
                    SubMain.Settings.Save_Settings(true, SubMain.default_save.Length > 0 ? SubMain.default_save : SubMain.reg_location, null);
                    break;
                case 2:
                    SubMain.Settings.Save_Settings(false, SubMain.default_save, null);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Shows the licence state the licence dialog or the start left.
        /// </summary>
        internal void UpdateLicState()
        {
            if (SubMain.valid_lic)
                lblLic_State.Text = "Licensed: " + LicenseFunctions.GetModelString(SubMain.lic_model);
            else
                lblLic_State.Text = "Not licensed";
        }

        private void FormMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
            HelpPageHelper.TryOpenHelpPage(HelpPageHelper.CurrentHelpPage);
        }

        /// <summary>
        /// Opens pages of the help file. A message box with a Help button shows the page set
        /// with SetHelpPage while it is open.
        /// </summary>
        internal static class HelpPageHelper
        {
            private static readonly List<KeyValuePair<Guid, string>> help_pages = new List<KeyValuePair<Guid, string>>();
            private static bool unavailable_told;

            internal static string CurrentHelpPage
            {
                get { return help_pages.Count > 0 ? help_pages[help_pages.Count - 1].Value : null; }
            }

            internal static bool TryOpenHelpPage()
            {
                return TryOpenHelpPage(null);
            }

            /// <summary>
            /// Opens the help file at the page (its start page for null). The help file is a
            /// Windows help file: elsewhere, or when it is missing, the user is told once.
            /// </summary>
            internal static bool TryOpenHelpPage(string page)
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && File.Exists(SubMain.HelpFilePath))
                {
                    try
                    {
                        if (string.IsNullOrEmpty(page))
                            Help.ShowHelp(SubMain.Main_Form, SubMain.HelpFilePath);
                        else
                            Help.ShowHelp(SubMain.Main_Form, SubMain.HelpFilePath, HelpNavigator.Topic, page);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        SubMain.LogError("Failed to open the help file.\r\n\r\n" + ex.ToString());
                    }
                }
                if (!unavailable_told && !SubMain.silent)
                {
                    unavailable_told = true;
                    MessageBox.Show("The help file (" + SubMain.HelpFilePath + ") cannot be opened on this computer.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }

            internal static Guid SetHelpPage(string page)
            {
                Guid id = Guid.NewGuid();
                help_pages.Add(new KeyValuePair<Guid, string>(id, page));
                return id;
            }

            internal static void ClearHelpPage(Guid id)
            {
                help_pages.RemoveAll(p => p.Key == id);
            }
        }
    }
}
