/*
 * Opens races in the main window the way a user does, by choosing a day in the day list and
 * clicking a meeting row, and then reads the race tab's grids, labels and modal views. OpenRace,
 * Grid, Runner and Cell find rows by horse name and cells by column name or header text. Click
 * invokes DataGridView's protected handlers by reflection. The tests therefore depend on the
 * designer's names and headers. Tests that change loaded statistics, settings or saved ratings put
 * them back, because the loaders and managers are process-wide singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Horse.Controls;
using Horse.Services;
using Horse.Views;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.Horse;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using Xunit;

namespace Horse.Tests
{
    /// <summary>
    /// The race grids under the race tabs and the past starts of a runner, behind the licence
    /// check on the sample data.
    /// </summary>
    public class RaceGridTests
    {
        public RaceGridTests()
        {
            TestEnvironment.Use();
        }

        private static DataGridView Grid(Form form, string name)
        {
            // Throws IndexOutOfRangeException when no descendant has this name.
            return (DataGridView)form.Controls.Find(name, true)[0];
        }

        private static void Click(DataGridView grid, int rowIndex, int columnIndex = 0, string handler = "OnCellClick")
        {
            // Looked up by name alone, so the handler must have a single overload or GetMethod
            // throws AmbiguousMatchException. The event args take the column before the row.
            typeof(DataGridView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(columnIndex, rowIndex) });
        }

        private static DataGridViewRow Runner(DataGridView grid, string horse)
        {
            // Single fails unless exactly one row holds the horse, and the static Equals copes
            // with a null cell value.
            return grid.Rows.Cast<DataGridViewRow>().Single(row => Equals(row.Cells["colHorse"].Value, horse));
        }

        private static object Cell(DataGridViewRow row, string header)
        {
            // Matches the column by its header text rather than its name. Single fails if two
            // columns share a header.
            return row.Cells.Cast<DataGridViewCell>().Single(cell => cell.OwningColumn.HeaderText == header).Value;
        }

        /// <summary>
        /// Starts the program behind the check and chooses a day and a race in the meeting list.
        /// </summary>
        private static MainForm OpenRace(DateTime day, string track, int raceNumber)
        {
            var form = new MainForm();
            UiRunner.Show(form);
            var days = (ComboBox)form.Controls.Find("cbDays", true)[0];
            // Each day item is a tuple of ticks and display text. FindIndex gives -1 for a day not
            // in the list, which clears the selection instead of failing.
            days.SelectedIndex = days.Items.Cast<Tuple<long, string>>().ToList().FindIndex(item => new DateTime(item.Item1).Date == day);
            var meeting = Grid(form, "dgvMeeting");
            // Meeting rows hold the track in cell 1 and the race number in cell 2. The race number
            // is a boxed int, so the cell must hold an int for Equals to match.
            Click(meeting, meeting.Rows.Cast<DataGridViewRow>().Single(row => Equals(row.Cells[1].Value, track) && Equals(row.Cells[2].Value, raceNumber)).Index);
            return form;
        }

        [Fact]
        public void RaceGridListsTheRunnersWithTheScratchedOneLastAndMarked()
        {
            var horses = new List<string>();
            var marked = new List<string>();
            try
            {
                UiRunner.Run(() =>
                {
                    var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                    // The Ratings page is first shown after the race is bound, and its grid's rows
                    // are made again then.
                    ((TabControl)form.Controls.Find("tcGrids", true)[0]).SelectedIndex = (int)BottomTabs.Ratings;
                    // The race grid is read before the ratings grid, so the scratched runner
                    // appears once for each grid in the marked list.
                    foreach (var name in new[] { "dgvRace", "dgvRatings" })
                    {
                        foreach (DataGridViewRow row in Grid(form, name).Rows)
                        {
                            horses.Add(row.Cells["colHorse"].Value.ToString());
                            // The light grey 230, 230, 230 row colour is the mark being checked.
                            if (row.DefaultCellStyle.BackColor == Color.FromArgb(230, 230, 230)) marked.Add(horses.Last());
                        }
                    }
                    form.Dispose();
                });
            }
            finally
            {
                // The window saves the grid page on view for the next start.
                MainSettingsManager.Instance.Data.SelectedBottomTabIndex = (int)BottomTabs.Race;
                MainSettingsManager.Instance.SaveData();
            }
            // The first four are compared sorted, since their order follows the grid's sort; only
            // the scratched runner's fifth place is fixed.
            Assert.Equal(new[] { "Bramble Gold", "Harbour Echo", "Kestrel Rise", "Silver Comet" }, horses.Take(4).OrderBy(item => item));
            Assert.Equal("Quiet Lantern", horses[4]);
            Assert.Equal(new[] { "Quiet Lantern", "Quiet Lantern" }, marked);
        }

        [Fact]
        public void EarningsAndPriceColumnsSortWithNoUnscratchedRunnerToRead()
        {
            var sorted = new List<bool>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                var race = Grid(form, "dgvRace");
                // Giving each runner its own tab number as Scratching scratches every runner, so
                // the sort has no unscratched runner to read.
                foreach (RaceHorseStatistics item in (IList)race.DataSource) item.Scratching = item.TabNo;
                race.Sort(race.Columns["colEarnings"], ListSortDirection.Descending);
                sorted.Add(race.SortedColumn == race.Columns["colEarnings"]);
                // No runner has five past starts. Mono's grid leaves an empty list unsorted, so the
                // list is sorted as a click on the OP header sorts it.
                var lastStarts = (IBindingList)Grid(form, "dgvLS5").DataSource;
                // The sort property comes from TypeDescriptor on RaceHorseStats; GetProperties
                // returns null for a name that type does not have.
                lastStarts.ApplySort(TypeDescriptor.GetProperties(typeof(RaceHorseStats))["OPDisplay"], ListSortDirection.Ascending);
                // The list must be both empty and marked as sorted.
                sorted.Add(lastStarts.Count == 0 && lastStarts.IsSorted);
                form.Dispose();
            });
            Assert.Equal(new[] { true, true }, sorted);
        }

        [Fact]
        public void GridWithNoSavedLayoutIsLeftUnsorted()
        {
            DataGridViewColumn sorted = null;
            UiRunner.Run(() =>
            {
                // A grid whose columns the user cannot reorder saves no layout.
                var grid = new GfDataGridView { Name = "dgvNoLayout", AllowUserToOrderColumns = false };
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "TN", DataPropertyName = "TabNo" });
                grid.SetColumnOrder();
                // A single row, so a sort would have something to order.
                grid.DataSource = new SortableBindingList<RaceHorseInfo> { new RaceHorseInfo { TabNo = 1 } };
                // The sort is called with no arguments, and SortedColumn stays null when it sorts
                // nothing.
                grid.Sort();
                sorted = grid.SortedColumn;
                grid.Dispose();
            });
            Assert.Null(sorted);
        }

        [Fact]
        public void RacePageHoldsEveryRowOfTheHorsePicture()
        {
            Rectangle panel = default, page = default;
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 2);
                var tab = ((TabControl)form.Controls.Find("tcRaces", true)[0]).SelectedTab;
                // The picture panel of the selected race tab. Like the other per-race controls,
                // its name ends with the tab's Tag.
                panel = tab.Controls.Find("pnHorse" + tab.Tag, false)[0].Bounds;
                page = tab.ClientRectangle;
                form.Dispose();
            });
            // HorseDrawer's fourth row of 58 px pictures starts at y 170.
            Assert.True(panel.Height >= 170 + 58, panel.ToString());
            // Bounds and ClientRectangle are both in the page's coordinates, so Contains checks
            // that the panel is not cut off.
            Assert.True(page.Contains(panel), panel + " in " + page);
        }

        [Fact]
        public void MrrsLeavesTheScratchedRunnerOut()
        {
            // Opens the race in a fresh window each time, so the second call reads the label built
            // from the changed statistics.
            string Mrrs()
            {
                var text = string.Empty;
                UiRunner.Run(() =>
                {
                    var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                    var tab = ((TabControl)form.Controls.Find("tcRaces", true)[0]).SelectedTab;
                    text = tab.Controls.Find("lbMrrs" + tab.Tag, false)[0].Text;
                    form.Dispose();
                });
                return text;
            }

            var before = Mrrs();
            // Quiet Lantern, scratched, is given the top rank in every MR part.
            var stat = MeetingLoader.Instance.Statistics["quiet lantern"].Single(item => item.DATE == new DateTime(2026, 12, 5));
            // The old ranks are copied first and written back once the second read is done.
            var ranks = new[] { stat.MPR, stat.RP, stat.BSR, stat.LSR, stat.ADR };
            // The statistic is changed in place, inside the loader's shared data that the next
            // OpenRace reads.
            stat.MPR = stat.RP = stat.BSR = stat.LSR = stat.ADR = 1;
            var after = Mrrs();
            (stat.MPR, stat.RP, stat.BSR, stat.LSR, stat.ADR) = (ranks[0], ranks[1], ranks[2], ranks[3], ranks[4]);
            // Equal text shows that the scratched runner's top ranks changed nothing.
            Assert.Equal(before, after);
        }

        [Fact]
        public void PricesGridCarriesTheRunnersSbAndTbPrices()
        {
            var values = new List<object>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                var row = Runner(Grid(form, "dgvPrices"), "Silver Comet");
                // Read by header text: two prices and a rating for the same runner.
                values.AddRange(new[] { Cell(row, "SB1W"), Cell(row, "SB2W"), Cell(row, "TBRating") });
                form.Dispose();
            });
            // The grid holds these as strings.
            Assert.Equal(new object[] { "8.2", "8.8", "82" }, values);
        }

        [Fact]
        public void RankedCellHoldingADashIsLeftUnbanded()
        {
            var back = Color.Red;
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                var grid = Grid(form, "dgvPrices");
                var row = Runner(grid, "Silver Comet");
                // A price not yet known, shown as a dash in the ranked CP column.
                row.Cells["colCPrice"].Value = "-";
                // The grid's colouring cache is dropped before only this row is coloured again, so
                // the dash is taken into account.
                GridColoringService.InvalidateCache(grid);
                GridColoringService.ColorCell(grid, row.Index);
                back = row.Cells["colCPrice"].Style.BackColor;
                form.Dispose();
            });
            // Color.Empty means no band colour was set on the cell's own style.
            Assert.Equal(Color.Empty, back);
        }

        [Fact]
        public void LS1ShowsEachRunnersLatestPastStart()
        {
            var starts = new Dictionary<string, string>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                foreach (DataGridViewRow row in Grid(form, "dgvLS1").Rows)
                {
                    // Keyed by horse, so a runner with two rows would keep only the later one.
                    starts[row.Cells["colHorse"].Value.ToString()] = $"{Cell(row, "Date")} {Cell(row, "Track")}";
                }
                form.Dispose();
            });
            Assert.Equal("Sat 14 Nov 2026 Rosehill", starts["Silver Comet"]);
            Assert.Equal("Sat 31 Oct 2026 Rosehill", starts["Harbour Echo"]);
            // Five runners, the scratched one included.
            Assert.Equal(5, starts.Count);
        }

        [Fact]
        public void TrainerAndJockeyTabsCarryTheRatesOfTheRunnersTrainerAndJockey()
        {
            var values = new List<object>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                // The same runner is taken from both the trainer and the jockey grid.
                var trainer = Runner(Grid(form, "dgvTrainer"), "Silver Comet");
                var jockey = Runner(Grid(form, "dgvJockey"), "Silver Comet");
                values.AddRange(new[] { Cell(trainer, "Trainer Rating"), Cell(trainer, "OTR"), Cell(jockey, "Jockey Rating"), Cell(jockey, "OJR") });
                form.Dispose();
            });
            // G Halloran 4.3 and A Bennett 6.6 in JT-JT.HTM; with no category files every category
            // rate is missing and counts 5 in OTR (five parts) and OJR (four, no home track).
            Assert.Equal(new object[] { 4.3, 29.3, 6.6, 26.6 }, values);
        }

        [Fact]
        public void DoubleClickedJockeyOrTrainerCellOpensThatNamesRates()
        {
            var rates = new List<string>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 1);
                var race = Grid(form, "dgvRace");
                foreach (var column in new[] { "colJockey", "colTrainer" })
                {
                    // A new handler is registered before each double click. It records the view's
                    // caption and then the three labels.
                    UiRunner.OnModal<JockeyTrainerRateView>(view => rates.Add(string.Join(" ", new[] { "lbBetsLabel", "lbBets", "lbRate" }
                        .Select(name => view.Controls.Find(name, true)[0].Text).Prepend(view.Text))));
                    // The double-click handler is invoked on the runner's row in the jockey column
                    // and then in the trainer column.
                    Click(race, Runner(race, "Silver Comet").Index, race.Columns[column].Index, "OnCellDoubleClick");
                }
                form.Dispose();
            });
            // A Bennett and G Halloran in JT-JT.HTM.
            Assert.Equal(new[] { "Rate for A Bennett Rides: 56 6.6", "Rate for G Halloran Races: 93 4.3" }, rates);
        }

        [Fact]
        public void PastStartsOfTheChosenRunnerAreListedNewestFirst()
        {
            var starts = new List<string>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 12), "Eagle Farm", 1);
                var race = Grid(form, "dgvRace");
                // A single click on the runner's row fills the past starts grid.
                Click(race, Runner(race, "Silver Comet").Index);
                // Read through DataBoundItem, so the values come from the bound objects rather
                // than from the cell text.
                starts.AddRange(Grid(form, "dgvPastStarts").Rows.Cast<DataGridViewRow>().Select(row => (HorseStats)row.DataBoundItem)
                    .Select(item => $"{item.Date:yyyy-MM-dd} {item.Track} {item.RaceNumber}"));
                form.Dispose();
            });
            // The meeting's form file holds only the Randwick start; the older ones come from
            // Randwick's form file.
            Assert.Equal(new[] { "2026-12-05 Royal Randwick 1", "2026-11-14 Rosehill Gardens 1", "2026-10-28 Warwick Farm 2" }, starts);
        }

        [Fact]
        public void DoubleClickedPastStartShowsThatRacesResult()
        {
            var labels = new List<string>();
            var placings = new List<string>();
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 12), "Eagle Farm", 1);
                var race = Grid(form, "dgvRace");
                Click(race, Runner(race, "Silver Comet").Index);
                var pastStarts = Grid(form, "dgvPastStarts");
                // The newest start is made current before the double click.
                pastStarts.CurrentCell = pastStarts.Rows[0].Cells[0];
                UiRunner.OnModal<RaceResult>(view =>
                {
                    labels.AddRange(new[] { "lblTrack", "lblDate", "lblRaceNumber", "lblQuinella" }.Select(name => view.Controls.Find(name, true)[0].Text));
                    placings.AddRange(Grid(view, "dgvHorseStats").Rows.Cast<DataGridViewRow>().Select(row => (ShortHorseStats)row.DataBoundItem)
                        .Select(item => $"{item.Pos} {item.Horse} {item.TNDisplay}".Trim()));
                });
                // Invoked only after the modal handler is registered, since the result view blocks
                // until it closes.
                Click(pastStarts, 0, 0, "OnCellDoubleClick");
                form.Dispose();
            });
            // Silver Comet's win at Randwick on 5 Dec race 1, with that race's tab numbers and quinella;
            // each placegetter once.
            Assert.Equal(new[] { "Royal Randwick", "Sat 05 Dec 2026", "Race 1", "$9.6" }, labels);
            // Trim drops the trailing space left when TNDisplay is empty, as it is for the fourth
            // runner.
            Assert.Equal(new[] { "1 Silver Comet 1", "2 Kestrel Rise 3", "3 Harbour Echo 2", "4 Bramble Gold" }, placings);
        }

        [Fact]
        public void UseForCrRatesTheRunnerFromTheChosenStart()
        {
            // Northern Ember's latest start, Rosehill on 21 Nov race 6, gets a race rating; the
            // start before it, Randwick on 24 Oct, has none.
            HorseRacing.DbfFramework.Dao.RaceRatingDao.Save(new HorseRacing.BusinessEntities.UserRatings.RaceRating { Date = new DateTime(2026, 11, 21).Ticks, Track = "Rosehill", RaceNumber = 6, RaceStrength = 80 });
            // With the last-start figure the runner is rated from that latest start.
            var figure = HorseRacing.Common.MainSettingsManager.Instance.Data.CRFigure;
            // Set before the window opens so that the first read uses the last-start figure.
            HorseRacing.Common.MainSettingsManager.Instance.Data.CRFigure = HorseRacing.Common.CRFigure.LastStart;
            object before = null, after = null;
            UiRunner.Run(() =>
            {
                var form = OpenRace(new DateTime(2026, 12, 5), "Randwick", 2);
                before = Cell(Runner(Grid(form, "dgvPlus"), "Northern Ember"), "CR");
                var race = Grid(form, "dgvRace");
                Click(race, Runner(race, "Northern Ember").Index);
                var pastStarts = Grid(form, "dgvPastStarts");
                // Row 1 is the second-newest start, the one without a race rating.
                pastStarts.CurrentCell = pastStarts.Rows[1].Cells[0];
                // The context menu item is clicked without the menu being shown.
                pastStarts.ContextMenuStrip.Items["miUseForCR"].PerformClick();
                after = Cell(Runner(Grid(form, "dgvPlus"), "Northern Ember"), "CR");
                form.Dispose();
            });
            HorseRacing.Common.MainSettingsManager.Instance.Data.CRFigure = figure;
            // The stored entry is read back through LoadData. It is then removed and saved again
            // so later tests find no rating for the horse.
            var stored = CRRatingManager.Instance.LoadData().CRRatingList.Single(item => item.HorseName == "Northern Ember");
            CRRatingManager.Instance.Data.CRRatingList.RemoveAll(item => item.HorseName == "Northern Ember");
            CRRatingManager.Instance.SaveData();
            // Today's race as RatingPlusHelper keys it (the track's second name), then the start.
            Assert.Equal((new DateTime(2026, 12, 5).Ticks, "Royal Randwick", 2), (stored.DateTicks, stored.Track, stored.RaceNumber));
            Assert.Equal((new DateTime(2026, 10, 24).Ticks, "Royal Randwick", 5), (stored.HorseStatesDateTicks, stored.HorseStatesTrack, stored.HorseStatesRaceNumber));
            // Nonzero before, from the rated latest start; zero after the switch to the start that
            // has no rating.
            Assert.NotEqual(0.0, before);
            Assert.Equal(0.0, after);
        }
    }
}
