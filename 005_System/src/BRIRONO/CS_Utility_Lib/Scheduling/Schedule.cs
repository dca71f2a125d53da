using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Microsoft.VisualBasic;

namespace BRIRONO.CS_Utility_Lib.Scheduling
{
    /// <summary>
    /// This class contains information about a recurring event, such as the data which described the instances of this recurring event.
    /// </summary>
    [Serializable]
    public partial class Schedule : ISerializable, ICloneable
    {
        #region Properties

        /// <summary>
        /// The GUID which identifies this schedule.
        /// </summary>
        protected Guid _schedule_id;
        /// <summary>
        /// The description of this schedule.
        /// </summary>
        protected string _description;
        /// <summary>
        /// The mode of this schedule. This determines how often the instances of this recurring event will repeat.
        /// </summary>
        protected byte _mode;
        /// <summary>
        /// The frequency of this event. For example, if Mode is set to Hourly and Interval is set to 2, then the instances of this recurring event will begin every two hours.
        /// </summary>
        protected byte _interval;


        //The following value is in the format yyyyMMdd

        /// <summary>
        /// The first date for the instances of this recurring event.
        /// </summary>
        protected int _active_start_date;

        /// <summary>
        /// The last date for the instances of this recurring event.
        /// </summary>
        protected DateTime _active_end_date;


        //The following value is in the format HHmmss

        /// <summary>
        /// The time that each instance of this recurring event begins.
        /// </summary>
        protected int _start_time;
        /// <summary>
        /// The duration of every instance of this recurring event, in seconds.
        /// </summary>
        protected int _duration;

        /// <summary>
        /// The days of the week that this schedule is active.
        /// </summary>
        protected WeekdayCollection _day_of_week;

        /// <summary>
        /// The day of the month where this schedule will begin. This is used by the MonthlySpecificDay and MonthlyDynamicDay parameters.
        /// </summary>
        protected byte _day_of_month;

        /// <summary>
        /// The GUID which identifies this schedule.
        /// </summary>
        public Guid ID { get { return _schedule_id; } set { _schedule_id = value; } }

        /// <summary>
        /// The description of this schedule.
        /// </summary>
        public string Description { get { return _description; } set { _description = value.Length <= 255 ? value : value.Substring(0, 255); } }

        /// <summary>
        /// The mode of this schedule. This determines how often the instances of this recurring event will repeat.
        /// </summary>
        public ScheduleModes Mode { get { return (ScheduleModes)_mode; } set { _mode = (byte)value; } }

        /// <summary>
        /// The frequency of this event. For example, if Mode is set to Hourly and Interval is set to 2, then the instances of this recurring event will begin every two hours.
        /// </summary>
        public byte Interval { get { return _interval; } set { _interval = value < 1 ? (byte)1 : value; } }

        /// <summary>
        /// The first date for the instances of this recurring event.
        /// </summary>
        public DateTime ActiveStartDate { get { return GetDateFromValue(_active_start_date); } set { _active_start_date = GetValueFromDate(value); } }

        /// <summary>
        /// The last date for the instances of this recurring event.
        /// </summary>
        public DateTime ActiveEndDate { get { return _active_end_date; } set { _active_end_date = value; } }

        /// <summary>
        /// The time that each instance of this recurring event begins.
        /// </summary>
        public TimeSpan StartTime { get { return GetTimeFromValue(_start_time); } set { _start_time = GetValueFromTime(value); } }

        /// <summary>
        /// The duration of every instance of this recurring event.
        /// </summary>
        public TimeSpan Duration { get { return TimeSpan.FromSeconds(_duration); } set { _duration = (int)Math.Round((value.TotalSeconds), 0); } }

        /// <summary>
        /// Calculates the end time of every instance of this recurring event. This calculates the value by adding the duration to the start time, and wrapping around at the end of the day.
        /// </summary>
        public TimeSpan EndTime
        {
            get
            {
                // The sum is folded back into one day only once, and only when it goes strictly
                // past a full day. For example, 22:00:00 plus 3 h gives 25:00, which is returned
                // as 01:00:00.
                TimeSpan ret = StartTime.Add(Duration);
                if (ret.Ticks > TimeSpan.TicksPerDay)
                {
                    ret = ret.Subtract(TimeSpan.FromDays(1));
                }
                return ret;
            }
            set
            {
                // An end at or before the start is read as crossing midnight. For example, start
                // 22:00 and end 02:00 give (24 h − 22 h) + 2 h = 4 h. An end equal to the start
                // gives a full day.
                if (StartTime < value)
                {
                    Duration = value.Subtract(StartTime);
                }
                else
                {
                    TimeSpan ts = TimeSpan.FromDays(1);
                    ts = ts.Subtract(StartTime);
                    Duration = ts.Add(value);
                }
            }
        }

        /// <summary>
        /// The days of the week that this schedule is active.
        /// </summary>
        public WeekdayCollection Days { get { return _day_of_week; } set { _day_of_week = value; } }

        /// <summary>
        /// The day of the month where this schedule will begin. This is used by the MonthlySpecificDay and MonthlyDynamicDay parameters.
        /// </summary>
        public byte DayOfMonth
        {
            get { return _day_of_month; }
            set
            {
                // Clamped to 1–31. For MonthlyDynamicDay this value is the occurrence number
                // instead, and GetNDayOfWeekInMonth treats anything above 5 as 5.
                if (value > 31)
                {
                    _day_of_month = 31;
                }
                else if (value < 1)
                {
                    _day_of_month = 1;
                }
                else
                {
                    _day_of_month = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Creates a new instance of the Schedule class.
        /// </summary>
        public Schedule()
        {
            // The defaults describe a one-off event today at the current time of day, one hour
            // long, with no end date and only today's weekday selected.
            _schedule_id = Guid.NewGuid();
            _description = string.Empty;
            _mode = (byte)ScheduleModes.NoRepeat;
            _interval = 1;
            _active_start_date = GetValueFromDate(DateTime.Today);
            _active_end_date = DateTime.MaxValue;
            // Stored as HHmmss, so the fractional seconds of the current time are dropped.
            _start_time = GetValueFromTime(DateTime.Now.TimeOfDay);
            _duration = (int)TimeSpan.FromHours(1).TotalSeconds;
            // A zero byte means no weekday is selected, and GetNextWeekDay throws if it stays that
            // way.
            _day_of_week = new WeekdayCollection((byte)0);
            _day_of_week[DateTime.Today.DayOfWeek] = true;
            _day_of_month = 1;
        }

        /// <summary>
        /// Creates a new instance of the Schedule class.
        /// </summary>
        /// <param name="info">The serialization information used to deserialize this object.</param>
        /// <param name="context">The streaming context which describes the source and destination of the serialized stream specified by info.</param>
        protected Schedule(SerializationInfo info, StreamingContext context)
        {
            // Keys must match the names written in GetObjectData, since those names are the stored
            // format of every saved schedule.
            _schedule_id = info.GetValue("_schedule_id", typeof(Guid)) == null ? Guid.NewGuid() : (Guid)info.GetValue("_schedule_id", typeof(Guid));
            _description = info.GetString("_description");
            _mode = info.GetByte("_mode");
            _interval = info.GetByte("_interval");
            _active_start_date = info.GetInt32("_active_start_date");
            _active_end_date = info.GetDateTime("_active_end_date");
            _start_time = info.GetInt32("_start_time");
            _duration = info.GetInt32("_duration");
            // The weekday set travels as its single byte Value.
            _day_of_week = new WeekdayCollection(info.GetByte("_day_of_week"));
            _day_of_month = info.GetByte("_day_of_month");
        }

        /// <summary>
        /// Populates a SerializationInfo object with the data needed to serialize this object.
        /// </summary>
        /// <param name="info">The SerializationInfo which is to be populated.</param>
        /// <param name="context">The streaming context for this serialization operation.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Renaming any key here makes previously saved data unreadable by the deserialization
            // constructor. The start date and start time are stored as their yyyyMMdd and HHmmss
            // integers.
            info.AddValue("_schedule_id", this._schedule_id);
            info.AddValue("_description", this._description);
            info.AddValue("_mode", this._mode);
            info.AddValue("_interval", this._interval);
            info.AddValue("_active_start_date", this._active_start_date);
            info.AddValue("_active_end_date", this._active_end_date);
            info.AddValue("_start_time", this._start_time);
            info.AddValue("_duration", this._duration);
            info.AddValue("_day_of_week", this._day_of_week.Value);
            info.AddValue("_day_of_month", this._day_of_month);
        }

        /// <summary>
        /// Creates a base64 encoded string from this object's serialized data, which may be deserialized using the FromString method.
        /// </summary>
        public override string ToString()
        {
            // Because ToString is overridden, string concatenation and debugger displays show this
            // base64 payload rather than a readable description.
            byte[] dat = ToBytes();
            String b64data = Convert.ToBase64String(dat);
            return b64data;

        }

        /// <summary>
        /// Creates an array of bytes from this object's serialized data, which may be deserialized using the FromBytes method.
        /// </summary>
        public virtual byte[] ToBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter format = new BinaryFormatter();
                format.Serialize(ms, this);
                format = null;
                // Rewind before copying. Without it, Read starts at the end of the stream and
                // copies nothing.
                ms.Seek(0, SeekOrigin.Begin);
                byte[] dat = new byte[ms.Length];
                ms.Read(dat, 0, dat.Length);
                return dat;
            }
        }

        /// <summary>
        /// Converts a base64 encoded string generated by the ToString method into a Schedule object.
        /// </summary>
        /// <param name="data">The base64 encoded string.</param>
        /// <returns>The deserialized schedule.</returns>
        public static Schedule FromString(string data)
        {
            byte[] dat = Convert.FromBase64String(data);
            return Schedule.FromBytes(dat);
        }

        /// <summary>
        /// Creates a Schedule object from an array of bytes generated by the ToBytes method.
        /// </summary>
        /// <param name="data">The array of bytes.</param>
        /// <returns>The Schedule object.</returns>
        public static Schedule FromBytes(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                ms.Seek(0, SeekOrigin.Begin);
                BinaryFormatter format = new BinaryFormatter();
                // The binder limits which types the formatter may instantiate from the payload.
                format.Binder = new ScheduleBinder();
                object o = format.Deserialize(ms);
                format = null;
                // A payload whose root object is not a Schedule yields null rather than an
                // exception.
                return o as Schedule;
            }
        }

        /// <summary>
        /// Restricts the types which may be created while deserializing a schedule.
        /// </summary>
        private sealed class ScheduleBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set to false, an unresolvable name returns null so it can be
                // reported as a SerializationException carrying the type name.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t == null)
                {
                    throw new SerializationException("Unknown type in schedule data: " + typeName);
                }
                // Accepted types are any type from this assembly, primitives, enums, string, Guid,
                // DateTime, TimeSpan and decimal. Everything else is rejected, including
                // collection types from other assemblies.
                if (t.Assembly == typeof(Schedule).Assembly || t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Guid) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(decimal))
                {
                    return t;
                }
                throw new SerializationException("Type not allowed in schedule data: " + typeName);
            }
        }

        /// <summary>
        /// Converts a DateTime object to its integral representation in the format yyyyMMdd.
        /// </summary>
        /// <param name="dt">The DateTime object to be converted.</param>
        /// <returns>An integer in the format yyyyMMdd.</returns>
        protected int GetValueFromDate(DateTime dt)
        {
            // Invariant culture keeps the digits and the Gregorian calendar fixed regardless of
            // the thread culture. The time of day is discarded.
            string tmp = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            return Int32.Parse(tmp);
        }

        /// <summary>
        /// Converts a TimeSpan object to its integral representation in the format HHmmss.
        /// </summary>
        /// <param name="ts">The TimeSpan object to be converted.</param>
        /// <returns>An integer in the format HHmmss.</returns>
        protected int GetValueFromTime(TimeSpan ts)
        {
            // Formatting the span as a clock time drops fractions of a second. A span of a day or
            // more wraps (26 h gives 20000), and a negative span makes AddTicks throw.
            DateTime dt = DateTime.MinValue.AddTicks(ts.Ticks);
            string tmp = dt.ToString("HHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            return Int32.Parse(tmp);
        }

        /// <summary>
        /// Converts an integer in the format yyyyMMdd into a DateTime object.
        /// </summary>
        /// <param name="val">The integer in the format yyyyMMdd.</param>
        /// <returns>The newly created DateTime object.</returns>
        protected DateTime GetDateFromValue(int val)
        {
            // The integer must read as a valid eight-digit date, otherwise ParseExact throws
            // FormatException.
            string tmp = val.ToString();
            return DateTime.ParseExact(tmp, "yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Converts an integer in the format HHmmss into a TimeSpan object.
        /// </summary>
        /// <param name="val">The integer in the format HHmmss.</param>
        /// <returns>The newly created TimeSpan object.</returns>
        protected TimeSpan GetTimeFromValue(int val)
        {
            // Padding restores leading zeros lost in the integer: 90530 becomes "090530", which is
            // 09:05:30.
            string tmp = val.ToString("000000");
            DateTime dt = DateTime.ParseExact(tmp, "HHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            return dt.TimeOfDay;
        }

        /// <summary>
        /// Converts a value from the System.DayOfWeek enumeration to the Days enumeration.
        /// </summary>
        /// <param name="dow">The value from the System.DayOfWeek enumeration.</param>
        /// <returns>The value from the Days enumeration.</returns>
        internal static Days GetDayFromSystemDay(DayOfWeek dow)
        {
            // The mapping is by name, so it does not rely on the numeric values of Days matching
            // DayOfWeek.
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return Scheduling.Days.Sunday;
                case DayOfWeek.Monday:
                    return Scheduling.Days.Monday;
                case DayOfWeek.Tuesday:
                    return Scheduling.Days.Tuesday;
                case DayOfWeek.Wednesday:
                    return Scheduling.Days.Wednesday;
                case DayOfWeek.Thursday:
                    return Scheduling.Days.Thursday;
                case DayOfWeek.Friday:
                    return Scheduling.Days.Friday;
                case DayOfWeek.Saturday:
                    return Scheduling.Days.Saturday;
                // Reached only for values outside the seven defined days, such as a cast integer.
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Converts a value from the Days enumeration to the System.DayOfWeek enumeration.
        /// </summary>
        /// <param name="dow">The value from the Days enumeration.</param>
        /// <returns>The value from the System.DayOfWeek enumeration.</returns>
        internal static DayOfWeek GetSystemDayFromDay(Days dow)
        {
            switch (dow)
            {
                case Scheduling.Days.Sunday:
                    return DayOfWeek.Sunday;
                case Scheduling.Days.Monday:
                    return DayOfWeek.Monday;
                case Scheduling.Days.Tuesday:
                    return DayOfWeek.Tuesday;
                case Scheduling.Days.Wednesday:
                    return DayOfWeek.Wednesday;
                case Scheduling.Days.Thursday:
                    return DayOfWeek.Thursday;
                case Scheduling.Days.Friday:
                    return DayOfWeek.Friday;
                case Scheduling.Days.Saturday:
                    return DayOfWeek.Saturday;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Calculates the Nth occurrence of a particular day of the week in a givemn month.
        /// </summary>
        /// <param name="year">The year of the month.</param>
        /// <param name="month">The month.</param>
        /// <param name="day">The day of week.</param>
        /// <param name="n">The occurrence.</param>
        /// <returns>The N-the occurrence of the provided day in the provided month.</returns>
        /// <remarks>This function is recursive. If the provided occurrence does not exist, it will try and return the next lowest occurrence. For example, the 5th Saturday of a month with only 4 Saturdays will return the 4th Saturday.</remarks>
        protected DateTime GetNDayOfWeekInMonth(int year, int month, DayOfWeek day, byte n)
        {
            // Every month has at least four of each weekday, so the recursion for a missing fifth
            // occurrence goes only one level, from 5 to 4.
            int occurrence = 0;
            int daysInMonth = DateTime.DaysInMonth(year, month);
            // Occurrences above 5 are capped, because no month holds a sixth of any weekday.
            byte numberToUse = n > 5 ? (byte)5 : n;
            for (int i = 1; i <= daysInMonth; i++)
            {
                DateTime xdt = new DateTime(year, month, i);
                if (xdt.DayOfWeek == day) { occurrence++; }
                // This is checked after every day, including days that don't match, so n must be
                // at least 1. DayOfMonth guarantees that through its setter.
                if (occurrence == numberToUse)
                {
                    //This is the nth day of the week to occur in this month.
                    return xdt;
                }
            }
            //If we're still here, the N'th week of the month must not exist.
            //In this case, simply return a lower one.
            return GetNDayOfWeekInMonth(year, month, day, (byte)(numberToUse - (byte)1));
        }

        /// <summary>
        /// Calculates the difference between 2 DateTimes, in months.
        /// </summary>
        /// <param name="dt1">The first DateTime.</param>
        /// <param name="dt2">The second DateTime.</param>
        /// <returns>The difference in months.</returns>
        public long GetMonthDifference(DateTime dt1, DateTime dt2)
        {
            // DateDiff in months counts calendar-month boundaries crossed and ignores the day.
            // From the last day of one month to the first of the next gives 1.
            return DateAndTime.DateDiff(DateInterval.Month, dt1, dt2, FirstDayOfWeek.System, FirstWeekOfYear.System);
        }

        /// <summary>
        /// Advances a provided DateTime by 1 day, until an occurrence of a day of the week set in this schedule is found.
        /// </summary>
        /// <param name="dt">The DateTime to be modified. This value will be returned containing the next DateTime containing an occurrence.</param>
        /// <param name="WeekInterval">The frequency of the desired day of the week occurrence.</param>
        public void GetNextWeekDay(ref DateTime dt, int WeekInterval)
        {
            // With no day set, the search below would never find a match, so it refuses early.
            if (this.Days.Value == 0)
            {
                throw new Exception("No days set");
            }
            // Week boundaries follow the current culture's first day of the week, so results can
            // differ between machines.
            Days FirstDay = GetDayFromSystemDay(System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek);
            Days CurrentDay = GetDayFromSystemDay(dt.DayOfWeek);
            if (WeekInterval != 0)
            {
                // Step off the given day so it is never returned itself. Callers pass Interval,
                // which the setter keeps at 1 or more, or the literal 1.
                dt = dt.AddDays(1);
            }
            Days DT_Day = GetDayFromSystemDay(dt.DayOfWeek);
            // Walk forward through the rest of this week; the first selected day found is the
            // answer.
            while (DT_Day != FirstDay)
            {
                if (this.Days[DT_Day] == true)
                {
                    return;
                }
                else
                {
                    dt = dt.AddDays(1);
                }
                DT_Day = GetDayFromSystemDay(dt.DayOfWeek);
            }
            // At the start of a new week, skip WeekInterval − 1 further weeks. For example, with a
            // Sunday-first week, interval 2, only Monday selected and a start on Friday: Saturday,
            // then Sunday, then a jump of 7 days to the next Sunday, and the recursive call moves
            // to Monday, ten days after the Friday.
            dt = dt.AddDays((WeekInterval - 1) * 7);
            DT_Day = GetDayFromSystemDay(dt.DayOfWeek);
            if (this.Days[DT_Day] == true)
            {
                return;
            }
            else
            {
                // The recursive call steps one day forward and resumes the walk in the target
                // week.
                GetNextWeekDay(ref dt, WeekInterval);
            }
        }

        /// <summary>
        /// Calculates the difference between 2 DateTimes, in weeks.
        /// </summary>
        /// <param name="dt1">The first DateTime.</param>
        /// <param name="dt2">The second DateTime.</param>
        /// <returns>The difference in weeks.</returns>
        public long GetWeekDifference(DateTime dt1, DateTime dt2)
        {
            // DateDiff by WeekOfYear counts how many first-days-of-week (per the system setting)
            // lie between the dates, not elapsed 7-day spans.
            return DateAndTime.DateDiff(DateInterval.WeekOfYear, dt1, dt2, FirstDayOfWeek.System, FirstWeekOfYear.System);
        }

        /// <summary>
        /// Checks if the current DateTime is part of any instance of this schedule.
        /// </summary>
        /// <returns>True if the current DateTime falls between the start and end date of any of this Schedule's instances, and false otherwise.</returns>
        public bool CheckDateTime()
        {
            return CheckDateTime(DateTime.Now);
        }

        /// <summary>
        /// Checks if a given DateTime is part of any instance of this schedule.
        /// </summary>
        /// <param name="dt">The DateTime.</param>
        /// <returns>True if the DateTime falls between the start and end date of any of this Schedule's instances, and false otherwise.</returns>
        public bool CheckDateTime(DateTime dt)
        {
            ScheduleInstance x;
            return CheckDateTime(dt, out x);
        }

        /// <summary>
        /// Checks if a given DateTime is part of any instance of this schedule.
        /// </summary>
        /// <param name="dt">The DateTime.</param>
        /// <param name="currInstance">When this method returns and the DateTime falls between the start and end date of any of this Schedule's instances, this will contain the current instance. Otherwise, it will contain a null reference.</param>
        /// <returns>True if the DateTime falls between the start and end date of any of this Schedule's instances, and false otherwise.</returns>
        public bool CheckDateTime(DateTime dt, out ScheduleInstance currInstance)
        {
            currInstance = null;
            ScheduleInstance next;
            // Search from dt − Duration so that an instance which began up to Duration before dt
            // is found. An instance starting exactly at dt − Duration is skipped by the strict
            // comparison in GetNextInstance. It ends at dt, and End is exclusive, so the result is
            // unchanged.
            if (!GetNextInstance(dt.Subtract(Duration), out next))
            {
                return false;
            }
            // The instance found may start after dt, so containment is what decides.
            if (!next.CheckDateTime(dt))
            {
                return false;
            }
            currInstance = next;
            return true;
        }

        /// <summary>
        /// Gets the next occurrence of this Schedule, starting from the provided DateTime.
        /// </summary>
        /// <param name="start">The DateTime from which to begin searching for the next instance.</param>
        /// <param name="nextInstance">If this method returns true, this will contain the provided instance.</param>
        /// <returns>True if the next instance of this schedule was found, and false otherwise.</returns>
        public bool GetNextInstance(DateTime start, out ScheduleInstance nextInstance)
        {
            DateTime starter;
            DateTime next;
            // Each mode first computes starter, the earliest instance on or after ActiveStartDate,
            // and returns it if start precedes it. Otherwise the result is the first instance
            // starting strictly after start that keeps the Interval spacing from starter and does
            // not start after ActiveEndDate.
            switch (this.Mode)
            {
                // NoRepeat has a single instance and ignores ActiveEndDate and Interval.
                case ScheduleModes.NoRepeat:
                    starter = this.ActiveStartDate.Add(this.StartTime);
                    if (start < starter)
                    {
                        nextInstance = new ScheduleInstance(starter, starter.Add(Duration), this);
                        return true;
                    }
                    else
                    {
                        nextInstance = null;
                        return false;
                    }
                case ScheduleModes.Hourly:
                    starter = this.ActiveStartDate.Add(this.StartTime);
                    if (starter > ActiveEndDate)
                    {
                        nextInstance = null;
                        return false;
                    }
                    if (start < starter)
                    {
                        nextInstance = new ScheduleInstance(starter, starter.Add(Duration), this);
                        return true;
                    }
                    // The candidate keeps start's hour with the schedule's minutes and seconds.
                    // Milliseconds is always 0 because StartTime is stored as HHmmss.
                    next = new DateTime(start.Year, start.Month, start.Day, start.Hour, StartTime.Minutes, StartTime.Seconds, StartTime.Milliseconds);
                    if (next <= start)
                    {
                        next = next.AddHours(1);
                    }
                    // Interval is at least 1 through its setter. For example, starter 08:15,
                    // Interval 3 and start 10:40 give the candidate 11:15, three whole hours after
                    // starter, so it qualifies. The end-date test bounds the loop.
                    while ((((int)next.Subtract(starter).TotalHours % Interval)) != 0 && next <= ActiveEndDate)
                    {
                        next = next.AddHours(1);
                    }
                    if (next <= ActiveEndDate)
                    {
                        nextInstance = new ScheduleInstance(next, next.Add(Duration), this);
                        return true;
                    }
                    else
                    {
                        nextInstance = null;
                        return false;
                    }
                case ScheduleModes.Daily:
                    starter = this.ActiveStartDate.Add(this.StartTime);
                    if (starter > ActiveEndDate)
                    {
                        nextInstance = null;
                        return false;
                    }
                    if (start < starter)
                    {
                        nextInstance = new ScheduleInstance(starter, starter.Add(Duration), this);
                        return true;
                    }
                    // Same approach with whole days. Starter at 08:00 on day 1, Interval 2 and
                    // start at 09:00 on day 4 give 08:00 on day 5, four days after starter.
                    next = new DateTime(start.Year, start.Month, start.Day, StartTime.Hours, StartTime.Minutes, StartTime.Seconds, StartTime.Milliseconds);
                    if (next <= start)
                    {
                        next = next.AddDays(1);
                    }
                    while ((((int)next.Subtract(starter).TotalDays % Interval)) != 0 && next <= ActiveEndDate)
                    {
                        next = next.AddDays(1);
                    }
                    if (next <= ActiveEndDate)
                    {
                        nextInstance = new ScheduleInstance(next, next.Add(Duration), this);
                        return true;
                    }
                    else
                    {
                        nextInstance = null;
                        return false;
                    }
                case ScheduleModes.Weekly:
                    starter = this.ActiveStartDate.Add(this.StartTime);
                    // If the weekday of the active start date is not selected, the first instance
                    // moves to the next selected weekday.
                    if (!this.Days[starter.DayOfWeek])
                    {
                        this.GetNextWeekDay(ref starter, Interval);
                    }
                    if (starter > ActiveEndDate)
                    {
                        nextInstance = null;
                        return false;
                    }
                    if (start < starter)
                    {
                        nextInstance = new ScheduleInstance(starter, starter.Add(Duration), this);
                        return true;
                    }
                    next = new DateTime(start.Year, start.Month, start.Day, StartTime.Hours, StartTime.Minutes, StartTime.Seconds, StartTime.Milliseconds);
                    // Today qualifies only if its weekday is selected and the start time is still
                    // ahead of start.
                    if (this.Days[next.DayOfWeek] && next > start)
                    {
                        //no need to jump ahead a day
                    }
                    else
                    {
                        this.GetNextWeekDay(ref next, 1);
                    }


                    // Keep stepping through selected days until the count of week boundaries since
                    // starter is a multiple of Interval. The spacing therefore follows the
                    // system's first day of the week.
                    while (((GetWeekDifference(starter, next)) % Interval) != 0 && next <= ActiveEndDate)
                    {
                        this.GetNextWeekDay(ref next, 1);
                    }
                    if (next <= ActiveEndDate)
                    {
                        nextInstance = new ScheduleInstance(next, next.Add(Duration), this);
                        return true;
                    }
                    else
                    {
                        nextInstance = null;
                        return false;
                    }
                case ScheduleModes.MonthlySpecificDay:
                    starter = this.ActiveStartDate.Add(this.StartTime);
                    // Align the first instance to DayOfMonth. A start date already past that day
                    // looks to a later month, and one before it stays in the same month with an
                    // offset of 0.
                    if (starter.Day > this.DayOfMonth)
                    {
                        this.GetNextMonth(ref starter, this.Interval, this.DayOfMonth);
                    }
                    else if (starter.Day < this.DayOfMonth)
                    {
                        this.GetNextMonth(ref starter, 0, this.DayOfMonth);
                    }
                    if (starter > ActiveEndDate)
                    {
                        nextInstance = null;
                        return false;
                    }
                    if (start < starter)
                    {
                        nextInstance = new ScheduleInstance(starter, starter.Add(Duration), this);
                        return true;
                    }
                    // Begin from day 1 of start's month with the schedule time. GetNextMonth then
                    // places it on DayOfMonth with offset 0, or with offset 1 if that result is
                    // not after start.
                    next = new DateTime(start.Year, start.Month, 1, StartTime.Hours, StartTime.Minutes, StartTime.Seconds, StartTime.Milliseconds);
                    this.GetNextMonth(ref next, 0, this.DayOfMonth);
                    if (next <= start)
                    {
                        this.GetNextMonth(ref next, 1, this.DayOfMonth);
                    }

                    // Spacing is counted in calendar-month boundaries, so the day within the month
                    // plays no part in the Interval test.
                    while (((GetMonthDifference(starter, next)) % Interval) != 0 && next <= ActiveEndDate)
                    {
                        this.GetNextMonth(ref next, 1, this.DayOfMonth);
                    }

                    if (next <= ActiveEndDate)
                    {
                        nextInstance = new ScheduleInstance(next, next.Add(Duration), this);
                        return true;
                    }
                    else
                    {
                        nextInstance = null;
                        return false;
                    }
                case ScheduleModes.MonthlyDynamicDay:
                    // Here DayOfMonth is the occurrence number, where 5 effectively means the last
                    // one. The weekday comes from Days.GetFirstDaySet, and no other selected day
                    // is used.
                    starter = this.ActiveStartDate;
                    starter = GetNDayOfWeekInMonth(starter.Year, starter.Month, GetSystemDayFromDay(this.Days.GetFirstDaySet()), this.DayOfMonth);
                    starter = starter.Add(this.StartTime);
                    // The Nth weekday of the start month may fall before the active start. In that
                    // case the first instance is the Nth weekday of the following month.
                    if (starter < ActiveStartDate.Add(StartTime))
                    {
                        this.GetNextMonth(ref starter, 1, 1);
                        starter = GetNDayOfWeekInMonth(starter.Year, starter.Month, GetSystemDayFromDay(this.Days.GetFirstDaySet()), this.DayOfMonth).Add(this.StartTime);
                    }
                    if (starter > ActiveEndDate)
                    {
                        nextInstance = null;
                        return false;
                    }
                    if (start < starter)
                    {
                        nextInstance = new ScheduleInstance(starter, starter.Add(Duration), this);
                        return true;
                    }
                    else
                    {
                        // Day 1 only fixes the month. The date is then replaced by the Nth weekday
                        // of that month plus the start time.
                        next = new DateTime(start.Year, start.Month, 1, StartTime.Hours, StartTime.Minutes, StartTime.Seconds, StartTime.Milliseconds);
                        next = GetNDayOfWeekInMonth(next.Year, next.Month, GetSystemDayFromDay(this.Days.GetFirstDaySet()), this.DayOfMonth).Add(this.StartTime);
                        if (next <= start)
                        {
                            this.GetNextMonth(ref next, 1, 1);
                            next = GetNDayOfWeekInMonth(next.Year, next.Month, GetSystemDayFromDay(this.Days.GetFirstDaySet()), this.DayOfMonth).Add(this.StartTime);
                        }

                        while (((GetMonthDifference(starter, next)) % Interval) != 0 && next <= ActiveEndDate)
                        {
                            this.GetNextMonth(ref next, 1, 1);
                            next = GetNDayOfWeekInMonth(next.Year, next.Month, GetSystemDayFromDay(this.Days.GetFirstDaySet()), this.DayOfMonth).Add(this.StartTime);
                        }
                        if (next <= ActiveEndDate)
                        {
                            nextInstance = new ScheduleInstance(next, next.Add(Duration), this);
                            return true;
                        }
                        else
                        {
                            nextInstance = null;
                            return false;
                        }
                    }
                default:
                    // Mode values outside the enumeration, such as a byte read from stored data,
                    // throw.
                    throw new Exception();
            }
        }

        /// <summary>
        /// Clones this Schedule into a new object.
        /// </summary>
        /// <returns>The new object.</returns>
        public object Clone()
        {
            // Copies through a serialization round trip, so the clone has its own weekday
            // collection but keeps the same ID.
            byte[] dat = this.ToBytes();
            Schedule x = FromBytes(dat);
            return x;
        }
    }
}
