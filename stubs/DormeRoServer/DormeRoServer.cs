// Stand-in for the DormeRo server that KWConfigTools' FormServerTest checks. It listens on
// 127.0.0.1, reads the multipart form the tool posts and answers as the tool parses it:
// "ProcName" 0 (version) gives "OK\r\n<version>"; an "XmlFormat" request <Kio Cmd="2"> with its
// <EQ> event query gives "OK\r\n<number of queued events>" (always 0 here); anything else gives
// "ERR\r\n<reason>". Usage: mono DormeRoServer.exe <port> [version]; it runs until stopped.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace DormeRoServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: DormeRoServer.exe <port> [version]");
                return 2;
            }
            string version = args.Length > 1 ? args[1] : "40705";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("DormeRo server on http://127.0.0.1:" + args[0] + "/ version " + version);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string answer;
                try { answer = Answer(ctx.Request, version); }
                catch (Exception ex) { answer = "ERR\r\n" + ex.Message; }
                byte[] data = Encoding.UTF8.GetBytes(answer);
                ctx.Response.ContentType = "text/plain";
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
                Console.WriteLine(answer.Replace("\r\n", " "));
            }
        }

        /// <summary>
        /// The parts of a multipart/form-data body, by name.
        /// </summary>
        static System.Collections.Generic.Dictionary<string, string> Parts(HttpListenerRequest request)
        {
            var parts = new System.Collections.Generic.Dictionary<string, string>();
            Match boundary = Regex.Match(request.ContentType ?? string.Empty, "boundary=(.+)$");
            if (!boundary.Success)
                return parts;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string part in body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
            {
                Match m = Regex.Match(part, "name=\"([^\"]*)\"[^\\r]*\\r\\n(?:[^\\r]+\\r\\n)*\\r\\n(.*)\\r\\n\\r\\n$", RegexOptions.Singleline);
                if (m.Success)
                    parts[m.Groups[1].Value] = m.Groups[2].Value;
            }
            return parts;
        }

        static string Answer(HttpListenerRequest request, string version)
        {
            var parts = Parts(request);
            string proc;
            if (parts.TryGetValue("ProcName", out proc))
                return proc == "0" ? "OK\r\n" + version : "ERR\r\nUnknown procedure " + proc + ".";
            string xml;
            if (!parts.TryGetValue("XmlFormat", out xml))
                return "ERR\r\nNo procedure or request was sent.";
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement kio = doc.DocumentElement;
            if (kio.Name != "Kio" || kio.GetAttribute("Cmd") != "2" || kio["EQ"] == null)
                return "ERR\r\nUnknown request.";
            if (kio.GetAttribute("Kiosk").Length == 0 || kio.GetAttribute("Unit").Length == 0)
                return "ERR\r\nThe kiosk and unit names are required.";
            return "OK\r\n0";
        }
    }
}
