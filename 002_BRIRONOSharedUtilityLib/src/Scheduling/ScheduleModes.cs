/*
 * Lists the schedule repeat modes, stored as a byte: Daily is 0 and NoRepeat is 5.
 */
namespace BRIRONO.Shared.UtilityLib.Scheduling {
	public enum ScheduleModes : byte {
		Daily,
		Weekly,
		MonthlySpecificDay,
		MonthlyDynamicDay,
		Hourly,
		NoRepeat
	}
}
