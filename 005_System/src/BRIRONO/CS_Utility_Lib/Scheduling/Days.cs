namespace BRIRONO.CS_Utility_Lib.Scheduling
{
	/// <summary>
	/// The WMI Weekdays enumeration: day n is bit 2^n of a WeekdayCollection, Monday first.
	/// </summary>
	public enum Days
	{
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
		Sunday
	}
}
