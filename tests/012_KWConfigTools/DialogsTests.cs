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
            Button cancel = (f.CancelButton as Button) ?? ToolUi.Buttons(f).FirstOrDefault(b => b.Text.Replace("&", "") == "Cancel");
            if (cancel != null) cancel.PerformClick();
            if (f.Visible) f.Close();
        }

        static void Opens<T>(FormMain main, Control ctrl) where T : Form
        {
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
                main.chkHeartbeat.Checked = main.chkDevMon.Checked = true;
                Opens<FormClickOnceConfig>(main, main.btnClickOnce);
                Opens<FormListView>(main, main.btnWMIHB);
                Opens<FormListView>(main, ToolUi.Find(main, "btnEventFilters"));
                Opens<FormListView>(main, main.btnDevMon);
                // FormDialogSettings: see the README (its designer font is not installed here)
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
    }
}
