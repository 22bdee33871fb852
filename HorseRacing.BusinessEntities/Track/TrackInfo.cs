/*
 * Describes a race track by name, alternate name, code, state, type, direction, an AvBaseCode and
 * a video field, with identity from BaseEntity.
 */
using System;

namespace HorseRacing.BusinessEntities.Track
{
    public class TrackInfo : BaseEntity
    {
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string Code { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public string Direction { get; set; }
        public string AvBaseCode { get; set; }
        public string Video { get; set; }
    }
}
