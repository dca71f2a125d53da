using System;

namespace BRIRONO.CS_Utility_Lib.Scheduling
{
	/// <summary>
	/// This class will provide a friendlier way of dealing with the "Weekday"
	/// Section of an AD Schedule
    /// This site has an explanation of the encoding: http://support.microsoft.com/kb/231291
	/// </summary>
	public class WeekdayCollection
	{
		/// <summary>
		/// Holds one bit per day, bit n for Days value n. Only the low 8 bits are exposed through
		/// Value.
		/// </summary>
		private int val;
        /// <summary>
        /// Gets/sets a specific day
        /// </summary>
        /// <param name="day">Day of the week</param>
        /// <returns>bool</returns>
        public bool this[DayOfWeek day]
        {
            get
            {
                // Converts to Days first so that both indexers read and write the same bit.
                return this[Schedule.GetDayFromSystemDay(day)];
            }
            set { this[Schedule.GetDayFromSystemDay(day)] = value; }
        }
		/// <summary>
		/// Gets/sets a specific day
		/// </summary>
		/// <param name="day">Day of the week</param>
		/// <returns>bool</returns>
		public bool this[Days day]
		{
			get
			{
				//we need to get the corersponding day bit and test it on or off.
				int d=(int)Math.Pow(2,(int)day);
				// d is 2 to the power of the day, so day 3 gives 8 (binary 1000). The result is
				// true only when that bit is set.
				return ((val&d)==d);
			}
			set
			{
				//we need to get the corersponding day bit and test it on or off.
				//try to use the or command on the valkue.
				int d=(int)Math.Pow(2,(int)day);
				// True sets the bit with OR. False clears it with XOR only after checking it is
				// set, because XOR on a clear bit would turn it on.
				if(value==true)
					val|=d;
				else//only do work if the value is actually set.
					if((val&d)==d)
						val^=d;
			}
		}
		/// <summary>
		/// Gets/Sets the value
		/// </summary>
		public byte Value
		{
			// The cast keeps only the low 8 bits of val.
			get{ return (byte)val;}
			set{ val=value;}
		}
		/// <summary>
		/// Disable the constructor
		/// </summary>
		private WeekdayCollection()
		{
			this.val=0;
		}
		/// <summary>
		/// Sets the value of the class. (Internal, may not be apporpriate)
		/// </summary>
		/// <param name="value">Value to set</param>
		internal WeekdayCollection(byte value)
		{
			this.val=value;
		}
		/// <summary>
		/// Gets the first day set.
        /// This will throw an exception if no days are set
		/// </summary>
		/// <returns>Days</returns>
        public Days GetFirstDaySet()
        {
            // Tests Days 0 through 6 in order and returns the lowest one set. A Value of 0 throws,
            // so callers should check Value first.
            for (int i = 0; i < 7; i++)
            {
                Days d = (Days)i;
                if (this[d]==true)
                    return d;
            }
            throw new Exception("No days set.");
        }
		/// <summary>
		/// Returns the next day in the order specified.
		/// </summary>
		/// <param name="currDay">Current Day</param>
		/// <returns>Day's next day.</returns>
		internal static Days GetNextDay(Days currDay)
		{
			// Moves forward one day and goes from 6 back to 0, so 2 gives 3 and 6 gives 0. This
			// uses the same 0 to 6 range as GetFirstDaySet.
			int d=(int)currDay+1;
			//wrap around after the last day (6).
			if(d>6)
				d=0;
			return (Days)d;
		}
	}
}
