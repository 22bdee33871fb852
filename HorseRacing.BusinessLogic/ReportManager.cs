/*
 * Turns the race data loaded for one date into per-race horse rankings under a chosen rating key,
 * and writes them either as a comma-separated export or as a fixed-width text report. For each
 * meeting on the date, races are filtered, unfiltered races are read, and each race's entries are
 * combined with statistics, user ratings, SB/TB records, jockey and trainer rates, CNS values and
 * a computed RatingPlus, then sorted by the rating key. The export keeps the first N horses of
 * each sorted race. The report keeps the horse tagged T1 together with its 1-based place in the
 * sorted list. The class holds no per-call state; all data comes from MeetingLoader and the other
 * manager singletons, so results depend on what those have loaded.
 */
namespace HorseRacing.BusinessLogic
{
    using HorseRacing.BusinessEntities;
    using HorseRacing.Common;
    using HorseRacing.Common.Helpers;
    using Horse = HorseRacing.BusinessEntities.Horse;
    using Report = HorseRacing.BusinessEntities.Report;

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Singleton; every public entry point takes a date in ticks, or a race and meeting, and reads
    /// everything else from other singletons.
    /// </summary>
    public sealed class ReportManager
    {
        /// <summary>
        /// Created eagerly when the type is initialised, and the private constructor below prevents
        /// any other instance, so Instance always returns this object.
        /// </summary>
        private static readonly ReportManager _instance = new ReportManager();

        public static ReportManager Instance
        {
            get
            {
                return _instance;
            }
        }

        private ReportManager()
        {

        }

        /// <summary>
        /// Builds a HorseStats row for the horse's run in the current race, so it can be placed
        /// ahead of its history before RatingPlusHelper picks the last run. Track uses the track's
        /// SecondName when the code lookup succeeds, which is the same name form that
        /// GetTrackBySecondName resolves later, and otherwise falls back to the meeting's track
        /// text. Prize is stored in thousands to one decimal: 152500 becomes 152.5. Fields not set
        /// here, such as Marg, LIM and Fin, keep their defaults.
        /// </summary>
        private HorseStats GetTodayHorseStats(MeetingInfo meetingInfo, RaceInfo raceInfo, RaceHorseInfo raceHorseInfo)
        {
            var trackInfo = MeetingLoader.Instance.GetTrackByCode(meetingInfo.TrackCode);

            return new HorseStats
            {
                Id = Guid.NewGuid(),
                Date = meetingInfo.RaceDate,
                Track = trackInfo == null ? meetingInfo.Track : trackInfo.SecondName,
                RaceNumber = raceInfo.RaceNumber,
                AvBase = raceInfo.AvBaseStars,
                CLASS = raceInfo.ClassOfRace,
                Prize = Math.Round(raceInfo.PrizeMoney / 1000d, 1),
                Distance = raceInfo.Distance,
                JOCKEY = raceHorseInfo.Jockey,
                BP = raceHorseInfo.BarrierPosition,
                WGT = raceHorseInfo.Weight,
                ALL = raceHorseInfo.JockeyAllowance

            };

        }
        /// <summary>
        /// For each user-rating source key, keeps the first Statistics whose Horse matches the
        /// given name, compared case-insensitively with the invariant culture. Keys with no match
        /// are left out, so the result can be empty, and later duplicates of the same horse within
        /// one list are ignored.
        /// </summary>
        private Dictionary<string, Statistics> FilterUserRatingsByHorse(Dictionary<string, List<Statistics>> dict, string horse)
        {
            Dictionary<string, Statistics> res = new Dictionary<string, Statistics>();

            foreach (var pair in dict)
            {
                var statistics = pair.Value.Find(item => string.Compare(item.Horse, horse, true, CultureInfo.InvariantCulture) == 0);

                if (statistics != null)
                {
                    res.Add(pair.Key, statistics);
                }
            }

            return res;
        }

        /// <summary>
        /// Builds one RaceHorseStatistics per entry, then renumbers SPR among the runners that are
        /// not scratched. The statistics lookup matches names case-insensitively and yields null
        /// when the horse has none. SB and TB records are matched by tab number and are null when
        /// absent. The list keeps its entry order, except that scratched horses are moved to the
        /// end with SPR 0.
        /// </summary>
        private List<Horse.RaceHorseStatistics> PrepareDataForBind(List<RaceHorseInfo> raceHorseInfos, List<Statistics> statistics, Dictionary<string, List<Statistics>> userRatings, List<SBInfo> sbInfos, List<TBInfo> tbInfos)
        {
            List<Horse.RaceHorseStatistics> unsorted = new List<Horse.RaceHorseStatistics>();
            List<Horse.RaceHorseStatistics> listHorseForSorting = new List<Horse.RaceHorseStatistics>();

            foreach (RaceHorseInfo raceHorseInfo in raceHorseInfos)
            {
                var stat = statistics.Find(item => string.Compare(item.Horse, raceHorseInfo.Horse, true, CultureInfo.InvariantCulture) == 0);
                var userStats = FilterUserRatingsByHorse(userRatings, raceHorseInfo.Horse);

                // The third argument is always null here; the black-book flag, the filtered user
                // ratings and the SB/TB records matching this tab number are passed in.
                var raceStat = new Horse.RaceHorseStatistics(raceHorseInfo, stat, null, BlackBookManager.Instance.ContainsHorse(raceHorseInfo), userStats,
                    sbInfos.FirstOrDefault(item => item.TabNumber == raceHorseInfo.TabNo), tbInfos.FirstOrDefault(item => item.TabNumber == raceHorseInfo.TabNo));
                // Rate tables are keyed by the converted name, so the same conversion must be
                // applied before lookup; names missing from a table leave that rate at its
                // default.
                var jockeyName = NameConverter.ConvertName(raceHorseInfo.Jockey);

                if (RatesLoader.Instance.JockeyRates.ContainsKey(jockeyName))
                {
                    raceStat.JockeyRate = RatesLoader.Instance.JockeyRates[jockeyName].Rate;
                }

                var trainerName = NameConverter.ConvertName(raceHorseInfo.Trainer);

                if (RatesLoader.Instance.TrainerRates.ContainsKey(trainerName))
                {
                    raceStat.TrainerRate = RatesLoader.Instance.TrainerRates[trainerName].Rate;
                }

                listHorseForSorting.Add(raceStat);
               
            }

            // Copies the built items into unsorted in the same order; from here on unsorted is the
            // list that is returned.
            foreach (var raceStat in listHorseForSorting)

            {               

                unsorted.Add(raceStat);

            }

            // Scratched horses are collected first and then removed, so they take no part in the
            // SPR renumbering below.
            List<Horse.RaceHorseStatistics> scratched = new List<Horse.RaceHorseStatistics>();
            foreach (var item in unsorted)
            {
                if (item.Scratching > 0)
                    scratched.Add(item);
            }
            // Iterates backwards so RemoveAt does not shift the next element into an index that
            // has already been visited.
            for (int i = unsorted.Count - 1; i >= 0; i--)
            {
                if (unsorted[i].Scratching > 0)
                    unsorted.RemoveAt(i);
            }

            Int32 newSPR = 1;
            // OrderBy is stable, so runners with equal SPR keep their entry order and get
            // consecutive new numbers. Example: SPR values 5, 2, 9 become 2, 1, 3; the list order
            // itself stays 5, 2, 9 and only the values change.
            List<Horse.RaceHorseStatistics> orderedList = unsorted.OrderBy(item => item.SPR).ToList();
            foreach (var sortedItem in orderedList)
            {
                // Finds the runner in unsorted by exact, case-sensitive Horse equality and
                // overwrites its SPR with the next rank.
                var item = unsorted.FirstOrDefault(f => f.Horse == sortedItem.Horse);
                item.SPR = newSPR;
                newSPR++;
            }

            // Scratched horses are appended after all renumbered runners with SPR 0.
            foreach (var item in scratched)
            {
                item.SPR = 0;
                unsorted.Add(item);
            }


            return unsorted;
        }

        /// <summary>
        /// Produces the full, sorted list of horses for one race. It tags the T1–T4 tab numbers,
        /// builds the base rows, fills CNS values, sets FIN and computes RatingPlus from the
        /// horse's last run, then sorts by the rating key. Horses with no history in horseStats, or
        /// with no last run found, keep the default FIN and RatingPlus.
        /// </summary>
        private List<Horse.RaceHorseStatistics> GetRaceHorseStatistics(RaceInfo raceInfo, MeetingInfo meeting, string rating)
        {
            var raceHorseInfos = MeetingLoader.Instance.GetRaceHorseInfosByMeetingId(meeting.Id, raceInfo.RaceNumber);
            // Tags each entry by comparing its tab number with the race's T1..T4. The else-if
            // chain means a tab equal to several of them takes the lowest. Entries matching none
            // get TInt int.MaxValue, so they order after 1–4 in any ascending comparison of TInt.
            foreach (RaceHorseInfo item in raceHorseInfos)
            {
                // Clears any earlier tag on the object before retagging, so a horse that no longer
                // matches does not keep an old value.
                item.TDisplay = null;
                item.TInt = 0;
                if (item.TabNo == raceInfo.T1)
                {
                    item.TDisplay = "1";
                    item.TInt = 1;
                }
                else if (item.TabNo == raceInfo.T2)
                {
                    item.TDisplay = "2";
                    item.TInt = 2;
                }
                else if (item.TabNo == raceInfo.T3)
                {
                    item.TDisplay = "3";
                    item.TInt = 3;
                }
                else if (item.TabNo == raceInfo.T4)
                {
                    item.TDisplay = "4";
                    item.TInt = 4;
                }
                else
                {
                    item.TInt = int.MaxValue;
                }
            }
            // Statistics are requested as of the meeting's race date in ticks, so they reflect
            // data relative to that day.
            var statistics = MeetingLoader.Instance.GetStatisticsByRaceHorseInfos(raceHorseInfos, meeting.RaceDate.Ticks);
            // Dictionary of past runs per horse, looked up below with the lower-cased horse name.
            var horseStats = MeetingLoader.Instance.GetHorseStats(meeting.Id, true);

            var bindingList = PrepareDataForBind(raceHorseInfos, statistics,
                MeetingLoader.Instance.GetUserRatingsByRaceHorseInfos(raceHorseInfos, meeting.RaceDate),
                MeetingLoader.Instance.GetSBInfos(meeting.Id, raceInfo.RaceNumber), MeetingLoader.Instance.GetTBInfos(meeting.Id, raceInfo.RaceNumber));

            // Runs over the whole list before any sort, so the CNS1–CNS10 keys used by
            // SortByRating are set by the time the list is ordered.
            ConsensisHelper.FillCns(FormulasManager.Instance.ActiveFormulas, bindingList);

            foreach (var item in bindingList)
            {
                // Looks up JockeyRate again by the converted jockey name; a name not in the table
                // leaves the value already on the item.
                var jockeyName = NameConverter.ConvertName(item.Jockey);

                if (RatesLoader.Instance.JockeyRates.ContainsKey(jockeyName))
                {
                    item.JockeyRate = RatesLoader.Instance.JockeyRates[jockeyName].Rate;
                }

                var horse = item.Horse.ToLower();

                // Horses with no entry in the history dictionary skip FIN and RatingPlus entirely.
                if (!horseStats.ContainsKey(horse))
                {
                    continue;
                }
                // FIN comes from the first history row, or 0 when the horse's list is empty.
                item.FIN = horseStats[horse].Count > 0 ? horseStats[horse][0].Fin : 0;

                // Re-reads this horse's entry for the race by its lower-cased name, to build the
                // row for the current run.
                var raceHorseInfo = MeetingLoader.Instance.GetRaceHorseInfosByMeetingIdForHorse(meeting.Id, raceInfo.RaceNumber, horse);

                // The row for the current run goes first and the history follows, and this
                // combined list is what GetLastHorseStats searches.
                List<HorseStats> stats = new List<HorseStats>();
                stats.Add(GetTodayHorseStats(meeting, raceInfo, raceHorseInfo));
                stats.AddRange(horseStats[horse]);

                var lastHorseStats = RatingPlusHelper.GetLastHorseStats(stats, horse);

                // No last run means no RatingPlus; the item keeps its default and the loop moves
                // on.
                if (lastHorseStats == null || lastHorseStats.Count == 0)
                    continue;

                var lastHorseStat = lastHorseStats[0];

                // A negative margin counts at one fifth: -2.5 becomes -0.5, while a positive
                // margin such as 1.5 stays 1.5.
                var marg = lastHorseStat.Marg < 0 ? lastHorseStat.Marg * 0.2 : lastHorseStat.Marg;
                // A limit weight of zero, on the last run or today, is treated as 54, so the two
                // limit terms below cancel when both are missing.
                var lastLimitWeight = lastHorseStat.LIM.Equals(0) ? 54 : lastHorseStat.LIM;
                var todayLimitWeight = raceInfo.LimitWeight == 0 ? 54 : raceInfo.LimitWeight;

                // The last run's track is stored by SecondName; it is mapped back to Name for the
                // race-rating lookup, and stays empty when the track is unknown.
                string trackName = String.Empty;
                var trackInfo = MeetingLoader.Instance.GetTrackBySecondName(lastHorseStat.Track);
                if (trackInfo != null)
                {
                    trackName = trackInfo.Name;
                }
                var raceRating = MeetingLoader.Instance.CalculateGetRaceRating(lastHorseStat.DateTicks, trackName,
                                                                               lastHorseStat.RaceNumber);

                // Because ?: binds looser than + and -, a null raceRating makes the whole result
                // 0, not just the strength term. Otherwise the result is strength - marg + lastWGT
                // - |lastALL| - lastLimit + todayLimit - todayWeight + |todayAllowance|, rounded
                // to one decimal. Example: 100 - 1.5 + 58 - 2 - 54 + 56 - 57 + 1.5 = 101.0.
                item.RatingPlus = Math.Round(
                    raceRating == null ? 0 : raceRating.RaceStrength -
                    marg +
                    lastHorseStat.WGT -
                    Math.Abs(lastHorseStat.ALL) -
                    lastLimitWeight +
                    todayLimitWeight -
                    item.Weight +
                    Math.Abs(item.JockeyAllowance), 1);
            }

            return SortByRating(bindingList, rating);
        }

        /// <summary>
        /// Returns the horse tagged TInt 1 and its 1-based position in the list sorted by the
        /// rating. Example: if it sits third after sorting, ratingNumber is 3. When no horse
        /// carries the tag, it returns null with ratingNumber 0.
        /// </summary>
        public Horse.RaceHorseStatistics GetRaceHorseStatisticsForWinner(RaceInfo raceInfo, MeetingInfo meeting, string rating, out int ratingNumber)
        {
            var stats = GetRaceHorseStatistics(raceInfo, meeting, rating);

            int i = 1;
            foreach (var info in stats)
            {
                if (info.TInt == 1)
                {
                    ratingNumber = i;
                    return info;
                }
                i++;
            }
            ratingNumber = 0;
            return null;
        }

        /// <summary>
        /// Returns the first count horses of the sorted list, or fewer when the race has fewer
        /// entries; a count of zero or less gives an empty list. Scratched horses are sorted with
        /// the rest and can appear.
        /// </summary>
        public List<Horse.RaceHorseStatistics> GetRaceHorseStatisticsForTopHorses(RaceInfo raceInfo, MeetingInfo meeting, string rating, int count)
        {
            var stats = GetRaceHorseStatistics(raceInfo, meeting, rating);

            List<Horse.RaceHorseStatistics> topHorses = new List<Horse.RaceHorseStatistics>();

            for (int i = 0; i < count; i++)
            {
                if (stats.Count > i)
                {
                    topHorses.Add(stats[i]);
                }
            }

            return topHorses;
        }

        /// <summary>
        /// Orders by the column named by the rating key, matched case-sensitively. CIS, RP, RLEN,
        /// AAPD, AAPW, WIN, PLC, PRK and LSR sort ascending; all other named keys sort descending.
        /// Any unknown or null key falls to the default, which sorts RP descending. OrderBy and
        /// OrderByDescending are stable, so ties keep the input order.
        /// </summary>
        private static List<Horse.RaceHorseStatistics> SortByRating(List<Horse.RaceHorseStatistics> stats, string rating)
        {
            switch (rating)
            {
                case "CIS":
                    {
                        return stats.OrderBy(item => item.RP).ToList();
                    }
                case "1LS":
                    {
                        return stats.OrderByDescending(item => item.ST1).ToList();
                    }
                case "2LS":
                    {
                        return stats.OrderByDescending(item => item.ST2).ToList();
                    }
                case "3LS":
                    {
                        return stats.OrderByDescending(item => item.ST3).ToList();
                    }
                case "Peak":
                    {
                        return stats.OrderByDescending(item => item.PEAK).ToList();
                    }
                case "Base":
                    {
                        return stats.OrderByDescending(item => item.BASE).ToList();
                    }
                case "BRT":
                    {
                        return stats.OrderByDescending(item => item.BRT).ToList();
                    }
                case "PRT":
                    {
                        return stats.OrderByDescending(item => item.PRT).ToList();
                    }
                case "RLEN":
                    {
                        return stats.OrderBy(item => item.RLEN).ToList();
                    }
                case "HCP":
                    {
                        return stats.OrderByDescending(item => item.HCP).ToList();
                    }
                case "AAPD":
                    {
                        return stats.OrderBy(item => item.ADP).ToList();
                    }
                case "AAPW":
                    {
                        return stats.OrderBy(item => item.AWP).ToList();
                    }
                case "WIN":
                    {
                        return stats.OrderBy(item => item.WR).ToList();
                    }
                case "PLC":
                    {
                        return stats.OrderBy(item => item.PR).ToList();
                    }
                case "PRK":
                    {
                        return stats.OrderBy(item => item.PKR).ToList();
                    }
                case "LSR":
                    {
                        return stats.OrderBy(item => item.LSR).ToList();
                    }
                case "CR":
                    {
                        return stats.OrderByDescending(item => item.RatingPlus).ToList();
                    }
                case "CR+":
                    {
                        return stats.OrderByDescending(item => item.RatingPlusJockey).ToList();
                    }
                case "MR":
                    {
                        return stats.OrderByDescending(item => item.MR).ToList();
                    }
                case "MR+":
                    {
                        return stats.OrderByDescending(item => item.MRPlus).ToList();
                    }
                case "API":
                    {
                        return stats.OrderByDescending(item => item.API).ToList();
                    }
                case "RP":
                    {
                        return stats.OrderBy(item => item.RP).ToList();
                    }
                case "CNS1":
                    {
                        return stats.OrderByDescending(item => item.CNS1).ToList();
                    }
                case "CNS2":
                    {
                        return stats.OrderByDescending(item => item.CNS2).ToList();
                    }
                case "CNS3":
                    {
                        return stats.OrderByDescending(item => item.CNS3).ToList();
                    }
                case "CNS4":
                    {
                        return stats.OrderByDescending(item => item.CNS4).ToList();
                    }
                case "CNS5":
                    {
                        return stats.OrderByDescending(item => item.CNS5).ToList();
                    }
                case "CNS6":
                    {
                        return stats.OrderByDescending(item => item.CNS6).ToList();
                    }
                case "CNS7":
                    {
                        return stats.OrderByDescending(item => item.CNS7).ToList();
                    }
                case "CNS8":
                    {
                        return stats.OrderByDescending(item => item.CNS8).ToList();
                    }
                case "CNS9":
                    {
                        return stats.OrderByDescending(item => item.CNS9).ToList();
                    }
                case "CNS10":
                    {
                        return stats.OrderByDescending(item => item.CNS10).ToList();
                    }
                default:
                    {
                        return stats.OrderByDescending(item => item.RP).ToList();
                    }
            }
        }

        /// <summary>
        /// Returns, as text, the same column that SortByRating orders by for each key, with the
        /// same RP fallback. The invariant culture keeps '.' as the decimal point on any machine
        /// locale, which matters because the export uses ',' as its separator.
        /// </summary>
        private static string GetRatingValue(Horse.RaceHorseStatistics stats, string rating)
        {
            switch (rating)
            {
                case "CIS":
                    {
                        return stats.RP.ToString(CultureInfo.InvariantCulture);
                    }
                case "1LS":
                    {
                        return stats.ST1.ToString(CultureInfo.InvariantCulture);
                    }
                case "2LS":
                    {
                        return stats.ST2.ToString(CultureInfo.InvariantCulture);
                    }
                case "3LS":
                    {
                        return stats.ST3.ToString(CultureInfo.InvariantCulture);
                    }
                case "Peak":
                    {
                        return stats.PEAK.ToString(CultureInfo.InvariantCulture);
                    }
                case "Base":
                    {
                        return stats.BASE.ToString(CultureInfo.InvariantCulture);
                    }
                case "BRT":
                    {
                        return stats.BRT.ToString(CultureInfo.InvariantCulture);
                    }
                case "PRT":
                    {
                        return stats.PRT.ToString(CultureInfo.InvariantCulture);
                    }
                case "RLEN":
                    {
                        return stats.RLEN.ToString(CultureInfo.InvariantCulture);
                    }
                case "HCP":
                    {
                        return stats.HCP.ToString(CultureInfo.InvariantCulture);
                    }
                case "AAPD":
                    {
                        return stats.ADP.ToString(CultureInfo.InvariantCulture);
                    }
                case "AAPW":
                    {
                        return stats.AWP.ToString(CultureInfo.InvariantCulture);
                    }
                case "WIN":
                    {
                        return stats.WR.ToString(CultureInfo.InvariantCulture);
                    }
                case "PLC":
                    {
                        return stats.PR.ToString(CultureInfo.InvariantCulture);
                    }
                case "PRK":
                    {
                        return stats.PKR.ToString(CultureInfo.InvariantCulture);
                    }
                case "LSR":
                    {
                        return stats.LSR.ToString(CultureInfo.InvariantCulture);
                    }
                case "CR":
                    {
                        return stats.RatingPlus.ToString(CultureInfo.InvariantCulture);
                    }
                case "CR+":
                    {
                        return stats.RatingPlusJockey.ToString(CultureInfo.InvariantCulture);
                    }
                case "MR":
                    {
                        return stats.MR.ToString(CultureInfo.InvariantCulture);
                    }
                case "MR+":
                    {
                        return stats.MRPlus.ToString(CultureInfo.InvariantCulture);
                    }
                case "API":
                    {
                        return stats.API.ToString(CultureInfo.InvariantCulture);
                    }
                case "RP":
                    {
                        return stats.RP.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS1":
                    {
                        return stats.CNS1.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS2":
                    {
                        return stats.CNS2.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS3":
                    {
                        return stats.CNS3.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS4":
                    {
                        return stats.CNS4.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS5":
                    {
                        return stats.CNS5.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS6":
                    {
                        return stats.CNS6.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS7":
                    {
                        return stats.CNS7.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS8":
                    {
                        return stats.CNS8.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS9":
                    {
                        return stats.CNS9.ToString(CultureInfo.InvariantCulture);
                    }
                case "CNS10":
                    {
                        return stats.CNS10.ToString(CultureInfo.InvariantCulture);
                    }
                default:
                    {
                        return stats.RP.ToString(CultureInfo.InvariantCulture);
                    }
            }
        }

        /// <summary>
        /// Collects the top count horses of every unfiltered race on the date and pairs each with
        /// its rating value. Date is built from the ticks passed in, not from the meeting, so every
        /// row carries the requested date.
        /// </summary>
        public List<ExportInfo> GetExportData(long ticks, string rating, int count)
        {
            var exportInfos = new List<ExportInfo>();

            var meetings = MeetingLoader.Instance.GetMeetingInfosByDate(ticks);
            foreach (var meeting in meetings)
            {
                // FilterRaces runs before the races are read, and races marked Filtered are
                // skipped below, so this call has to come first.
                MeetingLoader.Instance.FilterRaces(meeting);

                var races = MeetingLoader.Instance.GetRaceInfosByMeetingId(meeting.Id);
                foreach (var raceInfo in races)
                {
                    if (raceInfo.Filtered)
                    {
                        continue;
                    }
                    var stats = GetRaceHorseStatisticsForTopHorses(raceInfo, meeting, rating, count);
                    foreach (var stat in stats)
                    {
                        exportInfos.Add(new ExportInfo
                                            {
                                                Horse = stat.Horse,
                                                Date = new DateTime(ticks),
                                                RatingValue = GetRatingValue(stat, rating)
                                            });
                    }
                }
            }

            return exportInfos;
        }

        /// <summary>
        /// Collects one row per unfiltered race whose T1-tagged horse was found, recording that
        /// horse's place under the chosen rating as RatingNumber. Races with no such horse add no
        /// row. RatingName is always set to "CIS", whatever rating is passed.
        /// </summary>
        public List<Report.ReportInfo> GetReportData(long ticks, string rating, ReportFormat reportFormat)
        {
            var reportInfos = new List<Report.ReportInfo>();
            var meetings = MeetingLoader.Instance.GetMeetingInfosByDate(ticks);
            foreach (var meeting in meetings)
            {
                MeetingLoader.Instance.FilterRaces(meeting);
                var races = MeetingLoader.Instance.GetRaceInfosByMeetingId(meeting.Id);
                foreach (var raceInfo in races)
                {
                    if (raceInfo.Filtered)
                    {
                        continue;
                    }

                    int ratingNumber = 0;
                    var stat = GetRaceHorseStatisticsForWinner(raceInfo, meeting, rating, out ratingNumber);
                    if (stat != null)
                    {
                        var reportInfo = new Report.ReportInfo();
                        reportInfo.RaceDate = meeting.RaceDate;
                        reportInfo.Jump = raceInfo.Time;
                        reportInfo.DateTime = raceInfo.DateTime;
                        reportInfo.Track = meeting.Track;
                        reportInfo.RaceNumber = raceInfo.RaceNumber;
                        reportInfo.TabNumber = stat.TabNo;
                        reportInfo.RatingNumber = ratingNumber;
                        reportInfo.Dividend = stat.CPriceInt;
                        reportInfo.RatingName = "CIS";
                        reportInfo.HorseName = stat.HorseName;
                        reportInfos.Add(reportInfo);
                    }
                }
            }

            // Detailed output is grouped by track and then ordered by time; WriteReportData relies
            // on this grouping to print per-track subtotals. Simple output is ordered by time
            // only.
            return reportFormat == ReportFormat.Detailed ?
                reportInfos.OrderBy(item => item.Track).ThenBy(item => item.DateTime).ToList() :
                reportInfos.OrderBy(item => item.DateTime).ToList();
        }

        /// <summary>
        /// Pads on the right to at least maxLength characters. A longer value is not cut, so it
        /// pushes later columns to the right, and a null value throws NullReferenceException.
        /// </summary>
        private string AddSpaces(string value, int maxLength)
        {
            return value.PadRight(maxLength);
        }

        /// <summary>
        /// Writes one line per exported horse. With append false the file is created or
        /// overwritten; with append true lines are added to the end.
        /// </summary>
        public void WriteExportData(long ticks, string fileName, bool append, string rating, int count)
        {
            var exportInfos = GetExportData(ticks, rating, count);

            using (var sw = new StreamWriter(fileName, append))
            {
                foreach (var exportInfo in exportInfos)
                {
                    // The eight yyyyMMdd date digits run straight into the horse name with no
                    // separator, followed by a comma and the invariant-culture rating value.
                    sw.WriteLine("{0}{1},{2}", exportInfo.Date.ToString("yyyyMMdd"), exportInfo.Horse, exportInfo.RatingValue);
                }
            }
        }

        /// <summary>
        /// Writes the report for the date in the chosen format. With no rows, a "No data available"
        /// line is written only when not appending; appending with no data leaves the file
        /// untouched. Any format other than Detailed or Simple writes nothing. Every percentage
        /// divides by reportInfos.Count, which is always at least 1 in the branches that print one.
        /// </summary>
        public void WriteReportData(long ticks, string fileName, bool append, string rating, ReportFormat reportFormat)
        {
            var reportInfos = GetReportData(ticks, rating, reportFormat);

            if (reportInfos.Count == 0)
            {
                if (!append)
                {
                    using (var sw = new StreamWriter(fileName, append))
                    {
                        sw.WriteLine("No data available for {0}", new DateTime(ticks).ToString("dd/MM/yyyy"));
                        sw.WriteLine();
                    }
                }
            }
            else if (reportFormat == ReportFormat.Detailed)
            {
                using (var sw = new StreamWriter(fileName, append))
                {
                    sw.WriteLine("Results only by Track, for *** {0} Rating ***", rating);
                    sw.WriteLine();
                    // Header columns are padded to fixed widths. The data rows below repeat the
                    // first eight widths, and the 53-space pad on summary lines lines them up
                    // under the Horse column.
                    sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                 AddSpaces("Date", 14),
                                 AddSpaces("Jump", 9),
                                 AddSpaces("Track", 22),
                                 AddSpaces("Rn", 2),
                                 AddSpaces("Tn", 2),
                                 AddSpaces("Horse", 19),
                                 AddSpaces("Rat", 3),
                                 AddSpaces("Div", 6),
                                 AddSpaces("Method", 6));
                    sw.WriteLine();

                    // The track of the previous row. It starts empty, so the first row never
                    // triggers a subtotal.
                    string track = string.Empty;
                    // Per-track counters, reset after each subtotal.
                    int selectionsCount = 0;
                    int wonCount = 0;
                    double wonSum = 0;

                    // Running totals for the whole report: dividend sums and counts of rows whose
                    // RatingNumber is 1, 2 or 3. They are never reset.
                    double first = 0;
                    double second = 0;
                    double third = 0;

                    int firstClassification = 0;
                    int secondClassification = 0;
                    int thirdClassification = 0;

                    // Runs one step past the last row. That extra step (i == Count) prints the
                    // last track's subtotal and the grand totals without reading any row.
                    for (int i = 0; i <= reportInfos.Count; i++)
                    {

                        // A track change, or the end of the list, closes the previous track's
                        // group. This depends on GetReportData having sorted Detailed rows by
                        // track first.
                        if (i == reportInfos.Count || (!string.IsNullOrEmpty(track) && reportInfos[i].Track != track))
                        {
                            sw.WriteLine();
                            // The per-track subtotal: rows in the group, the dividend sum of its
                            // RatingNumber 1 rows, and how many there were.
                            sw.WriteLine("{0} {1} {2} {3} {4}",
                                         AddSpaces(" ", 53),
                                         AddSpaces("Selections", 19),
                                         AddSpaces(selectionsCount.ToString(CultureInfo.InvariantCulture), 3),
                                         AddSpaces(wonSum.ToString(CultureInfo.InvariantCulture), 6),
                                         AddSpaces(string.Format("Won {0}", wonCount), 6));
                            sw.WriteLine();
                            sw.WriteLine();
                            if (i == reportInfos.Count)
                            {
                                // Pick lines show, for each place, the number of races, the
                                // dividend sum and count of rows at that place, and the share of
                                // races. Example: 8 races with 2 rows ranked first gives 25%.
                                sw.WriteLine("{0} {1} {2} {3} {4} {5}",
                                         AddSpaces(" ", 53),
                                         AddSpaces("1st Pick", 19),
                                         AddSpaces(reportInfos.Count.ToString(CultureInfo.InvariantCulture), 3),
                                         AddSpaces(first.ToString(CultureInfo.InvariantCulture), 6),
                                         AddSpaces(string.Format("Won {0}", firstClassification), 6),
                                         AddSpaces(string.Format("{0}%", Math.Round(((double)firstClassification / reportInfos.Count) * 100, 2).ToString(CultureInfo.InvariantCulture)), 6));
                                sw.WriteLine();
                                sw.WriteLine("{0} {1} {2} {3} {4} {5}",
                                         AddSpaces(" ", 53),
                                         AddSpaces("2nd Pick", 19),
                                         AddSpaces(reportInfos.Count.ToString(CultureInfo.InvariantCulture), 3),
                                         AddSpaces(second.ToString(CultureInfo.InvariantCulture), 6),
                                         AddSpaces(string.Format("Won {0}", secondClassification), 6),
                                         AddSpaces(string.Format("{0}%", Math.Round(((double)secondClassification / reportInfos.Count) * 100, 2).ToString(CultureInfo.InvariantCulture)), 6));
                                sw.WriteLine();
                                sw.WriteLine("{0} {1} {2} {3} {4} {5}",
                                         AddSpaces(" ", 53),
                                         AddSpaces("3rd Pick", 19),
                                         AddSpaces(reportInfos.Count.ToString(CultureInfo.InvariantCulture), 3),
                                         AddSpaces(third.ToString(CultureInfo.InvariantCulture), 6),
                                         AddSpaces(string.Format("Won {0}", thirdClassification), 6),
                                         AddSpaces(string.Format("{0}%", Math.Round(((double)thirdClassification / reportInfos.Count) * 100, 2).ToString(CultureInfo.InvariantCulture)), 6));
                                sw.WriteLine();
                                // Combines the three places. The selection count is races times
                                // three, while the percentage divides the combined count by the
                                // race count: 2 + 1 + 1 over 8 races gives 50%.
                                sw.WriteLine("{0} {1} {2} {3} {4} {5}",
                                         AddSpaces(" ", 53),
                                         AddSpaces("Top 3 selections", 19),
                                         AddSpaces((reportInfos.Count * 3).ToString(CultureInfo.InvariantCulture), 3),
                                         AddSpaces((first + second + third).ToString(CultureInfo.InvariantCulture), 6),
                                         AddSpaces(string.Format("Won {0}", firstClassification + secondClassification + thirdClassification), 6),
                                         AddSpaces(string.Format("{0}%", Math.Round(((double)(firstClassification + secondClassification + thirdClassification) / reportInfos.Count) * 100, 2).ToString(CultureInfo.InvariantCulture)), 6));
                            }
                            // Only the per-track counters restart here; the pick totals keep
                            // accumulating across tracks.
                            selectionsCount = 0;
                            wonCount = 0;
                            wonSum = 0;
                        }

                        // The extra step only prints totals, so reading reportInfos[i] here would
                        // be out of range.
                        if (i == reportInfos.Count)
                        {
                            continue;
                        }
                        track = reportInfos[i].Track;
                        selectionsCount++;
                        // A RatingNumber of 1 counts as a win for both the track subtotal and the
                        // first-pick totals; ranks 2 and 3 feed only the pick totals.
                        if (reportInfos[i].RatingNumber == 1)
                        {
                            wonCount++;
                            wonSum += reportInfos[i].Dividend;
                            first += reportInfos[i].Dividend;
                            firstClassification++;
                        }
                        if (reportInfos[i].RatingNumber == 2)
                        {
                            second += reportInfos[i].Dividend;
                            secondClassification++;
                        }
                        if (reportInfos[i].RatingNumber == 3)
                        {
                            third += reportInfos[i].Dividend;
                            thirdClassification++;
                        }
                        // The data row has no value for the header's last Method column.
                        sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7}",
                                     AddSpaces(reportInfos[i].FormattedDate, 14),
                                     AddSpaces(reportInfos[i].Jump, 9),
                                     AddSpaces(reportInfos[i].Track, 22),
                                     AddSpaces(reportInfos[i].RaceNumber.ToString(CultureInfo.InvariantCulture), 2),
                                     AddSpaces(reportInfos[i].TabNumber.ToString(CultureInfo.InvariantCulture), 2),
                                     AddSpaces(reportInfos[i].HorseName, 19),
                                     AddSpaces(reportInfos[i].RatingNumber.ToString(CultureInfo.InvariantCulture), 3),
                                     AddSpaces(reportInfos[i].Dividend.ToString(CultureInfo.InvariantCulture), 6)
                                     );
                    }
                }
            }
            else if (reportFormat == ReportFormat.Simple)
            {
                // Whole-report win counters for the Simple format; there are no per-track groups
                // here.
                int wonCount = 0;
                double wonSum = 0;
                using (var sw = new StreamWriter(fileName, append))
                {
                    sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                 AddSpaces("Date", 14),
                                 AddSpaces("Jump", 9),
                                 AddSpaces("Track", 22),
                                 AddSpaces("Rn", 2),
                                 AddSpaces("Tn", 2),
                                 AddSpaces("Horse", 19),
                                 AddSpaces("Rat", 3),
                                 AddSpaces("Div", 6),
                                 AddSpaces("System", 6));
                    sw.WriteLine();

                    // As in the detailed branch, the extra final step writes the totals line and
                    // then skips row output.
                    for (int i = 0; i <= reportInfos.Count; i++)
                    {
                        if (i == reportInfos.Count)
                        {
                            sw.WriteLine();
                            // The win share is the number of rows ranked 1 over all rows: 3 of 12
                            // gives 25%.
                            sw.WriteLine("{0} {1} {2} {3} {4} {5}",
                                         AddSpaces(" ", 53),
                                         AddSpaces("Selections", 19),
                                         AddSpaces(reportInfos.Count.ToString(CultureInfo.InvariantCulture), 3),
                                         AddSpaces(wonSum.ToString(CultureInfo.InvariantCulture), 6),
                                         AddSpaces(string.Format("Won {0}", wonCount), 6),
                                         AddSpaces(string.Format("{0}%", Math.Round(((double)wonCount / reportInfos.Count) * 100, 2).ToString(CultureInfo.InvariantCulture)), 6));
                            sw.WriteLine();
                            sw.WriteLine();
                        }

                        if (i == reportInfos.Count)
                        {
                            continue;
                        }
                        if (reportInfos[i].RatingNumber == 1)
                        {
                            wonCount++;
                            wonSum += reportInfos[i].Dividend;
                        }
                        // Unlike the detailed rows, each simple row ends with the rating name
                        // followed by " Rating" in the System column.
                        sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                     AddSpaces(reportInfos[i].FormattedDate, 14),
                                     AddSpaces(reportInfos[i].Jump, 9),
                                     AddSpaces(reportInfos[i].Track, 22),
                                     AddSpaces(reportInfos[i].RaceNumber.ToString(CultureInfo.InvariantCulture), 2),
                                     AddSpaces(reportInfos[i].TabNumber.ToString(CultureInfo.InvariantCulture), 2),
                                     AddSpaces(reportInfos[i].HorseName, 19),
                                     AddSpaces(reportInfos[i].RatingNumber.ToString(CultureInfo.InvariantCulture), 3),
                                     AddSpaces(reportInfos[i].Dividend.ToString(CultureInfo.InvariantCulture), 6),
                                     AddSpaces(string.Format("{0} Rating", rating), 6)
                                     );
                    }
                }
            }
        }
    }
}
