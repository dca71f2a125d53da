using BRIRONO.Shared.UtilityLib.ExtensionMethods;

using System;
using System.ComponentModel;

namespace BRIRONO.Shared.UtilityLib.Scheduling
{
    /// <summary>
    /// A series of weekday flags where each bit corresponds to a day of the week.
    /// </summary>
    public sealed class WeekdayCollection : INotifyPropertyChanging, INotifyPropertyChanged
    {
        int _val;

        internal WeekdayCollection(Byte value)
        {
            _val = value;
        }

        /// <summary>
        /// Gets or sets the weekday state for the specified System.DayOfWeek value.  This
        /// indexer property automatically translates the System.DayOfWeek 
        /// enumeration value to the correct WMI Weekdays enumeration value.
        /// </summary>
        /// <param name="day">The weekday to set.</param>
        public Boolean this[DayOfWeek day]
        {
            get
            {
                return this[Schedule.GetDayFromSystemDay(day)];
            }
            set
            {
                NotifyPropertyChanging();
                this[Schedule.GetDayFromSystemDay(day)] = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the weekday state for the specified WMI Weekdays enumeration
        /// value.
        /// </summary>
        /// <param name="day">The weekday to set.</param>
        public Boolean this[Days day]
        {
            get
            {
                // Each Days value n maps to bit 2^n, so day 3 tests mask 8. Math.Pow gives a
                // double, which is exact for 0 to 6 before the cast to int.
                int compare = (int)Math.Pow(2, (int)day);
                return (_val & compare) == compare;
            }
            set
            {
                NotifyPropertyChanging();
                int compare = (int)Math.Pow(2, (int)day);
                if (value)
                {
                    // It should be on
                    _val |= compare;
                }
                else if ((_val & compare) == compare)
                {
                    // It's already on, so turn it off
                    _val ^= compare;
                }
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the weekday collection value.
        /// </summary>
        public byte Value
        {
            get { return (byte)_val; }
            set
            {
                NotifyPropertyChanging();
                _val = (int)value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Returns the first weekday that is enabled.
        /// </summary>
        /// <exception cref="Exception">Thrown if no weekdays are enabled.</exception>
        public Days GetFirstDaySet()
        {
            // Days 0 to 6 are checked in order, so the lowest set bit wins. Bits above the seventh
            // are never looked at.
            for (int i = 0; i < 7; i++)
            {
                Days d = (Days)i;
                if (this[d]) return d;
            }
            throw new Exception("No days set.");
        }

        internal static Days GetNextDay(Days currDay)
        {
            int nextDay = (int)currDay + 1;
            // Wraps the last day back to 0, so 6 gives 0 and the week repeats.
            if (nextDay > 6)
                nextDay = 0;
            return (Days)nextDay;
        }

        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// An empty property name tells watchers that the whole object may have changed.
        /// </summary>
        void NotifyPropertyChanging(string propertyName = null)
            { PropertyChanging.Raise(this, new PropertyChangingEventArgs(propertyName ?? ""));  }   
        

        public event PropertyChangedEventHandler PropertyChanged;
        void NotifyPropertyChanged(string propertyName = null)
            { PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName ?? ""));  }   
    }
}
