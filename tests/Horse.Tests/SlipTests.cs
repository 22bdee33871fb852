/*
 * These tests pin down specific behaviours of the racing program: consensus formula ranking,
 * starts in common, average race times, black book lookup, filtered export, weight parsing, the
 * race strength run, a grid's context menu and a grid's width. They work on the shared test data
 * and singleton managers. Tests that change shared state, such as cached meetings, filter settings
 * or the last race strength date, either restore it in a finally block or set it before they run.
 * Window tests run their steps inside UiRunner.Run and copy results into outer locals, so the
 * assertions run after the window is gone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Horse.Controls;
using Horse.Views;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.BusinessEntities.Formula;
using HorseRacing.BusinessEntities.Horse;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.DbfFramework.Converter;
using HorseRacing.DbfFramework.Dao;
using Xunit;

namespace Horse.Tests
{
    /// <summary>
    /// Guards for the slips of the first commit that gave wrong results.
    /// </summary>
    public class SlipTests
    {
        private static readonly DateTime SampleDay = new DateTime(2026, 12, 5);

        public SlipTests()
        {
            // xUnit builds a new instance for each test, so the data is loaded before every test.
            TestEnvironment.LoadData();
        }

        /// <summary>
        /// Reads a private instance field by reflection. GetField returns null for an unknown name,
        /// which then throws NullReferenceException. A wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void AdvancedFormulaRanksFavouriteAndAge()
        {
            // Builds count ranks whose values run from 1 to count.
            List<Rank> Ranks(int count) => Enumerable.Range(0, count).Select(i => new Rank { Value = i + 1 }).ToList();
            var formula = new Formula
            {
                Number = 1,
                Mode = FormulaMode.Advanced,
                Parameters = new List<FormulaParameter>
                {
                    new FormulaParameter { Name = "FAV", OperationType = OperationType.Add, Ranks = Ranks(2) },
                    new FormulaParameter { Name = "AGE", Ranks = Ranks(13) }
                }
            };
            // Only the horse name, FAV and AGE are set, so these two parameters alone make up the
            // consensus value.
            RaceHorseStatistics Runner(string horse, string fav, int age) => new RaceHorseStatistics(new RaceHorseInfo { Horse = horse },
                new Statistics { Horse = horse, FAV = fav, AGE = age }, null, false, new Dictionary<string, Statistics>(), null, null);
            var outsider = Runner("Outsider", "N", 6);
            var favourite = Runner("Favourite", "Y", 3);

            ConsensisHelper.FillCns(new List<Formula> { formula }, new List<RaceHorseStatistics> { outsider, favourite });

            // FAV: "Y" takes the first rank, anything else the second; AGE: age 2 takes the first.
            Assert.Equal(2 + 5, outsider.CNSList.Single().Value);
            Assert.Equal(1 + 2, favourite.CNSList.Single().Value);
        }

        [Fact]
        public void StartsInCommonLeavesTheRunnersPastStartsAsTheyWere()
        {
            // Single also asserts that exactly one meeting is loaded on that day.
            var eagleFarm = MeetingLoader.Instance.GetMeetingInfosByDate(new DateTime(2026, 12, 12).Ticks).Single();
            // The call is made twice with the same arguments. Equal counts, plus one stored start
            // for the horse, show that the call added nothing to the runners' past starts.
            var first = MeetingLoader.Instance.GetStartsInCommon(eagleFarm.Id, 1);
            var second = MeetingLoader.Instance.GetStartsInCommon(eagleFarm.Id, 1);

            Assert.Equal(first.Count, second.Count);
            Assert.Single(MeetingLoader.Instance.GetHorseStats(eagleFarm.Id)["silver comet"]);
        }

        [Fact]
        public void AverageTimeLeavesOutRacesWithoutTime()
        {
            // Both ratings share track, class and distance, but the second has no time (RT 0).
            RaceRatingDao.Save(new List<RaceRating>
            {
                new RaceRating { Date = 1, Track = "Randwick", RaceNumber = 1, RT = 70.4, Class = "MDN", Distance = 1200 },
                new RaceRating { Date = 2, Track = "Randwick", RaceNumber = 1, RT = 0, RaceStrength = 60, Class = "MDN", Distance = 1200 }
            });
            // The expected value is taken from everything stored for that key with a positive
            // time, so rows saved elsewhere are averaged in too.
            var timed = RaceRatingDao.Get("Randwick", "MDN", 1200).Where(item => item.RT > 0).Select(item => item.RT).ToList();

            // WorkerReportsProgress must be true, or ReportProgress on this worker throws
            // InvalidOperationException.
            MeetingLoader.Instance.GetAverageTimes(new BackgroundWorker { WorkerReportsProgress = true });

            // The stored average is compared after rounding to two places.
            Assert.Equal(Math.Round(timed.Average(), 2), RaceRatingDao.GetAverageTime("Randwick", "MDN", 1200).AverageTime);
        }

        [Fact]
        public void TodaysBlackBookHorseWithACityIsFound()
        {
            var today = DateTime.Today;
            var runner = new RaceHorseInfo { Horse = "Kestrel Rise", City = "NZ", Jockey = "K Doyle", Trainer = "G Halloran" };
            var race = new RaceInfo { RaceNumber = 1, RaceName = "Today", Going = "Good", RaceHorseInfos = { runner } };
            var meeting = new MeetingInfo { Id = Guid.NewGuid(), RaceDate = today, Track = "Randwick", TrackCode = "RAN", Races = { race } };
            // A hand-built meeting is put into the cache under today's ticks. The finally block
            // takes it out again so later tests don't see it.
            MeetingLoader.Instance.MeetingsByDate[today.Ticks] = new List<MeetingInfo> { meeting };
            try
            {
                // Assert.Same needs the very object that was put into the cache, not an equal
                // copy.
                Assert.Same(runner, MeetingLoader.Instance.GetTodayRaceHorseInfoByHorse(runner.HorseName, null, BlackBookType.Horse));
            }
            finally
            {
                MeetingLoader.Instance.MeetingsByDate.Remove(today.Ticks);
            }
        }

        [Fact]
        public void ExportOfADayNotYetShownAppliesTheFilter()
        {
            // Clearing and reloading means the export day has not been loaded by any view before
            // the export.
            MeetingLoader.Instance.ClearData();
            TestEnvironment.LoadData();
            var settings = FilterSettingsManager.Instance.Data;
            var distanceTo = settings.DistanceTo;
            // With a distance limit of 1300, Silver Comet must stay in the export and Northern
            // Ember must be filtered out.
            settings.DistanceTo = 1300;
            try
            {
                var horses = ReportManager.Instance.GetExportData(SampleDay.Ticks, "CIS", 20).Select(item => item.Horse).ToList();
                Assert.Contains("Silver Comet", horses);
                Assert.DoesNotContain("Northern Ember", horses);
            }
            finally
            {
                // The old limit is restored and the data reloaded, so later tests see the normal
                // filter.
                settings.DistanceTo = distanceTo;
                MeetingLoader.Instance.ClearData();
                TestEnvironment.LoadData();
            }
        }

        [Fact]
        public void StatisticsReadHalfPointsOfWeight()
        {
            var table = new DataTable();
            table.Columns.Add("HORSE");
            table.Columns.Add("HCP");
            table.Columns.Add("ADP");
            table.Columns.Add("AWP");
            // The columns are untyped, so the values arrive as strings with half points.
            table.Rows.Add("Silver Comet", "52.5", "1.5", "0.5");

            var item = StatisticsConverter.Convert(table).Single();

            Assert.Equal(new[] { 52.5, 1.5, 0.5 }, new[] { item.HCP, item.ADP, item.AWP });
        }

        [Fact]
        public void RaceStrengthRunIncludesItsFirstDay()
        {
            // Starting from 0 means the saved last date can only come from this run.
            MainSettingsManager.Instance.Data.RaceStrengthLastDate = 0;
            UiRunner.Run(() =>
            {
                var view = new RaceStrengthView(RaceStrengthViewType.RaceStrength);
                view.Show();
                // Start and end fall on the same day at different hours. The expected last date is
                // that day's midnight ticks.
                Field<DateTimePicker>(view, "dtStart").Value = SampleDay.AddHours(10);
                Field<DateTimePicker>(view, "dtEnd").Value = SampleDay.AddHours(18);
                // The worker's own handler, run on the window's thread.
                view.GetType().GetMethod("bw_DoWork", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { Field<BackgroundWorker>(view, "bw"), new DoWorkEventArgs(null) });
                view.Close();
            });

            Assert.Equal(SampleDay.Ticks, MainSettingsManager.Instance.Data.RaceStrengthLastDate);
        }

        [Fact]
        public void MultipleAcceptorsRowHeaderRightClickShowsNoMenu()
        {
            ContextMenuStrip menu = null;
            UiRunner.Run(() =>
            {
                var view = new MultipleAcceptorsView(SampleDay.Ticks, 0, null, null, null, null);
                view.Show();
                var grid = Field<DataGridView>(view, "dgvMultipleAcceptors");
                grid.DataSource = MeetingLoader.Instance.GetRaceHorseInfosByDate(SampleDay.Ticks).Where(item => item.Track == "Randwick" && item.RaceNumber == 1).ToList();
                // The grid's own handler, as a right click on the first row's header raises it.
                view.GetType().GetMethod("dgvMultipleAcceptors_CellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { grid, new DataGridViewCellMouseEventArgs(-1, 0, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                // The menu is read before Close so the value reflects the click, not the teardown.
                menu = grid.ContextMenuStrip;
                view.Close();
            });
            Assert.Null(menu);
        }

        [Fact]
        public void RaceResultsGridFollowsTheControlsWidth()
        {
            var width = 0;
            UiRunner.Run(() =>
            {
                var control = new RaceResultsControl();
                control.Width = 700;
                width = Field<DataGridView>(control, "dgvHorseStats").Width;
            });
            // A width of 700 is expected to give a grid 30 pixels narrower.
            Assert.Equal(670, width);
        }
    }
}
