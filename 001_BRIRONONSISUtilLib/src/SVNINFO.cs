namespace BRIRONO.NSIS.UtilLib
{
	/// <summary>
	/// Build stamp constants; the string and int forms of the revision are meant to agree.
	/// </summary>
	public class SVNINFO
	{
		/// <summary>
		/// The date and time at which the library was built.
		/// </summary>
		public const string BuildTime = "12/18/2012 9:24:18 AM";

		/// <summary>
		/// The name of the machine that build this library.
		/// </summary>
		public const string BuildMachine = "BUILD";

		/// <summary>
		/// The revision of the build in string format.
		/// </summary>
		public const string RevisionString = "536";

		/// <summary>
		/// The revision of the build in int format.
		/// </summary>
		public const int RevisionNumber = 536;

		/// <summary>
		/// Revision number in a string format.
		/// </summary>
		public const string RevisionNumberString = "536";
	}
}
