// Stand-in for the download server (a cloud storage bucket) that KWVLKBLDLTool and the
// configuration tool's FormDownloadFile fetch from. It serves the files of one folder over HTTP on
// 127.0.0.1 and sends each file's MD5 in the header "x-goog-hash: md5=<base64>", which both
// clients check. Usage: mono DownloadServer.exe <port> <folder>; it runs until stopped.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace DownloadServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: DownloadServer.exe <port> <folder>");
                return 2;
            }
            string root = Path.GetFullPath(args[1]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Serving " + root + " on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Serve(ctx, root); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
                finally { ctx.Response.Close(); }
            }
        }

        static void Serve(HttpListenerContext ctx, string root)
        {
            string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/')));
            if (!path.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " 404");
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            using (MD5 md5 = MD5.Create())
                ctx.Response.AddHeader("x-goog-hash", "md5=" + Convert.ToBase64String(md5.ComputeHash(data)));
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = data.Length;
            if (ctx.Request.HttpMethod != "HEAD")
                ctx.Response.OutputStream.Write(data, 0, data.Length);
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " 200 " + data.Length);
        }
    }
}
