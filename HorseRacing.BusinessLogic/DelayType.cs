/*
 * Four delay kinds with fixed values; None, zero, is the default.
 */
namespace HorseRacing.BusinessLogic
{
    public enum DelayType
    {
        None = 0,
        Freshened = 1,
        LetUp = 2,
        Spell = 3
    }
}
