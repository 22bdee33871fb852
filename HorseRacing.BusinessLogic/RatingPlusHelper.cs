/*
 * Picks the earlier run or runs of one horse whose CR figures serve as the reference for today's
 * race. A manual entry from CRRatingManager wins while its run is still in the list. Otherwise the
 * CRFigure setting in MainSettingsManager picks a method. The Calculated method splits the history
 * at gaps of more than 30 days, counts how many runs today's race is into the current preparation,
 * and takes the run at that same position in the previous preparation, falling back to the latest
 * non-trial run. The result is a one-item list, up to two runs for LastStart, or null when no run
 * fits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace HorseRacing.BusinessLogic
{
    /// <summary>
    /// Chooses which earlier results of one horse give its reference rating figure. horseStats must
    /// be newest first, with horseStats[0] as the race being rated.
    /// </summary>
    public static class RatingPlusHelper
    {
        /// <summary>
        /// Runs whose CLASS equals this value are skipped by every selection below.
        /// </summary>
        public const String Btria = "Btria";

        /// <summary>
        /// Indexes horseStats[0] before any count check, so the list must hold at least today's
        /// race. The method writes DaysInt on horseStats[0] in the Calculated branch.
        /// </summary>
        public static List<HorseStats> GetLastHorseStats(List<HorseStats> horseStats, String horseName)
        {
            // A manual choice is keyed to today's race (horseStats[0]) and the horse name, ignoring
            // case. It wins over every method below.
            var crRating = CRRatingManager.Instance.Data.CRRatingList.FirstOrDefault(item => item.DateTicks == horseStats[0].DateTicks && item.Track == horseStats[0].Track &&
                item.RaceNumber == horseStats[0].RaceNumber && String.Compare(item.HorseName, horseName, true, CultureInfo.InvariantCulture) == 0);

            if (crRating != null)
            {
                // Finds the chosen earlier run in this horse's own history by date, track, race
                // number and horse name, ignoring case.
                var hStat = horseStats.FirstOrDefault(item => item.DateTicks == crRating.HorseStatesDateTicks && item.Track == crRating.HorseStatesTrack &&
                    item.RaceNumber == crRating.HorseStatesRaceNumber && String.Compare(item.Horse, crRating.HorseName, true, CultureInfo.InvariantCulture) == 0);

                // If the chosen result is no longer in horseStats, the configured method decides
                // instead.
                if (hStat != null)
                    return new List<HorseStats> { hStat };
            }

            // With only today's race there is no earlier run to pick. This check must also come
            // before horseStats[1] is read below.
            if (horseStats.Count == 1)
                return null;
            // If CRFigure matches none of the branches below, the method returns null at the end.
            if (MainSettingsManager.Instance.Data.CRFigure == CRFigure.Calculated)
            {
                // This writes today's gap since the last run into horseStats[0], so a spell can begin
                // at today's race.
                horseStats[0].DaysInt = TypeConverterHelper.ConvertToInt((horseStats[0].Date - horseStats[1].Date).TotalDays);

                // Takes the newest run that ends a gap of 31 to 2000 days. Because of the write
                // above, this can be today's race itself.
                var firstSpell = horseStats.FirstOrDefault(item => item.DaysInt > 30 && item.DaysInt <= 2000);
                if (firstSpell == null)
                {
                    // With no spell in the history, the latest non-trial run before today is used.
                    for (var i = 1; i < horseStats.Count; i++)
                    {
                        if (horseStats[i].CLASS != Btria)
                            return new List<HorseStats> { horseStats[i] };
                    }
                    return null;
                }

                // The delay bands split the same 31 to 2000 day range: 31 to 41, 42 to 55 and 56
                // to 2000.
                var delayType = DelayType.None;
                if (firstSpell.DaysInt > 30 && firstSpell.DaysInt <= 41)
                {
                    delayType = DelayType.Freshened;
                }

                if (firstSpell.DaysInt > 41 && firstSpell.DaysInt <= 55)
                {
                    delayType = DelayType.LetUp;
                }

                if (firstSpell.DaysInt > 55 && firstSpell.DaysInt <= 2000)
                {
                    delayType = DelayType.Spell;
                }

                // This counts today's run position in the current preparation, trials excluded.
                // For example, today plus a first-up run at horseStats[1] gives 2.
                var racesSinceSpell = 0;
                foreach (var horseStat in horseStats)
                {
                    if (horseStat.CLASS != Btria)
                        racesSinceSpell++;
                    if (Equals(horseStat.Id, firstSpell.Id)) break;
                }

                // From the fourth run of a preparation on, the horse counts as settled, so the
                // latest non-trial run before today is used.
                if (racesSinceSpell > 3)
                {
                    for (var i = 1; i < horseStats.Count; i++)
                    {
                        if (horseStats[i].CLASS != Btria)
                            return new List<HorseStats> { horseStats[i] };
                    }
                    return null;
                }

                // Since firstSpell is the newest match, any other match is older. It marks the
                // first run of the preparation before the current one.
                var nextSpell = horseStats.FirstOrDefault(item => item.DaysInt > 30 && item.DaysInt <= 2000 && !Equals(item.Id, firstSpell.Id));

                if (nextSpell == null)
                {
                    var racesCount = 0;
                    // Walks from the oldest run toward firstSpell, leaving firstSpell out, and
                    // returns the run at today's position in that first stretch. For example, with
                    // racesSinceSpell 2 and older runs A, B, C from oldest, B is returned.
                    for (int i = horseStats.Count - 1; i >= 0; i--)
                    {
                        if (Equals(horseStats[i].Id, firstSpell.Id))
                            break;
                        if (horseStats[i].CLASS != Btria)
                            racesCount++;
                        if (horseStats[i].CLASS != Btria
                            && racesCount == racesSinceSpell)
                            return new List<HorseStats> { horseStats[i] };
                    }
                    var isAfter = false;
                    // If that stretch is too short, this returns the newest non-trial run older
                    // than firstSpell, which is the last run before the current preparation.
                    for (int i = 0; i < horseStats.Count; i++)
                    {
                        if (horseStats[i].CLASS != Btria
                            & isAfter)
                            return new List<HorseStats> { horseStats[i] };
                        if (Equals(horseStats[i].Id, firstSpell.Id))
                            isAfter = true;
                    }
                    for (int i = 1; i < horseStats.Count; i++)
                    {
                        if (horseStats[i].CLASS != Btria)
                            return new List<HorseStats> { horseStats[i] };
                    }
                    return null;
                }

                var reachedNextSpell = false;
                var isDelay = false;
                var result = new List<HorseStats>();
                // Walking from the oldest run, this collects the non-trial runs from nextSpell up
                // to but not including firstSpell. The result is the previous preparation, oldest
                // first, so result[0] is its first-up run. For example, racesSinceSpell 2 with
                // previous runs P1, P2, P3 picks P2.
                for (int i = horseStats.Count - 1; i >= 0; i--)
                {
                    if (Equals(horseStats[i].Id, nextSpell.Id))
                        reachedNextSpell = true;
                    if (Equals(horseStats[i].Id, firstSpell.Id))
                        isDelay = true;
                    if (isDelay)
                        break;
                    if (horseStats[i].CLASS != Btria
                        & reachedNextSpell)
                    {
                        result.Add(horseStats[i]);
                    }
                }
                // An empty result means the previous preparation held only trials.
                if (result.Count == 0)
                {
                    for (var i = 1; i < horseStats.Count; i++)
                    {
                        if (horseStats[i].CLASS != Btria)
                            return new List<HorseStats> { horseStats[i] };
                    }
                    return null;
                }
                // A shorter previous preparation falls back to its last run. Otherwise the run at
                // today's position is used, or its first run while the current one has only trials.
                if (result.Count < racesSinceSpell)
                    return new List<HorseStats> { result.Last() };
                return new List<HorseStats> { result[Math.Max(racesSinceSpell, 1) - 1] };
            }
            else if (MainSettingsManager.Instance.Data.CRFigure == CRFigure.LastStart)
            {
                // Returns the newest two non-trial runs before today, newest first. With none, the
                // list is empty rather than null.
                var races = 0;
                var totalCr = 0.0;
                var results = new List<HorseStats>();
                for (int i = 1; i < horseStats.Count; i++)
                {
                    if (horseStats[i].CLASS != Btria)
                    {
                        results.Add(horseStats[i]);
                        races++;
                        totalCr += horseStats[i].CR;
                    }
                    if (races >= 2)
                        break;
                }
                return results;
            }
            else if (MainSettingsManager.Instance.Data.CRFigure == CRFigure.AverageValue)
            {
                List<HorseStats> list = new List<HorseStats>();
                for (var i = 1; i < horseStats.Count; i++)
                {
                    if (horseStats[i].CLASS != Btria)
                    {
                        list.Add(horseStats[i]);
                    }
                }

                return list.Count <= 0 ? null : new List<HorseStats>() { list.OrderByDescending((item) => item.CR).ToList()[0] };
            }
            else if (MainSettingsManager.Instance.Data.CRFigure == CRFigure.BestValue)
            {
                // Returns the highest-CR non-trial run, the most recent of equals.
                HorseStats best = null;
                for (var i = 1; i < horseStats.Count; i++)
                {
                    if (horseStats[i].CLASS != Btria && (best == null || horseStats[i].CR > best.CR))
                        best = horseStats[i];
                }
                // If every earlier run is a trial, control falls through to the final null.
                if (best != null)
                    return new List<HorseStats>() { best };
            }
            return null;
        }
    }
}
