using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CS_Utility_Lib;
using CS_Utility_Lib.Win32;
using Xunit;

namespace KioskSuite.Tests.CSUtilityLib
{
    /// <summary>
    /// Forms shown on other threads at the same time can crash Mono's text rendering (Pango), so
    /// form tests of this collection run alone.
    /// </summary>
    [CollectionDefinition("WinForms UI", DisableParallelization = true)]
    public class WinFormsUiCollection { }

    /// <summary>Controls are built on a form shown under Xvfb.</summary>
    [Collection("WinForms UI")]
    public class FormsUtilsTests
    {
        /// <summary>
        /// Runs the check on its own STA thread with a message loop, then rethrows its exception on
        /// the test thread.
        /// </summary>
        static void OnShownForm(Action<Form> check)
        {
            Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    using (var form = new Form())
                    {
                        // The form is closed even when the check fails; otherwise Application.Run
                        // would not return and the join would time out.
                        form.Shown += (s, e) => { try { check(form); } catch (Exception ex) { error = ex; } form.Close(); };
                        Application.Run(form);
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            // WinForms needs an STA thread, and the apartment can only be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(30000), "the form did not close");
            // Rethrowing through ExceptionDispatchInfo keeps the stack trace of the UI thread.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        [Fact]
        public void BitFieldCheckGroupAndActivityBarFollowTheirValues()
        {
            OnShownForm(form =>
            {
                var group = new BitFieldCheckGroup { ItemList = new[] { "All", "Flash", "Reader" } };
                var bar = new ActivityBar { Width = 100, BarItemStyle = BarItemStyles.Square };
                form.Controls.Add(group);
                form.Controls.Add(bar);
                int changes = 0;
                group.BitFieldValueChanged += (s, e) => changes++;
                // 5 is bits 0 and 2, which checks items 0 and 2.
                group.BitFieldValue = 5;
                var list = (CheckedListBox)group.Controls[0];
                Assert.Equal(new[] { 0, 2 }, list.CheckedIndices.Cast<int>());
                list.SetItemChecked(1, true);
                // Checking item 1 adds bit 1: 5 | 2 = 7.
                Assert.Equal(7L, group.BitFieldValue);
                // Both the value set in code and the user-style check raise BitFieldValueChanged.
                Assert.Equal(2, changes);
                Assert.Equal(9, bar.BarItemCount);
            });
        }

        [Fact]
        public void ConfigToolHelpersFindControlsNumbersAndEnumTexts()
        {
            OnShownForm(form =>
            {
                var box = new TextBox { Name = "txtNew_Passcode" };
                var group = new GroupBox();
                var combo = new ComboBox();
                group.Controls.Add(box);
                form.Controls.Add(group);
                form.Controls.Add(combo);
                // The lookup ignores case and goes into nested containers (the box sits inside the
                // group).
                Assert.Same(box, Utils.FindControl("TXTNEW_PASSCODE", form));
                Assert.Null(Utils.FindControl("txtMissing", form));

                Utils.PopulateDropDownFromEnum(combo, typeof(OSVersion.Terminal_Server_Type));
                // SelectedValue is the enum's number; the shown text is the value's string-enum
                // text.
                combo.SelectedValue = 1;
                Assert.Equal("Terminal Services Installed, Single User Administration Mode.", combo.Text);
            });
            // A sign and a decimal point are accepted; any letter makes the text non-numeric.
            Assert.True(Utils.IsNumeric("-12.5"));
            Assert.False(Utils.IsNumeric("12a"));
            Assert.Equal(OSVersion.Terminal_Server_Type.None, StringEnum.Parse(typeof(OSVersion.Terminal_Server_Type), "terminal services not installed.", true));
            // Without ignoring case the text does not match, and Parse gives null instead of
            // throwing.
            Assert.Null(StringEnum.Parse(typeof(OSVersion.Terminal_Server_Type), "terminal services not installed."));
        }
    }
}
