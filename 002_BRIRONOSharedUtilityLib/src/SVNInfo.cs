/*
 * Holds build constants: a build time string, a build machine name, and the revision as strings
 * and an integer.
 */
namespace BRIRONO.Shared.UtilityLib
{
	public class SVNINFO
	{
#pragma warning disable
		public const string BuildTime = "8/4/2016 5:17:49 PM";
		public const string BuildMachine = "BUILD2";
		public const string RevisionString = "142";
		public const int RevisionNumber = 142;
		public const string RevisionNumberString = "142";
#pragma warning restore
	}
}
