/*
 * Describes one race in a meeting: its name, distance, class, restrictions, prize, going and a set
 * of numeric result fields, plus its runners in RaceHorseInfos, which starts empty. Derived
 * getters turn the stored values into display text. The start time is parsed from the TimeOfRace
 * text on every read rather than being stored.
 */
using HorseRacing.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace HorseRacing.BusinessEntities;

public class RaceInfo : BaseEntity
{
    private string _dateDisplay;

    public RaceInfo()
    {
        RaceHorseInfos = new List<RaceHorseInfo>();
    }

    public int RaceNumber { get; set; }

    public string RaceName { get; set; }

    public bool Filtered { get; set; }

    public int Distance { get; set; }

    public string DistanceDisplay
    {
        get
        {
            return $"{Distance}m";
        }
    }

    public string TimeOfRace { get; set; }

    public string Time { get; set; }

    public DateTime DateTime
    {
        get
        {
            DateTime dateTime;
            // DateTimeHelper.TryParseString decides which formats are accepted. A failed parse
            // yields DateTime.MinValue, which DateDisplay and MeetingInfo.GetShortMeetingInfo pass
            // on unchanged.
            if (DateTimeHelper.TryParseString(TimeOfRace, out dateTime))
            {
                return dateTime;
            }

            return DateTime.MinValue;
        }
    }

    public string DateDisplay
    {
        get
        {
            return _dateDisplay ?? DateTime.ToString("ddd dd MMM yyyy");
        }
        set
        {
            _dateDisplay = value;
        }
    }

    public string ClassOfRace { get; set; }

    public int PrizeMoney { get; set; }

    public string Earnings
    {
        get
        {
            return $"${PrizeMoney}";
        }
    }

    public string AgeRestrictions { get; set; }

    public string SexRestrictions { get; set; }

    public string ClaimingRace { get; set; }

    public string ClaimingDisplay
    {
        get
        {
            // Returns "Y" only for "can" in any letter case; null, empty or any other text gives
            // "N".
            return string.Compare(ClaimingRace, "can", ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0 ? "Y" : "N";
        }
    }

    public double WeightRestrictions { get; set; }

    public double LimitWeight { get; set; }

    public string Going { get; set; }

    public int T1 { get; set; }

    public int T2 { get; set; }

    public int T3 { get; set; }

    public int T4 { get; set; }

    public double WN { get; set; }

    public double QN { get; set; }

    public double EX { get; set; }

    public double TT { get; set; }

    public double PD1 { get; set; }

    public double PD2 { get; set; }

    public double PD3 { get; set; }

    public double FF { get; set; }

    public List<int> Scratching { get; set; }

    public string SCRS { get; set; }

    public int STRS { get; set; }
    public int AvBase { get; set; }

    public int AvBaseStars
    {
        get
        {
            // Reads the number after the first '*' in RaceName: "Maiden*3*" splits into "Maiden",
            // "3" and "" and returns 3, while "Maiden*3 stars" fails to parse and returns 0.
            // RaceName must not be null, because Contains is called on it.
            if (!RaceName.Contains("*")) return 0;

            var values = RaceName.Split('*');

            if (values.Length > 1)
            {
                var value = values[1];
                if (int.TryParse(value, out var avBase))
                {
                    return avBase;
                }
            }

            return 0;
        }
    }

    public List<RaceHorseInfo> RaceHorseInfos { get; set; }
}
