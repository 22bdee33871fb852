/*
 * One horse's placement on a speed map: grid row and column, BP, average SD, tab number, map type
 * and a selection flag.
 */
namespace HorseRacing.BusinessEntities.SpeedMap
{
    public class SpeedMapHorseInfo
    {
        public string Name { get; set; }
        public int BP { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public float AverageSD { get; set; }
        public int TabNumber { get; set; }
        public SpeedMapType SpeedMapType { get; set; }

        public bool Selected { get; set; }
    }
}
