namespace BRIRONO.CS_Utility_Lib.Scheduling
{
	/// <summary>
	/// Stored as a byte in Schedule; values run from 0 in declaration order, Daily 0 to NoRepeat 5.
	/// </summary>
	public enum ScheduleModes : byte
	{
		Daily,
		Weekly,
		MonthlySpecificDay,
		MonthlyDynamicDay,
		Hourly,
		NoRepeat
	}
}
