/*
 * Reads name=value switches from the command line, loads an assembly by file path or by name,
 * creates an instance of a named type in it, and reads one public field or property from that
 * instance. The value must unbox to an int. It is printed and becomes the process exit code. Any
 * failure along the way leaves the helpers returning null, which makes the final cast throw, so
 * the exit code becomes -1.
 */
using System;
using System.Reflection;

namespace ValroRo
{
    class Program
    {
        /// <summary>
        /// Each setting stays empty unless its switch is supplied with a value, and a later
        /// duplicate switch overwrites an earlier one.
        /// </summary>
        static string asmpath = "";
        static string asmsvntype = "";
        static string asmsvnval = "";
        static bool debug = false;

        static void Main(string[] args)
        {
            try
            {
                foreach(string arg in args)
                {
                    // Only the text before the first '=' picks the switch, matched
                    // case-insensitively. Unknown switches are ignored, and "/debug=x" still
                    // counts as "/debug".
                    switch(arg.Split(new char[] { '=' })[0].ToLower())
                    {
                        case "/asmpath":
                        case "-asmpath":
                            // 9 is the length of "-asmpath=", so "-asmpath=C:\lib\Foo.dll" stores
                            // "C:\lib\Foo.dll". The same prefix-length rule gives 12 and 11 below.
                            if(arg.Length > 9) { asmpath = arg.Substring(9); }
                            break;
                        case "/asmsvntype":
                        case "-asmsvntype":
                            if(arg.Length > 12) { asmsvntype = arg.Substring(12); }
                            break;
                        case "/asmsvnval":
                        case "-asmsvnval":
                            if(arg.Length > 11) { asmsvnval = arg.Substring(11); }
                            break;
                        case "/debug":
                        case "-debug":
                            debug = true;
                            break;
                        default:
                            break;
                    }
                }

                if(debug) { Console.Out.WriteLine("Debugging enabled"); }

                if(debug) { Console.Out.WriteLine("Calling LoadAsm('" + asmpath + "')"); }
                Assembly asm = LoadAsm(asmpath);

                if (debug) { Console.Out.WriteLine("Calling GetSVNRev('" + asmpath + "','" + asmsvntype + "','" + asmsvnval + "')"); }
                // A null result or a non-int value makes this cast throw, which sends control to
                // the catch and sets the exit code to -1.
                int rev = (int)GetSVNRev(asm, asmsvntype, asmsvnval);

                if (debug) { Console.Out.WriteLine("Asm svn rev = '" + rev + "'"); }
                else { Console.Out.Write(rev); }

                Environment.ExitCode = rev;
            }
            catch (Exception ex)
            {
                if (debug) { Console.Out.WriteLine("Application failed with '" + ex.Message + "'"); }
                Environment.ExitCode = -1;
            }
        }

        private static Assembly LoadAsm(string AsmPath)
        {
            try
            {
                if(debug) { Console.Out.WriteLine("Checking if assembly '" + AsmPath + "' is from GAC"); }
                bool isGAC = !AsmPathIsFilePath(AsmPath);
                if(debug) { Console.Out.WriteLine("Assembly '" + AsmPath + "' is " + (isGAC ? string.Empty : "not") + " from GAC"); }

                Assembly LoadedAsm = null;
                if (debug) { Console.Out.WriteLine("Attempting to load assembly '" + AsmPath + "'"); }
                if (isGAC)
                    { LoadedAsm = Assembly.Load(AsmPath); }
                else
                    { LoadedAsm = Assembly.LoadFile(AsmPath); }

                if(LoadedAsm == null)
                {
                    if(debug) { Console.Out.WriteLine("Assembly load failed for '" + AsmPath + "'"); }
                    return null;
                }
                else if(isGAC != LoadedAsm.GlobalAssemblyCache)
                {
                    if (debug) { Console.Out.WriteLine("Assembly '" + AsmPath + "' loaded but GAC status does not match."); }
                    return null;
                }
                else
                {
                    if(debug) { Console.Out.WriteLine("Assembly '" + AsmPath + "' loaded successfully."); }
                    return LoadedAsm;
                }
            }
            catch(Exception ex)
            {
                if (debug) { Console.Out.WriteLine("LoadAsm failed with '" + ex.Message + "'"); }
                return null;
            }
        }

        private static object GetSVNRev(Assembly asm, string type, string valname)
        {
            try
            {
                if (debug) { Console.Out.WriteLine("Loading type '" + type + "' from assembly '" + asmpath + "'"); }
                // The last two arguments mean no exception and a case-sensitive match, so an
                // unknown type yields null. CreateInstance then throws on it, and the catch
                // returns null.
                Type asmType = asm.GetType(type, false, false);

                if (debug) { Console.Out.WriteLine("Creating instance of type '" + type + "'"); }
                // This requires a parameterless constructor on the type, and an instance is
                // created even when a static member is read.
                object obj = Activator.CreateInstance(asmType);

                if (debug) { Console.Out.WriteLine("Getting member info for '" + valname + "' from type '" + type + "'"); }
                // Only public members are found this way, and only the first match decides whether
                // it is read as a field or a property.
                MemberInfo[] mbrinfo = asmType.GetMember(valname);

                if (mbrinfo.Length == 0) { return null; }

                object value;
                if (debug) { Console.Out.WriteLine("Getting member type for '" + valname + "' from type '" + type + "'"); }
                switch (mbrinfo[0].MemberType)
                {
                    case MemberTypes.Field:
                        if (debug) { Console.Out.WriteLine("Getting field info for '" + valname + "' from type '" + type + "'"); }
                        FieldInfo fi = asmType.GetField(valname);
                        if (debug) { Console.Out.WriteLine("Getting field value for '" + valname + "' from type '" + type + "'"); }
                        value = fi.GetValue(obj);
                        break;

                    case MemberTypes.Property:
                        if (debug) { Console.Out.WriteLine("Getting property info for '" + valname + "' from type '" + type + "'"); }
                        PropertyInfo pi = asmType.GetProperty(valname);
                        if (debug) { Console.Out.WriteLine("Getting property value for '" + valname + "' from type '" + type + "'"); }
                        value = pi.GetValue(obj, null);
                        break;

                    // Methods, events and other member kinds give a null value, which the caller's
                    // int cast cannot unbox.
                    default:
                        if (debug) { Console.Out.WriteLine("Skipping " + mbrinfo[0].MemberType + " info for '" + valname + "' from type '" + type + "'"); }
                        value = null;
                        break;
                }

                mbrinfo = null;

                if (debug) { Console.Out.WriteLine("value = '" + (value == null ? "[NULL]" : value.ToString()) + "'"); }
                return value;
            }
            catch(Exception ex)
            {
                if (debug) { Console.Out.WriteLine("GetSVNRev failed with '" + ex.Message + "'"); }
                return null;
            }
        }

        #region hlpr functions

        /// <summary>
        /// Determines if the path specified is an absolute local or UNC
        /// file path AND has an extension
        /// </summary>
        /// <param name="AsmPath">The string to check</param>
        /// <returns>True if the path is an absolute file path, false
        /// otherwise</returns>
        private static bool AsmPathIsFilePath(string AsmPath)
        {
            // "C:\lib\Foo.dll" and "\\server\share\Foo.dll" match. The last segment must contain a
            // dot, so "C:\lib\Foo" fails and is then loaded as an assembly name.
            return System.Text.RegularExpressions.Regex.IsMatch(AsmPath, @"^([a-zA-Z]\:|\\\\[^\/\\:*?""<>|]+\\[^\/\\:*?""<>|]+)(\\[^\/\\:*?""<>|]+)+(\.[^\/\\:*?""<>|]+)$");
        }
        #endregion
    }
}
