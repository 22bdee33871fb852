/*
 * Holds one runner's line in a short result table. Each display getter returns an empty string for
 * zero, so zeros show as blanks. Otherwise Marg and TNDisplay use invariant digits, and PDDisplay
 * and WNDisplay add a "$" prefix in the current culture. Negative values still show.
 */
using System.Globalization;

namespace HorseRacing.BusinessEntities;

public class ShortHorseStats : BaseEntity
{
    public int Pos { get; set; }

    public int TN { get; set; }

    public string TNDisplay
    {
        get
        {
            return TN != 0 ? TN.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }
    }

    public string Horse { get; set; }

    public string WGT { get; set; }

    public bool IsCurrentHorse { get; set; }

    public double Marg { get; set; }

    public string MargDisplay
    {
        get
        {
            return Marg != 0 ? Marg.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }
    }

    public double PD { get; set; }

    public string PDDisplay
    {
        get
        {
            return PD != 0 ? $"${PD}" : string.Empty;
        }
    }

    public double WN { get; set; }

    public string WNDisplay
    {
        get
        {
            return WN != 0 ? $"${WN}" : string.Empty;
        }
    }
}
