/*
 * One horse's rating row for a race: date, track, race number, strength, RT and ST, class,
 * distance, condition, age, rest and margin.
 */
using System;

namespace HorseRacing.BusinessEntities.UserRatings
{
    public class RaceRating
    {
        /// <summary>
        /// The date is kept as a long, not a DateTime.
        /// </summary>
        public long Date { get; set; }
        public String Track { get; set; }
        public int RaceNumber { get; set; }
        public double RaceStrength { get; set; }
        public double RT { get; set; }
        public double ST { get; set; }
        public String Class { get; set; }
        public String Horse { get; set; }
        public double Distance { get; set; }
        public String TrackCondition { get; set; }
        public String Age { get; set; }
        public String Rest { get; set; }
        public double Margin { get; set; }

    }
}
