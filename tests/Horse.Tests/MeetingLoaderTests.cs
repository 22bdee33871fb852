/*
 * Exercises the shared MeetingLoader singleton on the sample data that TestEnvironment.LoadData
 * loads. The tests cover day and race listing, filtering, race strength and daily variant
 * calculations, user ratings, and jockey data. Every test that changes loader state or a settings
 * singleton restores it in a finally block, because every test sees the same instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Dao;
using Xunit;

namespace Horse.Tests
{
    public class MeetingLoaderTests
    {
        /// <summary>
        /// The sample day as ticks, which is the form the loader takes dates in.
        /// </summary>
        private static readonly long SampleDay = new DateTime(2026, 12, 5).Ticks;

        public MeetingLoaderTests()
        {
            TestEnvironment.LoadData();
        }

        [Fact]
        public void LoadDataGivesTheSampleDaysRacesAndRunnersWithScratching()
        {
            var loader = MeetingLoader.Instance;
            Assert.Equal(new[] { "2026 12 12 Sat", "2026 12 05 Sat" }, loader.AvailableDays.Select(item => item.Item2));

            // Time order interleaves the meetings race by race, so both race 1s come before both
            // race 2s.
            var races = loader.GetShortRaceInfosByDate(SampleDay, MeetingOrder.Time);
            Assert.Equal(new[] { "Flemington", "Randwick", "Flemington", "Randwick" }, races.Select(item => item.Track));
            Assert.Equal(new[] { 1, 1, 2, 2 }, races.Select(item => item.RN));

            var randwick = races.First(item => item.Track == "Randwick");
            var runners = loader.GetRaceHorseInfosByMeetingId(randwick.Id, 1);
            Assert.Equal(5, runners.Count);
            // Five runners with one scratched. The scratched runner stays in the list and is
            // marked by a positive Scratching value.
            Assert.Equal(new[] { "Quiet Lantern" }, runners.Where(item => item.Scratching > 0).Select(item => item.Horse));
        }

        [Fact]
        public void FilterRacesDropsTheRacesTheSettingsExclude()
        {
            var loader = MeetingLoader.Instance;
            var settings = FilterSettingsManager.Instance.Data;
            var distanceTo = settings.DistanceTo;
            // With the upper distance at 1300 only the two race 1s remain, so both race 2s fall
            // outside the limit.
            settings.DistanceTo = 1300;
            try
            {
                var races = loader.GetShortRaceInfosByDate(SampleDay, MeetingOrder.Time);
                Assert.Equal(new[] { "Flemington 1", "Randwick 1" }, races.Select(item => item.Track + " " + item.RN));
            }
            finally
            {
                settings.DistanceTo = distanceTo;
                // Running the query again after restoring the limit refilters the shared loader's
                // races with the original setting.
                loader.GetShortRaceInfosByDate(SampleDay, MeetingOrder.Time);
            }
        }

        [Fact]
        public void CalculateAllRaceStrengthStoresTheRatingsCalculateGetRaceRatingReads()
        {
            var loader = MeetingLoader.Instance;
            loader.GetShortRaceInfosByDate(SampleDay, MeetingOrder.Time);
            var lastDate = MainSettingsManager.Instance.Data.RaceStrengthLastDate;
            try
            {
                // Calculates and stores a rating for every race from the sample day to the sample
                // day, which is a single day. It also records that day as the last one done.
                loader.CalculateAllRaceStrength(new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true }, SampleDay, SampleDay);

                Assert.Equal(SampleDay, MainSettingsManager.Instance.Data.RaceStrengthLastDate);
                Assert.Equal(80, RaceRatingDao.Get(SampleDay, "Randwick", 2).RaceStrength);
                // The middle runners' average stakes per start, in thousands, looked up in the Australian table.
                Assert.Equal(new double[] { 62, 80, 66, 70 }, new[] { ("Randwick", 1), ("Randwick", 2), ("Flemington", 1), ("Flemington", 2) }
                    .Select(item => loader.CalculateGetRaceRating(SampleDay, item.Item1, item.Item2).RaceStrength));
            }
            finally
            {
                // Restores the shared setting that the calculation overwrote.
                MainSettingsManager.Instance.Data.RaceStrengthLastDate = lastDate;
            }
        }

        [Fact]
        public void CalculateDailyVariantReadsTheStoredAverageTimes()
        {
            var loader = MeetingLoader.Instance;
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // Winner times are gathered first, then the averages. The variant below reads those
            // stored averages.
            loader.GetAllWinnerTimes(worker);
            loader.GetAverageTimes(worker);

            var variant = loader.CalculateDailyVariant(SampleDay, "Randwick", 1, out _);

            // Randwick race 1's winner, 70.28, against the Randwick maiden 1200 average, which
            // other tests may have given more times.
            Assert.Equal(Math.Round(70.28 / RaceRatingDao.GetAverageTime("Randwick", "MDN", 1200).AverageTime * 100, 1), variant);
        }

        [Fact]
        public void UserRatingsGiveTheDaysRatingsAndNoneWhenNotLoaded()
        {
            var loader = MeetingLoader.Instance;
            var runners = loader.GetRaceHorseInfosByDate(SampleDay);
            // The result is keyed by ratings name, and PR1 holds an entry for Silver Comet on the
            // sample day.
            Assert.Contains(loader.GetUserRatingsByRaceHorseInfos(runners, new DateTime(SampleDay))["PR1"], item => item.Horse == "Silver Comet");

            // As ClearData or a failed load leaves them.
            var ratings = loader.UserRatings;
            loader.UserRatings = new Dictionary<string, Dictionary<string, List<Statistics>>>();
            try
            {
                // Every list in the result must be empty. Assert.All would also pass if the result
                // had no keys at all.
                Assert.All(loader.GetUserRatingsByRaceHorseInfos(runners, new DateTime(SampleDay)).Values, Assert.Empty);
            }
            finally
            {
                loader.UserRatings = ratings;
            }
        }

        [Fact]
        public void JockeyChangesAndRatesComeFromTheDataFolder()
        {
            var loader = MeetingLoader.Instance;
            var changes = loader.GetJockeyChanges();
            Assert.Equal(new[] { "Randwick 2 5 Ironbark Lad J Whitmore K Doyle", "Eagle Farm 1 3 Tropic Dancer E Marsh P Quinlan" },
                changes.Select(item => string.Join(" ", item.Track, item.RaceNumber, item.TabNumber, item.Horse, item.NewJockey, item.OldJockey)));

            // Names go through NameConverter.ConvertName before the lookup, so they match the form
            // of the keys the rate file was read into.
            Assert.Equal(6.6, loader.GetJockeyTrainerRate(JockeyTrainerRateViewMode.Jockey, NameConverter.ConvertName("A Bennett")).Rate);
            Assert.Equal(8.6, loader.GetJockeyTrainerRate(JockeyTrainerRateViewMode.Trainer, NameConverter.ConvertName("R & S Quill")).Rate);
            // G Halloran is in the trainer table, yet a jockey lookup finds nothing, so the two
            // tables are kept apart.
            Assert.Null(loader.GetJockeyTrainerRate(JockeyTrainerRateViewMode.Jockey, NameConverter.ConvertName("G Halloran")));
            // No "ratings plus_2YORP-JT.HTM" in the data folder.
            Assert.Null(loader.GetJockeyTrainerRate(JockeyTrainerRateViewMode.Jockey2yo, NameConverter.ConvertName("A Bennett")));

            var folder = MainSettingsManager.Instance.Data.BetSelectorFolder;
            var empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // Changes are read from BetSelectorFolder, so pointing it at a new, empty folder must
            // give no changes.
            MainSettingsManager.Instance.Data.BetSelectorFolder = empty;
            try
            {
                Assert.Empty(loader.GetJockeyChanges());
            }
            finally
            {
                MainSettingsManager.Instance.Data.BetSelectorFolder = folder;
                Directory.Delete(empty);
            }
        }
    }
}
