/*
 * Per-horse TB figures and RTG for one race, with a derived MM value.
 */
using System;

namespace HorseRacing.BusinessEntities
{
    public class TBInfo
    {
        public string Track { get; set; }
        public int RaceNumber { get; set; }
        public int TabNumber { get; set; }
        public string Horse { get; set; }
        public double TB1W { get; set; }
        public double TB2W { get; set; }
        public double TB2P { get; set; }
        public int RTG { get; set; }
        /// <summary>
        /// Same rule as SBInfo.MM applied to TB1W and TB2W: 2 to 1.5 gives -25; 0 when either is 0.
        /// </summary>
        public double MM { get {return (TB1W != 0 && TB2W != 0) ?(Math.Round((TB2W - TB1W) / Math.Abs(TB1W) * 100, 1)):0; }  }
    }
}
