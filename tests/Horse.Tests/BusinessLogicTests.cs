/*
 * Exercises the business layer on the sample meetings that TestEnvironment.LoadData provides. Each
 * test calls the managers' singletons and ReportManager directly, then checks the returned rows or
 * the file they wrote. The singletons and the per-user files under PathHelper are shared by every
 * test, so a test that changes them keeps the old state first and puts it back in a finally block.
 * A failing assertion therefore still leaves the next test the same starting point. Report and
 * export output goes to a temporary file that belongs to one test instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.BusinessEntities.Formula;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using Xunit;

namespace Horse.Tests
{
    /// <summary>
    /// The managers and ReportManager on the sample data, as the forms of 005 call them.
    /// </summary>
    public class BusinessLogicTests : IDisposable
    {
        /// <summary>
        /// Held as tick counts because ReportManager and MeetingLoader take the day that way.
        /// EagleFarmDay is a second day with its own meetings, used to check appending to an
        /// export.
        /// </summary>
        private static readonly long SampleDay = new DateTime(2026, 12, 5).Ticks;
        private static readonly long EagleFarmDay = new DateTime(2026, 12, 12).Ticks;
        /// <summary>
        /// GetTempFileName creates an empty file in the temp folder. xUnit builds a new instance of
        /// this class for every test, so no two tests share this file.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public BusinessLogicTests()
        {
            // Must run before the MeetingLoader call below, which works on the loaded meetings.
            TestEnvironment.LoadData();
            // Sets the races' Filtered flags from the current settings, which other tests may have
            // left set from theirs.
            MeetingLoader.Instance.GetShortRaceInfosByDate(SampleDay, MeetingOrder.Time);
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is already gone.
            File.Delete(_file);
        }

        /// <summary>A report line after its date and jump time, which follows the local time zone.</summary>
        private static string Row(string line) => line.Substring(25).TrimEnd();

        /// <summary>
        /// Every file the managers below save. ManagersReadBackWhatTheySaved snapshots all of them
        /// before writing, so the user's settings survive the test.
        /// </summary>
        private static readonly string[] ManagerFiles =
        {
            PathHelper.GetBlackBookFile(), PathHelper.GetFormulasFile(), PathHelper.GetFilterSettingsFile(),
            PathHelper.GetReportSettingsFile(), PathHelper.GetUserRatingsFile(), PathHelper.GetCRRatingFile()
        };

        /// <summary>
        /// Puts each file back as it was snapshotted. A null snapshot means the file did not exist
        /// before, so it is deleted rather than left holding test data.
        /// </summary>
        private static void RestoreFiles(Dictionary<string, byte[]> files)
        {
            foreach (var file in files)
            {
                if (file.Value == null) File.Delete(file.Key);
                else File.WriteAllBytes(file.Key, file.Value);
            }
        }

        /// <summary>A Standard formula on the tab number.</summary>
        private static Formula TabFormula(int number, bool active, double coefficient)
        {
            // The formula's number decides which CNS value it fills. In
            // ActiveFormulaGivesTheRunnersCnsValues, active formula 1 drives CNS1, and the
            // inactive formula 2 leaves every CNS2 at 0.
            return new Formula
            {
                Id = Guid.NewGuid(), Number = number, Active = active, Mode = FormulaMode.Standard,
                Parameters = new List<FormulaParameter> { new FormulaParameter { Name = "TN", OperationType = OperationType.Add, Coefficient = coefficient } }
            };
        }

        /// <summary>Randwick race 1's runners as the race grid gets them, sorted by the rating.</summary>
        private static List<HorseRacing.BusinessEntities.Horse.RaceHorseStatistics> RandwickRace1(string rating)
        {
            // Single throws unless the sample day has exactly one Randwick meeting, so a change to
            // the sample data fails here first.
            var meeting = MeetingLoader.Instance.GetMeetingInfosByDate(SampleDay).Single(item => item.Track == "Randwick");
            var race = MeetingLoader.Instance.GetRaceInfoByMeetingIdAndRaceNumber(meeting.Id, 1);
            // Asking for as many top horses as the race has runners returns the whole field,
            // scratched runners included.
            return ReportManager.Instance.GetRaceHorseStatisticsForTopHorses(race, meeting, rating, race.RaceHorseInfos.Count);
        }

        /// <summary>
        /// Each line is the day as eight digits, then the horse and its MR rating after a comma.
        /// With 1 as the last argument, each of the sample day's four races gives one line.
        /// </summary>
        [Fact]
        public void ExportWritesEachRacesTopHorsesByRating()
        {
            ReportManager.Instance.WriteExportData(SampleDay, _file, false, "MR", 1);
            // Passing true keeps the first call's lines, and the later day's two lines follow
            // them, as the second assertion checks.
            ReportManager.Instance.WriteExportData(EagleFarmDay, _file, true, "MR", 1);

            var lines = File.ReadAllLines(_file);
            Assert.Equal(new[] { "20261205Bramble Gold,87.9", "20261205Copper Sovereign,82.6", "20261205Falcon Ridge,71.5", "20261205Jet Harmony,74.8" }, lines.Take(4));
            Assert.Equal(new[] { "20261212", "20261212" }, lines.Skip(4).Select(item => item.Substring(0, 8)));
        }

        [Fact]
        public void ReportsWriteEachWinnersRatingPlaceAndTheTotals()
        {
            // Row drops the first 25 characters, the date and jump time, so the checks do not
            // depend on the machine's time zone. Rows give track, race, tab number, winner, the
            // winner's rating place and its dividend.
            ReportManager.Instance.WriteReportData(SampleDay, _file, false, "MR", ReportFormat.Simple);
            var simple = File.ReadAllLines(_file);
            Assert.Equal("Date           Jump      Track                  Rn Tn Horse               Rat Div    System", simple[0]);
            Assert.Equal("Flemington             1  2  Falcon Ridge        1   5.2    MR Rating", Row(simple[2]));
            Assert.StartsWith("Randwick               1  1  Silver Comet ", Row(simple[3]));
            Assert.Equal("Flemington             2  2  Gilded Stream       2   6      MR Rating", Row(simple[4]));
            Assert.Equal("Randwick               2  1  Northern Ember      2   4.4    MR Rating", Row(simple[5]));
            // Worked totals: four races were selected, and only in Flemington race 1 did the
            // top-rated horse win, so Won is 1, the return is its 5.2 dividend, and 1 of 4 gives
            // 25%.
            Assert.Equal("Selections          4   5.2    Won 1  25%", simple[7].Trim());

            ReportManager.Instance.WriteReportData(SampleDay, _file, false, "MR", ReportFormat.Detailed);
            var detailed = File.ReadAllLines(_file);
            Assert.Equal("Results only by Track, for *** MR Rating ***", detailed[0]);
            Assert.Equal(new[] { "Flemington             1  2  Falcon Ridge        1   5.2", "Flemington             2  2  Gilded Stream       2   6" },
                new[] { Row(detailed[4]), Row(detailed[5]) });
            Assert.StartsWith("Randwick               1  1  Silver Comet", Row(detailed[10]));
            // The detailed format subtotals by track: Flemington has 2 selections, 5.2 and one
            // win, and Randwick has 2, 0 and none. The 1st Pick line adds them to 4, 5.2, one win
            // and 25%.
            Assert.Equal(new[] { "Selections          2   5.2    Won 1", "Selections          2   0      Won 0", "1st Pick            4   5.2    Won 1  25%" },
                detailed.Select(item => item.Trim()).Where(item => item.StartsWith("Selections") || item.StartsWith("1st Pick")));

            // A day with nothing in the sample data writes a single message line instead of the
            // header.
            ReportManager.Instance.WriteReportData(new DateTime(2026, 12, 6).Ticks, _file, false, "MR", ReportFormat.Simple);
            Assert.StartsWith("No data available for ", File.ReadAllLines(_file)[0]);
        }

        [Fact]
        public void ActiveFormulaGivesTheRunnersCnsValues()
        {
            var formulas = FormulasManager.Instance.Formulas.Formulas;
            // The singleton's list is swapped out, so the finally block must put the saved list
            // back for the other tests.
            FormulasManager.Instance.Formulas.Formulas = new List<Formula> { TabFormula(1, true, 1), TabFormula(2, false, 1) };
            try
            {
                // Standard mode: the lowest tab number scores 24, the next 23, ...; scratched runners none.
                var stats = RandwickRace1("CNS1");
                Assert.Equal(new[] { "Silver Comet 24", "Harbour Echo 23", "Kestrel Rise 22", "Bramble Gold 21", "Quiet Lantern 0" },
                    stats.Select(item => item.Horse + " " + item.CNS1));
                // The inactive formula contributes nothing, so CNS2 stays 0 for every runner.
                Assert.All(stats, item => Assert.Equal(0, item.CNS2));
            }
            finally
            {
                FormulasManager.Instance.Formulas.Formulas = formulas;
            }
        }

        [Fact]
        public void ManagersReadBackWhatTheySaved()
        {
            // Snapshot taken before any save, with null for a file that does not exist yet, so the
            // finally block can restore the disk exactly.
            var files = ManagerFiles.ToDictionary(item => item, item => File.Exists(item) ? File.ReadAllBytes(item) : null);
            // The accented horse name checks that the saved XML keeps non-ASCII text. One entry
            // expires in a week and the other expired a day ago, so only the first should survive
            // loading.
            var watched = new BlackBook { Id = Guid.NewGuid(), Type = BlackBookType.Horse, Horse = "Rêve Doré", Comment = "Watch next start", ExpirationDate = DateTime.Now.AddDays(7) };
            var expired = new BlackBook { Id = Guid.NewGuid(), Type = BlackBookType.Jockey, Jockey = "Expired Jockey", ExpirationDate = DateTime.Now.AddDays(-1) };
            var formula = new Formula
            {
                Id = Guid.NewGuid(), Number = 7, Active = true, Mode = FormulaMode.Advanced,
                Parameters = new List<FormulaParameter> { new FormulaParameter { Name = "SEX", OperationType = OperationType.Add, Coefficient = 2, Ranks = new List<Rank> { new Rank { Value = 3 } } } }
            };
            var choice = new CRRating { DateTicks = SampleDay, Track = "Test Track", RaceNumber = 1, HorseName = "Rêve Doré", HorseStatesTrack = "Rosehill Gardens", HorseStatesRaceNumber = 6 };
            var formulas = FormulasManager.Instance.Formulas.Formulas;
            var filter = FilterSettingsManager.Instance.Data;
            var report = ReportSettingsManager.Instance.Data;
            var user = UserRatingsManager.Instance.Data;
            // The settings objects are the managers' live instances, so only the three changed
            // fields are saved here and set back afterwards.
            var (distanceTo, mr, cr1) = (filter.DistanceTo, report.MR, user.CR1);
            try
            {
                // Both entries are saved, so the expired one is on disk and the load below has to
                // drop it from the file as well as from the list.
                BlackBookManager.Instance.Data.AddRange(new[] { watched, expired });
                BlackBookManager.Instance.SaveData();
                FormulasManager.Instance.Formulas.Formulas = new List<Formula> { formula };
                FormulasManager.Instance.SaveFormulas();
                filter.DistanceTo = 1234;
                FilterSettingsManager.Instance.SaveData();
                report.MR = !mr;
                ReportSettingsManager.Instance.SaveData();
                user.CR1 = !cr1;
                UserRatingsManager.Instance.SaveData();
                CRRatingManager.Instance.AddData(choice);
                CRRatingManager.Instance.SaveData();

                var books = BlackBookManager.Instance.LoadData();
                Assert.Contains(books, item => item.Id == watched.Id && item.Horse == "Rêve Doré" && item.Comment == "Watch next start");
                // An expired entry is dropped, from the file too.
                Assert.DoesNotContain(books, item => item.Id == expired.Id);
                Assert.DoesNotContain("Expired Jockey", File.ReadAllText(PathHelper.GetBlackBookFile()));
                var read = FormulasManager.Instance.LoadFormulas().Formulas.Single(item => item.Id == formula.Id);
                // The Advanced formula with parameter SEX, Add and coefficient 2 must come back
                // with the expression SEX*2 and its rank value 3.
                Assert.Equal((7, true, FormulaMode.Advanced, "SEX*2", 3.0), (read.Number, read.Active, read.Mode, read.Expression, read.Parameters[0].Ranks[0].Value));
                Assert.Equal(1234, FilterSettingsManager.Instance.LoadData().DistanceTo);
                Assert.Equal(!mr, ReportSettingsManager.Instance.LoadData().MR);
                Assert.Equal(!cr1, UserRatingsManager.Instance.LoadData().CR1);
                Assert.Contains(CRRatingManager.Instance.LoadData().CRRatingList, item => item.Track == "Test Track" && item.HorseName == "Rêve Doré" && item.HorseStatesTrack == "Rosehill Gardens" && item.HorseStatesRaceNumber == 6);
            }
            finally
            {
                // The in-memory changes are undone by reference before RestoreFiles puts the files
                // back as they were.
                BlackBookManager.Instance.Data.Remove(watched);
                BlackBookManager.Instance.Data.Remove(expired);
                FormulasManager.Instance.Formulas.Formulas = formulas;
                (filter.DistanceTo, report.MR, user.CR1) = (distanceTo, mr, cr1);
                CRRatingManager.Instance.Data.CRRatingList.Remove(choice);
                RestoreFiles(files);
            }
        }

        [Fact]
        public void CrFigureMethodsPickTheirPastStart()
        {
            // CRFigure is a shared setting, so it is saved here and restored in the finally block.
            var figure = MainSettingsManager.Instance.Data.CRFigure;
            var today = new DateTime(2026, 12, 5);
            // Builds a start daysBack days before the test day with the given class and CR;
            // daysInt defaults to 14.
            HorseStats Run(int daysBack, string @class, double cr, int daysInt = 14) =>
                new HorseStats { Id = Guid.NewGuid(), Track = "Test Track", Date = today.AddDays(-daysBack), CLASS = @class, CR = cr, DaysInt = daysInt };
            try
            {
                MainSettingsManager.Instance.Data.CRFigure = CRFigure.BestValue;
                var best = Run(40, "BM70", 80);
                // With BestValue the start with the highest CR is picked: 80, forty days back,
                // beats 0, 70 and 75.
                Assert.Same(best, RatingPlusHelper.GetLastHorseStats(new List<HorseStats> { Run(0, "BM70", 0), Run(20, "BM70", 70), best, Run(60, "BM70", 75) }, "Test Horse").Single());

                // A trial today after a spell with only a trial since: the first run of the preparation before.
                MainSettingsManager.Instance.Data.CRFigure = CRFigure.Calculated;
                var firstUp = Run(150, "BM70", 70, 90);
                // firstUp, 150 days back with daysInt 90, opens the earlier preparation. It is
                // picked over the start 130 days back, even though that start's CR of 75 is
                // higher.
                Assert.Same(firstUp, RatingPlusHelper.GetLastHorseStats(new List<HorseStats> { Run(0, RatingPlusHelper.Btria, 0), Run(7, RatingPlusHelper.Btria, 0, 60), Run(130, "BM70", 75), firstUp }, "Test Horse").Single());
            }
            finally
            {
                MainSettingsManager.Instance.Data.CRFigure = figure;
            }
        }

        [Fact]
        public void LicenceCheckFindsNoUserWithoutTheUsersDatabase()
        {
            User user = null;
            // Record.Exception swallows anything GetLoggedUser throws, so the test passes whether
            // the call throws or returns null; only a non-null user fails it.
            Record.Exception(() => user = LoggedUser.GetLoggedUser());
            Assert.Null(user);
        }
    }
}
