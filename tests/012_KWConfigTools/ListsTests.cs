using System;
using System.Linq;
using System.Windows.Forms;
using KW_ConfigTools;
using Xunit;

namespace KioskSuite.Tests.KWConfigTools
{
    /// <summary>
    /// A list opened from the main window gets an entry through FormListAdd; OK writes it as its
    /// numbered rows, and opening the list again reads it back.
    /// </summary>
    [Collection("WinForms UI")]
    public class ListsTests
    {
        static T Get<T>(Form f, string name) where T : Control
        {
            return (T)ToolUi.Find(f, name);
        }

        /// <summary>
        /// Adds one entry (fill sets FormListAdd's fields), checks the saved row, then the reloaded
        /// list's first row.
        /// </summary>
        static void AddsAndReadsBack(FormMain main, Func<Control> button, Action<FormListAdd> fill, string key, string name, object value, string shown)
        {
            // button is called anew for each opening, so the control is found again after the
            // first dialog closes
            ToolUi.Modal<FormListView>(() => ToolUi.Click(main, button()), list =>
            {
                ToolUi.Modal<FormListAdd>(() => Get<Button>(list, "btnAdd").PerformClick(), add => { fill(add); Get<Button>(add, "btnOK").PerformClick(); });
                Get<Button>(list, "btnOK").PerformClick();
            });
            // checked after the list's OK, which writes the rows
            Assert.Equal(value, ToolUi.SavedValue(key, name));
            ToolUi.Modal<FormListView>(() => ToolUi.Click(main, button()), list =>
            {
                ListView view = Get<ListView>(list, "lvList");
                // First throws when no column of the first row shows the text, so that is the real
                // check
                Assert.Equal(shown, view.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).First(t => t == shown));
                // Cancel, so the second opening writes nothing
                Get<Button>(list, "btnCancel").PerformClick();
            });
        }

        [Fact]
        public void EachListSavesAnAddedEntryAsNumberedRows()
        {
            ToolUi.Run(main =>
            {
                AddsAndReadsBack(main, () => main.btnEditAttractScreens, a => Get<TextBox>(a, "txtAttractURL").Text = "http://attract/",
                    "Screen Saver\\URLs", "Screen Server Page 1", "http://attract/", "http://attract/");
                // the custom timeout list needs inactivity enabled first
                main.chkActivateInactivity.Checked = true;
                // the timeout is saved as the number 90; the list shows the URL
                AddsAndReadsBack(main, () => main.btnCustomTimeouts, a => { Get<TextBox>(a, "txtCustomTimeout_URL").Text = "http://slow/"; Get<NumericUpDown>(a, "numCustomTimeout_Timeout").Value = 90; },
                    "Screen Saver\\Custom Timeout", "Custom Timeout 1", 90, "http://slow/");
                AddsAndReadsBack(main, () => main.btnSession_End_Dev, a => { Get<ComboBox>(a, "comboSEDev_Type").SelectedIndex = 1; Get<ComboBox>(a, "comboSEDev_Name").Text = "Receipts"; },
                    "Screen Saver\\Session Devices", "Session Device Name 1", "Receipts", "Receipts");
                AddsAndReadsBack(main, () => main.btnPhoneNumbers, a => { Get<TextBox>(a, "txtPNName").Text = "Desk"; Get<TextBox>(a, "txtPNNum").Text = "5551234"; },
                    "Communications\\Phone Numbers", "Phone Number 1", "5551234", "5551234");
                // GSM has to be one of the combo's items
                AddsAndReadsBack(main, () => ToolUi.Find(main, "btnSIPCodecs"), a => Get<ComboBox>(a, "cmbSCName").SelectedItem = "GSM",
                    "AddIn\\DordaVel\\VoIP\\SIP Codecs", "Codec 1", "GSM", "GSM");
                // a monitor gets its URL through a nested list
                ToolUi.ShowPanelOf(main, main.chkActivateSecondMon);
                main.chkActivateSecondMon.Checked = true;
                AddsAndReadsBack(main, () => main.btnSecondMonURLs, a =>
                {
                    ToolUi.Modal<FormListAdd>(() => ((Button)ToolUi.Find(ToolUi.Find(a, "clvSMLUrlList"), "btnAdd")).PerformClick(), u => { Get<TextBox>(u, "txtSecondMonURL").Text = "http://second/"; Get<Button>(u, "btnOK").PerformClick(); });
                    Get<NumericUpDown>(a, "numSMLPageDelay").Value = 40;
                }, "Secondary Monitors\\Secondary Monitor 1\\URLs", "Page 1", "http://second/", "40");
                ToolUi.ShowPanelOf(main, main.chkHeartbeat);
                main.chkHeartbeat.Checked = main.chkDevMon.Checked = true;
                AddsAndReadsBack(main, () => main.btnDevMon, a =>
                {
                    // the combo is keyed by value, so the enum is cast to int
                    Get<ComboBox>(a, "comboRMDev_Type").SelectedValue = (int)MonitoredDevices.WatchportH;
                    Get<ComboBox>(a, "comboRMDev_Name").Text = "Lobby sensor";
                    Get<NumericUpDown>(a, "numMDWPHHumidityMax").Value = 60;
                }, "Data Transfer\\Monitoring\\Devices", "Device Limit1 High 1", "60", "Lobby sensor");
                AddsAndReadsBack(main, () => ToolUi.Find(main, "btnOutput_Devices"), a =>
                {
                    Get<ComboBox>(a, "cmbODName").Text = "Receipts";
                    Get<TextBox>(a, "txtODCOMPort").Text = "COM3"; // not a number: refused, the dialog stays open
                    Assert.Equal("Invalid COM Port: The COM port must be a whole number.", ToolUi.Answer(() => Get<Button>(a, "btnOK").PerformClick(), "OK"));
                    Get<TextBox>(a, "txtODCOMPort").Text = "3";
                }, "Output", "Output1 Device Name", "Receipts", "Receipts");
                // the Dormero host loads ClrObject's AssemblyPath<n> and ClassName<n>; the class is one the dialog offers
                string addin = typeof(global::DordaVel.DordaVel).Assembly.Location;
                AddsAndReadsBack(main, () => ToolUi.Find(main, "btnDotNet_Addins"), a =>
                {
                    Get<TextBox>(a, "txtDNAPath").Text = addin;
                    ComboBox cls = Get<ComboBox>(a, "cmbDNAClass");
                    // Single throws unless the dialog offers the class exactly once
                    cls.Text = cls.Items.Cast<string>().Single(c => c == "DordaVel.DordaVel");
                }, "ClrObject", "AssemblyPath1", addin, "DordaVel.DordaVel");
                AddsAndReadsBack(main, () => main.btnWMIHB, a => { Get<TextBox>(a, "txtWMIHBClass").Text = "Win32_Battery"; Get<TextBox>(a, "txtWMIHBProperty").Text = "Status"; },
                    "Data Transfer\\Monitoring\\WMI", "WMI Property 1", "Status", "Win32_Battery");
                // the filter type is saved as the number 1
                AddsAndReadsBack(main, () => ToolUi.Find(main, "btnEventFilters"), a => { Get<ComboBox>(a, "ddlELF_Type").SelectedValue = 1; Get<TextBox>(a, "txtELF_Src").Text = "^DormeRo"; },
                    "Data Transfer\\Monitoring\\Event Filters", "Type 1", 1, "^DormeRo");
            });
        }

        /// <summary>
        /// Adds an entry to a list on a main-window panel; leaving the panel keeps it, coming back
        /// reads it back. Returns the list's rows before the entry was added.
        /// </summary>
        static int AddsOnPanel(FormMain main, CtrlListView list, Action<FormListAdd> fill, string shown)
        {
            // the panel is shown before its rows are counted and its Add button is used
            ToolUi.ShowPanelOf(main, list);
            ListView view = (ListView)ToolUi.Find(list, "lvList");
            // counted before the add, so a caller can work out the new entry's number
            int rows = view.Items.Count;
            ToolUi.Modal<FormListAdd>(() => ((Button)ToolUi.Find(list, "btnAdd")).PerformClick(), add => { fill(add); Get<Button>(add, "btnOK").PerformClick(); });
            ToolUi.ShowPanelOf(main, main.btnTestServer);
            ToolUi.ShowPanelOf(main, list);
            Assert.Contains(view.Items.Cast<ListViewItem>(), i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(t => t.Text == shown));
            ToolUi.ShowPanelOf(main, main.btnTestServer);
            return rows;
        }

        [Fact]
        public void PanelListsSaveAnAddedEntryWithItsParts()
        {
            ToolUi.Run(main =>
            {
                AddsOnPanel(main, main.clvInputDevices, a =>
                {
                    Get<ComboBox>(a, "comboInput_Device_Type").SelectedValue = (int)InputDevices.Magtek_Intellistripe_Reader;
                    Get<ComboBox>(a, "comboInput_Nav_Data").SelectedIndex = 1;  // post (a GET asks first)
                    Get<TextBox>(a, "txtInput_Nav").Text = "http://kiosk/card";
                    ToolUi.Modal<FormCCParseToForm>(() => Get<Button>(a, "btnCCParseToForm").PerformClick(), cc =>
                    {
                        Get<CheckBox>(cc, "chkEnabled").Checked = true;
                        Get<TextBox>(cc, "txtNameField1").Text = "holder";
                        Get<Button>(cc, "btnOK").PerformClick();
                    });
                    ToolUi.Modal<FormACLView>(() => Get<Button>(a, "btnInput_Access").PerformClick(), acl =>
                    {
                        var tree = Get<TreeView>(acl, "treeACL_View");
                        Get<ComboBox>(acl, "comboAccess_Type").SelectedIndex = 1;
                        Get<Button>(acl, "btnAdd_Domain").PerformClick();
                        // as in DialogJobsTests, reflection raises AfterLabelEdit for the new
                        // domain's name
                        typeof(TreeView).GetMethod("OnAfterLabelEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(tree, new object[] { new NodeLabelEditEventArgs(tree.Nodes[0], "cards.example") });
                        Get<Button>(acl, "btnOK").PerformClick();
                    });
                }, "http://kiosk/card");
                Assert.Equal("holder", ToolUi.SavedValue("AddIn\\DordaVel\\Input Devices", "Name Field1"));
                Assert.Equal("cards.example", ToolUi.SavedValue("Input\\InputAccessList", "Access List Entry 1"));

                // the new dialog entry comes after the existing ones: with 2 rows before, it is
                // saved under Security\Dialog3
                int dialogs = AddsOnPanel(main, main.clvDialogBlocking, a =>
                {
                    Get<TextBox>(a, "txtDBDesc").Text = "Print dialog";
                    Get<TextBox>(a, "txtDBClass").Text = "#32770";
                    Get<TextBox>(a, "txtDBTitle").Text = "Print";
                    ToolUi.Modal<FormListAdd>(() => ((Button)ToolUi.Find(ToolUi.Find(a, "clvDBChildren"), "btnAdd")).PerformClick(), c =>
                    {
                        Get<TextBox>(c, "txtDBCClass").Text = "Button";
                        Get<TextBox>(c, "txtDBCTitle").Text = "OK";
                        Get<Button>(c, "btnOK").PerformClick();
                    });
                }, "Print dialog");
                Assert.Equal("Print", ToolUi.SavedValue("Security\\Dialog" + (dialogs + 1), "Title"));
                // the child's title is saved under its parent's key as ChildTitle1
                Assert.Equal("OK", ToolUi.SavedValue("Security\\Dialog" + (dialogs + 1), "ChildTitle1"));
            });
        }
    }
}
