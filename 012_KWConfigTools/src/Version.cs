/*
 * Holds fixed build and revision constants plus version data, composing a display string from the
 * version bytes during static initialization.
 */
using Microsoft.Win32;

namespace KW_ConfigTools
{
	public class SVNINFO
	{
		public const string BuildTime = @"12/6/2017 6:59:23 PM";
		public const string BuildMachine = @"BUILD2";
		/// <summary>
		/// The revision appears in three independent literals, so changing one means changing all
		/// three.
		/// </summary>
		public const string RevisionString = @"873";
		public const int RevisionNumber = 873;
		public const string RevisionNumberString = "873";
	}

	class VersionInfo
	{
		internal const string KW_DemoReg = @"HKCR\KwInstall\Parameters";

		internal static readonly byte[] KW_Version = { 7, 6, 0 };
		/// <summary>
		/// Built from KW_Version, which must stay declared above it; { 7, 6, 0 } gives "DormeRo
		/// 7.6.0".
		/// </summary>
		internal static readonly string KW_DemoString = @"DormeRo " + KW_Version[0] + @"." + KW_Version[1] + @"." + KW_Version[2];
	}
}
