/*
 * Minimal race entry built on BaseEntity: jump text, two times, track and RN.
 */
using System;

namespace HorseRacing.BusinessEntities
{
    public class ShortRaceInfo : BaseEntity
    {
        public string Jump { get; set; }
        public DateTime Time { get; set; }
        public DateTime RealTime { get; set; }
        public string Track { get; set; }
        public int RN { get; set; }
    }
}
