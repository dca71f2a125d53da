/*
 * Wraps a Windows time zone record so callers can read the active zone, set it, list the zones
 * stored under the registry's Time Zones key, and sort them. The CurrentTimeZone getter builds a
 * TimeZone from GetTimeZoneInformation, and its display name is the standard name. GetTimeZones
 * builds one TimeZone per registry subkey and takes the display text from the registry. The setter
 * writes a zone's record through SetTimeZoneInformation after enabling the system-time privilege
 * on the process token, then broadcasts a settings change. Ordering depends only on the display
 * name.
 */
namespace CS_Utility_Lib.TimeZones
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;

    using Microsoft.Win32;

    using CS_Utility_Lib.Win32;

    /// <summary>
    /// Acts both as the element type and as its own comparer, so ArrayList.Sort can order instances
    /// without a separate comparer object.
    /// </summary>
    public class TimeZone : IComparer, IComparable
    {
        /// <summary>
        /// Native record holding the biases, names and transition dates; the setter passes it by
        /// ref to SetTimeZoneInformation.
        /// </summary>
        private WinAPI.TimeZoneInformation _tzi;
        /// <summary>
        /// Text used by ToString and by ordering, and not part of the native record.
        /// </summary>
        private string _displayName;

        public static TimeZone CurrentTimeZone
        {
            get
            {
                WinAPI.TimeZoneInformation tzi = new WinAPI.TimeZoneInformation();
                int retVal = WinAPI.GetTimeZoneInformation(out tzi);
                // GetTimeZoneInformation reports success as 0, 1 or 2 (unknown, standard or
                // daylight); any other value, including -1 from a failed call, raises an
                // exception.
                if (retVal > 2 || retVal < 0)
                {
                    throw (new Win32Exception());
                }
                return new TimeZone(tzi);
            }
            set
            {
                const uint WM_SETTINGCHANGE = 0x001A;

                WinAPI.TOKEN_PRIVILEGES tp;

                // The token is opened on this process so the privilege change affects only this
                // process.
                IntPtr htok = Process.GetCurrentProcess().Handle;
                IntPtr token = IntPtr.Zero;

                if (!WinAPI.OpenProcessToken(htok, (WinAPI.TOKEN_QUERY | WinAPI.TOKEN_ADJUST_PRIVILEGES), ref token))
                {
                    throw new Win32Exception();
                }

                // One privilege entry is enabled; its LUID is filled in by the lookup below.
                tp.PrivilegeCount = 1;
                tp.Luid = 0;
                tp.Attributes = WinAPI.SE_PRIVILEGE_ENABLED;

                if (!WinAPI.LookupPrivilegeValue(null, WinAPI.SE_SYSTEMTIME_NAME, ref tp.Luid))
                {
                    throw new Win32Exception();
                }

                // Setting the system time zone requires the system-time privilege to be enabled on
                // the token first.
                if (!WinAPI.AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero))
                {
                    throw new Win32Exception();
                }

                // The zone's own record is passed by ref, so the system receives exactly the
                // fields this instance holds.
                if (!WinAPI.SetTimeZoneInformation(ref value._tzi))
                {
                    throw new Win32Exception();
                }

                IntPtr lParam = IntPtr.Zero;
                IntPtr wParam = IntPtr.Zero;

                IntPtr result;
                // Sends WM_SETTINGCHANGE to all top-level windows so running programs can pick up
                // the new zone. Each window gets up to 5000 ms to answer, and the result is not
                // checked.
                User32.SendMessageTimeout(User32.HWND_BROADCAST, WM_SETTINGCHANGE, wParam, lParam, 0, 5000, out result);

                // Sets the same privilege entry with no attributes to turn it off again; the
                // return value is ignored.
                tp.Attributes = 0;
                WinAPI.AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public bool IsCurrentTimeZone
        {
            get
            {
                // Queries the system on every read, so the answer reflects any change made since
                // this instance was built.
                WinAPI.TimeZoneInformation currentTzi = TimeZone.CurrentTimeZone._tzi;

                // Compares biases, both names and every SYSTEMTIME field of both transition dates;
                // the first difference returns false. The display name is not compared, so a
                // registry entry can match the zone returned by CurrentTimeZone.
                if (currentTzi.Bias != this._tzi.Bias)
                {
                    return false;
                }
                if (currentTzi.DaylightBias != this._tzi.DaylightBias)
                {
                    return false;
                }
                if (currentTzi.DaylightName != this._tzi.DaylightName)
                {
                    return false;
                }
                if (currentTzi.StandardBias != this._tzi.StandardBias)
                {
                    return false;
                }
                if (currentTzi.StandardName != this._tzi.StandardName)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Day != this._tzi.DaylightDate.Day)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.DayOfWeek != this._tzi.DaylightDate.DayOfWeek)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Hour != this._tzi.DaylightDate.Hour)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Milliseconds != this._tzi.DaylightDate.Milliseconds)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Minute != this._tzi.DaylightDate.Minute)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Month != this._tzi.DaylightDate.Month)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Second != this._tzi.DaylightDate.Second)
                {
                    return false;
                }
                if (currentTzi.DaylightDate.Year != this._tzi.DaylightDate.Year)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Day != this._tzi.StandardDate.Day)
                {
                    return false;
                }
                if (currentTzi.StandardDate.DayOfWeek != this._tzi.StandardDate.DayOfWeek)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Hour != this._tzi.StandardDate.Hour)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Milliseconds != this._tzi.StandardDate.Milliseconds)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Minute != this._tzi.StandardDate.Minute)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Month != this._tzi.StandardDate.Month)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Second != this._tzi.StandardDate.Second)
                {
                    return false;
                }
                if (currentTzi.StandardDate.Year != this._tzi.StandardDate.Year)
                {
                    return false;
                }
                return true;
            }
        }
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
        }

        public string DaylightName
        {
            get
            {
                return this._tzi.DaylightName;
            }
        }

        public string StandardName
        {
            get
            {
                return this._tzi.StandardName;
            }
        }

        internal TimeZone(WinAPI.TimeZoneInformation tzi )
        {
            this._tzi = tzi;
            // Used when the record comes straight from the system, which supplies no display text,
            // so the standard name stands in as the display text.
            this._displayName = tzi.StandardName;
        }
        internal TimeZone(WinAPI.TimeZoneInformation tzi, string displayName)
        {
            this._tzi = tzi;
            this._displayName = displayName;
        }

        internal WinAPI.TimeZoneInformation ToTimeZoneInformation()
        {
            return this._tzi;
        }

        public static TimeZone[] GetTimeZones()
        {
            // Each subkey of this key describes one zone, with its names in the Std and Dlt values
            // and its biases and dates packed in the binary TZI value.
            const string KEYNAME = @"Software\Microsoft\Windows NT\CurrentVersion\Time Zones";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(KEYNAME);
            ArrayList timeZones = new ArrayList(key.SubKeyCount);
            foreach (string name in key.GetSubKeyNames())
            {

                RegistryKey subKey = key.OpenSubKey(name);
                WinAPI.TimeZoneInformation tzi = new WinAPI.TimeZoneInformation();
                tzi.StandardName = subKey.GetValue("Std").ToString();
                tzi.DaylightName = subKey.GetValue("Dlt").ToString();
                byte[] rawTzi = (byte[])subKey.GetValue("TZI");
                // Utils.ByteArrayToStruct unpacks the TZI bytes into the registry layout. The
                // fields are then copied one by one into the record used by the native calls.
                WinAPI._REG_TZI_FORMAT _REGtzi = (WinAPI._REG_TZI_FORMAT)Utils.ByteArrayToStruct(rawTzi, typeof(WinAPI._REG_TZI_FORMAT));
                tzi.Bias = _REGtzi.Bias;
                tzi.DaylightBias = _REGtzi.DaylightBias;
                tzi.DaylightDate = _REGtzi.DaylightDate;
                tzi.StandardBias = _REGtzi.StandardBias;
                tzi.StandardDate = _REGtzi.StandardDate;

                // GetValue falls back to the subkey name when a subkey has no Display value.
                timeZones.Add(new TimeZone(tzi, subKey.GetValue("Display", name).ToString()));
            }
            // Calls CompareTo on each element, so the array comes back ordered by display name.
            timeZones.Sort();
            return (TimeZone[])timeZones.ToArray(typeof(TimeZone));
        }

        public override string ToString()
        {
            return this._displayName;
        }



        #region IComparer Members

        public int Compare(object x, object y)
        {
            // Casts both arguments to TimeZone and orders them with string.Compare, which is
            // culture-sensitive. For example, the names "A" and "B" give a negative result.
            return string.Compare(((TimeZone)x).DisplayName, ((TimeZone)y).DisplayName);
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Passes this instance as the left operand, so a negative result means this instance
            // sorts before obj.
            return this.Compare(this, obj);
        }
        #endregion
    }
}
