/*
 * Downloads a data file from a URL, optionally checks it against an MD5 taken from the response
 * headers, and writes it to a temporary file beside the destination. Main parses /key=value or
 * -key=value options first. It then compares the eight-byte stamps at the start of each file
 * through getTimeStampFromFile and copies the download over the destination only when its stamp is
 * larger. Every caught or unhandled failure goes through FatalExceptionHandler, which prints the
 * exception and exits with code 1; success exits with 0.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace KWVLKBLDLTool
{
    class Program
    {
        static void Main(string[] args)
        {
            string url = "https://downloads.example/kwlbn/KWLBn.dat";

            // Stays empty unless a dir option is given, and Directory.Exists then fails, so the
            // option is effectively required.
            string dir = string.Empty;

            try
            {
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => { FatalExceptionObject(e.ExceptionObject); };

                foreach (string arg in args)
                {
                    // Splits at the first '=', so "/dir=C:\a=b" gives key "/dir" and value
                    // "C:\a=b". An argument without '=', or one ending in '=', leaves the value
                    // null.
                    int ofs = arg.IndexOf('=');

                    string optionKey = null;
                    string optionValue = null;

                    if (ofs < 0)
                    {
                        optionKey = arg;
                    }
                    else
                    {
                        optionKey = arg.Substring(0, ofs);
                        if (arg.Length > ofs + 1)
                        {
                            optionValue = arg.Substring(ofs + 1);
                        }
                    }

                    if (optionKey.StartsWith("/") || optionKey.StartsWith("-"))
                    {
                        optionKey = optionKey.Length > 1 ? optionKey.Substring(1) : string.Empty;
                    }

                    // Keys match case-sensitively and unknown keys are ignored. A repeated key
                    // keeps its last value.
                    switch (optionKey)
                    {
                        case "url":
                            url = optionValue;
                            break;
                        case "dir":
                            dir = optionValue;
                            break;
                    }
                }

                if (!Directory.Exists(dir))
                {
                    throw new Exception("Destination directory (" + dir + ") does not exist.");
                }
                // The trailing backslash lets the file name be appended directly to build both
                // paths.
                if (!dir.EndsWith(@"\"))
                {
                    dir += @"\";
                }

                string dest = dir + "KWLBn.dat";
                string tdest = dest + ".tmp";

                using (WebClient webClient = new WebClient())
                {
                    byte[] file = webClient.DownloadData(url);
                    byte[] fhash = getHashFromHeader(webClient.ResponseHeaders["x-goog-hash"]);
                    // The check runs only when the header holds an md5 entry that decodes to 16
                    // bytes; otherwise the download is accepted without comparison.
                    if (fhash != null && fhash.Length == 128 / 8)
                    {
                        byte[] gotHash = null;
                        using (MD5 md = MD5.Create())
                        {
                            gotHash = md.ComputeHash(file);
                        }
                        if (!StructuralComparisons.StructuralEqualityComparer.Equals(fhash, gotHash))
                        {
                            throw new Exception("Hash comparison failed.");
                        }
                    }
                    using (FileStream fs = new FileStream(tdest, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        fs.Write(file, 0, file.Length);
                    }
                }

                // A missing destination reads as stamp 0, so any download with a nonzero stamp
                // replaces it. Equal stamps keep the existing file, and the temporary file is
                // deleted in either case.
                if (getTimeStampFromFile(dest) < getTimeStampFromFile(tdest))
                {
                    File.Copy(tdest, dest, true);
                }
                File.Delete(tdest);

                Environment.Exit(0);
            }
            catch (Exception exc)
            {
                FatalExceptionHandler(exc);
            }
        }

        private static byte[] getHashFromHeader(string hhead)
        {
            if (string.IsNullOrWhiteSpace(hhead))
            {
                return null;
            }

            // For a header such as "crc32c=AAA,md5=BBB", this keeps "BBB", the text after "md5="
            // up to the next comma, and then decodes it from base64.
            int end = hhead.IndexOf("md5=");
            if (end < 0)
            {
                return null;
            }
            hhead = hhead.Substring(end + 4);

            end = hhead.IndexOf(',');
            if (end > -1)
            {
                hhead = hhead.Substring(0, end);
            }

            return Convert.FromBase64String(hhead);
        }

        /// <summary>
        /// Reads the file's first eight bytes as an unsigned integer in the machine's byte order,
        /// and returns 0 when the file is absent.
        /// </summary>
        private static ulong getTimeStampFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return 0;
            }

            byte[] tstamp = new byte[8];
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                fs.Read(tstamp, 0, tstamp.Length);
            }
            return BitConverter.ToUInt64(tstamp, 0);
        }

        private static void FatalExceptionObject(object exceptionObject)
        {
            // Thrown objects that are not Exceptions are wrapped, so the same handler can print
            // them and exit.
            Exception exc = exceptionObject as Exception;
            if (exc == null)
            {
                string msg = exceptionObject.ToString();
                exc = new NotSupportedException("Unhandled exception doesn't derive from System.Exception: " + msg);
            }
            FatalExceptionHandler(exc);
        }

        private static void FatalExceptionHandler(Exception exc)
        {
            Console.WriteLine(exc);
            Environment.Exit(1);
        }
    }
}
