using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Dao;
using Xunit;

namespace Horse.Tests
{
    /// <summary>
    /// The DAOs read the sample provider folder, stubs/data, into entities.
    /// </summary>
    public class DataTests
    {
        private static readonly DateTime SampleDay = new DateTime(2026, 12, 5);

        public DataTests()
        {
            TestEnvironment.Use();
        }

        private static string Sample(string name)
        {
            return FileHelper.FindFile(TestEnvironment.DataFolder, name, 2026);
        }

        [Fact]
        public void MeetingFilesReadIntoMeetingsRacesRunnersAndPastStarts()
        {
            var meetings = MeetingInfoDao.GetMeetings(Sample("meetmenu.dbf"));
            Assert.Equal(new[] { "Randwick", "Flemington", "Eagle Farm" }, meetings.Select(item => item.Track));
            Assert.Equal(SampleDay, meetings[0].RaceDate);
            Assert.Equal("RAN", meetings[0].TrackCode);

            var races = RaceInfoDao.GetRaces(Sample(FileHelper.CreateDbfFileName("RAN", SampleDay, FileType.R)));
            Assert.Equal("Harbourside Maiden Plate", races[0].RaceName);
            Assert.Equal(1200, races[0].Distance);
            Assert.Equal(SampleDay.AddHours(12).AddMinutes(40), races[0].DateTime);
            Assert.Equal(new List<int> { 4 }, races[0].Scratching);
            Assert.Empty(races[1].Scratching);

            var runners = RaceHorseInfoDao.GetRaceHorseInfos(Sample(FileHelper.CreateDbfFileName("RAN", SampleDay, FileType.H)));
            var kestrel = runners[1].Single(item => item.TabNo == 3);
            Assert.Equal("Kestrel Rise(NZ)", kestrel.HorseName);
            Assert.Equal("K Doyle", kestrel.Jockey);
            Assert.Equal(5, runners[2].Count);

            var pastStarts = HorseStatsDao.GetHorseStats(Sample(FileHelper.CreateDbfFileName("RAN", SampleDay, FileType.F)))["northern ember"];
            Assert.Equal(new DateTime(2026, 11, 21), pastStarts[0].Date);
            Assert.Equal("Rosehill Gardens", pastStarts[0].Track);
            Assert.Equal(6, pastStarts[0].RaceNumber);
            Assert.True(pastStarts.Zip(pastStarts.Skip(1), (newer, older) => newer.Date > older.Date).All(item => item));
        }

        [Fact]
        public void DayFilesReadIntoCommentsPricesAndRatings()
        {
            var comments = CommentInfoDao.GetComments(Sample(FileHelper.CreateCommentDbfFileName(SampleDay)));
            Assert.Contains(comments, item => item.Horse == "Silver Comet" && item.Track == "Rosehill Gardens" && item.Date == new DateTime(2026, 11, 14) && item.Comment == "Slow to begin, wide throughout, closed off well.");

            var raceComments = RaceCommentInfoDao.GetRaceComments(Sample(FileHelper.CreateRaceCommentDbfFileName(SampleDay)))["ran"];
            Assert.Equal(new DateTime(2023, 9, 6), raceComments.First(item => item.RaceNumber == 1 && item.TabNumber == 1).DOB);

            var sb = SBInfoDao.GetData(Sample(FileHelper.CreateSBDbfFileName(SampleDay))).First(item => item.Horse == "Silver Comet");
            Assert.Equal(8.2, sb.SB1W);
            Assert.Equal("Randwick", sb.Track);
            Assert.NotEmpty(TBInfoDao.GetData(Sample(FileHelper.CreateTBDbfFileName(SampleDay))));

            var avBase = AvBaseInfoDao.GetAvBaseInfos(Path.Combine(TestEnvironment.DataFolder, "AVBASE.DBF"));
            Assert.Contains(avBase, item => item.Track == "Randwick" && item.RaceNumber == 2 && item.AvBase == 80 && item.Date == SampleDay);

            var statistics = StatisticsDao.GetStatistics(Path.Combine(TestEnvironment.DataFolder, "blank.csv"))["silver comet"];
            Assert.Equal(22.5, statistics[0].WIN);
            Assert.Equal(SampleDay, statistics[0].DATE);
        }

        [Fact]
        public void TextAndRateFilesReadIntoJockeyChangesAndRates()
        {
            var changes = JockeyChangeDao.GetData(FileHelper.CreateJockeyChangeFileName());
            Assert.Equal(2, changes.Count);
            Assert.Equal("Ironbark Lad", changes[0].Horse);
            Assert.Equal("K Doyle", changes[0].OldJockey);
            Assert.Equal(5, changes[0].TabNumber);

            var jockeys = JockeyTrainerRateDao.GetData(FileHelper.CreateJockeyTrainerRateFileName("JT-JT.HTM"), out var trainers);
            Assert.Equal(6.6, jockeys["A BENNETT"].Rate);
            Assert.Equal(56, jockeys["A BENNETT"].Bets);
            Assert.True(trainers.ContainsKey("G HALLORAN"));
        }

        [Fact]
        public void MissingFilesGiveEmptyResults()
        {
            var missing = Path.Combine(TestEnvironment.DataFolder, "NOFILE.DBF");
            Assert.Null(FileHelper.FindFile(TestEnvironment.DataFolder, "NOFILE.DBF", 2026));
            Assert.Empty(MeetingInfoDao.GetMeetings(missing));
            Assert.Empty(RaceInfoDao.GetRaces(missing));
            Assert.Empty(RaceHorseInfoDao.GetRaceHorseInfos(missing));
            Assert.Empty(HorseStatsDao.GetHorseStats(null));
            Assert.Empty(SBInfoDao.GetData(missing));
            Assert.Empty(StatisticsDao.GetStatistics(missing));
            Assert.Empty(JockeyChangeDao.GetData(missing));
            Assert.Empty(JockeyTrainerRateDao.GetData(missing, out var trainers));
            Assert.Empty(trainers);
        }

        [Fact]
        public void SqlHelperStoresRaceRatingsAndAverageTimes()
        {
            var rating = new RaceRating { Date = SampleDay.Ticks, Track = "O'Brien Park", RaceNumber = 3, RaceStrength = 71.5, RT = 70.2, Class = "Maiden", Distance = 1200 };
            RaceRatingDao.Save(rating);
            rating.RaceStrength = 73;
            RaceRatingDao.Save(new List<RaceRating> { rating });
            RaceRatingDao.SaveAverageTimes(new List<RaceAverageTimeInfo> { new RaceAverageTimeInfo { Track = "O'Brien Park", Class = "Maiden", Distance = 1200, AverageTime = 70.4, Count = 2 } });

            var read = RaceRatingDao.Get(SampleDay.Ticks, "O'Brien Park", 3);
            Assert.Equal(SampleDay.Ticks, read.Date);
            Assert.Equal(73, read.RaceStrength);
            Assert.Equal(70.2, read.RT);
            Assert.Single(RaceRatingDao.Get(SampleDay.Ticks, "O'Brien Park"));
            Assert.Single(RaceRatingDao.Get("O'Brien Park", "Maiden", 1200));
            var averageTime = RaceRatingDao.GetAverageTime("O'Brien Park", "Maiden", 1200);
            Assert.Equal(70.4, averageTime.AverageTime);
            Assert.Equal(2, averageTime.Count);
        }
    }
}
