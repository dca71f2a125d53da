using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CS_Utility_Lib;
using CS_Utility_Lib.EZCrypto;
using Xunit;

namespace KioskSuite.Tests.CSUtilityLib
{
    public class NetCryptoLogTests
    {
        [Fact]
        public async Task FilesArePostedAsMultipartToALocalListener()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string body = null, contentType = null;
            Task server = Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                contentType = ctx.Request.ContentType;
                using (var reader = new StreamReader(ctx.Request.InputStream)) body = reader.ReadToEnd();
                byte[] reply = Encoding.ASCII.GetBytes("stored");
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });

            var post = new HttpPostFiles("http://127.0.0.1:" + port + "/upload");
            post.Add(new PostFile("report.txt", "a b&c"));
            Assert.Throws<Exception>(() => post.Add(new PostFile("REPORT.TXT", "x")));
            string reply;
            try { reply = post.Post(10000); }
            finally { listener.Stop(); }
            await server;
            Assert.Equal("stored", reply);
            Assert.Equal("multipart/form-data; boundary=---------------------------5f2deadbeef742", contentType);
            Assert.Contains("Content-Disposition: form-data; name=\"report.txt\"; filename=\"report.txt\"", body);
            Assert.Contains("\r\n\r\na+b%26c\r\n", body);

            string response = null;
            Assert.False(post.TryPost(5000, ref response));
            Assert.Contains("WebException", response);

            // an asynchronous post whose server hangs up is reported to the handler and the program
            // lives on (a program of its own: the test host lets the thread pool drop what it throws)
            var shell = Process.Start(new ProcessStartInfo("csharp", "-r:CS_Utility_Lib.dll") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            shell.StandardInput.WriteLine("var post = new System.Net.HttpPostFiles(\"http://127.0.0.1:" + HangUpAfterTheRequest() + "/upload\"); int index = post.Add(new System.Net.PostFile(\"report.txt\", \"a\"));");
            shell.StandardInput.WriteLine("post.PostAsyncError += (s, e) => print(e.exc.GetType().Name); post.PostAsync(10000); System.Threading.Thread.Sleep(2000); print(\"alive\");");
            shell.StandardInput.Close();
            string printed = shell.StandardOutput.ReadToEnd();
            shell.WaitForExit();
            Assert.Equal(new[] { "WebException", "alive" }, printed.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Listens on a free port, reads one multipart request whole and closes the connection without a reply.</summary>
        internal static int HangUpAfterTheRequest()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var request = new StringBuilder();
                    var buffer = new byte[4096];
                    int read;
                    while (!request.ToString().Contains("5f2deadbeef742--") && (read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        request.Append(Encoding.ASCII.GetString(buffer, 0, read));
                }
                listener.Stop();
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void CryptoRoundTripsAndHashes()
        {
            string cipher = Crypto.AES_Encrypt("card 4111", "passkey");
            Assert.Equal("card 4111", Crypto.AES_Decrypt(cipher, "passkey"));
            Assert.Throws<CryptographicException>(() => Crypto.AES_Decrypt(cipher, "other"));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", Crypto.SHA1_HashA("abc"));
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "abc");
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Crypto.MD5_Hash(new FileInfo(file)));
            }
            finally { File.Delete(file); }
        }

        /// <summary>Reads the entry back through MONO_EVENTLOG_TYPE=local:... (set by build.sh).</summary>
        [Fact]
        public void LogEventWritesAnEntryOfTheGivenType()
        {
            string message = "kiosk suite test " + Guid.NewGuid();
            Utils.LogEvent("KioskSuiteTests", message, 2);
            using (var log = new EventLog("Application"))
            {
                EventLogEntry entry = log.Entries.Cast<EventLogEntry>().Single(e => e.Message == message);
                Assert.Equal(EventLogEntryType.Error, entry.EntryType);
                Assert.Equal("KioskSuiteTests", entry.Source);
            }
        }
    }
}
