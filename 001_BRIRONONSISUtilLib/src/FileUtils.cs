/*
 * Registers or unregisters a .NET assembly for COM interop from its file path, by loading it with
 * Assembly.LoadFile and passing it to RegistrationServices. Each method throws when the
 * registration call returns false.
 */
using System;

namespace BRIRONO.NSIS.UtilLib
{
	public class FileUtils
	{
		#region public FileUtils()
		public FileUtils()
		{
		}
		#endregion

		#region public void RegisterAssembly(string szPathToAssembly, bool SetCodebase)
		public void RegisterAssembly(string szPathToAssembly, bool SetCodebase)
		{
			System.Reflection.Assembly assem = System.Reflection.Assembly.LoadFile(szPathToAssembly);

			System.Runtime.InteropServices.RegistrationServices reg = new System.Runtime.InteropServices.RegistrationServices();

			// SetCodebase true passes SetCodeBase, which records the assembly's file location in
			// its registry entries; false passes None.
			if (!reg.RegisterAssembly(assem, (SetCodebase == true) ? System.Runtime.InteropServices.AssemblyRegistrationFlags.SetCodeBase : System.Runtime.InteropServices.AssemblyRegistrationFlags.None))
			{
				throw new Exception("The assembly was successfully loaded, " +
					"but does not contain any types that are eligible for registration.");
			}
		}
		#endregion

		#region public void UnregisterAssembly(string szPathToAssembly)
		public void UnregisterAssembly(string szPathToAssembly)
		{
			System.Reflection.Assembly assem = System.Reflection.Assembly.LoadFile(szPathToAssembly);

			System.Runtime.InteropServices.RegistrationServices reg = new System.Runtime.InteropServices.RegistrationServices();

			// A false result means no eligible types were found, and it is raised as an exception
			// rather than ignored.
			if (!reg.UnregisterAssembly(assem))
			{
				throw new Exception("The assembly was successfully loaded, " +
					"but does not contain any types that are eligible for unregistration.");
			}
		}
		#endregion		
	}
}
