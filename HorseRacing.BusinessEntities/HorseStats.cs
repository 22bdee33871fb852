/*
 * Holds one horse's result from a past race, with its raw figures and text plus getters that turn
 * them into display strings. Most display getters show "-" or "0" for values that are not
 * positive. Date, race number and distance displays return an override string when one has been
 * set and otherwise format the stored value. CR is computed from race strength, margin, weight,
 * allowance and limit unless a value has been assigned. The OP and SP strings are read as
 * fractional odds by one shared helper, which returns the decimal value and whether an F marker
 * was present.
 */
using System;
using System.Globalization;
using System.Linq;

namespace HorseRacing.BusinessEntities;

[Serializable]
public class HorseStats : BaseEntity
{
    /// <summary>
    /// Holds an assigned CR; while it is null, the CR getter recomputes the value on every read.
    /// </summary>
    private double? _cr;

    /// <summary>
    /// Override strings for the display getters; only null falls back to formatting the stored
    /// value, so an empty string is kept and shown as empty.
    /// </summary>
    private string _dateDisplay;

    private string _raceNumberDisplay;

    private string _distanceDisplay;

    public string Horse { get; set; }

    public int Fin { get; set; }

    public int Str { get; set; }

    public double Marg { get; set; }

    public double RaceStrength { get; set; }

    public double DailyVariant { get; set; }

    public double SpeedRating { get; set; }

    public double CR
    {
        get
        {
            if (_cr.HasValue) return _cr.Value;

            // A missing CLASS, or a CLASS exactly equal to "Btria" (case-sensitive), gives 0
            // before any arithmetic runs.
            if (string.IsNullOrEmpty(CLASS) || CLASS == "Btria") return 0;

            // Negative margins count only one fifth: a Marg of -2.5 becomes -0.5, so subtracting
            // it adds 0.5. Positive margins are subtracted in full.
            var margin = Marg < 0 ? Marg * 0.2 : Marg;

            // A LIM of exactly 0 is treated as 54.
            var limit = LIM.Equals(0) ? 54 : LIM;

            // Example: RaceStrength 80, Marg 2, WGT 56, ALL -2 and LIM 0 give 80 - 2 + 56 - 2 - 54
            // = 78. The sign of ALL never matters because only its absolute value is subtracted.
            return Math.Round(RaceStrength - margin + WGT - Math.Abs(ALL) - limit, 1);
        }
        set
        {
            _cr = value;
        }
    }

    public DateTime Date { get; set; }

    /// <summary>
    /// Numeric form of Date; ordering rows by it gives the same order as ordering by Date.
    /// </summary>
    public long DateTicks
    {
        get
        {
            return Date.Ticks;
        }
    }

    /// <summary>
    /// A positive DaysInt is shown in invariant digits; zero or a negative value is shown as "-".
    /// </summary>
    public string Days => DaysInt > 0 ? DaysInt.ToString(CultureInfo.InvariantCulture) : "-";

    public int DaysInt { get; set; }

    public string DateDisplay
    {
        get
        {
            return _dateDisplay ?? Date.ToString("ddd dd MMM yyyy");
        }
        set
        {
            _dateDisplay = value;
        }
    }

    public string Track { get; set; }

    public string M { get; set; }

    public int RaceNumber { get; set; }

    public string RaceNumberDisplay
    {
        get
        {
            return _raceNumberDisplay ?? $"Race {RaceNumber}";
        }
        set
        {
            _raceNumberDisplay = value;
        }
    }

    public double Prize { get; set; }

    /// <summary>
    /// Formatted with the current culture, so a Prize of 1500 shows as "$1500".
    /// </summary>
    public string PrizeDisplay => $"${Prize}";

    public double PRWIN { get; set; }

    public string EVENT { get; set; }

    public string CLASS { get; set; }

    public string Age { get; set; }

    public string REST { get; set; }

    public string G { get; set; }

    public double Distance { get; set; }

    public string DistanceDisplay
    {
        get
        {
            return _distanceDisplay ?? $"{Distance}m";
        }
        set
        {
            _distanceDisplay = value;
        }
    }

    public double Time { get; set; }

    public int SDIST { get; set; }

    public double STIME { get; set; }

    public string OP { get; set; }

    /// <summary>
    /// Decimal odds parsed from OP by GetOPSP; the value is 0 when OP is null or is not a fraction.
    /// </summary>
    public double OPValue
    {
        get
        {
            return GetOPSP(OP, out _);
        }
    }

    public string OPDisplay
    {
        get
        {
            var containsF = false;

            var value = GetOPSP(OP, out containsF);

            // Positive odds render as "$3.5 F", or as "$3.5 " with a trailing space when there is
            // no marker; 0 renders as "0".
            return value > 0 ? $"${value} {(containsF ? "F" : string.Empty)}" : "0";
        }
    }

    public double SPValue
    {
        get
        {
            return GetOPSP(SP, out _);
        }
    }

    public string SPDisplay
    {
        get
        {
            var containsF = false;

            var value = GetOPSP(SP, out containsF);

            return value > 0 ? $"${value} {(containsF ? "F" : string.Empty)}" : "0";
        }
    }

    /// <summary>
    /// Turns fractional odds text into decimal odds, computed as numerator/denominator + 1 and
    /// rounded to one place. The out flag reports whether an F appears anywhere in the text.
    /// </summary>
    private double GetOPSP(string value, out bool containsF)
    {
        if (value == null)
        {
            containsF = false;
            return 0;
        }

        containsF = value.Contains("F");

        // Trim removes F only from the two ends, so an F in the middle is still reported by
        // containsF, but the text then fails to parse and returns 0.
        value = value.Trim(new[] { 'F' });

        string[] splittedOddStr = value.Split('/');

        // Only the first two '/' parts are read, and text with no '/' returns 0.
        if (splittedOddStr.Count() > 1)
        {
            if (int.TryParse(splittedOddStr[0], out var numerator) && int.TryParse(splittedOddStr[1], out var denominator))
            {
                // Example: "5/2F" gives 5/2 + 1 = 3.5, and "10/3" gives 4.33, which rounds to 4.3.
                return Math.Round((double)numerator / denominator + 1, 1);
            }
        }

        return 0;
    }

    public string MP { get; set; }

    public string SP { get; set; }

    public double WGT { get; set; }

    /// <summary>
    /// A weight of 56.5 shows as "56.5 kg", and zero or a negative weight shows as "0";
    /// WGT1Display, WGT2Display and WGT3Display follow the same rule.
    /// </summary>
    public string WGTDisplay
    {
        get
        {
            return WGT > 0 ? $"{WGT} kg" : "0";
        }
    }

    public double ALL { get; set; }

    public double LIM { get; set; }

    public string JOCKEY { get; set; }

    public int BP { get; set; }

    public int TabNumber { get; set; }

    public int SD { get; set; }

    /// <summary>
    /// Positive values are shown in invariant digits and anything else as "-"; TWDisplay, EIDisplay
    /// and FODisplay work the same way.
    /// </summary>
    public string SDDisplay
    {
        get
        {
            return SD > 0 ? SD.ToString(CultureInfo.InvariantCulture) : "-";
        }
    }

    public int TW { get; set; }

    public string TWDisplay
    {
        get
        {
            return TW > 0 ? TW.ToString(CultureInfo.InvariantCulture) : "-";
        }
    }

    public int EI { get; set; }

    public string EIDisplay
    {
        get
        {
            return EI > 0 ? EI.ToString(CultureInfo.InvariantCulture) : "-";
        }
    }

    public int FO { get; set; }

    public string FODisplay
    {
        get
        {
            return FO > 0 ? FO.ToString(CultureInfo.InvariantCulture) : "-";
        }
    }

    public int F1 { get; set; }

    public string OTHER1 { get; set; }

    public double WGT1 { get; set; }

    public string WGT1Display
    {
        get
        {
            return WGT1 > 0 ? $"{WGT1} kg" : "0";
        }
    }

    public int F2 { get; set; }

    public string OTHER2 { get; set; }

    public double WGT2 { get; set; }

    public string WGT2Display
    {
        get
        {
            return WGT2 > 0 ? $"{WGT2} kg" : "0";
        }
    }

    public int F3 { get; set; }

    public string OTHER3 { get; set; }

    public double WGT3 { get; set; }

    public string WGT3Display
    {
        get
        {
            return WGT3 > 0 ? $"{WGT3} kg" : "0";
        }
    }

    public double TRT { get; set; }

    public double WRT { get; set; }

    public string Comment { get; set; }

    public int AvBase { get; set; }

    public BreakType BreakType { get; set; }

    public bool IsParentMeeting { get; set; }
}
