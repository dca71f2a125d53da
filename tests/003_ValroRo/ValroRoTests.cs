using System.Diagnostics;
using Xunit;

namespace KioskSuite.Tests.ValroRo
{
    public class ValroRoTests
    {
        static int Run(string args, out string output)
        {
            var psi = new ProcessStartInfo("mono", "ValroRo.exe " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void UnknownAssemblyFailsWithMinusOne()
        {
            Assert.Equal(255, Run("/asmpath=No.Such.Assembly /asmsvntype=X /asmsvnval=Y", out _));
        }
    }
}
