using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("KW ConfigTools")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("DormeRo Configuration Tool")]
[assembly: AssemblyVersion("6.4.0.0")]
[assembly: AssemblyFileVersion("6.4.0.0")]
[assembly: AssemblyInformationalVersion("6.4.0.0")]

[assembly: ComVisible(false)]
