/*
 * Kinds of black book entry, numbered explicitly from zero to three.
 */
namespace HorseRacing.BusinessEntities.BlackBook
{
    public enum BlackBookType
    {
        Horse = 0,
        Jockey = 1,
        Trainer = 2,
        JockeyTrainer = 3
    }
}
