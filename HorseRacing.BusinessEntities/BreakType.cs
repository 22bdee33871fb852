/*
 * Break kinds numbered from one, so default(BreakType) matches no member.
 */
namespace HorseRacing.BusinessEntities
{
    public enum BreakType
    {
        Freshened = 1,
        LetUp = 2,
        Spell = 3
    }
}
