/*
 * Three named values start at 1, so the default 0 matches none of them.
 */
namespace Horse.Views
{
    public enum RaceStrengthViewType { RaceStrength = 1, Times = 2, AverageTimes = 3};
}
