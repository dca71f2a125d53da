/*                       Revision Information                         */

namespace CyvaLix
{
	/// <summary>
	/// Build stamp constants; the three revision members all hold the same revision.
	/// </summary>
	public class SVNINFO
	{
		public const string BuildTime = "12/7/2017 1:43:43 PM";
		public const string BuildMachine = "BUILD2";
		public const string RevisionString = "873";
		public const int RevisionNumber = 873;
		/// <summary>
		/// Revision number as string
		/// </summary>
		public const string RevisionNumberString = "873";
	}
}
