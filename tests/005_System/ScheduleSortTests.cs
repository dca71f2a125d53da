using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BRIRONO.CS_Utility_Lib.Scheduling;
using CS_Utility_Lib;
using Xunit;

namespace KioskSuite.Tests.CSUtilityLib
{
    public class ScheduleSortTests
    {
        [Fact]
        public void NaturalSortOrdersDigitRunsByValue()
        {
            // Covers null, a digit run too long for any integer type, and runs that tie on value
            // ("page1a"/"page1b").
            string[] names = { "page10", "id123456789012345678901234567890", "page9", null, "page1b", "id99", "page1a" };
            Array.Sort(names, AlphanumComparatorFast.Default);
            // Null sorts first; digit runs compare by value (99 before the 30-digit run), and
            // equal runs fall back to the text after them.
            Assert.Equal(new[] { null, "id99", "id123456789012345678901234567890", "page1a", "page1b", "page9", "page10" }, names);
        }

        [Fact]
        public void EveryOtherDayScheduleFindsItsNextInstanceAfterARoundTrip()
        {
            var schedule = new Schedule
            {
                Mode = ScheduleModes.Daily, Interval = 2, ActiveStartDate = new DateTime(2024, 1, 1),
                StartTime = TimeSpan.FromHours(8), Duration = TimeSpan.FromHours(1)
            };
            // Round-tripping through ToString keeps the ID.
            Schedule copy = Schedule.FromString(schedule.ToString());
            Assert.Equal(schedule.ID, copy.ID);
            ScheduleInstance next;
            // Every other day from 1 Jan gives 1, 3, 5 Jan; at 4 Jan 09:00 the next start is 5 Jan
            // 08:00.
            Assert.True(copy.GetNextInstance(new DateTime(2024, 1, 4, 9, 0, 0), out next));
            Assert.Equal(new DateTime(2024, 1, 5, 8, 0, 0), next.Start);
            // 08:30 lies inside the one-hour window on an active day; 6 Jan is an off day.
            Assert.True(copy.CheckDateTime(new DateTime(2024, 1, 5, 8, 30, 0)));
            Assert.False(copy.CheckDateTime(new DateTime(2024, 1, 6, 8, 30, 0)));
        }

        [Fact]
        public void MonthlyOnThe31stFallsOnTheLastDayOfShorterMonths()
        {
            var schedule = new Schedule
            {
                Mode = ScheduleModes.MonthlySpecificDay, DayOfMonth = 31, ActiveStartDate = new DateTime(2024, 1, 1),
                StartTime = TimeSpan.FromHours(8)
            };
            ScheduleInstance next;
            // April has 30 days, so day 31 falls on 30 April.
            Assert.True(schedule.GetNextInstance(new DateTime(2024, 4, 2), out next));
            Assert.Equal(new DateTime(2024, 4, 30, 8, 0, 0), next.Start);
        }

        [Fact]
        public void ScheduleDataHoldingOtherTypesIsRefused()
        {
            var ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new ArrayList { 1 });
            // Serialized data of any type other than a schedule is refused with a
            // SerializationException.
            Assert.Throws<SerializationException>(() => Schedule.FromBytes(ms.ToArray()));
        }
    }
}
