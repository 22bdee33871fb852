/*
 * Per-horse SB figures for one race, plus a derived MM value.
 */
using System;

namespace HorseRacing.BusinessEntities
{
    public class SBInfo
    {
        public string Track { get; set; }
        public int RaceNumber { get; set; }
        public int TabNumber { get; set; }
        public string Horse { get; set; }
        public double SB1W { get; set; }
        public double SB2W { get; set; }
        public double SB2P { get; set; }
        public double TopW { get; set; }
        public double TopP { get; set; }
        /// <summary>
        /// Percent change from SB1W to SB2W to one decimal, e.g. 4 to 5 gives 25; 0 when either is
        /// 0, which also avoids dividing by zero.
        /// </summary>
        public double MM
        {
            get { return (SB1W != 0 && SB2W != 0) ? (Math.Round((SB2W - SB1W) / Math.Abs(SB1W) * 100, 1)) : 0; }
        }
    }
}
