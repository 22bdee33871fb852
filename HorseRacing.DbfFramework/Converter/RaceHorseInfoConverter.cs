/*
 * Builds one RaceHorseInfo per row of the runner table by running the lambda through
 * EntityMapper.Convert. The converter keeps no state and checks nothing itself, so what a blank
 * field becomes is decided by the typed row getters. Property names are longer than the column
 * names and often differ from them, for example STARTS fills StartsHorse, AGE fills AgeHorse,
 * BARRIER fills BarrierPosition and TRAINERLOC fills TrainersLocation. When a column is renamed,
 * search for the quoted column string, not the property.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    /// <summary>
    /// Each four-column record group maps to four properties ending in Starts, Wins, SecondPlaces
    /// and ThirdPlaces. TD maps to TrackDistance and TC to TrackCondition, so TCS fills
    /// TrackConditionStarts and FIRSTUP3 fills FirstUpThirdPlaces.
    /// </summary>
    public static class RaceHorseInfoConverter
    {
        /// <summary>
        /// One runner per row of a meeting's runner file, with a fresh Id by which the program
        /// finds it again. A DBF field name holds at most ten characters, so the record columns
        /// are short: for each of the track/distance, this-track, fast, good, dead, slow, heavy
        /// and first-up records the starts, wins, seconds and thirds are xxS, xxW, xx2 and xx3.
        /// </summary>
        public static List<RaceHorseInfo> Convert(DataTable table)
        {
            // LSDATE, LS2DATE and LS3DATE fill LastStartDate, SecondLastStartDate and
            // ThirdLastStartDate in that order, and LSSR, LS2SR and LS3SR fill the matching speed
            // ratings. EMERGENCY, FORM and DISTWINS are read as text. STAKES, AGE, DAYS, DISTDIFF
            // and LBD are whole numbers. WEIGHT, ALLOWANCE, WGTDIFF and the rating and price
            // columns are doubles. Each getter must agree with the property's type in
            // RaceHorseInfo, or the code will not compile, apart from an int getter into a double
            // property, which converts silently.
            return EntityMapper.Convert<RaceHorseInfo>(table, row => new RaceHorseInfo
            {
                Id = System.Guid.NewGuid(),
                RaceNumber = row.GetInt("RACENUMBER"),
                TabNo = row.GetInt("TABNO"),
                EmergencyStarter = row.GetString("EMERGENCY"),
                Form = row.GetString("FORM"),
                Horse = row.GetString("HORSE"),
                City = row.GetString("CITY"),
                BarrierPosition = row.GetInt("BARRIER"),
                Jockey = row.GetString("JOCKEY"),
                JockeyAllowance = row.GetDouble("ALLOWANCE"),
                Weight = row.GetDouble("WEIGHT"),
                Stakes = row.GetInt("STAKES"),
                AgeHorse = row.GetInt("AGE"),
                ColorHorse = row.GetString("COLOR"),
                Sex = row.GetString("SEX"),
                Trainer = row.GetString("TRAINER"),
                TrainersLocation = row.GetString("TRAINERLOC"),
                StartsHorse = row.GetInt("STARTS"),
                Wins = row.GetInt("WINS"),
                SecondPlaces = row.GetInt("SECONDS"),
                ThirdPlaces = row.GetInt("THIRDS"),
                TrackDistanceStarts = row.GetInt("TDS"),
                TrackDistanceWins = row.GetInt("TDW"),
                TrackDistanceSecondPlaces = row.GetInt("TD2"),
                TrackDistanceThirdPlaces = row.GetInt("TD3"),
                TrackConditionStarts = row.GetInt("TCS"),
                TrackConditionWins = row.GetInt("TCW"),
                TrackConditionSecondPlaces = row.GetInt("TC2"),
                TrackConditionThirdPlaces = row.GetInt("TC3"),
                FastStarts = row.GetInt("FASTS"),
                FastWins = row.GetInt("FASTW"),
                FastSecondPlaces = row.GetInt("FAST2"),
                FastThirdPlaces = row.GetInt("FAST3"),
                GoodStarts = row.GetInt("GOODS"),
                GoodWins = row.GetInt("GOODW"),
                GoodSecondPlaces = row.GetInt("GOOD2"),
                GoodThirdPlaces = row.GetInt("GOOD3"),
                DeadStarts = row.GetInt("DEADS"),
                DeadWins = row.GetInt("DEADW"),
                DeadSecondPlaces = row.GetInt("DEAD2"),
                DeadThirdPlaces = row.GetInt("DEAD3"),
                SlowStarts = row.GetInt("SLOWS"),
                SlowWins = row.GetInt("SLOWW"),
                SlowSecondPlaces = row.GetInt("SLOW2"),
                SlowThirdPlaces = row.GetInt("SLOW3"),
                HeavyStarts = row.GetInt("HEAVYS"),
                HeavyWins = row.GetInt("HEAVYW"),
                HeavySecondPlaces = row.GetInt("HEAVY2"),
                HeavyThirdPlaces = row.GetInt("HEAVY3"),
                FirstUpStarts = row.GetInt("FIRSTUPS"),
                FirstUpWins = row.GetInt("FIRSTUPW"),
                FirstUpSecondPlaces = row.GetInt("FIRSTUP2"),
                FirstUpThirdPlaces = row.GetInt("FIRSTUP3"),
                DaysSinceLastStart = row.GetInt("DAYS"),
                Runs = row.GetInt("RUNS"),
                DistanceDifference = row.GetInt("DISTDIFF"),
                WeightDifference = row.GetDouble("WGTDIFF"),
                Breeding = row.GetString("BREEDING"),
                Owners = row.GetString("OWNERS"),
                Silks = row.GetString("SILKS"),
                DistanceWins = row.GetString("DISTWINS"),
                BaseRating = row.GetDouble("BASE"),
                PKDRating = row.GetDouble("PKD"),
                CISRatedPrice = row.GetDouble("CISPRICE"),
                LastBeatenDistance = row.GetInt("LBD"),
                RatedMargin = row.GetDouble("RATEDMARG"),
                CISRank = row.GetInt("CISRANK"),
                CPrice = row.GetDouble("CPRICE"),
                LastStartDate = row.GetDateTime("LSDATE"),
                SecondLastStartDate = row.GetDateTime("LS2DATE"),
                ThirdLastStartDate = row.GetDateTime("LS3DATE"),
                LastStartSpeedRating = row.GetDouble("LSSR"),
                SecondLastStartSpeedRating = row.GetDouble("LS2SR"),
                ThirdLastStartSpeedRating = row.GetDouble("LS3SR")
            });
        }
    }
}
