/*
 * Flat view model of one horse's runner and form data. It is filled either by the copying
 * constructor from a RaceHorseInfo, a HorseStats record and a full track name, or property by
 * property through the empty constructor. Most members are plain storage. The computed properties
 * turn counters into "starts:wins,seconds,thirds" strings, split the Breeding text into its parts,
 * parse fractional OP and SP text into decimal values, and show "-" for non-positive numbers.
 * Every computed property re-reads current values on each call; only DateDisplay keeps an explicit
 * override.
 */
using System;
using System.Globalization;
using System.Linq;

namespace HorseRacing.BusinessEntities.Horse
{
    public class RaceHorseStats : BaseEntity
    {
        /// <summary>
        /// Holds explicit text for DateDisplay; while it is null, DateDisplay formats Date instead.
        /// </summary>
        private string _dateDisplay;

        /// <summary>
        /// Declaring the copying constructor removes the implicit parameterless one, so this keeps
        /// creation without arguments possible, e.g. for object initializers.
        /// </summary>
        public RaceHorseStats()
        {
        }

        /// <summary>
        /// Copies identity, runner and latest-run fields from both sources without null checks.
        /// Weight and WGT both take horseStats.WGT, and JockeyAllowance and ALL both take
        /// horseStats.ALL. BarrierPosition takes horseStats.BP while BP stays 0, and EarningsInt
        /// takes raceHorseInfo.Stakes while Stakes stays 0. RaceNumber, the start and placing
        /// counters, Breeding, the last-start fields and the ratings other than CR keep their
        /// defaults.
        /// </summary>
        public RaceHorseStats(RaceHorseInfo raceHorseInfo, HorseStats horseStats, string fullTrackName)
        {
            Id = raceHorseInfo.Id;
            Horse = raceHorseInfo.Horse;
            TabNo = raceHorseInfo.TabNo;
            Form = raceHorseInfo.Form;
            HorseName = raceHorseInfo.HorseName;
            CombinedSex = raceHorseInfo.CombinedSex;
            Jockey = raceHorseInfo.Jockey;
            Trainer = raceHorseInfo.Trainer;
            JockeyAllowance = horseStats.ALL;
            Weight = horseStats.WGT;
            Earnings = raceHorseInfo.Earnings;
            EarningsInt = raceHorseInfo.Stakes;
            TrainersLocation = raceHorseInfo.TrainersLocation;
            API = raceHorseInfo.API;
            Scratching = raceHorseInfo.Scratching;
            Days = horseStats.Days;
            Date = horseStats.Date;
            Track = horseStats.Track;
            FullTrackName = fullTrackName;
            AvBase = horseStats.AvBase;
            BarrierPosition = horseStats.BP;



            M = horseStats.M;
            CLASS = horseStats.CLASS;
            Prize = horseStats.Prize;
            Distance = horseStats.Distance;
            G = horseStats.G;
            Fin = horseStats.Fin;
            Marg = horseStats.Marg;
            PRWIN = horseStats.PRWIN;
            JockeyStats = horseStats.JOCKEY;
            WGT = horseStats.WGT;
            ALL = horseStats.ALL;
            LIM = horseStats.LIM;

            Time = horseStats.Time;
            STIME = horseStats.STIME;
            SD = horseStats.SD;
            TW = horseStats.TW;
            EI = horseStats.EI;
            FO = horseStats.FO;
            OP = horseStats.OP;
            SP = horseStats.SP;
            F1 = horseStats.F1;
            OTHER1 = horseStats.OTHER1;
            WGT1 = horseStats.WGT1;
            F2 = horseStats.F2;
            OTHER2 = horseStats.OTHER2;
            WGT2 = horseStats.WGT2;
            F3 = horseStats.F3;
            OTHER3 = horseStats.OTHER3;
            WGT3 = horseStats.WGT3;
            TRT = horseStats.TRT;
            CR = horseStats.CR;
        }

        /// <summary>
        ///     Race number
        /// </summary>
        public int RaceNumber { get; set; }

        /// <summary>
        /// Any positive Scratching value marks the runner, so TabNo 5 gives "5 Scr"; otherwise the
        /// bare number is shown in invariant culture.
        /// </summary>
        public string TabNoScratching
        {
            get
            {
                return Scratching > 0
                    ? string.Format("{0} Scr", TabNo)
                    : TabNo.ToString(CultureInfo.InvariantCulture);
            }
        }

        public double CR { get; set; }

        /// <summary>
        ///     A horse’s number in a race.
        /// </summary>
        public int TabNo { get; set; }

        /// <summary>
        ///     Indicates if horse is an emergency
        /// </summary>
        public string EmergencyStarter { get; set; }

        /// <summary>
        ///     Displays the horse’s last 10 form
        /// </summary>
        public string Form { get; set; }

        /// <summary>
        ///     Horse’s name
        /// </summary>
        public string Horse { get; set; }

        public string HorseName { get; set; }

        public string City { get; set; }

        /// <summary>
        ///     The horse’s barrier position for the race
        /// </summary>
        public int BarrierPosition { get; set; }

        /// <summary>
        ///     Jockey name
        /// </summary>
        public string Jockey { get; set; }

        /// <summary>
        ///     Weight in KGs that a Jockey’s allowance offers him in a race
        /// </summary>
        public double JockeyAllowance { get; set; }

        /// <summary>
        ///     Strength of the race
        /// </summary>
        public double RaceStrength { get; set; }

        /// <summary>
        ///     Amount of weight carried by the horse
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        ///     The amount of money won by a horse.
        /// </summary>
        public int Stakes { get; set; }

        /// <summary>
        ///     Earnings
        /// </summary>
        public string Earnings { get; set; }

        public int EarningsInt { get; set; }

        /// <summary>
        ///     Horse’s age
        /// </summary>
        public int AgeHorse { get; set; }

        /// <summary>
        /// AgeHorse 4 gives "4yo"; an unset age shows as "0yo".
        /// </summary>
        public string AgeDisplay
        {
            get { return string.Format("{0}yo", AgeHorse); }
        }

        /// <summary>
        ///     The horse’s coat color
        /// </summary>
        public string ColorHorse { get; set; }

        /// <summary>
        ///     Horse’s gender (male, female or a neuter)
        /// </summary>
        public string Sex { get; set; }

        public string CombinedSex { get; set; }

        /// <summary>
        ///     Horse's Trainer name
        /// </summary>
        public string Trainer { get; set; }

        /// <summary>
        ///     Horse's Trainer’s location
        /// </summary>
        public string TrainersLocation { get; set; }

        /// <summary>
        /// Numeric companion to the API text: Stakes divided by StartsHorse, so 12000 over 8 starts
        /// gives 1500. It returns 0 when either value is zero or negative, which also avoids
        /// dividing by zero. The copying constructor fills neither value.
        /// </summary>
        public double APISort
        {
            get
            {
                return Stakes > 0 && StartsHorse > 0 ? (double) Stakes / StartsHorse : 0;
            }
        }

        /// <summary>
        ///     API: Represents the horse’s Lifetime average prize money per-start
        /// </summary>
        public string API { get; set; }

        /// <summary>
        /// Builds "starts:wins,seconds,thirds (W x% P y%)", where the place percentage counts wins,
        /// seconds and thirds together. For example, 10 starts, 2 wins, 1 second and 3 thirds give
        /// "10:2,1,3 (W 20% P 60%)". Math.Round rounds halves to even, so 1 win from 8 starts
        /// (12.5%) shows 12%. With no starts, both percentages are 0.
        /// </summary>
        public string Starts
        {
            get
            {
                var winPercent = (int) Math.Round(StartsHorse > 0 ? (double) Wins/StartsHorse*100 : 0);
                var placePercent = (int) Math.Round(StartsHorse > 0 ? (double) (Wins + SecondPlaces + ThirdPlaces)/StartsHorse*100 : 0);
                return string.Format("{0}:{1},{2},{3} (W {4}% P {5}%)", StartsHorse, Wins, SecondPlaces, ThirdPlaces,
                    winPercent, placePercent);
            }
        }

        public int StartsHorse { get; set; }

        public int Wins { get; set; }

        public int SecondPlaces { get; set; }

        public int ThirdPlaces { get; set; }

        public int TrackDistanceStarts { get; set; }

        public int TrackDistanceWins { get; set; }

        public int TrackDistanceSecondPlaces { get; set; }

        public int TrackDistanceThirdPlaces { get; set; }

        /// <summary>
        /// Formats the TrackCondition counters in the same "starts:wins,seconds,thirds" layout used
        /// by Fast, Good, Dead, Slow, Heavy and FirstUp below; each reads its own four counters at
        /// call time.
        /// </summary>
        public string ThisTrack
        {
            get
            {
                return string.Format("{0}:{1},{2},{3}",
                    TrackConditionStarts,
                    TrackConditionWins,
                    TrackConditionSecondPlaces,
                    TrackConditionThirdPlaces);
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
                return string.Format("{0}:{1},{2},{3}",
                    FastStarts,
                    FastWins,
                    FastSecondPlaces,
                    FastThirdPlaces);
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
                return string.Format("{0}:{1},{2},{3}",
                    GoodStarts,
                    GoodWins,
                    GoodSecondPlaces,
                    GoodThirdPlaces);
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
                return string.Format("{0}:{1},{2},{3}",
                    DeadStarts,
                    DeadWins,
                    DeadSecondPlaces,
                    DeadThirdPlaces);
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
                return string.Format("{0}:{1},{2},{3}",
                    SlowStarts,
                    SlowWins,
                    SlowSecondPlaces,
                    SlowThirdPlaces);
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
                return string.Format("{0}:{1},{2},{3}",
                    HeavyStarts,
                    HeavyWins,
                    HeavySecondPlaces,
                    HeavyThirdPlaces);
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
                return string.Format("{0}:{1},{2},{3}",
                    FirstUpStarts,
                    FirstUpWins,
                    FirstUpSecondPlaces,
                    FirstUpThirdPlaces);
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

        /// <summary>
        ///     Breeding of the horse
        /// </summary>
        public string Breeding { get; set; }

        /// <summary>
        /// Returns the text before the first '-', trimmed, so "A - B (by C)" gives "A". Null or
        /// empty Breeding gives an empty string rather than throwing.
        /// </summary>
        public string BreedingFirstBy
        {
            get
            {
                if (string.IsNullOrEmpty(Breeding))
                    return string.Empty;
                return Breeding.Split(new[] {'-'})[0].Trim();
            }
        }

        /// <summary>
        /// Takes the text between the first and second '-' and keeps what precedes " (by", so "A -
        /// B (by C)" gives "B". Without any '-' the result is empty. Because Split cuts at every
        /// '-', a hyphen inside the second part truncates it.
        /// </summary>
        public string BreedingOut
        {
            get
            {
                if (string.IsNullOrEmpty(Breeding))
                    return string.Empty;

                var parts = Breeding.Split(new[] {'-'});

                if (parts.Count() > 1)
                {
                    var marked = parts[1].Replace(" (by", "#");
                    return marked.Split(new[] {'#'})[0].Trim();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the text after " (by" in the second '-' part. For "A - B (by C)", the part " B
        /// (by C)" becomes " B# C)", dropping its final character gives " B# C", and the second
        /// segment trims to "C". The last character is dropped whatever it is, and Math.Max keeps
        /// Substring from getting a negative length on an empty part. A remaining "))" is collapsed
        /// to ")" before trimming.
        /// </summary>
        public string BreedingSecondBy
        {
            get
            {
                if (string.IsNullOrEmpty(Breeding))
                    return string.Empty;

                var parts = Breeding.Split(new[] {'-'});

                if (parts.Count() > 1)
                {
                    var marked = parts[1].Replace(" (by", "#");
                    marked = marked.Substring(0, Math.Max(0, marked.Length - 1));
                    var segments = marked.Split(new[] {'#'});

                    if (segments.Count() > 1)
                    {
                        return segments[1].Replace("))", ")").Trim();
                    }
                }

                return string.Empty;
            }
        }

        public string Owners { get; set; }

        public string Silks { get; set; }

        public string DistanceWins { get; set; }

        public double BaseRating { get; set; }

        public double PKDRating { get; set; }

        /// <summary>
        ///     CIS rated price.
        /// </summary>
        public double CISRatedPrice { get; set; }

        public int LastBeatenDistance { get; set; }

        public int Scratching { get; set; }

        /// <summary>
        ///     Rated Margin
        /// </summary>
        public double RatedMargin { get; set; }

        public int CISRank { get; set; }

        public DateTime LastStartDate { get; set; }

        public DateTime SecondLastStartDate { get; set; }

        public DateTime ThirdLastStartDate { get; set; }

        public double LastStartSpeedRating { get; set; }

        public double SecondLastStartSpeedRating { get; set; }

        public double ThirdLastStartSpeedRating { get; set; }

        public int Fin { get; set; }

        public int Str { get; set; }

        public double Marg { get; set; }

        public DateTime Date { get; set; }

        public int DaysToShow { get; set; }
        public string Days { get; set; }

        /// <summary>
        /// Returns the assigned text if there is one, otherwise Date as "ddd dd MMM yyyy" in the
        /// current culture. Assigning null switches back to the computed form.
        /// </summary>
        public string DateDisplay
        {
            get
            {
                if (_dateDisplay == null)
                {
                    return Date.ToString("ddd dd MMM yyyy");
                }

                return _dateDisplay;
            }
            set { _dateDisplay = value; }
        }

        public string Track { get; set; }

        public string FullTrackName { get; set; }

        public string M { get; set; }

        public double Prize { get; set; }

        public double PRWIN { get; set; }

        public string EVENT { get; set; }

        public string CLASS { get; set; }

        public string Age { get; set; }

        public string REST { get; set; }

        public string G { get; set; }

        public double Distance { get; set; }

        public double Time { get; set; }

        public int SDIST { get; set; }

        public double STIME { get; set; }

        public string OP { get; set; }

        /// <summary>
        /// Decimal form of the OP text, computed by GetOPSP on every read.
        /// </summary>
        public double OPValue
        {
            get
            {
                bool containsF;
                return GetOPSP(OP, out containsF);
            }
        }

        /// <summary>
        /// Shows "$", the parsed value and "F" when OP contained an F, so "5/2F" gives "$3.5 F" and
        /// "5/2" gives "$3.5 " with a trailing space. Unparsable or non-positive results show "0".
        /// </summary>
        public string OPDisplay
        {
            get
            {
                bool containsF;
                var value = GetOPSP(OP, out containsF);
                return value > 0 ? string.Format("${0} {1}", value, containsF ? "F" : string.Empty) : "0";
            }
        }

        public double SPValue
        {
            get
            {
                bool containsF;
                return GetOPSP(SP, out containsF);
            }
        }

        public string SPDisplay
        {
            get
            {
                bool containsF;
                var value = GetOPSP(SP, out containsF);
                return value > 0 ? string.Format("${0} {1}", value, containsF ? "F" : string.Empty) : "0";
            }
        }

        /// <summary>
        /// Converts fractional text to numerator / denominator + 1, rounded to one decimal place,
        /// so "5/2" gives 3.5 and "10/1" gives 11. containsF reports an 'F' anywhere, but Trim('F')
        /// removes it only at either end, so "5F/2" fails to parse and returns 0. Null, text
        /// without '/', or non-integer parts return 0, and parts after the second are ignored. A
        /// zero denominator yields infinity, because the division is done in double.
        /// </summary>
        private double GetOPSP(string value, out bool containsF)
        {
            if (value == null)
            {
                containsF = false;
                return 0;
            }
            containsF = value.Contains("F");
            value = value.Trim('F');
            var split = value.Split('/');
            if (split.Count() > 1)
            {
                int numerator;
                int denominator;
                if (int.TryParse(split[0], out numerator) && int.TryParse(split[1], out denominator))
                {
                    // For example, "7/4" gives 1.75 + 1 = 2.75, which rounds half to even to 2.8.
                    return Math.Round((double)numerator / denominator + 1, 1);
                }
            }

            return 0;
        }

        public string MP { get; set; }

        public string SP { get; set; }


        public double WGT { get; set; }

        public double ALL { get; set; }

        public double LIM { get; set; }

        public string JockeyStats { get; set; }

        public int BP { get; set; }

        public int SD { get; set; }

        /// <summary>
        /// SD, TW, EI and FO each have a display twin that shows "-" for zero or negative values
        /// and the invariant-culture number otherwise.
        /// </summary>
        public string SDDisplay
        {
            get { return SD > 0 ? SD.ToString(CultureInfo.InvariantCulture) : "-"; }
        }

        public int TW { get; set; }

        public string TWDisplay
        {
            get { return TW > 0 ? TW.ToString(CultureInfo.InvariantCulture) : "-"; }
        }

        public int EI { get; set; }

        public string EIDisplay
        {
            get { return EI > 0 ? EI.ToString(CultureInfo.InvariantCulture) : "-"; }
        }

        public int FO { get; set; }

        public string FODisplay
        {
            get { return FO > 0 ? FO.ToString(CultureInfo.InvariantCulture) : "-"; }
        }

        public int F1 { get; set; }

        public string OTHER1 { get; set; }

        public double WGT1 { get; set; }

        public double F2 { get; set; }

        public string OTHER2 { get; set; }

        public double WGT2 { get; set; }

        public double F3 { get; set; }

        public string OTHER3 { get; set; }

        public double WGT3 { get; set; }

        public double TRT { get; set; }

        public double WRT { get; set; }

        public string Comment { get; set; }

        public int AvBase { get; set; }

        /// <summary>
        /// Exposes Date as a tick count, a long that orders the same way as Date itself.
        /// </summary>
        public long DateTicks
        {
            get { return Date.Ticks; }
        }
    }
}
