/*
 * Average race time and sample count for one track, class and distance combination.
 */
namespace HorseRacing.BusinessEntities.UserRatings
{
    public class RaceAverageTimeInfo
    {
        public string Track { get; set; }
        public string Class { get; set; }
        public double Distance { get; set; }
        public double AverageTime { get; set; }
        public int Count { get; set; }
    }
}
