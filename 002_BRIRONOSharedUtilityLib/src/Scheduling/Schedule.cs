/*
 * Describes a single or repeating time window and works out when it next occurs. Each setter
 * clamps or normalizes its value and raises PropertyChanging before the assignment and
 * PropertyChanged after it. Both constructors assign through those setters, so default and
 * deserialized values follow the same limits. GetNextOccurrence first finds the first occurrence
 * at ActiveStartDate plus StartTime, then steps forward from the requested start until the
 * distance from that first occurrence is a multiple of Interval, and stops at ActiveEndDate.
 * CheckDateTime uses this to test whether a moment falls inside an occurrence, and ToString
 * describes the schedule in English.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;

namespace BRIRONO.Shared.UtilityLib.Scheduling
{
  /// <summary>
  /// The binary layout is set by hand: GetObjectData and the protected constructor must use the
  /// same keys and the same value types, or deserialization fails.
  /// </summary>
  [Serializable]
  public class Schedule : ISerializable, INotifyPropertyChanging, INotifyPropertyChanged
  {
    private Guid _id;
    private string _description;
    private ScheduleModes _mode;
    private short _interval;
    private DateTime _activeStartDate;
    private DateTime _activeEndDate;
    private TimeSpan _startTime;
    private TimeSpan _duration;
    /// <summary>
    /// Created lazily by the Days getter, so it is never returned as null.
    /// </summary>
    private WeekdayCollection _daysOfWeek;
    /// <summary>
    /// Has two meanings. In MonthlySpecificDay it is the calendar day. In MonthlyDynamicDay it is
    /// the ordinal n of a weekday in the month, where 5 or more means the last one.
    /// </summary>
    private int _dayOfMonth;

    public Guid Id
    {
      get
      {
        return this._id;
      }
      set
      {
        this.NotifyPropertyChanging("Id");
        this._id = value;
        this.NotifyPropertyChanged("Id");
      }
    }

    public string Description
    {
      get
      {
        return this._description;
      }
      set
      {
        this.NotifyPropertyChanging("Description");
        // Null becomes an empty string, and text longer than 255 characters (byte.MaxValue) keeps
        // only its first 255.
        this._description = value == null ? "" : (value.Length <= byte.MaxValue ? value : value.Substring(0, byte.MaxValue));
        this.NotifyPropertyChanged("Description");
      }
    }

    public ScheduleModes Mode
    {
      get
      {
        return this._mode;
      }
      set
      {
        this.NotifyPropertyChanging("Mode");
        this._mode = value;
        this.NotifyPropertyChanged("Mode");
      }
    }

    public short Interval
    {
      get
      {
        return this._interval;
      }
      set
      {
        this.NotifyPropertyChanging("Interval");
        // Zero and negative values become 1. GetNextOccurrence takes a remainder modulo Interval,
        // and a divisor of zero would throw.
        this._interval = value < 1 ? (short) 1 : value;
        this.NotifyPropertyChanged("Interval");
      }
    }

    public DateTime ActiveStartDate
    {
      get
      {
        return this._activeStartDate;
      }
      set
      {
        this.NotifyPropertyChanging("ActiveStartDate");
        // Only the date part is kept, because every occurrence is built by adding StartTime to
        // this midnight value.
        this._activeStartDate = DateTime.SpecifyKind(value.Date, DateTimeKind.Unspecified);
        this.NotifyPropertyChanged("ActiveStartDate");
      }
    }

    public DateTime ActiveEndDate
    {
      get
      {
        return this._activeEndDate;
      }
      set
      {
        this.NotifyPropertyChanging("ActiveEndDate");
        // The time part is kept here, unlike in ActiveStartDate, so an end can fall in the middle
        // of a day. The default end is the last tick of the start day.
        this._activeEndDate = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
        this.NotifyPropertyChanged("ActiveEndDate");
      }
    }

    public TimeSpan StartTime
    {
      get
      {
        return this._startTime;
      }
      set
      {
        this.NotifyPropertyChanging("StartTime");
        // Negative spans are made positive, so -2h is stored as 2h.
        value = value.Duration();
        // 863999999999 ticks is one tick short of a day (TicksPerDay is 864000000000), so a value
        // of 25h is stored as 23:59:59.9999999 and stays within one day.
        if (value.TotalHours >= 24.0)
          value = TimeSpan.FromTicks(863999999999L);
        this._startTime = value;
        this.NotifyPropertyChanged("StartTime");
      }
    }

    public TimeSpan Duration
    {
      get
      {
        return this._duration;
      }
      set
      {
        this.NotifyPropertyChanging("Duration");
        // Only the length matters, so the sign is dropped. CheckDateTime subtracts this value to
        // look back over an occurrence that is already running.
        this._duration = value.Duration();
        this.NotifyPropertyChanged("Duration");
      }
    }

    public WeekdayCollection Days
    {
      get
      {
        // Goes through the private setter, so the first read of Days also raises the change events
        // for "Days".
        if (this._daysOfWeek == null)
          this.Days = new WeekdayCollection(0);
        return this._daysOfWeek;
      }
      private set
      {
        this.NotifyPropertyChanging("Days");
        if (value == null)
          value = new WeekdayCollection(0);
        this._daysOfWeek = value;
        this.NotifyPropertyChanged("Days");
      }
    }

    public int DayOfMonth
    {
      get
      {
        return this._dayOfMonth;
      }
      set
      {
        this.NotifyPropertyChanging("DayOfMonth");
        // Clamped to 1..31, so 0 becomes 1 and 40 becomes 31. A day past the end of a shorter
        // month is clamped again later in GetNextMonth.
        if (value > 31)
          this._dayOfMonth = 31;
        else if (value < 1)
          this._dayOfMonth = 1;
        else
          this._dayOfMonth = value;
        this.NotifyPropertyChanged("DayOfMonth");
      }
    }

    /// <summary>
    /// The default is a one-off schedule today at the current time of day, lasting one hour, active
    /// until the end of today, with today's weekday and today's day of month selected.
    /// </summary>
    public Schedule()
    {
      this.Id = Guid.NewGuid();
      this.Description = string.Empty;
      this.Mode = ScheduleModes.NoRepeat;
      this.Interval = 1;
      this.ActiveStartDate = DateTime.Today;
      // Midnight tomorrow minus one tick gives the last tick of today, 23:59:59.9999999.
      this.ActiveEndDate = DateTime.Today.AddDays(1.0).AddTicks(-1L);
      this.StartTime = DateTime.Now.TimeOfDay;
      this.Duration = TimeSpan.FromHours(1.0);
      this.Days = new WeekdayCollection(0);
      // Days is assigned first, so the indexer works on the fresh empty collection.
      this.Days[DateTime.Today.DayOfWeek] = true;
      this.DayOfMonth = DateTime.Today.Day;
    }

    protected Schedule(SerializationInfo info, StreamingContext context)
    {
      // An Id that is missing or cannot be parsed becomes a new Guid instead of failing the whole
      // deserialization.
      try
      {
        this.Id = new Guid(info.GetString("Id"));
      }
      catch (Exception)
      {
        this.Id = Guid.NewGuid();
      }
      // Every remaining value passes through its setter, so stored values outside the limits are
      // clamped the same way as values set in code.
      this.Description = info.GetString("Description");
      this.Mode = (ScheduleModes) info.GetByte("Mode");
      this.Interval = info.GetInt16("Interval");
      this.ActiveStartDate = new DateTime(info.GetInt64("ActiveStartDate"), DateTimeKind.Unspecified);
      this.ActiveEndDate = new DateTime(info.GetInt64("ActiveEndDate"), DateTimeKind.Unspecified);
      this.StartTime = TimeSpan.FromTicks(info.GetInt64("StartTime"));
      this.Duration = TimeSpan.FromTicks(info.GetInt64("Duration"));
      this.Days = new WeekdayCollection(info.GetByte("Days"));
      this.DayOfMonth = info.GetInt32("DayOfMonth");
    }

    /// <summary>
    /// Dates and times are written as raw ticks and Mode as a byte, matching the getters the
    /// protected constructor reads back.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Id", this.Id.ToString());
      info.AddValue("Description", this.Description);
      info.AddValue("Mode", (byte) this.Mode);
      info.AddValue("Interval", this.Interval);
      info.AddValue("ActiveStartDate", this.ActiveStartDate.Ticks);
      info.AddValue("ActiveEndDate", this.ActiveEndDate.Ticks);
      info.AddValue("StartTime", this.StartTime.Ticks);
      info.AddValue("Duration", this.Duration.Ticks);
      info.AddValue("Days", this.Days.Value);
      info.AddValue("DayOfMonth", this.DayOfMonth);
    }

    /// <summary>
    /// Converts System.DayOfWeek to the library's Days. Any value that is not one of the seven
    /// weekdays throws.
    /// </summary>
    internal static Days GetDayFromSystemDay(DayOfWeek dow)
    {
      switch (dow)
      {
        case DayOfWeek.Sunday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Sunday;
        case DayOfWeek.Monday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Monday;
        case DayOfWeek.Tuesday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Tuesday;
        case DayOfWeek.Wednesday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Wednesday;
        case DayOfWeek.Thursday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Thursday;
        case DayOfWeek.Friday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Friday;
        case DayOfWeek.Saturday:
          return BRIRONO.Shared.UtilityLib.Scheduling.Days.Saturday;
        default:
          throw new Exception();
      }
    }

    /// <summary>
    /// The reverse mapping. Any Days value other than one of the seven single days, such as a
    /// combination, throws.
    /// </summary>
    internal static DayOfWeek GetSystemDayFromDay(Days dow)
    {
      switch (dow)
      {
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Sunday:
          return DayOfWeek.Sunday;
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Monday:
          return DayOfWeek.Monday;
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Tuesday:
          return DayOfWeek.Tuesday;
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Wednesday:
          return DayOfWeek.Wednesday;
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Thursday:
          return DayOfWeek.Thursday;
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Friday:
          return DayOfWeek.Friday;
        case BRIRONO.Shared.UtilityLib.Scheduling.Days.Saturday:
          return DayOfWeek.Saturday;
        default:
          throw new Exception();
      }
    }

    /// <summary>
    /// Scans the month from day 1 and returns the date on which the n-th match of the weekday is
    /// counted. n is capped at 5.
    /// </summary>
    internal DateTime GetNDayOfWeekInMonth(int year, int month, DayOfWeek day, byte n)
    {
      int matches = 0;
      int daysInMonth = DateTime.DaysInMonth(year, month);
      byte nth = n > 5 ? (byte) 5 : n;
      for (int dayOfMonth = 1; dayOfMonth <= daysInMonth; ++dayOfMonth)
      {
        DateTime date = new DateTime(year, month, dayOfMonth);
        if (date.DayOfWeek == day)
          ++matches;
        if (matches == nth)
          return date;
      }
      // The month had fewer than nth matches, so it retries with one less. A 28-day month has each
      // weekday exactly four times, so a request for the fifth returns the fourth, which is the
      // last.
      return this.GetNDayOfWeekInMonth(year, month, day, (byte) (nth - 1));
    }

    /// <summary>
    /// Moves dt forward by monthInterval months, then sets the day to desiredDay, clamped to the
    /// month's length: 31 in a 30-day month gives 30. Hours through milliseconds are kept, but
    /// ticks below a millisecond are dropped.
    /// </summary>
    internal void GetNextMonth(ref DateTime dt, int monthInterval, int desiredDay)
    {
      // An interval of 0 only re-aims the day inside the current month.
      if (monthInterval != 0)
        dt = dt.AddMonths(monthInterval);
      int daysInMonth = DateTime.DaysInMonth(dt.Year, dt.Month);
      if (desiredDay > daysInMonth)
        dt = new DateTime(dt.Year, dt.Month, daysInMonth, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
      else
        dt = new DateTime(dt.Year, dt.Month, desiredDay, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
    }

    /// <summary>
    /// Uses Visual Basic DateDiff by month, which counts calendar-month boundaries and ignores the
    /// day. The last day of one month to the first of the next counts as 1.
    /// </summary>
    internal long GetMonthDifference(DateTime dt1, DateTime dt2)
    {
      return Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, dt1, dt2, Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
    }

    /// <summary>
    /// Moves dt to the next selected weekday. Each time dt reaches the culture's first day of the
    /// week, it skips a further weekInterval - 1 whole weeks. The time of day is kept.
    /// </summary>
    internal void GetNextWeekDay(ref DateTime dt, int weekInterval)
    {
      // With no day selected the search could never end, so it throws instead.
      if (this.Days.Value == 0)
        throw new Exception("No days set");
      Days firstDayOfWeek = Schedule.GetDayFromSystemDay(DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek);
      // A nonzero interval starts from the following day, so the current day is never returned.
      if (weekInterval != 0)
        dt = dt.AddDays(1.0);
      Days day;
      for (day = Schedule.GetDayFromSystemDay(dt.DayOfWeek); day != firstDayOfWeek; day = Schedule.GetDayFromSystemDay(dt.DayOfWeek))
      {
        if (this.Days[day])
          return;
        dt = dt.AddDays(1.0);
      }
      // Reached only when dt lands on the first day of a new week. Example: Monday only selected,
      // Sunday first, interval 2, starting Wednesday. Thursday to Saturday fail, Sunday ends the
      // loop, 7 days are added, and the recursive call steps to the Monday of the week after next.
      dt = dt.AddDays((weekInterval - 1) * 7);
      Days dayAfterJump = Schedule.GetDayFromSystemDay(dt.DayOfWeek);
      if (this.Days[dayAfterJump])
        return;
      this.GetNextWeekDay(ref dt, weekInterval);
    }

    /// <summary>
    /// Uses Visual Basic DateDiff by WeekOfYear with the system's first weekday. This counts
    /// calendar weeks crossed, so the test is by week and not by span of 7 days.
    /// </summary>
    internal long GetWeekDifference(DateTime dt1, DateTime dt2)
    {
      return Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.WeekOfYear, dt1, dt2, Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
    }

    /// <summary>
    /// Tests the current local time.
    /// </summary>
    public bool CheckDateTime()
    {
      return this.CheckDateTime(DateTime.Now);
    }

    public bool CheckDateTime(DateTime dt)
    {
      ScheduleOccurrence currOccurrence;
      return this.CheckDateTime(dt, out currOccurrence);
    }

    public bool CheckDateTime(DateTime dt, out ScheduleOccurrence currOccurrence)
    {
      currOccurrence = null;
      ScheduleOccurrence nextOccurrence;
      // Searches from dt minus Duration, so an occurrence that began up to Duration earlier is
      // still found, and the occurrence itself decides whether dt falls inside it. Example: hourly
      // at :00 with 30 minutes, dt 10:15, search from 9:45, the 10:00 occurrence is found.
      if (!this.GetNextOccurrence(dt.Subtract(this.Duration), out nextOccurrence) || !nextOccurrence.CheckDateTime(dt))
        return false;
      currOccurrence = nextOccurrence;
      return true;
    }

    /// <summary>
    /// Returns the first occurrence that starts strictly after start, with its end set to the begin
    /// plus Duration. Each repeating mode returns false once the candidate passes ActiveEndDate.
    /// </summary>
    public bool GetNextOccurrence(DateTime start, out ScheduleOccurrence nextOccurrence)
    {
      switch (this.Mode)
      {
        case ScheduleModes.NoRepeat:
          // A one-off occurrence ignores ActiveEndDate. It exists only while start is before it.
          DateTime dt1 = this.ActiveStartDate.Add(this.StartTime);
          if (start < dt1)
          {
            nextOccurrence = new ScheduleOccurrence(dt1, dt1.Add(this.Duration), this);
            return true;
          }
          nextOccurrence = null;
          return false;
        case ScheduleModes.Hourly:
          DateTime dt2_1 = this.ActiveStartDate.Add(this.StartTime);
          if (dt2_1 > this.ActiveEndDate)
          {
            nextOccurrence = null;
            return false;
          }
          if (start < dt2_1)
          {
            nextOccurrence = new ScheduleOccurrence(dt2_1, dt2_1.Add(this.Duration), this);
            return true;
          }
          // The candidate takes start's hour with StartTime's minutes, seconds and milliseconds,
          // plus the leftover sub-millisecond ticks. The hour of StartTime is ignored here because
          // the interval loop aligns to the first occurrence.
          DateTime dt2_2 = new DateTime(start.Year, start.Month, start.Day, start.Hour, this.StartTime.Minutes, this.StartTime.Seconds, this.StartTime.Milliseconds).AddTicks(this.StartTime.Ticks % TimeSpan.TicksPerMillisecond);
          if (dt2_2 <= start)
            dt2_2 = dt2_2.AddHours(1.0);
          // Example: first occurrence 08:30, Interval 3, start 10:40. The candidate 10:30 is not
          // after start, so it moves to 11:30, which is 3 hours after 08:30, and 3 % 3 = 0 ends
          // the loop. Checking ActiveEndDate keeps the loop finite.
          while ((int) (dt2_2 - dt2_1).TotalHours % this.Interval != 0 && dt2_2 <= this.ActiveEndDate)
            dt2_2 = dt2_2.AddHours(1.0);
          if (dt2_2 <= this.ActiveEndDate)
          {
            nextOccurrence = new ScheduleOccurrence(dt2_2, dt2_2.Add(this.Duration), this);
            return true;
          }
          nextOccurrence = null;
          return false;
        case ScheduleModes.Daily:
          DateTime dt3_1 = this.ActiveStartDate.Add(this.StartTime);
          if (dt3_1 > this.ActiveEndDate)
          {
            nextOccurrence = null;
            return false;
          }
          if (start < dt3_1)
          {
            nextOccurrence = new ScheduleOccurrence(dt3_1, dt3_1.Add(this.Duration), this);
            return true;
          }
          // The same method by days. Example with Interval 2: the first occurrence is day D at
          // 09:00 and start is D+3 at 10:00. D+3 at 09:00 has passed, so D+4 is tried, and 4 % 2 =
          // 0 gives D+4.
          DateTime dt3_2 = new DateTime(start.Year, start.Month, start.Day, this.StartTime.Hours, this.StartTime.Minutes, this.StartTime.Seconds, this.StartTime.Milliseconds).AddTicks(this.StartTime.Ticks % TimeSpan.TicksPerMillisecond);
          if (dt3_2 <= start)
            dt3_2 = dt3_2.AddDays(1.0);
          while ((int) (dt3_2 - dt3_1).TotalDays % this.Interval != 0 && dt3_2 <= this.ActiveEndDate)
            dt3_2 = dt3_2.AddDays(1.0);
          if (dt3_2 <= this.ActiveEndDate)
          {
            nextOccurrence = new ScheduleOccurrence(dt3_2, dt3_2.Add(this.Duration), this);
            return true;
          }
          nextOccurrence = null;
          return false;
        case ScheduleModes.Weekly:
          DateTime dt4_1 = this.ActiveStartDate.Add(this.StartTime);
          // If the start day is not a selected weekday, the first occurrence moves to the next
          // selected day, using the full Interval jump.
          if (!this.Days[dt4_1.DayOfWeek])
            this.GetNextWeekDay(ref dt4_1, this.Interval);
          if (dt4_1 > this.ActiveEndDate)
          {
            nextOccurrence = null;
            return false;
          }
          if (start < dt4_1)
          {
            nextOccurrence = new ScheduleOccurrence(dt4_1, dt4_1.Add(this.Duration), this);
            return true;
          }
          DateTime dt4_2 = new DateTime(start.Year, start.Month, start.Day, this.StartTime.Hours, this.StartTime.Minutes, this.StartTime.Seconds, this.StartTime.Milliseconds);
          // The start date's own day counts only if it is selected and its StartTime is still
          // after start. Otherwise the search steps to the next selected day.
          if (!this.Days[dt4_2.DayOfWeek] || dt4_2 <= start)
            this.GetNextWeekDay(ref dt4_2, 1);
          // Steps one selected day at a time until the number of calendar weeks since the first
          // occurrence is a multiple of Interval.
          while (this.GetWeekDifference(dt4_1, dt4_2) % this.Interval != 0L && dt4_2 <= this.ActiveEndDate)
            this.GetNextWeekDay(ref dt4_2, 1);
          if (dt4_2 <= this.ActiveEndDate)
          {
            nextOccurrence = new ScheduleOccurrence(dt4_2, dt4_2.Add(this.Duration), this);
            return true;
          }
          nextOccurrence = null;
          return false;
        case ScheduleModes.MonthlySpecificDay:
          DateTime dt5_1 = this.ActiveStartDate.Add(this.StartTime);
          // A start day past DayOfMonth moves the first occurrence Interval months ahead. An
          // earlier start day only moves to DayOfMonth in the same month.
          if (dt5_1.Day > this.DayOfMonth)
            this.GetNextMonth(ref dt5_1, this.Interval, this.DayOfMonth);
          else if (dt5_1.Day < this.DayOfMonth)
            this.GetNextMonth(ref dt5_1, 0, this.DayOfMonth);
          if (dt5_1 > this.ActiveEndDate)
          {
            nextOccurrence = null;
            return false;
          }
          if (start < dt5_1)
          {
            nextOccurrence = new ScheduleOccurrence(dt5_1, dt5_1.Add(this.Duration), this);
            return true;
          }
          DateTime dt5_2 = new DateTime(start.Year, start.Month, 1, this.StartTime.Hours, this.StartTime.Minutes, this.StartTime.Seconds, this.StartTime.Milliseconds);
          // Uses DayOfMonth in start's month, clamped to the month's length, then the next month
          // if that has passed. The loop below then keeps only months whose distance from the
          // first occurrence is a multiple of Interval.
          this.GetNextMonth(ref dt5_2, 0, this.DayOfMonth);
          if (dt5_2 <= start)
            this.GetNextMonth(ref dt5_2, 1, this.DayOfMonth);
          while (this.GetMonthDifference(dt5_1, dt5_2) % this.Interval != 0L && dt5_2 <= this.ActiveEndDate)
            this.GetNextMonth(ref dt5_2, 1, this.DayOfMonth);
          if (dt5_2 <= this.ActiveEndDate)
          {
            nextOccurrence = new ScheduleOccurrence(dt5_2, dt5_2.Add(this.Duration), this);
            return true;
          }
          nextOccurrence = null;
          return false;
        case ScheduleModes.MonthlyDynamicDay:
          DateTime dateTime6 = this.ActiveStartDate;
          // The weekday is the first day set in Days, and DayOfMonth is its ordinal, so 2 with
          // Tuesday means the second Tuesday of ActiveStartDate's month.
          DateTime dt6_1 = this.GetNDayOfWeekInMonth(dateTime6.Year, dateTime6.Month, Schedule.GetSystemDayFromDay(this.Days.GetFirstDaySet()), (byte) this.DayOfMonth).Add(this.StartTime);
          if (dt6_1 < this.ActiveStartDate.Add(this.StartTime))
          {
            // Moves to day 1 of the next month only to get its year and month. The weekday date is
            // then computed again for that month.
            this.GetNextMonth(ref dt6_1, 1, 1);
            dt6_1 = this.GetNDayOfWeekInMonth(dt6_1.Year, dt6_1.Month, Schedule.GetSystemDayFromDay(this.Days.GetFirstDaySet()), (byte) this.DayOfMonth).Add(this.StartTime);
          }
          if (dt6_1 > this.ActiveEndDate)
          {
            nextOccurrence = null;
            return false;
          }
          if (start < dt6_1)
          {
            nextOccurrence = new ScheduleOccurrence(dt6_1, dt6_1.Add(this.Duration), this);
            return true;
          }
          DateTime dt6_2 = new DateTime(start.Year, start.Month, 1, this.StartTime.Hours, this.StartTime.Minutes, this.StartTime.Seconds, this.StartTime.Milliseconds);
          // Recomputed for start's month in the same way, and moved to the next month if it is not
          // after start.
          dt6_2 = this.GetNDayOfWeekInMonth(dt6_2.Year, dt6_2.Month, Schedule.GetSystemDayFromDay(this.Days.GetFirstDaySet()), (byte) this.DayOfMonth).Add(this.StartTime);
          if (dt6_2 <= start)
          {
            this.GetNextMonth(ref dt6_2, 1, 1);
            dt6_2 = this.GetNDayOfWeekInMonth(dt6_2.Year, dt6_2.Month, Schedule.GetSystemDayFromDay(this.Days.GetFirstDaySet()), (byte) this.DayOfMonth).Add(this.StartTime);
          }
          // Each step goes one month forward and recomputes the weekday date, until the month
          // count since the first occurrence is a multiple of Interval.
          while (this.GetMonthDifference(dt6_1, dt6_2) % this.Interval != 0L && dt6_2 <= this.ActiveEndDate)
          {
            this.GetNextMonth(ref dt6_2, 1, 1);
            dt6_2 = this.GetNDayOfWeekInMonth(dt6_2.Year, dt6_2.Month, Schedule.GetSystemDayFromDay(this.Days.GetFirstDaySet()), (byte) this.DayOfMonth).Add(this.StartTime);
          }
          if (dt6_2 <= this.ActiveEndDate)
          {
            nextOccurrence = new ScheduleOccurrence(dt6_2, dt6_2.Add(this.Duration), this);
            return true;
          }
          nextOccurrence = null;
          return false;
        default:
          throw new Exception();
      }
    }

    public override string ToString()
    {
      // Built to whole seconds, only for display.
      DateTime start = new DateTime(this.ActiveStartDate.Year, this.ActiveStartDate.Month, this.ActiveStartDate.Day, this.StartTime.Hours, this.StartTime.Minutes, this.StartTime.Seconds);
      string startText = start.ToShortDateString() + " at " + start.ToShortTimeString();
      // An ActiveEndDate equal to DateTime.MaxValue counts as open-ended, so no "until" part is
      // shown.
      string untilText = this.ActiveEndDate == DateTime.MaxValue ? string.Empty : " until " + this.ActiveEndDate.ToShortDateString() + " at " + this.ActiveEndDate.ToShortTimeString();
      string daysText = string.Empty;
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Sunday])
        daysText += "Sunday, ";
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Monday])
        daysText += "Monday, ";
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Tuesday])
        daysText += "Tuesday, ";
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Wednesday])
        daysText += "Wednesday, ";
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Thursday])
        daysText += "Thursday, ";
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Friday])
        daysText += "Friday, ";
      if (this.Days[BRIRONO.Shared.UtilityLib.Scheduling.Days.Saturday])
        daysText += "Saturday, ";
      // Removes the trailing separator, so Monday and Friday read "Monday, Friday".
      if (daysText.EndsWith(", "))
        daysText = daysText.Substring(0, daysText.Length - 2);
      string ordinalText;
      switch (this.DayOfMonth)
      {
        case 1:
          ordinalText = "first ";
          break;
        case 2:
          ordinalText = "second ";
          break;
        case 3:
          ordinalText = "third ";
          break;
        case 4:
          ordinalText = "fourth ";
          break;
        // Any ordinal of 5 or more reads "last". No month has a sixth match, so
        // GetNDayOfWeekInMonth also returns the final one.
        default:
          ordinalText = "last ";
          break;
      }
      switch (this.Mode)
      {
        case ScheduleModes.NoRepeat:
          return "Occurs once on " + start.ToShortDateString() + " at " + start.ToShortTimeString() + ".";
        case ScheduleModes.Hourly:
          // Only the plural "s" depends on Interval, so 1 reads "every 1 hour" and 3 reads "every
          // 3 hours".
          return "Occurs every " + this.Interval + " hour" + (this.Interval == 1 ? string.Empty : "s") + " starting on " + startText + untilText + ".";
        case ScheduleModes.Daily:
          return "Occurs every " + this.Interval + " day" + (this.Interval == 1 ? string.Empty : "s") + " starting on " + startText + untilText + ".";
        case ScheduleModes.Weekly:
          return "Occurs every " + this.Interval + " week" + (this.Interval == 1 ? string.Empty : "s") + " on " + daysText + " starting on " + startText + untilText + ".";
        case ScheduleModes.MonthlySpecificDay:
          return "Occurs every " + this.Interval + " month" + (this.Interval == 1 ? string.Empty : "s") + " on day " + this.DayOfMonth + " starting on " + startText + untilText + ".";
        case ScheduleModes.MonthlyDynamicDay:
          return "Occurs every " + this.Interval + " month" + (this.Interval == 1 ? string.Empty : "s") + " on the " + ordinalText + this.Days.GetFirstDaySet().ToString() + " starting on " + startText + untilText + ".";
        default:
          throw new Exception("Unrecognized schedule mode.");
      }
    }

    public event PropertyChangingEventHandler PropertyChanging;

    /// <summary>
    /// Setters call this before assigning, even when the value does not change. A null name is sent
    /// as an empty string.
    /// </summary>
    protected virtual void NotifyPropertyChanging(string propertyName = null)
    {
      ExtensionMethods.EventInvoker.Raise(this.PropertyChanging, this, new PropertyChangingEventArgs(propertyName ?? ""));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Setters call this after assigning, with the same name and the same null handling as
    /// NotifyPropertyChanging.
    /// </summary>
    protected virtual void NotifyPropertyChanged(string propertyName = null)
    {
      ExtensionMethods.EventInvoker.Raise(this.PropertyChanged, this, new PropertyChangedEventArgs(propertyName ?? ""));
    }
  }
}
