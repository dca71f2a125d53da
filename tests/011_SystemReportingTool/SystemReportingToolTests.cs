using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KioskSuite.Tests.SystemReportingTool
{
    [Collection("WinForms UI")]   // forms shown at once can crash Mono's text rendering
    public class SystemReportingToolTests
    {
        [Fact]
        public void MainWindowOpensWithTheToolsName()
        {
            bool shown = false; string title = null; Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    var form = new System_Reporting_Tool.FormMain();
                    // Visible and Text are read in Shown, before Close, and closing ends
                    // Application.Run so the thread can finish
                    form.Shown += (s, e) => { shown = form.Visible; title = form.Text; form.Close(); };
                    Application.Run(form);
                }
                catch (Exception ex) { error = ex; }
            });
            // Windows Forms expects its UI thread in a single-threaded apartment, so this is set
            // before the thread starts
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // the 30 s bound makes a window that never opens or closes fail the test instead of
            // hanging it
            Assert.True(ui.Join(30000), "the window did not open and close");
            Assert.Null(error);
            Assert.True(shown);
            Assert.Equal("System Reporting Tool", title);
        }
    }
}
