/*
 * Record pairing a date, track and race number with an integer AvBase value.
 */
using System;

namespace HorseRacing.BusinessEntities.AvBase
{
    public class AvBaseInfo
    {
        public DateTime Date { get; set; }

        public string Track { get; set; }

        public int RaceNumber { get; set; }

        public int AvBase { get; set; }
    }
}
