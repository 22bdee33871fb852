/*
 * Describes one runner in an upcoming race: its identity, connections, weights, ratings and career
 * counters, plus a HorseStats list that starts empty. Most string properties are computed on every
 * read from the stored counters, such as the "starts:wins,seconds,thirds" records for distance,
 * track condition, each going type and first-up runs. Breeding is a single free-text string. Three
 * getters split it around '-' and " (by" unless an explicit value has been assigned to them.
 */
using HorseRacing.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace HorseRacing.BusinessEntities;

public class RaceHorseInfo : BaseEntity
{
    /// <summary>
    /// Explicit breeding values; when one is null or empty, the matching getter parses Breeding
    /// instead.
    /// </summary>
    private string _breedingFirstBy;

    private string _breedingOut;

    private string _breedingSecondBy;

    /// <summary>
    /// DateDisplay override; only null falls back to formatting MeetingDate.
    /// </summary>
    private string _dateDisplay;

    public RaceHorseInfo()
    {
        HorseStatses = new List<HorseStats>();
    }

    public int RaceNumber { get; set; }

    public string TabNoScratching
    {
        get
        {
            // Any positive Scratching adds " Scr", so TabNo 7 shows as "7 Scr".
            return Scratching > 0 ? $"{TabNo} Scr" : TabNo.ToString(CultureInfo.InvariantCulture);
        }
    }

    public int TabNo { get; set; }

    public string EmergencyStarter { get; set; }

    public string Form { get; set; }

    public string Horse { get; set; }

    public string HorseName
    {
        get
        {
            // No space is put before the bracket: Horse "X" with City "Y" gives "X(Y)".
            if (string.IsNullOrEmpty(City)) return Horse;
            return $"{Horse}({City})";
        }
    }

    public string City { get; set; }

    public int BarrierPosition { get; set; }

    public string Jockey { get; set; }

    public double JockeyAllowance { get; set; }

    public double Weight { get; set; }

    public int Stakes { get; set; }

    public string Earnings
    {
        get
        {
            // Stakes of 125400 show as "$125.4K", and zero or negative stakes show as "0".
            return Stakes > 0 ? $"${Math.Round(Stakes / 1000.0, 1)}K" : "0";
        }
    }

    public int AgeHorse { get; set; }

    public string AgeDisplay
    {
        get
        {
            return $"{AgeHorse}yo";
        }
    }

    public string ColorHorse { get; set; }

    public string Sex { get; set; }

    public string CombinedSex
    {
        get
        {
            // Colour and sex are joined without a space, so age 4 with "b" and "g" gives "4yo bg".
            return $"{AgeHorse}yo {ColorHorse}{Sex}";
        }
    }

    public string Trainer { get; set; }

    public string TrainersLocation { get; set; }

    /// <summary>
    /// Raw average stakes per start, or 0 when either count is not positive. API shows the same
    /// value in thousands: 90000 over 12 starts is 7500, shown as "7.5 k".
    /// </summary>
    public double APISort { get { return Stakes > 0 && StartsHorse > 0 ? (double)Stakes / StartsHorse : 0; } }

    public string API
    {
        get
        {
            return Stakes > 0 && StartsHorse > 0 ? $"{Math.Round((double)Stakes / StartsHorse / 1000, 1)} k" : "0";
        }
    }

    public string Starts
    {
        get
        {
            // Example: 10 starts with 2 wins, 3 seconds and 1 third give W 20% and P 60%, because
            // the place figure counts every top-three finish. Math.Round rounds halves to even, so
            // 1 win from 8 starts shows 12%.
            var winPercent = StartsHorse > 0 ? (int)Math.Round((double)Wins / StartsHorse * 100, 0) : 0;

            var placePercent = StartsHorse > 0 ? (int)Math.Round((double)(Wins + SecondPlaces + ThirdPlaces) / StartsHorse * 100, 0) : 0;

            return $"{StartsHorse}:{Wins},{SecondPlaces},{ThirdPlaces} (W {winPercent}% P {placePercent}%)";
        }
    }

    public int StartsHorse { get; set; }

    public int Wins { get; set; }

    public int SecondPlaces { get; set; }

    public int ThirdPlaces { get; set; }

    /// <summary>
    /// Uses the same "starts:wins,seconds,thirds" text as the records below, without percentages;
    /// ThisTrack reads the TrackCondition counters, not the TrackDistance ones.
    /// </summary>
    public string Distance
    {
        get
        {
            return $"{TrackDistanceStarts}:{TrackDistanceWins},{TrackDistanceSecondPlaces},{TrackDistanceThirdPlaces}";
        }
    }

    public int TrackDistanceStarts { get; set; }

    public int TrackDistanceWins { get; set; }

    public int TrackDistanceSecondPlaces { get; set; }

    public int TrackDistanceThirdPlaces { get; set; }

    public string ThisTrack
    {
        get
        {
            return $"{TrackConditionStarts}:{TrackConditionWins},{TrackConditionSecondPlaces},{TrackConditionThirdPlaces}";
        }
    }

    public int TrackConditionStarts { get; set; }

    public int TrackConditionWins { get; set; }

    public int TrackConditionSecondPlaces { get; set; }

    public int TrackConditionThirdPlaces { get; set; }

    public string Fast
    {
        get
        {
            return $"{FastStarts}:{FastWins},{FastSecondPlaces},{FastThirdPlaces}";
        }
    }

    public int FastStarts { get; set; }

    public int FastWins { get; set; }

    public int FastSecondPlaces { get; set; }

    public int FastThirdPlaces { get; set; }

    public string Good
    {
        get
        {
            return $"{GoodStarts}:{GoodWins},{GoodSecondPlaces},{GoodThirdPlaces}";
        }
    }

    public int GoodStarts { get; set; }

    public int GoodWins { get; set; }

    public int GoodSecondPlaces { get; set; }

    public int GoodThirdPlaces { get; set; }

    public string Dead
    {
        get
        {
            return $"{DeadStarts}:{DeadWins},{DeadSecondPlaces},{DeadThirdPlaces}";
        }
    }

    public int DeadStarts { get; set; }

    public int DeadWins { get; set; }

    public int DeadSecondPlaces { get; set; }

    public int DeadThirdPlaces { get; set; }

    public string Slow
    {
        get
        {
            return $"{SlowStarts}:{SlowWins},{SlowSecondPlaces},{SlowThirdPlaces}";
        }
    }

    public int SlowStarts { get; set; }

    public int SlowWins { get; set; }

    public int SlowSecondPlaces { get; set; }

    public int SlowThirdPlaces { get; set; }

    public string Heavy
    {
        get
        {
            return $"{HeavyStarts}:{HeavyWins},{HeavySecondPlaces},{HeavyThirdPlaces}";
        }
    }

    public int HeavyStarts { get; set; }

    public int HeavyWins { get; set; }

    public int HeavySecondPlaces { get; set; }

    public int HeavyThirdPlaces { get; set; }

    public string FirstUp
    {
        get
        {
            return $"{FirstUpStarts}:{FirstUpWins},{FirstUpSecondPlaces},{FirstUpThirdPlaces}";
        }
    }

    public int FirstUpStarts { get; set; }

    public int FirstUpWins { get; set; }

    public int FirstUpSecondPlaces { get; set; }

    public int FirstUpThirdPlaces { get; set; }

    public int DaysSinceLastStart { get; set; }

    public int Runs { get; set; }

    public int DistanceDifference { get; set; }

    public double WeightDifference { get; set; }

    public string Breeding { get; set; }

    public string BreedingFirstBy
    {
        // Returns the text before the first '-', trimmed, so "X - Y (by Z)" gives "X". Unlike
        // DateDisplay, an empty override also falls through to parsing.
        get { return !string.IsNullOrEmpty(_breedingFirstBy) ? _breedingFirstBy : (string.IsNullOrEmpty(Breeding) ? string.Empty : Breeding.Split('-')[0].Trim()); }
        set { _breedingFirstBy = value; }
    }

    public string BreedingOut
    {
        get
        {
            if (!string.IsNullOrEmpty(_breedingOut)) return _breedingOut;
            else if (string.IsNullOrEmpty(Breeding)) return string.Empty;
            else
            {
                // Only the segment after the first '-' is read; when there is no '-', the result
                // is empty.
                string[] parts = Breeding.Split('-');
                if (parts.Count() > 1)
                {
                    // " (by" is swapped for '#' so that one split cuts the segment: " Y (by Z)"
                    // becomes " Y# Z)", and the part before '#' gives "Y".
                    string marked = parts[1].Replace(" (by", "#");
                    return marked.Split('#')[0].Trim();
                }
                else return string.Empty;
            }
        }
        set { _breedingOut = value; }
    }

    public string BreedingSecondBy
    {
        get
        {
            if (!string.IsNullOrEmpty(_breedingSecondBy)) return _breedingSecondBy;
            else if (string.IsNullOrEmpty(Breeding)) return string.Empty;
            else
            {
                string[] parts = Breeding.Split('-');
                if (parts.Count() > 1)
                {
                    string marked = parts[1].Replace(" (by", "#");
                    // One trailing ')' is removed first, so " Y# Z)" becomes " Y# Z" and the part
                    // after '#' gives "Z"; any remaining "))" is reduced to ")".
                    if (marked.Length > 0 && marked[marked.Length - 1] == ')')
                    {
                        marked = marked.Substring(0, marked.Length - 1);
                    }

                    string[] segments = marked.Split('#');
                    if (segments.Count() > 1)
                    {
                        return segments[1].Replace("))", ")").Trim();
                    }
                }
                // Reached when there is no second segment or no " (by" marker.
                return string.Empty;
            }
        }

        set { _breedingSecondBy = value; }
    }

    public string Owners { get; set; }

    public string Silks { get; set; }

    public string DistanceWins { get; set; }

    public double BaseRating { get; set; }

    public double PKDRating { get; set; }

    public double CISRatedPrice { get; set; }

    public int LastBeatenDistance { get; set; }

    public int Scratching { get; set; }

    public double RatedMargin { get; set; }

    public int CISRank { get; set; }

    public DateTime LastStartDate { get; set; }

    public DateTime SecondLastStartDate { get; set; }

    public DateTime ThirdLastStartDate { get; set; }

    public double LastStartSpeedRating { get; set; }

    public double SecondLastStartSpeedRating { get; set; }

    public double ThirdLastStartSpeedRating { get; set; }

    /// <summary>
    /// Starts as an empty list, set by the constructor.
    /// </summary>
    public List<HorseStats> HorseStatses { get; set; }

    public string TDisplay { get; set; }

    public int TInt { get; set; }

    public double CPrice { get; set; }

    public string Track { get; set; }

    /// <summary>
    /// Numeric form of MeetingDate; ordering by it gives the same order as ordering by the date.
    /// </summary>
    public long Ticks
    {
        get
        {
            return MeetingDate.Ticks;
        }
    }

    public DateTime MeetingDate { get; set; }

    public string DateDisplay
    {
        get
        {
            // Formatted in the current culture as an abbreviated weekday, a two-digit day, an
            // abbreviated month and a four-digit year.
            return _dateDisplay ?? this.MeetingDate.ToString("ddd dd MMM yyyy");
        }
        set
        {
            _dateDisplay = value;
        }
    }

    public bool Selected { get; set; }
    public string Class { get; set; }
    public int AvBase { get; set; }
}
