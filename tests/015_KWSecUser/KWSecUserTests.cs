using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace KioskSuite.Tests.KWSecUser
{
    /// <summary>
    /// KWSecUser runs as a child process with its own event log. The watched parent is a "sleep"
    /// process; its atom is added here through the Windows API stand-in, as the kiosk host would.
    /// </summary>
    public class KWSecUserTests : IDisposable
    {
        [DllImport("kernel32.dll")] static extern ushort GlobalAddAtom(string name);
        [DllImport("kernel32.dll")] static extern ushort GlobalFindAtom(string name);
        [DllImport("kernel32.dll")] static extern ushort GlobalDeleteAtom(ushort atom);

        readonly string logDir = Path.Combine(Path.GetTempPath(), "kwsecuser-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { if (Directory.Exists(logDir)) Directory.Delete(logDir, true); }

        Process Start(string args)
        {
            var psi = new ProcessStartInfo("mono", "KWSecUser.exe " + args) { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + logDir;
            return Process.Start(psi);
        }

        string Log() => Directory.Exists(logDir)
            ? string.Concat(Directory.GetFiles(logDir, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText)) : "";

        /// <summary>Starts a parent, adds its atom and starts KWSecUser watching it.</summary>
        Process Watch(out Process parent, out ushort atom)
        {
            parent = Process.Start(new ProcessStartInfo("sleep", "120") { UseShellExecute = false });
            atom = GlobalAddAtom(parent.Id + "sleep");
            Assert.NotEqual(0, atom);
            return Start("/procid=" + parent.Id + " /procname=sleep");
        }

        [Theory]
        [InlineData("", "no args")]
        [InlineData("/procid=1", "no procID and/or procName")]
        [InlineData("/procid=1 /procname=nosuchparent", "Global Atom could not be found")]
        public void ExitsAtOnceWithNothingToWatch(string args, string logged)
        {
            using (var p = Start(args))
                Assert.True(p.WaitForExit(20000));
            Assert.Contains(logged, Log());
        }

        [Fact]
        public void LivesWhileTheAtomDoesAndExitsSoonAfterItIsDeleted()
        {
            using (var p = Watch(out var parent, out var atom))
                try
                {
                    Assert.False(p.WaitForExit(5000));
                    Assert.Equal(0, GlobalDeleteAtom(atom));
                    Assert.True(p.WaitForExit(15000));   // checked every second; slack for a loaded machine
                }
                finally { parent.Kill(); if (!p.HasExited) p.Kill(); }
        }

        [Fact]
        public void DeletesTheAtomAndExitsWhenTheParentEnds()
        {
            using (var p = Watch(out var parent, out _))
                try
                {
                    string name = parent.Id + "sleep";
                    Assert.False(p.WaitForExit(3000));
                    parent.Kill();
                    parent.WaitForExit();
                    Assert.True(p.WaitForExit(45000));   // the parent is looked for every 30 s
                    Assert.Equal(0, GlobalFindAtom(name));
                    Assert.Contains("parent process exited", Log());
                }
                finally { if (!p.HasExited) p.Kill(); }
        }
    }
}
