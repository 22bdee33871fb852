/*
 * Declares three file kinds with explicit values one through three.
 */
namespace HorseRacing.DbfFramework.Common
{
    public enum FileType
    {
        R = 1,
        H = 2,
        F = 3
    }
}
