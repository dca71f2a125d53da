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
            ToolUi.Modal<FormListView>(() => ToolUi.Click(main, button()), list =>
            {
                ToolUi.Modal<FormListAdd>(() => Get<Button>(list, "btnAdd").PerformClick(), add => { fill(add); Get<Button>(add, "btnOK").PerformClick(); });
                Get<Button>(list, "btnOK").PerformClick();
            });
            Assert.Equal(value, ToolUi.SavedValue(key, name));
            ToolUi.Modal<FormListView>(() => ToolUi.Click(main, button()), list =>
            {
                ListView view = Get<ListView>(list, "lvList");
                Assert.Equal(shown, view.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).First(t => t == shown));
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
                main.chkActivateInactivity.Checked = true;
                AddsAndReadsBack(main, () => main.btnCustomTimeouts, a => { Get<TextBox>(a, "txtCustomTimeout_URL").Text = "http://slow/"; Get<NumericUpDown>(a, "numCustomTimeout_Timeout").Value = 90; },
                    "Screen Saver\\Custom Timeout", "Custom Timeout 1", 90, "http://slow/");
                AddsAndReadsBack(main, () => main.btnSession_End_Dev, a => { Get<ComboBox>(a, "comboSEDev_Type").SelectedIndex = 1; Get<ComboBox>(a, "comboSEDev_Name").Text = "Receipts"; },
                    "Screen Saver\\Session Devices", "Session Device Name 1", "Receipts", "Receipts");
                AddsAndReadsBack(main, () => main.btnPhoneNumbers, a => { Get<TextBox>(a, "txtPNName").Text = "Desk"; Get<TextBox>(a, "txtPNNum").Text = "5551234"; },
                    "Communications\\Phone Numbers", "Phone Number 1", "5551234", "5551234");
                AddsAndReadsBack(main, () => ToolUi.Find(main, "btnSIPCodecs"), a => Get<ComboBox>(a, "cmbSCName").SelectedItem = "GSM",
                    "AddIn\\DordaVel\\VoIP\\SIP Codecs", "Codec 1", "GSM", "GSM");
            });
        }
    }
}
