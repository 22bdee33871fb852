/*
 * Distinguishes jockey from trainer ratings; values start at one, not zero.
 */
namespace HorseRacing.BusinessEntities.UserRatings {
    public enum JockeyTrainerRateType {
        Jockey = 1,
        Trainer = 2
    }
}
