using System;
using System.Runtime.InteropServices;

namespace CS_Utility_Lib.Win32
{
	/// <summary>
	/// kernel32 calls: processor architecture (RegistryUtils) and global atoms (KWSecUser).
	/// </summary>
	public class Kernel32
	{
		public const ushort PROCESSOR_ARCHITECTURE_IA64 = 6;
		public const ushort PROCESSOR_ARCHITECTURE_AMD64 = 9;

		[StructLayout(LayoutKind.Sequential)]
		public struct SYSTEM_INFO
		{
			public ushort wProcessorArchitecture;
			public ushort wReserved;
			public uint dwPageSize;
			public IntPtr lpMinimumApplicationAddress;
			public IntPtr lpMaximumApplicationAddress;
			public UIntPtr dwActiveProcessorMask;
			public uint dwNumberOfProcessors;
			public uint dwProcessorType;
			public uint dwAllocationGranularity;
			public ushort wProcessorLevel;
			public ushort wProcessorRevision;
		}

		[DllImport("kernel32.dll")]
		public static extern void GetSystemInfo(ref SYSTEM_INFO lpSystemInfo);

		[DllImport("kernel32.dll")]
		public static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

		/// <summary>
		/// Returns the atom of the name in the global atom table, or 0 when it is not there.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern ushort GlobalFindAtom(string lpString);

		/// <summary>
		/// Drops one reference to the atom; returns 0 on success.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern ushort GlobalDeleteAtom(ushort nAtom);
	}
}
