using System;
using System.Runtime.InteropServices;

namespace CS_Utility_Lib.Win32
{
	/// <summary>
	/// advapi32 registry calls and constants used by RegistryUtils.
	/// </summary>
	public class Advapi32
	{
		public const int KEY_READ = 0x20019;
		public const int KEY_WRITE = 0x20006;
		/// <summary>
		/// OR one of these into samDesired to open the 64-bit or 32-bit registry view whatever the
		/// bitness of the calling process.
		/// </summary>
		public const int KEY_WOW64_64KEY = 0x0100;
		public const int KEY_WOW64_32KEY = 0x0200;
		public const int INVALID_HANDLE_VALUE = -1;

		[StructLayout(LayoutKind.Sequential)]
		public class SECURITY_ATTRIBUTES
		{
			/// <summary>
			/// As a class this is passed by pointer, so null gives default security; otherwise set
			/// nLength to its marshalled size first.
			/// </summary>
			public int nLength;
			public IntPtr lpSecurityDescriptor;
			public int bInheritHandle;
		}

		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		public static extern int RegOpenKeyEx(IntPtr hKey, string lpSubKey, int ulOptions, int samDesired, out IntPtr phkResult);

		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		public static extern int RegCreateKeyEx(IntPtr hKey, string lpSubKey, int Reserved, string lpClass, int dwOptions, int samDesired,
			SECURITY_ATTRIBUTES lpSecurityAttributes, out IntPtr phkResult, out int lpdwDisposition);
	}

	/// <summary>
	/// Win32 error codes.
	/// </summary>
	public class Winerror
	{
		public const int ERROR_SUCCESS = 0;
		public const int ERROR_ACCESS_DENIED = 5;
	}
}
