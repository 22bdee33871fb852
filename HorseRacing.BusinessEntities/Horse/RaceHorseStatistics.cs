/*
 * Builds one flat row of data for a runner in a race, taking its required runner record and
 * merging in optional statistics, a comment record, sbInfo and tbInfo price data, and up to ten
 * keyed user-rating sets. The constructor does all of the merging in a fixed order. Plain copies
 * come first. Then ordered branches derive the MM, TBMM and Fixed text from whichever price
 * sources are present, and the user-rating sets come last. Read-only properties recompute display
 * text, MR-based ratings and the CNS values on every read from the stored values, so later
 * assignments change them. Many properties are not touched by the constructor and keep their
 * defaults until a caller assigns them after construction.
 */
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace HorseRacing.BusinessEntities.Horse
{
    /// <summary>
    /// Holds one runner's merged data for a race. It is marked [Serializable], so the base class
    /// and every field type, including CNS, must also be serializable for binary serialization to
    /// succeed.
    /// </summary>
    [Serializable]
    public class RaceHorseStatistics : BaseEntity
    {
        #region ctor
        /// <summary>
        /// raceHorseInfo is dereferenced without a check and must not be null. statistics,
        /// raceCommentInfo, userRatings, sbInfo and tbInfo may each be null. Fields taken from them
        /// then get 0, an empty string, or stay unset.
        /// </summary>
        public RaceHorseStatistics(RaceHorseInfo raceHorseInfo, Statistics statistics, RaceCommentInfo raceCommentInfo, bool highlight, Dictionary<string, Statistics> userRatings, SBInfo sbInfo, TBInfo tbInfo)
        {
            // A null runner record throws at this first read, so the constructor never returns a
            // half-filled object in that case.
            Id = raceHorseInfo.Id;

            // Horse and HorseName both come from the runner record. The upper-case HORSE, JOCKEY
            // and TRAINER properties are separate, and the constructor leaves them unset.
            Horse = raceHorseInfo.Horse;
            TabNo = raceHorseInfo.TabNo;
            RaceNumber = raceHorseInfo.RaceNumber;
            Form = raceHorseInfo.Form;
            HorseName = raceHorseInfo.HorseName;
            CombinedSex = raceHorseInfo.CombinedSex;
            Jockey = raceHorseInfo.Jockey;
            Trainer = raceHorseInfo.Trainer;
            // JockeyAllowance and Weight are copied as given. The statistics-based WGHT and DWGT
            // are separate values and may differ from them.
            JockeyAllowance = raceHorseInfo.JockeyAllowance;
            Weight = raceHorseInfo.Weight;
            Earnings = raceHorseInfo.Earnings;
            // EarningsInt is filled from Stakes, while Earnings keeps the record's own text form.
            EarningsInt = raceHorseInfo.Stakes;
            TrainersLocation = raceHorseInfo.TrainersLocation;
            // API is copied as text and APISort as a double from the same record. Nothing here
            // checks that the two agree.
            API = raceHorseInfo.API;
            APISort = raceHorseInfo.APISort;
            // Scratching feeds TabNoScratching, where any value above 0 marks the runner as
            // scratched.
            Scratching = raceHorseInfo.Scratching;
            // TDisplay and TInt are copied as a pair from the record. They are not checked against
            // each other.
            TDisplay = raceHorseInfo.TDisplay;
            TInt = raceHorseInfo.TInt;
            // CISRatedPrice feeds CISRatedPriceDisplay, which is rebuilt on every read.
            CISRatedPrice = raceHorseInfo.CISRatedPrice;

            // Every statistics-derived value falls back to 0 or an empty string when statistics is
            // null. Callers can then tell "no statistics" from real zeros only through other
            // fields.
            DAYS = statistics != null ? statistics.DAYS : 0;
            DIFF = statistics != null ? statistics.DIFF : 0;
            DDIST = statistics != null ? statistics.DDIST : 0;
            DDLBD = statistics != null ? statistics.DDLBD : 0;
            D = statistics != null ? statistics.D : string.Empty;
            MET = statistics != null ? statistics.MET : string.Empty;
            SAT = statistics != null ? statistics.SAT : string.Empty;
            FAV = statistics != null ? statistics.FAV : string.Empty;
            TAT = statistics != null ? statistics.TAT : string.Empty;
            // DWGT comes from statistics and is unrelated to the Weight value taken from the
            // runner record above.
            DWGT = statistics != null ? statistics.DWGT : 0;
            IMP = statistics != null ? statistics.IMP : string.Empty;
            WNF = statistics != null ? statistics.WNF : string.Empty;
            IN = statistics != null ? statistics.IN : 0;
            OUT = statistics != null ? statistics.OUT : 0;
            ST1 = statistics != null ? statistics.ST1 : 0;
            ST2 = statistics != null ? statistics.ST2 : 0;
            ST3 = statistics != null ? statistics.ST3 : 0;
            // PEAK and BASE come from the runner record, not statistics, so they are filled even
            // when statistics is null.
            PEAK = raceHorseInfo.PKDRating;
            BASE = raceHorseInfo.BaseRating;
            
            BRT = statistics != null ? statistics.BRT : 0;
            PRT = statistics != null ? statistics.PRT : 0;
            RLEN = statistics != null ? statistics.RLEN : 0;
            HCP = statistics != null ? statistics.HCP : 0;
            ADP = statistics != null ? statistics.ADP : 0;
            AWP = statistics != null ? statistics.AWP : 0;
            Rank = statistics != null ? statistics.Rank : 0;
            WR = statistics != null ? statistics.WR : 0;
            PR = statistics != null ? statistics.PR : 0;
            RP = statistics != null ? statistics.RP : 0;
            BRR = statistics != null ? statistics.BRR : 0;
            PRR = statistics != null ? statistics.PRR : 0;
            BSR = statistics != null ? statistics.BSR : 0;
            PKR = statistics != null ? statistics.PKR : 0;
            LSR = statistics != null ? statistics.LSR : 0;
            RP = statistics != null ? statistics.RP : 0;
            // MPR, RP, FIN, BSR, LSR and ADR set in this constructor are the six inputs that MR
            // and MRMultiple read. When statistics is null, all six are 0 and StatisticsHelper
            // receives six zeros.
            MPR = statistics != null ? statistics.MPR : 0;
            HCR = statistics != null ? statistics.HCR : 0;
            ADR = statistics != null ? statistics.ADR : 0;
            AWR = statistics != null ? statistics.AWR : 0;
            WIN = statistics != null ? statistics.WIN : 0;
            PLC = statistics != null ? statistics.PLC : 0;
            DWP = statistics != null ? statistics.DWP : 0;
            DPP = statistics != null ? statistics.DPP : 0;
            TWP = statistics != null ? statistics.TWP : 0;
            TPP = statistics != null ? statistics.TPP : 0;
            GWP = statistics != null ? statistics.GWP : 0;
            GPP = statistics != null ? statistics.GPP : 0;
            // L3ODDS through PODDS feed the matching *Display getters. The 0 fallback shows there
            // as "0", not as an empty string.
            L3ODDS = statistics != null ? statistics.L3ODDS : 0;
            L2ODDS = statistics != null ? statistics.L2ODDS : 0;
            LSODDS = statistics != null ? statistics.LSODDS : 0;
            RODDS = statistics != null ? statistics.RODDS : 0;
            BODDS = statistics != null ? statistics.BODDS : 0;
            PODDS = statistics != null ? statistics.PODDS : 0;

            // MPDIV2 is copied here and also decides the market-movement branch below. The text
            // statistics.MPDIV is read there, but it is never copied into this object's MPDIV
            // property.
            MPDIV2 = statistics != null ? statistics.MPDIV2 : 0;
            // The unsuffixed MYCALC, CR, GAP, GAPDIFF and GAPPROP come from statistics. The
            // numbered copies 1 to 10 come only from userRatings at the end of the constructor.
            MYCALC = statistics != null ? statistics.MYCALC : 0;
            CR = statistics != null ? statistics.CR : 0;
            GAP = statistics != null ? statistics.GAP : 0;
            GAPDIFF = statistics != null ? statistics.GAPDIFF : 0;
            GAPPROP = statistics != null ? statistics.GAPPROP : 0;


            // BarrierPosition is an int from the runner record. The BP string property is separate
            // and not set here.
            BarrierPosition = raceHorseInfo.BarrierPosition;
            // A missing comment record gives empty strings rather than null for both the comment
            // and DOBDisplay.
            RaceComment = raceCommentInfo == null ? string.Empty : raceCommentInfo.Comment;
            DOBDisplay = raceCommentInfo == null ? string.Empty : raceCommentInfo.DOBDisplay;

            // Prices that are not positive display as an empty string here, whereas the other
            // *Display properties show "0".
            CPrice = raceHorseInfo.CPrice > 0 ? string.Format("${0}", raceHorseInfo.CPrice) : string.Empty;
            // CPriceInt keeps the raw number even when it is 0 or negative, which CPrice shows as
            // empty. The "$" text is formatted with the current culture, so 4.5 may appear as
            // "$4,5".
            CPriceInt = raceHorseInfo.CPrice;
            // The mapping is BreedingFirstBy to Sire, BreedingOut to Dam and BreedingSecondBy to
            // DamSire. The Breeding string property itself is not set.
            Sire = raceHorseInfo.BreedingFirstBy;
            Dam = raceHorseInfo.BreedingOut;
            DamSire = raceHorseInfo.BreedingSecondBy;

            FIN = statistics != null ? statistics.FIN : 0;
            T1 = statistics != null ? statistics.T1 : 0;
            T2 = statistics != null ? statistics.T2 : 0;
            T3 = statistics != null ? statistics.T3 : 0;
            S1 = statistics != null ? statistics.S1 : 0;
            S2 = statistics != null ? statistics.S2 : 0;
            S3 = statistics != null ? statistics.S3 : 0;
            MG1 = statistics != null ? statistics.MG1 : 0;
            MG2 = statistics != null ? statistics.MG2 : 0;
            MG3 = statistics != null ? statistics.MG3 : 0;

            // AgeHorse is filled from statistics.AGE. The string AGE property is not set by the
            // constructor.
            AgeHorse = statistics != null ? statistics.AGE : 0;
            // ALL is an int from statistics. LALL is a separate string property and is left unset.
            ALL = statistics != null ? statistics.ALL : 0;

            WOLW = statistics != null ? statistics.WOLW : 0;
            WBTW = statistics != null ? statistics.WBTW : 0;

            // SEX comes from statistics, CombinedSex from the runner record, and Sex is not set at
            // all, so these three can differ for one runner.
            SEX = statistics != null ? statistics.SEX : string.Empty;
            BWK = statistics != null ? statistics.BWK : 0;
            WGHT = statistics != null ? statistics.WGHT : 0;
            RB = statistics != null ? statistics.RB : 0;
            // TC comes from statistics. TCD and the TCS, TCW, TC2 and TC3 strings are not set
            // here.
            TC = statistics != null ? statistics.TC : string.Empty;

            // SPR and SPDIV both take CPrice, not statistics.SPDIV.
            SPR = raceHorseInfo.CPrice;
            SPDIV = raceHorseInfo.CPrice;
            // The order in which callers add items decides which CNSn getter each value appears
            // under. Neither the constructor nor the getters sort the list.
            CNSList = new List<CNS>();
            // Highlight is stored exactly as passed. Nothing in this class derives it.
            Highlight = highlight;
            // When sbInfo, tbInfo and statistics are all null, MM, TBMM, Fixed, TBRating, SB1W and
            // SB2W all stay null after these blocks.
            if (sbInfo != null)
            {
                // A zero price is treated as absent and shown as "N/A". ToString uses the current
                // culture.
                SB1W = sbInfo.SB1W == 0 ? "N/A" : sbInfo.SB1W.ToString();
                SB2W = sbInfo.SB2W == 0 ? "N/A" : sbInfo.SB2W.ToString();
                // A zero MM becomes "0" rather than "N/A", unlike SB1W and SB2W, so MM stays
                // readable as a number. Its ToString text is never empty, so the TBMM fallback
                // further down is skipped whenever sbInfo is present.
                MM = sbInfo.MM == 0 ? "0" : sbInfo.MM.ToString();
                // TBMM starts as a copy of MM. The tbInfo block may replace it, and the fallback
                // calculation below is skipped once it is non-empty.
                TBMM = MM;
            }
            else
            {
                // Without bookmaker data, market movement comes from statistics, but only when
                // MPDIV2 is positive. Otherwise MM and TBMM stay null here, and the tbInfo block
                // below may still fill them.
                if (statistics != null && statistics.MPDIV2 > 0)
                {
                    // teamBetPrice stays 0 when MPDIV is null or empty, because TryParse is then
                    // not called.
                    double teamBetPrice = 0;
                    double bmSbPrice = 0;
                    // TryParse uses the current culture, so the decimal separator in MPDIV must
                    // match it. When parsing fails, teamBetPrice stays 0 and the result below is
                    // "0".
                    if (!string.IsNullOrEmpty(statistics.MPDIV))
                        double.TryParse(statistics.MPDIV, out teamBetPrice);
                    // SPDIV wins over MPDIV2 when both are positive. MPDIV2 is already known to be
                    // positive here, so bmSbPrice is never 0 in this branch.
                    if (statistics.SPDIV > 0)
                        bmSbPrice = statistics.SPDIV;
                    else
                        bmSbPrice = statistics.MPDIV2;
                    // When MPDIV is missing, cannot be parsed or is not positive, this branch sets
                    // both MM and TBMM to "0". The fallback further down leaves them null in the
                    // same situation.
                    if (teamBetPrice > 0 && bmSbPrice > 0)
                    {
                        // Both prices passed the positive check, so neither division is by zero. A
                        // price below 1 gives a percentage above 100.
                        double teamBetPercent = 100 / teamBetPrice;
                        double bmSbPercent = 100 / bmSbPrice;

                        // Each price is turned into 100 / price before subtracting. For example,
                        // MPDIV "4" gives 25 and a bmSbPrice of 5 gives 20, so MM is -5. MPDIV
                        // "3.5" against 4 gives 28.57 and 25, which rounds to -3.6. A shorter
                        // bmSbPrice than MPDIV gives a positive value.
                        var mm = Math.Round(bmSbPercent - teamBetPercent, 1);
                        // mm.ToString uses the current culture, so -3.6 may print as "-3,6".
                        // TBMMDisplay parses with the current culture too, so the value reads back
                        // as long as the culture does not change between writing and reading. A
                        // whole result such as -15.0 prints as "-15".
                        MM = mm.ToString();
                        TBMM = mm.ToString();
                    }
                    else
                    {
                        MM = "0";
                        TBMM = "0";
                    }
                }
            }

            // This block runs after the sbInfo block on purpose. When tbInfo is present, its MM
            // overwrites the TBMM copied from sbInfo. Swapping the two blocks would let the sbInfo
            // value win.
            if (tbInfo != null)
            {
                // A zero TB2W becomes "N/A", which FixedDisplay reads back as 0.
                Fixed = tbInfo.TB2W == 0 ? "N/A" : tbInfo.TB2W.ToString();
                // TBRating is set only here. Without tbInfo it stays null, and no numeric getter
                // exists for it.
                TBRating = tbInfo.RTG == 0 ? "N/A" : tbInfo.RTG.ToString();
                // A zero MM becomes "0" rather than "N/A", so TBMMDisplay still parses it as a
                // number.
                TBMM = tbInfo.MM == 0 ? "0" : tbInfo.MM.ToString();
            }
            else
            {
                // This reads statistics.SPDIV, not the SPDIV property. The property holds CPrice
                // and plays no part in these price calculations.
                if (statistics != null && statistics.SPDIV > 0)
                {
                    // Fixed gets the statistics price as current-culture text. For example, 4.5
                    // gives "4.5", and FixedDisplay parses it back to 4.5. When statistics is null
                    // or SPDIV is not positive, Fixed stays null.
                    Fixed = statistics.SPDIV.ToString();
                    // TBMM is computed here only if the sbInfo block left it empty. That happens
                    // only when sbInfo is null and MPDIV2 was not positive. Any value set earlier,
                    // including "0", is kept.
                    if (string.IsNullOrEmpty(TBMM))
                    {
                        // This fallback is reached only when sbInfo is null and MPDIV2 is 0 or
                        // less. For example, MPDIV "2.5" gives 40 and an SPDIV of 4 gives 25, so
                        // TBMM becomes "-15".
                        double teamBetPrice = 0;

                        if (!string.IsNullOrEmpty(statistics.MPDIV))
                            double.TryParse(statistics.MPDIV, out teamBetPrice);

                        // Unlike the earlier branch, MPDIV2 is no fallback here. SPDIV alone is
                        // used, and it is known to be positive.
                        var bmSbPrice = statistics.SPDIV;

                        // bmSbPrice is positive by the enclosing check, so only an unparseable or
                        // non-positive MPDIV skips the calculation. In that case TBMM and MM stay
                        // null.
                        if (teamBetPrice > 0 && bmSbPrice > 0)
                        {
                            var teamBetPercent = 100 / teamBetPrice;
                            var bmSbPercent = 100 / bmSbPrice;

                            var mm = Math.Round(bmSbPercent - teamBetPercent, 1);
                            TBMM = mm.ToString();
                            // MM is filled from TBMM only when the sbInfo block left it unset, so
                            // both columns show the same movement.
                            if (string.IsNullOrEmpty(MM))
                                MM = TBMM;
                        }
                    }
                }
            }

            // Only the exact keys "PR1" to "PR10" are read, and missing keys leave that set's
            // fields at 0. A key that is present with a null value throws.
            if (userRatings != null)
            {
                // For example, a dictionary holding only "PR2" and "PR10" fills the PR2 and PR10
                // sets and leaves sets 1 and 3 to 9 at 0. Each field re-reads the entry through
                // the indexer.
                if (userRatings.ContainsKey("PR1"))
                {
                    MYCALC1 = userRatings["PR1"].MYCALC;
                    CR1 = userRatings["PR1"].CR;
                    GAP1 = userRatings["PR1"].GAP;
                    GAPDIFF1 = userRatings["PR1"].GAPDIFF;
                    GAPPROP1 = userRatings["PR1"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR2"))
                {
                    MYCALC2 = userRatings["PR2"].MYCALC;
                    CR2 = userRatings["PR2"].CR;
                    GAP2 = userRatings["PR2"].GAP;
                    GAPDIFF2 = userRatings["PR2"].GAPDIFF;
                    GAPPROP2 = userRatings["PR2"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR3"))
                {
                    MYCALC3 = userRatings["PR3"].MYCALC;
                    CR3 = userRatings["PR3"].CR;
                    GAP3 = userRatings["PR3"].GAP;
                    GAPDIFF3 = userRatings["PR3"].GAPDIFF;
                    GAPPROP3 = userRatings["PR3"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR4"))
                {
                    MYCALC4 = userRatings["PR4"].MYCALC;
                    CR4 = userRatings["PR4"].CR;
                    GAP4 = userRatings["PR4"].GAP;
                    GAPDIFF4 = userRatings["PR4"].GAPDIFF;
                    GAPPROP4 = userRatings["PR4"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR5"))
                {
                    MYCALC5 = userRatings["PR5"].MYCALC;
                    CR5 = userRatings["PR5"].CR;
                    GAP5 = userRatings["PR5"].GAP;
                    GAPDIFF5 = userRatings["PR5"].GAPDIFF;
                    GAPPROP5 = userRatings["PR5"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR6"))
                {
                    MYCALC6 = userRatings["PR6"].MYCALC;
                    CR6 = userRatings["PR6"].CR;
                    GAP6 = userRatings["PR6"].GAP;
                    GAPDIFF6 = userRatings["PR6"].GAPDIFF;
                    GAPPROP6 = userRatings["PR6"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR7"))
                {
                    MYCALC7 = userRatings["PR7"].MYCALC;
                    CR7 = userRatings["PR7"].CR;
                    GAP7 = userRatings["PR7"].GAP;
                    GAPDIFF7 = userRatings["PR7"].GAPDIFF;
                    GAPPROP7 = userRatings["PR7"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR8"))
                {
                    MYCALC8 = userRatings["PR8"].MYCALC;
                    CR8 = userRatings["PR8"].CR;
                    GAP8 = userRatings["PR8"].GAP;
                    GAPDIFF8 = userRatings["PR8"].GAPDIFF;
                    GAPPROP8 = userRatings["PR8"].GAPPROP;
                }

                if (userRatings.ContainsKey("PR9"))
                {
                    MYCALC9 = userRatings["PR9"].MYCALC;
                    CR9 = userRatings["PR9"].CR;
                    GAP9 = userRatings["PR9"].GAP;
                    GAPDIFF9 = userRatings["PR9"].GAPDIFF;
                    GAPPROP9 = userRatings["PR9"].GAPPROP;
                }

                // ContainsKey matches whole keys, so "PR10" and "PR1" are looked up as distinct
                // entries under the dictionary's own comparer.
                if (userRatings.ContainsKey("PR10"))
                {
                    MYCALC10 = userRatings["PR10"].MYCALC;
                    CR10 = userRatings["PR10"].CR;
                    GAP10 = userRatings["PR10"].GAP;
                    GAPDIFF10 = userRatings["PR10"].GAPDIFF;
                    GAPPROP10 = userRatings["PR10"].GAPPROP;
                }
            }
        }
        #endregion

        #region props
        /// <summary>
        /// Fixed holds a number as text, "N/A" or null, depending on which constructor path ran.
        /// </summary>
        public string Fixed { get; set; }
        /// <summary>
        /// Returns 0 when Fixed is null, empty or "N/A", so a missing price and a zero price look
        /// alike here.
        /// </summary>
        public double FixedDisplay
        {
            get
            {
                double fixedNumber;
                // double.TryParse returns false for null, so an unset Fixed reaches the 0.0
                // fallback without throwing. Parsing uses the current culture, which matches how
                // the constructor wrote the text.
                if(double.TryParse(Fixed, out fixedNumber))
                {
                    return fixedNumber;
                }

                return 0.0;
            }
        }

        public string TBRating { get; set; }

        /// <summary>
        /// TBMM is null, "0", "N/A"-free numeric text, or a signed value rounded to one decimal.
        /// The numeric form is exposed through TBMMDisplay.
        /// </summary>
        public string TBMM { get; set; }
        /// <summary>
        /// As with FixedDisplay, null, empty or non-numeric TBMM reads as 0.
        /// </summary>
        public double TBMMDisplay
        {
            get
            {
                double tbmmNumber;
                if (double.TryParse(TBMM, out tbmmNumber))
                {
                    return tbmmNumber;
                }

                return 0.0;
            }
        }

        /// <summary>
        /// SB1W and SB2W are "N/A", number text or null. They have no numeric getter, so sorting
        /// them compares text.
        /// </summary>
        public string SB1W { get; set; }

        public string SB2W { get; set; }

        /// <summary>
        /// MM can stay null after construction. Unlike TBMM, it has no numeric display getter.
        /// </summary>
        public string MM { get; set; }

        /// <summary>
        /// The constructor does not set RatingPlus, so RatingPlusJockey is 30 - CJTR until a caller
        /// assigns it. For example, a CJTR of 12.34 gives 17.66, which rounds to 17.7.
        /// </summary>
        public double RatingPlus { get; set; }

        public double RatingPlusJockey
        {
            // The result is rounded to one decimal place. For example, RatingPlus 80 and CJTR
            // 12.34 give 80 + 30 - 12.34 = 97.66, which becomes 97.7.
            get { return Math.Round(RatingPlus + 30 - CJTR, 1); }
        }

        /// <summary>
        /// MR holds no state of its own. Each read calls StatisticsHelper again with the current
        /// six inputs.
        /// </summary>
        public double MR
        {
            get
            {
                // Computed on every read from the current MPR, RP, FIN, BSR, LSR and ADR, so
                // setting those later changes MR, MRPlus and RatingPlusJockey.
                return StatisticsHelper.MR(MPR, RP, FIN, BSR, LSR, ADR);
            }
        }

        public double MRPlus
        {
            get
            {
                // For example, MR 95 and CJTR 12.34 give 82.66, which rounds to 82.7.
                return Math.Round(MR - CJTR, 1);
            }
        }

        /// <summary>
        /// MRMultiple takes the same six inputs as MR. What it computes from them is decided inside
        /// StatisticsHelper.
        /// </summary>
        public double MRMultiple
        {
            get
            {
                return StatisticsHelper.MRMultiple(MPR, RP, FIN, BSR, LSR, ADR);
            }
        }

        /// <summary>
        /// The constructor does not set CJTR, so it starts at 0. Until a caller assigns it, MRPlus
        /// is simply MR rounded to one decimal.
        /// </summary>
        public double CJTR { get; set; }

        /// <summary>
        /// FinRate and every JockeyRate property are left unset by the constructor and read 0 until
        /// assigned.
        /// </summary>
        public int FinRate { get; set; }
        public double JockeyRate { get; set; }
        public double JockeyRate2yo { get; set; }
        public double JockeyRate3yo { get; set; }
        public double JockeyRate4yo { get; set; }
        public double JockeyRate1st { get; set; }
        public double JockeyRate2nd { get; set; }
        public double JockeyRate3rd { get; set; }
        public double JockeyRate4th { get; set; }
        public double JockeyRateHtrp { get; set; }
        public double JockeyRateNhtrp { get; set; }
        public double JockeyRateColtrp { get; set; }
        public double JockeyRateFillyrp { get; set; }
        public double JockeyRateGeldingrp { get; set; }
        public double JockeyRateHorserp { get; set; }
        public double JockeyRateMarerp { get; set; }
        public double JockeyRate01150rp { get; set; }
        public double JockeyRate11511250rp { get; set; }
        public double JockeyRate12511450rp { get; set; }
        public double JockeyRate14511700rp { get; set; }
        public double JockeyRate17012300rp { get; set; }
        public double JockeyRate23009999rp { get; set; }
        public double JockeyRateOtrrp { get; set; }

        /// <summary>
        /// The TrainerRate properties mirror the JockeyRate ones suffix for suffix. The constructor
        /// leaves them at 0 as well.
        /// </summary>
        public double TrainerRate { get; set; }
        public double TrainerRate2yo { get; set; }
        public double TrainerRate3yo { get; set; }
        public double TrainerRate4yo { get; set; }
        public double TrainerRate1st { get; set; }
        public double TrainerRate2nd { get; set; }
        public double TrainerRate3rd { get; set; }
        public double TrainerRate4th { get; set; }
        public double TrainerRateHtrp { get; set; }
        public double TrainerRateNhtrp { get; set; }
        public double TrainerRateColtrp { get; set; }
        public double TrainerRateFillyrp { get; set; }
        public double TrainerRateGeldingrp { get; set; }
        public double TrainerRateHorserp { get; set; }
        public double TrainerRateMarerp { get; set; }
        public double TrainerRate01150rp { get; set; }
        public double TrainerRate11511250rp { get; set; }
        public double TrainerRate12511450rp { get; set; }
        public double TrainerRate14511700rp { get; set; }
        public double TrainerRate17012300rp { get; set; }
        public double TrainerRate23009999rp { get; set; }
        public double TrainerRateOtrrp { get; set; }

        public bool Highlight { get; set; }

        /// <summary>
        /// CPrice is either a "$" text price or an empty string. Its number lives in CPriceInt.
        /// </summary>
        public string CPrice { get; set; }

        public double CPriceInt { get; set; } 
        public string RaceComment { get; set; }

        public int RaceNumber { get; set; }

        public string TabNoScratching
        {
            // A scratched runner shows as, for example, "5 Scr" for TabNo 5. Otherwise the plain
            // number is shown.
            get { return Scratching > 0 ? string.Format("{0} Scr", TabNo) : TabNo.ToString(CultureInfo.InvariantCulture); }
        }
        /// <summary>
        /// TabNoScratching formats TabNo with the invariant culture in the plain case but with the
        /// current culture in the scratched case.
        /// </summary>
        public int TabNo { get; set; }

        /// <summary>
        /// EmergencyStarter, City, ColorHorse and Sex are not set by the constructor and read null
        /// until assigned.
        /// </summary>
        public string EmergencyStarter { get; set; }

        public string Form { get; set; }

        public string Horse { get; set; }

        public string HorseName { get; set; }

        public string City { get; set; }

        public int BarrierPosition { get; set; }

        public string Jockey { get; set; }

        public double JockeyAllowance { get; set; }

        public double Weight { get; set; }

        /// <summary>
        /// Stakes is not set by the constructor. The runner record's Stakes value goes into
        /// EarningsInt instead.
        /// </summary>
        public int Stakes { get; set; }

        public string Earnings { get; set; }

        public int EarningsInt { get; set; }

        /// <summary>
        /// AgeHorse is the numeric age from statistics, and 0 when statistics is null.
        /// </summary>
        public int AgeHorse { get; set; }

        public string ColorHorse { get; set; }

        public string Sex { get; set; }

        public string CombinedSex { get; set; }

        public string Trainer { get; set; }

        public string TrainersLocation { get; set; }


        /// <summary>
        /// StartsHorse through FirstUpThirdPlaces are counts that the constructor leaves at 0.
        /// </summary>
        public int StartsHorse { get; set; }

        public int Wins { get; set; }

        public int SecondPlaces { get; set; }

        public int ThirdPlaces { get; set; }

        public int TrackDistanceStarts { get; set; }

        public int TrackDistanceWins { get; set; }

        public int TrackDistanceSecondPlaces { get; set; }

        public int TrackDistanceThirdPlaces { get; set; }

        public int TrackConditionStarts { get; set; }

        public int TrackConditionWins { get; set; }

        public int TrackConditionSecondPlaces { get; set; }

        public int TrackConditionThirdPlaces { get; set; }

        public int FastStarts { get; set; }

        public int FastWins { get; set; }

        public int FastSecondPlaces { get; set; }

        public int FastThirdPlaces { get; set; }

        public int GoodStarts { get; set; }

        public int GoodWins { get; set; }

        public int GoodSecondPlaces { get; set; }

        public int GoodThirdPlaces { get; set; }

        public int DeadStarts { get; set; }

        public int DeadWins { get; set; }

        public int DeadSecondPlaces { get; set; }

        public int DeadThirdPlaces { get; set; }

        public int SlowStarts { get; set; }

        public int SlowWins { get; set; }

        public int SlowSecondPlaces { get; set; }

        public int SlowThirdPlaces { get; set; }

        public int HeavyStarts { get; set; }

        public int HeavyWins { get; set; }

        public int HeavySecondPlaces { get; set; }

        public int HeavyThirdPlaces { get; set; }

        public int FirstUpStarts { get; set; }

        public int FirstUpWins { get; set; }

        public int FirstUpSecondPlaces { get; set; }

        public int FirstUpThirdPlaces { get; set; }

        /// <summary>
        /// DaysSinceLastStart is left unset. The constructor fills the separate DAYS property from
        /// statistics.
        /// </summary>
        public int DaysSinceLastStart { get; set; }

        public int Runs { get; set; }


        /// <summary>
        /// DistanceDifference and WeightDifference are left unset. DDIST and DWGT from statistics
        /// are separate properties.
        /// </summary>
        public int DistanceDifference { get; set; }

        public double WeightDifference { get; set; }


        /// <summary>
        /// Breeding, Owners, Silks and DistanceWins are left null. The breeding lines go to Sire,
        /// Dam and DamSire instead.
        /// </summary>
        public string Breeding { get; set; }

        public string Owners { get; set; }

        public string Silks { get; set; }

        public string DistanceWins { get; set; }


        /// <summary>
        /// BaseRating and PKDRating are left at 0. The same runner values are stored in BASE and
        /// PEAK.
        /// </summary>
        public double BaseRating { get; set; }

        public double PKDRating { get; set; }

        public double CISRatedPrice { get; set; }

        public string CISRatedPriceDisplay
        {
            // Zero or negative shows as "0", not empty, and a positive value gets a "$" prefix,
            // for example 4.5 becomes "$4.5". The L3ODDS, L2ODDS, LSODDS, RODDS, BODDS, PODDS and
            // MPDIV2 displays follow the same rule.
            get { return CISRatedPrice > 0 ? string.Format("${0}", CISRatedPrice) : "0"; }
        }

        /// <summary>
        /// LastBeatenDistance, RatedMargin and CISRank are not set by the constructor.
        /// </summary>
        public int LastBeatenDistance { get; set; }

        public int Scratching { get; set; }


        public double RatedMargin { get; set; }


        public int CISRank { get; set; }

        /// <summary>
        /// The three start dates are not set by the constructor and read DateTime.MinValue until
        /// assigned.
        /// </summary>
        public DateTime LastStartDate { get; set; }

        public DateTime SecondLastStartDate { get; set; }

        public DateTime ThirdLastStartDate { get; set; }

        /// <summary>
        /// The three speed ratings are left at 0 by the constructor.
        /// </summary>
        public double LastStartSpeedRating { get; set; }

        public double SecondLastStartSpeedRating { get; set; }

        public double ThirdLastStartSpeedRating { get; set; }





        /// <summary>
        /// DATE also reads DateTime.MinValue until assigned. DOW through TN are strings that the
        /// constructor does not set.
        /// </summary>
        public DateTime DATE { get; set; }

        public string DOW { get; set; }

        public string JUMP { get; set; }

        public string TRACK { get; set; }

        public string TCD { get; set; }

        public string C { get; set; }

        public string DIST { get; set; }

        public string G { get; set; }

        public string PRIZEMONEY { get; set; }

        public string CLASS { get; set; }

        public string RAGE { get; set; }

        public string REST { get; set; }

        public string LIMW { get; set; }

        public string AB { get; set; }

        public string FS { get; set; }

        public string FU { get; set; }

        public string LW { get; set; }

        public string MS { get; set; }

        public string RN { get; set; }

        public string TN { get; set; }

        /// <summary>
        /// The FinishPosition properties are declared from 4 down to 1 and are all left unset here.
        /// </summary>
        public string FinishPosition4 { get; set; }

        public string FinishPosition3 { get; set; }

        public string FinishPosition2 { get; set; }

        public string FinishPosition1 { get; set; }

        /// <summary>
        /// HORSE, BP, STS and PL1 to PL3 are not set. HORSE is a separate property from Horse.
        /// </summary>
        public string HORSE { get; set; }

        public string BP { get; set; }

        /// <summary>
        /// WGHT comes from statistics, and 0 when statistics is null.
        /// </summary>
        public double WGHT { get; set; }

        public string STS { get; set; }

        public string PL1 { get; set; }

        public string PL2 { get; set; }

        public string PL3 { get; set; }

        /// <summary>
        /// WIN through GPP are doubles copied from statistics.
        /// </summary>
        public double WIN { get; set; }

        public double PLC { get; set; }

        public double DWP { get; set; }

        public double DPP { get; set; }

        public double TWP { get; set; }

        public double TPP { get; set; }

        public double GWP { get; set; }

        public double GPP { get; set; }

        public string API { get; set; }

        public double APISort { get; set; }

        /// <summary>
        /// DAYS is an int from statistics. DAY2 and DAY3 are strings that the constructor does not
        /// set.
        /// </summary>
        public int DAYS { get; set; }

        public string DAY2 { get; set; }

        public string DAY3 { get; set; }

        public int RB { get; set; }

        public string AGE { get; set; }

        public string SEX { get; set; }

        public int Rank { get; set; }

        public int WR { get; set; }

        public int PR { get; set; }

        public double DIFF { get; set; }

        public double DDIST { get; set; }

        public double DDLBD { get; set; }

        public string D { get; set; }

        public string TC { get; set; }

        public string MET { get; set; }

        public string SAT { get; set; }

        public string FAV { get; set; }

        public string TAT { get; set; }

        public string IMP { get; set; }

        public string WNF { get; set; }

        public double IN { get; set; }

        public double OUT { get; set; }

        public double DWGT { get; set; }

        /// <summary>
        /// Like the other *Display getters, this formats with the current culture, so 4.5 may
        /// appear as "$4,5".
        /// </summary>
        public double L3ODDS { get; set; }

        public string L3ODDSDisplay
        {
            get { return L3ODDS > 0 ? string.Format("${0}", L3ODDS) : "0"; }
        }

        public double L2ODDS { get; set; }

        public string L2ODDSDisplay
        {
            get { return L2ODDS > 0 ? string.Format("${0}", L2ODDS) : "0"; }
        }

        public double LSODDS { get; set; }

        public string LSODDSDisplay
        {
            get { return LSODDS > 0 ? string.Format("${0}", LSODDS) : "0"; }
        }

        public double RODDS { get; set; }

        public string RODDSDisplay
        {
            get { return RODDS > 0 ? string.Format("${0}", RODDS) : "0"; }
        }

        public double RLEN { get; set; }

        /// <summary>
        /// RP is one of the six MR inputs. Changing it after construction changes MR, MRPlus and
        /// MRMultiple.
        /// </summary>
        public int RP { get; set; }

        public int BRR { get; set; }

        public int PRR { get; set; }

        /// <summary>
        /// WINDIV, PLCDIV and FDIV are not set by the constructor.
        /// </summary>
        public string WINDIV { get; set; }

        public string PLCDIV { get; set; }

        public double SPDIV { get; set; }

        /// <summary>
        /// SPR and SPDIV are equal after construction because both come from CPrice. Setting one
        /// afterwards does not change the other.
        /// </summary>
        public double SPR { get; set; }

        public string FDIV { get; set; }

        /// <summary>
        /// FIN is another of the MR inputs, copied from statistics.
        /// </summary>
        public int FIN { get; set; }

        public double MG1 { get; set; }

        public double MG2 { get; set; }

        public double MG3 { get; set; }

        public double ST1 { get; set; }

        public double ST2 { get; set; }

        public double ST3 { get; set; }

        /// <summary>
        /// PEAK and BASE come from the runner record even when statistics is null.
        /// </summary>
        public double PEAK { get; set; }

        public double BASE { get; set; }

        /// <summary>
        /// G1 to G3 are not set. The nearby T1 to T3 and S1 to S3 ints are filled from statistics.
        /// </summary>
        public string G1 { get; set; }

        public string G2 { get; set; }

        public string G3 { get; set; }

        public int T1 { get; set; }

        public int T2 { get; set; }

        public int T3 { get; set; }

        public int S1 { get; set; }

        public int S2 { get; set; }

        public int S3 { get; set; }

        /// <summary>
        /// LFS through HGW are text properties that the constructor leaves null.
        /// </summary>
        public string LFS { get; set; }

        public string TDS { get; set; }

        public string TDW { get; set; }

        public string TD2 { get; set; }

        public string TD3 { get; set; }

        public string TCS { get; set; }

        public string TCW { get; set; }

        public string TC2 { get; set; }

        public string TC3 { get; set; }

        public string FUS { get; set; }

        public string FUW { get; set; }

        public string FU2 { get; set; }

        public string FU3 { get; set; }

        public string FGS { get; set; }

        public string FGW { get; set; }

        public string GGS { get; set; }

        public string GGW { get; set; }

        public string DGS { get; set; }

        public string DGW { get; set; }

        public string SGS { get; set; }

        public string SGW { get; set; }

        public string HGS { get; set; }

        public string HGW { get; set; }

        /// <summary>
        /// COMMENT is not set. The comment record's text goes into RaceComment instead.
        /// </summary>
        public string COMMENT { get; set; }

        public string JOCKEY { get; set; }

        public int ALL { get; set; }

        /// <summary>
        /// JRT is not set by the constructor.
        /// </summary>
        public string JRT { get; set; }

        public double WOLW { get; set; }

        public double WBTW { get; set; }

        /// <summary>
        /// TRAINER, SYSTEMNAME and LISTNAME are not set. Trainer holds the runner record's value.
        /// </summary>
        public string TRAINER { get; set; }

        public string SYSTEMNAME { get; set; }

        public string LISTNAME { get; set; }


        /// <summary>
        /// BRT is an int and PRT a double, both from statistics.
        /// </summary>
        public int BRT { get; set; }

        public double PRT { get; set; }

        public double BODDS { get; set; }

        public string BODDSDisplay
        {
            get { return BODDS > 0 ? string.Format("${0}", BODDS) : "0"; }
        }

        public double PODDS { get; set; }

        public string PODDSDisplay
        {
            get { return PODDS > 0 ? string.Format("${0}", PODDS) : "0"; }
        }


        /// <summary>
        /// These unsuffixed values come from statistics and are independent of the numbered
        /// user-rating sets.
        /// </summary>
        public double MYCALC { get; set; }


        public double CR { get; set; }


        public double GAP { get; set; }


        public double GAPDIFF { get; set; }


        public double GAPPROP { get; set; }


        /// <summary>
        /// The fifty numbered properties, five for each of the ten sets, are filled only from
        /// userRatings. A set whose key is absent keeps 0.
        /// </summary>
        public double MYCALC1 { get; set; }


        public double CR1 { get; set; }


        public double GAP1 { get; set; }


        public double GAPDIFF1 { get; set; }


        public double GAPPROP1 { get; set; }


        public double MYCALC2 { get; set; }


        public double CR2 { get; set; }


        public double GAP2 { get; set; }


        public double GAPDIFF2 { get; set; }


        public double GAPPROP2 { get; set; }


        public double MYCALC3 { get; set; }


        public double CR3 { get; set; }


        public double GAP3 { get; set; }


        public double GAPDIFF3 { get; set; }


        public double GAPPROP3 { get; set; }


        public double MYCALC4 { get; set; }


        public double CR4 { get; set; }


        public double GAP4 { get; set; }


        public double GAPDIFF4 { get; set; }


        public double GAPPROP4 { get; set; }


        public double MYCALC5 { get; set; }


        public double CR5 { get; set; }


        public double GAP5 { get; set; }


        public double GAPDIFF5 { get; set; }


        public double GAPPROP5 { get; set; }


        public double MYCALC6 { get; set; }


        public double CR6 { get; set; }


        public double GAP6 { get; set; }


        public double GAPDIFF6 { get; set; }


        public double GAPPROP6 { get; set; }


        public double MYCALC7 { get; set; }


        public double CR7 { get; set; }


        public double GAP7 { get; set; }


        public double GAPDIFF7 { get; set; }


        public double GAPPROP7 { get; set; }


        public double MYCALC8 { get; set; }


        public double CR8 { get; set; }


        public double GAP8 { get; set; }


        public double GAPDIFF8 { get; set; }


        public double GAPPROP8 { get; set; }


        public double MYCALC9 { get; set; }


        public double CR9 { get; set; }


        public double GAP9 { get; set; }


        public double GAPDIFF9 { get; set; }


        public double GAPPROP9 { get; set; }


        public double MYCALC10 { get; set; }


        public double CR10 { get; set; }


        public double GAP10 { get; set; }


        public double GAPDIFF10 { get; set; }


        public double GAPPROP10 { get; set; }
        /// <summary>
        /// DUP through LALL are strings that the constructor does not set.
        /// </summary>
        public string DUP { get; set; }
        public string TF { get; set; }
        public string TDST { get; set; }
        public string LTRACK { get; set; }
        public string LR { get; set; }
        public string LCLAS { get; set; }
        public string LA { get; set; }
        public string LSEX { get; set; }
        public string LTIME { get; set; }
        public string LALL { get; set; }
        /// <summary>
        /// MPDIV stays null after construction even though statistics.MPDIV drives MM and TBMM. The
        /// price actually used is therefore not visible on this object.
        /// </summary>
        public string MPDIV { get; set; }
        public double MPDIV2 { get; set; }
        public string MPDIV2Display
        {
            get { return MPDIV2 > 0 ? string.Format("${0}", MPDIV2) : "0"; }
        }
        public int MPR { get; set; }
        public double HCP { get; set; }
        public int HCR { get; set; }
        public int BWK { get; set; }
        public int BSR { get; set; }
        public int PKR { get; set; }
        public int LSR { get; set; }
        /// <summary>
        /// LAY is not set. The surrounding MPR, HCP, HCR, BWK, BSR, PKR, LSR, ADP, ADR, AWP and AWR
        /// come from statistics.
        /// </summary>
        public string LAY { get; set; }
        public double ADP { get; set; }
        public int ADR { get; set; }
        public double AWP { get; set; }
        public int AWR { get; set; }
        /// <summary>
        /// BSTRING through FFDIV are strings that the constructor does not set.
        /// </summary>
        public string BSTRING { get; set; }
        public string QNBET { get; set; }
        public string EXBET { get; set; }
        public string TTBET { get; set; }
        public string FFBET { get; set; }
        public string QNDIV { get; set; }
        public string EXDIV { get; set; }
        public string TTDIV { get; set; }
        public string FFDIV { get; set; }
        /// <summary>
        /// TDisplay and TInt are copied from the runner record.
        /// </summary>
        public string TDisplay { get; set; }
        public int TInt { get; set; }


        /// <summary>
        /// T1R through FF are doubles left at 0 by the constructor. T4 is a double, while T1 to T3
        /// are ints filled from statistics.
        /// </summary>
        public double T1R { get; set; }
        public double T2R { get; set; }
        public double T3R { get; set; }
        public double T4 { get; set; }
        public double WN { get; set; }
        public double PD1 { get; set; }
        public double PD2 { get; set; }
        public double PD3 { get; set; }
        public double QN { get; set; }
        public double EX { get; set; }
        public double TT { get; set; }
        public double FF { get; set; }

        #endregion

        /// <summary>
        /// DOBDisplay comes from the comment record, not the runner record, and is an empty string
        /// when that record is null.
        /// </summary>
        public string DOBDisplay { get; set; }

        /// <summary>
        /// These three properties are filled from the runner record's breeding fields as mapped in
        /// the constructor.
        /// </summary>
        public string Sire { get; set; }
        public string Dam { get; set; }
        public string DamSire { get; set; }


        /// <summary>
        /// Must not be null for the CNS1 to CNS10 getters to work. The constructor starts it empty,
        /// so every CNSn reads 0.0 until items are added.
        /// </summary>
        public List<CNS> CNSList { get; set; }
        public double CNS1
        {
            // CNSn is the nth list item, and a list shorter than n gives 0.0. Items past the tenth
            // are never exposed.
            get { return CNSList.Count > 0 ? CNSList[0].Value : 0.0; }
        }

        /// <summary>
        /// For example, with three items CNS1 to CNS3 return their values and CNS4 onward return
        /// 0.0, so a stored 0 and a missing item look alike.
        /// </summary>
        public double CNS2
        {
            get { return CNSList.Count > 1 ? CNSList[1].Value : 0.0; }
        }

        public double CNS3
        {
            get { return CNSList.Count > 2 ? CNSList[2].Value : 0.0; }
        }

        public double CNS4
        {
            get { return CNSList.Count > 3 ? CNSList[3].Value : 0.0; }
        }

        public double CNS5
        {
            get { return CNSList.Count > 4 ? CNSList[4].Value : 0.0; }
        }

        public double CNS6
        {
            get { return CNSList.Count > 5 ? CNSList[5].Value : 0.0; }
        }

        public double CNS7
        {
            get { return CNSList.Count > 6 ? CNSList[6].Value : 0.0; }
        }

        public double CNS8
        {
            get { return CNSList.Count > 7 ? CNSList[7].Value : 0.0; }
        }

        public double CNS9
        {
            get { return CNSList.Count > 8 ? CNSList[8].Value : 0.0; }
        }

        public double CNS10
        {
            get { return CNSList.Count > 9 ? CNSList[9].Value : 0.0; }
        }

    }
}
