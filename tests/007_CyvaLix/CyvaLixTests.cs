using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace KioskSuite.Tests.CyvaLix
{
    [Collection("WinForms UI")]   // builds or shows a form
    public class CyvaLixTests
    {
        const string Monitor = "Dormero Language Monitor";
        /// <summary>
        /// The seed script sits three folders above the test output folder.
        /// </summary>
        static readonly string Seed = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/CyvaLix/seed-registry.sh"));

        static string SeededRegistry()
        {
            string reg = Path.Combine(Path.GetTempPath(), "cyvalix-" + Guid.NewGuid().ToString("N"));
            // The script writes into the registry that MONO_REGISTRY_PATH names, here a new folder
            // per test.
            Assert.Equal(0, Run("bash", "\"" + Seed + "\"", reg, out _));
            return reg;
        }

        static int Run(string exe, string args, string registry, out string output)
        {
            var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (var p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        // Reads a value straight from Mono's registry files (the test host has its own registry).
        static string Value(string reg, string key, string name)
        {
            // Mono keeps each key as a folder with its values in values.xml, under lower-case path
            // names.
            string file = Path.Combine(reg, "LocalMachine/system/currentcontrolset/control/print", key, "values.xml");
            // Single throws when the value is missing, so an absent value fails the test.
            return XDocument.Load(file).Root.Elements("value").Single(v => (string)v.Attribute("name") == name).Value;
        }

        const string Laser = "environments/windows x64/drivers/version-3/laser pcl6";

        [Fact]
        public void SilentModeRoutesADriverAndSetsDebugLogging()
        {
            string reg = SeededRegistry();
            // Naming a printer changes the monitor of that printer's driver.
            Assert.Equal(0, Run("mono", "CyvaLix.exe /silent \"/printer=lobby laser\" /enabledriver /enabledebug", reg, out _));
            Assert.Equal(Monitor, Value(reg, Laser, "Monitor"));
            Assert.Equal("2112", Value(reg, "printers/lobby laser", "Attributes")); // 64 | OutputFile
            // office laser uses the same driver, so it also gets the OutputFile bit.
            Assert.Equal("2112", Value(reg, "printers/office laser", "Attributes"));
            // A printer on another driver keeps its attributes.
            Assert.Equal("64", Value(reg, "printers/front desk", "Attributes"));
            Assert.Equal("1", Value(reg, "monitors/dormero language monitor", "LogFile"));

            // Unchecking a driver (by its name) restores its own monitor; leaving out /enabledebug
            // turns logging off; printers keep the OutputFile bit.
            Assert.Equal(0, Run("mono", "CyvaLix.exe -silent \"-printer=laser pcl6\" -printerisdriver", reg, out _));
            // -printerisdriver makes the name a driver's name instead of a printer's.
            Assert.Equal("", Value(reg, Laser, "Monitor"));
            Assert.Equal("0", Value(reg, "monitors/dormero language monitor", "LogFile"));
            Assert.Equal("2112", Value(reg, "printers/lobby laser", "Attributes"));
        }

        [Fact]
        public void SilentModeFailsWithoutMonitorOrPrinter()
        {
            string reg = SeededRegistry();
            // An unknown name fails with exit code 1 before anything is written.
            Assert.Equal(1, Run("mono", "CyvaLix.exe /silent /printer=nowhere /enabledriver /enabledebug", reg, out string output));
            Assert.Contains("Could not find specified printer or driver 'nowhere'", output);
            Assert.Equal("0", Value(reg, "monitors/dormero language monitor", "LogFile")); // nothing written

            // Without the monitors key the monitor counts as not installed, and silent mode fails.
            Directory.Delete(Path.Combine(reg, "LocalMachine/system/currentcontrolset/control/print/monitors"), true);
            Assert.Equal(1, Run("mono", "CyvaLix.exe /silent", reg, out output));
            Assert.Contains("does not appear to be installed", output);
        }

        [Fact]
        public void FormTreeShowsDriversWithTheirPrinters()
        {
            // The form reads the keys Program opens; here they are opened in the host's registry.
            Assert.Equal(0, Run("bash", "\"" + Seed + "\"", Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), out _));
            // Program is not public, so it is found by name and its static key fields are set
            // through reflection.
            Type program = typeof(global::CyvaLix.FormMain).Assembly.GetType("CyvaLix.Program");
            Action<string, string> open = (field, path) => program.GetField(field, BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\" + path, true));
            open("PrintersKey", "Printers");
            open("DriversKey", @"Environments\Windows x64\Drivers\Version-3");
            open("MonitorKey", @"Monitors\Dormero Language Monitor");

            using (var form = new global::CyvaLix.FormMain())
            {
                var root = ((TreeView)form.Controls.Find("tvPrinterList", true)[0]).Nodes[0];
                Assert.Equal("Drivers", root.Text);
                // Each driver node holds the printers that use it.
                Assert.Equal(new[] { "generic text only", "laser pcl6", "receipt printer" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "lobby laser", "office laser" }, root.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Only the receipt printer's driver is checked.
                Assert.Equal(new[] { false, false, true }, root.Nodes.Cast<TreeNode>().Select(n => n.Checked));
                Assert.True(root.Nodes[2].Nodes[0].Checked); // a printer shows its driver's state
                // The root stays unchecked while only some drivers are checked.
                Assert.False(root.Checked);
                // LogFile is 0 in the seed, so debug logging shows as off.
                Assert.False(((CheckBox)form.Controls.Find("chkEnableDebug", true)[0]).Checked);
            }
        }
    }
}
