/*
 * Two report formats numbered from one, so no member equals zero.
 */
namespace HorseRacing.BusinessLogic
{
    public enum ReportFormat
    {
        Simple = 1,
        Detailed = 2
    }
}
