/*
 * Reads the sample provider files through each DAO and checks that known rows land in the right
 * fields, keys and order. Files are located with FileHelper.FindFile for the sample year, and
 * their names come from the FileHelper name builders, so the tests also fix the naming scheme. Two
 * tests write their own temporary files: a fixed-width jockey change list, and a hand-built DBF
 * with one field of each type that is parsed under a comma-decimal culture. Missing files must
 * give empty results, not exceptions. The last test stores and reads race ratings through
 * RaceRatingDao.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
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
            // Searches the data folder for the named file, passing the sample year. It gives null
            // when nothing matches, as MissingFilesGiveEmptyResults shows.
            return FileHelper.FindFile(TestEnvironment.DataFolder, name, 2026);
        }

        [Fact]
        public void MeetingFilesReadIntoMeetingsRacesRunnersAndPastStarts()
        {
            var meetings = MeetingInfoDao.GetMeetings(Sample("meetmenu.dbf"));
            Assert.Equal(new[] { "Randwick", "Flemington", "Eagle Farm" }, meetings.Select(item => item.Track));
            Assert.Equal(SampleDay, meetings[0].RaceDate);
            Assert.Equal("RAN", meetings[0].TrackCode);

            // Race, runner and form files are all named from the track code, the day and a
            // FileType letter. The meeting's TrackCode is therefore what links them to the
            // meeting.
            var races = RaceInfoDao.GetRaces(Sample(FileHelper.CreateDbfFileName("RAN", SampleDay, FileType.R)));
            Assert.Equal("Harbourside Maiden Plate", races[0].RaceName);
            Assert.Equal(1200, races[0].Distance);
            Assert.Equal(SampleDay.AddHours(12).AddMinutes(40), races[0].DateTime);
            // Scratched tab numbers come back as a list of ints, and a race with no scratchings
            // gives an empty list, not null.
            Assert.Equal(new List<int> { 4 }, races[0].Scratching);
            Assert.Empty(races[1].Scratching);

            var runners = RaceHorseInfoDao.GetRaceHorseInfos(Sample(FileHelper.CreateDbfFileName("RAN", SampleDay, FileType.H)));
            // Runners are grouped by race number, so runners[1] is race 1's field, and tab 3 is
            // picked from it.
            var kestrel = runners[1].Single(item => item.TabNo == 3);
            Assert.Equal("Kestrel Rise(NZ)", kestrel.HorseName);
            Assert.Equal("K Doyle", kestrel.Jockey);
            Assert.Equal(5, runners[2].Count);

            var pastStarts = HorseStatsDao.GetHorseStats(Sample(FileHelper.CreateDbfFileName("RAN", SampleDay, FileType.F)))["northern ember"];
            Assert.Equal(new DateTime(2026, 11, 21), pastStarts[0].Date);
            Assert.Equal("Rosehill Gardens", pastStarts[0].Track);
            Assert.Equal(6, pastStarts[0].RaceNumber);
            // Pairs each start with the next one and requires every date to be later than the one
            // after it. This means starts are ordered newest first, with no two on the same day.
            Assert.True(pastStarts.Zip(pastStarts.Skip(1), (newer, older) => newer.Date > older.Date).All(item => item));
        }

        [Fact]
        public void DayFilesReadIntoCommentsPricesAndRatings()
        {
            var comments = CommentInfoDao.GetComments(Sample(FileHelper.CreateCommentDbfFileName(SampleDay)));
            Assert.Contains(comments, item => item.Horse == "Silver Comet" && item.Track == "Rosehill Gardens" && item.Date == new DateTime(2026, 11, 14) && item.Comment == "Slow to begin, wide throughout, closed off well.");

            // Race comments are grouped by the lowercase track code, "ran" for Randwick.
            var raceComments = RaceCommentInfoDao.GetRaceComments(Sample(FileHelper.CreateRaceCommentDbfFileName(SampleDay)))["ran"];
            Assert.Equal(new DateTime(2023, 9, 6), raceComments.First(item => item.RaceNumber == 1 && item.TabNumber == 1).DOB);

            var sb = SBInfoDao.GetData(Sample(FileHelper.CreateSBDbfFileName(SampleDay))).First(item => item.Horse == "Silver Comet");
            Assert.Equal(8.2, sb.SB1W);
            Assert.Equal("Randwick", sb.Track);
            Assert.NotEmpty(TBInfoDao.GetData(Sample(FileHelper.CreateTBDbfFileName(SampleDay))));

            var avBase = AvBaseInfoDao.GetAvBaseInfos(Path.Combine(TestEnvironment.DataFolder, "AVBASE.DBF"));
            Assert.Contains(avBase, item => item.Track == "Randwick" && item.RaceNumber == 2 && item.AvBase == 80 && item.Date == SampleDay);

            // The statistics CSV is keyed by the lowercase horse name as well, and its date column
            // reads as the sample day.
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

            // The rate page gives the jockey table as the result and hands the trainer table back
            // through the out parameter.
            var jockeys = JockeyTrainerRateDao.GetData(FileHelper.CreateJockeyTrainerRateFileName("JT-JT.HTM"), out var trainers);
            Assert.Equal(6.6, jockeys["A BENNETT"].Rate);
            Assert.Equal(56, jockeys["A BENNETT"].Bets);
            Assert.True(trainers.ContainsKey("G HALLORAN"));

            // Lines not padded to the header, "TN" also inside EVENTNO, and no footer line.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".TXT");
            File.WriteAllLines(path, new[]
            {
                "MEETING       EVENTNO  RN  TN  HORSE                 NEW JOCKEY        OLD JOCKEY",
                "Randwick      R2       2   5   Ironbark Lad          J Whitmore        K Doyle",
                "Eagle Farm    R1       1   3   Tropic Dancer         E Marsh           P Quinlan"
            });
            // A reader that took the first "TN" in the header would land inside EVENTNO. Tab
            // numbers 5 and 3 show that the standalone column is used, and the last line is still
            // read although no footer follows it.
            changes = JockeyChangeDao.GetData(path);
            Assert.Equal(new[] { 5, 3 }, changes.Select(item => item.TabNumber));
            Assert.Equal(new[] { "K Doyle", "P Quinlan" }, changes.Select(item => item.OldJockey));
        }

        [Fact]
        public void DbfFieldsOfEveryTypeReadUnderACommaDecimalCulture()
        {
            // AMOUNT N, WIDE N, RATE F, ACTIVE L, STAMP T (day number and milliseconds), COUNT I, NAME C.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".DBF");
            // Each entry is a field name, a type letter and a width. The widths add up to 48, and
            // the one-byte deletion flag makes the record length 49 that is written below.
            var fields = new[] { "AMOUNT N 7", "WIDE N 10", "RATE F 6", "ACTIVE L 1", "STAMP T 8", "COUNT I 4", "NAME C 12" };
            byte[] Record(string text, int day, int milliseconds, string name) =>
                Encoding.ASCII.GetBytes(" " + text).Concat(BitConverter.GetBytes(day)).Concat(BitConverter.GetBytes(milliseconds))
                    .Concat(BitConverter.GetBytes(7)).Concat(Encoding.ASCII.GetBytes(name)).ToArray();
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[] { 3, 126, 12, 5 });
                writer.Write(2);
                // Header length: 32 bytes of header, 32 for each of the 7 field descriptors, and
                // the single terminator byte written after them, so 257 in total.
                writer.Write((short)(33 + 32 * fields.Length));
                writer.Write((short)49);
                writer.Write(new byte[20]);
                foreach (var field in fields.Select(item => item.Split(' ')))
                {
                    // Each descriptor takes 32 bytes: the name padded with zero bytes to 11, the
                    // type letter, four zero bytes, the width byte, and 15 more zero bytes.
                    writer.Write(Encoding.ASCII.GetBytes(field[0].PadRight(11, '\0') + field[1] + "\0\0\0\0"));
                    writer.Write(new byte[] { byte.Parse(field[2]) });
                    writer.Write(new byte[15]);
                }
                writer.Write(new byte[] { 13 });
                // Day 0 must read as DBNull for STAMP. WIDE holds 3000000000, beyond the int
                // range, and must still read as a decimal.
                writer.Write(Record("  12.503000000000  2.75T", 0, 0, "Silver Comet"));
                // 45,600,000 ms is 12 h 40 min, so this stamp must read as the sample day at
                // 12:40. "y" must read as true, like "T".
                writer.Write(Record("   1.00         5  0.50y", 2461380, 45600000, "Kestrel Rise"));
            }
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var rows = DbfReader.DataSetGet(path).Rows;
                Assert.Equal(2, rows.Count);
                // The dot in "12.50" and "2.75" is read as the decimal point even under de-DE. N
                // fields come back as decimal and the F field as double.
                Assert.Equal(new object[] { 12.5m, 3000000000m, 2.75, true, DBNull.Value }, rows[0].ItemArray.Take(5));
                Assert.Equal(new object[] { true, SampleDay.AddHours(12).AddMinutes(40) }, rows[1].ItemArray.Skip(3).Take(2));
                Assert.Equal("Kestrel Rise", rows[1]["NAME"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MissingFilesGiveEmptyResults()
        {
            var missing = Path.Combine(TestEnvironment.DataFolder, "NOFILE.DBF");
            Assert.Null(FileHelper.FindFile(TestEnvironment.DataFolder, "NOFILE.DBF", 2026));
            Assert.Empty(MeetingInfoDao.GetMeetings(missing));
            Assert.Empty(RaceInfoDao.GetRaces(missing));
            Assert.Empty(RaceHorseInfoDao.GetRaceHorseInfos(missing));
            // HorseStatsDao is handed null, which is what FindFile returns for a missing file,
            // while the other DAOs get a path that does not exist.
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
            // The apostrophe in the track name has to survive being stored and looked up. The date
            // is stored as ticks.
            var rating = new RaceRating { Date = SampleDay.Ticks, Track = "O'Brien Park", RaceNumber = 3, RaceStrength = 71.5, RT = 70.2, Class = "Maiden", Distance = 1200 };
            RaceRatingDao.Save(rating);
            rating.RaceStrength = 73;
            // Saving the same date, track and race again with strength 73 replaces the stored row.
            // The reads below find 73 and only a single rating.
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
