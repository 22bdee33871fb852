/*
 * View modes for jockey and trainer ratings: None as the default, the two base modes, then a
 * trainer group and a jockey group with matching suffixes.
 */
namespace HorseRacing.BusinessEntities.UserRatings {
    public enum JockeyTrainerRateViewMode {
        None = 0,
        Jockey = 1,
        Trainer,

        /// <summary>
        /// Implicit values continue from Trainer, so Trainer2yo is 3 and Trainer23009999 is 22.
        /// </summary>
        Trainer2yo,
        Trainer3yo,
        Trainer4yo,
        Trainer1st,
        Trainer2nd,
        Trainer3rd,
        TrainerHt,
        Trainer4th,
        TrainerNht,
        TrainerColt,
        TrainerFilly,
        TrainerGelding,
        TrainerHorse,
        TrainerMare,
        Trainer01150,
        Trainer11511250,
        Trainer12511450,
        Trainer14511700,
        Trainer17012300,
        Trainer23009999,

        /// <summary>
        /// Jockey2yo is 23, and each jockey member equals its trainer counterpart plus twenty.
        /// </summary>
        Jockey2yo,
        Jockey3yo,
        Jockey4yo,
        Jockey1st,
        Jockey2nd,
        Jockey3rd,
        JockeyHt,
        Jockey4th,
        JockeyNht,
        JockeyColt,
        JockeyFilly,
        JockeyGelding,
        JockeyHorse,
        JockeyMare,
        Jockey01150,
        Jockey11511250,
        Jockey12511450,
        Jockey14511700,
        Jockey17012300,
        Jockey23009999
    }
}
