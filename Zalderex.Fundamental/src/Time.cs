namespace Zalderex.Fundamental
{
    /// <summary>
    /// Implements date and time.
    /// </summary>
    public class Time
    {
        #region UnderlyingDatetime
        /// <summary>
        /// Implements underlying date and time.
        /// </summary>
        private System.DateTime m_underlyingDatetime;
        #endregion

        #region Time
        /// <summary>
        /// Constructs time with specified ticks past 0001/1/1 00:00:00.
        /// </summary>
        /// <param name="timeTicks">Ticks of 100 nanoseconds past 0001/1/1 00:00:00.</param>
        /// <exception cref="ArgumentOutOfRangeException">Ticks value exceeds limit.</exception>
        public Time(long timeTicks)
        {
            // 10,000,000 ticks is one second past midnight of 0001/1/1. The kind is left
            // Unspecified.
            m_underlyingDatetime = new System.DateTime(timeTicks);
        }

        /// <summary>
        /// Constructs time with specified ticks past 0001/1/1 00:00:00 and time type.
        /// </summary>
        /// <param name="timeTicks">Ticks of 100 nanoseconds past 0001/1/1 00:00:00.</param>
        /// <param name="timeType">Whether specified ticks denote UTC or local time.</param>
        /// <exception cref="ArgumentException">Value of time type is invalid.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Ticks value exceeds limit.</exception>
        public Time(long timeTicks, System.DateTimeKind timeType)
        {
            // One millisecond is 10,000 ticks.
            m_underlyingDatetime = new System.DateTime(timeTicks, timeType);
        }

        /// <summary>
        /// Constructs time with specified years, months, and days.
        /// </summary>
        /// <param name="timeYears">Specified years.</param>
        /// <param name="timeMonths">Specified months.</param>
        /// <param name="timeDays">Specified days.</param>
        /// <exception cref="ArgumentOutOfRangeException">One of specified values is outside acceptable limit.</exception>
        public Time(int timeYears, int timeMonths, int timeDays)
        {
            // Invalid dates such as February 30 throw, and the time of day is midnight with
            // Unspecified kind.
            m_underlyingDatetime = new System.DateTime(timeYears, timeMonths, timeDays);
        }

        /// <summary>
        /// Constructs time with specified years, months, days, hours, minutes, and seconds.
        /// </summary>
        /// <param name="timeYears">Specified years.</param>
        /// <param name="timeMonths">Specified months.</param>
        /// <param name="timeDays">Specified days.</param>
        /// <param name="timeHours">Specified hours.</param>
        /// <param name="timeMinutes">Specified minutes.</param>
        /// <param name="timeSeconds">Specified seconds.</param>
        /// <exception cref="ArgumentOutOfRangeException">One of specified values is outside acceptable limit.</exception>
        public Time(int timeYears, int timeMonths, int timeDays, int timeHours, int timeMinutes, int timeSeconds)
        {
            // Hours must be 0 to 23 and minutes and seconds 0 to 59; a leap second of 60 is
            // rejected.
            m_underlyingDatetime = new System.DateTime(timeYears, timeMonths, timeDays, timeHours, timeMinutes, timeSeconds);
        }

        /// <summary>
        /// Constructs time with specified years, months, days, hours, minutes, seconds, and time type.
        /// </summary>
        /// <param name="timeYears">Specified years.</param>
        /// <param name="timeMonths">Specified months.</param>
        /// <param name="timeDays">Specified days.</param>
        /// <param name="timeHours">Specified hours.</param>
        /// <param name="timeMinutes">Specified minutes.</param>
        /// <param name="timeSeconds">Specified seconds.</param>
        /// <param name="timeType">Whether specified values denote UTC or local time.</param>
        /// <exception cref="ArgumentOutOfRangeException">One of specified values is outside acceptable limit.</exception>
        /// <exception cref="ArgumentException">Time type specifier is invalid.</exception>
        public Time(int timeYears, int timeMonths, int timeDays, int timeHours, int timeMinutes, int timeSeconds, System.DateTimeKind timeType)
        {
            m_underlyingDatetime = new System.DateTime(timeYears, timeMonths, timeDays, timeHours, timeMinutes, timeSeconds, timeType);
        }

        /// <summary>
        /// Constructs time with specified years, months, days, hours, minutes, seconds, and milliseconds.
        /// </summary>
        /// <param name="timeYears">Specified years.</param>
        /// <param name="timeMonths">Specified months.</param>
        /// <param name="timeDays">Specified days.</param>
        /// <param name="timeHours">Specified hours.</param>
        /// <param name="timeMinutes">Specified minutes.</param>
        /// <param name="timeSeconds">Specified seconds.</param>
        /// <param name="timeMilliseconds">Specified milliseconds.</param>
        /// <exception cref="ArgumentOutOfRangeException">One of specified values is outside acceptable limit.</exception>
        public Time(int timeYears, int timeMonths, int timeDays, int timeHours, int timeMinutes, int timeSeconds, int timeMilliseconds)
        {
            // Milliseconds must be 0 to 999.
            m_underlyingDatetime = new System.DateTime(timeYears, timeMonths, timeDays, timeHours, timeMinutes, timeSeconds, timeMilliseconds);
        }

        /// <summary>
        /// Constructs time with specified years, months, days, hours, minutes, seconds, milliseconds, and time type.
        /// </summary>
        /// <param name="timeYears">Specified years.</param>
        /// <param name="timeMonths">Specified months.</param>
        /// <param name="timeDays">Specified days.</param>
        /// <param name="timeHours">Specified hours.</param>
        /// <param name="timeMinutes">Specified minutes.</param>
        /// <param name="timeSeconds">Specified seconds.</param>
        /// <param name="timeMilliseconds">Specified milliseconds.</param>
        /// <param name="timeType">Whether specified values denote UTC or local time.</param>
        /// <exception cref="ArgumentOutOfRangeException">One of specified values is outside acceptable limit.</exception>
        /// <exception cref="ArgumentException">Time type specifier is invalid.</exception>
        public Time(int timeYears, int timeMonths, int timeDays, int timeHours, int timeMinutes, int timeSeconds, int timeMilliseconds, System.DateTimeKind timeType)
        {
            m_underlyingDatetime = new System.DateTime(timeYears, timeMonths, timeDays, timeHours, timeMinutes, timeSeconds, timeMilliseconds, timeType);
        }

        /// <summary>
        /// Constructs time with specified date and time.
        /// </summary>
        /// <param name="underlyingDatetime">Specified date and time.</param>
        private Time(System.DateTime underlyingDatetime)
        {
            // Stores the value as given, kind included; used by the conversions, Now and
            // FromDateTime.
            m_underlyingDatetime = underlyingDatetime;
        }
        #endregion

        #region Type
        /// <summary>
        /// Gets type of time - i.e. whether it specifies UTC time or local time.
        /// </summary>
        public System.DateTimeKind Type
        {
            get
            {
                // Unspecified is possible for every constructor without a kind argument.
                return m_underlyingDatetime.Kind;
            }
        }
        #endregion

        #region Ticks
        /// <summary>
        /// Gets time as number of ticks where each tick equals 100 nanoseconds since 0001/1/1 00:00:00.
        /// </summary>
        public long Ticks
        {
            get
            {
                return m_underlyingDatetime.Ticks;
            }
        }
        #endregion

        #region Years
        /// <summary>
        /// Gets years component of time.
        /// </summary>
        public int Years
        {
            get { return m_underlyingDatetime.Year; }
        }
        #endregion

        #region Months
        /// <summary>
        /// Gets months component of time.
        /// </summary>
        public int Months
        {
            get
            {
                return m_underlyingDatetime.Month;
            }
        }
        #endregion

        #region Days
        /// <summary>
        /// Gets days component of time.
        /// </summary>
        public int Days
        {
            get
            {
                return m_underlyingDatetime.Day;
            }
        }
        #endregion

        #region Hours
        /// <summary>
        /// Gets hours component of time.
        /// </summary>
        public int Hours
        {
            get
            {
                return m_underlyingDatetime.Hour;
            }
        }
        #endregion

        #region Minutes
        /// <summary>
        /// Gets minutes component of time.
        /// </summary>
        public int Minutes
        {
            get
            {
                return m_underlyingDatetime.Minute;
            }
        }
        #endregion

        #region Seconds
        /// <summary>
        /// Gets seconds component of time.
        /// </summary>
        public int Seconds
        {
            get
            {
                return m_underlyingDatetime.Second;
            }
        }
        #endregion

        #region Milliseconds
        /// <summary>
        /// Gets milliseconds component of time.
        /// </summary>
        public int Milliseconds
        {
            get
            {
                return m_underlyingDatetime.Millisecond;
            }
        }
        #endregion

        #region ToLocalTime
        /// <summary>
        /// Converts UTC time to time of day for local time zone.
        /// </summary>
        public Time ToLocalTime()
        {
            // An Unspecified value is treated as UTC here, while a Local value comes back
            // unchanged.
            return new Time(m_underlyingDatetime.ToLocalTime());
        }
        #endregion

        #region ToUniversalTime
        /// <summary>
        /// Converts local time to time of day for UTC time zone.
        /// </summary>
        public Time ToUniversalTime()
        {
            // An Unspecified value is treated as local here, while a Utc value comes back
            // unchanged; this differs from ToLocalTime's handling of Unspecified.
            return new Time(m_underlyingDatetime.ToUniversalTime());
        }
        #endregion

        #region Equals
        /// <summary>
        /// Determines whether specified time has same value as this time.
        /// </summary>
        /// <param name="thatTime">Time being compared with this time.</param>
        /// <returns>Whether or not times are equal in value.</returns>
        public bool Equals(Time thatTime)
        {
            // A null argument is unequal without touching its field.
            if (thatTime == null)
            {
                return false;
            }
            else return m_underlyingDatetime.Equals(thatTime.m_underlyingDatetime);
        }

        /// <summary>
        /// Determines whether specified object is time with same value as this time.
        /// </summary>
        /// <param name="thatObject">Object being compared with this object.</param>
        /// <returns>Whether or not object is time equal in value.</returns>
        public override bool Equals(object thatObject)
        {
            // Objects that are not Time, including a bare DateTime, compare unequal because the
            // cast yields null.
            return Equals(thatObject as Time);
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Returns a hash for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same value Equals compares, so equal times share a hash regardless of
            // kind.
            return m_underlyingDatetime.GetHashCode();
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts this time to string representation.
        /// </summary>
        public override string ToString()
        {
            // Formatting follows the current culture, so the text differs between machines and is
            // unfit for parsing back reliably.
            return m_underlyingDatetime.ToString();
        }
        #endregion

        #region Now
        /// <summary>
        /// Gets current local date and time.
        /// </summary>
        public static Time Now
        {
            get
            {
                // The result has Local kind.
                return new Time(System.DateTime.Now);
            }
        }
        #endregion

        #region ToDateTime
        public static System.DateTime ToDateTime(Time sourceTime)
        {
            // A null argument throws NullReferenceException; the DateTime is returned by value
            // with its kind.
            return sourceTime.m_underlyingDatetime;
        }

        public static Time FromDateTime(System.DateTime sourceDatetime)
        {
            // Keeps the DateTime's kind, so an Unspecified value stays Unspecified.
            return new Time(sourceDatetime);
        }
        #endregion
    }
}
