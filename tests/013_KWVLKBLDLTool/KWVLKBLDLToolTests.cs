using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace KioskSuite.Tests.KWVLKBLDLTool
{
    public class KWVLKBLDLToolTests
    {
        /// <summary>
        /// Binding port 0 lets the system pick a free port. It is released again so the server can
        /// take it.
        /// </summary>
        static int FreePort()
        {
            var tl = new TcpListener(IPAddress.Loopback, 0); tl.Start();
            int port = ((IPEndPoint)tl.LocalEndpoint).Port; tl.Stop();
            return port;
        }

        static int Run(string args, out string output)
        {
            // stdout is read to the end before WaitForExit, so a full pipe cannot stall the child.
            var psi = new ProcessStartInfo("mono", "KWVLKBLDLTool.exe " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            // MONO_IOMAP=all has Mono ignore case and separator differences in paths.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        // KWLBn.dat starts with its 8-byte timestamp, which decides whether it is newer.
        static byte[] Dat(ulong stamp, string text) => Combine(BitConverter.GetBytes(stamp), System.Text.Encoding.ASCII.GetBytes(text));
        static byte[] Combine(byte[] a, byte[] b) { var r = new byte[a.Length + b.Length]; a.CopyTo(r, 0); b.CopyTo(r, a.Length); return r; }

        /// <summary>
        /// A fresh folder per call keeps runs apart.
        /// </summary>
        static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "kwlbn-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void DownloadsANewerFileAndKeepsANewerLocalOne()
        {
            string served = NewDir(), dest = NewDir();
            int port = FreePort();
            var psi = new ProcessStartInfo("mono", "DownloadServer.exe " + port + " \"" + served + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var server = Process.Start(psi))
            {
                try
                {
                    // Waits for the server's first line, so the tool never connects before the
                    // server listens.
                    server.StandardOutput.ReadLine(); // "Serving ..." once it listens
                    string args = "/url=http://127.0.0.1:" + port + "/KWLBn.dat \"/dir=" + dest + "\"";

                    // The served stamp 200 beats the local 100, so the file is replaced.
                    File.WriteAllBytes(Path.Combine(served, "KWLBn.dat"), Dat(200, "newer"));
                    File.WriteAllBytes(Path.Combine(dest, "KWLBn.dat"), Dat(100, "older"));
                    Assert.Equal(0, Run(args, out _));
                    Assert.Equal(Dat(200, "newer"), File.ReadAllBytes(Path.Combine(dest, "KWLBn.dat")));

                    // The served 150 is older than the local 200, so the local file stays.
                    File.WriteAllBytes(Path.Combine(served, "KWLBn.dat"), Dat(150, "between"));
                    Assert.Equal(0, Run(args, out _));
                    Assert.Equal(Dat(200, "newer"), File.ReadAllBytes(Path.Combine(dest, "KWLBn.dat")));
                    Assert.Equal(new[] { Path.Combine(dest, "KWLBn.dat") }, Directory.GetFiles(dest)); // no .tmp left
                }
                finally { server.Kill(); }
            }
        }

        [Fact]
        public void RefusesABadHashOrAMissingFolder()
        {
            string dest = NewDir();
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Answers one request only. The thread is joined after the tool has run.
            var server = new Thread(() =>
            {
                var ctx = listener.GetContext();
                ctx.Response.AddHeader("x-goog-hash", "crc32c=AAAAAA==,md5=" + Convert.ToBase64String(new byte[16]));
                // Stamp 300 is newer than anything, so only the hash check can keep this body off
                // disk.
                var body = Dat(300, "corrupt");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            server.Start();
            Assert.Equal(1, Run("/url=http://127.0.0.1:" + port + "/KWLBn.dat \"/dir=" + dest + "\"", out string output));
            server.Join();
            listener.Stop();
            Assert.Contains("Hash comparison failed.", output);
            Assert.Empty(Directory.GetFiles(dest));

            // "/none" does not exist under dest. The tool reports it and exits 1.
            Assert.Equal(1, Run("/url=http://127.0.0.1:" + port + "/KWLBn.dat \"/dir=" + dest + "/none\"", out output));
            Assert.Contains("does not exist", output);
        }
    }
}
