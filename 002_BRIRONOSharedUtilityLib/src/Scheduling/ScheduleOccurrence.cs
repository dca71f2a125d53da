namespace BRIRONO.Shared.UtilityLib.Scheduling
{
    using System;
    using System.Runtime.Serialization;

    using Crc = BRIRONO.Shared.UtilityLib.Cryptography.Crc32;

    /// <summary>
    /// Equality and hashing use only Start, End and the Series Id, so two occurrences built from
    /// distinct Schedule objects that share an Id compare equal.
    /// </summary>
    [Serializable]
    public sealed class ScheduleOccurrence : ISerializable
    {
        #region Properties

        /// <summary>
        /// Gets the start <see cref="System.DateTime"/> of this series
        /// occurrence.
        /// </summary>
        public DateTime Start
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the end <see cref="System.DateTime"/> of this series
        /// occurrence.
        /// </summary>
        public DateTime End
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the <see cref="Schedule"/> object for this
        /// <see cref="ScheduleOccurrence"/>.
        /// </summary>
        public Schedule Series
        {
            get;
            internal set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleOccurrence"/> class.
        /// </summary>
        internal ScheduleOccurrence()
        {
            // With both bounds at MinValue the span is empty, so CheckDateTime returns false for
            // every moment until the bounds are set.
            this.Start = DateTime.MinValue;
            this.End = DateTime.MinValue;
            this.Series = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleOccurrence"/> class.
        /// </summary>
        internal ScheduleOccurrence(DateTime startDate, DateTime endDate, Schedule sched)
        {
            this.Start = startDate;
            this.End = endDate;
            this.Series = sched;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether or not the specified DateTime is contained between
        /// the start and end times (inclusive of start, not inclusive of end) of
        /// this <see cref="ScheduleOccurrence"/> object.
        /// </summary>
        /// <param name="dt">The <see cref="DateTime"/> value to test.</param>
        /// <returns><c>true</c> if <paramref name="dt"/> falls within the schedule duration;
        /// <c>false</c> otherwise.</returns>
        public bool CheckDateTime(DateTime dt)
        {
            // The span is half-open: a moment equal to End belongs to the next adjacent
            // occurrence, not this one. If End is not after Start, nothing matches.
            if (dt < this.Start)
            {
                return false;
            }
            if (dt >= this.End)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region ISerializable Implementation


        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only ticks are stored, so the DateTimeKind is lost; the constructor below restores
            // both values as Unspecified.
            info.AddValue("Start", this.Start.Ticks);
            info.AddValue("End", this.End.Ticks);
            info.AddValue("Series", this.Series);
        }

        private ScheduleOccurrence(SerializationInfo info, StreamingContext context)
        {
            this.Start = new DateTime(info.GetInt64("Start"), DateTimeKind.Unspecified);
            this.End = new DateTime(info.GetInt64("End"), DateTimeKind.Unspecified);
            this.Series = info.GetValue("Series", typeof(Schedule)) as Schedule;
        }

        #endregion

        #region Equality

        public override bool Equals(object obj)
        {
            return this == (obj as ScheduleOccurrence);
        }

        public bool Equals(ScheduleOccurrence so)
        {
            return this == so;
        }

        public override int GetHashCode()
        {
            // Layout: Start ticks in bytes 0-7, End ticks in bytes 8-15, and, when Series is
            // present, its Id bytes in 16-31.
            byte[] data = new byte[this.Series == null ? 16 : 32];
            Int32 result;

            BitConverter.GetBytes(this.Start.Ticks).CopyTo(data, 0);
            BitConverter.GetBytes(this.End.Ticks).CopyTo(data, 8);

            if (this.Series != null)
            {
                this.Series.Id.ToByteArray().CopyTo(data, 16);
            }

            result = Crc.Compute(data);

            return result;
        }

        public static bool operator ==(ScheduleOccurrence so1, ScheduleOccurrence so2)
        {
            if (object.ReferenceEquals(so1, so2))
            {
                return true;
            }

            if ((object)so1 == null || (object)so2 == null)
            {
                return false;
            }

            // DateTime comparison looks at ticks alone, which matches the hash, since that also
            // uses ticks.
            if (so1.Start != so2.Start)
            {
                return false;
            }

            if (so1.End != so2.End)
            {
                return false;
            }

            // Covers both Series being null as well as both pointing to the same instance.
            if (object.ReferenceEquals(so1.Series, so2.Series))
            {
                return true;
            }

            if (so1.Series == null || so2.Series == null)
            {
                return false;
            }

            if (so1.Series.Id != so2.Series.Id)
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(ScheduleOccurrence so1, ScheduleOccurrence so2)
        {
            return !(so1 == so2);
        }

        #endregion
    }
}
