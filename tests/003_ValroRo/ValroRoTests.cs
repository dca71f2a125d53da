using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Xunit;

namespace KioskSuite.Tests.ValroRo
{
    public class ValroRoTests
    {
        static int Run(string args, out string output, string gacPrefix = null)
        {
            // Exit codes are read as the result, so the tool's -1 shows up as 255 on Unix, and any
            // value above 255 would be cut to its low byte.
            var psi = new ProcessStartInfo("mono", "ValroRo.exe " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            // Points Mono at the extra GAC that gacutil filled under the gac/lib root.
            if (gacPrefix != null) psi.EnvironmentVariables["MONO_GAC_PREFIX"] = gacPrefix;
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before waiting, so a full output pipe cannot block the
                // child while the test waits for it to exit.
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void UnknownAssemblyFailsWithMinusOne()
        {
            // -1 as a Unix exit status is 255.
            Assert.Equal(255, Run("/asmpath=No.Such.Assembly /asmsvntype=X /asmsvnval=Y", out _));
        }

        [Fact]
        public void ReadsRevisionFromGacAssembly()
        {
            // A tiny strong-named assembly, installed with gacutil into a private GAC.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "valroro-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(dir, "Rev.cs"), "[assembly: System.Reflection.AssemblyVersion(\"1.0.0.0\")]\n" +
                "namespace Rev { public class SVNINFO { public const int RevisionNumber = 142; public int Count { get { return 7; } } public void Build() { } } }");
            // gacutil installs only strong-named assemblies, so a fresh key pair (private part
            // included) signs the library.
            using (var rsa = new RSACryptoServiceProvider(1024)) File.WriteAllBytes(Path.Combine(dir, "key.snk"), rsa.ExportCspBlob(true));
            foreach (var cmd in new[] { "mcs -target:library -keyfile:key.snk -out:RevLib.dll Rev.cs", "gacutil -i RevLib.dll -root gac/lib" })
                using (var p = Process.Start(new ProcessStartInfo("bash", "-c \"" + cmd + "\"") { WorkingDirectory = dir, UseShellExecute = false }))
                { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }
            // The full display name is read before the file is deleted; asmpath takes that name,
            // not a path.
            string name = AssemblyName.GetAssemblyName(Path.Combine(dir, "RevLib.dll")).FullName;
            string gac = Path.Combine(dir, "gac");
            // With the built file gone, the assembly can be found only in the private GAC.
            File.Delete(Path.Combine(dir, "RevLib.dll"));

            // The assembly name holds spaces and commas, so the whole switch is quoted; the const
            // value 142 comes back both as the exit code and on standard output.
            Assert.Equal(142, Run("\"/asmpath=" + name + "\" /asmsvntype=Rev.SVNINFO /asmsvnval=RevisionNumber", out string output, gac));
            Assert.Equal("142", output);
            // Switches may start with '-' as well as '/', and a property (Count = 7) is read like
            // a field.
            Assert.Equal(7, Run("\"-asmpath=" + name + "\" -asmsvntype=Rev.SVNINFO -asmsvnval=Count", out output, gac));
            // A method is neither field nor property; the type name is case-sensitive.
            Assert.Equal(255, Run("\"/asmpath=" + name + "\" /asmsvntype=Rev.SVNINFO /asmsvnval=Build", out _, gac));
            Assert.Equal(255, Run("\"/asmpath=" + name + "\" /asmsvntype=rev.svninfo /asmsvnval=RevisionNumber", out _, gac));
        }
    }
}
