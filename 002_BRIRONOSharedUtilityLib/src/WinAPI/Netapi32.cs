/*
 * Reads the name of the domain or workgroup that the local machine is joined to, using
 * NetGetJoinInformation. GetDomainOrWorkgroupName makes the call and frees the buffer the API
 * allocates. The TryGet overloads wrap it and turn any exception into a default value, or into a
 * false result with the exception handed back.
 */
using System;
using System.Runtime.InteropServices;

namespace BRIRONO.Shared.UtilityLib.WinAPI
{
	/// <summary>
	/// provides easy access to some functions in Netapi32.dll
	/// </summary>
	public static class Netapi32
	{
		[DllImport("Netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetGetJoinInformation(string server, out IntPtr domain, out NetJoinStatus status);

		[DllImport("Netapi32.dll", SetLastError = true)]
		private static extern int NetApiBufferFree(IntPtr Buffer);

		private enum NetJoinStatus
		{
			NetSetupUnknownStatus = 0,
			NetSetupUnjoined,
			NetSetupWorkgroupName,
			NetSetupDomainName,
		}

		/// <summary>
		/// Returns null on any failure.
		/// </summary>
		public static string TryGetDomainOrWorkgroupName() => TryGetDomainOrWorkgroupName(null);

		public static string TryGetDomainOrWorkgroupName(string defaultValue)
		{
			try
			{
				return GetDomainOrWorkgroupName();
			}
			catch(Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// The exception is discarded; only the name and the success flag reach the caller.
		/// </summary>
		public static bool TryGetDomainOrWorkgroupName(out string value) => TryGetDomainOrWorkgroupName(out value, out var exc);

		public static bool TryGetDomainOrWorkgroupName(out string value, out Exception exc)
		{
			try
			{
				value = GetDomainOrWorkgroupName();
				exc = null;
				return true;
			}
			catch(Exception x)
			{
				value = null;
				exc = x;
				return false;
			}
		}

		public static string GetDomainOrWorkgroupName()
		{
			var result = 0;
			string domain = null;
			var pDomain = IntPtr.Zero;
			var status = NetJoinStatus.NetSetupUnknownStatus;

			try
			{
				// A null server queries the local computer, and pDomain receives an API-allocated
				// buffer that the finally block releases with NetApiBufferFree.
				result = NetGetJoinInformation(null, out pDomain, out status);

				// A nonzero result is a Win32 error code; the finally block still frees pDomain if
				// it was set.
				if(result != 0)
					throw new System.ComponentModel.Win32Exception(result);

				// An unjoined or unknown status leaves domain null, so the method returns null
				// instead of throwing.
				if(status == NetJoinStatus.NetSetupDomainName || status == NetJoinStatus.NetSetupWorkgroupName)
					domain = Marshal.PtrToStringAuto(pDomain);

				return string.IsNullOrEmpty(domain) ? null : domain;
			}
			finally
			{
				if(pDomain != IntPtr.Zero)
					NetApiBufferFree(pDomain);
			}
		}
	}
}
