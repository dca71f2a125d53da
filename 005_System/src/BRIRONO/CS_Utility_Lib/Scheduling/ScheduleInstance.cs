using System;
using System.Runtime.Serialization;

namespace BRIRONO.CS_Utility_Lib.Scheduling
{
    /// <summary>
    /// This class describes a single instance of a recurring event.
    /// </summary>
    [Serializable]
    public sealed class ScheduleInstance : ISerializable
    {
        /// <summary>
        /// The start date for this instance of the event.
        /// </summary>
        internal DateTime _Start;
        /// <summary>
        /// The end date for this instance of the event.
        /// </summary>
        internal DateTime _End;
        /// <summary>
        /// The schedule to which this instance belongs.
        /// </summary>
        internal Schedule _Series;

        /// <summary>
        /// The start date for this instance of the event.
        /// </summary>
        public DateTime Start { get { return _Start; } }
        /// <summary>
        /// The end date for this instance of the event.
        /// </summary>
        public DateTime End { get { return _End; } }
        /// <summary>
        /// The schedule to which this instance belongs.
        /// </summary>
        public Schedule Series { get { return _Series; } }

        /// <summary>
        /// Initializes a new instance of the ScheduleInstance class.
        /// </summary>
        internal ScheduleInstance()
        {
            _Start = DateTime.MinValue;
            _End = DateTime.MinValue;
            _Series = null;
        }

        /// <summary>
        /// Initializes a new instance of the ScheduleInstance class.
        /// </summary>
        /// <param name="startDate">The start date for this instance of the event.</param>
        /// <param name="endDate">The end date for this instance of the event.</param>
        /// <param name="sched">The schedule to which this instance belongs.</param>
        internal ScheduleInstance(DateTime startDate, DateTime endDate, Schedule sched)
        {
            // Schedule always passes the start plus Duration as the end.
            _Start = startDate;
            _End = endDate;
            _Series = sched;
        }

        /// <summary>
        /// Checks if a given DateTime is part of this instance of the event.
        /// </summary>
        /// <param name="dt">The DateTime.</param>
        /// <returns>True if the DateTime falls between the start and end dates, and false otherwise.</returns>
        public bool CheckDateTime(DateTime dt)
        {
            // The range is half-open, [Start, End). The end moment is outside it, so an instance
            // ending when the next begins does not overlap it.
            if (dt < Start) { return false; }
            if (dt >= End) { return false; }
            return true;
        }

        /// <summary>
        /// Populates a SerializationInfo object with the data needed to serialize this object.
        /// </summary>
        /// <param name="info">The SerializationInfo which is to be populated.</param>
        /// <param name="context">The streaming context for this serialization operation.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_Start", this._Start);
            info.AddValue("_End", this._End);
            // The owning schedule is serialized along with the instance through Schedule's own
            // GetObjectData.
            info.AddValue("_Series", this._Series);
        }

        /// <summary>
        /// The formatter calls this constructor under the ISerializable pattern, so it can stay
        /// private.
        /// </summary>
        private ScheduleInstance(SerializationInfo info, StreamingContext context)
        {
            _Start = info.GetDateTime("_Start");
            _End = info.GetDateTime("_End");
            // A stored series that is not a Schedule gives null rather than an exception.
            _Series = info.GetValue("_Series", typeof(Schedule)) as Schedule;
        }
    }
}
