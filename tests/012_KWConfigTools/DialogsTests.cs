using System;
using System.Linq;
using System.Windows.Forms;
using KW_ConfigTools;
using Xunit;

namespace KioskSuite.Tests.KWConfigTools
{
    [Collection("WinForms UI")]
    public class DialogsTests
    {
        static void Cancel(Form f)
        {
            // '&' marks a mnemonic in button text, so it is stripped before the text is compared
            Button cancel = (f.CancelButton as Button) ?? ToolUi.Buttons(f).FirstOrDefault(b => b.Text.Replace("&", "") == "Cancel");
            if (cancel != null) cancel.PerformClick();
            // a dialog with no Cancel button, or one that stays open, is closed so that Modal can
            // return
            if (f.Visible) f.Close();
        }

        static void Ok(Form f)
        {
            // First throws if the dialog has neither an AcceptButton nor an OK button
            Button ok = (f.AcceptButton as Button) ?? ToolUi.Buttons(f).First(b => b.Text.Replace("&", "") == "OK");
            ok.PerformClick();
            // a dialog that rejects its values stays open, so a visible form means OK was refused
            Assert.False(f.Visible, f.Text + " refused its values");
        }

        static T Get<T>(Form f, string name) where T : Control
        {
            return (T)ToolUi.Find(f, name);
        }

        static void Opens<T>(FormMain main, Control ctrl) where T : Form
        {
            // the dialog only has to open; Cancel drops anything it would save
            ToolUi.Modal<T>(() => ToolUi.Click(main, ctrl), Cancel);
        }

        static void OpensFromMenu<T>(FormMain main, string text) where T : Form
        {
            ToolUi.Modal<T>(() => ToolUi.Menu(main, text).PerformClick(), Cancel);
        }

        [Fact]
        public void EveryDialogOpensFromTheMainWindow()
        {
            ToolUi.Run(main =>
            {
                Opens<FormToolbar>(main, main.btnUser_Interface);
                Opens<FormErrors>(main, main.btnError_Handling);
                Opens<FormExtApps>(main, main.btnExternal_Apps);
                Opens<FormPopupSettings>(main, main.btnPopup_Settings);
                Opens<FormACLView>(main, main.btnBrowsing_Access);
                Opens<FormACLView>(main, ToolUi.Find(main, "btnScripting_Access"));
                Opens<FormACLView>(main, ToolUi.Find(main, "btnProtocol_Access"));
                // the buttons that follow a check box are enabled as the user enables them
                Opens<FormListView>(main, main.btnEditAttractScreens);
                main.chkActivateInactivity.Checked = main.chkActivateSecondMon.Checked = true;
                Opens<FormTimeoutWarn>(main, main.btnTimeout_Warning);
                Opens<FormListView>(main, main.btnCustomTimeouts);
                Opens<FormListView>(main, main.btnSession_End_Dev);
                Opens<FormListView>(main, main.btnSecondMonURLs);
                Opens<FormListView>(main, ToolUi.Find(main, "btnOutput_Devices"));
                Opens<FormListView>(main, ToolUi.Find(main, "btnDotNet_Addins"));
                Opens<FormListView>(main, main.btnPhoneNumbers);
                Opens<FormListView>(main, ToolUi.Find(main, "btnSIPCodecs"));
                Opens<FormDialerMsgs>(main, main.btnDialerMsgs);
                Opens<FormDialerKeypad>(main, main.btnDialpad);
                Opens<FormServerSched>(main, main.btnStatsSchedule);
                Opens<FormServerSched>(main, main.btnUpdateSchedule);
                Opens<FormServerSched>(main, main.btnAuditSchedule);
                Opens<FormServerSched>(main, main.btnShutdownSchedule);
                Opens<FormServerSched>(main, main.btnServerCmdSchedule);
                Opens<FormAdvServer>(main, main.btnAdvServer);
                // the same applies to the monitoring buttons that follow
                main.chkHeartbeat.Checked = main.chkDevMon.Checked = true;
                Opens<FormClickOnceConfig>(main, main.btnClickOnce);
                Opens<FormListView>(main, main.btnWMIHB);
                Opens<FormListView>(main, ToolUi.Find(main, "btnEventFilters"));
                Opens<FormListView>(main, main.btnDevMon);
                Opens<FormDialogSettings>(main, main.btnDialogSettings);
                Opens<FormUserSec>(main, main.btnUser_Security);
                Opens<FormTLSessionUI>(main, main.btnTLSession);
                Opens<FormSecDevTimeoutWarn>(main, main.btnSecDevTimeout);
                Opens<FormVirtKbd>(main, main.btnVirtKbd);
                Opens<FormJSInjection>(main, main.btnJSInjection);
                Opens<FormScheduleOnOff>(main, main.btnDisplaySchedule);
                Opens<FormEE>(main, main.btnEE);
                OpensFromMenu<FormConfigPrefs>(main, "Configuration Preferences...");
                OpensFromMenu<FormEventLog>(main, "Event Log...");
                OpensFromMenu<FormKWLicense>(main, "License...");
            });
        }

        [Fact]
        public void SecurityDialogsKeepOkAndDropCancel()
        {
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormTLSessionUI>(() => ToolUi.Click(main, main.btnTLSession), f => { Get<NumericUpDown>(f, "numMaxSessionLength").Value = 600; Ok(f); });
                // the box is checked, then dropped by Cancel, so Enabled stays 0
                ToolUi.Modal<FormSecDevTimeoutWarn>(() => ToolUi.Click(main, main.btnSecDevTimeout), f => { Get<CheckBox>(f, "chkTimeoutWarningEnabled").Checked = true; Cancel(f); });
                // both Sunday boxes are checked; both are saved as active 1
                ToolUi.Modal<FormScheduleOnOff>(() => ToolUi.Click(main, main.btnDisplaySchedule), f => { Get<CheckBox>(f, "chkSunOff").Checked = Get<CheckBox>(f, "chkSunOn").Checked = true; Ok(f); });
                Assert.Equal(600, ToolUi.SavedValue("AddIn\\DordaVel\\TimeLimitedSession", "MaxSessionLength"));
                Assert.Equal(0, ToolUi.SavedValue("Security\\Device\\Timeout Warning", "Enabled"));
                Assert.Equal(1, ToolUi.SavedValue("Screen Saver\\DisplayOff\\Week\\Sunday", "active"));
                Assert.Equal(1, ToolUi.SavedValue("Screen Saver\\DisplayOn\\Week\\Sunday", "active"));
            });
        }

        [Fact]
        public void VirtualKeyboardDomainWithAPageIsSaved()
        {
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormVirtKbd>(() => ToolUi.Click(main, main.btnVirtKbd), kbd =>
                {
                    ToolUi.Modal<FormVirtKbdAddEdit>(() => Get<Button>(kbd, "btnAdd").PerformClick(), add =>
                    {
                        Get<TextBox>(add, "txtDomain").Text = "kiosk.example";
                        // a page is added through the text prompt, not typed into the domain
                        // dialog
                        ToolUi.Modal<DlgTextPrompt>(() => Get<Button>(add, "btnAddPage").PerformClick(), prompt => { Get<TextBox>(prompt, "txtValue").Text = "/form.html"; Get<Button>(prompt, "btnOK").PerformClick(); });
                        Get<Button>(add, "btnOK").PerformClick();
                    });
                    Assert.Equal(1, Get<ListView>(kbd, "lvDomains").Items.Count);
                    Ok(kbd);
                });
                Assert.Equal("kiosk.example", ToolUi.SavedValue("Interface\\VirtualKeyboardAccess", "Access List Entry 1"));
                // pages go to a Pages subkey, named after their domain's entry number
                Assert.Equal("/form.html", ToolUi.SavedValue("Interface\\VirtualKeyboardAccess\\Pages", "Access List Entry 1 Page 1"));
            });
        }
    }
}
