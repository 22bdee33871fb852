using System;
using System.Collections.Generic;
using System.Globalization;

namespace HorseRacing.Common.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// The time zone of each track state.
        /// </summary>
        private static readonly Dictionary<string, string> StateZones = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "NSW", "Australia/Sydney" },
            { "ACT", "Australia/Sydney" },
            { "VIC", "Australia/Melbourne" },
            { "QLD", "Australia/Brisbane" },
            { "SA", "Australia/Adelaide" },
            { "WA", "Australia/Perth" },
            { "TAS", "Australia/Hobart" },
            { "NT", "Australia/Darwin" },
            { "NZ", "Pacific/Auckland" },
            { "HK", "Asia/Hong_Kong" },
            { "Singapore", "Asia/Singapore" }
        };

        /// <summary>
        /// Reads a race's date and time such as "2026-12-05 13:45", or a time alone such as "1:45 PM".
        /// </summary>
        public static bool TryParseString(string value, out DateTime dateTime)
        {
            return DateTime.TryParse(value?.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
        }

        /// <summary>
        /// The jump time, given in the track's state on the meeting's day, shown as "HH:mm" in this
        /// machine's zone. An unknown state or an unparsed time leaves the time as given.
        /// </summary>
        public static string ConvertToLocal(DateTime raceTime, DateTime meetingDate, string state)
        {
            var time = meetingDate.Date + raceTime.TimeOfDay;
            try
            {
                if (raceTime != DateTime.MinValue && state != null && StateZones.TryGetValue(state.Trim(), out var zoneId))
                {
                    var zone = TimeZoneInfo.FindSystemTimeZoneById(zoneId);
                    time = TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), zone, TimeZoneInfo.Local);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return time.ToString("HH:mm");
        }
    }
}
