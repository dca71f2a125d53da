using System;
using System.Runtime.InteropServices;

namespace CS_Utility_Lib.Win32
{
	/// <summary>
	/// Time zone and token privilege calls used by TimeZones.TimeZone.
	/// </summary>
	public class WinAPI
	{
		public const int TOKEN_ADJUST_PRIVILEGES = 0x0020;
		public const int TOKEN_QUERY = 0x0008;
		public const int SE_PRIVILEGE_ENABLED = 0x0002;
		public const string SE_SYSTEMTIME_NAME = "SeSystemtimePrivilege";

		[StructLayout(LayoutKind.Sequential)]
		public struct SYSTEMTIME
		{
			public ushort Year;
			public ushort Month;
			public ushort DayOfWeek;
			public ushort Day;
			public ushort Hour;
			public ushort Minute;
			public ushort Second;
			public ushort Milliseconds;
		}

		/// <summary>
		/// With Unicode each name is 32 UTF-16 characters, 64 bytes, for 172 bytes in all.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct TimeZoneInformation
		{
			public int Bias;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string StandardName;
			public SYSTEMTIME StandardDate;
			public int StandardBias;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string DaylightName;
			public SYSTEMTIME DaylightDate;
			public int DaylightBias;
		}

		/// <summary>
		/// Layout of the binary "TZI" value under each registry time zone.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct _REG_TZI_FORMAT
		{
			/// <summary>
			/// Biases come first here, unlike TimeZoneInformation, so copy field by field; the
			/// value is 3×4 + 2×16 = 44 bytes.
			/// </summary>
			public int Bias;
			public int StandardBias;
			public int DaylightBias;
			public SYSTEMTIME StandardDate;
			public SYSTEMTIME DaylightDate;
		}

		/// <summary>
		/// TOKEN_PRIVILEGES holding exactly one LUID_AND_ATTRIBUTES.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct TOKEN_PRIVILEGES
		{
			public int PrivilegeCount;
			/// <summary>
			/// Pack = 1 keeps the LUID at offset 4 as in the native layout, where default packing
			/// would move a long to offset 8; the struct is 16 bytes.
			/// </summary>
			public long Luid;
			public int Attributes;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int GetTimeZoneInformation(out TimeZoneInformation lpTimeZoneInformation);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool SetTimeZoneInformation(ref TimeZoneInformation lpTimeZoneInformation);

		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);

		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);

		/// <summary>
		/// A true result does not mean the privilege was granted; Marshal.GetLastWin32Error tells
		/// whether all were assigned.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, bool DisableAllPrivileges, ref TOKEN_PRIVILEGES NewState,
			int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);
	}
}
