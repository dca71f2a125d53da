// Stand-in for the licence servers the configuration tool talks to: the e-licence server
// (ConfigTool\ELicURL, LicenseFunctions.GetLicenseCode) and the DormeRo licence server
// (License\LicenseServerUrl, "*.kwls" calls). It always refuses: an e-licence request gets
// "ERR\r\n<reason>", a licence server call the KWLS_RESULT header UNAUTHORIZED (6) and a message.
// No key is ever made. Usage: mono LicenseServer.exe <port>; it runs until stopped.
using System;
using System.Net;
using System.Text;

namespace LicenseServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: LicenseServer.exe <port>");
                return 2;
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Licence server (refuses all) on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string answer;
                if (ctx.Request.Url.AbsolutePath.EndsWith(".kwls", StringComparison.OrdinalIgnoreCase))
                {
                    ctx.Response.AddHeader("KWLS_RESULT", "6");
                    answer = "This licence server grants no licences.";
                }
                else
                {
                    answer = "ERR\r\nThe licence request was refused.";
                }
                byte[] data = Encoding.UTF8.GetBytes(answer);
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " refused");
            }
        }
    }
}
