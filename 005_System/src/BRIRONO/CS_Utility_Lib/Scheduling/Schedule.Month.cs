using System;

namespace BRIRONO.CS_Utility_Lib.Scheduling
{
    public partial class Schedule
    {
        /// <summary>
        /// Adds monthInterval months, then puts dt on desiredDay, clamped to the month's length
        /// (desiredDay 31 in a 30-day month gives day 30). The time is kept to the millisecond.
        /// </summary>
        protected void GetNextMonth(ref DateTime dt, int monthInterval, int desiredDay)
        {
            if (monthInterval != 0)
            {
                dt = dt.AddMonths(monthInterval);
            }
            int daysInMonth = DateTime.DaysInMonth(dt.Year, dt.Month);
            dt = new DateTime(dt.Year, dt.Month, Math.Min(desiredDay, daysInMonth), dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
        }
    }
}
