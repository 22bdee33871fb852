/*
 * Builds the lower half of the main form in code and keeps it bound to the current meeting and
 * race. InitializeGrids makes one GfDataGridView per BottomTabs value on its own tab page, puts
 * the past-starts grid under them in a horizontal split, and places the split in scMain's lower
 * panel, below the race tabs. BindRaceGrids loads the runners' statistics for _currentMeeting and
 * _currentRace, adds the jockey and trainer rates, and binds every grid. Clicking a runner fills
 * the past-starts grid; its menu either stores a start for CR and rebinds, or opens a replay. Each
 * sort is saved to the settings and redraws the horse picture on the race tab. InitializeGrids
 * must run first, because every other method reads _raceGrids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Horse.Controls;
using Horse.Helpers;
using Horse.Services;
using Horse.Views;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.BusinessEntities.Horse;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace Horse
{
    /// <summary>
    /// The race grids under the race tabs, one page per BottomTabs value, and under them the past
    /// starts of the runner chosen in a race grid.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The rating the runners are first ordered by; each grid then applies its saved sort.
        /// </summary>
        private const string GridRating = "CR";

        /// <summary>
        /// Header and rate-property suffix of each jockey and trainer category. The Trainer tab
        /// uses the header as it is, the Jockey tab with a trailing space.
        /// </summary>
        private static readonly string[,] RateCategories =
        {
            { "2YO", "2yo" }, { "3YO", "3yo" }, { "4YO+", "4yo" }, { "1st UP", "1st" }, { "2nd UP", "2nd" },
            { "3rd UP", "3rd" }, { "4th UP+", "4th" }, { "HT", "Htrp" }, { "NHT", "Nhtrp" }, { "COLT", "Coltrp" },
            { "FILLY", "Fillyrp" }, { "GELDING", "Geldingrp" }, { "HORSE", "Horserp" }, { "MARE", "Marerp" },
            { "0-1150", "01150rp" }, { "1151-1250", "11511250rp" }, { "1251-1450", "12511450rp" },
            { "1451-1700", "14511700rp" }, { "1701-2300", "17012300rp" }, { "2301-9999", "23009999rp" }
        };

        /// <summary>
        /// Filled once by InitializeGrids with one grid for every BottomTabs value.
        /// ShowUserRatingColumns indexes the PvtRtgs and MyCalc keys directly, so both entries must
        /// exist before it runs.
        /// </summary>
        private readonly Dictionary<BottomTabs, GfDataGridView> _raceGrids = new Dictionary<BottomTabs, GfDataGridView>();
        private SplitContainer scGrids;
        private GfTabControl tcGrids;
        private DataGridView dgvPastStarts;
        private ContextMenuStrip cmsPastStarts;

        /// <summary>
        /// Every grid and column is created here at run time, one tab page per enum value, so a new
        /// BottomTabs value gets a page and a grid without further work. It still needs a case in
        /// GetGridColumns, or it gets only the five common columns.
        /// </summary>
        partial void InitializeGrids()
        {
            tcGrids = new GfTabControl { Name = "tcGrids", Dock = DockStyle.Fill };
            // Pages appear in the order Enum.GetValues returns, which is the order of the enum's
            // underlying values.
            foreach (BottomTabs tab in Enum.GetValues(typeof(BottomTabs)))
            {
                // The name, for example "dgvRace", is the key of the grid's saved layout and sort
                // in MainSettingsManager's ColumnOrder. Renaming a BottomTabs value therefore
                // loses that grid's saved settings.
                var grid = new GfDataGridView
                {
                    Name = "dgv" + tab,
                    Dock = DockStyle.Fill,
                    AllowUserToOrderColumns = true,
                    AutoGenerateColumns = false,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    ReadOnly = true,
                    RowHeadersVisible = false,
                    MultiSelect = false,
                    SelectionMode = DataGridViewSelectionMode.FullRowSelect
                };
                grid.Columns.AddRange(GetGridColumns(tab));
                // The four handlers are shared by all race grids. Each works out which grid raised
                // it from the sender and from the type of the bound rows.
                grid.RowPostPaint += RaceGrid_RowPostPaint;
                grid.Sorted += RaceGrid_Sorted;
                grid.CellClick += RaceGrid_CellClick;
                grid.CellDoubleClick += RaceGrid_CellDoubleClick;
                // Sort reads the grid's saved entry, which SetColumnOrder makes on first use; the
                // grids of pages not yet shown are not created, so it is called here.
                grid.SetColumnOrder();
                // The page's Parent link is how the page-change handler and RaceGrid_Sorted tell
                // which grid is on view. They compare grid.Parent with tcGrids.SelectedTab.
                _raceGrids[tab] = grid;

                var page = new TabPage(tab.ToString()) { Name = "tp" + tab };
                page.Controls.Add(grid);
                tcGrids.TabPages.Add(page);
            }

            // Both items act on the row that GetSelectedPastStart returns.
            // dgvPastStarts_CellMouseDown makes a right-clicked row current before the menu opens.
            cmsPastStarts = new ContextMenuStrip { Name = "cmsPastStarts" };
            cmsPastStarts.Items.Add(new ToolStripMenuItem("Use for CR", null, miUseForCR_Click) { Name = "miUseForCR" });
            cmsPastStarts.Items.Add(new ToolStripMenuItem("Replay", null, miReplay_Click) { Name = "miReplay" });

            dgvPastStarts = new DataGridView
            {
                Name = "dgvPastStarts",
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                ContextMenuStrip = cmsPastStarts
            };
            // The "CR " header keeps its trailing space, as in the race grids. This keeps it apart
            // from the Plus tab's "CR" header, which is bound to RatingPlus, so lookups by header
            // text find the right column.
            dgvPastStarts.Columns.AddRange(
                Column("Date", "DateDisplay"), Column("Track", "Track"), Column("RN", "RaceNumber"),
                Column("Dist", "DistanceDisplay"), Column("Class", "CLASS"), Column("G", "G"), Column("FP", "Fin"),
                Column("Str", "Str"), Column("Marg", "Marg"), Column("WGT", "WGTDisplay"), Column("BP", "BP"),
                Column("Jockey", "JOCKEY"), Column("OP", "OPDisplay"), Column("SP", "SPDisplay"), Column("TRT", "TRT"),
                Column("AvBase", "AvBase"), Column("CR ", "CR"), Column("Days", "Days"), Column("Comment", "Comment", 400));
            dgvPastStarts.CellDoubleClick += dgvPastStarts_CellDoubleClick;
            dgvPastStarts.CellMouseDown += dgvPastStarts_CellMouseDown;

            // The grids take the top panel and the past starts of the clicked runner take the
            // bottom panel. In the designer, scMain's upper panel holds only tcRaces, so this
            // split fills its lower panel.
            scGrids = new SplitContainer { Name = "scGrids", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            scGrids.Panel1.Controls.Add(tcGrids);
            scGrids.Panel2.Controls.Add(dgvPastStarts);
            scMain.Panel2.Controls.Add(scGrids);

            // A grid's saved layout is applied when its page is first shown, so the user-rating
            // columns are set again after each change of page.
            ShowUserRatingColumns();
            // Only grids whose Parent is the newly selected page are marked again. Grids on other
            // pages are left alone until their page is shown.
            tcGrids.SelectedIndexChanged += (sender, e) =>
            {
                ShowUserRatingColumns();
                // A grid's rows are made again when its page is first shown, so its scratched rows
                // are marked again.
                foreach (var grid in _raceGrids.Values.Where(item => item.Parent == tcGrids.SelectedTab)) GridColoringService.ShowScratchingCell(grid);
            };
        }

        /// <summary>
        /// The column Name is "col" plus the bound property, and the width defaults to 100. Two
        /// columns bound to the same property therefore get the same Name, for example the "CR "
        /// and "CR" columns on different tabs.
        /// </summary>
        private static DataGridViewTextBoxColumn Column(string header, string property, int width = 100, bool visible = true)
        {
            return new DataGridViewTextBoxColumn { HeaderText = header, DataPropertyName = property, Name = "col" + property, Width = width, Visible = visible };
        }

        /// <summary>
        /// Header and property are the same numbered name. For example, Numbered("CNS", 3) gives
        /// CNS1, CNS2 and CNS3.
        /// </summary>
        private static IEnumerable<DataGridViewTextBoxColumn> Numbered(string header, int count)
        {
            return Enumerable.Range(1, count).Select(i => Column(header + i, header + i));
        }

        /// <summary>
        /// Headers are the ones GridColoringService and RaceDataService look for.
        /// </summary>
        private static DataGridViewColumn[] GetGridColumns(BottomTabs tab)
        {
            // The LS and Comments grids get complete column sets of their own, without the common
            // columns. They have no Highlight column at index 3. They are bound to plain
            // SortableBindingLists, so RaceGrid_RowPostPaint paints them with ColorGridSimple.
            switch (tab)
            {
                case BottomTabs.LS1:
                case BottomTabs.LS2:
                case BottomTabs.LS3:
                case BottomTabs.LS4:
                case BottomTabs.LS5:
                    // These are bound to RaceHorseStats properties, one past start per runner.
                    // FullTrackName is the track's full name, which GetLastStarts resolves.
                    return new DataGridViewColumn[]
                    {
                        Column("TN", "TabNo", 40), Column("Horse", "Horse", 140), Column("Jockey", "Jockey", 120),
                        Column("Date", "DateDisplay"), Column("Scratching", "Scratching", visible: false),
                        Column("Track", "FullTrackName", 120), Column("Dist", "Distance"), Column("Class", "CLASS"),
                        Column("G", "G"), Column("FP", "Fin"), Column("Marg", "Marg"), Column("WGT", "WGT"),
                        Column("BP", "BarrierPosition"), Column("OP", "OPDisplay"), Column("SP", "SPDisplay"),
                        Column("$", "Prize"), Column("TRT", "TRT"), Column("AvBase", "AvBase"), Column("CR ", "CR")
                    };
                case BottomTabs.Comments:
                    // These are bound to RaceCommentInfo rows, which come from
                    // MeetingLoader.GetRaceComments for the current race.
                    return new DataGridViewColumn[]
                    {
                        Column("TN", "TabNumber", 40), Column("HCP", "HCP"), Column("DOB", "DOBDisplay"), Column("Comment", "Comment", 600)
                    };
            }

            // Every race grid starts with these; GridColoringService reads the Highlight flag from
            // index 3.
            var columns = new List<DataGridViewColumn>
            {
                // The Horse cells take GridColoringService's black-book image.
                Column("TN", "TabNo", 40), new TextAndImageColumn { HeaderText = "Horse", DataPropertyName = "Horse", Name = "colHorse", Width = 140 }, Column("Jockey", "Jockey", 120),
                new DataGridViewCheckBoxColumn { HeaderText = "Highlight", DataPropertyName = "Highlight", Name = "colHighlight", Visible = false },
                Column("Scratching", "Scratching", visible: false)
            };

            // Each remaining tab adds its own columns after the five common ones. A tab with no
            // case here shows only the common columns.
            switch (tab)
            {
                case BottomTabs.Race:
                    columns.AddRange(new[]
                    {
                        Column("Form", "Form"), Column("Trainer", "Trainer", 120), Column("Stables", "TrainersLocation", 120),
                        Column("BP", "BarrierPosition"), Column("WGT", "Weight"), Column("Earnings", "Earnings"), Column("API", "API"),
                        Column("DAYS", "DAYS"), Column("TC", "TC"), Column("$DIFF", "DIFF"), Column("MET", "MET"),
                        Column("SAT", "SAT"), Column("TAT", "TAT"), Column("FAV", "FAV")
                    });
                    break;
                case BottomTabs.Ratings:
                    columns.AddRange(new[]
                    {
                        Column("1LS", "ST1"), Column("2LS", "ST2"), Column("3LS", "ST3"), Column("PEAK", "PEAK"), Column("BASE", "BASE"),
                        Column("BRT", "BRT"), Column("PRT", "PRT"), Column("RLEN", "RLEN"), Column("HCP", "HCP"),
                        Column("AAPD", "ADP"), Column("AAPW", "AWP")
                    });
                    break;
                case BottomTabs.Rankings:
                    columns.AddRange(new[]
                    {
                        Column("$R", "Rank"), Column("WIN", "WR"), Column("PLC", "PR"), Column("CIS", "RP"), Column("BRR", "BRR"),
                        Column("PRR", "PRR"), Column("BSR", "BSR"), Column("PKR", "PKR"), Column("LSR", "LSR"), Column("MPR", "MPR"),
                        Column("HCR", "HCR"), Column("SPR", "SPR")
                    });
                    break;
                case BottomTabs.Percentages:
                    columns.AddRange(new[]
                    {
                        Column("WIN%", "WIN"), Column("PLC%", "PLC"), Column("DWP", "DWP"), Column("DPP", "DPP"),
                        Column("TWP", "TWP"), Column("TPP", "TPP"), Column("GWP", "GWP"), Column("GPP", "GPP")
                    });
                    break;
                case BottomTabs.Prices:
                    columns.AddRange(new[]
                    {
                        Column("L3ODDS", "L3ODDSDisplay"), Column("L2ODDS", "L2ODDSDisplay"), Column("LSODDS", "LSODDSDisplay"),
                        Column("RODDS", "RODDSDisplay"), Column("BODDS", "BODDSDisplay"), Column("PODDS", "PODDSDisplay"),
                        Column("MP", "MPDIV2Display"), Column("CP", "CPrice"), Column("SB1W", "SB1W"), Column("SB2W", "SB2W"),
                        Column("MM", "MM"), Column("Fixed", "Fixed"), Column("TBRating", "TBRating"), Column("TBMM", "TBMM")
                    });
                    break;
                case BottomTabs.MyCalc:
                    columns.Add(Column("MYCALC", "MYCALC"));
                    // MYCALC is always shown. MYCALC1 to MYCALC10 are shown or hidden by
                    // ShowUserRatingColumns.
                    columns.AddRange(Numbered("MYCALC", 10));
                    break;
                case BottomTabs.Breeding:
                    columns.AddRange(new[] { Column("Sire", "Sire", 140), Column("Dam", "Dam", 140), Column("DamSire", "DamSire", 140) });
                    break;
                case BottomTabs.Results:
                    columns.AddRange(new[]
                    {
                        Column("FP", "TDisplay"), Column("SPDIV", "SPDIV"), Column("FIN", "FIN"), Column("T1", "T1"),
                        Column("T2", "T2"), Column("T3", "T3")
                    });
                    break;
                case BottomTabs.Consensus:
                    // Adds CNS1 to CNS10.
                    columns.AddRange(Numbered("CNS", 10));
                    break;
                case BottomTabs.PvtRtgs:
                    columns.AddRange(new[] { Column("CR ", "CR"), Column("GAP", "GAP"), Column("GAPDIFF", "GAPDIFF"), Column("GAPPROP", "GAPPROP") });
                    // Adds the four base columns plus four for each of 1 to 10, 44 columns in all.
                    // Whether the numbered ones show depends on the user-rating flags.
                    for (var i = 1; i <= 10; i++)
                    {
                        columns.AddRange(new[] { Column("CR" + i, "CR" + i), Column("GAP" + i, "GAP" + i), Column("GAPDIFF" + i, "GAPDIFF" + i), Column("GAPPROP" + i, "GAPPROP" + i) });
                    }
                    break;
                case BottomTabs.Plus:
                    columns.AddRange(new[] { Column("CR", "RatingPlus"), Column("CR+", "RatingPlusJockey"), Column("MR", "MR"), Column("MR+", "MRPlus"), Column("CJTR", "CJTR") });
                    break;
                case BottomTabs.Trainer:
                    columns.AddRange(new[] { Column("Trainer", "Trainer", 120), Column("Trainer Rating", "TrainerRate") });
                    // Builds one column per row of RateCategories. For example, { "4YO+", "4yo" }
                    // gives the header "4YO+" bound to TrainerRate4yo. A new category needs a row
                    // in RateCategories, matching properties and a line in FillJockeyTrainerRates.
                    for (var i = 0; i < RateCategories.GetLength(0); i++)
                    {
                        columns.Add(Column(RateCategories[i, 0], "TrainerRate" + RateCategories[i, 1]));
                    }
                    columns.Add(Column("OTR", "TrainerRateOtrrp"));
                    break;
                case BottomTabs.Jockey:
                    columns.Add(Column("Jockey Rating", "JockeyRate"));
                    for (var i = 0; i < RateCategories.GetLength(0); i++)
                    {
                        // The trailing space makes the Jockey headers differ from the Trainer
                        // ones. For example, "4YO+ " is bound to JockeyRate4yo. This matters
                        // because RaceGrid_CellDoubleClick picks the rate view from the header
                        // text alone.
                        columns.Add(Column(RateCategories[i, 0] + " ", "JockeyRate" + RateCategories[i, 1]));
                    }
                    columns.Add(Column("OJR", "JockeyRateOtrrp"));
                    break;
            }

            return columns.ToArray();
        }

        /// <summary>
        /// The PvtRtgs and MyCalc grids show the numbered user-rating columns whose flags are set
        /// in UserRatingsManager's data (MYCALCn, CRn, GAPn, GAPDIFFn, GAPPROPn).
        /// </summary>
        private void ShowUserRatingColumns()
        {
            // Each column's DataPropertyName is looked up, ignoring case, as a public instance
            // property of UserRatings. Columns with no such property keep their visibility. A
            // property that does match must be a bool, or the cast throws.
            foreach (var tab in new[] { BottomTabs.PvtRtgs, BottomTabs.MyCalc })
            {
                foreach (DataGridViewColumn column in _raceGrids[tab].Columns)
                {
                    var flag = typeof(UserRatings).GetProperty(column.DataPropertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (flag != null) column.Visible = (bool)flag.GetValue(UserRatingsManager.Instance.Data);
                }
            }
        }

        /// <summary>
        /// With no meeting or no race, every grid and the past starts are emptied, and nothing is
        /// loaded.
        /// </summary>
        partial void BindRaceGrids()
        {
            if (_currentMeeting == null || _currentRace == null)
            {
                foreach (var grid in _raceGrids.Values) grid.DataSource = null;
                dgvPastStarts.DataSource = null;
                return;
            }

            // This list type is what RaceGrid_RowPostPaint checks for to choose the full coloring,
            // which uses the current meeting and race.
            var stats = new ScratchingSortableBindingList<RaceHorseStatistics>();
            // Passing the race's runner count as the number of top horses returns every runner.
            // Their first order is by GridRating, before each grid's saved sort is applied.
            foreach (var stat in ReportManager.Instance.GetRaceHorseStatisticsForTopHorses(_currentRace, _currentMeeting, GridRating, _currentRace.RaceHorseInfos.Count))
            {
                FillJockeyTrainerRates(stat);
                stats.Add(stat);
            }

            // GetLastStarts looks this dictionary up with the lower-cased horse name, so its keys
            // must be lower case.
            var horseStats = MeetingLoader.Instance.GetHorseStats(_currentMeeting.Id);
            foreach (var pair in _raceGrids)
            {
                switch (pair.Key)
                {
                    case BottomTabs.Race:
                        BindRaceGrid(pair.Value, stats);
                        break;
                    case BottomTabs.LS1:
                    case BottomTabs.LS2:
                    case BottomTabs.LS3:
                    case BottomTabs.LS4:
                    case BottomTabs.LS5:
                        // Turns the tab into a start number, for example LS3 gives 3. This needs
                        // LS1 to LS5 to be consecutive enum values.
                        BindRaceGrid(pair.Value, GetLastStarts(horseStats, pair.Key - BottomTabs.LS1 + 1));
                        break;
                    case BottomTabs.Comments:
                        BindRaceGrid(pair.Value, new SortableBindingList<RaceCommentInfo>(MeetingLoader.Instance.GetRaceComments(_currentMeeting.Id, _currentRace.RaceNumber)));
                        break;
                    default:
                        // The Race grid gets the original list. Every other statistics grid gets
                        // its own list from StatsListCloner, so none of them shares one list
                        // object with another.
                        BindRaceGrid(pair.Value, StatsListCloner.Clone(stats));
                        break;
                }
            }

            // The earlier past starts may belong to a runner of another race, so they are cleared
            // until a runner is clicked.
            dgvPastStarts.DataSource = null;
        }

        /// <summary>
        /// The per-category rates and OTR/OJR, which the report manager leaves unset.
        /// </summary>
        private void FillJockeyTrainerRates(RaceHorseStatistics stat)
        {
            // Fills the per-category rates and OTR/OJR, which the report manager leaves unset.
            var loader = MeetingLoader.Instance;
            var rates = RatesLoader.Instance;
            // Names are converted with NameConverter before every lookup, so the rate tables must
            // be keyed in the converted form.
            var jockey = NameConverter.ConvertName(stat.Jockey);
            var trainer = NameConverter.ConvertName(stat.Trainer);

            stat.JockeyRate2yo = loader.GetJockeyTrainerRate(rates.JockeyRates2yo, jockey);
            stat.JockeyRate3yo = loader.GetJockeyTrainerRate(rates.JockeyRates3yo, jockey);
            stat.JockeyRate4yo = loader.GetJockeyTrainerRate(rates.JockeyRates4yo, jockey);
            stat.JockeyRate1st = loader.GetJockeyTrainerRate(rates.JockeyRates1st, jockey);
            stat.JockeyRate2nd = loader.GetJockeyTrainerRate(rates.JockeyRates2nd, jockey);
            stat.JockeyRate3rd = loader.GetJockeyTrainerRate(rates.JockeyRates3rd, jockey);
            stat.JockeyRate4th = loader.GetJockeyTrainerRate(rates.JockeyRates4th, jockey);
            stat.JockeyRateHtrp = loader.GetJockeyTrainerRate(rates.JockeyRatesHtrp, jockey);
            stat.JockeyRateNhtrp = loader.GetJockeyTrainerRate(rates.JockeyRatesNhtrp, jockey);
            stat.JockeyRateColtrp = loader.GetJockeyTrainerRate(rates.JockeyRatesColtrp, jockey);
            stat.JockeyRateFillyrp = loader.GetJockeyTrainerRate(rates.JockeyRatesFillyrp, jockey);
            stat.JockeyRateGeldingrp = loader.GetJockeyTrainerRate(rates.JockeyRatesGeldingrp, jockey);
            stat.JockeyRateHorserp = loader.GetJockeyTrainerRate(rates.JockeyRatesHorserp, jockey);
            stat.JockeyRateMarerp = loader.GetJockeyTrainerRate(rates.JockeyRatesMarerp, jockey);
            stat.JockeyRate01150rp = loader.GetJockeyTrainerRate(rates.JockeyRates01150rp, jockey);
            stat.JockeyRate11511250rp = loader.GetJockeyTrainerRate(rates.JockeyRates11511250rp, jockey);
            stat.JockeyRate12511450rp = loader.GetJockeyTrainerRate(rates.JockeyRates12511450rp, jockey);
            stat.JockeyRate14511700rp = loader.GetJockeyTrainerRate(rates.JockeyRates14511700rp, jockey);
            stat.JockeyRate17012300rp = loader.GetJockeyTrainerRate(rates.JockeyRates17012300rp, jockey);
            stat.JockeyRate23009999rp = loader.GetJockeyTrainerRate(rates.JockeyRates23009999rp, jockey);

            stat.TrainerRate2yo = loader.GetJockeyTrainerRate(rates.TrainerRates2yo, trainer);
            stat.TrainerRate3yo = loader.GetJockeyTrainerRate(rates.TrainerRates3yo, trainer);
            stat.TrainerRate4yo = loader.GetJockeyTrainerRate(rates.TrainerRates4yo, trainer);
            stat.TrainerRate1st = loader.GetJockeyTrainerRate(rates.TrainerRates1st, trainer);
            stat.TrainerRate2nd = loader.GetJockeyTrainerRate(rates.TrainerRates2nd, trainer);
            stat.TrainerRate3rd = loader.GetJockeyTrainerRate(rates.TrainerRates3rd, trainer);
            stat.TrainerRate4th = loader.GetJockeyTrainerRate(rates.TrainerRates4th, trainer);
            stat.TrainerRateHtrp = loader.GetJockeyTrainerRate(rates.TrainerRatesHtrp, trainer);
            stat.TrainerRateNhtrp = loader.GetJockeyTrainerRate(rates.TrainerRatesNhtrp, trainer);
            stat.TrainerRateColtrp = loader.GetJockeyTrainerRate(rates.TrainerRatesColtrp, trainer);
            stat.TrainerRateFillyrp = loader.GetJockeyTrainerRate(rates.TrainerRatesFillyrp, trainer);
            stat.TrainerRateGeldingrp = loader.GetJockeyTrainerRate(rates.TrainerRatesGeldingrp, trainer);
            stat.TrainerRateHorserp = loader.GetJockeyTrainerRate(rates.TrainerRatesHorserp, trainer);
            stat.TrainerRateMarerp = loader.GetJockeyTrainerRate(rates.TrainerRatesMarerp, trainer);
            stat.TrainerRate01150rp = loader.GetJockeyTrainerRate(rates.TrainerRates01150rp, trainer);
            stat.TrainerRate11511250rp = loader.GetJockeyTrainerRate(rates.TrainerRates11511250rp, trainer);
            stat.TrainerRate12511450rp = loader.GetJockeyTrainerRate(rates.TrainerRates12511450rp, trainer);
            stat.TrainerRate14511700rp = loader.GetJockeyTrainerRate(rates.TrainerRates14511700rp, trainer);
            stat.TrainerRate17012300rp = loader.GetJockeyTrainerRate(rates.TrainerRates17012300rp, trainer);
            stat.TrainerRate23009999rp = loader.GetJockeyTrainerRate(rates.TrainerRates23009999rp, trainer);

            // OTR and OJR come from the runner, the meeting's track and the race distance. The two
            // calls differ only by the last argument, and false gives the jockey value.
            stat.TrainerRateOtrrp = loader.CalculateOtr(stat, _currentMeeting.Track, _currentRace.Distance);
            stat.JockeyRateOtrrp = loader.CalculateOtr(stat, _currentMeeting.Track, _currentRace.Distance, false);
        }

        /// <summary>
        /// Each runner of the current race with its n-th past start (1 = the last one); runners
        /// with fewer starts are left out.
        /// </summary>
        private SortableBindingList<RaceHorseStats> GetLastStarts(Dictionary<string, List<HorseStats>> horseStats, int n)
        {
            // Runners are taken in MeetingLoader's order for the current race. A runner missing
            // from horseStats, or with fewer than n starts, gets no row.
            var list = new SortableBindingList<RaceHorseStats>();
            foreach (var runner in MeetingLoader.Instance.GetRaceHorseInfosByMeetingId(_currentMeeting.Id, _currentRace.RaceNumber))
            {
                if (!horseStats.TryGetValue(runner.Horse.ToLower(), out var starts) || starts.Count < n) continue;
                // With n = 2 this reads starts[1]. The list must be ordered newest first for n = 1
                // to be the last start.
                var start = starts[n - 1];
                // Past starts hold the track's second name. It is changed to the full name when
                // the track is known, and the raw value is kept otherwise.
                var track = MeetingLoader.Instance.GetTrackBySecondName(start.Track);
                list.Add(new RaceHorseStats(runner, start, track != null ? track.Name : start.Track));
            }
            return list;
        }

        /// <summary>
        /// The steps run in this order. The grid is bound, its saved sort is applied, the coloring
        /// service's cache for the grid is dropped because the rows are new, and the scratched rows
        /// are marked on the rows as they are after sorting.
        /// </summary>
        private static void BindRaceGrid(GfDataGridView grid, object list)
        {
            grid.DataSource = list;
            grid.Sort();
            GridColoringService.InvalidateCache(grid);
            GridColoringService.ShowScratchingCell(grid);
        }

        /// <summary>
        /// The full coloring needs _currentMeeting and _currentRace. Those lists are bound only
        /// after BindRaceGrids has found both set.
        /// </summary>
        private void RaceGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = (DataGridView)sender;
            if (grid.DataSource is ScratchingSortableBindingList<RaceHorseStatistics>)
            {
                GridColoringService.ColorGrid(grid, e, _currentMeeting.Track, _currentMeeting.Id, _currentRace.RaceNumber);
            }
            else
            {
                GridColoringService.ColorGridSimple(grid, e);
            }
        }

        /// <summary>
        /// A sort rebuilds the rows, so the scratched rows are marked again; the sort is kept for
        /// the next run, and the horse picture of the race tab shows the sorted column of the grid
        /// on view.
        /// </summary>
        private void RaceGrid_Sorted(object sender, EventArgs e)
        {
            // Sorting rebuilds the rows, so the scratched rows are marked again before anything
            // else.
            var grid = (GfDataGridView)sender;
            GridColoringService.ShowScratchingCell(grid);

            // This is the entry that SetColumnOrder made for the grid in InitializeGrids.
            var sortInfo = MainSettingsManager.Instance.Data.ColumnOrder[grid.Name];
            // Any order other than Descending, including None, is stored as Ascending.
            var direction = grid.SortOrder == SortOrder.Descending ? FormOrder.Descending : FormOrder.Ascending;
            // Settings are written only when the column or direction changed. The sort applied by
            // each rebind therefore does not save the file again.
            if (sortInfo.SortColumn != grid.SortedColumn.HeaderText || sortInfo.SortDirection != direction)
            {
                sortInfo.SortColumn = grid.SortedColumn.HeaderText;
                sortInfo.SortDirection = direction;
                MainSettingsManager.Instance.SaveData();
            }

            var page = tcRaces.SelectedTab;
            // Only the grid on view redraws the picture. Sorts of grids on hidden pages, for
            // example during BindRaceGrids, stop here.
            if (grid.Parent != tcGrids.SelectedTab || page == null) return;
            // The panel is a direct child of the selected race tab, named "pnHorse" plus the
            // page's Tag. For example, Tag 3 gives "pnHorse3". A page without one is skipped.
            var panel = page.Controls.Find("pnHorse" + page.Tag, false).FirstOrDefault() as Panel;
            if (panel == null) return;
            var track = MeetingLoader.Instance.GetTrackByName(_currentMeeting.Track);
            // The picture is drawn clockwise only when the track's Direction equals "Clockwise",
            // ignoring case. An unknown track gives null for both direction and type, so it is
            // drawn the other way.
            HorseDrawer.DrawHorses(panel, RaceDataService.CollectSortItems(grid), grid.SortedColumn.HeaderText,
                string.Compare(track?.Direction, "Clockwise", true, CultureInfo.InvariantCulture) == 0, track?.Type);
        }

        private void RaceGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row has a row index of -1 and is ignored.
            if (e.RowIndex < 0) return;
            var item = ((DataGridView)sender).Rows[e.RowIndex].DataBoundItem;
            // Race statistics rows and LS rows both carry the runner's Id and horse name. Comment
            // rows match neither type, so a click on them does nothing.
            if (item is RaceHorseStatistics stat)
            {
                BindPastStarts(stat.Id, stat.Horse);
            }
            else if (item is RaceHorseStats start)
            {
                BindPastStarts(start.Id, start.Horse);
            }
        }

        private void BindPastStarts(Guid runnerId, string horse)
        {
            dgvPastStarts.DataSource = MeetingLoader.Instance.GetHorseStatsByMeetingId(_currentMeeting.Id, _currentRace.RaceNumber, runnerId, horse);
        }

        /// <summary>
        /// A jockey, trainer or rate cell opens the rate of the row's jockey or trainer.
        /// </summary>
        private void RaceGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers, which have a negative index, are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var grid = (DataGridView)sender;
            // The mode comes only from the clicked column's header. Columns that are not jockey,
            // trainer or rate columns give None and do nothing.
            var mode = GridColoringService.GetJockeyTrainerRateViewMode(grid.Columns[e.ColumnIndex].HeaderText);
            if (mode == JockeyTrainerRateViewMode.None) return;
            // The name is read from the row's Jockey or Trainer column, chosen by whether the
            // mode's name starts with "Jockey".
            var name = GridColoringService.FindValueByColumnName(grid.Rows[e.RowIndex],
                mode.ToString().StartsWith("Jockey", StringComparison.Ordinal) ? "Jockey" : "Trainer");
            new JockeyTrainerRateView(mode, name).ShowDialog();
        }

        /// <summary>
        /// The chosen past start; the break lines between preparations are not starts.
        /// </summary>
        private HorseStats GetSelectedPastStart()
        {
            // Lines whose BreakType is not the default value are break lines, not starts, so they
            // give null.
            var line = dgvPastStarts.CurrentRow?.DataBoundItem as HorseStats;
            return line != null && line.BreakType == default(BreakType) ? line : null;
        }

        private void dgvPastStarts_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The context menu acts on the row it was opened on.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Making the clicked cell current lets GetSelectedPastStart read the row under the
                // mouse. Without it, the menu would act on the row that was selected before.
                dgvPastStarts.CurrentCell = dgvPastStarts.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void dgvPastStarts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var line = GetSelectedPastStart();
            // Header clicks and break lines do not open the result view.
            if (e.RowIndex < 0 || line == null) return;
            var view = new RaceResult();
            view.BindHorseStats(line);
            view.ShowDialog();
        }

        /// <summary>
        /// Keyed as RatingPlusHelper looks it up: today's race by date, track second name and race
        /// number, then the chosen start.
        /// </summary>
        private void miUseForCR_Click(object sender, EventArgs e)
        {
            var line = GetSelectedPastStart();
            if (line == null || _currentMeeting == null || _currentRace == null) return;
            // The key uses the track's second name when the code is known, and the meeting's track
            // name otherwise.
            var track = MeetingLoader.Instance.GetTrackByCode(_currentMeeting.TrackCode);
            CRRatingManager.Instance.AddData(new CRRating
            {
                DateTicks = _currentMeeting.RaceDate.Ticks,
                Track = track == null ? _currentMeeting.Track : track.SecondName,
                RaceNumber = _currentRace.RaceNumber,
                HorseName = line.Horse,
                HorseStatesDateTicks = line.DateTicks,
                HorseStatesTrack = line.Track,
                HorseStatesRaceNumber = line.RaceNumber
            });
            // The rating is saved before the rebind. The rebind then recomputes the statistics,
            // and the runner's CR (RatingPlus) is now rated from the chosen start.
            CRRatingManager.Instance.SaveData();
            // The runner's CR (RatingPlus) is now rated from the chosen start.
            BindRaceGrids();
        }

        private void miReplay_Click(object sender, EventArgs e)
        {
            var line = GetSelectedPastStart();
            if (line == null) return;
            // The past start holds the track's second name. The full name, state, video and code
            // come from the matching track. When no track matches, the raw value stands in for the
            // name and those other arguments are null.
            var track = MeetingLoader.Instance.GetTrackBySecondName(line.Track);
            // Process.Start hands the built link to the shell, which opens it with the program
            // registered for it.
            Process.Start(SkyRaceHelper.CreateLink(track != null ? track.Name : line.Track, line.Track, track?.State,
                line.RaceNumber, line.CLASS, line.Horse, line.DateTicks, track?.Video, track?.Code));
        }
    }
}
