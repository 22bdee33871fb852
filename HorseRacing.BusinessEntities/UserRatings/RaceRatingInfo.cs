/*
 * Holds ARS and ARAPI figures for one track, weekday and race class.
 */
using System;

namespace HorseRacing.BusinessEntities.UserRatings
{
    public class RaceRatingInfo
    {
        public string Track { get; set; }
        public string DayOfWeek { get; set; }
        public string Class { get; set; }
        public double ARS { get; set; }
        public double ARAPI { get; set; }
    }
}
