/*
 * Holds one jockey replacement record: track, race and tab number, horse, and the incoming and
 * outgoing jockey.
 */
namespace HorseRacing.BusinessEntities.Jockey
{
    public class JockeyChange
    {
        public string Track { get; set; }
        public int RaceNumber { get; set; }
        public int TabNumber { get; set; }
        public string Horse { get; set; }
        public string NewJockey { get; set; }
        public string OldJockey { get; set; }
    }
}
