/*
 * User states, with All at zero so it is the default value.
 */
namespace HorseRacing.BusinessEntities
{
    public enum UserStatus
    {
        All = 0,
        Active = 1,
        Inactive = 2,
        Pending = 3
    }
}
