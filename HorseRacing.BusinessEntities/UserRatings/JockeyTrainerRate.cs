/*
 * Performance summary for one named entry: bets, wins, outs, rate, return, SR, profit and POT
 * figures.
 */
namespace HorseRacing.BusinessEntities.UserRatings
{
    public class JockeyTrainerRate
    {
        public string Name { get; set; }
        public double Rate { get; set; }
        public int Bets { get; set; }
        public int Wins { get; set; }
        public double Return { get; set; }
        public int Outs { get; set; }
        public double SR { get; set; }
        public double Profit { get; set; }
        public double POT { get; set; }
    }
}
